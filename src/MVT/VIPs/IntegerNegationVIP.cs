/*
 * Generates and fills in integer constants for negation domains. GetConstants copies the domain's
 * terms and adds one virtual constant bounded below by the last term, or adds the constant 0 when
 * the domain is empty.
 */
using System;
using BRIBERIO.LogicObjects;
using BRIBERIO.CQCMethod;

namespace MVT.VIPs{
	public class IntegerNegationVIP {
		
		public static TermsList GetConstants(DataType dt, DomainInfo di) {
			TermsList newConstants = new TermsList();
			TermsList tl = di.Terms;
			//Cloning
			foreach(Term t in tl)
				newConstants.AddWithoutClone(t.Clone());
			
			if(newConstants.Count > 0)
				newConstants.AddWithoutClone(new VirtualConstant(tl[tl.Count - 1], null, dt));
			else
				newConstants.AddWithoutClone(new Constant(0L, dt));
			return newConstants;
		}
		
		public static void InstantiateVirtualConstants(DomainInfo di, Substitution subs) {
			TermsList tl = di.Terms;
			if(tl.Count == 0)
				return;
			
			int currentIndex = 0;
			while(currentIndex < tl.Count && tl[currentIndex] is VirtualConstant)
				currentIndex++;
			// Virtual constants before the first real one count down from it, and the rest count
			// up from the nearest real constant before them. Example: [v, v, 5, v, 9] gives 3, 4
			// and 6.
			long currentValue = (long)Convert.ToInt64(tl[currentIndex].GetValue());
			for(int i = currentIndex-1 ; i >= 0 ; i--){
				currentValue--;
				subs.AddReplacement(tl[i], new Constant(currentValue, tl[i].DataType));
			}
			
			while(currentIndex < tl.Count){
				int nextIndex = currentIndex+1;
				while(nextIndex < tl.Count && tl[nextIndex] is VirtualConstant)
					nextIndex++;
				currentValue = (long)Convert.ToInt64(tl[currentIndex].GetValue());
				for(int i = currentIndex + 1 ; i < nextIndex ; i++){
					currentValue++;
					subs.AddReplacement(tl[i], new Constant(currentValue, tl[i].DataType));
				}
				currentIndex = nextIndex;
			}
		}
	}
}
