/*
 * Rewrites rules and literal lists so that each positive literal over a table of the Database
 * becomes per-column literals named table_column, each pairing one shared fresh variable with that
 * column's term. Literals of predicates in DerivedPredicateMentions keep only their accessed
 * positions. Variable occurrences are counted first; Rewrite(Rule) adds the head's accessed
 * variables to that count, and only then is the body rewritten. A table column is kept when it
 * holds a non-variable term or a variable counted more than once. A table literal with no kept
 * column becomes name(fresh).
 */
using System;
using System.Collections.Generic;
using BRIBERIO.LogicObjects;
using BRIBERIO.DatabaseObjects;
using IDs = BRIBERIO.LogicObjects.IDs;
using DataType = BRIBERIO.LogicObjects.DataType;

namespace SqlAssertions
{
    class AttrAsTableRewriter
    {
        public static Rule Rewrite(Rule rule, Database db, IDs ids, DerivedPredicateMentions devPredMentions) {

            System.Collections.Generic.HashSet<int> newvarIndexes = devPredMentions.GetAccessedAttributeIndexes(rule.Head.Name);
            if (newvarIndexes == null) {
                // Thrown when GetAccessedAttributeIndexes gives null for the head's name; the
                // head's terms at accessed positions must also be Variables, or the casts below
                // throw InvalidCastException.
                throw new Exception("");
            }

            VariableOccurrenceCount count = VariableOccurrenceCount(rule.Body, devPredMentions);
            // Head variables at accessed positions get one extra count, or 2 if absent from the
            // body, so a variable used once in the body but returned by the head passes the >1
            // test. E.g. p(X,Y) :- t(X,Y) with accessed {1}: Y goes to 2 and X stays 1, giving
            // p(Y) :- t_b(T,Y), where b is t's second column.
            for (int i = 0; i < rule.Head.Terms.Count; i++) {
                if (newvarIndexes.Contains(i)) {
                    if (count.Contains((Variable)rule.Head.Terms[i])) {
                        count[(Variable)rule.Head.Terms[i]] += 1;
                    }
                    else {
                        count.Add((Variable)rule.Head.Terms[i], 2);                        
                    }                    
                }
            }

            // Must come after the head adjustment, since AccessedAttributes reads these counts.
            LiteralsList body = Rewrite(rule.Body, db, ids, count, devPredMentions);
            TermsList newvars = new TermsList();
            // The new head keeps only the accessed positions, in their original order.
            for (int i = 0; i < rule.Head.Terms.Count; i++) {
                if (newvarIndexes.Contains(i)) {
                    newvars.Add(rule.Head.Terms[i]);
                }
            }
            Literal head = new Literal(rule.Head.Name, newvars);
            Rule r = new Rule(head, body);
            return r;
        }

        public static LiteralsList Rewrite(LiteralsList lits, Database db, IDs ids, DerivedPredicateMentions devPredMentions)
        {
            // Counts come from the literals alone, with no head adjustment.
            VariableOccurrenceCount count = VariableOccurrenceCount(lits, devPredMentions);
            return Rewrite(lits, db, ids, count, devPredMentions);
        }

        private static LiteralsList Rewrite(LiteralsList lits, Database db, IDs ids, VariableOccurrenceCount count, DerivedPredicateMentions devPredMentions)
        {
            LiteralsList list = new LiteralsList();
            foreach (Literal l in lits)
            {
                // Built-ins, negated literals (table or not) and names that are not tables take
                // this branch; only positive table literals are split.
                if (l.IsBuiltIn || l.IsNegated || db.Tables[l.Name] == null)
                {
                    if (devPredMentions.Contains(l.Name))
                    {
                        System.Collections.Generic.HashSet<int> newvarIndexes = devPredMentions.GetAccessedAttributeIndexes(l.Name);
                        TermsList newvars = new TermsList();
                        for (int i = 0; i < l.Terms.Count; i++)
                        {
                            if (newvarIndexes.Contains(i))
                            {
                                newvars.Add(l.Terms[i]);
                            }
                        }
                        Literal l2 = new Literal(l.Name, newvars);
                        // Negation is copied onto the projected literal, and terms outside the
                        // accessed set are discarded.
                        if (l.IsNegated)
                        {
                            l2.Negate();
                        }
                        list.AddWithoutClone(l2);

                    }
                    else
                    {
                        // Literals of other predicates pass through as the same object, not a
                        // copy.
                        list.AddWithoutClone(l);
                    }
                }
                else
                {
                    List<AccessedAttribute> attrs = AccessedAttributes(l, count, db);
                    if (attrs.Count > 0)
                    {
                        // One fresh variable per table literal is shared by all its column
                        // literals, so they stay bound together. E.g. t(X,5,Z) with columns a, b,
                        // c, where X is counted 2 and Z 1, becomes t_a(T,X), t_b(T,5).
                        Variable tid = NewVariable(ids);
                        foreach (AccessedAttribute aa in attrs)
                        {
                            TermsList ts = new TermsList();
                            ts.AddWithoutClone(tid);
                            ts.AddWithoutClone(aa.Term);
                            Literal l2 = new Literal(l.Name + "_" + aa.Attribute, ts);
                            list.AddWithoutClone(l2);
                        }                        
                    }
                    else
                    {
                        // With no kept column the literal still stays in the body, as name(fresh)
                        // with a single term.
                        TermsList ts = new TermsList();
                        ts.AddWithoutClone(NewVariable(ids));
                        Literal l2 = new Literal(l.Name, ts);
                        list.AddWithoutClone(l2);
                    }
                }
            }
            return list;
        }

