/*------------------------------------
 >>>  AUTOMATICALLY GENERATED CODE  <<<
 >>>  DO NOT EDIT!!!               <<<
 ------------------------------------
 >>>   CLASS PARSER   <<<
 ------------------*/


namespace BRIBERIO.SqlParser {
  public class ColumnAliases_1 : ColumnAliases {
 public ColumnAliases_1(Tools.Parser yyq) : base( yyq, (IdList)(yyq.StackAt(1).m_value), ((Tools.SYMBOL)(LPAREN)yyq.StackAt(2).m_value).pos, ((Tools.SYMBOL)(RPAREN)yyq.StackAt(0).m_value).pos - 0 + ((RPAREN)(yyq.StackAt(0).m_value)).yytext.Length - 1 ) {}
  }

  public class TableDef1_1 : TableDef1 {
 public TableDef1_1(Tools.Parser yyq) : base( yyq, (ColumnDef)(yyq.StackAt(2).m_value), (TableDef)(yyq.StackAt(0).m_value) ) {}
  }

  public class TableDef1_2 : TableDef1 {
 public TableDef1_2(Tools.Parser yyq) : base( yyq, (ColumnDef)(yyq.StackAt(0).m_value), null ) {}
  }

  public class TableDef2_1 : TableDef2 {
 public TableDef2_1(Tools.Parser yyq) : base( yyq, (TableConstrList)(yyq.StackAt(0).m_value) ) {}
  }

  public class ColumnDef_1 : ColumnDef {
 public ColumnDef_1(Tools.Parser yyq) : base( yyq, ((ID)yyq.StackAt(2).m_value).name, (DataType)(yyq.StackAt(1).m_value), (ColumnConstrList)(yyq.StackAt(0).m_value) ) {}
  }

  public class ColumnDef_2 : ColumnDef {
 public ColumnDef_2(Tools.Parser yyq) : base( yyq, ((ID)yyq.StackAt(1).m_value).name, (DataType)(yyq.StackAt(0).m_value), null ) {}
  }

  public class IntDataType_1 : IntDataType {
 public IntDataType_1(Tools.Parser yyq) : base( yyq ) {}
  }

  public class RealDataType_1 : RealDataType {
 public RealDataType_1(Tools.Parser yyq) : base( yyq ) {}
  }

  public class StringDataType_1 : StringDataType {
 public StringDataType_1(Tools.Parser yyq) : base( yyq, ((INTCONST)yyq.StackAt(1).m_value).value ) {}
  }

  public class ColumnConstrList_1 : ColumnConstrList {
 public ColumnConstrList_1(Tools.Parser yyq) : base( yyq, (ColumnConstrDef)(yyq.StackAt(1).m_value), (ColumnConstrList)(yyq.StackAt(0).m_value) ) {}
  }

  public class ColumnConstrList_2 : ColumnConstrList {
 public ColumnConstrList_2(Tools.Parser yyq) : base( yyq, (ColumnConstrDef)(yyq.StackAt(0).m_value), null ) {}
  }

  public class ColumnConstrDef_1 : ColumnConstrDef {
 public ColumnConstrDef_1(Tools.Parser yyq) : base( yyq, ((ID)yyq.StackAt(1).m_value).name, (ColumnConstr)(yyq.StackAt(0).m_value), ((Tools.SYMBOL)(CONSTRAINT)yyq.StackAt(2).m_value).pos, ((ColumnConstr)(yyq.StackAt(0).m_value)).textEnd ) {}
  }

  public class ColumnConstrDef_2 : ColumnConstrDef {
 public ColumnConstrDef_2(Tools.Parser yyq) : base( yyq, null, (ColumnConstr)(yyq.StackAt(0).m_value), ((ColumnConstr)(yyq.StackAt(0).m_value)).textStart, ((ColumnConstr)(yyq.StackAt(0).m_value)).textEnd ) {}
  }

