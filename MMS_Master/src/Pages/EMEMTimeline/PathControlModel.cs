/*
 * Holds the shared selection state of the ME path control page. That state is two template MEs
 * (full and half) whose path flags the buttons toggle, separate per-path templates, the master
 * devices the knobs follow, and the selected level and sub-level names. PathTemplateME builds its
 * path collections once. PathControlModel is a lazily created singleton whose constructor takes
 * the first frame ME, background and aux as masters and builds one row per aux bus.
 * SetTensionContinuityBias resolves the first selected level and sub-level to a master through
 * GetMasterPath, then uses reflection to find that master's first checked group with a Tension
 * property and exposes its Tension, Continuity and Bias.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using Devices;
using Devices.CplParameters;
using LogNut;
using SharedEnums;
using UIShared.ViewModel;

namespace MMS_Master.Pages.EMEMTimeline
{
    /// <summary>
    /// Template ME for the path control pages: it holds only the path collections (ABU, keyer,
    /// transition, wipe, global TE, TE) whose IsChecked flags the path buttons toggle. It is never
    /// sent to the switcher; the pages copy its flags onto the real MEs.
    /// </summary>
    public class PathTemplateME : MixEffectBase
    {
        /// <summary>
        /// Every collection is allocated before the Create calls run. The names passed to them put
        /// the ME name ahead of the placeholders, so for "FullME" the wipe pattern is
        /// "FullME{0}WipePath{1}". numKeyers goes to the TE and keyer Create calls and also bounds
        /// the eDPM keyer loop below.
        /// </summary>
        public PathTemplateME(string name, E_DID did, int numKeyers)
            : base(name, did)
        {
            _abuPath = new ObservableCollection<MEABUPath>();
            _wipePath = new ObservableCollection<MEWipePath>();
            _tePath = new ObservableCollection<METEPath>();
            _globalTEPath = new ObservableCollection<MEGlobalTEPath>();
            _tranPath = new ObservableCollection<METranPath>();
            _keyerPath = new ObservableCollection<MEKeyerPath>();
            _edpmKeyerPath = new ObservableCollection<eDPMKeyerPath>();

            CreateABUPath(true);
            CreateWipePath(name + "{0}WipePath{1}");
            CreateTEPath(name + "{0}TEPath{1}", numKeyers);
            CreateGlobalTEPath(name + "{0}GlobalTEPath{1}");
            CreateTranPath(name + "{0}TranPath{1}");
            CreateKeyerPath(name + "{0}KeyerPath{1}", numKeyers);
            // Adds one eDPM keyer path per slot, numbered from 1, with a DID of the slot index
            // shifted left four bits: the third slot (i = 2) is "FullMEKeyerPath3" with DID 2 << 4
            // = 32.
            for (int i = 0; i < numKeyers; i++)
                _edpmKeyerPath.Add(new eDPMKeyerPath(string.Format(name + "KeyerPath{0}", i + 1), (E_DID)(i << 4)));
        }
    }

    /// <summary>
    /// Selection state of the EMEM path control page: the Full/Half ME templates whose path flags
    /// the buttons toggle, the selected level and path group names, and the master devices whose
    /// tension, continuity and bias the knobs show.
    /// </summary>
    public class PathControlModel : PageModelBase
    {
        #region Singleton

        /// <summary>
        /// Stays null until Instance is first read.
        /// </summary>
        private static PathControlModel instance;

        /// <summary>
        /// Creates the model on the first read and returns the same object to every later caller.
        /// The constructor reads SystemResources.Frame, so if the frame is not populated by then
        /// the masters and aux rows are left unset.
        /// </summary>
        public static PathControlModel Instance
        {
            get
            {
                if (instance == null)
                    instance = new PathControlModel();
                return instance;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Keyer slots of the templates; enumPST.KeyerPathItem and TEPathItem run K1..K8.
        /// </summary>
        private const int NumberOfTemplateKeyers = 8;

        /// <summary>
        /// The lists start empty and the first-name strings start as empty strings rather than
        /// null, so Contains checks on them work before anything is selected.
        /// </summary>
        private List<string> selectedLevelName = new List<string>();
        private string firstSelectedLevelName = string.Empty;
        private List<string> selectedFullMEPathGroupName = new List<string>();
        private List<string> selectedHalfMEPathGroupName = new List<string>();
        private string firstSelectedFullMEPathGroupName = string.Empty;
        private string firstSelectedHalfMEPathGroupName = string.Empty;
        private string firstSelectedFullMESubLevelName = string.Empty;
        private string firstSelectedHalfMESubLevelName = string.Empty;
        private IProperty tension;
        private IProperty continuity;
        private IProperty bias;

        #endregion

        #region Constructor

        /// <summary>
        /// Protected, so outside code reaches the model only through Instance. Every template below
        /// is built with DID 0; only the masters refer to frame devices.
        /// </summary>
        protected PathControlModel()
        {
            FullMEModel = new PathTemplateME("FullME", (E_DID)0, NumberOfTemplateKeyers);
            HalfMEModel = new PathTemplateME("HalfME", (E_DID)0, NumberOfTemplateKeyers);

            FullABUPathModel = new MEABUPath("FullABUPath", (E_DID)0, (E_DID)0);
            FullKeyerPathModel = new MEKeyerPath("FullKeyerPath", (E_DID)0);
            FullSimpleKeyerPathModel = new MEKeyerPath("FullSimpleKeyerPath", (E_DID)0);
            FullTranPathModel = new METranPath("FullTranPath", (E_DID)0);
            FullWipePathModel = new MEWipePath("FullWipePath", (E_DID)0);
            FullGlobalTEPathModel = new MEGlobalTEPath("FullGlobalTEPath", (E_DID)0);
            FullTEPathModel = new METEPath("FullTEPath", (E_DID)0);

            HalfABUPathModel = new MEABUPath("HalfABUPath", (E_DID)0, (E_DID)0);
            HalfKeyerPathModel = new MEKeyerPath("HalfKeyerPath", (E_DID)0);
            HalfSimpleKeyerPathModel = new MEKeyerPath("HalfSimpleKeyerPath", (E_DID)0);
            HalfTranPathModel = new METranPath("HalfTranPath", (E_DID)0);
            HalfWipePathModel = new MEWipePath("HalfWipePath", (E_DID)0);
            HalfGlobalTEPathModel = new MEGlobalTEPath("HalfGlobalTEPath", (E_DID)0);
            HalfTEPathModel = new METEPath("HalfTEPath", (E_DID)0);

            BkgdModel = new BkgdGen("BkgdPath", (E_DID)0);
            AuxModel = new AuxVVK("AuxPath", (E_DID)0);

            SelectedLevelTypeHashtable = new Hashtable();
            // An empty table with level type None is the state for no selection.
            SelectedLevelType = E_LikeLevelInfo.None;

            // Created before the try block so AuxBusList is never null, even when reading the
            // frame throws.
            AuxBusList = new ObservableCollection<AuxBusModel>();
            try
            {
                // The first ME and background start as masters, so UpdateMasterLevel can compare
                // DIDs before anything has been selected.
                if (SystemResources.Frame.ME.Count > 0)
                    MasterME = SystemResources.Frame.ME[0];
                if (SystemResources.Frame.BckgdGen.Count > 0)
                    MasterBkgd = SystemResources.Frame.BckgdGen[0];
                // AuxVVKs is an array that may be null, unlike the ME and background lists, so it
                // is null-checked and measured with Length. With four aux buses the rows are
                // "Aux1" to "Aux4" with indices 0 to 3.
                if (SystemResources.Frame.AuxVVKs != null)
                {
                    for (int i = 0; i < SystemResources.Frame.AuxVVKs.Length; i++)
                        AuxBusList.Add(new AuxBusModel(i, "Aux" + (i + 1), this));
                    if (SystemResources.Frame.AuxVVKs.Length > 0)
                        MasterAux = SystemResources.Frame.AuxVVKs[0];
                }
            }
            catch (Exception ex)
            {
                // A failure part way through is only logged: masters assigned before it stay set,
                // later ones remain null, and the aux list may hold fewer rows.
                LogManager.LogException(ex);
            }
        }

        #endregion

        #region Templates

        /// <summary>
        /// Typed as MixEffectBase though both hold PathTemplateME instances, whose path collections
        /// carry the flags the full-ME and half-ME buttons toggle.
        /// </summary>
        public MixEffectBase FullMEModel { get; private set; }
        public MixEffectBase HalfMEModel { get; private set; }

        public MEABUPath FullABUPathModel { get; private set; }
        public MEKeyerPath FullKeyerPathModel { get; private set; }
        public MEKeyerPath FullSimpleKeyerPathModel { get; private set; }
        public METranPath FullTranPathModel { get; private set; }
        public MEWipePath FullWipePathModel { get; private set; }
        public MEGlobalTEPath FullGlobalTEPathModel { get; private set; }
        public METEPath FullTEPathModel { get; private set; }

        public MEABUPath HalfABUPathModel { get; private set; }
        public MEKeyerPath HalfKeyerPathModel { get; private set; }
        public MEKeyerPath HalfSimpleKeyerPathModel { get; private set; }
        public METranPath HalfTranPathModel { get; private set; }
        public MEWipePath HalfWipePathModel { get; private set; }
        public MEGlobalTEPath HalfGlobalTEPathModel { get; private set; }
        public METEPath HalfTEPathModel { get; private set; }

        public BkgdGen BkgdModel { get; private set; }
        public AuxVVK AuxModel { get; private set; }

        public ObservableCollection<AuxBusModel> AuxBusList { get; private set; }

        #endregion

        #region Masters

        /// <summary>
        /// GetMasterPath picks one of these by level and sub-level name. Apart from MasterME,
        /// MasterBkgd and MasterAux, which the constructor may fill, they stay null until assigned,
        /// and a null master leaves the knobs null.
        /// </summary>
        public MixEffectBase MasterME { get; set; }
        public MEABUPath MasterABUPath { get; set; }
        public MEKeyerPath MasterKeyerPath { get; set; }
        public METranPath MasterTranPath { get; set; }
        public MEWipePath MasterWipePath { get; set; }
        public MEGlobalTEPath MasterGlobalTEPath { get; set; }
        public METEPath MasterTEPath { get; set; }
        public BkgdGen MasterBkgd { get; set; }
        public AuxVVK MasterAux { get; set; }

        #endregion

        #region Selection

        public Hashtable SelectedLevelTypeHashtable { get; private set; }
        public E_LikeLevelInfo SelectedLevelType { get; set; }

        /// <summary>
        /// Replacing the list raises the change; clearing or adding to the same list in place
        /// raises nothing.
        /// </summary>
        public List<string> SelectedLevelName
        {
            get { return selectedLevelName; }
            set { selectedLevelName = value; OnPropertyChanged("SelectedLevelName"); }
        }

        public string FirstSelectedLevelName
        {
            get { return firstSelectedLevelName; }
            set
            {
                // Only a different value is stored and announced, so re-setting the same level
                // name raises no change, unlike the other name setters here.
                if (firstSelectedLevelName != value)
                {
                    firstSelectedLevelName = value;
                    OnPropertyChanged("FirstSelectedLevelName");
                }
            }
        }

        public List<string> SelectedFullMEPathGroupName
        {
            get { return selectedFullMEPathGroupName; }
            set { selectedFullMEPathGroupName = value; OnPropertyChanged("SelectedFullMEPathGroupName"); }
        }

        public List<string> SelectedHalfMEPathGroupName
        {
            get { return selectedHalfMEPathGroupName; }
            set { selectedHalfMEPathGroupName = value; OnPropertyChanged("SelectedHalfMEPathGroupName"); }
        }

        public string FirstSelectedFullMEPathGroupName
        {
            get { return firstSelectedFullMEPathGroupName; }
            set { firstSelectedFullMEPathGroupName = value; OnPropertyChanged("FirstSelectedFullMEPathGroupName"); }
        }

        public string FirstSelectedHalfMEPathGroupName
        {
            get { return firstSelectedHalfMEPathGroupName; }
            set { firstSelectedHalfMEPathGroupName = value; OnPropertyChanged("FirstSelectedHalfMEPathGroupName"); }
        }

        public string FirstSelectedFullMESubLevelName
        {
            get { return firstSelectedFullMESubLevelName; }
            set { firstSelectedFullMESubLevelName = value; OnPropertyChanged("FirstSelectedFullMESubLevelName"); }
        }

        public string FirstSelectedHalfMESubLevelName
        {
            get { return firstSelectedHalfMESubLevelName; }
            set { firstSelectedHalfMESubLevelName = value; OnPropertyChanged("FirstSelectedHalfMESubLevelName"); }
        }

        #endregion

        #region Tension / Continuity / Bias

        /// <summary>
        /// Tension of the master path group (the knob shows it); null when nothing is selected.
        /// </summary>
        public IProperty Tension
        {
            get { return tension; }
            // Raises the change on every set, even with the same IProperty, so bound knobs rebind
            // each time SetTensionContinuityBias runs.
            private set { tension = value; OnPropertyChanged("Tension"); }
        }

        public IProperty Continuity
        {
            get { return continuity; }
            private set { continuity = value; OnPropertyChanged("Continuity"); }
        }

        public IProperty Bias
        {
            get { return bias; }
            private set { bias = value; OnPropertyChanged("Bias"); }
        }

        /// <summary>
        /// Points Tension, Continuity and Bias at the first checked path group of the master device
        /// of the first selected level (and, for an ME, of its first selected sub-level).
        /// </summary>
        public void SetTensionContinuityBias()
        {
            // With no master, or none of its groups checked, all three knobs become null, because
            // GetPathProperty returns null for a null group. An exception is logged and leaves any
            // knob not yet reassigned at its previous value.
            try
            {
                object master = GetMasterPath();
                object group = FindCheckedPathGroup(master);

                Tension = GetPathProperty(group, "Tension");
                Continuity = GetPathProperty(group, "Continuity");
                Bias = GetPathProperty(group, "Bias");
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The level tests for "Bkgd" and "Aux" come before the empty check, and any other
        /// non-empty level is read as an ME level, so its sub-level name decides which master path
        /// is returned; no match gives null.
        /// </summary>
        private object GetMasterPath()
        {
            string curLevel = FirstSelectedLevelName ?? string.Empty;
            if (curLevel.Contains("Bkgd"))
                return MasterBkgd;
            if (curLevel.Contains("Aux"))
                return MasterAux;
            if (string.IsNullOrEmpty(curLevel))
                return null;

            // ME4 is the half ME; every other ME level reads the full ME sub-level.
            string curSubLevel = curLevel.Contains("ME4") ? FirstSelectedHalfMESubLevelName : FirstSelectedFullMESubLevelName;
            // A null sub-level name becomes empty and so matches nothing below.
            curSubLevel = curSubLevel ?? string.Empty;
            if (curSubLevel.Contains("ABUPath"))
                return MasterABUPath;
            if (curSubLevel.Contains("KeyerPath"))
                return MasterKeyerPath;
            if (curSubLevel.Contains("TranPath"))
                return MasterTranPath;
            if (curSubLevel.Contains("WipePath"))
                return MasterWipePath;
            // GlobalTEPath must be tested before TEPath because every global TE name also contains
            // "TEPath": "GlobalTEPath2" returns MasterGlobalTEPath, while "TEPath2" falls through
            // to MasterTEPath.
            if (curSubLevel.Contains("GlobalTEPath"))
                return MasterGlobalTEPath;
            if (curSubLevel.Contains("TEPath"))
                return MasterTEPath;
            return null;
        }

        /// <summary>
        /// The first public member of the path device (a single group or the first entry of a
        /// group list) that carries a Tension property and whose IsChecked is true.
        /// </summary>
        internal static object FindCheckedPathGroup(object path)
        {
            if (path == null)
                return null;

            // Properties are visited in the order reflection returns them, so when several groups
            // are checked the one returned is whichever comes first in that order.
            foreach (PropertyInfo info in path.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Indexers need arguments and are skipped. A getter that throws is skipped too,
                // rather than ending the search.
                if (info.GetIndexParameters().Length > 0)
                    continue;
                object value;
                try
                {
                    value = info.GetValue(path, null);
                }
                catch (Exception)
                {
                    continue;
                }

                // A list counts only through its first entry, so a checked second entry is never
                // found; an empty list gives null and is skipped.
                IList list = value as IList;
                if (list != null)
                    value = list.Count > 0 ? list[0] : null;

                // Skips a property that points back at the device itself and any value without a
                // Tension IProperty, which is what marks a value as a path group here.
                if (value == null || value == path || GetPathProperty(value, "Tension") == null)
                    continue;

                // A group without an IsChecked IProperty is never returned.
                IProperty isChecked = GetPathProperty(value, "IsChecked");
                if (isChecked != null && Convert.ToBoolean(isChecked.Property))
                    return value;
            }
            return null;
        }

        /// <summary>
        /// Returns null for a null group, for a missing public instance property, and for a
        /// property whose declared type is not an IProperty. The eDPM copy helpers reuse this test.
        /// </summary>
        internal static IProperty GetPathProperty(object group, string name)
        {
            if (group == null)
                return null;
            PropertyInfo info = group.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (info == null || !typeof(IProperty).IsAssignableFrom(info.PropertyType))
                return null;
            return info.GetValue(group, null) as IProperty;
        }

        #endregion

        #region Aux

        /// <summary>
        /// Refreshes every aux bus row from the switcher (image, name and checked state).
        /// </summary>
        public void UpdateAuxBusProperty()
        {
            foreach (AuxBusModel auxBusModel in AuxBusList)
                auxBusModel.Update();
        }

        #endregion
    }
}
