/*
 * Keeps one registry of CPL item lists and exposes each well-known entry as a named read-only
 * property. Entries are keyed by list ID alone, or by list ID plus either a numeric list number or
 * a destination ID. Lists enter the registry only through the three Add overloads, which write to
 * the same ListState the getters read. A property therefore sees a list only after some caller has
 * added it under exactly the key shape that property uses. Most properties return the entry as
 * IItemList; a few cast it to a concrete list class with as, so an entry of another type comes
 * back as null.
 */
using System.Collections.Generic;

using Devices.CplParameters;

using LogNut;
using SharedEnums;
using CplClient;

namespace Devices
{
    /// <summary>
    /// Holds no logic beyond choosing keys: each getter is a lookup on listState, and what a
    /// property means is fixed only by the E_LID and second key it passes.
    /// </summary>
    public class ListCollection
    {
        #region Properties

        public IItemList PanelConnections
        {
            get { return this.listState[E_LID.E_PanelConnections]; }
        }

        public IItemList LogicalSources
        {
            get { return this.listState[E_LID.E_LogicalSource]; }
        }

        public IItemList SourcesAdjust
        {
            get { return this.listState[E_LID.E_SourceAdjust]; }
        }

        public IItemList SoftwareOptions
        {
            get { return this.listState[E_LID.E_RouterSoftwareOptions]; }
        }

        public IItemList RouterExtDev
        {
            get { return this.listState[E_LID.E_RouterExtDev]; }
        }

        public IItemList RouterSources
        {
            get { return this.listState[E_LID.E_RouterSources]; }
        }

        public IItemList NewRouterSources
        {
            get { return this.listState[E_LID.E_NewRouterSources]; }
        }

        public IItemList DesiredLogicalDevices
        {
            get { return this.listState[E_LID.E_DesiredLogicalResources]; }
        }

        public IItemList MatchSetDefScalars
        {
            get { return this.listState[E_LID.E_MatchSetDefScalars]; }
        }

        public IItemList SWPWSources
        {
            get { return this.listState[E_LID.E_SWPWSources]; }
        }

        public IItemList UInt32List
        {
            get { return this.listState[E_LID.E_UInt32List]; }
        }

        public IItemList SourceAliasSourceColors
        {
            get { return this.listState[E_LID.E_SourceAliasSourceColors]; }
        }

        public IItemList JobList
        {
            get { return this.listState[E_LID.E_JobList]; }
        }

        public IItemList EMEMNames
        {
            get { return this.listState[E_LID.E_ENGMemNames]; }
        }

        public IItemList ResourceAllocation
        {
            get { return this.listState[E_LID.E_ResourceAllocation]; }
        }

        public IItemList ModularBoardStatus
        {
            // Reads the E_BoardStatus entry keyed by list ID alone. The three board-status getters
            // below read the same list ID with a board-type number as second key, which is a
            // different key shape.
            get { return this.listState[E_LID.E_BoardStatus]; }
        }

        public IItemList RefIOBoardStatus
        {
            // The E_BoardStatus value is cast to ushort so the list-number indexer is chosen;
            // RefIOBoardStatus, IOBoardStatus_16x8 and IOBoardStatus_8x4 differ only in that
            // number.
            get { return this.listState[E_LID.E_BoardStatus, (ushort)E_BoardStatus.REF_8x4]; }
        }

        public IItemList IOBoardStatus_16x8
        {
            get { return this.listState[E_LID.E_BoardStatus, (ushort)E_BoardStatus.VIDEO_16x8]; }
        }

        public IItemList IOBoardStatus_8x4
        {
            get { return this.listState[E_LID.E_BoardStatus, (ushort)E_BoardStatus.VIDEO_8x4]; }
        }

        public ListCameraSource CameraSourceList
        {
            // The as cast yields null, not an exception, when the stored entry is not a
            // ListCameraSource, so callers must check the result; the same holds for the other
            // typed getters below.
            get { return this.listState[E_LID.E_CameraSourceList] as ListCameraSource; }
        }

        public IItemList KeyChainList
        {
            get { return this.listState[E_LID.E_KeyChainList]; }
        }

        public IItemList BkdChainList
        {
            get { return this.listState[E_LID.E_BkdChainList]; }
        }

        public ListMacroName MacroNameList
        {
            get { return this.listState[E_LID.E_MacroNameList] as ListMacroName; }
        }

        public ListGearBox GearBoxList
        {
            get { return this.listState[E_LID.E_GearBoxList] as ListGearBox; }
        }

        public ListNmosControllers NmosControllersList
        {
            get { return this.listState[E_LID.E_NmosControllers] as ListNmosControllers; }
        }