  public class PkColConstr_1 : PkColConstr {
 public PkColConstr_1(Tools.Parser yyq) : base( yyq, ((Tools.SYMBOL)(PRIMARY)yyq.StackAt(1).m_value).pos, ((Tools.SYMBOL)(KEY)yyq.StackAt(0).m_value).pos - 0 + ((KEY)(yyq.StackAt(0).m_value)).yytext.Length - 1 ) {}
  }

  public class UqColConstr_1 : UqColConstr {
 public UqColConstr_1(Tools.Parser yyq) : base( yyq, ((Tools.SYMBOL)(UNIQUE)yyq.StackAt(0).m_value).pos, ((Tools.SYMBOL)(UNIQUE)yyq.StackAt(0).m_value).pos - 0 + ((UNIQUE)(yyq.StackAt(0).m_value)).yytext.Length - 1 ) {}
  }

  public class NnColConstr_1 : NnColConstr {
 public NnColConstr_1(Tools.Parser yyq) : base( yyq, ((Tools.SYMBOL)(NOT)yyq.StackAt(1).m_value).pos, ((Tools.SYMBOL)(NULL)yyq.StackAt(0).m_value).pos - 0 + ((NULL)(yyq.StackAt(0).m_value)).yytext.Length - 1 ) {}
  }

  public class CkColConstr_1 : CkColConstr {
 public CkColConstr_1(Tools.Parser yyq) : base( yyq, (CheckExp)(yyq.StackAt(1).m_value), ((Tools.SYMBOL)(CHECK)yyq.StackAt(3).m_value).pos, ((Tools.SYMBOL)(RPAREN)yyq.StackAt(0).m_value).pos - 0 + ((RPAREN)(yyq.StackAt(0).m_value)).yytext.Length - 1 ) {}
  }

  public class FkColConstr_1 : FkColConstr {
 public FkColConstr_1(Tools.Parser yyq) : base( yyq, ((ID)yyq.StackAt(3).m_value).name, (IdList)(yyq.StackAt(1).m_value), ((Tools.SYMBOL)(REFERENCES)yyq.StackAt(4).m_value).pos, ((Tools.SYMBOL)(RPAREN)yyq.StackAt(0).m_value).pos - 0 + ((RPAREN)(yyq.StackAt(0).m_value)).yytext.Length - 1 ) {}
  }

  public class FkColConstr_2 : FkColConstr {
 public FkColConstr_2(Tools.Parser yyq) : base( yyq, ((ID)yyq.StackAt(3).m_value).name, (IdList)(yyq.StackAt(1).m_value), ((Tools.SYMBOL)(FOREIGN)yyq.StackAt(6).m_value).pos, ((Tools.SYMBOL)(RPAREN)yyq.StackAt(0).m_value).pos - 0 + ((RPAREN)(yyq.StackAt(0).m_value)).yytext.Length - 1 ) {}
  }

  public class IdList_1 : IdList {
 public IdList_1(Tools.Parser yyq) : base( yyq, ((ID)yyq.StackAt(2).m_value).name, (IdList)(yyq.StackAt(0).m_value) ) {}
  }

  public class IdList_2 : IdList {
 public IdList_2(Tools.Parser yyq) : base( yyq, ((ID)yyq.StackAt(0).m_value).name, null ) {}
  }

  public class IntConst_1 : IntConst {
 public IntConst_1(Tools.Parser yyq) : base( yyq, ((INTCONST)yyq.StackAt(0).m_value).value, ((Tools.SYMBOL)(INTCONST)yyq.StackAt(0).m_value).pos, ((Tools.SYMBOL)(INTCONST)yyq.StackAt(0).m_value).pos - 0 + ((INTCONST)(yyq.StackAt(0).m_value)).yytext.Length - 1 ) {}
  }

  public class RealConst_1 : RealConst {
 public RealConst_1(Tools.Parser yyq) : base( yyq, ((REALCONST)yyq.StackAt(0).m_value).value, ((Tools.SYMBOL)(REALCONST)yyq.StackAt(0).m_value).pos, ((Tools.SYMBOL)(REALCONST)yyq.StackAt(0).m_value).pos - 0 + ((REALCONST)(yyq.StackAt(0).m_value)).yytext.Length - 1 ) {}
  }

