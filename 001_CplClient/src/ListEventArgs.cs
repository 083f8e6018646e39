using System;
using SharedEnums;
namespace CplClient
{
	/// <summary>
	/// The list items and their event arguments for the lists whose items the CPL library reports with
	/// other member types; CPLListSubscription copies each field across. As in MIS_EventArgs, each
	/// *EventArgs class builds its Item in the constructor.
	/// </summary>
	public class GearBoxItem
	{
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint NewDataHandle { get; set; }
		public eGearBoxID Id { get; set; }
		public eScalerModeID ScalerMode { get; set; }
		public eGearBoxMode Mode { get; set; }
		public eScalerLineRate ScalerLineRate { get; set; }
	}
	public class GearBoxItemEventArgs : EventArgs
	{
		public GearBoxItemEventArgs()
			: base()
		{
			Item = new GearBoxItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public GearBoxItem Item { get; set; }
	}
	public class HDRPropertiesItem
	{
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint NewDataHandle { get; set; }
		public ushort Id { get; set; }
		public uint Mode { get; set; }
		public uint ColorSpace { get; set; }
		public uint BitDepth { get; set; }
		public uint LUTSelection { get; set; }
		public uint Extra1 { get; set; }
		public uint Extra2 { get; set; }
		public bool DoConversion { get; set; }
	}
	public class HDRPropertiesItemEventArgs : EventArgs
	{
		public HDRPropertiesItemEventArgs()
			: base()
		{
			Item = new HDRPropertiesItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public HDRPropertiesItem Item { get; set; }
	}
	public class IPIOConfigItem
	{
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint NewDataHandle { get; set; }
		public ushort IpIndexID { get; set; }
		public ushort IpMode { get; set; }
		public ushort PayloadType { get; set; }
		public bool RedundancyEnabled { get; set; }
		public ushort SfpID { get; set; }
		public uint IpAddress_Pri { get; set; }
		public uint IpAddress_Sec { get; set; }
		public ushort IpPort_Pri { get; set; }
		public ushort IpPort_Sec { get; set; }
		public uint Igmpv3_ssm_Pri { get; set; }
		public uint Igmpv3_ssm_Sec { get; set; }
		public eIpReturnStatus RetCode_Pri { get; set; }
		public eIpReturnStatus RetCode_Sec { get; set; }
	}
	public class IPIOConfigItemEventArgs : EventArgs
	{
		public IPIOConfigItemEventArgs()
			: base()
		{
			Item = new IPIOConfigItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public IPIOConfigItem Item { get; set; }
	}
	public class IPSFPConfigItem
	{
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint NewDataHandle { get; set; }
		public ushort SfpID { get; set; }
		public uint LocalIP_Pri { get; set; }
		public uint LocalIP_Sec { get; set; }
		public uint SubnetMask_Pri { get; set; }
		public uint SubnetMask_Sec { get; set; }
		public uint Gateway_Pri { get; set; }
		public uint Gateway_Sec { get; set; }
		public eIpReturnStatus RetCode_Pri { get; set; }
		public eIpReturnStatus RetCode_Sec { get; set; }
	}
	public class IPSFPConfigItemEventArgs : EventArgs
	{
		public IPSFPConfigItemEventArgs()
			: base()
		{
			Item = new IPSFPConfigItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public IPSFPConfigItem Item { get; set; }
	}
	public class IPSFPBoardConfigItem
	{
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint NewDataHandle { get; set; }
		public ushort BoardID { get; set; }
		public eIpSfpBoardSpeed BoardSpeed { get; set; }
		public eIpSfpStreamMode SfpStreamMode { get; set; }
		public eIpReturnStatus RetCode { get; set; }
	}
	public class IPSFPBoardConfigItemEventArgs : EventArgs
	{
		public IPSFPBoardConfigItemEventArgs()
			: base()
		{
			Item = new IPSFPBoardConfigItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public IPSFPBoardConfigItem Item { get; set; }
	}
	public class FlowItem
	{
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint NewDataHandle { get; set; }
		public bool IsValid { get; set; }
		public bool IsAssigned { get; set; }
		public bool IsAvailable { get; set; }
		public bool IsFixedSrc { get; set; }
		public ushort Input { get; set; }
		public string Name { get; set; }
		public string Alias { get; set; }
		public string SystemName { get; set; }
		public string Identifier { get; set; }
		public string FabricId { get; set; }
		public string FillFlowId { get; set; }
		public string CutFlowId { get; set; }
		public string AudioFlowId { get; set; }
		public string AncFlowId { get; set; }
	}
	public class FlowItemEventArgs : EventArgs
	{
		public FlowItemEventArgs()
			: base()
		{
			Item = new FlowItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public FlowItem Item { get; set; }
	}
	public class PtpConfigItem
	{
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint NewDataHandle { get; set; }
		public ushort IpIndexID { get; set; }
		public uint IpAddress_Pri { get; set; }
		public uint IpAddress_Sec { get; set; }
		public uint Domain_Pri { get; set; }
		public uint Domain_Sec { get; set; }
		public int AnnounceInterval_Pri { get; set; }
		public int AnnounceInterval_Sec { get; set; }
		public int AnnounceTimeout_Pri { get; set; }
		public int AnnounceTimeout_Sec { get; set; }
		public int LogSycInt_Pri { get; set; }
		public int LogSycInt_Sec { get; set; }
		public int LogMinDelayReqInt_Pri { get; set; }
		public int LogMinDelayReqInt_Sec { get; set; }
		public ePtpMode Mode_Pri { get; set; }
		public ePtpMode Mode_Sec { get; set; }
		public ePLLStatus LockedStatus_Pri { get; set; }
		public ePLLStatus LockedStatus_Sec { get; set; }
		public bool ActiveStatus_Pri { get; set; }
		public bool ActiveStatus_Sec { get; set; }
		public UInt64 MasterClockId_Pri { get; set; }
		public UInt64 MasterClockId_Sec { get; set; }
		public eIpReturnStatus RetCode_Pri { get; set; }
		public eIpReturnStatus RetCode_Sec { get; set; }
	}
	public class PtpConfigItemEventArgs : EventArgs
	{
		public PtpConfigItemEventArgs()
			: base()
		{
			Item = new PtpConfigItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public PtpConfigItem Item { get; set; }
	}
	public class NmosControllerItem
	{
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint NewDataHandle { get; set; }
		public ushort IndexId { get; set; }
		public string Name { get; set; }
		public uint Ip { get; set; }
		public bool Enabled { get; set; }
	}
	public class NmosControllerItemEventArgs : EventArgs
	{
		public NmosControllerItemEventArgs()
			: base()
		{
			Item = new NmosControllerItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public NmosControllerItem Item { get; set; }
	}
	public class MuViewerInputItem
	{
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint NewDataHandle { get; set; }
		public ushort InputID { get; set; }
		public ushort Origin { get; set; }
		public ushort SrcAliasID { get; set; }
		public ushort AuxBusID { get; set; }
	}
	public class MuViewerInputItemEventArgs : EventArgs
	{
		public MuViewerInputItemEventArgs()
			: base()
		{
			Item = new MuViewerInputItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public MuViewerInputItem Item { get; set; }
	}
	public class EngSourceItem
	{
		public ushort CameraID { get; set; }
		public string CameraSrcName { get; set; }
		public byte CameraStatus { get; set; }
		public ushort DeviceType { get; set; }
		public ushort EngSourceID { get; set; }
		public string EngSourceName { get; set; }
		public byte ExtDeviceConnected { get; set; }
		public byte IsConfigurable { get; set; }
		public byte IsOnAir { get; set; }
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public float KeyClipHi { get; set; }
		public float KeyClipLo { get; set; }
		public byte KeyShaped { get; set; }
		public ushort KeyTiming { get; set; }
		public ushort KeyType { get; set; }
		public ushort KeyXpt { get; set; }
		public ushort KeyXptR { get; set; }
		public uint NewDataHandle { get; set; }
		public ushort ProfileID { get; set; }
		public string RouterSrcName { get; set; }
		public ushort SourceInputType { get; set; }
		public byte Source4k { get; set; }
		public ushort VideoXpt { get; set; }
		public ushort VideoXptR { get; set; }
	}
	public class EngSourceEventArgs : EventArgs
	{
		public EngSourceEventArgs()
			: base()
		{
			Item = new EngSourceItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public EngSourceItem Item { get; set; }
	}
	public class AcqMEItem
	{
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public short LogicalMeID { get; set; }
		public short MEAvatar { get; set; }
		public ushort KeyerCount { get; set; }
		public ushort BkgdPairCount { get; set; }
		public short[] KeyerIncarnations { get; set; }
		public short[] ThreeDPMCapability { get; set; }
		public short[] TwoDPMCapability { get; set; }
		public ushort[] KeyStoreCount { get; set; }
		public ushort[] KeyWipesCount { get; set; }
	}
	public class AcquireMEEventArgs : EventArgs
	{
		public AcquireMEEventArgs()
			: base()
		{
			Item = new AcqMEItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public AcqMEItem Item { get; set; }
	}
	public class DPMItem
	{
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint NewDataHandle { get; set; }
		public int DpmID { get; set; }
		public byte IsInstalled { get; set; }
		public byte IsInUsed { get; set; }
	}
	public class DPMItemEventArgs : EventArgs
	{
		public DPMItemEventArgs()
			: base()
		{
			Item = new DPMItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public DPMItem Item { get; set; }
	}
	public class NameIntItem
	{
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint NewDataHandle { get; set; }
		public int IntValue { get; set; }
		public byte Flag { get; set; }
		public string Name { get; set; }
	}
	public class NameIntItemEventArgs : EventArgs
	{
		public NameIntItemEventArgs()
			: base()
		{
			Item = new NameIntItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public NameIntItem Item { get; set; }
	}
	public class MacroStatusItem
	{
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint NewDataHandle { get; set; }
		public ushort IndexID { get; set; }
		public ushort MacroID { get; set; }
		public string Name { get; set; }
		public eMacroStatus Status { get; set; }
		public eMacroRunSource RunSource { get; set; }
		public string Date { get; set; }
	}
	public class MacroStatusItemEventArgs : EventArgs
	{
		public MacroStatusItemEventArgs()
			: base()
		{
			Item = new MacroStatusItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public MacroStatusItem Item { get; set; }
	}
	public class SuitePhysItemEventArgs : EventArgs
	{
		public SuitePhysItemEventArgs()
			: base()
		{
			Item = new SuitePhysItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public SuitePhysItem Item { get; set; }
	}
	public class VersionItem
	{
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint NextItemHandle { get; set; }
		public string SWVersion { get; set; }
		public string BuildDate { get; set; }
		public string ControlPointName { get; set; }
		public string BuildTimeStamp { get; set; }
		public ushort ControlPointType { get; set; }
		public uint ControlPointIPAddress { get; set; }
		public ushort ControlPointStatus { get; set; }
		public uint DefaultGateway { get; set; }
		public uint SubnetMask { get; set; }
		public ushort CpuBoardVersion { get; set; }
		public ushort ControlPointId { get; set; }
		public uint CpuBoardID { get; set; }
	}
	public class VersionItemEventArgs : EventArgs
	{
		public VersionItemEventArgs()
			: base()
		{
			Item = new VersionItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public VersionItem Item { get; set; }
	}
	public class SrcMemoryLearnedItem
	{
		public uint ItemHandle { get; set; }
		public ushort ItemSize { get; set; }
		public ushort ItemStatus { get; set; }
		public uint NewDataHandle { get; set; }
		public ushort SourceID { get; set; }
		public byte Learned { get; set; }
	}
	public class SrcMemoryLearnedItemEventArgs : EventArgs
	{
		public SrcMemoryLearnedItemEventArgs()
			: base()
		{
			Item = new SrcMemoryLearnedItem();
		}
		public SharedEnums.E_ListItemStatusStates Status { get; set; }
		public SrcMemoryLearnedItem Item { get; set; }
	}
}
