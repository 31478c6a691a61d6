/*
 * Models a typed null constant that has no value and always prints as null. It equals every other
 * NullValue whatever its type, while Constant's Equals and CompareTo treat it as unequal to, and
 * incomparable with, other constants.
 */
using System.Collections;
using System.Data.SqlClient;
using System;
using BRIBERIO.DatabaseObjects;

namespace BRIBERIO.LogicObjects
{
    public class NullValue : Constant
    {
        /// <summary>
        /// Uses Constant's protected constructor because the public ones call ToString on the
        /// value, which is null here.
        /// </summary>
        public NullValue(DataType t)
        {
            constValue = null;
            name = "null";
            type = t;
        }

        public override string ToString()
        {
            // The label is never printed here, unlike in Constant.
            return "null";
        }

        /// <summary>
        /// A null has no domain and prints as it does untyped.
        /// </summary>
        public override string TextWithDataTypesAndDomains(System.Collections.Hashtable dataType2Domain, System.Collections.Hashtable domain2Id)
        {
            return ToString();
        }

        public override Term Clone()
        {
            NullValue clone = new NullValue(type);
            clone.label = label;
            clone.labeled = labeled;
            clone.litsel = litsel;
            return clone;
        }

        public override Term Clone(Hashtable ht)
        {
            return Clone();
        }

        public override Term Clone(IDs ids, Hashtable ht)
        {
            return Clone();
        }

        public override bool Equals(object o)
        {
            // The type is ignored, so nulls of different DataTypes are equal; the fixed hash below
            // keeps that consistent.
            if (o is NullValue)
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return "null".GetHashCode();
        }
    }
}
