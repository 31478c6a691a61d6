using System;
using System.Collections;
using DB = BRIBERIO.DatabaseObjects;
using BRIBERIO.LogicObjects;

namespace BRIBERIO.CQCMethod
{
/// <summary>
/// <para> This class represents the sets of constants of every domain. Each domain is
/// identified by the unique identifier of its datatype and is described by a
/// <c>DomainInfo</c> object, which may be shared by several datatypes once their
/// domains have been joined. </para>
/// </summary>
public class ConstantsSet
{

	private Hashtable constantsDomains = new Hashtable();//maps datatype ids to domains (of type DomainInfo)

	public ConstantsSet()
	{}

	/// <summary>
	/// Datatypes that share one DomainInfo must still share one clone afterwards, or joined domains
	/// would come apart in the copy. The domains are therefore grouped before cloning, so each
	/// distinct DomainInfo is cloned exactly once.
	/// </summary>
	private ConstantsSet (ConstantsSet cs) {
		//build a hashtable that maps each existing DomainInfo
		//to the list of the datatype ids associated with it
		Hashtable ht = new Hashtable();
		foreach(uint id in cs.constantsDomains.Keys)
		{
			// The DomainInfo object itself serves as the key, so grouping depends on DomainInfo
			// equality and hashing.
			if (ht[cs[id]] == null)	ht[cs[id]] = new ArrayList();
			((ArrayList)ht[cs[id]]).Add(id);
		}
			
		//create the list of the DomainInfo objects
		constantsDomains = new Hashtable();
		foreach(DomainInfo di in ht.Keys) {
			//clone DomainInfo
			DomainInfo di2 = di.Clone();
			//get associated datatype ids list
			ArrayList al = (ArrayList)ht[di];
			foreach(uint id in al) {
				constantsDomains[id] = di2;
			}
		}
	}

	public TermsList GetTerms(DataType dt) {
		return this[dt].Terms;
	}

	public VIPType GetVIP(DataType dt) {
		return this[dt].VIP;	
	}

	public void SetVIP(DataType dt, VIPType vt) {
		this[dt].VIP = vt;	
	}
	


    /// <summary>
    /// <para> It returns a clone of this ConstantsSet. </para>
    /// </summary>
    public ConstantsSet Clone() {
    	return new ConstantsSet(this);
    }

    /// <summary>
    /// <para> It adds a term <c>t</c> to the set of constants of the domain of datatype <c>dt</c>. </para>
    /// </summary>
    /// <param name="dt"> Datatype to which the term belongs. </param>
    /// <param name="t"> The term to be added. </param>
    /// <returns> True in case the term has been successfully added and false otherwise.
    /// </returns>
	public bool AddOrdered(DataType dt, Term t)
	{
		// The indexer creates a default domain when none exists yet, so the call never fails for
		// Integer, Real or Char datatypes.
		DomainInfo di = this[dt];
		return di.AddConstant(t);
  }

  public void RemoveConstant(Term t) {
  	this[t.DataType].RemoveConstant(t);
  }

  public void RemoveConstant(DataType dt, Term t) {
  	this[dt].RemoveConstant(t);
  }

  ///<summary>
  /// a default DomainInfo is created and stored in case there is not any
  /// associated DomainInfo
  ///</summary>
  public DomainInfo this[DataType dt] {
  	get {
  		DomainInfo temp = (DomainInfo)constantsDomains[dt.id];
  		// On first access the domain is created lazily with the negation VIP of its base type. Any
  		// other datatype kind throws.
  		if (temp == null) {
  			//create default Domain
  			if (dt.type == DataTypeEnum.Integer)
	  			temp = new DomainInfo(VIPType.IntegerNegationVIP);
	  		else if (dt.type == DataTypeEnum.Real)
	  			temp = new DomainInfo(VIPType.RealNegationVIP);
	  		else if (dt.type == DataTypeEnum.Char)
	  			temp = new StringVIPDomainInfo(VIPType.StringNegationVIP, dt.size);
	  		else
					throw new Exception();
    		
    		// The new domain is stored so that later lookups and joins see the same object.
    		constantsDomains[dt.id] = temp;
    		}
    		
  		return temp;
  	}
  	
  	set {
  		constantsDomains[dt.id] = value;
  	}
  }

	public DomainInfo this[uint ID]
	{
		// Unlike the DataType indexer, this one returns null for an unknown id and never creates a
		// domain.
		get { return (DomainInfo)constantsDomains[ID]; }
	}