  public class StringConst_1 : StringConst {
 public StringConst_1(Tools.Parser yyq) : base( yyq, ((STRINGCONST)yyq.StackAt(0).m_value).value, ((Tools.SYMBOL)(STRINGCONST)yyq.StackAt(0).m_value).pos, ((Tools.SYMBOL)(STRINGCONST)yyq.StackAt(0).m_value).pos - 0 + ((STRINGCONST)(yyq.StackAt(0).m_value)).yytext.Length - 1 ) {}
  }

  public class NullConst_1 : NullConst {
 public NullConst_1(Tools.Parser yyq) : base( yyq, ((Tools.SYMBOL)(NULL)yyq.StackAt(0).m_value).pos, ((Tools.SYMBOL)(NULL)yyq.StackAt(0).m_value).pos - 0 + ((NULL)(yyq.StackAt(0).m_value)).yytext.Length - 1 ) {}
  }

  public class TableConstrList_1 : TableConstrList {
 public TableConstrList_1(Tools.Parser yyq) : base( yyq, (TableConstrDef)(yyq.StackAt(2).m_value), (TableConstrList)(yyq.StackAt(0).m_value) ) {}
  }

  public class TableConstrList_2 : TableConstrList {
 public TableConstrList_2(Tools.Parser yyq) : base( yyq, (TableConstrDef)(yyq.StackAt(0).m_value), null ) {}
  }

  public class TableConstrDef_1 : TableConstrDef {
 public TableConstrDef_1(Tools.Parser yyq) : base( yyq, ((ID)yyq.StackAt(1).m_value).name, (TableConstr)(yyq.StackAt(0).m_value), ((Tools.SYMBOL)(CONSTRAINT)yyq.StackAt(2).m_value).pos, ((TableConstr)(yyq.StackAt(0).m_value)).textEnd ) {}
  }

  public class TableConstrDef_2 : TableConstrDef {
 public TableConstrDef_2(Tools.Parser yyq) : base( yyq, null, (TableConstr)(yyq.StackAt(0).m_value), ((TableConstr)(yyq.StackAt(0).m_value)).textStart, ((TableConstr)(yyq.StackAt(0).m_value)).textEnd ) {}
  }

  public class PkTabConstr_1 : PkTabConstr {
 public PkTabConstr_1(Tools.Parser yyq) : base( yyq, (IdList)(yyq.StackAt(1).m_value), ((Tools.SYMBOL)(PRIMARY)yyq.StackAt(4).m_value).pos, ((Tools.SYMBOL)(RPAREN)yyq.StackAt(0).m_value).pos - 0 + ((RPAREN)(yyq.StackAt(0).m_value)).yytext.Length - 1 ) {}
  }

  public class UqTabConstr_1 : UqTabConstr {
 public UqTabConstr_1(Tools.Parser yyq) : base( yyq, (IdList)(yyq.StackAt(1).m_value), ((Tools.SYMBOL)(UNIQUE)yyq.StackAt(3).m_value).pos, ((Tools.SYMBOL)(RPAREN)yyq.StackAt(0).m_value).pos - 0 + ((RPAREN)(yyq.StackAt(0).m_value)).yytext.Length - 1 ) {}
  }

  public class CkTabConstr_1 : CkTabConstr {
 public CkTabConstr_1(Tools.Parser yyq) : base( yyq, (CheckExp)(yyq.StackAt(1).m_value), ((Tools.SYMBOL)(CHECK)yyq.StackAt(3).m_value).pos, ((Tools.SYMBOL)(RPAREN)yyq.StackAt(0).m_value).pos - 0 + ((RPAREN)(yyq.StackAt(0).m_value)).yytext.Length - 1 ) {}
  }

