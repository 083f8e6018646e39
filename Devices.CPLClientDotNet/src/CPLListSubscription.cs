/*
 * Wraps one native list subscription around a client pointer that it does not own. The constructor
 * registers SubscriptionHandler with the native client and keeps the subscription ID it returns.
 * Subscribe then asks for lists by list id, list number and device id under that one ID, so every
 * list requested through this object reports to the same handler. The Set methods write single
 * items through the same pointer and return the native status without involving the ID. Destroy,
 * directly or through Dispose, unsubscribes the ID and clears the pointer, after which Dispose
 * does nothing more.
 */
using System;
using SharedEnums;
using CplClient;

namespace Devices.CPLClientDotNet
{
  /// <summary>
  /// Subscription to device lists. The native client reports a list as it stands (cleared,
  /// receiving, one new item per item, complete), then every added, modified or deleted item; each
  /// report is raised on the event of the list's item type.
  /// </summary>
  public class CPLListSubscription : IDisposable
  {
    #region Delegates and events

    /// <summary>
    /// Each delegate takes the event-args class of one list item type; SubscriptionHandler fills
    /// that class with the report's status and the item cast to the matching type.
    /// </summary>
    public delegate void ReceivedBkdChainEventHandler(object sender, BkdChainEventArgs e);
    public delegate void ReceivedBusLinkingEventHandler(object sender, BusLinkingEventArgs e);
    public delegate void ReceivedEngSourceEventHandler(object sender, EngSourceEventArgs e);
    public delegate void ReceivedCameraSourceEventHandler(object sender, CameraSourceEventArgs e);
    public delegate void ReceiveDefinableSubLevelEventHandler(object sender, DefinableSubLevelItemEventArgs e);
    public delegate void ReceivedEMEMNamesEventHandler(object sender, EMEMNamesEventArgs e);
    public delegate void ReceivedKeyChainEventHandler(object sender, KeyChainEventArgs e);
    public delegate void ReceivedMacroNamesEventHandler(object sender, MacroNamesEventArgs e);
    public delegate void ReceivedSourceRulesEventHandler(object sender, SourceRulesEventArgs e);
    public delegate void ReceivedSourceRulesPatternEventHandler(object sender, SourceRulesPatternEventArgs e);
    public delegate void ReceiveExtDevEventItemHandler(object sender, ExtDevEventItemEventArgs e);
    public delegate void ReceiveImageMetaEventHandler(object sender, ImageMetaItemEventArgs e);
    public delegate void ReceiveJobItemHandler(object sender, JobItemEventArgs e);
    public delegate void ReceiveKfEventHandler(object sender, KfListItemEventArgs e);
    /// <summary>
    /// ListItem is matched by exact type like every other item type, so it does not catch reports
    /// whose item type derives from it.
    /// </summary>
    public delegate void ReceiveListItemHandler(object sender, ListItemEventArgs e);
    public delegate void ReceivePhysicalResourceEventHandler(object sender, PhysicalResourceItemEventArgs e);
    public delegate void ReceiveResourceAllocateEventHandler(object sender, ResourceAllocateItemEventArgs e);
    public delegate void ReceiveRtrSrcAndExtDevHandler(object sender, RtrSrcAndExtDevItemEventArgs e);
    public delegate void ReceiveSoftwareOptMisEventHandler(object sender, SoftwareOptItemMisEventArgs e);
    public delegate void ReceiveSourceAliasEventHandler(object sender, SourceAliasItemEventArgs e);
    public delegate void ReceiveSourceAdjustEventHandler(object sender, SourceAdjustItemEventArgs e);
    public delegate void ReceiveSourceAliasIconEventHandler(object sender, SourceAliasIconEventArgs e);
    /// <summary>
    /// Despite the name, the items carried by these args are SourceAliasPanelDisplayItem, the same
    /// type SetSourceAliasPanelDisplayItem writes.
    /// </summary>
    public delegate void ReceiveSourceAliasSourceColorEventHandler(object sender, SourceAliasSourceColorEventArgs e);
    public delegate void ReceiveSubLevelEventHandler(object sender, SubLevelListItemEventArgs e);
    public delegate void ReceiveSuiteDesiredDevItemHandler(object sender, SuiteDesiredDevItemEventArgs e);
    public delegate void ReceiveUInt32ItemHandler(object sender, UInt32ItemEventArgs e);
    public delegate void ReceiveSuitePhysEventHandler(object sender, SuitePhysItemEventArgs e);
    public delegate void ReceiveVersionEventHandler(object sender, VersionItemEventArgs e);
    /// <summary>
    /// Raised for AcqMEItem reports; the event and args use the longer AcquireME name.
    /// </summary>
    public delegate void ReceivedAcquireMEEventHandler(object sender, AcquireMEEventArgs e);
    public delegate void ReceivedDPMItemHandler(object sender, DPMItemEventArgs e);
    public delegate void ReceivedNameIntItemHandler(object sender, NameIntItemEventArgs e);
    public delegate void ReceivedSourceMemoryLearnedIntItemHandler(object sender, SrcMemoryLearnedItemEventArgs e);
    public delegate void ReceivedMuViewerInputItemHandler(object sender, MuViewerInputItemEventArgs e);
    public delegate void ReceivedIPIOConfigItemHandler(object sender, IPIOConfigItemEventArgs e);
    public delegate void ReceivedIPSFPConfigItemHandler(object sender, IPSFPConfigItemEventArgs e);
    public delegate void ReceivedIPSFPBoardConfigItemHandler(object sender, IPSFPBoardConfigItemEventArgs e);
    public delegate void ReceivedFlowItemHandler(object sender, FlowItemEventArgs e);
    public delegate void ReceivedPtpConfigItemHandler(object sender, PtpConfigItemEventArgs e);
    public delegate void ReceivedMacroStatusItemHandler(object sender, MacroStatusItemEventArgs e);
    public delegate void ReceivedGearBoxItemHandler(object sender, GearBoxItemEventArgs e);
    public delegate void ReceivedNmosControllerItemHandler(object sender, NmosControllerItemEventArgs e);
    public delegate void ReceivedHDRPropertiesItemHandler(object sender, HDRPropertiesItemEventArgs e);

