/*
 * Builds parse-tree node objects for the yysyntax part of a YyParser. Each static factory takes
 * the Parser in use, hands it to one node constructor and returns the new node as Object, so a
 * caller must cast the result back to the node type. A factory named X_n builds the class X_n, a
 * subclass of X. Several of these subclasses are declared at the end of this file, and each adds
 * nothing but a constructor that forwards the parser to its base. The factories keep no state, so
 * they can run in any order, and each call yields a fresh object.
 */
using System;
using Tools;

namespace BRIBERIO.SqlParser
{
   public partial class yysyntax : YyParser
     {
     /// <summary>
     /// Builds a node of the lowercase class error. Like every factory here, it makes a new object
     /// per call and reuses nothing from earlier calls.
     /// </summary>
     public static Object error_factory(Parser yyp)
       {return new error(yyp);}

     /// <summary>
     /// AliasIdConst and its variants _1 to _3 each get their own factory. The factory chosen fixes
     /// the runtime type of the node, which is the only thing telling the variants apart when their
     /// constructors add nothing.
     /// </summary>
     public static Object AliasIdConst_factory(Parser yyp)
       {return new AliasIdConst(yyp);}

     public static Object AliasIdConst_1_factory(Parser yyp)
       {return new AliasIdConst_1(yyp);}

     public static Object AliasIdConst_2_factory(Parser yyp)
       {return new AliasIdConst_2(yyp);}

     public static Object AliasIdConst_3_factory(Parser yyp)
       {return new AliasIdConst_3(yyp);}

     /// <summary>
     /// As_1, As_2 and As_3 are nested at the end of this file. Their constructors only pass the
     /// parser on, so a node built by these factories differs from a plain As only in its type.
     /// </summary>
     public static Object As_factory(Parser yyp)
       {return new As(yyp);}

     public static Object As_1_factory(Parser yyp)
       {return new As_1(yyp);}

     public static Object As_2_factory(Parser yyp)
       {return new As_2(yyp);}

     public static Object As_3_factory(Parser yyp)
       {return new As_3(yyp);}

     /// <summary>
     /// AssertionDef has two numbered variants, each built by a factory of the same shape: take the
     /// parser, construct, return as Object.
     /// </summary>
     public static Object AssertionDef_factory(Parser yyp)
       {return new AssertionDef(yyp);}

     public static Object AssertionDef_1_factory(Parser yyp)
       {return new AssertionDef_1(yyp);}

     public static Object AssertionDef_2_factory(Parser yyp)
       {return new AssertionDef_2(yyp);}

     public static Object AlterStm_factory(Parser yyp)
       {return new AlterStm(yyp);}

     public static Object AlterStm_1_factory(Parser yyp)
       {return new AlterStm_1(yyp);}

     public static Object AndCheckExp_factory(Parser yyp)
       {return new AndCheckExp(yyp);}

     public static Object AndCheckExp_1_factory(Parser yyp)
       {return new AndCheckExp_1(yyp);}

     public static Object AndCondition_factory(Parser yyp)
       {return new AndCondition(yyp);}

     public static Object AndCondition_1_factory(Parser yyp)
       {return new AndCondition_1(yyp);}

     public static Object BetweenCheckExp_factory(Parser yyp)
       {return new BetweenCheckExp(yyp);}

     public static Object BetweenCheckExp_1_factory(Parser yyp)
       {return new BetweenCheckExp_1(yyp);}

     public static Object BetweenCondition_factory(Parser yyp)
       {return new BetweenCondition(yyp);}

     public static Object BetweenCondition_1_factory(Parser yyp)
       {return new BetweenCondition_1(yyp);}

     /// <summary>
     /// CheckExp gets a single factory, with no numbered variant beside it, unlike CheckExpParen
     /// just below.
     /// </summary>
     public static Object CheckExp_factory(Parser yyp)
       {return new CheckExp(yyp);}

     public static Object CheckExpParen_factory(Parser yyp)
       {return new CheckExpParen(yyp);}

     public static Object CheckExpParen_1_factory(Parser yyp)
       {return new CheckExpParen_1(yyp);}

     public static Object CkColConstr_factory(Parser yyp)
       {return new CkColConstr(yyp);}

     public static Object CkColConstr_1_factory(Parser yyp)
       {return new CkColConstr_1(yyp);}

