/*
 * Backs the panel-preferences user-interaction page. The view model is reached through a lazily
 * created Instance, and its constructor builds the bindable lists once: machine controllers, 32
 * external-device slots, ME rows with their keyers, and five background-selector and panel-layout
 * slots. The Update methods read current values from SystemResources.Frame, Panel.Instance and
 * ClipStore and copy them into properties, and those setters raise change notifications only when
 * the value differs. The static ExtDevListModel is shared with the nested ExtDevViewSource, which
 * puts slots 28–31 ahead of slots 0–27 and filters them through IsExtDevVisible, so the list must
 * exist before that source is first built. Most readers log an exception instead of rethrowing it,
 * so a failed read leaves the previous state on screen.
 */
namespace MMS_Master.Pages.UserSetups.PanelPrefs 
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Devices;
    using Devices.CplParameters;
    using E_PanelTransRateDisplay = Devices.CPLClientDotNet.E_PanelTransRateDisplay;
    using E_PanelTransCutButtonLayout = Devices.CPLClientDotNet.E_PanelTransCutButtonLayout;
    using E_SrcMachineControl = SharedEnums.eMachineControl;
    using E_SrcMachineProtocolType = SharedEnums.eSrcMachineProtocolType;
    using MMS_Master.Localization;
    using MMS_Master.Models.UserSetups;
    using System.ComponentModel;
    using System.Net;
    using System.Windows;
    using System.Collections.ObjectModel;
    using System.Windows.Data;
    using System.Windows.Threading;

    /// <summary>
    /// Setup Panel Preferences User Interactions View Model
    /// </summary>
    public class UserSetups_PPPanelUserInteractions_ViewModel : PageModelBase
    {
        #region "FIELDS"

        private LanguageInfo masterLanguage;

        // Key Prior
        private bool isAdjustLinearKeyCMClipGain;
        private bool isLuminanceKeyCMClipGain;
        private bool isChromaKeyCMClipGain;
        private E_PanelTransRateDisplay transRateDisplay;

        // Transition
        private E_PanelTransCutButtonLayout transCutButtonLayout;

        // Panel Appearance
        private object menuBrightnessKnobValue;
        private object oledBrightnessKnobValue;
        private object textBrightnessKnobValue;
        private object hiTallyBrightnessKnobValue;
        private object lowTallyBrightnessKnobValue;

        // Router
        private bool isAutoScroll;
       
        /// <summary>
        /// Holds the shared ExtDevViewSource singleton, assigned in the constructor;
        /// UpdateExtDevViewSourceRefresh asks it to re-run its filter after the slots change.
        /// </summary>
        private ExtDevViewSource extDevViewSourceList;

        private ObservableCollection<MachineControlModel> machineControlModelList;
        /// <summary>
        /// Static so that the nested ExtDevViewSource can read it without an instance. Each
        /// constructed view model replaces it with 32 new entries in InitializeExtDevModelList.
        /// </summary>
        private static ObservableCollection<ExtDevModel> extDevListModel;
        private ObservableCollection<MEModel> meModelList;
        private ObservableCollection<BkdSelectorModel> bkdSelectorModelList;
        private ObservableCollection<PanelLayoutModel> panelLayoutModelList;
        
        // System Panel Fix
        private short selectedMachineCtriIndex = 0;
        private bool isDpopAddKeyTransEnable;
        /// <summary>
        /// The value of this flag means nothing by itself. UpdateExtDevViewSourceRefresh flips it
        /// on every successful pass, so that bound views always receive a change notification.
        /// </summary>
        private bool isExtDevViewChangedFlag = false;
        private bool isTransPVWAutoOff;
        private bool isNoneButtonChecked;
        
        // UI show hide
        private Visibility kayenneMultiCanvas;
        /// <summary>
        /// Both canvas visibilities start as Visibility.Visible, the enum's default value, until
        /// UpdatePanelType picks one for the current panel type.
        /// </summary>
        private Visibility takoAutoTransCanvas;
        #endregion

        #region "CONSTRUCTORS"

        private static UserSetups_PPPanelUserInteractions_ViewModel instance;

        /// <summary>
        /// The view model singleton the page binds to.
        /// </summary>
        public static UserSetups_PPPanelUserInteractions_ViewModel Instance
        {
            get
            {
                // Built on first read and reused after that. The public constructor can still
                // create separate instances, and each of them rebuilds the static ExtDevListModel.
                if (instance == null)
                    instance = new UserSetups_PPPanelUserInteractions_ViewModel();
                return instance;
            }
        }

        /// <summary>
        /// Initializes a new instance of the UserSetups_PPPanelUserInteractions_ViewModel class
        /// </summary>
        public UserSetups_PPPanelUserInteractions_ViewModel()
            : base()
        {
            try
            {
                // Must run before ExtDevViewSource.Instance is read below, because SortSourceList
                // indexes ExtDevListModel 0–31. In the reverse order the list would be null,
                // SortSourceList would log the exception and return null, and the view source
                // would have no items.
                this.Initialize();
                // Allocates five knob slots, all null at this point; nothing in this class fills
                // them.
                this.KnobControls = new CustomControls.MMS_Knob_Control[5];
                this.MasterKnobControl = null;
                // Auto scroll is the only flag here that defaults to true; the other bool fields
                // start false.
                this.isAutoScroll = true;
                this.ExtDevViewSourceList = ExtDevViewSource.Instance;                
            }
            catch (Exception ex)
            {
                // A failure inside Initialize, such as a missing localization node, lands here.
                // Lists built before the failure stay, while the lists after it remain null and
                // later Update calls that touch them throw and log.
                LogNut.LogManager.LogException(ex);
            }
        }

        #endregion

        #region "PROPERTIES"

        /// <summary>
        /// Gets or sets the Language Info
        /// </summary>
        public LanguageInfo MasterLanguage
        {
            get
            {
                return this.masterLanguage;
            }
            set
            {
                try
                {
                    if (this.masterLanguage != value)
                    {
                        this.masterLanguage = value;
                        this.OnPropertyChanged("MasterLanguage");
                    }
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                }
            }
        }

        #region Key Prior

        /// <summary>
        /// Gets or sets the value whether to adjust Linear Key as a clip gain
        /// </summary>
        public bool IsAdjustLinearKeyCMClipGain
        {
            get
            {
                return this.isAdjustLinearKeyCMClipGain;
            }
            set
            {
                // Like the other setters in this class, it notifies only on a real change, so the
                // Update readers can assign unconditionally without flooding bindings.
                if (this.isAdjustLinearKeyCMClipGain != value)
                {
                    this.isAdjustLinearKeyCMClipGain = value;
                    this.OnPropertyChanged("IsAdjustLinearKeyCMClipGain");
                }
            }
        }

        /// <summary>
        /// Gets or sets the value whether to adjust Luminance Key as a clip gain
        /// </summary>
        public bool IsLuminanceKeyCMClipGain
        {
            get
            {
                return this.isLuminanceKeyCMClipGain;
            }
            set
            {
                if (this.isLuminanceKeyCMClipGain != value)
                {
                    this.isLuminanceKeyCMClipGain = value;
                    this.OnPropertyChanged("IsLuminanceKeyCMClipGain");
                }
            }
        }

        /// <summary>
        /// Gets or sets the value whether to adjust Chroma Key as a clip gain
        /// </summary>
        public bool IsChromaKeyCMClipGain
        {
            get
            {
                return this.isChromaKeyCMClipGain;
            }
            set
            {
                if (this.isChromaKeyCMClipGain != value)
                {
                    this.isChromaKeyCMClipGain = value;
                    this.OnPropertyChanged("IsChromaKeyCMClipGain");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Transition Rate Display value
        /// </summary>
        public E_PanelTransRateDisplay TransRateDisplay
        {
            get
            {
                return this.transRateDisplay;
            }
            set
            {
                if (this.transRateDisplay != value)
                {
                    this.transRateDisplay = value;
                    this.OnPropertyChanged("TransRateDisplay");
                }
            }
        }

        #endregion

        #region Transition

        /// <summary>
        /// Gets or sets the Transition Cut Button Layout value
        /// </summary>
        public E_PanelTransCutButtonLayout TransCutButtonLayout
        {
            get
            {
                return this.transCutButtonLayout;
            }
            set
            {
                if (this.transCutButtonLayout != value)
                {
                    this.transCutButtonLayout = value;
                    this.OnPropertyChanged("TransCutButtonLayout");
                }
            }
        }
        #endregion

        #region System Panel Fix Properties

        /// <summary>
        /// Gets or sets the Selected Machine Controller Index
        /// </summary>
        public short SelectedMachineCtriIndex
        {
            set
            {
                // Read by UpdateDeviceIsChecked and UpdateNoneButtonCheckedValue, so it must stay
                // below SystemResources.Frame.MachineControlDev.Count. A larger value makes
                // UpdateNoneButtonCheckedValue throw, and UpdateMachineCtrl catches and logs that.
                if (this.selectedMachineCtriIndex != value)
                {
                    this.selectedMachineCtriIndex = value;
                    this.OnPropertyChanged("SelectedMachineCtriIndex");
                }
            }

            get
            {
                return this.selectedMachineCtriIndex;
            }
        }

        /// <summary>
        /// Gets the Knobs Knob Information for Menu Brightness
        /// </summary>
        public DeviceProperty MenuBrightnessKnobInfo
        {
            get
            {
                // A direct cast, unlike the `as` casts in the readers below, so a property of
                // another type throws InvalidCastException to the binding instead of yielding
                // null. The other four knobs take their descriptors from Panel.Instance.
                return (DeviceProperty)SystemResources.Frame.Surface.MenuDisplayIntensity;
            }
        }

        /// <summary>
        /// Gets or sets the Knobs Knob Current Value for Menu Brightness
        /// </summary>
        public object MenuBrightnessKnobValue
        {
            get
            {
                return this.menuBrightnessKnobValue;
            }
            set
            {
                // The knob values are typed object, so != compares references. A freshly boxed
                // value that equals the old one numerically still counts as a change and raises a
                // notification.
                if (this.menuBrightnessKnobValue != value)
                {
                    this.menuBrightnessKnobValue = value;
                    this.OnPropertyChanged("MenuBrightnessKnobValue");
                }
            }
        }

        /// <summary>
        /// Gets the Knobs Knob Information for OLED Brightness
        /// </summary>
        public PanelDeviceProperty OledBrightnessKnobInfo
        {
            get
            {
                // Returned live on each read from Panel.Instance, so the knob follows whatever
                // property object the panel currently holds.
                return Panel.Instance.OLEDBrightness;
            }
        }

        /// <summary>
        /// Gets or sets the Knobs Knob Current Value for OLED Brightness
        /// </summary>
        public object OledBrightnessKnobValue
        {
            get
            {
                return this.oledBrightnessKnobValue;
            }
            set
            {
                if (this.oledBrightnessKnobValue != value)
                {
                    this.oledBrightnessKnobValue = value;
                    this.OnPropertyChanged("OledBrightnessKnobValue");
                }
            }
        }

        /// <summary>
        /// Gets the Knobs Knob Information for Text Brightness
        /// </summary>
        public PanelDeviceProperty TextBrightnessKnobInfo
        {
            get
            {
                return Panel.Instance.TextBrightness;
            }
        }

        /// <summary>
        /// Gets or sets the Knobs Knob Current Value for Text Brightness
        /// </summary>
        public object TextBrightnessKnobValue
        {
            get
            {
                return this.textBrightnessKnobValue;
            }
            set
            {
                if (this.textBrightnessKnobValue != value)
                {
                    this.textBrightnessKnobValue = value;
                    this.OnPropertyChanged("TextBrightnessKnobValue");
                }
            }
        }

        /// <summary>
        /// Gets the Knobs Knob Information for HI Tally Brightness
        /// </summary>
        public PanelDeviceProperty HiTallyBrightnessKnobInfo
        {
            get
            {
                return Panel.Instance.HiTallyBrightness;
            }
        }

        /// <summary>
        /// Gets or sets the Knobs Knob Current Value for HI Tally Brightness
        /// </summary>
        public object HiTallyBrightnessKnobValue
        {
            get
            {
                return this.hiTallyBrightnessKnobValue;
            }
            set
            {
                if (this.hiTallyBrightnessKnobValue != value)
                {
                    this.hiTallyBrightnessKnobValue = value;
                    this.OnPropertyChanged("HiTallyBrightnessKnobValue");
                }
            }
        }

        /// <summary>
        /// Gets the Knobs Knob Information for Low Tally Brightness
        /// </summary>
        public PanelDeviceProperty LowTallyBrightnessKnobInfo
        {
            get
            {
                return Panel.Instance.LowTallyBrightness;
            }
        }

        /// <summary>
        /// Gets or sets the Knobs Knob Current Value for Low Tally Brightness
        /// </summary>
        public object LowTallyBrightnessKnobValue
        {
            get
            {
                return this.lowTallyBrightnessKnobValue;
            }
            set
            {
                if (this.lowTallyBrightnessKnobValue != value)
                {
                    this.lowTallyBrightnessKnobValue = value;
                    this.OnPropertyChanged("LowTallyBrightnessKnobValue");
                }
            }
        }

        /// <summary>
        /// Gets or sets the value whether to Auto Scroll Keyer
        /// </summary>
        public bool IsAutoScroll
        {
            get
            {
                return this.isAutoScroll;
            }
            set
            {
                if (this.isAutoScroll != value)
                {
                    this.isAutoScroll = value;
                    this.OnPropertyChanged("IsAutoScroll");
                }
            }
        }

        /// <summary>
        ///  Gets or sets the External Device View Source List
        /// </summary>
        public ExtDevViewSource ExtDevViewSourceList
        {
            get { return extDevViewSourceList; }
            set { extDevViewSourceList = value; }
        }

        public bool IsExtDevViewChangedFlag
        {
            get
            {
                return this.isExtDevViewChangedFlag;
            }

            set
            {
                // Flipped rather than set, so this equality check always passes when
                // UpdateExtDevViewSourceRefresh toggles it.
                if (value != this.isExtDevViewChangedFlag)
                {
                    this.isExtDevViewChangedFlag = value;
                    this.OnPropertyChanged("IsExtDevViewChangedFlag");
                }
            }
        }

        /// <summary>
        /// Gets or sets the value whether to DPOPAddsKeyTrans is enable.
        /// </summary>
        public bool IsDPOPAddKeyTransEnable
        {
            get
            {
                return this.isDpopAddKeyTransEnable;
            }

            set
            {
                if (this.isDpopAddKeyTransEnable != value)
                {
                    this.isDpopAddKeyTransEnable = value;
                    this.OnPropertyChanged("IsDPOPAddKeyTransEnable");
                }
            }
        }

        /// <summary>
        /// Gets or sets the IsTransPVWAutoOff
        /// </summary>
        public bool IsTransPVWAutoOff
        {
            get
            {
                return this.isTransPVWAutoOff;
            }

            set
            {
                if (this.isTransPVWAutoOff != value)
                {
                    this.isTransPVWAutoOff = value;
                    this.OnPropertyChanged("IsTransPVWAutoOff");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Is None Button Checked.
        /// </summary>
        public bool IsNoneButtonChecked
        {
            get
            {
                return this.isNoneButtonChecked;
            }

            set
            {
                if (this.isNoneButtonChecked != value)
                {
                    this.isNoneButtonChecked = value;
                    this.OnPropertyChanged("IsNoneButtonChecked");
                }
            }
        }

        /// <summary>
        /// Gets or sets the KayenneMultiCanvas visibility
        /// </summary>
        public Visibility KayenneMultiCanvas
        {
            get
            {
                return this.kayenneMultiCanvas;
            }

            set
            {
                if (kayenneMultiCanvas != value)
                {
                    kayenneMultiCanvas = value;
                   this.OnPropertyChanged("KayenneMultiCanvas");
                }
            }
        }

        /// <summary>
        /// Gets or sets the TAKOAutoTransCanvas visibility
        /// </summary>
        public Visibility TAKOAutoTransCanvas
        {
            get
            {
                return this.takoAutoTransCanvas;
            }

            set
            {
                if (takoAutoTransCanvas != value)
                {
                    takoAutoTransCanvas = value;
                    this.OnPropertyChanged("TAKOAutoTransCanvas");
                }
            }
        }

        #endregion System Panel Fix Properties

        #region Collections

        /// <summary>
        /// Gets or sets the Machine Control List
        /// </summary>
        public ObservableCollection<MachineControlModel> MachineControlListModel
        {
            // The setter is private and raises no notification. Bindings therefore see only the
            // collection created during construction, and later changes must go through its items.
            get { return this.machineControlModelList; }
            private set { this.machineControlModelList = value; }
        }

        /// <summary>
        /// Gets or sets the External Device List
        /// </summary>
        public static ObservableCollection<ExtDevModel> ExtDevListModel
        {
            // Replacing this list after ExtDevViewSource has been built does not reach that
            // source. SortSourceList copied item references only once, when the singleton was
            // created.
            get { return extDevListModel; }
            set { extDevListModel = value; }
        }

        /// <summary>
        /// Gets or sets the Keyers List
        /// </summary>
        public ObservableCollection<MEModel> MEListModel
        {
            get { return this.meModelList; }
            private set { this.meModelList = value; }
        }

        /// <summary>
        /// Gets or sets the Background Selector List
        /// </summary>
        public ObservableCollection<BkdSelectorModel> BkdSelectorListModel
        {
            get { return this.bkdSelectorModelList; }
            private set { this.bkdSelectorModelList = value; }
        }

        /// <summary>
        /// Gets or sets the Panel Layout List
        /// </summary>
        public ObservableCollection<PanelLayoutModel> PanelLayoutListModel
        {
            get { return this.panelLayoutModelList; }
            private set { this.panelLayoutModelList = value; }
        }
        #endregion
        #endregion

        #region "METHODS"

        private void Initialize()
        {
            // Each builder reads SystemResources.Frame or localization nodes. An exception in one
            // skips the builders after it and lands in the constructor's catch.
            this.InitializeMachineControList();
            this.InitializeExtDevModelList();
            this.InitializeKeyersControlList();
            this.InitializeBkdSelectorModelList();
            this.InitializePanelLayout();
        }

        // Initial Machine Controller for Kayenne and TAKO
        private void InitializeMachineControList()
        {
            this.MachineControlListModel = new ObservableCollection<MachineControlModel>();
            // One model per controller that exists at construction time, each told its frame
            // index. UpdateMachineControDisplay later addresses this list with the same frame
            // indices.
            for (int i = 0; i < SystemResources.Frame.MachineControlDev.Count; i++)
            {
                this.MachineControlListModel.Add(new MachineControlModel(i, this));
            }
        }

        // Initial External Device List for Kayenne and TAKO
        private void InitializeExtDevModelList()
        {
            ExtDevListModel = new ObservableCollection<ExtDevModel>();
            // Always 32 slots, whatever number of devices the frame reports.
            // UpdateExtDevViewSourceRefresh places device ID n in slot n−1, and SortSourceList
            // splits the slots into 28–31 and 0–27.
            for (int i = 0; i < 32; i++)
            {
                ExtDevListModel.Add(new ExtDevModel(i, this));
            }
        }
       
        // Initial External Device List for Kayenne and TAKO
        private void InitializeExtDevModelList(bool isCSAvailable)
        {
            if (ExtDevListModel.Count > 0)
            {
                if (!isCSAvailable)
                {
                    for (int i = 28; i < 32; i++)
                    {
                        ExtDevListModel[i].Visibility = Visibility.Collapsed;
                    }

                    for (int j = 0; j < 28; j++)
                    {
                        ExtDevListModel[j].Visibility = Visibility.Visible;
                        ExtDevListModel[j].DevIndex = j;
                        ExtDevListModel[j].DisplayedIndex = (j + 1);
                    }
                }
                else
                {
                    int tmp = 0;
                    for (int i = 28; i < 32; i++)
                    {
                        ExtDevListModel[tmp].Visibility = Visibility.Visible;
                        ExtDevListModel[tmp].DevIndex = i;
                        ExtDevListModel[tmp].DisplayedIndex = (i + 1);
                        tmp++;
                    }

                    for (int j = 0; j < 28; j++)
                    {
                        ExtDevListModel[tmp].Visibility = Visibility.Visible;
                        ExtDevListModel[tmp].DevIndex = j;
                        ExtDevListModel[tmp].DisplayedIndex = (j + 1);
                        tmp++;
                    }
                }
            }
        }  

        // Initial Keyers List for Kayenne and TAKO
        private void InitializeKeyersControlList()
        {
            this.MEListModel = new ObservableCollection<MEModel>();
            int MEid = 0;
            int bid = 0;
            // This localized word becomes the prefix of every keyer label in every ME row.
            string keyer = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/Keyer").InnerText;
            for (int i = 0; i < SystemResources.Frame.ME.Count; i++)
            {
                // The MEModel and each of its KeyerModels receive the ME number from GetMEID,
                // while the row's position in MEListModel stays i, the frame's order.
                CPLHelper.GetMEID(SystemResources.Frame.ME[i].DID, out MEid);
                this.MEListModel.Add(new MEModel(MEid, this));
                this.MEListModel[i].Keyers = new ObservableCollection<KeyerModel>();
                for (int j = 0; j < SystemResources.Frame.ME[i].Keyers.Count; j++)
                {
                    // For the third keyer, j is 2 and bid is 3. The model gets zero-based index 2
                    // and a label made of the localized keyer word, a space, and 3.
                    bid = j + 1;  
                    this.MEListModel[i].Keyers.Add(new KeyerModel(MEid, (bid - 1), keyer + " " + bid.ToString(), this));
                }
            }
        }

        // Initial Background Selector List for Kayenne and TAKO
        private void InitializeBkdSelectorModelList()
        {
            this.BkdSelectorListModel = new ObservableCollection<BkdSelectorModel>();
            // Fills five fixed slots. Slots 0, 3 and 4 carry the KeyPrior, Mix and Bkgd selector
            // positions. Slot 1 carries the Key1 label with position None, and slot 2 is an empty
            // spacer. UpdatePanelLayout checks slots 0, 3 and 4 by these positions.
            string main = LocalizationMgr.Instance.SelectSingleNode("//ME/Transition/Bkd").InnerText;
            this.BkdSelectorListModel.Add(new BkdSelectorModel(main, E_BkgdSelectorPosition.BkgdSelectorKeyPrior, true, this));
            this.BkdSelectorListModel.Add(new BkdSelectorModel(LocalizationMgr.Instance.SelectSingleNode("//Common/Key1").InnerText, E_BkgdSelectorPosition.None, false, this));
            // The empty slot 2 is shown or collapsed by UpdatePanelType according to the panel
            // type.
            this.BkdSelectorListModel.Add(new BkdSelectorModel(string.Empty, E_BkgdSelectorPosition.None, false, this));
            this.BkdSelectorListModel.Add(new BkdSelectorModel(main, E_BkgdSelectorPosition.BkgdSelectorMix, true, this));
            this.BkdSelectorListModel.Add(new BkdSelectorModel(main, E_BkgdSelectorPosition.BkgdSelectorBkgd, true, this));
        }

        // Initial Panel Layout for Kayenne and TAKO
        private void InitializePanelLayout()
        {
            this.PanelLayoutListModel = new ObservableCollection<PanelLayoutModel>();
            // Uses the same five-slot order as the selector list, and starts out as the names
            // UpdatePanelLayout assigns for BkgdSelectorBkgd: KeyPrior, Key1, empty, Mix, Bkd.
            this.PanelLayoutListModel.Add(new PanelLayoutModel(LocalizationMgr.Instance.SelectSingleNode("//UserSetups/PanelPrefs/KeyPrior").InnerText, this));
            this.PanelLayoutListModel.Add(new PanelLayoutModel(LocalizationMgr.Instance.SelectSingleNode("//Common/Key1").InnerText, this));
            this.PanelLayoutListModel.Add(new PanelLayoutModel(string.Empty, this));
            this.PanelLayoutListModel.Add(new PanelLayoutModel(LocalizationMgr.Instance.SelectSingleNode("//ME/Transition/Mix").InnerText, this));
            this.PanelLayoutListModel.Add(new PanelLayoutModel(LocalizationMgr.Instance.SelectSingleNode("//ME/Transition/Bkd").InnerText, this));
        }

        private void UpdateMachineControDisplay()
        {
            try
            {
                for (int i = 0; i < SystemResources.Frame.MachineControlDev.Count; i++)
                {
                    string name = string.Empty;
                    name = SystemResources.Frame.MachineControlDev[i].Name;
                    
                    if (SystemResources.Frame.MachineControlDev[i].MachineCtrlAssignment.Property != null)
                    {
                        // Converts a boxed number or numeric text. Text that is not numeric
                        // throws, and the catch below then leaves this row and every later row
                        // with its old name.
                        int index = Convert.ToInt32(SystemResources.Frame.MachineControlDev[i].MachineCtrlAssignment.Property); 
                        // Values 1–32 get a second line naming the assigned slot. Zero, a negative
                        // value or anything above 32 shows the bare controller name.
                        if (index > 0 && index <= 32)
                        {
                            if (index >= 29 && index <= 32)
                            {
                                // Assignments 29–32 are renumbered from 1. For example, 30 gives
                                // id 2, so the label becomes the name, a line break, the localized
                                // CS word, a space and 2.
                                int id = index - 29 + 1;
                                MachineControlListModel[i].MachineCtrlName = name + "\n" + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CS").InnerText + " " + id;
                            }
                            else
                            {
                                // Assignments 1–28 keep their own number, appended straight after
                                // the localized device word with no space between them.
                                MachineControlListModel[i].MachineCtrlName = name + "\n" + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/Dev").InnerText + index;
                            }
                        }
                        else
                        {
                            MachineControlListModel[i].MachineCtrlName = name;
                        }
                    }
                    else
                    {
                        MachineControlListModel[i].MachineCtrlName = name;
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void UpdateDeviceIsChecked()
        {
            try
            {
                for (int i = 0; i < SystemResources.Frame.MachineControlDev.Count; i++)
                {
                    // Only the currently selected controller changes the check marks; the loop
                    // passes over every other row.
                    if (i == this.SelectedMachineCtriIndex)
                    {
                        // Clears every check first, so at most one external-device slot ends up
                        // checked.
                        foreach (var item in ExtDevListModel)
                        {
                            if (item.IsChecked == true)
                            {
                                item.IsChecked = false;
                            }
                        }

                        // Assignments are 1-based while slots are 0-based. Assignment 5 checks
                        // slot 4. A null property converts to 0 and gives −1, which leaves all
                        // slots unchecked.
                        int machineCtriAssignment = Convert.ToInt32(SystemResources.Frame.MachineControlDev[i].MachineCtrlAssignment.Property) - 1;
                        // The bounds test also covers assignments above 32 and negative values,
                        // which likewise leave nothing checked.
                        if (machineCtriAssignment >= 0 && machineCtriAssignment < ExtDevListModel.Count)
                        {
                            ExtDevListModel[machineCtriAssignment].IsChecked = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void UpdateNoneButtonCheckedValue()
        {
            // This method has no try of its own and relies on the caller's catch. A null
            // assignment leaves IsNoneButtonChecked as it was.
            if (SystemResources.Frame.MachineControlDev[(int)this.SelectedMachineCtriIndex].MachineCtrlAssignment.Property != null)
            {
                short index = Convert.ToInt16(SystemResources.Frame.MachineControlDev[(int)this.SelectedMachineCtriIndex].MachineCtrlAssignment.Property);
                // Any positive assignment, for example 3, clears the None button. Zero or a
                // negative value sets it.
                if (index > 0)
                {
                    this.IsNoneButtonChecked = false;
                }
                else
                {
                    this.IsNoneButtonChecked = true;
                }
            }
        }

        /// <summary>
        /// Update the Machine Controller View
        /// </summary>
        public void UpdateMachineCtrl()
        {
            try
            {
                // The three steps run in this order for the same SelectedMachineCtriIndex. A
                // failure inside the first two is logged within that step, so the following steps
                // still run.
                this.UpdateMachineControDisplay();
                this.UpdateDeviceIsChecked();
                this.UpdateNoneButtonCheckedValue();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
     
        private void UpdateLinKeyAsKeyGain()
        {
            try
            {
                // If the surface property is not a DeviceProperty, model is null and reading
                // Property throws. The exception is logged and the flag keeps its old value; the
                // two readers below behave the same way.
                var model = SystemResources.Frame.Surface.DisplayLinKeyAsClipGain as DeviceProperty;

                if (model.Property != null)
                {
                    this.IsAdjustLinearKeyCMClipGain = Convert.ToBoolean(model.Property);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void UpdateLumaKeyAsKeyGain()
        {
            try
            {
                var model = SystemResources.Frame.Surface.DisplayLumaKeyAsClipGain as DeviceProperty;

                if (model.Property != null)
                {
                    this.IsLuminanceKeyCMClipGain = Convert.ToBoolean(model.Property);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void UpdateChromaKeyAsKeyGain()
        {
            try
            {
                var model = SystemResources.Frame.Surface.DisplayChromaKeyAsClipGain as DeviceProperty;

                if (model.Property != null)
                {
                    this.IsChromaKeyCMClipGain = Convert.ToBoolean(model.Property);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void UpdateTransRateDisplay()
        {
            try
            {
                DeviceProperty deviceProp = SystemResources.Frame.Surface.TransRateDisplay as DeviceProperty;
                if (deviceProp.Property != null)
                {
                    // Enum.Parse accepts either a member name or numeric text. A number that
                    // matches no defined member still parses to that raw value.
                    this.TransRateDisplay = (E_PanelTransRateDisplay)Enum.Parse(typeof(E_PanelTransRateDisplay), deviceProp.Property.ToString());
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void UpdateTransCutButtonLayout()
        {
            try
            {
                DeviceProperty deviceProp = SystemResources.Frame.Surface.TransCutButtonLayout as DeviceProperty;
                if (deviceProp.Property != null)
                {
                    this.TransCutButtonLayout = (E_PanelTransCutButtonLayout)Enum.Parse(typeof(E_PanelTransCutButtonLayout), deviceProp.Property.ToString());    
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Update the Knobs Knob Value 
        /// </summary>
        private void UpdateKnobValue()
        {
            try
            {
                // MenuBrightness
                DeviceProperty menuBrightness = SystemResources.Frame.Surface.MenuDisplayIntensity as DeviceProperty;
                // All five knobs are read in a single try, so an exception on an earlier knob,
                // such as a failed cast of the menu property, leaves every later knob unread.
                if (menuBrightness.Property != null)
                {
                    this.MenuBrightnessKnobValue = menuBrightness.Property;
                }

                // OLEDBrightness
                Devices.PanelDeviceProperty oled = Panel.Instance.OLEDBrightness;
                // For the panel knobs only the descriptor object is null-checked. A null Property
                // is copied through as is, whereas the menu knob keeps its old value when its
                // Property is null.
                if (oled != null)
                {
                    this.OledBrightnessKnobValue = oled.Property;
                }

                // HiTallyBrightness
                Devices.PanelDeviceProperty hiTallyIntensity = Panel.Instance.HiTallyBrightness;
                if (hiTallyIntensity != null)
                {
                    this.HiTallyBrightnessKnobValue = hiTallyIntensity.Property;
                }

                // LowTallyBrightness
                Devices.PanelDeviceProperty lowTallyIntensity = Panel.Instance.LowTallyBrightness;
                if (lowTallyIntensity != null)
                {
                    this.LowTallyBrightnessKnobValue = lowTallyIntensity.Property;
                }

                // TextBrightness
                Devices.PanelDeviceProperty textBrightness = Panel.Instance.TextBrightness;
                if (textBrightness != null)
                {
                    this.TextBrightnessKnobValue = textBrightness.Property;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        public void UpdatePanelLayout()
        {
            try
            {
                // Only the three positions handled in the switch change anything. None, or any
                // other parsed value, leaves every name and check as it was.
                E_BkgdSelectorPosition status = E_BkgdSelectorPosition.None;
                DeviceProperty deviceProp = SystemResources.Frame.Surface.BackgroundTransitionSelectorPosition as DeviceProperty;
                if (deviceProp.Property != null)
                {
                    status = (E_BkgdSelectorPosition)Enum.Parse(typeof(E_BkgdSelectorPosition), deviceProp.Property.ToString());
                    switch (status)
                    {
                        case E_BkgdSelectorPosition.BkgdSelectorMix:
                            // Mix: slots 3 and 4 read Bkd then Mix, and only selector slot 3, the
                            // Mix entry, is checked.
                            this.PanelLayoutListModel[0].Name = LocalizationMgr.Instance.SelectSingleNode("//UserSetups/PanelPrefs/KeyPrior").InnerText;
                            this.PanelLayoutListModel[1].Name = LocalizationMgr.Instance.SelectSingleNode("//Common/Key1").InnerText;
                            this.PanelLayoutListModel[2].Name = string.Empty;
                            this.PanelLayoutListModel[3].Name = LocalizationMgr.Instance.SelectSingleNode("//ME/Transition/Bkd").InnerText;
                            this.PanelLayoutListModel[4].Name = LocalizationMgr.Instance.SelectSingleNode("//ME/Transition/Mix").InnerText;
                            this.BkdSelectorListModel[0].IsChecked = false;
                            this.BkdSelectorListModel[3].IsChecked = true;
                            this.BkdSelectorListModel[4].IsChecked = false;                            
                            break;
                        case E_BkgdSelectorPosition.BkgdSelectorBkgd:
                            // Bkgd: slots 3 and 4 read Mix then Bkd, the construction-time order,
                            // and only selector slot 4, the Bkgd entry, is checked.
                            this.PanelLayoutListModel[0].Name = LocalizationMgr.Instance.SelectSingleNode("//UserSetups/PanelPrefs/KeyPrior").InnerText;
                            this.PanelLayoutListModel[1].Name = LocalizationMgr.Instance.SelectSingleNode("//Common/Key1").InnerText;
                            this.PanelLayoutListModel[2].Name = string.Empty;
                            this.PanelLayoutListModel[3].Name = LocalizationMgr.Instance.SelectSingleNode("//ME/Transition/Mix").InnerText;
                            this.PanelLayoutListModel[4].Name = LocalizationMgr.Instance.SelectSingleNode("//ME/Transition/Bkd").InnerText;
                            this.BkdSelectorListModel[4].IsChecked = true;
                            this.BkdSelectorListModel[0].IsChecked = false;
                            this.BkdSelectorListModel[3].IsChecked = false;
                            break;
                        case E_BkgdSelectorPosition.BkgdSelectorKeyPrior:
                            // KeyPrior: slot 0 reads Bkd and slot 3 reads KeyPrior, slot 4 reads
                            // Mix, and only selector slot 0, the KeyPrior entry, is checked.
                            this.PanelLayoutListModel[0].Name = LocalizationMgr.Instance.SelectSingleNode("//ME/Transition/Bkd").InnerText;
                            this.PanelLayoutListModel[1].Name = LocalizationMgr.Instance.SelectSingleNode("//Common/Key1").InnerText;
                            this.PanelLayoutListModel[2].Name = string.Empty;
                            this.PanelLayoutListModel[3].Name = LocalizationMgr.Instance.SelectSingleNode("//UserSetups/PanelPrefs/KeyPrior").InnerText;
                            this.PanelLayoutListModel[4].Name = LocalizationMgr.Instance.SelectSingleNode("//ME/Transition/Mix").InnerText;
                            this.BkdSelectorListModel[0].IsChecked = true;
                            this.BkdSelectorListModel[4].IsChecked = false;
                            this.BkdSelectorListModel[3].IsChecked = false;
                            break;
                    }
                }
                
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        public void UpdateKeyer(int index)
        {
            try
            {
                //  0x0000 0BBB AAAA ICC  100 is key 1
                int MEid = (index & 0x000F0) >> 4;
                // Traced: index 0x120 gives MEid (0x120 & 0xF0) >> 4 = 2 and bid ((0x120 & 0xF00)
                // >> 8) − 1 = 0, which is the first keyer of ME 2.
                int bid = ((index & 0x00F00) >> 8) - 1;

                // A keyer field of zero makes bid −1, and any ME or keyer number outside the
                // collections throws. The catch logs it and no check mark changes.
                if (SystemResources.Frame.SurfaceMEBuses[MEid].Bus[bid].KeyButtonAutoTransEnables.Property != null)
                {
                    bool isEnabled = Convert.ToBoolean(SystemResources.Frame.SurfaceMEBuses[MEid].Bus[bid].KeyButtonAutoTransEnables.Property);
                    // The decoded ME number is used directly as the position in MEListModel, and
                    // the keyer number as the position in that row's Keyers.
                    this.MEListModel[MEid].Keyers[bid].IsChecked = isEnabled;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        public void UpdateME(int index)
        {
            try
            {
                // The index is both the frame's ME position and the MEListModel row. A failed `as`
                // cast or an out-of-range index is caught and logged.
                var isEnabled = SystemResources.Frame.ME[index].IsEnabled as DeviceProperty;

                if (isEnabled.Property != null)
                {
                    this.MEListModel[index].IsEnabled = Convert.ToBoolean(isEnabled.Property);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void UpdateTransPVWAutoOff()
        {
            try
            {
                DeviceProperty isTransPVWAutoOff = SystemResources.Frame.Surface.TransPreviewAutoOff as DeviceProperty;

                if (isTransPVWAutoOff.Property != null)
                {
                    this.IsTransPVWAutoOff = Convert.ToBoolean(isTransPVWAutoOff.Property);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        // Update the DPOP Adds Key Trans Value 
        private void UpdateDPOPAddsKeyTrans()
        {
            try
            {
                DeviceProperty dpopAddKeyTrans = SystemResources.Frame.Surface.DPOPAddKeyTrans as DeviceProperty;
                if (dpopAddKeyTrans.Property != null)
                {
                    this.IsDPOPAddKeyTransEnable = Convert.ToBoolean(dpopAddKeyTrans.Property);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        public void UpdatePanelType()
        {
            // This method has no try. Panel types other than the three listed leave both canvases
            // and both slot-2 entries unchanged.
            switch (MMS_Window_Model.GetInstance().PanelType)
            {
                case E_PanelType.KayennePanel:
                    this.KayenneMultiCanvas = Visibility.Visible;
                    this.TAKOAutoTransCanvas = Visibility.Collapsed;
                    // Only the Kayenne layout collapses the empty spacer slot 2 in both the layout
                    // list and the selector list; Tako and KSP show it.
                    this.PanelLayoutListModel[2].Visibility = Visibility.Collapsed;
                    this.BkdSelectorListModel[2].Visibility = Visibility.Collapsed;
                    break;
                case E_PanelType.TakoPanel:
                    this.KayenneMultiCanvas = Visibility.Collapsed;
                    this.TAKOAutoTransCanvas = Visibility.Visible;
                    this.PanelLayoutListModel[2].Visibility = Visibility.Visible;
                    this.BkdSelectorListModel[2].Visibility = Visibility.Visible;
                    break;
                case E_PanelType.KSPPanel:
                    this.KayenneMultiCanvas = Visibility.Collapsed;
                    this.TAKOAutoTransCanvas = Visibility.Visible;
                    this.PanelLayoutListModel[2].Visibility = Visibility.Visible;
                    this.BkdSelectorListModel[2].Visibility = Visibility.Visible;
                    break;
            }
        }

        #region Surface options

        private bool isMacroAttachable;
        private bool isNumericEMEMOps;
        private bool isEnable8KeyerLayout;
        private bool isDarkThemeChecked;

        public bool IsMacroAttachable
        {
            get { return isMacroAttachable; }
            set { if (isMacroAttachable != value) { isMacroAttachable = value; OnPropertyChanged("IsMacroAttachable"); } }
        }

        public bool IsNumericEMEMOps
        {
            get { return isNumericEMEMOps; }
            set { if (isNumericEMEMOps != value) { isNumericEMEMOps = value; OnPropertyChanged("IsNumericEMEMOps"); } }
        }

        public bool IsEnable8KeyerLayout
        {
            get { return isEnable8KeyerLayout; }
            set { if (isEnable8KeyerLayout != value) { isEnable8KeyerLayout = value; OnPropertyChanged("IsEnable8KeyerLayout"); } }
        }

        public bool IsDarkThemeChecked
        {
            get { return isDarkThemeChecked; }
            set { if (isDarkThemeChecked != value) { isDarkThemeChecked = value; OnPropertyChanged("IsDarkThemeChecked"); } }
        }

        /// <summary>
        /// Reads the panel's macro attach setting; an unreported value leaves the last state.
        /// </summary>
        public void GetMacroAttachConfig()
        {
            try
            {
                if (SystemResources.Frame.Surface.MacroAttachable.Property != null)
                    this.IsMacroAttachable = Convert.ToBoolean(SystemResources.Frame.Surface.MacroAttachable.Property);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        public void UpdateNumericEMEMOps()
        {
            try
            {
                // A null Property leaves the last value in place; Update8KeyerLayoutProperty below
                // works the same way.
                if (SystemResources.Frame.Surface.NumericEMEMOps.Property != null)
                    this.IsNumericEMEMOps = Convert.ToBoolean(SystemResources.Frame.Surface.NumericEMEMOps.Property);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        public void Update8KeyerLayoutProperty()
        {
            try
            {
                if (SystemResources.Frame.Surface.Enable8KeyerLayout.Property != null)
                    this.IsEnable8KeyerLayout = Convert.ToBoolean(SystemResources.Frame.Surface.Enable8KeyerLayout.Property);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Marks whether a keyer of an ME row is in avatar mode.
        /// </summary>
        public void UpdateKeyerAvatar(int meIndex, int keyerIndex, bool isAvatarMode)
        {
            try
            {
                // A row or keyer index outside the collections throws, and the exception is logged
                // without changing any keyer.
                this.MEListModel[meIndex].Keyers[keyerIndex].IsAvatarMode = isAvatarMode;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        #endregion

        public void UpdateUserInteraction()
        {
            // Each reader catches and logs its own exceptions, so a failure in one still lets
            // every later reader run.
            this.UpdateLinKeyAsKeyGain();
            this.UpdateLumaKeyAsKeyGain();
            this.UpdateChromaKeyAsKeyGain();
            this.UpdateTransRateDisplay();
            this.UpdateTransCutButtonLayout();
            this.UpdateKnobValue();
            this.UpdateDPOPAddsKeyTrans();
            this.UpdateTransPVWAutoOff();
            this.UpdatePanelLayout();
        }

        public void UpdateExtDevViewSourceRefresh()
        {
            try
            {
                // Every device reported by the frame is written into the fixed slot that matches
                // its ID.
                foreach (Devices.ExternalDevice extDev in SystemResources.Frame.ExternalDevices)
                {
                    int id = extDev.ID;

                    // Device IDs are 1-based. An ID of 0 or above 32 throws when the slot is
                    // indexed, and the catch then skips the remaining devices, the view refresh
                    // and the flag toggle.
                    int index = id - 1;

                    if (ExtDevListModel.Count > 0)
                    {
                        string extDevDisplayStr = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Router/Dev").InnerText;
                        // IDs 29–32 use the localized CS label, renumbered from 1. ID 31 shows as
                        // CS 3, while ID 5 shows as the router device word, a space and 5.
                        if (id >= 29 && id <= 32)
                        {
                            extDevDisplayStr = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CS").InnerText;
                            id = id - 29 + 1;
                        }

                        string display = extDevDisplayStr + " " + id.ToString();
                        ExtDevListModel[index].DevNumberDisplay = display;

                        // Name
                        if (extDev.DeviceName.Property != null && extDev.Extra.LogicalDeviceName.Property != null)
                        {
                            string name = extDev.Extra.LogicalDeviceName.Property.ToString();
                            if (!string.IsNullOrEmpty(name))
                                ExtDevListModel[index].DevName = name;
                            else
                                ExtDevListModel[index].DevName = "---";
                        }

                        // Type
                        if (extDev.MachineControl.Property != null && extDev.Extra.ExternalDeviceAcquiredDeviceInfo.VtrIfProtocol.Property != null)
                        {
                            E_SrcMachineControl machineCtrl = (E_SrcMachineControl)Enum.Parse(typeof(E_SrcMachineControl), extDev.MachineControl.Property.ToString());
                            E_SrcMachineProtocolType protocol = (E_SrcMachineProtocolType)Enum.Parse(typeof(E_SrcMachineProtocolType), extDev.Extra.ExternalDeviceAcquiredDeviceInfo.VtrIfProtocol.Property.ToString());

                            // A known control type and protocol produce a type name from
                            // PageHelper. The None control type or the minimum protocol shows
                            // "---".
                            if (!machineCtrl.Equals(E_SrcMachineControl.kMachineControlNone) && !protocol.Equals(E_SrcMachineProtocolType.kSMProtocolMin))
                            {
                                ExtDevListModel[index].DevTypeName = PageHelper.GetExtDeviceTypeName(machineCtrl, protocol);
                            }
                            else
                                ExtDevListModel[index].DevTypeName = "---";
                        }

                        // IP
                        if (extDev.MachineControl.Property != null && extDev.Extra.ExternalDeviceAcquiredDeviceInfo.VtrIfProtocol.Property != null
                            && extDev.Extra.ExternalDeviceAcquiredDeviceInfo.SerialPortNum.Property != null
                            && extDev.Extra.ExternalDeviceAcquiredDeviceInfo.OmnibusDeviceIPAddress.Property != null)
                        {
                            // The same two properties are converted again, this time as numbers,
                            // for PageHelper.HasPort.
                            short devType = Convert.ToInt16(extDev.MachineControl.Property);
                            short protocol = Convert.ToInt16(extDev.Extra.ExternalDeviceAcquiredDeviceInfo.VtrIfProtocol.Property);

                            // When HasPort is true the slot shows a serial port; otherwise it
                            // shows the dotted IP address. Nothing is written until all four
                            // properties have been reported.
                            if (PageHelper.HasPort(devType, protocol))
                            {
                                short portNum = Convert.ToInt16(extDev.Extra.ExternalDeviceAcquiredDeviceInfo.SerialPortNum.Property);
                                ExtDevListModel[index].DevIP = this.GetPortName(portNum);
                            }
                            else
                            {
                                uint ipNum = Convert.ToUInt32(extDev.Extra.ExternalDeviceAcquiredDeviceInfo.OmnibusDeviceIPAddress.Property);
                                ExtDevListModel[index].DevIP = this.LongToIPAddress(ipNum);
                            }
                        }
                    }
                }

                // Re-runs the view source filter, so that DevName changes made above can show or
                // hide slots 28–31.
                ExtDevViewSourceList.UpdateView();
                // Toggling guarantees a PropertyChanged event even when nothing else about the
                // flag differs.
                this.IsExtDevViewChangedFlag = !this.IsExtDevViewChangedFlag;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private bool HasPort(int devType, int protocol)
        {
            bool port = false;
            if (devType == 1 && protocol == 2) port = true;
            else if (devType == 3 && (protocol == 2 || protocol == 4 || protocol == 5)) port = true;
            else
                port = false;

            return port;
        }

        // Returns the names of the port from the display name.
        private string GetPortName(int portState)
        {
            string port = string.Empty;
            // A port state of −1 shows the localized no-port text. Any other value is shown minus
            // one, so state 3 shows as the port word followed by 2.
            if (portState != -1)
            {
                int portNum = portState - 1;
                port = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/PortsDevices/Port").InnerText + " " + portNum;
            }
            else
            {
                port = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/PortsDevices/NoPort").InnerText;
            }

            return port;
        }

        // Converts the Long Network Address to IP Address
        private string LongToIPAddress(uint myIP)
        {
            return new IPAddress(myIP).ToString();
        }

        public bool IsCSViewAvailable()
        {
            int visibleCount = 0;
            // There is no try here. If the source is null or not this collection type, the foreach
            // throws to the caller.
            ObservableCollection<ExtDevModel> source = ExtDevViewSource.Instance.Source as ObservableCollection<ExtDevModel>;

            foreach (var extDev in source)
            {
                if (IsExtDevVisible(extDev))
                {
                    visibleCount++;
                }
            }

            // Slots whose DisplayedIndex lies outside 29–32 always pass the filter. When 28 of
            // them exist, the result is true exactly when at least one of the CS slots 29–32 is
            // visible: for example, two visible CS slots make 30, which is true.
            return visibleCount != 28;
        }

        public static bool IsExtDevVisible(ExtDevModel extDev)
        {
            // Only slots 29–32 are filtered; every other slot is always visible.
            if (extDev.DisplayedIndex >= 29 && extDev.DisplayedIndex <= 32)
            {
                // With two enabled clip stores, the slot with DisplayedIndex 31 is hidden. Any
                // count other than 2 or 4 hides all four CS slots.
                if (ClipStore.Instance.NumOfEnabledClipStore == 2)
                {
                    if (extDev.DisplayedIndex == 31 || extDev.DevIndex == 32)
                    {
                        return false;
                    }
                }
                else if (ClipStore.Instance.NumOfEnabledClipStore != 4)
                {
                    return false;
                }

                // A CS slot that passed the store check shows only when it has a device name other
                // than the "---" placeholder.
                if (extDev.DevName != null && extDev.DevName.ToString() != "---")
                    return true;
                else
                    return false;
            }
            else
            {
                return true;
            }
        }

        #endregion

        
        /// <summary>
        /// External Device Source
        /// </summary>
        public class ExtDevViewSource : CollectionViewSource
        {
            private delegate void ListResubscribeCallBack();
            /// <summary>
            /// Lazily created on first use and shared by every view model, which all read it
            /// through their ExtDevViewSourceList.
            /// </summary>
            private static ExtDevViewSource instance;
            /// <summary>
            /// Holds the dispatcher of the thread that constructed this source.
            /// </summary>
            private Dispatcher dispatcherUIThread = null;

            /// <summary>
            /// Gets or sets the Source Instance
            /// </summary>
            public static ExtDevViewSource Instance
            {
                get
                {
                    // The first read constructs the source. Because SortSourceList indexes the
                    // static slot list, that list must already be filled at this point.
                    if (instance == null)
                    {
                        instance = new ExtDevViewSource();
                    }

                    return instance;
                }
            }

            /// <summary>
            /// Initializes a new instance of the ExtDevViewSource class.
            /// </summary>
            public ExtDevViewSource()
            {
                try
                {
                    this.dispatcherUIThread = this.Dispatcher;

                    // provide filter for source
                    this.Filter += new FilterEventHandler(OnFilterExtDev);

                    // Copies the item references once. Later changes to the properties of existing
                    // slots show after UpdateView, but replacing ExtDevListModel does not.
                    this.Source = SortSourceList();
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                }
            }

            public void UpdateView()
            {
                try
                {
                    // Refresh re-evaluates OnFilterExtDev for every item. If Source is null, View
                    // is null, and the resulting exception is logged.
                    this.View.Refresh();
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                }
            }

            private void InvokeDispatcher()
            {
                try
                {
                    if (this.dispatcherUIThread != null && (this.dispatcherUIThread.CheckAccess() == false))
                    {
                        this.dispatcherUIThread.BeginInvoke(
                            DispatcherPriority.Send,
                            new ListResubscribeCallBack(this.UpdateView));               
                    }
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                }
            }

            private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                this.InvokeDispatcher();
            }

            private static ObservableCollection<ExtDevModel> SortSourceList()
            {
                try
                {
                    ObservableCollection<ExtDevModel> sourceExtDev = new ObservableCollection<ExtDevModel>();
                    // Slots 28–31, which hold device IDs 29–32, come first in the view, followed
                    // by slots 0–27, so the CS entries appear at the top.
                    for (int i = 28; i < 32; i++)
                    {
                        sourceExtDev.Add(UserSetups_PPPanelUserInteractions_ViewModel.ExtDevListModel[i]);
                    }

                    for (int i = 0; i < 28; i++)
                    {
                        sourceExtDev.Add(UserSetups_PPPanelUserInteractions_ViewModel.ExtDevListModel[i]);
                    }
                    return sourceExtDev;
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                    // Returning null leaves the view source without any items.
                    return null;
                }
            }

            private void OnFilterExtDev(object sender, FilterEventArgs e)
            {
                try
                {
                    // Any exception, including a null item, is logged, and Accepted keeps the
                    // value it had on entry.
                    ExtDevModel extDev = e.Item as ExtDevModel;

                    e.Accepted = IsExtDevVisible(extDev);
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                }
            }
        }
    }
}
