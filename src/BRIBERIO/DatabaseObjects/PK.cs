/*
 * A table's primary key constraint: the base keeps the name, table and text span, and this keeps
 * the key columns.
 */
namespace BRIBERIO.DatabaseObjects {
public class PK : SqlConstraint
{
	private Columns columns;

	public PK(string name, Columns columns, Table table, IDs ids, int textStart, int textLength) : base(name, table, ids, textStart, textLength) {
		this.columns = columns;
	}

	public Columns Columns {
		get { return columns; }
	}
}

}
