/*
 * Keeps one domain's constants in a single ordered list, together with a VIP type. Real constants
 * stay sorted among themselves. Virtual constants, which carry an optional lower bound, sit in the
 * gap that follows that bound. CompareConstants relies on this layout: two real constants compare
 * by value, but once a virtual one is involved the comparison goes by list position. The static
 * helpers pick the VIP type for a join of two domains and turn a negation type into its order
 * counterpart, and subclasses override add, remove and clone to keep their own state in step with
 * the list.
 */
using System;
using System.Collections.Generic;
using BRIBERIO.LogicObjects;
using MVT.VIPs;

namespace BRIBERIO.CQCMethod {
	public class DomainInfo {
		
		/// <summary>
		/// Positions in this list matter, because virtual constants are compared by their index.
		/// </summary>
		private TermsList terms;
		private VIPType vip;

		public DomainInfo(VIPType vip) {
			this.terms = new TermsList();
			this.vip = vip;
		}

		/// <summary>
		/// Keeps the given list itself rather than a copy, so later changes made through either
		/// reference are seen by both.
		/// </summary>
		public DomainInfo(TermsList tl, VIPType vip) {
			this.terms = tl;
			this.vip = vip;
		}

		/// <summary>
		/// Returns the live list, which IntegerNegationVIP and StringNegationVIP read directly;
		/// changing it here bypasses the ordering kept by AddConstant.
		/// </summary>
		public TermsList Terms {
			get {
				return this.terms;
			}
		}

		public VIPType VIP {
			get {
				return this.vip;
			}
			set {
				this.vip = value;
			}
		}

		/// <summary>
		/// Linear search using each list term's Equals. It throws when the constant is absent, so
		/// callers may pass only terms already in the list.
		/// </summary>
		public int GetConstantIndex(Constant c) {
			int i = 0;
			foreach(Term t in terms) {
				if(t.Equals(c))
					return i;
				i++;
			}
			throw new Exception();
		}

		/// <summary>
		/// Example: with the list [v0, 3, v1, 5], comparing v1 with 5 compares indices 2 and 3 and
		/// returns a negative value, while 3 against 5 uses Term.CompareTo. When one side is
		/// virtual, a side missing from the list throws.
		/// </summary>
		public virtual int CompareConstants(Term t1, Term t2) {
			if(t1 is VirtualConstant || t2 is VirtualConstant){
				int index1 = GetConstantIndex((Constant)t1);
				int index2 = GetConstantIndex((Constant)t2);
				return index1.CompareTo(index2);
			}else
				return t1.CompareTo(t2);
		}

		/// <summary>
		/// Returns false for a duplicate. A virtual constant goes right after its lower bound, or
		/// first when it has none; a real constant goes into sorted position among the real
		/// constants, after the virtual constants of its gap.
		/// </summary>
		public virtual bool AddConstant(Term t) {
			if(t is VirtualConstant) {
				if(this.terms.Contains(t))
					return false;
				VirtualConstant vc = (VirtualConstant)t;
				if(vc.MinValue == null)
					this.terms.Insert(0, t);
				else {
					// Inserting at index+1 puts the newest virtual constant of a gap first: with
					// [a, v1], where v1 is bounded by a, adding v2 bounded by a gives [a, v2, v1].
					// The lower bound must already be in the list.
					int i = GetConstantIndex((Constant)vc.MinValue);
					this.terms.Insert(i+1, t);
				}
				return true;
			}else{
				int i;
				// Only real constants are compared, and the loop stops at the first larger one.
				// Example: adding 4 to [1, v, 5] stops at i = 2 and gives [1, v, 4, 5]; a largest
				// value leaves i at Count.
				for(i = 0 ; i < this.terms.Count ; i++) {
					if(this.terms[i] is VirtualConstant)
						continue;
					int comp = CompareConstants(t, this.terms[i]);
					if(comp < 0) 
						break;					
					if(comp == 0)
						return false;
				}
				this.terms.Insert(i, t);
				return true;
			}
		}

