/*
 * Builds candidate constants for a type in a domain that mixes integer and real values, and
 * decides whether a gap between two constants still has room for an integer. GetConstants starts
 * from clones of the domain terms of the requested type, or of every term when the type is Real.
 * It then adds virtual constants for each gap: before the first term, between adjacent terms and
 * after the last. Instantiation is handed to MixedNegationVIP.
 */
using System;
using BRIBERIO.LogicObjects;

namespace MVT.VIPs
{
	public class MixedOrderVIP
	{
		#region Methods

		public static TermsList GetConstants(DataType dt, BRIBERIO.CQCMethod.DomainInfo di)
		{
			TermsList constants = new TermsList();
			TermsList terms = di.Terms;

			foreach (Term t in terms)
			{
				if (t.DataType.type == dt.type || dt.type == DataTypeEnum.Real)
				{
					constants.AddWithoutClone(t.Clone());
				}
			}

			// A copy of dt marked Integer, used for the extra integer-valued candidates offered
			// when dt is Real.
			DataType integerType = new DataType(dt);
			integerType.type = DataTypeEnum.Integer;

			if (constants.Count > 0)
			{
				// The loop runs over all domain terms, not just the matching ones, and goes up to
				// terms.Count inclusive so the open gap after the last term is covered. terms is
				// non-empty here because constants were cloned from it.
				for (int i = 0; i <= terms.Count; i++)
				{
					if (i == terms.Count)
					{
						// For Real, an integer-typed candidate is added before the real one; any
						// integer candidate only when the gap can still hold an integer.
						if (dt.type == DataTypeEnum.Real && IsThereRoomForIntegersBetween(terms[i - 1], null, di))
						{
							constants.AddWithoutClone(new VirtualConstant(terms[i - 1], null, integerType));
						}
						if (dt.type != DataTypeEnum.Integer || IsThereRoomForIntegersBetween(terms[i - 1], null, di))
							constants.AddWithoutClone(new VirtualConstant(terms[i - 1], null, dt));
					}
					else if (i == 0)
					{
						if (dt.type == DataTypeEnum.Real && IsThereRoomForIntegersBetween(null, terms[0], di))
						{
							constants.AddWithoutClone(new VirtualConstant(null, terms[0], integerType));
						}
						if (dt.type != DataTypeEnum.Integer || IsThereRoomForIntegersBetween(null, terms[0], di))
							constants.AddWithoutClone(new VirtualConstant(null, terms[0], dt));
					}
					else
					{
						if (dt.type == DataTypeEnum.Real && IsThereRoomForIntegersBetween(terms[i - 1], terms[i], di))
						{
							constants.AddWithoutClone(new VirtualConstant(terms[i - 1], terms[i], integerType));
						}
						if (dt.type != DataTypeEnum.Integer || IsThereRoomForIntegersBetween(terms[i - 1], terms[i], di))
							constants.AddWithoutClone(new VirtualConstant(terms[i - 1], terms[i], dt));
					}
				}
			}
			else
			{
				if (dt.type == DataTypeEnum.Real)
				{
					constants.AddWithoutClone(new Constant(0L, integerType));
				}
				constants.AddWithoutClone(new Constant(0.1, dt));
			}

			return constants;
		}

		private static bool IsThereRoomForIntegersBetween(Term t1, Term t2, BRIBERIO.CQCMethod.DomainInfo di)
		{
			// A null side is an open bound. A virtual bound is unwound to its outer limit,
			// MinValue below and MaxValue above, until a plain constant or null remains.
			Constant lower = (Constant)t1;
			Constant upper = (Constant)t2;

			while (lower != null && lower is VirtualConstant)
			{
				lower = (Constant)((VirtualConstant)lower).MinValue;
			}
			while (upper != null && upper is VirtualConstant)
			{
				upper = (Constant)((VirtualConstant)upper).MaxValue;
			}

			// If either side is open, integers can always fit.
			if (lower != null && upper != null)
			{
				long lowValue;
				if (lower.DataType.type == DataTypeEnum.Real)
				{
					lowValue = (long)Math.Floor((double)lower.GetValue());
				}
				else if (lower.DataType.type == DataTypeEnum.Integer)
				{
					lowValue = (long)lower.GetValue();
				}
				else
				{
					throw new Exception("");
				}

				long highValue;
				if (upper.DataType.type == DataTypeEnum.Real)
				{
					highValue = (long)Math.Ceiling((double)upper.GetValue());
				}
				else if (upper.DataType.type == DataTypeEnum.Integer)
				{
					highValue = (long)upper.GetValue();
				}
				else
				{
					throw new Exception("");
				}

				int lowIndex = di.GetConstantIndex(lower);
				int highIndex = di.GetConstantIndex(upper);
				int integersBetween = 0;
				for (int i = lowIndex + 1; i < highIndex; i++)
				{
					if (di.Terms[i].DataType.type == DataTypeEnum.Integer)
					{
						integersBetween++;
					}
				}

				// Counts the integers strictly between the rounded bounds less the integer terms
				// already there. For example, 2.5 and 4.2 round to 2 and 5, leaving room for 3 and
				// 4; with only an integer 3 between them in the domain, 2 > 1, so there is room.
				return highValue - lowValue - 1 > integersBetween;
			}

			return true;
		}

		public static void InstantiateVirtualConstants(BRIBERIO.CQCMethod.DomainInfo di, Substitution subs)
		{
			MixedNegationVIP.InstantiateVirtualConstants(di, subs);
		}

		#endregion
	}
}
