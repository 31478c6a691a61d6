/*
 * Root parse-tree node that wraps whatever top-level symbol the parser produced, held as a plain
 * SYMBOL.
 */
using Tools;

namespace BRIBERIO.SqlParser
{
	public class Main : SYMBOL
	{
		public SYMBOL symbol;

		public Main(Parser yyp, SYMBOL symbol) 
			: base((syntax)yyp)
		{
			this.symbol = symbol;
		}
		override public string yyname{get{return "Main";}}
		override public int yynum{get{return 76;}}
		public Main(Parser yyp) : base(yyp) {}
	}
} // end Main
