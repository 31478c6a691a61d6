/*
 * Defines the syntax-tree node classes a SQL parser builds for table constraints, check
 * expressions, ALTER statements, SELECT queries, FROM-clause entries, joins and conditions. It
 * also defines small classes whose constructors read symbols off the parser stack to build the
 * top-level, schema, mapping, assertion and CREATE results. Every node derives from SYMBOL, takes
 * the Parser in its constructor, and overrides yyname with its own class name and yynum with a
 * fixed number. In this file those numbers run from 111 to 164 without repeats, plus 176 for
 * StmEnd. Every class here that declares fields also has a constructor taking only the parser,
 * which leaves those fields null or zero.
 */
using Tools;
namespace BRIBERIO.SqlParser {
// TableConstr
public class TableConstr : SYMBOL {
  public int textStart, textEnd;
  public TableConstr (Parser yyp, int textStart, int textEnd) 
    : base((Parser)(syntax) yyp) {
    this.textStart = textStart;
    this.textEnd = textEnd;
  }
  public override string yyname {
    get {
      return "TableConstr";
    }
  }
  public override int yynum {
    get {
      return 111;
    }
  }
  /// <summary>
  /// Leaves textStart and textEnd at zero, so a node built this way carries no usable text span.
  /// </summary>
  public TableConstr (Parser yyp) : base (yyp) {}
}


// PkTabConstr
public class PkTabConstr : TableConstr {
  public IdList colList;
  public PkTabConstr (Parser yyp, 
      IdList cl, int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp, textStart, textEnd) {
    colList  = cl;
  }
  public override string yyname {
    get {
      return "PkTabConstr";
    }
  }
  public override int yynum {
    get {
      return 112;
    }
  }
  public PkTabConstr (Parser yyp) : base (yyp) {}
}


// UqTabConstr
public class UqTabConstr : TableConstr {
  public IdList colList;
  public UqTabConstr (Parser yyp, 
      IdList cl, int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp, textStart, textEnd) {
    colList  = cl;
  }
  public override string yyname {
    get {
      return "UqTabConstr";
    }
  }
  public override int yynum {
    get {
      return 113;
    }
  }
  public UqTabConstr (Parser yyp) : base (yyp) {}
}


// CkTabConstr
public class CkTabConstr : TableConstr {
  public CheckExp cond;
  public CkTabConstr (Parser yyp, CheckExp cond,
      int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp, textStart, textEnd) {
    this.cond = cond;
  }
  public override string yyname {
    get {
      return "CkTabConstr";
    }
  }
  public override int yynum {
    get {
      return 114;
    }
  }
  public CkTabConstr (Parser yyp) : base (yyp) {}
}


// FkTabConstr
public class FkTabConstr : TableConstr {
  public IdList colList;
  public string refTableName;
  public IdList refColList;
  public FkTabConstr (Parser yyp, 
      IdList cl, string rtn, IdList rcl, int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp, textStart, textEnd) {
    colList  = cl;
    refTableName = rtn;
    refColList = rcl;
  }
  public override string yyname {
    get {
      return "FkTabConstr";
    }
  }
  public override int yynum {
    get {
      return 115;
    }
  }
  public FkTabConstr (Parser yyp) : base (yyp) {}
}




// CheckExp
public class CheckExp : SYMBOL {
  public CheckExp (Parser yyp) : base (yyp) {}
  public override string yyname {
    get {
      return "CheckExp";
    }
  }
  public override int yynum {
    get {
      return 116;
    }
  }
}


// CheckExpParen
public class CheckExpParen : CheckExp {
  public CheckExp checkExp;
  public CheckExpParen (Parser yyp, CheckExp e) 
    : base ((Parser)(syntax) yyp) {
    checkExp = e;
  }
  public override string yyname {
    get {
      return "CheckExpParen";
    }
  }
  public override int yynum {
    get {
      return 117;
    }
  }
  public CheckExpParen (Parser yyp) : base (yyp) {}
}


// AndCheckExp
public class AndCheckExp : CheckExp {
  public CheckExp left, right;
  public AndCheckExp (Parser yyp, CheckExp left, CheckExp right) 
    : base ((Parser)(syntax) yyp) {
    this.left = left;
    this.right = right;
  }
  public override string yyname {
    get {
      return "AndCheckExp";
    }
  }
  public override int yynum {
    get {
      return 118;
    }
  }
  public AndCheckExp (Parser yyp) : base (yyp) {}
}


// OrCheckExp
public class OrCheckExp : CheckExp {
  public CheckExp left, right;
  public OrCheckExp (Parser yyp, CheckExp left, CheckExp right) 
    : base ((Parser)(syntax) yyp) {
    this.left = left;
    this.right = right;
  }
  public override string yyname {
    get {
      return "OrCheckExp";
    }
  }
  public override int yynum {
    get {
      return 119;
    }
  }
  public OrCheckExp (Parser yyp) : base (yyp) {}
}


// NotCheckExp
public class NotCheckExp : CheckExp {
  /// <summary>
  /// Holds the single negated operand; nesting NotCheckExp nodes is allowed because exp is itself a
  /// CheckExp.
  /// </summary>
  public CheckExp exp;
  public NotCheckExp (Parser yyp, CheckExp exp) 
    : base ((Parser)(syntax) yyp) {
    this.exp = exp;
  }
  public override string yyname {
    get {
      return "NotCheckExp";
    }
  }
  public override int yynum {
    get {
      return 120;
    }
  }
  public NotCheckExp (Parser yyp) : base (yyp) {}
}


// ComparisonCheckExp
public class ComparisonCheckExp : CheckExp {
  public IdConst left;
  public string op;
  public IdConst right;
  public ComparisonCheckExp (Parser yyp, 
      IdConst left, string op, IdConst right) 
    : base ((Parser)(syntax) yyp) {
    this.left = left;
    this.op = op;
    this.right = right;
  }
  public override string yyname {
    get {
      return "ComparisonCheckExp";
    }
  }
  public override int yynum {
    get {
      return 121;
    }
  }
  public ComparisonCheckExp (Parser yyp) : base (yyp) {}
}


// BetweenCheckExp
public class BetweenCheckExp : CheckExp {
  public IdConst testExp;
  public IdConst start, final;
  public BetweenCheckExp (Parser yyp, IdConst ic, IdConst s, IdConst e) 
    : base ((Parser)(syntax) yyp) {
    testExp = ic;
    start = s;
    final = e;
  }
  public override string yyname {
    get {
      return "BetweenCheckExp";
    }
  }
  public override int yynum {
    get {
      return 122;
    }
  }
  public BetweenCheckExp (Parser yyp) : base (yyp) {}
}




// AlterStm
public class AlterStm : SYMBOL {
  public string tableName;
  public TableConstrList constrList;
  public AlterStm (Parser yyp, string tn, TableConstrList tcl) 
    : base ((Parser)(syntax) yyp) {
    tableName = tn;
    constrList = tcl;
  }
  public override string yyname {
    get {
      return "AlterStm";
    }
  }
  public override int yynum {
    get {
      return 123;
    }
  }
  public AlterStm (Parser yyp) : base (yyp) {}
}




// SelectStm
public class SelectStm : SYMBOL {
  public int textStart, textEnd;
  public SelectStm (Parser yyp, int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp) {
    this.textStart = textStart;
    this.textEnd = textEnd;
  }
  public override string yyname {
    get {
      return "SelectStm";
    }
  }
  public override int yynum {
    get {
      return 124;
    }
  }
  public SelectStm (Parser yyp) : base (yyp) {}
}


// SelectStmParen
public class SelectStmParen : SelectStm {
  public SelectStm selectStm;
  public SelectStmParen (Parser yyp, SelectStm ss, 
      int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp, textStart, textEnd) {
    selectStm = ss;
  }
  public override string yyname {
    get {
      return "SelectStmParen";
    }
  }
  public override int yynum {
    get {
      return 125;
    }
  }
  public SelectStmParen (Parser yyp) : base (yyp) {}
}


// SelectStm2
public class SelectStm2 : SelectStm {
  public SelectStm stm1, stm2;
  public SelectStm2 (Parser yyp, SelectStm stm1, SelectStm stm2, 
      int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp, textStart, textEnd) {
    this.stm1 = stm1;
    this.stm2 = stm2;
  }
  public override string yyname {
    get {
      return "SelectStm2";
    }
  }
  public override int yynum {
    get {
      return 126;
    }
  }
  public SelectStm2 (Parser yyp) : base (yyp) {}
}


// SelectStm1
public class SelectStm1 : SelectStm {
  public SingleSelectStm stm;
  public SelectStm1 (Parser yyp, SingleSelectStm stm,
      int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp, textStart, textEnd) {
    this.stm = stm;
  }
  public override string yyname {
    get {
      return "SelectStm1";
    }
  }
  public override int yynum {
    get {
      return 127;
    }
  }
  public SelectStm1 (Parser yyp) : base (yyp) {}
}


// SingleSelectStm
public class SingleSelectStm : SYMBOL {
  public SelectClause select;
  public FromClause from;
  public Condition where;
  public int textStart, textEnd;
  public SingleSelectStm (Parser yyp, SelectClause select, 
      FromClause from, Condition where, 
      int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp) {
    this.select = select;
    this.from = from;
    this.where = where;
    this.textStart = textStart;
    this.textEnd = textEnd;
  }
  public override string yyname {
    get {
      return "SingleSelectStm";
    }
  }
  public override int yynum {
    get {
      return 128;
    }
  }
  public SingleSelectStm (Parser yyp) : base (yyp) {}
}


// WhereClause
public class WhereClause : SYMBOL {
  public Condition cond;
  public int textStart, textEnd;
  public WhereClause (Parser yyp, Condition cond,
      int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp) {
    this.cond = cond;
    this.textStart = textStart;
    this.textEnd = textEnd;
  }
  public override string yyname {
    get {
      return "WhereClause";
    }
  }
  public override int yynum {
    get {
      return 129;
    }
  }
  public WhereClause (Parser yyp) : base (yyp) {}
}




// SelectClause
public class SelectClause : SYMBOL {
  public SelectClause (Parser yyp) : base (yyp) {}
  public override string yyname {
    get {
      return "SelectClause";
    }
  }
  public override int yynum {
    get {
      return 130;
    }
  }
}


// SelectAll
public class SelectAll : SelectClause {
  public override string yyname {
    get {
      return "SelectAll";
    }
  }
  public override int yynum {
    get {
      return 131;
    }
  }
  public SelectAll (Parser yyp) : base(yyp) {}
}


// SelectSome
public class SelectSome : SelectClause {
  /// <summary>
  /// Head of the chain of selected items; walk it through SelectionList.list.
  /// </summary>
  public SelectionList selList;
  public SelectSome (Parser yyp, SelectionList sl) 
    : base ((Parser)(syntax) yyp) {
    selList = sl;
  }
  public override string yyname {
    get {
      return "SelectSome";
    }
  }
  public override int yynum {
    get {
      return 132;
    }
  }
  public SelectSome (Parser yyp) : base (yyp) {}
}




// SelectionList
public class SelectionList : SYMBOL {
  public Selection sel;
  public SelectionList list;
  public SelectionList (Parser yyp, Selection s, SelectionList sl) 
    : base ((Parser)(syntax) yyp) {
    sel  = s;
    list = sl;
  }
  public override string yyname {
    get {
      return "SelectionList";
    }
  }
  public override int yynum {
    get {
      return 133;
    }
  }
  public SelectionList (Parser yyp) : base (yyp) {}
}


// Selection
public class Selection : SYMBOL {
  public Selection (Parser yyp) : base(yyp) {}
  public override string yyname {
    get {
      return "Selection";
    }
  }
  public override int yynum {
    get {
      return 134;
    }
  }
}


// NamedSelection
public class NamedSelection : Selection {
  public Selection selection;
  public string name;
  public NamedSelection (Parser yyp, Selection sel, string name) 
    : base((Parser)(syntax) yyp) {
    selection = sel;
    this.name = name;
  }
  public override string yyname {
    get {
      return "NamedSelection";
    }
  }
  public override int yynum {
    get {
      return 135;
    }
  }
  public NamedSelection (Parser yyp) : base (yyp) {}
}


// SelectionParen
public class SelectionParen : Selection {
  public Selection selection;
  public SelectionParen (Parser yyp, Selection sel)
    : base ((Parser)(syntax) yyp) {
    selection = sel;
  }
  public override string yyname {
    get {
      return "SelectionParen";
    }
  }
  public override int yynum {
    get {
      return 136;
    }
  }
  public SelectionParen (Parser yyp) : base (yyp) {}
}


// ColumnSelection
public class ColumnSelection : Selection {
  public string relation;
  public string name;
  public ColumnSelection (Parser yyp, string relation, string name) 
    : base ((Parser)(syntax) yyp) {
    this.relation = relation;
    this.name = name;
  }
  public override string yyname {
    get {
      return "ColumnSelection";
    }
  }
  public override int yynum {
    get {
      return 137;
    }
  }
  public ColumnSelection (Parser yyp) : base (yyp) {}
}


// ConstantSelection
public class ConstantSelection : Selection {
  /// <summary>
  /// Keeps the Constant node as parsed; no value conversion happens here.
  /// </summary>
  public Constant constant;
  public ConstantSelection (Parser yyp, Constant c) 
    : base ((Parser)(syntax) yyp) {
    constant = c;
  }
  public override string yyname {
    get {
      return "ConstantSelection";
    }
  }
  public override int yynum {
    get {
      return 138;
    }
  }
  public ConstantSelection (Parser yyp) : base (yyp) {}
}




// AliasIdConst
public class AliasIdConst : SYMBOL {
  public Selection sel;
  public int textStart, textEnd;
  public AliasIdConst (Parser yyp, Selection sel, 
      int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp) {
    this.sel = sel;
    this.textStart = textStart;
    this.textEnd = textEnd;
  }
  public override string yyname {
    get {
      return "AliasIdConst";
    }
  }
  public override int yynum {
    get {
      return 139;
    }
  }
  public AliasIdConst (Parser yyp) : base (yyp) {}
}




// FromClause
public class FromClause : SYMBOL {
  public TableSel sel;
  public FromClause list;
  public int textStart, textEnd;
  public FromClause (Parser yyp, TableSel sel, FromClause list,
      int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp) {
    this.sel  = sel;
    this.list = list;
    this.textStart = textStart;
    this.textEnd = textEnd;
  }
  public override string yyname {
    get {
      return "FromClause";
    }
  }
  public override int yynum {
    get {
      return 140;
    }
  }
  public FromClause (Parser yyp) : base (yyp) {}
}




// TableSel
public class TableSel : SYMBOL {
  public int textStart, textEnd;
  public TableSel (Parser yyp, int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp) {
    this.textStart = textStart;
    this.textEnd = textEnd;
  }
  public override string yyname {
    get {
      return "TableSel";
    }
  }
  public override int yynum {
    get {
      return 141;
    }
  }
  public TableSel (Parser yyp) : base (yyp) {}
}




// TableSelParen
public class TableSelParen : TableSel {
  public TableSel tableSel;
  public TableSelParen (Parser yyp, TableSel ts, 
      int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp, textStart, textEnd) {
    tableSel = ts;
  }
  public override string yyname {
    get {
      return "TableSelParen";
    }
  }
  public override int yynum {
    get {
      return 142;
    }
  }
  public TableSelParen (Parser yyp) : base (yyp) {}
}


// SingleTableSel
public class SingleTableSel : TableSel {
  public string name;
  public string alias;
  public SingleTableSel (Parser yyp, string n, string a, 
      int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp, textStart, textEnd) {
    name = n;
    alias = a;
  }
  public override string yyname {
    get {
      return "SingleTableSel";
    }
  }
  public override int yynum {
    get {
      return 143;
    }
  }
  public SingleTableSel (Parser yyp) : base (yyp) {}
}


// DerivedTableSel
public class DerivedTableSel : TableSel {
  public SelectStm selectStm;
  public string name;
  public IdList colAliases;
  public DerivedTableSel (Parser yyp, SelectStm stm, string name, 
      IdList colAliases, int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp, textStart, textEnd) {
    selectStm = stm;
    this.name = name;
    this.colAliases = colAliases;
  }
  public override string yyname {
    get {
      return "DerivedTableSel";
    }
  }
  public override int yynum {
    get {
      return 144;
    }
  }
  public DerivedTableSel (Parser yyp) : base (yyp) {}
}


// JoinedTableSel
public class JoinedTableSel : TableSel {
  public TableSel tabSel1;
  public JoinType type;
  public TableSel tabSel2;
  public Condition cond;
  public JoinedTableSel (Parser yyp, TableSel ts1, JoinType jt, TableSel ts2, 
      Condition c, int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp, textStart, textEnd) {
    tabSel1 = ts1;
    type    = jt;
    tabSel2 = ts2;
    cond    = c;
  }
  public override string yyname {
    get {
      return "JoinedTableSel";
    }
  }
  public override int yynum {
    get {
      return 145;
    }
  }
  public JoinedTableSel (Parser yyp) : base (yyp) {}
}




// JoinType
public class JoinType : SYMBOL {
  public JoinType (Parser yyp) : base (yyp) {}
  public override string yyname {
    get {
      return "JoinType";
    }
  }
  public override int yynum {
    get {
      return 146;
    }
  }
}


// JoinTypeParen
public class JoinTypeParen : JoinType {
  public JoinType joinType;
  public JoinTypeParen (Parser yyp, JoinType jt) 
    : base ((Parser)(syntax) yyp) {
    joinType = jt;
  }
  public override string yyname {
    get {
      return "JoinTypeParen";
    }
  }
  public override int yynum {
    get {
      return 147;
    }
  }
  public JoinTypeParen (Parser yyp) : base (yyp) {}
}


// InnerJoin
public class InnerJoin : JoinType {
  public InnerJoin (Parser yyp) : base (yyp) {}
  public override string yyname {
    get {
      return "InnerJoin";
    }
  }
  public override int yynum {
    get {
      return 148;
    }
  }
}


// OuterJoin
public class OuterJoin : JoinType {
  public OuterJoin (Parser yyp) : base (yyp) {}
  public override string yyname {
    get {
      return "OuterJoin";
    }
  }
  public override int yynum {
    get {
      return 149;
    }
  }
}


// OuterJoinParen
public class OuterJoinParen : OuterJoin {
  public OuterJoin outerJoin;
  public OuterJoinParen (Parser yyp, OuterJoin oj) 
    : base ((Parser)(syntax) yyp) {
    outerJoin = oj;
  }
  public override string yyname {
    get {
      return "OuterJoinParen";
    }
  }
  public override int yynum {
    get {
      return 150;
    }
  }
  public OuterJoinParen (Parser yyp) : base (yyp) {}
}


// OuterJoinType
public class OuterJoinType : OuterJoin {
  public OuterJoinType (Parser yyp) : base (yyp) {}
  public override string yyname {
    get {
      return "OuterJoinType";
    }
  }
  public override int yynum {
    get {
      return 151;
    }
  }
}


// LeftOuterJoin
public class LeftOuterJoin : OuterJoinType {
  public LeftOuterJoin (Parser yyp) : base (yyp) {}
  public override string yyname {
    get {
      return "LeftOuterJoin";
    }
  }
  public override int yynum {
    get {
      return 152;
    }
  }
}


// RightOuterJoin
public class RightOuterJoin : OuterJoinType {
  public RightOuterJoin (Parser yyp) : base (yyp) {}
  public override string yyname {
    get {
      return "RightOuterJoin";
    }
  }
  public override int yynum {
    get {
      return 153;
    }
  }
}


// FullOuterJoin
public class FullOuterJoin : OuterJoinType {
  public FullOuterJoin (Parser yyp) : base (yyp) {}
  public override string yyname {
    get {
      return "FullOuterJoin";
    }
  }
  public override int yynum {
    get {
      return 154;
    }
  }
}




// Condition
public class Condition : SYMBOL {
  public int textStart, textEnd;
  public Condition (Parser yyp, int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp) {
    this.textStart = textStart;
    this.textEnd = textEnd;
  }
  public override string yyname {
    get {
      return "Condition";
    }
  }
  public override int yynum {
    get {
      return 155;
    }
  }
  public Condition (Parser yyp) : base (yyp) {}
}


// ConditionParen
public class ConditionParen : Condition {
  public Condition condition;
  public ConditionParen (Parser yyp, Condition cond, 
      int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp, textStart, textEnd) {
    condition = cond;
  }
  public override string yyname {
    get {
      return "ConditionParen";
    }
  }
  public override int yynum {
    get {
      return 156;
    }
  }
  public ConditionParen (Parser yyp) : base (yyp) {}
}


// AndCondition
public class AndCondition : Condition {
  public Condition left, right;
  public AndCondition (Parser yyp, Condition left, Condition right,
      int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp, textStart, textEnd) {
    this.left = left;
    this.right = right;
  }
  public override string yyname {
    get {
      return "AndCondition";
    }
  }
  public override int yynum {
    get {
      return 157;
    }
  }
  public AndCondition (Parser yyp) : base (yyp) {}
}


// OrCondition
public class OrCondition : Condition {
  public Condition left, right;
  public OrCondition (Parser yyp, Condition left, Condition right,
      int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp, textStart, textEnd) {
    this.left = left;
    this.right = right;
  }
  public override string yyname {
    get {
      return "OrCondition";
    }
  }
  public override int yynum {
    get {
      return 158;
    }
  }
  public OrCondition (Parser yyp) : base (yyp) {}
}


// NotCondition
public class NotCondition : Condition {
  public Condition cond;
  public NotCondition (Parser yyp, Condition cond,
      int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp, textStart, textEnd) {
    this.cond = cond;
  }
  public override string yyname {
    get {
      return "NotCondition";
    }
  }
  public override int yynum {
    get {
      return 159;
    }
  }
  public NotCondition (Parser yyp) : base (yyp) {}
}


// ComparisonCondition
public class ComparisonCondition : Condition {
  public AliasIdConst left;
  public string op;
  public AliasIdConst right;
  public ComparisonCondition (Parser yyp, 
      AliasIdConst left, string op, AliasIdConst right,
      int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp, textStart, textEnd) {
    this.left = left;
    this.op = op;
    this.right = right;
  }
  public override string yyname {
    get {
      return "ComparisonCondition";
    }
  }
  public override int yynum {
    get {
      return 160;
    }
  }
  public ComparisonCondition (Parser yyp) : base (yyp) {}
}


// BetweenCondition
public class BetweenCondition : Condition {
  /// <summary>
  /// testExp is tested against the range from start to final, each an AliasIdConst kept in the
  /// order passed in.
  /// </summary>
  public AliasIdConst testExp;
  public AliasIdConst start, final;
  public BetweenCondition (Parser yyp, AliasIdConst ic, AliasIdConst s,
      AliasIdConst e, int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp, textStart, textEnd) {
    testExp = ic;
    start = s;
    final = e;
  }
  public override string yyname {
    get {
      return "BetweenCondition";
    }
  }
  public override int yynum {
    get {
      return 161;
    }
  }
  public BetweenCondition (Parser yyp) : base (yyp) {}
}




// ExistsCondition
public class ExistsCondition : Condition {
  public SelectStm selectStm;
  public ExistsCondition (Parser yyp, SelectStm selStm,
      int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp, textStart, textEnd) {
    selectStm = selStm;
  }
  public override string yyname {
    get {
      return "ExistsCondition";
    }
  }
  public override int yynum {
    get {
      return 162;
    }
  }
  public ExistsCondition (Parser yyp) : base (yyp) {}
}




// InCondition
public class InCondition : Condition {
  public AliasIdConst testExp;
  public SelectStm selectStm;
  public InCondition (Parser yyp, 
      AliasIdConst col, SelectStm selStm, 
      int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp, textStart, textEnd) {
    testExp = col;
    selectStm = selStm;
  }
  public override string yyname {
    get {
      return "InCondition";
    }
  }
  public override int yynum {
    get {
      return 163;
    }
  }
  public InCondition (Parser yyp) : base (yyp) {}
}




// IsNullCondition
public class IsNullCondition : Condition {
  public AliasIdConst testExp;
  public IsNullCondition (Parser yyp, AliasIdConst testExp,
      int textStart, int textEnd) 
    : base ((Parser)(syntax) yyp, textStart, textEnd) {
    this.testExp = testExp;
  }
  public override string yyname {
    get {
      return "IsNullCondition";
    }
  }
  public override int yynum {
    get {
      return 164;
    }
  }
  public IsNullCondition (Parser yyp) : base (yyp) {}
}


// Main_1
public class Main_1 : Main {
  public Main_1 (Parser yyq) 
    : base (yyq,
	    (SchemaDef) yyq.StackAt(0).m_value)
    { }
}

// Main_2
public class Main_2 : Main {
  public Main_2 (Parser yyq) 
    : base (yyq,
	    (SelectStm) yyq.StackAt(0).m_value)
    { }
}

// Main_3
public class Main_3 : Main {
  public Main_3 (Parser yyq) 
    : base (yyq,
	    (MappingDef) yyq.StackAt(0).m_value)
    { }
}

// Main_4
public class Main_4 : Main {
  public Main_4 (Parser yyq) 
    : base (yyq,
	    (AssertionDef) yyq.StackAt(0).m_value)
    { }
}

// AssertionDef_1
public class AssertionDef_1 : AssertionDef {
  public AssertionDef_1 (Parser yyq) 
    : base (yyq,
	    (CreateAssertionStm) yyq.StackAt(1).m_value,
	    (AssertionDef) yyq.StackAt(0).m_value)
    { }
}

// AssertionDef_2
public class AssertionDef_2 : AssertionDef {
  public AssertionDef_2 (Parser yyq) 
    : base (yyq,
	    (CreateAssertionStm) yyq.StackAt(0).m_value,
	    (AssertionDef) null)
    { }
}

// MappingDef_1
public class MappingDef_1 : MappingDef {
  public MappingDef_1 (Parser yyq) 
    : base (yyq,
	    (MappingAssert) yyq.StackAt(1).m_value,
	    (MappingDef) yyq.StackAt(0).m_value)
    { }
}

// MappingDef_2
public class MappingDef_2 : MappingDef {
  public MappingDef_2 (Parser yyq) 
    : base (yyq,
	    (MappingAssert) yyq.StackAt(0).m_value,
	    (MappingDef) null)
    { }
}

// MappingAssert_1
public class MappingAssert_1 : MappingAssert {
  public MappingAssert_1 (Parser yyq) 
    : base (yyq,
	    ((ID) yyq.StackAt(8).m_value).name,  
	    (SelectStm) yyq.StackAt(6).m_value, 
	    "=",
	    (SelectStm) yyq.StackAt(1).m_value,
	    ((MAPPING) yyq.StackAt(10).m_value).pos, 
	    ((RPAREN) yyq.StackAt(0).m_value).pos 
	    + ((RPAREN) yyq.StackAt(0).m_value).yytext.Length - 1)
    { }
}

// MappingAssert_2
public class MappingAssert_2 : MappingAssert {
  public MappingAssert_2 (Parser yyq) 
    : base (yyq,
	    ((ID) yyq.StackAt(8).m_value).name,  
	    (SelectStm) yyq.StackAt(6).m_value, 
	    "subset",
	    (SelectStm) yyq.StackAt(1).m_value,
	    ((MAPPING) yyq.StackAt(10).m_value).pos, 
	    ((RPAREN) yyq.StackAt(0).m_value).pos 
	    + ((RPAREN) yyq.StackAt(0).m_value).yytext.Length - 1)
    { }
}

// MappingAssert_3
public class MappingAssert_3 : MappingAssert {
  public MappingAssert_3 (Parser yyq) 
    : base (yyq,
	    ((ID) yyq.StackAt(8).m_value).name,  
	    (SelectStm) yyq.StackAt(6).m_value, 
	    "superset",
	    (SelectStm) yyq.StackAt(1).m_value,
	    ((MAPPING) yyq.StackAt(10).m_value).pos, 
	    ((RPAREN) yyq.StackAt(0).m_value).pos 
	    + ((RPAREN) yyq.StackAt(0).m_value).yytext.Length - 1)
    { }
}

// SchemaDef_1
public class SchemaDef_1 : SchemaDef {
  public SchemaDef_1 (Parser yyq) 
    : base (yyq,
	    (object) (CreateStm) yyq.StackAt(2).m_value,
	    (SchemaDef) yyq.StackAt(0).m_value)
    { }
}

// SchemaDef_2
public class SchemaDef_2 : SchemaDef {
  public SchemaDef_2 (Parser yyq) 
    : base (yyq,
	    (object) (AlterStm) yyq.StackAt(2).m_value,
	    (SchemaDef) yyq.StackAt(0).m_value)
    { }
}

// SchemaDef_3
public class SchemaDef_3 : SchemaDef {
  public SchemaDef_3 (Parser yyq) 
    : base (yyq,
	    (SchemaDef) yyq.StackAt(0).m_value)
    { }
}

// SchemaDef_4
public class SchemaDef_4 : SchemaDef {
  public SchemaDef_4 (Parser yyq) 
    : base (yyq,
	    (object) (CreateStm) yyq.StackAt(1).m_value,
	    (SchemaDef) null)
    { }
}

// SchemaDef_5
public class SchemaDef_5 : SchemaDef {
  public SchemaDef_5 (Parser yyq) 
    : base (yyq,
	    (object) (AlterStm) yyq.StackAt(1).m_value,
	    (SchemaDef) null)
    { }
}

// StmEnd
public class StmEnd : SYMBOL {
  public StmEnd (Parser yyq) : base (yyq) { }
  public override string yyname {
    get { return "StmEnd"; }
  }
  public override int yynum {
    get { return 176; }
  }
}

// CreateTableStm_1
public class CreateTableStm_1 : CreateTableStm {
  public CreateTableStm_1 (Parser yyq) 
    : base (yyq,
	    ((ID) yyq.StackAt(3).m_value).name,  
	    (TableDef) yyq.StackAt(1).m_value, 
	    ((CREATE) yyq.StackAt(5).m_value).pos, 
	    ((RPAREN) yyq.StackAt(0).m_value).pos 
	    + ((RPAREN) yyq.StackAt(0).m_value).yytext.Length - 1)
    { }
}

// CreateViewStm_1
public class CreateViewStm_1 : CreateViewStm {
  public CreateViewStm_1 (Parser yyq) 
    : base (yyq,
	    ((ID) yyq.StackAt(5).m_value).name,  
	    ((ColumnAliases) yyq.StackAt(4).m_value).aliasList,  
	    (SelectStm) yyq.StackAt(1).m_value, 
	    ((CREATE) yyq.StackAt(7).m_value).pos, 
	    ((RPAREN) yyq.StackAt(0).m_value).pos 
	    + ((RPAREN) yyq.StackAt(0).m_value).yytext.Length - 1)
    { }
}

// CreateAssertionStm_1
public class CreateAssertionStm_1 : CreateAssertionStm {
  public CreateAssertionStm_1 (Parser yyq) 
    : base (yyq,
	    ((ID) yyq.StackAt(9).m_value).name,  
	    (SelectStm) yyq.StackAt(3).m_value)
    { }
}
}
