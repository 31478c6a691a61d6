/*
 * Calls Translator directly on analyzed or hand-built schemas and queries, then matches the
 * printed logic with regular expressions that leave variable numbers open. TranslateDatabase turns
 * constraints into denials and auxiliary rules and records which SQL constraint each logic object
 * comes from. TranslateSqlAssertion turns one analyzed query into rules for the given head
 * predicate.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BRIBERIO.DatabaseObjects;
using Xunit;
using LO = BRIBERIO.LogicObjects;

namespace Tests
{
	public class TranslatorTests
	{
		[Fact]
		public void TranslateDatabaseGivesTheDenialsOfAPrimaryKeyAndANotNullColumn()
		{
			IDs ids = new IDs();
			Database db = new Database("S");
			Table emp = new Table("Emp");
			Column id = new BaseColumn("id", new IntDataType(ids));
			Column name = new BaseColumn("name", new StringVariableDataType(20, ids));
			emp.Columns.Add(id);
			emp.Columns.Add(name);
			Columns key = new Columns(1);
			key.Add(id);
			emp.PK = new PK("pkEmp", key, emp, ids, 0, 0);
			NotNull notNull = new NotNull("nnName", name, emp, ids, 0, 0);
			emp.NotNulls.Add(notNull);
			db.Tables.Add(emp);

			LO.LogicDatabase ldb = Translator.TranslateDatabase(db, new LO.IDs());

			string[] denials = ldb.GetConditions().Cast<LO.Constraint>().Select(c => c.Literals.ToString()).ToArray();
			// The NOT NULL denial on name comes first, then one for a null id, then a denial over
			// two rows with equal id whose names go to an ??aux predicate. LogicToSqlHash maps the
			// first denial back to the NotNull, and the key maps to two logic objects.
			Assert.Equal(3, denials.Length);
			Assert.Matches(@"^S\.Emp\(_\d+,null\)$", denials[0]);
			Assert.Matches(@"^S\.Emp\(null,_\d+\)$", denials[1]);
			Assert.Matches(@"^S\.Emp\((_\d+),(_\d+)\), S\.Emp\((_\d+),(_\d+)\), \1 = \3, S\.\?\?aux\d+\(\2,\4\)$", denials[2]);
			Assert.Same(notNull, ldb.LogicToSqlHash[ldb.GetConditions()[0]]);
			Assert.Equal(2, ((ArrayList)ldb.SqlToLogicHash[emp.PK]).Count);
		}

		[Fact]
		public void ACompositeForeignKeyPairsTheColumnsInTheOrderItListsThem()
		{
			IDs ids = new IDs();
			Database db = ParserTests.ParseSchema("CREATE TABLE R (x INTEGER, y INTEGER) CREATE TABLE T (a INTEGER, b INTEGER, FOREIGN KEY (b, a) REFERENCES R (x, y))", "S", ids);

			LO.LogicDatabase ldb = Translator.TranslateDatabase(db, new LO.IDs());

			LO.Constraint denial = (LO.Constraint)((ArrayList)ldb.SqlToLogicHash[db.GetTable("T").FKs[0]])[0];
			// FOREIGN KEY (b, a) REFERENCES R (x, y) pairs b with x and a with y. Both are checked
			// for null, b first, and the aux rule puts b in x and a in y.
			Assert.Matches(@"^S\.T\((_\d+),(_\d+)\), \2 is_not_null, \1 is_not_null, not\(S\.\?\?aux\d+\(\2,\1\)\)$", denial.Literals.ToString());
			LO.Rule aux = ldb.GetRules()[0];
			Assert.Matches(@"^S\.\?\?aux\d+\((_\d+),(_\d+)\) :- S\.R\(\1,\2\)$", aux.ToString());
		}

		[Fact]
		public void DerivedTablesUnaliasedConstantsAndUnionsWithNullTranslate()
		{
			IDs ids = new IDs();
			Database db = ParserTests.ParseSchema(ParserTests.Schema + "CREATE VIEW W (id, kind) AS (SELECT e.eid, 'E' FROM Emp e)", "S", ids);
			LO.IDs logicIds = new LO.IDs();

			// A derived table's rule has the arity of the literal that uses it.
			List<string> rules = Translate("SELECT e.eid FROM Emp e, (SELECT d.id FROM Dept d) AS x (i) WHERE x.i = e.dept", db, ids, logicIds);
			// The derived table gets its own rule, listed first, which reads all three Dept
			// columns; the outer rule uses it as S.x.
			Assert.Equal(2, rules.Count);
			Assert.Matches(@"^S\.x\((_\d+)\) :- S\.Dept\(\1,_\d+,_\d+\)$", rules[0]);
			Assert.Matches(@"^q\((_\d+)\) :- S\.Emp\(\1,_\d+,_\d+,(_\d+),_\d+\), S\.x\((_\d+)\), \3 = \2$", rules[1]);

			// A view with an unaliased constant column can be read.
			rules = Translate("SELECT v.kind FROM W v", db, ids, logicIds);
			Assert.Matches(@"^q\((_\d+)\) :- S\.W\(_\d+,\1\)$", rules[0]);

			// A string column united with NULL keeps its string type.
			Query union = Analyze("SELECT e.name FROM Emp e UNION SELECT NULL FROM Dept d", db, ids);
			Assert.IsType<StringVariableDataType>(union.Columns[0].DataType);
			rules = Translate("SELECT e.name FROM Emp e UNION SELECT NULL FROM Dept d", db, ids, logicIds);
			Assert.Matches(@"^q\((_\d+)\) :- S\.Emp\(_\d+,\1,_\d+,_\d+,_\d+\)$", rules[0]);
			// The NULL branch gives a rule whose head holds the constant null.
			Assert.Matches(@"^q\(null\) :- S\.Dept\(_\d+,_\d+,_\d+\)$", rules[1]);
		}

		private static Query Analyze(string text, Database db, IDs ids)
		{
			return BRIBERIO.SqlParser.SemanticAnalyzer.AnalyzeQuery(ParserTests.Parse(text), db, ids, text);
		}

		private static List<string> Translate(string text, Database db, IDs ids, LO.IDs logicIds)
		{
			// Each rule is printed with ToString, which is the form the patterns above match.
			return Translator.TranslateSqlAssertion(Analyze(text, db, ids), "q", db, logicIds).Cast<LO.Rule>().Select(r => r.ToString()).ToList();
		}
	}
}