    /// <summary>
    /// Every event is raised only from SubscriptionHandler, on whatever thread the native client
    /// calls it on; a report whose event has no handler attached is dropped.
    /// </summary>
    public event ReceivedBkdChainEventHandler ReceivedBkdChainEvent;
    public event ReceivedBusLinkingEventHandler ReceivedBusLinkingEvent;
    public event ReceivedEngSourceEventHandler ReceivedEngSourceEvent;
    public event ReceivedCameraSourceEventHandler ReceivedCameraSourceEvent;
    public event ReceiveDefinableSubLevelEventHandler ReceiveDefinableSubLevelEvent;
    public event ReceivedEMEMNamesEventHandler ReceivedEMEMNamesEvent;
    public event ReceivedKeyChainEventHandler ReceivedKeyChainEvent;
    public event ReceivedMacroNamesEventHandler ReceivedMacroNamesEvent;
    public event ReceivedSourceRulesEventHandler ReceivedSourceRulesEvent;
    public event ReceivedSourceRulesPatternEventHandler ReceivedSourceRulesPatternEvent;
    public event ReceiveExtDevEventItemHandler ReceiveExtDevEventItemEvent;
    public event ReceiveImageMetaEventHandler ReceiveImageMetaEvent;
    public event ReceiveJobItemHandler ReceiveJobItemEvent;
    public event ReceiveKfEventHandler ReceiveKfEvent;
    public event ReceiveListItemHandler ReceiveListItemEvent;
    public event ReceivePhysicalResourceEventHandler ReceivePhysicalResourceEvent;
    public event ReceiveResourceAllocateEventHandler ReceiveResourceAllocateEvent;
    public event ReceiveRtrSrcAndExtDevHandler ReceiveRtrSrcAndExtDevEvent;
    public event ReceiveSoftwareOptMisEventHandler ReceiveSoftwareOptMisEvent;
    public event ReceiveSourceAliasEventHandler ReceiveSourceAliasEvent;
    public event ReceiveSourceAdjustEventHandler ReceiveSourceAdjustEvent;
    public event ReceiveSourceAliasIconEventHandler ReceiveSourceAliasIconEvent;
    /// <summary>
    /// Raised for SourceAliasPanelDisplayItem reports, not for a type named after source colour.
    /// </summary>
    public event ReceiveSourceAliasSourceColorEventHandler ReceiveSourceAliasSourceColorEvent;
    public event ReceiveSubLevelEventHandler ReceiveSubLevelEvent;
    public event ReceiveSuiteDesiredDevItemHandler ReceiveSuiteDesiredDevItemEvent;
    public event ReceiveUInt32ItemHandler ReceiveUInt32ItemEvent;
    public event ReceiveSuitePhysEventHandler ReceiveSuitePhysEvent;
    public event ReceiveVersionEventHandler ReceiveVersionEvent;
    public event ReceivedAcquireMEEventHandler ReceivedAcquireMEEvent;
    public event ReceivedDPMItemHandler ReceiveDPMItemEvent;
    public event ReceivedNameIntItemHandler ReceiveNameIntItemEvent;
    public event ReceivedSourceMemoryLearnedIntItemHandler ReceiveSourceMemoryLearnedItemEvent;
    public event ReceivedMuViewerInputItemHandler ReceiveMuViewerInputItemEvent;
    public event ReceivedIPIOConfigItemHandler ReceiveIPIOConfigItemEvent;
    public event ReceivedIPSFPConfigItemHandler ReceiveIPSFPConfigItemEvent;
    public event ReceivedIPSFPBoardConfigItemHandler ReceiveIPSFPBoardConfigItemEvent;
    public event ReceivedFlowItemHandler ReceiveFlowItemEvent;
    public event ReceivedPtpConfigItemHandler ReceivePtpConfigItemEvent;
    public event ReceivedMacroStatusItemHandler ReceiveMacroStatusItemEvent;
    public event ReceivedGearBoxItemHandler ReceiveGearBoxItemEvent;
    public event ReceivedNmosControllerItemHandler ReceiveNmosControllerItemEvent;
    public event ReceivedHDRPropertiesItemHandler ReceiveHDRPropertiesItemEvent;

