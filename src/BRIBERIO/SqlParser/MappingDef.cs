/*
 * Parse-tree nodes for mapping assertions. MappingDef chains them, each node holding one
 * MappingAssert and another MappingDef. MappingAssert holds a name, two select statements joined
 * by an operator kept as a string, and the start and end positions in the source text.
 */
using Tools;

namespace BRIBERIO.SqlParser
{
	public class MappingDef : SYMBOL
	{

		public MappingAssert assert;
		public MappingDef	mapDef;

		public MappingDef(
			Parser yyp,
			MappingAssert assert, MappingDef mapDef)
			: base((syntax)yyp)
		{
			this.assert	= assert;
			this.mapDef	= mapDef;
		}
		override public string yyname { get { return "MappingDef"; }}
		override public int	yynum { get { return 78; }}
		public MappingDef(Parser yyp) : base(yyp) {}
	} // end MappingDef


	public class MappingAssert : SYMBOL
	{

		public string name;
		public SelectStm stm1;
		public SelectStm stm2;
		/// <summary>
		/// Kept as raw text; nothing here checks which operator it is.
		/// </summary>
		public string op;
		public	int			textStart;
		public	int			textEnd;

		public MappingAssert(
			Parser yyp,
			string name, SelectStm stm1, string op, SelectStm stm2,
			int textStart, int textEnd)
			: base((syntax)yyp)
		{
			this.name = name;
			this.stm1	= stm1;
			this.op	= op;
			this.stm2	= stm2;

			this.textStart	= textStart;
			this.textEnd	= textEnd;
		}
		override public string yyname { get { return "MappingAssert"; }}
		override public int	yynum { get { return 79; }}
		public MappingAssert(Parser yyp) : base(yyp) {}
	}
}
