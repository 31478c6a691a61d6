/*
 * Parse-tree nodes for schema definitions: table, view and assertion statements and the pieces of
 * a table definition. Sequences are singly linked chains in which each node holds one item and a
 * reference onward: SchemaDef for statements, TableDef1 for columns, and ColumnConstrList and
 * TableConstrList for constraints. Several nodes also record start and end positions in the source
 * text. Every class overrides yyname and yynum to identify its symbol kind and has a parser-only
 * constructor that leaves its own fields unset.
 */
using Tools;

namespace BRIBERIO.SqlParser
{
	public class SchemaDef : SYMBOL
	{
		/// <summary>
		/// Held as object so a statement of any kind fits, and readers must check its type.
		/// </summary>
		public	object	statement;
		public	SchemaDef	schemaDef;

		public SchemaDef(
			Parser yyp,
			object stm, SchemaDef sd)
			: base((syntax)yyp)
		{
			this.statement	= stm;
			this.schemaDef	= sd;
		}
		/// <summary>
		/// The new node shares sd's statement and next node, so it stands in for sd in the chain;
		/// nothing deeper is copied.
		/// </summary>
		public SchemaDef(
			Parser yyp,
			SchemaDef sd)
			: base((syntax)yyp)
		{
			this.statement	= sd.statement;
			this.schemaDef	= sd.schemaDef;
		}
		override public string yyname				{ get { return "SchemaDef";}}
		override public int	yynum				{ get { return 80;}}
		public SchemaDef(Parser yyp) : base(yyp) {}
	} // end SchemaDef

	public class CreateStm : SYMBOL
	{
		/// <summary>
		/// Only the subclass constructors set this; CreateStm has no constructor that fills it.
		/// </summary>
		public	string		name;

		override public string yyname				{ get { return "CreateStm";}}
		override public int	yynum				{ get { return 81;}}
		public CreateStm(Parser yyp) : base(yyp) {}
	}

	public class CreateTableStm : CreateStm
	{
		public	TableDef		tableDef;

		/// <summary>
		/// Start and end positions of the whole statement in the source text.
		/// </summary>
		public	int				textStart;
		public	int				textEnd;

		public CreateTableStm(
			Parser yyp,
			string n, TableDef td,
			int textStart, int textEnd)
			: base((syntax)yyp)
		{
			name			= n;
			tableDef		= td;

			this.textStart	= textStart;
			this.textEnd	= textEnd;
		}
		override public string yyname				{ get { return "CreateTableStm";}}
		override public int	yynum				{ get { return 82;}}
		public CreateTableStm(Parser yyp) : base(yyp) {}
	} // end CreateTableStm

	public class CreateViewStm : CreateStm
	{
		public	IdList			colAliases;
		public	SelectStm		selectStm;

		public	int				textStart;
		public	int				textEnd;

		public CreateViewStm(
			Parser yyp,
			string n, IdList ca,
			SelectStm ss, int textStart, int textEnd)
			: base((syntax)yyp)
		{
			name			= n;
			colAliases		= ca;
			selectStm		= ss;

			this.textStart	= textStart;
			this.textEnd	= textEnd;
		}
		override public string yyname				{ get { return "CreateViewStm";}}
		override public int	yynum				{ get { return 83;}}
		public CreateViewStm(Parser yyp) : base(yyp) {}
	} // end CreateViewStm

	/// <summary>
	/// Unlike the table and view statements, it records no source span and does not derive from
	/// CreateStm, so it declares its own name field.
	/// </summary>
	public class CreateAssertionStm : SYMBOL
	{
		public	string			name;
		public	SelectStm		selectStm;

		public CreateAssertionStm(
			Parser yyp,
			string n, SelectStm ss)
			: base((syntax)yyp)
		{
			name		= n;
			selectStm	= ss;
		}
		override public string yyname				{ get { return "CreateAssertionStm";}}
		override public int	yynum				{ get { return 84;}}
		public CreateAssertionStm(Parser yyp) : base(yyp) {}
	} // end CreateAssertionStm

	/// <summary>
	/// Wraps an IdList of aliases together with the span they cover in the source text.
	/// </summary>
	public class ColumnAliases : SYMBOL
	{
		public	IdList			aliasList;

		public	int				textStart;
		public	int				textEnd;

		public ColumnAliases(
			Parser yyp,
			IdList il, int textStart, int textEnd)
			: base((syntax)yyp)
		{
			aliasList		= il;

			this.textStart	= textStart;
			this.textEnd	= textEnd;
		}
		override public string yyname 				{ get { return "ColumnAliases";}}
		override public int	yynum 				{ get { return 85;}}
		public ColumnAliases(Parser yyp) : base(yyp) {}
	} // end ColumnAliases

	/// <summary>
	/// Base for the two table-definition shapes; it holds nothing itself.
	/// </summary>
	public class TableDef : SYMBOL
	{
		override public string yyname 				{ get { return "TableDef";}}
		override public int	yynum 				{ get { return 86;}}
		public TableDef(Parser yyp) : base(yyp) {}
	}

	public class TableDef1 : TableDef
	{
		public	ColumnDef		colDef;
		/// <summary>
		/// Rest of the table definition after this column, which can be any TableDef, such as
		/// another TableDef1 or a TableDef2.
		/// </summary>
		public	TableDef		tableDef;

