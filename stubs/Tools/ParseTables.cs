// Stand-in for the runtime library of the parser and lexer generator that produced
// src/BRIBERIO/SqlParser (namespace Tools): the LALR(1) tables, built from the declared productions
// instead of being generated ahead of time.
using System;
using System.Collections.Generic;

namespace Tools
{
	internal class ParseTables
	{
		public const int End = 0;

		private Dictionary<string, int> ids = new Dictionary<string, int>();
		private List<string> names = new List<string>();
		private HashSet<int> nonterminals = new HashSet<int>();
		private List<int> lhs = new List<int>();
		private List<int[]> rhs = new List<int[]>();
		private List<int> rulePrecedence = new List<int>();
		private Dictionary<int, List<int>> productionsOf = new Dictionary<int, List<int>>();
		private Dictionary<int, HashSet<int>> first = new Dictionary<int, HashSet<int>>();
		private HashSet<int> nullable = new HashSet<int>();
		private YyParser syms;

		private List<int[]> kernels = new List<int[]>();
		private List<Dictionary<int, int>> transitions = new List<Dictionary<int, int>>();
		private List<Dictionary<int, HashSet<int>>> lookaheads = new List<Dictionary<int, HashSet<int>>>();

		public List<Dictionary<int, int>> actions = new List<Dictionary<int, int>>();
		public List<Dictionary<int, int>> gotos = new List<Dictionary<int, int>>();

		public ParseTables(YyParser syms)
		{
			this.syms = syms;
			Id("$end");
			Id("$accept");
			nonterminals.Add(Id("$accept"));
			foreach (Production p in syms.productions)
				nonterminals.Add(Id(p.lhs));
			AddProduction(Id("$accept"), new int[] { Id(syms.productions[0].lhs) }, null);
			foreach (Production p in syms.productions)
				AddProduction(Id(p.lhs), Array.ConvertAll(p.rhs, Id), p);
			ComputeFirst();
			BuildStates();
			ComputeLookaheads();
			BuildActions();
		}

		public int Terminal(string name)
		{
			int id;
			if (ids.TryGetValue(name, out id) && !nonterminals.Contains(id))
				return id;
			return -1;
		}

		public int Nonterminal(string name)
		{
			return ids[name];
		}

		private int Id(string name)
		{
			int id;
			if (!ids.TryGetValue(name, out id))
			{
				id = names.Count;
				ids.Add(name, id);
				names.Add(name);
			}
			return id;
		}

		private void AddProduction(int left, int[] right, Production p)
		{
			int prec = 0;
			if (p != null)
				foreach (string s in p.rhs)
					if (syms.precedence.ContainsKey(s))
						prec = syms.precedence[s];
			if (!productionsOf.ContainsKey(left))
				productionsOf.Add(left, new List<int>());
			productionsOf[left].Add(lhs.Count);
			lhs.Add(left);
			rhs.Add(right);
			rulePrecedence.Add(prec);
		}

		private HashSet<int> First(int symbol)
		{
			if (!nonterminals.Contains(symbol))
				return new HashSet<int> { symbol };
			return first[symbol];
		}

		private void ComputeFirst()
		{
			foreach (int n in nonterminals)
				first.Add(n, new HashSet<int>());
			bool changed = true;
			while (changed)
			{
				changed = false;
				for (int p = 0; p < lhs.Count; p++)
				{
					HashSet<int> set = first[lhs[p]];
					int count = set.Count;
					bool allNullable = true;
					foreach (int s in rhs[p])
					{
						set.UnionWith(First(s));
						if (!nullable.Contains(s))
						{
							allNullable = false;
							break;
						}
					}
					if (allNullable && nullable.Add(lhs[p]))
						changed = true;
					if (set.Count != count)
						changed = true;
				}
			}
		}

		// An item is a production and the place of its dot.
		private static int Item(int production, int dot)
		{
			return production << 5 | dot;
		}

		private static int ProductionOf(int item)
		{
			return item >> 5;
		}

		private static int DotOf(int item)
		{
			return item & 31;
		}

		private int NextSymbol(int item)
		{
			int[] right = rhs[ProductionOf(item)];
			return DotOf(item) < right.Length ? right[DotOf(item)] : -1;
		}

		private void BuildStates()
		{
			Dictionary<string, int> known = new Dictionary<string, int>();
			kernels.Add(new int[] { Item(0, 0) });
			known.Add(Item(0, 0).ToString(), 0);
			for (int s = 0; s < kernels.Count; s++)
			{
				SortedDictionary<int, SortedSet<int>> next = new SortedDictionary<int, SortedSet<int>>();
				foreach (int item in Closure(s).Keys)
				{
					int x = NextSymbol(item);
					if (x < 0)
						continue;
					if (!next.ContainsKey(x))
						next.Add(x, new SortedSet<int>());
					next[x].Add(item + 1);
				}
				Dictionary<int, int> moves = new Dictionary<int, int>();
				foreach (KeyValuePair<int, SortedSet<int>> kv in next)
				{
					string key = string.Join(",", kv.Value);
					int target;
					if (!known.TryGetValue(key, out target))
					{
						target = kernels.Count;
						known.Add(key, target);
						kernels.Add(new List<int>(kv.Value).ToArray());
					}
					moves.Add(kv.Key, target);
				}
				transitions.Add(moves);
			}
		}

