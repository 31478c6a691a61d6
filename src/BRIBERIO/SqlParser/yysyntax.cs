/*
 * Builds a SQL grammar for a parser that derives from YyParser. The constructor first registers
 * precedence for UNION, OR, AND and NOT. It then registers each production as a "Head : symbols"
 * string, paired with the factory that handles it. An input is a single Main, which is one of four
 * kinds: schema statements, a select, a run of mapping assertions or a run of assertions. Action
 * ignores its arguments and returns null.
 */
using System;
using Tools;

namespace BRIBERIO.SqlParser
{
	public partial class yysyntax: YyParser
	{
		/// <summary>
		/// The SQL grammar: each production with the factory that builds its node. UNION binds
		/// loosest, then OR, AND and the prefix NOT.
		/// </summary>
		public yysyntax()
		{
			Left("UNION");
			Left("OR");
			Left("AND");
			Right("NOT");

			// Main has four separate alternatives, so one input cannot mix kinds, for example
			// CREATE TABLE statements together with MAPPING ASSERTION blocks.
			Rule("Main : SchemaDef", Main_1_factory);
			Rule("Main : SelectStm", Main_2_factory);
			Rule("Main : MappingDef", Main_3_factory);
			Rule("Main : AssertionDef", Main_4_factory);

			// This list and MappingDef are right-recursive and need at least one item. For two
			// assertions, AssertionDef_1 wraps the first and AssertionDef_2 wraps the last.
			Rule("AssertionDef : CreateAssertionStm AssertionDef", AssertionDef_1_factory);
			Rule("AssertionDef : CreateAssertionStm", AssertionDef_2_factory);
			Rule("MappingDef : MappingAssert MappingDef", MappingDef_1_factory);
			Rule("MappingDef : MappingAssert", MappingDef_2_factory);
			// These three forms match the same tokens up to the second closing parenthesis of the
			// first select. They differ only in EQUAL TO, SUBSET OF or SUPERSET OF, which picks
			// MappingAssert_1, _2 or _3.
			Rule("MappingAssert : MAPPING ASSERTION ID LPAREN SelectStm RPAREN EQUAL TO LPAREN SelectStm RPAREN", MappingAssert_1_factory);
			Rule("MappingAssert : MAPPING ASSERTION ID LPAREN SelectStm RPAREN SUBSET OF LPAREN SelectStm RPAREN", MappingAssert_2_factory);
			Rule("MappingAssert : MAPPING ASSERTION ID LPAREN SelectStm RPAREN SUPERSET OF LPAREN SelectStm RPAREN", MappingAssert_3_factory);

			// For "CREATE TABLE t (a INTEGER); GO", rule SchemaDef_1 takes the create statement
			// and its semicolon, and SchemaDef_6 takes the trailing GO.
			Rule("SchemaDef : CreateStm StmEnd SchemaDef", SchemaDef_1_factory);
			Rule("SchemaDef : AlterStm StmEnd SchemaDef", SchemaDef_2_factory);
			Rule("SchemaDef : GO SchemaDef", SchemaDef_3_factory);
			Rule("SchemaDef : CreateStm StmEnd", SchemaDef_4_factory);
			Rule("SchemaDef : AlterStm StmEnd", SchemaDef_5_factory);
			Rule("SchemaDef : GO", SchemaDef_6_factory);
			Rule("StmEnd : SEMICOLON", StmEnd_1_factory);
			// Because StmEnd can be empty, the semicolon after a CREATE or ALTER statement is
			// optional.
			Rule("StmEnd :", StmEnd_2_factory);

			Rule("CreateStm : CREATE TABLE ID LPAREN TableDef RPAREN", CreateTableStm_1_factory);
			Rule("CreateStm : CREATE VIEW ID ColumnAliases AS LPAREN SelectStm RPAREN", CreateViewStm_1_factory);
			// This production ends with its own StmEnd, while CreateStm gets its terminator from
			// SchemaDef.
			Rule("CreateAssertionStm : CREATE ASSERTION ID CHECK LPAREN NOT EXISTS LPAREN SelectStm RPAREN RPAREN StmEnd", CreateAssertionStm_1_factory);
			Rule("ColumnAliases : LPAREN IdList RPAREN", ColumnAliases_1_factory);
			// With the empty alternative, "CREATE VIEW v AS (SELECT ...)" is accepted without a
			// column list.
			Rule("ColumnAliases :", ColumnAliases_2_factory);

			// A table body lists columns first. After the first table constraint, no further
			// column can follow, because TableConstrList never leads back to ColumnDef. So "a
			// INTEGER, PRIMARY KEY (a)" parses, and a body made only of constraints parses too.
			Rule("TableDef : ColumnDef COMMA TableDef", TableDef1_1_factory);
			Rule("TableDef : ColumnDef", TableDef1_2_factory);
			Rule("TableDef : TableConstrList", TableDef2_1_factory);
			Rule("ColumnDef : ID DataType ColumnConstrList", ColumnDef_1_factory);
			Rule("ColumnDef : ID DataType", ColumnDef_2_factory);
			Rule("DataType : INTEGER", IntDataType_1_factory);
			Rule("DataType : REAL", RealDataType_1_factory);
			Rule("DataType : STRING LPAREN INTCONST RPAREN", StringDataType_1_factory);
			Rule("ColumnConstrList : ColumnConstrDef ColumnConstrList", ColumnConstrList_1_factory);
			Rule("ColumnConstrList : ColumnConstrDef", ColumnConstrList_2_factory);
			Rule("ColumnConstrDef : CONSTRAINT ID ColumnConstr", ColumnConstrDef_1_factory);
			Rule("ColumnConstrDef : ColumnConstr", ColumnConstrDef_2_factory);
			Rule("ColumnConstr : PRIMARY KEY", PkColConstr_1_factory);
			Rule("ColumnConstr : UNIQUE", UqColConstr_1_factory);
			Rule("ColumnConstr : NOT NULL", NnColConstr_1_factory);
			Rule("ColumnConstr : CHECK LPAREN CheckExp RPAREN", CkColConstr_1_factory);
			Rule("ColumnConstr : REFERENCES ID LPAREN IdList RPAREN", FkColConstr_1_factory);
			Rule("ColumnConstr : FOREIGN KEY REFERENCES ID LPAREN IdList RPAREN", FkColConstr_2_factory);
			// A bare NULL as a column constraint goes to ColumnConstr_1, which is a different path
			// from NULL as a Constant.
			Rule("ColumnConstr : NULL", ColumnConstr_1_factory);
			Rule("IdList : ID COMMA IdList", IdList_1_factory);
			Rule("IdList : ID", IdList_2_factory);
			Rule("Constant : INTCONST", IntConst_1_factory);
			Rule("Constant : REALCONST", RealConst_1_factory);
			Rule("Constant : STRINGCONST", StringConst_1_factory);
			Rule("Constant : NULL", NullConst_1_factory);

			Rule("TableConstrList : TableConstrDef COMMA TableConstrList", TableConstrList_1_factory);
			Rule("TableConstrList : TableConstrDef", TableConstrList_2_factory);
			Rule("TableConstrDef : CONSTRAINT ID TableConstr", TableConstrDef_1_factory);
			Rule("TableConstrDef : TableConstr", TableConstrDef_2_factory);
			Rule("TableConstr : PRIMARY KEY LPAREN IdList RPAREN", PkTabConstr_1_factory);
			Rule("TableConstr : UNIQUE LPAREN IdList RPAREN", UqTabConstr_1_factory);
			Rule("TableConstr : CHECK LPAREN CheckExp RPAREN", CkTabConstr_1_factory);
			Rule("TableConstr : FOREIGN KEY LPAREN IdList RPAREN REFERENCES ID LPAREN IdList RPAREN", FkTabConstr_1_factory);
			// Check expressions compare only bare identifiers or constants through IdConst. Dotted
			// names such as t.a are accepted only in Condition, through AliasIdConst.
			Rule("CheckExp : LPAREN CheckExp RPAREN", CheckExpParen_1_factory);
			Rule("CheckExp : CheckExp AND CheckExp", AndCheckExp_1_factory);
			Rule("CheckExp : CheckExp OR CheckExp", OrCheckExp_1_factory);
			Rule("CheckExp : NOT CheckExp", NotCheckExp_1_factory);
			Rule("CheckExp : IdConst COMPARISON IdConst", ComparisonCheckExp_1_factory);
			// The NOT BETWEEN form is routed to NotCheckExp_2, not to BetweenCheckExp_1.
			Rule("CheckExp : IdConst NOT BETWEEN IdConst AND IdConst", NotCheckExp_2_factory);
			Rule("CheckExp : IdConst BETWEEN IdConst AND IdConst", BetweenCheckExp_1_factory);
			Rule("IdConst : ID", IdConst_1_factory);
			Rule("IdConst : Constant", IdConst_2_factory);
			Rule("AlterStm : ALTER TABLE ID ADD TableConstrList", AlterStm_1_factory);

			Rule("SelectStm : LPAREN SelectStm RPAREN", SelectStmParen_1_factory);
			Rule("SelectStm : SelectStm UNION SelectStm", SelectStm2_1_factory);
			Rule("SelectStm : SingleSelectStm", SelectStm1_1_factory);
			// DISTINCT and WHERE are both optional through empty productions, but FROM is
			// required.
			Rule("SingleSelectStm : SELECT Distinct SelectClause FROM FromClause WhereClause", SingleSelectStm_1_factory);
			Rule("Distinct : DISTINCT", Distinct_1_factory);
			Rule("Distinct :", Distinct_2_factory);
			Rule("WhereClause : WHERE Condition", WhereClause_1_factory);
			Rule("WhereClause :", WhereClause_2_factory);
			Rule("SelectClause : STAR", SelectAll_1_factory);
			Rule("SelectClause : SelectionList", SelectSome_1_factory);
			Rule("SelectionList : Selection COMMA SelectionList", SelectionList_1_factory);
			Rule("SelectionList : Selection", SelectionList_2_factory);
			Rule("Selection : ID DOT STAR", ColumnSelection_1_factory);
			Rule("Selection : AliasIdConst AS ID", NamedSelection_1_factory);
			Rule("Selection : AliasIdConst", SelectionParen_1_factory);
			Rule("AliasIdConst : ID", AliasIdConst_1_factory);
			Rule("AliasIdConst : ID DOT ID", AliasIdConst_2_factory);
			Rule("AliasIdConst : Constant", AliasIdConst_3_factory);
			Rule("FromClause : TableSel COMMA FromClause", FromClause_1_factory);
			Rule("FromClause : TableSel", FromClause_2_factory);
			// JoinedTableSel starts with TableSel, so joins can chain: "A JOIN B ON x JOIN C ON y"
			// nests the first join inside the second.
			Rule("TableSel : SingleTableSel", TableSelParen_1_factory);
			Rule("TableSel : DerivedTableSel", TableSelParen_2_factory);
			Rule("TableSel : JoinedTableSel", TableSelParen_3_factory);
			Rule("SingleTableSel : ID As ID", SingleTableSel_1_factory);
			Rule("SingleTableSel : ID", SingleTableSel_2_factory);
			Rule("As : AS", As_1_factory);
			// With an empty As, "t x" and "t AS x" both give SingleTableSel_1.
			Rule("As :", As_2_factory);
			// A derived table always needs an alias ID, while its column alias list may be empty.
			Rule("DerivedTableSel : LPAREN SelectStm RPAREN As ID ColumnAliases", DerivedTableSel_1_factory);
			Rule("JoinedTableSel : TableSel JoinType TableSel ON Condition", JoinedTableSel_1_factory);
			Rule("JoinType : InnerJoin", JoinTypeParen_1_factory);
			Rule("JoinType : OuterJoin", JoinTypeParen_2_factory);
			Rule("InnerJoin : INNER JOIN", InnerJoin_1_factory);
			Rule("InnerJoin : JOIN", InnerJoin_2_factory);
			Rule("OuterJoin : OuterJoinType OUTER JOIN", OuterJoinParen_1_factory);
			// The OUTER keyword is optional. "LEFT JOIN" matches OuterJoinParen_2, and "LEFT OUTER
			// JOIN" matches OuterJoinParen_1.
			Rule("OuterJoin : OuterJoinType JOIN", OuterJoinParen_2_factory);
			Rule("OuterJoinType : LEFT", LeftOuterJoin_1_factory);
			Rule("OuterJoinType : RIGHT", RightOuterJoin_1_factory);
			Rule("OuterJoinType : FULL", FullOuterJoin_1_factory);

			Rule("Condition : LPAREN Condition RPAREN", ConditionParen_1_factory);
			Rule("Condition : NOT Condition", NotCondition_1_factory);
			Rule("Condition : Condition AND Condition", AndCondition_1_factory);
			Rule("Condition : Condition OR Condition", OrCondition_1_factory);
			Rule("Condition : AliasIdConst COMPARISON AliasIdConst", ComparisonCondition_1_factory);
			// Both negated forms, NOT BETWEEN and IS NOT NULL, are routed to their own
			// NotCondition factories, numbered _2 and _3.
			Rule("Condition : AliasIdConst NOT BETWEEN AliasIdConst AND AliasIdConst", NotCondition_2_factory);
			Rule("Condition : AliasIdConst BETWEEN AliasIdConst AND AliasIdConst", BetweenCondition_1_factory);
			Rule("Condition : EXISTS LPAREN SelectStm RPAREN", ExistsCondition_1_factory);
			Rule("Condition : AliasIdConst IN LPAREN SelectStm RPAREN", InCondition_1_factory);
			Rule("Condition : AliasIdConst IS NOT NULL", NotCondition_3_factory);
			Rule("Condition : AliasIdConst IS NULL", IsNullCondition_1_factory);
		}

		/// <summary>
		/// For every action number, including -1, the switch does nothing and the method returns
		/// null. The yyq and yysym arguments are never read.
		/// </summary>
		override public Object Action(Parser yyq, SYMBOL yysym, int yyact) 
		{ switch (yyact)
			{
			case -1: break;

			}
			return null;
		}
	}
}
