/*
 * Parses company.sql, registry.sql and mapping.sql, analyzes them as schema A, schema B and a
 * mapping between them, and translates all three into logic. It then prints both logic schemas,
 * each mapping assertion beside its logic form, and the goal of the strong satisfiability
 * translation. Each file is read once to parse it and again to give its text to the analyzer.
 */
using System;
using System.IO;
using BRIBERIO.DatabaseObjects;
using BRIBERIO.LogicObjects;
using BRIBERIO.SqlParser;
using IDs = BRIBERIO.DatabaseObjects.IDs;

namespace MappingExample
{
	/// <summary>
	/// Reads two schemas and a mapping between them, translates them into logic, and builds the
	/// translation that checks whether the mapping is strongly satisfiable.
	/// </summary>
	internal class Program
	{
		private static void Main(string[] args)
		{
			IDs ids = new IDs();
			BRIBERIO.LogicObjects.IDs logicIds = new BRIBERIO.LogicObjects.IDs();

			Database company = SemanticAnalyzer.AnalyzeSchema(Parse("company.sql"), "A", ids, Read("company.sql"));
			Database registry = SemanticAnalyzer.AnalyzeSchema(Parse("registry.sql"), "B", ids, Read("registry.sql"));
			// The mapping is analyzed against the two Database objects, so both schemas must be
			// analyzed first, and all three share one ids.
			Mapping mapping = SemanticAnalyzer.AnalyzeMapping(Parse("mapping.sql"), company, registry, ids, Read("mapping.sql"));

			LogicDatabase ldb1 = Translator.TranslateDatabase(company, logicIds);
			LogicDatabase ldb2 = Translator.TranslateDatabase(registry, logicIds);
			LogicMapping logicMapping = Translator.TranslateMapping(mapping, logicIds);
			Translator.ValidationPropertyTranslation property =
				Translator.TranslateStrongMappingSatisfiability(logicMapping, ldb1, ldb2, logicIds);

			Console.WriteLine("Schema A:\n" + ldb1.Text);
			Console.WriteLine("Schema B:\n" + ldb2.Text);
			foreach (MappingAssertion assertion in mapping.Assertions)
				Console.WriteLine(assertion.Text + ":\n" + logicMapping.GetLogicMappingAssertion(assertion).Text);
			Console.WriteLine("Strong satisfiability goal:\n" + property.Goal);
		}

		private static string Read(string file)
		{
			// Files are looked up beside the built program, not in the working directory, so the
			// .sql files have to be copied to the output.
			return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, file));
		}

		private static Tools.SYMBOL Parse(string file)
		{
			return new syntax(new yysyntax(), new ParsingErrorHandler(file + ": ")).Parse(Read(file));
		}
	}
}
