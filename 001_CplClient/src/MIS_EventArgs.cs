using System;
using SharedEnums;
namespace CplClient
{
	/// <summary>
	/// Each *EventArgs class builds its Item in the constructor, so Item is never null unless a
	/// caller sets it to null.
	/// </summary>
	public class BkdChainEventArgs 
	{
		public BkdChainEventArgs()
			: base()
		{
			Item = new BkdChainItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public BkdChainItem Item { get; set; }
	}

	/// <summary>
	/// A plain data record. Fields are filled by the code that raises list events, and none are
	/// checked here.
	/// </summary>
	public class JobItem
	{
		public uint Activity { get; set; }
		public ushort ClipLength { get; set; }
		public string Desc { get; set; }
		public uint Elements { get; set; }
		public uint FrameRate { get; set; }
		public uint ImageID { get; set; }
		public uint FromImageID { get; set; }
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint LineRate { get; set; }
		public uint Metadata { get; set; }
		public uint NewDataHandle { get; set; }
		public string Pass { get; set; }
		public string Path { get; set; }
		public float Progress { get; set; }
		public uint State { get; set; }
		public string User { get; set; }
	}

	public class JobItemEventArgs
	{
		public JobItemEventArgs()
			: base()
		{
			Item = new JobItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public JobItem Item { get; set; }
	}

	public class BkdChainItem
	{
		public BkdChainItem()
		{
			// Fixed at five entries. Code that fills this array must not write past index 4.
			MEBkdChainState = new ushort[5];
		}
		public ushort ChainID { get; set; }
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public ushort[] MEBkdChainState { get; set; }
		public uint NewDataHandle { get; set; }
	}
	public class BusLinkingEventArgs
	{
		public BusLinkingEventArgs()
			: base()
		{
			Item = new BusLinkingItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public BusLinkingItem Item { get; set; }
	}
	public class BusLinkingItem
	{
		public BusLinkingItem()
		{
			// Preallocated with 250 entries whether or not all are used.
			DefinedLink = new ushort[250];
		}
		public ushort[] DefinedLink { get; set; }
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint NewDataHandle { get; set; }
		public ushort SubstitutionTable { get; set; }
		public string SubstitutionTableName { get; set; }
	}
	public class CameraSourceEventArgs
	{
		public CameraSourceEventArgs()
			: base()
		{
			Item = new CameraSourceItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public CameraSourceItem Item { get; set; }
	}
	public class CameraSourceItem
	{
		public ushort AspectRatio { get; set; }
		public byte AutoBlackOn { get; set; }
		public byte AutoIrisOn { get; set; }
		public ushort CameraID { get; set; }
		public string CamName { get; set; }
		public byte ColorBarsOn { get; set; }
		public string HeadType { get; set; }
		public byte IsConnected { get; set; }
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public ushort NDfilter { get; set; }
		public uint NewDataHandle { get; set; }
		public ushort SceneFile { get; set; }
		public ushort SuiteID { get; set; }
		public byte TallyGreen { get; set; }
		public byte TallyRed { get; set; }
		public byte TallyYellow { get; set; }
		public ushort VideoMode { get; set; }
	}
	public class DefinableSubLevelItem
	{
		public short EMemLevel { get; set; }
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint NewDataHandle { get; set; }
		public ushort SubLevelID { get; set; }
		public ushort SubLevelState { get; set; }
		public ushort SubLevelType { get; set; }
	}
	public class DefinableSubLevelItemEventArgs
	{
		public DefinableSubLevelItemEventArgs()
			: base()
		{
			Item = new DefinableSubLevelItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public DefinableSubLevelItem Item { get; set; }
	}
	/// <summary>
	/// Unlike most args classes here, this one and SuiteDesiredDevItemEventArgs derive from
	/// EventArgs.
	/// </summary>
	public class EMEMNamesEventArgs : EventArgs
	{
		public EMEMNamesEventArgs()
		{
			Item = new EMEMNamesItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public EMEMNamesItem Item { get; set; }
	}
	/// <summary>
	/// Uses NextItemHandle where most other items use NewDataHandle.
	/// </summary>
	public class EMEMNamesItem
	{

