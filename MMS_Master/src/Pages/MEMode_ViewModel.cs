/*
 * Backs the ME mode page with one shared view model whose observable lists of ME, mode and keyer
 * buttons mirror Frame.ME for the selected ME. Each public Update* method is an entry point that
 * reruns a fixed sequence of private refreshers. The order matters because later steps read values
 * written by earlier ones: secondary-assignment checks feed keyer enabling, and the layered flags
 * feed program-output enabling and names. Program-output checks are decoded from bit masks by
 * BitConverterHelper. MEModeValidation moves MEs back to mode 0 when their mode's button is
 * disabled, and labels come from LocalizationMgr XPath lookups.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;

using Devices;
using SharedEnums;

using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using System.Windows;
using SoftwareOptItem = Devices.ListSoftwareOpt.SoftwareOptItem;
using RsrcAllocateItem = Devices.ListResourceAllocation.RsrcAllocateItem;


namespace MMS_Master.Pages
{
  /// <summary>
  /// The constructor stores itself in _instance, so Instance returns whichever object was
  /// constructed last, whether it was built by Instance or directly.
  /// </summary>
  public class MEMode_ViewModel : PageModelBase
  {
    #region Private Fields

    /// <summary>
    /// Looked up on every access, so each refresher reads whatever SystemResources.Frame holds at
    /// call time instead of a copy taken at construction.
    /// </summary>
    private static Frame Frame { get { return SystemResources.Frame; } }

    /// <summary>
    /// Index into Frame.ME, and the ME every refresher below reads from.
    /// </summary>
    private int selectedME = 0;
    /// <summary>
    /// Holds the mode value itself (0, 1 or 3, as compared in UpdatePGMOutEnabled), not the
    /// position of the mode button in ModeListModel.
    /// </summary>
    private int selectedMode = 0;
    private bool modeEnabled = true;
    /// <summary>
    /// Mirrored from Partitions[0].IsLayered and Partitions[1].IsLayered by UpdatePriSecLayered; in
    /// split mode they disable the B and D outputs and pick the output labels.
    /// </summary>
    private bool layeredPri = false;
    private bool layeredSec = false;
    private string selectedMEName = string.Empty;
    private string priorityCutoffText = string.Empty;
    private string pgmOutAName = string.Empty;
    private string pgmOutBName = string.Empty;
    private string pgmOutCName = string.Empty;
    private string pgmOutDName = string.Empty;
    private int pgmOutAPriorityCutoff = 0;
    private int pgmOutBPriorityCutoff = 0;
    private int pgmOutCPriorityCutoff = 0;
    private int pgmOutDPriorityCutoff = 0;

    #endregion Private Fields

    #region singleton

    // singleton Instance
    private static MEMode_ViewModel _instance;

    // singleton SyncRoot for lock
    private static readonly object syncLock = new object();

    #endregion singleton

    #region Public Properties

    public int SelectedME
    {
      get
      {
        return selectedME;
      }
      // Values not below Frame.ME.Count are ignored. On a change, SelectedMode is loaded from the
      // new ME's stored mode, or 0 when that is null, before SelectedME is announced. Listeners
      // therefore see the matching mode already in place.
      set
      {
        if (selectedME != value)
          if (value < Frame.ME.Count)
          {
            selectedME = value;
            if ((selectedME) < Frame.ME.Count)
            {
              if (Frame.ME[selectedME].Mode.Property != null)
              {
                SelectedMode = Convert.ToInt16(Frame.ME[selectedME].Mode.Property);
              }
              else
              {
                SelectedMode = 0;
              }
            }
            OnPropertyChanged("SelectedME");
          }
      }
    }
    public int SelectedMode
    {
      get
      {
        return selectedMode;
      }
      set
      {
        // Like every setter below, this raises PropertyChanged only when the value actually
        // changes, so assigning the same value again triggers no binding update.
        if (selectedMode != value)
        {
          selectedMode = value;
          OnPropertyChanged("SelectedMode");
        }
      }
    }
    public bool ModeEnabled
    {
      get
      {
        return modeEnabled;
      }
      set
      {
        if (modeEnabled != value)
        {
          modeEnabled = value;
          OnPropertyChanged("ModeEnabled");
        }
      }
    }
    
    public bool LayeredPri
    {
      get
      {
        return layeredPri;
      }
      set
      {
        if (layeredPri != value)
        {
          layeredPri = value;
          OnPropertyChanged("LayeredPri");
        }
      }
    }
    public bool LayeredSec
    {
      get
      {
        return layeredSec;
      }
      set
      {
        if (layeredSec != value)
        {
          layeredSec = value;
          OnPropertyChanged("LayeredSec");
        }
      }
    }
    
    public string SelectedMEName
    {
      get
      {
        return selectedMEName;
      }
      set
      {
        if (selectedMEName != value)
        {
          selectedMEName = value;
          OnPropertyChanged("SelectedMEName");
        }
      }
    }
    public string PriorityCutoffText
    {
      get
      {
        return priorityCutoffText;
      }
      set
      {
        if (priorityCutoffText != value)
        {
          priorityCutoffText = value;
          OnPropertyChanged("PriorityCutoffText");
        }
      }
    }
    public string PgmOutAName
    {
      get
      {
        return pgmOutAName;
      }
      set
      {
        if (pgmOutAName != value)
        {
          pgmOutAName = value;
          OnPropertyChanged("PgmOutAName");
        }
      }
    }
    public string PgmOutBName
    {
      get
      {
        return pgmOutBName;
      }
      set
      {
        if (pgmOutBName != value)
        {
          pgmOutBName = value;
          OnPropertyChanged("PgmOutBName");
        }
      }
    }
    public string PgmOutCName
    {
      get
      {
        return pgmOutCName;
      }
      set
      {
        if (pgmOutCName != value)
        {
          pgmOutCName = value;
          OnPropertyChanged("PgmOutCName");
        }
      }
    }
    public string PgmOutDName
    {
      get
      {
        return pgmOutDName;
      }
      set
      {
        if (pgmOutDName != value)
        {
          pgmOutDName = value;
          OnPropertyChanged("PgmOutDName");
        }
      }
    }
    public int PgmOutAPriorityCutoff
    {
      get
      {
        return pgmOutAPriorityCutoff;
      }
      set
      {
        if (pgmOutAPriorityCutoff != value)
        {
          pgmOutAPriorityCutoff = value;
          OnPropertyChanged("PgmOutAPriorityCutoff");
        }
      }
    }

    public int PgmOutBPriorityCutoff
    {
      get
      {
        return pgmOutBPriorityCutoff;
      }
      set
      {
        if (pgmOutBPriorityCutoff != value)
        {
          pgmOutBPriorityCutoff = value;
          OnPropertyChanged("PgmOutBPriorityCutoff");
        }
      }
    }

    public int PgmOutCPriorityCutoff
    {
      get
      {
        return pgmOutCPriorityCutoff;
      }
      set
      {
        if (pgmOutCPriorityCutoff != value)
        {
          pgmOutCPriorityCutoff = value;
          OnPropertyChanged("PgmOutCPriorityCutoff");
        }
      }
    }
    
    public int PgmOutDPriorityCutoff
    {
      get
      {
        return pgmOutDPriorityCutoff;
      }
      set
      {
        if (pgmOutDPriorityCutoff != value)
        {
          pgmOutDPriorityCutoff = value;
          OnPropertyChanged("PgmOutDPriorityCutoff");
        }
      }
    }

    // model to create data for ME List for UI
    public ObservableCollection<ME_Model> MEListModel { get; private set; }

    // model to create data for Mode button list for UI
    public ObservableCollection<ModeModel> ModeListModel { get; private set; }

    // model to create data for Secondary Assignment Button List for UI
    public ObservableCollection<KeyModel> SecAssignListModel { get; private set; }

    // model to create data for Primary Keyers Button List for UI
    public ObservableCollection<KeyModel> PriKeyerListModel { get; private set; }

    // model to create data for Secondary Keyers Button List for UI
    public ObservableCollection<KeyModel> SecKeyerListModel { get; private set; }

    // model to create data for Program Out Button List for UI
    public ObservableCollection<KeyModel> PgmOutAListModel { get; private set; }
    /// <summary>
    /// B, C and D are filled in the same loop as A, so all four lists have one item per keyer and
    /// position i refers to the same keyer in each.
    /// </summary>
    public ObservableCollection<KeyModel> PgmOutBListModel { get; private set; }
    public ObservableCollection<KeyModel> PgmOutCListModel { get; private set; }
    public ObservableCollection<KeyModel> PgmOutDListModel { get; private set; }

    #endregion Public Properties

    #region Constructor

    /// <summary>
    /// _instance is assigned before Initialize, so the KeyModel and ME_Model objects built during
    /// initialization are created with this object already registered as the singleton.
    /// </summary>
    public MEMode_ViewModel()
    {
      try
      {
        _instance = this;
        // Initialize reads Frame.ME and Frame.ME[0].Keyers, so the frame must already be
        // populated. An exception here is logged, and the instance may then be left with some
        // lists unassigned.
        Initialize();
        KnobControls = new MMS_Knob_Control[5];
        MasterKnobControl = null;

        // Read from Lacalization XML file
        PriorityCutoffText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Mode/PriorityCutoff").InnerText;
      }
      catch (Exception e)
      {
        LogManager.LogException(e);
      }

    }

    #endregion Constructor

    #region Public function

    // singleton implementation
    public static MEMode_ViewModel Instance
    {
      // The lock covers only this lazy creation; the constructor's own assignment to _instance is
      // not under it.
      get
      {
        lock (syncLock)
        {
          return _instance ?? (_instance = new MEMode_ViewModel());
        }
      }
    }

    /// <summary>
    /// The index argument is not read. Only ME enabling, secondary-assignment enabling and
    /// primary/secondary keyer enabling are refreshed; check states and outputs are left as they
    /// were.
    /// </summary>
    public void UpdateME(int index)
    {
      try
      {
        UpdateMEListModelIsEnable();
        UpdateSecAssignListModelIsEnable();
        UpdatePriKeyerListModelIsEnable();
      }
      catch (Exception e)
      {
        LogManager.LogException(e);
      }

    }

    /// <summary>
    /// Does nothing while the selected ME's mode is null. The index argument is not read;
    /// SelectedME decides which ME is refreshed.
    /// </summary>
    public void UpdateMode(int index)
    {
      if (Frame.ME[SelectedME].Mode.Property != null)
      {
        SelectedMode = Convert.ToInt16(Frame.ME[SelectedME].Mode.Property);

        // Secondary-assignment checks are set before UpdatePriKeyerListModelIsEnable, because that
        // method reads SecAssignListModel[i].IsChecked to decide between primary and secondary
        // keyers.
        UpdateSecAssignListModelIsEnable();
        UpdateSecAssignChecked();
        UpdatePriKeyerListModelIsEnable();
        UpdateKeyerVisibleChecked();
        // Output enabling and checks depend on SelectedMode, which was just refreshed above.
        UpdatePGMOutEnabled();
        UpdatePGMOutChecked();
        UpdatePriSecLayered();
        UpdateMENameDisplay();


        // Runs last so that a mode written to the frame that is not currently allowed is pushed
        // back to mode 0 on every ME, not only the selected one.
        MEModeValidation();
      }
    }


    /// <summary>
    /// Validating Mode
    /// </summary>
    /// <remarks>
    /// Setting default Mode when selecting unavailable Mode RSRC(i.e FlexiKey NP and DoubleTake)
    /// </remarks>
    private void MEModeValidation()
    {
      // validating DoubleTkae
      if (!ModeListModel[2].IsEnabled)  // SPLIT
      {
        // ModeListModel[2] carries mode value 3 (see InitializeModeListModel), so disabling that
        // button resets every ME whose mode is 3.
        foreach (MixEffectBase me in Frame.ME)
        {
          if (me.Mode.Property != null && (Convert.ToInt16(me.Mode.Property)).Equals((short)3))
            me.Mode.Property = 0; // PRGM Force Normal Mode       
        }
      }

      // validating Flexi Key
      if (!ModeListModel[1].IsEnabled)  // PROG_C/F
      {
        // ModeListModel[1] carries mode value 1. Only the frame property is written here;
        // SelectedMode and the buttons follow when the frame reports the change back.
        foreach (MixEffectBase me in Frame.ME)
        {
          if (me.Mode.Property != null && (Convert.ToInt16(me.Mode.Property)).Equals((short)1))
            me.Mode.Property = 0; // PRGM Force Normal Mode       
        }
      }
    
    }


    /// <summary>
    /// Layered flags are read first because both UpdatePgmOutName and the split-mode branch of
    /// UpdatePGMOutEnabled depend on them.
    /// </summary>
    public void UpdateLayered(int index)
    {
      UpdatePriSecLayered();
      UpdatePGMOutEnabled();
      UpdatePGMOutChecked();
    }

    /// <summary>
    /// Same order as the secondary-assignment part of UpdateMode: assignment checks, then keyer
    /// enabling that reads them, then outputs.
    /// </summary>
    public void UpdateSecAssign(int index)
    {
	    UpdateSecAssignListModelIsEnable();
      UpdateSecAssignChecked();
      UpdatePriKeyerListModelIsEnable();
      UpdateKeyerVisibleChecked();
      UpdatePGMOutEnabled();
      UpdatePGMOutChecked();
    }

    /// <summary>
    /// Keyer visibility comes from each keyer's SplitAssign, which also drives split-mode output
    /// enabling, so the outputs are recomputed afterwards.
    /// </summary>
    public void UpdatePriSecKeyerVisible(int index)
    {
      UpdatePriKeyerListModelIsEnable();
      UpdateKeyerVisibleChecked();
      UpdatePGMOutEnabled();
      UpdatePGMOutChecked();
    }

    /// <summary>
    /// UpdateKeyerVisibleChecked runs here as well, because SplitAssign feeds both the keyer checks
    /// and the split-mode output enabling.
    /// </summary>
    public void UpdatePgmOut(int index)
    {
      UpdateKeyerVisibleChecked();
      UpdatePGMOutEnabled();
      UpdatePGMOutChecked();
    }

    /// <summary>
    /// Same ordering as UpdateMode, except that the layered flags are refreshed before the
    /// program-output enabling, because until then they still hold the previous ME's. Mode
    /// enabling comes last because it depends only on SelectedME.
    /// </summary>
    public void UpdateSelectedME(int index)
    {
      UpdateSecAssignListModelIsEnable();
      UpdateSecAssignChecked();
      UpdatePriKeyerListModelIsEnable();
      UpdateKeyerVisibleChecked();
      UpdatePriSecLayered();
      UpdatePGMOutEnabled();
      UpdatePGMOutChecked();
      UpdateSelectedMEName();
      UpdateModeEnabled(SelectedME);
    }
    
    public void UpdateModeEnabled(int index)
    {
      // If ItemList is not an ObservableCollection of RsrcAllocateItem, the cast gives null and
      // ModeEnabled keeps its previous value. It is also left unchanged when no row's MEID matches
      // SelectedME.
      ObservableCollection<RsrcAllocateItem> allocateItem = Frame.ListCollection.ResourceAllocation.ItemList as ObservableCollection<RsrcAllocateItem>;

      if (allocateItem != null)
      {
        // find the row for the ME (ME 1, ME5..)
        for (int i = 0; i < allocateItem.Count; i++)
        {
          if (allocateItem[i].MEID.Equals(SelectedME))
          {
            // The matched row and the row after it, when there is one, are both read. An
            // allocation of 2 in either row turns mode selection off for
            // the selected ME. The index argument is ignored; SelectedME decides the row.
            int item_i        = allocateItem[i].Allocation;

            // When the match is the last row, the next allocation counts as 0. For example, rows
            // with allocations 1 then 2 disable the mode, and a single matching row with
            // allocation 1 enables it.
            int item_next     = (i + 1 < allocateItem.Count) ? allocateItem[i + 1].Allocation : 0;

            if ((item_i == 2) || (item_next == 2)) // ME1 is already double take
              ModeEnabled = false;
            else
              ModeEnabled = true;
            break;
          }
        }
      }
    }

    public void UpdateFlexiKeyDoubleTake()
    {
      // Like the cast above, a list of another type yields null, and then the buttons and the
      // frame are left untouched.
      List<SoftwareOptItem> softwareOpt = Frame.ListCollection.SoftwareOptions.ItemList as List<SoftwareOptItem>;

      // Entry [8] is the one read, so at least nine entries are required. The flags compare
      // exactly to "Yes", so any other text, including "yes", disables the button.
      if (softwareOpt != null && softwareOpt.Count >= 9)
      {
        // [8] Flexi Keyer NP Enable	
        bool flexiKeyNP = (softwareOpt[8].FlexiKeyEnable == "Yes") ? true : false;

        // [8] Double Take Enable
        bool doubleTake = (softwareOpt[8].DoubleTakeEnable == "Yes") ? true : false;

        // set Button IsEnabled for flexi key
        ModeListModel[1].IsEnabled = flexiKeyNP;

        // set Button IsEnabled for Double Take
        ModeListModel[2].IsEnabled = doubleTake;

        // After a button is disabled, any ME already in that mode is forced back to mode 0.
        MEModeValidation();
      }
    }
    
    /// <summary>
    /// Returns bit 'power' of 'value'. Bits 0 to 5 are decoded by default, and bits 0 to 7 when
    /// IsSalsa is true; a power outside that range returns false. Negative values leave every bit
    /// false. A value that is an exact multiple of the next power of two, such as 64 with bits 0 to
    /// 5, also yields all false, because the top power never divides it with a remainder and is
    /// never equal to it.
    /// </summary>
    public bool BitConverterHelper(int value, int power)
    {
      // find the array size (5 bit => 5+1)
      int maxSize = 5;
      if (IsSalsa)
      {
        maxSize = 7;
      }
      bool[] array = new bool[maxSize + 1];

      // intialize array with FALSE
      for (int i = 0; i < array.Length; i++)
      {
       array[i] = false;
      }

      // set the value as true
      // ex. value = 11 => (1011 => 8 + 0 + 2 + 1)
      // array[0] = true;
      // array[1] = true;
      // array[2] = false;
      // array[3] = true;
      // array[4] = false;
      // array[5] = false;
      for (int i = maxSize; i >= 0; i--)
      {
        // The loop goes from the highest power down and subtracts each power it marks, so the
        // remainder always fits below the powers still to be checked.
        int powerofTwo = (int)Math.Pow(2, i);        
        
        if ((value >= powerofTwo))
        {
          if (value == powerofTwo)
          {
            array[i] = true;
            value = value - powerofTwo;
          }
          else if ((value % powerofTwo) >= 1)
          {
            array[i] = true;
            value = value - powerofTwo;
          }
        }
      }
      

      // return proper bit based on power
      return (power < array.Length) ? array[power] : false;
    }

    #endregion Public Function

    #region Private Functions

    /// <summary>
    /// Order matters only in that every list must exist before any Update* method runs, since the
    /// refreshers index these lists without null checks.
    /// </summary>
    private void Initialize()
    {
      InitializeMEListModel();
      InitializeModeListModel();      
      InitializeKeyModelListModel();
    }

    private void InitializeMEListModel()
    {
      MEListModel = new ObservableCollection<ME_Model>();

      // One ME_Model per frame ME, so MEListModel[i] always corresponds to Frame.ME[i].
      for (int i = 0; i < Frame.ME.Count; i++)
      {
        MEListModel.Add(new ME_Model(i, this));
      }
    }

    private void InitializeModeListModel()
    {
      ModeListModel = new ObservableCollection<ModeModel>();

      // Button positions 0, 1 and 2 carry mode values 0, 1 and 3; there is no button for 2. Code
      // that indexes this list by position, such as MEModeValidation and UpdateFlexiKeyDoubleTake,
      // relies on this order.
      ModeListModel.Add(new ModeModel(0, this));
      ModeListModel.Add(new ModeModel(1, this));
      ModeListModel.Add(new ModeModel(3, this));
    }

    private void InitializeKeyModelListModel()
    {
      // Number of Keyer == Number of keys per ME
      SecAssignListModel = new ObservableCollection<KeyModel>();
      PriKeyerListModel = new ObservableCollection<KeyModel>();
      SecKeyerListModel = new ObservableCollection<KeyModel>();
      PgmOutAListModel = new ObservableCollection<KeyModel>();
      PgmOutBListModel = new ObservableCollection<KeyModel>();
      PgmOutCListModel = new ObservableCollection<KeyModel>();
      PgmOutDListModel = new ObservableCollection<KeyModel>();
      // All seven lists are sized by ME 0's keyer count. Refreshers guard keyer access with
      // Keyers.Count checks or a second loop bound, so an ME with fewer keyers leaves the extra
      // buttons untouched or treats them as enabled.
      for (int i = 0; i < Frame.ME[0].Keyers.Count; i++)
      {
        SecAssignListModel.Add(new KeyModel(i, this));
        PriKeyerListModel.Add(new KeyModel(i, this));
        SecKeyerListModel.Add(new KeyModel(i, this));
        PgmOutAListModel.Add(new KeyModel(i, this));
        PgmOutBListModel.Add(new KeyModel(i, this));
        PgmOutCListModel.Add(new KeyModel(i, this));
        PgmOutDListModel.Add(new KeyModel(i, this));
      }
    }

    /// <summary>
    /// The label is the ME name, then a line break, then the localized mode text. An ME whose mode
    /// is null shows only its name.
    /// </summary>
    private void UpdateMENameDisplay()
    {
      int meDispID = 0;
      string meModeText = string.Empty;
      for (int i = 0; i < Frame.ME.Count; i++)
      {
        meDispID = i + 1;
        if (Frame.ME[i].Mode.Property != null)
        {
          // The mode is parsed from its text form into eMEModeType, so the property may hold
          // either the number or the enum name. Text that matches neither makes Enum.Parse throw.
          meModeText = IntToMode((eMEModeType)Enum.Parse(typeof(eMEModeType), Frame.ME[i].Mode.Property.ToString()));
          MEListModel[i].Name = GetMEDisplayName(i) + "\n" + meModeText;
        }
        else
        {
          MEListModel[i].Name = GetMEDisplayName(i);
        }
      }
    }

    private void UpdateSelectedMEName()
    {
      SelectedMEName = GetMEDisplayName(SelectedME);
    }

    /// <summary>
    /// Indexes 0 to 2 show the ME_ text followed by meID + 1. Index 3 shows the PgmPst text. Index
    /// 4 shows ME_ followed by 4, because index 3 does not use a number. Indexes above 4 show "BME
    /// n"; for example, with NumberOfMEPerFrame equal to 5, index 5 becomes "BME 1".
    /// </summary>
    private static string GetMEDisplayName(int meID)
    {
      int meDispID = meID + 1;      
      string meName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/ME_").InnerText + meDispID.ToString();

      if (meID == 4)
      {
        meName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/ME_").InnerText + (meID).ToString();
      }
      else if (meID == 3)
      {
        meName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/PgmPst").InnerText;
      }
      else if (meID > 4)
      {
        meName = "BME " + (meID - Frame.Instance.ResourceModel.NumberOfMEPerFrame + 1).ToString();
      }

      return meName;
    }

    /// <summary>
    /// Any mode other than Normal, ProgCFShort or Split falls back to the Normal text.
    /// </summary>
    private static string IntToMode(eMEModeType mode)
    {
      if (mode == eMEModeType.Normal) return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Mode/Normal").InnerText;
      else if (mode == eMEModeType.ProgCFShort) return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Mode/ProgCFShort").InnerText;
      else if (mode == eMEModeType.Split) return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Mode/Split").InnerText;      
      else return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Mode/Normal").InnerText;    // Use Normal as default
    }

    private void UpdateMEListModelIsEnable()
    {
      for (int i = 0; i < Frame.ME.Count; i++)
      {
        //in Standard PS, BME is hidden
        if (!MMS_Window_Model.GetInstance().EnableBMESub && (int)Frame.ME[i].DID > 33554436)
        {
          return;
        }

        // IsEnable
        if (Frame.ME[i].IsEnabled.Property != null)
        {
          MEListModel[i].IsEnabled = Convert.ToBoolean(Frame.ME[i].IsEnabled.Property);
        }
      }
    }

    private void UpdateSecAssignListModelIsEnable()
    {
      // Secondary Assignment is always visible, but could be disabled for certain modes

      bool isEnable = true;

      // Avatar
      if (Frame.ME[SelectedME].MEAvatar.Property != null)
      {
        int avatar = Convert.ToInt16(Frame.ME[SelectedME].MEAvatar.Property);
        eMEincarnation mEAvatar = (eMEincarnation)Enum.ToObject(typeof(eMEincarnation), avatar);

        for (int i = 0; i < SecAssignListModel.Count; i++)
        {
          isEnable = true;

          if (i < Frame.ME[SelectedME].Keyers.Count && Frame.ME[SelectedME].Keyers[i].KeyerAvatar.Property != null)
          {
            isEnable = (Convert.ToInt16(Frame.ME[SelectedME].Keyers[i].KeyerAvatar.Property) == -1) ? false : true;
          }

          SecAssignListModel[i].IsEnabled = isEnable;
        }
      }
    }

    private void UpdateSecAssignChecked()
    {
      int meAssign = 0;
      eMEPartitionType enum_assign = eMEPartitionType.Both;
      bool isChecked = false;

      // The loop stops at whichever is shorter, the button list or the selected ME's keyers. A
      // keyer with a null LevelAssign keeps its previous check.
      int maxJ = Frame.ME[SelectedME].Keyers.Count;

      for (int i = 0, j = 0; i < SecAssignListModel.Count && j < maxJ; i++, j++)
      {
        if (Frame.ME[SelectedME].Keyers[j].LevelAssign.Property != null)
        {
          meAssign = Convert.ToInt16(Frame.ME[SelectedME].Keyers[j].LevelAssign.Property);
          enum_assign = (eMEPartitionType)Enum.ToObject(typeof(eMEPartitionType), meAssign);

          // Only Secondary checks the box. Primary, Both and any other value leave it unchecked.
          if (enum_assign.Equals(eMEPartitionType.Primary))
          {
            // Primary
            isChecked = false;
          }
          else if (enum_assign.Equals(eMEPartitionType.Secondary))
          {
            // Secondary
            isChecked = true;
          }
          else
          {
            // Disabled state
            isChecked = false;
          }

          SecAssignListModel[i].IsChecked = isChecked;
        }
      }
    }

    /// <summary>
    /// Must run after UpdateSecAssignChecked. Each keyer is offered on the primary side unless it
    /// is checked as secondary, in which case only the secondary side is offered.
    /// </summary>
    private void UpdatePriKeyerListModelIsEnable()
    {
      bool isEnablePri = true;
      bool isEnableSec = false;

      // Avatar
      if (Frame.ME[SelectedME].MEAvatar.Property != null)
      {
        int avatar = Convert.ToInt16(Frame.ME[SelectedME].MEAvatar.Property);
        eMEincarnation mEAvatar = (eMEincarnation)Enum.ToObject(typeof(eMEincarnation), avatar);

        for (int i = 0; i < PriKeyerListModel.Count; i++)
        {
          isEnablePri = true;
          isEnableSec = false;

          if (SecAssignListModel[i].IsChecked)
          {
            isEnablePri = false;
            isEnableSec = true;
          }

          bool isKeyAvatarEnable = true;

          if (i < Frame.ME[SelectedME].Keyers.Count && Frame.ME[SelectedME].Keyers[i].KeyerAvatar.Property != null)
          {
            isKeyAvatarEnable = (Convert.ToInt16(Frame.ME[SelectedME].Keyers[i].KeyerAvatar.Property) == -1) ? false : true;
          }

          // The KeyerAvatar rule applies to both sides. For example, a secondary-assigned keyer
          // with avatar 2 gives primary disabled and secondary enabled, while avatar -1 disables
          // both.
          PriKeyerListModel[i].IsEnabled = (isEnablePri && isKeyAvatarEnable);
          SecKeyerListModel[i].IsEnabled = (isEnableSec && isKeyAvatarEnable);
        }        
      }
    }

    private void UpdateKeyerVisibleChecked()
    {
      int maxJ = Frame.ME[SelectedME].Keyers.Count;

      for (int i = 0, j=0; i < PgmOutAListModel.Count && j < maxJ; i++, j++)
      {
        if (Frame.ME[SelectedME].Keyers[j].SplitAssign.Property != null)
        {
          bool isChecked = false;
          int keyVis = Convert.ToInt16(Frame.ME[SelectedME].Keyers[j].SplitAssign.Property);
          eMEPartitionType eKeyVis = (eMEPartitionType)Enum.ToObject(typeof(eMEPartitionType), keyVis);
          
          // checking both U/S & D/S
          switch (eKeyVis)
          {
            case eMEPartitionType.Both:
              isChecked = true;

              break;
            case eMEPartitionType.Primary:
            case eMEPartitionType.Secondary:
              isChecked = false;

              break;
          }

          PriKeyerListModel[i].IsChecked = isChecked;
          SecKeyerListModel[i].IsChecked = isChecked;
        }
      }
    }

    private void UpdatePGMOutEnabled()
    {
      // Mode values other than 0, 1 and 3 match no branch and leave every output button as it was.
      if (SelectedMode.Equals(0))
      {
        // Normal mode
        for (int i = 0; i < PgmOutBListModel.Count; i++)
        {
          bool isEnable = true;

          // Normal mode: only Program A is enabled
          PgmOutBListModel[i].IsEnabled = false;
          PgmOutCListModel[i].IsEnabled = false;
          PgmOutDListModel[i].IsEnabled = false;

          if (i < Frame.ME[SelectedME].Keyers.Count && Frame.ME[SelectedME].Keyers[i].KeyerAvatar.Property != null)
          {
            isEnable = (Convert.ToInt16(Frame.ME[SelectedME].Keyers[i].KeyerAvatar.Property) == -1) ? false : true;
          }

          // In mode 0 only output A can be enabled, still subject to the KeyerAvatar rule.
          PgmOutAListModel[i].IsEnabled = isEnable;
        }
      }
      else if (SelectedMode.Equals(1))
      {
        // Prog cut/fade mode
        for (int i = 0; i < PgmOutAListModel.Count; i++)
        {
          bool isEnable = true;
          if (i < Frame.ME[SelectedME].Keyers.Count && Frame.ME[SelectedME].Keyers[i].KeyerAvatar.Property != null)
          {
            isEnable = (Convert.ToInt16(Frame.ME[SelectedME].Keyers[i].KeyerAvatar.Property) == -1) ? false : true;
          }

          PgmOutAListModel[i].IsEnabled = isEnable;
          PgmOutBListModel[i].IsEnabled = isEnable;
          PgmOutCListModel[i].IsEnabled = isEnable;
          PgmOutDListModel[i].IsEnabled = isEnable;
        }
      }
      else if (SelectedMode.Equals(3))
      {
        // Split mode: Program A & B are for Primary, Program C & D are for Secondary
        int maxJ = Frame.ME[SelectedME].Keyers.Count;

        for (int i = 0, j = 0; i < PgmOutAListModel.Count && j < maxJ; i++, j++)
        {
          if (Frame.ME[SelectedME].Keyers[j].SplitAssign.Property != null)
          {
            int data = Convert.ToInt16(Frame.ME[SelectedME].Keyers[j].SplitAssign.Property);
            eMEPartitionType enum_data = (eMEPartitionType)Enum.ToObject(typeof(eMEPartitionType), data);
            bool isEnable = true;
            if (j < Frame.ME[SelectedME].Keyers.Count && Frame.ME[SelectedME].Keyers[j].KeyerAvatar.Property != null)
            {
              isEnable = (Convert.ToInt16(Frame.ME[SelectedME].Keyers[j].KeyerAvatar.Property) == -1) ? false : true;
            }
            PgmOutAListModel[i].IsEnabled = GetKeyerPrimary(enum_data) && isEnable;
            PgmOutBListModel[i].IsEnabled = GetKeyerPrimary(enum_data) && isEnable;
            PgmOutCListModel[i].IsEnabled = GetKeyerSecondary(enum_data) && isEnable;
            PgmOutDListModel[i].IsEnabled = GetKeyerSecondary(enum_data) && isEnable;
          }
          else
          {
            bool isEnable = true;
            if (j < Frame.ME[SelectedME].Keyers.Count && Frame.ME[SelectedME].Keyers[j].KeyerAvatar.Property != null)
            {
              isEnable = (Convert.ToInt16(Frame.ME[SelectedME].Keyers[j].KeyerAvatar.Property) == -1) ? false : true;
            }
            PgmOutAListModel[i].IsEnabled = isEnable;
            PgmOutBListModel[i].IsEnabled = isEnable;
            PgmOutCListModel[i].IsEnabled = isEnable;
            PgmOutDListModel[i].IsEnabled = isEnable;
          }

          // overwrite PgmOutBListModel & PgmOutDListModel
          if (LayeredPri.Equals(true) && LayeredSec.Equals(true))
          {
            // disable both B and D
            PgmOutBListModel[i].IsEnabled = false;
            PgmOutDListModel[i].IsEnabled = false;
          }
          else if (LayeredPri.Equals(true))
          {
            // disable B
            PgmOutBListModel[i].IsEnabled = false;
          }
          else if (LayeredSec.Equals(true))
          {
            // disable D
            PgmOutDListModel[i].IsEnabled = false;
          }
        }
      }
    }

    /// <summary>
    /// A layered side shows one combined label on its first output and an empty label on its
    /// second: AB with B blank for primary, CD with D blank for secondary.
    /// </summary>
    private void UpdatePgmOutName()
    {            
      if (!LayeredPri.Equals(true) && !LayeredSec.Equals(true))
      {
        // Normal mode
        PgmOutAName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Mode/PgmOutA").InnerText;
        PgmOutBName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Mode/PgmOutB").InnerText;
        PgmOutCName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Mode/PgmOutC").InnerText;
        PgmOutDName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Mode/PgmOutD").InnerText;
      }
      else if (LayeredPri.Equals(true) && LayeredSec.Equals(true))
      {
        // // both Primary and secodnary are layered
        PgmOutAName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Mode/PgmOutAB").InnerText;
        PgmOutBName = string.Empty;
        PgmOutCName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Mode/PgmOutCD").InnerText;
        PgmOutDName = string.Empty;
      }
      else if (LayeredPri.Equals(true))
      {
        // The primary ME is layered; the secondary ME is independent
        PgmOutAName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Mode/PgmOutAB").InnerText;
        PgmOutBName = string.Empty; ;
        PgmOutCName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Mode/PgmOutC").InnerText;
        PgmOutDName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Mode/PgmOutD").InnerText;
      }
      else if (LayeredSec.Equals(true))
      {
        // The primary ME is independent; the secondary ME is layered
        PgmOutAName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Mode/PgmOutA").InnerText;
        PgmOutBName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Mode/PgmOutB").InnerText;
        PgmOutCName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Mode/PgmOutCD").InnerText;
        PgmOutDName = string.Empty;
      }
    }

    /// <summary>
    /// Any value other than Primary, Both or Secondary falls through and returns false;
    /// GetKeyerSecondary does the same.
    /// </summary>
    private static bool GetKeyerPrimary(eMEPartitionType splitAssign)
    {
      bool Primary = false;

      switch (splitAssign)
      {
        case eMEPartitionType.Primary:
        case eMEPartitionType.Both:
          Primary = true;
          break;
        case eMEPartitionType.Secondary:
          Primary = false;
          break;
      }

      return Primary;
    }

    private static bool GetKeyerSecondary(eMEPartitionType splitAssign)
    {
      bool secondary = false;

      switch (splitAssign)
      {
        case eMEPartitionType.Secondary:
        case eMEPartitionType.Both:
          secondary = true;
          break;
        case eMEPartitionType.Primary:
          secondary = false;
          break;
      }

      return secondary;
    }


    private void UpdatePGMOutChecked()
    {
      // In mode 0, output A is shown checked for every keyer regardless of what the frame holds.
      if (SelectedMode.Equals(0))
      {
        // Normal mode
        for (int i = 0; i < PgmOutAListModel.Count; i++)
        {
          PgmOutAListModel[i].IsChecked = true;
          PgmOutBListModel[i].IsChecked = false;
          PgmOutCListModel[i].IsChecked = false;
          PgmOutDListModel[i].IsChecked = false;
        }
      }
      else if (SelectedMode.Equals(1))
      {
        // Prog cut/fade mode
        if (Frame.ME[SelectedME].PGMOutputs[0].Enable.Property != null
            && Frame.ME[SelectedME].PGMOutputs[1].Enable.Property != null
            && Frame.ME[SelectedME].PGMOutputs[2].Enable.Property != null
            && Frame.ME[SelectedME].PGMOutputs[3].Enable.Property != null)
        {
          SetPGMOutChecked(PgmOutAListModel, "A", Convert.ToInt16(Frame.ME[SelectedME].PGMOutputs[0].Enable.Property));
          SetPGMOutChecked(PgmOutBListModel, "B", Convert.ToInt16(Frame.ME[SelectedME].PGMOutputs[1].Enable.Property));
          SetPGMOutChecked(PgmOutCListModel, "C", Convert.ToInt16(Frame.ME[SelectedME].PGMOutputs[2].Enable.Property));
          SetPGMOutChecked(PgmOutDListModel, "D", Convert.ToInt16(Frame.ME[SelectedME].PGMOutputs[3].Enable.Property));
        }
      }
      else if (SelectedMode.Equals(3))
      {
        // Split mode
        if (Frame.ME[SelectedME].Partitions[0].PGMOutputs[0].Enable.Property != null
          && Frame.ME[SelectedME].Partitions[0].PGMOutputs[1].Enable.Property != null
          && Frame.ME[SelectedME].Partitions[1].PGMOutputs[0].Enable.Property != null
          && Frame.ME[SelectedME].Partitions[1].PGMOutputs[1].Enable.Property != null)
        {
          SetPGMOutChecked(PgmOutAListModel, "A", Convert.ToInt16(Frame.ME[SelectedME].Partitions[0].PGMOutputs[0].Enable.Property));
          SetPGMOutChecked(PgmOutBListModel, "B", Convert.ToInt16(Frame.ME[SelectedME].Partitions[0].PGMOutputs[1].Enable.Property));
          SetPGMOutChecked(PgmOutCListModel, "C", Convert.ToInt16(Frame.ME[SelectedME].Partitions[1].PGMOutputs[0].Enable.Property));
          SetPGMOutChecked(PgmOutDListModel, "D", Convert.ToInt16(Frame.ME[SelectedME].Partitions[1].PGMOutputs[1].Enable.Property));
        }
      }
    }

    /// <summary>
    /// Item i is checked when bit i of data is set. For example, data 5 checks items 0 and 2, and
    /// bus "B" with item 2 builds "B2" and reads bit 1.
    /// </summary>
    private void SetPGMOutChecked(ObservableCollection<KeyModel> pgmOut, string bus, int data)
    {
      string busNum = bus;
      int power = 0;

      // find ProgramOutputListModel[Num-1].IsChecked
      for (int i = 0; i < pgmOut.Count; i++)
      {
        int listModelNum = i + 1;
        busNum = bus + listModelNum;

        // The position is taken from the first character after the bus letter, not from the letter
        // itself, so the bus argument only forms the string.
        power = Convert.ToInt16(busNum[1].ToString()) - 1;
        
        if (BitConverterHelper(data, power))
        {
          pgmOut[i].IsChecked = true;
        }
        else
        {
          pgmOut[i].IsChecked = false;
        }
      }
    }

    private void UpdatePriSecLayered()
    {
      // If either IsLayered is null, both flags keep their previous values, but the output names
      // are still refreshed from them.
      if (Frame.ME[SelectedME].Partitions[0].IsLayered.Property != null
        && Frame.ME[SelectedME].Partitions[1].IsLayered.Property != null)
      {
        LayeredPri = Convert.ToBoolean(Frame.ME[SelectedME].Partitions[0].IsLayered.Property);
        LayeredSec = Convert.ToBoolean(Frame.ME[SelectedME].Partitions[1].IsLayered.Property);
      }

      // when Primary/Secondary IsLayered changes, Program out text should be changes too
      UpdatePgmOutName();
    }
    #endregion Private Functions
  }
}
