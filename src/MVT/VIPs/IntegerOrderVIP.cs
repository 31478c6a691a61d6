/*
 * Builds the candidate terms for an integer-ordered data type. The domain's own terms are cloned,
 * and then a virtual constant is added for each gap where the integers can still hold a value not
 * already in the domain: before the first term, between each consecutive pair, and after the last.
 * With no domain terms, a single constant 0 is returned instead. Instantiating virtual constants
 * is passed to the negation VIP.
 */
using System;
using System.Linq;
using BRIBERIO.LogicObjects;
using BRIBERIO.CQCMethod;

namespace MVT.VIPs
{
    public class IntegerOrderVIP
    {
        public static TermsList GetConstants(DataType dt, DomainInfo di)
        {
            TermsList result = new TermsList();

            TermsList domainConstants = di.Terms;

            foreach (Term t in domainConstants)
            {
                result.AddWithoutClone(t.Clone());
            }

            int i;
            if (result.Count > 0)
            {
                // The loop runs Count+1 times. i=0 is the gap before the first term, i=Count is
                // the gap after the last, and any other i is the gap between terms i-1 and i.
                for (i = 0; i <= domainConstants.Count; i++)
                {
                    if (i == domainConstants.Count) /* at the end */
                    {
                        //Verify if there is room.
                        if (IsThereRoomBetween(domainConstants[i - 1], null, di))
                            result.AddWithoutClone(new VirtualConstant(domainConstants[i - 1], null, dt));
                    }
                    else if (i == 0) /* at the begining */
                    {
                        //Verify if there is room.
                        if (IsThereRoomBetween(null, domainConstants[0], di))
                            result.AddWithoutClone(new VirtualConstant(null, domainConstants[0], dt));
                    }
                    else
                    {
                        //Verify if there is room.
                        if (IsThereRoomBetween(domainConstants[i - 1], domainConstants[i], di))
                            result.AddWithoutClone(new VirtualConstant(domainConstants[i - 1], domainConstants[i], dt));
                    }
                }
            }
            else
            {
                result.AddWithoutClone(new Constant(0L, dt));
            }
            return result;
        }

        private static bool IsThereRoomBetween(Term t1, Term t2, DomainInfo di)
        {
            // Both terms must be Constants. A null term stays null and stands for an unbounded
            // side.
            Constant constant1 = (Constant)t1;
            Constant constant2 = (Constant)t2;

            // A virtual bound is resolved to a real constant, walking MinValue on the left and
            // MaxValue on the right.
            while (constant1 != null && constant1 is VirtualConstant)
                constant1 = (Constant)((VirtualConstant)constant1).MinValue;

            while (constant2 != null && constant2 is VirtualConstant)
                constant2 = (Constant)((VirtualConstant)constant2).MaxValue;

            if (constant1 != null && constant2 != null)
            {
                long value1 = (long)(constant1.GetValue());
                long value2 = (long)(constant2.GetValue());

                int indexOfConstant1 = di.GetConstantIndex(constant1);
                int indexOfConstant2 = di.GetConstantIndex(constant2);

                // Compares the integers strictly between the two values with the domain constants
                // between them. For example, values 3 and 7 leave 3 integers; at indices 2 and 4,
                // one domain constant sits between them and 3 > 1 means there is room. At indices
                // 2 and 6, 3 > 3 is false.
                return ((value2 - value1 - 1) > (indexOfConstant2 - indexOfConstant1 - 1));
            }
            else if (constant1 != null && constant2 == null)
            {
                //Exists INF
                return true;
            }
            else if (constant1 == null && constant2 != null)
            {
                //Exists -INF
                return true;
            }
            else
            {
                // Both sides are unbounded.
                return true;
            }
        }

        public static void InstantiateVirtualConstants(DomainInfo di, Substitution subs)
        {
            IntegerNegationVIP.InstantiateVirtualConstants(di, subs);
        }
    }
}
