/*
 * Records where a chosen literal sits within a split of a literal list: the list before it, the
 * literal itself and the list after it. The subclass constructors set these and properties read
 * them back. GoalLiteralSelection holds just that triple. ConstraintLiteralSelection adds a
 * constraint list on either side, an integer label, a flag and a link to another selection, and
 * those last three stay writable after construction.
 */
using BRIBERIO.LogicObjects;

namespace BRIBERIO.CQCMethod
{
	public abstract class LiteralSelection
	{
		#region Fields

		protected Literal literal;
		protected LiteralsList l1;
		protected LiteralsList l2;

		#endregion

		#region Properties

		public Literal Literal
		{
			get
			{
				return literal;
			}
		}

		public LiteralsList L1
		{
			get
			{
				return l1;
			}
		}

		#endregion


		public LiteralsList L2
		{
			get
			{
				return l2;
			}
		}

		#region Overrides

		// the .net framework needs this method for some functions
		public override bool Equals(object obj)
		{
			// Only the very same instance compares equal, since the class declares no == operator,
			// so a distinct selection built from the same lists is unequal.
			if(obj is LiteralSelection)
			{
				LiteralSelection ls = (LiteralSelection)obj;
				if(this == ls)
				{
					return true;
				}
			}
			return false;
		}
        
		// the .net framework needs this method for some functions
		public override int GetHashCode()
		{
			// Stays the default object hash so it agrees with the identity-based Equals.
			return base.GetHashCode ();
		}

		#endregion

	}

	public class GoalLiteralSelection : LiteralSelection
	{
		#region Constructors

		public GoalLiteralSelection(LiteralsList list1, Literal l, LiteralsList list2)
		{
			l1 = list1;
			literal = l;
			l2 = list2;
		}

		#endregion
	}


	public class ConstraintLiteralSelection : LiteralSelection
	{
		#region Fields

		private ConstraintsList r1;
		private ConstraintsList r2;
		private int constraintLabel;
		private bool fromGoal;
		private LiteralSelection litsel = null;
		#endregion

		#region Constructors

		public ConstraintLiteralSelection(ConstraintsList constr1, LiteralsList list1, Literal l, LiteralsList list2, ConstraintsList constr2, int constraintLabel, bool fromGoal, LiteralSelection litsel)
		{
			r1 = constr1;
			l1 = list1;
			literal = l;
			l2 = list2;		
			r2 = constr2;
			this.constraintLabel = constraintLabel;
			this.fromGoal = fromGoal;
			this.litsel = litsel;
		}

		#endregion

		#region Properties

		public ConstraintsList R1
		{
			get
			{
				return r1;
			}
		}

		public ConstraintsList R2
		{
			get
			{
				return r2;
			}
		}

		public int ConstraintLabel
		{
			get
			{
				return constraintLabel;
			}
            
			set
			{
				constraintLabel = value;
			}
		}
        
		public bool IsFromGoal
		{
			get
			{
				return fromGoal;
			}
            
			set
			{
				fromGoal = value;
			}
		}

		public LiteralSelection LiteralSelection
		{
			get
			{
				return litsel;
			}

			set
			{
				litsel = value;
			}
		}	
		#endregion
	}

}
