/*
 * An OR of two conditions; by De Morgan's law its negation is an AND of the negated sides.
 */
namespace BRIBERIO.DatabaseObjects {
	public class OrCondition : Condition {

		Condition left;
		Condition right;

		public OrCondition(Condition left, Condition right) {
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
			return new AndCondition(left.Negated(), right.Negated());
		}
	}
}
