using System;
using System.Collections;
using BRIBERIO.LogicObjects;
namespace BRIBERIO.DatabaseObjects
{
	/// <summary>
	/// Translates relational schemas, views, queries and mapping assertions into rules and denial
	/// constraints, and builds the database-plus-goal pairs used to check mapping properties. Each
	/// instance is used for a single translation through one of the static entry points below.
	/// </summary>
	public class Translator
	{
		#region Public methods
		/// <summary>
		/// Builds a fresh logic database holding the constraints and view rules of db. Its
		/// SQL-to-logic and logic-to-SQL tables record which SQL constraint produced each logic
		/// constraint.
		/// </summary>
		public static LogicDatabase TranslateDatabase(Database db, LogicObjects.IDs ids)
		{
			return new Translator(db, ids).ldb;
		}
		/// <summary>
		/// Translates one query into rules whose head predicate is the given name. Unqualified
		/// relation names are prefixed with db's name, so db must be the schema the query is
		/// written against.
		/// </summary>
		public static RulesList TranslateSqlAssertion(Query assertion, string predicate, Database db, LogicObjects.IDs ids)
		{
			return new Translator(db, ids).TranslateQuery(assertion, predicate);
		}
		/// <summary>
		/// The mapping translation does not need a database at construction, because it switches
		/// between the two mapped schemas while it translates each assertion.
		/// </summary>
		public static LogicMapping TranslateMapping(Mapping mapping, LogicObjects.IDs ids)
		{
			return new Translator(ids).TranslateMapping(mapping);
		}
		public static ValidationPropertyTranslation TranslateStrongMappingSatisfiability(LogicMapping logicMapping, LogicDatabase ldb1, LogicDatabase ldb2, LogicObjects.IDs ids)
		{
			return new Translator(ids).TranslateStrongMappingSatisfiability(logicMapping, ldb1, ldb2);
		}
		public static ValidationPropertyTranslation TranslateStrongMappingSatisfiability_v2(LogicMapping logicMapping, LogicDatabase ldb1, LogicDatabase ldb2, LogicObjects.IDs ids)
		{
			return new Translator(ids).TranslateStrongMappingSatisfiability_v2(logicMapping, ldb1, ldb2);
		}
		public static ValidationPropertyTranslation TranslateWeakMappingSatisfiability(LogicMapping logicMapping, LogicDatabase ldb1, LogicDatabase ldb2, LogicObjects.IDs ids)
		{
			return new Translator(ids).TranslateWeakMappingSatisfiability(logicMapping, ldb1, ldb2);
		}
		public static ValidationPropertyTranslation TranslateWeakMappingSatisfiability_v2(LogicMapping logicMapping, LogicDatabase ldb1, LogicDatabase ldb2, LogicObjects.IDs ids)
		{
			return new Translator(ids).TranslateWeakMappingSatisfiability_v2(logicMapping, ldb1, ldb2);
		}
		public static ValidationPropertyTranslation TranslateMappingAssertionSatisfiability(MappingAssertion assertion, LogicMapping logicMapping, LogicDatabase ldb1, LogicDatabase ldb2, LogicObjects.IDs ids)
		{
			return new Translator(ids).TranslateMappingAssertionSatisfiability(assertion, logicMapping, ldb1, ldb2);
		}
		public static ValidationPropertyTranslation TranslateMappingInferenceWhenAssertionIsFromMapping(MappingAssertion assertion, LogicMapping logicMapping, LogicDatabase ldb1, LogicDatabase ldb2, LogicObjects.IDs ids)
		{
			return new Translator(ids).TranslateMappingInferenceWhenAssertionIsFromMapping(assertion, logicMapping, ldb1, ldb2);
		}
		/// <summary>
		/// qIsFromLdb1 selects which mapped schema q belongs to. It also selects which side of
		/// every assertion gets a primed copy.
		/// </summary>
		public static ValidationPropertyTranslation TranslateQueryAnswerability(
			Query q, Database db, 
			bool qIsFromLdb1, 
			LogicMapping logicMapping, LogicDatabase ldb1, LogicDatabase ldb2,
			LogicObjects.IDs ids)
		{
			return new Translator(ids).TranslateQueryAnswerability(q, db, qIsFromLdb1, logicMapping, ldb1, ldb2);
		}
		/// <summary>
		/// Same inputs as the answerability check, but the primed copy is forced to agree with the
		/// original on every mapping query on q's side.
		/// </summary>
		public static ValidationPropertyTranslation TranslateMappingLosslessness(
			Query q, Database db, 
			bool qIsFromLdb1, 
			LogicMapping logicMapping, LogicDatabase ldb1, LogicDatabase ldb2,
			LogicObjects.IDs ids)
		{
			return new Translator(ids).TranslateMappingLosslessness(q, db, qIsFromLdb1, logicMapping, ldb1, ldb2);
		}
		#endregion
		// End of public methods

