/*
 * Hands out increasing integers from two separate counters that both start at 0; each read of a
 * property returns the next number.
 */
namespace BRIBERIO.DatabaseObjects {
	public class IDs {
		
		private int nextDataTypeID;
		private int nextSqlConstraintID;

		public IDs() {
			nextDataTypeID = 0;
			nextSqlConstraintID = 0;
		}
		
		public int DataTypeID {
			get {
				int res = nextDataTypeID;
				nextDataTypeID++;
				return res;
			}
		}
		
		public int SqlConstraintID {
			get {
				int res = nextSqlConstraintID;
				nextSqlConstraintID++;
				return res;
			}
		}

	}
}
