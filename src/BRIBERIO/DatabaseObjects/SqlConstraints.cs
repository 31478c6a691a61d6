/*
 * Models named SQL constraints on a table that record where their source text starts and how long
 * it is, plus a text string that can be set later. Each constraint takes an id from the IDs object
 * it is given, and Equals and GetHashCode compare only that id, so two constraints with the same
 * name and table are still separate keys. The foreign-key subclass checks that its local and
 * referenced column lists pair up before storing them.
 */
using System;
using System.Data.SqlClient;

namespace BRIBERIO.DatabaseObjects
{
	public abstract class SqlConstraint : SQLConstraint
	{
		public SqlConstraint(string name, Table table, IDs ids, int textStart, int textLength)
		{
			this.name	= name;
			this.table	= table;

			this.textStart	= textStart;
			this.textLength	= textLength;

			id = ids.SqlConstraintID;
		}
		public string Name
		{
			get { return name; }
		}
		public Table Table
		{
			get {	return table; }
		}
		public int TextStart
		{
			get { return textStart; }
		}
		public int TextLength
		{
			get { return textLength; }
		}

		public override bool Equals(Object obj)
		{
			if (obj is SqlConstraint)
				return id == ((SqlConstraint)obj).id;
			else
				return false;
		}
		public override int GetHashCode()
		{
			return id.GetHashCode();
		}

		string name;
		Table table;

		int textStart;
		int textLength;
		int id;

        string text;
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
    }

	public class FK : SqlConstraint
	{
		public FK(
			string name, 
			Table table, Columns columns, 
			Table refTable, Columns refColumns, 
			IDs ids,
			int textStart, int textLength)
			: base(name, table, ids, textStart, textLength)
		{
			// Columns pair by position, so columns[i] must be compatible with refColumns[i]; a
			// count mismatch or any incompatible pair throws before any field of this subclass is
			// set.
			if (columns.Count != refColumns.Count)
				throw new Exception("");
			for (int i = 0; i<columns.Count; i++)
			{
				if (!columns[i].DataType.IsCompatible(refColumns[i].DataType))
					throw new Exception("");
			}
			this.columns = columns;
			this.refTable = refTable;
			this.refColumns = refColumns;
		}

		public Columns Columns { get { return columns; } }
		public Table ReferencedTable { get { return refTable; } }
		public Columns ReferencedColumns { get { return refColumns; } }

		Columns columns;
		Table refTable;
		Columns refColumns;
	}

	public class SqlConstraints : System.Collections.ArrayList
	{
	}
	public class FKs : SqlConstraints
	{
	}
}