        private static Variable NewVariable(IDs ids)
        {
            // Each call builds a new Variable with a null name and Null data type.
            return new Variable(null, new DataType(DataTypeEnum.Null, ids), ids);
        }


        /// <summary>
        /// A variable's first occurrence counts 1; later ones add to it inside built-ins, positive
        /// table literals, or negated derived literals at accessed positions.
        /// </summary>
        public static VariableOccurrenceCount VariableOccurrenceCount(LiteralsList lits, DerivedPredicateMentions dpm)
        {
            VariableOccurrenceCount count = new VariableOccurrenceCount();
            foreach (Literal l in lits)
            {
                int i = 0;
                foreach (Term t in l.Terms)
                {
                    if (t.IsVariable)
                    {
                        Variable v = (Variable)t;
                        if (count.Contains(v))
                        {
                            //cassertions are joined to delta tables by using derived undefined predicate as joining variable
                            //for delta tables, all columns should be counted as selecting columns
                            //a repeat in a positive table literal is a join, so it counts as well
                            if (l.IsBuiltIn || (!l.IsNegated && !dpm.Contains(l.Name)) || (l.IsNegated && dpm.Contains(l.Name) && dpm.GetAccessedAttributeIndexes(l.Name).Contains(i)))
                            {
                                int c = count[v];
                                count[v] = c + 1;
                            }
                        }
                        else
                        {
                            // A first occurrence is recorded in any literal kind, including
                            // positive derived literals and negated non-derived ones, where
                            // repeats add nothing.
                            count.Add(v, 1);
                        }
                    }
                    // Advances for every term, not just variables, so i matches the positions that
                    // GetAccessedAttributeIndexes uses.
                    i++;
                }
            }
            return count;
        }

        /// <summary>
        /// Columns are matched to terms by position, so the literal's arity must not exceed the
        /// table's column count. Every variable already has a count, because the counts were built
        /// from these same literals.
        /// </summary>
        private static List<AccessedAttribute> AccessedAttributes(Literal lit, VariableOccurrenceCount count, Database db)
        {
            List<AccessedAttribute> attrs = new List<AccessedAttribute>();
            Table t = db.Tables[lit.Name];
            for (int i = 0; i < lit.Terms.Count; i++)
            {
                if (lit.Terms[i].IsVariable)
                {
                    if (count[(Variable)lit.Terms[i]] > 1)
                    {
                        attrs.Add(new AccessedAttribute(t.Columns[i].Name, lit.Terms[i]));
                    }
                }
                else
                {
                    // Non-variable terms such as constants are kept whatever the counts.
                    attrs.Add(new AccessedAttribute(t.Columns[i].Name, lit.Terms[i]));
                }
            }
            return attrs;
        }
    }

    /// <summary>
    /// Wraps a Dictionary keyed by Variable, so lookups rely on Variable's Equals and GetHashCode.
    /// Reading an absent variable throws KeyNotFoundException, and adding one twice throws
    /// ArgumentException.
    /// </summary>
    class VariableOccurrenceCount
    {
        private System.Collections.Generic.Dictionary<Variable, int> count;

        public VariableOccurrenceCount()
        {
            count = new System.Collections.Generic.Dictionary<Variable, int>();
        }

        public int this[Variable v]
        {
            get { return count[v]; }
            set { count[v] = value; }

        }

        public bool Contains(Variable v)
        {
            return count.ContainsKey(v);
        }

        public void Add(Variable v, int count)
        {
            this.count.Add(v, count);
        }
    }

    /// <summary>
    /// Pairs a table column's name with the term found at that column; each pair becomes one
    /// table_column literal.
    /// </summary>
    class AccessedAttribute
    {
        private string attribute;
        private Term te;

        public AccessedAttribute(string attrname, Term te)
        {
            attribute = attrname;
            this.te = te;
        }

        public string Attribute
        {
            get {return attribute ;}
        }

        public Term Term
        {
            get { return te; }
        }

        
    }
}