  public class FkTabConstr_1 : FkTabConstr {
 public FkTabConstr_1(Tools.Parser yyq) : base( yyq, (IdList)(yyq.StackAt(6).m_value), ((ID)yyq.StackAt(3).m_value).name, (IdList)(yyq.StackAt(1).m_value), ((Tools.SYMBOL)(FOREIGN)yyq.StackAt(9).m_value).pos, ((Tools.SYMBOL)(RPAREN)yyq.StackAt(0).m_value).pos - 0 + ((RPAREN)(yyq.StackAt(0).m_value)).yytext.Length - 1 ) {}
  }

  public class CheckExpParen_1 : CheckExpParen {
 public CheckExpParen_1(Tools.Parser yyq) : base( yyq, (CheckExp)(yyq.StackAt(1).m_value) ) {}
  }

  public class AndCheckExp_1 : AndCheckExp {
 public AndCheckExp_1(Tools.Parser yyq) : base( yyq, (CheckExp)(yyq.StackAt(2).m_value), (CheckExp)(yyq.StackAt(0).m_value) ) {}
  }

  public class OrCheckExp_1 : OrCheckExp {
 public OrCheckExp_1(Tools.Parser yyq) : base( yyq, (CheckExp)(yyq.StackAt(2).m_value), (CheckExp)(yyq.StackAt(0).m_value) ) {}
  }

  public class NotCheckExp_1 : NotCheckExp {
 public NotCheckExp_1(Tools.Parser yyq) : base( yyq, (CheckExp)(yyq.StackAt(0).m_value) ) {}
  }

  public class ComparisonCheckExp_1 : ComparisonCheckExp {
 public ComparisonCheckExp_1(Tools.Parser yyq) : base( yyq, (IdConst)(yyq.StackAt(2).m_value), ((COMPARISON)(yyq.StackAt(1).m_value)).name, (IdConst)(yyq.StackAt(0).m_value) ) {}
  }

  public class NotCheckExp_2 : NotCheckExp {
 public NotCheckExp_2(Tools.Parser yyq) : base( yyq, new BetweenCheckExp( yyq, (IdConst)(yyq.StackAt(5).m_value), (IdConst)(yyq.StackAt(2).m_value), (IdConst)(yyq.StackAt(0).m_value) ) ) {}
  }

  public class BetweenCheckExp_1 : BetweenCheckExp {
 public BetweenCheckExp_1(Tools.Parser yyq) : base( yyq, (IdConst)(yyq.StackAt(4).m_value), (IdConst)(yyq.StackAt(2).m_value), (IdConst)(yyq.StackAt(0).m_value) ) {}
  }

  public class IdConst_1 : IdConst {
 public IdConst_1(Tools.Parser yyq) : base( yyq, ((ID)yyq.StackAt(0).m_value).name ) {}
  }

  public class IdConst_2 : IdConst {
 public IdConst_2(Tools.Parser yyq) : base( yyq, (Constant)(yyq.StackAt(0).m_value) ) {}
  }

  public class AlterStm_1 : AlterStm {
 public AlterStm_1(Tools.Parser yyq) : base( yyq, ((ID)yyq.StackAt(2).m_value).name, (TableConstrList)(yyq.StackAt(0).m_value) ) {}
  }

  public class SelectStmParen_1 : SelectStmParen {
 public SelectStmParen_1(Tools.Parser yyq) : base( yyq, (SelectStm)(yyq.StackAt(1).m_value), ((Tools.SYMBOL)(LPAREN)yyq.StackAt(2).m_value).pos, ((Tools.SYMBOL)(RPAREN)yyq.StackAt(0).m_value).pos - 0 + ((RPAREN)(yyq.StackAt(0).m_value)).yytext.Length - 1 ) {}
  }

  public class SelectStm2_1 : SelectStm2 {
 public SelectStm2_1(Tools.Parser yyq) : base( yyq, (SelectStm)(yyq.StackAt(2).m_value), (SelectStm)(yyq.StackAt(0).m_value), ((SelectStm)(yyq.StackAt(2).m_value)).textStart, ((SelectStm)(yyq.StackAt(0).m_value)).textEnd ) {}
  }

