/*
 * Represents a comparison between two comparable expressions under one of six operators, rejecting
 * operand pairs whose data types are incompatible, and can build its logical negation as a new
 * condition over the same operands.
 */
using System;

namespace BRIBERIO.DatabaseObjects
{
    public class ComparisonCondition : Condition
    {
        public enum Operator { Equal, NotEqual, Lower, LowerOrEqual, Greater, GreaterOrEqual };
        private ComparableExpression e1;
        private ComparableExpression e2;
        private Operator op;

        public ComparisonCondition(ComparableExpression e1, Operator op, ComparableExpression e2)
        {
            // Only e1's type is asked whether it accepts e2's type, and a failure throws before
            // any field is set.
            if (!e1.DataType.IsCompatible(e2.DataType))
            {
                throw new Exception("");
            }
            this.e1 = e1;
            this.e2 = e2;
            this.op = op;
        }

        public ComparableExpression Expression1
        {
            get { return e1; }
        }

        public ComparableExpression Expression2
        {
            get { return e2; }
        }

        public Operator Op
        {
            get { return op; }
        }

        /// <summary>
        /// Each operator maps to its complement, so Greater becomes LowerOrEqual; negating twice
        /// gives back the original operator, and the operand order is kept.
        /// </summary>
        public Condition Negated()
        {
            Operator newOp;
            switch (op)
            {
                case Operator.Equal: newOp = Operator.NotEqual; break;
                case Operator.Greater: newOp = Operator.LowerOrEqual; break;
                case Operator.GreaterOrEqual: newOp = Operator.Lower; break;
                case Operator.Lower: newOp = Operator.GreaterOrEqual; break;
                case Operator.LowerOrEqual: newOp = Operator.Greater; break;
                // Only NotEqual reaches this branch.
                default: newOp = Operator.Equal; break;
            }

            return new ComparisonCondition(e1, newOp, e2);
        }
    }
}
