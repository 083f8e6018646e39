/*
 * Identifiers for kinds of list data, numbered implicitly from 0 in declaration order, so
 * inserting a member mid-list shifts the value of every later one.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_LID
	{
		/// <summary>
		/// Being 0, this is the value of a default E_LID.
		/// </summary>
		kLIDundefined,
		kLIDNames,
		kLIDPhysicalResources,
		kLIDKFData,
		kLIDProjectedKFData,
		kLIDSuitePhysicalAssignment,
		kLIDExtDevEvent,
		kLIDJobsList,
		kLIDPanelConnections,
		kLIDFrameBoardStatus,
		kLIDUInt32Pair,
		kLIDUInt32,
		kLIDSourceAliasNames,
		kLIDSourceAliasIcons,
		kLIDSBRegister,
		kLIDButtonSrcMap,
		kLIDEngSource,
		kLIDMacroAttach,
		kLIDSWOptionReport,
		kLIDRtrSrcAndExtDev,
		kLIDImageList,
		kLIDSignatureValues,
		kLIDSWOptionReportMo,
		kLIDEMEMNames,
		kLIDSourceAliasSourceColor,
		kLIDBusLinkingList,
		kLIDSourceRules,
		kLIDSublevelData,
		kLIDSuiteResourceAllocation,
		kLIDDefinableSublevelData,
		kLIDFileOpsJobs,
		kLIDSourceRulesPattern,
		kLIDCameraSource,
		kLIDKeyChainList,
		kLIDBkdChainList,
		kLIDMacroNames,
		kLIDSourceVideoAdjustments,
		kLIDSuiteAcquiredMEs,
		kLIDDPMList,
		kLIDNamePlus,
		kLIDSrcMemLearned,
		kLIDMuViewerInput,
		/// <summary>
		/// Pinned at 999, well away from the consecutive run that ends with kLIDMuViewerInput at
		/// 41.
		/// </summary>
		kLIDReservedList = 999
	}
}