    #endregion

    /// <summary>
    /// The ID the native client returned when the handler was registered; it stays 0 when the
    /// object was built with a null client.
    /// </summary>
    private int m_SubscriptionID;
    /// <summary>
    /// Borrowed from the creator and never freed here; Destroy sets it to null, which is what makes
    /// DestroyObject skip a second unsubscribe.
    /// </summary>
    unsafe private CCPLClientAdapter* m_pCPLClient;
    /// <summary>
    /// Remains null when the client pointer was null, since no native registration is made then.
    /// </summary>
    private ListIssueHandler m_issueHandler = null;

    /// <summary>
    /// Only code in this assembly can build the object, because it needs the native adapter
    /// pointer.
    /// </summary>
    unsafe internal CPLListSubscription(CCPLClientAdapter* pClient)
    {
      m_pCPLClient = pClient;

      // With a null client neither the handler nor an ID is created, and later calls pass the null
      // pointer and ID 0 straight to the native client.
      if (pClient != null)
      {
        // Held in a field, as in CPLSubscription, so the native side never calls a collected delegate.
        m_issueHandler = new ListIssueHandler(SubscriptionHandler);
        // This overload registers the callback only; the lists to report are chosen afterwards
        // through Subscribe, which reuses the ID returned here.
        m_SubscriptionID = NativeClient.CPLClient_SubscribeList(m_pCPLClient, m_issueHandler);
      }
    }

    /// <summary>
    /// Guards Dispose so that an object already destroyed, or built with a null client, does not
    /// unsubscribe again.
    /// </summary>
    unsafe private void DestroyObject()
    {
      if (m_pCPLClient != null)
      {
        Destroy();
      }
    }

    /// <summary>
    /// Adds a list to this subscription: LID and Operation are narrowed to short and DID to uint to
    /// match the native signature, and the stored ID ties the reports to SubscriptionHandler.
    /// </summary>
    unsafe public void Subscribe(E_LID LID, UInt16 ListNumber, E_DID DID, E_SubscribeFlags Operation)
    {
      // The native return value is discarded, so a failed request is not reported to the caller.
      NativeClient.CPLClient_SubscribeList(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, this.m_SubscriptionID, (short)Operation);
    }

    /// <summary>
    /// Unsubscribes but keeps the pointer, so Subscribe and the Set methods can still be called
    /// afterwards.
    /// </summary>
    unsafe public void Unsubscribe()
    {
      NativeClient.CPLClient_Unsubscribe(this.m_pCPLClient, this.m_SubscriptionID);
    }

