using System;
using System.Collections.Generic;
using BRIBERIO.LogicObjects;
using BRIBERIO.DatabaseObjects;

namespace SqlAssertions{
	class RuleUnfolder{

		/// <summary>
		/// Repeats whole passes until no rule changes, so rule chains of any depth get unfolded to
		/// base tables, built-ins and negated literals. Cyclic rules would never stop.
		/// </summary>
		public static RulesList Unfold(RulesList rules, BRIBERIO.DatabaseObjects.Database db, string queryPredicate, BRIBERIO.LogicObjects.IDs ids){

			RulesList result = null;

			bool unfolded = true;
			while(unfolded){
				unfolded = false;
				result = new RulesList();
				foreach(Rule rule in rules){
					RulesList unfolding = Unfold(rule, rules, db, ids);
					if(unfolding != null) {
						result.AddRange(unfolding);
						unfolded = true;
					}else{
						result.Add(rule);
					}
				}
				if(unfolded)
					rules = result;
			}
			// Cleaning runs last, once every derived body literal has been replaced.
			result = CleanRules(result, queryPredicate);
      return result;
		}
		
		private static RulesList CleanRules(RulesList result, string queryPredicate) {
			System.Collections.Generic.HashSet<int> toBeRemoved = new System.Collections.Generic.HashSet<int>();
			bool newRemoved = true;
			// Repeats while new rules are marked; only rules not marked count as mentioning a
			// predicate, so a helper mentioned only by marked rules is marked too.
			while(newRemoved) {
				newRemoved = false;
				for(int i = 0 ; i < result.Count ; i++)
					if(!result[i].Head.Name.Equals(queryPredicate) && !IsPredicateMentioned(result[i].Head.Name, result, toBeRemoved))
						if(!toBeRemoved.Contains(i)){
							toBeRemoved.Add(i);
							newRemoved = true;
						}
			}
			
			RulesList cleanedRules = new RulesList();
			for(int i = 0 ; i < result.Count ; i++){
				if(!toBeRemoved.Contains(i))
					cleanedRules.Add(result[i]);
			}			
			return cleanedRules;
		}
		
		private static bool IsPredicateMentioned(string predicate, RulesList rules, System.Collections.Generic.HashSet<int> toBeRemoved) {
			for(int i = 0 ; i < rules.Count ; i++)
				if(!toBeRemoved.Contains(i))
					foreach(Literal l in rules[i].Body) 
						if(l.Name.Equals(predicate))
							return true;
			return false;
		}

		//Unfold returns null when it could not unfold a rule
		private static RulesList Unfold(Rule ruleToUnfold, RulesList allRules, Database db, BRIBERIO.LogicObjects.IDs ids) {
			bool startedUnfolding = false;
			
			RulesList res = new RulesList();
			Rule newRule = new Rule(ruleToUnfold.Head.Clone(), new LiteralsList());
			res.Add(newRule);
			
			foreach(Literal lit in ruleToUnfold.Body) {
				if(!lit.IsBuiltIn && !lit.IsNegated && db.Tables[lit.Name] == null) {
					
					startedUnfolding = true;
					

					RulesList rs = RulesByPredicate(lit.Name, allRules);
					
					RulesList newRes = new RulesList();
					foreach(Rule r in rs) {
						LiteralsList tmp = RuleUnfolder.Unfold(lit, r, ids);
						foreach(Rule currentRule in res) {
							Rule newRule2 = currentRule.Clone();
							newRule2.Body.Append(tmp);
							newRes.Add(newRule2);
						}
					}
					// If no rule defines the predicate, res becomes empty and the original rule
					// disappears.
					res = newRes;
				}else{
					foreach(Rule r in res)
						r.Body.Add(lit);
				}
			}
			if(startedUnfolding)
				return res;
			return null;
		}
		
		private static RulesList RulesByPredicate(string predicate, RulesList rules) {
			RulesList result = new RulesList();
			foreach(Rule r in rules)
				if(r.Head.Name.Equals(predicate))
					result.Add(r);
			return result;
		}
		
		//Unify the head literal of rule r with the literal lit
		//Returns r's body (after applying the substitution if any);
		//An exception is thrown if they do not unify
		private static LiteralsList Unfold(Literal lit, Rule r, BRIBERIO.LogicObjects.IDs ids){
			LiteralsList result = new LiteralsList();
			if(lit.Terms.Count != r.Head.Terms.Count)
				throw new Exception();
			// Each unfolding works on a copy of r with fresh variables, so the body variables
			// missing from the head clash neither with the calling rule nor with another unfolding.
			r = r.Clone(ids, new System.Collections.Hashtable());
			Dictionary<Variable, Term> substitution = new Dictionary<Variable, Term>();
			for(int i = 0 ; i < r.Head.Terms.Count ; i++){
				//Adds the substitution of variables in the head of r to terms in the body of lit if any			
				Term t = lit.Terms[i];
				// A constant or null in the head binds lit's term to it through a built-in.
				if(!r.Head.Terms[i].IsVariable){
					TermsList eq = new TermsList();
					eq.AddWithoutClone(t);
					if(!r.Head.Terms[i].IsNullValue)
						eq.AddWithoutClone(r.Head.Terms[i]);
					result.Add(new Literal(r.Head.Terms[i].IsNullValue ? "is_null" : "=", eq));
					continue;
				}
				Variable v = (Variable)r.Head.Terms[i];
				if(!substitution.ContainsKey(v))
					substitution.Add(v, t);
				else{
					// A variable repeated in the head must meet the same term each time.
					if(!substitution[v].Equals(t))
						throw new Exception();
				}
			}

			foreach(Literal origLit in r.Body){
				Literal currentLit = origLit.Clone();
				for(int i = 0 ; i < currentLit.Terms.Count ; i++){
					// Body variables missing from the head keep the fresh variables of r's copy.
					if(currentLit.Terms[i].IsVariable && substitution.ContainsKey((Variable)currentLit.Terms[i]))
						currentLit.Terms[i] = substitution[(Variable)currentLit.Terms[i]];
				}
				result.Add(currentLit);
			}
			return result;
		}
		
	}
}
