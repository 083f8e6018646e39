using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Threading;
using Devices;
using MMS_Master.CustomControls;
using SharedEnums;
using UIShared.ViewModel;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Base of the page models: the knobs of the page and the one being turned, the system model
    /// the page is laid out for, and the subscribe, resubscribe and clean-up steps the page calls as
    /// it is shown and hidden.
    /// </summary>
    public class PageModelBase : ModelBase, IDisposable
    {
        private MMS_Knob_Control[] knobControls;
        private MMS_Knob_Control masterKnobControl;
        private bool isDarkTheme;

        public PageModelBase()
        {
            this.Dispatcher = Dispatcher.CurrentDispatcher;
            this.LogicalSourceListModel = new ObservableCollection<SourceItem>();
        }

        #region Properties
        /// <summary>
        /// The knobs of the page, in the order of the panel's knobs.
        /// </summary>
        public MMS_Knob_Control[] KnobControls
        {
            get { return this.knobControls; }
            set
            {
                this.knobControls = value;
                OnPropertyChanged("KnobControls");
            }
        }

        /// <summary>
        /// The knob the panel's knob and the keypad act on.
        /// </summary>
        public MMS_Knob_Control MasterKnobControl
        {
            get { return this.masterKnobControl; }
            set
            {
                this.masterKnobControl = value;
                OnPropertyChanged("MasterKnobControl");
            }
        }

        /// <summary>
        /// The dispatcher of the UI thread, on which the page creates its model.
        /// </summary>
        public Dispatcher Dispatcher { get; private set; }

        public bool IsDarkTheme
        {
            get { return this.isDarkTheme; }
            set
            {
                this.isDarkTheme = value;
                OnPropertyChanged("IsDarkTheme");
            }
        }

        #region System model flags, set by the page for CurrentSystemModel
        public bool IsEnchilada { get; set; }

        public bool IsSchooner { get; set; }

        public bool IsSlapshot { get; set; }

        public bool IsMustang { get; set; }

        public bool IsSalsa { get; set; }

        public bool IsMocha { get; set; }

        public bool IsSlapshotOrSchooner { get; set; }

        public bool IsEnchiladaOrMustang { get; set; }

        public bool IsEnchiladaOrMustangOrSalsa { get; set; }

        public bool IsSlapshotOrMustang { get; set; }

        public bool IsMustangOrSalsa { get; set; }

        public bool IsSlapshotMustangOrSalsa { get; set; }

        public bool IsFourKeySystem { get; set; }

        public bool IsSixKeySystem { get; set; }

        public bool IsEightKeySystem { get; set; }
        #endregion

        /// <summary>
        /// The frame shows eight keyers per ME (the menu's setting, handed to the frame at start).
        /// </summary>
        public bool Display8Keyers
        {
            get { return Frame.Instance.Display8Keyers; }
        }

        /// <summary>
        /// The system model the switcher reported last.
        /// </summary>
        public E_SystemModel CurrentSystemModel { get; set; }

        /// <summary>
        /// Set when the switcher reports a model other than the one the page was laid out for.
        /// </summary>
        public bool IsNewSystemModelDetected { get; set; }

        /// <summary>
        /// The menu shows the BME areas (the window's setting, read at start).
        /// </summary>
        public bool DisplayBMEs
        {
            get { return MMS_Window_Model.GetInstance().DisplayBMEs; }
        }

        /// <summary>
        /// The switcher's logical sources, one SourceItem per entry of the logical source list, as
        /// the page's source list control shows them (UpdateLogicalSourceList fills it).
        /// </summary>
        public ObservableCollection<SourceItem> LogicalSourceListModel { get; private set; }

        /// <summary>
        /// The source list control of the page, set by the page once its XAML is loaded.
        /// </summary>
        public ISourceList SourceListInstance { get; set; }
        #endregion Properties

        #region System model
        /// <summary>
        /// Follows the switcher's system model: the model is told at once and on every change
        /// (UpdateSystemModel). Pair each call with UnsubscribeToSystemModel.
        /// </summary>
        public void SubscribeToSystemModel()
        {
            INotifyPropertyChanged systemModel = SystemResources.Frame.SystemSwitcher_Global.SystemModel as INotifyPropertyChanged;
            if (systemModel != null)
            {
                systemModel.PropertyChanged += OnSystemModelPropertyChanged;
            }
            OnSystemModelPropertyChanged(SystemResources.Frame.SystemSwitcher_Global.SystemModel, new PropertyChangedEventArgs("SystemModel"));
        }

        public void UnsubscribeToSystemModel()
        {
            INotifyPropertyChanged systemModel = SystemResources.Frame.SystemSwitcher_Global.SystemModel as INotifyPropertyChanged;
            if (systemModel != null)
            {
                systemModel.PropertyChanged -= OnSystemModelPropertyChanged;
            }
        }

        private void OnSystemModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IProperty model = sender as IProperty;
            if (model != null && model.Property != null)
            {
                E_SystemModel systemModel = (E_SystemModel)Enum.ToObject(typeof(E_SystemModel), model.Property);
                CurrentSystemModel = systemModel;
                UpdateSystemModel(systemModel);
            }
        }
        #endregion

        #region Logical sources
        /// <summary>
        /// Copies the logical source list into LogicalSourceListModel by position (rows are added
        /// when the list grew), then refreshes the page's source list control.
        /// </summary>
        public void UpdateLogicalSourceList()
        {
            ListSrcAliasNames aliasList = SystemResources.Frame.ListCollection.LogicalSources as ListSrcAliasNames;
            if (aliasList == null)
            {
                return;
            }
            int i = 0;
            foreach (var item in aliasList.ItemList)
            {
                SourceItem model;
                if (i < LogicalSourceListModel.Count)
                {
                    model = LogicalSourceListModel[i];
                }
                else
                {
                    model = new SourceItem(i, item.SourceAliasID);
                    LogicalSourceListModel.Add(model);
                }
                model.Name = item.Name;
                model.IsConfigurable = item.IsConfigurable;
                i++;
            }
            while (LogicalSourceListModel.Count > i)
                LogicalSourceListModel.RemoveAt(LogicalSourceListModel.Count - 1);
            if (SourceListInstance != null)
            {
                SourceListInstance.Refresh();
            }
        }
        #endregion

        #region Page steps
        public virtual void Subscribe()
        {
        }

        public virtual void Unsubscribe()
        {
        }

        public virtual void Resubscribe()
        {
        }

        public virtual void CleanUpResources()
        {
        }

        public virtual void ResetState()
        {
        }

        public virtual void Update()
        {
        }

        public virtual void UpdateKnobDisplay()
        {
        }

        public virtual void UpdateKnobProperty()
        {
        }

        public virtual void SelectDropTabMenu(string menuID)
        {
        }

        public virtual void SelectSubDelegation(SubDelegation subdelegation)
        {
        }

        /// <summary>
        /// Called once the page has set the model flags for the model the switcher reports.
        /// </summary>
        public virtual void UpdateSystemModel(E_SystemModel systemModel)
        {
        }

        #endregion Page steps

        #region Video modes
        /// <summary>
        /// A 1080p level A mode that is not a 4K one.
        /// </summary>
        public static bool is1080pAFrameVideoMode(eFrameVideoMode mode)
        {
            string name = Enum.GetName(typeof(eFrameVideoMode), mode) ?? string.Empty;
            return name.StartsWith("kVideo_1080p_") && name.EndsWith("_A") && !is4kFrameVideoMode(mode);
        }

        /// <summary>
        /// A 4K mode: 2160p, 2SI or quad link.
        /// </summary>
        public static bool is4kFrameVideoMode(eFrameVideoMode mode)
        {
            string name = Enum.GetName(typeof(eFrameVideoMode), mode) ?? string.Empty;
            return name.Contains("_4K_") || name.StartsWith("kVideo_2160p_");
        }

        public static bool is4k2SIFrameVideoMode(eFrameVideoMode mode)
        {
            return (Enum.GetName(typeof(eFrameVideoMode), mode) ?? string.Empty).Contains("_4K_2SI_");
        }

        public static bool is4kQuadFrameVideoMode(eFrameVideoMode mode)
        {
            return (Enum.GetName(typeof(eFrameVideoMode), mode) ?? string.Empty).Contains("_4K_Quad_");
        }

        public static bool is8k2SIFrameVideoMode(eFrameVideoMode mode)
        {
            return (Enum.GetName(typeof(eFrameVideoMode), mode) ?? string.Empty).Contains("_8K_2SI_");
        }

        public static bool is8kQuadFrameVideoMode(eFrameVideoMode mode)
        {
            return (Enum.GetName(typeof(eFrameVideoMode), mode) ?? string.Empty).Contains("_8K_Quad_");
        }

        /// <summary>
        /// A mode carried on four links (4K or 8K quad).
        /// </summary>
        public static bool isQuadLinkFrameVideoMode(eFrameVideoMode mode)
        {
            return is4kQuadFrameVideoMode(mode) || is8kQuadFrameVideoMode(mode);
        }
        #endregion Video modes

        #region IDisposable
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
        #endregion IDisposable
    }
}
