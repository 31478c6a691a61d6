using System;
using System.Collections;

namespace BRIBERIO.LogicObjects
{
	/// <summary>
	/// A list of <code>Literal</code> objects that supports
	/// certain functions. E.g., a function to return instances
	/// of a specific <code>Literal</code> object.
	/// </summary>
	public class LiteralsList : ArrayList
	{
		/// <summary>
		/// Constructs an empty list of <code>Literal</code>s.
		/// </summary>
		public LiteralsList() : base()
		{}
		/// <summary>
		/// Constructs an empty list of <code>Literal</code>s with a given capacity.
		/// </summary>
		/// <param name="capacity">The capacity of the list.</param>
		public LiteralsList(int capacity) : base(capacity)
		{}
		/// <summary>
		/// Constructs a list of <code>Literal</code>s from a string.
		/// </summary>
		/// <param name="list">The string that contains the list of <code>Literal</code>s.</param>
		/// <param name="ids">Generates ids.</param>
		public LiteralsList(string list, IDs ids) : this(list, new TermsList(), ids)
		{}
		/// <summary>
		/// Constructs a list of <code>Literal</code>s from a string.
		/// </summary>
		/// <param name="list">The string that contains the list of <code>Literal</code>s.</param>
		/// <param name="usedVariables">The list of variables used so far.</param>
		/// <param name="ids">Generates ids.</param>
		public LiteralsList(string list, TermsList usedVariables, IDs ids) : base()
		{
			// Splits the text at top-level commas only. A comma between the first "(" and ")"
			// belongs to a literal's terms and is skipped, e.g. "p(X,Y), q(Z)" gives "p(X,Y)" and
			// "q(Z)".
			int openparpos = list.IndexOf("(");
			int closeparpos = list.IndexOf(")");
			int commapos = list.IndexOf(",");
			// The -1 check stops the skip loop once no comma is left; the loop below has no such
			// check and relies on IndexOf returning -1 being less than the open-paren position.
			while ((commapos > openparpos) && (commapos < closeparpos) && (commapos != -1))
				commapos = list.IndexOf(",", (commapos + 1));
			// Only the first parenthesised group is checked each time, so nested parentheses in a
			// term would split wrongly.
			while (commapos != -1)
			{
				string literal = list.Substring(0, commapos).Trim();
				// All literals share usedVariables, so the same variable name maps to one Variable
				// object across the list.
				base.Add(new Literal(usedVariables, literal, ids));
				list = list.Substring(commapos + 1, list.Length - commapos - 1).Trim();
				commapos = list.IndexOf(",");
				openparpos = list.IndexOf("(");
				closeparpos = list.IndexOf(")");
				while ((commapos > openparpos) && (commapos < closeparpos))
					commapos = list.IndexOf(",", (commapos + 1));
			}
			// The remaining text is always the last literal, so an empty string still yields one
			// literal.
			base.Add(new Literal(usedVariables, list, ids));
		}
		/// <summary>
		/// Gives access to the <code>Literal</code>s.
		/// </summary>
		public Literal this[int index]
		{
			get { return (Literal)base[index]; }
			set {base[index] = value;}
		}
		/// <summary>
		/// Appends a list of <code>Literal</code>s.
		/// </summary>
		/// <param name="ls">The list of <code>Literal</code>s to append.</param>
        public void Append(LiteralsList ls)
		{
			foreach (Literal l in ls)
				Add(l);
		}
		/// <summary>
		/// Cloning-free version of <code>Append()</code>.
		/// </summary>
		/// <see cref="Append"/>
		public void AppendWithoutClone(LiteralsList ls)
		{
			foreach (Literal l in ls)
				AddWithoutClone(l);
		}
		/// <summary>
		/// Adds a <code>Literal</code>.
		/// </summary>
		/// <param name="l">The <code>Literal</code> to add.</param>
		public void Add(Literal l)
		{
			// Add clones its argument; use AddWithoutClone when the list should share the caller's
			// object.
			base.Add(l.Clone());
		}
		/// <summary>
		/// Adds a <code>Literal</code> but does not clone it.
		/// </summary>
		/// <param name="l">The <code>Literal</code> to add.</param>
		/// <see cref="Add"/>
		public void AddWithoutClone(Literal l)
		{
			base.Add(l);
		}
		/// <summary>
		/// Gets a range of <code>Literal</code>s.
		/// </summary>
		/// <param name="index">The index of the first <code>Literal</code> that shall be returned.</param>
		/// <param name="count">The number of <code>Literal</code>s that shall be returned.</param>
		/// <returns>The range of <code>Literal</code>s starting at index <code>index</code> and containing the next <code>count</code> elements.</returns>
		public LiteralsList GetRange(int index, int count)
		{
			// GetRange stops at Count instead of throwing, and the returned list shares the
			// literals, not copies.
			LiteralsList resultLits = new LiteralsList();
			for (int i = index; i < (index + count) && (i < Count); i++)
				resultLits.AddWithoutClone(this[i]);
			return resultLits;
		}
		/// <summary>
		/// Gets all instances of a <code>Literal</code>.
		/// </summary>
		/// <param name="l">The <code>Literal</code> that shall be instantiated.</param>
		/// <returns>The <code>Literal</code>s identical to <code>l</code> resp. its position.</returns>
		public LiteralsList GetInstances(Literal l)
		{
			LiteralsList instances = new LiteralsList();
			foreach (Literal m in this)
			{
				if (m.SameFunctor(l))
				{
					int i = 0;
					bool instance = true;
					foreach (Term t1 in m.Terms)
					{
						Term t2 = l.Terms[i];
						if (!t1.IsVariable && !t2.IsVariable)
						{
							if (!t1.Equals(t2))
							{
								instance = false;
								break;
							}
						}
						i++;
					}
					if (instance)
						instances.Add(m);
				}
			}
			return instances;
		}
		/// <summary>
		/// Gets all instances of a <code>Literal</code> with a given name.
		/// </summary>
		/// <param name="l">The name the <code>Literal</code>s shall have.</param>
		/// <returns>All <code>Literal</code>s with name <code>l</code>.</returns>
		public LiteralsList GetInstances(string l)
		{
			LiteralsList instances = new LiteralsList();
			foreach (Literal m in this)
			{
				// Name is compared case-sensitively here, unlike SameFunctor, which ignores case.
				if (m.Name == l)
					instances.Add(m);
			}		
			return instances;
		}
		/// <summary>
		/// Replaces all variables in the set of <code>Literal</code>s.
		/// </summary>
		/// <param name="s"><code>Substitution</code> with variables to replace and their replacings.</param>
		public void ReplaceVariables(Substitution s)
		{
			foreach (Literal l in this)
				l.ReplaceVariables(s);
		}
		public bool IsEmpty
		{
			get {return Count == 0;}
		}
		public bool ContainsSameFunctor(object item)
		{
			if (item is Literal)
			{
				foreach (Literal l in this)
				{
					if (l.SameFunctor((Literal)item))
						return true;
				}
			}
			return false;
		}
		public override bool Equals(object obj)
		{
			// The == here is reference equality, so two lists with equal contents are not Equal.
			return (obj is LiteralsList) && (this == (LiteralsList)obj);
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		/// <summary>
		/// Clones the list of <code>Literal</code>s.
		/// </summary>
		/// <returns>The clone of the list of literals.</returns>
		public LiteralsList Clone()
		{
			// Deep copy: each literal is cloned, then added without a second clone.
			LiteralsList c = new LiteralsList(Count);
			foreach (Literal l in this)
				c.AddWithoutClone(l.Clone());
			return c;
		}
		public LiteralsList Clone(Hashtable ht)
		{
			LiteralsList c = new LiteralsList(Count);
			foreach (Literal l in this)
				c.AddWithoutClone(l.Clone(ht));
			return c;
		}
		public LiteralsList Clone(string prefix, IDs ids, Hashtable ht)
		{
			LiteralsList c = new LiteralsList(Count);
			foreach (Literal l in this)
				c.AddWithoutClone(l.Clone(prefix, ids, ht));
			return c;
		}
		public LiteralsList Clone(IDs ids, Hashtable ht)
		{
			LiteralsList c = new LiteralsList(Count);
			foreach (Literal l in this)
				c.AddWithoutClone(l.Clone(ids, ht));
			return c;
		}
		/// <summary>
		/// Printing the list of literals in textual representation.
		/// </summary>
		/// <returns>Literals in textual representation.</returns>
		public override string ToString()
		{
			string strLits = "";
			foreach (Literal l in this)
				strLits += l.ToString() + ", ";
			if (Count > 0)
				strLits = strLits.Substring(0, strLits.Length - 2);
			return strLits;
		}
		public string TextWithDataTypesAndDomains(Hashtable dataType2Domain, Hashtable domain2Id)
		{
			string strLits = "";
			foreach (Literal l in this)
				strLits += l.TextWithDataTypesAndDomains(dataType2Domain, domain2Id) + ", ";
			if (Count > 0)
				strLits = strLits.Substring(0, strLits.Length - 2);
			return strLits;
		}
	}
}
