/*
 * Builds the view-model pieces of the switcher tally setup page: fixed lists of ME, PGM,
 * look-ahead and bus source entries, four tributary rows, and one entry per aux bus, all bound to
 * a shared EngSwitcherTallyVM. Most pieces subscribe to the parent's PropertyChanged and, when
 * CalcIndex, TribIndex, TallyType or MEIndex change, re-read the value stored at
 * SystemResources.Frame.TallyCalculator[CalcIndex].TallyType[tributary].State[pid]. The pid comes
 * from METallyPIDDic for ordinary ME entries and from AuxTallyPIDDic when the Aux entry (index 5)
 * is selected. Refreshing the PGM, look-ahead or bus panel also re-evaluates the other two panels'
 * enabled state, refreshes the tributary rows and decides whether Aux may be picked. Aux choices
 * are stored as AuxID*2-2 and read back as value/2+1, and -1 means none.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using MMS_Master.Localization;
using Devices;
using SharedEnums;
using UIShared.ViewModel;

namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    /// <summary>
    /// Holds the six ME selector entries. The middle pair has list position and Index swapped:
    /// position 3 holds Index 4 (ME4) and position 4 holds Index 3 (PgmPst). Code that finds
    /// entries by Index and code that indexes ItemList directly therefore reach different items
    /// there. Both agree on position and Index 5, the Aux entry that the other panels enable or
    /// disable and that MEIndex 5 selects.
    /// </summary>
    public class MEPanel : PanelModel
    {
        private List<FeatureBaseModel> itemList;
        public override List<FeatureBaseModel> ItemList
        {
            get { return itemList; }
        }

        public MEPanel(EngSwitcherTallyVM parent)
        {
            this.parent = parent;
            itemList = new List<FeatureBaseModel>() { 
                new MEModel(0, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/ME1").InnerText, parent),
                new MEModel(1, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/ME2").InnerText, parent),
                new MEModel(2, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/ME3").InnerText, parent),
                new MEModel(4, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/ME4").InnerText, parent),
                new MEModel(3, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/PgmPst").InnerText, parent),
                new MEModel(5, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Aux").InnerText, parent),
            };
        }

        /// <summary>
        /// Only refreshes each entry from its own model. This panel does not subscribe to the
        /// parent, so it changes only when some caller invokes Update.
        /// </summary>
        public override void Update()
        {
            ItemList.ForEach(a => a.UpdateValue());
        }
    }

    /// <summary>
    /// PGM 操作元件（包含PST,PGM/Prv 流排及前級流排)
    /// </summary>
    public class PGMPanel : PanelModel
    {
        /// <summary>
        /// Backing field for IsEnabled, which PGMPanel, LookAheadPanel and BusModelPanel all write
        /// from their Update methods.
        /// </summary>
        private bool isEnabled;
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        private List<FeatureBaseModel> itemList;
        public override List<FeatureBaseModel> ItemList
        {
            get { return itemList; }
        }

        /// <summary>
        /// Indices 0 to 3 go to the PGMA to PGMD entries and 4 and 5 to PvwA and PvwC.
        /// TributaryModel matches a stored tally value against these Index values, not against list
        /// positions.
        /// </summary>
        public PGMPanel(EngSwitcherTallyVM parent)
        {
            this.parent = parent;
            itemList = new List<FeatureBaseModel>() {
                new PGMModel(0, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/PGMA").InnerText, parent),
                new PGMModel(1, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/PGMB").InnerText, parent),
                new PGMModel(2, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/PGMC").InnerText, parent),
                new PGMModel(3, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/PGMD").InnerText, parent),
                new PGMModel(4, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/PvwA").InnerText, parent),
                new PGMModel(5, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/PvwC").InnerText, parent),
            };
            // PGMPanel, LookAheadPanel and BusModelPanel all react to the same two property names.
            // One CalcIndex or TribIndex change therefore runs all three Update methods, and each
            // of them re-derives the enabled state of all three panels.
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("CalcIndex") || e.PropertyName.Equals("TribIndex"))
            {
                Update();
            }               
        }

        /// <summary>
        /// Refreshes this panel's items, then sets the enabled flag of the PGM, look-ahead and bus
        /// panels and refreshes the tributary rows when they exist. The null check covers the
        /// period before TributaryPanel is created. Last, the Aux ME entry is enabled when the
        /// look-ahead panel is disabled, or when none of its items is disabled or checked. For
        /// example, with look-ahead enabled and LAPB checked, Find returns LAPB and Aux is
        /// disabled.
        /// </summary>
        public override void Update()
        {
            foreach (var item in itemList)
            {
                item.UpdateValue();
            }
            // The panel flags are set before the Aux rule runs, so that rule reads the look-ahead
            // panel's newly computed IsEnabled rather than the previous one.
            this.IsEnabled = IsPanelEnabled(eTallyType.PGM);
            parent.LAPanel.IsEnabled = IsPanelEnabled(eTallyType.LA);
            parent.BusPanel.IsEnabled = IsPanelEnabled(eTallyType.BUS);

            // tributary need update
            if (parent.TributaryPanel != null)
                parent.TributaryPanel.Update();

            // Aux controlled by MEAux setting
            parent.MEPanel.ItemList[5].IsEnabled = !(parent.LAPanel.IsEnabled) || parent.LAPanel.ItemList.Find(a => (!a.IsEnabled || a.IsChecked)) == null;
        }
    }

    /// <summary>
    /// Lists keyer fill and cut sources followed by the background buses. With N keyers, fills get
    /// even indices 0,2,...,2N-2 and cuts get odd indices 1,3,...,2N-1, while list order puts all
    /// fills before all cuts. The background entries A to D continue at 2N.
    /// </summary>
    public class BusModelPanel : PanelModel
    {
        private bool isEnabled;
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        private List<FeatureBaseModel> itemList;
        public override List<FeatureBaseModel> ItemList
        {
            get { return itemList; }
        }

        /// <summary>
        /// The default of 6 is replaced in the constructor by the keyer count, which equals both
        /// the number of fill entries and the number of cut entries.
        /// </summary>
        private int _ColumnCount = 6;
        public int ColumnCount
        {
            get { return _ColumnCount; }
            set
            {
                if (_ColumnCount == value) return;
                _ColumnCount = value;
                OnPropertyChanged("ColumnCount");
            }
        }

        public BusModelPanel(EngSwitcherTallyVM parent)
        {
            this.parent = parent;
            itemList = new List<FeatureBaseModel>();
            ColumnCount = SystemResources.Frame.ResourceModel.NumberOfMEKeyer;
            int index = 0;
            for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfMEKeyer; i++)
            {
                // The last argument ties the entry to keyer i. The background bus entries below
                // pass -1 instead.
                itemList.Add(new MEBusModel(index, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/K" + (i + 1) + "Fill").InnerText, parent, i));
                index += 2;
            }
            index = 1;
            for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfMEKeyer; i++)
            {
                itemList.Add(new MEBusModel(index, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/K" + (i + 1) + "Cut").InnerText, parent, i));
                index += 2;
            }
            // After the cut loop, index is 2N+1. Stepping back one gives 2N, the first value after
            // the last cut (2N-1). With N=4, fills are 0,2,4,6, cuts are 1,3,5,7, and A to D get 8
            // to 11.
            index--; //decrement 1
            itemList.Add(new MEBusModel(index++, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/A").InnerText, parent, -1));
            itemList.Add(new MEBusModel(index++, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/B").InnerText, parent, -1));
            itemList.Add(new MEBusModel(index++, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/C").InnerText, parent, -1));
            itemList.Add(new MEBusModel(index++, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/D").InnerText, parent, -1));

            // The two extra entries are added only when the frame reports exactly six background
            // buses. With N=4 they get 12 and 13. U2 uses index without incrementing it because
            // nothing follows.
            if (SystemResources.Frame.ResourceModel.NumberOfMEBackground == 6)
            {
                itemList.Add(new MEBusModel(index++, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/U1").InnerText, parent, -1));
                itemList.Add(new MEBusModel(index, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/U2").InnerText, parent, -1));
            }

            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        /// <summary>
        /// update ui panel
        /// </summary>
        public override void Update()
        {
            foreach (var item in itemList)
            {
                item.UpdateValue();
            }
            // judge mebus enabled
            this.IsEnabled = IsPanelEnabled(eTallyType.BUS);
            // Same cross-panel pass as PGMPanel.Update, but started from the bus side. The
            // tributary refresh and the Aux rule that follow behave identically.
            parent.LAPanel.IsEnabled = IsPanelEnabled(eTallyType.LA);
            parent.PGMPanel.IsEnabled = IsPanelEnabled(eTallyType.PGM);

            // tributary need update
            if (parent.TributaryPanel != null)
                parent.TributaryPanel.Update();

            // Aux controlled by MEAux setting
            parent.MEPanel.ItemList[5].IsEnabled = !(parent.LAPanel.IsEnabled) || parent.LAPanel.ItemList.Find(a => (!a.IsEnabled || a.IsChecked)) == null;
        }

        /// <summary>
        /// parent property changed handling
        /// calculator index or
        /// tributary index chaged need update
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("CalcIndex") || e.PropertyName.Equals("TribIndex"))
            {
                Update();
            }               
        }
    }

    /// <summary>
    /// Holds the four look-ahead entries, with indices 0 to 3. The Aux rule in all three panels
    /// reads this panel's IsEnabled and the IsEnabled and IsChecked of its items.
    /// </summary>
    public class LookAheadPanel : PanelModel
    {
        private bool isEnabled;
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        private List<FeatureBaseModel> itemList;
        public override List<FeatureBaseModel> ItemList
        {
            get { return itemList; }
        }

        public LookAheadPanel(EngSwitcherTallyVM parent)
        {
            this.parent = parent;
            itemList = new List<FeatureBaseModel>() { 
                new LookAheadModel(0, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/LAPA").InnerText, parent),
                new LookAheadModel(1, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/LAPB").InnerText, parent),
                new LookAheadModel(2, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/LAPC").InnerText, parent),
                new LookAheadModel(3, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/LAPD").InnerText, parent),
            };

            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        /// <summary>
        /// parent property changed handling
        /// calculator index or
        /// tributary index chaged need update
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("CalcIndex") || e.PropertyName.Equals("TribIndex"))
            {
                Update();
            }               
        }

        /// <summary>
        /// Same sequence as PGMPanel.Update. Here parent.LAPanel in the Aux rule is expected to be
        /// this panel, so its IsEnabled has just been set on the line above.
        /// </summary>
        public override void Update()
        {
            foreach (var item in itemList)
            {
                item.UpdateValue();
            }
            this.IsEnabled = IsPanelEnabled(eTallyType.LA);
            parent.PGMPanel.IsEnabled = IsPanelEnabled(eTallyType.PGM);
            parent.BusPanel.IsEnabled = IsPanelEnabled(eTallyType.BUS);

            // tributary need update
            if (parent.TributaryPanel != null)
                parent.TributaryPanel.Update();

            // Aux controlled by MEAux setting
            parent.MEPanel.ItemList[5].IsEnabled = !(parent.LAPanel.IsEnabled) || parent.LAPanel.ItemList.Find(a => (!a.IsEnabled || a.IsChecked)) == null;
        }
    }

    /// <summary>
    /// One row of the tributary summary. For its own tributary number it shows which ME and which
    /// source the selected calculator currently assigns, or "---" when nothing is assigned.
    /// </summary>
    public class TributaryModel : ModelBase
    {
        public int Index { get; private set; }

        public string Name { get; private set; }
        private bool isChecked;
        public bool IsChecked 
        {
            get { return isChecked; }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        private string value1;
        public string Value1
        {
            get { return value1; }
            set
            {
                if (value1 != value)
                {
                    value1 = value;
                    OnPropertyChanged("Value1");
                }
            }
        }

        private string value2;
        public string Value2
        {
            get { return value2; }
            set
            {
                if (value2 != value)
                {
                    value2 = value;
                    OnPropertyChanged("Value2");
                }
            }
        }

        private EngSwitcherTallyVM parent;
        /// <summary>
        /// Maps each tally type to the panel whose items name its sources. The panels are read from
        /// the parent at construction, so PGMPanel, LAPanel and BusPanel must already exist when a
        /// TributaryModel is created.
        /// </summary>
        private Dictionary<eTallyType, PanelModel> dic = new Dictionary<eTallyType, PanelModel>();

        public TributaryModel(int index, string name, EngSwitcherTallyVM parent)
        {
            Name = name;
            Index = index;
            this.parent = parent;

            dic[eTallyType.PGM] = this.parent.PGMPanel;
            dic[eTallyType.LA] = this.parent.LAPanel;
            dic[eTallyType.BUS] = this.parent.BusPanel;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        /// <summary>
        /// A TribIndex change only moves the row highlight. The displayed values do not depend on
        /// which tributary is selected, only on CalcIndex, TallyType and MEIndex. Refreshes after a
        /// TribIndex change come through the panels' Update calls instead.
        /// </summary>
        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("TribIndex"))
            {
                IsChecked = parent.TribIndex == Index;
            }
            else if (e.PropertyName.Equals("CalcIndex") || e.PropertyName.Equals("TallyType") || e.PropertyName.Equals("MEIndex"))
            {
                Update();
            }
        }

        /// <summary>
        /// Chooses one of two lookups from MEIndex, decodes the stored value and fills Value1 and
        /// Value2. Both start as "---", so any missing mapping, absent property, stored -1 or
        /// unmatched index leaves that placeholder.
        /// </summary>
        public void Update()
        {
            int tally_modelindex = -1;
            FeatureBaseModel tb = null;
            string ME_tally = "---", Input_tally = "---";

            var me = parent.MEPanel.ItemList.Find(a => a.Index == parent.MEIndex);

            // Index here is this row's own tributary number, not the selected TribIndex, so each
            // of the four rows reads its own state slot.
            if (parent.MEIndex != 5 && parent.METallyPIDDic.ContainsKey(parent.TallyType))
            {
                tally_modelindex = GetPropertyValue(SystemResources.Frame.TallyCalculator[parent.CalcIndex].TallyType[Index].State[parent.METallyPIDDic[parent.TallyType]]);

                if (tally_modelindex != -1)
                {
                    // dic holds only PGM, LA and BUS, so this lookup needs TallyType to be one of
                    // those whenever METallyPIDDic contains it.
                    tb = dic[parent.TallyType].ItemList.Find(a => a.Index == tally_modelindex);

                    if (me != null && tb != null)
                    {
                        ME_tally = me.Name;
                        Input_tally = tb.Name;
                    }
                }
            }
            else if (parent.MEIndex == 5 && parent.AuxTallyPIDDic.ContainsKey(parent.TallyType))
            {
                tally_modelindex = GetPropertyValue(SystemResources.Frame.TallyCalculator[parent.CalcIndex].TallyType[Index].State[parent.AuxTallyPIDDic[parent.TallyType]]);

                if (tally_modelindex != -1)
                {
                    // Undoes the aux encoding written by AuxBusModel.SetValue. A stored 4 becomes
                    // 4/2+1 = 3, which matches AuxID 3.
                    tally_modelindex = tally_modelindex / 2  + 1;
                    tb = parent.AuxPanel.ItemList.Find(a => a.AuxID == tally_modelindex);

                    if (me != null && tb != null)
                    {
                        // In the aux branch only the aux name is shown, and Value2 keeps "---".
                        ME_tally = tb.Name;
                    }
                }
            }
            Value1 = ME_tally;
            Value2 = Input_tally;
        }

        /// <summary>
        /// Returns -1 when the property object is null. A stored -1, the none marker, also comes
        /// back as -1, so callers treat "unassigned" and "missing" alike.
        /// </summary>
        private int GetPropertyValue(IProperty prop) 
        {
            if (prop != null)
            {
                return Convert.ToInt16(prop.Property);
            }
            return -1;
        }
    }

    /// <summary>
    /// Owns the four tributary rows. Update refreshes every row and then the shared none option.
    /// </summary>
    public class TributaryPanel : ModelBase
    {
        public List<TributaryModel> ItemList { get; private set; }
        private EngSwitcherTallyVM parent;
        public TributaryPanel(EngSwitcherTallyVM parent)
        {
            this.parent = parent;
            ItemList = new List<TributaryModel>()
            {
                new TributaryModel(0, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/Tributary1").InnerText, parent),
                new TributaryModel(1, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/Tributary2").InnerText, parent),
                new TributaryModel(2, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/Tributary3").InnerText, parent),
                new TributaryModel(3, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/Tributary4").InnerText, parent),
            };
            // Set only after all four rows exist and have subscribed to the parent, so any
            // TribIndex notification reaches every row.
            this.parent.TribIndex = 0;
        }

        public void Update()
        {
            foreach (var item in ItemList)
            {
                item.Update();
            }
            parent.TributaryNone.UpdateValue();
        }
    }

    /// <summary>
    /// The none choice for the ME tally of the selected tributary. It is checked when that state
    /// slot holds -1.
    /// </summary>
    public class TributaryNoneModel : FeatureBaseModel
    {
        public TributaryNoneModel(EngSwitcherTallyVM parent)
        {
            this.parent = parent;

            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        /// <summary>
        /// Clears the assignment by writing -1 into the selected tributary's slot for the current
        /// tally type.
        /// </summary>
        public override void SetValue()
        {
            var prop = SystemResources.Frame.TallyCalculator[parent.CalcIndex].TallyType[parent.TribIndex].State[parent.METallyPIDDic[parent.TallyType]];
            prop.Property = (short)-1;
        }

        /// <summary>
        /// Returns early when the current tally type has no ME pid. A null stored value leaves
        /// IsChecked as it was.
        /// </summary>
        public override void UpdateValue()
        {
            if (!parent.METallyPIDDic.ContainsKey(parent.TallyType))
                return;
            var prop = SystemResources.Frame.TallyCalculator[parent.CalcIndex].TallyType[parent.TribIndex].State[parent.METallyPIDDic[parent.TallyType]];
            if (prop.Property != null)
            {
                IsChecked = ((short)prop.Property == -1);
            }
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("TribIndex") || e.PropertyName.Equals("CalcIndex") || e.PropertyName.Equals("TallyType"))
            {
                UpdateValue();
            }
        }

    }

    /// <summary>
    /// row per line
    /// </summary>
    public class AuxPanelModel : ModelBase
    {
        /// <summary>
        /// Built once at construction from the frame's aux bus list. Buses added to the frame later
        /// do not appear here.
        /// </summary>
        public List<AuxBusModel> ItemList { get; private set; }

        private Visibility visibility = Visibility.Collapsed;
        public Visibility Visibility
        {
            get { return visibility; }
            set
            {
                if (visibility != value)
                {
                    visibility = value;
                    OnPropertyChanged("Visibility");
                }
            }
        }

        private EngSwitcherTallyVM parent;
        public AuxPanelModel(EngSwitcherTallyVM parent)
        {
            this.parent = parent;
            InitAuxList();

            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        private void InitAuxList()
        {
            ItemList = new List<AuxBusModel>();
            for (int i = 0; i < SystemResources.Frame.AuxBus.AuxBusesVVK.Count; i++)
            {
                ItemList.Add(new AuxBusModel(i, SystemResources.Frame.AuxBus.AuxBusesVVK[i], parent));
            }
        }

        /// <summary>
        /// The panel is visible only while the Aux ME entry (MEIndex 5) is selected. Items are
        /// refreshed only while it is visible. Switching MEIndex to 5 itself raises an Update, so
        /// values are current when the panel appears.
        /// </summary>
        public void Update()
        {
            Visibility = parent.MEIndex == 5 ? Visibility.Visible : Visibility.Collapsed;
            if (Visibility == Visibility.Visible)
            {
                foreach (var item in ItemList)
                {
                    item.UpdateValue();
                }
                parent.AuxNone.UpdateValue();
            }
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("TallyType")
                    || e.PropertyName.Equals("CalcIndex")
                    || e.PropertyName.Equals("MEIndex")
                    || e.PropertyName.Equals("TribIndex"))
            {
                Update();
            }
        }
    }

    public class AuxBusModel : FeatureBaseModel
    {
        public int AuxID { get; private set; }
        public int AuxIndex { get; private set; }
        /// <summary>
        /// AuxIndex is the position in the frame's list, while AuxID is the bus number used for
        /// encoding, display and matching.
        /// </summary>
        public AuxBusModel(int auxIndex, AuxBus.AuxVVK aux, EngSwitcherTallyVM parent)
        {
            AuxIndex = auxIndex;
            AuxID = aux.AuxBusID;
            this.parent = parent;
            Name = string.Format("{0} {1}", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Aux").InnerText, AuxID);
        }

        /// <summary>
        /// Encodes the bus number as AuxID*2-2, so AuxID 1 is stored as 0 and AuxID 3 as 4.
        /// </summary>
        public override void SetValue()
        {
            int tribIndex = parent.TribIndex;
            SystemResources.Frame.TallyCalculator[parent.CalcIndex].TallyType[tribIndex].State[parent.AuxTallyPIDDic[parent.TallyType]].Property = (short)(Convert.ToInt16(AuxID) * 2 - 2);
        }

        /// <summary>
        /// Checks this bus when the selected tributary holds it. It then scans every tributary of
        /// the current calculator and disables the bus if any of them holds it, unless it is the
        /// one checked here. The effect is that a bus can be picked for only one tributary per
        /// calculator.
        /// </summary>
        public override void UpdateValue()
        {
            if (parent.AuxTallyPIDDic.ContainsKey(parent.TallyType))
            {
                int tribIndex = parent.TribIndex;
                int calcIndex = 0;

                GetValue(SystemResources.Frame.TallyCalculator[parent.CalcIndex].TallyType[tribIndex].State[parent.AuxTallyPIDDic[parent.TallyType]] , out calcIndex);
                IsChecked = calcIndex == AuxID;

                bool enable = true;
                foreach (var tallyCalc in SystemResources.Frame.TallyCalculator[parent.CalcIndex].TallyType)
                {
                    GetValue(tallyCalc.State[parent.AuxTallyPIDDic[parent.TallyType]], out calcIndex);
                    if (calcIndex != -1) 
                    {
                        if (calcIndex == AuxID)
                        {
                            enable = false;
                            break;
                        }
                    }
                }

                // Example: if tributary 2 holds AuxID 3 and tributary 0 is selected, the bus is
                // unchecked and found during the scan, so it is disabled. The tributary rows are
                // refreshed after each aux item, which means once per bus on each panel refresh.
                this.IsEnabled = enable  || IsChecked;

                //tributary need update
                if (parent.TributaryPanel != null)
                    parent.TributaryPanel.Update();
            }
        }

        /// <summary>
        /// Sets val to -1 for a null or -1 stored value. Otherwise it decodes with integer
        /// division: 0 gives 1 and 4 gives 3.
        /// </summary>
        private bool GetValue(IProperty prop,out int val)
        {
            val = -1;
            if (prop.Property != null && (short)prop.Property != -1)
            {
                val = (Convert.ToInt16(prop.Property) / 2 ) + 1;
                return !((short)prop.Property == -1);
            }
            return false;
        }
    }

    /// <summary>
    /// The none choice for the aux tally of the selected tributary. Unlike TributaryNoneModel, both
    /// of its methods do nothing when AuxTallyPIDDic lacks the current tally type.
    /// </summary>
    public class AuxNoneModel : FeatureBaseModel
    {
        public AuxNoneModel(EngSwitcherTallyVM parent)
        {
            this.parent = parent;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        public override void SetValue()
        {
            if (parent.AuxTallyPIDDic.ContainsKey(parent.TallyType))
            {
                var prop = SystemResources.Frame.TallyCalculator[parent.CalcIndex].TallyType[parent.TribIndex].State[parent.AuxTallyPIDDic[parent.TallyType]];
                prop.Property = (short)-1;
            }
        }

        public override void UpdateValue()
        {
            if (parent.AuxTallyPIDDic.ContainsKey(parent.TallyType))
            {
                var prop = SystemResources.Frame.TallyCalculator[parent.CalcIndex].TallyType[parent.TribIndex].State[parent.AuxTallyPIDDic[parent.TallyType]];
                if (prop.Property != null)
                {
                    IsChecked = ((short)prop.Property == -1);
                }
            }
        }

        /// <summary>
        /// Reacts only to TribIndex and CalcIndex. TallyType and MEIndex changes reach it through
        /// AuxPanelModel.Update, and only while the aux panel is visible.
        /// </summary>
        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("TribIndex") || e.PropertyName.Equals("CalcIndex"))
            {
                UpdateValue();
            }
        }
    }
}