		#region Private methods and constructors
		private Translator(Database db, LogicObjects.IDs ids)
		{
			// The hash fields must point at ldb's own tables before any constraint is translated.
			// Otherwise AddToHashes would record the links somewhere else.
			this.ids = ids;
			this.ldb = new LogicDatabase();
			sqlToLogic = ldb.SqlToLogicHash;
			logicToSql = ldb.LogicToSqlHash;
			this.db = db;
			// Tables come before views, so every base-table constraint is already in ldb when the
			// view rules are added.
			TranslateTables();
			TranslateViews();
		}
		private Translator(LogicObjects.IDs ids)
		{
			this.ids = ids;
		}
		private string PrefixedName(string name)
		{
			// With a null or empty schema name the relation name is used as is. A blank schema
			// therefore never gets a leading dot.
			return (db.Name!=null && db.Name.Length!=0)? db.Name+"."+name : name;
		}
		/// <summary>
		/// Any existing prefix is replaced rather than stacked. For example, prefix "S'" and name
		/// "S.p" give "S'.p", not "S'.S.p".
		/// </summary>
		public static string PrefixedName(string prefix, string name)
		{
			return prefix+"."+UnprefixedName(name);
		}
		public static string UnprefixedName(string name)
		{
			// Only the text before the first dot is removed. For example, "a.b.c" becomes "b.c".
			int i = name.IndexOf(".");
			return (i != -1)? name.Substring(i+1) : name;
		}
		private void TranslateTables()
		{
			// For each table the order is: NOT NULL, primary-key columns as NOT NULL, checks,
			// primary and unique keys, then foreign keys.
			foreach (Table table in db.Tables)
			{
				foreach(NotNull notNull in table.NotNulls)
				{
					TranslateNotNull(table, notNull.Column, notNull);
				}
				// Primary-key columns are implicitly NOT NULL. Each one gets its own not-null
				// denial, and that denial is mapped back to the primary key rather than to a NOT
				// NULL object.
				if (table.PK!= null)
				{
					foreach(Column column in table.PK.Columns)
						TranslateNotNull(table, column, table.PK);
				}
				foreach (CK check in table.CKs)
				{
					TranslateCheck(table, check.Condition, check);
				}
				if (table.PK!=null)
				{
					TranslateKey(table, table.PK.Columns, table.PK);
				}
				foreach (UQ key in table.UQs)
				{
					TranslateKey(table, key.Columns, key);
				}
				foreach (FK fk in table.FKs)
				{
					TranslateReferentialConstraint(table, fk.Columns, fk.ReferencedTable, fk.ReferencedColumns, fk);
				}
			}
		}
		/*
		 * Translates a not null constraint on one of the columns of a table
		 * Example: NOT NULL(a) is translated to 
		 * c3(a,b,...) :- R(null, b, ...)
		 */
		private void TranslateNotNull(Table table, Column column, SqlConstraint sqlc)
		{
			// The denial holds exactly when a row has null in the constrained column, whatever the
			// other columns hold. That is why every other position gets a fresh variable.
			TermsList tl = new TermsList();
			foreach (Column col in table.Columns)
			{
				if (col == column)
					tl.AddWithoutClone(new NullValue(new LogicObjects.DataType(column.DataType, ids)));
				else
					tl.AddWithoutClone(new Variable(col.Name, new LogicObjects.DataType(col.DataType, ids), ids));
			}
			Literal l = new Literal(PrefixedName(table.Name), tl);
			Constraint c = new Constraint(ids);
			c.Literals.AddWithoutClone(l);
			ldb.AddCondition(c);
			// One SQL constraint can produce several logic constraints; a primary key on two
			// columns gives two not-null denials plus the key denial. For that reason AddToHashes
			// appends to a list instead of overwriting.
			AddToHashes(sqlc, c);
		}
		/*
		 * Translates a referential constraint on a foreign key of a table
		 * Example: FK(a) of 'table' references 'refTable'(b) of translated to
		 * d3(a1, a2, ..., an) :- table(a1, a2, ..., an), is_not_null(a1), is_not_null(a2), ..., is_not_null(an), 
		 * 						AUX(a1, a2, ..., an), not AUX(b1, b2, ..., bn)
		 * AUX(b1, b2, ..., bn) :- refTable(b1, b2, ..., bn)
		 * where AUX is a new predicate and d3 is a predicate for the constraint. Naming is just an example.
		 */
		private void TranslateReferentialConstraint(Table table, Columns columns, Table refTable, Columns refColumns, SqlConstraint fk)
		{
			// t1Fk and t2RefKey share their Variable objects with t1 and t2. This lets the
			// auxiliary literals join on the same variables as the table literals.
			TermsList t1 = new TermsList(), t2 = new TermsList(), t1Fk = new TermsList(), t2RefKey = new TermsList();
			foreach (Column col in table.Columns)
			{
				Term term = new Variable(col.Name, new LogicObjects.DataType(col.DataType, ids), ids);
				t1.AddWithoutClone(term);
			}
			Literal t1Lit = new Literal(PrefixedName(table.Name), t1);
			foreach (Column refCol in refTable.Columns)
			{
				Term term = new Variable(refCol.Name, new LogicObjects.DataType(refCol.DataType, ids), ids);
				t2.AddWithoutClone(term);
			}
			// The foreign-key terms follow the order in which the foreign key lists its columns,
			// so the i-th column is paired with the i-th referenced column.
			for (int i = 0; i < columns.Count; i++)
			{
				t1Fk.AddWithoutClone(t1[table.Columns.IndexOf(columns[i])]);
				t2RefKey.AddWithoutClone(t2[refTable.Columns.IndexOf(refColumns[i])]);
			}
			// The auxiliary predicate holds for every key value that appears in the referenced
			// table. Its negation in the denial then means "no referenced row matches".
			string auxPred = ids.AuxPredicate(db.Name);
			Literal l1 = new Literal(auxPred, t2RefKey);
			LiteralsList ls1 = new LiteralsList();
			ls1.AddWithoutClone(new Literal(PrefixedName(refTable.Name), t2));

			Literal l = new Literal(auxPred, t1Fk);
			l.Negate();
			LiteralsList ls2 = new LiteralsList();
			// The denial only fires when every foreign-key column is non-null. A row with a null
			// in any foreign-key column never violates the constraint.
			foreach(Term t in t1Fk)
			{
				TermsList tl = new TermsList();
				tl.AddWithoutClone(t);
				ls2.AddWithoutClone(new Literal("is_not_null", tl));
			}
			Constraint c = new Constraint(ids);
			c.Literals.AddWithoutClone(t1Lit);
			c.Literals.AppendWithoutClone(ls2);
			c.Literals.AddWithoutClone(l);

			ldb.AddCondition(c);
			AddToHashes(fk, c);
			// This rule uses its own variables from t2. No clone is needed, because it is not
			// added to any other rule.
			ldb.AddRule(new Rule(l1, ls1));
		}
		/*
		 * Translates a PK or a PUQ constraint for a key on the columns of a 'table'
		 * Example: (1) UQ(a, b) is translated to 
		 * d1(a1, b1, a2, b2, diff) :- R(a1, b1, a2, b2) , a1 = a2, diff
		 * neqN (b1, b2, b1, b2) :- .
		 * AUX(b1, b2, b1, b2) :- neqN(b1, b2, b1, b2).
		 * Example: (2) PK(a) is translated to
		 * d2(a1, a2, diff1) :- R(a1, b1, c, d), R(a2, e, f, g), a1 = a2, 
		 *     								    	AUX(b1, c, d, e, f, g),
		 *	neqN(a1, a2, a1, a2) :- .
		 *	AUX(a1, a2, a1, a2) :- neqN(a1, a2, a1, a2).
		 * where AUX is a new auxiliary predicate and d1, d2 and neqN are all new predicates
		 * since this part of the translation is the same for every translation to datalog, they may have the same predicate
		 */
		private void TranslateKey(Table table, Columns columns, SqlConstraint sqlc)
		{
			// Two copies of the row, tl1 and tl2, are built over the same column names. The denial
			// fires for two rows that agree on every key column but are told apart through the
			// auxiliary predicate over the non-key column pairs.
			TermsList tl1 = new TermsList(), tl2 = new TermsList();
			LiteralsList literals = new LiteralsList(), cond2 = new LiteralsList();
			TermsList tlCond2 = new TermsList();

			foreach(Column col in table.Columns)
			{
				Term t1 = new Variable(col.Name, new LogicObjects.DataType(col.DataType, ids), ids),
					t2 = new Variable(col.Name, new LogicObjects.DataType(col.DataType, ids), ids);
				tl1.AddWithoutClone(t1);
				tl2.AddWithoutClone(t2);

				TermsList conds = new TermsList();
				conds.AddWithoutClone(t1);
				conds.AddWithoutClone(t2);

				// Key columns are joined with "=". Each non-key column adds one neqN(x1, x2)
				// literal. For example, R(a, b, c) with key (a) gives the pairs (b1, b2) and (c1,
				// c2), so the auxiliary predicate has four arguments.
				if (columns.Contains(col))
					literals.AddWithoutClone(new Literal("=", conds));
				else
				{
					cond2.AddWithoutClone(new Literal("neqN", conds));
					tlCond2.AppendWithoutClone(conds);
				}
			}
			Literal l1 = new Literal(PrefixedName(table.Name), tl1);
			Literal l2 = new Literal(PrefixedName(table.Name), tl2);

			string auxPred = ids.AuxPredicate(db.Name);
			Literal laux = new Literal(auxPred, tlCond2);
			Constraint c = new Constraint(ids);
			c.Literals.AddWithoutClone(l1);
			c.Literals.AddWithoutClone(l2);
			c.Literals.AppendWithoutClone(literals);
			c.Literals.AddWithoutClone(laux);
			ldb.AddCondition(c);
			AddToHashes(sqlc, c);
			// One rule is added per non-key column. The auxiliary predicate over all pairs
			// therefore holds when any single pair satisfies neqN, so rows differing in at least
			// one non-key column violate the key.
			foreach(Literal l in cond2)
			{
				// A new clone table per rule keeps the variables of one rule apart from those of
				// the next. The head and the body of the same rule are cloned through the same
				// table so they still share variables.
				Hashtable htTmp = new Hashtable();
				Literal ll = laux.Clone(ids, htTmp);
				LiteralsList body = new LiteralsList();
				body.AddWithoutClone(l.Clone(ids, htTmp));
				Rule r = new Rule(ll, body);
				ldb.AddRule(r);
			}

		}
		private void TranslateCheck(Table table, Condition condition, SqlConstraint sqlc)
		{
			// The symbol table maps each Column to its variable. Condition expressions that refer
			// to a column resolve to the same variable as the table literal.
			Hashtable symbolTable = new Hashtable();
			TermsList tl = new TermsList(table.Columns.Count);
			foreach (Column column in table.Columns)
			{
				Variable v = new Variable(column.Name, new LogicObjects.DataType(column.DataType, ids), ids);
				tl.AddWithoutClone(v);
				symbolTable.Add(column, v);
			}
			Literal l = new Literal(PrefixedName(table.Name), tl);
			// The denial needs the rows that break the check. So the negated condition is
			// translated, and a row that satisfies it makes the constraint fire.
			Condition negatedCond = condition.Negated();
			LiteralsList body = new LiteralsList();
			RulesList rules = new RulesList();
			TranslateCondition(negatedCond, body, rules, symbolTable, tl);
			//head of the constraint is the literal sigma(R(X))
			//the body of the constraint is cond(X)
			Constraint c = new Constraint(ids);
			c.Literals.AddWithoutClone(l);
			c.Literals.AppendWithoutClone(body);
			ldb.AddCondition(c);
			AddToHashes(sqlc, c);
			// Rules from OR, NOT or subquery parts of the condition must be added as well.
			// Otherwise the auxiliary predicates used in the body would have no definition.
			ldb.AddRules(rules);
		}
		private void AddToHashes(SQLConstraint sqlc, Constraint c)
		{
			// sqlToLogic may be null. logicToSql is always written, and Hashtable.Add throws if
			// the same logic constraint is recorded twice.
			if (sqlToLogic != null)
			{
				ArrayList al;
				if(!sqlToLogic.Contains(sqlc))
				{
					al = new ArrayList();
					al.Add(c);
					sqlToLogic.Add(sqlc, al);
				}
				else
				{
					al = (ArrayList) sqlToLogic[sqlc];
					al.Add(c);
				}
			}
			logicToSql.Add(c, sqlc);
		}
		private void TranslateViews()
		{
			foreach(View v in db.Views)
			{
				RulesList rules = new RulesList();
				// Each view gets its own empty symbol table and no inherited variables. This keeps
				// its head arity equal to its column count.
				TranslateQuery(v.Query, PrefixedName(v.Name), rules, new Hashtable(), new TermsList());
				ldb.AddRules(rules);
			}
		}
		private void TranslateView(View v, RulesList rules, Hashtable symbolTable, TermsList variables)
		{
			TranslateQuery(v.Query, PrefixedName(v.Name), rules, symbolTable, variables);
		}
		public RulesList TranslateQuery(Query q, String predicate)
		{
			RulesList rules = new RulesList();
			TranslateQuery(q, predicate, rules, new Hashtable(), new TermsList());
			return rules;
		}
		private void TranslateQuery(Query q, String predicate, RulesList rules, Hashtable symbolTable, TermsList variables)
		{
			if (q is UnionQuery)
				TranslateUnionQuery((UnionQuery)q, predicate, rules, symbolTable, variables);
			else
				TranslateSingleQuery((SingleQuery)q, predicate, rules, symbolTable, variables);
		}
		private void TranslateUnionQuery(UnionQuery q, String predicate, RulesList rules, Hashtable symbolTable, TermsList variables)
		{
			// Each branch of a union gets its own copy of the symbol table and of the inherited
			// variables. The first branch's column bindings then cannot be seen by the second, and
			// both branches define the same head predicate.
			TranslateQuery(q.Query1, predicate, rules, (Hashtable)symbolTable.Clone(), new TermsList(variables));
			TranslateQuery(q.Query2, predicate, rules, (Hashtable)symbolTable.Clone(), new TermsList(variables));
		}
		private void TranslateSingleQuery(SingleQuery q, string predicate, RulesList rules, 
											Hashtable symbolTable, TermsList inheritedVariables)
		{
			// The local variables start with the inherited ones. Relations and conditions of this
			// query then extend the list without changing the caller's list.
			TermsList localVariables = new TermsList(inheritedVariables);
			LiteralsList literals = new LiteralsList();
			TranslateFromClause(q.Relations, literals, rules, symbolTable, localVariables);		
			LiteralsList condLiterals = new LiteralsList();
			if (q.Condition != null)
				TranslateCondition(q.Condition, condLiterals, rules, symbolTable, localVariables);
			// The head is the inherited variables followed by one term per output column. A
			// subquery called with n outer variables and k columns therefore defines a predicate
			// of arity n + k.
			TermsList head = new TermsList(localVariables.Count + q.Columns.Count);
			head.AppendWithoutClone(inheritedVariables);
			foreach (Column column in q.Columns)
			{
				// A derived column takes the variable of its underlying column through the symbol
				// table. A constant column becomes a logic constant or a typed null. Any other
				// column kind throws.
				if (column is DerivedColumn && !(column is UnionColumn))
					head.AddWithoutClone((Variable)symbolTable[((DerivedColumn)column).UnderlyingColumn]);
				else if (column is ConstantColumn)
					head.AddWithoutClone(TranslateComparableExpression(((ConstantColumn)column).Constant, 
						symbolTable));
				else
					throw new Exception("");
			}
			Literal headLiteral = new Literal(predicate, head);
			LiteralsList bodyLiterals = new LiteralsList(literals.Count + condLiterals.Count);
			bodyLiterals.AppendWithoutClone(literals);
			bodyLiterals.AppendWithoutClone(condLiterals);
			// Head and body are cloned through one table, so the stored rule has fresh variables
			// that are still shared between its head and body.
			Hashtable h = new Hashtable();
			Rule cleanRule = new Rule(headLiteral.Clone(ids, h), bodyLiterals.Clone(ids, h));
			rules.Add(cleanRule);
		}
		private void TranslateFromClause(JoinableObjects fromClause, LiteralsList literals, RulesList rules, 
											Hashtable symbolTable, TermsList variables)
		{
			foreach(JoinableObject jo in fromClause)
			{
				TranslateJoinableObject(jo, literals, rules, symbolTable, variables);
			}
		}
		private void TranslateJoinableObject(JoinableObject jo, LiteralsList literals, RulesList rules, 
												Hashtable symbolTable, TermsList variables)
		{
			if (jo is RelationOccurrence)
			{
				// A name the database does not know as a relation is taken to be a view. Its rules
				// are generated here, and a literal over it is still added below. Like that
				// literal, the rule's head holds the view's columns only.
				if (db.GetRelation(((RelationOccurrence)jo).Relation.Name) == null)
				{
					TranslateView((View)((RelationOccurrence)jo).Relation, rules, (Hashtable)symbolTable.Clone(),
								new TermsList());
				}
				TermsList tl = new TermsList(((RelationOccurrence)jo).Columns.Count);
				foreach(Column c in ((RelationOccurrence)jo).Columns)
				{
					Variable v = new Variable(c.Name, new LogicObjects.DataType(c.DataType, ids), ids);
					tl.AddWithoutClone(v);
					// Every column occurrence is bound exactly once. Hashtable.Add throws if the
					// same Column object is bound a second time in one symbol table.
					symbolTable.Add(c, v);
					variables.AddWithoutClone(v);
				}
				literals.AddWithoutClone(new Literal(PrefixedName(((RelationOccurrence)jo).Relation.Name), tl));
			}
			else
			{
				// A join becomes a new predicate. The outer literal list receives just its head
				// literal, which stands for the joined row.
				string pred = ids.AuxPredicate(db.Name);
				LiteralsList literals1 = new LiteralsList(1), literals2 = new LiteralsList(1);
				TranslateJoinableObject(((RelationOccurrenceJoin)jo).JoinableObject1, literals1, rules, 
					symbolTable, variables);
				TranslateJoinableObject(((RelationOccurrenceJoin)jo).JoinableObject2, literals2, rules, 
					symbolTable, variables);
				LiteralsList literals3 = new LiteralsList();
				// The ON condition sees the columns of both sides. Both sides are translated into
				// the same symbol table first.
				TranslateCondition(((RelationOccurrenceJoin)jo).Condition, literals3, rules, symbolTable, variables);
				if (((RelationOccurrenceJoin)jo).JoinType == JoinType.InnerJoin)
				{
					TranslateInnerJoin(pred, literals1, literals2, literals3, rules, literals);
				}
				else if (((RelationOccurrenceJoin)jo).JoinType == JoinType.LeftOuterJoin)
				{
					TranslateLeftOuterJoin(pred, literals1, literals2, literals3, rules, literals);
				}
				else if (((RelationOccurrenceJoin)jo).JoinType == JoinType.RightOuterJoin)
				{
					TranslateRightOuterJoin(pred, literals1, literals2, literals3, rules, literals);
				}
				else //full outer join
				{
					TranslateFullOuterJoin(pred, literals1, literals2, literals3, rules, literals);
				}
			}
		}
		private void TranslateInnerJoin(string predicate, LiteralsList ls1, LiteralsList ls2, LiteralsList ls3, 
												RulesList rules, LiteralsList literals)
		{
			// The head is the terms of the first literal of each side, left side first. The column
			// order of the join result follows that order.
			TermsList head = new TermsList(ls1[0].Terms.Count + ls2[0].Terms.Count);
			head.AppendWithoutClone(ls1[0].Terms);
			head.AppendWithoutClone(ls2[0].Terms);
			Literal headLiteral = new Literal(predicate, head);
			LiteralsList body = new LiteralsList(ls1.Count + ls2.Count + ls3.Count);
			body.AppendWithoutClone(ls1);
			body.AppendWithoutClone(ls2);
			body.AppendWithoutClone(ls3);
			Hashtable h = new Hashtable();
			Rule r = new Rule(headLiteral.Clone(ids, h), body.Clone(ids, h));
			rules.Add(r);
			literals.AddWithoutClone(headLiteral);
		}
		private void TranslateLeftOuterJoin(string predicate, LiteralsList ls1, LiteralsList ls2, LiteralsList ls3, 
										RulesList rules, LiteralsList literals)
		{
			// tl1 and tl2 are lists of variables

			//the first rule: pred ( tl1.Terms, tl2.Terms) :- tableVar1 , AUX( tl1.Terms, tl2.Terms)
			//-------------------------------------------------------------------------

			//construct the head of the rule

			TermsList l3_head = new TermsList(ls1[0].Terms.Count + ls2[0].Terms.Count);
			// Left outer join. Rule 1 defines the join as each left row combined with AUX. AUX is
			// a matching right row (rule 2), or all nulls when no right row matches the left row
			// (rules 3 and 4).
			l3_head.AppendWithoutClone(ls1[0].Terms);
			l3_head.AppendWithoutClone(ls2[0].Terms);
			Literal l3 = new Literal(predicate, l3_head);
			//construct the body of the rule
			LiteralsList body3_1 = new LiteralsList(ls1.Count + 1);
			body3_1.AppendWithoutClone(ls1);
			//the aux predicate for the LOJ
			string auxPred = ids.AuxPredicate(db.Name);
			Literal auxPred1 = new Literal(auxPred, new TermsList(l3_head));
			body3_1.AddWithoutClone(auxPred1);
			Hashtable h = new Hashtable();
			Rule rule3 = new Rule(l3.Clone(ids, h), body3_1.Clone(ids, h));
			// The rule is stored as a clone, but the uncloned literal l3 is what the caller joins
			// on. l3 keeps the caller's variables.
			rules.Add(rule3);
			//add the literal for the predicate (pred(head)). maybe we need to add it prior to the literals for the predicate
			literals.AddWithoutClone(l3);

			//add the second rule: AUX( tl1.Terms, tl2.Terms) :- tableVar2 , con
			//---------------------------------------------------------------------------------
			//construct the head to the rule
			h = new Hashtable();//must use a new table, if use the previous, the variables will be somehow identified between the two rules
			LiteralsList cl1 = ls1.Clone(ids, h), cl2 = ls2.Clone(ids, h) ,cl3 = ls3.Clone(ids, h);
			TermsList headTermList = new TermsList(cl1[0].Terms.Count + cl2[0].Terms.Count);
			headTermList.AppendWithoutClone(cl1[0].Terms);
			headTermList.AppendWithoutClone(cl2[0].Terms);
			// This head reuses the left terms without a left literal in the body. The left values
			// are bound through rule 1, which only queries AUX for an existing left row.
			Literal lhead = new Literal(auxPred, headTermList);
			//construct the body
			LiteralsList bodylist = new LiteralsList(cl2.Count + cl3.Count);
			bodylist.AppendWithoutClone(cl2);
			bodylist.AppendWithoutClone(cl3);
			Rule rule = new Rule(lhead, bodylist);
			rules.Add(rule);

			//add the third rule: AUX( tl1.Terms, NULL,... ,NULL) :- not AUX'( tl1.Terms) 
			//---------------------------------------------------------------------------------------
			//construct the head of the rule
			h = new Hashtable();//must use a new table, if use the previous, the variables will be somehow identified between the two rules
			cl1 = ls1.Clone(ids, h);
			cl2 = ls2.Clone(ids, h);
			cl3 = ls3.Clone(ids, h);
			headTermList = new TermsList(cl1[0].Terms.Count + cl2[0].Terms.Count);
			headTermList.AppendWithoutClone(cl1[0].Terms);
			// One null per right-hand term, each with that term's data type. This lets the padded
			// row match the arity and types of a real match.
			foreach(Term t in cl2[0].Terms)
			{
				headTermList.AddWithoutClone(new NullValue(t.DataType));
			}
			lhead = new Literal(auxPred, headTermList);
			//construct the body
			LiteralsList bodylist3 = new LiteralsList(1);
			// A second auxiliary predicate, over the left terms only, records "some right row
			// matches". Negating it yields the left rows with no match.
			string aux = ids.AuxPredicate(db.Name);
			Literal a = new Literal(aux, cl1[0].Terms);
			a.Negate();
			bodylist3.AddWithoutClone(a);
			Rule rule1 = new Rule(lhead, bodylist3);
			rules.Add(rule1);

			//fourth rule : AUX'(cls1.Terms) :- cls2, cls3
			//---------------------------------------------------------
			h = new Hashtable();//must use a new table, if use the previous, the variables will be somehow identified between the two rules
			LiteralsList cls1 = ls1.Clone(ids, h), cls2 = ls2.Clone(ids, h), cls3 = ls3.Clone(ids, h);
			TermsList headTermList1 = new TermsList(cls1[0].Terms.Count);
			headTermList1.AppendWithoutClone(cls1[0].Terms);
			Literal lhead1 = new Literal(aux, headTermList1);
			//construct the body
			LiteralsList bodylist1 = new LiteralsList(cls2.Count + cls3.Count);
			bodylist1.AppendWithoutClone(cls2);
			bodylist1.AppendWithoutClone(cls3);
			Rule rule2 = new Rule(lhead1, bodylist1);
			rules.Add(rule2);
		}
		private void TranslateRightOuterJoin(string predicate, LiteralsList ls1, LiteralsList ls2, LiteralsList ls3, 
											RulesList rules, LiteralsList literals)
		{
			// tl1 and tl2 are lists of variables

			//the first rule: pred ( tl1.Terms, tl2.Terms) :- tableVar2 , AUX( tl2.Terms, tl1.Terms)
			//-------------------------------------------------------------------------

			//construct the head of the rule

			TermsList l3_head = new TermsList(ls1[0].Terms.Count + ls2[0].Terms.Count);
			// Right outer join. It mirrors the left join with the sides swapped in AUX, but the
			// result head still lists left terms first and right terms second.
			l3_head.AppendWithoutClone(ls1[0].Terms);
			l3_head.AppendWithoutClone(ls2[0].Terms);
			Literal l3 = new Literal(predicate, l3_head);
			//construct the body of the rule
			LiteralsList body3_1 = new LiteralsList(ls2.Count + 1);
			body3_1.AppendWithoutClone(ls2);
			//the aux predicate for the ROJ
			string auxPred = ids.AuxPredicate(db.Name);
			// AUX takes the right terms first here. In rule 1 it is called with ls2 before ls1 to
			// keep that argument order.
			TermsList cl2_cl1 = new TermsList(ls2[0].Terms.Count + ls1[0].Terms.Count);
			cl2_cl1.AppendWithoutClone(ls2[0].Terms);
			cl2_cl1.AppendWithoutClone(ls1[0].Terms);
			Literal auxPred1 = new Literal(auxPred, cl2_cl1);
			body3_1.AddWithoutClone(auxPred1);
			Hashtable h = new Hashtable();
			Rule rule3 = new Rule(l3.Clone(ids, h), body3_1.Clone(ids, h));
			rules.Add(rule3);
			//add the literal for the predicate (pred(head)). maybe we need to add it prior to the literals for the predicate
			literals.AddWithoutClone(l3);

			//add the second rule: AUX( cl2.Terms, cl1.Terms) :- cl1, cl3
			//---------------------------------------------------------------------------------
			//construct the head to the rule
			h = new Hashtable();//must use a new table, if use the previous, the variables will be somehow identified between the two rules
			LiteralsList cl1 = ls1.Clone(ids, h), cl2 = ls2.Clone(ids, h) ,cl3 = ls3.Clone(ids, h);
			TermsList headTermList = new TermsList(cl2[0].Terms.Count + cl1[0].Terms.Count);
			headTermList.AppendWithoutClone(cl2[0].Terms);
			headTermList.AppendWithoutClone(cl1[0].Terms);
			Literal lhead = new Literal(auxPred, headTermList);
			//construct the body
			LiteralsList bodylist = new LiteralsList(cl1.Count + cl3.Count);
			bodylist.AppendWithoutClone(cl1);
			bodylist.AppendWithoutClone(cl3);
			Rule rule = new Rule(lhead, bodylist);
			rules.Add(rule);

			//add the third rule: AUX( cls2.Terms, NULL, ..., NULL) :- not AUX'( cls2.Terms) 
			//---------------------------------------------------------------------------------------
			//construct the head of the rule
			h = new Hashtable();//must use a new table, if use the previous, the variables will be somehow identified between the two rules
			cl1 = ls1.Clone(ids, h);
			cl2 = ls2.Clone(ids, h);
			cl3 = ls3.Clone(ids, h);
			headTermList = new TermsList(cl2[0].Terms.Count + cl1[0].Terms.Count);
			headTermList.AppendWithoutClone(cl2[0].Terms);
			// When no left row matches a right row, the left terms are padded with typed nulls.
			foreach(Term t in cl1[0].Terms)
				headTermList.AddWithoutClone(new NullValue(t.DataType));
			lhead = new Literal(auxPred, headTermList);

			//construct the body
			LiteralsList bodylist3 = new LiteralsList(1);
			string aux = ids.AuxPredicate(db.Name);
			Literal a = new Literal(aux, cl2[0].Terms);
			a.Negate();
			bodylist3.AddWithoutClone(a);
			Rule rule1 = new Rule(lhead, bodylist3);
			rules.Add(rule1);

			//fourth rule : AUX'(cls2.Terms) :- cls1, cls3
			//---------------------------------------------------------
			h = new Hashtable();//must use a new table, if use the previous, the variables will be somehow identified between the two rules
			LiteralsList cls1 = ls1.Clone(ids, h), cls2 = ls2.Clone(ids, h), cls3 = ls3.Clone(ids, h);
			TermsList headTermList1 = new TermsList(cls2[0].Terms.Count);
			headTermList1.AppendWithoutClone(cls2[0].Terms);
			Literal lhead1 = new Literal(aux, headTermList1);
			//construct the body
			LiteralsList bodylist1 = new LiteralsList(cls1.Count + cls3.Count);
			bodylist1.AppendWithoutClone(cls1);
			bodylist1.AppendWithoutClone(cls3);
			Rule rule2 = new Rule(lhead1, bodylist1);
			rules.Add(rule2);
		}
		private void TranslateFullOuterJoin(string predicate, LiteralsList ls1, LiteralsList ls2, LiteralsList ls3, 
													RulesList rules, LiteralsList literals)
		{
			// tl1 and tl2 are lists of variables

			//the first rule: pred ( tl1.Terms, tl2.Terms) :- tableVar1 , AUX( tl1.Terms, tl2.Terms)
			//-------------------------------------------------------------------------

			//construct the head of the rule

			TermsList l3_head = new TermsList(ls1[0].Terms.Count + ls2[0].Terms.Count);
			// Full outer join. Rules 1 to 4 are the left outer join. Rules 5 and 6 add the right
			// rows that have no matching left row, with nulls on the left.
			l3_head.AppendWithoutClone(ls1[0].Terms);
			l3_head.AppendWithoutClone(ls2[0].Terms);
			Literal l3 = new Literal(predicate, l3_head);
			//construct the body of the rule
			LiteralsList body3_1 = new LiteralsList(ls1.Count + 1);
			body3_1.AppendWithoutClone(ls1);
			//the aux predicate for the FOJ
			string auxPred = ids.AuxPredicate(db.Name);
			Literal auxPred1 = new Literal(auxPred, new TermsList(l3_head));
			body3_1.AddWithoutClone(auxPred1);
			Hashtable h = new Hashtable();
			Rule rule3 = new Rule(l3.Clone(ids, h), body3_1.Clone(ids, h));
			rules.Add(rule3);
			//add the literal for the predicate (pred(head)). maybe we need to add it prior to the literals for the predicate
			literals.AddWithoutClone(l3);

			//add the second rule: AUX( tl1.Terms, tl2.Terms) :- tableVar2 , con
			//---------------------------------------------------------------------------------
			//construct the head to the rule
			h = new Hashtable();//must use a new table, if use the previous, the variables will be somehow identified between the two rules
			LiteralsList cl1 = ls1.Clone(ids, h), cl2 = ls2.Clone(ids, h) ,cl3 = ls3.Clone(ids, h);
			TermsList headTermList = new TermsList(cl1[0].Terms.Count + cl2[0].Terms.Count);
			headTermList.AppendWithoutClone(cl1[0].Terms);
			headTermList.AppendWithoutClone(cl2[0].Terms);
			Literal lhead = new Literal(auxPred, headTermList);
			//construct the body
			LiteralsList bodylist = new LiteralsList(cl2.Count + cl3.Count);
			bodylist.AppendWithoutClone(cl2);
			bodylist.AppendWithoutClone(cl3);
			Rule rule = new Rule(lhead, bodylist);
			rules.Add(rule);

			//add the third rule: AUX( tl1.Terms, NULL, ..., NULL) :- not AUX'( tl1.Terms) 
			//---------------------------------------------------------------------------------------
			//construct the head of the rule
			h = new Hashtable();//must use a new table, if use the previous, the variables will be somehow identified between the two rules
			cl1 = ls1.Clone(ids, h);
			cl2 = ls2.Clone(ids, h);
			cl3 = ls3.Clone(ids, h);
			headTermList = new TermsList(cl1[0].Terms.Count + cl2[0].Terms.Count);
			headTermList.AppendWithoutClone(cl1[0].Terms);
			foreach(Term t in cl2[0].Terms)
			{
				headTermList.AddWithoutClone(new NullValue(t.DataType));
			}
			lhead = new Literal(auxPred, headTermList);
			//construct the body
			LiteralsList bodylist3 = new LiteralsList(1);
			string aux = ids.AuxPredicate(db.Name);
			Literal a = new Literal(aux, cl1[0].Terms);
			a.Negate();
			bodylist3.AddWithoutClone(a);
			Rule rule1 = new Rule(lhead, bodylist3);
			rules.Add(rule1);

			//fourth rule : AUX'(cls1.Terms) :- cls2, cls3
			//---------------------------------------------------------
			h = new Hashtable();//must use a new table, if use the previous, the variables will be somehow identified between the two rules
			LiteralsList cls1 = ls1.Clone(ids, h), cls2 = ls2.Clone(ids, h), cls3 = ls3.Clone(ids, h);
			TermsList headTermList1 = new TermsList(cls1[0].Terms.Count);
			headTermList1.AppendWithoutClone(cls1[0].Terms);
			Literal lhead1 = new Literal(aux, headTermList1);
			//construct the body
			LiteralsList bodylist1 = new LiteralsList(cls2.Count + cls3.Count);
			bodylist1.AppendWithoutClone(cls2);
			bodylist1.AppendWithoutClone(cls3);
			Rule rule2 = new Rule(lhead1, bodylist1);
			rules.Add(rule2);

			//add the fifth rule: pred(NULL,..., NULL, cls2.Terms) :- cls2 , not AUX''(cls2.Terms)
			//---------------------------------------------------------
			h = new Hashtable();//must use a new table, if use the previous, the variables will be somehow identified between the two rules
			cls1 = ls1.Clone(ids, h);
			cls2 = ls2.Clone(ids, h);
			cls3 = ls3.Clone(ids, h);
			TermsList headTermList5 = new TermsList(cls1[0].Terms.Count + cls2[0].Terms.Count);
			// Nulls go first in this head, so right-only rows keep the same column positions as
			// matched rows.
			foreach (Term t in cls1[0].Terms)
				headTermList5.AddWithoutClone(new NullValue(t.DataType));
			headTermList5.AppendWithoutClone(cls2[0].Terms);
			Literal lhead5 = new Literal(predicate, headTermList5);
			LiteralsList bodylist5 = new LiteralsList(cls2.Count + 1);
			bodylist5.AppendWithoutClone(cls2);
			// A third auxiliary predicate is used for "some left row matches this right row". It
			// is kept apart from the left-side predicate, whose argument list differs.
			string aux5 = ids.AuxPredicate(db.Name);
			Literal a5 = new Literal(aux5, cls2[0].Terms);
			a5.Negate();
			bodylist5.AddWithoutClone(a5);
			Rule rule5 = new Rule(lhead5, bodylist5);
			rules.Add(rule5);

			//add the sixth rule: AUX''(cls2.Terms) :- cls1 , cls3
			//---------------------------------------------------------
			h = new Hashtable();//must use a new table, if use the previous, the variables will be somehow identified between the two rules
			cls1 = ls1.Clone(ids, h);
			cls2 = ls2.Clone(ids, h);
			cls3 = ls3.Clone(ids, h);
			TermsList headTermList7 = new TermsList(cls2[0].Terms.Count);
			headTermList7.AppendWithoutClone(cls2[0].Terms);
			Literal lhead7 = new Literal(aux5, headTermList7);
			LiteralsList bodylist7 = new LiteralsList(cls1.Count + cls3.Count);
			bodylist7.AppendWithoutClone(cls1);
			bodylist7.AppendWithoutClone(cls3);
			Rule rule7 = new Rule(lhead7, bodylist7);
			rules.Add(rule7);
		}