		/// <summary>
		/// The state's items with their lookaheads, those of its kernel taken from lookaheads (none
		/// while the states are being built).
		/// </summary>
		private Dictionary<int, HashSet<int>> Closure(int state)
		{
			Dictionary<int, HashSet<int>> items = new Dictionary<int, HashSet<int>>();
			Stack<int> work = new Stack<int>();
			foreach (int k in kernels[state])
			{
				HashSet<int> la;
				items.Add(k, state < lookaheads.Count && lookaheads[state].TryGetValue(k, out la) ? new HashSet<int>(la) : new HashSet<int>());
				work.Push(k);
			}
			while (work.Count > 0)
			{
				int item = work.Pop();
				int b = NextSymbol(item);
				if (b < 0 || !nonterminals.Contains(b))
					continue;
				HashSet<int> la = new HashSet<int>();
				int[] right = rhs[ProductionOf(item)];
				bool restNullable = true;
				for (int i = DotOf(item) + 1; i < right.Length && restNullable; i++)
				{
					la.UnionWith(First(right[i]));
					restNullable = nullable.Contains(right[i]);
				}
				if (restNullable)
					la.UnionWith(items[item]);
				foreach (int q in productionsOf[b])
				{
					int start = Item(q, 0);
					HashSet<int> set;
					bool isNew = !items.TryGetValue(start, out set);
					if (isNew)
					{
						set = new HashSet<int>();
						items.Add(start, set);
					}
					int count = set.Count;
					set.UnionWith(la);
					if (isNew || set.Count != count)
						work.Push(start);
				}
			}
			return items;
		}

		private void ComputeLookaheads()
		{
			foreach (int[] kernel in kernels)
			{
				Dictionary<int, HashSet<int>> la = new Dictionary<int, HashSet<int>>();
				foreach (int k in kernel)
					la.Add(k, new HashSet<int>());
				lookaheads.Add(la);
			}
			lookaheads[0][Item(0, 0)].Add(End);
			bool changed = true;
			while (changed)
			{
				changed = false;
				for (int s = 0; s < kernels.Count; s++)
				{
					foreach (KeyValuePair<int, HashSet<int>> kv in Closure(s))
					{
						int x = NextSymbol(kv.Key);
						if (x < 0)
							continue;
						HashSet<int> target = lookaheads[transitions[s][x]][kv.Key + 1];
						int count = target.Count;
						target.UnionWith(kv.Value);
						if (target.Count != count)
							changed = true;
					}
				}
			}
		}

		private void BuildActions()
		{
			for (int s = 0; s < kernels.Count; s++)
			{
				Dictionary<int, int> act = new Dictionary<int, int>();
				Dictionary<int, int> go = new Dictionary<int, int>();
				foreach (KeyValuePair<int, int> move in transitions[s])
				{
					if (nonterminals.Contains(move.Key))
						go.Add(move.Key, move.Value);
					else
						act.Add(move.Key, move.Value);
				}
				foreach (KeyValuePair<int, HashSet<int>> kv in Closure(s))
				{
					if (NextSymbol(kv.Key) >= 0)
						continue;
					foreach (int a in kv.Value)
						AddReduce(act, s, a, ProductionOf(kv.Key));
				}
				actions.Add(act);
				gotos.Add(go);
			}
		}

		/// <summary>
		/// A conflict is settled by the precedence of the production and the terminal, as yacc
		/// does; one that precedence does not settle makes the grammar unusable.
		/// </summary>
		private void AddReduce(Dictionary<int, int> act, int state, int terminal, int production)
		{
			int existing;
			if (!act.TryGetValue(terminal, out existing))
			{
				act.Add(terminal, -production - 1);
				return;
			}
			int tokenPrecedence;
			syms.precedence.TryGetValue(names[terminal], out tokenPrecedence);
			int rulePrec = rulePrecedence[production];
			if (existing >= 0 && tokenPrecedence > 0 && rulePrec > 0)
			{
				if (rulePrec > tokenPrecedence || (rulePrec == tokenPrecedence && syms.associativity[names[terminal]] == 'L'))
					act[terminal] = -production - 1;
				return;
			}
			string other = existing >= 0 ? "shift" : "reduce by '" + Describe(-existing - 1) + "'";
			throw new InvalidOperationException("Grammar conflict in state " + state + " on '" + names[terminal] +
				"': reduce by '" + Describe(production) + "' or " + other);
		}

		private string Describe(int production)
		{
			return names[lhs[production]] + " : " + string.Join(" ", Array.ConvertAll(rhs[production], i => names[i]));
		}
	}
}
