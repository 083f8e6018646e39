using System.Xml.Serialization;

namespace SharedEnums
{
    /// <summary>
    /// Each key has its own bit, so keys combine with bitwise OR. For example, key 1 plus key 3 is
    /// 1 | 4 = 5.
    /// </summary>
    public enum eKeyToDrop
    {
        kDropKeyNone            = 0,    // for request with no clip drop key

        kDropKey1               = 1,    // drop key 1 (KF_DROP_KEY_1)
        kDropKey2               = 2,    // drop key 2 (KF_DROP_KEY_2)
        kDropKey3               = 4,    // drop key 3 (KF_DROP_KEY_3)
        kDropKey4               = 8,    // drop key 4 (KF_DROP_KEY_4)
        kDropKey5               = 16,   // drop key 5 (KF_DROP_KEY_5)
        kDropKey6               = 32,   // drop key 6 (KF_DROP_KEY_6)

        /// <summary>
        /// All six bits set: 1 + 2 + 4 + 8 + 16 + 32 = 63.
        /// </summary>
        kDropKeyAll             = (kDropKey1 | kDropKey2 | kDropKey3 | kDropKey4 | kDropKey5 | kDropKey6),
    }
}
