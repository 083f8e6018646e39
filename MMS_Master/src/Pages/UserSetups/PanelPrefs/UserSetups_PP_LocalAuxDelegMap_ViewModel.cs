#region Using Directives

using System;
using System.Windows;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows.Controls;
using LogNut;

using Devices;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using SharedEnums;
using UIShared.ViewModel;

#endregion

namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    /// <summary>
    /// Represents a UserSetups_PP_LocalAuxDelegMap View Model.
    /// </summary>
    public class UserSetups_PP_LocalAuxDelegMap_ViewModel : PageModelBase
    {
        #region Fields

        /// <summary>
        /// Singleton instance
        /// </summary>
        private static UserSetups_PP_LocalAuxDelegMap_ViewModel _instance;
        private ObservableCollection<LogicalAuxBusModel> logicalAuxBusListModel;
        private ObservableCollection<InternalDestModel> internalDestListModel;
        private int selectedAuxDelegBtnIndex = 0;
        /// <summary>
        /// This is the index into LocalAuxBusDelegButtonMap that every delegation lookup uses. The
        /// button list is sized from this map when the object is constructed.
        /// </summary>
        private int masterButtonMap = 2;
        /// <summary>
        /// The initial count is assigned directly, because the MasterButtonMap setter does not run
        /// for the field's initial value.
        /// </summary>
        private int masterButtonMapCount = Convert.ToInt32(E_PanelPrefButtonCount.k15Button);
        private int selectedAuxBusID = 0;
        private SuiteIDType currentSuite;

        /// <summary>
        /// Object used for locking.
        /// </summary>
        private static readonly object syncLock = new object();

        #endregion

        #region Public Properties

        #region Singleton

        /// <summary>
        /// Gets the singleton <see cref="UserSetups_PP_LocalAuxDelegMap_ViewModel"/> instance.
        /// </summary>
        /// <returns></returns>
        public static UserSetups_PP_LocalAuxDelegMap_ViewModel Instance
        {
            get
            {
                // The lock makes sure the lazy creation happens only once when Instance is read
                // from several threads.
                lock (syncLock)
                {
                    return _instance ?? (_instance = new UserSetups_PP_LocalAuxDelegMap_ViewModel());
                }
            }
        }

        #endregion

        #region Local Properties

        /// <summary>
        /// The Selected AuxDeleg Button Index
        /// </summary>
        public int SelectedAuxDelegBtnIndex
        {
            get { return selectedAuxDelegBtnIndex; }

            set
            {
                // The equality check skips the notification when the value is unchanged. This
                // prevents IsChecked from being recomputed for every child model when nothing
                // changed.
                if (selectedAuxDelegBtnIndex != value)
                {
                    selectedAuxDelegBtnIndex = value;
                    OnPropertyChanged("SelectedAuxDelegBtnIndex");
                }
            }
        }

        /// <summary>
        /// The Master Button Map ID
        /// </summary>
        public int MasterButtonMap
        {
            get { return masterButtonMap; }

            set
            {
                if (masterButtonMap != value)
                {
                    masterButtonMap = value;
                    // The int is formatted as a string and then parsed back. A numeric string
                    // always parses, even when no enum member has that value. Such a value matches
                    // no case below, so masterButtonMapCount keeps its previous value.
                    switch ((E_CrossbarTypes) Enum.Parse(typeof (E_CrossbarTypes), value.ToString()))
                    {
                        case E_CrossbarTypes.Crossbar15:
                            masterButtonMapCount = Convert.ToInt32(E_PanelPrefButtonCount.k15Button);
                            break;
                        case E_CrossbarTypes.Crossbar20:
                            masterButtonMapCount = Convert.ToInt32(E_PanelPrefButtonCount.k20Button);
                            break;
                        case E_CrossbarTypes.Crossbar25:
                            masterButtonMapCount = Convert.ToInt32(E_PanelPrefButtonCount.k25Button);
                            break;
                        case E_CrossbarTypes.Crossbar30:
                            // Crossbar30 uses the default count rather than a count entry of its
                            // own.
                            masterButtonMapCount = Convert.ToInt32(E_PanelPrefButtonCount.CrossbarDefault);
                            break;
                    }
                    // Only MasterButtonMap raises a notification here; MasterButtonMapCount has
                    // none of its own. The count is set before this raise, so listeners that read
                    // it while handling MasterButtonMap see the new value.
                    OnPropertyChanged("MasterButtonMap");
                }
            }
        }

        /// <summary>
        /// The Master Button Map Count. This value is used to determine number of Aux Deleg to show on the page.
        /// </summary>
        public int MasterButtonMapCount
        {
            get { return masterButtonMapCount; }
        }

        /// <summary>
        /// The SelectedAuxBusID property.
        /// </summary>
        public int SelectedAuxBusID
        {
            get { return selectedAuxBusID; }

            set
            {
                // Every change here causes each LogicalAuxBusModel and InternalDestModel to
                // recompute its IsChecked.
                if (selectedAuxBusID != value)
                {
                    selectedAuxBusID = value;
                    OnPropertyChanged("SelectedAuxBusID");
                }
            }
        }

        /// <summary>
        /// The Logical Aux Bus List ViewModel
        /// </summary>
        public ObservableCollection<LogicalAuxBusModel> LogicalAuxBusListModel
        {
            get { return logicalAuxBusListModel;}
            set
            {
                if (logicalAuxBusListModel != value)
                {
                    logicalAuxBusListModel = value;
                    OnPropertyChanged("LogicalAuxBusListModel"); 
                }
            }
        }

        /// <summary>
        /// The Internal Destination List ViewModel
        /// </summary>
        public ObservableCollection<InternalDestModel> InternalDestListModel
        {
            get { return internalDestListModel; }
            set
            {
                if (internalDestListModel != value)
                {
                    internalDestListModel = value;
                    OnPropertyChanged("InternalDestListModel"); 
                }
            }
        }

        /// <summary>
        /// The Current Suite of the System
        /// </summary>
        public SuiteIDType CurrentSuite
        {
            get{return currentSuite;}
            set
            {
                if (currentSuite != value)
                {
                    currentSuite = value;
                    OnPropertyChanged("CurrentSuite");
                }
            }
        }
        #endregion

        #region System Properties
        /// <summary>
        /// ViewModel AuxDelegBtn List
        /// </summary>
        public ObservableCollection<AuxDelegModel> AuxDelegListModel { get; private set; }
        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UserSetups_PP_LocalAuxDelegMap_ViewModel"/> class.
        /// </summary>
        public UserSetups_PP_LocalAuxDelegMap_ViewModel()
        {
            try
            {
                // _instance is assigned before Initialize runs, so this object becomes the
                // singleton even if Initialize throws. Any later call to this public constructor
                // also replaces the instance that Instance returns.
                _instance = this;
                Initialize();
                //Utility to maintain publicly accessible references to certain controls.
                KnobControls = new MMS_Knob_Control[5];
                MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                // Exceptions are only logged. If Initialize throws, the lines after it in the try
                // block do not run.
                LogManager.LogException(ex);
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Update the Aux Deleg View.
        /// Call methods to update 3 different information in the view, Aux Delegation, Aux Bus
        /// Display, and Internal Destination Display
        /// </summary>
        /// <param name="index">The current AuxDeleg Button Index(0-19)</param>
        public void UpdateAuxDeleg(int index)
        {
            // The display is refreshed first, then the selected bus ID, which re-checks the bus
            // and destination lists. Destination visibility is reapplied last.
            UpdateAuxDelegDisplay(index);
            UpdateSelectedAuxBusID(index);
            UpdateInternalDestVisibility();
        }

        /// <summary>
        /// Update the Logical AuxBus and Aux Deleg View.
        /// Call methods to update AuxBus Name Display and the corresponding Aux Deleg Name Display.
        /// </summary>
        /// <param name="auxID">The Aux Bus ID correspond to each Logical AuxBus(1-48)</param>
        public void UpdateLogicalAuxBus(int auxID)
        {
            UpdateAuxBusName(auxID);
            UpdateAuxDelegName(auxID);
        }

        /// <summary>
        /// Convert  AuxDeleg Mapping DID to GUI Index.
        /// Mask the DID value to get the bit position.
        /// For example, 255(FF) represent the bit 1-8 map to AuxBusVVK
        /// and 255 represent the first index(0).
        /// </summary>
        /// <param name="did">AuxDelegateMapping DID (bit mask)</param>
        /// <returns>DID value(0-255)</returns>
        public int ConvertAuxDelegateMappingDIDToIndex(E_DID did)
        {
            int value = (int)did;
            // Takes bits 8 to 15 of the DID as the button index and drops every other bit. For
            // example, DID 0x1234 gives (0x1234 & 0xFF00) >> 8 = 0x12 = 18. The result is always
            // in the range 0 to 255.
            int byte0 = (value & 0xFF00) >> 8;
            return byte0;
        }

        /// <summary>
        /// Update the button visibility depending on the master button map
        /// </summary>
        public void UpdateAuxDelegVisibility()
        {
            if (AuxDelegListModel != null)
            {
                // The first masterButtonMapCount buttons are shown and refreshed, and the rest are
                // collapsed. The list length comes from AuxBusDelegations.Count of the map that
                // was active when the list was built. The count must not exceed that length, or
                // the first loop indexes past the end.
                for (int i = 0; i < masterButtonMapCount; i++)
                {
                    AuxDelegListModel[i].AuxDelegVisibility = Visibility.Visible;
                    UpdateAuxDeleg(i);
                }
                for (int i = masterButtonMapCount; i < AuxDelegListModel.Count; i++)
                {
                    AuxDelegListModel[i].AuxDelegVisibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Update the AuxDeleg display based on the Frame.LocalAuxBusDelegButtonMap AuxBusID map
        /// If the AuxBusID is from (0)Aux1 to (48)Aux49, the corresponding Aux Name will be updated
        /// If the DID is D1Resource Key Bus/ D2Resource Key Final Mix (98, 99), then display  Internal Destination Name
        /// Otherwise display null
        /// </summary>
        /// <param name="index">The current AuxDeleg Button Index(0-19)</param>
        public void UpdateAuxDelegDisplay(int index)
        {
            // When the button's AuxBusID is null, the button keeps its current text and selection.
            if (SystemResources.Frame.LocalAuxBusDelegButtonMap[masterButtonMap].AuxBusDelegations[index].AuxBusID.Property != null)
            {
                int auxBusID = Convert.ToInt32(SystemResources.Frame.LocalAuxBusDelegButtonMap[masterButtonMap].AuxBusDelegations[index].AuxBusID.Property);
                // The AuxBusID is treated as an aux bus only when it lies between Aux1 and the
                // last index of AuxBusesVVK. Every other value, including values beyond the bus
                // count of the current frame, is handled as an internal destination.
                if (auxBusID >= Convert.ToInt32(ePanelAuxDelegation.Aux1)
                  && auxBusID <= SystemResources.Frame.AuxBus.AuxBusesVVK.Count - 1)
                {
                    UpdateAuxBusesDisplay(index, auxBusID);
                }
                else
                {

                    UpdateInternalDestDisplay(index, auxBusID);
                }
            }
        }
        
        /// <summary>
        /// Update the Internal Destinations View.
        /// </summary>
        public void UpdateInternalDestinations()
        {
            UpdateInternalDestVisibility();           
        }

        /// <summary>
        /// Update the Current Suite System Model on the Aux Deleg Map page
        /// </summary>
        public void UpdateCurrentSuite()
        {
            if (SystemResources.Frame.EngSetups.EngLogon.EICLoginMode.Property != null)
            {
                // If the login mode property is null, CurrentSuite keeps its previous value. The
                // destination list is still rebuilt in that case.
                short loginMode = Convert.ToInt16(SystemResources.Frame.EngSetups.EngLogon.EICLoginMode.Property);
                CurrentSuite = PageHelper.GetSuite(loginMode);
            }
            // Rebuilding creates new InternalDestModel entries, and those start as Visible.
            // UpdateInternalDestinations must follow so that the hardware-based visibility is
            // applied again.
            InitializeInternalDestList();
            UpdateInternalDestinations();
        }

        public override void UpdateSystemModel(E_SystemModel systemModel)
        {
            if (IsNewSystemModelDetected)
            {
                // A new system model can change the number of aux buses and eDPM channels. Both
                // lists are rebuilt and visibility is then reapplied. The delegation button list
                // is not rebuilt here.
                InitializeLogicalAuxBusList();
                InitializeInternalDestList();
                UpdateInternalDestinations();
            }
        }
        #endregion

        #region Private methods

        private void Initialize()
        {
            // The delegation button list is sized only here. Later changes to MasterButtonMap do
            // not add or remove buttons; they only change how many are shown.
            InitializeAuxDelegList();
            InitializeLogicalAuxBusList();
            InitializeInternalDestList();
        }

        private void InitializeAuxDelegList()
        {
            AuxDelegListModel = new ObservableCollection<AuxDelegModel>();
            for (int i = 0; i < SystemResources.Frame.LocalAuxBusDelegButtonMap[masterButtonMap].AuxBusDelegations.Count; i++)
            {
                AuxDelegListModel.Add(new AuxDelegModel(i, this));
            }
        }

        private void InitializeLogicalAuxBusList()
        {
            LogicalAuxBusListModel = new ObservableCollection<LogicalAuxBusModel>();
            for (int i = 0; i < SystemResources.Frame.AuxBus.AuxBusesVVK.Count; i++)
            {
                LogicalAuxBusListModel.Add(new LogicalAuxBusModel(i, this));
            }
        }

        private void InitializeInternalDestList()
        {
            InternalDestListModel = new ObservableCollection<InternalDestModel>();
            // List position is part of the contract. UpdateInternalDestVisibility and
            // UpdateInternalDestDisplay reach entries by fixed index: 0 = IS A, 1 = IS B, 2 to 5 =
            // eDPM 1 to 4, 6 and 7 = eDPM 5 and 6, 8 and 9 = eDPM 7 and 8. New entries must be
            // appended after these, never inserted among them. DestID is compared with
            // SelectedAuxBusID to set IsChecked, so each ID has to equal the AuxBusID the frame
            // stores for that destination.
            InternalDestListModel.Add(new InternalDestModel(96, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/ISA").InnerText, this));
            InternalDestListModel.Add(new InternalDestModel(97, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/ISB").InnerText, this));
            InternalDestListModel.Add(new InternalDestModel(100, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/eDPM1").InnerText, this));
            InternalDestListModel.Add(new InternalDestModel(101, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/eDPM2").InnerText, this));
            InternalDestListModel.Add(new InternalDestModel(102, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/eDPM3").InnerText, this));
            InternalDestListModel.Add(new InternalDestModel(103, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/eDPM4").InnerText, this));

            //If the EDPM Channels is 6 or 8 then add the additional EDPM 5/ EDPM 6.
            if (SystemResources.Frame.ResourceModel.NumberOfEDPMChannel >= 6)
            {
                InternalDestListModel.Add(new InternalDestModel(104, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/eDPM5").InnerText, this));
                InternalDestListModel.Add(new InternalDestModel(105, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/eDPM6").InnerText, this));
            }
            //If the EDPM Channels is 8 then add the additional EDPM 7/ EDPM 8.
            if (SystemResources.Frame.ResourceModel.NumberOfEDPMChannel == 8)
            {
                InternalDestListModel.Add(new InternalDestModel(107, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/eDPM7").InnerText, this));
                InternalDestListModel.Add(new InternalDestModel(108, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/eDPM8").InnerText, this));
            }
        }

        /// <summary>
        /// Update the destination visibility.
        /// If the ImageStore IS is not collapsed, display destination IS A and IS B and vice versa.
        /// If the first EDPM is enable, display destination EDPM 1, 2, 3, 4 and vice versa.
        /// </summary>
        private void UpdateInternalDestVisibility()
        {
            // IS A and IS B are shown only when the image store has at least one input and its
            // first input is acquired. Otherwise both are collapsed.
            if (InternalDestListModel != null && SystemResources.Frame.ImageStore.ImageStoreInputList.Count > 0 && SystemResources.Frame.ImageStore.ImageStoreInputList[0].IsInputAcquired)
            {
                InternalDestListModel[0].DestVisibility = Visibility.Visible;
                InternalDestListModel[1].DestVisibility = Visibility.Visible;
            }
            else
            {
                InternalDestListModel[0].DestVisibility = Visibility.Collapsed;
                InternalDestListModel[1].DestVisibility = Visibility.Collapsed;
            }

            // All eDPM entries share one visibility, taken from the enabled state of the first
            // EDPM. When that property is null, the eDPM entries keep whatever visibility they
            // had.
            if (SystemResources.Frame.EDPM[0].IsEnabled.Property != null &&
                InternalDestListModel != null)
            {
                Visibility visibility = Visibility.Collapsed;
                if (Convert.ToBoolean(SystemResources.Frame.EDPM[0].IsEnabled.Property))
                {
                    visibility = Visibility.Visible;
                }
                InternalDestListModel[2].DestVisibility = visibility;
                InternalDestListModel[3].DestVisibility = visibility;
                InternalDestListModel[4].DestVisibility = visibility;
                InternalDestListModel[5].DestVisibility = visibility;

                if (SystemResources.Frame.ResourceModel.NumberOfEDPMChannel >= 6 &&
                    InternalDestListModel.Count >= 8)
                {
                    InternalDestListModel[6].DestVisibility = visibility;
                    InternalDestListModel[7].DestVisibility = visibility;
                }

                // Entries 8 and 9 are touched only when the list really has ten entries. The list
                // may have been built while a different channel count was in effect.
                if (SystemResources.Frame.ResourceModel.NumberOfEDPMChannel == 8 &&
                    InternalDestListModel.Count == 10)
                {
                    InternalDestListModel[8].DestVisibility = visibility;
                    InternalDestListModel[9].DestVisibility = visibility;
                }
            }
        }

        /// <summary>
        /// Update the Aux Delegation display for an Aux Bus.
        /// </summary>
        private void UpdateAuxBusesDisplay(int index, int id)
        {
            // SelectedAuxDelegDestination stores the 0-based bus ID plus one. For example, bus ID
            // 0 is stored as 1. Internal destinations store -1 instead, which gives the documented
            // range of -1 to 48.
            int auxDelegIndex = id + 1;
            AuxDelegListModel[index].SelectedAuxDelegDestination = (short)auxDelegIndex;
            AuxDelegListModel[index].AuxDelegDisplay = GetAuxLabel(id);
            AuxDelegListModel[index].AuxDelegName = GetAuxName(id);
            AuxDelegListModel[index].IsAuxNameEnabled = true;
        }

        /// <summary>
        /// Update the Aux Delegation display for an Internal Destination.
        /// </summary>
        private void UpdateInternalDestDisplay(int index, int id)
        {
            // Not valid for Aux Delegation Name or isOffLine components
            AuxDelegListModel[index].SelectedAuxDelegDestination = -1;
            // Internal destinations have no logical aux name, so the name field is disabled.
            // AuxDelegName is copied from the display text at the end of this method.
            AuxDelegListModel[index].IsAuxNameEnabled = false;
            // Enum.ToObject accepts any int, including values that are not defined in the enum.
            // Those values reach the default case and show "---".
            ePanelAuxDelegation enumValue = (ePanelAuxDelegation) Enum.ToObject(typeof(ePanelAuxDelegation), id);
            switch (enumValue)
            {
                case ePanelAuxDelegation.ISA:
                case ePanelAuxDelegation.ResourceKeyBus1:
                    // Each case guards on Count because entries 6 to 9 exist only when the channel
                    // count allowed them at build time. For ISA through EDPM4, a missing entry
                    // leaves the previous display text in place; the EDPM5 to EDPM8 cases write
                    // "---" instead.
                    if (internalDestListModel.Count > 0)
                        AuxDelegListModel[index].AuxDelegDisplay = InternalDestListModel[0].DestName;
                    break;
                case ePanelAuxDelegation.ISB:
                case ePanelAuxDelegation.ResourceKeyBus2:
                    if (internalDestListModel.Count > 1)
                        AuxDelegListModel[index].AuxDelegDisplay = InternalDestListModel[1].DestName;
                    break;
                case ePanelAuxDelegation.EDPM1:
                    if (internalDestListModel.Count > 2)
                        AuxDelegListModel[index].AuxDelegDisplay = InternalDestListModel[2].DestName;
                    break;
                case ePanelAuxDelegation.EDPM2:
                    if (internalDestListModel.Count > 3)
                        AuxDelegListModel[index].AuxDelegDisplay = InternalDestListModel[3].DestName;
                    break;
                case ePanelAuxDelegation.EDPM3:
                    if (internalDestListModel.Count > 4)
                        AuxDelegListModel[index].AuxDelegDisplay = InternalDestListModel[4].DestName;
                    break;
                case ePanelAuxDelegation.EDPM4:
                    if (internalDestListModel.Count > 5)
                        AuxDelegListModel[index].AuxDelegDisplay = InternalDestListModel[5].DestName;
                    break;
                case ePanelAuxDelegation.EDPM5:
                    // EDPM 5 and 6 need both the list entry and a false IsSlapshotOrSchooner. EDPM
                    // 7 and 8 need both the entry and Display8Keyers.
                    if (internalDestListModel.Count > 6 && !IsSlapshotOrSchooner )
                        AuxDelegListModel[index].AuxDelegDisplay = InternalDestListModel[6].DestName;
                    else
                        AuxDelegListModel[index].AuxDelegDisplay = "---";
                    break;
                case ePanelAuxDelegation.EDPM6:
                    if (internalDestListModel.Count > 7 && !IsSlapshotOrSchooner)
                        AuxDelegListModel[index].AuxDelegDisplay = InternalDestListModel[7].DestName;
                    else
                        AuxDelegListModel[index].AuxDelegDisplay = "---";
                    break;
                case ePanelAuxDelegation.EDPM7:
                    if (internalDestListModel.Count > 8 && Display8Keyers)
                        AuxDelegListModel[index].AuxDelegDisplay = InternalDestListModel[8].DestName;
                    else
                        AuxDelegListModel[index].AuxDelegDisplay = "---";
                    break;
                case ePanelAuxDelegation.EDPM8:
                    if (internalDestListModel.Count > 9 && Display8Keyers)
                        AuxDelegListModel[index].AuxDelegDisplay = InternalDestListModel[9].DestName;
                    else
                        AuxDelegListModel[index].AuxDelegDisplay = "---";
                    break;
                case ePanelAuxDelegation.PriPvw:
                    // The preview destination takes its text from localization, not from the
                    // destination list, so it never depends on Count.
                    AuxDelegListModel[index].AuxDelegDisplay = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/PRIPVW").InnerText;
                    break;
                default:
                    AuxDelegListModel[index].AuxDelegDisplay = "---";
                    break;
            }
            // For internal destinations the name matches the display text, so both fields show the
            // same text.
            AuxDelegListModel[index].AuxDelegName = AuxDelegListModel[index].AuxDelegDisplay;
        }

        /// <summary>
        /// Update the Selected Aux Bus ID
        /// </summary>
        private void UpdateSelectedAuxBusID(int index)
        {
            // Only the currently selected button updates SelectedAuxBusID. That change drives
            // IsChecked on every LogicalAuxBusModel and InternalDestModel, so refreshing any other
            // button must leave the selection alone.
            if (index.Equals(selectedAuxDelegBtnIndex))
            {
                if (SystemResources.Frame.LocalAuxBusDelegButtonMap[masterButtonMap].AuxBusDelegations[index].AuxBusID.Property != null)
                {
                    SelectedAuxBusID = Convert.ToInt32(SystemResources.Frame.LocalAuxBusDelegButtonMap[masterButtonMap].AuxBusDelegations[index].AuxBusID.Property);
                }
            }
        }

        /// <summary>
        /// Update the Logical Aux Bus Name
        /// </summary>
        private void UpdateAuxBusName(int auxID)
        {
            // The logical list is addressed by the bus's own AuxBusID minus one, not by auxID. For
            // example, if AuxBusesVVK[3] has AuxBusID 5, the text goes to
            // LogicalAuxBusListModel[4]. The list must therefore hold an entry for every AuxBusID
            // in use.
            int index = SystemResources.Frame.AuxBus.AuxBusesVVK[auxID].AuxBusID - 1;
            string auxlabel = GetAuxLabel(auxID);
            string auxName = GetAuxName(auxID);
            // The label and the name go on separate lines of the same button text.
            LogicalAuxBusListModel[index].AuxDisplayName = auxlabel + "\r\n" + auxName;
        }

        /// <summary>
        /// Update Aux Delegation Name
        /// </summary>
        private void UpdateAuxDelegName(int auxID)
        {
            for (int i = 0; i < SystemResources.Frame.LocalAuxBusDelegButtonMap[masterButtonMap].AuxBusDelegations.Count; i++)
            {
                AuxBusDelegation auxBusDeleg = SystemResources.Frame.LocalAuxBusDelegButtonMap[masterButtonMap].AuxBusDelegations[i];

                // Only buttons that are delegated to auxID are renamed. Nothing changes while
                // either the button's AuxBusID or the bus name is null.
                if (auxBusDeleg.AuxBusID.Property != null &&
                    SystemResources.Frame.AuxBus.AuxBusesVVK[auxID].BusName.LogAuxBusName.Property != null)
                {
                    int currentAuxBusID = Convert.ToInt32(auxBusDeleg.AuxBusID.Property);
                    if (auxID.Equals(currentAuxBusID ))
                    {
                        AuxDelegListModel[i].AuxDelegName = GetAuxName(currentAuxBusID);
                    }
                }
            }
        }

        /// <summary>
        /// Retrieve the display Aux Label and Index
        /// </summary>
        /// <param name="auxID">The Aux ID associate with the Aux Label</param>
        /// <returns>Aux Label, Aux ID</returns>
        private string GetAuxLabel(int auxID)
        {
            string auxLabel = string.Empty;
            string auxPrefix = string.Empty;
            AuxBus.AuxVVK auxVVK = SystemResources.Frame.AuxBus.AuxBusesVVK[auxID];
            System.Xml.XmlNode auxNode = LocalizationMgr.Instance.SelectSingleNode("//EngSetup/NodeSetting/Aux");
            if (auxNode != null)
            {
                auxPrefix = auxNode.InnerText;
            }           
            // The label is the localized prefix, a space, and the 1-based AuxBusID, for example
            // "Aux 5". If the localization node is missing, the prefix is empty and the label
            // starts with a space.
            auxLabel = string.Format("{0} {1}", auxPrefix, auxVVK.AuxBusID.ToString());
            return auxLabel;
        }

        /// <summary>
        /// Retrieve the display Aux name
        /// </summary>
        /// <param name="auxID">The Aux ID associate with the Aux Label</param>
        /// <returns>Aux Name</returns>
        private string GetAuxName(int auxID)
        {
            // The name is limited to 8 characters. A null or empty name shows "---". For example,
            // "CAMERA_ONE" becomes "CAMERA_O".
            string auxName = "---";
            AuxBus.AuxVVK auxVVK = SystemResources.Frame.AuxBus.AuxBusesVVK[auxID];
            if (auxVVK.BusName.LogAuxBusName.Property != null)
            {
                auxName = auxVVK.BusName.LogAuxBusName.Property.ToString();
                if (string.IsNullOrEmpty(auxName))
                {
                    auxName = "---";
                }
                else if (auxName.Length > 8)
                {
                    // Only the first 8 characters are kept.
                    auxName = auxName.Substring(0, 8);
                }
            }
            return auxName;
        }
        #endregion
    }

    #region AuxDelegModel

    /// <summary>
    /// Represents a AuxDeleg View Model used to configure the Aux Delegation page.
    /// includes Button index, Button label name, Button label display, checked 
    /// and visibility.
    /// </summary>
    public class AuxDelegModel : ModelBase
    {
        #region Field

        private UserSetups_PP_LocalAuxDelegMap_ViewModel parent;

        private string auxDelegName;
        private string auxDelegDisplay;
        private bool isAuxNameEnabled = true;
        private Visibility auxDelegVisibility = Visibility.Visible;
        private short selectedAuxDelegDestination;
        private bool isChecked;

        #endregion

        #region Properties

        /// <summary>
        /// AuxDeleg Button Index(0-19)
        /// </summary>
        public int AuxDelegIndex { get; private set; }

        /// <summary>
        /// AuxDeleg Button Number corresponding to the Button Text on the page
        /// </summary>
        public int DisplayedIndex { get; private set; }

        /// <summary>
        /// AuxDeleg Button Name, name of the Aux or Destination Delegate
        /// </summary>
        public string AuxDelegName
        {
            get { return auxDelegName; }
            set
            {
                if (auxDelegName != value)
                {
                    auxDelegName = value;
                    OnPropertyChanged("AuxDelegName");
                }
            }
        }

        /// <summary>
        /// AuxDeleg Button Display, number and name of the Aux or Destination Delegate
        /// </summary>
        public string AuxDelegDisplay
        {
            get { return auxDelegDisplay; }
            set
            {
                if (auxDelegDisplay != value)
                {
                    auxDelegDisplay = value;
                    OnPropertyChanged("AuxDelegDisplay");
                }
            }
        }

        /// <summary>
        /// Determine if the Aux is enabled (available as Aux) or disable(not available as Aux)
        /// </summary>
        public bool IsAuxNameEnabled
        {
            get { return isAuxNameEnabled; }
            set
            {
                if (isAuxNameEnabled != value)
                {
                    isAuxNameEnabled = value;
                    OnPropertyChanged("IsAuxNameEnabled");
                }
            }
        }

        /// <summary>
        /// The Selected Aux Deleg Destination (-1 to 48)
        /// </summary>
        public short SelectedAuxDelegDestination
        {
            get { return selectedAuxDelegDestination; }
            set
            {
                if (selectedAuxDelegDestination != value)
                {
                    selectedAuxDelegDestination = value;
                    OnPropertyChanged("SelectedAuxDelegDestination");
                }
            }
        }

        /// <summary>
        /// Aux Deleg Visibility
        /// </summary>
        public Visibility AuxDelegVisibility
        {
            get { return auxDelegVisibility; }
            set
            {
                if (auxDelegVisibility != value)
                {
                    auxDelegVisibility = value;
                    OnPropertyChanged("AuxDelegVisibility");
                }
            }
        }

        /// <summary>
        /// IsChecked corresponding to the listening for property change on the parent.
        /// </summary>
        private void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedAuxDelegBtnIndex", StringComparison.Ordinal))
            {
                // Exactly one button is checked as long as button indices are unique. Each button
                // compares its own index with the parent's selection.
                IsChecked = AuxDelegIndex == parent.SelectedAuxDelegBtnIndex;
            }
        }

       
        #region Local Property

        /// <summary>
        /// Display the boolean value of IsChecked, indicated of the button is 
        /// selected(True)/ unselected(False)
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            private set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }
        #endregion


        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the<see cref="AuxDelegModel"/> class.
        /// </summary>
        public AuxDelegModel(int index, UserSetups_PP_LocalAuxDelegMap_ViewModel parent)
        {
            AuxDelegIndex = index;
            DisplayedIndex = index + 1;

            this.parent = parent;
            parent.PropertyChanged += OnParentPropertyChanged;
            // The first button starts checked, matching the parent's initial
            // SelectedAuxDelegBtnIndex of 0. The subscription keeps IsChecked in step with later
            // changes.
            IsChecked = (index == 0);
        }
        #endregion
    }
    #endregion

    #region InternalDestModel

    /// <summary>
    /// Represents an Internal Destination View Model (destination name).
    /// </summary>
    public class InternalDestModel : ModelBase
    {
        #region Field

        private UserSetups_PP_LocalAuxDelegMap_ViewModel parent;

        private bool isChecked;
        private Visibility destVisibility = Visibility.Visible;

        #endregion

        #region Properties

        /// <summary>
        /// The Internal Destination ID
        /// </summary>
        public int DestID { get; private set; }

        /// <summary>
        /// The destination name
        /// </summary>
        public string DestName { get; private set; }

        /// <summary>
        /// The destination visibility
        /// </summary>
        public Visibility DestVisibility
        {
            get { return destVisibility; }
            set
            {
                if (destVisibility != value)
                {
                    destVisibility = value;
                    OnPropertyChanged("DestVisibility");
                }
            }
        }

        /// <summary>
        /// IsChecked corresponding to the listening for property change on the parent.
        /// </summary>
        private void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedAuxBusID", StringComparison.Ordinal))
            {
                // A destination is checked only when its DestID equals the selected AuxBusID. Bus
                // IDs and destination IDs therefore have to come from the same numbering.
                IsChecked = (DestID == parent.SelectedAuxBusID);
            }
        }

        
        #region Local Property

        /// <summary>
        /// Display the boolean value of IsChecked, indicated of the button is 
        /// selected(True)/ unselected(False)
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            private set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }
        #endregion


        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the<see cref="InternalDestModel"/> class.
        /// </summary>
        public InternalDestModel(int index, string name, UserSetups_PP_LocalAuxDelegMap_ViewModel parent)
        {
            DestID = index;
            DestName = name;

            this.parent = parent;
            parent.PropertyChanged += OnParentPropertyChanged;
            IsChecked = (index == 0);
        }
        #endregion
    }
    #endregion

    #region LogicalAuxBusModel

    /// <summary>
    /// Represents a Logical AuxBus View Model used to configure name, display and checked value.
    /// </summary>
    public class LogicalAuxBusModel : ModelBase
    {
        #region Field

        private UserSetups_PP_LocalAuxDelegMap_ViewModel parent;

        private string auxDisplayName;
        private int auxID;
        private bool isChecked;
        #endregion

        #region Properties

        /// <summary>
        /// The Aux Display Name Aux ID and Aux Name.
        /// </summary>
        public string AuxDisplayName
        {
            get { return auxDisplayName; }
            set
            {
                if (auxDisplayName != value)
                {
                    auxDisplayName = value;
                    OnPropertyChanged("AuxDisplayName");
                }
            }
        }

        /// <summary>
        /// The Aux ID, 0 - 47.
        /// </summary>
        public int AuxID
        {
            get {return auxID;}
            set
            {
                if (auxID != value)
                {
                    auxID = value;
                }
            }
        }

        /// <summary>
        /// IsChecked corresponding to the listening for property change on the parent.
        /// </summary>
        private void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedAuxBusID", StringComparison.Ordinal))
            {
                // AuxID is the 0-based position in AuxBusesVVK. The entry is checked when that
                // position equals the selected AuxBusID.
                IsChecked = (AuxID == parent.SelectedAuxBusID);
            }
        }

        #region Local Property

        /// <summary>
        /// Display the boolean value of IsChecked, indicated of the button is 
        /// selected(True)/ unselected(False)
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            private set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }
        #endregion

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the<see cref="LogicalAuxBusModel"/> class.
        /// </summary>
        public LogicalAuxBusModel(int index, UserSetups_PP_LocalAuxDelegMap_ViewModel parent)
        {
            AuxID = index;
            this.parent = parent;
            parent.PropertyChanged += OnParentPropertyChanged;
            // The first bus starts checked, matching the parent's initial SelectedAuxBusID of 0.
            IsChecked = (index == 0);
        }
        #endregion
    }
    #endregion

    #region AuxDelegateMapping UIMessages and UIMessageFactory


    /// <summary>
    /// AuxDelegateMappingUpdateUIMessageFactory: Responsible for creating a UIUpdateMessage
    /// for updating specific elements in a UserSetups_PPAuxDelegateMapping UI.
    /// </summary>
    public class AuxDelegateMappingUpdateUIMessageFactory
    {
        /// <summary>
        /// Creates a UpdateAuxDelegMessage message.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="index">Aux Delegation button index</param>
        /// <returns>A UIUpdateMessage which can update the UI when called.</returns>
        public UIShared.UIUpdate.UIUpdateMessage CreateUpdateAuxDelegMessage(
            UserSetups_PPAuxDelegateMapping control,
            int index)
        {
            UpdateAuxDelegMessage msg = new UpdateAuxDelegMessage
            {
                TargetControl = control,
                AuxDelegIndex = index
            };
            return msg;
        }

        /// <summary>
        /// Creates a UpdateAuxDelegVisibilityMessage message.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="index">Aux Delegation button index</param>
        /// <returns>A UIUpdateMessage which can update the UI when called.</returns>
        public UIShared.UIUpdate.UIUpdateMessage CreateUpdateAuxDelegVisibilityMessage(
            UserSetups_PPAuxDelegateMapping control,
            int index)
        {
            UpdateAuxDelegVisibilityMessage msg = new UpdateAuxDelegVisibilityMessage
            {
                TargetControl = control,
                AuxDelegIndex = index
            };
            return msg;
        }

        /// <summary>
        /// Creates a UpdateLogicalAuxBusMessage message.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="index">The Aux Bus index</param>
        /// <returns>A UIUpdateMessage which can update the UI when called.</returns>
        public UIShared.UIUpdate.UIUpdateMessage CreateUpdateLogicalAuxBusMessage(
            UserSetups_PPAuxDelegateMapping control,
            int index)
        {
            UpdateLogicalAuxBusMessage msg = new UpdateLogicalAuxBusMessage
            {
                TargetControl = control,
                AuxBusIndex = index
            };
            return msg;
        }

        /// <summary>
        /// Creates a UpdateInternalDestinationsMessage message.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>A UIUpdateMessage which can update the UI when called.</returns>
        public UIShared.UIUpdate.UIUpdateMessage CreateUpdateInternalDestinationsMessage(UserSetups_PPAuxDelegateMapping control)
        {
            UpdateInternalDestinationsMessage msg = new UpdateInternalDestinationsMessage
            {
                TargetControl = control
            };
            return msg;
        }

        /// <summary>
        /// Creates a UpdateCurrentSuiteMessage message.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>A UIUpdateMessage which can update the UI when called.</returns>
        public UIShared.UIUpdate.UIUpdateMessage CreateUpdateCurrentSuiteMessage(UserSetups_PPAuxDelegateMapping control)
        {
            UpdateCurrentSuiteMessage msg = new UpdateCurrentSuiteMessage
            {
                TargetControl = control
            };
            return msg;
        }
    }

    /// <summary>
    /// Message used to update a UserSetups_PPAuxDelegateMapping UI.
    /// </summary>
    public class UpdateAuxDelegMessage : UIShared.UIUpdate.UIUpdateMessage<UserSetups_PPAuxDelegateMapping>
    {
        /// <summary>
        /// The target Aux Delegation button index
        /// </summary>
        public int AuxDelegIndex { get; set; }

        /// <summary>
        /// Updates the userSetups_PPAuxDelegateMapping UI with the desired value held by this message instance.
        /// </summary>
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateAuxDeleg(AuxDelegIndex);
        }
        
        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>A hash code for the current <see cref="T:System.Object"/>.</returns>
        public override int GetHashCode()
        {
            // XOR with the index means that two messages with the same base hash but different
            // button indices produce different hashes.
            return base.GetHashCode() ^ AuxDelegIndex.GetHashCode();
        }
    }

    /// <summary>
    /// Message used to update a UserSetups_PPAuxDelegateMapping UI.
    /// </summary>
    public class UpdateAuxDelegVisibilityMessage : UIShared.UIUpdate.UIUpdateMessage<UserSetups_PPAuxDelegateMapping>
    {
        /// <summary>
        /// The target Aux Delegation button index
        /// </summary>
        public int AuxDelegIndex { get; set; }

        /// <summary>
        /// Updates the userSetups_PPAuxDelegateMapping UI with the desired value held by this message instance.
        /// </summary>
        public override void UpdateUI()
        {
            // This call refreshes every visible button, not just the one at AuxDelegIndex.
            TargetControl.ViewModel.UpdateAuxDelegVisibility();
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>A hash code for the current <see cref="T:System.Object"/>.</returns>
        public override int GetHashCode()
        {
            // UpdateUI does not use AuxDelegIndex. The index only affects the hash code.
            return base.GetHashCode() ^ AuxDelegIndex.GetHashCode();
        }
    }

    /// <summary>
    /// Message used to update a UserSetups_PPAuxDelegateMapping UI.
    /// </summary>
    public class UpdateLogicalAuxBusMessage : UIShared.UIUpdate.UIUpdateMessage<UserSetups_PPAuxDelegateMapping>
    {
        /// <summary>
        /// The target Logical Aux Bus index
        /// </summary>
        public int AuxBusIndex { get; set; }

        /// <summary>
        /// Updates the userSetups_PPAuxDelegateMapping UI with the desired value held by this message instance.
        /// </summary>
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateLogicalAuxBus(AuxBusIndex);
        }
        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>A hash code for the current <see cref="T:System.Object"/>.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ AuxBusIndex.GetHashCode();
        }
    }

    /// <summary>
    /// Message used to update a UserSetups_PPAuxDelegateMapping UI.
    /// </summary>
    public class UpdateInternalDestinationsMessage : UIShared.UIUpdate.UIUpdateMessage<UserSetups_PPAuxDelegateMapping>
    {
        /// <summary>
        /// Updates the userSetups_PPAuxDelegateMapping UI with the desired value held by this message instance.
        /// </summary>
        public override void UpdateUI()
        {
            // This reapplies only the hardware-based visibility. The destination list itself is
            // not rebuilt.
            TargetControl.ViewModel.UpdateInternalDestinations();
        }
    }

    /// <summary>
    /// Message used to update a UserSetups_PPAuxDelegateMapping UI.
    /// </summary>
    public class UpdateCurrentSuiteMessage : UIShared.UIUpdate.UIUpdateMessage<UserSetups_PPAuxDelegateMapping>
    {
        /// <summary>
        /// Updates the userSetups_PPAuxDelegateMapping UI with the desired value held by this message instance.
        /// </summary>
        public override void UpdateUI()
        {
            // This re-reads the suite, rebuilds the destination list, and reapplies its
            // visibility.
            TargetControl.ViewModel.UpdateCurrentSuite();
        }
    }
    #endregion
}
