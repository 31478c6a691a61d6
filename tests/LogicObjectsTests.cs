/*
 * Translates a one-table schema with a key, a NOT NULL column and a CHECK, and checks the labels,
 * lookup and printout of its constraints. Then checks how Rule reads a rule from text and how a
 * Substitution prints.
 */
using System.Linq;
using BRIBERIO.LogicObjects;
using Xunit;
using DB = BRIBERIO.DatabaseObjects;

namespace Tests
{
	public class LogicObjectsTests
	{
		private static LogicDatabase TranslatedSchema(IDs ids)
		{
			DB.Database db = ParserTests.ParseSchema("CREATE TABLE Emp (eid INTEGER PRIMARY KEY, name CHAR(10) NOT NULL, salary REAL CHECK (salary > 100))", "S", new DB.IDs());
			return DB.Translator.TranslateDatabase(db, ids);
		}

		[Fact]
		public void EachTranslatedConstraintHasItsOwnLabel()
		{
			LogicDatabase ldb = TranslatedSchema(new IDs());

			ConstraintsList conditions = ldb.GetConditions();
			// Labels are the positions 0 to Count - 1, and the label shows in the printed name, as
			// Ic3 for the fourth.
			Assert.Equal(Enumerable.Range(0, conditions.Count), conditions.Cast<Constraint>().Select(c => c.label));
			Assert.StartsWith("[Ic3 :- ", conditions[3].ToString());
			Assert.Same(conditions[3], ldb.GetCondition(3));
		}

		[Fact]
		public void TheLogicDatabasePrintsItsDomains()
		{
			IDs ids = new IDs();
			LogicDatabase ldb = TranslatedSchema(ids);
			ldb.ComputeFunctors(ids);
			ldb.ComputeConstantsSet();

			// The split is on CRLF only, so the printout must use "\r\n" for these lines to
			// separate.
			string[] lines = ldb.TextWithDataTypesAndDomains.Split("\r\n");
			Assert.Matches(@"^:- S\.Emp\(_\d+:Integer:\d+,null,_\d+:Real:\d+\)$", lines[0]);
			Assert.Matches(@"^:- S\.Emp\(_\d+:Integer:\d+,_\d+:Char\(10\):\d+,(_\d+):Real:(\d+)\), \1:Real:\2 <= 100:Integer$", lines[2]);
		}

		[Fact]
		public void ARuleReadFromTextKeepsItsNumbersNamesAndNegations()
		{
			Rule rule = new Rule("p(X)", "q(X, 1.5), note(X), not(r(X))", new IDs());

			Literal q = rule.Body[0], note = rule.Body[1], r = rule.Body[2];
			Assert.Equal(new[] { "q", "note", "r" }, new[] { q.Name, note.Name, r.Name });
			Assert.Equal(new[] { false, false, true }, new[] { q.IsNegated, note.IsNegated, r.IsNegated });
			Assert.Equal(1.5, q.Terms[1].GetValue());
			Assert.Equal(rule.Head.Terms[0], r.Terms[0]);
			// Variables print as _ and a number, so the head variable's text is swapped for X
			// before comparing.
			Assert.Equal("p(X) :- q(X,1.5), note(X), not(r(X))", rule.ToString().Replace(rule.Head.Terms[0].ToString(), "X"));
			Assert.Equal("T.a", new Rule("p(T.a)", "q('john.doe', T.a, 2.0)", new IDs()).Body[0].Terms[1].Name);
			Assert.Equal("john.doe", new Rule("p(X)", "q('john.doe', X)", new IDs()).Body[0].Terms[0].GetValue());
			Literal atom = new Rule("p(X)", "q(X), goal", new IDs()).Body[1];
			Assert.Equal(("goal", 0), (atom.Name, atom.Arity));
			TermsList used = new TermsList();
			// The same name looked up in the same used list gives the same Term object, even
			// through two separate IDs.
			Assert.Same(Term.CreateTerm("Y", used, new IDs()), Term.CreateTerm("Y", used, new IDs()));
		}

		[Fact]
		public void ASubstitutionPrintsItsReplacements()
		{
			IDs ids = new IDs();
			Substitution s = new Substitution();
			s.AddReplacement(new Variable("X", new DataType(DataTypeEnum.Integer, ids), ids), new Constant(7L, new DataType(DataTypeEnum.Integer, ids)));

			Assert.Matches(@"^\(_\d+, 7\)$", s.ToString());
		}
	}
}