     public static Object CkTabConstr_factory(Parser yyp)
       {return new CkTabConstr(yyp);}

     public static Object CkTabConstr_1_factory(Parser yyp)
       {return new CkTabConstr_1(yyp);}

     /// <summary>
     /// ColumnConstr_1 is declared at the end of this file. Inside yysyntax its simple name
     /// resolves to that nested class.
     /// </summary>
     public static Object ColumnConstr_factory(Parser yyp)
       {return new ColumnConstr(yyp);}

     public static Object ColumnConstr_1_factory(Parser yyp)
       {return new ColumnConstr_1(yyp);}

     public static Object ColumnConstrDef_factory(Parser yyp)
       {return new ColumnConstrDef(yyp);}

     public static Object ColumnConstrDef_1_factory(Parser yyp)
       {return new ColumnConstrDef_1(yyp);}

     public static Object ColumnConstrDef_2_factory(Parser yyp)
       {return new ColumnConstrDef_2(yyp);}

     public static Object ColumnConstrList_factory(Parser yyp)
       {return new ColumnConstrList(yyp);}

     public static Object ColumnConstrList_1_factory(Parser yyp)
       {return new ColumnConstrList_1(yyp);}

     public static Object ColumnConstrList_2_factory(Parser yyp)
       {return new ColumnConstrList_2(yyp);}

     /// <summary>
     /// IdConst_factory sits apart from IdConst_1_factory and IdConst_2_factory. The declaration
     /// order of these static methods has no effect on how a name is looked up or called.
     /// </summary>
     public static Object IdConst_factory(Parser yyp)
       {return new IdConst(yyp);}

     /// <summary>
     /// ColumnAliases_2 and ColumnAliases_3 are nested at the end of this file, and each only
     /// forwards the parser to the ColumnAliases constructor.
     /// </summary>
     public static Object ColumnAliases_factory(Parser yyp) 
       {return new ColumnAliases(yyp);}

     public static Object ColumnAliases_1_factory(Parser yyp)
       {return new ColumnAliases_1(yyp);}

     public static Object ColumnAliases_2_factory(Parser yyp)
       {return new ColumnAliases_2(yyp);}

     public static Object ColumnAliases_3_factory(Parser yyp)
       {return new ColumnAliases_3(yyp);}

     public static Object ColumnDef_factory(Parser yyp)
       {return new ColumnDef(yyp);}

     public static Object ColumnDef_1_factory(Parser yyp)
       {return new ColumnDef_1(yyp);}

     public static Object ColumnDef_2_factory(Parser yyp)
       {return new ColumnDef_2(yyp);}

     public static Object ColumnSelection_factory(Parser yyp)
       {return new ColumnSelection(yyp);}

     public static Object ColumnSelection_1_factory(Parser yyp)
       {return new ColumnSelection_1(yyp);}

     public static Object ComparisonCheckExp_factory(Parser yyp)
       {return new ComparisonCheckExp(yyp);}

     public static Object ComparisonCheckExp_1_factory(Parser yyp)
       {return new ComparisonCheckExp_1(yyp);}

     public static Object ComparisonCondition_factory(Parser yyp)
       {return new ComparisonCondition(yyp);}

     public static Object ComparisonCondition_1_factory(Parser yyp)
       {return new ComparisonCondition_1(yyp);}

     /// <summary>
     /// Condition has one factory here. Its numbered forms appear under other class names, such as
     /// ConditionParen_1 and the various *Condition_1 factories.
     /// </summary>
     public static Object Condition_factory(Parser yyp)
       {return new Condition(yyp);}       

     public static Object ConditionParen_factory(Parser yyp)
       {return new ConditionParen(yyp);}

     public static Object ConditionParen_1_factory(Parser yyp)
       {return new ConditionParen_1(yyp);}

     public static Object Constant_factory(Parser yyp)
       {return new Constant(yyp);}

     public static Object CreateAssertionStm_factory(Parser yyp)
       {return new CreateAssertionStm(yyp);}

     public static Object CreateAssertionStm_1_factory(Parser yyp)
       {return new CreateAssertionStm_1(yyp);}

     /// <summary>
     /// Returning Object, not CreateStm, keeps every factory's signature identical, Object(Parser),
     /// whatever node type it builds.
     /// </summary>
     public static Object CreateStm_factory(Parser yyp) 
       {return new CreateStm(yyp);}

