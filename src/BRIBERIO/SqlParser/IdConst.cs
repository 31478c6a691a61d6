/*
 * Parse-tree nodes for identifiers and literal constants. IdConst wraps one untyped item. IdList
 * is a singly linked list in which each node holds a name and the rest of the list. Constant
 * records a source text span, and its IntConst, RealConst and StringConst subclasses keep the
 * literal as a string rather than as a number.
 */
using Tools;

namespace BRIBERIO.SqlParser
{
	public class IdConst : SYMBOL
	{
		/// <summary>
		/// Declared as object, so readers must test its runtime type before use.
		/// </summary>
		public	object	item;

		public IdConst(
			Parser yyp,
			object item)
			: base((syntax)yyp)
		{
			this.item	= item;
		}
		override public string yyname				{ get { return "IdConst";}}
		override public int yynum				{ get { return 102;}}
		public IdConst(Parser yyp) : base(yyp) {}
	} // end IdConst

	public class IdList : SYMBOL
	{
		public	string			name;
		/// <summary>
		/// Remaining names after this node's name.
		/// </summary>
		public	IdList			list;

		public IdList(
			Parser yyp,
			string name,
			IdList list)
			: base((syntax)yyp)
		{
			this.name		= name;
			this.list	= list;
		}
		override public string yyname				{ get { return "IdList";}}
		override public int yynum				{ get { return 103;}}
		public IdList(Parser yyp) : base(yyp) {}
	} // end IdList

	public class Constant : SYMBOL
	{
		/// <summary>
		/// Start and end positions in the source text, shared by every constant subtype.
		/// </summary>
		public	int			textStart;
		public	int			textEnd;


		public Constant(
			Parser yyp,
			int textStart, int textEnd)
			: base((syntax)yyp)
		{
			this.textStart	= textStart;
			this.textEnd	= textEnd;
		}
		override public string yyname				{ get { return "Constant";}}
		override public int yynum				{ get { return 104;}}
		/// <summary>
		/// The constructor taking only the parser leaves the span at 0.
		/// </summary>
		public Constant(Parser yyp) : base(yyp) {}
	} // end Constant

	public class IntConst : Constant
	{
		public	string		value;

		public IntConst(
			Parser yyp,
			string value,
			int textStart, int textEnd)
			: base((syntax)yyp,
			textStart, textEnd)
		{
			this.value		= value;
		}
		override public string yyname				{ get { return "IntConst";}}
		override public int yynum				{ get { return 105;}}
		public IntConst(Parser yyp) : base(yyp) {}
	} // end IntConst

	public class RealConst : Constant
	{
		public	string		value;

		public RealConst(
			Parser yyp,
			string value,
			int textStart, int textEnd)
			: base((syntax)yyp,
			textStart, textEnd)
		{
			this.value		= value;
		}
		override public string yyname				{ get { return "RealConst";}}
		override public int yynum				{ get { return 106;}}
		public RealConst(Parser yyp) : base(yyp) {}
	} // end RealConst

	public class StringConst : Constant
	{
		public	string		value;

		public StringConst(
			Parser yyp,
			string value,
			int textStart, int textEnd)
			: base((syntax)yyp,
			textStart, textEnd)
		{
			this.value		= value;
		}
		override public string yyname				{ get { return "StringConst";}}
		override public int yynum				{ get { return 107;}}
		public StringConst(Parser yyp) : base(yyp) {}
	} // end StringConst

	/// <summary>
	/// Has no value field; only its type and text span describe it.
	/// </summary>
	public class NullConst : Constant
	{
		public NullConst(
			Parser yyp,
			int textStart, int textEnd)
			: base((syntax)yyp,
			textStart, textEnd)
		{}
		override public string yyname				{ get { return "NullConst";}}
		override public int yynum				{ get { return 108;}}
		public NullConst(Parser yyp) : base(yyp) {}
	} // end NullConst
}
