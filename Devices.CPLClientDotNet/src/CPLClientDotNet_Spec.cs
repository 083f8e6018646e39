namespace Devices.CPLClientDotNet
{
    using System;

	/// <summary>
	/// Defines copy/swap even information passed as data by copyswapstatusevent[in] parameter is (E_CopySwapInclude)
	/// </summary>
	public enum E_CopySwapInclude
	{
		/// <summary>
		/// Several names in this enum share one value (0x0004 is also kCopyIncludeGlobalXForm,
		/// kCopyBaseToManyMatteColor and kCopyVideoProc), so a value alone cannot tell which
		/// meaning applies, and a switch cannot list two such names as separate cases.
		/// </summary>
		kCopyWipeIncludeMatte = 0x4000, 
		kCopyTargetWipeC2Gen = 0x2000, 
		kCopyTargetWipeC1Gen = 0x1000, 
		kCopyTargetWipeKeyerWipeGen = 0x0800, 
		kCopyTargetWipeBoxGen = 0x0400, 
		kCopyTargetWipeForceMask = 0x0200, 
		kCopyTargetWipeInhibitMask = 0x0100, 
		kCopyTargetWipePresetPattern = 0x0080, 
		kCopySourceWipeC2Gen = 0x0040, 
		kCopySourceWipeC1Gen = 0x0020, 
		kCopySourceWipeKeyerWipeGen = 0x0010, 
		kCopySourceWipeBoxGen = 0x0008, 
		kCopySourceWipeForceMask = 0x0004, 
		kCopySourceWipeInhibitMask = 0x0002, 
		kCopySourceWipePresetPattern = 0x0001, 
		kCopyIncludeGlobalLocalKeyer = 0x0007, 
		kCopyIncludeGlobalLocal = 0x0006, 
		kCopyIncludeGlobalKeyer = 0x0005, 
		kCopyIncludeGlobalXForm = 0x0004, 
		kCopyIncludeLocalKeyer = 0x0003, 
		kCopyIncludeLocalXForm = 0x0002, 
		kCopyIncludeKeyer = 0x0001, 
		kCopyExceptInclude = 0x0000, 
		kCopyWashToManyMatteColor = 0x0008, 
		kCopyBaseToManyMatteColor = 0x0004, 
		kCopyIncludeAllMatteParam = 0x0003, 
		kCopyIncludeTexture = 0x0002, 
		kCopyIncludeWash = 0x0001, 
		kCopyOnlyBase = 0x0000, 
		kCopyManyToManySmallMem = 0x000B, 
		kCopyOneToManySmallMem  = 0x000A, 
		kCopySmallMem = 0x0009, 
		kCopyManytoManyVideoProc =  0x0008, 
		kCopyManyToMany =  0x0007, 
		kCopyOneToManyVideoProc = 0x0006, 
		kCopyOneToMany =  0x0005, 
		kCopyVideoProc =  0x0004, 
		kCopyDefault =  0x0003, 
		kCopyKeyerExceptWipe =  0x0002, 
		kCopyIncludeWipe = 0x0001
	}

	/// <summary>
	/// Defines copy/swap even information passed as data by copyswapstatusevent[in] parameter is (E_CopySwapSrcMemInfo)
	/// </summary>
	public enum E_CopySwapSrcMemInfo
	{
		kSrcMemActionNone = 0x0040, 
		kSrcMemActionManyToMany = 0x0030, 
		kSrcMemActionOneToMany = 0x0020, 
		kSrcMemActionOneToOne = 0x0010, 
		/// <summary>
		/// Read a field by masking: 0x0025 &amp; kSrcMemActionMask gives 0x0020 (OneToMany), &amp;
		/// kSrcMemSourceMask gives 0x0004 (SingleSource), &amp; kSrcMemTypeMask gives 0x0001
		/// (Keyer).
		/// </summary>
		kSrcMemActionMask = 0x00F0, 
		kSrcMemMultiSource = 0x0008, 
		kSrcMemSingleSource = 0x0004, 
		kSrcMemSourceMask = 0x000C, 
		kSrcMemBkgdUtil = 0x0002, 
		kSrcMemKeyer = 0x0001, 
		kSrcMemTypeMask = 0x0003
	}

	/// <summary>
	/// Defines copy/swap even information passed as data by copyswapstatusevent[in] parameter is  (E_CopySwapStatus)
	/// </summary>
	public enum E_CopySwapStatus
	{
		kCopySwapComplete = 0x0003, 
		kCopySwapNotValid = 0x0002, 
		kCopySwapInProgress = 0x0001, 
		kCopySwapIdle = 0x0000 
	}

	/// <summary>
	/// CPL2 Server Set Type 
	/// </summary>
	public enum E_Cpl2SetType
	{
		/// <summary>
		/// 99 lies outside the bit values below, so it never matches a combination of them.
		/// </summary>
		kCpl2Invalid     = 99,
		/// <summary>
		/// 0x0a is kCpl2Toggle | kCpl2Detent (0x08 | 0x02).
		/// </summary>
		kCpl2GVGDefault  = 0x0a, 
		kCpl2Toggle      = 0x08, 
		kCpl2Default     = 0x04, 
		kCpl2Detent      = 0x02, 
		kCpl2Relative    = 0x01, 
		kCpl2Absolute    = 0x00
	}

	public enum E_CrossbarTypes
	{
		/// <summary>
		/// First and Last bound the real layouts 0 to 2; All is one past Last. CrossbarDefault and
		/// First both equal k35Button.
		/// </summary>
		All = 3,
		Last = 2,
		CrossbarDefault = 0,
		k15Button  = 0x02,
		k25Button =  0x01,
		k35Button = 0x0,
		First = 0
	}

	/// <summary>
	///  used to emulate a control panel in multiple surface systems.
	/// </summary>
	public enum E_CtrlSurfaceIDType
	{
		/// <summary>
		/// Surface ids are zero-based, so the default is kCtrlSurface1; kCtrlSurfaceAll is one past
		/// kCtrlSurface4.
		/// </summary>
		kCtrlSurfaceDefault = 0,
		kCtrlSurfaceAll = 4, 
		kCtrlSurface4 = 3, 
		kCtrlSurface3 = 2, 
		kCtrlSurface2 = 1, 
		kCtrlSurface1 = 0 
	}

	/// <summary>
	/// Enumerates keycode authorization identifiers.
	/// <p>Values include kInvalidAuthCode (invalid value), kAuthCodeDefault (any empty value), kAddPermanentAuthCode (A permanent value has been entered)
	/// and kDuplicateAuthCode (A duplicate permanent value).</p>
	/// </summary>
	public enum E_CurrentlyEnabledAuthCode
	{
		kDuplicateAuthCode   = 0x03, 
		kAddPermanentAuthCode = 0x02, 
		kInvalidAuthCode     = 0x01, 
		kAuthCodeDefault     = 0x0, 
	}
}