		public string eMEMComment { get; set; }
		public string eMEMName { get; set; }
		public byte isValid { get; set; }
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint NextItemHandle { get; set; }
		public uint RegisterID { get; set; }
	}
	public class ExtDevEventItem
	{
		public string ClipName { get; set; }
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint MarkInPoint { get; set; }
		public uint NewDataHandle { get; set; }
	}
	public class ExtDevEventItemEventArgs
	{
		public ExtDevEventItemEventArgs()
			: base()
		{
			Item = new ExtDevEventItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public ExtDevEventItem Item { get; set; }
	}
	/// <summary>
	/// Length, offset, loop and mark fields are signed ints, so negative values are representable.
	/// No range is enforced.
	/// </summary>
	public class ImageMetaItem
	{
		public int AudioOffset { get; set; }
		public int ClipLength { get; set; }
		public int VideoLength { get; set; }
		public int KeyLength { get; set; }
		public int AudioLength { get; set; }
		public byte FenceSize { get; set; }
		public byte FreezeMode { get; set; }
		public ushort ImageComponents { get; set; }
		public ushort ImageFrameRate { get; set; }
		public uint ImageID { get; set; }
		public ushort ImageLineRate { get; set; }
		public string ImageName { get; set; }
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public int KeyOffset { get; set; }
		public byte KeyShaped { get; set; }
		public int LoopCount { get; set; }
		public int LoopFrom { get; set; }
		public int LoopTo { get; set; }
		public int MarkIn { get; set; }
		public int MarkOut { get; set; }
		public int MarkThumb { get; set; }
		public uint NextItemHandle { get; set; }
		public byte State { get; set; }
	}
	public class ImageMetaItemEventArgs
	{
		public ImageMetaItemEventArgs()
			: base()
		{
			Item = new ImageMetaItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public ImageMetaItem Item { get; set; }
	}
	public class KeyChainEventArgs
	{
		public KeyChainEventArgs()
			: base()
		{
			Item = new KeyChainItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public KeyChainItem Item { get; set; }
	}
	public class KeyChainItem
	{
		public KeyChainItem()
		{
			// Fixed at five entries, the same as BkdChainItem.MEBkdChainState.
			MEKeyerState = new ushort[5];
		}
		public ushort ChainID { get; set; }
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public ushort[] MEKeyerState { get; set; }
		public uint NewDataHandle { get; set; }
	}
	public class KfListItem
	{
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public byte KfDelegated { get; set; }
		public float KfTime { get; set; }
		public short Level { get; set; }
		public uint NewDataHandle { get; set; }
		public byte Pause { get; set; }
		public short SubLevel { get; set; }
	}
	public class KfListItemEventArgs
	{
		public KfListItemEventArgs()
			: base()
		{
			Item = new KfListItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public KfListItem Item { get; set; }
	}
	public class ListItem
	{
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint NewDataHandle { get; set; }
		public string Value { get; set; }
	}
	public class ListItemEventArgs
	{
		public ListItemEventArgs()
			: base()
		{
			Item = new ListItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public ListItem Item { get; set; }
	}
	public class MacroNamesEventArgs
	{
		public MacroNamesEventArgs()
			: base()
		{
			Item = new MacroNamesItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public MacroNamesItem Item { get; set; }
	}
	public class MacroNamesItem
	{
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public string macroComment { get; set; }
		public ushort MacroID { get; set; }
		public string macroName { get; set; }
		public string macroPanelName { get; set; }
		public uint NextItemHandle { get; set; }
	}
	public class PhysicalResourceItem
	{
		public uint DeviceID { get; set; }
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint NewDataHandle { get; set; }
		public ushort ResourceID { get; set; }
		public string ResourceName { get; set; }
		public ushort ResourceState { get; set; }
		public ushort ResourceVersion { get; set; }
	}
	public class PhysicalResourceItemEventArgs
	{
		public PhysicalResourceItemEventArgs()
			: base()
		{
			Item = new PhysicalResourceItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public PhysicalResourceItem Item { get; set; }
	}
	/// <summary>
	/// Has no ItemHandle, ItemSize or ItemStatus fields and no matching args class, unlike the list
	/// items around it.
	/// </summary>
	public class CopySwapItem
	{
		public int DestAction { get; set; }
		public int DestSourceID { get; set; }
		public int lDestDID { get; set; }
		public int lSrcDID { get; set; }
		public byte nCommand { get; set; }
		public byte nFormat { get; set; }
		public int nOption { get; set; }
		public int SrcAction { get; set; }
		public byte SrcMemDelimeter { get; set; }
		public int SrcSourceID { get; set; }
	}
	public class ResourceAllocateItem
	{
		public ResourceAllocateItem()
		{
			// Fixed at eight entries, one byte each.
			KeyerIsAssigned = new byte[8];
		}

