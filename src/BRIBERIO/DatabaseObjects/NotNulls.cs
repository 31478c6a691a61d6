/*
 * SqlConstraints collection type with nothing beyond its parameterless constructor.
 */
namespace BRIBERIO.DatabaseObjects
{
	public class NotNulls : SqlConstraints
	{
		public NotNulls()
			: base()
		{
		}
	}
}