		private void TranslateCondition(Condition condition, LiteralsList literals, RulesList rules, 
										Hashtable symbolTable, TermsList variables)
		{
			// AND adds both sides' literals to the same body in place. No rule is generated for
			// it.
			if (condition is AndCondition)
			{
				TranslateCondition(((AndCondition)condition).LeftCondition, literals, rules, symbolTable, variables);
				TranslateCondition(((AndCondition)condition).RightCondition, literals, rules, symbolTable, variables);
			}
			else if (condition is OrCondition)
			{
				// The two sides of an OR are kept in separate bodies. Each one becomes its own
				// rule for a shared auxiliary predicate, so either side alone makes the predicate
				// true.
				LiteralsList left = new LiteralsList();
				TranslateCondition(((OrCondition)condition).LeftCondition, left, rules, symbolTable, variables);
				LiteralsList right = new LiteralsList();
				TranslateCondition(((OrCondition)condition).RightCondition, right, rules, symbolTable, variables);
				string predicate = ids.AuxPredicate(db.Name);
				// The auxiliary predicate takes every variable in scope so far. This carries the
				// bindings from the enclosing body into both OR rules.
				Literal l = new Literal(predicate, variables);
				LiteralsList leftBody = new LiteralsList(left.Count);
				leftBody.AppendWithoutClone(left);
				LiteralsList rightBody = new LiteralsList(right.Count);
				rightBody.AppendWithoutClone(right);
				Hashtable h = new Hashtable();
				Rule r1 = new Rule(l.Clone(ids, h), leftBody.Clone(ids, h));
				// Each OR rule is cloned through its own table. The two rules therefore share no
				// variables.
				h = new Hashtable();
				Rule r2 = new Rule(l.Clone(ids, h), rightBody.Clone(ids, h));
				rules.Add(r1);
				rules.Add(r2);
				literals.AddWithoutClone(l);
			}
			else if (condition is NotCondition)
			{
				LiteralsList body = new LiteralsList();
				TranslateCondition(((NotCondition)condition).Condition, body, rules, symbolTable, variables);
				string predicate = ids.AuxPredicate(db.Name);
				// NOT is expressed as the negation of an auxiliary predicate defined by the inner
				// condition over all variables in scope. The negation only refers to variables
				// already bound in the body.
				Literal l = new Literal(predicate, variables);
				LiteralsList b = new LiteralsList(body.Count);
				b.AppendWithoutClone(body);
				Hashtable h = new Hashtable();
				Rule r1 = new Rule(l.Clone(ids, h), b.Clone(ids, h));
				rules.Add(r1);
				// l is negated only after being cloned into the rule head, so the rule keeps the
				// positive head and only the body literal is negated.
				l.Negate();
				literals.AddWithoutClone(l);
			}
			else if (condition is ExistsCondition)
			{
				string predicate = ids.AuxPredicate(db.Name);
				// The subquery sees the outer variables as inherited ones. Its predicate has the
				// outer variables first, then its own columns, matching the terms built below.
				TranslateQuery(((ExistsCondition)condition).Query, predicate, rules, 
					(Hashtable)symbolTable.Clone(), new TermsList(variables));
				TermsList vl = variables.Clone();
				TermsList tl = new TermsList(vl.Count + ((ExistsCondition)condition).Query.Columns.Count);
				tl.AppendWithoutClone(vl);
				foreach (Column c in ((ExistsCondition)condition).Query.Columns)
				{
					// The subquery's own columns are fresh variables. EXISTS only requires that
					// some such values exist.
					tl.AddWithoutClone(new Variable(c.Name, new LogicObjects.DataType(c.DataType, ids), ids));
				}
				literals.AddWithoutClone(new Literal(predicate, tl));
			}
			else if (condition is InCondition)
			{
				string predicate = ids.AuxPredicate(db.Name);
				TranslateQuery(((InCondition)condition).Query, predicate, rules, 
					(Hashtable)symbolTable.Clone(), new TermsList(variables));
				TermsList vl = new TermsList(variables.Count + 1);
				vl.AppendWithoutClone(variables);
				// IN is limited to the first subquery column. The tested expression is joined to
				// it with "=".
				Variable newV = new Variable(((InCondition)condition).Query.Columns[0].Name, 
								new LogicObjects.DataType(((InCondition)condition).Query.Columns[0].DataType, ids), ids);
				vl.AddWithoutClone(newV);
				TermsList eqTl = new TermsList(2);
				eqTl.AddWithoutClone(TranslateComparableExpression(((InCondition)condition).TestExpression, 
															symbolTable));
				eqTl.AddWithoutClone(newV);
				
				literals.AddWithoutClone(new Literal(predicate, vl));
				literals.AddWithoutClone(new Literal("=", eqTl));
			}
			else if (condition is IsNullCondition)
			{
				TermsList vl = new TermsList(1);
				vl.AddWithoutClone(TranslateComparableExpression(((IsNullCondition)condition).TestExpression, 
																symbolTable));
				literals.AddWithoutClone(new Literal("is_null", vl));
			}
			else
			{
				TermsList vl = new TermsList(2);
				vl.AddWithoutClone(TranslateComparableExpression(((ComparisonCondition)condition).Expression1, symbolTable));
				vl.AddWithoutClone(TranslateComparableExpression(((ComparisonCondition)condition).Expression2, symbolTable));
				string liter = null;
				// Any operator not listed leaves the literal name null.
				switch(((ComparisonCondition)condition).Op)
				{
					case ComparisonCondition.Operator.Equal:
						liter = "=";
						break;
					case ComparisonCondition.Operator.Greater:
						liter = ">";
						break;
					case ComparisonCondition.Operator.GreaterOrEqual:
						liter = ">=";
						break;
					case ComparisonCondition.Operator.Lower:
						liter = "<";
						break;
					case ComparisonCondition.Operator.LowerOrEqual:
						liter = "<=";
						break;
					case ComparisonCondition.Operator.NotEqual:
						liter = "<>";
						break;
				}
				literals.AddWithoutClone(new Literal(liter, vl));
			}
		}
		private Term TranslateComparableExpression(ComparableExpression exp, Hashtable symbolTable)
		{
			// Literals become typed logic constants, and a SQL NULL becomes a null value of its
			// declared type. Anything else is a column, looked up in the symbol table and cast to
			// Variable.
			if (exp is Constant)
			{
				if (exp is IntConstant)
					return new LogicObjects.Constant((IntConstant)exp, ids);
				else if (exp is RealConstant)
					return new LogicObjects.Constant((RealConstant)exp, ids);
				else if (exp is StringConstant)
					return new LogicObjects.Constant((StringConstant)exp, ids);
				else
					return new NullValue(new LogicObjects.DataType(((NullConstant)exp).DataType, ids));
			}
			else
				return (Variable)symbolTable[exp];
		}
		private LogicMapping TranslateMapping(Mapping mapping)
		{
			LogicMapping logicMapping = new LogicMapping();
			// The mapping's own tables replace the hash fields, so inclusion constraints are
			// recorded in the LogicMapping and not in any database.
			sqlToLogic = logicMapping.SqlToLogicHash;
			logicToSql = logicMapping.LogicToSqlHash;
			foreach (MappingAssertion assert in mapping.Assertions)
			{
				TranslateMappingAssertion(assert, mapping, logicMapping);
			}
			return logicMapping;
		}

