using System;
using System.Collections.Generic;
using System.Linq;
using BRIBERIO.LogicObjects;
using System.IO;
using BRIBERIO.DatabaseObjects;
using Constant = BRIBERIO.LogicObjects.Constant;

namespace SqlAssertions
{
    class OutputPrinter
    {
        /// <summary>
        /// Head and body share one symbol table, so a variable gets the same name in both.
        /// </summary>
        public static void Print(Rule r, StreamWriter writer)
        {
            Dictionary<Variable, string> symbolTable = new Dictionary<Variable, string>();
            Print(r.Head, symbolTable, writer);
            Print(r.Body, symbolTable, writer);
        }

        public static void Print(LiteralsList lits, StreamWriter writer)
        {
            Dictionary<Variable, string> symbolTable = new Dictionary<Variable, string>();
            Print(lits, symbolTable, writer);
        }

        /// <summary>
        /// The body is written as ":- " followed by its literals separated by ", ", then a newline;
        /// an empty list prints just ":- ".
        /// </summary>
        private static void Print(LiteralsList lits, Dictionary<Variable, string> symbolTable, StreamWriter writer)
        {
            // print body
            writer.Write(":- ");
            bool begin = true;
            foreach (Literal l in lits)
            {
                if (begin)
                {
                    begin = false;
                }
                else
                {
                    writer.Write(", ");
                }
                Print(l, symbolTable, writer);
            }

            writer.WriteLine();
        }

        public static void Print(Literal lit, Dictionary<Variable, string> symbolTable, StreamWriter writer)
        {
            // Built-ins are written infix as left operand, the operator name, then right operand;
            // a one-term built-in such as is_null is written as its term, a space, and its name.
            if (lit.IsBuiltIn)     // built-in
            {
                Print(lit.Terms[0], symbolTable, writer);
                if (lit.Terms.Count == 1)
                {
                    writer.Write(" " + lit.Name);
                }
                else
                {
                    writer.Write(lit.Name);
                    Print(lit.Terms[1], symbolTable, writer);
                }
            }
            else // predicate
            {
                // A negated predicate is wrapped in not(...), and the closing parenthesis after
                // the argument list matches it.
                if (lit.IsNegated)
                {
                    writer.Write("not(");
                }
                writer.Write(lit.Name);
                writer.Write("(");
                bool begin = true;
                foreach (Term t in lit.Terms)
                {
                    if (begin)
                    {
                        begin = false;
                    }
                    else
                    {
                        writer.Write(", ");
                    }
                    Print(t, symbolTable, writer);
                }
                writer.Write(")");

                if (lit.IsNegated)
                {
                    writer.Write(")");
                }
            }
        }

        public static void Print(Term te, Dictionary<Variable, string> symbolTable, StreamWriter writer)
        {
            if (te.IsVariable)
            {
                Print((Variable)te, symbolTable, writer);
            }
            else // constant
            {
                Print((Constant)te, writer);
            }
        }

        /// <summary>
        /// A variable seen for the first time is named "_" plus the table size, so names come out
        /// as _0, _1, _2 in order of first appearance within one table.
        /// </summary>
        public static void Print (Variable v, Dictionary<Variable, string> symbolTable, StreamWriter writer)
        {
            string s;
            if (symbolTable.ContainsKey(v))
            {
                s = symbolTable[v];
            }
            else
            {
                s = "_" + symbolTable.Count;
                symbolTable.Add(v, s);
            }
            writer.Write(s);
        }

        public static void Print(Constant c, StreamWriter writer)
        {
            string s = c.GetValue().ToString();
            writer.Write(s);
        }
    }

    /// <summary>
    /// Computes predicates and attributes that are exposed through comparisons
    /// </summary>
    class DerivedPredicateMentions
    {
        Dictionary<string, HashSet<int>> accessedAttrIndxs;

        /// <summary>
        /// Records, for each head position, whether that head variable also appears in a built-in
        /// literal of the same rule body, or is passed on into a negated derived literal at a
        /// position already recorded for that predicate. Inner rules come before the rules that
        /// use them, so one pass is enough.
        /// </summary>
        public static DerivedPredicateMentions Compute(RulesList rules, Database db)
        {
            DerivedPredicateMentions result = new DerivedPredicateMentions();

            // let's find the attributes that appear in comparisons
            // these attributes participate in DERIVED predicates, 
            // in order to make an attribute appear in comparisons, we need to insert symbolic values for it
            // so we need to find the attributes
            // X1, X2, ... XK
            // theta(p(Y1, Y2, ... Yk)) -- where theta is a built-in in the rule body
            // then, we know that  position Y1 of p is exposed due to comparison attached to p
            foreach (Rule rule in rules)
            {
                int attrIndx = 0;
                // Only variables can appear in comparisons; constants in the head are skipped.
                foreach (Term t in rule.Head.Terms)
                {
                    if (t is Variable && (AppearsInComparison((Variable)t, rule.Body) || IsPassedOnToAccessedAttribute((Variable)t, rule.Body, result)))
                    {
                        // Positions are zero-based; p(X, Y) with only Y in a comparison records
                        // index 1 for p.
                        result.Add(rule.Head.Name, attrIndx);
                    }
                    attrIndx++;
                }
            }

            return result;
        }

        private static bool AppearsInComparison(Variable v, LiteralsList lits)
        {
            foreach (Literal lit in lits)
            {
                if (lit.IsBuiltIn) // built-in 
                {
                    if (lit.Terms.Contains(v))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private static bool IsPassedOnToAccessedAttribute(Variable v, LiteralsList lits, DerivedPredicateMentions mentions)
        {
            foreach (Literal lit in lits)
            {
                if (lit.IsNegated && mentions.Contains(lit.Name))
                {
                    for (int i = 0; i < lit.Terms.Count; i++)
                    {
                        if (lit.Terms[i].Equals(v) && mentions.GetAccessedAttributeIndexes(lit.Name).Contains(i))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public DerivedPredicateMentions()
        {
            accessedAttrIndxs = new Dictionary<string, HashSet<int>>();
        }

        /// <summary>
        /// Returns false when the index was already recorded for the predicate.
        /// </summary>
        public bool Add(string predicate, int attrIndx)
        {
            if (accessedAttrIndxs.ContainsKey(predicate))
            {
                return accessedAttrIndxs[predicate].Add(attrIndx);
            }
            else
            {
                HashSet<int> newset = new HashSet<int>();
                newset.Add(attrIndx);
                accessedAttrIndxs.Add(predicate, newset);
                return true;
            }
        }

        public HashSet<int> GetAccessedAttributeIndexes(string predicate)
        {
            if (accessedAttrIndxs.ContainsKey(predicate))
            {
                return accessedAttrIndxs[predicate];
            }
            else
            {
                // Callers get null, not an empty set, for a predicate with no recorded positions.
                return null;
            }
        }

        public bool Contains(string predicate)
        {
            return accessedAttrIndxs.ContainsKey(predicate);
        }
    }
}
