/*
 * A named SqlConstraint on a table that also keeps one Column, set at construction and exposed
 * read-only.
 */
using Tools;

namespace BRIBERIO.DatabaseObjects
{
	public class NotNull : SqlConstraint
	{
		private Column column;

		public NotNull (string name, Column column, Table table, IDs ids, int textStart, int textLength)
			: base(name, table, ids, textStart, textLength)
		{
			this.column = column;
		}

		public Column Column
		{
			get {return column;}
		}
	}
}