		// each query of the assertion becomes a predicate defined over its own database;
		// q1 subset q2 is translated to the constraint q1(X) & ~ q2(X) => false
		private void TranslateMappingAssertion(MappingAssertion assert, Mapping mapping, LogicMapping logicMapping)
		{
			string predicate1 = ids.AuxPredicate(mapping.Database1.Name);
			string predicate2 = ids.AuxPredicate(mapping.Database2.Name);
			// db is switched before each query. Relation prefixes and auxiliary predicate names
			// then come from the schema that the query is written against.
			db = mapping.Database1;
			RulesList rules1 = new RulesList();
			TranslateQuery(assert.Query1, predicate1, rules1, new Hashtable(), new TermsList());
			db = mapping.Database2;
			RulesList rules2 = new RulesList();
			TranslateQuery(assert.Query2, predicate2, rules2, new Hashtable(), new TermsList());

			ConstraintsList constraints = new ConstraintsList();
			// Equality yields two inclusions, one in each direction. A superset assertion is
			// translated as Query2 included in Query1.
			if (assert.Op == MappingAssertion.Operator.Equal)
			{
				constraints.AddWithoutClone(TranslateInclusion(assert, assert.Query1, predicate1, predicate2));
				constraints.AddWithoutClone(TranslateInclusion(assert, assert.Query2, predicate2, predicate1));
			}
			else if (assert.Op == MappingAssertion.Operator.Subset)
			{
				constraints.AddWithoutClone(TranslateInclusion(assert, assert.Query1, predicate1, predicate2));
			}
			else
			{
				constraints.AddWithoutClone(TranslateInclusion(assert, assert.Query2, predicate2, predicate1));
			}

			LogicMappingAssertion logicAssertion = new LogicMappingAssertion(constraints, rules1, rules2, predicate1, predicate2);
			logicMapping.Assertions.Add(logicAssertion);
			logicMapping.SqlAssertToLogicAssertHash.Add(assert, logicAssertion);
			logicMapping.LogicAssertToSqlAssertHash.Add(logicAssertion, assert);
		}
		// builds the constraint included(X) & ~ including(X) => false over the columns of 'query'
		private Constraint TranslateInclusion(MappingAssertion assert, Query query, string included, string including)
		{
			// The variables take the columns of the included query. Both sides must have the same
			// arity for the literals to line up.
			TermsList tl = new TermsList(query.Columns.Count);
			foreach (Column c in query.Columns)
				tl.AddWithoutClone(new Variable(c.Name, new LogicObjects.DataType(c.DataType, ids), ids));
			Literal lIncluded = new Literal(included, tl);
			// The including literal gets a new list holding the same Variable objects. Both
			// literals then range over the same row.
			Literal lIncluding = new Literal(including, new TermsList(tl));
			lIncluding.Negate();
			Constraint constraint = new Constraint(ids);
			constraint.Literals.AddWithoutClone(lIncluded);
			constraint.Literals.AddWithoutClone(lIncluding);
			AddToHashes(assert, constraint);
			return constraint;
		}

