/*
 * Adds to a string domain a fixed string length and, for each gap that follows a real constant,
 * the last string handed out inside it. Adding a virtual constant follows its lower bounds back to
 * the real constant that opens its gap, then advances that gap's string with
 * StringNegationVIP.GetNextString. Removing one steps it back with GetPreviousString.
 * StringNegationVIP.IsThereRoomFor reads these strings to tell whether one more virtual constant
 * fits.
 */
using System;
using System.Collections;
using MVT.VIPs;
using BRIBERIO.LogicObjects;

namespace BRIBERIO.CQCMethod {
	
	public class StringVIPDomainInfo : DomainInfo {

		/// <summary>
		/// Keyed by each real constant's value, plus the entry added in the constructor, which
		/// serves a null lower bound.
		/// </summary>
		private Hashtable intervals;
		private int size;

		public StringVIPDomainInfo(VIPType vip, int size) 
				: base(vip) {
			this.size = size;
			this.intervals = new Hashtable();
			this.intervals.Add("", "");
		}

		public StringVIPDomainInfo(TermsList tl, VIPType vip, int size)
				: base(tl, vip) {
			this.size = size;
			this.intervals = new Hashtable();
			this.intervals.Add("", "");
			// Every given term must be real, otherwise it throws; two equal values also throw,
			// because Hashtable.Add rejects a duplicate key.
			for(int i = 0 ; i < tl.Count ; i++) {
				if(!(tl[i] is VirtualConstant))
					this.intervals.Add((string)((Constant)tl[i]).GetValue(), (string)((Constant)tl[i]).GetValue());
				else
					throw new Exception();
			}
		}

		private StringVIPDomainInfo(TermsList tl, VIPType vip, int size, Hashtable intervals)
				: base(tl, vip) {
			this.size = size;
			this.intervals = intervals;
		}

		public int Size {
			get {
				return this.size;
			}
		}

		public string GetLastIntervalFakeString(Constant t1) {
			String tmp = "";
			if(t1 != null)
				tmp = (string) t1.GetValue();
			string fs = (string)this.intervals[tmp];
			return fs;
		}

		public override bool AddConstant(Term t) {
			if(base.AddConstant(t)) {
				if(t is VirtualConstant) {
					Constant c = (Constant) t;
					// Example with size 3: after a real "B", a virtual constant bounded by it,
					// directly or through another virtual, moves the "B" entry from "B" to "BA".
					while(c != null && c is VirtualConstant) {
						Constant tmp = (Constant)((VirtualConstant)c).MinValue;
						c = tmp;
					}
					this.IncreaseLastIntervalFakeString(c);
				}
				else {
					this.intervals.Add((string)((Constant)t).GetValue(), (string)((Constant)t).GetValue());
				}
				return true;
			}
			else
				return false;
		}

		private void IncreaseLastIntervalFakeString(Constant t1) {
			String tmp = "";
			if(t1 != null)
				tmp = (string)t1.GetValue();
			string fs = (string)this.intervals[tmp];
			this.intervals[tmp] = StringNegationVIP.GetNextString(fs, this.size);
		}

		public override bool RemoveConstant(Term t) {
			if(base.RemoveConstant(t)) {
				if(t is VirtualConstant) {
					Constant c = (Constant)t;
					while(c != null && c is VirtualConstant) {
						Constant tmp = (Constant)((VirtualConstant)c).MinValue;
						c = tmp;
					}
					this.DecreaseLastIntervalFakeString(c);
				}else{
					throw new Exception();	
				}
				return true;
			}
			return false;
		}

		private void DecreaseLastIntervalFakeString(Constant t1) {
			String tmp = "";
			if(t1 != null)
				tmp = (string)t1.GetValue();
			string fs = (string)this.intervals[tmp];
			this.intervals[tmp] = StringNegationVIP.GetPreviousString(fs, this.size);
		}

		/// <summary>
		/// Entries are copied into a new table, so the clone's gap strings advance separately from
		/// this one's.
		/// </summary>
		public override DomainInfo Clone() {
			Hashtable newIntervals = new Hashtable();
			foreach(string s in intervals.Keys)
				newIntervals.Add(s, intervals[s]);
			return new StringVIPDomainInfo(this.Terms.Clone(), this.VIP, this.size, newIntervals);
		}
	}
}
