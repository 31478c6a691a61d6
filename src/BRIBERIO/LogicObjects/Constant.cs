/*
 * Represents a typed constant term: it holds the raw boxed value beside the DataType that Term
 * supplies, and provides typed getters, equality on value and type, ordering, and text output. The
 * static CompareTo overloads form a chain. The DataType version allows only integer against real
 * across types, then dispatches on the type enum to the long, double or ordinal string comparers.
 * The object version dispatches on the boxed runtime type instead. ToString and Clone carry an
 * optional label, which prints as a caret suffix.
 */
using System.Collections;
using System.Data.SqlClient;
using System;
using BRIBERIO.DatabaseObjects;
using BRIBERIO.CQCMethod;

namespace BRIBERIO.LogicObjects
{
    public class Constant : Term
    {
        /// <summary>
        /// Boxed value. The DataType-based comparers unbox integers as long and reals as double, so
        /// a value boxed as any other type throws InvalidCastException there.
        /// </summary>
        protected object constValue;
        /// <summary>
        /// Printed after a caret by ToString only while labeled is true; e.g. label 2 on integer 7
        /// prints 7^2.
        /// </summary>
        public int label = -1;
        public bool labeled = false;
        /// <summary>
        /// Clone copies this reference, so the clone shares the same object.
        /// </summary>
        public LiteralSelection litsel = null;
        /// <summary>
        /// Clone does not carry this over, so a clone's alternatives stays null.
        /// </summary>
        public TermsList alternatives = null;

        /// <summary>
        /// Leaves constValue unset so that a subclass such as NullValue can fill in value, name and
        /// type itself.
        /// </summary>
        protected Constant()
        {
        }

        /// <summary>
        /// The term's name is v.ToString(), so v must be non-null here.
        /// </summary>
        public Constant(object v, DataType t) : base(v.ToString(), t)
        {
            constValue = v;
        }

        /// <summary>
        /// Name and value both come from c.Value; the DataType is built from c's declared type
        /// within ids. The real and string overloads below work the same way.
        /// </summary>
        public Constant(IntConstant c, IDs ids)
            : base(c.Value.ToString(), new DataType(c.DataType, ids))
        {
            constValue = c.Value;
        }

        public Constant(RealConstant c, IDs ids)
            : base(c.Value.ToString(), new DataType(c.DataType, ids))
        {
            constValue = c.Value;
        }

        public Constant(StringConstant c, IDs ids)
            : base(c.Value.ToString(), new DataType(c.DataType, ids))
        {
            constValue = c.Value;
        }

        public override object GetValue()
        {
            return constValue;
        }

        /// <summary>
        /// Returns -1 for a non-integer constant, which can't be told apart from a stored -1, so
        /// callers check IsInteger first. GetReal and GetChar follow the same pattern with -1 and
        /// an empty string.
        /// </summary>
        public override long GetInteger()
        {
            if (IsInteger)
            {
                return Convert.ToInt64(constValue);
            }
            return -1;
        }

        public override double GetReal()
        {
            if (IsReal)
            {
                return Convert.ToDouble(constValue);
            }
            return -1;
        }

        public override string GetChar()
        {
            if (IsChar)
            {
                return Convert.ToString(constValue);
            }
            return "";
        }

        /// <summary>
        /// VirtualConstant and NullValue are tested before the Constant branch, so neither ever
        /// equals a plain constant, even though NullValue derives from Constant. Otherwise both
        /// value and type must match, so integer 1 and real 1.0 are unequal.
        /// </summary>
        public override bool Equals(object o)
        {
            if (o is VirtualConstant)
            {
                return false;
            }
            if (o is NullValue)
            {
                return false;
            }
            if (o is Constant)
            {
                Constant c = (Constant)o;
                return constValue.Equals(c.constValue) && type.Equals(c.type);
            }
            return false;
        }

        public override int GetHashCode()
        {
            // XOR of the value and type hashes, which keeps it consistent with Equals, since
            // Equals uses both.
            return constValue.GetHashCode() ^ type.GetHashCode();
        }

        /// <summary>
        /// Ordering is defined only between plain constants; a VirtualConstant, a NullValue or any
        /// non-constant term makes it throw.
        /// </summary>
        public override int CompareTo(Term t)
        {
            if (t is VirtualConstant || t is NullValue)
            {
                throw new Exception("");
            }
            if (t is Constant)
            {
                Constant c = (Constant)t;
                return CompareTo(type, constValue, c.type, c.constValue);
            }
            throw new Exception("Cannot compare a constant with a variable");
        }

        /// <summary>
        /// Integer against real compares numerically in either order. Any other pair of differing
        /// types throws, and equal types go to the enum dispatcher. E.g. Integer 3 against Real 2.5
        /// gives 1.
        /// </summary>
        public static int CompareTo(DataType dt1, object o1, DataType dt2, object o2)
        {

            if (dt1.type == DataTypeEnum.Integer && dt2.type == DataTypeEnum.Real)
            {
                return CompareTo((long)o1, (double)o2);
            }
            else
                if (dt1.type == DataTypeEnum.Real && dt2.type == DataTypeEnum.Integer)
                {
                    return CompareTo((double)o1, (long)o2);
                }
                else
                    if (dt1.type != dt2.type)
                    {
                        throw new Exception("Cannot compare constants of different types");
                    }

            return CompareTo(dt1.type, o1, o2);
        }

