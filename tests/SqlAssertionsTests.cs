/*
 * Runs the built SqlAssertions program as a child process and checks its exit code, its standard
 * output and the logic and mapping files it writes. Each test instance gets its own temporary
 * folder, which Dispose removes. RunOn writes the assertion text to a file there and passes the
 * connection string, the schema, that file and both output paths, in that order. Translate also
 * requires exit code 0 and empty output, then returns the logic file's lines. One test calls the
 * unfolding, rewriting and printing steps in process instead.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using BRIBERIO.LogicObjects;
using SqlAssertions;
using Xunit;
using DB = BRIBERIO.DatabaseObjects;

namespace Tests
{
	/// <summary>
	/// The SqlAssertions program, run as a process on the schema company that stubs/postgres.sh
	/// loads from src/SqlAssertions/example/company.sql.
	/// </summary>
	public class SqlAssertionsTests : IDisposable
	{
		private const string Connection = "Host=localhost;Username=briberio;Password=briberio;Database=briberio";
		/// <summary>
		/// Set by a field initializer, so each test instance gets a fresh folder; xUnit creates one
		/// instance per test.
		/// </summary>
		private string folder = Directory.CreateTempSubdirectory().FullName;

		public void Dispose()
		{
			Directory.Delete(folder, true);
		}

		private int Run(out string output, params string[] args)
		{
			// Only standard output is redirected. It is read to the end before WaitForExit, so the
			// child cannot block on a full pipe.
			ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
			// The first argument to dotnet is the path of the referenced program assembly.
			start.ArgumentList.Add(typeof(SqlAssertions.Program).Assembly.Location);
			foreach (string arg in args)
				start.ArgumentList.Add(arg);
			using (Process p = Process.Start(start))
			{
				output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				return p.ExitCode;
			}
		}

		private string Logic => Path.Combine(folder, "logic.txt");
		private string Mapping => Path.Combine(folder, "mapping.txt");

		private int RunOn(string schema, string assertions, out string output)
		{
			string file = Path.Combine(folder, "assertions.sql");
			File.WriteAllText(file, assertions);
			return Run(out output, Connection, schema, file, Logic, Mapping);
		}

		private string[] Translate(string assertions)
		{
			string output;
			Assert.Equal(0, RunOn("company", assertions, out output));
			Assert.Equal("", output);
			return File.ReadAllLines(Logic);
		}

		[Fact]
		public void TheExampleGivesItsLogicTranslationAndMapping()
		{
			string output;
			int code = Run(out output, Connection, "company", Path.Combine(AppContext.BaseDirectory, "example", "assertions.sql"), Logic, Mapping);

			Assert.Equal(0, code);
			// Each assertion's denials end with a blank line, and variables restart at _0 in every
			// rule. A NOT EXISTS becomes a ??aux rule, printed just before the denial that negates
			// it.
			Assert.Equal(new[] {
				":- emp_salary(_0, _1), _1<0",
				"",
				"??aux4(_0, _1):- dept_id(_2, _3), _3=_1, _3=_0",
				":- proj_emp(_0, _1), proj_dept(_0, _2), emp_id(_3, _4), emp_dept(_3, _5), _1=_4, not(??aux4(_2, _5))",
				"",
				":- dept_budget(_0, _1), _1<1000",
				":- dept_budget(_0, _1), _1>1000000",
				"" }, File.ReadAllLines(Logic));
			// Each table is listed before its columns, tab-separated, with its predicate: the
			// table name, or table_column for a column.
			Assert.Equal(new[] {
				"TABLE:\tdept\tPREDICATE:\tdept",
				"ATTRIBUTE:\tdept\tid\tPREDICATE:\tdept_id",
				"ATTRIBUTE:\tdept\tname\tPREDICATE:\tdept_name",
				"ATTRIBUTE:\tdept\tbudget\tPREDICATE:\tdept_budget",
				"TABLE:\temp\tPREDICATE:\temp",
				"ATTRIBUTE:\temp\tid\tPREDICATE:\temp_id",
				"ATTRIBUTE:\temp\tname\tPREDICATE:\temp_name",
				"ATTRIBUTE:\temp\tsalary\tPREDICATE:\temp_salary",
				"ATTRIBUTE:\temp\tdept\tPREDICATE:\temp_dept",
				"TABLE:\tproj\tPREDICATE:\tproj",
				"ATTRIBUTE:\tproj\tpid\tPREDICATE:\tproj_pid",
				"ATTRIBUTE:\tproj\temp\tPREDICATE:\tproj_emp",
				"ATTRIBUTE:\tproj\tdept\tPREDICATE:\tproj_dept" }, File.ReadAllLines(Mapping));
		}

		[Fact]
		public void ErrorsPrintTheirMessageAndExitWithOne()
		{
			string output;
			// With only two arguments the program prints its usage and exits with 1.
			Assert.Equal(1, Run(out output, Connection, "company"));
			Assert.StartsWith("Usage: SqlAssertions <connection string>", output);

			Assert.Equal(1, RunOn("nowhere", "CREATE ASSERTION a CHECK (NOT EXISTS (SELECT * FROM emp e))", out output));
			Assert.Equal("Error: Schema 'nowhere' not found" + Environment.NewLine, output);

			Assert.Equal(1, RunOn("company", "CREATE ASSERTION a CHECK (NOT EXISTS (SELECT * FROM emp e))\nCREATE ASSERTION b CHECK (EXISTS (SELECT * FROM emp e))", out output));
			Assert.Equal("Error: Syntax error : Line 2, Char 27" + Environment.NewLine, output);
			Assert.False(File.Exists(Mapping));
		}

		[Fact]
		public void InAndNotInSubqueriesTranslate()
		{
			// IN joins the subquery into the same denial through an equality. NOT IN becomes a
			// negated ??aux rule whose head carries e.dept.
			Assert.Equal(new[] {
				":- emp_dept(_0, _1), dept_id(_2, _3), dept_budget(_2, _4), _4<10, _1=_3",
				"",
				"??aux4(_0):- dept_id(_1, _2), _0=_2",
				":- emp_dept(_0, _1), not(??aux4(_1))",
				"" }, Translate(
				"CREATE ASSERTION a CHECK (NOT EXISTS (SELECT * FROM emp e WHERE e.dept IN (SELECT d.id FROM dept d WHERE d.budget < 10)))\n" +
				"CREATE ASSERTION b CHECK (NOT EXISTS (SELECT * FROM emp e WHERE NOT e.dept IN (SELECT d.id FROM dept d)))"));
		}

		[Fact]
		public void ADerivedTableWithoutAColumnListTranslates()
		{
			Assert.Equal(new[] { ":- emp_dept(_0, _1), dept_id(_2, _3), _3=_1", "" }, Translate(
				"CREATE ASSERTION a CHECK (NOT EXISTS (SELECT * FROM emp e, (SELECT d.id FROM dept d) AS x WHERE x.id = e.dept))"));
		}

		[Fact]
		public void IsNullAndIsNotNullPrintTheirOneTermBuiltIn()
		{
			// IS NULL prints as a one-term is_null, and IS NOT NULL negates an ??aux rule that
			// holds it.
			Assert.Equal(new[] {
				":- emp_dept(_0, _1), _1 is_null",
				"",
				"??aux2(_0):- _0 is_null",
				":- emp_salary(_0, _1), emp_dept(_0, _2), not(??aux2(_2)), _1>5",
				"" }, Translate(
				"CREATE ASSERTION a CHECK (NOT EXISTS (SELECT * FROM emp e WHERE e.dept IS NULL))\n" +
				"CREATE ASSERTION b CHECK (NOT EXISTS (SELECT * FROM emp e WHERE e.dept IS NOT NULL AND e.salary > 5))"));
		}

		[Fact]
		public void AQuerySelectingAConstantTranslates()
		{
			Assert.Equal(new[] {
				":- emp_salary(_0, _1), _1<0",
				"",
				"??aux3(_0):- _1=1, dept_id(_2, _3), _3=_0",
				":- emp_dept(_0, _1), not(??aux3(_1))",
				"" }, Translate(
				"CREATE ASSERTION a CHECK (NOT EXISTS (SELECT 1 FROM emp e WHERE e.salary < 0))\n" +
				"CREATE ASSERTION b CHECK (NOT EXISTS (SELECT * FROM emp e WHERE NOT EXISTS (SELECT 1 FROM dept d WHERE d.id = e.dept)))"));
		}

		[Fact]
		public void AnOuterJoinTranslatesItsNullPaddedRows()
		{
			// A LEFT OUTER JOIN gives one denial for matched rows and one for emp rows without a
			// match, where the dept columns are is_null.
			Assert.Equal(new[] {
				"??aux3(_0):- dept_id(_1, _2), _0=_2",
				":- emp_dept(_0, _1), dept_id(_2, _3), dept_budget(_2, _4), _1=_3, _4 is_null",
				":- emp_dept(_0, _1), _2 is_null, _3 is_null, _4 is_null, not(??aux3(_1)), _4 is_null",
				"" }, Translate(
				"CREATE ASSERTION a CHECK (NOT EXISTS (SELECT * FROM emp e LEFT OUTER JOIN dept d ON e.dept = d.id WHERE d.budget IS NULL))"));
		}

		[Fact]
		public void EachUnfoldingHasItsOwnRowsAndKeepsItsJoins()
		{
			IDs ids = new IDs();
			DB.Database db = ParserTests.ParseSchema("CREATE TABLE emp (id INTEGER, dept INTEGER) CREATE TABLE dept (id INTEGER, name CHAR(5))", "S", new DB.IDs());
			RulesList rules = new RulesList();
			rules.Add(new Rule("q(A)", "v(A), v(B), A < B", ids));
			rules.Add(new Rule("v(X)", "emp(X, D), dept(D, N)", ids));

			// The order matters: q is unfolded into base tables, derived predicate mentions are
			// computed on the unfolded rules, and then the body is rewritten into one predicate
			// per column.
			rules = RuleUnfolder.Unfold(rules, db, "q", ids);
			LiteralsList body = AttrAsTableRewriter.Rewrite(rules[0].Body, db, ids, DerivedPredicateMentions.Compute(rules, db));

			MemoryStream text = new MemoryStream();
			// Disposing the writer flushes it, and MemoryStream.ToArray still works after the
			// stream is closed.
			using (StreamWriter writer = new StreamWriter(text))
				OutputPrinter.Print(body, writer);
			// Each copy of v has its own row variables yet keeps D shared within it, as _2 and _6.
			// N is unused, so no dept_name appears.
			Assert.Equal(":- emp_id(_0, _1), emp_dept(_0, _2), dept_id(_3, _2), emp_id(_4, _5), emp_dept(_4, _6), dept_id(_7, _6), _1<_5", Encoding.UTF8.GetString(text.ToArray()).Trim());
		}

		[Fact]
		public void NestedNotExistsKeepTheirLinksToTheOuterRows()
		{
			// Each aux head lists the outer values its body reads, so e.dept passes through ??aux4
			// into ??aux3, and e.dept and p.pid both reach ??aux8.
			Assert.Equal(new[] {
				"??aux3(_0):- dept_id(_1, _2), _2=_0",
				"??aux4(_0, _1):- proj_emp(_2, _3), _3=_0, not(??aux3(_1))",
				":- emp_id(_0, _1), emp_dept(_0, _2), not(??aux4(_1, _2))",
				"",
				"??aux8(_0, _1):- dept_id(_2, _3), dept_budget(_2, _4), _3=_0, _4=_1",
				"??aux9(_0):- proj_pid(_1, _2), not(??aux8(_0, _2))",
				":- emp_dept(_0, _1), not(??aux9(_1))",
				"" }, Translate(
				"CREATE ASSERTION a CHECK (NOT EXISTS (SELECT * FROM emp e WHERE NOT EXISTS (SELECT * FROM proj p WHERE p.emp = e.id AND NOT EXISTS (SELECT * FROM dept d WHERE d.id = e.dept))))\n" +
				"CREATE ASSERTION b CHECK (NOT EXISTS (SELECT * FROM emp e WHERE NOT EXISTS (SELECT * FROM proj p WHERE NOT EXISTS (SELECT * FROM dept d WHERE d.id = e.dept AND d.budget = p.pid))))"));
		}
	}
}
