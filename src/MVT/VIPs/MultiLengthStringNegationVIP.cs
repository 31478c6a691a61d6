using System;

using BRIBERIO.CQCMethod;
using BRIBERIO.LogicObjects;

namespace MVT.VIPs {
public class MultiLengthStringNegationVIP {

	/// <summary>
	/// Candidates for type dt: every domain term no longer than dt.size, plus, for each allowed
	/// length, one virtual constant in a gap where a string of that length fits.
	/// </summary>
	public static TermsList GetConstants(DataType dt, MultiLengthStringDomainInfo di) {

		TermsList result = new TermsList();

		TermsList terms = di.Terms;

		// add all constants which actually appear in the negated constraint
		// (i.e. is in the domain for a type which has the appropriate length)
		foreach (Term t in terms) {
			if (t.DataType.size <= dt.size) {
				result.AddWithoutClone(t.Clone());
			}
		}

		// Only true when the domain has terms, so terms[j-1] and terms[0] below are in range.
		bool atLeastOneConstantAdded = result.Count > 0;

		// for each length not larger than the size of dt: iterate over the
		// intervals formed by the constants in the domain and use the first
		// virtual constant of this length for which there is room.
		if (atLeastOneConstantAdded) {
			foreach (int len in di.Lengths) {
				if (len <= dt.size) {
					DataType newDataType = new DataType(dt);
					newDataType.size = len;

					// Gaps are scanned from the top down. j == Count is above the last term, j ==
					// 0 is below the first, and otherwise the gap lies between terms[j-1] and
					// terms[j]. With 3 terms the order is (t2,null), (t1,t2), (t0,t1), (null,t0).
					for (int j = terms.Count; j >= 0; j--) {
						VirtualConstant vc;
						if (j == terms.Count) {
							vc = new VirtualConstant(terms[j-1], null, newDataType);
							if (IsThereRoomFor(vc, di)) {
								result.AddWithoutClone(vc);
								break;
							}
						} else if (j == 0) {
							vc = new VirtualConstant(null, terms[0], newDataType);
							if (IsThereRoomFor(vc, di)) {
								result.AddWithoutClone(vc);
								break;
							}
						} else {
							vc = new VirtualConstant(terms[j-1], terms[j], newDataType);
							if (IsThereRoomFor(vc, di)) {
								result.AddWithoutClone(vc);
								break;
							}
						}
					}
				}
			}
		}
		// no constants were added, add a virtual constant
		else {
			// With no fitting terms, each allowed length gets one virtual constant open on both
			// sides.
			foreach (int len in di.Lengths) {
				if (len <= dt.size) {
					DataType newDataType = new DataType(dt);
					newDataType.size = len;

					result.AddWithoutClone(new VirtualConstant(null, null, newDataType));

				}
			}
		}

		return result;
	}

	/// <summary>
	/// Follows nested virtual bounds out to real constants, then replays the strings from the lower
	/// bound upward to test whether the new constant fits.
	/// </summary>
	public static bool IsThereRoomFor(VirtualConstant vc, MultiLengthStringDomainInfo di) {

		Term t1 = (Term) vc.MinValue;
		Term t2 = (Term) vc.MaxValue;
		DataType dt = vc.DataType;

		Constant c1 = (Constant) t1;
		Constant c2 = (Constant) t2;
		Constant c;

		while ((c1 != null) && (c1 is VirtualConstant)) {
			c = (Constant) ((VirtualConstant) c1).MinValue;
			c1 = c;
		}

		while ((c2 != null) && (c2 is VirtualConstant)) {
			c = (Constant) ((VirtualConstant) c2).MaxValue;
			c2 = c;
		}

		// -1 and Count stand for an open lower and upper side.
		int idx1 = -1, idx2 = di.Terms.Count;

		if (c1 != null) {
			idx1 = di.GetConstantIndex(c1);
		}

		if (c2 != null) {
			idx2 = di.GetConstantIndex(c2);
		}

		// for each constant possible constant value in the vc (c not included, d included),
		// check that there is room for a constant smaller than the next constant; the new vc
		// goes just before its upper bound, or at the end when it has none
		bool room = CheckVirtualConstantAddition(di.Terms, idx1, idx2,
			t2 == null ? di.Terms.Count : di.GetConstantIndex((Constant) t2), vc, di);

		return room;
	}

