using System;
using Devices.CPLClientDotNet;
using System.Collections.Generic;


using SharedEnums;

namespace CplClient
{
    /// <summary>
    /// Subscription class managing connection and disconnection from CPL and event(s) handling.
    /// </summary>
    public class CPLListSubscription : IDisposable
    {
        /// <summary>
        /// Event handler paradigm for Received Bkd Chain Event.
        /// </summary>
        public event ReceivedBkdChainEventHandler ReceivedBkdChainEvent;
        /// <summary>
        /// Event handler paradigm for Received Bus Linking Event.
        /// </summary>
        public event ReceivedBusLinkingEventHandler ReceivedBusLinkingEvent;
        /// <summary>
        /// Event handler paradigm for Received Camera Source Event.
        /// </summary>
        public event ReceivedCameraSourceEventHandler ReceivedCameraSourceEvent;
        /// <summary>       
        /// Event handler paradigm for Received Definable SubLevel Event.
        /// </summary>
        public event ReceiveDefinableSubLevelEventHandler ReceiveDefinableSubLevelEvent;
        /// <summary>
        /// Event handler paradigm for Received EMEM Names Event.
        /// </summary>
        public event ReceivedEMEMNamesEventHandler ReceivedEMEMNamesEvent;
        /// <summary>
        /// Event handler paradigm for Received Key Chain Event.
        /// </summary>
        public event ReceivedKeyChainEventHandler ReceivedKeyChainEvent;
        /// <summary>
        /// Event handler paradigm for Received Macro Names Event.
        /// </summary>
        public event ReceivedMacroNamesEventHandler ReceivedMacroNamesEvent;
        /// <summary>
        /// Event handler paradigm for Received Source Rules Event.
        /// </summary>
        public event ReceivedSourceRulesEventHandler ReceivedSourceRulesEvent;
        /// <summary>
        /// Event handler paradigm for Received Source Rules Pattern Event.
        /// </summary>
        public event ReceivedSourceRulesPatternEventHandler ReceivedSourceRulesPatternEvent;

        /// <summary>
        /// Event handler paradigm for extended device event.
        /// </summary>
        public event ReceiveExtDevEventItemHandler ReceiveExtDevEventItemEvent;
        /// <summary>
        /// Event handler paradigm for image meta item.
        /// </summary>
        public event ReceiveImageMetaEventHandler ReceiveImageMetaEvent;
        /// <summary>
        /// Event handler paradigm for job item.
        /// </summary>
        public event ReceiveJobItemHandler ReceiveJobItemEvent;
        /// <summary>
        /// Event handler paradigm for keyframe item.
        /// </summary>
        public event ReceiveKfEventHandler ReceiveKfEvent;
        /// <summary>
        /// Event handler paradigm for list item.
        /// </summary>
        public event ReceiveListItemHandler ReceiveListItemEvent;
        /// <summary>
        /// Event handler paradigm for physical resource item.
        /// </summary>
        public event ReceivePhysicalResourceEventHandler ReceivePhysicalResourceEvent;
        /// <summary>
        /// Event handler paradigm for resource allocate item.
        /// </summary>
        public event ReceiveResourceAllocateEventHandler ReceiveResourceAllocateEvent;
        /// <summary>
        /// Event handler paradigm for router source and extended device item.
        /// </summary>
        public event ReceiveRtrSrcAndExtDevHandler ReceiveRtrSrcAndExtDevEvent;
        /// <summary>
        /// Event handler paradigm for software option mismatch event.
        /// </summary>
        public event ReceiveSoftwareOptMisEventHandler ReceiveSoftwareOptMisEvent;
        /// <summary>
        /// Event handler paradigm for source alias item.
        /// </summary>
        public event ReceiveSourceAliasEventHandler ReceiveSourceAliasEvent;
        /// <summary>
        /// Event handler paradigm for source alias adjust item.
        /// </summary>
        public event ReceiveSourceAdjustEventHandler ReceiveSourceAdjustEvent;
        /// <summary>
        /// Event handler paradigm for source alias icon item.
        /// </summary>
        public event ReceiveSourceAliasIconEventHandler ReceiveSourceAliasIconEvent;
        /// <summary>
        /// Event handler paradigm for source alias source color item.
        /// </summary>
        public event ReceiveSourceAliasSourceColorEventHandler ReceiveSourceAliasSourceColorEvent;
        /// <summary>
        /// Event handler paradigm for sub level item.
        /// </summary>
        public event ReceiveSubLevelEventHandler ReceiveSubLevelEvent;
        /// <summary>
        /// Event handler paradigm for suite desired device item.
        /// </summary>
        public event ReceiveSuiteDesiredDevItemHandler ReceiveSuiteDesiredDevItemEvent;
        /// <summary>
        /// Event handler paradigm for 32 bit item.
        /// </summary>
        public event ReceiveUInt32ItemHandler ReceiveUInt32ItemEvent;
        /// <summary>
        /// Event handler paradigm for suite physical item.
        /// </summary>
        public event ReceiveSuitePhysEventHandler ReceiveSuitePhysEvent;
        /// <summary>
        /// Event handler paradigm for version item.
        /// </summary>
        public event ReceiveVersionEventHandler ReceiveVersionEvent;

        /// <summary>
        /// Event handler paradigm for eng source event.
        /// </summary>
        public event ReceiveEngSourceEventHandler ReceiveEngSourceEvent;
        /// <summary>
        /// Event handler paradigm for aquire ME event.
        /// </summary>
        public event ReceiveAcquireSourceEventHandler ReceiveAcquireSourceEvent;
        /// <summary>
        /// Event handler paradigm for DPM list event.
        /// </summary>
        public event ReceiveDPMItemHandler ReceiveDPMItemEvent;
        /// <summary>
        /// Event handler paradigm for Name-intValue list event.
        /// </summary>
        public event ReceiveNameIntItemHandler ReceiveNameIntItemEvent;
        /// <summary>
        /// Event handler paradigm for source memory learned event.
        /// </summary>
        public event ReceiveSourceMemoryLearnedItemHandler ReceiveSourceMemoryLearnedItemEvent;
        /// <summary>
        /// Event handler paradigm for MuViewer input item list event.
        /// </summary>
        public event ReceiveMuViewerInputItemHandler ReceiveMuViewerInputItemEvent;
        /// <summary>
        /// Event handler paradigm for IP input output configuration item list event.
        /// </summary>
        public event ReceiveIPIOConfigItemHandler ReceiveIPIOConfigItemEvent;
        /// <summary>
        /// Event handler paradigm for IP SFP configuration item list event.
        /// </summary>
        public event ReceiveIPSFPConfigItemHandler ReceiveIPSFPConfigItemEvent;
        /// <summary>
        /// Event handler paradigm for IP SFP board configuration item list event.
        /// </summary>
        public event ReceiveIPSFPBoardConfigItemHandler ReceiveIPSFPBoardConfigItemEvent;
        /// <summary>
        /// Event handler paradigm for system flow item list event.
        /// </summary>
        public event ReceiveFlowItemHandler ReceiveFlowItemEvent;
        /// <summary>
        /// Event handler paradigm for PTP configuration item list event.
        /// </summary>
        public event ReceivePtpConfigItemHandler ReceivePtpConfigItemEvent;
        /// <summary>
        /// Event handler paradigm for a macro status item list event.
        /// </summary>
        public event ReceiveMacroStatusItemHandler ReceiveMacroStatusItemEvent;
        /// <summary>
        /// Event handler paradigm for a gear box item list event.
        /// </summary>
        public event ReceiveGearBoxItemHandler ReceiveGearBoxItemEvent;
       /// <summary>
        /// Event handler paradigm for a NMOS controller item list event.
        /// </summary>
        public event ReceiveNmosControllerItemHandler ReceiveNmosControllerItemEvent;
        /// <summary>
        /// Event handler paradigm for a HDR properties item list event.
        /// </summary>
        public event ReceiveHDRPropertiesItemHandler ReceiveHDRPropertiesItemEvent;

       
        /// <summary>
        /// This field is null on design-time wrappers. Every use of it is guarded by _isDesignTime,
        /// apart from the finalizer's RemoveHandlers, which is reached only on the live path.
        /// </summary>
        private Devices.CPLClientDotNet.CPLListSubscription mCplListSubscription;
        private bool _isDesignTime = false;

        /// <summary>
        /// Initializes a new instance of the CPLListSubscription class.
        /// </summary>
        internal CPLListSubscription(Devices.CPLClientDotNet.CPLListSubscription CplListSub)
        {
            // A wrapper built from a library subscription is a live one. Every public method
            // forwards to the library only while this flag is false.
            _isDesignTime = false;
            // The library object is held for the wrapper's lifetime. Destroy, Dispose, Subscribe,
            // Unsubscribe and all setters act on this same object.
            mCplListSubscription = CplListSub;
            // Handlers are attached only here. A wrapper from the parameterless constructor never
            // attaches any, and its library reference stays null.
            AddHandlers();
        }

        /// <summary>
        /// This constructor creates a wrapper with no library connection. It is marked as design
        /// time so that every method becomes a no-op instead of dereferencing the null library
        /// reference.
        /// </summary>
        internal CPLListSubscription()
        {
            // While this flag is true, the finalizer, Destroy, Dispose and all forwarding methods
            // skip the library entirely. That is required, because mCplListSubscription is never
            // assigned on this path.
            _isDesignTime = true;
        }

        /// <summary>
        /// Destructor. Disconnect if not already done.
        /// </summary>
        ~CPLListSubscription()
        {
            // Design-time wrappers have no library object, so there is nothing to detach or
            // destroy.
            if (!_isDesignTime)
            {
                // Handlers are detached before Destroy, so the library should no longer call back
                // into this wrapper during or after teardown. RemoveHandlers dereferences the
                // library object, so it runs only on the live path.
                RemoveHandlers();

                // Destroy also checks the design-time flag, but it does not check for null, so
                // this guard protects that call.
                if (mCplListSubscription != null)
                { Destroy(); }
            }
        }