  public class SelectStm1_1 : SelectStm1 {
 public SelectStm1_1(Tools.Parser yyq) : base( yyq, (SingleSelectStm)(yyq.StackAt(0).m_value), ((SingleSelectStm)(yyq.StackAt(0).m_value)).textStart, ((SingleSelectStm)(yyq.StackAt(0).m_value)).textEnd ) {}
  }

  public class SingleSelectStm_1 : SingleSelectStm {
 public SingleSelectStm_1(Tools.Parser yyq) : base( yyq, (SelectClause)(yyq.StackAt(3).m_value), (FromClause)(yyq.StackAt(1).m_value), (WhereClause)(yyq.StackAt(0).m_value) != null ? ((WhereClause)(yyq.StackAt(0).m_value)).cond : null, ((Tools.SYMBOL)(SELECT)yyq.StackAt(5).m_value).pos, (WhereClause)(yyq.StackAt(0).m_value) != null ?
  ((WhereClause)(yyq.StackAt(0).m_value)).textEnd : ((FromClause)(yyq.StackAt(1).m_value)).textEnd ) {}
  }

  public class Distinct : Tools.SYMBOL {
 public Distinct(Tools.Parser yyq) : base( yyq ) {}
 public override string yyname { get { return "Distinct"; } }
 public override int yynum { get { return 231; } }
  }

  public class WhereClause_1 : WhereClause {
 public WhereClause_1(Tools.Parser yyq) : base( yyq, (Condition)(yyq.StackAt(0).m_value), ((Tools.SYMBOL)(WHERE)yyq.StackAt(1).m_value).pos, ((Condition)(yyq.StackAt(0).m_value)).textEnd ) {}
  }

  public class SelectAll_1 : SelectAll {
 public SelectAll_1(Tools.Parser yyq) : base( yyq ) {}
  }

  public class SelectSome_1 : SelectSome {
 public SelectSome_1(Tools.Parser yyq) : base( yyq, (SelectionList)(yyq.StackAt(0).m_value) ) {}
  }

  public class SelectionList_1 : SelectionList {
 public SelectionList_1(Tools.Parser yyq) : base( yyq, (Selection)(yyq.StackAt(2).m_value), (SelectionList)(yyq.StackAt(0).m_value) ) {}
  }

  public class SelectionList_2 : SelectionList {
 public SelectionList_2(Tools.Parser yyq) : base( yyq, (Selection)(yyq.StackAt(0).m_value), null ) {}
  }

  public class ColumnSelection_1 : ColumnSelection {
 public ColumnSelection_1(Tools.Parser yyq) : base( yyq, ((ID)yyq.StackAt(2).m_value).name, @"*" ) {}
  }

  public class NamedSelection_1 : NamedSelection {
 public NamedSelection_1(Tools.Parser yyq) : base( yyq, ((AliasIdConst)(yyq.StackAt(2).m_value)).sel, ((ID)yyq.StackAt(0).m_value).name ) {}
  }

  public class SelectionParen_1 : SelectionParen {
 public SelectionParen_1(Tools.Parser yyq) : base( yyq, ((AliasIdConst)(yyq.StackAt(0).m_value)).sel ) {}
  }

  public class AliasIdConst_1 : AliasIdConst {
 public AliasIdConst_1(Tools.Parser yyq) : base( yyq, (Selection)(new ColumnSelection( yyq, null, ((ID)yyq.StackAt(0).m_value).name )), ((Tools.SYMBOL)(ID)yyq.StackAt(0).m_value).pos, ((Tools.SYMBOL)(ID)yyq.StackAt(0).m_value).pos - 0 + ((ID)yyq.StackAt(0).m_value).yytext.Length - 1 ) {}
  }

  public class AliasIdConst_2 : AliasIdConst {
 public AliasIdConst_2(Tools.Parser yyq) : base( yyq, (Selection)(new ColumnSelection( yyq, ((ID)yyq.StackAt(2).m_value).name, ((ID)yyq.StackAt(0).m_value).name )), ((Tools.SYMBOL)(ID)yyq.StackAt(2).m_value).pos, ((Tools.SYMBOL)(ID)yyq.StackAt(0).m_value).pos - 0 + ((ID)yyq.StackAt(0).m_value).yytext.Length - 1 ) {}
  }