    /// <summary>
    /// Ends the subscription for good: after this, DestroyObject and Dispose find a null pointer
    /// and do nothing.
    /// </summary>
    unsafe public void Destroy()
    {
      // Unsubscribes before clearing the pointer, because the native call needs the client to find
      // the ID.
      NativeClient.CPLClient_Unsubscribe(this.m_pCPLClient, this.m_SubscriptionID);
      // m_issueHandler is left in place, so the callback stays reachable for as long as this
      // object is.
      m_pCPLClient = null;
    }

    #region Set list items

    /// <summary>
    /// Like every Set method below, this takes DID first but passes it to the native call after LID
    /// and ListNumber; the overload of CPLClient_SetListItem is chosen by the item's static type.
    /// </summary>
    unsafe public short SetBusLinkingDefinedLinksItem(E_DID DID, E_LID LID, UInt16 ListNumber, BusLinkingItem item)
    {
      // Returns the native status unchanged; the subscription ID is not passed, so writing an item
      // does not depend on Subscribe having been called.
      return NativeClient.CPLClient_SetListItem(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, item);
    }

    unsafe public short SetCameraSourceItem(E_DID DID, E_LID LID, UInt16 ListNumber, CameraSourceItem item)
    {
      return NativeClient.CPLClient_SetListItem(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, item);
    }

    unsafe public short SetEMEMNamesItem(E_DID DID, E_LID LID, UInt16 ListNumber, EMEMNamesItem item)
    {
      return NativeClient.CPLClient_SetListItem(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, item);
    }

    unsafe public short SetEventList(E_DID DID, E_LID LID, UInt16 ListNumber, ExtDevEventItem item)
    {
      return NativeClient.CPLClient_SetListItem(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, item);
    }

    unsafe public short SetImageMetadata(E_DID DID, E_LID LID, UInt16 ListNumber, ImageMetaItem item)
    {
      return NativeClient.CPLClient_SetListItem(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, item);
    }

    unsafe public short SetJobItem(E_DID DID, E_LID LID, UInt16 ListNumber, JobItem item)
    {
      return NativeClient.CPLClient_SetListItem(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, item);
    }

    unsafe public short SetMacroNamesItem(E_DID DID, E_LID LID, UInt16 ListNumber, MacroNamesItem item)
    {
      return NativeClient.CPLClient_SetListItem(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, item);
    }

    unsafe public short SetRtrExtDevItem(E_DID DID, E_LID LID, UInt16 ListNumber, RtrSrcAndExtDevItem item)
    {
      return NativeClient.CPLClient_SetListItem(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, item);
    }

    unsafe public short SetSourceAliasItem(E_DID DID, E_LID LID, UInt16 ListNumber, SourceAliasItem item)
    {
      return NativeClient.CPLClient_SetListItem(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, item);
    }

    unsafe public short SetMuViewerInputItem(E_DID DID, E_LID LID, UInt16 ListNumber, MuViewerInputItem item)
    {
      return NativeClient.CPLClient_SetListItem(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, item);
    }

    unsafe public short SetIPIOConfigItem(E_DID DID, E_LID LID, UInt16 ListNumber, IPIOConfigItem item)
    {
      return NativeClient.CPLClient_SetListItem(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, item);
    }

    unsafe public short SetIPSFPConfigItem(E_DID DID, E_LID LID, UInt16 ListNumber, IPSFPConfigItem item)
    {
      return NativeClient.CPLClient_SetListItem(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, item);
    }

    unsafe public short SetIPSFPBoardConfigItem(E_DID DID, E_LID LID, UInt16 ListNumber, IPSFPBoardConfigItem item)
    {
      return NativeClient.CPLClient_SetListItem(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, item);
    }

    unsafe public short SetFlowItem(E_DID DID, E_LID LID, UInt16 ListNumber, FlowItem item)
    {
      return NativeClient.CPLClient_SetListItem(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, item);
    }

    unsafe public short SetPtpConfigItem(E_DID DID, E_LID LID, UInt16 ListNumber, PtpConfigItem item)
    {
      return NativeClient.CPLClient_SetListItem(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, item);
    }

