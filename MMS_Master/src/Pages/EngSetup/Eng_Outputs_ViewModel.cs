/*
 * Backs the engineering Outputs page. It builds one row model per physical output and one logical
 * aux bus list per suite from the frame's output and aux mappings. It keeps the selected output's
 * details, aux bus and clip store state, suite state and 4K grouping in bindable properties.
 * Device notifications reach the Update methods as a DID or a packed index, are turned into a list
 * index, and copy frame values into the row models and, for the selected row, into the page's own
 * properties. Selecting an output loads MasterOriginSuite and MasterAuxBus before the clip store,
 * router control and suite checks, which use them as table indexes. User commands send values for
 * the selected output's DID through Commons.SendPID, and a single shared instance is reached
 * through Instance.
 */
using System;
using System.Reflection;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Devices;
using Devices.CplParameters;
using CsLib;
using LogNut;
using SharedEnums;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Utility;

namespace MMS_Master.Pages.EngSetup
{
    /// <summary>
    /// This class models the engineering setup Outputs page
    /// </summary>
    public class Eng_Outputs_ViewModel : PageModelBase
    {

        #region Singleton and Constructors
        /// <summary>
        /// Serializes the check-and-create in Instance; it does not guard calls made directly to
        /// the public constructor.
        /// </summary>
        private static readonly object syncLock = new object();
        /// <summary>
        /// The shared instance. The constructor stores itself here, so a view model built directly
        /// with new replaces the one that Instance returns.
        /// </summary>
        private static Eng_Outputs_ViewModel _instance;