		// the goal holds, for each mapping assertion, the query on its contained side
		private ValidationPropertyTranslation TranslateStrongMappingSatisfiability(LogicMapping logicMapping, LogicDatabase ldb1, LogicDatabase ldb2)
		{
			// The goal asks for one row of the contained side of every assertion at once. A
			// superset assertion contributes Query2, and subset or equal contribute Query1.
			LiteralsList goal = new LiteralsList();
			foreach(LogicMappingAssertion assertion in logicMapping.Assertions)
			{
				MappingAssertion sqlMappingAssert = logicMapping.GetSqlMappingAssertion(assertion);

				if(sqlMappingAssert.Op == MappingAssertion.Operator.Superset)
				{
					string predicate2 = assertion.Predicate2;
					TermsList tl = new TermsList(sqlMappingAssert.Query2.Columns.Count);
					foreach(Column c in sqlMappingAssert.Query2.Columns)
						tl.AddWithoutClone(new Variable(c.Name, new LogicObjects.DataType(c.DataType, ids), ids));
					goal.AddWithoutClone(new Literal(predicate2, tl));
				}
				// the assertion is either subset or equal so we just check subset instead
				else 
				{
					string predicate1 = assertion.Predicate1;
					TermsList tl = new TermsList(sqlMappingAssert.Query1.Columns.Count);
					foreach(Column c in sqlMappingAssert.Query1.Columns)
						tl.AddWithoutClone(new Variable(c.Name, new LogicObjects.DataType(c.DataType, ids), ids));
					goal.AddWithoutClone(new Literal(predicate1, tl));
				}
			}

			// construct the final combined constraint
			LogicDatabase finalDb = new LogicDatabase();
			// The goal is checked against both schemas, every assertion's rules and every
			// inclusion constraint together.
			finalDb.AddRules(ldb1.GetRules());
			finalDb.AddRules(ldb2.GetRules());
			finalDb.AddConditions(ldb1.GetConditions());
			finalDb.AddConditions(ldb2.GetConditions());
			foreach(LogicMappingAssertion assertion in logicMapping.Assertions)
			{
				finalDb.AddRules(assertion.Rules1);
				finalDb.AddRules(assertion.Rules2);
				finalDb.AddConditions(assertion.Constraints);
			}
			// Order matters only when a key is already present. CombineHashtables then appends to
			// the list, and throws if the value is not a list.
			CombineHashtables(finalDb.LogicToSqlHash, ldb1.LogicToSqlHash);
			CombineHashtables(finalDb.LogicToSqlHash, ldb2.LogicToSqlHash);
			CombineHashtables(finalDb.LogicToSqlHash, logicMapping.LogicToSqlHash);

			CombineHashtables(finalDb.SqlToLogicHash, ldb1.SqlToLogicHash);
			CombineHashtables(finalDb.SqlToLogicHash, ldb2.SqlToLogicHash);
			CombineHashtables(finalDb.SqlToLogicHash, logicMapping.SqlToLogicHash);

			return new ValidationPropertyTranslation(finalDb, goal);
		}

