/*
 * Defines the terminal token classes the SQL parser works with. Each derives from the Tools
 * library's TOKEN and reports a fixed yyname and yynum. Tokens that carry text copy the lexer's
 * yytext into a public field in a numbered subclass: identifiers into name, and integer, real and
 * string literals into value. The six COMPARISON subclasses instead set name to a fixed operator.
 * Keyword and punctuation tokens hold nothing beyond their class and number.
 */
using BRIBERIO.DatabaseObjects;
using Tools;

namespace BRIBERIO.SqlParser{
    //Terminals
    public class ID : TOKEN
    {
        /// <summary>
        /// Set by ID_1 to the identifier text exactly as matched; no case folding or trimming
        /// happens here. A bare ID leaves it null.
        /// </summary>
        public string name;
        /// <summary>
        /// For every class that overrides it, yyname equals the class name; numbered subclasses
        /// such as ID_1 inherit it, so they report ID.
        /// </summary>
        public override string yyname { get { return "ID"; } }
        /// <summary>
        /// Each class that overrides yynum returns a distinct number, and subclasses never override
        /// it, so ID_1 also reports 3.
        /// </summary>
        public override int yynum { get { return 3; } }
        public ID(Lexer yyl) : base (yyl) { }
    }
    public class INTCONST : TOKEN
    {
        /// <summary>
        /// Kept as the literal's raw text, e.g. 42 stays the string "42"; converting it to a number
        /// is left to whoever reads the token.
        /// </summary>
        public string value;
        public override string yyname { get { return "INTCONST"; } }
        public override int yynum { get { return 4; } }
        public INTCONST(Lexer yyl) : base (yyl) { }
    }
    public class REALCONST : TOKEN
    {
        /// <summary>
        /// Also raw text, so no culture-dependent number parsing happens at this stage.
        /// </summary>
        public string value;
        public override string yyname { get { return "REALCONST"; } }
        public override int yynum { get { return 5; } }
        public REALCONST(Lexer yyl) : base (yyl) { }
    }
    public class STRINGCONST : TOKEN
    {
        /// <summary>
        /// Raw matched text, set the same way by STRINGCONST_1 and STRINGCONST_2; any quote
        /// characters in the match are not stripped here.
        /// </summary>
        public string value;
        public override string yyname { get { return "STRINGCONST"; } }
        public override int yynum { get { return 6; } }
        public STRINGCONST(Lexer yyl) : base (yyl) { }
    }
    public class COMPARISON : TOKEN
    {
        /// <summary>
        /// Holds the operator symbol; a plain COMPARISON leaves it null, and only the numbered
        /// subclasses set it.
        /// </summary>
        public string name;
        public override string yyname { get { return "COMPARISON"; } }
        public override int yynum { get { return 7; } }
        public COMPARISON(Lexer yyl) : base (yyl) { }
    }
    public class MAPPING_ITEM : TOKEN
    {
        /// <summary>
        /// MAPPING_ITEM and QUERY_ITEM carry no text; like every keyword token, they are identified
        /// only by class, yyname and yynum.
        /// </summary>
        public override string yyname { get { return "MAPPING_ITEM"; } }
        public override int yynum { get { return 8; } }
        public MAPPING_ITEM(Lexer yyl) : base (yyl) { }
    }
    public class QUERY_ITEM : TOKEN
    {
        public override string yyname { get { return "QUERY_ITEM"; } }
        public override int yynum { get { return 9; } }
        public QUERY_ITEM(Lexer yyl) : base (yyl) { }
    }
    public class LPAREN : TOKEN
    {
        /// <summary>
        /// LPAREN, RPAREN, DOT, COMMA and SEMICOLON hold no payload and take the numbers 10 to 14
        /// in that order.
        /// </summary>
        public override string yyname { get { return "LPAREN"; } }
        public override int yynum { get { return 10; } }
        public LPAREN(Lexer yyl) : base (yyl) { }
    }
    public class RPAREN : TOKEN
    {
        public override string yyname { get { return "RPAREN"; } }
        public override int yynum { get { return 11; } }
        public RPAREN(Lexer yyl) : base (yyl) { }
    }
    public class DOT : TOKEN
    {
        public override string yyname { get { return "DOT"; } }
        public override int yynum { get { return 12; } }
        public DOT(Lexer yyl) : base (yyl) { }
    }
    public class COMMA : TOKEN
    {
        public override string yyname { get { return "COMMA"; } }
        public override int yynum { get { return 13; } }
        public COMMA(Lexer yyl) : base (yyl) { }
    }
    public class SEMICOLON : TOKEN
    {
        public override string yyname { get { return "SEMICOLON"; } }
        public override int yynum { get { return 14; } }
        public SEMICOLON(Lexer yyl) : base (yyl) { }
    }
    /// <summary>
    /// Each COMPARISON subclass fixes name to one operator and inherits yynum 7 and yyname
    /// COMPARISON, so the operators =, &lt;&gt;, &lt;, &lt;=, &gt; and &gt;= differ only by name
    /// and class.
    /// </summary>
    public class COMPARISON_1 : COMPARISON
    {
        public COMPARISON_1(Lexer yym) : base (yym) { name = "="; }
    }
    public class COMPARISON_2 : COMPARISON
    {
        public COMPARISON_2(Lexer yym) : base (yym) { name = "<>"; }
    }
    public class COMPARISON_3 : COMPARISON
    {
        public COMPARISON_3(Lexer yym) : base (yym) { name = "<"; }
    }
    public class COMPARISON_4 : COMPARISON
    {
        public COMPARISON_4(Lexer yym) : base (yym) { name = "<="; }
    }
    public class COMPARISON_5 : COMPARISON
    {
        public COMPARISON_5(Lexer yym) : base (yym) { name = ">"; }
    }
    public class COMPARISON_6 : COMPARISON
    {
        public COMPARISON_6(Lexer yym) : base (yym) { name = ">="; }
    }
    /// <summary>
    /// EQUAL is its own terminal, number 21, separate from COMPARISON_1 even though that subclass's
    /// name is also "=".
    /// </summary>
    public class EQUAL : TOKEN
    {
        public override string yyname { get { return "EQUAL"; } }
        public override int yynum { get { return 21; } }
        public EQUAL(Lexer yyl) : base (yyl) { }
    }
    public class TO : TOKEN
    {
        public override string yyname { get { return "TO"; } }
        public override int yynum { get { return 22; } }
        public TO(Lexer yyl) : base (yyl) { }
    }
    /// <summary>
    /// ADD and TO are bare keyword tokens numbered 23 and 22.
    /// </summary>
    public class ADD : TOKEN
    {
        public override string yyname { get { return "ADD"; } }
        public override int yynum { get { return 23; } }
        public ADD(Lexer yyl) : base (yyl) { }
    }
    /// <summary>
    /// ALL, ANY and SOME are three separate terminals, 24, 27 and 61; nothing in these classes
    /// groups them.
    /// </summary>
    public class ALL : TOKEN
    {
        public override string yyname { get { return "ALL"; } }
        public override int yynum { get { return 24; } }
        public ALL(Lexer yyl) : base (yyl) { }
    }
    public class ALTER : TOKEN
    {
        public override string yyname { get { return "ALTER"; } }
        public override int yynum { get { return 25; } }
        public ALTER(Lexer yyl) : base (yyl) { }
    }
    /// <summary>
    /// AND, OR and NOT are bare terminals 26, 55 and 51; no precedence or grouping is expressed in
    /// these classes.
    /// </summary>
    public class AND : TOKEN
    {
        public override string yyname { get { return "AND"; } }
        public override int yynum { get { return 26; } }
        public AND(Lexer yyl) : base (yyl) { }
    }
    public class ANY : TOKEN
    {
        public override string yyname { get { return "ANY"; } }
        public override int yynum { get { return 27; } }
        public ANY(Lexer yyl) : base (yyl) { }
    }
    public class ASSERTION : TOKEN
    {
        public override string yyname { get { return "ASSERTION"; } }
        public override int yynum { get { return 28; } }
        public ASSERTION(Lexer yyl) : base (yyl) { }
    }
    public class AS : TOKEN
    {
        public override string yyname { get { return "AS"; } }
        public override int yynum { get { return 29; } }
        public AS(Lexer yyl) : base (yyl) { }
    }
    public class BETWEEN : TOKEN
    {
        public override string yyname { get { return "BETWEEN"; } }
        public override int yynum { get { return 30; } }
        public BETWEEN(Lexer yyl) : base (yyl) { }
    }
    /// <summary>
    /// STRING, REAL and INTEGER carry no text, unlike STRINGCONST, REALCONST and INTCONST, which
    /// keep a literal's characters in value.
    /// </summary>
    public class STRING : TOKEN
    {
        public override string yyname { get { return "STRING"; } }
        public override int yynum { get { return 31; } }
        public STRING(Lexer yyl) : base (yyl) { }
    }
    public class CHECK : TOKEN
    {
        public override string yyname { get { return "CHECK"; } }
        public override int yynum { get { return 32; } }
        public CHECK(Lexer yyl) : base (yyl) { }
    }
    /// <summary>
    /// PRIMARY, FOREIGN, KEY, REFERENCES, UNIQUE, CHECK and CONSTRAINT are each a separate bare
    /// terminal; nothing here combines them into multi-word forms.
    /// </summary>
    public class CONSTRAINT : TOKEN
    {
        public override string yyname { get { return "CONSTRAINT"; } }
        public override int yynum { get { return 33; } }
        public CONSTRAINT(Lexer yyl) : base (yyl) { }
    }
    /// <summary>
    /// CREATE, ALTER, TABLE, VIEW and ASSERTION are likewise independent terminals, 34, 25, 64, 68
    /// and 28.
    /// </summary>
    public class CREATE : TOKEN
    {
        public override string yyname { get { return "CREATE"; } }
        public override int yynum { get { return 34; } }
        public CREATE(Lexer yyl) : base (yyl) { }
    }
    public class DISTINCT : TOKEN
    {
        public override string yyname { get { return "DISTINCT"; } }
        public override int yynum { get { return 35; } }
        public DISTINCT(Lexer yyl) : base (yyl) { }
    }
    public class EXISTS : TOKEN
    {
        public override string yyname { get { return "EXISTS"; } }
        public override int yynum { get { return 36; } }
        public EXISTS(Lexer yyl) : base (yyl) { }
    }
    /// <summary>
    /// TRUE and FALSE are bare tokens, 65 and 37; no boolean value is stored on either.
    /// </summary>
    public class FALSE : TOKEN
    {
        public override string yyname { get { return "FALSE"; } }
        public override int yynum { get { return 37; } }
        public FALSE(Lexer yyl) : base (yyl) { }
    }
    public class REAL : TOKEN
    {
        public override string yyname { get { return "REAL"; } }
        public override int yynum { get { return 38; } }
        public REAL(Lexer yyl) : base (yyl) { }
    }
    public class FOREIGN : TOKEN
    {
        public override string yyname { get { return "FOREIGN"; } }
        public override int yynum { get { return 39; } }
        public FOREIGN(Lexer yyl) : base (yyl) { }
    }
    public class FROM : TOKEN
    {
        public override string yyname { get { return "FROM"; } }
        public override int yynum { get { return 40; } }
        public FROM(Lexer yyl) : base (yyl) { }
    }
    public class FULL : TOKEN
    {
        public override string yyname { get { return "FULL"; } }
        public override int yynum { get { return 41; } }
        public FULL(Lexer yyl) : base (yyl) { }
    }
    public class GO : TOKEN
    {
        public override string yyname { get { return "GO"; } }
        public override int yynum { get { return 42; } }
        public GO(Lexer yyl) : base (yyl) { }
    }
    public class INTEGER : TOKEN
    {
        public override string yyname { get { return "INTEGER"; } }
        public override int yynum { get { return 43; } }
        public INTEGER(Lexer yyl) : base (yyl) { }
    }
    public class INNER : TOKEN
    {
        public override string yyname { get { return "INNER"; } }
        public override int yynum { get { return 44; } }
        public INNER(Lexer yyl) : base (yyl) { }
    }
    public class IN : TOKEN
    {
        public override string yyname { get { return "IN"; } }
        public override int yynum { get { return 45; } }
        public IN(Lexer yyl) : base (yyl) { }
    }
    public class IS : TOKEN
    {
        public override string yyname { get { return "IS"; } }
        public override int yynum { get { return 46; } }
        public IS(Lexer yyl) : base (yyl) { }
    }
    /// <summary>
    /// JOIN, INNER, LEFT, RIGHT, FULL and OUTER are each their own terminal with no payload.
    /// </summary>
    public class JOIN : TOKEN
    {
        public override string yyname { get { return "JOIN"; } }
        public override int yynum { get { return 47; } }
        public JOIN(Lexer yyl) : base (yyl) { }
    }
    public class KEY : TOKEN
    {
        public override string yyname { get { return "KEY"; } }
        public override int yynum { get { return 48; } }
        public KEY(Lexer yyl) : base (yyl) { }
    }
    public class LEFT : TOKEN
    {
        public override string yyname { get { return "LEFT"; } }
        public override int yynum { get { return 49; } }
        public LEFT(Lexer yyl) : base (yyl) { }
    }
    public class MAPPING : TOKEN
    {
        public override string yyname { get { return "MAPPING"; } }
        public override int yynum { get { return 50; } }
        public MAPPING(Lexer yyl) : base (yyl) { }
    }
    public class NOT : TOKEN
    {
        public override string yyname { get { return "NOT"; } }
        public override int yynum { get { return 51; } }
        public NOT(Lexer yyl) : base (yyl) { }
    }
    /// <summary>
    /// NULL is only the keyword token; it holds no DataType or value of its own.
    /// </summary>
    public class NULL : TOKEN
    {
        public override string yyname { get { return "NULL"; } }
        public override int yynum { get { return 52; } }
        public NULL(Lexer yyl) : base (yyl) { }
    }
    public class OF : TOKEN
    {
        public override string yyname { get { return "OF"; } }
        public override int yynum { get { return 53; } }
        public OF(Lexer yyl) : base (yyl) { }
    }
    public class ON : TOKEN
    {
        public override string yyname { get { return "ON"; } }
        public override int yynum { get { return 54; } }
        public ON(Lexer yyl) : base (yyl) { }
    }
    public class OR : TOKEN
    {
        public override string yyname { get { return "OR"; } }
        public override int yynum { get { return 55; } }
        public OR(Lexer yyl) : base (yyl) { }
    }
    public class OUTER : TOKEN
    {
        public override string yyname { get { return "OUTER"; } }
        public override int yynum { get { return 56; } }
        public OUTER(Lexer yyl) : base (yyl) { }
    }
    public class PRIMARY : TOKEN
    {
        public override string yyname { get { return "PRIMARY"; } }
        public override int yynum { get { return 57; } }
        public PRIMARY(Lexer yyl) : base (yyl) { }
    }
    public class REFERENCES : TOKEN
    {
        public override string yyname { get { return "REFERENCES"; } }
        public override int yynum { get { return 58; } }
        public REFERENCES(Lexer yyl) : base (yyl) { }
    }
    public class RIGHT : TOKEN
    {
        public override string yyname { get { return "RIGHT"; } }
        public override int yynum { get { return 59; } }
        public RIGHT(Lexer yyl) : base (yyl) { }
    }
    public class SELECT : TOKEN
    {
        public override string yyname { get { return "SELECT"; } }
        public override int yynum { get { return 60; } }
        public SELECT(Lexer yyl) : base (yyl) { }
    }
    public class SOME : TOKEN
    {
        public override string yyname { get { return "SOME"; } }
        public override int yynum { get { return 61; } }
        public SOME(Lexer yyl) : base (yyl) { }
    }
    public class SUBSET : TOKEN
    {
        public override string yyname { get { return "SUBSET"; } }
        public override int yynum { get { return 62; } }
        public SUBSET(Lexer yyl) : base (yyl) { }
    }
    public class SUPERSET : TOKEN
    {
        public override string yyname { get { return "SUPERSET"; } }
        public override int yynum { get { return 63; } }
        public SUPERSET(Lexer yyl) : base (yyl) { }
    }
    public class TABLE : TOKEN
    {
        public override string yyname { get { return "TABLE"; } }
        public override int yynum { get { return 64; } }
        public TABLE(Lexer yyl) : base (yyl) { }
    }
    public class TRUE : TOKEN
    {
        public override string yyname { get { return "TRUE"; } }
        public override int yynum { get { return 65; } }
        public TRUE(Lexer yyl) : base (yyl) { }
    }
    public class UNION : TOKEN
    {
        public override string yyname { get { return "UNION"; } }
        public override int yynum { get { return 66; } }
        public UNION(Lexer yyl) : base (yyl) { }
    }
    public class UNIQUE : TOKEN
    {
        public override string yyname { get { return "UNIQUE"; } }
        public override int yynum { get { return 67; } }
        public UNIQUE(Lexer yyl) : base (yyl) { }
    }
    public class VIEW : TOKEN
    {
        public override string yyname { get { return "VIEW"; } }
        public override int yynum { get { return 68; } }
        public VIEW(Lexer yyl) : base (yyl) { }
    }
    public class WHERE : TOKEN
    {
        public override string yyname { get { return "WHERE"; } }
        public override int yynum { get { return 69; } }
        public WHERE(Lexer yyl) : base (yyl) { }
    }
    /// <summary>
    /// Copies the lexer's matched text into value at construction, so value is fixed once the token
    /// exists.
    /// </summary>
    public class INTCONST_1 : INTCONST
    {
        public INTCONST_1(Lexer yym) : base (yym) { value = yytext; }
    }
    public class REALCONST_1 : REALCONST
    {
        public REALCONST_1(Lexer yym) : base (yym) { value=yytext; }
    }
    public class STRINGCONST_1 : STRINGCONST
    {
        public STRINGCONST_1(Lexer yym) : base (yym) { value=yytext; }
    }
    /// <summary>
    /// Its body is the same as STRINGCONST_1's; the two differ only in class, and both report
    /// STRINGCONST and 6.
    /// </summary>
    public class STRINGCONST_2 : STRINGCONST
    {
        public STRINGCONST_2(Lexer yym) : base (yym) { value=yytext; }
    }
    public class ID_1 : ID
    {
        /// <summary>
        /// Fills name from yytext; this is the only place here where an ID gets its name.
        /// </summary>
        public ID_1(Lexer yym) : base (yym) { name=yytext; }
    }
    /// <summary>
    /// STAR is numbered 75 and carries no text.
    /// </summary>
    public class STAR : TOKEN
    {
        public override string yyname { get { return "STAR"; } }
        public override int yynum { get { return 75; } }
        public STAR(Lexer yyl) : base (yyl) { }
    }
}
