/*
 * Holds the page model for multiple bus linking as a single lazily created instance. On
 * construction it copies the frame's logical-source and bus-linking lists. It then builds display
 * models for aux, ME control and EDPM buses from the resource model, and rebuilds them whenever
 * that resource model raises Changed. The UI update message classes and their factory route queued
 * updates into methods on that shared instance. The two value converters turn bus and source IDs
 * into values for bindings.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Devices;
using LogNut;
using MMS_Master;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Pages;
using SharedEnums;
using UIShared.UIUpdate;
using UIShared.ViewModel;
using SourceDispItem = Devices.ListSrcAliasNames.SourceDispItem;
using BusLinkingDispElem = Devices.ListMultipleBusLinking.BusLinkingDispElem;
using SlaveBus = Devices.MultipleBusLinking.SlaveBus;
using BusLinking = Devices.MultipleBusLinking.BusLinking;

namespace MMS_Master.Pages
{
  public class MultipleBusLinkModel : PageModelBase
  {
    #region Private members

    private ushort selectedLogicalSrc;
    private ObservableCollection<SourceDispItem> logicalSourcesList;
    private List<BusLinkingDispElem> linkedSourceList;
    private bool isAutoScroll;
    private bool isControlBusSelect;
    /// <summary>
    /// Index into linkedSourceList; null means no substitution table is chosen, and the paired name
    /// field is then kept empty.
    /// </summary>
    private int? masterSubstituitionTableNum;
    private string masterSubstituitionTableName;
    /// <summary>
    /// Starts at 10 but is recomputed by UpdateBusSlave from the ME background and keyer counts.
    /// </summary>
    private int iMEColumnCount = 10;
    /// <summary>
    /// Reused buffer for GetFilteredList; it is cleared on every read of CurrentDefinedLink.
    /// </summary>
    private List<BusLinkingDispElem.DefinedLinkInfo> filteredCurrentDefinedLink = new List<BusLinkingDispElem.DefinedLinkInfo>();
    private CurrentLinkItem masterControllerBus;
    private SlaveBus masterLinkedBus;
    private SlaveBus masterControllingBus;
    private ObservableCollection<CurrentLinkItem> currentLinkList;
    private BusLinkingDispElem.DefinedLinkInfo masterDefinedLinkAr;
    private bool isStoreSelected;
    private bool isRenameSelected;
    private BusLinking masterBusLink;
    private ObservableCollection<SlaveBus> masterBusSlave;
    private ObservableCollection<MultipleBusLinkingModel> multipleBusLinkingModelList;

    #endregion

    #region Public members

    /// <summary>
    /// Plain field with no change notification, unlike the properties below.
    /// </summary>
    public bool IsControlBusCheck = false;

    public bool IsControlBusSelect
    {
      get { return this.isControlBusSelect; }
      set
      {
        this.isControlBusSelect = value;
        OnPropertyChanged("IsControlBusSelect");
      }
    }

    public int MEColumnCount
    {
      get { return this.iMEColumnCount; }
      set
      {
        iMEColumnCount = value;
        OnPropertyChanged("MEColumnCount");
      }
    }

    public int? MasterSubstituitionTableNum
    {
      get { return this.masterSubstituitionTableNum; }
      set
      {
        this.masterSubstituitionTableNum = value;
        OnPropertyChanged("MasterSubstituitionTableNum");
        // A non-null number also refreshes the cached table name from linkedSourceList at that
        // position. An out-of-range number leaves the previous name in place. Either way,
        // MasterSubstituitionTableName is announced after the number.
        if (value != null)
        {
          if (linkedSourceList.Count > Convert.ToInt32(value))
          {
            masterSubstituitionTableName = linkedSourceList[Convert.ToInt32(value)].SubstitutionTableName;
          }
        }
        else
        {
          masterSubstituitionTableName = "";
        }
        OnPropertyChanged("MasterSubstituitionTableName");
      }
    }

    public string MasterSubstituitionTableName
    {
      get { return this.masterSubstituitionTableName; }
      set
      {
        this.masterSubstituitionTableName = value;
        OnPropertyChanged("MasterSubstituitionTableName");
      }
    }

    public CurrentLinkItem MasterControllerBus
    {
      get { return this.masterControllerBus; }
      set
      {
        this.masterControllerBus = value;
        OnPropertyChanged("MasterControllerBus");
      }
    }

    public SlaveBus MasterLinkedBus
    {
      get { return this.masterLinkedBus; }
      set
      {
        this.masterLinkedBus = value;
        // Clearing the linked bus also drops the table number. It writes the field directly, so
        // the setter's name lookup does not run and the table name keeps its last value.
        if (masterLinkedBus == null)
        {
          masterSubstituitionTableNum = null;
          OnPropertyChanged("MasterSubstituitionTableNum");
        }
        OnPropertyChanged("MasterLinkedBus");
      }
    }

    public SlaveBus MasterControllingBus
    {
      get { return this.masterControllingBus; }
      set
      {
        this.masterControllingBus = value;
        OnPropertyChanged("MasterControllingBus");
      }
    }

    public ObservableCollection<CurrentLinkItem> CurrentLinkList
    {
      get { return this.currentLinkList; }
      set
      {
        this.currentLinkList = value;
        OnPropertyChanged("CurrentLinkList");
      }
    }

    public BusLinkingDispElem.DefinedLinkInfo MasterDefinedLinkAr
    {
      get { return this.masterDefinedLinkAr; }
      set
      {
        // Before the selection is set to null, the previously selected link has its source and
        // source ID cleared. This unlinks the old entry rather than only deselecting it.
        if (value == null)
        {
          if (masterDefinedLinkAr != null)
          {
            masterDefinedLinkAr.LinkedSource = null;
            masterDefinedLinkAr.LinkedSourceID = null;
          }
        }

        this.masterDefinedLinkAr = value;
        OnPropertyChanged("MasterDefinedLinkAr");
      }
    }

    public bool IsStoreSelected
    {
      get { return this.isStoreSelected; }
      set
      {
        this.isStoreSelected = value;
        OnPropertyChanged("IsStoreSelected");
      }
    }

    public bool IsRenameSelected
    {
      get { return this.isRenameSelected; }
      set
      {
        this.isRenameSelected = value;
        OnPropertyChanged("IsRenameSelected");
      }
    }

    public BusLinking MasterBusLink
    {
      get { return this.masterBusLink; }
      set
      {
        this.masterBusLink = value;
        OnPropertyChanged("MasterBusLink");
      }
    }

    public ObservableCollection<SlaveBus> MasterBusSlave
    {
      get { return this.masterBusSlave; }
      set
      {
        this.masterBusSlave = value;
        OnPropertyChanged("MasterBusSlave");
      }
    }

    public ObservableCollection<MultipleBusLinkingModel> MultipleBusLinkingModelList
    {
      get { return this.multipleBusLinkingModelList; }
      set
      {
        this.multipleBusLinkingModelList = value;
        OnPropertyChanged("MultipleBusLinkingModelList");
      }
    }
    #endregion

    #region Instance

    // our one and only instance, created on first call
    private static MultipleBusLinkModel instance = null;

    // since the static instance can only be accessed through this call, it is guaranteed to exist
    public static MultipleBusLinkModel Instance
    {
      get
      {
        // Created on first access through the protected constructor, which also subscribes to
        // resource model changes.
        if (instance == null)
          instance = new MultipleBusLinkModel();
        return instance;
      }
    }

    protected MultipleBusLinkModel()
    {
      // Any exception is logged and swallowed, so a failure partway through leaves later fields
      // unset. For example, a failure in UpdateBusSlave leaves the bus lists null and skips the
      // Changed subscription.
      try
      {
        logicalSourcesList = SystemResources.Frame.ListCollection.LogicalSources.ItemList as ObservableCollection<SourceDispItem>;
        // Takes a snapshot with ToList. Later changes to the frame's bus-linking list are not
        // reflected here unless LinkedSourceList is reassigned.
        linkedSourceList = SystemResources.Frame.MultipleBusLink.MultipleBusLinkingList.ItemList.ToList();
        isAutoScroll = true;
        isControlBusSelect = true;
        currentLinkList = new ObservableCollection<CurrentLinkItem>();
        masterSubstituitionTableNum = null;
        
        KnobControls = new MMS_Knob_Control[5];
        MasterKnobControl = null;
        masterBusSlave = new ObservableCollection<SlaveBus>();
        LogicalSourceFilterModel = new LogSrcFilterViewModel(0, 0);
        // Builds the aux, control and EDPM bus models before subscribing, so the handler always
        // finds ControlBusSlave populated.
        UpdateBusSlave();
        SystemResources.Frame.ResourceModel.Changed += OnResourceModelChanged;
      }
      catch (Exception e)
      {
        LogManager.LogException(e);
      }
    }

    #endregion

    public ushort SelectedLogicalSrc
    {
      get { return selectedLogicalSrc; }
      set
      {
        // Notifies only on a real change. DisplayedSelectedLogicalSrc is raised as well, since it
        // is presumably derived from this value.
        if (selectedLogicalSrc != value)
        {
          selectedLogicalSrc = value;
          OnPropertyChanged("SelectedLogicalSrc");
          OnPropertyChanged("DisplayedSelectedLogicalSrc");
        }
      }
    }

    public ObservableCollection<SourceDispItem> LogicalSourcesList
    {
      get { return logicalSourcesList; }
      set
      {
        try
        {
          logicalSourcesList = value;
          OnPropertyChanged("LogicalSourcesList");
        }
        catch (Exception e)
        {
          LogManager.LogException(e);
        }
      }
    }

    public void AddCurrentLinkList(CurrentLinkItem item)
    {
      try
      {
        // The collection already notifies on Add; the extra property notification also refreshes
        // bindings to the property itself.
        currentLinkList.Add(item);
        OnPropertyChanged("CurrentLinkList");
      }
      catch (Exception e)
      {
        LogManager.LogException(e);
      }
    }

    /// <summary>
    /// Returns a new array holding only the links whose linked logical source has a usable name. A
    /// null input returns null after the buffer has been cleared.
    /// </summary>
    private BusLinkingDispElem.DefinedLinkInfo[] GetFilteredList(BusLinkingDispElem.DefinedLinkInfo[] linkList)
    {
      filteredCurrentDefinedLink.Clear();
      String s;

      int j = 0;

      if (linkList == null)
        return null;

      BusLinkingDispElem.DefinedLinkInfo[] tempLinkList = new BusLinkingDispElem.DefinedLinkInfo[linkList.Length];

      for (int i = 0; i < linkList.Length; i++)
      {
        tempLinkList[i] = linkList[i];
      }

      for (int i = 0; i < tempLinkList.Length; i++)
      {
        // LinkedSourceID is one-based while the source list is zero-based. An ID of 3, for
        // example, reads LogicalSourcesList[2]; an ID of 0 would fall outside the list.
        int k = Convert.ToInt16(tempLinkList[i].LinkedSourceID);
        ObservableCollection<SourceDispItem> list = null;

        list = Instance.LogicalSourcesList;

        SourceDispItem item = null;

        item = list[k - 1];

        s = item.Name;
        // Entries whose source name is null or contains "N/A" or "TBD" are dropped; all others
        // keep their original order.
        if (s != null && !s.Contains("N/A") && !s.Contains("TBD"))
        {
          filteredCurrentDefinedLink.Add(tempLinkList[i]);
          j++;
        }
      }

      return filteredCurrentDefinedLink.ToArray();
    }

    public BusLinkingDispElem.DefinedLinkInfo[] CurrentDefinedLink
    {
      get
      {
        // Filtering runs on every read against the stored raw array, so a change in source names
        // shows up on the next get.
        return GetFilteredList(currentDefinedLink);
      }
      set
      {
        // Stores the unfiltered array; only the getter applies the name filter.
        currentDefinedLink = value;
        OnPropertyChanged("CurrentDefinedLink");
      }
    }

    private BusLinkingDispElem.DefinedLinkInfo[] currentDefinedLink;
    public List<BusLinkingDispElem> LinkedSourceList
    {
      get { return linkedSourceList; }
      set
      {
        try
        {
          linkedSourceList = value;
          OnPropertyChanged("LinkedSourceList");
        }
        catch (Exception e)
        {
          LogManager.LogException(e);
        }
      }
    }

    public bool IsAutoScroll
    {
      get { return isAutoScroll; }
      set
      {
        try 
        { 
          isAutoScroll = value; 
          OnPropertyChanged("IsAutoScroll"); 
        }
        catch (Exception ex) 
        { 
          LogManager.LogException(ex);
        }
      }
    }

    private SlaveBus masterFromBus;
    public SlaveBus MasterFromBus
    {
      get { return this.masterFromBus; }
      set
      {
        this.masterFromBus = value;
        OnPropertyChanged("MasterFromBus");
      }
    }

    private SlaveBus masterToBus;
    public SlaveBus MasterToBus
    {
      get { return this.masterToBus; }
      set
      {
        this.masterToBus = value;
        OnPropertyChanged("MasterToBus");
      }
    }

    public void UpdateSelectedLogicalSource(int srcIndex)
    {
      try
      {
        // Refreshes the source list before selecting, so the index is applied to current data.
        // Errors are logged and rethrown to the message that called this.
        UpdateLogicalSourceList();
        this.SelectedLogicalSrc = (ushort)srcIndex;
        SourceListInstance.SetSelectedID(srcIndex);
      }
      catch (Exception ex)
      {
        LogManager.LogException(ex);
        throw;
      }
    }

    public sealed class SelectionIndexEventArg : EventArgs
    {
      public int Index { get; set; }
      public SelectionIndexEventArg(int id)
      {
        this.Index = id;
      }
    }

    public event EventHandler<SelectionIndexEventArg> BringSourceIntoView;
    /// <summary>
    /// Raises BringSourceIntoView with the given index only when a handler is attached.
    /// </summary>
    private void OnBringSourceIntoView(int idx)
    {
      if (BringSourceIntoView != null)
        BringSourceIntoView(this, new SelectionIndexEventArg(idx));
    }

    public void UpdateMultipleBusLinkingModelList()
    {
      try
      {
        // Source of truth for substitution table numbers and names, one element per bus linking
        // entry.
        ObservableCollection<BusLinkingDispElem> srclist = SystemResources.Frame.MultipleBusLink.MultipleBusLinkingList.ItemList as ObservableCollection<BusLinkingDispElem>;

        // The list is rebuilt from scratch when it is missing or shorter than the source.
        // Otherwise existing items are updated in place by position, which keeps bound item
        // instances alive. Items beyond the source count are left untouched.
        if (MultipleBusLinkingModelList == null || MultipleBusLinkingModelList.Count < srclist.Count)
        {
          MultipleBusLinkingModelList = new ObservableCollection<MultipleBusLinkingModel>();

          foreach (BusLinkingDispElem elem in srclist)
          {
            MultipleBusLinkingModel rec = new MultipleBusLinkingModel();
            rec.SubstitutionTable = elem.SubstitutionTable;
            rec.SubstitutionTableName = elem.SubstitutionTableName;
            MultipleBusLinkingModelList.Add(rec);
          }
        }
        else
        {
          int i = 0;
          foreach (BusLinkingDispElem elem in srclist)
          {
            MultipleBusLinkingModelList[i].SubstitutionTable = elem.SubstitutionTable;
            MultipleBusLinkingModelList[i].SubstitutionTableName = elem.SubstitutionTableName;
            i++;
          }
        }
      }
      catch (Exception ex)
      {
        LogManager.LogException(ex);
        throw;
      }
    }

    private void OnResourceModelChanged(object sender, EventArgs e)
    {
      // Rebuilds every bus model list from the new resource counts. Each control bus then
      // recomputes its enabled state, since freshly built models start disabled until Update runs.
      UpdateBusSlave();
      foreach(var model in ControlBusSlave)
      {
        model.Update();
      }
      OnPropertyChanged("ControlBusSlave");
    }

    public List<EDPMChannelModel> EDPMBusSlave { get; private set; }
    public List<SlaveBusModel> AuxBusSlave { get; private set; }
    public List<ControlBusLinkModel> ControlBusSlave { get; private set; }
    public LogSrcFilterViewModel LogicalSourceFilterModel { get; private set; }

    /// <summary>
    /// Uses one running index across three stages, in order: aux buses, then ME control buses, then
    /// EDPM channels. Each model's BusIndex is therefore its position in that combined sequence.
    /// SystemBusIndex is the entry it reads in the frame's slave bus table.
    /// </summary>
    private void UpdateBusSlave()
    {
      int me_keyer_cnt = SystemResources.Frame.ResourceModel.NumberOfMEKeyer;
      if (IsSalsa && !MMS_Window_Model.GetInstance().Enable8KeyerSub) me_keyer_cnt = 6;

      AuxBusSlave = new List<SlaveBusModel>();
      var aux = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Aux").InnerText;
      // A count of 4 is widened to 6 columns to match the two invisible dummy models added below.
      // For example, 4 backgrounds and 2 keyers give 6 + 2 = 8 columns.
      MEColumnCount = (SystemResources.Frame.ResourceModel.NumberOfMEBackground == 4 ? 6 : SystemResources.Frame.ResourceModel.NumberOfMEBackground)
        + (SystemResources.Frame.ResourceModel.NumberOfMEKeyer == 4 ? 6 : SystemResources.Frame.ResourceModel.NumberOfMEKeyer);
      int index = 0;
      int me_keyer_background_cnt;
      for (var i = 0; i < Devices.Frame.Instance.ResourceModel.NumberOfAuxBusses; i++)
      {
        // The label has three parts: the localized "Aux" text with a one-based number, a line
        // break, and that bus's link name. For aux buses the display and system indices are the
        // same.
        var name = string.Format("{0}{1}\r\n{2}", aux, i + 1, SystemResources.Frame.MultipleBusLink.AuxBusLinkName[index].AuxBusName.Property);
        AuxBusSlave.Add(new SlaveBusModel(index, index, name, this));
        index++;
      }

      ControlBusSlave = new List<ControlBusLinkModel>();
      me_keyer_background_cnt = 0;
      for (int i = 1; i <= SystemResources.Frame.ME.Count; i++)
      {
        // The fourth and fifth ME blocks swap their system positions. With block size n =
        // backgrounds + keyers, the fourth block reads entries n further on and the fifth reads
        // entries n earlier.
        if (i == 4)
        {
          me_keyer_background_cnt = Devices.Frame.Instance.ResourceModel.NumberOfMEBackground + SystemResources.Frame.ResourceModel.NumberOfMEKeyer;
        }
        else if (i == 5)
        {
          me_keyer_background_cnt = -(Devices.Frame.Instance.ResourceModel.NumberOfMEBackground + SystemResources.Frame.ResourceModel.NumberOfMEKeyer);
        }
        else
        {
          me_keyer_background_cnt = 0;
        }
        // Background buses come first on screen but are stored after the keyers in the system
        // table, hence the + keyer count. For example, with no aux buses, 2 backgrounds and 3
        // keyers, ME1 backgrounds at index 0 and 1 read system entries 3 and 4.
        for (int j = 1; j <= Devices.Frame.Instance.ResourceModel.NumberOfMEBackground; j++)
        {
          ControlBusSlave.Add(new ControlBusLinkModel(index, index + SystemResources.Frame.ResourceModel.NumberOfMEKeyer + me_keyer_background_cnt, SystemResources.Frame.MultipleBusLink.SlaveBusses[index + SystemResources.Frame.ResourceModel.NumberOfMEKeyer + me_keyer_background_cnt].Name, this));
          index++;
        }
        if (SystemResources.Frame.ResourceModel.NumberOfMEBackground == 4)
        {
          // Dummies pad the row and do not advance index, so later system indices are unaffected.
          ControlBusSlave.Add(new ControlBusLinkDummyModel(this));
          ControlBusSlave.Add(new ControlBusLinkDummyModel(this));
        }

        // Keyers are stored before the backgrounds, hence the − background count. Continuing the
        // same example, keyers at index 2, 3 and 4 read system entries 0, 1 and 2. The keyer
        // number j − 1 is passed on for the enabled check.
        for (int j = 1; j <= SystemResources.Frame.ResourceModel.NumberOfMEKeyer; j++)
        {
          ControlBusSlave.Add(new ControlBusLinkModel(index, index - Devices.Frame.Instance.ResourceModel.NumberOfMEBackground + me_keyer_background_cnt, SystemResources.Frame.MultipleBusLink.SlaveBusses[index - Devices.Frame.Instance.ResourceModel.NumberOfMEBackground + me_keyer_background_cnt].Name, this, j - 1));
          index++;
        }
        if (SystemResources.Frame.ResourceModel.NumberOfMEKeyer == 4)
        {
          ControlBusSlave.Add(new ControlBusLinkDummyModel(this));
          ControlBusSlave.Add(new ControlBusLinkDummyModel(this));
        }
      }

      EDPMBusSlave = new List<EDPMChannelModel>();

      // EDPM channels continue from the running index, and their system index equals their display
      // index.
      for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfEDPMChannel; i++)
      {
        EDPMBusSlave.Add(new EDPMChannelModel(index, index, SystemResources.Frame.MultipleBusLink.SlaveBusses[index].Name, this));
        index++;
      }

    }

    /// <summary>
    /// Recomputes IsEnabled for each control bus model, dummies included. It does nothing before
    /// the lists are built.
    /// </summary>
    public void UpdateControlMEEnabled()
    {
      if (ControlBusSlave == null)
        return;
      foreach (var model in ControlBusSlave)
      {
        model.Update();
      }
    }

    public void UpdateEDPMEnabled()
    {
      if (EDPMBusSlave == null)
        return;
      foreach (var model in EDPMBusSlave)
      {
        model.Update();
      }
    }

    public void UpdateAuxName()
    {
      // Applies the same label format as UpdateBusSlave to the existing aux models, using BusIndex
      // both for the displayed number and for the link-name lookup.
      var aux = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Aux").InnerText;
      foreach (var aux_bus in AuxBusSlave)
      {
        var name = string.Format("{0}{1}\r\n{2}", aux, aux_bus.BusIndex + 1, SystemResources.Frame.MultipleBusLink.AuxBusLinkName[aux_bus.BusIndex].AuxBusName.Property);
        aux_bus.Name = name;
      }
    }

    /// <summary>
    /// A plain notifying record for one current link: its state, its master bus and its slave
    /// buses. Every set raises PropertyChanged, even when the value is unchanged.
    /// </summary>
    public class CurrentLinkItem : INotifyPropertyChanged
    {
      public event PropertyChangedEventHandler PropertyChanged;
      
      private eLinkableBusState busState;
      public eLinkableBusState BusState
      {
        get { return this.busState; }
        set
        {
          this.busState = value;
          OnPropertyChanged("BusState");
        }
      }
    
      private eBus masterBus;
      public eBus MasterBus
      {
        get { return this.masterBus; }
        set
        {
          this.masterBus = value;
          OnPropertyChanged("MasterBus");
        }
      }
    
      private ObservableCollection<SlaveBus> slavebusses;
      public ObservableCollection<SlaveBus> SlaveBusses
      {
        get { return this.slavebusses; }
        set
        {
          this.slavebusses = value;
          OnPropertyChanged("SlaveBusses");
        }
      }
    
      protected void OnPropertyChanged(string name)
      {
        // Copies the handler to a local so a concurrent unsubscribe cannot null it between the
        // check and the call.
        PropertyChangedEventHandler handler = PropertyChanged;
        if (handler != null)
        {
          handler(this, new PropertyChangedEventArgs(name));
        }
      }
    }
  }

  public class SlaveBusModel : ModelBase
  {
    /// <summary>
    /// Position in the combined aux, ME and EDPM sequence built by UpdateBusSlave.
    /// </summary>
    public int BusIndex { get; protected set; }
    /// <summary>
    /// Index into the frame's slave bus table, or the aux link-name table for aux buses. It differs
    /// from BusIndex only for ME control buses.
    /// </summary>
    public int SystemBusIndex { get; protected set; }
    protected MultipleBusLinkModel parent;
    private string name;
    public string Name
    {
      get { return name; }
      set
      {
        if (name != value)
        {
          this.name = value;
          OnPropertyChanged("Name");
        }
      }
    }

    private bool _isVisible = true;
    public bool IsVisible
    {
      get { return this._isVisible; }
      set
      {
        if (this._isVisible == value)
          return;
        this._isVisible = value;
        OnPropertyChanged("IsVisible");
      }
    }

    public SlaveBusModel(int index, int systemBusIndex, string name, MultipleBusLinkModel parent)
    {
      Name = name;
      this.parent = parent;
      BusIndex = index;
      SystemBusIndex = systemBusIndex;
    }
  }

  public class ControlBusLinkDummyModel : ControlBusLinkModel
  {
    /// <summary>
    /// An invisible placeholder with index −1 and no name. GetName returns an empty string for it
    /// and MEIndex stays 0, so its Update reads ME 0 without a keyer check.
    /// </summary>
    public ControlBusLinkDummyModel(MultipleBusLinkModel parent): base(-1, -1, null, parent, -1)
    {
      IsVisible = false;
    }
  }

  public class ControlBusLinkModel : SlaveBusModel
  {
    public int MEIndex { get; private set; }
    public int KeyerIndex { get; private set; }

    /// <summary>
    /// Maps the first word of a system bus name to an ME position. Names with any other prefix keep
    /// MEIndex at 0.
    /// </summary>
    Dictionary<string, int> Dic = new Dictionary<string, int>() { { "ME1", 0 }, { "ME2", 1 }, { "ME3", 2 }, { "PGM", 3 }, { "ME4", 4 } };
    public ControlBusLinkModel(int index, int systemBusIndex, string name, MultipleBusLinkModel parent, int keyerIndex = -1)
      : base(index, systemBusIndex, name, parent)
    {
      // Replaces the raw name stored by the base constructor with its localized form.
      this.Name = GetName(name);
      KeyerIndex = keyerIndex;
    }

    /// <summary>
    /// Expects at least two space-separated words. The second word is used as the localization key
    /// under SourceOps/BusLinks, and the first selects MEIndex. For example, "ME2 X" sets MEIndex
    /// to 1 and returns the text of the BusLinks/X node. If that node is missing, the result is an
    /// empty string.
    /// </summary>
    private string GetName(string name)
    {
      string busName = string.Empty;

      if (string.IsNullOrEmpty(name)) return busName;

      string[] tempBusName = name.Split(' ');

      var id = string.Format("//MMS_Master/SourceOps/BusLinks/{0}", tempBusName[1]);
      var xmlNode = LocalizationMgr.Instance.SelectSingleNode(id);
      if (xmlNode != null)
      {
        busName = string.Format("{0}", xmlNode.InnerText);
      }

      if (Dic.ContainsKey(tempBusName[0]))
      {
        MEIndex = Dic[tempBusName[0]];
      }

      return busName;
    }

    /// <summary>
    /// A bus counts as enabled only when both its ME and, for keyer buses, its keyer are enabled.
    /// Missing or null properties count as enabled.
    /// </summary>
    public void Update()
    {
      bool isME_Enabled = true;
      bool isKeyerEnalbed = true;
      if(SystemResources.Frame.ME[MEIndex].IsEnabled != null && SystemResources.Frame.ME[MEIndex].IsEnabled.Property != null)
      {
        isME_Enabled = Convert.ToBoolean(SystemResources.Frame.ME[MEIndex].IsEnabled.Property);
      }
      if (KeyerIndex != -1 &&
        SystemResources.Frame.ME[MEIndex].Keyers != null &&
        KeyerIndex < SystemResources.Frame.ME[MEIndex].Keyers.Count &&
        SystemResources.Frame.ME[MEIndex].Keyers[KeyerIndex].KeyerAvatar != null &&
        SystemResources.Frame.ME[MEIndex].Keyers[KeyerIndex].KeyerAvatar.Property != null)
      {
        // A keyer avatar value of −1 marks the keyer as not present, which disables its bus.
        isKeyerEnalbed = (Convert.ToInt16(SystemResources.Frame.ME[MEIndex].Keyers[KeyerIndex].KeyerAvatar.Property) == -1) ? false : true;
      }
      IsEnabled = isME_Enabled && isKeyerEnalbed;
    }

    private bool isEnabled;
    public bool IsEnabled
    {
      get { return this.isEnabled; }
      set
      {
        if (this.isEnabled != value)
        {
          this.isEnabled = value;
          OnPropertyChanged("IsEnabled");
        }
      }
    }
  }

  public class EDPMChannelModel : SlaveBusModel
  {
    private bool isEnabled;
    public bool IsEnabled {
      get { return this.isEnabled; }
      set {
        if (this.isEnabled != value) {
          this.isEnabled = value;
          OnPropertyChanged("IsEnabled");
        }
      }
    }

    /// <summary>
    /// The raw name doubles as the localization key. If no node matches, the raw name is kept.
    /// </summary>
    public EDPMChannelModel(int index, int systemBusIndex, string name, MultipleBusLinkModel parent)
      : base(index, systemBusIndex, name, parent)
    {
      var id = string.Format("//MMS_Master/SourceOps/BusLinks/{0}", name);
      var xmlNode = LocalizationMgr.Instance.SelectSingleNode(id);
      if (xmlNode != null)
      {
        Name = string.Format("{0}", xmlNode.InnerText);
      }
    }

    /// <summary>
    /// Every channel reads the first EDPM unit's enabled flag. A null value leaves IsEnabled
    /// unchanged, so it stays false until a value arrives.
    /// </summary>
    public void Update()
    {
      if (SystemResources.Frame.EDPM[0].IsEnabled.Property != null)
      {
        IsEnabled = Convert.ToBoolean(SystemResources.Frame.EDPM[0].IsEnabled.Property);
      }
    }
  }

  public class MultipleBusLinkingModel : ModelBase
  {
    #region Private members

    /// <summary>
    /// Mirrors BusLinkingDispElem.SubstitutionTable. Both setters notify only on a real change, so
    /// in-place refreshes that find equal values stay quiet.
    /// </summary>
    private ushort substitutionTable;
    private string substitutionTableName;

    #endregion

    #region Public members

    public ushort SubstitutionTable
    {
      get { return substitutionTable; }
      set
      {
        if (substitutionTable != value)
        {
          substitutionTable = value;
          OnPropertyChanged("SubstitutionTable");
        }
      }
    }

    public string SubstitutionTableName
    {
      get { return substitutionTableName; }
      set
      {
        if (substitutionTableName != value)
        {
          substitutionTableName = value;
          OnPropertyChanged("SubstitutionTableName");
        }
      }
    }

    #endregion

    public MultipleBusLinkingModel()
    {
      this.SubstitutionTable = 0;
      this.SubstitutionTableName = string.Empty;
    }
  }

  /// <summary>
  /// Each method wraps one update request for the bus link page. The UpdateUI of each message then
  /// calls the matching method on MultipleBusLinkModel.Instance.
  /// </summary>
  public class SourceOpsBusLinkUIUpdateMessageFactory
  {
    /// <summary>
    /// Create ME Enabled Message
    /// </summary>
    /// <param name="control">SourceOps_BusLink</param>
    /// <returns>UI Update Message</returns>
    public UIUpdateMessage CreateMEEnabledUIMessage(SourceOps_BusLink control)
    {
      UpdateControlBusEnabledMessage update = new UpdateControlBusEnabledMessage();
      update.TargetControl = control;
      return update;
    }

    /// <summary>
    /// Create EDPM enabled message
    /// </summary>
    /// <param name="control">SourceOps_BusLink</param>
    /// <returns></returns>
    public UIUpdateMessage CreateEDPMEnabledUIMessage(SourceOps_BusLink control)
    {
      UpdateEDPMEnabledMessage update = new UpdateEDPMEnabledMessage();
      update.TargetControl = control;
      return update;
    }

    public UIUpdateMessage CreateAuxNameUIMessage(SourceOps_BusLink control)
    {
      UpdateAuxNameMessage update = new UpdateAuxNameMessage();
      update.TargetControl = control;
      return update;
    }


    public UIUpdateMessage CreateUpdateLogicalSourceMessage(SourceOps_BusLink control, int index)
    {
      var update = new SourceOpsBuslinkLogicalSourceMessage();
      update.TargetControl = control;
      // The index is carried in the message and applied later by UpdateSelectedLogicalSource.
      update.SelectedSrcIndex = index;
      return update;
    }

    public UIUpdateMessage CreateUpdateMultipleBusLinkingListMessage(SourceOps_BusLink control)
    {
      var update = new SourceOpsBuslinkMultipleBusLinkingListMessage();
      update.TargetControl = control;
      return update;
    }
  }

  #region ME Enabled message
  public class UpdateControlBusEnabledMessage : UIUpdateMessage<SourceOps_BusLink>
  {
    public override void UpdateUI()
    {
      MultipleBusLinkModel.Instance.UpdateControlMEEnabled();
    }
  }
  #endregion

  public class SourceOpsBuslinkLogicalSourceMessage : UIUpdateMessage<SourceOps_BusLink>
  {
    public int SelectedSrcIndex { get; set; }

    public override void UpdateUI()
    {
      MultipleBusLinkModel.Instance.UpdateSelectedLogicalSource(SelectedSrcIndex);
    }

    public override int GetHashCode()
    {
      // Mixes in the source index, so messages for different sources hash differently.
      return base.GetHashCode() ^ SelectedSrcIndex.GetHashCode();
    }
  }

  public class SourceOpsBuslinkMultipleBusLinkingListMessage : UIUpdateMessage<SourceOps_BusLink>
  {
    public override void UpdateUI()
    {
      // Rebuilds or refreshes the substitution table list from the frame's current bus-linking
      // entries.
      MultipleBusLinkModel.Instance.UpdateMultipleBusLinkingModelList();
    }
  }

  #region EDPM Enabled message
  public class UpdateEDPMEnabledMessage : UIUpdateMessage<SourceOps_BusLink>
  {
    public override void UpdateUI()
    {
      MultipleBusLinkModel.Instance.UpdateEDPMEnabled();
    }
  }
  #endregion

  #region Update Aux Name message
  public class UpdateAuxNameMessage : UIUpdateMessage<SourceOps_BusLink>
  {
    public override void UpdateUI()
    {
      MultipleBusLinkModel.Instance.UpdateAuxName();
    }
  }
  #endregion

  /// <summary>
  /// UI change converter.
  /// </summary>
  public class NoneSelectedConverter : IValueConverter
  {
    /// <summary>
    /// Returns true only when the value converts to 0, and false for any other number. A null value
    /// or a failed conversion yields Binding.DoNothing, so the target keeps its value.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      try
      {
        if (value != null)
        {
          Int16 id = System.Convert.ToInt16(value);
          if (id == 0)
            return true;
          return false;
        }

        return Binding.DoNothing;
      }
      catch (Exception ex)
      {
        LogManager.LogException(ex);
        return Binding.DoNothing;
      }
    }

    public object ConvertBack(object value,
        Type targetType, object parameter, CultureInfo culture)
    {
      // Conversion is one way; changes from the target are ignored.
      return Binding.DoNothing;
    }
  }

  public class LinkedBusNameConverter : IValueConverter
  {
    /// <summary>
    /// Turns a control bus ID into a display name. ENone, or an ID with no matching slave bus,
    /// shows "---". Null input and conversion errors yield Binding.DoNothing.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      try
      {
        string busName;
        if (value != null)
        {
          busName = string.Empty;
          int ctrlBusID = System.Convert.ToInt32(value);
          if (ctrlBusID == System.Convert.ToInt32(eBus.ENone))
          {
            busName = "---";
          }
          else
          {
            // Matches on the bus enum value rather than on list position, so the order of
            // SlaveBusses does not matter.
            var slaveBus = SystemResources.Frame.MultipleBusLink.SlaveBusses.FirstOrDefault(x => (int)x.EBuses == ctrlBusID);
            if (slaveBus == null)
              busName = "---";
            else
              busName = slaveBus.Name;
          }

          return busName;
        }

        return Binding.DoNothing;
      }
      catch (Exception ex)
      {
        LogManager.LogException(ex);
        return Binding.DoNothing;
      }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return Binding.DoNothing;
    }
  }
}
