using System;
using System.Data.SqlClient;
using System.Collections;

namespace BRIBERIO.LogicObjects
{
	using BRIBERIO.DatabaseObjects;
	/// <summary>
	/// Logical term.
	/// </summary>
	public abstract class Term
	{
		/// <summary>
		/// Compares this term with another term.
		/// </summary>
		/// <param name="t">Term with which to compare this term</param>
		/// <returns>A relative order between this term and <code>t</code></returns>
		public abstract int CompareTo(Term t);
		protected string name;
		protected DataType type;
		protected Term(){}
		protected Term(string n, DataType dt)
		{
			name = n;
			type = dt;
		}
		public static Term CreateTerm(string t, IDs ids)
		{
			return ParseTerm(t, ids);
		}
		public static Term CreateTerm(string t, TermsList usedVariables, IDs ids)
		{
			// A variable name seen before returns the same shared Variable object, so equal names
			// in one literal list are bound together.
			Term term = usedVariables.GetVariable(t);
			if (term == null)
			{
				// Only new variables are recorded; constants are never reused.
				term = ParseTerm(t, ids);
				if (term is Variable)
					usedVariables.AddWithoutClone(term);
			}
			return term;
		}
		private static Term ParseTerm(string t, IDs ids)
		{
			Term term;
			// try null
			if (t.Equals("null"))
			{
				term = new NullValue(new DataType(DataTypeEnum.Integer, ids));
				return term;
			}
			// try constant of type string
			if ((t.IndexOf("'") == 0 && t.LastIndexOf("'") == t.Length - 1) ||
				(t.IndexOf("\"") == 0 && t.LastIndexOf("\"") == t.Length - 1))
				term = new Constant(t.Substring(1, t.Length - 2), 
					new DataType(DataTypeEnum.Char, (ushort)(t.Length - 2), ids));
			// try integer or real constant
			else
			{
				try
				{
					// Numbers are read in the invariant culture, so a real is written with a
					// decimal point whatever the machine's culture.
					long tempInteger = Int64.Parse(t, System.Globalization.CultureInfo.InvariantCulture);
					term = new Constant(tempInteger, new DataType(DataTypeEnum.Integer, ids));
				}
				catch
				{
					try
					{
						double tempReal = System.Double.Parse(t, System.Globalization.CultureInfo.InvariantCulture);
						term = new Constant(tempReal, new DataType(DataTypeEnum.Real, ids));
					}
					catch
					{
						// it took for a variable with valid name
						term = new Variable(t, new DataType(DataTypeEnum.Real, ids), ids);
					}
				}
			}
			return term;
		}
		public static Term CreateVariable(string t, DataType dt, TermsList tl, IDs ids)
		{
			// A variable already in the list is returned as a clone, not shared; a new one is
			// added to the list.
			Term term = tl.GetVariable(t);
			if (term == null)
			{
				Term var = new Variable(t, dt, ids);
				tl.Add(var);
				return var;
			}
			else
				return term.Clone();
		}
		/// <summary>
		/// Get the term as string.
		/// </summary>
		public string Name {get{return name;}}
		public DataType DataType {get{return type;} set{type = value;}}
		public virtual object GetValue()
		{
			return null;
		}
		public virtual long GetInteger()
		{
			return -1;
		}
		public virtual string GetChar()
		{
			return "";
		}
		public virtual double GetReal()
		{
			return -1;
		}
		/// <summary>
		/// Check, whether a given <code>Term</code> is a virtual constant.
		/// </summary>
		public bool IsVirtualConstant
		{
			get {return (this is VirtualConstant);}
		}
		/// <summary>
		/// Check, whether a given <code>Term</code> is a null value.
		/// </summary>
		public bool IsNullValue
		{
			get {return (this is NullValue);}
		}
		/// <summary>
		/// Check, whether a given <code>Term</code> is a variable.
		/// </summary>
		public bool IsVariable
		{
			get {return (this is Variable);}
		}
		public bool IsInteger
		{
			// These checks read the type field directly, so they throw on a term with no data
			// type.
			get {return (type.type == DataTypeEnum.Integer);}
		}
		public bool IsReal
		{
			get {return (type.type == DataTypeEnum.Real);}
		}
		public bool IsChar
		{
			get {return (type.type == DataTypeEnum.Char);}
		}
		/// <summary>
		/// Clone the term.
		/// </summary>
		/// <returns>A clone of the term.</returns>
		public abstract Term Clone();
		public abstract Term Clone(Hashtable ht);
		public abstract Term Clone(IDs ids, Hashtable ht);
		public abstract override bool Equals(object obj);
		public abstract override int GetHashCode();
		public abstract override string ToString();
		public abstract string TextWithDataTypesAndDomains(
			Hashtable dataType2Domain, Hashtable domain2Id);
	}
}