     public static Object CreateTableStm_factory(Parser yyp)
       {return new CreateTableStm(yyp);}

     public static Object CreateTableStm_1_factory(Parser yyp)
       {return new CreateTableStm_1(yyp);}

     public static Object CreateViewStm_factory(Parser yyp)
       {return new CreateViewStm(yyp);}

     public static Object CreateViewStm_1_factory(Parser yyp)
       {return new CreateViewStm_1(yyp);}

     /// <summary>
     /// Neither the LogicObjects nor the DatabaseObjects namespace is imported in this file, so the
     /// name DataType here cannot refer to the DataType types declared there.
     /// </summary>
     public static Object DataType_factory(Parser yyp) 
       {return new DataType(yyp);}

     /// <summary>
     /// Distinct_1 and Distinct_2 are nested at the end of this file as subclasses of Distinct that
     /// add no members.
     /// </summary>
     public static Object Distinct_factory(Parser yyp)
       {return new Distinct(yyp);}

     public static Object Distinct_1_factory(Parser yyp)
       {return new Distinct_1(yyp);}

     public static Object Distinct_2_factory(Parser yyp)
       {return new Distinct_2(yyp);}

     public static Object DerivedTableSel_factory(Parser yyp)
       {return new DerivedTableSel(yyp);}

     public static Object DerivedTableSel_1_factory(Parser yyp)
       {return new DerivedTableSel_1(yyp);}

     public static Object ExistsCondition_factory(Parser yyp)
       {return new ExistsCondition(yyp);}

     public static Object ExistsCondition_1_factory(Parser yyp)
       {return new ExistsCondition_1(yyp);}

     public static Object FkColConstr_factory(Parser yyp)
       {return new FkColConstr(yyp);}

     public static Object FkColConstr_1_factory(Parser yyp)
       {return new FkColConstr_1(yyp);}

     public static Object FkColConstr_2_factory(Parser yyp)
       {return new FkColConstr_2(yyp);}

     public static Object FkTabConstr_factory(Parser yyp)
       {return new FkTabConstr(yyp);}

     public static Object FkTabConstr_1_factory(Parser yyp)
       {return new FkTabConstr_1(yyp);}

     public static Object FromClause_factory(Parser yyp)
       {return new FromClause(yyp);}

     public static Object FromClause_1_factory(Parser yyp)
       {return new FromClause_1(yyp);}

     public static Object FromClause_2_factory(Parser yyp)
       {return new FromClause_2(yyp);}

     public static Object FullOuterJoin_factory(Parser yyp)
       {return new FullOuterJoin(yyp);}

     public static Object FullOuterJoin_1_factory(Parser yyp)
       {return new FullOuterJoin_1(yyp);}

     public static Object IdConst_1_factory(Parser yyp) 
       {return new IdConst_1(yyp);}

     public static Object IdConst_2_factory(Parser yyp) 
       {return new IdConst_2(yyp);}

     public static Object IdList_factory(Parser yyp)
       {return new IdList(yyp);}

     public static Object IdList_1_factory(Parser yyp)
       {return new IdList_1(yyp);}

     public static Object IdList_2_factory(Parser yyp)
       {return new IdList_2(yyp);}

     public static Object InCondition_factory(Parser yyp)
       {return new InCondition(yyp);}

     public static Object InCondition_1_factory(Parser yyp)
       {return new InCondition_1(yyp);}

     public static Object InnerJoin_factory(Parser yyp) 
       {return new InnerJoin(yyp);}

     public static Object InnerJoin_1_factory(Parser yyp)
       {return new InnerJoin_1(yyp);}

     public static Object InnerJoin_2_factory(Parser yyp)
       {return new InnerJoin_2(yyp);}

     public static Object IntConst_factory(Parser yyp)
       {return new IntConst(yyp);}

     public static Object IntConst_1_factory(Parser yyp)
       {return new IntConst_1(yyp);}

     public static Object IntDataType_factory(Parser yyp) 
       {return new IntDataType(yyp);}

     public static Object IntDataType_1_factory(Parser yyp) 
       {return new IntDataType_1(yyp);}

     public static Object IsNullCondition_factory(Parser yyp)
       {return new IsNullCondition(yyp);}

     public static Object IsNullCondition_1_factory(Parser yyp)
       {return new IsNullCondition_1(yyp);}

