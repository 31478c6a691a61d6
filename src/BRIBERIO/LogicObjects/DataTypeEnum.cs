using System;

namespace BRIBERIO.LogicObjects
{
    /// <summary> Available simple data types. </summary>
    public enum DataTypeEnum { Integer, Real, Char, Null }
}