        /// <summary>
        /// Add events handlers.
        /// </summary>
        private void AddHandlers()
        {
            // Each library event is mapped to a wrapper method that rebuilds the arguments as the
            // application's own item types. Every line added here needs a matching removal in
            // RemoveHandlers, or the library keeps a reference to this wrapper through that
            // delegate.
            mCplListSubscription.ReceivedBkdChainEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceivedBkdChainEventHandler(RaiseReceivedBkdChainEvent);
            mCplListSubscription.ReceivedBusLinkingEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceivedBusLinkingEventHandler(RaiseReceivedBusLinkingEvent);
            // The library's engineering-source event is attached out of alphabetical order. It is
            // forwarded as ReceiveEngSourceEvent.
            mCplListSubscription.ReceivedEngSourceEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceivedEngSourceEventHandler(RaiseReceiveEngSourceEvent);
            mCplListSubscription.ReceivedCameraSourceEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceivedCameraSourceEventHandler(RaiseReceivedCameraSourceEvent);
            mCplListSubscription.ReceiveDefinableSubLevelEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceiveDefinableSubLevelEventHandler(RaiseReceiveDefinableSubLevelEvent);
            mCplListSubscription.ReceivedEMEMNamesEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceivedEMEMNamesEventHandler(RaiseReceivedEMEMNamesEvent);
            mCplListSubscription.ReceivedKeyChainEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceivedKeyChainEventHandler(RaiseReceivedKeyChainEvent);
            mCplListSubscription.ReceivedMacroNamesEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceivedMacroNamesEventHandler(RaiseReceivedMacroNamesEvent);
            mCplListSubscription.ReceivedSourceRulesEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceivedSourceRulesEventHandler(RaiseReceivedSourceRulesEvent);
            mCplListSubscription.ReceivedSourceRulesPatternEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceivedSourceRulesPatternEventHandler(RaiseReceivedSourceRulesPatternEvent);
            mCplListSubscription.ReceiveExtDevEventItemEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceiveExtDevEventItemHandler(RaiseReceiveExtDevEventItemEvent);
            mCplListSubscription.ReceiveImageMetaEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceiveImageMetaEventHandler(RaiseReceiveImageMetaEvent);
            mCplListSubscription.ReceiveJobItemEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceiveJobItemHandler(RaiseReceiveJobItemEvent);
            mCplListSubscription.ReceiveKfEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceiveKfEventHandler(RaiseReceiveKfEvent);
            mCplListSubscription.ReceiveListItemEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceiveListItemHandler(RaiseReceiveListItemEvent);
            mCplListSubscription.ReceivePhysicalResourceEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceivePhysicalResourceEventHandler(RaiseReceivePhysicalResourceEvent);
            mCplListSubscription.ReceiveResourceAllocateEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceiveResourceAllocateEventHandler(RaiseReceiveResourceAllocateEvent);
            mCplListSubscription.ReceiveRtrSrcAndExtDevEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceiveRtrSrcAndExtDevHandler(RaiseReceiveRtrSrcAndExtDevEvent);
            mCplListSubscription.ReceiveSoftwareOptMisEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceiveSoftwareOptMisEventHandler(RaiseReceiveSoftwareOptMisEvent);
            mCplListSubscription.ReceiveSourceAliasEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceiveSourceAliasEventHandler(RaiseReceiveSourceAliasEvent);
            mCplListSubscription.ReceiveSourceAdjustEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceiveSourceAdjustEventHandler(RaiseReceiveSourceAdjustEvent);
            mCplListSubscription.ReceiveSourceAliasIconEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceiveSourceAliasIconEventHandler(RaiseReceiveSourceAliasIconEvent);
            mCplListSubscription.ReceiveSourceAliasSourceColorEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceiveSourceAliasSourceColorEventHandler(RaiseReceiveSourceAliasSourceColorEvent);
            mCplListSubscription.ReceiveSubLevelEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceiveSubLevelEventHandler(RaiseReceiveSubLevelEvent);
            mCplListSubscription.ReceiveSuiteDesiredDevItemEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceiveSuiteDesiredDevItemHandler(RaiseReceiveSuiteDesiredDevItemEvent);
            mCplListSubscription.ReceiveUInt32ItemEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceiveUInt32ItemHandler(RaiseReceiveUInt32ItemEvent);
            mCplListSubscription.ReceiveSuitePhysEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceiveSuitePhysEventHandler(RaiseReceiveSuitePhysEvent);
            mCplListSubscription.ReceiveVersionEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceiveVersionEventHandler(RaiseReceiveVersionEvent);
            // The library's AcquireME event is surfaced to the application as
            // ReceiveAcquireSourceEvent, with the same argument type name.
            mCplListSubscription.ReceivedAcquireMEEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceivedAcquireMEEventHandler(RaiseReceiveAcquireMEEvent);
            mCplListSubscription.ReceiveDPMItemEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceivedDPMItemHandler(RaiseReceiveDPMItemEvent);
            mCplListSubscription.ReceiveNameIntItemEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceivedNameIntItemHandler(RaiseReceiveNameIntItemEvent);
            // The library's source-memory handler type is named
            // ReceivedSourceMemoryLearnedIntItemHandler. The wrapper raises its own
            // ReceiveSourceMemoryLearnedItemEvent with SrcMemoryLearnedItemEventArgs.
            mCplListSubscription.ReceiveSourceMemoryLearnedItemEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceivedSourceMemoryLearnedIntItemHandler(RaiseReceiveSourceMemoryLearnedItemEvent);
            mCplListSubscription.ReceiveMuViewerInputItemEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceivedMuViewerInputItemHandler(RaiseReceiveMuViewerInputItemEvent);
            mCplListSubscription.ReceiveIPIOConfigItemEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceivedIPIOConfigItemHandler(RaiseReceiveIPIOConfigItemEvent);
            mCplListSubscription.ReceiveIPSFPConfigItemEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceivedIPSFPConfigItemHandler(RaiseReceiveIPSFPConfigItemEvent);
            mCplListSubscription.ReceiveIPSFPBoardConfigItemEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceivedIPSFPBoardConfigItemHandler(RaiseReceiveIPSFPBoardConfigItemEvent);
            mCplListSubscription.ReceiveFlowItemEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceivedFlowItemHandler(RaiseReceiveFlowItemEvent);
            mCplListSubscription.ReceivePtpConfigItemEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceivedPtpConfigItemHandler(RaiseReceivePtpConfigItemEvent);
            mCplListSubscription.ReceiveMacroStatusItemEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceivedMacroStatusItemHandler(RaiseReceiveMacroStatusItemEvent);
            mCplListSubscription.ReceiveGearBoxItemEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceivedGearBoxItemHandler(RaiseReceiveGearBoxItemEvent);
            mCplListSubscription.ReceiveNmosControllerItemEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceivedNmosControllerItemHandler(RaiseReceiveNmosControllerItemEvent);
            // The library event is plural (Properties), while the wrapper method is named
            // RaiseReceiveHDRPropertyItemEvent. Removal must use that same method name.
            mCplListSubscription.ReceiveHDRPropertiesItemEvent += new Devices.CPLClientDotNet.CPLListSubscription.ReceivedHDRPropertiesItemHandler(RaiseReceiveHDRPropertyItemEvent);
        }

        /// <summary>
        /// Remove events handlers.
        /// </summary>
        private void RemoveHandlers()
        {
            // Removing with a newly constructed delegate works because delegate equality compares
            // the target object and method, not the delegate instance. Each line must name the
            // same method that AddHandlers used.
            mCplListSubscription.ReceivedBkdChainEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceivedBkdChainEventHandler(RaiseReceivedBkdChainEvent);
            mCplListSubscription.ReceivedEngSourceEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceivedEngSourceEventHandler(RaiseReceiveEngSourceEvent);
            mCplListSubscription.ReceivedBusLinkingEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceivedBusLinkingEventHandler(RaiseReceivedBusLinkingEvent);
            mCplListSubscription.ReceivedCameraSourceEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceivedCameraSourceEventHandler(RaiseReceivedCameraSourceEvent);
            mCplListSubscription.ReceiveDefinableSubLevelEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceiveDefinableSubLevelEventHandler(RaiseReceiveDefinableSubLevelEvent);
            mCplListSubscription.ReceivedEMEMNamesEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceivedEMEMNamesEventHandler(RaiseReceivedEMEMNamesEvent);
            mCplListSubscription.ReceivedKeyChainEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceivedKeyChainEventHandler(RaiseReceivedKeyChainEvent);
            mCplListSubscription.ReceivedMacroNamesEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceivedMacroNamesEventHandler(RaiseReceivedMacroNamesEvent);
            mCplListSubscription.ReceivedSourceRulesEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceivedSourceRulesEventHandler(RaiseReceivedSourceRulesEvent);
            mCplListSubscription.ReceivedSourceRulesPatternEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceivedSourceRulesPatternEventHandler(RaiseReceivedSourceRulesPatternEvent);
            mCplListSubscription.ReceiveExtDevEventItemEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceiveExtDevEventItemHandler(RaiseReceiveExtDevEventItemEvent);
            mCplListSubscription.ReceiveImageMetaEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceiveImageMetaEventHandler(RaiseReceiveImageMetaEvent);
            mCplListSubscription.ReceiveJobItemEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceiveJobItemHandler(RaiseReceiveJobItemEvent);
            mCplListSubscription.ReceiveKfEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceiveKfEventHandler(RaiseReceiveKfEvent);
            mCplListSubscription.ReceiveListItemEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceiveListItemHandler(RaiseReceiveListItemEvent);
            mCplListSubscription.ReceivePhysicalResourceEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceivePhysicalResourceEventHandler(RaiseReceivePhysicalResourceEvent);
            mCplListSubscription.ReceiveResourceAllocateEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceiveResourceAllocateEventHandler(RaiseReceiveResourceAllocateEvent);
            mCplListSubscription.ReceiveRtrSrcAndExtDevEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceiveRtrSrcAndExtDevHandler(RaiseReceiveRtrSrcAndExtDevEvent);
            mCplListSubscription.ReceiveSoftwareOptMisEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceiveSoftwareOptMisEventHandler(RaiseReceiveSoftwareOptMisEvent);
            mCplListSubscription.ReceiveSourceAliasEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceiveSourceAliasEventHandler(RaiseReceiveSourceAliasEvent);
            mCplListSubscription.ReceiveSourceAdjustEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceiveSourceAdjustEventHandler(RaiseReceiveSourceAdjustEvent);
            mCplListSubscription.ReceiveSourceAliasIconEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceiveSourceAliasIconEventHandler(RaiseReceiveSourceAliasIconEvent);
            mCplListSubscription.ReceiveSourceAliasSourceColorEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceiveSourceAliasSourceColorEventHandler(RaiseReceiveSourceAliasSourceColorEvent);
            mCplListSubscription.ReceiveSubLevelEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceiveSubLevelEventHandler(RaiseReceiveSubLevelEvent);
            mCplListSubscription.ReceiveSuiteDesiredDevItemEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceiveSuiteDesiredDevItemHandler(RaiseReceiveSuiteDesiredDevItemEvent);
            mCplListSubscription.ReceiveUInt32ItemEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceiveUInt32ItemHandler(RaiseReceiveUInt32ItemEvent);
            mCplListSubscription.ReceiveSuitePhysEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceiveSuitePhysEventHandler(RaiseReceiveSuitePhysEvent);
            mCplListSubscription.ReceiveVersionEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceiveVersionEventHandler(RaiseReceiveVersionEvent);
            mCplListSubscription.ReceivedAcquireMEEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceivedAcquireMEEventHandler(RaiseReceiveAcquireMEEvent);
            mCplListSubscription.ReceiveDPMItemEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceivedDPMItemHandler(RaiseReceiveDPMItemEvent);
            mCplListSubscription.ReceiveNameIntItemEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceivedNameIntItemHandler(RaiseReceiveNameIntItemEvent);
            mCplListSubscription.ReceiveSourceMemoryLearnedItemEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceivedSourceMemoryLearnedIntItemHandler(RaiseReceiveSourceMemoryLearnedItemEvent);
            mCplListSubscription.ReceiveMuViewerInputItemEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceivedMuViewerInputItemHandler(RaiseReceiveMuViewerInputItemEvent);
            mCplListSubscription.ReceiveIPIOConfigItemEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceivedIPIOConfigItemHandler(RaiseReceiveIPIOConfigItemEvent);
            mCplListSubscription.ReceiveIPSFPConfigItemEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceivedIPSFPConfigItemHandler(RaiseReceiveIPSFPConfigItemEvent);
            mCplListSubscription.ReceiveIPSFPBoardConfigItemEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceivedIPSFPBoardConfigItemHandler(RaiseReceiveIPSFPBoardConfigItemEvent);
            mCplListSubscription.ReceivePtpConfigItemEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceivedPtpConfigItemHandler(RaiseReceivePtpConfigItemEvent);
            mCplListSubscription.ReceiveMacroStatusItemEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceivedMacroStatusItemHandler(RaiseReceiveMacroStatusItemEvent);
            mCplListSubscription.ReceiveGearBoxItemEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceivedGearBoxItemHandler(RaiseReceiveGearBoxItemEvent);
            mCplListSubscription.ReceiveNmosControllerItemEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceivedNmosControllerItemHandler(RaiseReceiveNmosControllerItemEvent);
            mCplListSubscription.ReceiveHDRPropertiesItemEvent -= new Devices.CPLClientDotNet.CPLListSubscription.ReceivedHDRPropertiesItemHandler(RaiseReceiveHDRPropertyItemEvent);
        }

        #region Events Handling