     public static Object JoinedTableSel_factory(Parser yyp)
       {return new JoinedTableSel(yyp);}

     public static Object JoinedTableSel_1_factory(Parser yyp)
       {return new JoinedTableSel_1(yyp);}

     /// <summary>
     /// JoinType has no numbered variant. The numbered forms belong to JoinTypeParen.
     /// </summary>
     public static Object JoinType_factory(Parser yyp)
       {return new JoinType(yyp);}

     public static Object JoinTypeParen_factory(Parser yyp)
       {return new JoinTypeParen(yyp);}

     public static Object JoinTypeParen_1_factory(Parser yyp)
       {return new JoinTypeParen_1(yyp);}

     public static Object JoinTypeParen_2_factory(Parser yyp)
       {return new JoinTypeParen_2(yyp);}

     public static Object LeftOuterJoin_factory(Parser yyp)
       {return new LeftOuterJoin(yyp);}

     public static Object LeftOuterJoin_1_factory(Parser yyp)
       {return new LeftOuterJoin_1(yyp);}

     /// <summary>
     /// Main has four numbered variants, _1 to _4. Each has its own factory and its own node class.
     /// </summary>
     public static Object Main_factory(Parser yyp)
       {return new Main(yyp);}

     public static Object Main_1_factory(Parser yyp)
       {return new Main_1(yyp);}

     public static Object Main_2_factory(Parser yyp)
       {return new Main_2(yyp);}

     public static Object Main_3_factory(Parser yyp)
       {return new Main_3(yyp);}

     public static Object Main_4_factory(Parser yyp)
       {return new Main_4(yyp);}

     public static Object MappingAssert_factory(Parser yyp)
       {return new MappingAssert(yyp);}

     public static Object MappingAssert_1_factory(Parser yyp)
       {return new MappingAssert_1(yyp);}

     public static Object MappingAssert_2_factory(Parser yyp)
       {return new MappingAssert_2(yyp);}

     public static Object MappingAssert_3_factory(Parser yyp)
       {return new MappingAssert_3(yyp);}

     public static Object MappingDef_factory(Parser yyp)
       {return new MappingDef(yyp);}

     public static Object MappingDef_1_factory(Parser yyp)
       {return new MappingDef_1(yyp);}

     public static Object MappingDef_2_factory(Parser yyp)
       {return new MappingDef_2(yyp);}

     public static Object NamedSelection_factory(Parser yyp)
       {return new NamedSelection(yyp);}

     public static Object NamedSelection_1_factory(Parser yyp)
       {return new NamedSelection_1(yyp);}

     public static Object NnColConstr_factory(Parser yyp)
       {return new NnColConstr(yyp);}

     public static Object NnColConstr_1_factory(Parser yyp)
       {return new NnColConstr_1(yyp);}

     public static Object NotCheckExp_factory(Parser yyp)
       {return new NotCheckExp(yyp);}

     public static Object NotCheckExp_1_factory(Parser yyp)
       {return new NotCheckExp_1(yyp);}

     public static Object NotCheckExp_2_factory(Parser yyp)
       {return new NotCheckExp_2(yyp);}

     public static Object NotCondition_factory(Parser yyp)
       {return new NotCondition(yyp);}

     public static Object NotCondition_1_factory(Parser yyp)
       {return new NotCondition_1(yyp);}

     public static Object NotCondition_2_factory(Parser yyp)
       {return new NotCondition_2(yyp);}

     public static Object NotCondition_3_factory(Parser yyp)
       {return new NotCondition_3(yyp);}

     public static Object NullConst_factory(Parser yyp) 
       {return new NullConst(yyp);}

     public static Object NullConst_1_factory(Parser yyp) 
       {return new NullConst_1(yyp);}

     /// <summary>
     /// OuterJoin, OuterJoinParen and OuterJoinType are three separate class names. Only
     /// OuterJoinParen has numbered variants here.
     /// </summary>
     public static Object OuterJoin_factory(Parser yyp)
       {return new OuterJoin(yyp);}

     public static Object OuterJoinParen_factory(Parser yyp)
       {return new OuterJoinParen(yyp);}

     public static Object OuterJoinParen_1_factory(Parser yyp)
       {return new OuterJoinParen_1(yyp);}

     public static Object OuterJoinParen_2_factory(Parser yyp)
       {return new OuterJoinParen_2(yyp);}

