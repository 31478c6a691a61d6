using System;
using BRIBERIO.DatabaseObjects;
using BRIBERIO.LogicObjects;
using Tools;

namespace MVT.VIPs
{
/// <summary>
/// <para>This class adds to the constants of a real domain a virtual constant before
/// the first constant, one between the two constants of every adjacent pair and one
/// after the last constant. </para>
/// </summary>
/// 
public class RealOrderVIP
{
    /// <summary>
    /// <para>This method returns the constants of the domain followed by the
    /// virtual constants that surround and separate them. When the domain has no
    /// constants, the constant <c>0.0</c> is returned instead.
    /// </para>
    /// </summary>
    /// <param name="dt">DataType of the domain </param>
    /// <param name="di">DomainInfo object </param>
    /// <returns> A <c>TermsList</c> of constants and virtual constants</returns>
    public static TermsList GetConstants(BRIBERIO.LogicObjects.DataType dt, BRIBERIO.CQCMethod.DomainInfo di)
    {
		// The original constants come first in domain order, then the virtual constants. For
		// constants 1 and 3 the result is 1, 3, (-,1), (1,3), (3,+), so n constants give n+1
		// virtual constants.
		TermsList tl = new TermsList();
		TermsList old = di.Terms;
		
		foreach(Term t in old)
			tl.AddWithoutClone(t.Clone());
		
		if (tl.Count > 0)
		{
			for(int i = 0;i <= old.Count;i++)
			{
				if (i == old.Count)
				{
					// The last virtual constant has no upper bound, shown by a null second
					// neighbour.
					tl.AddWithoutClone(new VirtualConstant(old[i-1], null, dt));
				}
				else if (i == 0)
				{
					// The first virtual constant has no lower bound, shown by a null first
					// neighbour.
					tl.AddWithoutClone(new VirtualConstant(null, old[0], dt));
				}
				else
				{
					tl.AddWithoutClone(new VirtualConstant(old[i-1], old[i], dt));
				}
			}
		}
		else
			//if there are no constants in this domain,
			//then add a 0.0 number just to get at least one VC
			tl.AddWithoutClone(new BRIBERIO.LogicObjects.Constant((double)0, dt));
		
		return tl;
	}
        /// <summary>
        /// <para>A call to <c>RealNegationVIP.InstantiateVirtualConstants()</c>
        /// does the job.
        /// </para>
        ///</summary>
    /// <param name="di">DomainInfo object</param>
    /// <param name="subs">Substitution for virtual to real constants. </param>
	public static void InstantiateVirtualConstants(BRIBERIO.CQCMethod.DomainInfo di, 
	                                                                         Substitution subs)
	{
		//this VIP is instantiated as RealNegationVIP
		RealNegationVIP.InstantiateVirtualConstants(di, subs);
	}

}
}
