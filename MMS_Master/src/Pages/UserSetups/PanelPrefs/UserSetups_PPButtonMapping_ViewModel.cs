/*
 * View model for the panel button-mapping page, which shows the surface-panel buttons of one bank
 * as rows of four columns. Changing CurrentButtonMapType or CurrentButtonCount rebuilds
 * ButtonMapItems from SystemResources.Frame's crossbar lists, then re-resolves MasterButtonMap
 * from CurrentRowNumber and CurrentColumnNumber. MasterButtonMap listens to its assignment
 * property, so any change to it re-runs SetMasterLogicalSource, which marks the matching logical
 * source as selected and raises MasterButtonMapChanged. Source names for each cell come from the
 * SourceDispItem table, which UpdateListSrcAliasNames fills.
 * UpdatePanelPrefButtonMappingLogicalSourceMessage brings a logical-source selection into the view
 * model through UpdateSelectedLogicalSource.
 */
using LogNut;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using UIShared.UIUpdate;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using Devices;
using Devices.CplParameters;
using SharedEnums;
using SourceDispItem = Devices.ListSrcAliasNames.SourceDispItem;
using CrossBarButtonItem = Devices.SurfacePanelMappingButtons.CrossBarButtonItem;

namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    /// <summary>
    /// One shared instance is exposed through Instance, and page controls reach it through their
    /// ViewModel property.
    /// </summary>
    public class UserSetups_PPButtonMapping_ViewModel : PageModelBase
    {
        #region -- Class members Declaration --

        /// <summary>
        /// Maps source alias ID to SourceDispItem. SetButtonMappingName reads it to turn a positive
        /// assignment ID into a display name.
        /// </summary>
        private Hashtable sourceDispItem;
        private static readonly object syncLock = new object();
        private ObservableCollection<ButtonMapItem> buttonMapItems;
        /// <summary>
        /// Bank types the user has selected. Value2Converter and BankButtonIsCheckedConverter read
        /// this list.
        /// </summary>
        private List<ButtonMappingIDType> selectedButtonMapType;
        private ButtonMappingIDType currentButtonMapType;
        private int currentButtonCount;
        /// <summary>
        /// The last entry is the count ButtonCountMasterAssignedConverter reports as "Master".
        /// </summary>
        private List<int> currentButtonCountList = new List<int>();
        /// <summary>
        /// CurrentRowNumber is one-based and CurrentColumnNumber runs 1 to 4; together they locate
        /// the master button inside ButtonMapItems.
        /// </summary>
        private int currentRowNumber;
        private int currentColumnNumber;
        private bool isAutoScroll;

        #region Master Buttons
        private SurfacePanelMappingButton masterButtonMap;
        #endregion Master Buttons

        #region LogSrcFilter

        public LogSrcFilterViewModel LogSrcFilterModel { get; private set; }
        #endregion

        #region
        /// <summary>
        /// Zero-based index into the logical source list; the value shown to the user is
        /// DisplayedSelectedLogicalSrc.
        /// </summary>
        private ushort selectedLogicalSrc = 0;
        #endregion
        #endregion -- Class members Declaration --

        /// <summary>
        /// Any exception during setup is logged and swallowed, so the instance can be left partly
        /// initialized.
        /// </summary>
        public UserSetups_PPButtonMapping_ViewModel()
        {
            try
            {
                // Every construction replaces the shared instance, so Instance returns the most
                // recently built object, not only the lazily created one.
                _instance = this;

                KnobControls = new MMS_Knob_Control[2];
                MasterKnobControl = null;

                sourceDispItem = new Hashtable();
                buttonMapItems = new ObservableCollection<ButtonMapItem>();
                selectedButtonMapType = new List<ButtonMappingIDType>();
                // Going through the property setter rebuilds ButtonMapItems for 15 rows straight
                // away. This replaces the empty collection created above, and SetMasterButtonMap
                // does nothing yet because the column is still 0.
                CurrentButtonCount = 15;
                // Seeds the count list so 15 starts out as the master count, matching
                // CurrentButtonCount.
                CurrentButtonCountList.Add(15);
                isAutoScroll = true;
                LogSrcFilterModel = new LogSrcFilterViewModel(-4,0);
                #region Default data only for design mode
                // Adds two placeholder rows so the designer has something to render.
                if (MMSMasterHelper.IsInDesignMode)
                {
                    ButtonMapItem item1 = new ButtonMapItem();
                    ButtonMapItem item2 = new ButtonMapItem();
                    item1.Number = 1;
                    item2.Number = 2;
                    buttonMapItems.Add(item1);
                    buttonMapItems.Add(item2);
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #region SingleTone implementation
        private static UserSetups_PPButtonMapping_ViewModel _instance;

        /// <summary>
        /// Instance 
        /// </summary>
        public static UserSetups_PPButtonMapping_ViewModel Instance
        {
            get
            {
                lock (syncLock)  // For thread safety
                {
                    // Created under syncLock only when no instance exists yet, including one set
                    // by the constructor.
                    return _instance ?? (_instance = new UserSetups_PPButtonMapping_ViewModel());
                }
            }
        }
        #endregion

        #region private and public ViewModel properties

        #region Public Properties

        /// <summary>
        /// Returns source dispaly items. This is hash table with Key as "Used defined ID" and value as Devices.SourceDispItem
        /// </summary>
        public Hashtable SourceDispItem
        {
            get
            {
                return sourceDispItem;
            }
            set
            {
                sourceDispItem = value;
                OnPropertyChanged("SourceDispItem");
            }
        }

        public ObservableCollection<ButtonMapItem> ButtonMapItems
        {
            get
            {
                return buttonMapItems;
            }
            set
            {
                buttonMapItems = value;
                OnPropertyChanged("ButtonMapItems");
            }
        }

        public List<ButtonMappingIDType> SelectedButtonMapType
        {
            get
            {
                return selectedButtonMapType;
            }
            set
            {
                selectedButtonMapType = value;
                OnPropertyChanged("SelectedButtonMapType");
            }
        }


        public ButtonMappingIDType CurrentButtonMapType
        {
            get
            {
                return currentButtonMapType;
            }
            set
            {
                currentButtonMapType = value;
                // Rows must be rebuilt before SetMasterButtonMap runs, because it indexes the new
                // ButtonMapItems for the current row and column.
                UpdateButtonMapItems();
                SetMasterButtonMap();
                OnPropertyChanged("CurrentButtonMapType");
            }
        }

        public int CurrentButtonCount
        {
            get
            {
                return currentButtonCount;
            }
            set
            {
                currentButtonCount = value;
                // Only 35, 25, 20 and 15 rebuild the rows. Any other count keeps the old rows
                // while still storing and announcing the new value.
                UpdateButtonMapItems();
                SetMasterButtonMap();
                OnPropertyChanged("CurrentButtonCount");
            }
        }

        //Manage list for anew button row count selection UI
        public List<int> CurrentButtonCountList
        {
            get
            {
                return currentButtonCountList;
            }
            set
            {
                // Listeners are notified only when the list is replaced; an in-place Add or Remove
                // raises no change.
                currentButtonCountList = value;
                OnPropertyChanged("CurrentButtonCountList");
            }
        }

        public int CurrentRowNumber
        {
            get
            {
                return currentRowNumber;
            }
            set
            {
                // A row past the end of a newly built collection is reset to 1 by
                // SetMasterButtonMap.
                currentRowNumber = value;
                OnPropertyChanged("CurrentRowNumber");
            }
        }

        public int CurrentColumnNumber
        {
            get
            {
                return currentColumnNumber;
            }
            set
            {
                currentColumnNumber = value;
                OnPropertyChanged("CurrentColumnNumber");
            }
        }

        public bool IsAutoScroll
        {
            get
            {
                return isAutoScroll;
            }
            set
            {
                isAutoScroll = value;
                OnPropertyChanged("IsAutoScroll");
            }
        }

        #region Master Buttons
        public SurfacePanelMappingButton MasterButtonMap
        {
            get
            {
                return masterButtonMap;
            }
            set
            {
                // Detaching from the outgoing button keeps changes to its assignment from
                // re-running SetMasterLogicalSource after it stops being the master.
                if (masterButtonMap != null)
                {
                    DeviceProperty prop = masterButtonMap.ButtonAssignmentID as DeviceProperty;
                    prop.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(BtnAssignmentIDPropChanged);
                }

                masterButtonMap = value;
                OnPropertyChanged("MasterButtonMap");

                if (masterButtonMap != null)
                {
                    DeviceProperty prop = masterButtonMap.ButtonAssignmentID as DeviceProperty;
                    prop.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(BtnAssignmentIDPropChanged);

                    // Brings the logical-source selection in line with the new master at once, not
                    // only on its next assignment change.
                    SetMasterLogicalSource();
                }
            }
        }
        #endregion Master Buttons

        #region Logical Source List
        // Index to the List  
        public ushort SelectedLogicalSrc
        {
            get
            {
                return selectedLogicalSrc;
            }
            set
            {
                // The guard stops an unchanged index from raising either notification.
                if (selectedLogicalSrc != value)
                {
                    selectedLogicalSrc = value;                    
                    OnPropertyChanged("SelectedLogicalSrc");
                    OnPropertyChanged("DisplayedSelectedLogicalSrc");
                }
            }
        }

        public ushort DisplayedSelectedLogicalSrc
        {
            get
            {
                // Index 0 shows as 1. The sum is computed as an int and cast back to ushort, so
                // 65535 would show as 0.
                return (ushort)(selectedLogicalSrc + 1);
            }

        }
        #endregion
        #endregion

        #endregion private and public properties

        #region Other Public Methods

        /// <summary>
        /// Resolves the button at the current row and column of ButtonMapItems and assigns it to
        /// MasterButtonMap, which re-subscribes and re-syncs the logical source. Any indexing
        /// exception is caught and logged, and MasterButtonMap is left as it was.
        /// </summary>
        private void SetMasterButtonMap()
        {
            try
            {
                //When current selected button map items count in less than previous selected button map items count then (row>0) then there will some exception occure
                //So in this case we set both row and column as default. Row =1 and Column =1.
                if (ButtonMapItems.Count < CurrentRowNumber)
                {
                    // The fields are written directly, so the reset raises no PropertyChanged for
                    // CurrentRowNumber or CurrentColumnNumber. For example, row 30 on a 25-row set
                    // becomes row 1, column 1.
                    currentRowNumber = 1;
                    currentColumnNumber = 1;
                }

                // A column outside 1 to 4, such as the initial 0, matches no case and leaves
                // MasterButtonMap unchanged.
                switch (currentColumnNumber)
                {
                    case 1: MasterButtonMap = ButtonMapItems[CurrentRowNumber - 1].FirstButtonMap; break;
                    case 2: MasterButtonMap = ButtonMapItems[CurrentRowNumber - 1].SecondButtonMap; break;
                    case 3: MasterButtonMap = ButtonMapItems[CurrentRowNumber - 1].ThirdButtonMap; break;
                    case 4: MasterButtonMap = ButtonMapItems[CurrentRowNumber - 1].FourthButtonMap; break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Rebuilds the alias-ID table from the frame's logical source list and publishes it
        /// through SourceDispItem so bindings are notified.
        /// </summary>
        public void UpdateListSrcAliasNames()
        {
            try
            {
                ObservableCollection<SourceDispItem> sourceDispItems = SystemResources.Frame.ListCollection.LogicalSources.ItemList as ObservableCollection<SourceDispItem>;
                Hashtable sourceDispItemList = new Hashtable();
                // The old table is emptied first. If building the new one fails, for example on a
                // duplicate SourceAliasID, which Hashtable.Add rejects with ArgumentException, or
                // a list that is not of the expected type, the table stays empty and the error is
                // logged.
                SourceDispItem.Clear();

                foreach (SourceDispItem item in sourceDispItems)
                {
                    sourceDispItemList.Add(item.SourceAliasID, item);
                }

                SourceDispItem = sourceDispItemList;            

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Picks the crossbar set that matches currentButtonCount and replaces ButtonMapItems with
        /// rows built from it for the current bank type.
        /// </summary>
        public void UpdateButtonMapItems()
        {
            try
            {
                switch (currentButtonCount)
                {
                    case 35: ButtonMapItems = GetMappingButtons(35, SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button); break;
                    case 25: ButtonMapItems = GetMappingButtons(25, SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button); break;
                    case 20: ButtonMapItems = GetMappingButtons(20, SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button); break;
                    case 15: ButtonMapItems = GetMappingButtons(15, SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button); break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Builds buttonCount rows for the bank chosen by currentButtonMapType, with each row
        /// holding one button from each of the four columns.
        /// </summary>
        public ObservableCollection<ButtonMapItem> GetMappingButtons(int buttonCount, CrossBarButtonItem crossBarButtonItem)
        {
            // Creating new observable collection instance for every call, 
            //  becasue if we use same instance for every call the Items in the observable collection are not notifing to UI change.
            ObservableCollection<ButtonMapItem> mappingItems = new ObservableCollection<ButtonMapItem>();
            try
            {
                switch (currentButtonMapType)
                {
                    case ButtonMappingIDType.MasterME1:
                        for (int i = 0; i < buttonCount; i++)
                        {
                            ButtonMapItem item = new ButtonMapItem();
                            item.Number = i + 1;
                            // The bank list is read as four consecutive blocks of buttonCount
                            // entries, one block per column. With buttonCount 15, row 1 takes
                            // indices 0, 15, 30 and 45, so the list needs at least 4 × buttonCount
                            // entries.
                            item.FirstButtonMap = crossBarButtonItem.ListME1[i];
                            item.SecondButtonMap = crossBarButtonItem.ListME1[i + buttonCount];
                            item.ThirdButtonMap = crossBarButtonItem.ListME1[i + 2 * buttonCount];
                            item.FourthButtonMap = crossBarButtonItem.ListME1[i + 3 * buttonCount];
                            mappingItems.Add(item);
                        }
                        break;

                    case ButtonMappingIDType.MasterME2:
                        for (int i = 0; i < buttonCount; i++)
                        {
                            ButtonMapItem item = new ButtonMapItem();
                            item.Number = i + 1;
                            item.FirstButtonMap = crossBarButtonItem.ListME2[i];
                            item.SecondButtonMap = crossBarButtonItem.ListME2[i + buttonCount];
                            item.ThirdButtonMap = crossBarButtonItem.ListME2[i + 2 * buttonCount];
                            item.FourthButtonMap = crossBarButtonItem.ListME2[i + 3 * buttonCount];
                            mappingItems.Add(item);
                        }
                        break;

                    case ButtonMappingIDType.MasterME3:
                        for (int i = 0; i < buttonCount; i++)
                        {
                            ButtonMapItem item = new ButtonMapItem();
                            item.Number = i + 1;
                            item.FirstButtonMap = crossBarButtonItem.ListME3[i];
                            item.SecondButtonMap = crossBarButtonItem.ListME3[i + buttonCount];
                            item.ThirdButtonMap = crossBarButtonItem.ListME3[i + 2 * buttonCount];
                            item.FourthButtonMap = crossBarButtonItem.ListME3[i + 3 * buttonCount];
                            mappingItems.Add(item);
                        }
                        break;

                    case ButtonMappingIDType.MasterME4:
                        for (int i = 0; i < buttonCount; i++)
                        {
                            ButtonMapItem item = new ButtonMapItem();
                            item.Number = i + 1;
                            // MasterME4 is served from ListME50.
                            item.FirstButtonMap = crossBarButtonItem.ListME50[i];
                            item.SecondButtonMap = crossBarButtonItem.ListME50[i + buttonCount];
                            item.ThirdButtonMap = crossBarButtonItem.ListME50[i + 2 * buttonCount];
                            item.FourthButtonMap = crossBarButtonItem.ListME50[i + 3 * buttonCount];
                            mappingItems.Add(item);
                        }
                        break;

                    case ButtonMappingIDType.MasterMEPgmPst:
                        for (int i = 0; i < buttonCount; i++)
                        {
                            ButtonMapItem item = new ButtonMapItem();
                            item.Number = i + 1;
                            item.FirstButtonMap = crossBarButtonItem.ListMEPgmPst[i];
                            item.SecondButtonMap = crossBarButtonItem.ListMEPgmPst[i + buttonCount];
                            item.ThirdButtonMap = crossBarButtonItem.ListMEPgmPst[i + 2 * buttonCount];
                            item.FourthButtonMap = crossBarButtonItem.ListMEPgmPst[i + 3 * buttonCount];
                            mappingItems.Add(item);
                        }
                        break;

                    case ButtonMappingIDType.MasterAux:
                        for (int i = 0; i < buttonCount; i++)
                        {
                            ButtonMapItem item = new ButtonMapItem();
                            item.Number = i + 1;
                            item.FirstButtonMap = crossBarButtonItem.ListAux[i];
                            item.SecondButtonMap = crossBarButtonItem.ListAux[i + buttonCount];
                            item.ThirdButtonMap = crossBarButtonItem.ListAux[i + 2 * buttonCount];
                            item.FourthButtonMap = crossBarButtonItem.ListAux[i + 3 * buttonCount];
                            mappingItems.Add(item);
                        }
                        break;
                }

                // A bank type that matches no case returns an empty collection.
                return mappingItems;
            }
            catch (Exception ex)
            {
                // If a list is shorter than 4 × buttonCount, the rows built before the failing
                // index are still returned.
                LogManager.LogException(ex);
                return mappingItems;
            }
        }

        /// <summary>
        /// btnMapID is the one-based row. 0 is treated as row 1, and a negative value looks up the
        /// name but writes nothing. A positive assignment ID is looked up by key in SourceDispItem.
        /// When no item matches, the name is empty.
        /// </summary>
        public void SetButtonMappingName(int btnMapID, int buttonAssignmentID, ButtonMappingType type)
        {
            string srcName = string.Empty;
            int bankButtonsCount = ButtonMapItems.Count;

            // A row beyond the current row count is ignored before any name lookup happens.
            if (btnMapID > bankButtonsCount)
                return;

            if (buttonAssignmentID > 0)
            {
                if (SourceDispItem.ContainsKey(buttonAssignmentID))
                {
                    SourceDispItem asignedSource = SourceDispItem[buttonAssignmentID] as SourceDispItem;

                    if (asignedSource != null)
                    {
                        srcName = asignedSource.Name;
                    }
                }
            }
            else
            {
                // IDs below -4 match no case and produce an empty name.
                switch (buttonAssignmentID)
                {
                    case -1: srcName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/Delegate").InnerText; break;
                    case -2: srcName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/Shift_2nd").InnerText; break;
                    case -3: srcName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/Shift_3rd").InnerText; break;
                    case -4: srcName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/Shift_4th").InnerText; break;
                    case 0: srcName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/None").InnerText; break;
                }
            }

            if (btnMapID < 0)
                return;

            // Worked example: btnMapID 3 maps to index 2, the third row; btnMapID 0 maps to index
            // 0.
            int id = btnMapID > 0 ? btnMapID - 1 : 0;
            if (id < ButtonMapItems.Count)
            {
                if (type == ButtonMappingType.First)
                {
                    ButtonMapItems[id].FirstButtonName = srcName;
                }
                else if (type == ButtonMappingType.Second)
                {
                    ButtonMapItems[id].SecondButtonName = srcName;
                }
                else if (type == ButtonMappingType.Third)
                {
                    ButtonMapItems[id].ThirdButtonName = srcName;
                }
                else if (type == ButtonMappingType.Fourth)
                {
                    ButtonMapItems[id].FourthButtonName = srcName;
                }
            }
        }

        /// <summary>
        /// MasterButtonMapChanged is raised by SetMasterLogicalSource with the string
        /// "MasterButtonMap" after the source selection is updated.
        /// </summary>
        public delegate void MasterButtonMapHandler(string name);

        public event MasterButtonMapHandler MasterButtonMapChanged;

        /// <summary>
        /// Clears IsSelected on every logical source, then selects the one whose one-based position
        /// equals the master button's assignment ID. Nothing runs unless a master button exists and
        /// its assignment property is non-null.
        /// </summary>
        public void SetMasterLogicalSource()
        {
            int id = -1;
            int count = -1;
            try
            {
                if (MasterButtonMap != null && MasterButtonMap.ButtonAssignmentID.Property != null)
                {
                    ObservableCollection<SourceDispItem> SourceDispItemCollection = SystemResources.Frame.ListCollection.LogicalSources.ItemList as ObservableCollection<SourceDispItem>;
                    if (SourceDispItemCollection != null)
                    {
                        count = SourceDispItemCollection.Count;
                        foreach (SourceDispItem item in SourceDispItemCollection)
                        {
                            item.IsSelected = false;
                        }
                    }

                    // Worked example: assignment 5 gives id 4, so the fifth source is selected
                    // when the list has at least 5 entries. IDs of 0 or below, such as the special
                    // IDs -1 to -4, select nothing. When the list is missing, count stays -1 and
                    // nothing is selected either.
                    id = Convert.ToInt16(MasterButtonMap.ButtonAssignmentID.Property) - 1;
                    if (id >= 0 && id < count)
                    {
                        SourceDispItemCollection[id].IsSelected = true;
                    }

                    // The event is raised even when no source was selected, so listeners also
                    // learn that the selection was cleared.
                    if (MasterButtonMapChanged != null)
                    {
                        MasterButtonMapChanged("MasterButtonMap");
                    }
                }
            }
            catch (Exception ex)
            {
                // The log records id and count so a failed index or conversion can be traced; a
                // value outside the Int16 range also ends up here.
                LogManager.LogException("id is " + id + " and count is " + count, ex);
            }

        }

        /// <summary>
        /// Attached only to the current MasterButtonMap's assignment property by its setter.
        /// </summary>
        private void BtnAssignmentIDPropChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            SetMasterLogicalSource();
        }

        /// <summary>
        /// Refreshes the logical source list, then stores the index and passes it on to
        /// SourceListInstance. Unlike the other methods, it logs and then rethrows, so the caller
        /// sees the failure.
        /// </summary>
        public void UpdateSelectedLogicalSource(int srcIndex)
        {
            try
            {
                // Updating the list
                UpdateLogicalSourceList();

                // The cast is unchecked by default, so -1 becomes 65535.
                SelectedLogicalSrc = (ushort)srcIndex;
                SourceListInstance.SetSelectedID(srcIndex);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Does the same lookup as SetMasterButtonMap, but without the row reset and without a
        /// catch, so a row outside 1 to Count throws to the caller.
        /// </summary>
        public SurfacePanelMappingButton GetMasterColumRowButtonMap()
        {
            switch (CurrentColumnNumber)
            {
                case 1: return ButtonMapItems[CurrentRowNumber - 1].FirstButtonMap;
                case 2: return ButtonMapItems[CurrentRowNumber - 1].SecondButtonMap;
                case 3: return ButtonMapItems[CurrentRowNumber - 1].ThirdButtonMap;
                case 4: return ButtonMapItems[CurrentRowNumber - 1].FourthButtonMap;
                default: return null;
            }
        }
        #endregion

        /// <summary>
        /// One displayed row with four button columns. Only the name and check properties raise
        /// PropertyChanged; the Map properties and Number are plain, which is why GetMappingButtons
        /// builds a new collection on each rebuild.
        /// </summary>
        public class ButtonMapItem : System.ComponentModel.INotifyPropertyChanged
        {
            #region Class members declaration
            private int number;
            private SurfacePanelMappingButton firstButtonMap;
            private SurfacePanelMappingButton secondButtonMap;
            private SurfacePanelMappingButton thirdButtonMap;
            private SurfacePanelMappingButton fourthButtonMap;
            private string firstButtonName;
            private string secondButtonName;
            private string thirdButtonName;
            private string fourthButtonName;
            private bool firstButtonIsCheck;
            private bool secondButtonIsCheck;
            private bool thirdButtonIsCheck;
            private bool fourthButtonIsCheck;
            #endregion Class members declaration

            #region Properties

            public int Number { get { return number; } set { number = value; } }
            public SurfacePanelMappingButton FirstButtonMap { get { return firstButtonMap; } set { firstButtonMap = value; } }
            public SurfacePanelMappingButton SecondButtonMap { get { return secondButtonMap; } set { secondButtonMap = value; } }
            public SurfacePanelMappingButton ThirdButtonMap { get { return thirdButtonMap; } set { thirdButtonMap = value; } }
            public SurfacePanelMappingButton FourthButtonMap { get { return fourthButtonMap; } set { fourthButtonMap = value; } }
            public string FirstButtonName
            {
                get
                {
                    return firstButtonName;
                }
                set
                {
                    firstButtonName = value;
                    OnPropertyChanged("FirstButtonName");
                }
            }
            public string SecondButtonName
            {
                get
                {
                    return secondButtonName;
                }
                set
                {
                    secondButtonName = value;
                    OnPropertyChanged("SecondButtonName");
                }
            }
            public string ThirdButtonName
            {
                get
                {
                    return thirdButtonName;
                }
                set
                {
                    thirdButtonName = value;
                    OnPropertyChanged("ThirdButtonName");
                }
            }
            public string FourthButtonName
            {
                get
                {
                    return fourthButtonName;
                }
                set
                {
                    fourthButtonName = value;
                    OnPropertyChanged("FourthButtonName");
                }
            }

            /// <summary>
            /// Check states for each column, kept per row and notified so that bound toggles
            /// update.
            /// </summary>
            public bool FirstButtonIsCheck
            {
                get
                {
                    return firstButtonIsCheck;
                }
                set
                {
                    firstButtonIsCheck = value;
                    OnPropertyChanged("FirstButtonIsCheck");
                }
            }
            public bool SecondButtonIsCheck
            {
                get
                {
                    return secondButtonIsCheck;
                }
                set
                {
                    secondButtonIsCheck = value;
                    OnPropertyChanged("SecondButtonIsCheck");
                }
            }
            public bool ThirdButtonIsCheck
            {
                get
                {
                    return thirdButtonIsCheck;
                }
                set
                {
                    thirdButtonIsCheck = value;
                    OnPropertyChanged("ThirdButtonIsCheck");
                }
            }
            public bool FourthButtonIsCheck
            {
                get
                {
                    return fourthButtonIsCheck;
                }
                set
                {
                    fourthButtonIsCheck = value;
                    OnPropertyChanged("FourthButtonIsCheck");
                }
            }
            #endregion Properties

            /// <summary>
            /// Will update property changed event so that UI will hear about the changes.
            /// </summary>
            /// <param name="name"></param>
            private void OnPropertyChanged(string name)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
                }
            }

            #region Implementation of INotifyPropertyChanged

            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
            #endregion Implementation of INotifyPropertyChanged
        }

        /// <summary>
        /// Tells SetButtonMappingName which of a row's four name properties to write.
        /// </summary>
        public enum ButtonMappingType
        {
            First, Second, Third, Fourth
        }
    }

}

namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    /// <summary>
    /// Wraps a selected logical-source index and its target page control in a message for the UI
    /// update pipeline.
    /// </summary>
    public class PanelPrefButtonMappingUpdateUIMessageFactory
    {
        public UIUpdateMessage CreateUpdateLogicalSourceMessage(UserSetups_PPButtonMapping control , int index)
        {
            UpdatePanelPrefButtonMappingLogicalSourceMessage msg = new UpdatePanelPrefButtonMappingLogicalSourceMessage
            {
                TargetControl = control,
                SelectedSrcIndex = index              
            };
            return msg;
        }   
    }

    /// <summary>
    /// When processed, applies SelectedSrcIndex to the target control's view model.
    /// </summary>
    public class UpdatePanelPrefButtonMappingLogicalSourceMessage : UIUpdateMessage<UserSetups_PPButtonMapping>
    {
        public int SelectedSrcIndex { get; set; }
        public override void UpdateUI()
        {

            // UpdateSelectedLogicalSource rethrows after logging, so a failure here reaches
            // whatever runs UpdateUI.
            TargetControl.ViewModel.UpdateSelectedLogicalSource(this.SelectedSrcIndex);
        }
       
        /// <summary>
        /// XOR-ing in the index makes messages that differ only in SelectedSrcIndex usually hash
        /// differently, while keeping the base hash.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ (SelectedSrcIndex.GetHashCode());
        }
    }
}
