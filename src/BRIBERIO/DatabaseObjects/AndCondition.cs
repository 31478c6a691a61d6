/*
 * An AND of two conditions; negating it applies De Morgan's law and gives an OR of the two negated
 * sides.
 */
namespace BRIBERIO.DatabaseObjects {
	public class AndCondition : Condition {
		
		Condition left;
		Condition right;
		
		public AndCondition(Condition left, Condition right) {
			this.left = left;
			this.right = right;
		}
		
		public Condition LeftCondition {
			get {
				return left;
			}
		}
		
		public Condition RightCondition {
			get {
				return right;
			}
		}
		
		public Condition Negated() {
			return new OrCondition(left.Negated(), right.Negated());
		}
	}
}
