/*
 * Ten VIP kinds: a Negation and an Order form for five prefixes.
 */
namespace BRIBERIO.CQCMethod
{
	public enum VIPType
	{
		IntegerNegationVIP,
		IntegerOrderVIP,
		RealNegationVIP,
		RealOrderVIP,
		StringNegationVIP,
		StringOrderVIP,
		MixedNegationVIP,
		MixedOrderVIP,
		MultiLengthStringNegationVIP,
		MultiLengthStringOrderVIP,
	}
}
