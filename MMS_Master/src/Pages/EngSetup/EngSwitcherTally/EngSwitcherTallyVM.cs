using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Devices;
using SharedEnums;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    /// <summary>
    /// Model of the switcher tally page: the selected calculator, tributary, stage and tally type,
    /// the relay, colour and multiviewer selections, and the panels and tabs that show them.
    /// </summary>
    public class EngSwitcherTallyVM : PageModelBase
    {
        /// <summary>
        /// The model built last; the page takes it right after building it.
        /// </summary>
        public static EngSwitcherTallyVM Instance { get; private set; }

        /// <summary>
        /// State slot of each tally type's ME assignment in a calculator's tributary.
        /// </summary>
        public Dictionary<eTallyType, E_PID> METallyPIDDic { get; private set; }

        /// <summary>
        /// State slot of each tally type's aux assignment. Look-ahead has none.
        /// </summary>
        public Dictionary<eTallyType, E_PID> AuxTallyPIDDic { get; private set; }

        public MEPanel MEPanel { get; private set; }
        public PGMPanel PGMPanel { get; private set; }
        public LookAheadPanel LAPanel { get; private set; }
        public BusModelPanel BusPanel { get; private set; }
        public TributaryNoneModel TributaryNone { get; private set; }
        public AuxNoneModel AuxNone { get; private set; }
        public TributaryPanel TributaryPanel { get; private set; }
        public AuxPanelModel AuxPanel { get; private set; }
        public CalcEnablePanelModel CalcEnablePanel { get; private set; }

        public RelayAssignTabModel RelayAssignTab { get; private set; }
        public OnAirTallyTabModel OnAirTab { get; private set; }

        /// <summary>
        /// Tabs in page order (E_TallyTab): relay assign, on-air, then Calc 1 to Calc 8.
        /// </summary>
        public List<TabModel> TabList { get; private set; }

        /// <summary>
        /// The engineering sources the page's source list shows.
        /// </summary>
        public ObservableCollection<SourceItem> EngSourceListModel
        {
            get { return LogicalSourceListModel; }
        }

        public SourceList TallySourceListInstance { get; set; }

        private int calcIndex;
        /// <summary>
        /// TallyCalculator slot of the tab shown. The relay assign tab stores -1, which is no
        /// calculator, so nothing is read or announced for it.
        /// </summary>
        public int CalcIndex
        {
            get { return calcIndex; }
            set
            {
                if (calcIndex != value)
                {
                    calcIndex = value;
                    if (calcIndex >= 0)
                    {
                        ReadTallyType();
                        ReadMEIndex();
                        OnPropertyChanged("CalcIndex");
                        MEPanel.Update();
                    }
                }
            }
        }

        private int tribIndex;
        public int TribIndex
        {
            get { return tribIndex; }
            set
            {
                if (tribIndex != value)
                {
                    tribIndex = value;
                    OnPropertyChanged("TribIndex");
                }
            }
        }

        private int meIndex;
        public int MEIndex
        {
            get { return meIndex; }
            set
            {
                if (meIndex != value)
                {
                    meIndex = value;
                    OnPropertyChanged("MEIndex");
                }
            }
        }

        private eTallyType tallyType;
        public eTallyType TallyType
        {
            get { return tallyType; }
            set
            {
                if (tallyType != value)
                {
                    tallyType = value;
                    OnPropertyChanged("TallyType");
                }
            }
        }

        private SuiteIDType currentSuite;
        public SuiteIDType CurrentSuite
        {
            get { return currentSuite; }
            set
            {
                if (currentSuite != value)
                {
                    currentSuite = value;
                    OnPropertyChanged("CurrentSuite");
                }
            }
        }

        private TallySystem currentTallySystem = TallySystem.LDKCamera;
        /// <summary>
        /// Which table the contribution switches and the assign tab work on.
        /// </summary>
        public TallySystem CurrentTallySystem
        {
            get { return currentTallySystem; }
            set
            {
                if (currentTallySystem != value)
                {
                    currentTallySystem = value;
                    OnPropertyChanged("CurrentTallySystem");
                    RelayAssignTab.Update();
                    CalcEnablePanel.Update();
                }
            }
        }

        private bool isRelaySelected;
        /// <summary>
        /// The calculator tabs list relay groups when true and colours otherwise.
        /// </summary>
        public bool IsRelaySelected
        {
            get { return isRelaySelected; }
            set
            {
                if (isRelaySelected != value)
                {
                    isRelaySelected = value;
                    OnPropertyChanged("IsRelaySelected");
                    UpdateCalcProperty();
                }
            }
        }

        private bool isAutoLock;
        /// <summary>
        /// While on, a checked button is not scrolled into view.
        /// </summary>
        public bool IsAutoLock
        {
            get { return isAutoLock; }
            set
            {
                if (isAutoLock != value)
                {
                    isAutoLock = value;
                    OnPropertyChanged("IsAutoLock");
                }
            }
        }

        private int selectedTGIndex;
        public int SelectedTGIndex
        {
            get { return selectedTGIndex; }
            set
            {
                if (selectedTGIndex != value)
                {
                    selectedTGIndex = value;
                    OnPropertyChanged("SelectedTGIndex");
                }
            }
        }

        private int selectedColorGroup;
        public int SelectedColorGroup
        {
            get { return selectedColorGroup; }
            set
            {
                if (selectedColorGroup != value)
                {
                    selectedColorGroup = value;
                    OnPropertyChanged("SelectedColorGroup");
                }
            }
        }

        private int selectedMVSuite;
        public int SelectedMVSuite
        {
            get { return selectedMVSuite; }
            set
            {
                if (selectedMVSuite != value)
                {
                    selectedMVSuite = value;
                    OnPropertyChanged("SelectedMVSuite");
                }
            }
        }

        private int selectedEngIndex;
        public int SelectedEngIndex
        {
            get { return selectedEngIndex; }
            set
            {
                if (selectedEngIndex != value)
                {
                    selectedEngIndex = value;
                    OnPropertyChanged("SelectedEngIndex");
                }
            }
        }

        private List<RelayModelBase> relayList;
        /// <summary>
        /// Relays of the selected tally group.
        /// </summary>
        public List<RelayModelBase> RelayList
        {
            get { return relayList; }
            set
            {
                if (relayList != value)
                {
                    relayList = value;
                    OnPropertyChanged("RelayList");
                }
            }
        }

        private RelayModelBase selectedRelay;
        public RelayModelBase SelectedRelay
        {
            get { return selectedRelay; }
            set
            {
                if (selectedRelay != value)
                {
                    selectedRelay = value;
                    OnPropertyChanged("SelectedRelay");
                }
            }
        }

        private string suite1Name;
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

        private string suite2Name;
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

        private string suite3Name;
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

        private string suite4Name;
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

        public EngSwitcherTallyVM()
        {
            Instance = this;
            KnobControls = new MMS_Knob_Control[1];

            METallyPIDDic = new Dictionary<eTallyType, E_PID>()
            {
                { eTallyType.PGM, E_PID.METallyTrib },
                { eTallyType.LA, E_PID.MELapTallyTrib },
                { eTallyType.BUS, E_PID.BusIsoMETallyTrib },
            };
            AuxTallyPIDDic = new Dictionary<eTallyType, E_PID>()
            {
                { eTallyType.PGM, E_PID.AuxTallyTrib },
                { eTallyType.BUS, E_PID.BusIsoAuxTallyTrib },
            };

            // The panel updates reach into each other, and the tributaries capture the PGM,
            // look-ahead and bus panels, so those come first and the tributaries after them.
            MEPanel = new MEPanel(this);
            PGMPanel = new PGMPanel(this);
            LAPanel = new LookAheadPanel(this);
            BusPanel = new BusModelPanel(this);
            TributaryNone = new TributaryNoneModel(this);
            AuxNone = new AuxNoneModel(this);
            TributaryPanel = new TributaryPanel(this);
            AuxPanel = new AuxPanelModel(this);
            CalcEnablePanel = new CalcEnablePanelModel(this);

            RelayAssignTab = new RelayAssignTabModel(this);
            OnAirTab = new OnAirTallyTabModel(this);
            TabList = new List<TabModel>() { RelayAssignTab, OnAirTab };
            foreach (E_TallyCalcId id in new[] { E_TallyCalcId.Calc1, E_TallyCalcId.Calc2, E_TallyCalcId.Calc3, E_TallyCalcId.Calc4,
                                                 E_TallyCalcId.Calc5, E_TallyCalcId.Calc6, E_TallyCalcId.Calc7, E_TallyCalcId.Calc8 })
            {
                TabList.Add(new TallyCalcTabModel(id, this));
            }
        }

        /// <summary>
        /// Reads the suite names and the logged-in suite, then refreshes the rest of the page.
        /// </summary>
        public void UpdateSuiteProperty()
        {
            Suite1Name = Convert.ToString(SystemResources.Frame.SystemConfig.SuiteName.Property);
            Suite2Name = Convert.ToString(SystemResources.Frame.SystemConfigSuite2.SuiteName.Property);
            Suite3Name = Convert.ToString(SystemResources.Frame.SystemConfigSuite3.SuiteName.Property);
            Suite4Name = Convert.ToString(SystemResources.Frame.SystemConfigSuite4.SuiteName.Property);

            if (SystemResources.Frame.EngSetups.EngLogon.EICLoginMode.Property != null)
            {
                CurrentSuite = PageHelper.GetSuite(Convert.ToInt16(SystemResources.Frame.EngSetups.EngLogon.EICLoginMode.Property));
            }

            RelayAssignTab.Update();
            UpdateCalcProperty();
            UpdateRelayNumberList();
            if (CalcIndex >= 0)
            {
                UpdateTallyType();
                UpdateMEIndex();
            }
        }

        /// <summary>
        /// Refreshes the tabs (name, on switch, suites, groups) and the contribution switches.
        /// </summary>
        public void UpdateCalcProperty()
        {
            foreach (TabModel tab in TabList)
            {
                tab.Update();
            }
            CalcEnablePanel.Update();
        }

        /// <summary>
        /// Refreshes the engineering source each relay holds.
        /// </summary>
        public void UpdateRelayNumberList()
        {
            foreach (TallyGroupModel group in RelayAssignTab.TallyGroupList)
            {
                group.Update();
            }
        }

        /// <summary>
        /// Copies the engineering source list into EngSourceListModel by position, then refreshes
        /// the source list and the relay source names.
        /// </summary>
        public void UpdateEngSourceProperty()
        {
            ListEngSource list = SystemResources.Frame.ListCollection.EngSourceList;
            using (list.DataLock.AcquireLock())
            {
                int i = 0;
                foreach (ListEngSource.EngSrcItem item in list.ItemList)
                {
                    SourceItem model;
                    if (i < EngSourceListModel.Count)
                    {
                        model = EngSourceListModel[i];
                    }
                    else
                    {
                        model = new SourceItem(i, item.EngSourceID);
                        EngSourceListModel.Add(model);
                    }
                    model.Name = item.EngSourceName;
                    model.IsConfigurable = item.IsConfigurable;
                    i++;
                }
            }

            if (TallySourceListInstance != null)
            {
                TallySourceListInstance.Refresh();
            }
            UpdateRelayNumberList();
        }

        /// <summary>
        /// Reads the current calculator's tally type and refreshes the PGM, look-ahead and bus
        /// panels, whose items depend on it.
        /// </summary>
        public void UpdateTallyType()
        {
            ReadTallyType();
            PGMPanel.Update();
            LAPanel.Update();
            BusPanel.Update();
        }

        /// <summary>
        /// Reads the current calculator's stage (its tributaries all hold the same level) and
        /// refreshes the stage panel.
        /// </summary>
        public void UpdateMEIndex()
        {
            ReadMEIndex();
            MEPanel.Update();
        }

        private void ReadTallyType()
        {
            IProperty prop = SystemResources.Frame.TallyCalculator[CalcIndex].CalcType;
            if (prop.Property != null)
            {
                TallyType = (eTallyType)Convert.ToInt32(prop.Property);
            }
        }

        private void ReadMEIndex()
        {
            IProperty prop = SystemResources.Frame.TallyCalculator[CalcIndex].TallyType[TribIndex].CalcLevel;
            if (prop.Property != null)
            {
                MEIndex = Convert.ToInt32(prop.Property);
            }
        }
    }
}
