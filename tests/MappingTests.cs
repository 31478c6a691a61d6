/*
 * Each test gets a fresh instance that parses the example schemas and mapping from the mapping
 * folder of the output and translates them with shared ids. The first test checks the denials each
 * assertion translates into. The second builds every validation property translation and matches
 * its goal against a regex. It also checks its counts of conditions and rules against those of
 * both schemas. P turns one side's predicate name into a regex fragment.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using BRIBERIO.DatabaseObjects;
using BRIBERIO.LogicObjects;
using Xunit;
using IDs = BRIBERIO.DatabaseObjects.IDs;

namespace Tests
{
	/// <summary>
	/// The mapping of examples/: company.sql (A) to registry.sql (B) through mapping.sql, whose
	/// assertions are a subset, an equality and a superset.
	/// </summary>
	public class MappingTests
	{
		private IDs ids = new IDs();
		private BRIBERIO.LogicObjects.IDs logicIds = new BRIBERIO.LogicObjects.IDs();
		private Database company, registry;
		private Mapping mapping;
		private LogicDatabase ldb1, ldb2;
		private LogicMapping logicMapping;

		public MappingTests()
		{
			company = ParserTests.ParseSchema(Read("company.sql"), "A", ids);
			registry = ParserTests.ParseSchema(Read("registry.sql"), "B", ids);
			// The mapping is analyzed against both Database objects, so the schemas come first.
			mapping = BRIBERIO.SqlParser.SemanticAnalyzer.AnalyzeMapping(ParserTests.Parse(Read("mapping.sql")), company, registry, ids, Read("mapping.sql"));
			ldb1 = Translator.TranslateDatabase(company, logicIds);
			ldb2 = Translator.TranslateDatabase(registry, logicIds);
			logicMapping = Translator.TranslateMapping(mapping, logicIds);
		}

		private static string Read(string file)
		{
			return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "mapping", file));
		}

		private string P(int assertion, int side)
		{
			LogicMappingAssertion a = logicMapping.Assertions[assertion];
			// Predicate names hold regex characters such as . and ?, as the A\.\?\?aux goals show,
			// so they are escaped.
			return Regex.Escape(side == 1 ? a.Predicate1 : a.Predicate2);
		}

		[Fact]
		public void EachOperatorGivesItsInclusionDenials()
		{
			LogicMappingAssertion staff = logicMapping.Assertions[0], units = logicMapping.Assertions[1], founders = logicMapping.Assertions[2];

			Assert.Single(staff.Constraints);
			// The backreferences force both atoms to share their variables: for the subset, a
			// side-1 fact with no matching side-2 fact is a violation.
			Assert.Matches("^" + P(0, 1) + @"\((_\d+),(_\d+)\), not\(" + P(0, 2) + @"\(\1,\2\)\)$", staff.Constraints[0].Literals.ToString());
			// The equality gives one denial in each direction; the superset below gives only the
			// one from side 2 to side 1.
			Assert.Equal(2, units.Constraints.Count);
			Assert.Matches("^" + P(1, 1) + @"\((_\d+)\), not\(" + P(1, 2) + @"\(\1\)\)$", units.Constraints[0].Literals.ToString());
			Assert.Matches("^" + P(1, 2) + @"\((_\d+)\), not\(" + P(1, 1) + @"\(\1\)\)$", units.Constraints[1].Literals.ToString());
			Assert.Single(founders.Constraints);
			Assert.Matches("^" + P(2, 2) + @"\((_\d+)\), not\(" + P(2, 1) + @"\(\1\)\)$", founders.Constraints[0].Literals.ToString());
			Assert.Matches("^" + P(2, 1) + @"\(_\d+\) :- A\.Emp\(", founders.Rules1[0].ToString());
			Assert.Same(mapping.Assertions[1], logicMapping.GetSqlMappingAssertion(units));
		}

		private void AssertTranslation(Translator.ValidationPropertyTranslation t, string goal, int extraConditions, int extraRules)
		{
			Assert.Matches("^" + goal + "$", t.Goal.ToString());
			// Every translation adds 4 conditions and 6 rules on top of both schemas' own, plus
			// the extra given.
			Assert.Equal(ldb1.GetConditions().Count + ldb2.GetConditions().Count + 4 + extraConditions, t.LogicDatabase.GetConditions().Count);
			Assert.Equal(ldb1.GetRules().Count + ldb2.GetRules().Count + 6 + extraRules, t.LogicDatabase.GetRules().Count);
		}

		[Fact]
		public void EachPropertyTranslationCombinesBothSchemasTheMappingAndItsGoal()
		{
			AssertTranslation(Translator.TranslateStrongMappingSatisfiability(logicMapping, ldb1, ldb2, logicIds),
				P(0, 1) + @"\(_\d+,_\d+\), " + P(1, 1) + @"\(_\d+\), " + P(2, 2) + @"\(_\d+\)", 0, 0);
			AssertTranslation(Translator.TranslateStrongMappingSatisfiability_v2(logicMapping, ldb1, ldb2, logicIds),
				@"A\.\?\?aux\d+\(_\d+,_\d+\), A\.\?\?aux\d+\(_\d+\), B\.\?\?aux\d+\(_\d+\)", 3, 0);
			AssertTranslation(Translator.TranslateWeakMappingSatisfiability(logicMapping, ldb1, ldb2, logicIds),
				@"\?\?aux\d+\(\)", 0, 3);
			AssertTranslation(Translator.TranslateWeakMappingSatisfiability_v2(logicMapping, ldb1, ldb2, logicIds),
				@"\?\?aux\d+\(\)", 3, 3);
			AssertTranslation(Translator.TranslateMappingAssertionSatisfiability(mapping.Assertions[2], logicMapping, ldb1, ldb2, logicIds),
				@"B\.\?\?aux\d+\(_\d+\)", 1, 0);
			// Checking whether assertion 0 is inferred takes one condition fewer, -1, and uses the
			// body of its denial as the goal.
			AssertTranslation(Translator.TranslateMappingInferenceWhenAssertionIsFromMapping(mapping.Assertions[0], logicMapping, ldb1, ldb2, logicIds),
				P(0, 1) + @"\((_\d+),(_\d+)\), not\(" + P(0, 2) + @"\(\1,\2\)\)", -1, 0);

			// The primed copy A' of schema A: its constraints and rules, the mapping's queries
			// over it, and the query's rules over A and A'.
			string text = "SELECT d.name FROM Dept d";
			Query q = BRIBERIO.SqlParser.SemanticAnalyzer.AnalyzeQuery(ParserTests.Parse(text), company, ids, text);
			string goal = @"(A\.\?\?aux\d+)\((_\d+)\), not\(A'\.\?\?aux\d+\(\2\)\)";
			// Both add A's conditions and rules again for A'; losslessness adds two more
			// conditions than answerability, and the backreference makes the A' atom share the
			// answer variable.
			AssertTranslation(Translator.TranslateQueryAnswerability(q, company, true, logicMapping, ldb1, ldb2, logicIds),
				goal, ldb1.GetConditions().Count + 4, ldb1.GetRules().Count + 3 + 2);
			AssertTranslation(Translator.TranslateMappingLosslessness(q, company, true, logicMapping, ldb1, ldb2, logicIds),
				goal, ldb1.GetConditions().Count + 6, ldb1.GetRules().Count + 3 + 2);
		}
	}
}
