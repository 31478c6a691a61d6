using System;
using System.Collections;

namespace BRIBERIO.LogicObjects {


/// <summary>
/// TermsList represents lists of terms.
/// </summary>
public class TermsList : ArrayList
{

#region Constructors

	public TermsList(): base()
	{}

	public TermsList(int capacity) : base(capacity)
	{}


    /// <summary>
    /// <para> Constructor of a TermsList from another TermsList. </para>
    /// </summary>
    /// <param name="tl"> The TermsList to be copied. </param>
	public TermsList(TermsList tl): base(tl)
	{}
#endregion

	/// <summary>
    /// <para> It adds a clone of the Term <c>t</c> to this TermsList. </para>
    /// </summary>
    /// <param name="t"> The Term to be added. </param>
	public void Add(Term t)
	{
		// The term is cloned so that later changes to the caller's term do not reach this list;
		// use AddWithoutClone where sharing is intended.
		base.Add(t.Clone());
	}

	/// <summary>
    /// <para> It adds Term <c>t</c> to this TermsList. </para>
    /// </summary>
    /// <param name="t"> The Term to be added. </param>
	public void AddWithoutClone(Term t)
	{
		base.Add(t);
	}

    /// <summary>
    /// <para> Indexer of the TermsList. </para>
    /// </summary>
	public new Term this[int index]
	{
		// The cast throws if a non-Term was stored through the untyped ArrayList methods.
		get { return (Term)base[index]; }
		set { base[index] = value; }
	}

	/// <summary>
    /// <para>Returns the first variable contained in this TermsList 
    /// with name <c>name</c> or null in case there is not any variable 
    /// with this name. </para>
    /// </summary>
    /// <param name="name"> The name of the variable to be located. </param>
	public Term GetVariable(string name)
	{
		for(int i = 0; i < Count; i++)
		{
			Term t = this[i];
			// Constants and other non-variable terms are skipped even when their name matches. The
			// name comparison ignores case, so "X" and "x" count as the same variable.
			if (t.IsVariable)
				if (String.Compare(t.Name, name, true) == 0)
					return t; //variable found
		}

		return null; //no variable found;
	}

	/// <summary>
    /// <para> Adds a clone of TermsList <c>tl</c> to this TermsList.</para>
    /// </summary>
    /// <param name="tl"> The TermsList to be appended. </param>
	public void Append(TermsList tl)
	{
		// Each appended term is cloned through Add.
		foreach(Term t in tl)
			Add(t);
	}

    /// <summary>
    /// <para>Adds TermsList <c>tl</c> to this TermsList </para>
    /// </summary>
    /// <param name="tl"> The TermsList to be appended. </param>
	public void AppendWithoutClone(TermsList tl)
	{
		foreach(Term t in tl)
			AddWithoutClone(t);
	}
	
	/// <summary>
    /// <para> It returns a copy of this TermsList. </para>
    /// </summary>
	public TermsList Clone()
	{
		// This is a shallow copy of the list with per-term clones, which do not share a variable
		// table. Two occurrences of one variable therefore become two separate clones; use
		// Clone(Hashtable) to keep them shared.
		TermsList tl = new TermsList(Count);
		foreach(Term t in this)
			tl.Add(t);
		return tl;
	}

    /// <summary>
    /// <para>Returns a copy of this TermsList. Every cloned variable which is 
    /// contained in this object is added to the Hashtable parameter <c>ht</c>. </para>
    /// </summary>
    /// <param name="ht"> The Hashtable reference. </param>
	public TermsList Clone(Hashtable ht)
	{
		TermsList tl = new TermsList(Count);
		foreach(Term t in this)
			tl.AddWithoutClone(t.Clone(ht));
		return tl;
	}

    /// <summary>
    /// <para> It returns a copy of this TermsList. Every new cloned variable has a value
    /// of an unused ID taken from <c>ids</c>. Every cloned variable which is 
    /// contained in this TermsList is added to the Hashtable parameter <c>ht</c>. </para>
    /// </summary>
		/// <param name="ids"> The reference to the IDs object. </param>
    /// <param name="ht"> The Hashtable reference. </param> 
	public TermsList Clone(IDs ids, Hashtable ht)
	{
		TermsList tl = new TermsList(Count);
		foreach(Term t in this)
			tl.AddWithoutClone(t.Clone(ids, ht));
		return tl;
	}

    /// <summary>
    /// <para> It returns a string containing the textual representation of this TermsList. </para>       
    /// </summary>
	public override string ToString()
	{
		
		string s = "";
		
		foreach(Term t in this)		
			s += t.ToString() + ", ";
		
		// This removes the trailing ", ". For example, terms a and b build "a, b, ", which becomes
		// "a, b". An empty list gives "".
		if (Count > 0)
			s = s.Substring(0, s.Length - 2);
		
		return s;
	}


	/// <summary>
    /// <para> Overrides the equality operator of object class. </para>
    /// <para><strong> Precondition: </strong> this method is used only to compare terms 
    /// pairwisely.</para>
    /// </summary>
    /// <param name="obj"> The reference to the TermsList to be compared. </param>
	public override bool Equals(object obj)
	{
		
		if (obj is TermsList)
		{
			TermsList tl = (TermsList)obj;
			// Lists are equal only when they have the same length and the terms are equal position
			// by position, so order matters.
			bool ret = tl.Count == Count;
			
			if (ret)
			{
				for(int i = 0; i < Count; i++)
				{
					if (!(this[i].Equals(tl[i])))
					{
						ret = false;
						break;
					}
				}
			}
			
			return ret;
		}
		else return false; //no terms list

	}
	
    /// <summary>
    /// <para> It overrides the GetHashCode method of object class. </para>
    /// </summary>
	public override int GetHashCode()
	{
		// Combining with XOR ignores order, which is consistent with Equals because equal lists
		// hash equally; lists holding the same terms in a different order collide.
		int x = Count.GetHashCode();
		
		foreach(Term t in this)
			x ^= t.GetHashCode();
			
		return x;
	}
}
}
