// Stand-in for the runtime library of the parser and lexer generator that produced
// src/BRIBERIO/SqlParser (namespace Tools): the parser. It builds LALR(1) tables from the
// productions that the generated YyParser subclass declares, and runs a shift-reduce parse.
using System;
using System.Collections.Generic;

namespace Tools
{
	public class YyParser
	{
		internal List<Production> productions = new List<Production>();
		internal Dictionary<string, int> precedence = new Dictionary<string, int>();
		internal Dictionary<string, char> associativity = new Dictionary<string, char>();

		/// <summary>
		/// Declares a production, written "Lhs : Sym Sym ...", whose node the factory builds while
		/// the right-hand side is still on the stack. The first production's Lhs is the start symbol.
		/// </summary>
		protected void Rule(string production, Func<Parser, object> factory)
		{
			productions.Add(new Production(production, factory));
		}

		/// <summary>
		/// Each call declares one precedence level, above those declared before it.
		/// </summary>
		protected void Left(params string[] terminals)
		{
			Level('L', terminals);
		}

		protected void Right(params string[] terminals)
		{
			Level('R', terminals);
		}

		private void Level(char assoc, string[] terminals)
		{
			int level = precedence.Count + 1;
			foreach (string t in terminals)
			{
				precedence[t] = level;
				associativity[t] = assoc;
			}
		}

		/// <summary>
		/// Runs after each reduction with the node it built.
		/// </summary>
		public virtual object Action(Parser yyq, SYMBOL yysym, int yyact)
		{
			return null;
		}
	}

	internal class Production
	{
		public string lhs;
		public string[] rhs;
		public Func<Parser, object> factory;

		public Production(string text, Func<Parser, object> factory)
		{
			string[] sides = text.Split(':');
			lhs = sides[0].Trim();
			rhs = sides[1].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			this.factory = factory;
		}
	}

	public class ParseStackEntry
	{
		public SYMBOL m_value;
		internal int state;

		internal ParseStackEntry(int state, SYMBOL value)
		{
			this.state = state;
			m_value = value;
		}
	}

	public class Parser
	{
		private static Dictionary<Type, ParseTables> cache = new Dictionary<Type, ParseTables>();

		private YyParser syms;
		private Lexer lexer;
		private ParseTables tables;
		private List<ParseStackEntry> stack = new List<ParseStackEntry>();

		public Parser(YyParser syms, Lexer lexer)
		{
			this.syms = syms;
			this.lexer = lexer;
			lock (cache)
			{
				if (!cache.TryGetValue(syms.GetType(), out tables))
				{
					tables = new ParseTables(syms);
					cache.Add(syms.GetType(), tables);
				}
			}
		}

		/// <summary>
		/// k = 0 is the top of the stack, the last symbol of the production being reduced.
		/// </summary>
		public ParseStackEntry StackAt(int k)
		{
			return stack[stack.Count - 1 - k];
		}

		/// <summary>
		/// The start symbol's node, or an error symbol when the error handler does not throw.
		/// </summary>
		public SYMBOL Parse(string text)
		{
			lexer.Start(text);
			stack.Clear();
			stack.Add(new ParseStackEntry(0, null));
			TOKEN token = lexer.Next();
			while (true)
			{
				int terminal = token == null ? ParseTables.End : tables.Terminal(token.yyname);
				int action;
				if (terminal < 0 || !tables.actions[StackAt(0).state].TryGetValue(terminal, out action))
				{
					int position = token == null ? text.Length : token.pos;
					string found = token == null ? "end of text" : "'" + token.yytext + "'";
					lexer.tokens.erh.Error(new CSToolsException(new SourceLineInfo(text, position),
						"Syntax error at " + found));
					error e = new error(this);
					e.pos = position;
					return e;
				}
				if (action >= 0)
				{
					stack.Add(new ParseStackEntry(action, token));
					token = lexer.Next();
					continue;
				}
				int p = -action - 1;
				if (p == 0)
					return StackAt(0).m_value;
				Production production = syms.productions[p - 1];
				SYMBOL node = (SYMBOL)production.factory(this);
				syms.Action(this, node, p - 1);
				stack.RemoveRange(stack.Count - production.rhs.Length, production.rhs.Length);
				stack.Add(new ParseStackEntry(tables.gotos[StackAt(0).state][tables.Nonterminal(production.lhs)], node));
			}
		}
	}
}
