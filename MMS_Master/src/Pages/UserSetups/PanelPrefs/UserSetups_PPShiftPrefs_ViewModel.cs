/*
 * Holds the shift-preferences page state: one MEShiftModel per ME and BME on the frame, one
 * AuxShiftModel for the local aux placed just after them, and one flag per ME bus for the bus
 * checkboxes. Update messages call the public Update methods, which read latch modes and enable
 * flags from SystemResources.Frame and write localized text or flags into those models. The child
 * models subscribe to this view model's PropertyChanged and recompute IsChecked whenever
 * IsSelectME changes, so setting IsSelectME is how the selection moves between the MEs and the
 * aux. A lazily created singleton is exposed, but every constructor call also replaces it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using UIShared.ViewModel;

namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    /// <summary>
    /// Represents the view model for UserSetups_PPShiftPrefs
    /// </summary>
    public class UserSetups_PPShiftPrefs_ViewModel : PageModelBase, ISelectMEPageModel
    {
        #region Private Members

        /// <summary>
        /// Guards only the lazy creation in Instance; the constructor writes _instance without
        /// taking it.
        /// </summary>
        private static readonly object syncLock = new object();
        private bool isSelectAllChecked = false;
        /// <summary>
        /// Mirrors PageHelper.IsTakoPanel only after UpdatE_PanelType has run; until then it stays
        /// false.
        /// </summary>
        private bool isTakoPanel = false;
        /// <summary>
        /// Index of the selected item. Values from 0 up to the ME plus BME count minus one pick an
        /// ME, and LocalAuxIndex picks the aux. It starts at 0, which matches the first ME being
        /// checked when it is created.
        /// </summary>
        private int isSelectME = 0;
        /// <summary>
        /// Set once in InitializeSurfaceAux to the ME plus BME count, one past the last ME index.
        /// For example, 4 MEs and 2 BMEs give 6.
        /// </summary>
        private int localAuxIndex;
        private static UserSetups_PPShiftPrefs_ViewModel _instance;
        /// <summary>
        /// Keyed by bus DID; bits 8-11 of the key, minus one, give the slot in
        /// SurfaceBusesListModel. Nothing in this class adds entries, and the getter hands out the
        /// live dictionary for others to fill.
        /// </summary>
        private Dictionary<SharedEnums.E_DID, bool> assignedBuses = new Dictionary<SharedEnums.E_DID, bool>();

        #endregion

        #region Public Members

        public bool IsSelectAllChecked
        {
            get { return this.isSelectAllChecked; }
            set
            {
                if (this.isSelectAllChecked != value)
                {
                    this.isSelectAllChecked = value;
                    this.OnPropertyChanged("IsSelectAllChecked");
                }
            }
        }

        /// <summary>
        /// Raising the change here is what drives the IsChecked update in each child model.
        /// </summary>
        public int IsSelectME
        {
            get { return isSelectME; }
            set
            {
                if (this.isSelectME != value)
                {
                    this.isSelectME = value;
                    this.OnPropertyChanged("IsSelectME");
                }
            }
        }

        public int LocalAuxIndex
        {
            get { return this.localAuxIndex; }
        }

        /// <summary>
        /// Index i holds the model whose MEIndex is i, which UpdateShiftAction and
        /// UpdateMEIsEnabled rely on when they index by ME id.
        /// </summary>
        public ObservableCollection<MEShiftModel> SurfaceMEListModel { get; private set; }

        public Dictionary<SharedEnums.E_DID, bool> AssignedBuses
        {
            get { return this.assignedBuses; }
        }

        /// <summary>
        /// One flag per ME bus, rebuilt by UpdateBusesIsChecked from AssignedBuses.
        /// </summary>
        public ObservableCollection<Boolean> SurfaceBusesListModel { get; private set; }

        public AuxShiftModel SurfaceLocalAuxModel { get; private set; }

        public bool IsTakoPanel
        {
            get { return this.isTakoPanel; }

            set
            {
                if (this.isTakoPanel != value)
                {
                    this.isTakoPanel = value;
                    this.OnPropertyChanged("IsTakoPanel");
                }
            }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Sets _instance before Initialize, so even a directly constructed view model becomes the
        /// one Instance returns afterwards. Any exception, including one thrown from frame
        /// resources during initialization, is logged and leaves a partly built object.
        /// </summary>
        public UserSetups_PPShiftPrefs_ViewModel()
        {
            try
            {
                _instance = this;

                this.Initialize();

                //Used to synchronise knob col and sid LEDs
                KnobControls = new MMS_Knob_Control[5];
                MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        #endregion

        #region Public Singleton

        /// <summary>
        /// Creates the view model on first access under syncLock; later calls return whichever
        /// instance was constructed last.
        /// </summary>
        public static UserSetups_PPShiftPrefs_ViewModel Instance
        {
            get
            {
                lock (syncLock)
                {
                    if (_instance == null)
                    {
                        _instance = new UserSetups_PPShiftPrefs_ViewModel();
                    }

                    return _instance;
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// One packed index carries both coordinates: bits 4-7 pick the ME, and bits 8-11 minus one
        /// pick the bus. For example, 0x231 gives ME 3 and bus 1. The latch text is refreshed
        /// first, then the enable flag, and the enable step may move the selection to the aux.
        /// </summary>
        public void UpdateMEShiftPref(int index)
        {
            try
            {
                this.UpdateShiftAction(this.GetMEIDFromSurfaceMEDID(index), this.GetBusIDFromSurfaceBusID(index));
                this.UpdateMEIsEnabled(this.GetMEIDFromSurfaceMEDID(index));
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The index is not used; the single local aux is always refreshed from
        /// SystemResources.Frame.SurfaceAux.
        /// </summary>
        public void UpdateAuxShiftPref(int index)
        {
            try
            {
                this.UpdateAuxShiftAction();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The index is not used; both steps work from AssignedBuses and the current IsSelectME.
        /// </summary>
        public void UpdateBus(int index)
        {
            try
            {
                this.UpdateIsSelectedAllChecked();
                this.UpdateBusesIsChecked();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// IsTakoPanel must be refreshed before UpdateAuxShiftAction, which reads it to decide
        /// whether the lower aux text is shown. Unlike the other Update methods, this one does not
        /// catch exceptions.
        /// </summary>
        public void UpdatE_PanelType()
        {
            this.IsTakoPanel = PageHelper.IsTakoPanel;
            this.UpdateAuxShiftAction();
        }
        #endregion

        #region Helpers

        private void Initialize()
        {
            this.InitializeSurfaceMEList();
            this.InitializeSurfaceAux();
            this.InitializeSurfaceBuses();
        }

        private void InitializeSurfaceMEList()
        {
            this.SurfaceMEListModel = new ObservableCollection<MEShiftModel>();

            // The list holds the MEs followed by the BMEs; each MEShiftModel works out from its
            // index which kind it is.
            for (var i = 0; i < SystemResources.Frame.ResourceModel.NumberOfMEID + SystemResources.Frame.ResourceModel.NumberOfBMEPerFrame; i++)
            {
                SurfaceMEListModel.Add(new MEShiftModel(i, this));
            }
        }

        private void InitializeSurfaceAux()
        {
            // Uses the same total as the ME list bound, so the aux index never collides with an ME
            // or BME index.
            localAuxIndex = SystemResources.Frame.ResourceModel.NumberOfMEID + SystemResources.Frame.ResourceModel.NumberOfBMEPerFrame;
            SurfaceLocalAuxModel = new AuxShiftModel(localAuxIndex, this);
        }

        private void InitializeSurfaceBuses()
        {
            this.SurfaceBusesListModel = new ObservableCollection<bool>();

            for (var i = 0; i < SystemResources.Frame.ResourceModel.NumberOfMEBusID; i++)
            {
                SurfaceBusesListModel.Add(false);
            }

        }

        /// <summary>
        /// Extracts bits 4-7. For example, 0x231 &amp; 0xF0 = 0x30, and shifting right by 4 gives
        /// 3.
        /// </summary>
        private int GetMEIDFromSurfaceMEDID(int index)
        {
            return (index & 0xF0) >> 4 ;
        }

        /// <summary>
        /// Extracts bits 8-11 and subtracts one, turning a 1-based bus nibble into a 0-based index.
        /// For example, 0x231 gives 2 - 1 = 1; a zero nibble gives -1.
        /// </summary>
        private int GetBusIDFromSurfaceBusID(int index)
        {
            int busID = (index & 0xF00) >> 8;
            return busID - 1;
        }

        /// <summary>
        /// Only MANUAL and AUTO map to localized text from the localization XML. Any other value
        /// shows the "---" placeholder, which is the same text the models start with.
        /// </summary>
        private String GetActionDisplayName(int action)
        {
             String dispName = "---";
             switch (action)
             {
                 case (int)SharedEnums.eLatchMode.MANUAL:
                     dispName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/ManualLatch").InnerText;
                     break;

                 case (int)SharedEnums.eLatchMode.AUTO:
                     dispName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/AutoLatch").InnerText;
                     break;
            }

            return dispName;
        }

        private void UpdateShiftAction(int meID, int busID)
        {
            // meID and busID index SurfaceMEBuses and its Bus list directly, so out-of-range
            // values throw and are logged by UpdateMEShiftPref. A null latch-mode property leaves
            // the model's text unchanged.
            if (SystemResources.Frame.SurfaceMEBuses[meID].Bus[busID].PanelLatchMode.Property != null)
            {
                // Convert.ToInt16 throws if the stored value is not numeric or falls outside the
                // Int16 range; UpdateMEShiftPref catches and logs that.
                int enumVal = Convert.ToInt16(SystemResources.Frame.SurfaceMEBuses[meID].Bus[busID].PanelLatchMode.Property);
                String dispName = GetActionDisplayName(enumVal);

                // A bus ID not listed here leaves every action unchanged; the display name is
                // computed but dropped.
                switch (busID)
                {
                    case (int)KFrameConstants.DID_ME_Buses.KEY1:
                        this.SurfaceMEListModel[meID].K1Action = dispName;
                        break;
                    case (int)KFrameConstants.DID_ME_Buses.KEY2:
                        this.SurfaceMEListModel[meID].K2Action = dispName;
                        break;
                    case (int)KFrameConstants.DID_ME_Buses.KEY3:
                        this.SurfaceMEListModel[meID].K3Action = dispName;
                        break;
                    case (int)KFrameConstants.DID_ME_Buses.KEY4:
                        this.SurfaceMEListModel[meID].K4Action = dispName;
                        break;
                    case (int)KFrameConstants.DID_ME_Buses.KEY5:
                        this.SurfaceMEListModel[meID].K5Action = dispName;
                        break;
                    case (int)KFrameConstants.DID_ME_Buses.KEY6:
                        this.SurfaceMEListModel[meID].K6Action = dispName;
                        break;
                    case (int)KFrameConstants.DID_ME_Buses.KEY7:
                        this.SurfaceMEListModel[meID].K7Action = dispName;
                        break;
                    case (int)KFrameConstants.DID_ME_Buses.KEY8:
                        this.SurfaceMEListModel[meID].K8Action = dispName;
                        break;
                    case (int)KFrameConstants.DID_ME_Buses.A_BUS:
                        this.SurfaceMEListModel[meID].ABusAction = dispName;
                        break;
                    case (int)KFrameConstants.DID_ME_Buses.B_BUS:
                        this.SurfaceMEListModel[meID].BBusAction = dispName;
                        break;
                    case (int)KFrameConstants.DID_ME_Buses.C_BUS:
                        this.SurfaceMEListModel[meID].CBusAction = dispName;
                        break;
                    case (int)KFrameConstants.DID_ME_Buses.D_BUS:
                        this.SurfaceMEListModel[meID].DBusAction = dispName;
                        break;
                    case (int)KFrameConstants.DID_ME_Buses.U1_BUS:
                        this.SurfaceMEListModel[meID].U1BusAction = dispName;
                        break;
                    case (int)KFrameConstants.DID_ME_Buses.U2_BUS:
                        this.SurfaceMEListModel[meID].U2BusAction = dispName;
                        break;
                }
            }
        }

        private void UpdateAuxShiftAction()
        {
            // Nothing is updated while the aux latch mode is null.
            if (SystemResources.Frame.SurfaceAux.PanelLatchMode.Property != null)
            {
                // update upper dialog
                int enumVal = Convert.ToInt16(SystemResources.Frame.SurfaceAux.PanelLatchMode.Property);
                String dispName = GetActionDisplayName(enumVal);

                this.SurfaceLocalAuxModel.UpperAction = dispName;

                // show only in non Tako
                if (!this.isTakoPanel)
                {
                    this.SurfaceLocalAuxModel.LowerAction = dispName;
                }
                else
                {
                    this.SurfaceLocalAuxModel.LowerAction = String.Empty;
                }
            }
        }

        /// <summary>
        /// When IsSelectME is not below the number of entries in SurfaceMEBuses, the flag keeps its
        /// old value. Otherwise select-all is checked only when AssignedBuses holds as many entries
        /// as the selected ME has buses.
        /// </summary>
        private void UpdateIsSelectedAllChecked()
        {
            if (this.IsSelectME < SystemResources.Frame.SurfaceMEBuses.Count)
            {
                if (this.AssignedBuses.Count == SystemResources.Frame.SurfaceMEBuses[this.IsSelectME].Bus.Count)
                {
                    IsSelectAllChecked = true;
                }
                else
                {
                    IsSelectAllChecked = false;
                }
            }
        }

        /// <summary>
        /// Clears every flag first so that buses no longer in AssignedBuses show unchecked, then
        /// sets each assigned bus from its dictionary value. Each assignment into the
        /// ObservableCollection raises its own change notification.
        /// </summary>
        private void UpdateBusesIsChecked()
        {
            //reset all the other bus checkboxes
            for (var i = 0; i < this.SurfaceBusesListModel.Count; i++)
            {
                SurfaceBusesListModel[i] = false;
            }

            foreach (KeyValuePair<SharedEnums.E_DID, bool> bus in AssignedBuses)
            {
                // Uses the same bits 8-11 minus one decode as the packed update index.
                int busID = GetBusIDFromSurfaceBusID((int)bus.Key);
                this.SurfaceBusesListModel[busID] = bus.Value;
            }

       
        }

        /// <summary>
        /// A null IsEnabled property keeps the previous flag.
        /// </summary>
        private void UpdateMEIsEnabled(int meID)
        {
            if (SystemResources.Frame.ME[meID].IsEnabled.Property != null)
            {
               // Convert.ToBoolean interprets the stored property value; a value it cannot convert
               // throws, and UpdateMEShiftPref logs it.
               this.SurfaceMEListModel[meID].IsEnabled = Convert.ToBoolean(SystemResources.Frame.ME[meID].IsEnabled.Property);
            }

            //causes a side-panel 'switcher' refresh
            if (this.IsSelectME.Equals(meID) && this.SurfaceMEListModel[meID].IsEnabled.Equals(false))
            {
                // Moving the selection to the aux raises an IsSelectME change, so the disabled ME
                // unchecks itself and the aux model checks itself.
                this.IsSelectME = this.LocalAuxIndex;
            }
        }
        #endregion

    }

    /// <summary>
    /// Represents the view model for ME shift
    /// </summary>
    public class MEShiftModel : ModelBase
    {
        #region Private Members

        private ISelectMEPageModel parent;
        private bool isChecked;

        /// <summary>
        /// Every action starts as "---", the same text GetActionDisplayName returns for an unknown
        /// mode, until UpdateShiftAction writes a name.
        /// </summary>
        private String k1Action = "---";
        private String k2Action = "---";
        private String k3Action = "---";
        private String k4Action = "---";
        private String k5Action = "---";
        private String k6Action = "---";
        private String k7Action = "---";
        private String k8Action = "---";
        private String aBusAction = "---";
        private String bBusAction = "---";
        private String cBusAction = "---";
        private String dBusAction = "---";
        private String u1BusAction = "---";
        private String u2BusAction = "---";
        private bool isEnabled = true;

        #endregion

        #region Public Members

        public int MEIndex { get; private set; }
        public string Name { get; private set; }
        public bool IsME { get; private set; }
        public bool IsBME { get; private set; }
        public bool IsME8KeyersOn { get; private set; }
        /// <summary>
        /// MEIndex plus one, used in the ME names and in the BME numbering.
        /// </summary>
        public int DisplayedIndex { get; private set; }

        /// <summary>
        /// Like the other action properties below, this raises PropertyChanged only when the text
        /// actually changes, so writing the same name again causes no notification.
        /// </summary>
        public String K1Action
        {
            get { return this.k1Action; }
            set
            {
                if (this.k1Action != value)
                {
                    this.k1Action = value;
                    this.OnPropertyChanged("K1Action");
                }
            }
        }

        public String K2Action
        {
            get { return this.k2Action; }
            set
            {
                if (this.k2Action != value)
                {
                    this.k2Action = value;
                    this.OnPropertyChanged("K2Action");
                }
            }
        }

        public String K3Action
        {
            get { return this.k3Action; }
            set
            {
                if (this.k3Action != value)
                {
                    this.k3Action = value;
                    this.OnPropertyChanged("K3Action");
                }
            }
        }

        public String K4Action
        {
            get { return this.k4Action; }
            set
            {
                if (this.k4Action != value)
                {
                    this.k4Action = value;
                    this.OnPropertyChanged("K4Action");
                }
            }
        }

        public String K5Action
        {
            get { return this.k5Action; }
            set
            {
                if (this.k5Action != value)
                {
                    this.k5Action = value;
                    this.OnPropertyChanged("K5Action");
                }
            }
        }

        public String K6Action
        {
            get { return this.k6Action; }
            set
            {
                if (this.k6Action != value)
                {
                    this.k6Action = value;
                    this.OnPropertyChanged("K6Action");
                }
            }
        }

        public String K7Action
        {
            get { return this.k7Action; }
            set
            {
                if (this.k7Action != value)
                {
                    this.k7Action = value;
                    this.OnPropertyChanged("K7Action");
                }
            }
        }

        public String K8Action
        {
            get { return this.k8Action; }
            set
            {
                if (this.k8Action != value)
                {
                    this.k8Action = value;
                    this.OnPropertyChanged("K8Action");
                }
            }
        }

        public String ABusAction
        {
            get { return this.aBusAction; }
            set
            {
                if (this.aBusAction != value)
                {
                    this.aBusAction = value;
                    this.OnPropertyChanged("ABusAction");
                }
            }
        }

        public String BBusAction
        {
            get { return this.bBusAction; }
            set
            {
                if (this.bBusAction != value)
                {
                    this.bBusAction = value;
                    this.OnPropertyChanged("BBusAction");
                }
            }
        }

        public String CBusAction
        {
            get { return this.cBusAction; }
            set
            {
                if (this.cBusAction != value)
                {
                    this.cBusAction = value;
                    this.OnPropertyChanged("CBusAction");
                }
            }
        }

        public String DBusAction
        {
            get { return this.dBusAction; }
            set
            {
                if (this.dBusAction != value)
                {
                    this.dBusAction = value;
                    this.OnPropertyChanged("DBusAction");
                }
            }
        }

        public String U1BusAction
        {
            get { return this.u1BusAction; }
            set
            {
                if (this.u1BusAction != value)
                {
                    this.u1BusAction = value;
                    this.OnPropertyChanged("U1BusAction");
                }
            }
        }

        public String U2BusAction
        {
            get { return this.u2BusAction; }
            set
            {
                if (this.u2BusAction != value)
                {
                    this.u2BusAction = value;
                    this.OnPropertyChanged("U2BusAction");
                }
            }
        }

        public bool IsEnabled
        {
            get { return this.isEnabled; }
            set
            {
                if (this.isEnabled != value)
                {
                    this.isEnabled = value;
                    this.OnPropertyChanged("IsEnabled");
                }
            }
        }

        #endregion

        #region Construction

        public MEShiftModel(int index, ISelectMEPageModel parent)
        {
            this.MEIndex = index;
            this.DisplayedIndex = index + 1;
            this.parent = parent;

            this.parent.PropertyChanged += OnParentPropertyChanged;
            // Only index 0 starts checked, which matches the initial IsSelectME of 0.
            this.IsChecked = index == 0;

            // first ME indexes
            // next BME
            if (this.MEIndex >= SystemResources.Frame.ResourceModel.NumberOfMEID)
            {
                this.Name = "BME " + (this.DisplayedIndex - SystemResources.Frame.ResourceModel.NumberOfMEID);
                this.IsME = false;
                this.IsME8KeyersOn = false;
                this.IsBME = true;
            }
            else if (this.MEIndex == 4)
            {
                this.Name = "ME " + 4;
                // IsME and IsME8KeyersOn are always opposite and follow parent.Display8Keyers as
                // it reads during construction; after that, only IsSelectME changes are handled.
                this.IsME = this.parent.Display8Keyers ? false : true;
                this.IsME8KeyersOn = this.parent.Display8Keyers ? true : false;
                this.IsBME = false;
            }
            else if (this.MEIndex == 3)
            {
                this.Name = "PGM";
                this.IsME = this.parent.Display8Keyers ? false : true;
                this.IsME8KeyersOn = this.parent.Display8Keyers ? true : false;
                this.IsBME = false;
            }
            else
            {
                this.Name = "ME " + this.DisplayedIndex;
                this.IsME = this.parent.Display8Keyers ? false : true;
                this.IsME8KeyersOn = this.parent.Display8Keyers ? true : false;
                this.IsBME = false;
            }

        }

        #endregion

        /// <summary>
        /// Each ME model hears every property change on the parent but reacts only to IsSelectME,
        /// checking itself when the selection equals its MEIndex.
        /// </summary>
        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsSelectME", StringComparison.Ordinal))
            {
                this.IsChecked = this.MEIndex == this.parent.IsSelectME;
            }
        }

        public bool IsChecked
        {
            get { return this.isChecked; }

            // The setter is private, so the checked state comes only from the constructor and from
            // the parent's IsSelectME.
            private set
            {
                if (this.isChecked != value)
                {
                    this.isChecked = value;
                    this.OnPropertyChanged("IsChecked");
                }
            }
        }
    }

    /// <summary>
    /// Represents the view model for Local Aux shift
    /// </summary>
    public class AuxShiftModel : ModelBase
    {
        #region Private Members
        
        /// <summary>
        /// Shares the parent's selection; when the view model creates this model, AuxIndex equals
        /// LocalAuxIndex, so setting IsSelectME to that value checks it.
        /// </summary>
        private ISelectMEPageModel parent;

        private bool isChecked;
        private String upperAction = "---";
        private String lowerAction = "---";

        #endregion

        #region Public Members

        /// <summary>
        /// Set once at construction; the view model passes its LocalAuxIndex.
        /// </summary>
        public int AuxIndex { get; private set; }

        public int DisplayedIndex { get; private set; }

        /// <summary>
        /// UpperAction always holds the aux latch text, while LowerAction holds it only on non-Tako
        /// panels and is empty otherwise.
        /// </summary>
        public String UpperAction
        {
            get { return this.upperAction; }

            set
            {
                if (this.upperAction != value)
                {
                    this.upperAction = value;
                    this.OnPropertyChanged("UpperAction");
                }
            }
        }

        public String LowerAction
        {
            get { return this.lowerAction; }

            set
            {
                if (this.lowerAction != value)
                {
                    this.lowerAction = value;
                    this.OnPropertyChanged("LowerAction");
                }
            }
        }

        #endregion

        #region Construction

        public AuxShiftModel(int index, ISelectMEPageModel parent)
        {
            this.AuxIndex = index;
            this.DisplayedIndex = index + 1;
            this.parent = parent;
            this.parent.PropertyChanged += OnParentPropertyChanged;
            // When the view model creates this model, this is true only if there are no MEs or
            // BMEs, since the aux index equals their count.
            this.IsChecked = index == 0;
        }
        #endregion

        /// <summary>
        /// Uses the same selection rule as MEShiftModel, matched against AuxIndex.
        /// </summary>
        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsSelectME", StringComparison.Ordinal))
            {
                this.IsChecked = this.AuxIndex == this.parent.IsSelectME;
            }
        }

        public bool IsChecked
        {
            get { return this.isChecked; }

            private set
            {
                if (this.isChecked != value)
                {
                    this.isChecked = value;
                    this.OnPropertyChanged("IsChecked");
                }
            }
        }
    }

}
