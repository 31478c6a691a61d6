/*
 * An IS NULL test on one expression; negation wraps it in a NotCondition rather than using a
 * separate type.
 */
namespace BRIBERIO.DatabaseObjects {
	public class IsNullCondition : Condition {
		ComparableExpression testExp;

		public IsNullCondition(ComparableExpression testExp) {
			this.testExp = testExp;
		}

		public ComparableExpression TestExpression {
			get {
				return testExp;
			}
		}

		public Condition Negated() {
			return new NotCondition(this);
		}
	}
}