     public static Object OuterJoinType_factory(Parser yyp)
       {return new OuterJoinType(yyp);}

     public static Object PkColConstr_factory(Parser yyp)
       {return new PkColConstr(yyp);}

     public static Object PkColConstr_1_factory(Parser yyp)
       {return new PkColConstr_1(yyp);}

     public static Object PkTabConstr_factory(Parser yyp)
       {return new PkTabConstr(yyp);}

     public static Object PkTabConstr_1_factory(Parser yyp)
       {return new PkTabConstr_1(yyp);}

     public static Object RealConst_factory(Parser yyp)
       {return new RealConst(yyp);}

     public static Object RealConst_1_factory(Parser yyp)
       {return new RealConst_1(yyp);}

     public static Object RealDataType_factory(Parser yyp)
       {return new RealDataType(yyp);}

     public static Object RealDataType_1_factory(Parser yyp)
       {return new RealDataType_1(yyp);}

     public static Object RightOuterJoin_factory(Parser yyp)
       {return new RightOuterJoin(yyp);}

     public static Object RightOuterJoin_1_factory(Parser yyp)
       {return new RightOuterJoin_1(yyp);}

     /// <summary>
     /// SchemaDef has six numbered variants. Of these, only SchemaDef_6 is declared in this file.
     /// </summary>
     public static Object SchemaDef_factory(Parser yyp) 
       {return new SchemaDef(yyp);}

     public static Object SchemaDef_1_factory(Parser yyp)
       {return new SchemaDef_1(yyp);}

     public static Object SchemaDef_2_factory(Parser yyp)
       {return new SchemaDef_2(yyp);}

     public static Object SchemaDef_3_factory(Parser yyp)
       {return new SchemaDef_3(yyp);}

     public static Object SchemaDef_4_factory(Parser yyp)
       {return new SchemaDef_4(yyp);}

     public static Object SchemaDef_5_factory(Parser yyp)
       {return new SchemaDef_5(yyp);}

     public static Object SchemaDef_6_factory(Parser yyp)
       {return new SchemaDef_6(yyp);}

     public static Object Selection_factory(Parser yyp)
       {return new Selection(yyp);}

     public static Object SelectionParen_factory(Parser yyp)
       {return new SelectionParen(yyp);}

     public static Object SelectionParen_1_factory(Parser yyp)
       {return new SelectionParen_1(yyp);}

     public static Object SelectAll_factory(Parser yyp)
       {return new SelectAll(yyp);}

     public static Object SelectAll_1_factory(Parser yyp)
       {return new SelectAll_1(yyp);}

     public static Object SelectClause_factory(Parser yyp)
       {return new SelectClause(yyp);}

     /// <summary>
     /// WhereClause_1_factory sits among the select factories, away from WhereClause_factory. Its
     /// position has no effect on lookup.
     /// </summary>
     public static Object WhereClause_1_factory(Parser yyp) 
       {return new WhereClause_1(yyp);}

     public static Object SelectSome_1_factory(Parser yyp)
       {return new SelectSome_1(yyp);}

     public static Object SelectStm_factory(Parser yyp)
       {return new SelectStm(yyp);}

     /// <summary>
     /// SelectStm1 and SelectStm2 are distinct class names, not numbered variants of SelectStm.
     /// Their variants are SelectStm1_1 and SelectStm2_1.
     /// </summary>
     public static Object SelectStm1_factory(Parser yyp) 
       {return new SelectStm1(yyp);}

     public static Object SelectStm1_1_factory(Parser yyp) 
       {return new SelectStm1_1(yyp);}

     public static Object SelectStm2_factory(Parser yyp) 
       {return new SelectStm2(yyp);}

     public static Object SelectStm2_1_factory(Parser yyp) 
       {return new SelectStm2_1(yyp);}

     public static Object SelectStmParen_factory(Parser yyp)
       {return new SelectStmParen(yyp);}

     public static Object SelectStmParen_1_factory(Parser yyp)
       {return new SelectStmParen_1(yyp);}

     public static Object SelectionList_factory(Parser yyp) 
       {return new SelectionList(yyp);}

     public static Object SelectionList_1_factory(Parser yyp)
       {return new SelectionList_1(yyp);}

     public static Object SelectionList_2_factory(Parser yyp) 
       {return new SelectionList_2(yyp);}