		public ushort Allocation { get; set; }
		public byte Assigned { get; set; }
		public byte IsME50 { get; set; }
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public byte[] KeyerIsAssigned { get; set; }
		public ushort MeId { get; set; }
		public uint NewDataHandle { get; set; }
		public ushort Part { get; set; }

	}
	public class ResourceAllocateItemEventArgs
	{
		public ResourceAllocateItemEventArgs()
			: base()
		{
			Item = new ResourceAllocateItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public ResourceAllocateItem Item { get; set; }
	}
	public class RtrSrcAndExtDevItem
	{
		public ushort ExtDevID { get; set; }
		public ushort ExtDevType { get; set; }
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint NewDataHandle { get; set; }
		public string RtrSrcName { get; set; }
		public byte ValidRtrSrc { get; set; }
	}
	public class RtrSrcAndExtDevItemEventArgs
	{
		public RtrSrcAndExtDevItemEventArgs()
			: base()
		{
			Item = new RtrSrcAndExtDevItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public RtrSrcAndExtDevItem Item { get; set; }
	}
	/// <summary>
	/// Flag fields are bytes rather than bools. The dates and version are carried as unparsed
	/// strings.
	/// </summary>
	public class SoftwareOptItemMis
	{
		public uint ItemHandle { get; set; }
		public uint NewDataHandle { get; set; }

		public ushort ItemStatus { get; set; }
		public ushort ItemSize { get; set; }
		public byte AuthCodeType { get; set; }
		public byte AuthCodeStatus { get; set; }
		public byte Maintenance { get; set; }
		public Int32 DaysToExpire { get; set; }
		public byte BetaOk { get; set; }
		public byte NetCentral { get; set; }
		public byte SNMPEnabled { get; set; }
		public byte AMProtocol { get; set; }
		public byte FlexiKeyEnabled { get; set; }
		public byte DoubleTakeEnabled { get; set; }
		public byte RGBColor { get; set; }
		public byte IsMe50Enabled { get; set; }
		public byte ChromaKeyEnabled { get; set; }
		public byte IseDPMEnabled { get; set; }
		public byte CameraIntegrationEnable { get; set; }
		public byte SoftPanelEnabled { get; set; }
		public byte Kayn40Enabled { get; set; }
		public Int16 NumOfiDPMChannels { get; set; }
		public Int16 NumOfSetDefOutputs { get; set; }
		public Int16 NumOfMatchDefPairs { get; set; }
		public Int16 ImageStoreSizeGB { get; set; }
		public Int16 NumOfFullMEsAllowed { get; set; }
		public Int16 ChromaKeyCount { get; set; }
		public Int16 NumClipStoreInputs { get; set; }
		public byte EthernetTallyEnabled { get; set; }
		public byte ResizerEnabled { get; set; }
		public byte ImageStoreClipsEnabled { get; set; }
		public byte IsME90Enabled { get; set; }
		public byte HD3G_1080pEnabled { get; set; }
		public Int16 NumScalers { get; set; }
		public byte NumOfeDPMAllowed { get; set; }
		public byte MuViewerEnabled { get; set; }

		public byte MeViewerEnabled { get; set; }
		public Int16 NumMultiviewers { get; set; }
		public string SystemID { get; set; }
		public string Authcode { get; set; }
		public string StartDate { get; set; }
		public string ExpiryDate { get; set; }
		public string VersionNo { get; set; }
	}
	public class SoftwareOptItemMisEventArgs
	{
		public SoftwareOptItemMisEventArgs()
			: base()
		{
			Item = new SoftwareOptItemMis();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public SoftwareOptItemMis Item { get; set; }
	}
	public class SourceAliasIconItem
	{
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint NextItemHandle { get; set; }
		public ushort SourceAliasColor { get; set; }
		public ushort SourceAliasID { get; set; }
	}
	public class SourceAliasIconEventArgs
	{
		public SourceAliasIconEventArgs()
			: base()
		{
			Item = new SourceAliasIconItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public SourceAliasIconItem Item { get; set; }
	}
	/// <summary>
	/// SourceAliasColor is a string here but a ushort in SourceAliasIconItem.
	/// </summary>
	public class SourceAliasPanelDisplayItem
	{
		public byte Invert { get; set; }
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint NextItemHandle { get; set; }
		public string SourceAliasColor { get; set; }
		public ushort SourceAliasID { get; set; }
	}
	/// <summary>
	/// The class name does not match its item type, SourceAliasPanelDisplayItem.
	/// </summary>
	public class SourceAliasSourceColorEventArgs
	{
		public SourceAliasSourceColorEventArgs()
			: base()
		{
			Item = new SourceAliasPanelDisplayItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public SourceAliasPanelDisplayItem Item { get; set; }
	}
	public class SourceRulesElement
	{
		public SourceRulesElement()
		{
			// Eight rule slots. SourceRulesPatternItem uses the same size.
			RulesAr = new ushort[8];
		}
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint NextItemHandle { get; set; }
		public ushort[] RulesAr { get; set; }
		public ushort SourceAliasID { get; set; }
	}
	public class SourceRulesEventArgs
	{
		public SourceRulesEventArgs()
			: base()
		{
			Item = new SourceRulesElement();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public SourceRulesElement Item { get; set; }
	}
	public class SourceRulesPatternEventArgs
	{
		public SourceRulesPatternEventArgs()
			: base()
		{
			Item = new SourceRulesPatternItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public SourceRulesPatternItem Item { get; set; }
	}
	public class SourceRulesPatternItem
	{
		public SourceRulesPatternItem()
		{
			RulesAr = new ushort[8];
		}

		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint NewDataHandle { get; set; }
		public string PatternName { get; set; }
		public ushort[] RulesAr { get; set; }
		public ushort SourceAliasID { get; set; }
	}