        /// <summary>
        /// Handle and raise Received Bkd Chain event.
        /// </summary>
        private void RaiseReceivedBkdChainEvent(object sender, BkdChainEventArgs e)
        {
            // A fresh application-side args object is always raised, even when the library passes
            // null. In that case subscribers get the item's default values and a default Status.
            // The assignments below rely on the constructor supplying a non-null Item.
            BkdChainEventArgs args = new BkdChainEventArgs();
            // If e is null, both the item copy and the status copy are skipped.
            if (e != null)
            {
                // Status is still copied when the library sends args without an item, so
                // subscribers can see the outcome of a list operation that carries no data.
                if (e.Item != null)
                {
                    args.Item.ChainID = e.Item.ChainID;
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.MEBkdChainState = e.Item.MEBkdChainState;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                }
                args.Status = e.Status;
            }
            // The event is raised only when an application handler is attached.
            if (ReceivedBkdChainEvent != null)
            { ReceivedBkdChainEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise Received Bus Linking event.
        /// </summary>
        private void RaiseReceivedBusLinkingEvent(object sender, BusLinkingEventArgs e)
        {
            // This follows the same pattern as the background chain handler: new args always, a
            // field copy only when e and e.Item exist, and Status whenever e exists.
            BusLinkingEventArgs args = new BusLinkingEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.DefinedLink = e.Item.DefinedLink;
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.SubstitutionTable = e.Item.SubstitutionTable;
                    args.Item.SubstitutionTableName = e.Item.SubstitutionTableName;
                }
                args.Status = e.Status;
            }
            // The event is raised only when a subscriber is attached.
            if (ReceivedBusLinkingEvent != null)
            { ReceivedBusLinkingEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise Received Definable Sub Level event.
        /// </summary>
        private void RaiseReceiveDefinableSubLevelEvent(object sender, DefinableSubLevelItemEventArgs e)
        {
            // This builds application-side args for a definable sub level item. The fields are
            // copied one by one, so adding a field on either side needs a matching line here.
            DefinableSubLevelItemEventArgs args = new DefinableSubLevelItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.EMemLevel = e.Item.EMemLevel;
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.SubLevelID = e.Item.SubLevelID;
                    args.Item.SubLevelState = e.Item.SubLevelState;
                    args.Item.SubLevelType = e.Item.SubLevelType;
                }
                args.Status = e.Status;
            }
            if (ReceiveDefinableSubLevelEvent != null)
            { ReceiveDefinableSubLevelEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise Received Camera Source event.
        /// </summary>
        private void RaiseReceivedCameraSourceEvent(object sender, CameraSourceEventArgs e)
        {
            // This builds application-side args for a camera source item. The same fields are
            // copied back by SetCameraSourceItem, so keep the two lists in step.
            CameraSourceEventArgs args = new CameraSourceEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.AspectRatio = e.Item.AspectRatio;
                    args.Item.AutoBlackOn = e.Item.AutoBlackOn;
                    args.Item.AutoIrisOn = e.Item.AutoIrisOn;
                    args.Item.CameraID = e.Item.CameraID;
                    args.Item.CamName = e.Item.CamName;
                    args.Item.ColorBarsOn = e.Item.ColorBarsOn;
                    args.Item.HeadType = e.Item.HeadType;
                    args.Item.IsConnected = e.Item.IsConnected;
                    args.Item.NDfilter = e.Item.NDfilter;
                    args.Item.SceneFile = e.Item.SceneFile;
                    args.Item.SuiteID = e.Item.SuiteID;
                    args.Item.TallyGreen = e.Item.TallyGreen;
                    args.Item.TallyRed = e.Item.TallyRed;
                    args.Item.TallyYellow = e.Item.TallyYellow;
                    args.Item.VideoMode = e.Item.VideoMode;
                }
                args.Status = e.Status;
            }
            if (ReceivedCameraSourceEvent != null)
            { ReceivedCameraSourceEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise Received EMEM Names event.
        /// </summary>
        private void RaiseReceivedEMEMNamesEvent(object sender, EMEMNamesEventArgs e)
        {
            // EMEM names items carry NextItemHandle rather than NewDataHandle, and the same holds
            // on the outgoing side in SetEMEMNamesItem.
            EMEMNamesEventArgs args = new EMEMNamesEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NextItemHandle = e.Item.NextItemHandle;
                    args.Item.eMEMComment = e.Item.eMEMComment;
                    args.Item.eMEMName = e.Item.eMEMName;
                    args.Item.isValid = e.Item.isValid;
                    args.Item.RegisterID = e.Item.RegisterID;
                }
                args.Status = e.Status;
            }
            if (ReceivedEMEMNamesEvent != null)
            { ReceivedEMEMNamesEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise Received Key Chain event.
        /// </summary>
        private void RaiseReceivedKeyChainEvent(object sender, KeyChainEventArgs e)
        {
            // This builds application-side args for a key chain item and mirrors the background
            // chain copy.
            KeyChainEventArgs args = new KeyChainEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ChainID = e.Item.ChainID;
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.MEKeyerState = e.Item.MEKeyerState;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                }
                args.Status = e.Status;
            }
            if (ReceivedKeyChainEvent != null)
            { ReceivedKeyChainEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise Received Macro Names event.
        /// </summary>
        private void RaiseReceivedMacroNamesEvent(object sender, MacroNamesEventArgs e)
        {
            // Macro names items also use NextItemHandle, and the same field set is sent back by
            // SetMacroNamesItem.
            MacroNamesEventArgs args = new MacroNamesEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.macroComment = e.Item.macroComment;
                    args.Item.MacroID = e.Item.MacroID;
                    args.Item.macroName = e.Item.macroName;
                    args.Item.macroPanelName = e.Item.macroPanelName;
                    args.Item.NextItemHandle = e.Item.NextItemHandle;
                }
                args.Status = e.Status;
            }
            if (ReceivedMacroNamesEvent != null)
            { ReceivedMacroNamesEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise Received Source Rules event.
        /// </summary>
        private void RaiseReceivedSourceRulesEvent(object sender, SourceRulesEventArgs e)
        {
            // RulesAr is assigned, not rebuilt, so if it is a reference type both sides share the
            // same object.
            SourceRulesEventArgs args = new SourceRulesEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NextItemHandle = e.Item.NextItemHandle;
                    args.Item.RulesAr = e.Item.RulesAr;
                    args.Item.SourceAliasID = e.Item.SourceAliasID;
                }
                args.Status = e.Status;
            }
            if (ReceivedSourceRulesEvent != null)
            { ReceivedSourceRulesEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise Received Source Rules pattern event.
        /// </summary>
        private void RaiseReceivedSourceRulesPatternEvent(object sender, SourceRulesPatternEventArgs e)
        {
            // Source rules pattern items use NewDataHandle, while plain source rules items use
            // NextItemHandle.
            SourceRulesPatternEventArgs args = new SourceRulesPatternEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.RulesAr = e.Item.RulesAr;
                    args.Item.SourceAliasID = e.Item.SourceAliasID;
                    args.Item.PatternName = e.Item.PatternName;
                }
                args.Status = e.Status;
            }
            if (ReceivedSourceRulesPatternEvent != null)
            { ReceivedSourceRulesPatternEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise Received ExtDevEventItem event.
        /// </summary>
        private void RaiseReceiveExtDevEventItemEvent(object sender, ExtDevEventItemEventArgs e)
        {
            // This copies an external device event item. Its outgoing counterpart is SetEventList.
            ExtDevEventItemEventArgs args = new ExtDevEventItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ClipName = e.Item.ClipName;
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.MarkInPoint = e.Item.MarkInPoint;
                }
                args.Status = e.Status;
            }
            if (ReceiveExtDevEventItemEvent != null)
            { ReceiveExtDevEventItemEvent(this, args); }

        }

