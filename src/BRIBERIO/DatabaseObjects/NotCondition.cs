/*
 * Wraps a condition in NOT; negating it returns the inner condition, so a double negation cancels.
 */
namespace BRIBERIO.DatabaseObjects {
	public class NotCondition : Condition {

		Condition condition;

		public NotCondition(Condition condition) {
			this.condition = condition;
		}

		public Condition Condition {
			get {
				return condition;
			}
		}

		public Condition Negated() {
			return condition;
		}

	}
}
