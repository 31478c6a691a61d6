/*
 * Turns SQL text, including mapping assertions, into a stream of token objects. The yytokens
 * constructor registers one pattern per token kind for a start state, each tied either to a
 * factory that builds the token from the lexer or to a numbered action. Numbered actions reach
 * OldAction, which at most switches the start state between YYINITIAL, COMMENT and LINE_COMMENT
 * and returns null, so white space and comments yield no token. Inside a comment only that state's
 * patterns apply until its closing mark returns scanning to YYINITIAL. The tokens class is the
 * Lexer that callers build around a yytokens with a given or new ErrorHandler.
 */
using System;
using BRIBERIO.LogicObjects;
using BRIBERIO.DatabaseObjects;
using DB = BRIBERIO.DatabaseObjects;
using Tools;

namespace BRIBERIO.SqlParser
{
public partial class yytokens :YyLexer {
/// <summary>
/// The token rules, by start state. The longest match wins, and of two as long the one declared
/// first, so keywords, which ignore case, are reserved words. Comments and white space give no
/// token.
/// </summary>
public yytokens(ErrorHandler eh) : base(eh) {
    // Each white space character is matched alone and goes to action 675, which leaves the state
    // as it is.
    Rule("YYINITIAL", @"[ \t\r\n]", 675);
    // Action 679 switches to COMMENT, so the following characters are matched only by the two
    // COMMENT rules.
    Rule("YYINITIAL", @"/\*", 679);
    // At a star followed by a slash this two-character rule beats the one-character rule below, so
    // the first closing mark ends the comment and returns to YYINITIAL.
    Rule("COMMENT", @"\*/", 690);
    // The dot does not match a newline in .NET patterns, so \n and \r are listed apart; every
    // other character inside the comment is consumed one at a time.
    Rule("COMMENT", @".|\n|\r", 698);
    // Two hyphens start a comment that runs to the end of the line.
    Rule("YYINITIAL", @"--", 716);
    Rule("LINE_COMMENT", @"[^\n]", 722);
    // The newline ends the line comment and returns to YYINITIAL; a carriage return before it is
    // swallowed by the rule above.
    Rule("LINE_COMMENT", @"\n", 728);
    Rule("YYINITIAL", @"\(", LPAREN_factory);
    Rule("YYINITIAL", @"\)", RPAREN_factory);
    Rule("YYINITIAL", @"\.", DOT_factory);
    Rule("YYINITIAL", @",", COMMA_factory);
    Rule("YYINITIAL", @";", SEMICOLON_factory);
    // The six comparison operators get distinct token classes, numbered in declaration order from
    // = as 1 to >= as 6.
    Rule("YYINITIAL", @"=", COMPARISON_1_factory);
    Rule("YYINITIAL", @"<>", COMPARISON_2_factory);
    // For input <= this rule and the next both match, but the next is two characters long and
    // wins; likewise <> beats < on its own.
    Rule("YYINITIAL", @"<", COMPARISON_3_factory);
    Rule("YYINITIAL", @"<=", COMPARISON_4_factory);
    Rule("YYINITIAL", @">", COMPARISON_5_factory);
    Rule("YYINITIAL", @">=", COMPARISON_6_factory);
    // Each keyword pattern ignores case, so select and SELECT give the same token; ID_1 ties on
    // length but is declared last and loses, while a longer word such as SELECTED matches ID_1
    // further and becomes an identifier.
    Rule("YYINITIAL", @"(?i)EQUAL", EQUAL_factory);
    Rule("YYINITIAL", @"(?i)TO", TO_factory);
    Rule("YYINITIAL", @"(?i)ADD", ADD_factory);
    Rule("YYINITIAL", @"(?i)ALL", ALL_factory);
    Rule("YYINITIAL", @"(?i)ALTER", ALTER_factory);
    Rule("YYINITIAL", @"(?i)AND", AND_factory);
    Rule("YYINITIAL", @"(?i)ANY", ANY_factory);
    // ASSERTION comes before AS, but order matters only on ties: for ASSERTION the longer match
    // wins anyway, and for ASX the identifier rule wins with three characters.
    Rule("YYINITIAL", @"(?i)ASSERTION", ASSERTION_factory);
    Rule("YYINITIAL", @"(?i)AS", AS_factory);
    Rule("YYINITIAL", @"(?i)BETWEEN", BETWEEN_factory);
    // CHAR and VARCHAR both produce the same STRING token.
    Rule("YYINITIAL", @"(?i)(VAR)?CHAR", STRING_factory);
    Rule("YYINITIAL", @"(?i)CHECK", CHECK_factory);
    Rule("YYINITIAL", @"(?i)CONSTRAINT", CONSTRAINT_factory);
    Rule("YYINITIAL", @"(?i)CREATE", CREATE_factory);
    Rule("YYINITIAL", @"(?i)DISTINCT", DISTINCT_factory);
    Rule("YYINITIAL", @"(?i)EXISTS", EXISTS_factory);
    Rule("YYINITIAL", @"(?i)FALSE", FALSE_factory);
    // FLOAT and REAL both produce a REAL token.
    Rule("YYINITIAL", @"(?i)FLOAT|REAL", REAL_factory);
    Rule("YYINITIAL", @"(?i)FOREIGN", FOREIGN_factory);
    Rule("YYINITIAL", @"(?i)FROM", FROM_factory);
    Rule("YYINITIAL", @"(?i)FULL", FULL_factory);
    Rule("YYINITIAL", @"(?i)GO", GO_factory);
    // For INTEGER the seven-character alternative beats INT and IN; for INT the three-character
    // alternative beats IN.
    Rule("YYINITIAL", @"(?i)INTEGER|INT", INTEGER_factory);
    Rule("YYINITIAL", @"(?i)INNER", INNER_factory);
    // IN is shorter than INNER, INT and INTEGER, so it wins only when the word stops there, as in
    // IN followed by a parenthesis.
    Rule("YYINITIAL", @"(?i)IN", IN_factory);
    Rule("YYINITIAL", @"(?i)IS", IS_factory);
    Rule("YYINITIAL", @"(?i)JOIN", JOIN_factory);
    Rule("YYINITIAL", @"(?i)KEY", KEY_factory);
    Rule("YYINITIAL", @"(?i)LEFT", LEFT_factory);
    Rule("YYINITIAL", @"(?i)MAPPING", MAPPING_factory);
    Rule("YYINITIAL", @"(?i)NOT", NOT_factory);
    Rule("YYINITIAL", @"(?i)NULL", NULL_factory);
    Rule("YYINITIAL", @"(?i)OF", OF_factory);
    Rule("YYINITIAL", @"(?i)ON", ON_factory);
    Rule("YYINITIAL", @"(?i)OR", OR_factory);
    Rule("YYINITIAL", @"(?i)OUTER", OUTER_factory);
    Rule("YYINITIAL", @"(?i)PRIMARY", PRIMARY_factory);
    Rule("YYINITIAL", @"(?i)REFERENCES", REFERENCES_factory);
    Rule("YYINITIAL", @"(?i)RIGHT", RIGHT_factory);
    Rule("YYINITIAL", @"(?i)SELECT", SELECT_factory);
    Rule("YYINITIAL", @"(?i)SOME", SOME_factory);
    Rule("YYINITIAL", @"(?i)SUBSET", SUBSET_factory);
    Rule("YYINITIAL", @"(?i)SUPERSET", SUPERSET_factory);
    Rule("YYINITIAL", @"(?i)TABLE", TABLE_factory);
    Rule("YYINITIAL", @"(?i)TRUE", TRUE_factory);
    Rule("YYINITIAL", @"(?i)UNION", UNION_factory);
    Rule("YYINITIAL", @"(?i)UNIQUE", UNIQUE_factory);
    Rule("YYINITIAL", @"(?i)VIEW", VIEW_factory);
    Rule("YYINITIAL", @"(?i)WHERE", WHERE_factory);
    // For 42 only this rule matches; for 3.14 the real rule below matches four characters and
    // wins, while 3. gives an integer followed by a DOT.
    Rule("YYINITIAL", @"[0-9]+", INTCONST_1_factory);
    Rule("YYINITIAL", @"[0-9]+\.[0-9]+", REALCONST_1_factory);
    // A single-quoted constant may hold a quote written twice, so 'it''s' is one token of seven
    // characters; no rule stops at a line break, so a constant may span lines.
    Rule("YYINITIAL", @"'([^']|'')*'", STRINGCONST_1_factory);
    // Double-quoted text gives a string constant of its own class, not an identifier, with doubled
    // double quotes kept inside.
    Rule("YYINITIAL", "\"([^\"]|\"\")*\"", STRINGCONST_2_factory);
    // Identifiers start with a letter or underscore, so 2x gives an integer 2 and then an
    // identifier x.
    Rule("YYINITIAL", @"[A-Za-z_][A-Za-z0-9_]*", ID_1_factory);
    Rule("YYINITIAL", @"\*", STAR_factory);
}
/// <summary>
/// Each factory receives the lexer that made the match and returns a new token object of the class
/// it names; the constructor passes most of them to Rule as actions.
/// </summary>
public static System.Object EQUAL_factory(Lexer yyl) {
    return new EQUAL(yyl);
}
public static System.Object STAR_factory(Lexer yyl) {
    return new STAR(yyl);
}
public static System.Object AS_factory(Lexer yyl) {
    return new AS(yyl);
}
public static System.Object SUBSET_factory(Lexer yyl) {
    return new SUBSET(yyl);
}
public static System.Object FALSE_factory(Lexer yyl) {
    return new FALSE(yyl);
}
public static System.Object QUERY_ITEM_factory(Lexer yyl) {
    return new QUERY_ITEM(yyl);
}
public static System.Object OR_factory(Lexer yyl) {
    return new OR(yyl);
}
public static System.Object STRINGCONST_2_factory(Lexer yyl) {
    return new STRINGCONST_2(yyl);
}
public static System.Object INTCONST_factory(Lexer yyl) {
    return new INTCONST(yyl);
}
public static System.Object STRINGCONST_1_factory(Lexer yyl) {
    return new STRINGCONST_1(yyl);
}
public static System.Object COMPARISON_2_factory(Lexer yyl) {
    return new COMPARISON_2(yyl);
}
public static System.Object CHECK_factory(Lexer yyl) {
    return new CHECK(yyl);
}
public static System.Object COMPARISON_3_factory(Lexer yyl) {
    return new COMPARISON_3(yyl);
}
public static System.Object EXISTS_factory(Lexer yyl) {
    return new EXISTS(yyl);
}
public static System.Object VIEW_factory(Lexer yyl) {
    return new VIEW(yyl);
}
public static System.Object ANY_factory(Lexer yyl) {
    return new ANY(yyl);
}
public static System.Object SOME_factory(Lexer yyl) {
    return new SOME(yyl);
}
public static System.Object TRUE_factory(Lexer yyl) {
    return new TRUE(yyl);
}
public static System.Object ALL_factory(Lexer yyl) {
    return new ALL(yyl);
}
public static System.Object ID_factory(Lexer yyl) {
    return new ID(yyl);
}
public static System.Object SELECT_factory(Lexer yyl) {
    return new SELECT(yyl);
}
public static System.Object REAL_factory(Lexer yyl) {
    return new REAL(yyl);
}
public static System.Object CREATE_factory(Lexer yyl) {
    return new CREATE(yyl);
}
public static System.Object COMMA_factory(Lexer yyl) {
    return new COMMA(yyl);
}
public static System.Object TABLE_factory(Lexer yyl) {
    return new TABLE(yyl);
}
public static System.Object UNIQUE_factory(Lexer yyl) {
    return new UNIQUE(yyl);
}
public static System.Object WHERE_factory(Lexer yyl) {
    return new WHERE(yyl);
}
public static System.Object BETWEEN_factory(Lexer yyl) {
    return new BETWEEN(yyl);
}
public static System.Object FROM_factory(Lexer yyl) {
    return new FROM(yyl);
}
public static System.Object INNER_factory(Lexer yyl) {
    return new INNER(yyl);
}
public static System.Object DISTINCT_factory(Lexer yyl) {
    return new DISTINCT(yyl);
}
public static System.Object RIGHT_factory(Lexer yyl) {
    return new RIGHT(yyl);
}
public static System.Object OUTER_factory(Lexer yyl) {
    return new OUTER(yyl);
}
public static System.Object NULL_factory(Lexer yyl) {
    return new NULL(yyl);
}
public static System.Object COMPARISON_6_factory(Lexer yyl) {
    return new COMPARISON_6(yyl);
}
public static System.Object SUPERSET_factory(Lexer yyl) {
    return new SUPERSET(yyl);
}
public static System.Object AND_factory(Lexer yyl) {
    return new AND(yyl);
}
public static System.Object CONSTRAINT_factory(Lexer yyl) {
    return new CONSTRAINT(yyl);
}
public static System.Object DOT_factory(Lexer yyl) {
    return new DOT(yyl);
}
public static System.Object INTEGER_factory(Lexer yyl) {
    return new INTEGER(yyl);
}
public static System.Object JOIN_factory(Lexer yyl) {
    return new JOIN(yyl);
}
public static System.Object IN_factory(Lexer yyl) {
    return new IN(yyl);
}
public static System.Object FOREIGN_factory(Lexer yyl) {
    return new FOREIGN(yyl);
}
public static System.Object COMPARISON_1_factory(Lexer yyl) {
    return new COMPARISON_1(yyl);
}
public static System.Object OF_factory(Lexer yyl) {
    return new OF(yyl);
}
public static System.Object GO_factory(Lexer yyl) {
    return new GO(yyl);
}
public static System.Object ID_1_factory(Lexer yyl) {
    return new ID_1(yyl);
}
public static System.Object MAPPING_ITEM_factory(Lexer yyl) {
    return new MAPPING_ITEM(yyl);
}
public static System.Object LPAREN_factory(Lexer yyl) {
    return new LPAREN(yyl);
}
public static System.Object REALCONST_1_factory(Lexer yyl) {
    return new REALCONST_1(yyl);
}
public static System.Object REFERENCES_factory(Lexer yyl) {
    return new REFERENCES(yyl);
}
public static System.Object COMPARISON_5_factory(Lexer yyl) {
    return new COMPARISON_5(yyl);
}
public static System.Object RPAREN_factory(Lexer yyl) {
    return new RPAREN(yyl);
}
public static System.Object ON_factory(Lexer yyl) {
    return new ON(yyl);
}
public static System.Object PRIMARY_factory(Lexer yyl) {
    return new PRIMARY(yyl);
}
public static System.Object COMPARISON_factory(Lexer yyl) {
    return new COMPARISON(yyl);
}
public static System.Object REALCONST_factory(Lexer yyl) {
    return new REALCONST(yyl);
}
public static System.Object SEMICOLON_factory(Lexer yyl) {
    return new SEMICOLON(yyl);
}
public static System.Object ALTER_factory(Lexer yyl) {
    return new ALTER(yyl);
}
public static System.Object UNION_factory(Lexer yyl) {
    return new UNION(yyl);
}
public static System.Object STRINGCONST_factory(Lexer yyl) {
    return new STRINGCONST(yyl);
}
public static System.Object COMPARISON_4_factory(Lexer yyl) {
    return new COMPARISON_4(yyl);
}
public static System.Object ADD_factory(Lexer yyl) {
    return new ADD(yyl);
}
public static System.Object FULL_factory(Lexer yyl) {
    return new FULL(yyl);
}
public static System.Object MAPPING_factory(Lexer yyl) {
    return new MAPPING(yyl);
}
public static System.Object ASSERTION_factory(Lexer yyl) {
    return new ASSERTION(yyl);
}
public static System.Object LEFT_factory(Lexer yyl) {
    return new LEFT(yyl);
}
public static System.Object NOT_factory(Lexer yyl) {
    return new NOT(yyl);
}
public static System.Object INTCONST_1_factory(Lexer yyl) {
    return new INTCONST_1(yyl);
}
public static System.Object IS_factory(Lexer yyl) {
    return new IS(yyl);
}
public static System.Object KEY_factory(Lexer yyl) {
    return new KEY(yyl);
}
public static System.Object STRING_factory(Lexer yyl) {
    return new STRING(yyl);
}
public static System.Object TO_factory(Lexer yyl) {
    return new TO(yyl);
}
/// <summary>
/// Runs the numbered action of a matched rule; each case shown at most calls yy_begin to change the
/// start state, and the null result means the match produces no token.
/// </summary>
public override TOKEN OldAction(Lexer yym, ref string yytext, int action, ref bool reject) {
    switch (action) {
        case 690:
            { yym.yy_begin("YYINITIAL"); break; }
        // White space: stay in YYINITIAL.
        case 675: { break; }
        case 679:
            { yym.yy_begin("COMMENT"); break; }
        case 716:
            { yym.yy_begin("LINE_COMMENT"); break; }
        case 728:
            { yym.yy_begin("YYINITIAL"); break; }
        // Characters inside either kind of comment are dropped.
        case 722: { break; }
        case 698: { break; }
        // -1 and any other number also do nothing and yield no token.
        case -1: break;
        default: 
            { break; }
    }
    return null;
}
}

/// <summary>
/// The Lexer that callers create; each constructor hands the base class the rule set to scan with.
/// </summary>
public class tokens :Lexer
{
	/// <summary>
	/// Without an argument a new ErrorHandler(false) is used; the third constructor accepts any
	/// YyLexer in place of yytokens.
	/// </summary>
	public tokens(): base(new yytokens(new ErrorHandler(false))) {}
	public tokens(ErrorHandler eh): base(new yytokens(eh)) {}
	public tokens(YyLexer tks):base(tks) {}
}

}
