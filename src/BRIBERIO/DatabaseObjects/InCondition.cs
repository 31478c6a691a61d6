/*
 * Tests whether an expression is in the single column of a subquery. The constructor throws unless
 * the query has exactly one column whose data type is compatible with the expression's.
 */
using System;

namespace BRIBERIO.DatabaseObjects {
	public class InCondition : Condition {

		ComparableExpression testExp;
		Query query;
		
		public InCondition(ComparableExpression testExp, Query query) {
			if(query.Columns.Count != 1)
				throw new Exception();
			if(!testExp.DataType.IsCompatible(query.Columns[0].DataType))
				throw new Exception();
			this.testExp = testExp;
			this.query = query;
		}

		public ComparableExpression TestExpression {
			get {
				return testExp;
			}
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