	/// <summary>
	/// Builds the smallest string for each position between idx1 and idx2. Fails if a virtual
	/// constant has no next string, or a real constant is not strictly above the running string.
	/// </summary>
	private static bool CheckVirtualConstantAddition(TermsList constants, int idx1, int idx2, 
			int newVCidx, VirtualConstant newVC, MultiLengthStringDomainInfo di) {

		string s = "";

		if (idx1 >=0) {
			s = (string) constants[idx1].GetValue();
		}

		for (int i = idx1+1; i <= idx2; i++) {

			// first test new VC
			if (i == newVCidx) {
				// The allowed lengths run from one above the previous length up to the size.
				// Lengths 3 and 5 give 4 to 5.
				string s1 = GetNextString(s, di.GetPreviousLength(newVC.DataType.size)+1, newVC.DataType.size);
				if (s1 == null) {
					return false;
				}
				s = s1;
			}

			// then the one at position i in constants, up to the upper bound
			if (i == constants.Count) {
				break;
			}
			if (constants[i] is VirtualConstant) {
				VirtualConstant vc = (VirtualConstant) constants[i];
				string s1 = GetNextString(s, di.GetPreviousLength(vc.DataType.size)+1, vc.DataType.size);
				if (s1 == null) {
					return false;
				}
				s = s1;
			} else {
				// real constant
				Constant c = (Constant) constants[i];
				// check it lexi graphically bigger, in the domain's ordinal order
				if (!(String.CompareOrdinal(s, (string) c.GetValue()) < 0)) {
					return false;
				}
				// all okay, just use new string
				s = (string) c.GetValue();
			}
		}

		return true;

	}



	/// <summary>
	/// The next string after s1 with a length from size1 to size2, or null if none exists. An empty
	/// s1 gives size1 'A's, e.g. "AAA" for size1 3.
	/// </summary>
	public static string GetNextString(string s1, int size1, int size2) {

		string result;

		if (s1.Equals("")) {
			result = "A";
			while (result.Length < size1) {
				result = result + "A";
			}
			return result;
		}

		// get first size2 bytes (cutting off if we have more...)
		// s2Bytes should never contain more than size2 bytes after this...
		result = s1.Length > size2 ? s1.Substring(0, size2) : s1;

		char[] s2Bytes = new char[size2];
		int i = 0;
		for (; i<result.Length && i < size2; i++) {
			s2Bytes[i] = result[i];
		}


		// if s1 was shorter than size2, pad with spaces

		for (; i<size2; i++) {
			s2Bytes[i] = ' ';
		}


		s2Bytes = GetNextString_Helper(s2Bytes, result.Length-1, s2Bytes.Length, size1);

		// if this was found, return it without its padding, otherwise signal 'not found'
		if (s2Bytes != null) {
			return new string(s2Bytes).TrimEnd();
		} else {
			return null;
		}
	}


	/// <summary>
	/// Examples: "AB" at idx 1 with len 2 gives "AC", and with len 3 "ABA". "AZ" at idx 1 with len 2
	/// blanks the 'Z', steps back and gives "B " padded with 'A' to minSize, e.g. "BA" for 2.
	/// </summary>
	private static char[] GetNextString_Helper(char[] s, int idx, int len, int minSize) {

		// idx is last valid position (index) in s, len is total length, minSize is size1
		// three cases: 1) we are not at last index, return s with one more 'A' padded after idx
		// 2) we are at last idx but s[idx] not at highest value, increment s[idx] and return
		// the next string with some padding as well. 3) input
		// is same as 2, except that s[idx] is at the highest value, so we continue with the
		// previous position, returning null to signal 'not found' when none is left
		// padding is done with 'A' up to minSize
		if (len > 0) {
			if (idx < len-1) {
				// case 1
				// return s plus padding
				s[idx+1] = 'A';
				for (int i = idx+2; i < minSize; i++) {
					s[i] = 'A';
				}
				return s;

			} else {

				// Lowered, so both 'Z' and 'z' count as the highest value.
				char c = char.ToLower(s[idx]);

				// case 2
				// return s[idx]+1,plus padding
				if (c < 'z') {
					s[idx]++;
					for (int i = idx+1; i < minSize; i++) {
						s[i] = 'A';
					}
					return s;
				}

				// case 3
				// continue with the previous position
				s[idx] = ' ';
				// Shrinking len to idx means the recursion treats idx-1 as the last position. At
				// len 0 it returns null.
				return GetNextString_Helper(s, idx-1, idx, minSize);
			}
		}
		return null;
	} 

	/// <summary>
	/// Walks the terms in order and gives each virtual constant the next string after the previous
	/// term, recording the replacement in subs.
	/// </summary>
	public static void InstantiateVirtualConstants(DomainInfo di, Substitution subs) {

		TermsList terms = di.Terms;

		if (terms.Count == 0) {
			// An empty domain leaves subs unchanged.
			return;
		}

		MultiLengthStringDomainInfo realDi = (MultiLengthStringDomainInfo) di;

		string s = "";

		for (int i = 0; i < terms.Count; i++) {
			if (terms[i] is VirtualConstant) {
				string s1 = GetNextString(s, realDi.GetPreviousLength(terms[i].DataType.size) + 1, terms[i].DataType.size);
				DataType dt = terms[i].DataType;
				dt.size = s1.Length;
				// NOTE: if this null, we have a problem really..
				// it could be triggered if we were to try and instantiate a virtual constant
				// using the min-virtual constant as old constant, since this would
				// get s = '-' and then 'AAAAA' would not be bigger than this..
				// but this *should * have been fixed by MVTOperations.LabelledVariableSearch()
				subs.AddReplacement(terms[i], new Constant(s1, dt));
				s = s1;
			} else {
				s = (string) terms[i].GetValue();
			}
		}
	}
}
}
