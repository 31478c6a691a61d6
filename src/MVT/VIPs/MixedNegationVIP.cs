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
	public class MixedNegationVIP
	{
		/// <summary>
		/// For a Real column, the constants of every type are kept, and an Integer virtual constant
		/// is added above the largest before the Real one. For any other column type, only
		/// constants of that type are kept.
		/// </summary>
		public static TermsList GetConstants(DataType dt, DomainInfo di)
		{
			TermsList tl = new TermsList();
			TermsList all = di.Terms;

			// Find original constants in the order lower-to-upper
			foreach (Term t in all)
				if (t.DataType.type == dt.type || dt.type == DataTypeEnum.Real)
					tl.AddWithoutClone(t.Clone());

			DataType	tmp = new DataType(dt);
			tmp.type = DataTypeEnum.Integer;
			// Instantiating virtual constants
			if (tl.Count > 0)
			{
				if (dt.type == DataTypeEnum.Real)
				{
					tl.AddWithoutClone(new VirtualConstant(all[all.Count-1], null, tmp));
				}
				tl.AddWithoutClone(new VirtualConstant(all[all.Count-1], null, dt));
			}
			else
				// the DataType must be propagated there
			{
				if (dt.type == DataTypeEnum.Real)
					tl.AddWithoutClone(new Constant(0L, tmp));
				tl.AddWithoutClone(new Constant(0.1, dt));
			}
			return tl;
		}

		/// <summary>
		/// Works in two passes. Integer virtual constants are fixed first: one below becomes the
		/// ceiling of the next value minus 1, one between becomes the floor of the previous value
		/// plus 1. The second pass fills the remaining Real ones.
		/// </summary>
		public static void InstantiateVirtualConstants(DomainInfo di, Substitution subs)
		{
			// Instantiating virtual constants
			TermsList tl = di.Terms;
			if (tl.Count == 0)
				return;					// the safe solution
			TermsList tl2 = new TermsList();

			// the first constant and virtual constants before it in tl2
			int i = 0;
			while (i < tl.Count && tl[i] is VirtualConstant)
				i++;
			tl2.AddWithoutClone(tl[i]);
			int last = i - 1;
			long count;
			Constant tmp;
			// The running value is that of the nearest constant or instantiated integer, whether
			// it holds a long or a double.
			double current = Convert.ToDouble(tl[i].GetValue());
			for (; last >= 0; last--)
			{
				if (tl[last].DataType.type == DataTypeEnum.Integer)
				{
					count = (long)Math.Ceiling(current);
					tmp = new Constant(count-1, tl[last].DataType);
					current = count-1;
					subs.AddReplacement(tl[last], tmp);
					tl2.Insert(0, tmp);
				}
				else
					tl2.Insert(0, tl[last]);
			}

			// virtual constants between constants
			int j;
			for (; i < tl.Count; i = last)
			{
				last = i+1;
				while (last < tl.Count && tl[last] is VirtualConstant)
					last++;
				// last = tl.Count or tl[last] is a real constant instance

				current = Convert.ToDouble(tl[i].GetValue());
				for (j = i+1; j<last; j++)
				{
					if (tl[j].DataType.type == DataTypeEnum.Integer)
					{
						count = (long)Math.Floor(current);
						tmp = new Constant(count+1, tl[j].DataType);
						current = count+1;
						subs.AddReplacement(tl[j], tmp);
						tl2.AddWithoutClone(tmp);
					}
					else
						tl2.AddWithoutClone(tl[j]);
				}
				if (last < tl.Count)
					tl2.AddWithoutClone(tl[last]);
			}
			tl = tl2;

			// the first constant and virtual constants before it in the new sequence
			i = 0;
			while (i < tl.Count && tl[i] is VirtualConstant)
				i++;
			last = i - 1;
			current = Convert.ToDouble(tl[i].GetValue());
			for (; last >= 0; last--)
			{
				// Example: next value 3.0 gives 2.999.
				current -= 0.001;
				subs.AddReplacement(tl[last], new Constant(current, tl[last].DataType));
			}

			// virtual constants between constants
			double increment;
			for (; i < tl.Count; i = last)
			{
				last = i+1;
				while (last < tl.Count && tl[last] is VirtualConstant)
					last++;
				// last = tl.Count or tl[last] is a real constant instance

				increment = 0.001;
				if (last < tl.Count)
				{
					// Unlike the Real-only case, this step is not capped, so it spreads the values
					// evenly across the whole gap.
					increment = (Convert.ToDouble(tl[last].GetValue()) - Convert.ToDouble(tl[i].GetValue()))/(last-i);
				}

				current = Convert.ToDouble(tl[i].GetValue());
				for (j = i+1; j<last; j++)
				{
					current += increment;
					subs.AddReplacement(tl[j], new Constant(current, tl[j].DataType));
				}
			}
		}
	}
}
