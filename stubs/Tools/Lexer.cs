// Stand-in for the runtime library of the parser and lexer generator that produced
// src/BRIBERIO/SqlParser (namespace Tools): the lexer. It runs the token rules that the generated
// YyLexer subclass declares, longest match first, in the current start state.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Tools
{
	public class YyLexer
	{
		internal ErrorHandler erh;
		internal List<LexRule> rules = new List<LexRule>();

		public YyLexer(ErrorHandler erh)
		{
			this.erh = erh;
		}

		/// <summary>
		/// A rule whose match becomes the token that factory builds.
		/// </summary>
		protected void Rule(string state, string pattern, Func<Lexer, object> factory)
		{
			rules.Add(new LexRule(state, pattern, factory, -1));
		}

		/// <summary>
		/// A rule whose match is handed to OldAction with its action number.
		/// </summary>
		protected void Rule(string state, string pattern, int action)
		{
			rules.Add(new LexRule(state, pattern, null, action));
		}

		public virtual TOKEN OldAction(Lexer yym, ref string yytext, int action, ref bool reject)
		{
			return null;
		}
	}

	internal class LexRule
	{
		// Every Parse makes a new lexer, so each pattern is compiled once and shared.
		private static Dictionary<string, Regex> compiled = new Dictionary<string, Regex>();

		public string state;
		public Regex regex;
		public Func<Lexer, object> factory;
		public int action;

		public LexRule(string state, string pattern, Func<Lexer, object> factory, int action)
		{
			this.state = state;
			lock (compiled)
			{
				if (!compiled.TryGetValue(pattern, out regex))
				{
					regex = new Regex(@"\G(?:" + pattern + ")", RegexOptions.CultureInvariant);
					compiled.Add(pattern, regex);
				}
			}
			this.factory = factory;
			this.action = action;
		}
	}

	public class Lexer
	{
		internal YyLexer tokens;
		private string text;
		private int position;
		private string state;

		/// <summary>
		/// The text and offset of the current match, read by the TOKEN under construction.
		/// </summary>
		public string yytext;
		public int yypos;

		public Lexer(YyLexer tks)
		{
			tokens = tks;
		}

		public void yy_begin(string state)
		{
			this.state = state;
		}

		internal void Start(string text)
		{
			this.text = text;
			position = 0;
			state = "YYINITIAL";
		}

		/// <summary>
		/// The next token, or null at the end of the text.
		/// </summary>
		internal TOKEN Next()
		{
			while (position < text.Length)
			{
				LexRule best = null;
				int bestLength = 0;
				foreach (LexRule rule in tokens.rules)
				{
					if (rule.state != state)
						continue;
					Match m = rule.regex.Match(text, position);
					if (m.Success && m.Length > bestLength)
					{
						best = rule;
						bestLength = m.Length;
					}
				}
				if (best == null)
				{
					tokens.erh.Error(new CSToolsException(new SourceLineInfo(text, position),
						"Lexical error at '" + text[position] + "'"));
					position++;
					continue;
				}
				yypos = position;
				yytext = text.Substring(position, bestLength);
				position += bestLength;
				if (best.factory != null)
					return (TOKEN)best.factory(this);
				bool reject = false;
				TOKEN t = tokens.OldAction(this, ref yytext, best.action, ref reject);
				if (t != null)
					return t;
			}
			return null;
		}
	}
}