        public Eng_Outputs_ViewModel()
        {
           try
            {
                // Stored before any other step, so even a view model whose later setup throws (and
                // is only logged) is the one Instance hands out.
                _instance = this;

                // Must run first: PhysicalCollectionView, the filter hookup and Subscribe all read
                // PhysicalOutputListModel, which Initialize creates.
                Initialize();

               KnobControls = new MMS_Knob_Control[5];

               MasterKnobControl = null;

               LogSrcFilterModel = new LogSrcFilterViewModel();

               // GetDefaultView gives the one view that WPF shares for this collection, so the
               // filter added here applies to every control bound to PhysicalOutputListModel.
               ICollectionView physicalOutputCollectionView = PhysicalCollectionView;
               physicalOutputCollectionView.Filter += FilterPhysicalCollection;

                // Picks the zero-based number at and above which outputs count as HDMI or modular
                // IO for this model: Slapshot 500, Mustang and Salsa 80. Schooner and any model
                // not listed keep the field default of 64. Example: on Mustang, displayed output
                // 81 is greater than 80, so selecting it checks IsModularIOChecked.
                switch (CurrentSystemModel)
                {
                    case E_SystemModel.Slapshot:
                        startModIOHDMI = firstSlapshotHDMI;
                        break;
                    case E_SystemModel.Mustang:
                        startModIOHDMI = firstMustangModIO;
                        break;
                    case E_SystemModel.Salsa:
                        startModIOHDMI = firstSalsaModIO;
                        break;
                    case E_SystemModel.Schooner:
                    default:
                        break;
                }
                
               
                // EstablishResolution runs last because it refreshes bracket flags on every row of
                // PhysicalOutputListModel, which must already exist.
                InitializeCommands();
                Subscribe();

                EstablishResolution();
            }
            catch (Exception ex)
            {
                // A failure anywhere in setup is only logged. The constructor still returns, and
                // anything not yet assigned keeps its default or stays null.
                LogNut.LogManager.LogException(ex);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the stored instance and creates one under syncLock only if none exists yet.
        /// </summary>
        public static Eng_Outputs_ViewModel Instance
        {
            get
            {
                lock (syncLock)
                {
                    return _instance ?? (_instance = new Eng_Outputs_ViewModel());
                }
            }
        }



        /// <summary>
        /// Set only by EstablishResolution from the frame video mode; quad-link modes show it and
        /// every other case collapses it.
        /// </summary>
        public Visibility ShowResolutions
        {
            get { return _showResolutions; }
            set
            {
                if (_showResolutions == value) return;
                _showResolutions = value;
                OnPropertyChanged("ShowResolutions");
            }
        }

        /// <summary>
        /// Enabled by EstablishResolution for the two 4K-link mode ranges and for quad-link modes
        /// that are not 4K quad; other modes leave it as it was.
        /// </summary>
        public bool IsPayloadIdEnabled
        {
            get { return _isPayloadIdEnabled; }
            set
            {
                if (_isPayloadIdEnabled == value) return;
                _isPayloadIdEnabled = value;
                OnPropertyChanged("IsPayloadIdEnabled");
            }
        }

        public Visibility Show4KLink
        {
            get { return _show4KLink; }
            set
            {
                if (_show4KLink == value) return;
                _show4KLink = value;
                OnPropertyChanged("Show4KLink");
            }
        }

        public Visibility ShowOutputBlanking
        {
            get { return _showOutputBlanking; }
            set
            {
                if (_showOutputBlanking == value) return;
                _showOutputBlanking = value;
                OnPropertyChanged("ShowOutputBlanking");
            }
        }

        public Visibility ShowSuites
        {
            get { return _showSuites; }
            set
            {
                if (_showSuites == value) return;
                _showSuites = value;
                OnPropertyChanged("ShowSuites");
            }
        }

        /// <summary>
        /// determines visibility of 4k related controls.  If frame is not 4k, they should not be visible. 
        /// </summary>
        public bool IsFrame4K
        {
            get { return _isFrame4K; }
            set
            {
                if (_isFrame4K == value) return;
                _isFrame4K = value;
                OnPropertyChanged("IsFrame4K");
            }
        }


        /// <summary>
        /// Set by EstablishResolution from isQuadLinkFrameVideoMode. UpdateBracketVisibility draws
        /// the four-part 4K brackets only while it is true.
        /// </summary>
        private bool _isBracketsDisplayed;
        private bool _isPayloadIdEnabled;
        private string selectedOutputName;

        /// <summary>
        /// Subtracted in ExecCmdSetResolution to turn a zero-based output number into a
        /// PhysicalOutputListModel row. On Schooner, 64 becomes row 32; on Slapshot, 500 becomes
        /// row 16.
        /// </summary>
        private int SchoonerOffset = 32;
        private int SlapshotOffset = 484;

        /// <summary>
        /// Parameter IDs sent with Commons.SendPID to the selected output's DID. The first groups
        /// or ungroups four outputs (ExecCmdSetResolution), the second sets the link number
        /// (ExecCmdSetPayloadId), and the third the payload ID enable flag
        /// (ExecCmdEnablePayloadId).
        /// </summary>
        private const E_PID TwoSampleInterleavePhysicalOutputPid = (E_PID)6666;
        private const E_PID TwoSampleInterleavePhysicalOutputLinkOutPid = (E_PID)4836;
        private const E_PID TwoSampleInterleavePhysicalOutputPayloadIdenable = E_PID.kPIDOutputPayloadLinkEnable;

        /// <summary>
        /// The first HDMI or modular IO row shows this value plus one: Schooner 65, Slapshot 501,
        /// Mustang and Salsa 81 (see InitializePhysicalOutputList).
        /// </summary>
        private int firstSchoonerModIO = 64;
        private int firstSlapshotHDMI = 500;
        private int firstMustangModIO = 80;
        private int firstSalsaModIO = 80;
        /// <summary>
        /// The threshold chosen per model in the constructor. The SelectedPhysicalOutput setter and
        /// ConvertPhysicalOutputDIDToIndex compare against it.
        /// </summary>
        private int startModIOHDMI = 64;

        private Visibility _showResolutions = Visibility.Collapsed;
        private Visibility _show4KLink = Visibility.Collapsed;
        private Visibility _showOutputBlanking = Visibility.Visible;
        private Visibility _showSuites = Visibility.Visible;
        private bool _isFrame4K = false;

        /// <summary>
        /// Row index into both PhysicalOutputListModel and OutputMapping. selectedPhysicalOutputID
        /// holds the displayed number of the same row, so at start row 0 pairs with ID 1.
        /// </summary>
        private int selectedPhysicalOutput = 0;
        private ushort selectedPhysicalOutputID = 1;
        private int selectedAuxBus = 0;
        private bool isModularIOChecked = false;
        private eOutputOrigin selectedOutputType = eOutputOrigin.kFixedSource;
        private E_OutputBlanking selectedOutputBlankingType = E_OutputBlanking.kPassAncillaryData;
        /// <summary>
        /// The initial label matches the default kFixedSource origin; the SelectedOutputType setter
        /// swaps it whenever the origin changes.
        /// </summary>
        private string allOutputBlankingDisplay = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/AllFixedOutputs").InnerText;
        private SuiteIDType selectedOriginSuite = SuiteIDType.kSuiteID1;
        private bool _selectedOutputIs4K = false;
        private bool isOutputNamePGEnabled = false;
        private bool isMasterRouterControlSelected = false;
        private bool isAuxClipStore1Selected = false;
        private bool isAuxClipStore2Selected = false;
        private bool isAuxClipStore3Selected = false;
        private bool isAuxClipStore4Selected = false;
        private bool isAuxClipStore1Enabled = false;
        private bool isAuxClipStore2Enabled = false;
        private bool isAuxClipStore3Enabled = false;
        private bool isAuxClipStore4Enabled = false;
        private bool isClipStoreVisible = false;
        private string suite1Name = string.Empty;
        private string suite2Name = string.Empty;
        private string suite3Name = string.Empty;
        private string suite4Name = string.Empty;
        private bool isSuiteEnabled = false;

        /// <summary>
        /// The suite of the selected output, read from its OutputMapping. It indexes
        /// AuxMappingPerSuite and AuxClipStoreChannel, so it must be current before those lookups.
        /// It stays 0 until an output is selected or updated.
        /// </summary>
        public int MasterOriginSuite { get; private set; }

        /// <summary>
        /// The aux bus of the selected output. It indexes AuxMappingPerSuite, AuxClipStoreChannel
        /// and AuxVVKs, and only the selected row's data ever changes it.
        /// </summary>
        public int MasterAuxBus { get; private set; }

        /// <summary>
        /// Bound to interface to refelct the current auxbus selected 
        /// </summary>
        public int SelectedAuxBus
        {
            get { return selectedAuxBus; }
            set
            {
                if (selectedAuxBus != value)
                {
                    selectedAuxBus = value;
                    OnPropertyChanged("SelectedAuxBus");
                }
            }
        }

        /// <summary>
        /// Bound to interface to reflect the current physical output selected
        /// </summary>
        public int SelectedPhysicalOutput
        {
            get { return selectedPhysicalOutput; }
            set
            {
                // Assigning the index it already holds does nothing, so reselecting row 0 at start
                // does not load that row's details.
                if (selectedPhysicalOutput != value)
                {
                    selectedPhysicalOutput = value;

                    // Past the SDI rows, the displayed number jumps to the HDMI or modular IO
                    // numbering (501 and up on Slapshot). The ID is therefore kept apart from the
                    // row index; DIDs are built from it and it chooses the IO tab.
                    SelectedPhysicalOutputID = (ushort) PhysicalOutputListModel[value].DisplayedIndex;

                    // Slapshot tests the displayed ID against 501 directly, while other models
                    // compare it with startModIOHDMI. Example: on Schooner, ID 65 is greater than
                    // 64 and checks the modular IO tab, while ID 16 clears it.
                    if ((CurrentSystemModel == E_SystemModel.Slapshot && SelectedPhysicalOutputID >= 501) ||
                        (CurrentSystemModel != E_SystemModel.Slapshot && SelectedPhysicalOutputID > startModIOHDMI))
                        IsModularIOChecked = true;
                    else
                        IsModularIOChecked = false;

                    OnPropertyChanged("SelectedPhysicalOutput");
                    // Must run before the calls after it. It loads MasterOriginSuite and
                    // MasterAuxBus, which UpdateAuxClipStoreEnabled, UpdateSuiteEnabled and the
                    // clip store loop use as table indexes.
                    UpdateSelectedPhysicalOutputDetails(value);
                    UpdateAuxBusIsChecked(value);
                    UpdateFixedOutputSourceIsChecked(value);
                    UpdateAuxClipStoreEnabled();
                    // Passes the master aux bus's own DID, so the equality test inside
                    // UpdateSuiteEnabled passes here.
                    UpdateSuiteEnabled((int) SystemResources.Frame.AuxVVKs[MasterAuxBus].DID);

                    // Refreshes the four clip store channels of the master aux bus.
                    // UpdateAuxClipStore decodes each packed DID into aux bus, suite and channel.
                    for (int i = 0; i < 4; i++)
                    {
                        UpdateAuxClipStore((int) SystemResources.Frame.AuxClipStoreChannel[MasterOriginSuite][MasterAuxBus][i].AuxClipStoreSelect.DID);
                    }
                }
            }
        }

        public bool IsModularIOChecked
        {
            get { return isModularIOChecked; }
            set
            {
                if (isModularIOChecked != value)
                {
                    isModularIOChecked = value;
                    OnPropertyChanged("IsModularIOChecked");
                }
            }
        }

        public string IOTabText
        {
            get
            {
                // Slapshot labels its second tab as a media port; every other model uses the
                // modular IO label.
                return IsSlapshot
                           ? Properties.Resources.MEDIA_PORT
                           : Properties.Resources.MODULAR_IO;
            }
        }

        public int LastKnobIndex
        {
            get
            {
                // A fixed value that is the same for every system model; it equals
                // firstSlapshotHDMI plus two.
                return 502;
            }
        }


        /// <summary>
        /// The displayed (device) number of the selected physical output, not its list index
        /// </summary>
        public ushort SelectedPhysicalOutputID
        {
            get { return selectedPhysicalOutputID; }
            set
            {
                if (selectedPhysicalOutputID != value)
                {
                    selectedPhysicalOutputID = value;
                    OnPropertyChanged("SelectedPhysicalOutputID");
                }
            }
        }

        /// <summary>
        /// Bound to interface to Display Output Name
        /// </summary>
        public string SelectedOutputName
        {
            get { return selectedOutputName; }
            set
            {
                if (selectedOutputName != value)
                {
                    selectedOutputName = value;
                    OnPropertyChanged("SelectedOutputName");
                }
            }
        }

        /// <summary>
        /// Bound to interface to Display Output Source
        /// </summary>
        public eOutputOrigin SelectedOutputType
        {
            get { return selectedOutputType; }
            set
            {
                if (selectedOutputType != value)
                {
                    selectedOutputType = value;
                    OnPropertyChanged("SelectedOutputType");
                    // Aux and aux pair outputs show the all-aux blanking label, and fixed sources
                    // show the all-fixed label. Any other origin, such as kSwitchedPvw, sets
                    // blanking to Hidden, which unlike Collapsed keeps its layout space, and
                    // leaves the label unchanged.
                    if (value == eOutputOrigin.kAux || value == eOutputOrigin.kAuxPair)
                    {
                        AllOutputBlankingDisplay = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/AllAuxOutputs").InnerText;
                        ShowOutputBlanking = Visibility.Visible;
                    }

                    else if (value == eOutputOrigin.kFixedSource)
                    {
                        AllOutputBlankingDisplay = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/AllFixedOutputs").InnerText;
                        ShowOutputBlanking = Visibility.Visible;
                    }
                    else ShowOutputBlanking = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Bound to interface to display the output blanking type
        /// </summary>
        public E_OutputBlanking SelectedOutputBlankingType
        {
            get { return selectedOutputBlankingType; }
            set
            {
                if (selectedOutputBlankingType != value)
                {
                    selectedOutputBlankingType = value;
                    OnPropertyChanged("SelectedOutputBlankingType");
                }
            }
        }

        public string AllOutputBlankingDisplay
        {
            get { return allOutputBlankingDisplay; }
            set
            {
                if (allOutputBlankingDisplay != value)
                {
                    allOutputBlankingDisplay = value;
                    OnPropertyChanged("AllOutputBlankingDisplay");
                }
            }
        }

        /// <summary>
        /// Bound to interface to display Selected suite 
        /// </summary>
        public SuiteIDType SelectedOriginSuite
        {
            get { return selectedOriginSuite; }
            set
            {
                if (selectedOriginSuite != value)
                {
                    selectedOriginSuite = value;
                    OnPropertyChanged("SelectedOriginSuite");
                }
            }
        }

        public bool SelectedOutputIs4K {
            get { return _selectedOutputIs4K; }
            set
            {
                if(_selectedOutputIs4K == value) return;
                _selectedOutputIs4K = value;
                OnPropertyChanged("SelectedOutputIs4K");
            }
        }


        /// <summary>
        /// Bound to interface to determin the output name text box is enabled or not(Only regenerate mode is enabled)
        /// </summary>
        public bool IsOutputNamePGEnabled
        {
            get { return isOutputNamePGEnabled; }
            set
            {
                if (isOutputNamePGEnabled != value)
                {
                    isOutputNamePGEnabled = value;
                    OnPropertyChanged("IsOutputNamePGEnabled");
                }
            }
        }

        /// <summary>
        /// This pre-sets the combobox on the Outputs Page.  For example the physical output 1 sends content to Aux Bus 17.  Therefore the Master Router Control needs to
        /// be pre-programed with the router control tied to that Aux bus.  Set via the AuxBusSelect or Source select. This is for that case.
        /// </summary>
        public bool IsMasterRouterControlSelected
        {
            get { return isMasterRouterControlSelected; }
            set
            {
                if (isMasterRouterControlSelected != value)
                {
                    isMasterRouterControlSelected = value;
                    OnPropertyChanged("IsMasterRouterControlSelected");
                }
            }
        }

        /// <summary>
        /// Bound to interface to display current Clipstore selected as Aux Bus Source
        /// </summary>
        public bool IsAuxClipStore1Selected
        {
            get { return isAuxClipStore1Selected; }
            set
            {
                if (isAuxClipStore1Selected != value)
                {
                    isAuxClipStore1Selected = value;
                    OnPropertyChanged("IsAuxClipStore1Selected");
                }
            }
        }

        public bool IsAuxClipStore2Selected
        {
            get { return isAuxClipStore2Selected; }
            set
            {
                if (isAuxClipStore2Selected != value)
                {
                    isAuxClipStore2Selected = value;
                    OnPropertyChanged("IsAuxClipStore2Selected");
                }
            }
        }


        public bool IsAuxClipStore3Selected
        {
            get { return isAuxClipStore3Selected; }
            set
            {
                if (isAuxClipStore3Selected != value)
                {
                    isAuxClipStore3Selected = value;
                    OnPropertyChanged("IsAuxClipStore3Selected");
                }
            }
        }

        public bool IsAuxClipStore4Selected
        {
            get { return isAuxClipStore4Selected; }
            set
            {
                if (isAuxClipStore4Selected != value)
                {
                    isAuxClipStore4Selected = value;
                    OnPropertyChanged("IsAuxClipStore4Selected");
                }
            }
        }

        /// <summary>
        /// Bound to interface to enable/disable Clipstore Aux Bus Source
        /// </summary>
        public bool IsAuxClipStore1Enabled
        {
            get { return isAuxClipStore1Enabled; }
            set
            {
                if (isAuxClipStore1Enabled != value)
                {
                    isAuxClipStore1Enabled = value;
                    OnPropertyChanged("IsAuxClipStore1Enabled");
                }
            }
        }

        public bool IsAuxClipStore2Enabled
        {
            get { return isAuxClipStore2Enabled; }
            set
            {
                if (isAuxClipStore2Enabled != value)
                {
                    isAuxClipStore2Enabled = value;
                    OnPropertyChanged("IsAuxClipStore2Enabled");
                }
            }
        }


        public bool IsAuxClipStore3Enabled
        {
            get { return isAuxClipStore3Enabled; }
            set
            {
                if (isAuxClipStore3Enabled != value)
                {
                    isAuxClipStore3Enabled = value;
                    OnPropertyChanged("IsAuxClipStore3Enabled");
                }
            }
        }

        public bool IsAuxClipStore4Enabled
        {
            get { return isAuxClipStore4Enabled; }
            set
            {
                if (isAuxClipStore4Enabled != value)
                {
                    isAuxClipStore4Enabled = value;
                    OnPropertyChanged("IsAuxClipStore4Enabled");
                }
            }
        }

        /// <summary>
        /// Bound to interface to display visibility of Clipstore item 
        /// </summary>
        public bool IsClipStoreVisible
        {
            get { return isClipStoreVisible; }
            set
            {
                if (isClipStoreVisible != value)
                {
                    isClipStoreVisible = value;
                    OnPropertyChanged("IsClipStoreVisible");
                }
            }
        }


        /// <summary>
        /// Bound to interface to display Suite1 Name
        /// </summary>
        public string Suite1Name
        {
            get { return suite1Name; }
            set
            {
                if (suite1Name != value)
                {
                    suite1Name = value;
                    OnPropertyChanged("Suite1Name");
                }
            }
        }

        /// <summary>
        /// Bound to interface to display Suite2 Name
        /// </summary>
        public string Suite2Name
        {
            get { return suite2Name; }
            set
            {
                if (suite2Name != value)
                {
                    suite2Name = value;
                    OnPropertyChanged("Suite2Name");
                }
            }
        }

        /// <summary>
        /// Bound to interface to display Suite3 Name
        /// </summary>
        public string Suite3Name
        {
            get { return suite3Name; }
            set
            {
                if (suite3Name != value)
                {
                    suite3Name = value;
                    OnPropertyChanged("Suite3Name");
                }
            }
        }

        /// <summary>
        /// Bound to interface to display Suite4 Name
        /// </summary>
        public string Suite4Name
        {
            get { return suite4Name; }
            set
            {
                if (suite4Name != value)
                {
                    suite4Name = value;
                    OnPropertyChanged("Suite4Name");
                }
            }
        }

        /// <summary>
        /// Bound to interface to disable Suite selection
        /// </summary>
        public bool IsSuiteEnabled
        {
            get { return isSuiteEnabled; }
            set
            {
                if (isSuiteEnabled != value)
                {
                    isSuiteEnabled = value;
                    OnPropertyChanged("IsSuiteEnabled");
                }
            }
        }

        /// <summary>
        /// The four link flags mirror the selected row. ExecCmdSetPayloadId clears them all and
        /// then sets at most one.
        /// </summary>
        public bool IsCheckedLink1
        {
            get { return _isCheckedLink1; }
            set
            {
                if (_isCheckedLink1 == value) return;
                _isCheckedLink1 = value;
                OnPropertyChanged("IsCheckedLink1");
            }
        }

        public bool IsCheckedLink2
        {
            get { return _isCheckedLink2; }
            set
            {
                if (_isCheckedLink2 == value) return;
                _isCheckedLink2 = value;
                OnPropertyChanged("IsCheckedLink2");
            }
        }

        public bool IsCheckedLink3
        {
            get { return _isCheckedLink3; }
            set
            {
                if (_isCheckedLink3 == value) return;
                _isCheckedLink3 = value;
                OnPropertyChanged("IsCheckedLink3");
            }
        }

        public bool IsCheckedLink4
        {
            get { return _isCheckedLink4; }
            set
            {
                if (_isCheckedLink4 == value) return;
                _isCheckedLink4 = value;
                OnPropertyChanged("IsCheckedLink4");
            }
        }

        public bool IsCheckedPayloadId
        {
            get { return _isCheckedPayloadId; }
            set
            {
                if (_isCheckedPayloadId == value) return;
                _isCheckedPayloadId = value;
                OnPropertyChanged("IsCheckedPayloadId");
            }
        }

        /// <summary>
        /// Toggled by CmdTogglePayloadDialog, and forced to Collapsed by EstablishResolution for
        /// video modes that are neither 4K-link nor quad-link.
        /// </summary>
        public Visibility LinkDialogVisibility
        {
            get { return _linkDialogVisibility; }
            set
            {
                if (_linkDialogVisibility == value) return;
                _linkDialogVisibility = value;
                OnPropertyChanged("LinkDialogVisibility");
            }
        }

        private bool _isCheckedLink1 = false;
        private bool _isCheckedLink2 = false;
        private bool _isCheckedLink3 = false;
        private bool _isCheckedLink4 = false;
        private bool _isCheckedPayloadId = false;
        private Visibility _linkDialogVisibility = Visibility.Collapsed;
        /// <summary>
        /// Starts as the Link 1 label and is then replaced from the selected row's CurrentLink.
        /// </summary>
        private string _currentLink = Properties.Resources.ENGSETUP_OUTPUTS_LINK1;

        public string CurrentLink
        {
            get { return _currentLink; }
            set
            {
                if (_currentLink == value) return;
                _currentLink = value;
                OnPropertyChanged("CurrentLink");
            }
        }


        public LogSrcFilterViewModel LogSrcFilterModel { get; private set; }

        /// <summary>
        /// Physical Collection View
        /// </summary>
        public ICollectionView PhysicalCollectionView
        {
            // Each get asks CollectionViewSource for the default view. WPF returns the same view
            // object for the same collection, so the filter attached in the constructor persists.
            get { return CollectionViewSource.GetDefaultView(PhysicalOutputListModel); }
        }


        /// <summary>
        /// Predicate for PhysicalCollectionView that decides which rows appear on the current tab.
        /// A row shows when its board type matches IsModularIOChecked. On Slapshot it matches by
        /// IsHDMIIO and only if the row is available in the current system. On Enchilada, Schooner,
        /// Mustang and Mocha it matches by IsModularIO alone, and on Salsa by IsModularIO plus a
        /// displayed-number cap. Other models show no rows.
        /// </summary>
        public bool FilterPhysicalCollection(object de)
        {
            var item = de as PhysicalOutputModel;

            //the pre-programmed configs of hdmi and modio need to check for  isavailable 
            if ((CurrentSystemModel == E_SystemModel.Slapshot) && (IsModularIOChecked == item.IsHDMIIO) &&
                            item.IsAvailableInCurrentSystem)
            {
                return true;
            }

            if (((CurrentSystemModel == E_SystemModel.Enchilada) || (CurrentSystemModel == E_SystemModel.Schooner) ||
                        (CurrentSystemModel == E_SystemModel.Mustang) || (CurrentSystemModel == E_SystemModel.Mocha)) &&
                       IsModularIOChecked == item.IsModularIO)
            {
                return true;
            }
            
            // The Salsa has a 16x16 matrix with 2 banks of 8 on the 8x4 modio boards, otherwise a single 16x8 bank.
            if (CurrentSystemModel == E_SystemModel.Salsa && IsModularIOChecked == item.IsModularIO)
            {
                // ReSharper disable once ConvertIfStatementToReturnStatement
                if (IsModularIOChecked)
                {
                    // Modular IO rows are capped by OutputMax8x4 and the other rows by
                    // OutputMax16x8; both caps are compared with the displayed number, not the row
                    // index.
                    return (item.DisplayedIndex <= SystemResources.Frame.ResourceModel.OutputMax8x4);
                }
                else
                {
                    return (item.DisplayedIndex <= SystemResources.Frame.ResourceModel.OutputMax16x8);
                }
            }

            return false;
        }


        /// <summary>
        /// This function returns the next available output for screens which have modio boards but that modio is not added.
        /// </summary>
        public int getAvailablePhysicalSource(int index, bool isAlreadyConverted)
        {
            // Starts from the current selection. When index equals it, or no other available row
            // is found, the selection is returned unchanged.
            var returnIndex = SelectedPhysicalOutput;
            // When isAlreadyConverted is false, Schooner and Slapshot first map index from output
            // numbering into the list's row range. Other models, and converted input, use index as
            // given.
            switch (CurrentSystemModel)
            {
                case E_SystemModel.Schooner:
                    {
                        var startHDMI = 31;
                        var startModIO = firstSchoonerModIO;
                        var endModIO = (firstSchoonerModIO + 16);


                        if (!isAlreadyConverted)
                        {
                            // Numbers between the SDI block and the modular IO block have no row,
                            // so they snap to the edge on the side of the current selection: 31
                            // from a selection above 31, otherwise 32. Example: index 40 with
                            // selection 10 becomes 32.
                            if ((index > startHDMI) && (index < startModIO))
                            {
                                if (SelectedPhysicalOutput > startHDMI)
                                {
                                    index = startHDMI;
                                }
                                else
                                {
                                    index = startHDMI + 1;
                                }
                            }
                            else if ((index >= startModIO) && (index < endModIO))
                            {
                                // Modular IO numbers 64 to 79 map to rows 32 to 47; for example,
                                // 70 becomes 38.
                                index = index - 32;
                            }
                            else if (index >= endModIO)
                            {
                                // Any number past the modular IO block clamps to row 47.
                                index = 47;
                            }

                        }
                        break;
                    }
                case E_SystemModel.Slapshot:
                    {
                        var startHDMI = 15;
                        var startModIO = firstSlapshotHDMI;
                        var endModIO = (firstSlapshotHDMI + 2);
                        var modIOOffset = SlapshotOffset;
                        var MaxSDI = 96;

                        if (!isAlreadyConverted)
                        {
                            // The same gap handling as Schooner, with 15 as the last SDI row:
                            // numbers 16 through 499 snap to 15 or 16.
                            if ((index > startHDMI) && (index < startModIO))
                            {
                                if (SelectedPhysicalOutput > startHDMI)
                                {
                                    index = startHDMI;
                                }
                                else
                                {
                                    index = startHDMI + 1;
                                }
                            }
                            else if ((index >= startModIO) && (index < endModIO))
                            {
                                // HDMI numbers 500 and 501 map to rows 16 and 17 through
                                // SlapshotOffset of 484.
                                index = index - modIOOffset;
                            }
                            else if (index >= MaxSDI)
                            {
                                // Only numbers of 502 and above get here, because 16 to 499 were
                                // caught first; they clamp to 96.
                                index = MaxSDI;
                            }

                        }
                        break;
                    }
            }
            
            // Moving up: search forward for the first row available in the current system. If none
            // is found, search backward from the same index, which can land on a row below the old
            // selection.
            if (SelectedPhysicalOutput < index)
            {
                for (int i = index; i < PhysicalOutputListModel.Count; i++)
                {
                    if (PhysicalOutputListModel[i].IsAvailableInCurrentSystem)
                    {
                        returnIndex = i;
                        break;
                    }

                }

                if (returnIndex == SelectedPhysicalOutput)
                {
                    for (int i = index; i >= 0; i--)
                    {
                        if (PhysicalOutputListModel[i].IsAvailableInCurrentSystem)
                        {
                            returnIndex = i;
                            break;
                        }

                    }
                }

            }
            else if (SelectedPhysicalOutput > index)
            {
                // Moving down searches only backward, and if no row at or below index is available
                // the selection stays. An index equal to the selection skips both searches.
                for (int i = index; i >= 0; i--)
                {
                    if (PhysicalOutputListModel[i].IsAvailableInCurrentSystem)
                    {
                        returnIndex = i;
                        break;
                    }
                }
            }
            return returnIndex;
        }

        /// <summary>
        /// Bound to physical output list
        /// </summary>
        public ObservableCollection<PhysicalOutputModel> PhysicalOutputListModel { get; private set; }

        /// <summary>
        /// Bound to logical auxbus list for Suite1
        /// </summary>
        public ObservableCollection<LogicalAuxBusModel> LogicalAuxBusS1ListModel { get; private set; }

        /// <summary>
        /// Bound to logical auxbus list for Suite2
        /// </summary>
        public ObservableCollection<LogicalAuxBusModel> LogicalAuxBusS2ListModel { get; private set; }

        /// <summary>
        /// Bound to logical auxbus list for Suite3
        /// </summary>
        public ObservableCollection<LogicalAuxBusModel> LogicalAuxBusS3ListModel { get; private set; }

        /// <summary>
        /// Bound to logical auxbus list for Suite4
        /// </summary>
        public ObservableCollection<LogicalAuxBusModel> LogicalAuxBusS4ListModel { get; private set; }
        


        private void InitializeCommands()
        {
            // Binds each command to its handler. The constructor calls this after the lists exist
            // and before Subscribe.
            CmdEnablePayloadId = new RelayCommand(ExecCmdEnablePayloadId);
            CmdSetPayloadId = new RelayCommand(ExecCmdSetPayloadId);
            CmdSetResolution = new RelayCommand(ExecCmdSetResolution);
            CmdTogglePayloadDialog = new RelayCommand(ExecCmdTogglePayloadDialog);
        }

        public RelayCommand CmdTogglePayloadDialog { get; set; }
        public RelayCommand CmdSetPayloadId { get; set; }
        public RelayCommand CmdEnablePayloadId { get; set; }
        public ICommand CmdSetResolution { get; set; }

        private void ExecCmdSetResolution(object model)
        {
            try
            {
                // These defaults describe the first group of four (rows 0 to 3). They are kept
                // when the selected output is one of the first four numbers.
                int firstIndex = 0;
                int secondIndex = 1;
                int thirdIndex = 2;
                int fourthIndex = 3;
                int firstDisplayedIndex, secondDisplayedIndex, thirdDisplayedIndex, fourthDisplayedIndex;

                //The array is zero based, the index defined in the ids are not.  
                int maskOutputValue = (selectedPhysicalOutputID - 1);

                //find array values containing 4k resolution pairs
                if (maskOutputValue > 3)
                {
                    // Aligns to the group of four holding the output, using its number modulo 4.
                    // Example: ID 6 gives mask 5 and remainder 2, so the group is rows 4 to 7
                    // (displayed 5 to 8); ID 8 gives remainder 0 and the same group.
                    switch (selectedPhysicalOutputID % 4)
                    {
                        case 1:
                            firstIndex = maskOutputValue + 0;
                            secondIndex = maskOutputValue + 1;
                            thirdIndex = maskOutputValue + 2;
                            fourthIndex = maskOutputValue + 3;
                            break;
                        case 2:
                            firstIndex = maskOutputValue - 1;
                            secondIndex = maskOutputValue;
                            thirdIndex = maskOutputValue + 1;
                            fourthIndex = maskOutputValue + 2;
                            break;
                        case 3:
                            firstIndex = maskOutputValue - 2;
                            secondIndex = maskOutputValue - 1;
                            thirdIndex = maskOutputValue;
                            fourthIndex = maskOutputValue + 1;
                            break;
                        case 0:
                            firstIndex = maskOutputValue - 3;
                            secondIndex = maskOutputValue - 2;
                            thirdIndex = maskOutputValue - 1;
                            fourthIndex = maskOutputValue;
                            break;
                        default:
                            return;
                            
                    }
                }



                // Displayed numbers are taken before the board offsets below, so the prompt shows
                // output numbering while the list is indexed by row.
                firstDisplayedIndex = firstIndex + 1;
                secondDisplayedIndex = secondIndex + 1;
                thirdDisplayedIndex = thirdIndex + 1;
                fourthDisplayedIndex = fourthIndex + 1;

                //If the HDMI has the correct board for Schooner
                if ((CurrentSystemModel == E_SystemModel.Schooner) && (maskOutputValue >= firstSchoonerModIO))
                {
                    // Schooner modular IO: ID 66 has mask 65 and group 64 to 67, which shifts to
                    // rows 32 to 35.
                    firstIndex -= SchoonerOffset;
                    secondIndex -= SchoonerOffset;
                    thirdIndex -= SchoonerOffset;
                    fourthIndex -= SchoonerOffset;
                }
                else if ((CurrentSystemModel == E_SystemModel.Slapshot) && (maskOutputValue >= firstSlapshotHDMI))
                {
                    // Slapshot HDMI: ID 501 has mask 500 and group 500 to 503, which shifts to
                    // rows 16 to 19.
                    firstIndex -= SlapshotOffset;
                    secondIndex -= SlapshotOffset;
                    thirdIndex -= SlapshotOffset;
                    fourthIndex -= SlapshotOffset;
                }

                // A null output name in any of the four rows stops the command before anything is
                // sent; the exception is caught and logged below.
                string out1 = PhysicalOutputListModel[firstIndex].OutputName ?? 
                    throw new ArgumentNullException(nameof(out1));
                string out2 = PhysicalOutputListModel[secondIndex].OutputName ?? 
                    throw new ArgumentNullException(nameof(out2));
                string out3 = PhysicalOutputListModel[thirdIndex].OutputName ?? 
                    throw new ArgumentNullException(nameof(out3));
                string out4 = PhysicalOutputListModel[fourthIndex].OutputName ?? 
                    throw new ArgumentNullException(nameof(out4));

                // Only the string "true" groups. Any other string ungroups, and a parameter that
                // is not a string raises an invalid cast, which is logged.
                bool setTrue = ((string)model == "true");
                if (setTrue)
                {
                    var grouped = "Group these outputs for 4K resolution?";
                    grouped += Environment.NewLine + firstDisplayedIndex + ":  " + out1;
                    grouped += Environment.NewLine + secondDisplayedIndex + ":  " + out2;
                    grouped += Environment.NewLine + thirdDisplayedIndex + ":  " + out3;
                    grouped += Environment.NewLine + fourthDisplayedIndex + ":  " + out4;

                    // Grouping needs the user's OK, while ungrouping is sent without asking.
                    // Cancel returns before anything is sent or changed.
                    bool shouldContinue = Commons.ShowOkCancelInfo(Properties.Resources.INFO, grouped, true);
                    if (!shouldContinue)
                    {
                        return;
                    }
                }

                

                // One message goes to the selected output's DID (knob base plus displayed ID); the
                // other three outputs of the group are not addressed by it.
                Commons.SendPID(TwoSampleInterleavePhysicalOutputPid,
                                (E_DID)((int)E_DID.kPhysicalOutputKnob + selectedPhysicalOutputID), E_Cpl2SetType.kCpl2Absolute, setTrue);

                // Each row of the group shows its LinkName on the first line when its payload ID
                // is checked, and nothing otherwise; all four rows are then enabled.
                PhysicalOutputListModel[firstIndex].LineOneText = PhysicalOutputListModel[firstIndex].IsCheckedPayloadId ? PhysicalOutputListModel[firstIndex].LinkName : string.Empty;
                PhysicalOutputListModel[secondIndex].LineOneText = PhysicalOutputListModel[secondIndex].IsCheckedPayloadId ? PhysicalOutputListModel[secondIndex].LinkName : string.Empty;
                PhysicalOutputListModel[thirdIndex].LineOneText = PhysicalOutputListModel[thirdIndex].IsCheckedPayloadId ? PhysicalOutputListModel[thirdIndex].LinkName : string.Empty;
                PhysicalOutputListModel[fourthIndex].LineOneText = PhysicalOutputListModel[fourthIndex].IsCheckedPayloadId ? PhysicalOutputListModel[fourthIndex].LinkName : string.Empty;

                PhysicalOutputListModel[firstIndex].IsEnabled = true;
                PhysicalOutputListModel[secondIndex].IsEnabled = true;
                PhysicalOutputListModel[thirdIndex].IsEnabled = true;
                PhysicalOutputListModel[fourthIndex].IsEnabled = true;

            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            
        }

        /// <summary>
        /// Alerts communication to use payload id for source information.
        /// </summary>
        public bool IsPayloadEnabled { get; set; }

        /// <summary>
        /// Sets the link to stream information over
        /// </summary>
        public int PayloadId { get; set; }

        private void ExecCmdTogglePayloadDialog(object model)
        {
                // Collapsed becomes Visible, and Visible or Hidden becomes Collapsed.
                LinkDialogVisibility = LinkDialogVisibility == Visibility.Collapsed
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            
        }

        private void ExecCmdSetPayloadId(object model)
        {
            // A null parameter does nothing, so nothing is sent.
            if (model == null) return;
            try
            {
                var payloadIdNumber = 0;
                // If parsing fails, TryParse leaves 0, so link 0 is still sent and Link1 checked,
                // but PayloadId keeps its old value.
                if (int.TryParse(model.ToString(), out payloadIdNumber))
                    PayloadId = payloadIdNumber;

                // The DID is built from the displayed ID; for example, displayed output 3
                // addresses kPhysicalOutputKnob + 3.
                var dId = (E_DID) ((int) E_DID.kPhysicalOutputKnob + SelectedPhysicalOutputID);

                //The message wants the link to be 0 based.
                Commons.SendPID(TwoSampleInterleavePhysicalOutputLinkOutPid,
                                dId, E_Cpl2SetType.kCpl2Absolute, payloadIdNumber );

                // All four flags are cleared first so that a value of 0 to 3 leaves exactly one
                // set. Any other number leaves every link unchecked.
                IsCheckedLink1 = false;
                IsCheckedLink2 = false;
                IsCheckedLink3 = false;
                IsCheckedLink4 = false;

                switch (payloadIdNumber)
                {
                    case 0:
                        IsCheckedLink1 = true;
                        break;
                    case 1:
                        IsCheckedLink2 = true;
                        break;
                    case 2:
                        IsCheckedLink3 = true;
                        break;
                    case 3:
                        IsCheckedLink4 = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void ExecCmdEnablePayloadId(object model)
        {
            try
            {
                var dId = (E_DID) ((int) E_DID.kPhysicalOutputKnob + SelectedPhysicalOutputID);

                // This command does not change IsCheckedPayloadId itself. The view model's copy
                // follows the selected row through PhysOutChangeHandler, or when the row's details
                // are loaded again.
                var value = !IsCheckedPayloadId;
                //inverse the value due to flag logic.
                // Enabled maps to false
                // Disabled maps to True                               
                Commons.SendPID(TwoSampleInterleavePhysicalOutputPayloadIdenable,
                                dId, E_Cpl2SetType.kCpl2Absolute, value);

                // Builds a debug line with the DID in hex, the parameter name and the value sent,
                // prefixed by this method's name.
                var payloadData = " DID: " + string.Format("0x{0:X}", dId) +
                                  " PID: " + TwoSampleInterleavePhysicalOutputPayloadIdenable +
                                  " Value: " + value;

                LogManager.LogDebug(MethodBase.GetCurrentMethod().Name + payloadData);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion

        #region Function

        public override void Subscribe()
        {
            // Order: frame video mode, then each row's own subscriptions, then the base class,
            // then the row change handlers. Each call adds another PhysOutChangeHandler per row,
            // and only CleanupResources removes them.
            SubscribeSystemConfig();

            SubscribePayloadInfo();

            base.Subscribe();

            foreach (var item in PhysicalOutputListModel)
            {
                item.PropertyChanged += PhysOutChangeHandler;
            }
        }

        public override void Unsubscribe()
        {
            // Detaches the video mode handler, the row subscriptions and the base subscriptions,
            // but leaves every row's PhysOutChangeHandler attached.
            UnsubscribeSystemConfig();

            UnsubscribePayloadInfo();

            base.Unsubscribe();
        }

        private void SubscribeSystemConfig()
        {
            // The handler is attached only if FrameVideoMode implements INotifyPropertyChanged;
            // otherwise the resolution controls change only when EstablishResolution is called
            // directly.
            var frameVideoModeProperty = SystemResources.Frame.SystemConfig.FrameVideoMode as INotifyPropertyChanged;
            if (frameVideoModeProperty != null) frameVideoModeProperty.PropertyChanged += FrameVideoPropertyChanged;
        }

        private void UnsubscribeSystemConfig()
        {
            var frameVideoModeProperty = SystemResources.Frame.SystemConfig.FrameVideoMode as INotifyPropertyChanged;
            if (frameVideoModeProperty != null) frameVideoModeProperty.PropertyChanged -= FrameVideoPropertyChanged;
        }

        private void FrameVideoPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change to any property of the video mode object, whatever its name, reruns the
            // whole resolution setup.
            EstablishResolution();
        }


        private void SubscribePayloadInfo()
        {
            foreach (var item in PhysicalOutputListModel)
            {
                // Each row handles its own payload subscriptions; this view model mirrors them
                // only for the selected row, through PhysOutChangeHandler.
                item.Subscribe();
            }
        }


        private void UnsubscribePayloadInfo()
        {
            foreach (var item in PhysicalOutputListModel)
            {
                item.Unsubscribe();
            }
        }

        public void EstablishResolution()
        {
            // Nothing changes until the frame reports a video mode.
            if (SystemResources.Frame.SystemConfig.FrameVideoMode.Property == null) return;

            // The Slapshot media port tab never shows resolution or 4K link controls. In this
            // branch the mode is not read and the bracket flags are not refreshed.
            if ((CurrentSystemModel == E_SystemModel.Slapshot) && IsModularIOChecked)
            {
                ShowResolutions = Visibility.Collapsed;
                Show4KLink = Visibility.Collapsed;
            }
            else
            {
                // The property is converted through its string form, so either a mode name or a
                // numeric string parses.
                var frameVideoMode = (eFrameVideoMode)Enum.Parse(typeof(eFrameVideoMode), SystemResources.Frame.SystemConfig.FrameVideoMode.Property.ToString());
                _isBracketsDisplayed = isQuadLinkFrameVideoMode(frameVideoMode);
                // The && pairs bind before ||, giving two numeric ranges, 15 to 20 and 27 to 31.
                // These show only the 4K link control and enable the payload ID.
                if (((int)frameVideoMode >= 15) && ((int)frameVideoMode <= 20) ||
                    ((int)frameVideoMode >= 27) && ((int)frameVideoMode <= 31)
                    )
                {
                    ShowResolutions = Visibility.Collapsed;
                    Show4KLink = Visibility.Visible;
                    IsPayloadIdEnabled = true;
                }
                //4K Quad Modes
                else if (isQuadLinkFrameVideoMode(frameVideoMode))
                {
                    // Quad-link modes show both controls. The payload ID is disabled when
                    // is4kQuadFrameVideoMode holds for the mode.
                    ShowResolutions = Visibility.Visible;
                    Show4KLink = Visibility.Visible;
                    IsPayloadIdEnabled = is4kQuadFrameVideoMode(frameVideoMode) ? false : true;
                }
                else
                {
                    // Other modes also close the link dialog, and IsPayloadIdEnabled keeps
                    // whatever value it had.
                    LinkDialogVisibility = Visibility.Collapsed;
                    ShowResolutions = Visibility.Collapsed;
                    Show4KLink = Visibility.Collapsed;
                }

                // Every row's brackets are redrawn because _isBracketsDisplayed may have changed
                // above.
                for (int i = 0; i < PhysicalOutputListModel.Count; i++)
                    UpdateBracketVisibility(i);
            }
        }

        /// <summary>
        /// Converts the DID sent to the index of the array.
        /// </summary>
        public int ConvertPhysicalOutputDIDToIndex(E_DID did)
        {
            // DIDs are one-based offsets from kPhysicalOutputKnob, so subtracting 1 gives a
            // zero-based number; for example, kPhysicalOutputKnob + 5 gives row 4.
            int firstIndex = (int)did - (int)(E_DID.kPhysicalOutputKnob) - 1;
            // On Slapshot or Schooner, numbers at or above startModIOHDMI move to follow the SDI
            // rows. Example: the Schooner DID for output 65 gives 64, then 64 - 64 +
            // NumberOfVideoOutput, which is row 32 when that count is 32.
            if (IsSlapshotOrSchooner && (firstIndex >= startModIOHDMI))
                return firstIndex - startModIOHDMI + Frame.Instance.ResourceModel.NumberOfVideoOutput;

            return firstIndex;
        }

        public void UpdatePhysicalOutput(E_DID e_DID)
        {
            try
            {
                // Failures in conversion or update are logged, not thrown.
                UpdatePhysicalOutput(ConvertPhysicalOutputDIDToIndex(e_DID));
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }


        public void UpdatePhysicalOutput(int index)
        {
            try
            {
                // Refreshes one row from the frame. The aux bus and fixed source checks below use
                // the selected row, not index, so an update to any output re-syncs the selection's
                // check marks.
                UpdatePhysicalOutputName(index);
                UpdatePhysicalSourceName(index);
                UpdatePhysicalOutputSuiteName(index);
                UpdateAuxBusIsChecked(SelectedPhysicalOutput);
                UpdateFixedOutputSourceIsChecked(SelectedPhysicalOutput);
                UpdateOutputDeviceName(index);
                UpdateOutputType(index);
                // UpdateOriginSuite and UpdateMasterAuxBus refresh MasterOriginSuite and
                // MasterAuxBus (only when index is the selected row). They run before the router
                // control, clip store and suite steps that index with those values.
                UpdateOriginSuite(index);
                UpdateOutputBlanking(index);
                UpdateMasterAuxBus(index);
                UpdateIsOutputNamePGEnabled(index);
                UpdateMasterRouterControl(index);
                UpdateAuxClipStoreEnabled();
                // Passes the master aux bus DID, so the suite check runs on every update.
                UpdateSuiteEnabled((int)SystemResources.Frame.AuxVVKs[MasterAuxBus].DID);
                // Source resolution is read before the brackets because UpdateBracketVisibility
                // uses the row's Is4K.
                UpdateSourceResolution(index);
                UpdateBracketVisibility(index);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }


        public void UpdateLogicalAuxBus(int index)
        {
            try
            {
                // The argument packs the aux bus into the low 8 bits and the suite into bits 20 to
                // 23; for example, 0x200005 gives aux 5, suite 2.
                var auxID = index & 0xFF;
                var suiteID = (index & 0xF00000) >> 20;
                UpdateAuxBusDisplayName(auxID, suiteID);
                // Every output name is refreshed because outputs fed by an aux bus show that bus's
                // VVK name, and any of them may use the changed bus.
                UpdatePhysicalOutputName();
                UpdateMasterRouterControl(selectedPhysicalOutput);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        public void UpdateAuxClipStore(int index)
        {
            try
            {
                var auxID = index & 0xFF;
                var suiteID = (index & 0xF00000) >> 20;
                // The same packing plus the clip store channel in bits 8 to 11; for example,
                // 0x100302 gives aux 2, channel 3, suite 1.
                var clipStoreID = (index & 0xF00) >> 8;
                UpdateAuxClipStoreSelected(auxID, suiteID, clipStoreID);
                UpdateIsOutputNamePGEnabled(auxID, suiteID, clipStoreID);
                UpdateAuxClipStoreEnabled();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        public void UpdateFixedOutputSource(int index)
        {
            // Rebuilds the logical source list, whatever index is passed.
            UpdateLogicalSourceList();
        }

        public void UpdateClipStoreVisible(int index)
        {
            try
            {
                // Visibility is refreshed first, then the per-channel enabled flags.
                UpdateIsClipStoreVisible();
                UpdateAuxClipStoreEnabled();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        public void UpdateSuite(int index)
        {
            try
            {
                // Refreshes all four suite names, then whether the suite selector is enabled.
                UpdateSuiteName(index);
                UpdateSuiteEnabled(index);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Updates the logical Auxbus for a change of system model
        /// </summary>
        public override void UpdateSystemModel(E_SystemModel systemModel)
        {
        }

        private void Initialize()
        {
            // Physical rows are built first, then one aux bus list per suite.
            InitializePhysicalOutputList();
            InitializeLogicalAuxBusList();
        }

        public void CleanupResources()
        {
            // Unsubscribe leaves the row change handlers attached, so they are removed here.
            Unsubscribe();
            foreach (var item in PhysicalOutputListModel)
            {
                item.PropertyChanged -= PhysOutChangeHandler;
            }
        }

        private void PhysOutChangeHandler(object sender, PropertyChangedEventArgs e)
        {
            var item = sender as PhysicalOutputModel;
            // Only changes from the selected row, matched by displayed number, are mirrored; other
            // rows and null arguments are ignored.
            if (!(item != null && item.DisplayedIndex == SelectedPhysicalOutputID) || e == null) return;

            var propName = e.PropertyName;
            // The sender's OutputIndex is used as the list index, so it has to equal the row's
            // position in PhysicalOutputListModel.
            var index = item.OutputIndex;

            // Property names are matched by case-sensitive substring, and the first matching
            // branch wins; other properties are ignored.
            if (propName.Contains("IsCheckedPayloadId"))
                IsCheckedPayloadId = PhysicalOutputListModel[index].IsCheckedPayloadId;
            else if (propName.Contains("CurrentLink"))
                CurrentLink = PhysicalOutputListModel[index].CurrentLink;
            else if (propName.Contains("Is4k"))
                SelectedOutputIs4K = PhysicalOutputListModel[index].Is4K;
            else if (propName.Contains("IsCheckedLink1"))
                IsCheckedLink1 = PhysicalOutputListModel[index].IsCheckedLink1;
            else if (propName.Contains("IsCheckedLink2"))
                IsCheckedLink2 = PhysicalOutputListModel[index].IsCheckedLink2;
            else if (propName.Contains("IsCheckedLink3"))
                IsCheckedLink3 = PhysicalOutputListModel[index].IsCheckedLink3;
            else if (propName.Contains("IsCheckedLink4"))
                IsCheckedLink4 = PhysicalOutputListModel[index].IsCheckedLink4;

        }

        private void InitializePhysicalOutputList()
        {
            PhysicalOutputListModel = new ObservableCollection<PhysicalOutputModel>();

            // SDI rows are whatever remains of OutputMapping after the HDMI and modular IO
            // entries. Example: on Slapshot, 34 mappings with 2 HDMI and 0 modular IO give 32 SDI
            // rows displayed 1 to 32, then rows 32 and 33 displayed 501 and 502.
            int physicalOutputCount = SystemResources.Frame.OutputMapping.Count;
            int numberOfVideoOutput = Frame.Instance.ResourceModel.NumberOfHDMIOutput;
            int numberOfModularIOOutput = Frame.Instance.ResourceModel.NumberOfModularIO;

            physicalOutputCount -= numberOfVideoOutput;
            physicalOutputCount -= numberOfModularIOOutput;

            // SDI entries 1 - 16 for all systems
            for (int i = 0; i < physicalOutputCount; i++)
            {
                // The arguments are row index, displayed number and this view model. The same row
                // index is later used to read OutputMapping.
                PhysicalOutputListModel.Add(new PhysicalOutputModel(i, i + 1, this));
            }

            // HDMI section
            // If Slapshot, the HDMI entries start at 501
            // All other systems HDMI entries start at 17
            if (CurrentSystemModel == E_SystemModel.Slapshot)
            {
                // Slapshot adds only HDMI rows here and no modular IO rows.
                int modioHDMI = 1;
                for (int i = physicalOutputCount; i < (numberOfVideoOutput + physicalOutputCount); i++)  
                {
                    PhysicalOutputListModel.Add(new PhysicalOutputModel(i, modioHDMI + firstSlapshotHDMI, this));
                    modioHDMI++;
                }
            }
            // MODIO section
            else
            {
                // Other models add only modular IO rows and no HDMI rows. Any model other than
                // Mustang or Salsa gets the Schooner numbering.
                int modio = 1;
                for (int i = physicalOutputCount; i < (numberOfModularIOOutput + physicalOutputCount); i++)
                {
                    // Mustang modio starts at 81
                    if (CurrentSystemModel == E_SystemModel.Mustang)
                    {
                        PhysicalOutputListModel.Add(new PhysicalOutputModel(i, modio + firstMustangModIO, this));
                    }
                    // Salsa modio starts at 81
                    else if (CurrentSystemModel == E_SystemModel.Salsa)
                    {
                        PhysicalOutputListModel.Add(new PhysicalOutputModel(i, modio + firstSalsaModIO,this));
                    }
                    // Schooner modio starts at 65
                    else
                    {
                        PhysicalOutputListModel.Add(new PhysicalOutputModel(i, modio + firstSchoonerModIO,this));
                    }
                    modio++;
                }
            }
        }


        private void InitializeLogicalAuxBusList()
        {
            LogicalAuxBusS1ListModel = new ObservableCollection<LogicalAuxBusModel>();
            // List k holds one entry per aux mapping in AuxMappingPerSuite[k], in the same order,
            // so UpdateAuxBusDisplayName can index both by aux ID.
            for (int i = 0; i < SystemResources.Frame.AuxMappingPerSuite[0].Length; i++)
            {
                LogicalAuxBusS1ListModel.Add(new LogicalAuxBusModel((int) SuiteIDType.kSuiteID1, i));
            }

            LogicalAuxBusS2ListModel = new ObservableCollection<LogicalAuxBusModel>();
            for (int i = 0; i < SystemResources.Frame.AuxMappingPerSuite[1].Length; i++)
            {
                LogicalAuxBusS2ListModel.Add(new LogicalAuxBusModel((int)SuiteIDType.kSuiteID2, i));
            }

            LogicalAuxBusS3ListModel = new ObservableCollection<LogicalAuxBusModel>();
            for (int i = 0; i < SystemResources.Frame.AuxMappingPerSuite[2].Length; i++)
            {
                LogicalAuxBusS3ListModel.Add(new LogicalAuxBusModel((int)SuiteIDType.kSuiteID3, i));
            }

            LogicalAuxBusS4ListModel = new ObservableCollection<LogicalAuxBusModel>();
            for (int i = 0; i < SystemResources.Frame.AuxMappingPerSuite[3].Length; i++)
            {
                LogicalAuxBusS4ListModel.Add(new LogicalAuxBusModel((int)SuiteIDType.kSuiteID4, i));
            }
        }

        /// <summary>
        /// Updates the physical output related data in the interface. Doesnt update the physical output name and
        /// payload information 
        /// </summary>
        private void UpdateSelectedPhysicalOutputDetails(int index)
        {
            try
            {
                // All the frame values come from the OutputMapping entry at the same index as the
                // row.
                SelectedOutputName = PhysicalOutputListModel[index].OutputName;
                SelectedOutputType = (eOutputOrigin) Enum.ToObject(typeof (eOutputOrigin), SystemResources.Frame.OutputMapping[index].Origin.Property);
                SelectedOriginSuite = (SuiteIDType) Enum.ToObject(typeof (SuiteIDType), SystemResources.Frame.OutputMapping[index].OriginSuite.Property);
                SelectedOutputBlankingType = (E_OutputBlanking) Convert.ToInt32(SystemResources.Frame.OutputMapping[index].OutputBlanking.Property);
                // MasterOriginSuite and MasterAuxBus are set before UpdateIsOutputNamePGEnabled
                // and UpdateMasterRouterControl, which read them. Both pass their selection guard
                // because the setter has already stored index.
                MasterOriginSuite = Convert.ToInt32(SystemResources.Frame.OutputMapping[index].OriginSuite.Property);
                MasterAuxBus = Convert.ToInt32(SystemResources.Frame.OutputMapping[index].AuxBus.Property);
                UpdateIsOutputNamePGEnabled(index);
                UpdateMasterRouterControl(index);
                // Payload, 4K and link state are copied from the row so the page shows that
                // output's settings; PhysOutChangeHandler keeps them in step afterwards.
                SelectedOutputIs4K = PhysicalOutputListModel[index].Is4K;
                IsCheckedPayloadId = PhysicalOutputListModel[index].IsCheckedPayloadId;
                CurrentLink = PhysicalOutputListModel[index].CurrentLink;
                
                IsCheckedLink1 = PhysicalOutputListModel[index].IsCheckedLink1;
                IsCheckedLink2 = PhysicalOutputListModel[index].IsCheckedLink2;
                IsCheckedLink3 = PhysicalOutputListModel[index].IsCheckedLink3;
                IsCheckedLink4 = PhysicalOutputListModel[index].IsCheckedLink4;
            }
            catch (Exception ex)
            {
                // A failure partway through leaves the earlier properties updated and the rest at
                // their old values.
                LogNut.LogManager.LogException(ex);
            }
        }


        private void UpdatePhysicalOutputSuiteName(int index)
        {
            if ((SystemResources.Frame.OutputMapping[index].OriginSuite != null) &&
                (SystemResources.Frame.OutputMapping[index].OriginSuite.Property != null))
            {
                var value = SystemResources.Frame.OutputMapping[index].OriginSuite.Property;
                if (value != null)
                {
                    string suiteName = String.Empty;
                    // A value outside the four suites leaves the name empty.
                    switch ((SuiteIDType) Enum.Parse(typeof (SuiteIDType), value.ToString()))
                    {
                        case SuiteIDType.kSuiteID1:
                            suiteName = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/S1").InnerText;
                            break;
                        case SuiteIDType.kSuiteID2:
                            suiteName = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/S2").InnerText;
                            break;
                        case SuiteIDType.kSuiteID3:
                            suiteName = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/S3").InnerText;
                            break;
                        case SuiteIDType.kSuiteID4:
                            suiteName = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/S4").InnerText;
                            break;
                    }

                    PhysicalOutputListModel[index].SuiteName = suiteName;
                }
            }
        }

        private void UpdatePhysicalSourceName(int index)
        {            
            var outputMap = SystemResources.Frame.OutputMapping[index];
            // All six properties must be known; otherwise the row keeps its previous source name.
            if (outputMap != null && outputMap.Origin.Property != null && outputMap.Source.Property != null
                && outputMap.AuxBus.Property != null && outputMap.AuxBusPair.Property != null
                && outputMap.IsSideAOfPair.Property != null)
            {
                var sourceNamePropertyFound = GetSourceNamePropertyFromOutputMapping(outputMap);
                
                PhysicalOutputListModel[index].SourceName = sourceNamePropertyFound;
            }
        }


        private string GetSourceNamePropertyFromOutputMapping(OutputMapping outputMapping)
        {
            string sourceName = string.Empty;
            try
            {
                var value = outputMapping.Origin.Property.ToString();
                switch ((eOutputOrigin) Enum.Parse(typeof(eOutputOrigin), value))
                {
                    case eOutputOrigin.kFixedSource:
                        {
                            int fSrcID;
                            int fsrcIdMinusOne;
                            fSrcID = Convert.ToInt32(outputMapping.Source.Property);
                            var logicalSources = SystemResources.Frame.ListCollection.LogicalSources.ItemList as ObservableCollection<ListSrcAliasNames.SourceDispItem>;
                            
                            // Source IDs are one-based, so source 3 reads element 2 of the logical
                            // source list.
                            fsrcIdMinusOne = fSrcID - 1;
                            sourceName = logicalSources[fsrcIdMinusOne].Name;
                            break;
                        }
                    case eOutputOrigin.kSwitchedPvw:
                        {
                        
                            sourceName = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/Switched_PVW").InnerText;
                           
                            break;
                        }
                    case eOutputOrigin.kAux:
                        {
                            // The name is read from AuxMappingPerSuite[0] at the mapped aux bus
                            // number.
                            int auxId = Convert.ToInt16(outputMapping.AuxBus.Property);
                            sourceName = SystemResources.Frame.AuxMappingPerSuite[0][auxId].Name;
                            break;
                        }
                    case eOutputOrigin.kAuxPair:
                        {
                            int auxId = Convert.ToInt16(outputMapping.AuxBusPair.Property);
                            sourceName = SystemResources.Frame.AuxMappingPerSuite[0][auxId].Name;
                            // Pairs get a localized A or B suffix after the bus name, depending on
                            // IsSideAOfPair.
                            var aSide = Convert.ToBoolean(outputMapping.IsSideAOfPair.Property);
                            if (aSide)
                            {
                                sourceName += MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/A").InnerText;
                            }
                            else
                            {
                                sourceName += MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/B").InnerText;
                            }
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged, and whatever name was built so far, often empty, is
                // returned.
                LogNut.LogManager.LogException(ex);
            }
            return sourceName;
        }

        private void UpdatePhysicalOutputName(int index)
        {
            var outputMap = SystemResources.Frame.OutputMapping[index];
            // Gives the output's own name for fixed and preview sources, the aux bus VVK name for
            // aux origins, and null when a required property is missing.
            var outputNameProperty = GetOutputNamePropertyFromOutputMapping(outputMap);

            //Verify the output is available on the board or model.
            if (outputNameProperty != null)
            {
                
                // A missing or empty value shows as three dashes.
                var item = outputNameProperty.Property != null? outputNameProperty.Property.ToString() : String.Empty;
                item = String.IsNullOrEmpty(item) ? "---" : item;

                PhysicalOutputListModel[index].OutputName = item;

                // The page's name box follows the selected row.
                if (index == selectedPhysicalOutput)
                {
                    SelectedOutputName = item;
                }
            }
        }

        private void UpdatePhysicalOutputName()
        {
            foreach (var item in SystemResources.Frame.OutputMapping)
            {
                // Each mapping's DID is converted so that HDMI and modular IO entries land on
                // their own rows.
                UpdatePhysicalOutputName(ConvertPhysicalOutputDIDToIndex(item.DID));
            }

        }


        private void UpdateOutputDeviceName(int index)
        {
            // An index past the end of OutputMapping is skipped.
            if (SystemResources.Frame.OutputMapping.Count > index)
            {
                var outputMap = SystemResources.Frame.OutputMapping[index];
                PhysicalOutputListModel[index].Name = outputMap.Name;
            }
        }

        private void UpdateOutputType(int index)
        {
            if (SystemResources.Frame.OutputMapping[index].Origin != null)
            {
                var value = SystemResources.Frame.OutputMapping[index].Origin.Property;
                if (value != null)
                {
                    // Only the selected row drives SelectedOutputType, whose setter also switches
                    // the blanking label.
                    if (index == selectedPhysicalOutput)
                    {
                        eOutputOrigin newValue = (eOutputOrigin)Enum.Parse(typeof(eOutputOrigin), value.ToString());
                        SelectedOutputType = newValue;
                    }
                }
            }
        }

        private void UpdateOriginSuite(int index)
        {
            if (SystemResources.Frame.OutputMapping[index].OriginSuite != null)
            {
                var value = SystemResources.Frame.OutputMapping[index].OriginSuite.Property;
                if (value != null)
                {
                    if (index == selectedPhysicalOutput)
                    {
                        var newValue = (SuiteIDType)Enum.Parse(typeof(SuiteIDType), value.ToString());
                        SelectedOriginSuite = newValue;
                        // Keeps MasterOriginSuite in step with the suite shown.
                        MasterOriginSuite = Convert.ToInt32(newValue);
                    }
                }
            }
        }

        private void UpdateOutputBlanking(int index)
        {
            if (SystemResources.Frame.OutputMapping[index].OutputBlanking != null)
            {
                var value = SystemResources.Frame.OutputMapping[index].OutputBlanking.Property;
                if (value != null)
                {
                    if (index == selectedPhysicalOutput)
                    {
                        SelectedOutputBlankingType = (E_OutputBlanking) Convert.ToInt32(value);
                    }
                    // Every row gets a label: a nonzero blanking value shows the localized Regen
                    // text, and zero shows nothing.
                    PhysicalOutputListModel[index].OutputBlankingName = Convert.ToBoolean(value) ? MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/Regen").InnerText : "";
                }
            }
        }

        private void UpdateMasterAuxBus(int index)
        {
            if (SystemResources.Frame.OutputMapping[index].AuxBus != null)
            {
                var value = SystemResources.Frame.OutputMapping[index].AuxBus.Property;
                if (value != null)
                {
                    if (index == selectedPhysicalOutput)
                    {
                        // Only the selected output changes MasterAuxBus.
                        MasterAuxBus = Convert.ToInt32(value);
                    }
                }
            }
        }

        private void UpdateMasterRouterControl(int index)
        {
            try
            {
                if (index == selectedPhysicalOutput)
                {
                    // Reads the router control flag of the master aux bus in the master suite. If
                    // it is not a DeviceProperty, the check box is left as it was.
                    var status = SystemResources.Frame.AuxMappingPerSuite[MasterOriginSuite][MasterAuxBus].AuxBusIsRouterCtrl as DeviceProperty;
                    if (status != null)
                    {
                        IsMasterRouterControlSelected = Convert.ToBoolean(status.Property);
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }


        /// <summary>
        /// This method returns the correct property depending on the physical output setting. Either fixed source or auxbus.  Input used is the physical output settings
        /// </summary>
        private IProperty GetOutputNamePropertyFromOutputMapping(OutputMapping outputMapping)
        {
            // Stays null unless the mapping and its origin, output name, aux bus and suite are all
            // present.
            IProperty name = null;
            if (outputMapping != null && outputMapping.Origin.Property != null && outputMapping.OutputName != null &&
                outputMapping.AuxBus.Property != null && outputMapping.OriginSuite.Property != null)
            {
                var origin = outputMapping.Origin.Property.ToString();
                var originType = (eOutputOrigin)Enum.Parse(typeof(eOutputOrigin), origin);

                switch (originType)
                {
                    case eOutputOrigin.kFixedSource:
                    case eOutputOrigin.kSwitchedPvw:
                        name = outputMapping.OutputName;
                        break;
                    case eOutputOrigin.kAux:
                    case eOutputOrigin.kAuxPair:
                        {
                            var auxIndex = Convert.ToInt32(outputMapping.AuxBus.Property);
                            var suite = outputMapping.OriginSuite.Property.ToString();
                            var suiteIndex = (SuiteIDType)Enum.Parse(typeof(SuiteIDType), suite);
                            // Aux origins take the aux bus's VVK name in the output's suite, so
                            // renaming the bus renames every output it feeds.
                            name = SystemResources.Frame.AuxMappingPerSuite[(int) suiteIndex][auxIndex].AuxVVKName;
                            break;
                        }
                }
            }

            return name;
        }

        private void UpdateBracketVisibility(int index)
        {
            // Skipped until both origin and name are known, which leaves the old flags in place.
            if (SystemResources.Frame.OutputMapping[index].Origin.Property == null ||
                SystemResources.Frame.OutputMapping[index].Name == null) return;

            // All six flags are cleared so that a row which stops being a pair or 4K loses its
            // brackets.
            PhysicalOutputListModel[index].IsTopBracketVisible = false;
            PhysicalOutputListModel[index].IsUpperCenterBracketVisible = false;
            PhysicalOutputListModel[index].IsLowerCenterBracketVisible = false;
            PhysicalOutputListModel[index].IsBottomBracketVisible = false;

            PhysicalOutputListModel[index].IsLowerBracketVisible = false;
            PhysicalOutputListModel[index].IsUpperBracketVisible = false;

            eOutputOrigin originType = (eOutputOrigin)Enum.Parse(typeof(eOutputOrigin), SystemResources.Frame.OutputMapping[index].Origin.Property.ToString());

            if (originType == eOutputOrigin.kAuxPair)
            {
                // The last word of the mapping name is read as the aux bus number. A name ending
                // in 4 is even and sets the lower bracket, while one ending in 5 sets the upper.
                var nameWords = SystemResources.Frame.OutputMapping[index].Name.ToString().Split(' ');
                var auxbusNum = Convert.ToInt16(nameWords[nameWords.Length - 1]);

                //even counts are on top
                if ((auxbusNum % 2) == 0)
                    PhysicalOutputListModel[index].IsLowerBracketVisible = true;
                else
                    PhysicalOutputListModel[index].IsUpperBracketVisible = true;
            }
            else if (PhysicalOutputListModel[index].Is4K)
            {
                // The place in a group of four comes from the row index: row 6 gives 6 % 4 = 2,
                // the lower center bracket. Nothing shows unless the video mode turned brackets
                // on.
                PhysicalOutputListModel[index].IsTopBracketVisible = _isBracketsDisplayed && (index % 4 == 0);
                PhysicalOutputListModel[index].IsUpperCenterBracketVisible = _isBracketsDisplayed && (index % 4 == 1);
                PhysicalOutputListModel[index].IsLowerCenterBracketVisible = _isBracketsDisplayed && (index % 4 == 2);
                PhysicalOutputListModel[index].IsBottomBracketVisible = _isBracketsDisplayed && (index % 4 == 3);
            }

        }


        private void UpdateAuxBusDisplayName(int auxID, int suiteID)
        {
            // auxID and suiteID come from the packed value decoded in UpdateLogicalAuxBus.
            var auxBus = SystemResources.Frame.AuxMappingPerSuite[suiteID][auxID];
            if (auxBus != null && auxBus.AuxVVKName.Property != null && auxBus.AuxBusIsPair.Property != null)
            {
                var auxBusPrefix = auxBus.Name;
                var vvkAlias = auxBus.AuxVVKName.Property.ToString();

                var isAuxPair = Convert.ToBoolean(auxBus.AuxBusIsPair.Property);
                if (isAuxPair)
                {
                    // Pairs add a localized suffix to the bus name.
                    auxBusPrefix +=  LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/AB").InnerText;
                }

                // An empty alias shows as three dashes, and a longer alias is cut to 8 characters,
                // so ABCDEFGHIJ becomes ABCDEFGH. The name and alias are joined on two lines.
                if (vvkAlias == "")
                {
                    vvkAlias = "---";
                }
                else if (vvkAlias.Length > 8)
                {
                    vvkAlias = vvkAlias.Substring(0, 8);
                }

                var textValue = auxBusPrefix + "\r\n" + vvkAlias;

                // A suite ID outside the four lists leaves every display unchanged.
                switch (suiteID)
                {
                    case (int) SuiteIDType.kSuiteID1:
                        LogicalAuxBusS1ListModel[auxID].AuxDisplayName = textValue;
                        break;
                    case (int) SuiteIDType.kSuiteID2:
                        LogicalAuxBusS2ListModel[auxID].AuxDisplayName = textValue;
                        break;
                    case (int) SuiteIDType.kSuiteID3:
                        LogicalAuxBusS3ListModel[auxID].AuxDisplayName = textValue;
                        break;
                    case (int) SuiteIDType.kSuiteID4:
                        LogicalAuxBusS4ListModel[auxID].AuxDisplayName = textValue;
                        break;
                }
            }
        }

        private void UpdateAuxBusIsChecked(int physicalOutputID)
        {
            // Runs only when suite, origin and aux bus are known, and changes nothing for non-aux
            // origins, so SelectedAuxBus keeps its last value for those.
            if (SystemResources.Frame.OutputMapping[physicalOutputID].OriginSuite.Property != null &&
                SystemResources.Frame.OutputMapping[physicalOutputID].Origin.Property != null &&
                SystemResources.Frame.OutputMapping[physicalOutputID].AuxBus.Property != null)
            {
                var value = SystemResources.Frame.OutputMapping[physicalOutputID].Origin.Property.ToString();
                var origin = (eOutputOrigin)Enum.Parse(typeof(eOutputOrigin), value);

                if (origin.Equals(eOutputOrigin.kAux) || origin.Equals(eOutputOrigin.kAuxPair))
                {
                    var suite = Convert.ToInt16(SystemResources.Frame.OutputMapping[physicalOutputID].OriginSuite.Property);
                    // Stored one-based, so a mapped aux bus of 16 sets SelectedAuxBus to 17.
                    SelectedAuxBus = Convert.ToInt16(SystemResources.Frame.OutputMapping[physicalOutputID].AuxBus.Property) + 1;

                    // Suite 1's list is the fallback for a suite value outside the four cases.
                    ObservableCollection<LogicalAuxBusModel> logicalBusListModel = LogicalAuxBusS1ListModel;
                    switch ((SuiteIDType)suite)
                    {
                        case SuiteIDType.kSuiteID1:
                            logicalBusListModel = LogicalAuxBusS1ListModel;
                            break;
                        case SuiteIDType.kSuiteID2:
                            logicalBusListModel = LogicalAuxBusS2ListModel;
                            break;
                        case SuiteIDType.kSuiteID3:
                            logicalBusListModel = LogicalAuxBusS3ListModel;
                            break;
                        case SuiteIDType.kSuiteID4:
                            logicalBusListModel = LogicalAuxBusS4ListModel;
                            break;
                    }

                    // Each aux mapping's trailing name number is compared with SelectedAuxBus, and
                    // only the matching entry (at ID - 1) is checked. With SelectedAuxBus 17, only
                    // the bus whose name ends in 17 is checked.
                    foreach (var item in SystemResources.Frame.AuxMappingPerSuite[suite])
                    {
                        var splitName = item.Name.Split(' ');
                        int auxValue = Convert.ToInt16(splitName[splitName.Length - 1]);

                        if (auxValue.Equals(SelectedAuxBus))
                        {
                            logicalBusListModel[item.ID - 1].IsChecked = true;
                        }
                        else
                        {
                            logicalBusListModel[item.ID - 1].IsChecked = false;
                        }
                    }
                }
            }
        }

        private void UpdateFixedOutputSourceIsChecked(int physicalOutputID)
        {
            if (SystemResources.Frame.OutputMapping[physicalOutputID].Origin.Property != null &&
                SystemResources.Frame.OutputMapping[physicalOutputID].Source.Property != null)
            {
                var value = SystemResources.Frame.OutputMapping[physicalOutputID].Origin.Property.ToString();
                var origin = (eOutputOrigin)Enum.Parse(typeof(eOutputOrigin), value);

                if (origin.Equals(eOutputOrigin.kFixedSource))
                {
                    // Only fixed-source outputs move the source selection, and only when the
                    // source list has entries and the stored ID differs from the current one.
                    var source = Convert.ToInt16(SystemResources.Frame.OutputMapping[physicalOutputID].Source.Property);

                    if (LogicalSourceListModel.Count != 0)
                    {
                        if ((SourceListInstance.GetSelectedID() != source))
                        {
                            SourceListInstance.SetSelectedID(source);
                        }
                    }
                }
            }
        }

        private void UpdateIsOutputNamePGEnabled(int index)
        {
            // Only the selected output decides whether the name box can be edited.
            if (index == selectedPhysicalOutput)
            {
                //This try/catch is a hack to avoid the inevitable boo-boo that will occur if a clipstore
                //loses the aux/clipstore relationship...meaning the clipstore can no longer be controlled by that aux bus
                //which under normal, non-complex system configurations will not be a problem.
                try
                {
                    ObservableCollection<object> channelSelect = new ObservableCollection<object>
                                                                     {
                                                                         SystemResources.Frame.AuxClipStoreChannel[MasterOriginSuite][MasterAuxBus][0].AuxClipStoreSelect.Property,
                                                                         SystemResources.Frame.AuxClipStoreChannel[MasterOriginSuite][MasterAuxBus][1].AuxClipStoreSelect.Property,
                                                                         SystemResources.Frame.AuxClipStoreChannel[MasterOriginSuite][MasterAuxBus][2].AuxClipStoreSelect.Property,
                                                                         SystemResources.Frame.AuxClipStoreChannel[MasterOriginSuite][MasterAuxBus][3].AuxClipStoreSelect.Property
                                                                     };
                    // The box is locked when the selected output is fed by an aux bus and any of
                    // the master aux bus's four clip store channels is on.
                    if (Converters.IsValueValid(channelSelect))
                    {
                        if (SystemResources.Frame.OutputMapping[selectedPhysicalOutput].Origin.Property != null)
                        {
                            var origin = SystemResources.Frame.OutputMapping[selectedPhysicalOutput].Origin.Property.ToString();
                            var type = (eOutputOrigin)Enum.Parse(typeof(eOutputOrigin), origin);
                            if (type == eOutputOrigin.kAux || type == eOutputOrigin.kAuxPair)
                            {
                                //convert the selected clipstore value to ensure on/off
                                var channel1Select = Convert.ToUInt16(channelSelect[0]);
                                var channel2Select = Convert.ToUInt16(channelSelect[1]);
                                var channel3Select = Convert.ToUInt16(channelSelect[2]);
                                var channel4Select = Convert.ToUInt16(channelSelect[3]);

                                if (channel1Select == (int)E_ClipStoreStatus.kOn || channel2Select == (int)E_ClipStoreStatus.kOn ||
                                    channel3Select == (int)E_ClipStoreStatus.kOn || channel4Select == (int)E_ClipStoreStatus.kOn)
                                {
                                    IsOutputNamePGEnabled = false;
                                    return;
                                }
                            }  
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                }
                // Reached both when no lock applies and after a logged failure, so an error leaves
                // the box editable.
                IsOutputNamePGEnabled = true;
            }
        }

        private void UpdateAuxClipStoreEnabled()
        {
            IsAuxClipStore1Enabled = GetAuxClipStoreEnabled(1);
            IsAuxClipStore2Enabled = GetAuxClipStoreEnabled(2);
            IsAuxClipStore3Enabled = GetAuxClipStoreEnabled(3);
            IsAuxClipStore4Enabled = GetAuxClipStoreEnabled(4);
        }

        private bool GetAuxClipStoreEnabled(int clipStoreChannel)
        {
            // Channels are numbered 1 to 4 here but stored zero-based.
            var state = Convert.ToUInt16(SystemResources.Frame.AuxClipStoreChannel[MasterOriginSuite][MasterAuxBus][clipStoreChannel - 1].AuxClipStoreSelect.Property);

            //On a cp4 with two clip stores, if you have the outgoing buses assigned to clipstore 3 or four, the selected one
            //goes blacked out and stays black.  this code should ensure that does not happen
            if (ClipStore.Instance.NumOfEnabledClipStore == 4)
            {
                // With four clip stores, any state up to kOn enables the channel.
                if (state <= (int)E_ClipStoreStatus.kOn)
                {
                    return true;
                }
            }
            else if (ClipStore.Instance.NumOfEnabledClipStore == 2)
            {
                // With two clip stores, only channels 1 and 2 can be enabled, for state 0 or 1.
                // Any other clip store count disables all four channels.
                if (clipStoreChannel == 1 || clipStoreChannel == 2)
                {
                    if (state <= 1) return true;
                }
            }
            
            return false;
        }

        private void UpdateAuxClipStoreSelected(int auxID, int suiteID, int clipstoreID)
        {
            try
            {
                // Ignored unless the notification is for the master aux bus in the master suite.
                // Each channel counts as selected only when its state equals kOn.
                if (auxID == MasterAuxBus && suiteID == MasterOriginSuite)
                {
                    IsAuxClipStore1Selected = IsAuxClipStoreSelected(
                        Convert.ToInt32(SystemResources.Frame.AuxClipStoreChannel[suiteID][auxID][0].AuxClipStoreSelect.Property)
                    );
                    
                    IsAuxClipStore2Selected = IsAuxClipStoreSelected(
                        Convert.ToInt32(SystemResources.Frame.AuxClipStoreChannel[suiteID][auxID][1].AuxClipStoreSelect.Property)
                    );

                    IsAuxClipStore3Selected = IsAuxClipStoreSelected(
                        Convert.ToInt32(SystemResources.Frame.AuxClipStoreChannel[suiteID][auxID][2].AuxClipStoreSelect.Property)
                    );

                    IsAuxClipStore4Selected = IsAuxClipStoreSelected(
                        Convert.ToInt32(SystemResources.Frame.AuxClipStoreChannel[suiteID][auxID][3].AuxClipStoreSelect.Property)
                    );
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }


        private bool IsAuxClipStoreSelected(int csState)
        {
            if (csState == (int) E_ClipStoreStatus.kOn)
                return true;
            return false;
        }


        private void UpdateIsClipStoreVisible()
        {
            if (SystemResources.Frame.SystemConfig.ClipStoreIPAddress.Property != null)
            {
                uint value = Convert.ToUInt32(SystemResources.Frame.SystemConfig.ClipStoreIPAddress.Property);
                var csIPAddress = new System.Net.IPAddress(value).ToString();

                if ((csIPAddress == string.Empty) || (csIPAddress == "0.0.0.0") || (csIPAddress == null))
                {
                    IsClipStoreVisible = false;
                }
                else
                {
                    // With an address set, the controls show only when 2 or 4 clip stores are
                    // enabled. A null address property leaves visibility unchanged.
                    if ((ClipStore.Instance.NumOfEnabledClipStore == 2 || ClipStore.Instance.NumOfEnabledClipStore == 4))
                    {
                        IsClipStoreVisible = true;
                    }
                    else
                    {
                        IsClipStoreVisible = false;
                    }
                }
            }
        }


        private void UpdateIsOutputNamePGEnabled(int auxID, int suiteID, int clipstoreID)
        {
            try
            {
                // Same rule as the index overload, but it is driven by a clip store notification
                // and applies only to the master aux bus and suite. Here a failure is logged and
                // the box keeps its previous state.
                if (auxID == MasterAuxBus && suiteID == MasterOriginSuite)
                {
                    ObservableCollection<object> channelSelect = new ObservableCollection<object>
                                                                                  {
                                                                                      SystemResources.Frame.
                                                                                          AuxClipStoreChannel[suiteID]
                                                                                          [auxID][0].
                                                                                          AuxClipStoreSelect.Property,
                                                                                      SystemResources.Frame.
                                                                                          AuxClipStoreChannel[suiteID]
                                                                                          [auxID][1].
                                                                                          AuxClipStoreSelect.Property,
                                                                                      SystemResources.Frame.
                                                                                          AuxClipStoreChannel[suiteID]
                                                                                          [auxID][2].
                                                                                          AuxClipStoreSelect.Property,
                                                                                      SystemResources.Frame.
                                                                                          AuxClipStoreChannel[suiteID]
                                                                                          [auxID][3].
                                                                                          AuxClipStoreSelect.Property
                                                                                  };
                    if (Converters.IsValueValid(channelSelect))
                    {
                        if (SystemResources.Frame.OutputMapping[selectedPhysicalOutput].Origin.Property != null)
                        {
                            var origin = SystemResources.Frame.OutputMapping[selectedPhysicalOutput].Origin.Property.ToString();
                            var type = (eOutputOrigin)Enum.Parse(typeof(eOutputOrigin), origin);
                            if (type == eOutputOrigin.kAux || type == eOutputOrigin.kAuxPair)
                            {
                                //convert the selected clipstore value to ensure it is in ON state
                                var channel1Select = Convert.ToUInt16(channelSelect[0]);
                                var channel2Select = Convert.ToUInt16(channelSelect[1]);
                                var channel3Select = Convert.ToUInt16(channelSelect[2]);
                                var channel4Select = Convert.ToUInt16(channelSelect[3]);

                                if (channel1Select == (int)E_ClipStoreStatus.kOn || channel2Select == (int)E_ClipStoreStatus.kOn ||
                                    channel3Select == (int)E_ClipStoreStatus.kOn || channel4Select == (int)E_ClipStoreStatus.kOn)
                                {
                                    IsOutputNamePGEnabled = false;
                                    return;
                                }
                            }
                        }
                    }

                    IsOutputNamePGEnabled = true;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void UpdateSuiteName(int index)
        {
            // Each suite's name is copied only when known, so a missing one keeps its previous
            // text.
            if (SystemResources.Frame.SystemConfig.SuiteName.Property != null)
            {
                Suite1Name = SystemResources.Frame.SystemConfig.SuiteName.Property.ToString();
            }
            if (SystemResources.Frame.SystemConfigSuite2.SuiteName.Property != null)
            {
                Suite2Name = SystemResources.Frame.SystemConfigSuite2.SuiteName.Property.ToString();
            }
            if (SystemResources.Frame.SystemConfigSuite3.SuiteName.Property != null)
            {
                Suite3Name = SystemResources.Frame.SystemConfigSuite3.SuiteName.Property.ToString();
            }
            if (SystemResources.Frame.SystemConfigSuite4.SuiteName.Property != null)
            {
                Suite4Name = SystemResources.Frame.SystemConfigSuite4.SuiteName.Property.ToString();
            }
        }

        private void UpdateSuiteEnabled(int index)
        {
            // Acts only for the DID of the master aux bus's VVK; other aux buses do not change
            // access to the suite selector.
            if (index.Equals((int) SystemResources.Frame.AuxVVKs[MasterAuxBus].DID))
            {
                var value = SystemResources.Frame.AuxVVKs[MasterAuxBus].AuxOutputType.Property;
                if (value != null)
                {
                    var auxOutputType = (eAuxOutputType) Enum.Parse(typeof (eAuxOutputType), value.ToString());

                    //Output suite section is affected if only AuxBus Type ProgramPreview
                    if (auxOutputType == eAuxOutputType.kProgramPreview)
                    {
                        IsSuiteEnabled = false;
                    }
                    else
                    {
                        IsSuiteEnabled = true;
                    }
                }
            }
        }

        private void UpdateSourceResolution(int index)
        {
            var outputMap = SystemResources.Frame.OutputMapping[index];
            // Rows without a reported source resolution are left unchanged and are not counted.
            if (outputMap.SourceResolution == null || outputMap.SourceResolution.Property == null) return;

            var value = Convert.ToBoolean(outputMap.SourceResolution.Property);
            PhysicalOutputListModel[index].Is4K = value;
            if (index == selectedPhysicalOutput)
                SelectedOutputIs4K = PhysicalOutputListModel[index].Is4K;

            // Each reported resolution counts toward one full pass over the rows.
            SubscriptionChecker();
        }

        /// <summary>
        /// Counts the source resolution updates and resets the count once every physical output has reported.
        /// </summary>
        private void SubscriptionChecker()
        {
            // Example: with 34 rows, the 34th call brings the count to 34 and resets it to 0.
            _subscriptionCount++;
            if (_subscriptionCount < PhysicalOutputListModel.Count)
                return;
            _subscriptionCount = 0;

        }
        private int _subscriptionCount = 0;

        #endregion
    }
}