        /// <summary>
        /// Handle and raise Received ImageMetaData event.
        /// </summary>
        private void RaiseReceiveImageMetaEvent(object sender, ImageMetaItemEventArgs e)
        {
            // This copies the full image metadata set. SetImageMetadata sends the same fields back
            // in a different order, so a new field must be added in both places.
            ImageMetaItemEventArgs args = new ImageMetaItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.AudioOffset = e.Item.AudioOffset;
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NextItemHandle = e.Item.NextItemHandle;
                    args.Item.ClipLength = e.Item.ClipLength;
                    args.Item.VideoLength = e.Item.VideoLength;
                    args.Item.KeyLength = e.Item.KeyLength;
                    args.Item.AudioLength = e.Item.AudioLength;
                    args.Item.FenceSize = e.Item.FenceSize;
                    args.Item.FreezeMode = e.Item.FreezeMode;
                    args.Item.ImageComponents = e.Item.ImageComponents;
                    args.Item.ImageFrameRate = e.Item.ImageFrameRate;
                    args.Item.ImageID = e.Item.ImageID;
                    args.Item.ImageLineRate = e.Item.ImageLineRate;
                    args.Item.ImageName = e.Item.ImageName;
                    args.Item.KeyOffset = e.Item.KeyOffset;
                    args.Item.KeyShaped = e.Item.KeyShaped;
                    args.Item.LoopCount = e.Item.LoopCount;
                    args.Item.LoopFrom = e.Item.LoopFrom;
                    args.Item.LoopTo = e.Item.LoopTo;
                    args.Item.MarkIn = e.Item.MarkIn;
                    args.Item.MarkOut = e.Item.MarkOut;
                    args.Item.MarkThumb = e.Item.MarkThumb;
                    args.Item.State = e.Item.State;

                }
                args.Status = e.Status;
            }
            if (ReceiveImageMetaEvent != null)
            { ReceiveImageMetaEvent(this, args); }
        }


        /// <summary>
        /// Handle and raise Received Job item event.
        /// </summary>
        private void RaiseReceiveJobItemEvent(object sender, JobItemEventArgs e)
        {
            // This copies a job item. The outgoing SetJobItem also sets LineRate, which is not
            // read back here.
            JobItemEventArgs args = new JobItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.Activity = e.Item.Activity;
                    args.Item.ClipLength = e.Item.ClipLength;
                    args.Item.Desc = e.Item.Desc;
                    args.Item.Elements = e.Item.Elements;
                    args.Item.FrameRate = e.Item.FrameRate;
                    args.Item.FromImageID = e.Item.FromImageID;
                    args.Item.ImageID = e.Item.ImageID;
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.Metadata = e.Item.Metadata;
                    args.Item.Pass = e.Item.Pass;
                    args.Item.Path = e.Item.Path;
                    args.Item.Progress = e.Item.Progress;
                    args.Item.State = e.Item.State;
                    args.Item.User = e.Item.User;
                }
                args.Status = e.Status;
            }
            if (ReceiveJobItemEvent != null)
            { ReceiveJobItemEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise Received Kf event.
        /// </summary>
        private void RaiseReceiveKfEvent(object sender, KfListItemEventArgs e)
        {
            // This copies a keyframe list item. The wrapper has no outgoing setter for this list.
            KfListItemEventArgs args = new KfListItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.KfDelegated = e.Item.KfDelegated;
                    args.Item.KfTime = e.Item.KfTime;
                    args.Item.Level = e.Item.Level;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.Pause = e.Item.Pause;
                    args.Item.SubLevel = e.Item.SubLevel;
                }
                args.Status = e.Status;
            }
            if (ReceiveKfEvent != null)
            { ReceiveKfEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise Received List Item event.
        /// </summary>
        private void RaiseReceiveListItemEvent(object sender, ListItemEventArgs e)
        {
            // A generic list item carries only the common handle, size and status fields plus
            // Value.
            ListItemEventArgs args = new ListItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.Value = e.Item.Value;
                }
                args.Status = e.Status;
            }
            if (ReceiveListItemEvent != null)
            { ReceiveListItemEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise the Physical Resource Item event.
        /// </summary>
        private void RaiseReceivePhysicalResourceEvent(object sender, PhysicalResourceItemEventArgs e)
        {
            // This copies a physical resource item. No setter exists for this list, so the data
            // flows to the application only.
            PhysicalResourceItemEventArgs args = new PhysicalResourceItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.ResourceID = e.Item.ResourceID;
                    args.Item.ResourceState = e.Item.ResourceState;
                    args.Item.DeviceID = e.Item.DeviceID;
                    args.Item.ResourceVersion = e.Item.ResourceVersion;
                    args.Item.ResourceName = e.Item.ResourceName;
                }
                args.Status = e.Status;
            }
            if (ReceivePhysicalResourceEvent != null)
            { ReceivePhysicalResourceEvent(this, args); }
        }


        /// <summary>
        /// Handle and raise the Resource Allocate Item event.
        /// </summary>
        private void RaiseReceiveResourceAllocateEvent(object sender, ResourceAllocateItemEventArgs e)
        {
            // This copies a resource allocation item and is receive-only in this wrapper.
            ResourceAllocateItemEventArgs args = new ResourceAllocateItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.MeId = e.Item.MeId;
                    args.Item.Part = e.Item.Part;
                    args.Item.Allocation = e.Item.Allocation;
                    args.Item.Assigned = e.Item.Assigned;
                    args.Item.IsME50 = e.Item.IsME50;
                    args.Item.KeyerIsAssigned = e.Item.KeyerIsAssigned;
                }
                args.Status = e.Status;
            }
            if (ReceiveResourceAllocateEvent != null)
            { ReceiveResourceAllocateEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise the RtrSrcAndExtDev eventItem event.
        /// </summary>
        private void RaiseReceiveRtrSrcAndExtDevEvent(object sender, RtrSrcAndExtDevItemEventArgs e)
        {
            // RtrSrcIndex from the library is not copied to the application item.
            RtrSrcAndExtDevItemEventArgs args = new RtrSrcAndExtDevItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.ValidRtrSrc = e.Item.ValidRtrSrc;
                    args.Item.ExtDevID = e.Item.ExtDevID;
                    args.Item.ExtDevType = e.Item.ExtDevType;
                    args.Item.RtrSrcName = e.Item.RtrSrcName;
                }
                args.Status = e.Status;

            }
            if (ReceiveRtrSrcAndExtDevEvent != null)
            { ReceiveRtrSrcAndExtDevEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise the SoftwareOptionMisMatch event.
        /// </summary>
        private void RaiseReceiveSoftwareOptMisEvent(object sender, SoftwareOptItemMisEventArgs e)
        {
            // The license and option fields are copied one by one. Note the rename on
            // IsME90Enabled below.
            SoftwareOptItemMisEventArgs args = new SoftwareOptItemMisEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.AMProtocol = e.Item.AMProtocol;
                    args.Item.Authcode = e.Item.Authcode;
                    args.Item.AuthCodeStatus = e.Item.AuthCodeStatus;
                    args.Item.AuthCodeType = e.Item.AuthCodeType;
                    args.Item.BetaOk = e.Item.BetaOk;
                    args.Item.CameraIntegrationEnable = e.Item.CameraIntegrationEnable;
                    args.Item.ChromaKeyCount = e.Item.ChromaKeyCount;
                    args.Item.ChromaKeyEnabled = e.Item.ChromaKeyEnabled;
                    args.Item.DaysToExpire = e.Item.DaysToExpire;
                    args.Item.Maintenance = e.Item.Maintenance;
                    args.Item.NetCentral = e.Item.NetCentral;
                    args.Item.SNMPEnabled = e.Item.SNMPEnabled;
                    args.Item.DoubleTakeEnabled = e.Item.DoubleTakeEnabled;
                    args.Item.FlexiKeyEnabled = e.Item.FlexiKeyEnabled;
                    args.Item.RGBColor = e.Item.RGBColor;
                    args.Item.IsMe50Enabled = e.Item.IsMe50Enabled;
                    args.Item.IseDPMEnabled = e.Item.IseDPMEnabled;
                    args.Item.SoftPanelEnabled = e.Item.SoftPanelEnabled;
                    args.Item.Kayn40Enabled = e.Item.Kayn40Enabled;
                    args.Item.NumOfiDPMChannels = e.Item.NumOfiDPMChannels;
                    args.Item.NumOfSetDefOutputs = e.Item.NumOfSetDefOutputs;
                    args.Item.NumOfMatchDefPairs = e.Item.NumOfMatchDefPairs;
                    args.Item.ImageStoreSizeGB = e.Item.ImageStoreSizeGB;
                    args.Item.NumOfFullMEsAllowed = e.Item.NumOfFullMEsAllowed;
                    args.Item.NumClipStoreInputs = e.Item.NumClipStoreInputs;
                    args.Item.EthernetTallyEnabled = e.Item.EthernetTallyEnabled;
                    args.Item.NumScalers = e.Item.NumScalers;
                    args.Item.ResizerEnabled = e.Item.ResizerEnabled;
                    args.Item.HD3G_1080pEnabled = e.Item.HD3G_1080pEnabled;
                    args.Item.ImageStoreClipsEnabled = e.Item.ImageStoreClipsEnabled;
                    args.Item.IsME90Enabled = e.Item.IsME90Enabled;
                    args.Item.NumOfeDPMAllowed = e.Item.NumOfeDPMAllowed;
                    args.Item.SystemID = e.Item.SystemID;
                    args.Item.StartDate = e.Item.StartDate;
                    args.Item.ExpiryDate = e.Item.ExpiryDate;
                    args.Item.VersionNo = e.Item.VersionNo;
                    args.Item.MeViewerEnabled = e.Item.MeViewerEnabled;
                    args.Item.MuViewerEnabled = e.Item.MuViewerEnabled;
                    args.Item.NumMultiviewers = e.Item.NumMultiviewers;
                }
                args.Status = e.Status;
            }
            if (ReceiveSoftwareOptMisEvent != null)
            { ReceiveSoftwareOptMisEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise the SourceAlias event.
        /// </summary>
        private void RaiseReceiveSourceAliasEvent(object sender, SourceAliasItemEventArgs e)
        {
            // IsConfigurable is received here, but SetSourceAliasItem does not send it back.
            SourceAliasItemEventArgs args = new SourceAliasItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NextItemHandle = e.Item.NextItemHandle;
                    args.Item.SourceAliasID = e.Item.SourceAliasID;
                    args.Item.EngSourceID = e.Item.EngSourceID;
                    args.Item.LogicalMachineID = e.Item.LogicalMachineID;
                    args.Item.IsConfigurable = e.Item.IsConfigurable;
                    args.Item.SourceAliasNickname = e.Item.SourceAliasNickname;
                    args.Item.SourceAliasName = e.Item.SourceAliasName;
                    args.Item.EngSourceName = e.Item.EngSourceName;
                    args.Item.SourceAliasModuleName = e.Item.SourceAliasModuleName;
                    args.Item.SourceAliasMenuName = e.Item.SourceAliasMenuName;
                    args.Item.KeySourceID = e.Item.KeySourceID;
                    args.Item.KeySourceName = e.Item.KeySourceName;
                }
                args.Status = e.Status;
            }
            if (ReceiveSourceAliasEvent != null)
            { ReceiveSourceAliasEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise the SourceAdjust event.
        /// </summary>
        private void RaiseReceiveSourceAdjustEvent(object sender, SourceAdjustItemEventArgs e)
        {
            // This copies a source adjust item. SetSourceAdjustItem sends the same gain, lift,
            // gamma and offset fields back.
            SourceAdjustItemEventArgs args = new SourceAdjustItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NextItemHandle = e.Item.NextItemHandle;
                    args.Item.SourceAliasID = e.Item.SourceAliasID;
                    args.Item.IsUncalibrated = e.Item.IsUncalibrated;
                    args.Item.IsEnabled = e.Item.IsEnabled;
                    args.Item.VideoProcEnabled = e.Item.VideoProcEnabled;
                    args.Item.RedEnabled = e.Item.RedEnabled;
                    args.Item.GrnEnabled = e.Item.GrnEnabled;
                    args.Item.BluEnabled = e.Item.BluEnabled;
                    args.Item.RedGain = e.Item.RedGain;
                    args.Item.RedLift = e.Item.RedLift;
                    args.Item.RedGamma = e.Item.RedGamma;
                    args.Item.GrnGain = e.Item.GrnGain;
                    args.Item.GrnLift = e.Item.GrnLift;
                    args.Item.GrnGamma = e.Item.GrnGamma;
                    args.Item.BluGain = e.Item.BluGain;
                    args.Item.BluLift = e.Item.BluLift;
                    args.Item.BluGamma = e.Item.BluGamma;
                    args.Item.LumaGain = e.Item.LumaGain;
                    args.Item.LumaOffset = e.Item.LumaOffset;
                    args.Item.CbGain = e.Item.CbGain;
                    args.Item.CbOffset = e.Item.CbOffset;
                    args.Item.CrGain = e.Item.CrGain;
                    args.Item.CrOffset = e.Item.CrOffset;
                }
                args.Status = e.Status;
            }
            if (ReceiveSourceAdjustEvent != null)
            { ReceiveSourceAdjustEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise the SourceAliasIcon event.
        /// </summary>
        private void RaiseReceiveSourceAliasIconEvent(object sender, SourceAliasIconEventArgs e)
        {
            // Icon items carry only a colour per source alias. The outgoing side has no icon
            // setter.
            SourceAliasIconEventArgs args = new SourceAliasIconEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NextItemHandle = e.Item.NextItemHandle;
                    args.Item.SourceAliasID = e.Item.SourceAliasID;
                    args.Item.SourceAliasColor = e.Item.SourceAliasColor;
                }
                args.Status = e.Status;
            }
            if (ReceiveSourceAliasIconEvent != null)
            { ReceiveSourceAliasIconEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise the SourceAliasSourceColor event.
        /// </summary>
        private void RaiseReceiveSourceAliasSourceColorEvent(object sender, SourceAliasSourceColorEventArgs e)
        {
            // The colour and invert fields of this event are sent back through
            // SetSourceAliasPanelDisplayItem, which uses a differently named library type.
            SourceAliasSourceColorEventArgs args = new SourceAliasSourceColorEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NextItemHandle = e.Item.NextItemHandle;
                    args.Item.SourceAliasID = e.Item.SourceAliasID;
                    args.Item.SourceAliasColor = e.Item.SourceAliasColor;
                    args.Item.Invert = e.Item.Invert;
                }
                args.Status = e.Status;
            }
            if (ReceiveSourceAliasSourceColorEvent != null)
            { ReceiveSourceAliasSourceColorEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise the SubLevelItem event.
        /// </summary>
        private void RaiseReceiveSubLevelEvent(object sender, SubLevelListItemEventArgs e)
        {
            // This copies a sub level list item and is receive-only here.
            SubLevelListItemEventArgs args = new SubLevelListItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.SubLevelType = e.Item.SubLevelType;
                    args.Item.SubLevelID = e.Item.SubLevelID;
                    args.Item.EMemLevel = e.Item.EMemLevel;
                }
                args.Status = e.Status;
            }
            if (ReceiveSubLevelEvent != null)
            { ReceiveSubLevelEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise the SupiteDesiredDevItem event.
        /// </summary>
        private void RaiseReceiveSuiteDesiredDevItemEvent(object sender, SuiteDesiredDevItemEventArgs e)
        {
            // This copies a suite desired device item, the counterpart of SetSuiteDesiredDevItem.
            SuiteDesiredDevItemEventArgs args = new SuiteDesiredDevItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.LogicalDID = e.Item.LogicalDID;
                    args.Item.IsDesired = e.Item.IsDesired;
                }
                args.Status = e.Status;
            }
            // This event, like the others, is raised only when someone has subscribed.
            if (ReceiveSuiteDesiredDevItemEvent != null)
            { ReceiveSuiteDesiredDevItemEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise the UInt32Item event.
        /// </summary>
        private void RaiseReceiveUInt32ItemEvent(object sender, UInt32ItemEventArgs e)
        {
            // This copies a 32-bit value item, the counterpart of SetUInt32Item.
            UInt32ItemEventArgs args = new UInt32ItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.Value = e.Item.Value;
                }
                args.Status = e.Status;
            }
            if (ReceiveUInt32ItemEvent != null)
            { ReceiveUInt32ItemEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise the SuitePhysItem event.
        /// </summary>
        private void RaiseReceiveSuitePhysEvent(object sender, SuitePhysItemEventArgs e)
        {
            // Suite physical items use NextItemHandle and are receive-only.
            SuitePhysItemEventArgs args = new SuitePhysItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NextItemHandle = e.Item.NextItemHandle;
                    args.Item.PhysicalDID = e.Item.PhysicalDID;
                    args.Item.AcquireState = e.Item.AcquireState;
                    args.Item.LogicalDID = e.Item.LogicalDID;

                }
                args.Status = e.Status;
            }
            // The null check lets this event fire with no subscribers attached without throwing.
            if (ReceiveSuitePhysEvent != null)
            { ReceiveSuitePhysEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise the VersionItem event.
        /// </summary>
        private void RaiseReceiveVersionEvent(object sender, VersionItemEventArgs e)
        {
            // This copies a version item, which carries control-point network and build data. It
            // is receive-only.
            VersionItemEventArgs args = new VersionItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NextItemHandle = e.Item.NextItemHandle;
                    args.Item.SWVersion = e.Item.SWVersion;
                    args.Item.BuildDate = e.Item.BuildDate;
                    args.Item.ControlPointName = e.Item.ControlPointName;
                    args.Item.BuildTimeStamp = e.Item.BuildTimeStamp;
                    args.Item.ControlPointType = e.Item.ControlPointType;
                    args.Item.ControlPointIPAddress = e.Item.ControlPointIPAddress;
                    args.Item.ControlPointStatus = e.Item.ControlPointStatus;
                    args.Item.DefaultGateway = e.Item.DefaultGateway;
                    args.Item.SubnetMask = e.Item.SubnetMask;
                    args.Item.CpuBoardVersion = e.Item.CpuBoardVersion;
                    args.Item.ControlPointId = e.Item.ControlPointId;
                    args.Item.CpuBoardID = e.Item.CpuBoardID;
                }
                args.Status = e.Status;
            }
            if (ReceiveVersionEvent != null)
            { ReceiveVersionEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise Received Eng Source event.
        /// </summary>
        private void RaiseReceiveEngSourceEvent(object sender, EngSourceEventArgs e)
        {
            // This copies an engineering source item. SetEngSourceItem sends the same fields back
            // through the library's SetEngSourceListItem.
            EngSourceEventArgs args = new EngSourceEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.CameraID = e.Item.CameraID;
                    args.Item.CameraSrcName = e.Item.CameraSrcName;
                    args.Item.CameraStatus = e.Item.CameraStatus;
                    args.Item.DeviceType = e.Item.DeviceType;
                    args.Item.EngSourceID = e.Item.EngSourceID;
                    args.Item.EngSourceName = e.Item.EngSourceName;
                    args.Item.ExtDeviceConnected = e.Item.ExtDeviceConnected;
                    args.Item.IsConfigurable = e.Item.IsConfigurable;
                    args.Item.IsOnAir = e.Item.IsOnAir;
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.KeyClipHi = e.Item.KeyClipHi;
                    args.Item.KeyClipLo = e.Item.KeyClipLo;
                    args.Item.KeyShaped = e.Item.KeyShaped;
                    args.Item.KeyTiming = e.Item.KeyTiming;
                    args.Item.KeyType = e.Item.KeyType;
                    args.Item.KeyXpt = e.Item.KeyXpt;
                    args.Item.KeyXptR = e.Item.KeyXptR;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.ProfileID = e.Item.ProfileID;
                    args.Item.RouterSrcName = e.Item.RouterSrcName;
                    args.Item.SourceInputType = e.Item.SourceInputType;
                    args.Item.Source4k = e.Item.Source4k;
                    args.Item.VideoXpt = e.Item.VideoXpt;
                    args.Item.VideoXptR = e.Item.VideoXptR;
                }
                args.Status = e.Status;
            }
            if (ReceiveEngSourceEvent != null)
            { ReceiveEngSourceEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise the Acquire Source event.
        /// </summary>
        private void RaiseReceiveAcquireMEEvent(object sender, AcquireMEEventArgs e)
        {
            // This copies an acquire-ME item. Several library members have different names on the
            // application side; see the lines below.
            AcquireMEEventArgs args = new AcquireMEEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.LogicalMeID = e.Item.LogicalMeID;
                    args.Item.MEAvatar = e.Item.MEAvatar;
                    args.Item.KeyerCount = e.Item.KeyerCount;
                    args.Item.BkgdPairCount = e.Item.BkgdPairCount;
                    args.Item.KeyerIncarnations = e.Item.KeyerIncarnations;
                    args.Item.ThreeDPMCapability = e.Item.ThreeDPMCapability;
                    args.Item.TwoDPMCapability = e.Item.TwoDPMCapability;
                    args.Item.KeyStoreCount = e.Item.KeyStoreCount;
                    args.Item.KeyWipesCount = e.Item.KeyWipesCount;
                }
                args.Status = e.Status;
            }
            // The arguments are raised on ReceiveAcquireSourceEvent, the application-side name for
            // the library's AcquireME event.
            if (ReceiveAcquireSourceEvent != null)
            { ReceiveAcquireSourceEvent(this, args); }
        }


        /// <summary>
        /// Handle and raise Received DPM list event.
        /// </summary>
        private void RaiseReceiveDPMItemEvent(object sender, DPMItemEventArgs e)
        {
            DPMItemEventArgs args = new DPMItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.DpmID = e.Item.DpmID;
                    args.Item.IsInstalled = e.Item.IsInstalled;
                    args.Item.IsInUsed = e.Item.IsInUsed;
                }
                args.Status = e.Status;
            }
            if (ReceiveDPMItemEvent != null)
            { ReceiveDPMItemEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise Received Name-intItem event.
        /// </summary>
        private void RaiseReceiveNameIntItemEvent(object sender, NameIntItemEventArgs e)
        {
            // This copies a name and integer pair item with a flag.
            NameIntItemEventArgs args = new NameIntItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.IntValue = e.Item.IntValue;
                    args.Item.Flag = e.Item.Flag;
                    args.Item.Name = e.Item.Name;
                }
                args.Status = e.Status;
            }
            if (ReceiveNameIntItemEvent != null)
            { ReceiveNameIntItemEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise Received SourceMemoryLearnedItem event.
        /// </summary>
        private void RaiseReceiveSourceMemoryLearnedItemEvent(object sender, SrcMemoryLearnedItemEventArgs e)
        {
            // The library's SourceMemoryLearned arguments become the application type
            // SrcMemoryLearnedItemEventArgs.
            SrcMemoryLearnedItemEventArgs args = new SrcMemoryLearnedItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.SourceID = e.Item.SourceID;
                    args.Item.Learned = e.Item.Learned;
                }
                args.Status = e.Status;
            }
            if (ReceiveSourceMemoryLearnedItemEvent != null)
            { ReceiveSourceMemoryLearnedItemEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise Received MuViewerInputItem event.
        /// </summary>
        private void RaiseReceiveMuViewerInputItemEvent(object sender, MuViewerInputItemEventArgs e)
        {
            // This copies a multiviewer input item, the counterpart of SetMuViewerInputItem.
            MuViewerInputItemEventArgs args = new MuViewerInputItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.InputID = e.Item.InputID;
                    args.Item.Origin = e.Item.Origin;
                    args.Item.SrcAliasID = e.Item.SrcAliasID;
                    args.Item.AuxBusID = e.Item.AuxBusID;
                }
                args.Status = e.Status;
            }
            if (ReceiveMuViewerInputItemEvent != null)
            { ReceiveMuViewerInputItemEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise Received IP Input output configuration event.
        /// </summary>
        private void RaiseReceiveIPIOConfigItemEvent(object sender, IPIOConfigItemEventArgs e)
        {
            // This copies an IP input/output configuration. The return codes are copied only
            // inbound; SetIPIOConfigItem does not send them.
            IPIOConfigItemEventArgs args = new IPIOConfigItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.IpIndexID = e.Item.IpIndexID;
                    args.Item.IpMode = e.Item.IpMode;
                    args.Item.PayloadType = e.Item.PayloadType;
                    args.Item.RedundancyEnabled = e.Item.RedundancyEnabled;
                    args.Item.SfpID = e.Item.SfpID;
                    args.Item.IpAddress_Pri = e.Item.IpAddress_Pri;
                    args.Item.IpAddress_Sec = e.Item.IpAddress_Sec;
                    args.Item.IpPort_Pri = e.Item.IpPort_Pri;
                    args.Item.IpPort_Sec = e.Item.IpPort_Sec;
                    args.Item.Igmpv3_ssm_Pri = e.Item.Igmpv3_ssm_Pri;
                    args.Item.Igmpv3_ssm_Sec = e.Item.Igmpv3_ssm_Sec;
                    // Casting a number to an enum does not check that the value is defined. An
                    // unknown return code from the device reaches subscribers as a raw number that
                    // matches no named member.
                    args.Item.RetCode_Pri = (eIpReturnStatus)e.Item.RetCode_Pri;
                    args.Item.RetCode_Sec = (eIpReturnStatus)e.Item.RetCode_Sec;
                }
                args.Status = e.Status;
            }
            if (ReceiveIPIOConfigItemEvent != null)
            { ReceiveIPIOConfigItemEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise Received IP SFP configuration event.
        /// </summary>
        private void RaiseReceiveIPSFPConfigItemEvent(object sender, IPSFPConfigItemEventArgs e)
        {
            // This copies an SFP configuration with primary and secondary addresses. The return
            // codes are inbound only.
            IPSFPConfigItemEventArgs args = new IPSFPConfigItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.SfpID = e.Item.SfpID;
                    args.Item.LocalIP_Pri = e.Item.LocalIP_Pri;
                    args.Item.LocalIP_Sec = e.Item.LocalIP_Sec;
                    args.Item.SubnetMask_Pri = e.Item.SubnetMask_Pri;
                    args.Item.SubnetMask_Sec = e.Item.SubnetMask_Sec;
                    args.Item.Gateway_Pri = e.Item.Gateway_Pri;
                    args.Item.Gateway_Sec = e.Item.Gateway_Sec;
                    args.Item.RetCode_Pri = e.Item.RetCode_Pri;
                    args.Item.RetCode_Sec = e.Item.RetCode_Sec;
                }
                args.Status = e.Status;
            }
            if (ReceiveIPSFPConfigItemEvent != null)
            { ReceiveIPSFPConfigItemEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise Received IP SFP board configuration event.
        /// </summary>
        private void RaiseReceiveIPSFPBoardConfigItemEvent(object sender, IPSFPBoardConfigItemEventArgs e)
        {
            // This copies a board configuration. The enums are cast from the library's numbers
            // here and back to UInt16 in SetIPSFPBoardConfigItem.
            IPSFPBoardConfigItemEventArgs args = new IPSFPBoardConfigItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.BoardID = e.Item.BoardID;
                    // These casts accept any number the device sends, so subscribers may see
                    // values outside the named members of eIpSfpBoardSpeed, eIpSfpStreamMode and
                    // eIpReturnStatus.
                    args.Item.BoardSpeed = (eIpSfpBoardSpeed)e.Item.BoardSpeed;
                    args.Item.SfpStreamMode = (eIpSfpStreamMode)e.Item.SfpStreamMode;
                    args.Item.RetCode = (eIpReturnStatus)e.Item.RetCode;
                }
                args.Status = e.Status;
            }
            if (ReceiveIPSFPBoardConfigItemEvent != null)
            { ReceiveIPSFPBoardConfigItemEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise Received System flow event.
        /// </summary>
        private void RaiseReceiveFlowItemEvent(object sender, FlowItemEventArgs e)
        {
            // This copies a flow item, the counterpart of SetFlowItem.
            FlowItemEventArgs args = new FlowItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.IsValid = e.Item.IsValid;
                    args.Item.IsAssigned = e.Item.IsAssigned;
                    args.Item.IsAvailable = e.Item.IsAvailable;
                    args.Item.IsFixedSrc = e.Item.IsFixedSrc;
                    args.Item.Input = e.Item.Input;
                    args.Item.Name = e.Item.Name;
                    args.Item.Alias = e.Item.Alias;
                    args.Item.SystemName = e.Item.SystemName;
                    args.Item.Identifier = e.Item.Identifier;
                    args.Item.FabricId = e.Item.FabricId;
                    args.Item.FillFlowId = e.Item.FillFlowId;
                    args.Item.CutFlowId = e.Item.CutFlowId;
                    args.Item.AudioFlowId = e.Item.AudioFlowId;
                    args.Item.AncFlowId = e.Item.AncFlowId;
                }
                args.Status = e.Status;
            }
            if (ReceiveFlowItemEvent != null)
            { ReceiveFlowItemEvent(this, args); }

        }

        /// <summary>
        /// Handle and raise Received PTP configuration event.
        /// </summary>
        private void RaiseReceivePtpConfigItemEvent(object sender, PtpConfigItemEventArgs e)
        {
            // This copies a PTP configuration. The mode, lock status and return code numbers
            // become enums here.
            PtpConfigItemEventArgs args = new PtpConfigItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.IpIndexID = e.Item.IpIndexID;
                    args.Item.IpAddress_Pri = e.Item.IpAddress_Pri;
                    args.Item.IpAddress_Sec = e.Item.IpAddress_Sec;
                    args.Item.Domain_Pri = e.Item.Domain_Pri;
                    args.Item.Domain_Sec = e.Item.Domain_Sec;
                    args.Item.AnnounceInterval_Pri = e.Item.AnnounceInterval_Pri;
                    args.Item.AnnounceInterval_Sec = e.Item.AnnounceInterval_Sec;
                    args.Item.AnnounceTimeout_Pri = e.Item.AnnounceTimeout_Pri;
                    args.Item.AnnounceTimeout_Sec = e.Item.AnnounceTimeout_Sec;
                    args.Item.LogSycInt_Pri = e.Item.LogSycInt_Pri;
                    args.Item.LogSycInt_Sec = e.Item.LogSycInt_Sec;
                    args.Item.LogMinDelayReqInt_Pri = e.Item.LogMinDelayReqInt_Pri;
                    args.Item.LogMinDelayReqInt_Sec = e.Item.LogMinDelayReqInt_Sec;
                    // The mode and lock status numbers become ePtpMode and ePLLStatus without
                    // validation. Unknown numbers pass through unchanged as unnamed enum values.
                    args.Item.Mode_Pri = (ePtpMode)e.Item.Mode_Pri;
                    args.Item.Mode_Sec = (ePtpMode)e.Item.Mode_Sec;
                    args.Item.LockedStatus_Pri = (ePLLStatus)e.Item.LockedStatus_Pri;
                    args.Item.LockedStatus_Sec = (ePLLStatus)e.Item.LockedStatus_Sec;
                    args.Item.ActiveStatus_Pri = e.Item.ActiveStatus_Pri;
                    args.Item.ActiveStatus_Sec = e.Item.ActiveStatus_Sec;
                    args.Item.MasterClockId_Pri = e.Item.MasterClockId_Pri;
                    args.Item.MasterClockId_Sec = e.Item.MasterClockId_Sec;
                    args.Item.RetCode_Pri = (eIpReturnStatus)e.Item.RetCode_Pri;
                    args.Item.RetCode_Sec = (eIpReturnStatus)e.Item.RetCode_Sec;
                }
                args.Status = e.Status;
            }
            if (ReceivePtpConfigItemEvent != null)
            { ReceivePtpConfigItemEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise Received an item of macro status list event.
        /// </summary>
        private void RaiseReceiveMacroStatusItemEvent(object sender, MacroStatusItemEventArgs e)
        {
            // This copies a macro status item and is receive-only in this wrapper.
            MacroStatusItemEventArgs args = new MacroStatusItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {

                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.IndexID = e.Item.IndexID;
                    args.Item.MacroID = e.Item.MacroID;
                    args.Item.Name = e.Item.Name;
                    // The macro status and run source numbers are cast to their enums without
                    // validation, so undefined values reach subscribers as raw numbers.
                    args.Item.Status = (eMacroStatus)e.Item.Status;
                    args.Item.RunSource = (eMacroRunSource)e.Item.RunSource;
                    args.Item.Date = e.Item.Date;
                }
                args.Status = e.Status;
            }
            if (ReceiveMacroStatusItemEvent != null)
            { ReceiveMacroStatusItemEvent(this, args); }
        }

        /// <summary>
        /// Handle and raise Received an item of a gear box list event.
        /// </summary>
        private void RaiseReceiveGearBoxItemEvent(object sender, GearBoxItemEventArgs e)
        {
            // This copies a gear box item. The enum casts here are reversed in SetGearBoxItem.
            GearBoxItemEventArgs args = new GearBoxItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    // The gear box fields come back as enums by a plain cast, so undefined device
                    // values are passed on as unnamed enum values.
                    args.Item.Id = (eGearBoxID)e.Item.Id;
                    args.Item.ScalerMode = (eScalerModeID)e.Item.ScalerMode;
                    args.Item.Mode = (eGearBoxMode)e.Item.Mode;
                    args.Item.ScalerLineRate = (eScalerLineRate)e.Item.ScalerLineRate;
                }
                args.Status = e.Status;
            }
            if (ReceiveGearBoxItemEvent != null)
            { ReceiveGearBoxItemEvent(this, args); }
        }

        /// <summary>
        /// This raises an NMOS controller item as application args. It is the counterpart of
        /// SetNmosControllerItem.
        /// </summary>
        private void RaiseReceiveNmosControllerItemEvent(object sender, NmosControllerItemEventArgs e)
        {
            NmosControllerItemEventArgs args = new NmosControllerItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {

                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.IndexId = e.Item.IndexId;
                    args.Item.Name = e.Item.Name;
                    args.Item.Ip = e.Item.Ip;
                    args.Item.Enabled = e.Item.Enabled;
                }
                args.Status = e.Status;
            }
            if (ReceiveNmosControllerItemEvent != null)
            { ReceiveNmosControllerItemEvent(this, args); }
        }

        /// <summary>
         /// Handle and raise Received HDR Property list event.
        /// </summary>
        private void RaiseReceiveHDRPropertyItemEvent(object sender, HDRPropertiesItemEventArgs e)
        {
            // This copies HDR properties.
            HDRPropertiesItemEventArgs args = new HDRPropertiesItemEventArgs();
            if (e != null)
            {
                if (e.Item != null)
                {
                    args.Item.ItemHandle = e.Item.ItemHandle;
                    args.Item.ItemSize = e.Item.ItemSize;
                    args.Item.ItemStatus = e.Item.ItemStatus;
                    args.Item.NewDataHandle = e.Item.NewDataHandle;
                    args.Item.Id = e.Item.Id;
                    args.Item.Mode = e.Item.Mode;
                    args.Item.ColorSpace = e.Item.ColorSpace;
                    args.Item.BitDepth = e.Item.BitDepth;
                    args.Item.LUTSelection = e.Item.LUTSelection;
                    args.Item.Extra1 = e.Item.Extra1;
                    args.Item.Extra2 = e.Item.Extra2;
                    args.Item.DoConversion = e.Item.DoConversion;
                }
                args.Status = e.Status;
            }
            if (ReceiveHDRPropertiesItemEvent != null)
            { ReceiveHDRPropertiesItemEvent(this, args); }
        }


        #endregion

        #region function

        /// <summary>
        /// Provide a function to close the CPL subscription.
        /// </summary>
        public void Destroy()
        {
            // A design-time wrapper has no library object, so this becomes a no-op rather than a
            // null dereference.
            if (!_isDesignTime)
            {
                // This closes the library subscription. The wrapper keeps its reference and
                // handlers, so later calls still reach the same library object.
                mCplListSubscription.Destroy();
            }
        }

        /// <summary>
        /// Provide a function to close the CPL subscription.
        /// </summary>
        public void Dispose()
        {
            // Dispose only forwards to the library and leaves the event handlers attached. It does
            // not suppress finalization, so the finalizer still runs later, detaches the handlers
            // and calls Destroy on the same library object.
            if (!_isDesignTime)
            {
                mCplListSubscription.Dispose();
            }
        }

        /// <summary>
        /// Set a new item in the list of pointers to the configurable bus linking item for operating upon.
        /// </summary>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="item">is the class carrying the data.</param>
        public void SetBusLinkingDefinedLinksItem(E_DID DID, E_LID LID, ushort ListNumber, BusLinkingItem item)
        {
            // On a design-time wrapper every setter does nothing. On a live one, a null item
            // throws on the first property read, before anything is sent.
            if (!_isDesignTime)
            {
                // The application item is copied into a new library item field by field, so later
                // changes to the caller's item do not affect what is sent.
                BusLinkingItem cplitem = new BusLinkingItem();
                cplitem.ItemHandle = item.ItemHandle;
                cplitem.ItemSize = item.ItemSize;
                cplitem.ItemStatus = item.ItemStatus;
                cplitem.NewDataHandle = item.NewDataHandle;
                cplitem.DefinedLink = item.DefinedLink;
                cplitem.SubstitutionTable = item.SubstitutionTable;
                cplitem.SubstitutionTableName = item.SubstitutionTableName;

                // DID, LID and ListNumber pass through unchanged and select the device list that
                // the item is written to.
                mCplListSubscription.SetBusLinkingDefinedLinksItem(DID, LID, ListNumber, cplitem);
            }
        }

        /// <summary>
        /// Set a new item in the list of pointers to the camera source item for operating upon.
        /// </summary>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="item">is the class carrying the data.</param>
        public void SetCameraSourceItem(E_DID DID, E_LID LID, ushort ListNumber, CameraSourceItem item)
        {
            if (!_isDesignTime)
            {
                // These are the same camera fields that the receive handler copies, so an item
                // received and sent back unchanged round-trips its data.
                CameraSourceItem cplitem = new CameraSourceItem();
                cplitem.ItemHandle = item.ItemHandle;
                cplitem.ItemSize = item.ItemSize;
                cplitem.ItemStatus = item.ItemStatus;
                cplitem.NewDataHandle = item.NewDataHandle;
                cplitem.AspectRatio = item.AspectRatio;
                cplitem.AutoBlackOn = item.AutoBlackOn;
                cplitem.AutoIrisOn = item.AutoIrisOn;
                cplitem.CameraID = item.CameraID;
                cplitem.CamName = item.CamName;
                cplitem.ColorBarsOn = item.ColorBarsOn;
                cplitem.HeadType = item.HeadType;
                cplitem.IsConnected = item.IsConnected;
                cplitem.NDfilter = item.NDfilter;
                cplitem.SceneFile = item.SceneFile;
                cplitem.SuiteID = item.SuiteID;
                cplitem.TallyGreen = item.TallyGreen;
                cplitem.TallyRed = item.TallyRed;
                cplitem.TallyYellow = item.TallyYellow;
                cplitem.VideoMode = item.VideoMode;

                mCplListSubscription.SetCameraSourceItem(DID, LID, ListNumber, cplitem);
            }
        }

        /// <summary>
        /// Set a new item in the list of pointers to the EMEM names item for operating upon.
        /// </summary>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="item">is the class carrying the data.</param>
        public void SetEMEMNamesItem(E_DID DID, E_LID LID, ushort ListNumber, EMEMNamesItem item)
        {
            if (!_isDesignTime)
            {
                // EMEM items use NextItemHandle, matching the receive side.
                EMEMNamesItem cplitem = new EMEMNamesItem();
                cplitem.ItemHandle = item.ItemHandle;
                cplitem.ItemSize = item.ItemSize;
                cplitem.ItemStatus = item.ItemStatus;
                cplitem.NextItemHandle = item.NextItemHandle;
                cplitem.eMEMComment = item.eMEMComment;
                cplitem.eMEMName = item.eMEMName;
                cplitem.isValid = item.isValid;
                cplitem.RegisterID = item.RegisterID;

                mCplListSubscription.SetEMEMNamesItem(DID, LID, ListNumber, cplitem);
            }
        }

        /// <summary>
        /// Set a new item in the list of pointers to the extended device event items for operating upon.
        /// </summary>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="item">is the class carrying the data.</param>
        public void SetEventList(E_DID DID, E_LID LID, ushort ListNumber, ExtDevEventItem item)
        {
            if (!_isDesignTime)
            {
                // The library method for external device event items is named SetEventList.
                ExtDevEventItem cplitem = new ExtDevEventItem();
                cplitem.ItemHandle = item.ItemHandle;
                cplitem.ItemSize = item.ItemSize;
                cplitem.ItemStatus = item.ItemStatus;
                cplitem.NewDataHandle = item.NewDataHandle;
                cplitem.ClipName = item.ClipName;
                cplitem.MarkInPoint = item.MarkInPoint;
                mCplListSubscription.SetEventList(DID, LID, ListNumber, cplitem);
            }
        }

        /// <summary>
        /// Set a new item for the image meta data items for operating upon.
        /// </summary>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="item">is the class carrying the data.</param>
        public void SetImageMetadata(E_DID DID, E_LID LID, ushort ListNumber, ImageMetaItem item)
        {
            if (!_isDesignTime)
            {
                // This copies every image metadata field that the receive side reads.
                ImageMetaItem cplitem = new ImageMetaItem();
                cplitem.ItemHandle = item.ItemHandle;
                cplitem.ItemSize = item.ItemSize;
                cplitem.ItemStatus = item.ItemStatus;
                cplitem.NextItemHandle = item.NextItemHandle;
                cplitem.ImageID = item.ImageID;
                cplitem.ImageComponents = item.ImageComponents;
                cplitem.ImageFrameRate = item.ImageFrameRate;
                cplitem.ImageLineRate = item.ImageLineRate;
                cplitem.FenceSize = item.FenceSize;
                cplitem.FreezeMode = item.FreezeMode;
                cplitem.KeyShaped = item.KeyShaped;
                cplitem.State = item.State;
                cplitem.AudioOffset = item.AudioOffset;
                cplitem.ClipLength = item.ClipLength;
                cplitem.VideoLength = item.VideoLength;
                cplitem.KeyLength = item.KeyLength;
                cplitem.AudioLength = item.AudioLength;
                cplitem.ImageName = item.ImageName;
                cplitem.KeyOffset = item.KeyOffset;
                cplitem.LoopCount = item.LoopCount;
                cplitem.LoopFrom = item.LoopFrom;
                cplitem.LoopTo = item.LoopTo;
                cplitem.MarkIn = item.MarkIn;
                cplitem.MarkOut = item.MarkOut;
                cplitem.MarkThumb = item.MarkThumb;

                mCplListSubscription.SetImageMetadata(DID, LID, ListNumber, cplitem);
            }
        }

        /// <summary>
        /// Set a new item in the list of pointers to the job item for operating upon.
        /// </summary>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="item">is the class carrying the data.</param>
        public void SetJobItem(E_DID DID, E_LID LID, ushort ListNumber, JobItem item)
        {
            if (!_isDesignTime)
            {
                // LineRate is sent on this path, although the receive handler does not copy it
                // back.
                JobItem cplitem = new JobItem();
                cplitem.ItemHandle = item.ItemHandle;
                cplitem.ItemSize = item.ItemSize;
                cplitem.ItemStatus = item.ItemStatus;
                cplitem.NewDataHandle = item.NewDataHandle;
                cplitem.ImageID = item.ImageID;
                cplitem.FromImageID = item.FromImageID;
                cplitem.Activity = item.Activity;
                cplitem.State = item.State;
                cplitem.LineRate = item.LineRate;
                cplitem.FrameRate = item.FrameRate;
                cplitem.Elements = item.Elements;
                cplitem.Progress = item.Progress;
                cplitem.Metadata = item.Metadata;
                cplitem.ClipLength = item.ClipLength;
                cplitem.Pass = item.Pass;
                cplitem.Path = item.Path;
                cplitem.User = item.User;
                cplitem.Desc = item.Desc;

                mCplListSubscription.SetJobItem(DID, LID, ListNumber, cplitem);
            }
        }

        /// <summary>
        /// Set a new item in the list of pointers to the macro names item for operating upon.
        /// </summary>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="item">is the class carrying the data.</param>
        public void SetMacroNamesItem(E_DID DID, E_LID LID, ushort ListNumber, MacroNamesItem item)
        {
            if (!_isDesignTime)
            {
                // This copies the macro names fields that the receive side reads.
                MacroNamesItem cplitem = new MacroNamesItem();
                cplitem.ItemHandle = item.ItemHandle;
                cplitem.ItemSize = item.ItemSize;
                cplitem.ItemStatus = item.ItemStatus;
                cplitem.NextItemHandle = item.NextItemHandle;
                cplitem.MacroID = item.MacroID;
                cplitem.macroName = item.macroName;
                cplitem.macroPanelName = item.macroPanelName;
                cplitem.macroComment = item.macroComment;
              
                mCplListSubscription.SetMacroNamesItem(DID, LID, ListNumber, cplitem);
            }
        }

        /// <summary>
        /// Set a new item in the list of pointers to the  RTR and external device names items for operating upon.
        /// </summary>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="item">is the class carrying the data.</param>
        public void SetRtrExtDevItem(E_DID DID, E_LID LID, ushort ListNumber, RtrSrcAndExtDevItem item)
        {
            if (!_isDesignTime)
            {
                RtrSrcAndExtDevItem cplitem = new RtrSrcAndExtDevItem();
                cplitem.ItemHandle = item.ItemHandle;
                cplitem.ItemSize = item.ItemSize;
                cplitem.ItemStatus = item.ItemStatus;
                cplitem.NewDataHandle = item.NewDataHandle;
                cplitem.ValidRtrSrc = item.ValidRtrSrc;
                cplitem.ExtDevID = item.ExtDevID;
                cplitem.ExtDevType = item.ExtDevType;
                // The router source index is always sent as -1, whatever the application item
                // holds. The received item is never given an index either, so no index travels in
                // either direction.
                cplitem.RtrSrcIndex = -1;
                cplitem.RtrSrcName = item.RtrSrcName;

                mCplListSubscription.SetRtrExtDevItem(DID, LID, ListNumber, cplitem);
            }
        }

        /// <summary>
        /// Set a new item in the list of pointers to the source alias item for operating upon.
        /// </summary>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="item">is the class carrying the data.</param>
        public void SetSourceAliasItem(E_DID DID, E_LID LID, ushort ListNumber, SourceAliasItem item)
        {
            if (!_isDesignTime)
            {
                // IsConfigurable is not sent, although it is read on receive.
                SourceAliasItem cplitem = new SourceAliasItem();
                cplitem.ItemHandle = item.ItemHandle;
                cplitem.ItemSize = item.ItemSize;
                cplitem.ItemStatus = item.ItemStatus;
                cplitem.NextItemHandle = item.NextItemHandle;
                cplitem.SourceAliasID = item.SourceAliasID;
                cplitem.EngSourceID = item.EngSourceID;
                cplitem.EngSourceName = item.EngSourceName;
                cplitem.KeySourceID = item.KeySourceID;
                cplitem.LogicalMachineID = item.LogicalMachineID;
                cplitem.KeySourceName = item.KeySourceName;
                cplitem.SourceAliasMenuName = item.SourceAliasMenuName;
                cplitem.SourceAliasModuleName = item.SourceAliasModuleName;
                cplitem.SourceAliasName = item.SourceAliasName;
                cplitem.SourceAliasNickname = item.SourceAliasNickname;


                mCplListSubscription.SetSourceAliasItem(DID, LID, ListNumber, cplitem);
            }
        }

        /// <summary>
        /// Set a new item in the list of pointers to the MuViewer input item for operating upon.
        /// </summary>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="item">is the class carrying the data.</param>
        public void SetMuViewerInputItem(E_DID DID, E_LID LID, ushort ListNumber, MuViewerInputItem item)
        {
            if (!_isDesignTime)
            {
                // This copies the multiviewer input fields in the same set as the receive side.
                MuViewerInputItem cplitem = new MuViewerInputItem();
                cplitem.ItemHandle = item.ItemHandle;
                cplitem.ItemSize = item.ItemSize;
                cplitem.ItemStatus = item.ItemStatus;
                cplitem.NewDataHandle = item.NewDataHandle;
                cplitem.InputID = item.InputID;
                cplitem.Origin = item.Origin;
                cplitem.SrcAliasID = item.SrcAliasID;
                cplitem.AuxBusID = item.AuxBusID;
                mCplListSubscription.SetMuViewerInputItem(DID, LID, ListNumber, cplitem);
            }
        }

        /// <summary>
        /// Set a new item in the list of pointers to the IP input output configuration item for operating upon.
        /// </summary>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="item">is the class carrying the data.</param>
        public void SetIPIOConfigItem(E_DID DID, E_LID LID, ushort ListNumber, IPIOConfigItem item)
        {
            if (!_isDesignTime)
            {
                // The return codes are not sent; only the configuration fields are.
                IPIOConfigItem cplitem = new IPIOConfigItem();
                cplitem.ItemHandle = item.ItemHandle;
                cplitem.ItemSize = item.ItemSize;
                cplitem.ItemStatus = item.ItemStatus;
                cplitem.NewDataHandle = item.NewDataHandle;
                cplitem.IpIndexID = item.IpIndexID;
                cplitem.IpMode = item.IpMode;
                cplitem.PayloadType = item.PayloadType;
                cplitem.RedundancyEnabled = item.RedundancyEnabled;
                cplitem.SfpID = item.SfpID;
                cplitem.IpAddress_Pri = item.IpAddress_Pri;
                cplitem.IpAddress_Sec = item.IpAddress_Sec;
                cplitem.IpPort_Pri = item.IpPort_Pri;
                cplitem.IpPort_Sec = item.IpPort_Sec;
                cplitem.Igmpv3_ssm_Pri = item.Igmpv3_ssm_Pri;
                cplitem.Igmpv3_ssm_Sec = item.Igmpv3_ssm_Sec;
                mCplListSubscription.SetIPIOConfigItem(DID, LID, ListNumber, cplitem);
            }
        }
        /// <summary>
        /// Set a new item in the list of pointers to the IP SFP configuration item for operating upon.
        /// </summary>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="item">is the class carrying the data.</param>
        public void SetIPSFPConfigItem(E_DID DID, E_LID LID, ushort ListNumber, IPSFPConfigItem item)
        {
            if (!_isDesignTime)
            {
                // The return codes are not sent on this path either.
                IPSFPConfigItem cplitem = new IPSFPConfigItem();
                cplitem.ItemHandle = item.ItemHandle;
                cplitem.ItemSize = item.ItemSize;
                cplitem.ItemStatus = item.ItemStatus;
                cplitem.NewDataHandle = item.NewDataHandle;
                cplitem.SfpID = item.SfpID;
                cplitem.LocalIP_Pri = item.LocalIP_Pri;
                cplitem.LocalIP_Sec = item.LocalIP_Sec;
                cplitem.SubnetMask_Pri = item.SubnetMask_Pri;
                cplitem.SubnetMask_Sec = item.SubnetMask_Sec;
                cplitem.Gateway_Pri = item.Gateway_Pri;
                cplitem.Gateway_Sec = item.Gateway_Sec;
                mCplListSubscription.SetIPSFPConfigItem(DID, LID, ListNumber, cplitem);
            }
        }
        /// <summary>
        /// Set a new item in the list of pointers to the IP SFP board configuration item for operating upon.
        /// </summary>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="item">is the class carrying the data.</param>
        public void SetIPSFPBoardConfigItem(E_DID DID, E_LID LID, ushort ListNumber, IPSFPBoardConfigItem item)
        {
            if (!_isDesignTime)
            {
                IPSFPBoardConfigItem cplitem = new IPSFPBoardConfigItem();
                cplitem.ItemHandle = item.ItemHandle;
                cplitem.ItemSize = item.ItemSize;
                cplitem.ItemStatus = item.ItemStatus;
                cplitem.NewDataHandle = item.NewDataHandle;
                cplitem.BoardID = item.BoardID;
                cplitem.BoardSpeed = item.BoardSpeed;
                cplitem.SfpStreamMode = item.SfpStreamMode;
                mCplListSubscription.SetIPSFPBoardConfigItem(DID, LID, ListNumber, cplitem);
            }
        }
        /// <summary>
        /// Set a new item in the list of pointers to the system flow configuration item for operating upon.
        /// </summary>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="item">is the class carrying the data.</param>
        public void SetFlowItem(E_DID DID, E_LID LID, ushort ListNumber, FlowItem item)
        {
            if (!_isDesignTime)
            {
                // This copies every flow field that the receive side reads.
                FlowItem cplitem = new FlowItem();
                cplitem.ItemHandle = item.ItemHandle;
                cplitem.ItemSize = item.ItemSize;
                cplitem.ItemStatus = item.ItemStatus;
                cplitem.NewDataHandle = item.NewDataHandle;
                cplitem.IsValid = item.IsValid;
                cplitem.IsAssigned = item.IsAssigned;
                cplitem.IsAvailable = item.IsAvailable;
                cplitem.IsFixedSrc = item.IsFixedSrc;
                cplitem.Input = item.Input;
                cplitem.Name = item.Name;
                cplitem.Alias = item.Alias;
                cplitem.SystemName = item.SystemName;
                cplitem.Identifier = item.Identifier;
                cplitem.FabricId = item.FabricId;
                cplitem.FillFlowId = item.FillFlowId;
                cplitem.CutFlowId = item.CutFlowId;
                cplitem.AudioFlowId = item.AudioFlowId;
                cplitem.AncFlowId = item.AncFlowId;
                mCplListSubscription.SetFlowItem(DID, LID, ListNumber, cplitem);
            }
        }
        /// <summary>
        /// Set a new item in the list of pointers to the PTP configuration item for operating upon.
        /// </summary>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="item">is the class carrying the data.</param>
        public void SetPtpConfigItem(E_DID DID, E_LID LID, ushort ListNumber, PtpConfigItem item)
        {
            if (!_isDesignTime)
            {
                // The return codes are not sent; the statuses and modes are cast to the widths the
                // library expects.
                PtpConfigItem cplitem = new PtpConfigItem();
                cplitem.ItemHandle = item.ItemHandle;
                cplitem.ItemSize = item.ItemSize;
                cplitem.ItemStatus = item.ItemStatus;
                cplitem.NewDataHandle = item.NewDataHandle;
                cplitem.IpIndexID = item.IpIndexID;
                cplitem.IpIndexID = item.IpIndexID;
                cplitem.IpAddress_Pri = item.IpAddress_Pri;
                cplitem.IpAddress_Sec = item.IpAddress_Sec;
                cplitem.Domain_Pri = item.Domain_Pri;
                cplitem.Domain_Sec = item.Domain_Sec;
                cplitem.AnnounceInterval_Pri = item.AnnounceInterval_Pri;
                cplitem.AnnounceInterval_Sec = item.AnnounceInterval_Sec;
                cplitem.AnnounceTimeout_Pri = item.AnnounceTimeout_Pri;
                cplitem.AnnounceTimeout_Sec = item.AnnounceTimeout_Sec;
                cplitem.LockedStatus_Pri = item.LockedStatus_Pri;
                cplitem.LockedStatus_Sec = item.LockedStatus_Sec;
                cplitem.ActiveStatus_Pri = item.ActiveStatus_Pri;
                cplitem.ActiveStatus_Sec = item.ActiveStatus_Sec;
                cplitem.LogSycInt_Pri = item.LogSycInt_Pri;
                cplitem.LogSycInt_Sec = item.LogSycInt_Sec;
                cplitem.LogMinDelayReqInt_Pri = item.LogMinDelayReqInt_Pri;
                cplitem.LogMinDelayReqInt_Sec = item.LogMinDelayReqInt_Sec;
                cplitem.Mode_Pri = item.Mode_Pri;
                cplitem.Mode_Sec = item.Mode_Sec;
                mCplListSubscription.SetPtpConfigItem(DID, LID, ListNumber, cplitem);
            }
        }

        /// <summary>
        /// Set a new item in the list of pointers to the source alias panel display for operating upon.
        /// </summary>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="item">is the class carrying the data.</param>
        public void SetSourceAliasPanelDisplayItem(E_DID DID, E_LID LID, ushort ListNumber, SourceAliasPanelDisplayItem item)
        {
            if (!_isDesignTime)
            {
                // The library type here is SourceAliasPanelDisplayItem, while the matching receive
                // event is SourceAliasSourceColor.
                SourceAliasPanelDisplayItem cplitem = new SourceAliasPanelDisplayItem();
                cplitem.ItemHandle = item.ItemHandle;
                cplitem.ItemSize = item.ItemSize;
                cplitem.ItemStatus = item.ItemStatus;
                cplitem.NextItemHandle = item.NextItemHandle;
                cplitem.SourceAliasID = item.SourceAliasID;
                cplitem.SourceAliasColor = item.SourceAliasColor;
                cplitem.Invert = item.Invert;
                mCplListSubscription.SetSourceAliasPanelDisplayItem(DID, LID, ListNumber, cplitem);
            }
        }
        /// <summary>
        /// Set a new item in the list of pointers to the source adjust item for operating upon.
        /// </summary>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="item">is the class carrying the data.</param>
        public void SetSourceAdjustItem(E_DID DID, E_LID LID, ushort ListNumber, SourceAdjustItem item)
        {
            if (!_isDesignTime)
            {
                // This copies the full set of source adjust fields, matching the receive side.
                SourceAdjustItem cplitem = new SourceAdjustItem();
                cplitem.ItemHandle = item.ItemHandle;
                cplitem.ItemSize = item.ItemSize;
                cplitem.ItemStatus = item.ItemStatus;
                cplitem.NextItemHandle = item.NextItemHandle;
                cplitem.SourceAliasID = item.SourceAliasID;
                cplitem.IsUncalibrated = item.IsUncalibrated;
                cplitem.IsEnabled = item.IsEnabled;
                cplitem.VideoProcEnabled = item.VideoProcEnabled;
                cplitem.RedEnabled = item.RedEnabled;
                cplitem.GrnEnabled = item.GrnEnabled;
                cplitem.BluEnabled = item.BluEnabled;
                cplitem.RedGain = item.RedGain;
                cplitem.RedLift = item.RedLift;
                cplitem.RedGamma = item.RedGamma;
                cplitem.GrnGain = item.GrnGain;
                cplitem.GrnLift = item.GrnLift;
                cplitem.GrnGamma = item.GrnGamma;
                cplitem.BluGain = item.BluGain;
                cplitem.BluLift = item.BluLift;
                cplitem.BluGamma = item.BluGamma;
                cplitem.LumaGain = item.LumaGain;
                cplitem.LumaOffset = item.LumaOffset;
                cplitem.CbGain = item.CbGain;
                cplitem.CbOffset = item.CbOffset;
                cplitem.CrGain = item.CrGain;
                cplitem.CrOffset = item.CrOffset;

                mCplListSubscription.SetSourceAdjustItem(DID, LID, ListNumber, cplitem);
            }
        }
        /// <summary>
        /// Set a new item in the list of pointers to the source rules element for operating upon.
        /// </summary>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="item">is the class carrying the data.</param>
        public void SetSourceRulesItem(E_DID DID, E_LID LID, ushort ListNumber, SourceRulesElement item)
        {
            if (!_isDesignTime)
            {
                // RulesAr is assigned, not copied element by element.
                SourceRulesElement cplitem = new SourceRulesElement();
                cplitem.ItemHandle = item.ItemHandle;
                cplitem.ItemSize = item.ItemSize;
                cplitem.ItemStatus = item.ItemStatus;
                cplitem.NextItemHandle = item.NextItemHandle;
                cplitem.SourceAliasID = item.SourceAliasID;
                cplitem.RulesAr = item.RulesAr;
                mCplListSubscription.SetSourceRulesItem(DID, LID, ListNumber, cplitem);
            }
        }

        /// <summary>
        /// Set a new item in the list of pointers to the source rules pattern item for operating upon.
        /// </summary>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="item">is the class carrying the data.</param>
        public void SetSourceRulesPatternItem(E_DID DID, E_LID LID, ushort ListNumber, SourceRulesPatternItem item)
        {
            if (!_isDesignTime)
            {
                // The pattern name travels with the rules array.
                SourceRulesPatternItem cplitem = new SourceRulesPatternItem();
                cplitem.ItemHandle = item.ItemHandle;
                cplitem.ItemSize = item.ItemSize;
                cplitem.ItemStatus = item.ItemStatus;
                cplitem.NewDataHandle = item.NewDataHandle;
                cplitem.SourceAliasID = item.SourceAliasID;
                cplitem.RulesAr = item.RulesAr;
                cplitem.PatternName = item.PatternName;
                mCplListSubscription.SetSourceRulesPatternItem(DID, LID, ListNumber, cplitem);
            }
        }

        /// <summary>
        /// Set a new item in the list of pointers to the suite desired device item for operating upon.
        /// </summary>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="item">is the class carrying the data.</param>
        public void SetSuiteDesiredDevItem(E_DID DID, E_LID LID, ushort ListNumber, SuiteDesiredDevItem item)
        {
            if (!_isDesignTime)
            {
                // This copies the suite desired device fields in the same set as the receive side.
                SuiteDesiredDevItem cplitem = new SuiteDesiredDevItem();
                cplitem.ItemHandle = item.ItemHandle;
                cplitem.ItemSize = item.ItemSize;
                cplitem.ItemStatus = item.ItemStatus;
                cplitem.NewDataHandle = item.NewDataHandle;
                cplitem.LogicalDID = item.LogicalDID;
                cplitem.IsDesired = item.IsDesired;
                mCplListSubscription.SetSuiteDesiredDevItem(DID, LID, ListNumber, cplitem);
            }
        }
        /// <summary>
        /// Set a new item in the list of pointers to the modular block configuration item for operating upon.
        /// </summary>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="item">is the class carrying the data.</param>
        public void SetModularIPItem(E_DID DID, E_LID LID, ushort ListNumber, ModularIPItem item)
        {
            if (!_isDesignTime)
            {
                // The modular IP list has a setter here but no received event is wired in
                // AddHandlers.
                ModularIPItem cplitem = new ModularIPItem();
                cplitem.ItemHandle = item.ItemHandle;
                cplitem.ItemSize = item.ItemSize;
                cplitem.ItemStatus = item.ItemStatus;
                cplitem.NewDataHandle = item.NewDataHandle;
                cplitem.Subnet = item.Subnet;
                cplitem.Gateway = item.Gateway;
                mCplListSubscription.SetModularIPItem(DID, LID, ListNumber, cplitem);
            }

        }
        /// <summary>
        /// Set a new item in the list of pointers to the 32 bit unsigned integer item for operating upon.
        /// </summary>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="item">is the class carrying the data.</param>
        public void SetUInt32Item(E_DID DID, E_LID LID, ushort ListNumber, UInt32Item item)
        {
            if (!_isDesignTime)
            {
                // This copies a single 32-bit value item.
                UInt32Item cplitem = new UInt32Item();
                cplitem.ItemHandle = item.ItemHandle;
                cplitem.ItemSize = item.ItemSize;
                cplitem.ItemStatus = item.ItemStatus;
                cplitem.NewDataHandle = item.NewDataHandle;
                cplitem.Value = item.Value;
                mCplListSubscription.SetUInt32Item(DID, LID, ListNumber, cplitem);
            }
        }
        /// <summary>
        /// Set a new item in the list of pointers to the eng source event list for operating upon.
        /// </summary>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="item">is the class carrying the data.</param>
        public void SetEngSourceItem(E_DID DID, E_LID LID, ushort ListNumber, EngSourceItem item)
        {
            if (!_isDesignTime)
            {
                // The library method for this item is SetEngSourceListItem.
                EngSourceItem cplitem = new EngSourceItem();
                cplitem.CameraID = item.CameraID;
                cplitem.CameraSrcName = item.CameraSrcName;
                cplitem.CameraStatus = item.CameraStatus;
                cplitem.DeviceType = item.DeviceType;
                cplitem.EngSourceID = item.EngSourceID;
                cplitem.EngSourceName = item.EngSourceName;
                cplitem.ExtDeviceConnected = item.ExtDeviceConnected;
                cplitem.IsConfigurable = item.IsConfigurable;
                cplitem.IsOnAir = item.IsOnAir;
                cplitem.ItemHandle = item.ItemHandle;
                cplitem.ItemSize = item.ItemSize;
                cplitem.ItemStatus = item.ItemStatus;
                cplitem.KeyClipHi = item.KeyClipHi;
                cplitem.KeyClipLo = item.KeyClipLo;
                cplitem.KeyShaped = item.KeyShaped;
                cplitem.KeyTiming = item.KeyTiming;
                cplitem.KeyType = item.KeyType;
                cplitem.KeyXpt = item.KeyXpt;
                cplitem.KeyXptR = item.KeyXptR;
                cplitem.NewDataHandle = item.NewDataHandle;
                cplitem.ProfileID = item.ProfileID;
                cplitem.RouterSrcName = item.RouterSrcName;
                cplitem.SourceInputType = item.SourceInputType;
                cplitem.VideoXpt = item.VideoXpt;
                cplitem.VideoXptR = item.VideoXptR;
                cplitem.Source4k = item.Source4k;
                mCplListSubscription.SetEngSourceListItem(DID, LID, ListNumber, cplitem);
            }
        }

        /// <summary>
        /// Set a new item in the list of pointers to the gear box item for operating upon.
        /// </summary>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="item">is the class carrying the data.</param>
        public void SetGearBoxItem(E_DID DID, E_LID LID, ushort ListNumber, GearBoxItem item)
        {
            if (!_isDesignTime)
            {
                // The enums are cast down to the library's 16-bit fields.
                GearBoxItem cplitem = new GearBoxItem();
                cplitem.ItemHandle = item.ItemHandle;
                cplitem.ItemSize = item.ItemSize;
                cplitem.ItemStatus = item.ItemStatus;
                cplitem.NewDataHandle = item.NewDataHandle;
                cplitem.Id = item.Id;
                cplitem.ScalerMode = item.ScalerMode;
                cplitem.Mode = item.Mode;
                cplitem.ScalerLineRate = item.ScalerLineRate;

                mCplListSubscription.SetGearBoxItem(DID, LID, ListNumber, cplitem);
            }
        }

        /// <summary>
        /// Set a new item in the list of pointers to the NMOS controller item for operating upon.
        /// </summary>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="item">is the class carrying the data.</param>
        public void SetNmosControllerItem(E_DID DID, E_LID LID, ushort ListNumber, NmosControllerItem item)
        {
            if (!_isDesignTime)
            {
                // This copies the NMOS controller fields in the same set as the receive side.
                NmosControllerItem cplitem = new NmosControllerItem();
                cplitem.ItemHandle = item.ItemHandle;
                cplitem.ItemSize = item.ItemSize;
                cplitem.ItemStatus = item.ItemStatus;
                cplitem.NewDataHandle = item.NewDataHandle;
                cplitem.IndexId = item.IndexId;
                cplitem.Name = item.Name;
                cplitem.Ip = item.Ip;
                cplitem.Enabled = item.Enabled;

                mCplListSubscription.SetNmosControllerItem(DID, LID, ListNumber, cplitem);
            }
        }

        /// <summary>
        /// Set a new item in the list of pointers to the HDR properties item for operating upon.
        /// </summary>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="item">is the class carrying the data.</param>
        public void SetHDRPropertiesItem(E_DID DID, E_LID LID, ushort ListNumber, HDRPropertiesItem item)
        {
            if (!_isDesignTime)
            {
                // Extra1 and Extra2 are read on receive but are not sent here.
                HDRPropertiesItem cplitem = new HDRPropertiesItem();
                cplitem.ItemHandle = item.ItemHandle;
                cplitem.ItemSize = item.ItemSize;
                cplitem.ItemStatus = item.ItemStatus;
                cplitem.NewDataHandle = item.NewDataHandle;
                // Id is widened straight to 32 bits with no 16-bit cut, unlike the three fields
                // below.
                cplitem.Id = item.Id;
                // The enum is first cut to 16 bits and then widened to 32 bits. If the underlying
                // value is above 65535, only the low 16 bits survive. For example, 70000 becomes
                // 70000 − 65536 = 4464, and 65536 becomes 0.
                cplitem.BitDepth = (UInt32)(UInt16)item.BitDepth;
                // This uses the same 16-bit cut before widening as BitDepth, so values above 65535
                // wrap.
                cplitem.Mode = (UInt32)(UInt16)item.Mode;
                // This uses the same 16-bit cut before widening as BitDepth, so values above 65535
                // wrap.
                cplitem.ColorSpace = (UInt32)(UInt16)item.ColorSpace;
                cplitem.DoConversion = item.DoConversion;
                cplitem.LUTSelection = item.LUTSelection;

                mCplListSubscription.SetHDRPropertiesItem(DID, LID, ListNumber, cplitem);
            }
        }

        /// <summary>
        /// Subscribe to a change to a list
        /// </summary>
        /// <param name="LID">should come from a callback into the delegate.</param>
        /// <param name="ListNumber">should come from a callback from the delegate.</param>
        /// <param name="DID">should come from a callback into the delegate.</param>
        /// <param name="flag">Initial subscription, resubcrible, sent all or initial + rescribe</param>
        public void Subscribe(E_LID LID, UInt16 ListNumber, E_DID DID, E_SubscribeFlags flag)
        {
            if (!_isDesignTime)
            {
                // The library takes list, list number and device in this order, which is the
                // reverse of the setters' DID-first order. Passing the arguments in setter order
                // here would not compile, because E_LID and E_DID are distinct types.
                mCplListSubscription.Subscribe(LID, ListNumber, DID, flag);
            }
        }

        /// <summary>
        /// Unsubscribes a CPL list.
        /// </summary>
        public void Unsubscribe()
        {
            // Unsubscribe takes no list arguments; the library decides which subscription is
            // ended.
            if (!_isDesignTime)
            {
                mCplListSubscription.Unsubscribe();
            }
        }
        #endregion

        #region Delegates

        /// <summary>
        /// These delegates use the application-side argument types. Each event declared at the top
        /// uses one of them, and the raise methods build those types from the library's arguments.
        /// </summary>
        public delegate void ReceiveAcquireSourceEventHandler(object sender, AcquireMEEventArgs e);
        public delegate void ReceiveDPMItemHandler(object sender, DPMItemEventArgs e);
        public delegate void ReceiveDefinableSubLevelEventHandler(object sender, DefinableSubLevelItemEventArgs e);
        public delegate void ReceiveEngSourceEventHandler(object sender, EngSourceEventArgs e);
        public delegate void ReceiveExtDevEventItemHandler(object sender, ExtDevEventItemEventArgs e);
        public delegate void ReceiveFlowItemHandler(object sender, FlowItemEventArgs e);
        public delegate void ReceiveGearBoxItemHandler(object sender, GearBoxItemEventArgs e);
        public delegate void ReceiveHDRPropertiesItemHandler(object sender, HDRPropertiesItemEventArgs e);
        public delegate void ReceiveIPIOConfigItemHandler(object sender, IPIOConfigItemEventArgs e);
        public delegate void ReceiveIPSFPBoardConfigItemHandler(object sender, IPSFPBoardConfigItemEventArgs e);
        public delegate void ReceiveIPSFPConfigItemHandler(object sender, IPSFPConfigItemEventArgs e);
        public delegate void ReceiveImageMetaEventHandler(object sender, ImageMetaItemEventArgs e);
        public delegate void ReceiveJobItemHandler(object sender, JobItemEventArgs e);
        public delegate void ReceiveKfEventHandler(object sender, KfListItemEventArgs e);
        public delegate void ReceiveListItemHandler(object sender, ListItemEventArgs e);
        public delegate void ReceiveMacroStatusItemHandler(object sender, MacroStatusItemEventArgs e);
        /// <summary>
        /// This handler type has no matching event or raise method in this wrapper.
        /// </summary>
        public delegate void ReceiveModularIPItemHandler(object sender, ModularIPItemEventArgs e);
        public delegate void ReceiveMuViewerInputItemHandler(object sender, MuViewerInputItemEventArgs e);
        public delegate void ReceiveNameIntItemHandler(object sender, NameIntItemEventArgs e);
        public delegate void ReceiveNmosControllerItemHandler(object sender, NmosControllerItemEventArgs e);
        public delegate void ReceivePhysicalResourceEventHandler(object sender, PhysicalResourceItemEventArgs e);
        public delegate void ReceivePtpConfigItemHandler(object sender, PtpConfigItemEventArgs e);
        public delegate void ReceiveResourceAllocateEventHandler(object sender, ResourceAllocateItemEventArgs e);
        public delegate void ReceiveRtrSrcAndExtDevHandler(object sender, RtrSrcAndExtDevItemEventArgs e);
        public delegate void ReceiveSoftwareOptMisEventHandler(object sender, SoftwareOptItemMisEventArgs e);
        public delegate void ReceiveSourceAdjustEventHandler(object sender, SourceAdjustItemEventArgs e);
        public delegate void ReceiveSourceAliasEventHandler(object sender, SourceAliasItemEventArgs e);
        public delegate void ReceiveSourceAliasIconEventHandler(object sender, SourceAliasIconEventArgs e);
        public delegate void ReceiveSourceAliasSourceColorEventHandler(object sender, SourceAliasSourceColorEventArgs e);
        public delegate void ReceiveSourceMemoryLearnedItemHandler(object sender, SrcMemoryLearnedItemEventArgs e);
        public delegate void ReceiveSubLevelEventHandler(object sender, SubLevelListItemEventArgs e);
        public delegate void ReceiveSuiteDesiredDevItemHandler(object sender, SuiteDesiredDevItemEventArgs e);
        public delegate void ReceiveSuitePhysEventHandler(object sender, SuitePhysItemEventArgs e);
        public delegate void ReceiveUInt32ItemHandler(object sender, UInt32ItemEventArgs e);
        public delegate void ReceiveVersionEventHandler(object sender, VersionItemEventArgs e);
        public delegate void ReceivedBkdChainEventHandler(object sender, BkdChainEventArgs e);
        public delegate void ReceivedBusLinkingEventHandler(object sender, BusLinkingEventArgs e);
        public delegate void ReceivedCameraSourceEventHandler(object sender, CameraSourceEventArgs e);
        public delegate void ReceivedEMEMNamesEventHandler(object sender, EMEMNamesEventArgs e);
        public delegate void ReceivedKeyChainEventHandler(object sender, KeyChainEventArgs e);
        public delegate void ReceivedMacroNamesEventHandler(object sender, MacroNamesEventArgs e);
        public delegate void ReceivedSourceRulesEventHandler(object sender, SourceRulesEventArgs e);
        public delegate void ReceivedSourceRulesPatternEventHandler(object sender, SourceRulesPatternEventArgs e);

        #endregion
    }
}