     public static Object SelectSome_factory(Parser yyp)
       {return new SelectSome(yyp);}

     public static Object SingleSelectStm_1_factory(Parser yyp)
       {return new SingleSelectStm_1(yyp);}

     public static Object SingleSelectStm_factory(Parser yyp)
       {return new SingleSelectStm(yyp);}

     public static Object SingleTableSel_1_factory(Parser yyp)
       {return new SingleTableSel_1(yyp);}

     public static Object SingleTableSel_factory(Parser yyp)
       {return new SingleTableSel(yyp);}

     public static Object SingleTableSel_2_factory(Parser yyp)
       {return new SingleTableSel_2(yyp);}

     /// <summary>
     /// StmEnd has four numbered variants, all nested at the end of this file.
     /// </summary>
     public static Object StmEnd_factory(Parser yyp)
       {return new StmEnd(yyp);}

     /// <summary>
     /// The yysyntax. prefix names the nested StmEnd_1 declared below. Inside this class the simple
     /// name resolves to that same type, so both spellings build the same kind of object.
     /// </summary>
     public static Object StmEnd_1_factory(Parser yyp)
       {return new yysyntax.StmEnd_1(yyp);}

     public static Object StmEnd_2_factory(Parser yyp)
       {return new yysyntax.StmEnd_2(yyp);}

     public static Object StmEnd_3_factory(Parser yyp)
       {return new yysyntax.StmEnd_3(yyp);}

     public static Object StmEnd_4_factory(Parser yyp)
       {return new yysyntax.StmEnd_4(yyp);}

     public static Object StringConst_factory(Parser yyp)
       {return new StringConst(yyp);}

     public static Object StringConst_1_factory(Parser yyp)
       {return new StringConst_1(yyp);}

     public static Object StringDataType_factory(Parser yyp) 
       {return new StringDataType(yyp);}

     public static Object StringDataType_1_factory(Parser yyp) 
       {return new StringDataType_1(yyp);}

     public static Object TableConstr_factory(Parser yyp)
       {return new TableConstr(yyp);}

     public static Object TableConstrDef_factory(Parser yyp)
       {return new TableConstrDef(yyp);}

     public static Object TableConstrDef_1_factory(Parser yyp)
       {return new TableConstrDef_1(yyp);}

     public static Object TableConstrDef_2_factory(Parser yyp)
       {return new TableConstrDef_2(yyp);}

     public static Object TableConstrList_factory(Parser yyp)
       {return new TableConstrList(yyp);}

     public static Object TableConstrList_1_factory(Parser yyp) 
       {return new TableConstrList_1(yyp);}

     public static Object TableConstrList_2_factory(Parser yyp) 
       {return new TableConstrList_2(yyp);}

     public static Object TableDef_factory(Parser yyp)
       {return new TableDef(yyp);}

     /// <summary>
     /// TableDef1 and TableDef2 are separate class names alongside TableDef. Their numbered
     /// variants, TableDef1_1, TableDef1_2 and TableDef2_1, carry a second suffix.
     /// </summary>
     public static Object TableDef1_factory(Parser yyp)
       {return new TableDef1(yyp);}

     public static Object TableDef1_1_factory(Parser yyp) 
       {return new TableDef1_1(yyp);}

     public static Object TableDef1_2_factory(Parser yyp) 
       {return new TableDef1_2(yyp);}

     public static Object TableDef2_factory(Parser yyp)
       {return new TableDef2(yyp);}

     public static Object TableDef2_1_factory(Parser yyp) 
       {return new TableDef2_1(yyp);}

     public static Object TableSel_factory(Parser yyp) 
       {return new TableSel(yyp);}

     public static Object TableSelParen_factory(Parser yyp) 
       {return new TableSelParen(yyp);}

     public static Object TableSelParen_1_factory(Parser yyp) 
       {return new TableSelParen_1(yyp);}

     public static Object TableSelParen_2_factory(Parser yyp) 
       {return new TableSelParen_2(yyp);}

     public static Object TableSelParen_3_factory(Parser yyp) 
       {return new TableSelParen_3(yyp);}

     public static Object UqColConstr_factory(Parser yyp)
       {return new UqColConstr(yyp);}

     public static Object UqColConstr_1_factory(Parser yyp)
       {return new UqColConstr_1(yyp);}

