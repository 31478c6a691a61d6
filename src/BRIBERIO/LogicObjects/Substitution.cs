using System;
using System.Collections;

namespace BRIBERIO.LogicObjects {

/// <summary>
/// An ordered list of replacements. Lookup returns the first one whose old term matches.
/// </summary>
public class Substitution
{
	protected class Replacement {

		private Term oldTerm;
		private Term newTerm;

		public Replacement(Term t, Term t2) {
			// Both terms are cloned, so later changes to the caller's terms do not reach the
			// substitution.
			oldTerm = t.Clone();
			newTerm = t2.Clone();
		}

		public Term OldTerm {
			get { return oldTerm; }
			set { oldTerm = value; }
		}

		public Term NewTerm {
			get { return newTerm; }
			set { newTerm = value; }
		}
	}


	private ArrayList replacements;

	/// <summary>
	/// Constructs a substitution with the empty sequence of replacements
	/// </summary>
	public Substitution() {
		this.replacements = new ArrayList();
	}

	/// <summary>
	/// Adds to this substitution a replacement of the old term by the term newTerm
	/// </summary>
	/// <param name="oldTerm">the term which is replaced</param>
	/// <param name="newTerm">the term used to replace the old term</param>
	public void AddReplacement(Term oldTerm, Term newTerm) {
		Replacement r = new Replacement(oldTerm, newTerm);
		replacements.Add(r);
	}

	/// <summary>
	/// Returns the replacement for term t according to the replacements specified by this substitution.
	/// If this substitution has no replacement for the term t, then null is returned (this means no replacements).
	/// For example, let t=X,u=Y, and theta = {X/a, Y/b} then theta(t)=a and theta(u)=b.
	/// </summary>
	/// <param name="t"></param>
	/// <returns></returns>
	public Term GetNewTerm(Term t) {
		foreach (Replacement r in replacements) {
			// With duplicate old terms, later replacements are shadowed.
			if (r.OldTerm.Equals(t)) {
				// Returns a clone, so callers may modify the result.
				return r.NewTerm.Clone();
			}
		}
		return null;
	}

	public Term GetNewTerm(int index) {
		// The indexed getters return the stored instance itself, not a clone.
		return ((Replacement)replacements[index]).NewTerm;
	}

	public Term GetOldTerm(int index) {
		return ((Replacement)replacements[index]).OldTerm;
	}


	/// <summary>
	/// substitute t2 for t in this substitution
	/// </summary>
	/// <param name="t"></param>
	/// <param name="t2"></param>
	public void Substitute(Term t, Term t2) {
		// Rewrites t to t2 on both sides of every replacement. t2 is stored without cloning, so it
		// becomes shared.
		for (int i = 0; i < replacements.Count; i++) {
			Replacement r = (Replacement) replacements[i];

			if (r.NewTerm.Equals(t)) {
				r.NewTerm = t2;
			}

			if (r.OldTerm.Equals(t)) {
				r.OldTerm = t2;
			}
		}
	}


	public bool IsEmpty {
		get { return replacements.Count == 0; }
	}

	
	public int Count {
		get { return replacements.Count; }
	}


	public void RemoveReplacement(int index) {
		replacements.RemoveAt(index);
	}


	public override String ToString() {
		String res = "";

		for (int i=0; i<this.Count; i++) {
			res = res + "(" + GetOldTerm(i) + ", " + GetNewTerm(i) + ")";
		}

		return res;
	}


	public Substitution Clone() {
		// Deep copy. AddReplacement clones once more, so each term is copied twice.
		Substitution s = new Substitution();
		for (int i=0; i<this.Count; i++) {
			s.AddReplacement(GetOldTerm(i).Clone(), GetNewTerm(i).Clone());
		}
		return s;
	}

}

}
