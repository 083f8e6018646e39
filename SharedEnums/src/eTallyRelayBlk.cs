/*
 * Relay blocks 1 to 5 take the values 0 to 4, with -1 for none.
 */
namespace SharedEnums
{
    public enum eTallyRelayBlk : int
    {
        kTallyRelayNone  = -1,
        kTallyRelayBlk1  = 0,
        kTallyRelayBlk2  = 1,
        kTallyRelayBlk3  = 2,
        kTallyRelayBlk4  = 3,
        kTallyRelayBlk5  = 4,

        /// <summary>
        /// These aliases reuse existing values: kTallyRelayBlkMax is -1 like none,
        /// kTallyRelayBlkAll is 0 like block 1, and the other two max names are 4 and 3.
        /// </summary>
        kTallyRelayBlkMin = kTallyRelayBlk1,
        kTallyRelayBlkMaxEnchilada = kTallyRelayBlk5,
        kTallyRelayBlkMax = kTallyRelayNone,

        kTallyRelayBlkAll = kTallyRelayBlkMin,
        kTallyRelayBlkMaxKayenne = kTallyRelayBlk4,
    }
}
