using System.Linq;

namespace SharedEnums
{
    /// <summary>
    /// Specifies the internal source of a wipe transition
    /// </summary>
    public enum eWipeTransitionSource 
    {
        kWipeTransitionSourceNone = 0, //!< Input is not a wipe
        kWipeTransitionSourceComplex1 = 1, //!< Input is a complex wipe
        /// <summary>
        /// Alias of Complex1 with the same value 1, so ToString on either may print either name.
        /// </summary>
        kWipeTransitionSourceComplex = kWipeTransitionSourceComplex1,
        kWipeTransitionSourceComplex2 = 2, //!< Input is a complex wip
        kWipeTransitionSourceUtility1 = 3, //!< Input is a utility wip
        kWipeTransitionSourceUtility2 = 4, //!< Input is a utility wipe
        kWipeTransitionSourceComplex3 = 5, //!< Input is a complex wipe
        kWipeTransitionSourceComplex4 = 6, //!< Input is a complex wipe

        /// <summary>
        /// All is one past the last real source, value 7, so it can serve as a count of the seven
        /// entries including None.
        /// </summary>
        kWipeTransitionSourceAll = 7,
        eU1 = kWipeTransitionSourceUtility1,
        eU2 = kWipeTransitionSourceUtility2,
        eWipeTransPrimary1 = kWipeTransitionSourceComplex1,
        eWipeTransPrimary2 = kWipeTransitionSourceComplex2,
        eWipeTransSecondary1 = kWipeTransitionSourceComplex3,
        eWipeTransSecondary2 = kWipeTransitionSourceComplex4,
        eWipeTransUtility1 = kWipeTransitionSourceUtility1,
        eWipeTransUtility2 = kWipeTransitionSourceUtility2,
        kWT_TranPattP1 = kWipeTransitionSourceComplex1,
        kWT_TranPattP2 = kWipeTransitionSourceComplex2,
        kWT_TranPattS1 = kWipeTransitionSourceComplex3,
        kWT_TranPattS2 = kWipeTransitionSourceComplex4,
        kWT_TranPattU1 = kWipeTransitionSourceUtility1,
        kWT_TranPattU2 = kWipeTransitionSourceUtility2,
        kWTSNone = kWipeTransitionSourceNone,
        ePatt1 = kWipeTransitionSourceComplex1,
        ePatt2 = kWipeTransitionSourceComplex2,
        eSPG1 = kWipeTransitionSourceComplex3,
        eSPG2 = kWipeTransitionSourceComplex4,
        Pattern1 = kWipeTransitionSourceComplex1,
        Pattern2 = kWipeTransitionSourceComplex2,
        PATTERN_1 = kWipeTransitionSourceComplex1,
        PATTERN_2 = kWipeTransitionSourceComplex2,
        SAT_1 = kWipeTransitionSourceComplex3,
        SAT_2 = kWipeTransitionSourceComplex4,
        SolidColorFill1 = kWipeTransitionSourceUtility1,
        SolidColorFill2 = kWipeTransitionSourceUtility2,
        SolidPattern1 = kWipeTransitionSourceComplex3,
        SolidPattern2 = kWipeTransitionSourceComplex4,
        USER_1 = kWipeTransitionSourceUtility1,
        USER_2 = kWipeTransitionSourceUtility2,
    };

    /// <summary>
    /// Specifies which transition element (\ref XPT::kTransitionElement) is included or excluded from a wipe transition. 
    /// </summary>
    public enum eTransitionElement
    {
        /// <summary>
        /// Zero means no element at all, so a mask test against this value is always false and it
        /// cannot be tested with a bitwise AND.
        /// </summary>
        kTransElementNone = 0, //!< Background is not included in the wipe
        kTransElementBackground = 0x0001, //!< Background is included in the wipe
        kTransElementKey1 = 0x0002, //!< Key1 is included in the wipe
        kTransElementKey2 = 0x0004, //!< Key2 is included in the wipe
        kTransElementKey3 = 0x0008, //!< Key3 is included in the wipe
        kTransElementKey4 = 0x0010, //!< Key4 is included in the wipe
        /// <summary>
        /// Priority and Trigger sit between Key4 and Key5, so key bits are not contiguous and a key
        /// number cannot be turned into a bit by shifting.
        /// </summary>
        kTransElementPriority = 0x0020, //!< DSK priority is included in the wipe
        kTransElementTrigger = 0x0040, //!< The trigger bit is included in the wipe
        kTransElementKey5 = 0x0080, //!< Key5 is included in the wipe
        kTransElementKey6 = 0x0100, //!< Key6 is included in the wipe
        kTransElementKey7 = 0x0200, //!< Key7 is included in the wipe
        kTransElementKey8 = 0x0400, //!< Key8 is included in the wipe

        /// <summary>
        /// Mask of all eleven bits, 0x0001 through 0x0400 ORed together, giving 0x07ff.
        /// </summary>
        kTransMax = 0x07ff
    };

    /// <summary>
    /// Specifies which copy of the wipe we want sent to the mixer
    /// </summary>
    public enum eTransWipe 
    {
        kTransitionWipe1 = 0, //!< The first copy of the wipe
        kTransitionWipe2 = 1, //!< The second copy of the wipe

        /// <summary>
        /// Value 2 equals the count of single copies, so loops over copies stop before All.
        /// </summary>
        kTransitionWipeAll = 2, //!< Both copies of the wipe
        eTransWipe1 = kTransitionWipe1,
        eTransWipe2 = kTransitionWipe2,
        NUM_ELEMS = kTransitionWipeAll,
	};

    /// <summary>
    /// Specifies the generator type for wipe transitions
    /// </summary>
    public enum eTransWipeGenType 
    {
        kTransWipeWashGen = 0, //!< Wash generator type
        kTransWipeMatteGen = 1, //!< Matte generator type

        /// <summary>
        /// Value 2 equals the count of generator types.
        /// </summary>
        kTransWipeGenAll = 2, //!< All generators
        eTransWipeGen1 = kTransWipeWashGen,
        eTransWipeGen2 = kTransWipeMatteGen,
        NUM_ELEMS = kTransWipeGenAll,
    };

    /// <summary>
    /// Specifies the item we trigger a transition from
    /// </summary>
    public enum eTriggerTransitionType 
    {
        kTriggerCut = 0, //!< Trigger cut
        /// <summary>
        /// Takes the value 1 implicitly, one past kTriggerCut.
        /// </summary>
        kTriggerAutoTrans //!< Trigger auto transition
    };

    /// <summary>
    /// Specifies the identifier of a user transition
    /// </summary>
    public enum eUserTransID 
    {
        kUserTrans1 = 0, //!< The first user transition
		kUserTrans2 = 1, //!< The second user transition
		kUserTrans3 = 2, //!< The third user transition
		kUserTrans4 = 3, //!< The fourth user transition
		kUserTrans5 = 4, //!< The fifth user transition
		kUserTrans6 = 5, //!< The sixth user transition

        /// <summary>
        /// Value 6 equals the number of user transitions, so indexes 0 to 5 stay below All.
        /// </summary>
        kUserTransAll = 6, //!< All user transitions
        NUM_ELEMS = kUserTransAll,
	};
}
