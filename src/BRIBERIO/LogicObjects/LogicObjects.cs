/*
 * Holds a logic program: rules, integrity constraints (conditions), functor lists for base and
 * derived predicates, a constants set, and two hashtables linking SQL constraints and logic
 * constraints both ways. ComputeFunctors has to run before ComputeConstantsSet, because
 * HandleLiteral throws for any non-built-in literal whose predicate is in neither functor list.
 * Lookups by label, head name and predicate name use hashtables that are built on first use and
 * reused afterwards. The copy constructors rebuild the constraint links through a table from old
 * constraint to copy, and GetEDBDataSet turns a list of literals into a DataSet with one table per
 * predicate.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using BRIBERIO.DatabaseObjects;
namespace BRIBERIO.LogicObjects
{
///////////////////////////////////////////////////////////////////////////
// LogicDatabase
	public class LogicDatabase
	{
		FunctorsList	derivedPredicates;
		FunctorsList	basePredicates;

		RulesList		rules;
		ConstraintsList	conditions;

		CQCMethod.ConstantsSet constantsSet;

		/// <summary>
		/// sqlToLogic maps each SQLConstraint to an ArrayList of Constraint objects; logicToSql
		/// maps a Constraint back to its SQL-side value.
		/// </summary>
		Hashtable	sqlToLogic;
		Hashtable	logicToSql;


		public LogicDatabase()
		{
			derivedPredicates	= new FunctorsList();
			basePredicates		= new FunctorsList();
			rules				= new RulesList();
			conditions			= new ConstraintsList();
			constantsSet		= new CQCMethod.ConstantsSet();
			sqlToLogic			= new Hashtable();
			logicToSql			= new Hashtable();
		}

		/// <summary>
		/// Each condition is cloned one by one and recorded in conversionHash, so the rebuilt maps
		/// point at the copies; the SQL constraint keys are reused as they are.
		/// </summary>
		public LogicDatabase(LogicDatabase l)
		{
			derivedPredicates	= l.derivedPredicates.Clone();
			basePredicates		= l.basePredicates.Clone();
			rules				= l.rules.Clone();

			Hashtable conversionHash	= new Hashtable();
			conditions					= new ConstraintsList();
			foreach (Constraint c in l.conditions)
			{
				Constraint tmp	= c.Clone();
				conditions.AddWithoutClone(tmp);
				conversionHash.Add(c, tmp);
			}
			
			constantsSet		= l.constantsSet.Clone();
			sqlToLogic			= new Hashtable();
			foreach (Object o in l.sqlToLogic.Keys)
			{
				SQLConstraint		sc = (SQLConstraint)o;
				ArrayList			al = (ArrayList)l.sqlToLogic[sc];
				ArrayList			newValue = new ArrayList(al.Count);
				foreach (Object o2 in al)
				{
					Constraint c = (Constraint)o2;
					// Constraints not found among l.conditions are skipped, so a key can end up
					// with a shorter or even empty list.
					if (conversionHash.Contains(c))
						newValue.Add(conversionHash[c]);
				}
				sqlToLogic.Add(sc, newValue);
			}
			logicToSql			= new Hashtable();
			foreach (Object o in l.logicToSql.Keys)
			{
				Constraint c = (Constraint)o;
				if (conversionHash.Contains(c))
					logicToSql.Add(conversionHash[c], l.logicToSql[c]);
			}
		}

		/// <summary>
		/// Works like the plain copy constructor, except that functors, rules and conditions are
		/// cloned with the prefix and fresh ids; the constants set is cloned without them.
		/// </summary>
		public LogicDatabase(LogicDatabase l, string prefix, IDs ids)
		{
			derivedPredicates	= l.derivedPredicates.Clone(prefix, ids);
			basePredicates		= l.basePredicates.Clone(prefix, ids);
			rules				= l.rules.Clone(prefix, ids);

			Hashtable conversionHash	= new Hashtable();
			conditions					= new ConstraintsList();
			foreach (Constraint c in l.conditions)
			{
				Constraint tmp	= c.Clone(prefix, ids);
				conditions.AddWithoutClone(tmp);
				conversionHash.Add(c, tmp);
			}
			
			constantsSet		= l.constantsSet.Clone();
			sqlToLogic			= new Hashtable();
			foreach (Object o in l.sqlToLogic.Keys)
			{
				SQLConstraint		sc = (SQLConstraint)o;
				ArrayList			al = (ArrayList)l.sqlToLogic[sc];
				ArrayList			newValue = new ArrayList(al.Count);
				foreach (Object o2 in al)
				{
					Constraint c = (Constraint)o2;
					if (conversionHash.Contains(c))
						newValue.Add(conversionHash[c]);
				}
				sqlToLogic.Add(sc, newValue);
			}
			logicToSql			= new Hashtable();
			foreach (Object o in l.logicToSql.Keys)
			{
				Constraint c = (Constraint)o;
				if (conversionHash.Contains(c))
					logicToSql.Add(conversionHash[c], l.logicToSql[c]);
			}
		}

		public Hashtable SqlToLogicHash { get{ return sqlToLogic; } set{ sqlToLogic = value; } }
		public Hashtable LogicToSqlHash { get{ return logicToSql; } set{ logicToSql = value; } }
		public FunctorsList BaseFunctors{ get { return basePredicates; } }
		public FunctorsList DerivedFunctors{ get { return derivedPredicates; } }
		public CQCMethod.ConstantsSet GetConstants(){ return constantsSet; }

		public void AddCondition(Constraint c)
		{
			conditions.AddWithoutClone(c);
		}
		public void AddConditions(ConstraintsList cl)
		{
			foreach (Constraint c in cl)
				AddCondition(c);
		}
        public void SetConditions(ConstraintsList cl)
        {
            conditions = cl;
        }
		public ConstraintsList GetConditions()
		{
			return conditions;
		}

		Hashtable label_constraintHash	= null;
        /// <summary>
        /// The label index is built once, from the conditions present at the first call; later
        /// additions are not in it. With duplicate labels the first constraint in list order wins,
        /// and an unknown label returns null.
        /// </summary>
        public Constraint GetCondition(int label)
        {
            if (label_constraintHash == null)
            {
                label_constraintHash = new Hashtable();

                foreach (Constraint c in conditions)
                {
                    if (!label_constraintHash.Contains(c.label))
                        label_constraintHash.Add(c.label, c);
                }
            }

            return (Constraint)label_constraintHash[label];
        }

		/// <summary>
		/// Starts from empty lists. A rule head is first registered through ComputeFunctor, then
		/// added to the derived list and removed from the base list, so a head predicate ends up
		/// only among the derived ones. A body literal whose predicate has not been seen before
		/// becomes a base functor; if it is the head of a later rule, it is moved to the derived
		/// list when that rule is reached. Literals in the conditions are registered last.
		/// </summary>
		public void ComputeFunctors(IDs ids)
		{
			basePredicates = new FunctorsList();
			derivedPredicates = new FunctorsList();
			foreach (Rule r in rules)
			{
				ComputeFunctor(r.Head, ids);
				if (!derivedPredicates.Contains(r.Head))
					derivedPredicates.Add(r.Head);

				basePredicates.Remove(r.Head);

				foreach (Object o in r.Body)
				{
					Literal l = (Literal)o;
					ComputeFunctor(l, ids);
				}
			}
			foreach (Constraint c in conditions)
			{
				foreach (Object o in c.Literals)
				{
					Literal l = (Literal)o;
					ComputeFunctor(l, ids);
				}
			}
		}

		/// <summary>
		/// Rebuilds the constants set by passing the same rule heads, rule bodies and condition
		/// literals through HandleLiteral.
		/// </summary>
		public void ComputeConstantsSet()
		{
			constantsSet = new CQCMethod.ConstantsSet();
			foreach (Rule r in rules)
			{
				HandleLiteral(r.Head);
				foreach (Object o in r.Body)
				{
					Literal l = (Literal)o;
					HandleLiteral(l);
				}
			}
			foreach (Constraint c in conditions)
			{
				foreach (Object o in c.Literals)
				{
					Literal l = (Literal)o;
					HandleLiteral(l);
				}
			}
		}

		public RulesList GetRules()
		{
			return rules;
		}

		Hashtable rulesHash = null;
		/// <summary>
		/// Groups the rules into RulesLists keyed by head name. Lookups use exact string matching,
		/// whereas functor lookups ignore case.
		/// </summary>
		public Hashtable GetRulesHash()
		{
			if (rulesHash == null)
			{
				rulesHash = new Hashtable();
				foreach (Rule r in rules)
					if (rulesHash.Contains(r.Head.Name))
						((RulesList)rulesHash[r.Head.Name]).Add(r);
					else
					{
						RulesList	rl = new RulesList();
						rl.Add(r);
						rulesHash.Add(r.Head.Name, rl);
					}
			}
				
			return rulesHash;
		}

		public RulesList GetRules(Literal l)
		{
			return GetRules(l.Name);
		}
		/// <summary>
		/// Returns null when no rule has this head name.
		/// </summary>
		public RulesList GetRules(string predicate)
		{
			if (rulesHash == null)
				GetRulesHash();
			return (RulesList)rulesHash[predicate];
		}

		public void AddRule(Rule r)
		{
			rules.Add(r);
		}
		public void AddRules(RulesList rl)
		{
			foreach(Rule r in rl)
			{
				AddRule(r);
			}
		}
		/// <summary>
		/// Updates the rule list, the head-name index and the derived-predicate index together, so
		/// lookups see the new rule without a rebuild. rulesHash and devpreds are used directly, so
		/// GetRulesHash and ContainsDerivedPredicate must have built them before this is called.
		/// </summary>
		public void AddRuleOnTheFly(Rule r)
		{
			rules.Add(r);
			if (!rulesHash.Contains(r.Head.Name))
			{
				RulesList	rl = new RulesList();
				rl.Add(r);
				rulesHash.Add(r.Head.Name, rl);
			}
			else
			{
				RulesList	rl = (RulesList)rulesHash[r.Head.Name];
				rl.Add(r);
			}

			if (!devpreds.Contains(r.Head.Name))
			{
				derivedPredicates.Add(r.Head);
				devpreds.Add(r.Head.Name, null);
			}
		}
		public void AddRulesOnTheFly(RulesList rl)
		{
			foreach(Rule r in rl)
			{
				AddRuleOnTheFly(r);
			}
		}

		public FunctorsList GetBasePredicates()
		{
			return basePredicates;
		}

		public FunctorsList GetDerivedPredicates()
		{
			return derivedPredicates;
		}

		Hashtable baseFunctors = null;
		Hashtable derivedFunctors = null;

		Hashtable basepreds = null;
		public bool ContainsBasePredicate(Literal l)
		{
			return ContainsBasePredicate(l.Name);
		}
		public bool ContainsDerivedPredicate(Literal l)
		{
			return ContainsDerivedPredicate(l.Name);
		}
		/// <summary>
		/// The name set is built once from basePredicates; only keys matter, and every value is
		/// null.
		/// </summary>
		public bool ContainsBasePredicate(string predicate)
		{
			if (basepreds == null)
			{
				basepreds = new Hashtable();
				foreach (Functor f in basePredicates)
					basepreds.Add(f.Name, null);
			}
			return basepreds.Contains(predicate);
		}
		Hashtable devpreds = null;
		public bool ContainsDerivedPredicate(string predicate)
		{
			if (devpreds == null)
			{
				devpreds = new Hashtable();
				foreach (Functor f in derivedPredicates)
					devpreds.Add(f.Name, null);
			}
			return devpreds.Contains(predicate);
		}

		public Functor GetFunctor(Literal l)
		{
			return GetFunctor(l.Name);
		}
		/// <summary>
		/// Base functors are searched first and derived functors second; the result is null when
		/// the name is in neither. Each index is built once, on first need.
		/// </summary>
		public Functor GetFunctor(string name)
		{
			if (baseFunctors == null)
			{
				baseFunctors = new Hashtable();
				foreach (Functor f in basePredicates)
					baseFunctors.Add(f.Name, f);
			}
			Functor fun = (Functor)baseFunctors[name];
			if (fun == null)
			{
				if (derivedFunctors == null)
				{
					derivedFunctors = new Hashtable();
					foreach (Functor f in derivedPredicates)
						derivedFunctors.Add(f.Name, f);
				}
				fun = (Functor)derivedFunctors[name];
			}
			return fun;
		}

		/// <summary>
		/// Builds an empty DataTable for every base and derived functor, named by its unprefixed
		/// name, with columns column1..columnN typed from the functor's data types. Each literal
		/// then becomes a row in the table that matches its unprefixed name, with null-valued terms
		/// stored as DBNull. For example, with predicates p/2 and q/1 and the single literal
		/// p(1,2), only table p remains, holding one row.
		/// </summary>
		public System.Data.DataSet GetEDBDataSet(LiteralsList ls)
		{
			System.Data.DataSet dataSet = new System.Data.DataSet();
			FunctorsList basePredicates = GetBasePredicates();

			foreach (Functor func in basePredicates)
			{
				System.Data.DataTable t = 
					new System.Data.DataTable(Translator.UnprefixedName(func.Name));
				for (int i = 0; i < func.Arity; i++)
				{
					t.Columns.Add("column" + (i + 1), 
						DataType.DataTypeToType(func[i]));
				}
				dataSet.Tables.Add(t);
			}

			FunctorsList derPredicates = GetDerivedPredicates();

			foreach (Functor func in derPredicates)
			{
				System.Data.DataTable t =
					new System.Data.DataTable(Translator.UnprefixedName(func.Name));
				for (int i = 0; i < func.Arity; i++)
				{
					t.Columns.Add("column" + (i+1), 
						DataType.DataTypeToType(func[i]));
				}
				dataSet.Tables.Add(t);
			}

			foreach (Literal l in ls)
			{
				System.Data.DataTable t =
					dataSet.Tables[Translator.UnprefixedName(l.Name)];
				object[] oa = new object[l.Terms.Count];
				for (int i = 0; i < l.Terms.Count; i++)
				{
					if (l.Terms[i].IsNullValue)
						oa[i] = System.DBNull.Value;
					else
						oa[i] = l.Terms[i].GetValue();
				}
				t.Rows.Add(oa);
			}

			// i moves on only when nothing was removed, because a removal shifts the later tables
			// down by one place.
			for (int i=0; i<dataSet.Tables.Count; )
			{
				if (dataSet.Tables[i].Rows.Count == 0)
				{
					dataSet.Tables.Remove(dataSet.Tables[i]);
				}
				else
					i++;
			}

			return dataSet;
		}
		public ArrayList GetTablesNamesList()
		{
			ArrayList names = new ArrayList();
			FunctorsList basePredicates = GetBasePredicates();

			foreach (Functor func in basePredicates)
			{
				names.Add(Translator.UnprefixedName(func.Name));
			}
			return names;

		}

		/// <summary>
		/// Built-in literals are ignored. A literal is new when no functor has the same name and
		/// arity (compared without case), and then it becomes a base functor with fresh ids.
		/// Otherwise the functor is looked up by name alone, base list first, and each position
		/// whose term type IsMoreGeneral than the stored type is widened to the term's type and
		/// size while keeping its id; for a base functor this throws instead.
		/// </summary>
		public void ComputeFunctor(Literal l, IDs ids)
		{
			if (!l.IsBuiltIn)
			{
				if (!derivedPredicates.Contains(l) && !basePredicates.Contains(l))
					basePredicates.Add(l, ids);
				else
				{
					// Find the functor related to this literal and handle conflicts if needed
					Functor f = basePredicates.GetFunctor(l.Name);
					bool baseFunctor = true;
					if (f == null)
					{
						f = derivedPredicates.GetFunctor(l.Name);
						baseFunctor = false;
					}

					// Try to generalize the functor datatypes as needed
					int i=0;
					DataType dt;
					foreach (Term t in l.Terms)
					{
						if (t.DataType.IsMoreGeneral(f[i]))
						{
							if (baseFunctor)
								throw new Exception("");
							else
							{
								dt = f[i];
								dt.type = t.DataType.type;
								dt.size = t.DataType.size;
								f[i] = dt;
							}
						}
						i++;
					}
				}
			}
		}

		/// <summary>
		/// For non-built-in literals, a variable's domain is joined with the domain of the functor
		/// position, and a non-null constant is added to that position's domain with its id
		/// replaced by the position's id. For a built-in with two terms, two variables have their
		/// domains joined; a variable and a non-null constant put the constant into the variable's
		/// domain; two constants add nothing. An inequation then changes the VIP kind of its
		/// variable's domain through ToOrderVIPType, checking the first term before the second.
		/// </summary>
		public void HandleLiteral(Literal l)
		{
			if (!l.IsBuiltIn)
			{
				// Look for the functor in base and derived predicates lists
				if (!derivedPredicates.Contains(l) && !basePredicates.Contains(l))
					throw new Exception("");
				Functor f = basePredicates.GetFunctor(l.Name);
				if (f == null)
					f = derivedPredicates.GetFunctor(l.Name);

				// Handle the constants given in the literal
				int i = 0;
				DataType tmpdt;
				Constant tmpc;
				foreach (Term t in l.Terms)
				{
					if (t.IsVariable)
						constantsSet.JoinDomains(t.DataType, f[i]);
					else
						if (!t.IsNullValue)
					{
						tmpdt = t.DataType;
						tmpdt.id = f[i].id;
						tmpc = new Constant(t.GetValue(), tmpdt);
						constantsSet.AddOrdered(f[i], tmpc);
					}
					i++;
				}
			}
			else
			{
				// A one-term built-in returns here, so it also skips the inequation handling
				// below.
				if (l.Arity == 1)	// built-in with 1 term
					return;
				Term t1 = l.Terms[0];
				Term t2 = l.Terms[1];
				if (t1.IsVariable)
				{
					if (t2.IsVariable)
						constantsSet.JoinDomains(t1.DataType, t2.DataType);
					else
						if (!t2.IsNullValue)
					{
						DataType	tmpdt = t2.DataType;
						tmpdt.id = t1.DataType.id;
						Constant	tmpc = new Constant(t2.GetValue(), tmpdt);
						constantsSet.AddOrdered(t1.DataType, tmpc);
					}
				}
				else
					if (t2.IsVariable)
					{
						if (!t1.IsNullValue)
						{
							DataType	tmpdt = t1.DataType;
							tmpdt.id = t2.DataType.id;
							Constant	tmpc = new Constant(t1.GetValue(), tmpdt);
							constantsSet.AddOrdered(t2.DataType, tmpc);
						}
					}

				if (l.IsInequation)
				{
					// handle VIPness
					if (l.Terms[0] is Variable)
					{
						CQCMethod.DomainInfo cs = constantsSet[l.Terms[0].DataType];
						cs.VIP = CQCMethod.DomainInfo.ToOrderVIPType(cs.VIP);
					}
					else
						if (l.Terms[1] is Variable)
					{
						CQCMethod.DomainInfo cs = constantsSet[l.Terms[1].DataType];
						cs.VIP = CQCMethod.DomainInfo.ToOrderVIPType(cs.VIP);
					}
				}
			}
		}

		/// <summary>
		/// Writes conditions first and then rules, each followed by CRLF; an empty database gives
		/// an empty string.
		/// </summary>
		public override string ToString()
		{
			// Constraints
			string str = "";
			foreach (Constraint c in conditions)
			{
				str += c.ToString() + "\r\n";
			}

			// Rules
			foreach (Rule r in rules)
			{
				str += r.ToString() + "\r\n";
			}
			return str;
		}
		public string Text
		{
			get
			{
				// Constraints
				string str = "";
				foreach (Constraint c in conditions)
				{
					str += c.Text + "\r\n";
				}

				// Rules
				foreach (Rule r in rules)
				{
					str += r.Text + "\r\n";
				}
				return str;
			}
		}

		public string TextWithDataTypesAndDomains
		{
			get
			{
				Hashtable tables = constantsSet.Domains;
				Hashtable numbers = new Hashtable();
				int count = 0;
				// Each distinct DomainInfo gets a number 0, 1, 2... in the Hashtable's enumeration
				// order; several data types sharing one DomainInfo share its number. For example,
				// three keys over two DomainInfo objects give the numbers 0 and 1.
				foreach (CQCMethod.DomainInfo o in tables.Values)
				{
					if (!numbers.Contains(o))
					{
						numbers.Add(o, count);
						count++;
					}
				}

				// Constraints
				string str = "";
				foreach (Constraint c in conditions)
				{
					str += c.TextWithDataTypesAndDomains(tables, numbers) + "\r\n";
				}

				// Rules
				foreach (Rule r in rules)
				{
					str += r.TextWithDataTypesAndDomains(tables, numbers) + "\r\n";
				}
				return str;
			}
		}
	}

///////////////////////////////////////////////////////////////////////////
// FunctorsList
	public class FunctorsList : ArrayList
	{
		/// <summary>
		/// Add(l, ids) makes fresh DataTypes from the term types and sizes; Add(l) stores the
		/// terms' own DataType values. Remove and Contains match through Functor.Equals, that is by
		/// name without case and by arity.
		/// </summary>
		public void Add(Literal l, IDs ids)
		{
			base.Add(new Functor(l, ids));
		}
		public void Add(Literal l)
		{
			base.Add(new Functor(l));
		}
		public void Remove(Literal l)
		{
			base.Remove(new Functor(l));
		}
		/// <summary>
		/// Matches by name alone, ignoring case, and returns the first match or null.
		/// </summary>
		public Functor GetFunctor(string name)
		{
			foreach (Functor f in this)
				if (String.Compare(f.Name, name, true) == 0)
					return f;
			return null;
		}
		public bool Contains(Literal l)
		{
			return base.Contains(new Functor(l));
		}
		public FunctorsList Clone()
		{
			FunctorsList list = new FunctorsList();
			foreach (Functor f in this)
				list.Add(f.Clone());
			return list;		
		}
		public FunctorsList Clone(string prefix, IDs ids)
		{
			FunctorsList list = new FunctorsList();
			foreach (Functor f in this)
				list.Add(f.Clone(prefix, ids));
			return list;		
		}
	}

///////////////////////////////////////////////////////////////////////////
// Functor
	public class Functor
	{
		string name;
		int arity;
		ArrayList datatypes;

		public Functor(string n, int a, ArrayList dt)
		{
			name = n;
			arity = a;
			datatypes = dt;
		}

		public Functor(Literal l, IDs ids)
		{
			name = l.Name;
			arity = l.Arity;
			datatypes = new ArrayList();
			foreach (Term t in l.Terms)
			{
				datatypes.Add
					(new DataType(t.DataType.type, t.DataType.size, ids));
			}
		}
		public Functor(Literal l)
		{
			name = l.Name;
			arity = l.Arity;
			datatypes = new ArrayList();
			foreach (Term t in l.Terms)
			{
				datatypes.Add(t.DataType);
			}
		}

		public DataType this [int index]
		{
			get
			{
				return (DataType)datatypes[index];
			}
			set
			{
				datatypes[index] = value;
			}
		}

		public string Name { get { return name; } }
		public int Arity { get { return arity; } }

		/// <summary>
		/// Data types are ignored: functors are equal when their names match without regard to case
		/// and their arities match.
		/// </summary>
		public override bool Equals(Object o)
		{
			if (o is Functor)
				return (String.Compare(name, ((Functor)o).name, true) == 0) &&
					arity == ((Functor)o).arity;
			else
				return false;
		}
		public override int GetHashCode()
		{
			return name.GetHashCode() ^ arity.GetHashCode();
		}

		/// <summary>
		/// Prints placeholders only; for example p with arity 2 gives "p(_, _)", and with arity 0
		/// gives "p()".
		/// </summary>
		public override string ToString()
		{
			string str = name + "(";
			for (int i=0; i<arity; i++)
				str += "_, ";
			if (arity>0)
				str = str.Substring(0, str.Length-2);
			str += ")";
			return str;
		}

		public Functor Clone()
		{
			Functor r = new Functor(name, arity, new ArrayList());
			foreach (DataType dt in datatypes)
				r.datatypes.Add(dt);
			return r;
		}
		/// <summary>
		/// The name gets the prefix through Translator.PrefixedName, and each DataType is rebuilt
		/// from its type and size with new ids.
		/// </summary>
		public Functor Clone(string prefix, IDs ids)
		{
			string newName = Translator.PrefixedName(prefix, name);
			Functor r = new Functor(newName, arity, new ArrayList());
			foreach (DataType dt in datatypes)
				r.datatypes.Add(new DataType(dt.type, dt.size, ids));
			return r;
		}
	}
}
