/*
 * Represents a logic literal: a named predicate over terms that may be negated and may carry a
 * datalog object identifier, and parses one from text. The parsing constructor first strips an
 * outer not(...). It then either splits a functor form at its parentheses and commas or finds a
 * comparison operator and splits around it. Terms come from Term.CreateTerm with a shared
 * usedVariables list, so a name already in that list is taken from it rather than parsed again.
 * Negation toggles a flag on ordinary literals but swaps the operator on comparisons. Equality and
 * hashing use only the name, the negation flag and the terms.
 */
using System;
using System.Collections;
namespace BRIBERIO.LogicObjects
{
	using BRIBERIO.CQCMethod;
	using BRIBERIO.DatabaseObjects;
	/// <summary>
	/// A logical literal. Contains a flag whether its negated and its name.
	/// Its terms are stored in a TermsList. The object identifier of
	/// a datalog literal is stored in <code>oid</code>.
	/// </summary>
	public class Literal
	{
		/// <summary>
		/// For comparison literals the operator carries the negation and this flag keeps its parsed
		/// value; Negate toggles it only for other literals.
		/// </summary>
		protected bool negated;
		protected string name;
		protected TermsList terms;
		// object identifier (oid); only needed for datalog queries
		protected Term oid;
		//label for the literal (used for incomplete datalog queries)
		public int label = -1;
		public bool labeled = false;
		//the literal selection of the literal
		public LiteralSelection litsel = null;
		//is set once a literal is handled, e.g., in the tableau algorithm
		public bool handled = false;
		protected Literal(){}
		/// <summary>
		/// Keeps the given list itself, not a copy, and leaves the literal unnegated with no oid.
		/// </summary>
		public Literal(string n, TermsList ts)
		{
			name = n;
			terms = ts;
		}
		/// <summary>
		/// Expects one of three shapes: name(t1,...,tn) with an optional ";oid" suffix, "left op
		/// right" for a comparison, or "t is_null" / "t is_not_null", optionally wrapped in
		/// not(...).
		/// </summary>
		public Literal(TermsList usedVariables, string l, IDs ids)
		{
			l = l.Trim();
			//does literal represent a positive or negated atom: only one written not(...) is negated
			int negpos = (l.StartsWith("not") && l.Substring(3).TrimStart().StartsWith("(")) ? 0 : -1;
			if (negpos != -1)
			{	
				negated = true;
				// Strips "not", then the enclosing parentheses, e.g. "not(p(X))" becomes "p(X)".
				l = l.Substring(negpos + 3, l.Length - negpos - 3).Trim();
				l = l.Substring(1,l.Length - negpos - 2).Trim();
			}
			else
				negated = false;
			int leftparpos = l.IndexOf("(");
			if (leftparpos != -1)
			{
				// datalog object identifier
				int oidpos = l.IndexOf(";");
				// The text after the first ";" becomes the oid, parsed without the usedVariables
				// list, and the literal is cut back to before it. leftparpos, found earlier, still
				// holds as long as the ";" comes after the "(".
				if (oidpos != -1)
				{
					oid = Term.CreateTerm(l.Substring(oidpos + 1), ids);
					//strip the oid off the string
					l = l.Substring(0, oidpos);
				}
				name = l.Substring(0, leftparpos).Trim();
				// Assumes the text ends with ")". For "p(X, Y)", leftparpos is 1 and the length is
				// 7, so the argument text is Substring(2, 4), "X, Y".
				string ts = l.Substring(leftparpos + 1, l.Length - leftparpos - 2);
				terms = new TermsList();
				// Splits at every comma and trims each piece. "X, Y" yields terms X and Y, and an
				// empty argument list still yields one term made from the empty text.
				int commapos = ts.IndexOf(",");
				while (commapos != -1)
				{
					string startts = ts.Substring(0, commapos).Trim();
					terms.Add(Term.CreateTerm(startts, usedVariables, ids));
					ts = ts.Substring(commapos + 1, ts.Length - commapos - 1).Trim();
					commapos = ts.IndexOf(",");
				}
				terms.Add(Term.CreateTerm(ts, usedVariables, ids));
			}
			else
			{
				// categorize literal
				leftparpos = l.IndexOf("=<");
				if (leftparpos != -1)
					name = "=<";
				else
				{
					leftparpos = l.IndexOf(">=");
					if (leftparpos != -1)
						name = ">=";
					else
					{
						leftparpos = l.IndexOf("<=");
						if (leftparpos != -1)
							name = "<=";
						else
						{
							leftparpos = l.IndexOf("<>");
							if (leftparpos != -1)
								name = "<>";
							else
							{
								leftparpos = l.IndexOf("!=");
								// Alternative spellings are normalised: "!=" is stored as "<>"
								// here, and "\\=" as "\\==" below.
								if (leftparpos != -1)
									name = "<>";
								else
								{
									leftparpos = l.IndexOf("<");
									if (leftparpos != -1)
										name = "<";
									else
									{
										leftparpos = l.IndexOf(">");
										if (leftparpos != -1)
											name = ">";
										else
										{
											leftparpos = l.IndexOf("\\==");
											if (leftparpos != -1)
												name = "\\==";
											else
											{
												leftparpos = l.IndexOf("\\=");
												if (leftparpos != -1)
													name = "\\==";
												else
												{
													leftparpos = l.IndexOf("==");
													if (leftparpos != -1)
														name = "==";
													else
													{
														leftparpos = l.IndexOf("=");
														if (leftparpos != -1)
															name = "=";
														else
														{
															leftparpos = l.IndexOf("is_null");
															if (leftparpos != -1)
																name = "is_null";
															else
															{
																leftparpos = l.IndexOf("is_not_null");
																if (leftparpos != -1)
																	name = "is_not_null";
																else
																{
																	// "is" is tried only after "is_null" and
																	// "is_not_null", since both contain it. If nothing
																	// matches, the text is an atom with no terms.
																	leftparpos = l.IndexOf("is");
																	if (leftparpos != -1)
																		name = "is";
																	else
																	{
																		leftparpos = l.IndexOf("neqN");
																		if (leftparpos != -1)
																			name = "neqN";
																		else
																		{
																			leftparpos = l.IndexOf("eqN");
																			if (leftparpos != -1)
																				name = "eqN";
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				if (name == null)
				{
					name = l;
					terms = new TermsList();
				}
				else if (name.Equals("is_null") || name.Equals("is_not_null"))
				{
					// Only the text before the keyword becomes a term: "X is_null" gives the
					// single term X, and anything after the keyword is dropped.
					string ts1 = l.Substring(0, leftparpos).Trim();
					terms = new TermsList();
					terms.Add(Term.CreateTerm(ts1, usedVariables, ids));
				}
				else
				{
					string ts1 = l.Substring(0, leftparpos).Trim();
					// The right operand starts name.Length characters after the match; for "X >=
					// 3", position 2 plus length 2 gives "3".
					string ts2 = l.Substring(leftparpos + name.Length, l.Length - leftparpos - name.Length).Trim();
					terms = new TermsList();
					terms.Add(Term.CreateTerm(ts1, usedVariables, ids));
					terms.Add(Term.CreateTerm(ts2, usedVariables, ids));
				}
			}
		}
		/// <summary>
		/// Get the name of the <code>Literal</code>.
		/// </summary>
		public string Name {get{return name;}}
		/// <summary>
		/// Get the arity of the <code>Literal</code>.
		/// </summary>
		public int Arity {get {return terms.Count;}}
		public TermsList Terms {get{return terms;}}
		public Term OID 
		{
			get {return oid;}
			set {oid = value;}
		}
		/// <summary>
		/// Get the complement of the <code>Literal</code>.
		/// </summary>
		/// <returns>The complement of the <code>Literal</code>.</returns>
		public Literal Negated()
		{
			// Works on a clone so the receiver is unchanged; the clone shares litsel with the
			// original.
			Literal l = Clone();
			l.Negate();
			return l;
		}
		public void Negate()
		{
			// A comparison gets its complementary operator, for example "<" becomes ">=", "="
			// becomes "<>" and "is_null" becomes "is_not_null". The negated flag is left as it is.
			if (IsCalculable)
			{
				if (name.Equals("=<"))
					name = ">";
				else if (name.Equals("<="))
					name = ">";
				else if (name.Equals(">="))
					name = "<";
				else if (name.Equals("<>"))
					name = "=";
				else if (name.Equals("<"))
					name = ">=";
				else if (name.Equals(">"))
					name = "<=";
				else if (name.Equals("="))
					name = "<>";
				else if (name.Equals("\\=="))
					name = "=";
				else if (name.Equals("=="))
					name = "<>";
				else if (name.Equals("is_null"))
					name = "is_not_null";
				else if (name.Equals("is_not_null"))
					name = "is_null";
				else if (name.Equals("is"))
					name = "<>";
				else if (name.Equals("neqN"))
					name = "eqN";
				else if (name.Equals("eqN"))
					name = "neqN";
			}
			else
			{
				if (negated)
					negated = false;
				else
					negated = true;
			}
		}
		/// <summary>
		/// A term the substitution maps to null is kept. New terms are written in place into the
		/// existing list, and the oid is substituted the same way.
		/// </summary>
		public virtual void ReplaceVariables(Substitution s)
		{
			int arity = Terms.Count;
			int pos = 0;
			while (pos < arity)
			{
				Term newTerm = s.GetNewTerm(Terms[pos]);
				if (newTerm != null)
					Terms[pos] = newTerm;
				pos++;
			}
			if (oid != null)
			{
				Term newTerm = s.GetNewTerm(oid);
				if (newTerm != null)
					oid = newTerm;
			}
		}
		/// <summary>
		/// Looks only at the terms, not the oid, so p(a);O counts as ground.
		/// </summary>
		public bool IsNonGround
		{
			get
			{
				for (int i = 0; i < Terms.Count; i++)
				{
					if ((Term)Terms[i] is Variable)
						return true;
				}
				return false;
			}
		}
		/// <summary>
		/// "is" is calculable but is neither an inequation nor an equality literal, so IsBuiltIn is
		/// false for it and it prints and clones like an ordinary predicate.
		/// </summary>
		public bool IsCalculable
		{
			get
			{
				if (name.Equals("<") || name.Equals("=<") || name.Equals("<>") || 
					name.Equals(">") || name.Equals(">=") || name.Equals("<=") ||
					name.Equals("=") || name.Equals("==") || name.Equals("!=") || name.Equals("\\==") ||
					name.Equals("is_null") || name.Equals("is_not_null") ||
					name.Equals("is") ||
					name.Equals("neqN") || name.Equals("eqN"))
					return true;
				else 		
					return false;
			}
		}
		public bool IsInequation
		{
			get
			{
				if (name.Equals("<") || name.Equals("=<") || 
					name.Equals("<=") || name.Equals(">") || name.Equals(">="))
					return true;
				else 		
					return false;
			}
		}
		public bool IsEqualiteral
		{
			get
			{
				if (name.Equals("=") || name.Equals("==") ||
					name.Equals("<>") || name.Equals("!=") || name.Equals("\\==") ||
					name.Equals("is_null") || name.Equals("is_not_null") ||
					name.Equals("neqN") || name.Equals("eqN"))
					return true;
				else 		
					return false;
			}
		}
		public bool IsBuiltIn
		{
			get
			{
				return IsInequation || IsEqualiteral;
			}
		}
		public bool IsNegated {get {return negated;}}
		/// <summary>
		/// Check, whether two <code>Literal</code>s are similar.
		///</summary>
		/// <param name="l">The other <code>Literal</code>.</param>
		/// <returns>Similar or not.</returns>
		public bool SameFunctor(Literal l)
		{
			if (string.Compare(Name, l.Name, true) == 0)
			{
				if (Arity.Equals(l.Arity))
					return true;
			}
			return false;
		}
		/// <summary>
		/// Compares the name without case, the arity, each term in order and then the negated flag;
		/// oid, label, litsel and handled play no part.
		/// </summary>
		public override bool Equals(object o)
		{
			if (o is Literal)
			{
				Literal l = (Literal) o;
				if (string.Compare(Name, l.Name, true) == 0)
				{
					if (Arity.Equals(l.Arity))
					{
						for (int i = 0; i < Terms.Count; i++)
						{
							if (!(((Term)Terms[i]).Equals((Term)l.Terms[i])))
								return false;
						}
						if (!(negated == l.negated))
							return false;
						return true;
					}
				}
			}
			return false;
		}
		public override int GetHashCode()
		{
			// The name hash ignores case, as Equals does.
			int hashcode = negated.GetHashCode() ^ StringComparer.CurrentCultureIgnoreCase.GetHashCode(name) ^ Arity.GetHashCode();
			// XOR of the term hashes ignores their order, so p(X,Y) and p(Y,X) hash alike while
			// being unequal.
			foreach (Term t in terms)
				hashcode = hashcode ^ t.GetHashCode();
			return hashcode;
		}
		/// <summary>
		/// Replaces every term equal to oldterm, not just the first; the oid is left alone.
		/// </summary>
		public void Instantiate(Term oldterm, Term newterm)
		{
			int total = Terms.Count;
			for (int i = 0; i < total; i++)
			{
				if (((Term)Terms[i]).Equals(oldterm))
					Terms[i] = newterm;
			}
		}
		/// <summary>
		/// Built-ins print infix, as "X &gt;= 3" or "X is_null", with no not(...) even when the
		/// flag is set. Other literals print as "p(X,Y)", wrapped in not(...) when negated, then
		/// ";oid". With label 2 and handled set, a negated p(X) prints as "(not(p(X)))^2*".
		/// </summary>
		public override string ToString()
		{
			string l = "";
			if (IsBuiltIn)
			{
				if (Arity == 1)
					l = Terms[0].ToString() + " " + name;
				else
					l = Terms[0].ToString() + " " + name + " " + Terms[1].ToString();
			}
			else
			{
				l = name + "(";
				foreach (Term t in Terms)
					l += t.ToString() + ",";
				if (Terms.Count > 0)
					l = l.Substring(0, l.Length-1);
				l += ")";
				if (negated)
					l = "not(" + l + ")";
				if (oid != null)
					l += (";" + oid.ToString());
			}
			if (labeled)
				l = "(" + l + ")^" + label;
			if (handled)
				l += "*";
			return l;
		}
		/// <summary>
		/// Same layout as ToString, but each term is rendered by its own
		/// TextWithDataTypesAndDomains with both tables passed through.
		/// </summary>
		public string TextWithDataTypesAndDomains(
			Hashtable dataType2Domain, Hashtable domain2Id)
		{
			string l = "";
			if (IsBuiltIn)
			{
				if (Arity == 1)
					l = Terms[0].TextWithDataTypesAndDomains(dataType2Domain, domain2Id) + " " + name;
				else
					l = Terms[0].TextWithDataTypesAndDomains(dataType2Domain, domain2Id) + " " + 
						name + " " + 
						Terms[1].TextWithDataTypesAndDomains(dataType2Domain, domain2Id);
			}
			else
			{
				l = name + "(";
				foreach (Term t in Terms)
					l += t.TextWithDataTypesAndDomains(dataType2Domain, domain2Id) 
						+ ",";
				if (Terms.Count > 0)
					l = l.Substring(0, l.Length-1);
				l += ")";
				if (negated)
					l = "not(" + l + ")";
				if (oid != null)
					l += (";" + oid.TextWithDataTypesAndDomains(dataType2Domain, domain2Id));
			}
			if (labeled)
				l = "(" + l + ")^" + label;
			if (handled)
				l += "*";
			return l;
		}
		/// <summary>
		/// Terms and oid are cloned, but litsel is assigned, so the clone and the original refer to
		/// the same selection object.
		/// </summary>
		public virtual Literal Clone()
		{
			Literal newLiteral = new Literal();
			newLiteral.name = name;
			newLiteral.negated = negated;
			newLiteral.terms = terms.Clone();
			if (oid != null)
				newLiteral.oid = oid.Clone();
			newLiteral.label = label;
			newLiteral.labeled = labeled;
			newLiteral.litsel = litsel;
			newLiteral.handled = handled;
			return newLiteral;
		}
		/// <summary>
		/// Like Clone(), but the hashtable is handed to the clone calls for the terms list and the
		/// oid.
		/// </summary>
		public virtual Literal Clone(Hashtable ht)
		{
			Literal newLiteral = new Literal();
			newLiteral.name = name;
			newLiteral.negated = negated;
			newLiteral.terms = terms.Clone(ht);
			if (oid != null)
				newLiteral.oid = oid.Clone(ht);
			newLiteral.label = label;
			newLiteral.labeled = labeled;
			newLiteral.litsel = litsel;
			newLiteral.handled = handled;
			return newLiteral;
		}
		/// <summary>
		/// Only non-built-in names get the prefix from Translator.PrefixedName; comparison
		/// operators keep their names, so IsBuiltIn still holds for the clone.
		/// </summary>
		public virtual Literal Clone(string prefix, IDs ids, Hashtable ht)
		{
			string n = null;
			if (!IsBuiltIn)
				n = Translator.PrefixedName(prefix, name);
			else
				n = name;
			Literal newLiteral = new Literal();
			newLiteral.name = n;
			newLiteral.negated = negated;
			newLiteral.terms = terms.Clone(ids, ht);
			if (oid != null)
				newLiteral.oid = oid.Clone(ids, ht);
			newLiteral.label = label;
			newLiteral.labeled = labeled;
			newLiteral.litsel = litsel;
			newLiteral.handled = handled;
			return newLiteral;
		}
		public virtual Literal Clone(IDs ids, Hashtable ht)
		{
			Literal newLiteral = new Literal();
			newLiteral.name = name;
			newLiteral.negated = negated;
			newLiteral.terms = terms.Clone(ids, ht);
			if (oid != null)
				newLiteral.oid = oid.Clone(ids, ht);
			newLiteral.label = label;
			newLiteral.labeled = labeled;
			newLiteral.litsel = litsel;
			newLiteral.handled = handled;
			return newLiteral;
		}
	}
}
