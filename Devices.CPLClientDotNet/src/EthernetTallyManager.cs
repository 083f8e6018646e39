/*
 * Two Ethernet tally enums: which suites a subscription covers, and whether the link is up.
 */
namespace Devices.CPLClientDotNet
{
    public enum EthernetTallySubscriptionType
    {
        /// <summary>
        /// None is 0, so a default-initialized subscription covers no suite.
        /// </summary>
        kEthernetTallySubscriptionSuiteNone,
        kEthernetTallySubscriptionSuite1,
        kEthernetTallySubscriptionSuite2,
        kEthernetTallySubscriptionSuiteBoth
    }

    public enum EthernetTallyConnectionType
    {
        kEthernetTallyConnectionDisconnected,
        kEthernetTallyConnectionConnected
    }
}
