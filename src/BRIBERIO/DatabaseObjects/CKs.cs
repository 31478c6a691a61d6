/*
 * SqlConstraints subtype for CK constraints; it adds nothing to the base.
 */
namespace BRIBERIO.DatabaseObjects
{
	public class CKs : SqlConstraints
	{

		public CKs() : base()
		{
		}

	}
}
