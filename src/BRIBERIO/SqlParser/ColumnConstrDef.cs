/*
 * Parse-tree node pairing a column constraint with its name and the start and end positions of the
 * whole definition in the source text.
 */
using Tools;

namespace BRIBERIO.SqlParser
{
	public class ColumnConstrDef : SYMBOL
	{
		public	string			name;
		public	ColumnConstr	constr;

		public	int				textStart;
		public	int				textEnd;

		public ColumnConstrDef(
			Parser yyp,
			string n, ColumnConstr cc,
			int textStart, int textEnd)
			: base((syntax)yyp)
		{
			name			= n ;
			constr			= cc;

			this.textStart	= textStart;
			this.textEnd	= textEnd;
		}
		override public string yyname { get { return "ColumnConstrDef"; }}
		override public int	yynum { get { return 95; }}
		public ColumnConstrDef(Parser yyp) : base(yyp) {}
	} // end ColumnConstrDef
}
