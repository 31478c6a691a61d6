/*
 * Represents a named SQL constraint on a table that carries a Condition; the SqlConstraint base
 * handles the name, table, IDs and text span.
 */
namespace BRIBERIO.DatabaseObjects
{
	public class CK : SqlConstraint
	{
		#region Fields

		private Condition condition;

		#endregion

		#region Constructors

		public CK(string name, Condition condition, Table table, IDs ids, int textStart, int textLength) : base(name, table, ids, textStart, textLength)
		{
			this.condition = condition;
		}

		#endregion

		#region Properties

		public Condition Condition
		{
			get
			{
				return condition;
			}
		}

		#endregion
	}
}