        /// <summary>
        /// Unboxes by the declared type, so the boxed value must match it exactly: an Integer
        /// constant holding a boxed int rather than a long throws InvalidCastException.
        /// </summary>
        public static int CompareTo(DataTypeEnum type, object o1, object o2)
        {
            switch (type)
            {
                case DataTypeEnum.Integer:
                    return CompareTo((long)o1, (long)o2);
                case DataTypeEnum.Real:
                    return CompareTo((double)o1, (double)o2);
                case DataTypeEnum.Char:
                    return CompareTo((string)o1, (string)o2);
                default:
                    throw new Exception("Cannot compare a constant with a constant of unknown type");
            }
        }

        public static int CompareTo(long o1, long o2)
        {
            if (o1 < o2)
            {
                return -1;
            }
            else
                if (o1 > o2)
                {
                    return 1;
                }

            return 0;
        }

        /// <summary>
        /// If either operand is NaN, neither test holds and the result is 0.
        /// </summary>
        public static int CompareTo(double o1, double o2)
        {
            if (o1 < o2)
            {
                return -1;
            }
            else
                if (o1 > o2)
                {
                    return 1;
                }

            return 0;
        }

        /// <summary>
        /// The long is implicitly widened to double before each comparison.
        /// </summary>
        public static int CompareTo(long o1, double o2)
        {
            if (o1 < o2)
            {
                return -1;
            }
            else
                if (o1 > o2)
                {
                    return 1;
                }

            return 0;
        }

        public static int CompareTo(double o1, long o2)
        {
            if (o1 < o2)
            {
                return -1;
            }
            else
                if (o1 > o2)
                {
                    return 1;
                }

            return 0;
        }

        /// <summary>
        /// Compares by UTF-16 code unit, with no culture rules. When one string is a prefix of the
        /// other, it returns the length difference rather than just its sign: "ab" against "abcd"
        /// gives -2, while "b" against "abc" gives 1 at the first character.
        /// </summary>
        public static int CompareTo(string o1, string o2)
        {
            int l1 = o1.Length;
            int l2 = o2.Length;
            for (int i = 0; i < l1 && i < l2; i++)
            {
                int c1 = (int)o1[i];
                int c2 = (int)o2[i];
                if (c1 < c2)
                {
                    return -1;
                }
                else
                    if (c1 > c2)
                    {
                        return 1;
                    }
            }
            return l1 - l2;
        }

        /// <summary>
        /// Dispatches on runtime types. Any pair that isn't two longs or doubles is cast to string,
        /// so e.g. a long against a string throws InvalidCastException.
        /// </summary>
        public static int CompareTo(object o1, object o2)
        {
            if (o1 is long)
            {
                if (o2 is long)
                {
                    return CompareTo((long)o1, (long)o2);
                }
                if (o2 is double)
                {
                    return CompareTo((long)o1, (double)o2);
                }
            }
            else
                if (o1 is double)
                {
                    if (o2 is long)
                    {
                        return CompareTo((double)o1, (long)o2);
                    }
                    if (o2 is double)
                    {
                        return CompareTo((double)o1, (double)o2);
                    }
                }
                
            return CompareTo((string)o1, (string)o2);
        }

        public override string ToString()
        {
            string r;
            // Char values are quoted, so a labeled char abc with label 1 prints 'abc'^1.
            if (type.type == DataTypeEnum.Char)
            {
                r = "'" + constValue + "'";
            }
            else
            {
                r = "" + constValue;
                if (type.type == DataTypeEnum.Real)
                {
                    // Real text follows the current culture, which may use a comma as the decimal
                    // separator; the replace turns 3,5 into 3.5.
                    r = r.Replace(",", ".");
                }
            }
            if (labeled)
            {
                r += "^" + label;
            }
            return r;
        }

        public override string TextWithDataTypesAndDomains(System.Collections.Hashtable dataType2Domain, System.Collections.Hashtable domain2Id)
        {
            try
            {
                // Appends the type's text after a colon; if building that text throws, the plain
                // ToString form is returned instead.
                return ToString() + ":" + type.ToString();
            }
            catch
            {
                return ToString();
            }
        }

        public override Term Clone()
        {
            // Goes through the public constructor, so name is recomputed from the value; label,
            // labeled and litsel are then copied.
            Constant clone = new Constant(constValue, type);
            clone.label = label;
            clone.labeled = labeled;
            clone.litsel = litsel;
            return clone;
        }

        /// <summary>
        /// A constant contains no variables to rename, so both mapping overloads return the same
        /// copy as Clone().
        /// </summary>
        public override Term Clone(Hashtable ht)
        {
            return Clone();
        }

        public override Term Clone(IDs ids, Hashtable ht)
        {
            return Clone();
        }
    }
}
