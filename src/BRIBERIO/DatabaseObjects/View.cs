/*
 * A named view built from a query. On construction each query column is wrapped in a derived
 * column, renamed by the matching alias when aliases are given. The view also keeps the query and
 * its source text span.
 */
using System;

namespace BRIBERIO.DatabaseObjects {
public class View : NamedRelation
{
	private Query query;
	private int textStart, textLength;

	public View(string name, Query query, int textStart, int textLength) : this(name, query, null, textStart, textLength) {}

	public View(string name, Query query, string [] columnAliases, int textStart, int textLength) : base(name) {

		// Aliases must match the query's columns one to one; two aliases for three columns throws.
		if ((columnAliases != null) && (columnAliases.Length != query.Columns.Count)) {
			throw new Exception("");
		}

		this.query = query;
		this.textStart = textStart;
		this.textLength = textLength;

		int i = 0;
		foreach (Column c in query.Columns) {
			if (columnAliases != null) {
				// check that we are not using the same alias twice...
				if (GetColumn(columnAliases[i]) != null) {
					throw new Exception("");
				}

				this.Columns.Add(new DerivedColumn(c, columnAliases[i]));

			} else {
				this.Columns.Add(new DerivedColumn(c));
			}
			i++;
		}


	}

	public Query Query {
		get { return query; }
	}

	public int TextStart {
		get { return textStart; }
	}

	public int TextLength {
		get { return textLength; }
	}
		
	/// <summary>
	/// Views compare and hash by name only.
	/// </summary>
	public override bool Equals(Object obj) {
		if (obj is View) {
			return this.Name.Equals(((View)obj).Name);
		}

		return false;
	}

	public override int GetHashCode() {
		return this.Name.GetHashCode();
	}

}

}
