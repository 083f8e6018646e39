/*
 * Keeps the state behind a page that assigns flows to numbered input sources. It holds a source
 * list sized from the frame's BNC count and a flow list held by FlowFilterModel. Flow status
 * events from the frame's FlowStatusList arrive in OnFlowStatusListReady, which adds, modifies or
 * deletes flow entries and keeps each source row's names and flow handle in step. User actions go
 * the other way: SetFlowModeData, ClearSourceFlowName and AddNewFlowItem change flows locally and
 * push them back through the list's SetFlowItem. Source and flow selection are linked: outside
 * edit mode, picking a source selects the flow whose Input matches it; in edit mode the selection
 * follows the remembered flow handle. Instance returns one lazily created object shared by all
 * callers.
 */
using Devices;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using MMS_Master.CustomControls;
using MMS_Master.Pages;

using LogNut;
using CplClient;
using SharedEnums;


namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public class MochaIOConfigVM : PageModelBase
    {
        #region Constants

        /// <summary>
        /// Invoked by UpdateDisplayedList with the flow row index the view should scroll to; it may
        /// stay null because every call uses ?.Invoke.
        /// </summary>
        public delegate void BringFlowIntoViewCallBack(int index);
        public BringFlowIntoViewCallBack BringFlowIntoView;

        /// <summary>
        /// Guards the lazy creation in Instance so that concurrent first reads build only one
        /// object.
        /// </summary>
        private static readonly object padlock = new object();
        private static MochaIOConfigVM _instance = null;
        /// <summary>
        /// Flow the user is typing in before it is added. It is created by the first non-empty
        /// NewFlowName or NewFlowPrefix and reset through the NewFlowItem setter.
        /// </summary>
        private FlowModel newFlowItem = null;

        /// <summary>
        /// Keeps the delegate that SubscribeFlowList attaches to the flow list's ListReady event.
        /// </summary>
        private System.EventHandler FlowList1ReadyHandler;

        #endregion

        #region Locals

        /// <summary>
        /// Number of sources, read once at construction. It sizes SourceListModel, and valid flow
        /// Input values are 1..inputListMax, with input n stored in row n-1.
        /// </summary>
        private int inputListMax = SystemResources.Frame.ResourceModel.NumberOfBNCs;

        /// <summary>
        /// Index into FlowFilterModel.FlowDispItemList; -1 means no flow matched the selected
        /// source in UpdateSelectedFlow.
        /// </summary>
        private int selectedFlow = 0;
        /// <summary>
        /// Handle of the flow at selectedFlow, captured so SetNewSelectedFlow can find the same
        /// flow again after the list changes; 0 means none.
        /// </summary>
        private uint selecedFlowHandle = 0;
        private int selectedSource = 0;
        /// <summary>
        /// Starts at 1, the displayed number of source row 0.
        /// </summary>
        private UInt16 selectedSourceID = 1;

        /// <summary>
        /// Lets the constructor's Subscribe call and later calls attach the flow list only once,
        /// until Unsubscribe clears it.
        /// </summary>
        private bool isSubcribled = false;
        #endregion

        #region Controls

        private bool isCheckedFlowListLock = false;
        private bool isCheckedEditMode = false;
        private bool isAddBtnEnabled = false;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor operation.
        /// </summary>
        public MochaIOConfigVM()
            : base()
        {
            // Order matters: FlowFilterModel must exist before Initialize, because InitializeLists
            // refreshes it and RefreshLocals reads its list. Any exception is only logged, which
            // can leave the instance partly set up.
            try
            {
                FlowFilterModel = new FlowFilterViewModel(this);

                Initialize();
                Subscribe();

                // KnobControls gets an array of five empty slots, and MasterKnobControl starts
                // unset.
                KnobControls = new MMS_Knob_Control[5];
                MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void Initialize()
        {
            InitializeLists();
        }

        private void InitializeLists()
        {
            // Sources are built first, then the flow view is refreshed, then the scroll position
            // is updated from the current selection.
            InitailizeSourceList();
            FlowFilterModel.Refresh();
            RefreshLocals();
        }

        private void InitailizeSourceList()
        {
            SourceListModel = new ObservableCollection<SourceModel>();

            //Initialize Source List
            for (int index = 0; index < inputListMax; ++index)
            {
                // Row index i gets displayed number i+1. With four BNCs, for example, the rows
                // hold sources 1..4 at indexes 0..3. The "---" names and handle 0 mark a row with
                // no flow.
                SourceModel sourceItem = new SourceModel(index, index + 1, this);

                sourceItem.Source = (UInt16)(index + 1);
                sourceItem.Name = "---";
                sourceItem.SystemName = "---";
                sourceItem.FlowItemHandle = 0;

                SourceListModel.Add(sourceItem);
            }
        }
        #endregion

        #region Singleton Operations

        public static MochaIOConfigVM Instance
        {
            get
            {
                lock (padlock)
                {
                    // Creates the instance on first read inside the lock; every later read returns
                    // the cached one.
                    return _instance ?? (_instance = new MochaIOConfigVM());
                }
            }
        }
        #endregion

        #region Control Properties

        public Boolean IsCheckedFlowListLock
        {
            get => isCheckedFlowListLock;
            set
            {
                if (isCheckedFlowListLock != value)
                {
                    isCheckedFlowListLock = value;
                    OnPropertyChanged("IsCheckedFlowListLock");
                }
            }
        }

        public bool IsCheckedEditMode
        {
            get => isCheckedEditMode;
            set
            {
                if (isCheckedEditMode != value)
                {
                    isCheckedEditMode = value;
                    OnPropertyChanged("IsCheckedEditMode");

                    // Switching edit mode reselects the flow, by source match outside edit mode
                    // and by remembered handle inside it. IsEnabledDeleteFlow depends on edit
                    // mode, so it is raised again.
                    UpdateSelectedFlow();
                    OnPropertyChanged("IsEnabledDeleteFlow");
                }
            }
        }
        
        /// <summary>
        /// Setting null clears the name and prefix text and disables Add; a non-null value is only
        /// stored. The NewFlowName setter, rather than this one, creates the pending item.
        /// </summary>
        private FlowModel NewFlowItem
        {
            get => newFlowItem;
            set
            {
                if (newFlowItem != value)
                {
                    newFlowItem = value;
                    if (newFlowItem == null)
                    {
                        NewFlowName = string.Empty;
                        NewFlowPrefix = string.Empty;
                        IsAddBtnEnabled = false;
                    }
                }
            }
        }

        public string NewFlowName
        {
            get
            {
                // "---" is shown both when nothing is pending and when the pending name is empty.
                if ((newFlowItem != null) && (!string.IsNullOrEmpty(newFlowItem.Name)))
                {
                    return newFlowItem.Name;
                }
                else
                {
                    return "---";
                }
            }

            set
            {
                // Compares with the getter's result, so assigning "---" while nothing is pending
                // counts as no change.
                if (NewFlowName != value)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // The first non-empty name creates the pending flow with zero arguments.
                        // The prefix defaults to the frame name and the fabric id comes from the
                        // frame config. The prefix setter then finds the item already created and
                        // only sets SystemName.
                        if (newFlowItem == null)
                        {
                            newFlowItem = new FlowModel(0, 0, this);
                            NewFlowPrefix = FrameName;
                            newFlowItem.FabricId = FabricId;
                        }

                        newFlowItem.Name = value;
                        // Name and Alias are kept equal for a newly typed flow.
                        newFlowItem.Alias = value;

                        if (!string.IsNullOrEmpty(newFlowItem.Name))
                        {
                            IsAddBtnEnabled = true;
                        }
                    }
                    else
                    {
                        // Clearing the name keeps the pending item but disables Add, so a later
                        // name reuses its prefix.
                        if (newFlowItem != null)
                        {
                            newFlowItem.Name = value;
                            newFlowItem.Alias = value;
                        }

                        IsAddBtnEnabled = false;
                    }

                    OnPropertyChanged("NewFlowName");
                }
            }
        }

        public string NewFlowPrefix
        {
            get
            {
                if ((newFlowItem != null) && (!string.IsNullOrEmpty(newFlowItem.SystemName)))
                {
                    return newFlowItem.SystemName;
                }
                else
                {
                    return "---";
                }
            }

            set
            {
                // Same pattern as NewFlowName. A prefix alone creates the pending item but never
                // enables Add, because only a non-empty name does.
                if (NewFlowPrefix != value)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (newFlowItem == null)
                        {
                            newFlowItem = new FlowModel(0, 0, this);
                            newFlowItem.FabricId = FabricId;
                        }

                        newFlowItem.SystemName = value;

                    }
                    else
                    {
                        if (newFlowItem != null)
                        {
                            newFlowItem.SystemName = value;
                        }
                    }

                    OnPropertyChanged("NewFlowPrefix");
                }
            }
        }

        public bool IsFlowAddEnabled
        {
            get { return true; }
        }

        public bool IsAddBtnEnabled
        {
            get => isAddBtnEnabled;
            set
            {
                if (isAddBtnEnabled != value)
                {
                    isAddBtnEnabled = value;
                    OnPropertyChanged("IsAddBtnEnabled");
                }
            }
        }

        /// <summary>
        /// Sends the pending flow to the frame list with item status 1 instead of the modified-item
        /// default of SetFlowItem, then discards it. Its local list entry arrives through
        /// OnFlowStatusListReady like any other new item.
        /// </summary>
        public void AddNewFlowItem()
        {
            SetFlowItem(NewFlowItem, 1);
            NewFlowItem = null;
        }

        public void ClearNewFlowItem()
        {
            NewFlowItem = null;
        }

        public string FrameName
        {
            get
            {
                // Returns an empty string when the config property is unset.
                var key = SystemResources.Frame.SystemConfig.FrameName;

                return key.Property != null ? key.Property.ToString() : "";
            }
        }

        public string FabricId
        {
            get
            {
                var key = SystemResources.Frame.SystemConfig.FabricId;

                return key.Property != null ? key.Property.ToString() : "";
            }
        }

        /// <summary>
        /// After storing and notifying, the setter captures the new flow's handle, updates the
        /// scroll position and re-raises the delete enable. Several methods rely on these side
        /// effects when they assign SelectedFlow.
        /// </summary>
        public int SelectedFlow
        {
            get { return selectedFlow; }
            set
            {
                if (selectedFlow != value)
                {
                    selectedFlow = value;
                    OnPropertyChanged("SelectedFlow");

                    UpdateSelectedHandle();
                    RefreshLocals();
                    OnPropertyChanged("IsEnabledDeleteFlow");
                }
            }
        }

        /// <summary>
        /// Read-only; it changes only through UpdateSelectedHandle when SelectedFlow is set.
        /// </summary>
        public uint SelecetedFlowHandle
        {
            get { return selecedFlowHandle; }
        }

        public int SelectedSource
        {
            get { return selectedSource;  }
            set
            {
                if (selectedSource != value)
                {
                    selectedSource = value;
                    // Copies the row's DisplayedIndex, which is index+1 for rows built here; row
                    // 2, for example, gives ID 3. The flow selection then follows the new source.
                    SelectedSourceID = (UInt16)SourceListModel[value].DisplayedIndex;

                    UpdateSelectedFlow();
                    OnPropertyChanged("SelectedSource");
                }
            }
        }

        public UInt16 SelectedSourceID
        {
            get { return selectedSourceID;  }
            set
            {
                if (selectedSourceID != value)
                {
                    selectedSourceID = value;
                    OnPropertyChanged("SelectedSourceID");
                }
            }
        }

        /// <summary>
        /// True when the selected flow's Input equals the selected source number; false when no
        /// flow is selected (-1).
        /// </summary>
        public bool IsSelectedSourceFlowInput()
        {
            if (SelectedFlow >= 0)
            {
                return (FlowFilterModel.FlowDispItemList[SelectedFlow].Input == SourceListModel[SelectedSource].Source);
            }
            return false;
        }

        public bool IsSelectedFlowAssigned()
        {
            if (selectedFlow >= 0)
            {
                return FlowFilterModel.FlowDispItemList[SelectedFlow].IsAssigned;
            }

            return false;
        }

        /// <summary>
        /// Both LastInputNumber and LastKnobIndex report the source count.
        /// </summary>
        public int LastInputNumber
        {
            get { return inputListMax; }
        }

        public int LastKnobIndex
        {
            get { return inputListMax; }
        }

        /// <summary>
        /// GetDefaultView returns the shared default view of the collection, so sorting or
        /// filtering set here is seen by every binding to the same list.
        /// </summary>
        public ICollectionView FlowCollectionView
        {
            get
            {
                return CollectionViewSource.GetDefaultView(FlowFilterModel.FlowDispItemList);
            }
        }
        public ICollectionView SourceCollectionView
        {
            get
            {
                return CollectionViewSource.GetDefaultView(SourceListModel);
            }
        }
        public ObservableCollection<SourceModel> SourceListModel { get; private set; }

        public FlowFilterViewModel FlowFilterModel { get; private set; }
        #endregion
        #region Operational Routines

        /// <summary>
        /// Attaches the flow list before the base subscription, and only once.
        /// </summary>
        public override void Subscribe()
        {
            if (!isSubcribled)
            {
                SubscribeFlowList();

                base.Subscribe();
                isSubcribled = true;
            }
        }

        /// <summary>
        /// Clears the flag so that a later Subscribe attaches again.
        /// </summary>
        public override void Unsubscribe()
        {
            UnsubscribeFlowList();
            base.Unsubscribe();
            isSubcribled = false;
        }

        public void CleanUp()
        {
            Unsubscribe();
        }

        private void OnFlowStatusListReady(object sender, EventArgs e)
        {
            try
            {
                // EventArgs.Empty, which SubscribeFlowList sends right after attaching, is ignored
                // entirely, including the final RefreshLocals. Any other argument is read as
                // FlowItemEventArgs.
                if (e == EventArgs.Empty)
                { }
                else
                {
                    FlowItemEventArgs flowItemEventArg = e as FlowItemEventArgs;
                    switch (flowItemEventArg.Status)
                    {
                        // Clears the displayed flows but leaves the source rows' names and handles
                        // as they are.
                        case E_ListItemStatusStates.ELST_IS_LIST_EMPTY:
                            if (FlowFilterModel.FlowDispItemList != null)
                            {
                                FlowFilterModel.FlowDispItemList.Clear(); 
                            };
                        break;

                        case E_ListItemStatusStates.ELST_IS_LIST_LOCKED:
                            break;

                        case E_ListItemStatusStates.ELST_IS_NEW_ITEM:
                            {
                                //Ignore fixed sources
                                if (!(flowItemEventArg.Item.IsFixedSrc))
                                {
                                    // A handle that is not yet listed is added, and the view is
                                    // refreshed. If the flow is assigned to an input in
                                    // 1..inputListMax, row Input-1 takes its names and handle;
                                    // input 5, for example, fills row 4. If that row is the
                                    // selected source, the flow selection is redone. A handle that
                                    // is already listed is handled as a modification.
                                    int flowIndex = FindFlowItem(flowItemEventArg.Item.ItemHandle);
                                    if (flowIndex < 0)
                                    {
                                        FlowFilterModel.AddFlowModelItem(flowItemEventArg.Item);
                                        FlowFilterModel.Refresh();

                                        if (flowItemEventArg.Item.IsAssigned)
                                        {
                                            UInt16 assignedInput = flowItemEventArg.Item.Input;
                                            if ((assignedInput > 0) && !(assignedInput > inputListMax))
                                            {
                                                int sourceIndex = assignedInput - 1;
                                                SourceListModel[sourceIndex].Name = flowItemEventArg.Item.Name;
                                                SourceListModel[sourceIndex].SystemName = flowItemEventArg.Item.SystemName;
                                                SourceListModel[sourceIndex].FlowItemHandle = flowItemEventArg.Item.ItemHandle;

                                                if (sourceIndex == selectedSource)
                                                {
                                                    UpdateSelectedFlow();
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        DoModifyFlowItem(flowIndex, flowItemEventArg.Item);
                                    }
                                }
                            }
                            break;

                        case E_ListItemStatusStates.ELST_IS_MODIFIED_ITEM:
                            {
                                int flowIndex = FindFlowItem(flowItemEventArg.Item.ItemHandle);
                                if (!(flowIndex < 0))  //Valid index is 0..n
                                {
                                    DoModifyFlowItem(flowIndex, flowItemEventArg.Item);
                                };
                            }
                            break;

                        case E_ListItemStatusStates.ELST_IS_DELETED_ITEM:
                            {
                                int flowIndex = FindFlowItem(flowItemEventArg.Item.ItemHandle);
                                if (!(flowIndex < 0))  //Valid index is 0..n
                                {
                                    DoDeleteFlowItem(flowIndex);
                                }
                            }
                            break;
                    }

                    // Each non-empty event ends by updating the scroll position and raising
                    // "Locals".
                    RefreshLocals();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void SubscribeFlowList()
        {
            // The stored handler is attached, then called once with EventArgs.Empty.
            FlowList1ReadyHandler = OnFlowStatusListReady;
            SubscribeFlowStatusList(FlowList1ReadyHandler);

            OnFlowStatusListReady(null, EventArgs.Empty);
        }

        private static void UnsubscribeFlowList()
        {
            var flowStatusList = SystemResources.Frame.ListCollection.FlowStatusList;
            flowStatusList.Unsubscribe();
        }

        //Private Operations
        private static void SubscribeFlowStatusList(EventHandler listReadyHandler)
        {
            try
            {
                var flowStatusList = SystemResources.Frame.ListCollection.FlowStatusList;
                // The handler is attached before Subscribe, so events raised during Subscribe
                // reach it.
                flowStatusList.ListReady += listReadyHandler;
                flowStatusList.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Acts only when IsNotEqual reports a difference. If the flow moves off a nonzero input,
        /// the old row is cleared only when it still holds this flow's handle, so a row another
        /// flow has since claimed is kept. For example, flow 7 moving from input 2 to 4 clears row
        /// 1 only if row 1 still holds handle 7. The model is updated afterwards.
        /// </summary>
        private void DoModifyFlowItem(int flowIndex, FlowItem item)
        {
            FlowModel flowItem = FlowFilterModel.FlowDispItemList[flowIndex];

            FlowItem chgdItem = item;

            if (flowItem.IsNotEqual(chgdItem))
            {
                //Check for changes in source assignment
                if ((flowItem.Input > 0) && (!(flowItem.Input == chgdItem.Input)))
                {
                    int sourceIndex = flowItem.Input - 1;
                    if (SourceListModel[sourceIndex].FlowItemHandle == flowItem.ItemHandle)
                    {
                        SourceListModel[sourceIndex].Name = "";
                        SourceListModel[sourceIndex].SystemName = "";
                        SourceListModel[sourceIndex].FlowItemHandle = 0;
                    }
                }

                FlowFilterModel.ModifyFlowModelItem(flowIndex, chgdItem);
            }
        }

        /// <summary>
        /// Clears row Input-1 without checking its handle, then removes the entry and updates the
        /// scroll position; failures are logged.
        /// </summary>
        private void DoDeleteFlowItem(int flowIndex)
        {
            try
            {
                FlowModel flowItem = FlowFilterModel.FlowDispItemList[flowIndex];
                if (flowItem.Input > 0)
                {
                    int sourceIndex = flowItem.Input - 1;
                    SourceListModel[sourceIndex].Name = "";
                    SourceListModel[sourceIndex].SystemName = "";
                    SourceListModel[sourceIndex].FlowItemHandle = 0;
                }

                FlowFilterModel.DoDeleteFlowItem(flowIndex);
                RefreshLocals();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Linear search by handle; returns the first match, or -1 when the handle is not listed.
        /// </summary>
        private int FindFlowItem(uint ItemHandle)
        {
            int index = -1;
            for (int i = 0; i < FlowFilterModel.FlowDispItemList.Count; ++i)
            {
                if (FlowFilterModel.FlowDispItemList[i].ItemHandle == ItemHandle)
                {
                    index = i;
                    break;
                }
            }

            return index;
        }

        private void UpdateSelectedHandle()
        {
            // Resets to 0 first, so a selection of -1 or one past the end leaves no remembered
            // handle.
            selecedFlowHandle = 0;
            if ((SelectedFlow >= 0) &&
                (SelectedFlow < FlowFilterModel.FlowDispItemList.Count))
            {
                selecedFlowHandle = FlowFilterModel.FlowDispItemList[SelectedFlow].ItemHandle;
            }
        }

        /// <summary>
        /// Restores the selection by handle. If that flow is gone, FindFlowItem gives -1 and
        /// nothing is selected; with no remembered handle, row 0 is selected.
        /// </summary>
        public void SetNewSelectedFlow()
        {
            if (selecedFlowHandle != 0)
            {
                SelectedFlow = FindFlowItem(selecedFlowHandle);
            }
            else
            {
                SelectedFlow = 0;
            }
        }

        /// <summary>
        /// Copies the flow's names and handle into the given source row; a bad index is logged
        /// rather than thrown.
        /// </summary>
        public void SetSourceAssignment(int sourceIndex, FlowModel flowModel)
        {
            try
            {
                SourceListModel[sourceIndex].Name = flowModel.Name;
                SourceListModel[sourceIndex].SystemName = flowModel.SystemName;
                SourceListModel[sourceIndex].FlowItemHandle = flowModel.ItemHandle;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Acts only when the selected source holds a flow. ClearSourceFlowName also unassigns
        /// every frame-list flow on that source.
        /// </summary>
        public void UnassignSourceFlow()
        {
            if (SourceListModel[SelectedSource].FlowItemHandle != 0)
            {
                ClearSourceFlowName(SelectedSource);
                RefreshLocals();
            }
        }

        /// <summary>
        /// Asks the frame list to delete the selected flow by handle. The local entry is removed
        /// only by DoDeleteFlowItem, reached from a deleted-item status in OnFlowStatusListReady.
        /// </summary>
        public void DeleteFlow()
        {
            if (!(selectedFlow < 0))
            {
                ListFlows flowStatusList = SystemResources.Frame.ListCollection.FlowStatusList as ListFlows;
                flowStatusList.DeleteFlow(FlowFilterModel.FlowDispItemList[SelectedFlow].ItemHandle);
            }
        }

        /// <summary>
        /// Delete is enabled only in edit mode, with an in-range selection whose flow has
        /// IsAvailable false.
        /// </summary>
        public bool IsEnabledDeleteFlow => IsCheckedEditMode &&
                                           (selectedFlow >= 0) && 
                                           (selectedFlow < FlowFilterModel.FlowDispItemList.Count) &&
                                           (FlowFilterModel.FlowDispItemList[selectedFlow].IsAvailable == false); 

        /// <summary>
        /// Source assignment happens only outside edit mode and with a flow selected.
        /// </summary>
        public void SetFlowModeData()
        {
            //Set List with mode selected values.
            if ((IsCheckedEditMode == false) && (SelectedFlow >= 0))
            {
                SetFlowSource();
            }
        }

        private void SetFlowSource()
        {
            //Confirm Flow source selected is different.
            //If different, remove current flow from source list (if any) and decrement to any existing use.
            //Assign selected Flow source to Source list.

            UInt16 prevFlowSource = FlowFilterModel.FlowDispItemList[SelectedFlow].Input;

            // Nothing happens if the flow is already on the selected source. For example, moving a
            // flow from source 2 to source 5 clears row 4 and unassigns every flow on 5, then
            // clears row 1 if it still holds this flow. It then sets Input to 5, fills row 4,
            // marks the flow assigned, sends it to the frame and refreshes.
            if (FlowFilterModel.FlowDispItemList[SelectedFlow].Input != SourceListModel[SelectedSource].Source)
            {
                ClearSourceFlowName(SelectedSource);

                if ((prevFlowSource > 0) && (!(prevFlowSource > inputListMax)))
                {
                    int prevSourceFlowIndex = prevFlowSource - 1;
                    if ((SourceListModel[prevSourceFlowIndex].FlowItemHandle == FlowFilterModel.FlowDispItemList[SelectedFlow].ItemHandle))
                    {
                        SourceListModel[prevSourceFlowIndex].Name = "";
                        SourceListModel[prevSourceFlowIndex].SystemName = "";
                        SourceListModel[prevSourceFlowIndex].FlowItemHandle = 0;
                    }
                }

                FlowFilterModel.FlowDispItemList[SelectedFlow].Input = SourceListModel[SelectedSource].Source;

                UInt16 assignedSource = FlowFilterModel.FlowDispItemList[SelectedFlow].Input;
                if ((assignedSource > 0) && (!(assignedSource > inputListMax)))
                {
                    int sourceIndex = assignedSource - 1;
                    SourceListModel[sourceIndex].Name = FlowFilterModel.FlowDispItemList[SelectedFlow].Name;
                    SourceListModel[sourceIndex].SystemName = FlowFilterModel.FlowDispItemList[SelectedFlow].SystemName;
                    SourceListModel[sourceIndex].FlowItemHandle = FlowFilterModel.FlowDispItemList[SelectedFlow].ItemHandle;
                    FlowFilterModel.FlowDispItemList[SelectedFlow].IsAssigned = true;
                }

                UpdateFrameList(SelectedFlow);
                RefreshLocals();
            }
        }

        private void ClearSourceFlowName(int sourceIndex)
        {
            // An out-of-range index is ignored. The row is blanked before the frame's flows are
            // scanned.
            if ((sourceIndex >= 0) && (sourceIndex < SourceListModel.Count))
            {
                ListFlows flowStatusList = SystemResources.Frame.ListCollection.FlowStatusList as ListFlows;

                UInt16 source = SourceListModel[sourceIndex].Source;

                SourceListModel[sourceIndex].Name = "";
                SourceListModel[sourceIndex].SystemName = "";
                SourceListModel[sourceIndex].FlowItemHandle = 0;

                // Every frame-list flow whose Input equals this source number gets Input 0 and
                // IsAssigned false, and is sent back as a modified item.
                foreach (FlowItem flowItem in flowStatusList.FlowItemList)
                {
                    if (flowItem.Input == source)
                    {
                        flowItem.Input = 0;
                        flowItem.IsAssigned = false;
                        flowStatusList.SetFlowItem(
                            (UInt16)E_ListItemStatusStates.ELST_IS_MODIFIED_ITEM,
                            flowItem.ItemHandle,
                            flowItem.IsValid,
                            flowItem.IsAssigned,
                            flowItem.IsAvailable,
                            flowItem.IsFixedSrc,
                            flowItem.Input,
                            flowItem.Name,
                            flowItem.Alias, flowItem.SystemName,
                            flowItem.Identifier,
                            flowItem.FabricId);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the list entry at flowIndex to the frame as a modified item; failures are logged
        /// with their message.
        /// </summary>
        private void UpdateFrameList(int flowIndex)
        {
            try
            {
                FlowModel item = FlowFilterModel.FlowDispItemList[flowIndex];
                SetFlowItem(item);
            }
            catch (Exception ex)
            {
                LogManager.LogException("Update Frame List FAILED: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// The status defaults to modified item; AddNewFlowItem passes 1 instead. All flow fields
        /// are sent, so the frame entry takes the model's full state.
        /// </summary>
        private void SetFlowItem(FlowModel item, UInt16 itemStatus = (UInt16)E_ListItemStatusStates.ELST_IS_MODIFIED_ITEM)
        {
            try
            {
                ListFlows flowStatusList = SystemResources.Frame.ListCollection.FlowStatusList as ListFlows;
                flowStatusList.SetFlowItem(
                    itemStatus,
                    item.ItemHandle, item.IsValid, item.IsAssigned,
                    item.IsAvailable, item.IsFixedSrc, item.Input,
                    item.Name, item.Alias, item.SystemName, item.Identifier, item.FabricId);
            }
            catch (Exception ex)
            {
                LogManager.LogException("Set Frame Flow Item FAILED: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Outside edit mode, selects the first flow whose Input equals the selected source number,
        /// or -1 when none does. Each SelectedFlow assignment runs the setter's side effects, so
        /// the selection passes through -1 on the way.
        /// </summary>
        public void UpdateSelectedFlow()
        {
            //No Update when in Edit Mode
            if (IsCheckedEditMode == false)
            {
                UInt16 sourceValue = SourceListModel[SelectedSource].Source;
                SelectedFlow = -1;
                for (int flowIndex = 0; flowIndex < FlowFilterModel.FlowDispItemList.Count; flowIndex++)
                {
                    if (FlowFilterModel.FlowDispItemList[flowIndex].Input == sourceValue)
                    {
                        SelectedFlow = flowIndex;
                        return;
                    }
                }
            }
            else
            {
                SetNewSelectedFlow();
            }
        }

        /// <summary>
        /// Updates the scroll position and then raises "Locals"; any exception is logged with its
        /// message.
        /// </summary>
        private void RefreshLocals()
        {
            try
            {
                UpdateDisplayedList();
                OnPropertyChanged("Locals");
            }
            catch (Exception ex)
            {
                LogManager.LogException("Refresh Locals FAILED: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Scrolls to the selected flow only when that row is checked. With no valid selection or
        /// an empty list, it scrolls to row 0.
        /// </summary>
        public void UpdateDisplayedList()
        {
            ObservableCollection<FlowModel> flowList = FlowFilterModel.FlowDispItemList;
            int selectedItemIndex = selectedFlow;

            if ((selectedItemIndex >= 0) && (flowList.Count > 0) && (selectedItemIndex < flowList.Count))
            {
                if (flowList[selectedItemIndex].IsChecked == true)
                {
                    BringFlowIntoView?.Invoke(selectedItemIndex);
                }
            }
            else
            {
                BringFlowIntoView?.Invoke(0);
            }
        }
        #endregion
    }
}