		/// <summary>
		/// Only the given term is removed; virtual constants bounded by it stay in the list.
		/// </summary>
		public virtual bool RemoveConstant(Term t) {
			if(this.terms.Contains(t)) {
				this.terms.Remove(t);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Identity equality, so two domain objects with the same terms and type stay distinct as
		/// hash keys; GetHashCode keeps the base hash to match.
		/// </summary>
		public override bool Equals(object obj) {
			return this == obj;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		/// <summary>
		/// The clone holds what TermsList.Clone returns rather than this object's list field;
		/// subclasses override this to copy their extra fields.
		/// </summary>
		public virtual DomainInfo Clone() {
			return new DomainInfo(this.terms.Clone(), this.vip);
		}

		/// <summary>
		/// Joining two domains keeps the stronger order strategy when either side has one. Integer
		/// with real domains become mixed; string domains of different sizes, or with a
		/// multi-length one, become multi-length. Any other pair, such as integer with string,
		/// throws.
		/// </summary>
		public static VIPType ComputeJoinedDomainVIPType(DomainInfo di1, DomainInfo di2) { 
			// Two negation-only sides of the same kind keep that kind.
			if(di1.vip == VIPType.IntegerNegationVIP && di2.vip == VIPType.IntegerNegationVIP)
				return VIPType.IntegerNegationVIP;

			// Among integers, an order type on either side makes the join an order type, and the
			// real block below follows the same pattern.
			if(di1.vip == VIPType.IntegerOrderVIP && di2.vip == VIPType.IntegerOrderVIP)
				return VIPType.IntegerOrderVIP;
			if(di1.vip == VIPType.IntegerNegationVIP && di2.vip == VIPType.IntegerOrderVIP)
				return VIPType.IntegerOrderVIP;
			if(di1.vip == VIPType.IntegerOrderVIP && di2.vip == VIPType.IntegerNegationVIP)
				return VIPType.IntegerOrderVIP;
			
			if(di1.vip == VIPType.RealNegationVIP && di2.vip == VIPType.RealNegationVIP)
				return VIPType.RealNegationVIP;

			if(di1.vip == VIPType.RealOrderVIP && di2.vip == VIPType.RealOrderVIP)
				return VIPType.RealOrderVIP;
			if(di1.vip == VIPType.RealNegationVIP && di2.vip == VIPType.RealOrderVIP)
				return VIPType.RealOrderVIP;
			if(di1.vip == VIPType.RealOrderVIP && di2.vip == VIPType.RealNegationVIP)
				return VIPType.RealOrderVIP;

			// Integer joined with real gives a mixed type: negation only when both sides are
			// negation types, and order otherwise.
			if(di1.vip == VIPType.IntegerNegationVIP && di2.vip == VIPType.RealNegationVIP)
				return VIPType.MixedNegationVIP;
			if(di1.vip == VIPType.RealNegationVIP && di2.vip == VIPType.IntegerNegationVIP)
				return VIPType.MixedNegationVIP;

			if(di1.vip == VIPType.IntegerOrderVIP && di2.vip == VIPType.RealOrderVIP)
				return VIPType.MixedOrderVIP;
			if(di1.vip == VIPType.RealOrderVIP && di2.vip == VIPType.IntegerOrderVIP)
				return VIPType.MixedOrderVIP;
			if(di1.vip == VIPType.IntegerNegationVIP && di2.vip == VIPType.RealOrderVIP)
				return VIPType.MixedOrderVIP;
			if(di1.vip == VIPType.RealOrderVIP && di2.vip == VIPType.IntegerNegationVIP)
				return VIPType.MixedOrderVIP;
			if(di1.vip == VIPType.IntegerOrderVIP && di2.vip == VIPType.RealNegationVIP)
				return VIPType.MixedOrderVIP;
			if(di1.vip == VIPType.RealNegationVIP && di2.vip == VIPType.IntegerOrderVIP)
				return VIPType.MixedOrderVIP;

			// Mixed types are matched here only with other mixed types.
			if(di1.vip == VIPType.MixedNegationVIP && di2.vip == VIPType.MixedNegationVIP)
				return VIPType.MixedNegationVIP;

			if(di1.vip == VIPType.MixedOrderVIP && di2.vip == VIPType.MixedOrderVIP)
				return VIPType.MixedOrderVIP;
			if(di1.vip == VIPType.MixedNegationVIP && di2.vip == VIPType.MixedOrderVIP)
				return VIPType.MixedOrderVIP;
			if(di1.vip == VIPType.MixedOrderVIP && di2.vip == VIPType.MixedNegationVIP)
				return VIPType.MixedOrderVIP;

			// Plain string domains compare their Size, so both must be StringVIPDomainInfo objects
			// or the cast throws. Sizes 3 and 3 stay StringNegationVIP, while sizes 3 and 5 give
			// MultiLengthStringNegationVIP.
			if(di1.vip == VIPType.StringNegationVIP && di2.vip == VIPType.StringNegationVIP && ((StringVIPDomainInfo)di1).Size == ((StringVIPDomainInfo)di2).Size)
				return VIPType.StringNegationVIP;

			if(di1.vip == VIPType.StringNegationVIP && di2.vip == VIPType.StringNegationVIP && ((StringVIPDomainInfo)di1).Size != ((StringVIPDomainInfo)di2).Size)
				return VIPType.MultiLengthStringNegationVIP;

			if(di1.vip == VIPType.StringOrderVIP && di2.vip == VIPType.StringOrderVIP && ((StringVIPDomainInfo)di1).Size == ((StringVIPDomainInfo)di2).Size)
				return VIPType.StringOrderVIP;

			if(di1.vip == VIPType.StringOrderVIP && di2.vip == VIPType.StringOrderVIP && ((StringVIPDomainInfo)di1).Size != ((StringVIPDomainInfo)di2).Size)
				return VIPType.MultiLengthStringOrderVIP;

			if(di1.vip == VIPType.StringNegationVIP && di2.vip == VIPType.StringOrderVIP && ((StringVIPDomainInfo)di1).Size == ((StringVIPDomainInfo)di2).Size)
				return VIPType.StringOrderVIP;
			if(di1.vip == VIPType.StringOrderVIP && di2.vip == VIPType.StringNegationVIP && ((StringVIPDomainInfo)di1).Size == ((StringVIPDomainInfo)di2).Size)
				return VIPType.StringOrderVIP;

			if(di1.vip == VIPType.StringNegationVIP && di2.vip == VIPType.StringOrderVIP && ((StringVIPDomainInfo)di1).Size != ((StringVIPDomainInfo)di2).Size)
				return VIPType.MultiLengthStringOrderVIP;
			if(di1.vip == VIPType.StringOrderVIP && di2.vip == VIPType.StringNegationVIP && ((StringVIPDomainInfo)di1).Size != ((StringVIPDomainInfo)di2).Size)
				return VIPType.MultiLengthStringOrderVIP;

			// Once either side is multi-length, no sizes are compared: the result is multi-length,
			// and it is an order type whenever either side is one.
			if(di1.vip == VIPType.StringNegationVIP && di2.vip == VIPType.MultiLengthStringNegationVIP)
				return VIPType.MultiLengthStringNegationVIP;
			if(di1.vip == VIPType.MultiLengthStringNegationVIP && di2.vip == VIPType.StringNegationVIP)
				return VIPType.MultiLengthStringNegationVIP;

			if(di1.vip == VIPType.StringOrderVIP && di2.vip == VIPType.MultiLengthStringOrderVIP)
				return VIPType.MultiLengthStringOrderVIP;
			if(di1.vip == VIPType.MultiLengthStringOrderVIP && di2.vip == VIPType.StringOrderVIP)
				return VIPType.MultiLengthStringOrderVIP;
			if(di1.vip == VIPType.StringNegationVIP && di2.vip == VIPType.MultiLengthStringOrderVIP)
				return VIPType.MultiLengthStringOrderVIP;
			if(di1.vip == VIPType.MultiLengthStringOrderVIP && di2.vip == VIPType.StringNegationVIP)
				return VIPType.MultiLengthStringOrderVIP;
			if(di1.vip == VIPType.StringOrderVIP && di2.vip == VIPType.MultiLengthStringNegationVIP)
				return VIPType.MultiLengthStringOrderVIP;
			if(di1.vip == VIPType.MultiLengthStringNegationVIP && di2.vip == VIPType.StringOrderVIP)
				return VIPType.MultiLengthStringOrderVIP;

			if(di1.vip == VIPType.MultiLengthStringNegationVIP && di2.vip == VIPType.MultiLengthStringNegationVIP)
				return VIPType.MultiLengthStringNegationVIP;

			if(di1.vip == VIPType.MultiLengthStringOrderVIP && di2.vip == VIPType.MultiLengthStringOrderVIP)
				return VIPType.MultiLengthStringOrderVIP;

			if(di1.vip == VIPType.MultiLengthStringNegationVIP && di2.vip == VIPType.MultiLengthStringOrderVIP) 
				return VIPType.MultiLengthStringOrderVIP;

			if(di1.vip == VIPType.MultiLengthStringOrderVIP && di2.vip == VIPType.MultiLengthStringNegationVIP)
				return VIPType.MultiLengthStringOrderVIP;

			throw new Exception();
		}

		/// <summary>
		/// Example: StringNegationVIP becomes StringOrderVIP, while order types and any other value
		/// come back unchanged.
		/// </summary>
		public static VIPType ToOrderVIPType(VIPType vip) {
			if(vip == VIPType.IntegerNegationVIP)
				return VIPType.IntegerOrderVIP;
			if(vip == VIPType.RealNegationVIP)
				return VIPType.RealOrderVIP;
			if(vip == VIPType.StringNegationVIP)
				return VIPType.StringOrderVIP;
			if(vip == VIPType.MixedNegationVIP)
				return VIPType.MixedOrderVIP;
			if(vip == VIPType.MultiLengthStringNegationVIP)
				return VIPType.MultiLengthStringOrderVIP;
			return vip;
		}		

	}
}
