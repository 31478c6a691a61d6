using System;
using System.Collections;
using BRIBERIO.LogicObjects;

namespace BRIBERIO.CQCMethod {
	/// <summary>
	/// String domain covering several column lengths.
	/// </summary>
	public class MultiLengthStringDomainInfo : DomainInfo {
		
		private ArrayList lengths;
		private Hashtable length_previousLength;
		
		//The count of lengths may not be 0
		public MultiLengthStringDomainInfo(TermsList tl, VIPType vip, ArrayList lengths) : base(tl, vip) {
			// Sorts the caller's list in place and keeps it; Clone shares the same list.
			lengths.Sort();			
			this.lengths = lengths;

			length_previousLength = new Hashtable();
			// Maps each length to the length before it, and the smallest to 0.
			// Example: 3, 5, 8 map to 0, 3, 5.
			length_previousLength.Add(lengths[0], 0);
			for(int i = 1 ; i < lengths.Count ; i++)
				length_previousLength.Add(lengths[i], (int)lengths[i-1]);
		} 

		public ArrayList Lengths {
			get {
				return lengths;
			}
		}

		public int GetPreviousLength(int length) {
			Object o =  length_previousLength[length];
			if(o != null)
				return (int)o;
			//It should never happen
			throw new Exception();
		}
		
		public override DomainInfo Clone() {
			return new MultiLengthStringDomainInfo(this.Terms.Clone(), this.VIP, this.lengths);
		}

	}
}
