using System;

namespace BRIBERIO.DatabaseObjects
{

/// <summary>
/// Base of every column. Equality is by instance, but the hash combines name and data type, so
/// distinct columns with the same name and type share a bucket yet stay unequal.
/// </summary>
public abstract class Column : ComparableExpression
{
	protected string name;
	protected DataType dataType;

	public Column(string name, DataType dataType) 
	{	
		this.name = name;
		this.dataType = dataType;
	}

	protected Column() {}

	public string Name {
		get { return name; }
	}

	public DataType DataType {
		get { return dataType; }
	}

	/// <summary>
	/// Column declares no == operator, so this compares references and only the same instance is
	/// equal.
	/// </summary>
	public override bool Equals(Object obj) {
		return (obj is Column) && (this == (Column)obj);
	}

	public override int GetHashCode() {
		// An unaliased constant in a select list has no name.
		return (name != null ? name.GetHashCode() : 0) ^ dataType.GetHashCode();
	}
}

public class BaseColumn : Column
{
	public BaseColumn(string name, DataType dataType) : base(name, dataType) {}
	public BaseColumn(Column column) : base(column.Name, column.DataType){}
	public BaseColumn(Column column, string name) : base(name, column.DataType){}
}

public abstract class NonBaseColumn : Column
{
	public NonBaseColumn(string name, DataType dataType) : base(name, dataType) {}
	protected NonBaseColumn() {}
}

public class DerivedColumn : NonBaseColumn
{
	protected Column column;

	public DerivedColumn(Column column) : base(column.Name, column.DataType) {
		this.column = column;
	}

	public DerivedColumn(Column column, string name) : base(name, column.DataType) {
		this.column = column;
	}
	
	protected DerivedColumn() {}
	
	public Column UnderlyingColumn {
		get { return column; }
	}
	
	public override int GetHashCode() {
		return base.GetHashCode() ^ column.GetHashCode();
	}
	
}

public class UnionColumn : DerivedColumn
{
	private Column column2;

	/// <summary>
	/// Type of a column merged from two union branches: column1's type picks the branch and column2
	/// can only widen it.
	/// </summary>
	public UnionColumn(string name, Column column1, Column column2, IDs ids) {

		this.name = name;
		this.column = column1;
		this.column2 = column2;

		// data type

		// column1 = int
		if (column1.DataType is IntDataType) {
			// An int merged with a real widens to real. Any other second type keeps int.
			if (column2.DataType is RealDataType) {
				dataType = new RealDataType(ids);
			} else {
				dataType = new IntDataType(ids);
			}
		}

		// column1 = real
		else if (column1.DataType is RealDataType) {
			dataType = new RealDataType(ids);
		}

		// column1 = string, column2 = null: the string side's type, as for null with a string
		else if (column1.DataType is StringDataType && column2.DataType is NullDataType) {
			dataType = column1.DataType;
		}

		// column1 = string constant, column2 = string constant or variable
		else if (column1.DataType is StringConstantDataType) {
				
			// column1 = string constant, column2 = string variable
			if (column2.DataType is StringVariableDataType) {

				// size of column1 > maximum size
				if (((StringConstantDataType)column1.DataType).Length > ((StringVariableDataType)column2.DataType).MaximumLength) {
					// A constant of length 5 with a variable of maximum 3 gives a variable of
					// maximum 5, so the result is never shorter than either side.
					dataType = new StringVariableDataType(((StringConstantDataType)column1.DataType).Length, ids);
				} else {
					dataType = new StringVariableDataType(((StringVariableDataType)column2.DataType).MaximumLength, ids);
				}
			}
			// column1 = string constant, column 2 = string constant
			else { 
				// length of column1 > length of column2
				if (((StringConstantDataType)column1.DataType).Length > ((StringConstantDataType)column2.DataType).Length) {
					// Unequal constant lengths, e.g. 3 and 7, give a variable string of maximum 7,
					// since rows may have either length. Only equal lengths stay constant.
					dataType = new StringVariableDataType(((StringConstantDataType)column1.DataType).Length, ids);
				}
				// length of column1 < length of column2
				else if (((StringConstantDataType)column1.DataType).Length < ((StringConstantDataType)column2.DataType).Length) {
					dataType = new StringVariableDataType(((StringConstantDataType)column2.DataType).Length, ids);
				}
				// length of column1 = length of column2
				else {
					dataType = new StringConstantDataType(((StringConstantDataType)column1.DataType).Length, ids);
				}
			}
		}

		// column1 = string variable, column2 = string variable or constant
		else if (column1.DataType is StringVariableDataType) {

			// column1 = string variable, column2 = string variable
			if (column2.DataType is StringVariableDataType) {

				// max size of column1 < max size of column 2
				if (((StringVariableDataType)column1.DataType).MaximumLength < ((StringVariableDataType)column2.DataType).MaximumLength) {
					// Two variables keep the larger maximum. On a tie column1's value is used,
					// which is the same number.
					dataType = new StringVariableDataType(((StringVariableDataType)column2.DataType).MaximumLength, ids);
				}
				// max size of column1 >= max size of column 2
				else {
					dataType = new StringVariableDataType(((StringVariableDataType)column1.DataType).MaximumLength, ids);
				}
			}

			// column1 = string variable, column2 = string constant
			else {
				// max size of column1 < size of column 2
				if (((StringVariableDataType)column1.DataType).MaximumLength < ((StringConstantDataType)column2.DataType).Length) {
					// A constant longer than the variable's maximum raises the maximum to the
					// constant's length.
					dataType = new StringVariableDataType(((StringConstantDataType)column2.DataType).Length, ids);
				}
				// max size of column1 >= size of column 2
				else {
					dataType = new StringVariableDataType(((StringVariableDataType)column1.DataType).MaximumLength, ids);
				}
			}
		}
		// any other data type of column1: use the data type of column2
		else {
			// Every other type of column1, including NullDataType, takes column2's type object
			// unchanged.
			dataType = column2.DataType;
		}
	}

