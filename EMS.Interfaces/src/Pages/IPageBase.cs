/*
 * Declares the contract a menu page implements: lifecycle calls, navigation by menu ID, a link to
 * its page model and a long set of per-feature state resets. It also covers knob and
 * sub-delegation input and paired subscribe and unsubscribe calls that take EventHandler
 * callbacks. Each implementing class must define every member, even with an empty body. Adding a
 * member here breaks each implementer until that class adds it too.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using SharedEnums;
using EMS.Interfaces.Controls;

namespace EMS.Interfaces.Pages
{
    public interface IPageBase
    {
        /// <summary>
        /// CleanUpResources and Dispose are separate members, and the interface fixes no order
        /// between them, so check the implementing class before calling one without the other.
        /// </summary>
        void CleanUpResources();
        /// <summary>
        /// Dispose is a plain member here and IPageBase does not inherit IDisposable. A using
        /// statement rejects a value typed as IPageBase, so Dispose must be called explicitly.
        /// </summary>
        void Dispose();
        void InitializeInput();
        void InitializeLanguage();
        /// <summary>
        /// The menu ID is a plain string, like the colon-separated IDs in MMSMasterConst, so a
        /// mistyped ID still compiles.
        /// </summary>
        void ModifyPage(string menuId);
        string NavigationPath { get; set; }
        /// <summary>
        /// This property is get-only: a caller can reach the page model through the interface but
        /// cannot replace it.
        /// </summary>
        IPageModelBase PageModel { get; }
        /// <summary>
        /// Each Reset method takes no arguments and returns nothing and covers one feature area.
        /// The interface gives no single call for several areas and no report of whether a reset
        /// did anything.
        /// </summary>
        void ResetAudioGroupAllChannelStates();
        void ResetAuxBusClipStoreSelectState();
        void ResetAuxBusDelegationsState();
        void ResetAuxBusMappingPerSuiteState();
        void ResetAuxBusPanelMapsState();
        void ResetAuxBusPanelState();
        void ResetAuxBusVVKStates();
        void ResetAuxPathState();
        void ResetAuxSourceStates();
        void ResetAuxVVKsState();
        void ResetBackgroundState();
        void ResetBckgdGenStates();
        void ResetBkdChainState();
        void ResetBkgdPathState();
        void ResetButtonMapsState();
        void ResetCameraC2IPState();
        void ResetCameraConfigEMEMState();
        void ResetCameraSourcesState();
        void ResetChannelPairState();
        void ResetChannelStates();
        void ResetComplexWipeGeneratorStates();
        void ResetComplexWipePartitionStates();
        void ResetComplexWipeStates();
        void ResetCopySwapKeyerState();
        void ResetCopySwapMatteState();
        void ResetCopySwapMEState();
        void ResetCopySwapSourceState();
        void ResetCopySwapTimelineState();
        void ResetCopySwapWipeState();
        void ResetCueDeviceState();
        void ResetCueState();
        void ResetDveDeviceState();
        void ResetEditorState();
        void ResetEDPMBkgdPathState();
        /// <summary>
        /// Names are case-sensitive: ReseteDPM... and ResetEDPM... are different spellings used by
        /// different members, and an implementer must match each one exactly.
        /// </summary>
        void ReseteDPMBorderlineState();
        /// <summary>
        /// ReseteDPMBorderlineState and ReseteDPMBorderState are distinct members, as are the iDPM
        /// Borderline and Border pair.
        /// </summary>
        void ReseteDPMBorderState();
        void ResetEDPMChannelPartitionStates();
        void ResetEDPMComplexWipeGeneratorStates();
        void ResetEDPMComplexWipePartitionStates();
        void ReseteDPMCornerPinStates();
        void ReseteDPMDefocusStates();
        void ResetEdpmEMemLevelState();
        void ReseteDPMFilmLookStates();
        void ReseteDPMGlobalTEPathState();
        void ReseteDPMKeyerPathState();
        void ReseteDPMKurlStates();
        void ReseteDPMLightingStates();
        void ResetEDPMMaskPartitionStates();
        void ResetEDPMMasterEMemLevelState();
        void ResetEDPMMatteBaseWashPartitionStates();
        void ResetEDPMMattePartitionStates();
        void ResetEDPMMatteWashGenPartitionStates();
        void ReseteDPMPartitionStates();
        void ResetEDPMPartitionTransitionWipeStates();
        void ResetEDPMPGMOutputStates();
        void ReseteDPMRecursiveStates();
        void ReseteDPMSplitsMirrorsStates();
        void ResetEDPMStates();
        void ResetEdpmSublevelsEnableStates();
        void ResetEdpmSublevelsStates();
        void ReseteDPMTEPathState();
        void ReseteDPMTransformStates();
        void ReseteDPMWipePathState();
        /// <summary>
        /// ResetEMemLevelsState and ResetEMemLevelState differ by one letter and are separate
        /// members.
        /// </summary>
        void ResetEMemLevelsState();
        void ResetEMemLevelState();
        void ResetEmemPrefsAuxState();
        void ResetEmemPrefsBkgGenState();
        void ResetEmemPrefsBusLinkState();
        void ResetEmemPrefsCameraSourceState();
        void ResetEmemPrefsCueState();
        void ResetEmemPrefsDVEState();
        void ResetEmemPrefsEDPMExtState();
        void ResetEmemPrefsGPIOutputState();
        void ResetEmemPrefsMachineState();
        void ResetEmemPrefsMacroManagerState();
        void ResetEmemPrefsMatchDefState();
        void ResetEmemPrefsMEState();
        void ResetEmemPrefsPBusState();
        void ResetEmemPrefsRouterSuiteState();
        void ResetEmemPrefsSetDefState();
        void ResetEmemPrefsStillStoreOutputState();
        void ResetEnchiladaStates();
        void ResetEngSetupState();
        void ResetEthernetTallyStates();
        void ResetExtDevSrcMachinesState();
        void ResetExternalDeviceEditorState();
        void ResetExternalDeviceSrcMapState();
        void ResetExternalDeviceState();
        void ResetExternalIFState();
        void ResetFileIOState();
        void ResetGPIInSysConfigsState();
        void ResetGPIOutPhysicalManagerState();
        void ResetGPIOutputEnableState();
        void ResetGPIOutputState();
        void ResetGPIOutSysConfigState();
        void ResetiDPMBorderlineState();
        void ResetiDPMBorderState();
        void ResetiDPMCornerPinStates();
        void ResetiDPMDefocusStates();
        void ResetiDPMFilmLookStates();
        void ResetiDPMKurlStates();
        void ResetiDPMLightingStates();
        void ResetiDPMRecursiveStates();
        void ResetiDPMSplitsMirrorsStates();
        void ResetiDPMTransformStates();
        void ResetImageStoreDeviceState();
        void ResetImageStoreInputBusState();
        void ResetImageStoreInputState();
        void ResetImageStoreOutputState();
        void ResetKacheBackState();
        void ResetKeyChainState();
        void ResetKeyerMatteColorPartitionStates();
        void ResetKeyerPartitionStates();
        void ResetKeyerState();
        void ResetLocalAuxBusDelegationState();
        void ResetMachineControlDeviceState();
        void ResetMacroManagerState();
        void ResetMacroState();
        void ResetMaskPartitionStates();
        void ResetMasterEMemLevelState();
        void ResetMatchDefsEMEMStates();
        void ResetMatchDefsEngStates();
        void ResetMatchDefsStates();
        void ResetMatteBaseWashPartitionStates();
        void ResetMatteBckgdGenMattesColorStates();
        void ResetMatteBckgdGenMattesGenStates();
        void ResetMatteColorPartitionStates();
        void ResetMattePartitionStates();
        void ResetMatteWashGenPartitionStates();
        void ResetMatteWipeGenPartitionStates();
        void ResetMEABUPathState();
        void ResetMEGlobalTEPathState();
        void ResetMEKeyerPathState();
        void ResetMEPartitionPrimariesStates();
        void ResetMEPartitionSecondariesStates();
        void ResetMEPartitionTransWipeStates();
        void ResetMEState();
        void ResetMETEPathState();
        void ResetMETranPathState();
        void ResetMEWipePathState();
        void ResetMultipleBusLinkStates();
        void ResetMVsState();
        void ResetOutputMappingState();
        void ResetPartitionStates();
        void ResetPartitionTransitionWipeStates();
        void ResetPBus2DeviceConfigState();
        void ResetPBus2DeviceProfilesState();
        void ResetPBus2DevicesState();
        void ResetPBus2PortParamsState();
        void ResetPBus2TriggersState();
        void ResetPGMOutputStates();
        void ResetPriSecClrPartitionStates();
        void ResetRemAuxMapButtonState();
        void ResetRemoteAuxPanelState();
        void ResetRouterSourceState();
        void ResetRouterState();
        void ResetRouterSuitePrefState();
        void ResetRouterSuiteState();
        void ResetRouterTypeState();
        void ResetSetDefsEMEMStates();
        void ResetSetDefsEngStates();
        void ResetSetDefsStates();
        void ResetShiftLevelState();
        void ResetSourceRulesStates();
        void ResetStillStoreInputBusState();
        void ResetStillStoreInputPairState();
        void ResetStillStoreInputState();
        void ResetStillStoreOutputState();
        void ResetStillStoreState();
        void ResetSubLevelState();
        void ResetSuiteSurfaceCtlPointsState();
        void ResetSurfaceAuxPanelState();
        void ResetSurfaceCtlPointState();
        void ResetSurfaceMEBusesBusState();
        void ResetSurfaceMEBusesState();
        void ResetSurfacePanelGlobalButtonState();
        void ResetSurfacePanelMappingButtonState();
        void ResetSurfacePanelOffsetsState();
        void ResetSurfacePanelStripeMEBusState();
        void ResetSurfaceState();
        void ResetSwitchedPreviewStates();
        /// <summary>
        /// ResetSysResourceMgrState and ResetSystemResourceMgrState below are separate members, so
        /// check which one a caller uses before changing either.
        /// </summary>
        void ResetSysResourceMgrState();
        void ResetSysState();
        void ResetSystemConfigState();
        void ResetSystemConfigSuite2State();
        void ResetSystemFileOpsManagerState();
        void ResetSystemNodeState();
        void ResetSystemResourceMgrState();
        void ResetSystemSwitcherState();
        void ResetTallyCalcState();
        void ResetTallyMVColorState();
        void ResetTallyRelayBlkState();
        void ResetTallyRelayColorState();
        void ResetTallyRelayInstanceState();
        void ResetTallyState();
        void ResetTallyTypeState();
        void ResetTSLUMDTallyStates();
        void ResetUserTransStates();
        void Resubscribe();
        /// <summary>
        /// Knob input arrives two ways. Here it comes as a knob index and an integer value. Through
        /// OnKnobHwTrigger it comes as an IKnobControl carrying index, rotation, positions and
        /// press state.
        /// </summary>
        void OnPanelKnobTrigger(int knobIndex, int value);
        void SelectDropTabMenu(string menuID);
        void OnKnobHwTrigger(IKnobControl knob);
        /// <summary>
        /// This receives the whole ISubDelegation in one call, with its DID, parameter groups, TID
        /// value and keyer, background and ME numbers.
        /// </summary>
        void SelectSubDelegation(ISubDelegation subdelegation);
        #region registering for feature-related model subscription


        /// <summary>
        /// The second overload adds a WPF Dispatcher, which queues work for a UI thread. Only the
        /// camera source subscription offers that overload.
        /// </summary>
        void SubscribeToCameraSource(EventHandler listReadyHandler);
        void SubscribeToCameraSource(EventHandler listReadyHandler, System.Windows.Threading.Dispatcher dispatcher);
        void SubscribeToDesiredLogicalDevices(EventHandler listReadyHandler);
        void SubscribeToEDPMEMEM(EventHandler listReadyHandler);
        void SubscribeToEMEMNames(EventHandler listReadyHandler);
        void SubscribeToEngineeringSources(EventHandler listReadyHandler);
        void SubscribeToImageList(EventHandler listReadyHandler);
        void SubscribeToJobs(EventHandler listReadyHandler);
        void SubscribeToLogicalSources(EventHandler listReadyHandler);
        void SubscribeToMacroNames(EventHandler listReadyHandler);
        /// <summary>
        /// This is the only subscription keyed by an index, and its unsubscribe also takes nIndex,
        /// so pass the same index to both.
        /// </summary>
        void SubscribeToMuViewerInput(EventHandler listReadyHandler, int nIndex);
        void SubscribeToNewRouterSources(EventHandler listReadyHandler);
        void SubscribeToReservedImages(EventHandler listReadyHandler);
        void SubscribeToResourceAllocation(EventHandler listReadyHandler);
        void SubscribeToRMEMNames(EventHandler listReadyHandler);
        void SubscribeToRouterSources(EventHandler listReadyHandler);
        void SubscribeToSourcesAdjust(EventHandler listReadyHandler);
        void SubscribeToSWPWSources(EventHandler listReadyHandler);
        /// <summary>
        /// This takes no handler. Its counterpart below is named UnsubscribeToSystemModel, with
        /// "To" rather than "From", and both names also appear on IPageModelBase.
        /// </summary>
        void SubscribeToSystemModel();

        /// <summary>
        /// This name is spelled UnSubscribe with a capital S. One unsubscribe serves both camera
        /// source overloads and takes no Dispatcher.
        /// </summary>
        void UnSubscribeFromCameraSource(EventHandler listReadyHandler);
        /// <summary>
        /// Apart from the camera source and system model pairs, each Unsubscribe takes the same
        /// parameters as its Subscribe. A caller can keep the handler it passed in and hand the
        /// same delegate back here.
        /// </summary>
        void UnsubscribeFromDesiredLogicalDevices(EventHandler listReadyHandler);
        void UnsubscribeFromEDPMEMEM(EventHandler listReadyHandler);
        void UnsubscribeFromEMEMNames(EventHandler listReadyHandler);
        void UnsubscribeFromEngineeringSources(EventHandler listReadyHandler);
        void UnsubscribeFromImageList(EventHandler listReadyHandler);
        void UnsubscribeFromJobs(EventHandler listReadyHandler);
        void UnsubscribeFromLogicalSources(EventHandler listReadyHandler);
        void UnsubscribeFromMacroNames(EventHandler listReadyHandler);
        void UnsubscribeFromMuViewerInput(EventHandler listReadyHandler, int nIndex);
        void UnsubscribeFromNewRouterSources(EventHandler listReadyHandler);
        void UnsubscribeFromReservedImages(EventHandler listReadyHandler);
        void UnsubscribeFromResourceAllocation(EventHandler listReadyHandler);
        void UnsubscribeFromRMEMNames(EventHandler listReadyHandler);
        void UnsubscribeFromRouterSources(EventHandler listReadyHandler);
        void UnsubscribeFromSourcesAdjust(EventHandler listReadyHandler);
        void UnsubscribeFromSWPWSources(EventHandler listReadyHandler);
        void UnsubscribeToSystemModel();

        #endregion
    }
}
