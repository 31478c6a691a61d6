/*
 * Parses SQL assertion text using an error handler that throws ParsingErrorException on syntax
 * errors, then passes the resulting tree to the semantic analyzer to obtain Queries.
 */
namespace SqlAssertions
{
	class SqlAssertionParser
	{
		public static BRIBERIO.DatabaseObjects.Queries	Parse(string sql, BRIBERIO.DatabaseObjects.Database db, BRIBERIO.DatabaseObjects.IDs ids)
		{
			BRIBERIO.SqlParser.syntax syntax = new BRIBERIO.SqlParser.syntax(new BRIBERIO.SqlParser.yysyntax(), new BRIBERIO.SqlParser.ParsingErrorHandler(""));

			Tools.SYMBOL symbol = syntax.Parse(sql);

			return BRIBERIO.SqlParser.SemanticAnalyzer.AnalyzeAssertions(symbol, db, ids);
		}

	}
}
