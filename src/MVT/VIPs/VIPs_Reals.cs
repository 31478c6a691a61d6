using System;
using System.Data;
using System.Data.SqlClient;
using BRIBERIO.DatabaseObjects;
using BRIBERIO.CQCMethod;
using BRIBERIO.LogicObjects;
using DataType = BRIBERIO.LogicObjects.DataType;
using Constant = BRIBERIO.LogicObjects.Constant;

namespace MVT.VIPs
{
	public class RealNegationVIP
	{
		/// <summary>
		/// Returns the domain's constants in order, plus one virtual constant above the largest.
		/// For an empty domain it returns 0.0, so the data type still reaches the caller.
		/// </summary>
		public static TermsList GetConstants(DataType dt, DomainInfo di)
		{
			TermsList tl = new TermsList();
			TermsList all = di.Terms;

			// Find original constants in the order lower-to-upper
			foreach (Term t in all)
				tl.AddWithoutClone(t.Clone());

			// Instantiating virtual constants
			if (tl.Count > 0)
			{
				tl.AddWithoutClone(new VirtualConstant(all[all.Count-1], null, dt));
			}
			else
				// the DataType must be propagated there
				tl.AddWithoutClone(new Constant(0.0, dt));

			return tl;
		}

		/// <summary>
		/// Virtual constants before the first real constant get values 0.001 apart going down; for
		/// example, with a first constant of 5.0 they get 4.999, 4.998. Virtual constants between
		/// or after constants step up from the constant before them.
		/// </summary>
		public static void InstantiateVirtualConstants(DomainInfo di, Substitution subs)
		{
			// Instantiating virtual constants
			TermsList tl = di.Terms;
			if (tl.Count == 0)
				return;					// the safe solution

			// find the first, the last, and one constants
			int i = 0;
			while (i < tl.Count && tl[i] is VirtualConstant)
				i++;
			double current = Convert.ToDouble(tl[i].GetValue());  // whichever instance of FLOAT type will do
			int last = i - 1;
			for (; last >= 0; last--)
			{
				current -= 0.001;
				subs.AddReplacement(tl[last], new Constant(current, tl[last].DataType));
			}

			for (; i < tl.Count; i = last)
			{
				last = i+1;
				while (last < tl.Count && tl[last] is VirtualConstant)
					last++;
				// last = tl.Count or tl[last] is a real constant instance

				double increment = 0.001;
				if (last < tl.Count)
				{
					// The step is the gap divided by the number of steps, capped at 0.001. For
					// example, with constants 1.0 and 1.002 and one virtual constant between them
					// (last-i = 2), the step is 0.001 and the virtual constant becomes 1.001.
					double tmp = (
						Convert.ToDouble(tl[last].GetValue()) -
						Convert.ToDouble(tl[i].GetValue()))
						/ (last-i)	;
					if (tmp < increment)
						increment = tmp;
				}

				current = Convert.ToDouble(tl[i].GetValue());
				for (int j = i+1; j<last; j++)
				{
					current += increment;
					subs.AddReplacement(tl[j], new Constant(current, tl[j].DataType));
				}
			}
		}
	}

	public class MultiLengthStringOrderVIP
	{
		/// <summary>
		/// Only constants no longer than dt.size are kept. For each allowed length, a virtual
		/// constant is tried below, between and above every original constant, and is kept only if
		/// IsThereRoomFor allows it.
		/// </summary>
		public static TermsList GetConstants(DataType dt, MultiLengthStringDomainInfo di)
		{
			TermsList tl = new TermsList();
			TermsList all = di.Terms;

			// Find original constants in the order lower-to-upper
			foreach (Term t in all)
				// Remove the data type with greater length
				if (!(t.DataType.size > dt.size))
					tl.AddWithoutClone(t.Clone());

			// Instantiating virtual constants
			if (tl.Count > 0)
			{
				foreach (int length in di.Lengths)
				{
					if (length > dt.size)
						continue;

					DataType ndt = new DataType(dt);
					ndt.size = length;
					for (int i = 0; i <= all.Count; i++)
					{
						VirtualConstant vc;
						if (i == all.Count)
						{
							// we should check if there is room for desired data type
							vc = new VirtualConstant(all[i-1], null, ndt);
							if (MultiLengthStringNegationVIP.IsThereRoomFor(vc, di))
								tl.AddWithoutClone(vc);
						}
						else
							if (i == 0)
						{
							// we should check if there is room for desired data type
							vc = new VirtualConstant(null, all[0], ndt);
							if (MultiLengthStringNegationVIP.IsThereRoomFor(vc, di))
								tl.AddWithoutClone(vc);
						}
						else
						{
							// we should check if there is room for desired data type
							vc = new VirtualConstant(all[i-1], all[i], ndt);
							if (MultiLengthStringNegationVIP.IsThereRoomFor(vc, di))
								tl.AddWithoutClone(vc);
						}
					}
				}
			}
			else
				// the DataType must be propagated there
				foreach (int length in di.Lengths)
				{
					if (length > dt.size)
						continue;

					DataType ndt = new DataType(dt);
					ndt.size = length;
					tl.AddWithoutClone(new VirtualConstant(null, null, ndt));
				}

			return tl;
		}

		public static void InstantiateVirtualConstants(DomainInfo di, Substitution subs)
		{
			MultiLengthStringNegationVIP.InstantiateVirtualConstants(di, subs);
		}
	}
}
