/*
 * One mapping assertion in logic form: a list of constraints, two lists of rules and two predicate
 * names, stored as given.
 */
using System;

namespace BRIBERIO.LogicObjects {

public class LogicMappingAssertion
{

	private ConstraintsList constraints;
	private RulesList rules1, rules2;
	private string predicate1, predicate2;

	public LogicMappingAssertion(ConstraintsList constraints, RulesList rules1, RulesList rules2,
			string predicate1, string predicate2) {
		this.constraints = constraints;
		this.rules1 = rules1;
		this.rules2 = rules2;
		this.predicate1 = predicate1;
		this.predicate2 = predicate2;
	}


	public ConstraintsList Constraints {
		get { return constraints; }
	}

	public RulesList Rules1 {
		get { return rules1; }
	}

	public RulesList Rules2 {
		get { return rules2; }
	}

	public string Predicate1 {
		get { return predicate1; }
	}

	public string Predicate2 {
		get { return predicate2; }
	}

	/// <summary>
	/// Equality is reference identity, while the hash comes from the two predicate names, so
	/// distinct assertions with the same predicates hash alike but never compare equal.
	/// </summary>
	public override bool Equals(Object obj) {
		return (obj is LogicMappingAssertion) && (this == (LogicMappingAssertion)obj);
	}

	public override int GetHashCode() {
		return predicate1.GetHashCode() ^ predicate2.GetHashCode();
	}

	public string Text {
		// Renders the constraints, then Rules1, then Rules2, with each line ending in CRLF.
		get {
			string result = "";
			foreach (Constraint c in constraints) {
				result = result + c.Text + "\r\n";
			}
			foreach(Rule r in rules1){
				result = result + r.Text + "\r\n";
			}
			foreach (Rule r in rules2){
				result = result + r.Text + "\r\n";
			}
			return result;
		}
	}
}

}
