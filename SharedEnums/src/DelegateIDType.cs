/*
 * Numbers twenty delegate kinds, from keyer through macro attach, in one unbroken run from 0 to
 * 0x13 (19), and ends with kDelegateAll at 0x14 (20). No two members share a value, so each number
 * maps to exactly one name, and kDelegateAll equals the count of individual delegates.
 */
namespace SharedEnums
{
    public enum DelegateIDType
    {
        #region kDelegateKeyer
        /// <summary>
        /// Values are explicit and contiguous; adding a delegate before kDelegateAll means moving
        /// kDelegateAll up by one to keep it equal to the count.
        /// </summary>
        kDelegateKeyer = 0x0,
        #endregion
        #region kDelegateMatte
        kDelegateMatte = 0x1,
        #endregion
        #region kDelegateTransform
        kDelegateTransform = 0x2,
        #endregion
        #region kDelegateStatus
        kDelegateStatus = 0x3,
        #endregion
        #region kDelegateWipe
        kDelegateWipe = 0x4,
        #endregion
        #region kDelegateAutoSetup
        kDelegateAutoSetup = 0x5,
        #endregion
        #region kDelegateChromaKeyer
        kDelegateChromaKeyer = 0x6,
        #endregion
        #region kDelegateKeyerExtDpmLoop
        kDelegateKeyerExtDpmLoop = 0x7,
        #endregion
        #region kDelegateKeyPriority
        kDelegateKeyPriority = 0x8,
        #endregion
        #region kDelegateKeyerMask
        kDelegateKeyerMask = 0x9,
        #endregion
        #region kDelegateShiftPref
        kDelegateShiftPref = 0xA,
        #endregion
        #region kDelegateKeyLink
        kDelegateKeyLink = 0xB,
        #endregion
        #region kDelegateCornerPin
        kDelegateCornerPin = 0xC,
        #endregion
        #region kDelegateTransition
        kDelegateTransition = 0xD,
        #endregion
        #region kDelegateTimeline
        kDelegateTimeline = 0xE,
        #endregion
        #region kDelegateMEMode
        kDelegateMEMode = 0xF,
        #endregion
        #region kDelegateRMem
        kDelegateRMem = 0x10,
        #endregion
        #region kDelegateStillStore
        kDelegateStillStore = 0x11,
        #endregion
        #region kDelegateDropShadow
        kDelegateDropShadow = 0x12,
        #endregion
        #region kDelegateMacroAttach
        kDelegateMacroAttach = 0x13,
        #endregion
        #region kDelegateAll
        /// <summary>
        /// 0x14 is one past kDelegateMacroAttach, so a loop from 0 while below kDelegateAll visits
        /// every delegate once.
        /// </summary>
        kDelegateAll = 0x14,
        #endregion
    }
}