		private ValidationPropertyTranslation TranslateStrongMappingSatisfiability_v2(LogicMapping logicMapping, LogicDatabase ldb1, LogicDatabase ldb2)
		{
			ConstraintsList constraints = new ConstraintsList();
			Hashtable sqlToLogic = new Hashtable();
			Hashtable logicToSql = new Hashtable();

			// New hash tables are used so that the extra constraints built here are not recorded
			// in the mapping passed in.
			this.logicToSql = logicToSql;
			this.sqlToLogic = sqlToLogic;

			LiteralsList goal = new LiteralsList();
			// for each mapping assertion: aux(X) & ~ q(X) => false, and aux(X) is added to the goal
			foreach(LogicMappingAssertion assertion in logicMapping.Assertions)
			{
				MappingAssertion sqlMappingAssert = logicMapping.GetSqlMappingAssertion(assertion);

				if(sqlMappingAssert.Op == MappingAssertion.Operator.Superset)
				{
					string predicate2 = assertion.Predicate2;
					TermsList tl = new TermsList(sqlMappingAssert.Query2.Columns.Count);
					foreach(Column c in sqlMappingAssert.Query2.Columns)
						tl.AddWithoutClone(new Variable(c.Name, new LogicObjects.DataType(c.DataType, ids), ids));
					// A new predicate A is forced into the contained query by A(X) & ~q(X) =>
					// false. The goal then asks for an A row, so satisfying it needs a non-empty
					// query result.
					Literal A = new Literal(ids.AuxPredicate("B"), tl);
					Literal notA = new Literal(predicate2, tl);
					notA.Negate();
					Constraint constraint = new Constraint();
					constraint.Literals.AddWithoutClone(A);
					constraint.Literals.AddWithoutClone(notA);
					constraints.AddWithoutClone(constraint);
					AddToHashes(sqlMappingAssert, constraint);
					// The goal literal is a clone with its own variables, apart from those in the
					// constraint.
					goal.AddWithoutClone(A.Clone(ids, new Hashtable()));
				}
				// the assertion is either subset or equal so we just check subset instead
				else 
				{
					string predicate1 = assertion.Predicate1;
					TermsList tl = new TermsList(sqlMappingAssert.Query1.Columns.Count);
					foreach(Column c in sqlMappingAssert.Query1.Columns)
						tl.AddWithoutClone(new Variable(c.Name, new LogicObjects.DataType(c.DataType, ids), ids));
					Literal A = new Literal(ids.AuxPredicate("A"), tl);
					Literal notA = new Literal(predicate1, tl);
					notA.Negate();
					Constraint constraint = new Constraint();
					constraint.Literals.AddWithoutClone(A);
					constraint.Literals.AddWithoutClone(notA);
					constraints.AddWithoutClone(constraint);
					AddToHashes(sqlMappingAssert, constraint);
					goal.AddWithoutClone(A.Clone(ids, new Hashtable()));
				}
			}

			// construct the final combined constraint
			// adding the body of each constraint set further down the line
			LogicDatabase finalDb = new LogicDatabase();
			finalDb.AddRules(ldb1.GetRules());
			finalDb.AddRules(ldb2.GetRules());
			finalDb.AddConditions(ldb1.GetConditions());
			finalDb.AddConditions(ldb2.GetConditions());
			finalDb.AddConditions(constraints);
			foreach(LogicMappingAssertion assertion in logicMapping.Assertions)
			{
				finalDb.AddRules(assertion.Rules1);
				finalDb.AddRules(assertion.Rules2);
				finalDb.AddConditions(assertion.Constraints);
			}
			CombineHashtables(finalDb.LogicToSqlHash, ldb1.LogicToSqlHash);
			CombineHashtables(finalDb.LogicToSqlHash, ldb2.LogicToSqlHash);
			CombineHashtables(finalDb.LogicToSqlHash, logicMapping.LogicToSqlHash);
			CombineHashtables(finalDb.LogicToSqlHash, logicToSql);

			CombineHashtables(finalDb.SqlToLogicHash, ldb1.SqlToLogicHash);
			CombineHashtables(finalDb.SqlToLogicHash, ldb2.SqlToLogicHash);
			CombineHashtables(finalDb.SqlToLogicHash, logicMapping.SqlToLogicHash);
			CombineHashtables(finalDb.SqlToLogicHash, sqlToLogic);

			return new ValidationPropertyTranslation(finalDb, goal);
		}

		// id5 / mapping is weakly satisfiable
		// A :- Q1
		// B :- Q2
		// {A,B}(X?) :- true
		private ValidationPropertyTranslation TranslateWeakMappingSatisfiability(LogicMapping logicMapping, LogicDatabase ldb1, LogicDatabase ldb2)
		{
			// A zero-arity auxiliary predicate is true when any rule for it fires. The goal holds
			// as soon as one assertion's contained query is non-empty.
			string pred = ids.AuxPredicate(null);
			LiteralsList goal = new LiteralsList();
			goal.AddWithoutClone(new Literal(pred, new TermsList()));
			RulesList rules = new RulesList();

			// first, go through the assertions and construct rules residing in the db.
			foreach(LogicMappingAssertion assertion in logicMapping.Assertions)
			{
				// assertion is either a superset assert or an equal assert
				MappingAssertion sqlMappingAssert = logicMapping.GetSqlMappingAssertion(assertion);

				// construct rules. $2 => $1 because we want $2 is contained in $1
				if (sqlMappingAssert.Op == MappingAssertion.Operator.Superset)
				{
					string predicate = assertion.Predicate2;
					TermsList tl = new TermsList(sqlMappingAssert.Query2.Columns.Count);
					foreach (Column c in sqlMappingAssert.Query2.Columns)
						tl.AddWithoutClone(new Variable(c.Name, new LogicObjects.DataType(c.DataType, ids), ids));

					// One rule per assertion, each with the same argumentless head. The query
					// variables appear only in the body.
					Literal lHead = new Literal(pred, new TermsList());
					LiteralsList ll = new LiteralsList(1);
					ll.AddWithoutClone(new Literal(predicate, tl));
					rules.Add(new Rule(lHead, ll));
				}
				// assertion query1 $1 $? subset/equal query2 $ 2
				else
				{
					string predicate = assertion.Predicate1;
					TermsList tl = new TermsList(sqlMappingAssert.Query1.Columns.Count);
					foreach (Column c in sqlMappingAssert.Query1.Columns)
						tl.AddWithoutClone(new Variable(c.Name, new LogicObjects.DataType(c.DataType, ids), ids));
					Literal lHead = new Literal(pred, new TermsList());
					LiteralsList ll = new LiteralsList(1);
					ll.AddWithoutClone(new Literal(predicate, tl));
					rules.Add(new Rule(lHead, ll));
				}
			}

			// construct the combined constraint
			LogicDatabase finalDb = new LogicDatabase();
			finalDb.AddRules(ldb1.GetRules());
			finalDb.AddRules(ldb2.GetRules());
			finalDb.AddRules(rules);
			finalDb.AddConditions(ldb1.GetConditions());
			finalDb.AddConditions(ldb2.GetConditions());
			foreach(LogicMappingAssertion assertion in logicMapping.Assertions)
			{
				finalDb.AddRules(assertion.Rules1);
				finalDb.AddRules(assertion.Rules2);
				finalDb.AddConditions(assertion.Constraints);
			}
			CombineHashtables(finalDb.LogicToSqlHash, ldb1.LogicToSqlHash);
			CombineHashtables(finalDb.LogicToSqlHash, ldb2.LogicToSqlHash);
			CombineHashtables(finalDb.LogicToSqlHash, logicMapping.LogicToSqlHash);

			CombineHashtables(finalDb.SqlToLogicHash, ldb1.SqlToLogicHash);
			CombineHashtables(finalDb.SqlToLogicHash, ldb2.SqlToLogicHash);
			CombineHashtables(finalDb.SqlToLogicHash, logicMapping.SqlToLogicHash);

			return new ValidationPropertyTranslation(finalDb, goal);
		}

		// id5 / mapping is weakly satisfiable
		// A :- Q1
		// B :- Q2
		// {A,B}(X?) :- true
		private ValidationPropertyTranslation TranslateWeakMappingSatisfiability_v2(LogicMapping logicMapping, LogicDatabase ldb1, LogicDatabase ldb2)
		{
			ConstraintsList constraints = new ConstraintsList();
			Hashtable sqlToLogic = new Hashtable();
			Hashtable logicToSql = new Hashtable();

			this.logicToSql = logicToSql;
			this.sqlToLogic = sqlToLogic;

			// As in the weak check, one argumentless goal predicate is derived from any one
			// assertion. Each assertion is reached through its own constraint-bound predicate.
			string pred = ids.AuxPredicate(null);
			LiteralsList goal = new LiteralsList();
			goal.AddWithoutClone(new Literal(pred, new TermsList()));
			RulesList rules = new RulesList();

			
			// first, go through the assertions and construct rules residing in the db.
			foreach(LogicMappingAssertion assertion in logicMapping.Assertions)
			{
				// assertion is either a superset assert or an equal assert
				MappingAssertion sqlMappingAssert = logicMapping.GetSqlMappingAssertion(assertion);

				// construct rules. $2 => $1 because we want $2 is contained in $1
				if (sqlMappingAssert.Op == MappingAssertion.Operator.Superset)
				{
					string predicate = assertion.Predicate2;
					TermsList tl = new TermsList(sqlMappingAssert.Query2.Columns.Count);
					foreach (Column c in sqlMappingAssert.Query2.Columns)
						tl.AddWithoutClone(new Variable(c.Name, new LogicObjects.DataType(c.DataType, ids), ids));

					// The query is not used directly. A new predicate bound to it by a denial
					// constraint is used, and the goal rule fires on that predicate.
					Literal constant = new Literal(ids.AuxPredicate("B"), tl);
					Literal notLit = new Literal(predicate, tl);
					notLit.Negate();
					Constraint constraint = new Constraint();
					constraint.Literals.AddWithoutClone(constant);
					constraint.Literals.AddWithoutClone(notLit);
					constraints.AddWithoutClone(constraint);
					AddToHashes(sqlMappingAssert, constraint);

					Literal lHead = new Literal(pred, new TermsList());
					LiteralsList ll = new LiteralsList(1);
					ll.AddWithoutClone(constant.Clone(ids, new Hashtable()));
					rules.Add(new Rule(lHead, ll));
				}
				// assertion query1 $1 $? subset/equal query2 $ 2
				else
				{
					string predicate = assertion.Predicate1;
					TermsList tl = new TermsList(sqlMappingAssert.Query1.Columns.Count);
					foreach (Column c in sqlMappingAssert.Query1.Columns)
						tl.AddWithoutClone(new Variable(c.Name, new LogicObjects.DataType(c.DataType, ids), ids));

					Literal constant = new Literal(ids.AuxPredicate("A"), tl);
					Literal notLit = new Literal(predicate, tl);
					notLit.Negate();
					Constraint constraint = new Constraint();
					constraint.Literals.AddWithoutClone(constant);
					constraint.Literals.AddWithoutClone(notLit);
					constraints.AddWithoutClone(constraint);
					AddToHashes(sqlMappingAssert, constraint);

					Literal lHead = new Literal(pred, new TermsList());
					LiteralsList ll = new LiteralsList(1);
					ll.AddWithoutClone(constant.Clone(ids, new Hashtable()));
					rules.Add(new Rule(lHead, ll));
				}
			}

			// construct the combined constraint
			LogicDatabase finalDb = new LogicDatabase();
			finalDb.AddRules(ldb1.GetRules());
			finalDb.AddRules(ldb2.GetRules());
			finalDb.AddRules(rules);
			finalDb.AddConditions(ldb1.GetConditions());
			finalDb.AddConditions(ldb2.GetConditions());
			finalDb.AddConditions(constraints);
			foreach(LogicMappingAssertion assertion in logicMapping.Assertions)
			{
				finalDb.AddRules(assertion.Rules1);
				finalDb.AddRules(assertion.Rules2);
				finalDb.AddConditions(assertion.Constraints);
			}
			CombineHashtables(finalDb.LogicToSqlHash, ldb1.LogicToSqlHash);
			CombineHashtables(finalDb.LogicToSqlHash, ldb2.LogicToSqlHash);
			CombineHashtables(finalDb.LogicToSqlHash, logicMapping.LogicToSqlHash);
			CombineHashtables(finalDb.LogicToSqlHash, logicToSql);

			CombineHashtables(finalDb.SqlToLogicHash, ldb1.SqlToLogicHash);
			CombineHashtables(finalDb.SqlToLogicHash, ldb2.SqlToLogicHash);
			CombineHashtables(finalDb.SqlToLogicHash, logicMapping.SqlToLogicHash);
			CombineHashtables(finalDb.SqlToLogicHash, sqlToLogic);

			return new ValidationPropertyTranslation(finalDb, goal);
		}

