// Stand-in for the runtime library of the parser and lexer generator that produced
// src/BRIBERIO/SqlParser (namespace Tools). No registry serves it; this holds only the members the
// project calls, written from those callers.
namespace Tools
{
	/// <summary>
	/// A grammar symbol: a token made by the lexer, or a node made by a reduction.
	/// </summary>
	public class SYMBOL
	{
		/// <summary>
		/// 0-based offset of the token's first character in the text given to Parse.
		/// </summary>
		public int pos;
		public string yytext;

		public SYMBOL(Parser yyp)
		{
		}

		public SYMBOL(Lexer yyl)
		{
			pos = yyl.yypos;
			yytext = yyl.yytext;
		}

		public virtual string yyname { get { return "SYMBOL"; } }
		public virtual int yynum { get { return 0; } }
	}

	public class TOKEN : SYMBOL
	{
		public TOKEN(Lexer yyl) : base(yyl)
		{
		}

		public override string yyname { get { return "TOKEN"; } }
	}

	/// <summary>
	/// What Parse returns for a syntax error that the error handler did not throw on.
	/// </summary>
	public class error : SYMBOL
	{
		public error(Parser yyp) : base(yyp)
		{
		}

		public override string yyname { get { return "error"; } }
	}

	public class ErrorHandler
	{
		private bool throwExceptions;

		public ErrorHandler() : this(false)
		{
		}

		public ErrorHandler(bool throwExceptions)
		{
			this.throwExceptions = throwExceptions;
		}

		public virtual void Error(CSToolsException e)
		{
			if (throwExceptions)
				throw e;
			System.Console.Error.WriteLine(e.Message);
		}
	}

	public class CSToolsException : System.Exception
	{
		public SourceLineInfo slInfo;

		public CSToolsException(SourceLineInfo slInfo, string message)
			: base(message + " : Line " + slInfo.lineNumber + ", Char " + slInfo.rawCharPosition)
		{
			this.slInfo = slInfo;
		}
	}

	/// <summary>
	/// Where a character stands: its line, counted from 1, and its place in that line, counted from 1.
	/// </summary>
	public class SourceLineInfo
	{
		public int lineNumber;
		public int rawCharPosition;

		public SourceLineInfo(string text, int position)
		{
			int lineStart = position == 0 ? 0 : text.LastIndexOf('\n', position - 1) + 1;
			lineNumber = 1;
			for (int i = 0; i < lineStart; i++)
				if (text[i] == '\n')
					lineNumber++;
			rawCharPosition = position - lineStart + 1;
		}
	}
}
