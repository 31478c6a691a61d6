/*
 * Typed literal values for SQL expressions: each constant builds its own DataType from an IDs
 * source when constructed and exposes it. Subclasses add the value for int, real and string
 * literals, while the null constant carries only a null type.
 */
namespace BRIBERIO.DatabaseObjects
{
public abstract class Constant : ComparableExpression
{
	private DataType dataType;

	public Constant(DataType dataType) {
		this.dataType = dataType;
	}

	public DataType DataType {
		get { return dataType; }
	}

	/// <summary>
	/// Hashes the type alone; each subclass with a value XORs the value's hash into this.
	/// </summary>
	public override int GetHashCode() {
		return dataType.GetHashCode();
	}
}

public class IntConstant : Constant
{
	private long value;

	public IntConstant(long value, IDs ids) : base(new IntDataType(ids)) {
		this.value = value;
	}

	public long Value {
		get { return value; }
	}

	public override int GetHashCode() {
		return base.GetHashCode() ^ value.GetHashCode();
	}
}

public class RealConstant : Constant
{
	private double value;

	public RealConstant(double value, IDs ids) : base(new RealDataType(ids)) {
		this.value = value;
	}

	public double Value {
		get { return value; }
	}

	public override int GetHashCode() {
		return base.GetHashCode() ^ value.GetHashCode();
	}
}

public class StringConstant : Constant
{
	private string value;

	/// <summary>
	/// The string type's length is taken from the value, so "abc" gets length 3; a null value
	/// throws before the base type is built.
	/// </summary>
	public StringConstant(string value, IDs ids) : base(new StringConstantDataType(value.Length, ids)) {
		this.value = value;
	}

	public string Value {
		get { return value; }
	}

	public override int GetHashCode() {
		return base.GetHashCode() ^ value.GetHashCode();
	}
}

public class NullConstant : Constant
{
	public NullConstant(IDs ids) : base(new NullDataType(ids)) {}
}

}