		private ValidationPropertyTranslation TranslateMappingAssertionSatisfiability(
			MappingAssertion assertion, LogicMapping logicMapping, 
			LogicDatabase ldb1, LogicDatabase ldb2)
		{
			ConstraintsList constraints = new ConstraintsList();
			Hashtable sqlToLogic = new Hashtable();
			Hashtable logicToSql = new Hashtable();

			this.logicToSql = logicToSql;
			this.sqlToLogic = sqlToLogic;
			
			LiteralsList goal = new LiteralsList();
			// A(X) & ~ q(X) => false, and A(X) is the goal
			LogicMappingAssertion logicMappingAssertion = logicMapping.GetLogicMappingAssertion(assertion);
			MappingAssertion sqlMappingAssert = assertion;
			if(sqlMappingAssert.Op == MappingAssertion.Operator.Superset)
			{
				string predicate2 = logicMappingAssertion.Predicate2;
				TermsList tl = new TermsList(sqlMappingAssert.Query2.Columns.Count);
				foreach(Column c in sqlMappingAssert.Query2.Columns)
					tl.AddWithoutClone(new Variable(c.Name, new LogicObjects.DataType(c.DataType, ids), ids));
				Literal A = new Literal(ids.AuxPredicate("B"), tl);
				Literal notA = new Literal(predicate2, tl);
				notA.Negate();
				Constraint constraint = new Constraint();
				constraint.Literals.AddWithoutClone(A);
				constraint.Literals.AddWithoutClone(notA);
				constraints.AddWithoutClone(constraint);
				AddToHashes(assertion, constraint);
				goal.AddWithoutClone(A.Clone(ids, new Hashtable()));
			}
			// the assertion is either subset or equal so we just check subset instead
			else 
			{
				string predicate1 = logicMappingAssertion.Predicate1;
				TermsList tl = new TermsList(sqlMappingAssert.Query1.Columns.Count);
				foreach(Column c in sqlMappingAssert.Query1.Columns)
					tl.AddWithoutClone(new Variable(c.Name, new LogicObjects.DataType(c.DataType, ids), ids));
				Literal A = new Literal(ids.AuxPredicate("A"), tl);
				Literal notA = new Literal(predicate1, tl);
				notA.Negate();
				Constraint constraint = new Constraint();
				constraint.Literals.AddWithoutClone(A);
				constraint.Literals.AddWithoutClone(notA);
				constraints.AddWithoutClone(constraint);
				AddToHashes(assertion, constraint);
				goal.AddWithoutClone(A.Clone(ids, new Hashtable()));
			}
			

			// construct the final combined constraint
			// adding the body of each constraint set further down the line
			LogicDatabase finalDb = new LogicDatabase();
			finalDb.AddRules(ldb1.GetRules());
			finalDb.AddRules(ldb2.GetRules());
			finalDb.AddConditions(ldb1.GetConditions());
			finalDb.AddConditions(ldb2.GetConditions());
			finalDb.AddConditions(constraints);
			foreach(LogicMappingAssertion assert in logicMapping.Assertions)
			{
				finalDb.AddRules(assert.Rules1);
				finalDb.AddRules(assert.Rules2);
				finalDb.AddConditions(assert.Constraints);
			}
			CombineHashtables(finalDb.LogicToSqlHash, ldb1.LogicToSqlHash);
			CombineHashtables(finalDb.LogicToSqlHash, ldb2.LogicToSqlHash);
			CombineHashtables(finalDb.LogicToSqlHash, logicMapping.LogicToSqlHash);
			CombineHashtables(finalDb.LogicToSqlHash, logicToSql);

			CombineHashtables(finalDb.SqlToLogicHash, ldb1.SqlToLogicHash);
			CombineHashtables(finalDb.SqlToLogicHash, ldb2.SqlToLogicHash);
			CombineHashtables(finalDb.SqlToLogicHash, logicMapping.SqlToLogicHash);
			CombineHashtables(finalDb.SqlToLogicHash, sqlToLogic);

			return new ValidationPropertyTranslation(finalDb, goal);
		}

		private ValidationPropertyTranslation TranslateMappingInferenceWhenAssertionIsFromMapping(
			MappingAssertion assertion, LogicMapping logicMapping,
			//db1 and db2 are the schemas/dbs mapped by the objMapping 
			LogicDatabase ldb1, LogicDatabase ldb2)
		{
			LogicDatabase finalDb = new LogicDatabase();
			finalDb.AddRules(ldb1.GetRules());
			finalDb.AddRules(ldb2.GetRules());
			finalDb.AddConditions(ldb1.GetConditions());
			finalDb.AddConditions(ldb2.GetConditions());

			CombineHashtables(finalDb.LogicToSqlHash, ldb1.LogicToSqlHash);
			CombineHashtables(finalDb.LogicToSqlHash, ldb2.LogicToSqlHash);
			CombineHashtables(finalDb.SqlToLogicHash, ldb1.SqlToLogicHash);
			CombineHashtables(finalDb.SqlToLogicHash, ldb2.SqlToLogicHash);
			// Constraints copied from the mapping are recorded again in finalDb's own tables,
			// under their SQL assertions.
			sqlToLogic = finalDb.SqlToLogicHash;
			logicToSql = finalDb.LogicToSqlHash;
			foreach(LogicMappingAssertion a in logicMapping.Assertions)
			{
				MappingAssertion m = logicMapping.GetSqlMappingAssertion(a);

				// check to see if 'm' is at the same memory location as 'assertion'
				if(m != assertion)
				{
					finalDb.AddRules(a.Rules1);
					finalDb.AddRules(a.Rules2);

					foreach(Constraint c in a.Constraints)
					{
						finalDb.AddCondition(c);
						AddToHashes(m, c);
					}
				}
					// if we are looking at the same assertion we do NOT add its constraints to the constraint set
					// because when we add the negation of the goal, it will violate the constraint
					// either it satisfies the negated assertion which will violate negated goal
					// or it satisfies the negated goal which will violate the constraint set
				else
				{
					// The rules of the tested assertion are still needed, because its two query
					// predicates appear in the goal.
					finalDb.AddRules(a.Rules1);
					finalDb.AddRules(a.Rules2);
				}
			}

			LiteralsList goal = new LiteralsList();

			string p1 = logicMapping.GetLogicMappingAssertion(assertion).Predicate1;
			string p2 = logicMapping.GetLogicMappingAssertion(assertion).Predicate2;

			// The goal asks for a counterexample to the tested assertion. If none can be built
			// from the remaining assertions and schemas, the assertion is implied by them.
			if(assertion.Op == MappingAssertion.Operator.Subset)
			{
				TermsList tl = new TermsList(assertion.Query1.Columns.Count);
				foreach(Column c in assertion.Query1.Columns)
					tl.AddWithoutClone(new Variable(c.Name, new LogicObjects.DataType(c.DataType, ids), ids));
				Literal l1 = new Literal(p1, tl);
				Literal l2 = new Literal(p2, new TermsList(tl));
				l2.Negate();
				goal.AddWithoutClone(l1);
				goal.AddWithoutClone(l2);
			}
			else if(assertion.Op == MappingAssertion.Operator.Superset)
			{
				TermsList tl = new TermsList(assertion.Query2.Columns.Count);
				foreach(Column c in assertion.Query2.Columns)
					tl.AddWithoutClone(new Variable(c.Name, new LogicObjects.DataType(c.DataType, ids), ids));
				Literal l1 = new Literal(p2, tl);
				Literal l2 = new Literal(p1, new TermsList(tl));
				l2.Negate();
				goal.AddWithoutClone(l1);
				goal.AddWithoutClone(l2);
			}
			// p1 and p2 are equal
			// goal => p1 <=> p2
			else
			{
				// For equality a counterexample may break either direction. Two rules for one
				// argumentless predicate cover both, and the goal is that predicate.
				string pred = ids.AuxPredicate(null);
				Literal goalLit = new Literal(pred, new TermsList());
				goal.AddWithoutClone(goalLit);
				Literal newP1 = new Literal(pred, new TermsList());
				LiteralsList body = new LiteralsList(2);
				TermsList tl = new TermsList(assertion.Query1.Columns.Count);
				foreach(Column c in assertion.Query1.Columns)
					tl.AddWithoutClone(new Variable(c.Name, new LogicObjects.DataType(c.DataType, ids), ids));
				Literal l1 = new Literal(p1, tl);
				Literal l2 = new Literal(p2, new TermsList(tl));
				l2.Negate();
				body.AddWithoutClone(l1);
				body.AddWithoutClone(l2);
				Rule r1 = new Rule(newP1, body);
				finalDb.AddRule(r1);
				Literal newP2 = new Literal(pred, new TermsList());
				LiteralsList body2 = new LiteralsList(2);
				// The second direction uses fresh variables from Query2's columns, so the two
				// rules share no terms.
				TermsList tl2 = new TermsList(assertion.Query2.Columns.Count);
				foreach(Column c in assertion.Query2.Columns)
					tl2.AddWithoutClone(new Variable(c.Name, new LogicObjects.DataType(c.DataType, ids), ids));
				Literal l12 = new Literal(p2, tl2);
				Literal l22 = new Literal(p1, new TermsList(tl2));
				l22.Negate();
				body2.AddWithoutClone(l12);
				body2.AddWithoutClone(l22);
				Rule r2 = new Rule(newP2, body2);
				finalDb.AddRule(r2);
			}

			return new ValidationPropertyTranslation(finalDb, goal);
		}