        public ListEngSource EngSourceList
        {
            get { return this.listState[E_LID.E_EngSources] as ListEngSource; }
        }

        public AcquireMEList AcquireMEList
        {
            get { return this.listState[E_LID.E_AcquireModularBoards] as AcquireMEList; }
        }

        public IItemList DPMList
        {
            get { return this.listState[E_LID.E_DPMList]; }
        }

        #region Multi Viewer CPL List

        public IItemList MultiViewerInputList1
        {
            // The four multiviewer input lists share E_SDIMultiView and are told apart only by the
            // destination ID passed as second key.
            get { return this.listState[E_LID.E_SDIMultiView, E_DID.SDIMultiViewPwHeadPort1List1]; }
        }

        public IItemList MultiViewerInputList2
        {
            get { return this.listState[E_LID.E_SDIMultiView, E_DID.SDIMultiViewPwHeadPort1List2]; }
        }

        public IItemList MultiViewerInputList3
        {
            get { return this.listState[E_LID.E_SDIMultiView, E_DID.SDIMultiViewPwHeadPort1List3]; }
        }

        public IItemList MultiViewerInputList4
        {
            get { return this.listState[E_LID.E_SDIMultiView, E_DID.SDIMultiViewPwHeadPort1List4]; }
        }

        /// <summary>
        /// Stores the list under the list ID alone, the key shape read by getters such as
        /// PanelConnections and JobList.
        /// </summary>
        public void Add(E_LID lid, IItemList list)
        {
            this.listState[lid] = list;
        }

        /// <summary>
        /// Stores under list ID plus list number, the shape read by the board-status, macro,
        /// LUTNames and HDR getters. For example, Add(E_LID.E_HDRProperties, 2, list) stores the
        /// list that HDRPropertiesOutput returns.
        /// </summary>
        public void Add(E_LID lid, ushort listNum, IItemList list)
        {
            this.listState[lid, listNum] = list;
        }

        /// <summary>
        /// Stores under list ID plus destination ID, the shape read by the multiviewer, ModularIP,
        /// IP stream, SFP and PTP getters.
        /// </summary>
        public void Add(E_LID lid, E_DID did, IItemList list)
        {
            this.listState[lid, did] = list;
        }
        #endregion

        public IItemList ModularIPList1
        {
            // The three modular IP lists share E_ModularIP and differ only in the device
            // destination ID.
            get { return this.listState[E_LID.E_ModularIP, E_DID.IPDevice1_Str1]; }
        }

        public IItemList ModularIPList2
        {
            get { return this.listState[E_LID.E_ModularIP, E_DID.IPDevice2_Str1]; }
        }

        public IItemList ModularIPList3
        {
            get { return this.listState[E_LID.E_ModularIP, E_DID.IPDevice3_Str1]; }
        }

        public IItemList IPInputConfigVideo16x8
        {
            // Many IP getters share E_IPReceiveStreamConfig, and input versus output and video,
            // audio or Anc are selected solely by the destination ID. Adding another stream list
            // therefore means picking a destination ID not already used here.
            get { return this.listState[E_LID.E_IPReceiveStreamConfig, E_DID.IPInputConfigVideo16x8]; }
        }

        public IItemList IPOutputConfigVideo16x8
        {
            get { return this.listState[E_LID.E_IPReceiveStreamConfig, E_DID.IPOutputVideo16x8Str1]; }
        }
        public IItemList IPOutputConfigVideo16x8_Str2
        {
            get { return this.listState[E_LID.E_IPReceiveStreamConfig, E_DID.IPOutputVideo16x8Str2]; }
        }

        public IItemList IPSFPConfig16x8
        {
            get { return this.listState[E_LID.E_IPSFPConfig, E_DID.IPSFPConfig16x8]; }
        }
        public IItemList IPSFPBoardConfig16x8
        {
            get { return this.listState[E_LID.E_IPSFPBoardConfig, E_DID.IPSFPBoardConfig16x8]; }
        }
        public IItemList IPInputConfigAudio16x8
        {
            get { return this.listState[E_LID.E_IPReceiveStreamConfig, E_DID.IPInputConfigAudio16x8]; }
        }

        public IItemList IPOutputConfigAudio16x8
        {
            get { return this.listState[E_LID.E_IPReceiveStreamConfig, E_DID.IPOutputAudio16x8]; }
        }

        public IItemList IPInputConfigAnc16x8
        {
            get { return this.listState[E_LID.E_IPReceiveStreamConfig, E_DID.IPInputAncConfig16x8]; }
        }

        public IItemList IPOutputConfigAnc16x8
        {
            get { return this.listState[E_LID.E_IPReceiveStreamConfig, E_DID.IPOutputAnc16x8]; }
        }

