/*
 * A Relations collection whose indexer casts each entry to Query, so a non-Query entry throws.
 */
namespace BRIBERIO.DatabaseObjects
{
	public class Queries : Relations
	{
		#region Properties

		public new Query this [int index]
		{
			get
			{
				return (Query)base[index];
			}
		}

		#endregion

		public Queries() : base ()
		{
		}
	}
}