  public class AliasIdConst_3 : AliasIdConst {
 public AliasIdConst_3(Tools.Parser yyq) : base( yyq, (Selection)(new ConstantSelection( yyq, (Constant)(yyq.StackAt(0).m_value) )), ((Constant)(yyq.StackAt(0).m_value)).textStart, ((Constant)(yyq.StackAt(0).m_value)).textEnd ) {}
  }

  public class FromClause_1 : FromClause {
 public FromClause_1(Tools.Parser yyq) : base( yyq, (TableSel)(yyq.StackAt(2).m_value), (FromClause)(yyq.StackAt(0).m_value), ((TableSel)(yyq.StackAt(2).m_value)).textStart, ((FromClause)(yyq.StackAt(0).m_value)).textEnd ) {}
  }

  public class FromClause_2 : FromClause {
 public FromClause_2(Tools.Parser yyq) : base( yyq, (TableSel)(yyq.StackAt(0).m_value), null, ((TableSel)(yyq.StackAt(0).m_value)).textStart, ((TableSel)(yyq.StackAt(0).m_value)).textEnd ) {}
  }

  public class TableSelParen_1 : TableSelParen {
 public TableSelParen_1(Tools.Parser yyq) : base( yyq, (SingleTableSel)(yyq.StackAt(0).m_value), ((SingleTableSel)(yyq.StackAt(0).m_value)).textStart, ((SingleTableSel)(yyq.StackAt(0).m_value)).textEnd ) {}
  }

  public class TableSelParen_2 : TableSelParen {
 public TableSelParen_2(Tools.Parser yyq) : base( yyq, (DerivedTableSel)(yyq.StackAt(0).m_value), ((DerivedTableSel)(yyq.StackAt(0).m_value)).textStart, ((DerivedTableSel)(yyq.StackAt(0).m_value)).textEnd ) {}
  }

  public class TableSelParen_3 : TableSelParen {
 public TableSelParen_3(Tools.Parser yyq) : base( yyq, (JoinedTableSel)(yyq.StackAt(0).m_value), ((JoinedTableSel)(yyq.StackAt(0).m_value)).textStart, ((JoinedTableSel)(yyq.StackAt(0).m_value)).textEnd ) {}
  }

  public class SingleTableSel_1 : SingleTableSel {
 public SingleTableSel_1(Tools.Parser yyq) : base( yyq, ((ID)yyq.StackAt(2).m_value).name, ((ID)yyq.StackAt(0).m_value).name, ((Tools.SYMBOL)(ID)yyq.StackAt(2).m_value).pos, ((Tools.SYMBOL)(ID)yyq.StackAt(0).m_value).pos - 0 + ((ID)yyq.StackAt(0).m_value).yytext.Length - 1 ) {}
  }

  public class SingleTableSel_2 : SingleTableSel {
 public SingleTableSel_2(Tools.Parser yyq) : base( yyq, ((ID)yyq.StackAt(0).m_value).name, null, ((Tools.SYMBOL)(ID)yyq.StackAt(0).m_value).pos, ((Tools.SYMBOL)(ID)yyq.StackAt(0).m_value).pos - 0 + ((ID)yyq.StackAt(0).m_value).yytext.Length - 1 ) {}
  }

  public class DerivedTableSel_1 : DerivedTableSel {
 public DerivedTableSel_1(Tools.Parser yyq) : base( yyq, (SelectStm)(yyq.StackAt(4).m_value), ((ID)yyq.StackAt(1).m_value).name, (ColumnAliases)(yyq.StackAt(0).m_value) != null ? ((ColumnAliases)(yyq.StackAt(0).m_value)).aliasList : null, ((Tools.SYMBOL)(LPAREN)yyq.StackAt(5).m_value).pos, (ColumnAliases)(yyq.StackAt(0).m_value) != null ?
  ((ColumnAliases)(yyq.StackAt(0).m_value)).textEnd : ((Tools.SYMBOL)(ID)yyq.StackAt(1).m_value).pos - 0 + ((ID)yyq.StackAt(1).m_value).yytext.Length - 1 ) {}
  }

