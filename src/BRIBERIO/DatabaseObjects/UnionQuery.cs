/*
 * Combines two queries column by column into a union query. It throws before building any column
 * if the column counts differ or if any pair of same-position column types is not compatible.
 */
using System;

namespace BRIBERIO.DatabaseObjects
{
	public class UnionQuery : Query
	{

		#region Fields

		private Query query1;
		private Query query2;

		#endregion

		#region Constructors

		public UnionQuery(Query query1, Query query2, IDs ids)
		{
			if (query1.Columns.Count != query2.Columns.Count)
			{
				throw new Exception("Metric columns of queries are unequal");
			}

			for (int i = 0; i < query1.Columns.Count; i++)
			{
				if(!query1.Columns[i].DataType.IsCompatible(query2.Columns[i].DataType))
				{
					throw new Exception("Queries for union are not compatible");
				}
			}

			// Each union column takes its name from the first query and links the matching columns
			// of both queries.
			for (int i = 0; i < query1.Columns.Count; i++)
			{
				Columns.Add(new UnionColumn(query1.Columns[i].Name,query1.Columns[i],query2.Columns[i], ids));
			}

			this.query1 = query1;
			this.query2 = query2;
		}

		#endregion
        
		#region Properties

		public Query Query1
		{
			get
			{
				return query1;
			}
		}

		public Query Query2
		{
			get
			{
				return query2;
			}
		}

		#endregion

	}
}
