/*
 * Generates string constants for domains kept by StringVIPDomainInfo. GetConstants adds at most
 * one virtual constant, in the last gap with room, or an unbounded one when the domain is empty.
 * InstantiateVirtualConstants later replaces each virtual constant with the successor of the
 * string before it. In the successor order, a string shorter than the size grows by "A", and a
 * full one increments its last letter, dropping a trailing 'z' or 'Z' and carrying to the letter
 * before.
 */
using System;
using BRIBERIO.LogicObjects;
using BRIBERIO.CQCMethod;


namespace MVT.VIPs{
	public class StringNegationVIP {
		
		public static TermsList GetConstants(DataType dt, StringVIPDomainInfo di) {
			TermsList newConstants = new TermsList();
			
			TermsList tl = di.Terms;
			//Cloning
			foreach(Term t in tl)
				newConstants.AddWithoutClone(t.Clone());
			
			if(newConstants.Count > 0){
				int j;
				// Tries the gap after the last term, then the gap before each real constant from
				// the end, and stops at the first gap with room. Example: [a, v, c] tries (c,
				// none), then (v, c), then (none, a); if none has room, nothing is added.
				for(int i = tl.Count ; i >= 0 ; i = j){
					for(j = i - 1 ; j >= 0 ; j--)
						if(!(tl[j] is VirtualConstant))
							break;
					if(i == tl.Count){
						VirtualConstant vc = new VirtualConstant(tl[i-1], null, dt);
						if(IsThereRoomFor(vc, di)){
							newConstants.AddWithoutClone(vc);
							break;
						}
					}
					else if(i == 0){
						VirtualConstant vc = new VirtualConstant(null, tl[0], dt);
						if(IsThereRoomFor(vc, di)){
							newConstants.AddWithoutClone(vc);
							break;
						}
					}
					else{
						VirtualConstant vc = new VirtualConstant(tl[i-1], tl[i], dt);
						if(IsThereRoomFor(vc, di)){
							newConstants.AddWithoutClone(vc);
							break;
						}
					}
				}
			}
			else
				newConstants.AddWithoutClone(new VirtualConstant(null, null, dt));
			return newConstants;
		}
		
		public static bool IsThereRoomFor(VirtualConstant vc, StringVIPDomainInfo di){
			Term t1 = (Term)vc.MinValue;
			Term t2 = (Term)vc.MaxValue;
			DataType dt = vc.DataType;
			
			Constant c1 = (Constant)t1;
			Constant c2 = (Constant)t2;
			while(c1 != null && c1 is VirtualConstant){
				Constant tmp = (Constant)((VirtualConstant)c1).MinValue;
				c1 = tmp;
			}
			while(c2 != null && c2 is VirtualConstant) {
				Constant tmp = (Constant)((VirtualConstant)c2).MaxValue;
				c2 = tmp;
			}
			// Both bounds resolve through virtual chains to real constants. Room means the gap's
			// next string exists and sorts ordinally below the upper bound. Example with size 1,
			// between "B" and "D": "C" fits, and after it is taken "D" no longer does.
			string lastIntervalFakeString = di.GetLastIntervalFakeString(c1);
			string nextString = GetNextString(lastIntervalFakeString, vc.DataType.size);
			if(nextString != null && (c2 == null || String.CompareOrdinal(nextString, (string)c2.GetValue()) < 0))
				return true;
			return false;
		}
		
		public static String GetNextString(String s1, int size) {
			
			if(s1.Equals(""))
				return "A";
			
			String s1mod = s1;
			if(size < s1.Length)
				s1mod = s1.Substring(0,size);
			
			char[] chars = new char[size];
			int i = 0;
			for(; (i < s1mod.Length) && (i < size) ; i++) 
				chars[i] = s1mod[i];
			for( ; i < size ; i++)
				chars[i] = ' ';
			
			// Example with size 2: "B" gives "BA", "BA" gives "BB", "BZ" drops its 'Z' and gives
			// "C", and "ZZ" has no successor, so null is returned.
			chars = GetNextString_Helper(chars, s1mod.Length - 1, chars.Length);
			if(chars != null)
				return new String(chars).Trim();
			else
				return null;
		}
		
		private static char[] GetNextString_Helper(char[] s, int idx, int len) {
			if(len <= 0)
				return null;
			else if(idx < len - 1){
				s[idx + 1] = 'A';
				return s;
			}
			else {
				char idxChar = Char.ToLower(s[idx]);
				if(idxChar < 'z'){
					s[idx]++;
					return s;
				}
				else{
					s[idx] = ' ';
					return GetNextString_Helper(s, idx-1, idx);
				}
			}
		}
		
		public static String GetPreviousString(String s1, int size) {
			if(s1.ToLower().Equals("a"))
				return "";			
			
			if(s1.Length > size)
				return s1.Substring(0, size);		
			
			// Inverse of GetNextString: with size 3, "BB" gives "BAZ", whose successor is "BB"
			// again, and "BA" gives "B".
			char c = Char.ToLower(s1[s1.Length - 1]);
			if(c > 'a'){
				c = s1[s1.Length - 1];
				c--;
				string result = s1.Substring(0, s1.Length-1) + c;
				while(result.Length < size)
					result += "Z";
				return result;
			}
			else
				return s1.Substring(0,s1.Length-1);
		}
		
		public static void InstantiateVirtualConstants(DomainInfo di, Substitution subs) {
			
			TermsList tl = di.Terms;
			if(tl.Count == 0)
				return;
			
			string s = "";
			
			// Each virtual constant takes the successor of the last real value or generated string
			// before it, and its type size is set to the generated length.
			for(int i = 0 ; i < tl.Count ; i++){
				if(tl[i] is VirtualConstant){
					string newString = GetNextString(s, tl[i].DataType.size);
					DataType newType = tl[i].DataType;
					newType.size = newString.Length;
					subs.AddReplacement(tl[i], new Constant(newString, newType));
					s = newString;
				}
				else
					s = (string)tl[i].GetValue();
			}
		}
	}
}
