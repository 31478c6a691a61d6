/*
 * A collection of unique constraints that adds nothing to its base collection.
 */
namespace BRIBERIO.DatabaseObjects {
public class UQs : SqlConstraints
{
	public UQs() : base() {}
}

}
