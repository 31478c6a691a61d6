/*
 * Abstract Relation that also keeps a settable text string; only subclasses can construct it.
 */
using BRIBERIO.CQCMethod;

namespace BRIBERIO.DatabaseObjects
{
	public abstract class Query : Relation
	{

		#region Fields

		private string text;

		#endregion

		#region Properties

		public string Text
		{
			get
			{
				return text;
			}
             
			set
			{
				text = value;
			}
		}

		#endregion

		protected Query()
		{
		}

	}
}