     public static Object UqTabConstr_factory(Parser yyp)
       {return new UqTabConstr(yyp);}

     public static Object UqTabConstr_1_factory(Parser yyp)
       {return new UqTabConstr_1(yyp);}

     public static Object WhereClause_factory(Parser yyp)
       {return new WhereClause(yyp);}

     /// <summary>
     /// As with the StmEnd variants, the yysyntax. prefix here and the simple name resolve to the
     /// same nested WhereClause_2.
     /// </summary>
     public static Object WhereClause_2_factory(Parser yyp) 
       {return new yysyntax.WhereClause_2(yyp);}

     public static Object OrCondition_factory(Parser yyp)
       {return new OrCondition(yyp);}

     public static Object OrCondition_1_factory(Parser yyp)
       {return new OrCondition_1(yyp);}

     public static Object OrCheckExp_factory(Parser yyp)
       {return new OrCheckExp(yyp);}

     public static Object OrCheckExp_1_factory(Parser yyp)
       {return new OrCheckExp_1(yyp);}

     /// <summary>
     /// ConstantSelection gets a single factory with no numbered variant.
     /// </summary>
     public static Object ConstantSelection_factory(Parser yyp) 
       {return new ConstantSelection(yyp);}

     /// <summary>
     /// Adds no members, so every part of node setup happens in ColumnConstr. The subclass exists
     /// only as a separate runtime type.
     /// </summary>
     public class ColumnConstr_1 : ColumnConstr
       {
       /// <summary>
       /// Without the base(yyq) call, the base's parameterless constructor would run instead, if
       /// one exists, and the parser would not reach the node.
       /// </summary>
       public ColumnConstr_1(Parser yyq) : base(yyq)
         {}
       }

     /// <summary>
     /// Code that tests for ColumnAliases also matches this subclass. Telling it apart from the
     /// plain node needs a test for the exact type.
     /// </summary>
     public class ColumnAliases_2 : ColumnAliases
       {
       public ColumnAliases_2(Parser yyq) : base(yyq)
         {}
       }

     /// <summary>
     /// Derives from StmEnd, so a test for StmEnd matches all four variants as well as the base.
     /// Only an exact-type test separates them.
     /// </summary>
     public class StmEnd_1 : StmEnd
       {
       public StmEnd_1(Parser yyq) : base(yyq)
         {}
       }

     public class StmEnd_2 : StmEnd
       {
       public StmEnd_2(Parser yyq) : base(yyq)
         {}
       }

     /// <summary>
     /// Built by WhereClause_2_factory. It behaves exactly like WhereClause apart from its runtime
     /// type.
     /// </summary>
     public class WhereClause_2 : WhereClause
       {
       public WhereClause_2(Parser yyq) : base(yyq)
         {}
       }

     /// <summary>
     /// One of three As subclasses that differ only by type. Whichever factory the caller picks
     /// decides which one is built.
     /// </summary>
     public class As_1 : As
       {
       public As_1(Parser yyq) : base(yyq)
         {}
       }

     public class ColumnAliases_3 : ColumnAliases
       {
       public ColumnAliases_3(Parser yyq) : base(yyq)
         {}
       }

     public class As_2 : As
       {
       public As_2(Parser yyq) : base(yyq)
         {}
       }

     public class As_3 : As
       {
       public As_3(Parser yyq) : base(yyq)
         {}
       }

     /// <summary>
     /// The only SchemaDef variant declared in this file. Like the others here, it forwards the
     /// parser and adds nothing.
     /// </summary>
     public class SchemaDef_6 : SchemaDef
       {
       public SchemaDef_6(Parser yyq) : base(yyq)
         {}
       }

     public class StmEnd_3 : StmEnd
       {
       public StmEnd_3(Parser yyq) : base(yyq)
         {}
       }

     public class StmEnd_4 : StmEnd
       {
       public StmEnd_4(Parser yyq) : base(yyq)
         {}
       }

     /// <summary>
     /// Distinct_1 and Distinct_2 share the Distinct base. A test for Distinct matches both, so an
     /// exact-type test is needed to tell which was built.
     /// </summary>
     public class Distinct_1 : Distinct
       {
       public Distinct_1(Parser yyq) : base(yyq)
         {}
       }

     public class Distinct_2 : Distinct
       {
       public Distinct_2(Parser yyq) : base(yyq)
         {}
       }
   }
}