  public class As : Tools.SYMBOL {
 public As(Tools.Parser yyq) : base( yyq ) {}
 public override string yyname { get { return "As"; } }
 public override int yynum { get { return 249; } }
  }

  public class JoinedTableSel_1 : JoinedTableSel {
 public JoinedTableSel_1(Tools.Parser yyq) : base( yyq, (TableSel)(yyq.StackAt(4).m_value), (JoinType)(yyq.StackAt(3).m_value), (TableSel)(yyq.StackAt(2).m_value), (Condition)(yyq.StackAt(0).m_value), ((TableSel)(yyq.StackAt(4).m_value)).textStart, ((Condition)(yyq.StackAt(0).m_value)).textEnd ) {}
  }

  public class JoinTypeParen_1 : JoinTypeParen {
 public JoinTypeParen_1(Tools.Parser yyq) : base( yyq, (InnerJoin)(yyq.StackAt(0).m_value) ) {}
  }

  public class JoinTypeParen_2 : JoinTypeParen {
 public JoinTypeParen_2(Tools.Parser yyq) : base( yyq, (OuterJoin)(yyq.StackAt(0).m_value) ) {}
  }

  public class InnerJoin_1 : InnerJoin {
 public InnerJoin_1(Tools.Parser yyq) : base( yyq ) {}
  }

  public class InnerJoin_2 : InnerJoin {
 public InnerJoin_2(Tools.Parser yyq) : base( yyq ) {}
  }

  public class OuterJoinParen_1 : OuterJoinParen {
 public OuterJoinParen_1(Tools.Parser yyq) : base( yyq, (OuterJoinType)(yyq.StackAt(2).m_value) ) {}
  }

  public class OuterJoinParen_2 : OuterJoinParen {
 public OuterJoinParen_2(Tools.Parser yyq) : base( yyq, (OuterJoinType)(yyq.StackAt(1).m_value) ) {}
  }

  public class LeftOuterJoin_1 : LeftOuterJoin {
 public LeftOuterJoin_1(Tools.Parser yyq) : base( yyq ) {}
  }

  public class RightOuterJoin_1 : RightOuterJoin {
 public RightOuterJoin_1(Tools.Parser yyq) : base( yyq ) {}
  }

  public class FullOuterJoin_1 : FullOuterJoin {
 public FullOuterJoin_1(Tools.Parser yyq) : base( yyq ) {}
  }

  public class ConditionParen_1 : ConditionParen {
 public ConditionParen_1(Tools.Parser yyq) : base( yyq, (Condition)(yyq.StackAt(1).m_value), ((Tools.SYMBOL)(LPAREN)yyq.StackAt(2).m_value).pos, ((Tools.SYMBOL)(RPAREN)yyq.StackAt(0).m_value).pos - 0 + ((RPAREN)(yyq.StackAt(0).m_value)).yytext.Length - 1 ) {}
  }

  public class NotCondition_1 : NotCondition {
 public NotCondition_1(Tools.Parser yyq) : base( yyq, (Condition)(yyq.StackAt(0).m_value), ((Tools.SYMBOL)(NOT)yyq.StackAt(1).m_value).pos, ((Condition)(yyq.StackAt(0).m_value)).textEnd ) {}
  }

  public class AndCondition_1 : AndCondition {
 public AndCondition_1(Tools.Parser yyq) : base( yyq, (Condition)(yyq.StackAt(2).m_value), (Condition)(yyq.StackAt(0).m_value), ((Condition)(yyq.StackAt(2).m_value)).textStart, ((Condition)(yyq.StackAt(0).m_value)).textEnd ) {}
  }

  public class OrCondition_1 : OrCondition {
 public OrCondition_1(Tools.Parser yyq) : base( yyq, (Condition)(yyq.StackAt(2).m_value), (Condition)(yyq.StackAt(0).m_value), ((Condition)(yyq.StackAt(2).m_value)).textStart, ((Condition)(yyq.StackAt(0).m_value)).textEnd ) {}
  }

