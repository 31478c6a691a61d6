using System;
using System.Collections;
using BRIBERIO.DatabaseObjects;
namespace BRIBERIO.LogicObjects {
/// <summary>
/// RulesList represents a list of rules
/// </summary>
public class RulesList : ArrayList {
	
        /// <summary>
        /// <para>Returns the i-th rule of the list. </para>
        /// </summary>
	public new Rule this[int index] {
		get { return (Rule)base[index]; }
	}
	
        /// <summary>
        /// <para>Adds a rule to the list. </para>
        /// </summary>
	public void Add(Rule r) {
		base.Add(r);
	}
	
	/// <summary>
        /// <para>Returns the list of rules in this RulesList whose head literal has the 
        /// same predicate name of literal <c>l</c>.</para>
	/// </summary>
	/// <param name="l"> The Literal to find the list of rules. </param>      
	public RulesList GetRules(Literal l) {
		// Rules are matched by predicate name only; arity is ignored.
		return GetRules(l.Name);
	}

	/// <summary>
        /// <para>Returns the list of rules in this RulesList whose head literal has the 
        /// same name of predicate <c>predicate</c>.</para>
	/// </summary>
	/// <param name="predicate"> The name of the predicate to find the list of rules. </param>      
	public RulesList GetRules(string predicate) {
		RulesList rl = new RulesList();
		foreach(Rule r in this)
                    if (String.Compare(r.Head.Name, predicate, true) == 0) //must be case insensitive
                        rl.Add(r);
		       return rl;
	}
	
        /// <summary>
        /// <para>returns true if this RulesList is empty, false otherwise. </para>
        /// </summary>
	public bool IsEmpty {
		get { return this.Count == 0; }
	}

	public override bool Equals(object obj) {
		// This compares references, because the == operator is not overloaded for RulesList. Two
		// lists with equal contents therefore differ.
		return obj is RulesList && this == (RulesList)obj;
	}

	public override int GetHashCode() {
		return base.GetHashCode();
	}
	
	#region RulesList Clone methods

        /// <summary>
        /// <para>Returns a clone of this RulesList. </para>
        /// </summary>
	public RulesList Clone() {
		RulesList Clone = new RulesList();
		Rule c;
		foreach(Rule r in this) {
			c = r.Clone();
			Clone.Add(c);
		}
		return Clone;
	}

        /// <summary>
        /// <para>Returns a clone of this RulesList. Every cloned variable which is contained in this object is associated 
        /// to a value of <c>ids</c> which must be not previously used. Every cloned variable is added to a Hashtable <c>ht</c>. </para>
        /// </summary>
	public RulesList Clone(IDs ids, Hashtable ht) {
		RulesList Clone = new RulesList();
		Rule c;
		foreach(Rule r in this) {
			c = r.Clone(ids, ht);
			Clone.Add(c);
		}
		return Clone;
        }

	/// <summary>
	/// Each rule gets its own variable table, so variables are not shared between rules.
	/// </summary>
	public RulesList Clone(string prefix, IDs ids) {
		RulesList Clone = new RulesList();
		Rule c;
		foreach(Rule r in this) {
			c = r.Clone(prefix, ids);
			Clone.Add(c);
		}
		return Clone;
        }
	#endregion
}

/// <summary>
/// A rule is defined by a head and a body
/// </summary>
public class Rule	{
	private string head;
	private string body;
	private Literal headLiteral;
	private LiteralsList bodyLiterals;
	
	/// <summary>
	/// The head and body are parsed with one TermsList, so a variable named in both resolves to the
	/// same term.
	/// </summary>
	public Rule(string h, string b, IDs ids) {
		h = h.Trim();
		head=h;
		b = b.Trim();
		body= b;
		
		TermsList tl = new TermsList();
		headLiteral = new Literal(tl, head, ids);
		bodyLiterals= new LiteralsList(body,tl,ids);
	}

        /// <summary>
        /// <para>Constructor of a Rule from a head Literal <c>h</c> and a body literal <c>b</c>.</para>
        /// </summary>
	public Rule(Literal h, LiteralsList b)
	{
		headLiteral=h;
		bodyLiterals=b;
	}
    
	public Literal Head {
		get { return headLiteral;}
	}
	
	public LiteralsList Body {
		get { return bodyLiterals; }
	}

        /// <summary>
        /// <para>Replaces in the head and the body literals of this rule the
        /// term pairs of a substitution <c>s</c>.</para>
        /// </summary>
        public void ReplaceVariables(Substitution s) {
		// The head and body are both changed in place.
		Head.ReplaceVariables(s);
		Body.ReplaceVariables(s);
        }
        public override bool Equals(object obj) {
                // Rules use reference identity, matching the base hash code.
                return obj is Rule && this == (Rule)obj;
        }

        public override int GetHashCode() {
                return base.GetHashCode();
        }

	#region Rule Clone methods
        /// <summary>
        /// <para>Returns a clone of this rule. A variable shared by the head and the body
        /// is cloned only once.</para>
        /// </summary>
	public Rule Clone() {
		Hashtable ht = new Hashtable();
		// One table is used for head and body, so shared variables stay shared in the clone.
		Rule clone = new Rule(Head.Clone(ht), Body.Clone(ht));
		return clone;
        }

        /// <summary>
        /// <para>Returns a clone of this rule. Every cloned variable which is contained in the head and the 
        /// body of this rule will be associated to a distinct value of <c>ids</c> which was not already associated
        /// to a term previously. The Hashtable parameter <c>ht</c> stores every cloned variable.</para>
        /// </summary>
        /// <param name="ids"> IDs reference. </param>
        /// <param name="ht"> Hashtable reference. </param>

	public Rule Clone(IDs ids, Hashtable ht) {
		Rule clone = new Rule(Head.Clone(ids, ht), Body.Clone(ids, ht));
		return clone;
        }

        /// <summary>
        /// <para>Returns a clone of this rule. Every cloned variable which is contained in the head and the 
        /// body of this rule will be associated to a distinct value of <c>ids</c> which was not already associated
        /// to a term previously.</para>
        /// </summary>
        /// <param name="prefix"> Prefix of the variable name aliases. </param>
        /// <param name="ids"> IDs reference. </param>

	public Rule Clone(string prefix, IDs ids) {
		Hashtable ht = new Hashtable();
		Rule clone = new Rule(Head.Clone(prefix, ids, ht), Body.Clone(prefix, ids, ht));
		return clone;
        }
        #endregion

        /// <summary>
        /// <para>Returns a string containing the textual representation of this rule. </para>
        /// </summary>
	public override string ToString() {
		return headLiteral.ToString()+" :- "+bodyLiterals.ToString();
	}
    
	private string text = null;

/// <summary>
/// <para>The textual representation of a rule. </para>
/// </summary>
	public string Text
	{
          get { 
	    // Until a text is set explicitly, Text is rebuilt from the literals each time it is read.
	    if (text == null) return ToString();
	    else return text; 
	  }
          set { text = value; }
    }
    
    public string TextWithDataTypesAndDomains(Hashtable dataType2Domain, Hashtable domain2Id) {
	    return headLiteral.TextWithDataTypesAndDomains(dataType2Domain, domain2Id) + 
		    " :- " +
		    bodyLiterals.TextWithDataTypesAndDomains(dataType2Domain, domain2Id);
    }
}

}