  #region JoinDomains
  public void JoinDomains(DataType dt1, DataType dt2) {
  	DomainInfo di1 = this[dt1], di2 = this[dt2];
  	// When both datatypes already resolve to the same object there is nothing to merge; this also
  	// keeps the loops below from merging a domain with itself.
  	if (di1 == di2)	return; //datatypes are in the same domain
  
  	//compute the type of the joined domain
  	VIPType joinedVIPType = DomainInfo.ComputeJoinedDomainVIPType(di1, di2);
		DomainInfo joinedDomain;
  	// The joined domain starts from di1's terms only; di2's terms are added at the end so they go
  	// through AddConstant's ordering.
  	if (joinedVIPType == VIPType.IntegerNegationVIP || 
  		joinedVIPType == VIPType.IntegerOrderVIP ||
  		joinedVIPType == VIPType.RealNegationVIP ||
  		joinedVIPType == VIPType.RealOrderVIP ||
  		joinedVIPType == VIPType.MixedNegationVIP ||
  		joinedVIPType == VIPType.MixedOrderVIP
  	
  	)
  		joinedDomain = new DomainInfo(di1.Terms, joinedVIPType);
  	else if (joinedVIPType == VIPType.StringNegationVIP
  		|| joinedVIPType == VIPType.StringOrderVIP)
	  {
	  		// For a single-length string domain the size is taken from dt1, so dt1 and dt2 are
	  		// assumed to have the same length.
	  		int size = dt1.size;
  			joinedDomain = new StringVIPDomainInfo(di1.Terms, joinedVIPType, size);
  	}
  	else if (joinedVIPType == VIPType.MultiLengthStringNegationVIP
  		|| joinedVIPType == VIPType.MultiLengthStringOrderVIP) {
  		// The lengths of both sides are collected once each, for example sizes 5 and 10 give
  		// [5, 10], and [5, 10] with [10, 20] gives [5, 10, 20].
  		ArrayList al = new ArrayList();
  		if (di1 is StringVIPDomainInfo)
  			al.Add(((StringVIPDomainInfo)di1).Size);
  		else if (di1 is MultiLengthStringDomainInfo)
  			al.AddRange(((MultiLengthStringDomainInfo)di1).Lengths);
	  	else
  			throw new Exception();
  			
		if (di2 is StringVIPDomainInfo)
  			al.Add(((StringVIPDomainInfo)di2).Size);
  		else if (di2 is MultiLengthStringDomainInfo)
  			al.AddRange(((MultiLengthStringDomainInfo)di2).Lengths);
	  	else
  			throw new Exception();
  			
  		ArrayList lengths = new ArrayList();
  		foreach (int length in al)
  			if (!lengths.Contains(length))
  				lengths.Add(length);
  		joinedDomain = new MultiLengthStringDomainInfo(di1.Terms, joinedVIPType, lengths);
	}

	else
		throw new Exception();

	//join domains
		Hashtable ht = new Hashtable();
  	//build a hashtable that maps each DomainInfo object with its list of datatype ids
  	foreach(uint id in this.constantsDomains.Keys) {
  		// The map from domain to ids is rebuilt, because every datatype id bound to either old
  		// domain must move, not only dt1 and dt2.
  		if (ht[this[id]] == null) ht[this[id]] = new ArrayList();
  		((ArrayList)ht[this[id]]).Add(id);
  	}
  	
  	// This must be read before any reassignment, while this[dt1] and this[dt2] still return the
  	// old objects.
  	ArrayList l1 = (ArrayList)ht[this[dt1]], l2 = (ArrayList)ht[this[dt2]];
  	
  	//replace old DomainInfos (remember that each DomainInfo object can be associated to multiple datatypes)
  	foreach(object o in l1) {
      uint id = (uint)o;
  		constantsDomains[id] = joinedDomain;
  	}
  	
  	foreach(object o in l2) {
  		uint id = (uint)o;
  		constantsDomains[id] = joinedDomain;
  	}

		//add old constants to new domain
		foreach(Term t in di2.Terms) {
			// This runs after the reassignment, so dt1 already resolves to joinedDomain and di2's
			// constants are merged into it.
			AddOrdered(dt1, t);
		}
	}
	
	public override string ToString() {
		string res = "";
		foreach(uint id in constantsDomains.Keys) {
			res += "Dom " + id + ": ";
			foreach(Term t in this[id].Terms)
				res += t.ToString() + ", ";
			// This strips the trailing ", " of a non-empty domain's term list.
			if (this[id].Terms.Count > 0)
				res = res.Substring(0, res.Length-2);
			res += "\r\n";
		}
		return res;
	}

	public ArrayList GetConstantsByDomain() {
		ArrayList res = new ArrayList();
		foreach(uint id in constantsDomains.Keys) {
			// Empty domains are left out of the result.
			if (this[id].Terms.Count > 0)
				res.Add("Dom " + id + ": "+this[id].Terms);
		}
		
		return res;
	}

      /// <summary>
      /// <para> This property returns a Hashtable that maps the unique identifier of the 
      /// domains to the <b>DomainInfo</b> objects that contain the terms in each domain.
      /// </para>
      /// </summary>
      public Hashtable Domains {
      	// The live table is returned rather than a copy, so changes through it affect this set.
      	get { return constantsDomains; }
      }
      #endregion
	
}
}