		// id6 - is q from Schema A answerable
		// Goal: q(X?) & ~ q'(X?)
		private ValidationPropertyTranslation TranslateQueryAnswerability(
			Query q, Database db, 
			bool qIsFromLdb1, 
			LogicMapping logicMapping, LogicDatabase ldb1, LogicDatabase ldb2)
		{
			// db must be q's schema, since the query's relation prefixes and auxiliary names come
			// from it.
			this.db = db;

			string pred = ids.AuxPredicate(db.Name);
			RulesList target1Rules = new RulesList();
			TranslateQuery(q, pred, target1Rules, new Hashtable(), new TermsList());
			// Appending a prime gives a second copy of q's schema, for example "S" becomes "S'".
			// The copy's relations, constraints and query predicates are all renamed.
			string newDbName = db.Name+"'";
			string newQueryPred = PrefixedName(newDbName, pred);

			// translate target2Rules to target1 theories
			RulesList target2Rules = target1Rules.Clone(newDbName, ids);

			// we want a new db name because q may rely on predicates that is used in q1 or q2
			LogicDatabase logicDb = new LogicDatabase(qIsFromLdb1? ldb1 : ldb2, newDbName, ids);
					
			ConstraintsList constraintSet = new ConstraintsList();
			Hashtable sqlToLogic = new Hashtable();
			Hashtable logicToSql = new Hashtable();
			this.logicToSql = logicToSql;
			this.sqlToLogic = sqlToLogic;

			RulesList assertRules = new RulesList();
			foreach(LogicMappingAssertion assert in logicMapping.Assertions)
			{
				foreach(Constraint constraint in assert.Constraints)
				{
					Constraint newConstraint = new Constraint(ids);
					Hashtable h = new Hashtable();
					// Only the literal for the query on q's side is renamed. The denial then ties
					// the primed copy to the unchanged other schema through the same mapping.
					foreach(Literal l in constraint.Literals)
					{
						if(l.Name.Equals(qIsFromLdb1? assert.Predicate1 : assert.Predicate2))
							newConstraint.Literals.AddWithoutClone(l.Clone(newDbName, ids, h));
						else
							newConstraint.Literals.AddWithoutClone(l.Clone(ids, h));
					}
					constraintSet.AddWithoutClone(newConstraint);
					AddToHashes(logicMapping.GetSqlMappingAssertion(assert), newConstraint);
				}
				// The rules that define the renamed query predicate are cloned into the primed
				// namespace as well.
				if(qIsFromLdb1)
					assertRules.AddRange(assert.Rules1.Clone(newDbName, ids));
				// assert from db2
				else
					assertRules.AddRange(assert.Rules2.Clone(newDbName, ids));
			}

			LogicDatabase finalDb = new LogicDatabase();
			foreach(LogicMappingAssertion assert in logicMapping.Assertions)
			{
				finalDb.AddRules(assert.Rules1);
				finalDb.AddRules(assert.Rules2);
				finalDb.AddConditions(assert.Constraints);
			}

			// add  db1, db2, db3 and db4 
			finalDb.AddConditions(ldb1.GetConditions());
			finalDb.AddConditions(ldb2.GetConditions());
			finalDb.AddConditions(logicDb.GetConditions());
			// add constraint set
			finalDb.AddConditions(constraintSet);
			// add rule set
			finalDb.AddRules(ldb1.GetRules());
			finalDb.AddRules(ldb2.GetRules());
			finalDb.AddRules(logicDb.GetRules());
			finalDb.AddRules(assertRules);
			finalDb.AddRules(target1Rules);
			finalDb.AddRules(target2Rules);

			CombineHashtables(finalDb.LogicToSqlHash, ldb1.LogicToSqlHash);
			CombineHashtables(finalDb.LogicToSqlHash, ldb2.LogicToSqlHash);
			CombineHashtables(finalDb.LogicToSqlHash, logicDb.LogicToSqlHash);
			CombineHashtables(finalDb.LogicToSqlHash, logicMapping.LogicToSqlHash);
			CombineHashtables(finalDb.LogicToSqlHash, logicToSql);

			CombineHashtables(finalDb.SqlToLogicHash, ldb1.SqlToLogicHash);
			CombineHashtables(finalDb.SqlToLogicHash, ldb2.SqlToLogicHash);
			CombineHashtables(finalDb.SqlToLogicHash, logicDb.SqlToLogicHash);
			CombineHashtables(finalDb.SqlToLogicHash, logicMapping.SqlToLogicHash);
			CombineHashtables(finalDb.SqlToLogicHash, sqlToLogic);

			// The goal is a tuple in q's answer over the original schema that is missing from q's
			// answer over the primed copy. It uses the same variables with the second literal
			// negated.
			LiteralsList goal = new LiteralsList();
			TermsList terms = new TermsList(q.Columns.Count);
			foreach(Column c in q.Columns)
				terms.AddWithoutClone(new Variable(c.Name, new LogicObjects.DataType(c.DataType, ids), ids));
			Literal newPred = new Literal(pred, terms), newPredAnswer = new Literal(newQueryPred, new TermsList(terms));
			newPredAnswer.Negate();
			goal.AddWithoutClone(newPred);
			goal.AddWithoutClone(newPredAnswer);

			return new ValidationPropertyTranslation(finalDb, goal);
		}

		// id7 / mapping must be lossless
		// Goal: q(X?) & ~ q'(X?)
		private ValidationPropertyTranslation TranslateMappingLosslessness(
			Query q, Database db, 
			bool qIsFromLdb1, 
			LogicMapping logicMapping, LogicDatabase ldb1, LogicDatabase ldb2)
		{
			this.db = db;

			string pred = ids.AuxPredicate(db.Name);
			RulesList target1Rules = new RulesList();
			TranslateQuery(q, pred, target1Rules, new Hashtable(), new TermsList());
			string newDbName = db.Name+"'";
			// The names and roles match the answerability check. They differ in how the primed
			// copy is tied to the original.
			string newPred = PrefixedName(newDbName, pred);

			// translate target2Rules to target1 theories
			RulesList target2Rules = target1Rules.Clone(newDbName, ids);

			// we want a new db name because q may relay on predicates that is used in q1 or q2
			LogicDatabase logicDb = new LogicDatabase(qIsFromLdb1? ldb1 : ldb2, newDbName, ids);

			ConstraintsList constraintSet = new ConstraintsList();
			Hashtable sqlToLogic = new Hashtable();
			Hashtable logicToSql = new Hashtable();
			this.logicToSql = logicToSql;
			this.sqlToLogic = sqlToLogic;

			RulesList assertRules = new RulesList();
			foreach(LogicMappingAssertion assert in logicMapping.Assertions)
			{
				Query querySql = qIsFromLdb1? logicMapping.GetSqlMappingAssertion(assert).Query1 : logicMapping.GetSqlMappingAssertion(assert).Query2;
				TermsList tl = new TermsList(querySql.Columns.Count);
				foreach(Column c in querySql.Columns)
					tl.AddWithoutClone(new Variable(c.Name, new LogicObjects.DataType(c.DataType, ids), ids));
				// q2(X?) & ~ q'2(X?) => false
				Literal conv = new Literal(qIsFromLdb1? assert.Predicate1 : assert.Predicate2, tl);
				Literal convChase = new Literal(qIsFromLdb1? PrefixedName(newDbName, assert.Predicate1) : PrefixedName(newDbName, assert.Predicate2), new TermsList(tl));
				convChase.Negate();
				Constraint constraint = new Constraint(ids);
				constraint.Literals.AddWithoutClone(conv);
				constraint.Literals.AddWithoutClone(convChase);

				// q'2(X?) & ~ q2(X?) => false
				TermsList tlClone = tl.Clone(ids, new Hashtable());
				Literal convNot = new Literal(qIsFromLdb1? assert.Predicate1 : assert.Predicate2, tlClone);
				Literal convChaseNot = new Literal(qIsFromLdb1? PrefixedName(newDbName, assert.Predicate1) : PrefixedName(newDbName, assert.Predicate2), new TermsList(tlClone));
				convNot.Negate();
				Constraint notConstraint = new Constraint(ids);
				notConstraint.Literals.AddWithoutClone(convChaseNot);
				notConstraint.Literals.AddWithoutClone(convNot);
				constraintSet.AddWithoutClone(constraint);
				constraintSet.AddWithoutClone(notConstraint);
				AddToHashes(logicMapping.GetSqlMappingAssertion(assert), constraint);
				AddToHashes(logicMapping.GetSqlMappingAssertion(assert), notConstraint);
				if(qIsFromLdb1)
					assertRules.AddRange(assert.Rules1.Clone(newDbName, ids));
				// assert from db2
				else
					assertRules.AddRange(assert.Rules2.Clone(newDbName, ids));
			}

			LogicDatabase finalDb = new LogicDatabase();
			foreach(LogicMappingAssertion assert in logicMapping.Assertions)
			{
				finalDb.AddRules(assert.Rules1);
				finalDb.AddRules(assert.Rules2);
				finalDb.AddConditions(assert.Constraints);
			}

			// add db1, db2, db3 and db4 constraints
			finalDb.AddConditions(ldb1.GetConditions());
			finalDb.AddConditions(ldb2.GetConditions());
			finalDb.AddConditions(logicDb.GetConditions());
			// add constraint set
			finalDb.AddConditions(constraintSet);
			// add rule set
			finalDb.AddRules(ldb1.GetRules());
			finalDb.AddRules(ldb2.GetRules());
			finalDb.AddRules(logicDb.GetRules());
			finalDb.AddRules(assertRules);
			finalDb.AddRules(target1Rules);
			finalDb.AddRules(target2Rules);
			CombineHashtables(finalDb.LogicToSqlHash, ldb1.LogicToSqlHash);
			CombineHashtables(finalDb.LogicToSqlHash, ldb2.LogicToSqlHash);
			CombineHashtables(finalDb.LogicToSqlHash, logicDb.LogicToSqlHash);
			CombineHashtables(finalDb.LogicToSqlHash, logicMapping.LogicToSqlHash);
			CombineHashtables(finalDb.LogicToSqlHash, logicToSql);

			CombineHashtables(finalDb.SqlToLogicHash, ldb1.SqlToLogicHash);
			CombineHashtables(finalDb.SqlToLogicHash, ldb2.SqlToLogicHash);
			CombineHashtables(finalDb.SqlToLogicHash, logicDb.SqlToLogicHash);
			CombineHashtables(finalDb.SqlToLogicHash, logicMapping.SqlToLogicHash);
			CombineHashtables(finalDb.SqlToLogicHash, sqlToLogic);

			LiteralsList goal = new LiteralsList();
			TermsList terms = new TermsList(q.Columns.Count);
			foreach(Column c in q.Columns)
				terms.AddWithoutClone(new Variable(c.Name, new LogicObjects.DataType(c.DataType, ids), ids));
			Literal newPred1 = new Literal(pred, terms), newPredAnswer1 = new Literal(newPred, new TermsList(terms));
			newPredAnswer1.Negate();
			goal.AddWithoutClone(newPred1);
			goal.AddWithoutClone(newPredAnswer1);

			return new ValidationPropertyTranslation(finalDb, goal);
		}

		private void CombineHashtables(Hashtable htTarget, Hashtable htSource)
		{
			foreach(object o in htSource.Keys)
			{
				// Existing keys are merged by appending lists. A key seen for the first time gets
				// a copy of the source list, so later appends to the target never change the
				// source.
				if(!htTarget.Contains(o))
				{
					// if it's an arraylist, it has been recursively translated if need be so we just need to dump it into
					// the final result
					if(htSource[o] is ArrayList)
					{
						ArrayList arrList = new ArrayList();
						arrList.AddRange((ArrayList) htSource[o]);
						htTarget.Add(o, arrList);
					}
					else
						htTarget.Add(o, htSource[o]);
				}
				else
				{
					object o2 = htSource[o];
					// A key that appears in both tables must hold a list on both sides. A single
					// value under a repeated key throws.
					if(!(o2 is ArrayList))
						throw new Exception("");
					((ArrayList) htTarget[o]).AddRange((ArrayList) o2);
				}
			}
		}
		#endregion

		#region Fields
		private LogicDatabase ldb;
		private LogicObjects.IDs ids;
		private Database db;
		private Hashtable sqlToLogic;
		private Hashtable logicToSql;
		#endregion

		#region Nested classes
		/// <summary>
		/// Pairs the combined logic database with the goal literals whose satisfiability decides
		/// the checked property.
		/// </summary>
		public class ValidationPropertyTranslation
		{
			private LogicDatabase ldb;
			private LiteralsList goal;
			public ValidationPropertyTranslation(LogicDatabase ldb, LiteralsList goal)
			{
				this.ldb = ldb;
				this.goal = goal;
			}
			public LogicDatabase LogicDatabase
			{
				get{return ldb;}
			}
			public LiteralsList Goal
			{
				get{return goal;}
			}
		}
		#endregion
	}
}
