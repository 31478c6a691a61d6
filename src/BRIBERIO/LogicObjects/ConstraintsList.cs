/*
 * A list of constraints in which Add, Append and Clone store copies, while the WithoutClone
 * variants and GetRange share the caller's objects.
 */
using System;
using System.Collections;

namespace BRIBERIO.LogicObjects {

public class ConstraintsList : ArrayList
{
	public void Add(Constraint c) {
		base.Add(c.Clone());
	}

	public void AddWithoutClone(Constraint c) {
		base.Add(c);
	}

	public void Append(ConstraintsList cs) {
		foreach (Constraint c in cs) {
			Add(c);
		}
	}

	public void AppendWithoutClone(ConstraintsList cs) {
		foreach (Constraint c in cs) {
			AddWithoutClone(c);
		}
	}

	public new Constraint this[int index] {
		get { return (Constraint) base[index]; }
	}

	public ConstraintsList GetRange(int index, int count) {

		ConstraintsList result = new ConstraintsList();

		// Stops at Count, so GetRange(2, 5) on three items returns one.
		for (int i = index; i < index+count && i < Count; i++) {
			result.AddWithoutClone(this[i]);
		}

		return result;
	}

	public bool IsEmpty {
		get { return (Count == 0); }
	}

	/// <summary>
	/// Equality is reference identity.
	/// </summary>
	public override bool Equals(Object obj) {
		return (obj is ConstraintsList) && (this == (ConstraintsList)obj);
	}

	public override int GetHashCode() {
		return base.GetHashCode();
	}

	/// <summary>
	/// Add clones each element, so the new list holds its own constraint copies.
	/// </summary>
	public ConstraintsList Clone() {
		ConstraintsList result = new ConstraintsList();
		foreach (Constraint c in this) {
			result.Add(c);
		}
		return result;
	}

	public override String ToString() {
		String result = "";
		foreach (Constraint c in this) {
			result = result + c.ToString() + "\r\n";
		}
		// Drops the trailing CRLF; an empty list gives an empty string.
		if (Count > 0) {
			result = result.Substring(0, result.Length-2);
		}
		return result;
	}

}

}
