/*
 * Command-line tool that loads a database schema, parses SQL assertions against it, and writes
 * each assertion's translation into logic rules to one file. It then writes a mapping from tables
 * and columns to predicates into another file. Each assertion is translated, unfolded and
 * rewritten in turn, with one logic id source shared by all assertions.
 */
using System;
using System.IO;
using Database = BRIBERIO.DatabaseObjects.Database;
using Queries = BRIBERIO.DatabaseObjects.Queries;
using Query = BRIBERIO.DatabaseObjects.Query;
using Translator = BRIBERIO.DatabaseObjects.Translator;
using Table = BRIBERIO.DatabaseObjects.Table;
using Column = BRIBERIO.DatabaseObjects.Column;
using DbIDs = BRIBERIO.DatabaseObjects.IDs;
using LogicIDs = BRIBERIO.LogicObjects.IDs;
using RulesList = BRIBERIO.LogicObjects.RulesList;
using Rule = BRIBERIO.LogicObjects.Rule;
using LiteralsList = BRIBERIO.LogicObjects.LiteralsList;

namespace SqlAssertions
{
	/// <summary>
	/// Translates SQL assertions into logic rules.
	/// </summary>
	internal class Program
	{
		private static void Main(string[] args)
		{
			// Exactly five arguments are required; any other count prints usage and exits with
			// code 1 before any file is opened.
			if (args.Length != 5)
			{
				PrintUsage();
				Environment.Exit(1);
			}
			string connectionString = args[0];
			string schemaName = args[1];
			string assertionsFilename = args[2];
			string outputFilename = args[3];
			string mappingFilename = args[4];
			try
			{
				Run(connectionString, schemaName, assertionsFilename, outputFilename, mappingFilename);
			}
			catch (Exception ex)
			{
				// Any exception from Run prints only its message and ends the process with code 1.
				Console.WriteLine("Error: " + ex.Message);
				Environment.Exit(1);
			}
		}
		private static void PrintUsage()
		{
			Console.WriteLine("Usage: SqlAssertions <connection string> <schema name> <assertions file> <logic translation file> <sql-to-logic mapping file>");
		}
		private static void Run(string connectionString, string schemaName, string assertionsFilename, string outputFilename, string mappingFilename)
		{
			DbIDs dbIds = new DbIDs();
			Database db = SqlServerSchemaLoader.Load(connectionString, schemaName, dbIds);
			string assertionsText;
			using (StreamReader reader = new StreamReader(assertionsFilename))
			{
				assertionsText = reader.ReadToEnd();
			}
			Queries assertions = SqlAssertionParser.Parse(assertionsText, db, dbIds);
			LogicIDs logicIds = new LogicIDs();
			using (StreamWriter writer = new StreamWriter(outputFilename))
			{
				foreach (Query assertion in assertions)
				{
					// The auxiliary name is used both to translate the assertion and, below, to
					// pick out the rules headed by it.
					string auxPredicate = logicIds.AuxPredicate(null);
					RulesList rules = Translator.TranslateSqlAssertion(assertion, auxPredicate, db, logicIds);
					rules = RuleUnfolder.Unfold(rules, db, auxPredicate, logicIds);
					DerivedPredicateMentions mentions = DerivedPredicateMentions.Compute(rules, db);
					foreach (Rule rule in rules)
					{
						// Rules headed by the auxiliary predicate are printed as their rewritten
						// body only, and all others as whole rewritten rules. A blank line follows
						// each assertion's rules.
						if (rule.Head.Name.Equals(auxPredicate))
						{
							LiteralsList body = AttrAsTableRewriter.Rewrite(rule.Body, db, logicIds, mentions);
							OutputPrinter.Print(body, writer);
						}
						else
						{
							Rule rewritten = AttrAsTableRewriter.Rewrite(rule, db, logicIds, mentions);
							OutputPrinter.Print(rewritten, writer);
						}
					}
					writer.WriteLine();
				}
			}
			// Written only after every assertion is translated, so an error during translation
			// leaves the mapping file unwritten.
			WriteSQL2LogicMapping(mappingFilename, db);
		}
		private static void WriteSQL2LogicMapping(string mappingFilename, Database db)
		{
			using (StreamWriter writer = new StreamWriter(mappingFilename))
			{
				foreach (Table table in db.Tables)
				{
					// For table Orders with column Id this writes
					// "TABLE:\tOrders\tPREDICATE:\tOrders" and then
					// "ATTRIBUTE:\tOrders\tId\tPREDICATE:\tOrders_Id".
					writer.WriteLine("TABLE:\t" + table.Name + "\tPREDICATE:\t" + table.Name);
					foreach (Column column in table.Columns)
						writer.WriteLine("ATTRIBUTE:\t" + table.Name + "\t" + column.Name +
							"\tPREDICATE:\t" + table.Name + "_" + column.Name);
				}
			}
		}
	}
}