        public IItemList IPInputConfigVideo8x4
        {
            get { return this.listState[E_LID.E_IPReceiveStreamConfig, E_DID.IPInputVideo8x4]; }
        }

        public IItemList IPOutputConfigVideo8x4
        {
            get { return this.listState[E_LID.E_IPReceiveStreamConfig, E_DID.IPOutputVideo8x4Str1]; }
        }
        public IItemList IPOutputConfigVideo8x4_Str2
        {
            get { return this.listState[E_LID.E_IPReceiveStreamConfig, E_DID.IPOutputVideo8x4Str2and3]; }
        }

        public IItemList IPSFPConfig8x4
        {
            get { return this.listState[E_LID.E_IPSFPConfig, E_DID.IPSFPConfig8x4]; }
        }
        /// <summary>
        /// IPStaticRoutes is read from the E_IPSFPConfig list ID; only its destination ID separates
        /// it from the SFP config entries.
        /// </summary>
        public IItemList IPStaticRoutes
        {
            get { return this.listState[E_LID.E_IPSFPConfig, E_DID.IPStaticRoutes]; }
        }

        public IItemList IPSFPBoardConfig8x4
        {
            get { return this.listState[E_LID.E_IPSFPBoardConfig, E_DID.IPSFPBoardConfig8x4]; }
        }
        public IItemList IPInputConfigAudio8x4
        {
            get { return this.listState[E_LID.E_IPReceiveStreamConfig, E_DID.IPInputConfigAudio8x4]; }
        }

        public IItemList IPOutputConfigAudio8x4
        {
            get { return this.listState[E_LID.E_IPReceiveStreamConfig, E_DID.IPOutputAudio8x4]; }
        }

        public IItemList IPInputConfigAnc8x4
        {
            get { return this.listState[E_LID.E_IPReceiveStreamConfig, E_DID.IPInputAncConfig8x4]; }
        }

        public IItemList IPOutputConfigAnc8x4
        {
            get { return this.listState[E_LID.E_IPReceiveStreamConfig, E_DID.IPOutputAnc8x4]; }
        }

        public IItemList PtpSFPConfig
        {
            // PtpSFPConfig is keyed under E_IPSFPConfig, while PtpConfig below uses the
            // E_PtpConfig list ID.
            get { return this.listState[E_LID.E_IPSFPConfig, E_DID.PtpSFPConfig]; }
        }

        public IItemList PtpConfig
        {
            get { return this.listState[E_LID.E_PtpConfig, E_DID.PtpConfig]; }
        }

        public IItemList FlowStatusList
        {
            // Keyed by E_DID.IPDeviceInstance rather than a per-device destination ID.
            get { return this.listState[E_LID.E_FlowStatusList, E_DID.IPDeviceInstance]; }
        }

        public IItemList CurrentSurfaceMacroStatus
        {
            // The (ushort) cast matters here: a bare literal 0 also converts implicitly to any
            // enum, which would make the call ambiguous with the E_DID indexer. With the cast, the
            // list-number indexer is used.
            get { return this.listState[E_LID.E_CurrentSurfaceMacroStatus, (ushort)0]; }
        }

        public IItemList MacroLog
        {
            // The frame registers two macro status lists, under list numbers 0 and 1; the log is
            // the second.
            get { return this.listState[E_LID.kListMacroStatus, (ushort)1]; }
        }
        public IItemList LUTNames
        {
            // Same list ID as EMEMNames and UserProtocolCommands, but read with list number 0;
            // each of the three returns whatever was added under its own key shape.
            get { return this.listState[E_LID.E_ENGMemNames, (ushort)0]; }
        }

        public IItemList HDRPropertiesInput
        {
            // Input and output HDR properties are list numbers 1 and 2 of E_HDRProperties.
            get { return listState[E_LID.E_HDRProperties, (ushort)1]; }
        }

        public IItemList HDRPropertiesOutput
        {
            get { return listState[E_LID.E_HDRProperties, (ushort)2]; }
        }

        public IItemList UserProtocolCommands
        {
            // The second key is computed by CPLHelper.EncodeDIDSuitePreference on every read, so
            // this getter can resolve to a different entry whenever that call's result changes.
            get { return this.listState[E_LID.E_ENGMemNames, CPLHelper.EncodeDIDSuitePreference()]; }
        }

        #endregion

        #region Fields

        /// <summary>
        /// The single registry behind every getter and Add overload; it is created with the object
        /// and not reassigned anywhere in this class.
        /// </summary>
        private ListState listState = new ListState();

        #endregion
    }
}
