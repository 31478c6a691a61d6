/*
 * Parses SQL text with the project's parser and checks the objects the semantic analyzer builds
 * from the tree: schemas, queries, mapping assertions and CREATE ASSERTION scripts. Parse gives
 * the syntax tree or throws ParsingErrorException, and ParseSchema passes that tree and the source
 * text to the schema analyzer. The query, mapping and assertion tests first analyze Schema so that
 * their names resolve, and they share one IDs object with the later analysis. Other test classes
 * reuse Parse and ParseSchema.
 */
using System;
using BRIBERIO.DatabaseObjects;
using ParsingErrorException = BRIBERIO.SqlParser.ParsingErrorException;
using ParsingErrorHandler = BRIBERIO.SqlParser.ParsingErrorHandler;
using SemanticAnalyzer = BRIBERIO.SqlParser.SemanticAnalyzer;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The four kinds of input, read through the project's own parser and analyzer.
	/// </summary>
	public class ParserTests
	{
		/// <summary>
		/// Mixes block and line comments, GO, statements with and without semicolons, inline and
		/// table-level constraints and an ALTER TABLE; the view Names has no column list.
		/// </summary>
		public const string Schema = @"
CREATE TABLE Dept ( id INTEGER PRIMARY KEY, name CHAR(30) NOT NULL UNIQUE, budget REAL );
/* employees,
   with a named key */
CREATE TABLE Emp (
  eid INTEGER CONSTRAINT pkEmp PRIMARY KEY,
  name CHAR(40) NOT NULL,
  salary FLOAT CHECK (salary > 0 AND NOT salary BETWEEN 100000 AND 200000),
  dept INTEGER REFERENCES Dept (id), -- the department
  boss INTEGER,
  CONSTRAINT uqName UNIQUE (name, dept),
  CHECK (boss <> eid OR boss = NULL),
  FOREIGN KEY (boss) REFERENCES Emp (eid) )
GO
CREATE VIEW RichEmp (who, pay) AS ( SELECT e.name, e.salary FROM Emp AS e WHERE e.salary >= 50000.5 );
CREATE VIEW Names AS (SELECT d.name FROM Dept d)
ALTER TABLE Dept ADD CONSTRAINT ckId CHECK (id > 0), UNIQUE (budget);
";

		public static Tools.SYMBOL Parse(string text)
		{
			// A new parser and error handler are built on each call, so no state carries over
			// between calls.
			return new BRIBERIO.SqlParser.syntax(new BRIBERIO.SqlParser.yysyntax(), new ParsingErrorHandler("")).Parse(text);
		}

		public static Database ParseSchema(string text, string name, IDs ids)
		{
			// The source text goes in beside the tree because constraint Text values are spans of
			// that text.
			return SemanticAnalyzer.AnalyzeSchema(Parse(text), name, ids, text);
		}

		[Fact]
		public void ASchemaGivesItsTablesColumnsConstraintsAndViews()
		{
			Database db = ParseSchema(Schema, "S", new IDs());

			// Looking up "emp" finds the table declared as Emp, so lookup ignores case while Name
			// keeps the declared spelling.
			Table dept = db.GetTable("Dept"), emp = db.GetTable("emp");
			Assert.Equal(new[] { "Dept", "Emp" }, new[] { dept.Name, emp.Name });
			Assert.IsType<IntDataType>(emp.GetColumn("eid").DataType);
			// CHAR(40) keeps its length of 40, and FLOAT and REAL both map to RealDataType.
			Assert.Equal(40, ((StringVariableDataType)emp.GetColumn("name").DataType).MaximumLength);
			Assert.IsType<RealDataType>(emp.GetColumn("salary").DataType);
			Assert.IsType<RealDataType>(dept.GetColumn("budget").DataType);

			Assert.Same(dept.GetColumn("id"), dept.PK.Columns[0]);
			Assert.Equal("pkEmp", emp.PK.Name);
			// Text holds only the constraint clause, starting at CONSTRAINT, without the column's
			// name and type.
			Assert.Equal("CONSTRAINT pkEmp PRIMARY KEY", emp.PK.Text);
			// The UNIQUE (budget) added by ALTER TABLE comes after the inline UNIQUE on name, and
			// checks likewise keep declaration order.
			Assert.Equal(2, dept.UQs.Count);
			Assert.Same(dept.GetColumn("budget"), ((UQ)dept.UQs[1]).Columns[0]);
			Assert.Equal(2, ((UQ)emp.UQs[0]).Columns.Count);
			Assert.Same(emp.GetColumn("name"), ((NotNull)emp.NotNulls[0]).Column);
			Assert.Equal(2, emp.CKs.Count);
			Assert.IsType<AndCondition>(((CK)emp.CKs[0]).Condition);
			Assert.IsType<OrCondition>(((CK)emp.CKs[1]).Condition);
			Assert.Equal("CHECK (id > 0)", ((CK)dept.CKs[0]).Text.Substring("CONSTRAINT ckId ".Length));
			// The inline REFERENCES on dept is the first foreign key; the table-level one on boss
			// is second and refers to Emp itself.
			FK toDept = (FK)emp.FKs[0], toBoss = (FK)emp.FKs[1];
			Assert.Same(dept.GetColumn("id"), toDept.ReferencedColumns[0]);
			Assert.Same(emp.GetColumn("dept"), toDept.Columns[0]);
			Assert.Equal("REFERENCES Dept (id)", toDept.Text);
			Assert.Same(emp, toBoss.ReferencedTable);

			View rich = db.GetView("RichEmp"), names = db.GetView("Names");
			Assert.Equal(new[] { "who", "pay" }, new[] { rich.Columns[0].Name, rich.Columns[1].Name });
			Assert.IsType<ComparisonCondition>(((SingleQuery)rich.Query).Condition);
			Assert.Equal("name", names.Columns[0].Name);
		}

		[Fact]
		public void AQueryGivesItsJoinsUnionAliasesDerivedTablesAndConditions()
		{
			IDs ids = new IDs();
			Database db = ParseSchema(Schema, "S", ids);
			string text = @"SELECT DISTINCT e.name AS who, d.name, 'x'
FROM Emp e INNER JOIN Dept AS d ON e.dept = d.id
     LEFT OUTER JOIN (SELECT * FROM Emp) AS b (bid, bname, bsal, bdept, bboss) ON e.boss = b.bid
WHERE e.salary > 1000 AND (d.name <> 'Sales' OR NOT EXISTS (SELECT x.eid FROM Emp x WHERE x.boss = e.eid))
  AND e.boss IS NOT NULL AND e.dept IN (SELECT y.id FROM Dept y) AND e.eid NOT BETWEEN 1 AND 5
UNION
SELECT e2.name, n.name, 'y' FROM Emp e2, (SELECT d2.name FROM Dept d2) n WHERE e2.boss IS NULL AND e2.salary BETWEEN 10 AND 20.5";

			UnionQuery q = (UnionQuery)SemanticAnalyzer.AnalyzeQuery(Parse(text), db, ids, text);

			SingleQuery q1 = (SingleQuery)q.Query1, q2 = (SingleQuery)q.Query2;
			// An AS alias renames the column, a plain column keeps its name, and the constant 'x'
			// has a null name.
			Assert.Equal(new[] { "who", "name", null }, new[] { q1.Columns[0].Name, q1.Columns[1].Name, q1.Columns[2].Name });
			Assert.IsType<ConstantColumn>(q1.Columns[2]);
			// Joins nest to the left: the LEFT OUTER JOIN is the top node and the INNER JOIN is
			// its first operand.
			RelationOccurrenceJoin outer = (RelationOccurrenceJoin)q1.Relations[0];
			RelationOccurrenceJoin inner = (RelationOccurrenceJoin)outer.JoinableObject1;
			Assert.Equal(JoinType.LeftOuterJoin, outer.JoinType);
			Assert.Equal(JoinType.InnerJoin, inner.JoinType);
			RelationOccurrence b = (RelationOccurrence)outer.JoinableObject2;
			Assert.Equal("bboss", b.Columns[4].Name);
			Assert.IsType<View>(b.Relation);
			Assert.Equal("d", ((RelationOccurrence)inner.JoinableObject2).Name);

			// AND binds tighter than OR, and NOT tighter than AND.
			AndCondition where = (AndCondition)q1.Condition;
			// The ANDs associate to the left, so following LeftCondition meets the conjuncts from
			// last to first. NOT BETWEEN and IS NOT NULL both come out as NotCondition, and the
			// parenthesized OR is the right side of the innermost AND.
			Assert.IsType<NotCondition>(where.RightCondition);
			AndCondition rest = (AndCondition)where.LeftCondition;
			Assert.IsType<InCondition>(rest.RightCondition);
			AndCondition rest2 = (AndCondition)rest.LeftCondition;
			Assert.IsType<NotCondition>(rest2.RightCondition);
			AndCondition first = (AndCondition)rest2.LeftCondition;
			OrCondition or = (OrCondition)first.RightCondition;
			Assert.IsType<ExistsCondition>(((NotCondition)or.RightCondition).Condition);

			Assert.Equal(2, q2.Relations.Count);
			Assert.Equal("name", ((RelationOccurrence)q2.Relations[1]).Columns[0].Name);
			// There is one top-level AND here: IS NULL is its left side, and the BETWEEN comes out
			// as an AndCondition on the right.
			AndCondition where2 = (AndCondition)q2.Condition;
			Assert.IsType<IsNullCondition>(where2.LeftCondition);
			Assert.IsType<AndCondition>(where2.RightCondition);
		}

		[Fact]
		public void AMappingGivesItsAssertionsAndOperators()
		{
			IDs ids = new IDs();
			Database db1 = ParseSchema(Schema, "A", ids);
			Database db2 = ParseSchema("CREATE TABLE Person (pid INTEGER, pname CHAR(40)) CREATE TABLE Unit (uid INTEGER, kind CHAR(10))", "B", ids);
			string text = @"MAPPING ASSERTION m1 (SELECT e.eid, e.name FROM Emp e) SUBSET OF (SELECT p.pid, p.pname FROM Person p)
MAPPING ASSERTION m2 (SELECT d.id FROM Dept d) EQUAL TO (SELECT u.uid FROM Unit u WHERE u.kind = 'dept')
MAPPING ASSERTION m3 (SELECT e.eid FROM Emp e) SUPERSET OF (SELECT p.pid FROM Person p)";

			Mapping mapping = SemanticAnalyzer.AnalyzeMapping(Parse(text), db1, db2, ids, text);

			Assert.Equal(3, mapping.Assertions.Count);
			Assert.Equal(new[] { MappingAssertion.Operator.Subset, MappingAssertion.Operator.Equal, MappingAssertion.Operator.Superset },
				new[] { mapping.Assertions[0].Op, mapping.Assertions[1].Op, mapping.Assertions[2].Op });
			Assert.Equal("m2", mapping.Assertions[1].Name);
			Assert.Equal("MAPPING ASSERTION m2", mapping.Assertions[1].Text);
			Assert.Equal(2, mapping.Assertions[0].Query2.Columns.Count);
			// Query2 resolves against the second database, so its relation is db2's own Unit table
			// object.
			Assert.Same(db2.GetTable("Unit"), ((RelationOccurrence)((SingleQuery)mapping.Assertions[1].Query2).Relations[0]).Relation);
		}

		[Fact]
		public void AssertionsGiveOneQueryEach()
		{
			IDs ids = new IDs();
			Database db = ParseSchema(Schema, "S", ids);
			string text = @"-- two assertions
CREATE ASSERTION noSelfBoss CHECK (NOT EXISTS (SELECT * FROM Emp e WHERE e.boss = e.eid));
CREATE ASSERTION bossEarnsMore CHECK (NOT EXISTS (
  SELECT e.eid FROM Emp e, Emp b WHERE e.boss = b.eid AND e.salary > b.salary))";

			Queries assertions = SemanticAnalyzer.AnalyzeAssertions(Parse(text), db, ids);

			Assert.Equal(2, assertions.Count);
			Assert.Equal(2, ((SingleQuery)assertions[1]).Relations.Count);
		}

		[Fact]
		public void ASyntaxErrorGivesItsLineAndCharacter()
		{
			ParsingErrorException e = Assert.Throws<ParsingErrorException>(() => Parse("SELECT *\nFROM Emp e WHERE e.eid = = 1"));
			Assert.Equal("Syntax error : Line 2, Char 26", e.Message);
			e = Assert.Throws<ParsingErrorException>(() => Parse("SELECT * FROM Emp e WHERE e.eid ! 1"));
			Assert.Equal("Syntax error : Line 1, Char 33", e.Message);
		}
	}
}