	// ---------------------------------------------------------
	public class SourceAliasItem
	{
		public ushort EngSourceID { get; set; }
		public string EngSourceName { get; set; }
		public byte IsConfigurable { get; set; }
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public ushort KeySourceID { get; set; }
		public string KeySourceName { get; set; }
		public ushort LogicalMachineID { get; set; }
		public uint NextItemHandle { get; set; }
		public ushort SourceAliasID { get; set; }
		public string SourceAliasMenuName { get; set; }
		public string SourceAliasModuleName { get; set; }
		public string SourceAliasName { get; set; }
		public string SourceAliasNickname { get; set; }
	}
	public class SourceAliasItemEventArgs
	{
		public SourceAliasItemEventArgs()
			: base()
		{
			Item = new SourceAliasItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public SourceAliasItem Item { get; set; }
	}
	public class SourceAdjustItem
	{
			public uint ItemHandle { get; set; }
			public ushort ItemSize { get; set; }
			public ushort ItemStatus { get; set; }
			public uint NextItemHandle { get; set; }
			public ushort SourceAliasID { get; set; }
			public byte IsUncalibrated { get; set; }
			public byte IsEnabled { get; set; }
			public byte VideoProcEnabled { get; set; }
			public byte RedEnabled { get; set; }
			public byte GrnEnabled { get; set; }
			public byte BluEnabled { get; set; }
			public float RedGain { get; set; }
			public float RedLift { get; set; }
			public float RedGamma { get; set; }
			public float GrnGain { get; set; }
			public float GrnLift { get; set; }
			public float GrnGamma { get; set; }
			public float BluGain { get; set; }
			public float BluLift { get; set; }
			public float BluGamma { get; set; }
			public float LumaGain { get; set; }
			public float LumaOffset { get; set; }
			public float CbGain { get; set; }
			public float CbOffset { get; set; }
			public float CrGain { get; set; }
			public float CrOffset { get; set; }

	}
	public class SourceAdjustItemEventArgs
	{
		public SourceAdjustItemEventArgs()
			: base()
		{
			Item = new SourceAdjustItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public SourceAdjustItem Item { get; set; }
	}
	public class SubLevelListItem
	{
		public short EMemLevel { get; set; }
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint NewDataHandle { get; set; }
		public ushort SubLevelID { get; set; }
		public ushort SubLevelType { get; set; }
	}
	public class SubLevelListItemEventArgs
	{
		public SubLevelListItemEventArgs()
			: base()
		{
			Item = new SubLevelListItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public SubLevelListItem Item { get; set; }
	}
	public class SuiteDesiredDevItem
	{
		public uint IsDesired { get; set; }
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint LogicalDID { get; set; }
		public uint NewDataHandle { get; set; }
		public Int32 Index { get; set; }
	}
	public class SuiteDesiredDevItemEventArgs : EventArgs
	{
		public SuiteDesiredDevItemEventArgs()
			: base()
		{
			Item = new SuiteDesiredDevItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public SuiteDesiredDevItem Item { get; set; }
	}
	public class ModularIPItem
	{
		public uint Gateway { get; set; }
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint Subnet { get; set; }
		public uint NewDataHandle { get; set; }
	}
	public class ModularIPItemEventArgs
	{
		public ModularIPItemEventArgs()
			: base()
		{
			Item = new ModularIPItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public ModularIPItem Item { get; set; }
	}
	public class UInt32Item
	{
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint NewDataHandle { get; set; }
		public uint Value { get; set; }
	}
	public class UInt32ItemEventArgs
	{
		public UInt32ItemEventArgs()
			: base()
		{
			Item = new UInt32Item();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public UInt32Item Item { get; set; }
	}
	/// <summary>
	/// Its event-args class, SuitePhysItemEventArgs, is in ListEventArgs.cs.
	/// </summary>
	public class SuitePhysItem
	{
		public uint AcquireState { get; set; }
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint LogicalDID { get; set; }
		public uint NextItemHandle { get; set; }
		public uint PhysicalDID { get; set; }
	}
}