  public class ComparisonCondition_1 : ComparisonCondition {
 public ComparisonCondition_1(Tools.Parser yyq) : base( yyq, (AliasIdConst)(yyq.StackAt(2).m_value), ((COMPARISON)(yyq.StackAt(1).m_value)).name, (AliasIdConst)(yyq.StackAt(0).m_value), ((AliasIdConst)(yyq.StackAt(2).m_value)).textStart, ((AliasIdConst)(yyq.StackAt(0).m_value)).textEnd ) {}
  }

  public class NotCondition_2 : NotCondition {
 public NotCondition_2(Tools.Parser yyq) : base( yyq, new BetweenCondition( yyq, (AliasIdConst)(yyq.StackAt(5).m_value), (AliasIdConst)(yyq.StackAt(2).m_value), (AliasIdConst)(yyq.StackAt(0).m_value), ((AliasIdConst)(yyq.StackAt(5).m_value)).textStart, ((AliasIdConst)(yyq.StackAt(0).m_value)).textEnd ), ((AliasIdConst)(yyq.StackAt(5).m_value)).textStart, ((AliasIdConst)(yyq.StackAt(0).m_value)).textEnd ) {}
  }

  public class BetweenCondition_1 : BetweenCondition {
 public BetweenCondition_1(Tools.Parser yyq) : base( yyq, (AliasIdConst)(yyq.StackAt(4).m_value), (AliasIdConst)(yyq.StackAt(2).m_value), (AliasIdConst)(yyq.StackAt(0).m_value), ((AliasIdConst)(yyq.StackAt(4).m_value)).textStart, ((AliasIdConst)(yyq.StackAt(0).m_value)).textEnd ) {}
  }

  public class ExistsCondition_1 : ExistsCondition {
 public ExistsCondition_1(Tools.Parser yyq) : base( yyq, (SelectStm)(yyq.StackAt(1).m_value), ((Tools.SYMBOL)(EXISTS)yyq.StackAt(3).m_value).pos, ((Tools.SYMBOL)(RPAREN)yyq.StackAt(0).m_value).pos - 0 + ((RPAREN)(yyq.StackAt(0).m_value)).yytext.Length - 1 ) {}
  }

  public class InCondition_1 : InCondition {
 public InCondition_1(Tools.Parser yyq) : base( yyq, (AliasIdConst)(yyq.StackAt(4).m_value), (SelectStm)(yyq.StackAt(1).m_value), ((AliasIdConst)(yyq.StackAt(4).m_value)).textStart, ((Tools.SYMBOL)(RPAREN)yyq.StackAt(0).m_value).pos - 0 + ((RPAREN)(yyq.StackAt(0).m_value)).yytext.Length - 1 ) {}
  }

  public class NotCondition_3 : NotCondition {
 public NotCondition_3(Tools.Parser yyq) : base( yyq, new IsNullCondition( yyq, (AliasIdConst)(yyq.StackAt(3).m_value), ((AliasIdConst)(yyq.StackAt(3).m_value)).textStart, ((Tools.SYMBOL)(NULL)yyq.StackAt(0).m_value).pos - 0 + ((NULL)(yyq.StackAt(0).m_value)).yytext.Length - 1 ), ((AliasIdConst)(yyq.StackAt(3).m_value)).textStart, ((Tools.SYMBOL)(NULL)yyq.StackAt(0).m_value).pos - 0 + ((NULL)(yyq.StackAt(0).m_value)).yytext.Length - 1 ) {}
  }

  public class IsNullCondition_1 : IsNullCondition {
 public IsNullCondition_1(Tools.Parser yyq) : base( yyq, (AliasIdConst)(yyq.StackAt(2).m_value), ((AliasIdConst)(yyq.StackAt(2).m_value)).textStart, ((Tools.SYMBOL)(NULL)yyq.StackAt(0).m_value).pos - 0 + ((NULL)(yyq.StackAt(0).m_value)).yytext.Length - 1 ) {}
  }
}
