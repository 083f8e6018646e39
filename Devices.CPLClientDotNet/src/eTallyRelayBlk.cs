/*
 * Numbers five relay blocks 0 to 4, with separate upper bounds for two configurations.
 */
namespace Devices.CPLClientDotNet
{
    public enum eTallyRelayBlk
    {
        kTallyRelayBlkMin = 0,
        kTallyRelayBlk1 = kTallyRelayBlkMin,
        kTallyRelayBlk2,
        kTallyRelayBlk3,
        kTallyRelayBlk4,
        kTallyRelayBlk5,
        /// <summary>
        /// This bound stops at value 3, the fourth block, while the Enchilada bound and
        /// kTallyRelayBlkMax reach 4.
        /// </summary>
        kTallyRelayBlkMaxKayenne = kTallyRelayBlk4,
        kTallyRelayBlkMaxEnchilada = kTallyRelayBlk5,
        kTallyRelayBlkMax = kTallyRelayBlkMaxEnchilada,
        /// <summary>
        /// Implicit, so it takes 5, one more than kTallyRelayBlkMax.
        /// </summary>
        kTallyRelayBlkAll,
        kTallyRelayNone = -1
    }
}
