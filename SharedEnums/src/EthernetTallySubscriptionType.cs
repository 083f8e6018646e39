/*
 * Selects suites as bits, with suites 1 to 4 at 1, 2, 4 and 8.
 */
namespace SharedEnums
{
	public enum EthernetTallySubscriptionType : int
	{
		kEthernetTallySubscriptionSuiteNone = 0,
		kEthernetTallySubscriptionSuite1 = 1,
		kEthernetTallySubscriptionSuite2 = 2,
		kEthernetTallySubscriptionSuite3 = 4,
		kEthernetTallySubscriptionSuite4 = 8,
		kEthernetTallySubscriptionSuiteAll = 255,
		/// <summary>
		/// Both is 3, suites 1 and 2 ORed together; All is 255, every bit of the low byte.
		/// </summary>
		kEthernetTallySubscriptionSuiteBoth = 3,
	};
}
