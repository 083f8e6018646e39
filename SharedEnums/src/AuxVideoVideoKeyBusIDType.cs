/*
 * Gives aux video/video-key bus IDs in three separate runs: a -1 none value, eighteen numbered
 * buses packed into 0 through 17, and image store buses at 96 to 99, with AuxVideoBusID at 18.
 * Values are not contiguous, so code that treats them as array indexes has to allow for the
 * negative none value and for the unnamed gap between 19 and 95.
 */
namespace SharedEnums
{
    public enum AuxVideoVideoKeyBusIDType
    {
        #region kAuxVVKBusNone
        /// <summary>
        /// Being negative, -1 cannot collide with any numbered or image store bus value.
        /// </summary>
        kAuxVVKBusNone = -1,
        #endregion
        #region kAuxVVKBus1
        /// <summary>
        /// Each kAuxVVKBusN equals N minus one, so bus 1 is 0 and bus 18 is 0x11 (17).
        /// </summary>
        kAuxVVKBus1 = 0x0,
        #endregion
        #region kAuxVVKBus2
        kAuxVVKBus2 = 0x1,
        #endregion
        #region kAuxVVKBus3
        kAuxVVKBus3 = 0x2,
        #endregion
        #region kAuxVVKBus4
        kAuxVVKBus4 = 0x3,
        #endregion
        #region kAuxVVKBus5
        kAuxVVKBus5 = 0x4,
        #endregion
        #region kAuxVVKBus6
        kAuxVVKBus6 = 0x5,
        #endregion
        #region kAuxVVKBus7
        kAuxVVKBus7 = 0x6,
        #endregion
        #region kAuxVVKBus8
        kAuxVVKBus8 = 0x7,
        #endregion
        #region kAuxVVKBus9
        kAuxVVKBus9 = 0x8,
        #endregion
        #region kAuxVVKBus10
        kAuxVVKBus10 = 0x9,
        #endregion
        #region kAuxVVKBus11
        kAuxVVKBus11 = 0xA,
        #endregion
        #region kAuxVVKBus12
        kAuxVVKBus12 = 0xB,
        #endregion
        #region kAuxVVKBus13
        kAuxVVKBus13 = 0xC,
        #endregion
        #region kAuxVVKBus14
        kAuxVVKBus14 = 0xD,
        #endregion
        #region kAuxVVKBus15
        kAuxVVKBus15 = 0xE,
        #endregion
        #region kAuxVVKBus16
        kAuxVVKBus16 = 0xF,
        #endregion
        #region kAuxVVKBus17
        kAuxVVKBus17 = 0x10,
        #endregion
        #region kAuxVVKBus18
        kAuxVVKBus18 = 0x11,
        #endregion
        #region kImageStoreBus
        /// <summary>
        /// kImageStoreBus and kImageStoreBus1 share 96, so a stored 96 cannot tell them apart, and
        /// Enum.ToString on it may return either name.
        /// </summary>
        kImageStoreBus = 96,
        #endregion
        #region kImageStoreBus1
        kImageStoreBus1 = 96,
        #endregion
        #region kImageStoreBus2
        kImageStoreBus2 = 97,
        #endregion
        #region kImageStoreBus3
        kImageStoreBus3 = 98,
        #endregion
        #region kImageStoreBus4
        kImageStoreBus4 = 99,
        #endregion
        #region AuxVideoBusID
        /// <summary>
        /// Though listed last, its value 0x12 (18) is one past kAuxVVKBus18 (0x11) and sits between
        /// the numbered buses and the image store block.
        /// </summary>
        AuxVideoBusID = 0x12,
        #endregion
    }
}
