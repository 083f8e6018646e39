/*
 * Holds the selections of the copy page for EMems and timelines in one lazily created shared
 * instance. That instance raises PropertyChanged so the page's bindings follow it. Source and Dest
 * are created once in the constructor, and only their contents change, so bindings to them stay
 * attached. Every other property raises its change whenever it is set, even to the same value.
 */
using System.Collections.ObjectModel;
using Devices;

namespace MMS_Master.Pages.CopySwap
{
    /// <summary>
    /// Selections of the copy page for effects memories and timelines: the source and destination
    /// MEs, their EMem levels and register names, the register numbers typed in, the sublevels of
    /// the source level, and whether the last copy can be undone. One shared instance is served by
    /// Instance.
    /// </summary>
    public class CopyEMEMTimelineModel : System.ComponentModel.INotifyPropertyChanged
    {
        #region Members
        /// <summary>
        /// The instance is static, so the selections persist across every use of the page for the
        /// life of the process.
        /// </summary>
        private static CopyEMEMTimelineModel instance;
        private CopySwapSourceMemModel.SourceMemModel source;
        private CopySwapSourceMemModel.SourceMemModel dest;
        private EMemLevel masterFromEMemLevel;
        private EMemLevel masterToEMemLevel;
        private ListEmemName.EmemNameItem masterFromEMemName;
        private ListEmemName.EmemNameItem masterToEMemName;
        private ObservableCollection<ListSubLevel.SubLevelListDispItem> masterSubLevelList;
        /// <summary>
        /// Register numbers are kept as the text typed, with no parsing here. They start as empty
        /// strings rather than null.
        /// </summary>
        private string fromRegNum = "";
        private string toRegNum = "";
        /// <summary>
        /// Its value carries no meaning; only the flip raises a change that makes dependent
        /// bindings re-read.
        /// </summary>
        private bool includeAllSubsToggleUpdate;
        private bool isUndoEnabled;
        #endregion

        /// <summary>
        /// This is protected, so other code gets the object through Instance, while a subclass may
        /// still construct one.
        /// </summary>
        protected CopyEMEMTimelineModel()
        {
            source = new CopySwapSourceMemModel.SourceMemModel();
            dest = new CopySwapSourceMemModel.SourceMemModel();
        }

        public static CopyEMEMTimelineModel Instance
        {
            get
            {
                // The first access creates the instance, and every later access returns that same
                // object.
                if (instance == null)
                {
                    instance = new CopyEMEMTimelineModel();
                }
                return instance;
            }
        }

        #region Properties
        public CopySwapSourceMemModel.SourceMemModel Source { get { return source; } }

        public CopySwapSourceMemModel.SourceMemModel Dest { get { return dest; } }

        public EMemLevel MasterFromEMemLevel
        {
            get { return masterFromEMemLevel; }
            set
            {
                masterFromEMemLevel = value;
                // This is raised without comparing against the old value, so assigning the same
                // level re-triggers bindings.
                OnPropertyChanged("MasterFromEMemLevel");
            }
        }

        public EMemLevel MasterToEMemLevel
        {
            get { return masterToEMemLevel; }
            set
            {
                masterToEMemLevel = value;
                OnPropertyChanged("MasterToEMemLevel");
            }
        }

        public ListEmemName.EmemNameItem MasterFromEMemName
        {
            get { return masterFromEMemName; }
            set
            {
                masterFromEMemName = value;
                OnPropertyChanged("MasterFromEMemName");
            }
        }

        public ListEmemName.EmemNameItem MasterToEMemName
        {
            get { return masterToEMemName; }
            set
            {
                masterToEMemName = value;
                OnPropertyChanged("MasterToEMemName");
            }
        }

        /// <summary>
        /// The sublevels of the source EMem level.
        /// </summary>
        public ObservableCollection<ListSubLevel.SubLevelListDispItem> MasterSubLevelList
        {
            get { return masterSubLevelList; }
            set
            {
                // Only replacing the collection raises this; adds and removes inside it are
                // reported by the collection's own CollectionChanged.
                masterSubLevelList = value;
                OnPropertyChanged("MasterSubLevelList");
            }
        }

        public string FromRegNum
        {
            get { return fromRegNum; }
            set
            {
                fromRegNum = value;
                OnPropertyChanged("FromRegNum");
            }
        }

        public string ToRegNum
        {
            get { return toRegNum; }
            set
            {
                toRegNum = value;
                OnPropertyChanged("ToRegNum");
            }
        }

        /// <summary>
        /// Flipped by the "include all sublevels" button so that its bindings re-evaluate.
        /// </summary>
        public bool IncludeAllSubsToggleUpdate
        {
            get { return includeAllSubsToggleUpdate; }
            set
            {
                includeAllSubsToggleUpdate = value;
                OnPropertyChanged("IncludeAllSubsToggleUpdate");
            }
        }

        public bool IsUndoEnabled
        {
            get { return isUndoEnabled; }
            set
            {
                isUndoEnabled = value;
                OnPropertyChanged("IsUndoEnabled");
            }
        }
        #endregion

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Names passed here must match the property names exactly, because bindings match them as
        /// strings.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
    }
}