    /// <summary>
    /// Items written here come back through ReceiveSourceAliasSourceColorEvent, not through an
    /// event named after the panel display item.
    /// </summary>
    unsafe public short SetSourceAliasPanelDisplayItem(E_DID DID, E_LID LID, UInt16 ListNumber, SourceAliasPanelDisplayItem item)
    {
      return NativeClient.CPLClient_SetListItem(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, item);
    }

    unsafe public short SetSourceAdjustItem(E_DID DID, E_LID LID, UInt16 ListNumber, SourceAdjustItem item)
    {
      return NativeClient.CPLClient_SetListItem(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, item);
    }

    unsafe public short SetSourceRulesItem(E_DID DID, E_LID LID, UInt16 ListNumber, SourceRulesElement item)
    {
      return NativeClient.CPLClient_SetListItem(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, item);
    }

    unsafe public short SetSourceRulesPatternItem(E_DID DID, E_LID LID, UInt16 ListNumber, SourceRulesPatternItem item)
    {
      return NativeClient.CPLClient_SetListItem(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, item);
    }

    unsafe public short SetSuiteDesiredDevItem(E_DID DID, E_LID LID, UInt16 ListNumber, SuiteDesiredDevItem item)
    {
      return NativeClient.CPLClient_SetListItem(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, item);
    }

    unsafe public short SetModularIPItem(E_DID DID, E_LID LID, UInt16 ListNumber, ModularIPItem item)
    {
      return NativeClient.CPLClient_SetListItem(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, item);
    }

    /// <summary>
    /// Written as a UInt32Item; reports of this type come back through ReceiveUInt32ItemEvent.
    /// </summary>
    unsafe public short SetUInt32Item(E_DID DID, E_LID LID, UInt16 ListNumber, UInt32Item item)
    {
      return NativeClient.CPLClient_SetListItem(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, item);
    }

    unsafe public short SetEngSourceListItem(E_DID DID, E_LID LID, UInt16 ListNumber, EngSourceItem item)
    {
      return NativeClient.CPLClient_SetListItem(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, item);
    }

    unsafe public short SetGearBoxItem(E_DID DID, E_LID LID, UInt16 ListNumber, GearBoxItem item)
    {
      return NativeClient.CPLClient_SetListItem(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, item);
    }

    unsafe public short SetNmosControllerItem(E_DID DID, E_LID LID, UInt16 ListNumber, NmosControllerItem item)
    {
      return NativeClient.CPLClient_SetListItem(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, item);
    }

    unsafe public short SetHDRPropertiesItem(E_DID DID, E_LID LID, UInt16 ListNumber, HDRPropertiesItem item)
    {
      return NativeClient.CPLClient_SetListItem(this.m_pCPLClient, (short)LID, ListNumber, (uint)DID, item);
    }

    #endregion

