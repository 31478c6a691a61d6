using System;
using LO = BRIBERIO.LogicObjects;
namespace BRIBERIO.LogicObjects
{
	public struct DataType
	{		
		public DataTypeEnum type;
		public int size;  // The size of the datatype. Only relevant for values
		                  // of type Char
		public uint id;

		public DataType(DataTypeEnum t, IDs ids)
		: this(t, 0, ids)
		{
		}

		/// <summary>
		/// Each construction takes a fresh id from ids, so two values of equal type and size still
		/// get different ids.
		/// </summary>
		public DataType(DataTypeEnum t, int s, IDs ids)
		{
			type = t;
			size = s;
			id = ids.DataTypeID;
		}

		public DataType(DataType dt)
		{
			type = dt.type;
			size = dt.size;
			id = dt.id;
		}

		/// <summary>
		/// Any other DatabaseObjects type throws, so a new subclass must get a branch here.
		/// Fixed-length strings use Length and variable-length strings use MaximumLength, so
		/// CHAR(10) and VARCHAR(10) both become Char with size 10.
		/// </summary>
		public DataType(BRIBERIO.DatabaseObjects.DataType dt, IDs ids)
		{
			id = ids.DataTypeID;
			size = 0;
			if (dt is BRIBERIO.DatabaseObjects.IntDataType)
				type = DataTypeEnum.Integer;
			else if (dt is BRIBERIO.DatabaseObjects.RealDataType)
				type = DataTypeEnum.Real;
			else if (dt is BRIBERIO.DatabaseObjects.StringConstantDataType)
			{
				type = DataTypeEnum.Char;
				size = ((BRIBERIO.DatabaseObjects.StringConstantDataType) dt).Length;
			}
			else if (dt is BRIBERIO.DatabaseObjects.StringVariableDataType)
			{
				type = DataTypeEnum.Char;
				size = ((BRIBERIO.DatabaseObjects.StringVariableDataType) dt).MaximumLength;
			}
			else if (dt is BRIBERIO.DatabaseObjects.NullDataType)
			{
				type = DataTypeEnum.Null;
			}
			else
			{
				throw(new Exception(""));
			}
		}

		/**
		  This function tests if dt is type compatible with the called DataType.
		  DataTypes are compatible if implicit promotion is possible from the called
		  DataType to dt. E.g. INTEGER can be promoted to REAL, see SQL92 self.
		  If "a + b" was a value expression the data type of "b" should be promoted.

		  Null can be compared to any type at any time and is hence always compatible
		*/
		public bool IsCompatible(DataType dt)
		{
			switch (type)
			{
				case DataTypeEnum.Integer:
				case DataTypeEnum.Real:
					return dt.type == DataTypeEnum.Integer || dt.type == DataTypeEnum.Real ||
						dt.type == DataTypeEnum.Null;
				case DataTypeEnum.Char:
					return dt.type == DataTypeEnum.Char ||
						dt.type == DataTypeEnum.Null;
				default:
					return true;
			}
		}

		/// <summary>
		/// Throws if the types are incompatible. Real is more general than Integer and Null,
		/// Integer only than Null, and Char only than a shorter Char, e.g. Char(10) over Char(5)
		/// but not over Char(10).
		/// </summary>
		public bool IsMoreGeneral(DataType dt)
		{
			if (!IsCompatible(dt))
				throw(new Exception(""));
			switch (type)
			{
				case DataTypeEnum.Real:
					return !(dt.type == DataTypeEnum.Real);
				case DataTypeEnum.Integer:
					return dt.type == DataTypeEnum.Null;
				case DataTypeEnum.Char:
					return size > dt.size;
				default:
					return false;
			}
		}

		/// <summary>
		/// id is left out of both the hash and Equals, so types differing only in id count as
		/// equal.
		/// </summary>
		public override int GetHashCode()
		{
			return type.GetHashCode() ^ size.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			return (obj is DataType) && type == ((DataType) obj).type && size == ((DataType) obj).size;
		}

		public override string ToString()
		{
			if (type.Equals(LO.DataTypeEnum.Char))
				return type.ToString() + "(" + size + ")";
			else
				return type.ToString();
		}

		/// <summary>
		/// Integer maps to Int64, Real to Double and Char to string; Null and any other kind give
		/// null.
		/// </summary>
		public static Type DataTypeToType(DataType dt)
		{
			if (dt.type == DataTypeEnum.Integer)
			{
				Int64 i = 0;
				return i.GetType();
			}
			else if (dt.type == DataTypeEnum.Real)
			{
				Double d = 0;
				return d.GetType();
			}
			else if (dt.type == DataTypeEnum.Char)
			{
				string s = "";
				return s.GetType();
			}
			else
				return null;
		}
	}
}
