/*
 * Builds candidate string constants from clones of every domain term. It adds a virtual constant
 * for each gap that StringNegationVIP.IsThereRoomFor accepts, or a single unbounded one when the
 * domain is empty. Instantiation is handed to StringNegationVIP.
 */
using System;
using BRIBERIO.LogicObjects;

namespace MVT.VIPs
{
	public class StringOrderVIP
	{
		#region Methods

		public static TermsList GetConstants(DataType dt, BRIBERIO.CQCMethod.StringVIPDomainInfo di)
		{
			TermsList constants = new TermsList();
			TermsList terms = di.Terms;

			foreach (Term t in terms)
			{
				constants.AddWithoutClone(t.Clone());
			}

			if (constants.Count > 0)
			{
				int next;
				for (int i = terms.Count; i >= 0; i = next)
				{
					next = i - 1;
					// Steps back over virtual terms, so gaps are formed after the last term and
					// ending at each non-virtual term, from the end backward. For example, a, V, b
					// gives (b, end), (V, b) and (start, a).
					while (next >= 0 && terms[next] is VirtualConstant)
					{
						next--;
					}

					VirtualConstant vc;
					if (i == terms.Count)
					{
						vc = new VirtualConstant(terms[i - 1], null, dt);
					}
					else if (i == 0)
					{
						vc = new VirtualConstant(null, terms[0], dt);
					}
					else
					{
						vc = new VirtualConstant(terms[i - 1], terms[i], dt);
					}

					if (StringNegationVIP.IsThereRoomFor(vc, di))
					{
						constants.AddWithoutClone(vc);
					}
				}
			}
			else
			{
				constants.AddWithoutClone(new VirtualConstant(null, null, dt));
			}

			return constants;
		}

		public static void InstantiateVirtualConstants(BRIBERIO.CQCMethod.DomainInfo di, Substitution subs)
		{
			StringNegationVIP.InstantiateVirtualConstants(di, subs);
		}

		#endregion
	}
}