	public Column UnderlyingColumn2 {
		get { return column2; }
	}

	public override int GetHashCode() {
		return base.GetHashCode() ^ column2.GetHashCode();
	}

}

public class ConstantColumn : NonBaseColumn
{
	private Constant constant;

	public ConstantColumn(string name, Constant constant) : base(name, constant.DataType) {
		this.constant = constant;
	}

	public Constant Constant {
		get { return constant; }
	}

	public override int GetHashCode() {
		return base.GetHashCode() ^ constant.GetHashCode();
	}

}

/// <summary>
/// Accepts only Column values and is append-only. Insert, remove, set and clear all throw.
/// </summary>
public class Columns : System.Collections.ArrayList
{
	public Columns() : base() {}

	public Columns(int capacity) : base(capacity) {}

	public override int Add(Object value) {
		if (!(value is Column)) {
			// Rejects anything that is not a Column, so the typed indexer's cast cannot fail.
			throw new Exception("");
		}
		return base.Add(value);
	}
	
	public override void AddRange(System.Collections.ICollection c) {
		// Goes through Add so the type check also covers bulk additions.
		foreach (Object o in c)
			Add(o);
	}
	
	// this = type safe !!!
	public new Column this[int index] {
		// Hides the base indexer only for reads. Assigning through the base indexer is not
		// blocked.
		get { return (Column)base[index]; }
	}

	// return null if none of the columns has this name !!!
	public Column this[string name] {
		// Lookup is case-insensitive and the first match wins. A null name, or no match, gives
		// null, and columns with a null name are skipped.
		get {
			if (name == null) {
				return null;
			}
			string lowName = name.ToLower();
			foreach (Column c in this) {
				if ((c.Name != null) && (c.Name.ToLower().Equals(lowName))) {
					return c;
				}
			}
			return null;
		}
	}

	public override void Clear() {
		// Clearing throws, so a filled list can only grow.
		throw new Exception("");
	}

	public override void Insert(int index, Object value) {
		throw new Exception("");
	}

	public override void InsertRange(int index, System.Collections.ICollection c) {
		throw new Exception("");
	}

	public override void Remove(Object obj) {
		throw new Exception("");
	}

	public override void RemoveAt(int index) {
		throw new Exception("");
	}

	public override void RemoveRange(int index, int count) {
		throw new Exception("");
	}

	public override void SetRange(int index, System.Collections.ICollection c) {
		throw new Exception("");
	}
}

}
