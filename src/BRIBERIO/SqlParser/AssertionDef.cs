/*
 * Parse-tree node for a chain of assertion statements, each node holding one CreateAssertionStm
 * and another AssertionDef.
 */
using Tools;

namespace BRIBERIO.SqlParser
{
	public class AssertionDef : SYMBOL
	{
		public CreateAssertionStm	assert;
		public AssertionDef			def;

		public AssertionDef(
			Parser yyp,
			CreateAssertionStm assert, AssertionDef def)
			: base((syntax)yyp)
		{
			this.assert	= assert;
			this.def	= def;
		}
		override public string yyname { get { return "AssertionDef"; }}
		override public int	yynum { get { return 77; }}
		public AssertionDef(Parser yyp) : base(yyp) {}
	} // end AssertionDef
}