    /// <summary>
    /// Invoked by the native client for every list report; the item type picks the event.
    /// </summary>
    private void SubscriptionHandler(int SubscriptionID, E_ListItemStatusStates Status, Type ItemType, object Item)
    {
      // Compares ItemType, not Item's own runtime type, so Item must be of exactly that type or
      // the cast in the branch throws; an ItemType matching no branch raises nothing, and the
      // SubscriptionID argument is not checked.
      if (ItemType == typeof(BkdChainItem))
        ReceivedBkdChainEvent?.Invoke(this, new BkdChainEventArgs { Status = Status, Item = (BkdChainItem)Item });
      else if (ItemType == typeof(BusLinkingItem))
        ReceivedBusLinkingEvent?.Invoke(this, new BusLinkingEventArgs { Status = Status, Item = (BusLinkingItem)Item });
      else if (ItemType == typeof(EngSourceItem))
        ReceivedEngSourceEvent?.Invoke(this, new EngSourceEventArgs { Status = Status, Item = (EngSourceItem)Item });
      else if (ItemType == typeof(CameraSourceItem))
        ReceivedCameraSourceEvent?.Invoke(this, new CameraSourceEventArgs { Status = Status, Item = (CameraSourceItem)Item });
      else if (ItemType == typeof(DefinableSubLevelItem))
        ReceiveDefinableSubLevelEvent?.Invoke(this, new DefinableSubLevelItemEventArgs { Status = Status, Item = (DefinableSubLevelItem)Item });
      else if (ItemType == typeof(EMEMNamesItem))
        ReceivedEMEMNamesEvent?.Invoke(this, new EMEMNamesEventArgs { Status = Status, Item = (EMEMNamesItem)Item });
      else if (ItemType == typeof(KeyChainItem))
        ReceivedKeyChainEvent?.Invoke(this, new KeyChainEventArgs { Status = Status, Item = (KeyChainItem)Item });
      else if (ItemType == typeof(MacroNamesItem))
        ReceivedMacroNamesEvent?.Invoke(this, new MacroNamesEventArgs { Status = Status, Item = (MacroNamesItem)Item });
      else if (ItemType == typeof(SourceRulesElement))
        ReceivedSourceRulesEvent?.Invoke(this, new SourceRulesEventArgs { Status = Status, Item = (SourceRulesElement)Item });
      else if (ItemType == typeof(SourceRulesPatternItem))
        ReceivedSourceRulesPatternEvent?.Invoke(this, new SourceRulesPatternEventArgs { Status = Status, Item = (SourceRulesPatternItem)Item });
      else if (ItemType == typeof(ExtDevEventItem))
        ReceiveExtDevEventItemEvent?.Invoke(this, new ExtDevEventItemEventArgs { Status = Status, Item = (ExtDevEventItem)Item });
      else if (ItemType == typeof(ImageMetaItem))
        ReceiveImageMetaEvent?.Invoke(this, new ImageMetaItemEventArgs { Status = Status, Item = (ImageMetaItem)Item });
      else if (ItemType == typeof(JobItem))
        ReceiveJobItemEvent?.Invoke(this, new JobItemEventArgs { Status = Status, Item = (JobItem)Item });
      else if (ItemType == typeof(KfListItem))
        ReceiveKfEvent?.Invoke(this, new KfListItemEventArgs { Status = Status, Item = (KfListItem)Item });
      else if (ItemType == typeof(ListItem))
        ReceiveListItemEvent?.Invoke(this, new ListItemEventArgs { Status = Status, Item = (ListItem)Item });
      else if (ItemType == typeof(PhysicalResourceItem))
        ReceivePhysicalResourceEvent?.Invoke(this, new PhysicalResourceItemEventArgs { Status = Status, Item = (PhysicalResourceItem)Item });
      else if (ItemType == typeof(ResourceAllocateItem))
        ReceiveResourceAllocateEvent?.Invoke(this, new ResourceAllocateItemEventArgs { Status = Status, Item = (ResourceAllocateItem)Item });
      else if (ItemType == typeof(RtrSrcAndExtDevItem))
        ReceiveRtrSrcAndExtDevEvent?.Invoke(this, new RtrSrcAndExtDevItemEventArgs { Status = Status, Item = (RtrSrcAndExtDevItem)Item });
      else if (ItemType == typeof(SoftwareOptItemMis))
        ReceiveSoftwareOptMisEvent?.Invoke(this, new SoftwareOptItemMisEventArgs { Status = Status, Item = (SoftwareOptItemMis)Item });
      else if (ItemType == typeof(SourceAliasItem))
        ReceiveSourceAliasEvent?.Invoke(this, new SourceAliasItemEventArgs { Status = Status, Item = (SourceAliasItem)Item });
      else if (ItemType == typeof(SourceAdjustItem))
        ReceiveSourceAdjustEvent?.Invoke(this, new SourceAdjustItemEventArgs { Status = Status, Item = (SourceAdjustItem)Item });
      else if (ItemType == typeof(SourceAliasIconItem))
        ReceiveSourceAliasIconEvent?.Invoke(this, new SourceAliasIconEventArgs { Status = Status, Item = (SourceAliasIconItem)Item });
      else if (ItemType == typeof(SourceAliasPanelDisplayItem))
        ReceiveSourceAliasSourceColorEvent?.Invoke(this, new SourceAliasSourceColorEventArgs { Status = Status, Item = (SourceAliasPanelDisplayItem)Item });
      else if (ItemType == typeof(SubLevelListItem))
        ReceiveSubLevelEvent?.Invoke(this, new SubLevelListItemEventArgs { Status = Status, Item = (SubLevelListItem)Item });
      else if (ItemType == typeof(SuiteDesiredDevItem))
        ReceiveSuiteDesiredDevItemEvent?.Invoke(this, new SuiteDesiredDevItemEventArgs { Status = Status, Item = (SuiteDesiredDevItem)Item });
      else if (ItemType == typeof(UInt32Item))
        ReceiveUInt32ItemEvent?.Invoke(this, new UInt32ItemEventArgs { Status = Status, Item = (UInt32Item)Item });
      else if (ItemType == typeof(SuitePhysItem))
        ReceiveSuitePhysEvent?.Invoke(this, new SuitePhysItemEventArgs { Status = Status, Item = (SuitePhysItem)Item });
      else if (ItemType == typeof(VersionItem))
        ReceiveVersionEvent?.Invoke(this, new VersionItemEventArgs { Status = Status, Item = (VersionItem)Item });
      else if (ItemType == typeof(AcqMEItem))
        ReceivedAcquireMEEvent?.Invoke(this, new AcquireMEEventArgs { Status = Status, Item = (AcqMEItem)Item });
      else if (ItemType == typeof(DPMItem))
        ReceiveDPMItemEvent?.Invoke(this, new DPMItemEventArgs { Status = Status, Item = (DPMItem)Item });
      else if (ItemType == typeof(NameIntItem))
        ReceiveNameIntItemEvent?.Invoke(this, new NameIntItemEventArgs { Status = Status, Item = (NameIntItem)Item });
      else if (ItemType == typeof(SrcMemoryLearnedItem))
        ReceiveSourceMemoryLearnedItemEvent?.Invoke(this, new SrcMemoryLearnedItemEventArgs { Status = Status, Item = (SrcMemoryLearnedItem)Item });
      else if (ItemType == typeof(MuViewerInputItem))
        ReceiveMuViewerInputItemEvent?.Invoke(this, new MuViewerInputItemEventArgs { Status = Status, Item = (MuViewerInputItem)Item });
      else if (ItemType == typeof(IPIOConfigItem))
        ReceiveIPIOConfigItemEvent?.Invoke(this, new IPIOConfigItemEventArgs { Status = Status, Item = (IPIOConfigItem)Item });
      else if (ItemType == typeof(IPSFPConfigItem))
        ReceiveIPSFPConfigItemEvent?.Invoke(this, new IPSFPConfigItemEventArgs { Status = Status, Item = (IPSFPConfigItem)Item });
      else if (ItemType == typeof(IPSFPBoardConfigItem))
        ReceiveIPSFPBoardConfigItemEvent?.Invoke(this, new IPSFPBoardConfigItemEventArgs { Status = Status, Item = (IPSFPBoardConfigItem)Item });
      else if (ItemType == typeof(FlowItem))
        ReceiveFlowItemEvent?.Invoke(this, new FlowItemEventArgs { Status = Status, Item = (FlowItem)Item });
      else if (ItemType == typeof(PtpConfigItem))
        ReceivePtpConfigItemEvent?.Invoke(this, new PtpConfigItemEventArgs { Status = Status, Item = (PtpConfigItem)Item });
      else if (ItemType == typeof(MacroStatusItem))
        ReceiveMacroStatusItemEvent?.Invoke(this, new MacroStatusItemEventArgs { Status = Status, Item = (MacroStatusItem)Item });
      else if (ItemType == typeof(GearBoxItem))
        ReceiveGearBoxItemEvent?.Invoke(this, new GearBoxItemEventArgs { Status = Status, Item = (GearBoxItem)Item });
      else if (ItemType == typeof(NmosControllerItem))
        ReceiveNmosControllerItemEvent?.Invoke(this, new NmosControllerItemEventArgs { Status = Status, Item = (NmosControllerItem)Item });
      else if (ItemType == typeof(HDRPropertiesItem))
        ReceiveHDRPropertiesItemEvent?.Invoke(this, new HDRPropertiesItemEventArgs { Status = Status, Item = (HDRPropertiesItem)Item });
    }

    #region IDisposable Members

    /// <summary>
    /// With disposing false nothing is released; only the managed Dispose path unsubscribes.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      // DestroyObject, rather than Destroy, is called so repeated Dispose calls after the pointer
      // is cleared do nothing.
      if (disposing)
        DestroyObject();
    }

    /// <summary>
    /// Unsubscribes through Dispose(true); the object can still be used after a call to
    /// Unsubscribe, but not once Dispose has run.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      // Nothing is left for a finalizer once the subscription is released here.
      GC.SuppressFinalize(this);                // disable finalize operator
    }

    #endregion
  }
}
