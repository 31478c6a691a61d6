/*
 * Gives out identifiers, labels and auxiliary predicate names from separate per-instance counters.
 * Each getter returns the counter's current value and then increments it, so the first call gives
 * 0, the next 1, and so on.
 */
namespace BRIBERIO.LogicObjects
{
	public class IDs
	{
		#region Fields

		private uint lastDataTypeID;
		private uint lastVariableID;
		private uint lastConstraintID = 0;
		private int lastConstantLabel = 0;
		private int lastLiteralLabel = 0;
		private int lastConstraintLabel = 0;
		private uint lastAuxPredicateSuffix = 0;

		#endregion

		#region Constructors

		public IDs()
		{
			lastDataTypeID = 0;
			lastVariableID = 0;
		}

		#endregion

		#region Properties

		public uint DataTypeID
		{
			get
			{
				// Only this getter and VariableID lock the instance; the other counters advance
				// without a lock.
				lock (this)
				{
					return lastDataTypeID++;
				}
			}
		}

		public uint VariableID
		{
			get
			{
				lock (this)
				{
					return lastVariableID++;
				}
			}
		}

		public int ConstantLabel
		{
			get
			{
				return lastConstantLabel++;
			}
		}

		public int LiteralLabel
		{
			get
			{
				return lastLiteralLabel++;
			}
		}

		public int ConstraintLabel
		{
			get
			{
				return lastConstraintLabel++;
			}
		}

		public uint ConstraintID
		{
			get
			{
				return lastConstraintID++;
			}
		}

		#endregion

		#region Methods

		public string AuxPredicate(string prefix)
		{
			// A null or empty prefix yields a bare name, and both branches advance the same suffix
			// counter.
			if (prefix == null || prefix.Length == 0)
			{
				return "??aux" + lastAuxPredicateSuffix++;
			}
			else
			{
				return prefix + ".??aux" + lastAuxPredicateSuffix++;
			}
		}

		#endregion
	}
}
