/*
 * Builds small domains from literal values and checks each integer, real, string, mixed and
 * multi-length string pattern in two ways: how many new virtual constants GetConstants offers, and
 * that each one, instantiated alone, keeps the domain strictly increasing. The last test goes
 * through parsing and translation instead. It checks that columns compared in CHECK constraints
 * end up in one shared domain, and that the domain's pattern and lengths fit their types.
 */
using System;
using System.Collections;
using System.Linq;
using BRIBERIO.CQCMethod;
using BRIBERIO.LogicObjects;
using MVT.VIPs;
using Xunit;
using DB = BRIBERIO.DatabaseObjects;

namespace Tests
{
	/// <summary>
	/// Each variable instantiation pattern on a small domain: its candidates are added to the
	/// domain and instantiated, and the domain must then read strictly increasing.
	/// </summary>
	public class DomainTests
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so each test gets its own IDs, used by every
		/// DataType it builds and by the translation in the last test.
		/// </summary>
		private IDs ids = new IDs();

		private DataType Type(DataTypeEnum type, int size = 0)
		{
			return new DataType(type, size, ids);
		}

		private DomainInfo Domain(DomainInfo di, params object[] values)
		{
			foreach (object v in values)
				di.AddConstant(new Constant(v, v is long ? Type(DataTypeEnum.Integer) : v is double ? Type(DataTypeEnum.Real) : Type(DataTypeEnum.Char, ((string)v).Length)));
			return di;
		}

		/// <summary>
		/// Each virtual candidate that GetConstants offers is added to the domain on its own and
		/// instantiated; the domain must then read strictly increasing, strings compared as the
		/// blank-padded values they stand for.
		/// </summary>
		private static void AssertEachCandidateFitsItsGap(DomainInfo di, Func<TermsList> getConstants, Action<DomainInfo, Substitution> instantiate, int expectedCandidates)
		{
			// Candidates already in di.Terms are filtered out before counting, which is why
			// MixedDomains can add one candidate first and still expect only the two others.
			VirtualConstant[] candidates = getConstants().OfType<VirtualConstant>().Where(vc => !di.Terms.Contains(vc)).ToArray();
			Assert.Equal(expectedCandidates, candidates.Length);
			foreach (VirtualConstant vc in candidates)
			{
				di.AddConstant(vc);
				Substitution subs = new Substitution();
				instantiate(di, subs);
				object[] values = di.Terms.Cast<Term>().Select(t => t is VirtualConstant ? subs.GetNewTerm(t).GetValue() : t.GetValue()).ToArray();
				for (int i = 1; i < values.Length; i++)
				{
					// Padding is trimmed before an ordinal comparison, so uppercase sorts before
					// lowercase: "Bob" comes before "alice" because 'B' is 66 and 'a' is 97.
					// Numbers are compared as doubles, so 2L against 2.5 compares 2.0 with 2.5.
					int order = values[i] is string
						? String.CompareOrdinal(((string)values[i - 1]).TrimEnd(), ((string)values[i]).TrimEnd())
						: Convert.ToDouble(values[i - 1]).CompareTo(Convert.ToDouble(values[i]));
					Assert.True(order < 0, string.Join(", ", values));
				}
				// Removing the candidate again means each one is checked against the original
				// constants only, never alongside another candidate.
				di.RemoveConstant(vc);
			}
		}

		[Fact]
		public void IntegerDomains()
		{
			DomainInfo di = Domain(new DomainInfo(VIPType.IntegerNegationVIP), 1L, 5L);
			AssertEachCandidateFitsItsGap(di, () => IntegerNegationVIP.GetConstants(Type(DataTypeEnum.Integer), di), IntegerNegationVIP.InstantiateVirtualConstants, 1);
			di = Domain(new DomainInfo(VIPType.IntegerOrderVIP), 1L, 2L, 5L);
			AssertEachCandidateFitsItsGap(di, () => IntegerOrderVIP.GetConstants(Type(DataTypeEnum.Integer), di), IntegerOrderVIP.InstantiateVirtualConstants, 3);

			// A constant added after a virtual constant goes in order among the constants.
			di.AddConstant(new VirtualConstant(di.Terms[1], di.Terms[2], Type(DataTypeEnum.Integer)));
			// 3L and a second 2L are added: the expected values hold 2 only once, and put 3 after
			// the virtual constant (whose value is null) that sits between 2 and 5.
			Domain(di, 3L, 2L);
			Assert.Equal(new object[] { 1L, 2L, null, 3L, 5L }, di.Terms.Cast<Term>().Select(t => t.GetValue()));
		}

