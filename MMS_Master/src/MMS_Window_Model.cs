using System;
using System.Windows.Threading;
using MMS_Master.Pages.Macros;
using SharedEnums;
using UIShared.ViewModel;

namespace MMS_Master
{
    /// <summary>
    /// What the pages need to know of the whole menu: the messages of the message bar, the
    /// connection to the frame and panel, the system and panel models, the options read at start and
    /// the menu page shown. Created by the main window on the UI thread.
    /// </summary>
    public class MMS_Window_Model : ModelBase
    {
        public delegate void ConnectionChangedHandler(object sender, bool isConnected);

        /// <summary>
        /// Raised when IsConnected changes.
        /// </summary>
        public event ConnectionChangedHandler ConnectionChanged;

        private static readonly object instanceLock = new object();
        private static MMS_Window_Model instance;

        private string message;
        private string staticMessage;
        private bool isConnected;
        private bool isPanelConnected;
        private bool isImageStoreConnected;
        private E_SystemModel systemModel;
        private E_PanelType panelType;
        private bool isDarkTheme;
        private bool isEDPMEnabled;
        private bool isClipStoreEnabled;
        private string selectedMenuID;
        private bool dropTabStatus;
        private E_JobListProcess jobListProcess;

        private MMS_Window_Model()
        {
            this.Dispatcher = Dispatcher.CurrentDispatcher;
            this.ProgressTimer = new DispatcherTimer(DispatcherPriority.Background, this.Dispatcher);
        }

        /// <summary>
        /// The one model, created at first use.
        /// </summary>
        public static MMS_Window_Model GetInstance()
        {
            lock (instanceLock)
            {
                if (instance == null)
                {
                    instance = new MMS_Window_Model();
                }
                return instance;
            }
        }

        /// <summary>
        /// The dispatcher of the UI thread, which created the model.
        /// </summary>
        public Dispatcher Dispatcher { get; private set; }

        /// <summary>
        /// The timer of the progress shown for long jobs.
        /// </summary>
        public DispatcherTimer ProgressTimer { get; private set; }

        #region Messages
        /// <summary>
        /// The message of the message bar; cleared by the next page.
        /// </summary>
        public string Message
        {
            get { return this.message; }
            set { this.message = value; OnPropertyChanged("Message"); }
        }

        /// <summary>
        /// The message that stays in the message bar until replaced.
        /// </summary>
        public string StaticMessage
        {
            get { return this.staticMessage; }
            set { this.staticMessage = value; OnPropertyChanged("StaticMessage"); }
        }

        public void SetStaticMessage(string message)
        {
            this.StaticMessage = message;
        }
        #endregion Messages

        #region Connections
        public bool IsConnected
        {
            get { return this.isConnected; }
            set
            {
                if (this.isConnected != value)
                {
                    this.isConnected = value;
                    OnPropertyChanged("IsConnected");
                    if (this.ConnectionChanged != null)
                    {
                        this.ConnectionChanged(this, value);
                    }
                }
            }
        }

        public bool IsPanelConnected
        {
            get { return this.isPanelConnected; }
            set { this.isPanelConnected = value; OnPropertyChanged("IsPanelConnected"); }
        }

        public bool IsImageStoreConnected
        {
            get { return this.isImageStoreConnected; }
            set { this.isImageStoreConnected = value; OnPropertyChanged("IsImageStoreConnected"); }
        }
        #endregion Connections

        #region System
        public E_SystemModel SystemModel
        {
            get { return this.systemModel; }
            set { this.systemModel = value; OnPropertyChanged("SystemModel"); }
        }

        public E_PanelType PanelType
        {
            get { return this.panelType; }
            set { this.panelType = value; OnPropertyChanged("PanelType"); }
        }

        public bool IsEnchilada { get; set; }

        public bool IsLinux { get; set; }

        public bool IsVxWorks { get; set; }

        public bool IsEDPMEnabled
        {
            get { return this.isEDPMEnabled; }
            set { this.isEDPMEnabled = value; OnPropertyChanged("IsEDPMEnabled"); }
        }

        public bool IsClipStoreEnabled
        {
            get { return this.isClipStoreEnabled; }
            set { this.isClipStoreEnabled = value; OnPropertyChanged("IsClipStoreEnabled"); }
        }

        public bool IsHDREnabled { get; set; }

        public string MochaSharedDirectory { get; set; }

        public string MochaSharedDirectoryLinux { get; set; }

        /// <summary>
        /// Loads the macro registry of the system model (EnchiladaRegistry.xml for Enchilada,
        /// Registry.xml otherwise) into the macro structure.
        /// </summary>
        public void LoadMacroXML()
        {
            MacroXmlStructureMgr.Instance.LoadMacroXML(this.IsEnchilada ? MacroXmlStructureMgr.macroXmlEnchiladaPath : MacroXmlStructureMgr.macroXmlPath);
        }
        #endregion System

        #region Options
        public bool IsExtrasOn { get; set; }

        public bool EnableBMESub { get; set; }

        public bool Enable8KeyerSub { get; set; }

        public bool DisplayBMEs { get; set; }

        public bool Display8Keyers { get; set; }

        public bool DPOPEnable { get; set; }

        public bool IsDispatcherWatchdogOn { get; set; }

        public bool IsDarkTheme
        {
            get { return this.isDarkTheme; }
            set { this.isDarkTheme = value; OnPropertyChanged("IsDarkTheme"); }
        }
        #endregion Options

        #region Menu
        public string SelectedMenuID
        {
            get { return this.selectedMenuID; }
            set { this.selectedMenuID = value; OnPropertyChanged("SelectedMenuID"); }
        }

        public string MenuPageId { get; set; }

        public bool IsMenuInNodeList { get; set; }

        /// <summary>
        /// Whether the drop tab is down.
        /// </summary>
        public bool DropTabStatus
        {
            get { return this.dropTabStatus; }
            set { this.dropTabStatus = value; OnPropertyChanged("DropTabStatus"); }
        }

        public bool IsDropTabDropping { get; set; }

        public int DropTabNo { get; set; }

        /// <summary>
        /// The image store backup or restore job that runs.
        /// </summary>
        public E_JobListProcess JobListProcess
        {
            get { return this.jobListProcess; }
            set { this.jobListProcess = value; OnPropertyChanged("JobListProcess"); }
        }
        #endregion Menu
    }

    /// <summary>
    /// The image store job that runs.
    /// </summary>
    public enum E_JobListProcess
    {
        None,
        Backup,
        BackupCancel,
        RestoreSave,
        RestoreLoad,
        Editing
    }
}
