/*
 * Holds the subquery of an EXISTS test; negation wraps the condition in a NotCondition.
 */
namespace BRIBERIO.DatabaseObjects {
	public class ExistsCondition : Condition {

		Query query;

		public ExistsCondition(Query query) {
			this.query = query;
		}

		public Query Query {
			get {
				return query;
			}
		}

		public Condition Negated() {
			return new NotCondition(this);
		}
	}
}