		public TableDef1(
			Parser yyp,
			ColumnDef cd, TableDef td)
			: base((syntax)yyp)
		{
			colDef		= cd;
			tableDef	= td;
		}
		override public string yyname 				{ get { return "TableDef1";}}
		override public int	yynum 				{ get { return 87;}}
		public TableDef1(Parser yyp) : base(yyp) {}
	} // end TableDef1

	/// <summary>
	/// Holds the table-level constraints as a TableConstrList chain.
	/// </summary>
	public class TableDef2 : TableDef
	{
		public	TableConstrList		tableConstrList;

		public TableDef2(
			Parser yyp,
			TableConstrList tcl)
			: base((syntax)yyp)
		{
			tableConstrList		= tcl;
		}
		override public string yyname 				{ get { return "TableDef2";}}
		override public int	yynum 				{ get { return 88;}}
		public TableDef2(Parser yyp) : base(yyp) {}
	} // end TableDef2

	/// <summary>
	/// One column: its name, its DataType node and its ColumnConstrList chain.
	/// </summary>
	public class ColumnDef : SYMBOL
	{
		public	string			name;
		/// <summary>
		/// This is the parse-tree DataType declared below in this namespace, not the LogicObjects
		/// one.
		/// </summary>
		public	DataType		dataType;
		public	ColumnConstrList	colConstrList;

		public ColumnDef(
			Parser yyp,
			string n, DataType dt, ColumnConstrList ccl)
			: base((syntax)yyp)
		{
			name		= n;
			dataType	= dt;
			colConstrList	= ccl;
		}
		override public string yyname 				{ get { return "ColumnDef";}}
		override public int	yynum 				{ get { return 89;}}
		public ColumnDef(Parser yyp) : base(yyp) {}
	} // end ColumnDef

	/// <summary>
	/// Base of the column type nodes; IntDataType and RealDataType add nothing beyond their symbol
	/// identity.
	/// </summary>
	public class DataType : SYMBOL
	{
		override public string yyname 				{ get { return "DataType";}}
		override public int	yynum 				{ get { return 90;}}
		public DataType(Parser yyp) : base(yyp) {}
	}

	public class IntDataType : DataType
	{
		override public string yyname 				{ get { return "IntDataType";}}
		override public int	yynum 				{ get { return 91;}}
		public IntDataType(Parser yyp) : base(yyp) {}
	} // end IntDataType

	public class RealDataType : DataType
	{
		override public string yyname 				{ get { return "RealDataType";}}
		override public int	yynum 				{ get { return 92;}}
		public RealDataType(Parser yyp) : base(yyp) {}
	} // end RealDataType

	public class StringDataType : DataType
	{
		/// <summary>
		/// The length limit is kept as source text, not converted to a number.
		/// </summary>
		public	string			maxlen;

		public StringDataType(
			Parser yyp,
			string n)
			: base((syntax)yyp)
		{
			maxlen		= n;
		}
		override public string yyname 				{ get { return "StringDataType";}}
		override public int	yynum 				{ get { return 93;}}
		public StringDataType(Parser yyp) : base(yyp) {}
	} // end StringDataType

	/// <summary>
	/// One link in a column's constraint chain: a definition plus the remaining list.
	/// </summary>
	public class ColumnConstrList : SYMBOL
	{
		public	ColumnConstrDef	constrDef;
		public	ColumnConstrList	list;

		public ColumnConstrList(
			Parser yyp,
			ColumnConstrDef ccd, ColumnConstrList ccl)
			: base((syntax)yyp)
		{
			constrDef	= ccd;
			list		= ccl;
		}
		override public string yyname 				{ get { return "ColumnConstrList";}}
		override public int	yynum 				{ get { return 94;}}
		public ColumnConstrList(Parser yyp) : base(yyp) {}
	} // end ColumnConstrList

	/// <summary>
	/// Same shape as ColumnConstrList, used for table-level constraint definitions.
	/// </summary>
	public class TableConstrList : SYMBOL
	{
		public	TableConstrDef	constrDef;
		public	TableConstrList	list;

		public TableConstrList(
			Parser yyp,
			TableConstrDef tcd, TableConstrList tcl)
			: base((syntax)yyp)
		{
			constrDef	= tcd;
			list		= tcl;
		}
		override public string yyname 				{ get { return "TableConstrList";}}
		override public int	yynum 				{ get { return 109;}}
		public TableConstrList(Parser yyp) : base(yyp) {}
	} // end TableConstrList

	/// <summary>
	/// Named table constraint with the span of its whole definition in the source text.
	/// </summary>
	public class TableConstrDef : SYMBOL
	{
		public	string			name;
		public	TableConstr		constr;

		public	int				textStart;
		public	int				textEnd;

		public TableConstrDef(
			Parser yyp,
			string n, TableConstr tc,
			int textStart, int textEnd)
			: base((syntax)yyp)
		{
			name			= n;
			constr			= tc;

			this.textStart	= textStart;
			this.textEnd	= textEnd;
		}
		override public string yyname				{ get { return "TableConstrDef";}}
		override public int	yynum				{ get { return 110;}}
		public TableConstrDef(Parser yyp) : base(yyp) {}
	} // end TableConstrDef
}
