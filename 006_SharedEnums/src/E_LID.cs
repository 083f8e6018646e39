namespace SharedEnums
{
    /// <summary>
    /// Codes are consecutive from 0x00 to 0x32. New lists take 0x33 and move kLIDCurrentEndOfList
    /// up.
    /// </summary>
    public enum E_LID
    {
        kLIDundefined = 0x00,
        kLIDNames = 0x01,
        kLIDPhysicalResources = 0x02,
        kLIDKFData = 0x03,
        kLIDProjectedKFData = 0x04,
        kLIDSuitePhysicalAssignment = 0x05,
        kLIDExtDevEvent = 0x06,
        kLIDJobsList = 0x07,
        kLIDPanelConnections = 0x08,
        kLIDFrameBoardStatus = 0x09,
        kLIDUInt32Pair = 0x0a,
        kLIDUInt32 = 0x0b,
        kLIDSourceAliasNames = 0x0c,
        kLIDSourceAliasIcons = 0x0d,
        kLIDSBRegister = 0x0E,
        kLIDButtonSrcMap = 0x0F,
        kLIDEngSource = 0x10,
        kLIDMacroAttach = 0x11,
        kLIDSWOptionReport = 0x12,
        kLIDRtrSrcAndExtDev = 0x13,
        kLIDImageList = 0x14,
        kLIDSignatureValues = 0x15,
        kLIDSWOptionReportMo = 0x16,
        kLIDEMEMNames = 0x17,
        kLIDSourceAliasSourceColor = 0x18,
        kLIDBusLinkingList = 0x19,
        kLIDSourceRules = 0x1A,
        kLIDSublevelData = 0x1B,
        kLIDSuiteResourceAllocation = 0x1C,
        kLIDDefinableSublevelData = 0x1D,
        kLIDFileOpsJobs = 0x1E,
        kLIDSourceRulesPattern = 0x1F,
        kLIDCameraSource = 0x20,
        kLIDKeyChainList = 0x21,
        kLIDBkdChainList = 0x22,
        kLIDMacroNames = 0x23,
        kLIDSourceVideoAdjustments = 0x24,
        kLIDSuiteAcquiredMEs = 0x25,
        kLIDDPMList = 0x26,
        kLIDNamePlus = 0x27,
        kLIDSrcMemLearned = 0x28,
        kLIDMuViewerInput = 0x29,

        /// <summary>
        /// Keep the value assigned, since 0x2A still occupies its slot in the sequence.
        /// </summary>
        kLIDIPIOConfig_v1 = 0x2A, // DEPRECATED:  use kLIDIPIOConfig_v2
        kLIDIPSFPConfig = 0x2B,
        kLIDPtpConfig = 0x2C,
        kLIDIPIOConfig_v2 = 0x2D,
        kLIDIPSFPBoardConfig = 0x2E,
        kLIDMacroStatusList = 0x2F,
        kLIDGearBoxList = 0x30,
        kLIDFlowsList = 0x31,
        kLIDNmosControllersList = 0x32,
        /// <summary>
        /// One past the last list ID, which makes it usable as an upper bound, not as a list type.
        /// </summary>
        kLIDCurrentEndOfList = 0x33,
    }
}
