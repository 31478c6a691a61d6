/*
 * Parse-tree nodes for column constraints. ColumnConstr keeps the start and end positions of the
 * constraint in the source text. PkColConstr, UqColConstr and NnColConstr add nothing more,
 * CkColConstr adds its check expression, and FkColConstr adds a referenced table name and column
 * list. Each subclass forwards the span to the base, and its yyname and yynum overrides identify
 * the symbol kind.
 */
using Tools;

namespace BRIBERIO.SqlParser
{
	public class ColumnConstr : SYMBOL
	{
		public	int		textStart;
		public	int		textEnd;

		public ColumnConstr(
			Parser yyp,
			int textStart, int textEnd)
			: base((syntax)yyp)
		{
			this.textStart	= textStart;
			this.textEnd	= textEnd;
		}
		override public string yyname { get { return "ColumnConstr"; }}
		override public int	yynum { get { return 96; }}
		/// <summary>
		/// The constructor taking only the parser leaves both text positions at 0.
		/// </summary>
		public ColumnConstr(Parser yyp) : base(yyp) {}
	} // end ColumnConstr

	public class PkColConstr : ColumnConstr
	{
		public PkColConstr(
			Parser yyp,
			int textStart, int textEnd)
			: base((syntax)yyp,
			textStart, textEnd)
		{}
		override public string yyname { get { return "PkColConstr"; }}
		override public int	yynum { get { return 97; }}
		public PkColConstr(Parser yyp) : base(yyp) {}
	} // end PkColConstr

	public class UqColConstr : ColumnConstr
	{
		public UqColConstr(
			Parser yyp,
			int textStart, int textEnd)
			: base((syntax)yyp,
			textStart, textEnd)
		{}
		override public string yyname { get { return "UqColConstr"; }}
		override public int	yynum { get { return 98; }}
		public UqColConstr(Parser yyp) : base(yyp) {}
	} // end UqColConstr

	public class NnColConstr : ColumnConstr
	{
		public NnColConstr(
			Parser yyp,
			int textStart, int textEnd)
			: base((syntax)yyp,
			textStart, textEnd)
		{}
		override public string yyname { get { return "NnColConstr"; }}
		override public int	yynum { get { return 99; }}
		public NnColConstr(Parser yyp) : base(yyp) {}
	} // end NnColConstr

	public class CkColConstr : ColumnConstr
	{
		public	CheckExp		cond;

		public CkColConstr(
			Parser yyp,
			CheckExp cond,
			int textStart, int textEnd)
			: base((syntax)yyp,
			textStart, textEnd)
		{
			this.cond = cond;
		}
		override public string yyname { get { return "CkColConstr"; }}
		override public int	yynum { get { return 100; }}
		public CkColConstr(Parser yyp) : base(yyp) {}
	} // end CkColConstr

	public class FkColConstr : ColumnConstr
	{
		public	string			refTableName;
		/// <summary>
		/// Head of an IdList chain of referenced column names.
		/// </summary>
		public	IdList			refColList;

		public FkColConstr(
			Parser yyp,
			string rtn, IdList rcl,
			int textStart, int textEnd)
			: base((syntax)yyp,
			textStart, textEnd)
		{
			refTableName	= rtn;
			refColList		= rcl;
		}
		override public string yyname { get { return "FkColConstr"; }}
		override public int	yynum { get { return 101; }}
		public FkColConstr(Parser yyp) : base(yyp) {}
	} // end FkColConstr
}