		[Fact]
		public void RealDomains()
		{
			DomainInfo di = Domain(new DomainInfo(VIPType.RealNegationVIP), 1.0, 2.5);
			AssertEachCandidateFitsItsGap(di, () => RealNegationVIP.GetConstants(Type(DataTypeEnum.Real), di), RealNegationVIP.InstantiateVirtualConstants, 1);
			di = Domain(new DomainInfo(VIPType.RealOrderVIP), 1.0, 2.5);
			AssertEachCandidateFitsItsGap(di, () => RealOrderVIP.GetConstants(Type(DataTypeEnum.Real), di), RealOrderVIP.InstantiateVirtualConstants, 3);
		}

		[Fact]
		public void StringDomainsInOrdinalOrder()
		{
			StringVIPDomainInfo di = (StringVIPDomainInfo)Domain(new StringVIPDomainInfo(VIPType.StringNegationVIP, 5), "Bob", "alice");
			AssertEachCandidateFitsItsGap(di, () => StringNegationVIP.GetConstants(Type(DataTypeEnum.Char, 5), di), StringNegationVIP.InstantiateVirtualConstants, 1);
			di = (StringVIPDomainInfo)Domain(new StringVIPDomainInfo(VIPType.StringOrderVIP, 5), "Bob", "alice");
			AssertEachCandidateFitsItsGap(di, () => StringOrderVIP.GetConstants(Type(DataTypeEnum.Char, 5), di), StringOrderVIP.InstantiateVirtualConstants, 3);
		}

		[Fact]
		public void MixedDomains()
		{
			// An integer candidate above 2.5 is already in the domain, as after an earlier choice.
			DomainInfo di = Domain(new DomainInfo(VIPType.MixedNegationVIP), 1L, 2.5);
			di.AddConstant(MixedNegationVIP.GetConstants(Type(DataTypeEnum.Real), di).OfType<VirtualConstant>().First());
			AssertEachCandidateFitsItsGap(di, () => MixedNegationVIP.GetConstants(Type(DataTypeEnum.Real), di), MixedNegationVIP.InstantiateVirtualConstants, 2);
			di = Domain(new DomainInfo(VIPType.MixedOrderVIP), 1L, 2L, 2.5);
			AssertEachCandidateFitsItsGap(di, () => MixedOrderVIP.GetConstants(Type(DataTypeEnum.Integer), di), MixedOrderVIP.InstantiateVirtualConstants, 2);
		}

		[Fact]
		public void MultiLengthStringDomains()
		{
			DomainInfo di = Domain(new MultiLengthStringDomainInfo(new TermsList(), VIPType.MultiLengthStringNegationVIP, new ArrayList { 3, 4 }), "ABC", "ABD");
			AssertEachCandidateFitsItsGap(di, () => MultiLengthStringNegationVIP.GetConstants(Type(DataTypeEnum.Char, 4), (MultiLengthStringDomainInfo)di), MultiLengthStringNegationVIP.InstantiateVirtualConstants, 2);
			di = Domain(new MultiLengthStringDomainInfo(new TermsList(), VIPType.MultiLengthStringOrderVIP, new ArrayList { 1, 5 }), "AB", "ABC");
			AssertEachCandidateFitsItsGap(di, () => MultiLengthStringOrderVIP.GetConstants(Type(DataTypeEnum.Char, 5), (MultiLengthStringDomainInfo)di), MultiLengthStringOrderVIP.InstantiateVirtualConstants, 5);
		}

		[Fact]
		public void ComparedColumnsOfOtherTypesAndLengthsShareOneDomain()
		{
			// In Emp the INTEGER and REAL columns are compared, giving one mixed domain. In T the
			// checks chain a to b, b to c, c to d and d to e, so all five CHAR columns share one
			// domain, whose lengths list 10 only once: 5, 10, 20, 30.
			DB.Database db = ParserTests.ParseSchema(
				"CREATE TABLE Emp (eid INTEGER, salary REAL, CHECK (eid < salary)) " +
				"CREATE TABLE T (a CHAR(5), b CHAR(10), c CHAR(10), d CHAR(20), e CHAR(30), CHECK (a < b), CHECK (c < d), CHECK (b = c), CHECK (d <> e))", "S", new DB.IDs());
			LogicDatabase ldb = DB.Translator.TranslateDatabase(db, ids);
			ldb.ComputeFunctors(ids);

			ldb.ComputeConstantsSet();

			ConstantsSet domains = ldb.GetConstants();
			Functor emp = ldb.GetFunctor("S.Emp"), t = ldb.GetFunctor("S.T");
			Assert.Same(domains[emp[0]], domains[emp[1]]);
			Assert.Equal(VIPType.MixedOrderVIP, domains[emp[0]].VIP);
			MultiLengthStringDomainInfo strings = (MultiLengthStringDomainInfo)domains[t[0]];
			Assert.Same(strings, domains[t[4]]);
			Assert.Equal(VIPType.MultiLengthStringOrderVIP, strings.VIP);
			Assert.Equal(new[] { 5, 10, 20, 30 }, strings.Lengths.Cast<int>());
		}
	}
}
