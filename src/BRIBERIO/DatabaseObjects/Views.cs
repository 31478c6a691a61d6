/*
 * A collection of views whose indexers cast base lookups by position or by name to View.
 */
namespace BRIBERIO.DatabaseObjects {
public class Views : NamedRelations
{
	public new View this[int index]
	{
		get { return (View)base[index]; }
	}

	public new View this[string name]
	{
		get { return (View)base[name]; }
	}

	public Views() : base() {}
}

}
