/*
 * A single query block holding a collection of joinable relations, created empty by the
 * constructor and reachable only through its getter, plus a settable condition.
 */
using BRIBERIO.CQCMethod;

namespace BRIBERIO.DatabaseObjects
{
	public class SingleQuery : Query
	{

		#region Fields

		private JoinableObjects	relations;
		private Condition		condition;

		#endregion

		#region Constructors

		public SingleQuery()
		{
			relations = new JoinableObjects();
			condition = null;
		}

		#endregion

		#region Properties

		public JoinableObjects Relations 
		{
			get
			{
				return relations;
			}
		}

		public Condition Condition 
		{
			get
			{
				return condition;
			}

			set
			{
				condition = value;
			}
		}

		#endregion

	}
}
