/*
 * Holds the eDPM path control page's state in one lazily created instance: path templates,
 * selected names and like-type tables, master devices, and the Tension, Continuity and Bias knob
 * properties. The constructor builds the templates and empty selections, and takes the first eDPM
 * and the first eDPM background generator from the frame when they exist. SetTensionContinuityBias
 * reads FirstSelectedLevelName and FirstSelectedEDPMSubLevelName to pick one master. It then asks
 * PathControlModel for that master's checked path group and its three properties. The names and
 * the path masters must be set before calling it, since the constructor leaves MasterKeyerPath,
 * MasterWipePath, MasterGlobalTEPath and MasterTEPath unset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Devices;
using LogNut;
using SharedEnums;
using UIShared.ViewModel;

namespace MMS_Master.Pages.EMEMTimeline
{
    using eDPM = Devices.eDPM;

    /// <summary>
    /// Selection state of the eDPM path control page: the eDPM and path group templates whose
    /// flags the buttons toggle, the selected level, sub-level and path group names with their
    /// like/unlike counts, and the master devices whose tension, continuity and bias the knobs show.
    /// </summary>
    public class eDPMPathControlModel : PageModelBase
    {
        #region Singleton

        /// <summary>
        /// Built on the first read of Instance, so the constructor runs once and every later caller
        /// shares the same selection state.
        /// </summary>
        private static eDPMPathControlModel instance;

        public static eDPMPathControlModel Instance
        {
            get
            {
                if (instance == null)
                    instance = new eDPMPathControlModel();
                return instance;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Passed as the keyer count when the EDPM template is built.
        /// </summary>
        private const int NumberOfTemplateKeyers = 8;

        /// <summary>
        /// Starting at empty rather than null lets readers test the names with Contains before any
        /// selection is made.
        /// </summary>
        private string firstSelectedLevelName = string.Empty;
        private string firstSelectedEDPMSubLevelName = string.Empty;
        private string firstSelectedBkgdPathGroupName = string.Empty;
        private string firstSelectedEDPMPathGroupName = string.Empty;
        private IProperty tension;
        private IProperty continuity;
        private IProperty bias;

        #endregion

        #region Constructor

        /// <summary>
        /// Protected, so outside code reaches the model through Instance rather than creating a
        /// second copy.
        /// </summary>
        protected eDPMPathControlModel()
        {
            // Every template is created with device ID value 0.
            EDPMModel = new PathTemplateME("EDPM", (E_DID)0, NumberOfTemplateKeyers);
            KeyerPathModel = new eDPMKeyerPath("eDPMKeyerPath", (E_DID)0);
            WipePathModel = new MEWipePath("eDPMWipePath", (E_DID)0);
            GlobalTEPathModel = new MEGlobalTEPath("eDPMGlobalTEPath", (E_DID)0);
            TEPathModel = new METEPath("eDPMTEPath", (E_DID)0);
            BkgdModel = new eDPMBkgdGen("eDPMBkgdPath", (E_DID)0);

            // Selections start empty, and both like-types start at None.
            SelectedLevelName = new List<string>();
            SelectedEDPMSubLevelName = new List<string>();
            SelectedBkgdPathGroupName = new List<string>();
            SelectedEDPMPathGroupName = new List<string>();
            SelectedLevelTypeHashtable = new Hashtable();
            SelectedEDPMSubLevelTypeHashtable = new Hashtable();
            SelectedLevelType = E_LikeLevelInfo.None;
            SelectedEDPMSubLevelType = E_LikeSubLevelInfo.None;

            // An empty frame collection leaves its master null. Any exception is logged and
            // construction still finishes, so Instance still returns a model.
            try
            {
                if (SystemResources.Frame.EDPM.Count > 0)
                    MasterEDPM = SystemResources.Frame.EDPM[0];
                if (SystemResources.Frame.EdpmBckgdGen.Count > 0)
                    MasterBkgd = SystemResources.Frame.EdpmBckgdGen[0];
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion

        #region Templates

        /// <summary>
        /// Sub-level template: its keyer, wipe, global TE and TE path flags are toggled by the
        /// sub-level buttons and copied onto the checked eDPMs.
        /// </summary>
        public MixEffectBase EDPMModel { get; private set; }
        public eDPMKeyerPath KeyerPathModel { get; private set; }
        public MEWipePath WipePathModel { get; private set; }
        public MEGlobalTEPath GlobalTEPathModel { get; private set; }
        public METEPath TEPathModel { get; private set; }
        public eDPMBkgdGen BkgdModel { get; private set; }

        #endregion

        #region Masters

        /// <summary>
        /// Only MasterEDPM and MasterBkgd are filled by the constructor; the four path masters
        /// below stay null until a caller assigns them.
        /// </summary>
        public eDPM MasterEDPM { get; set; }
        public eDPMBkgdGen MasterBkgd { get; set; }
        public eDPMKeyerPath MasterKeyerPath { get; set; }
        public MEWipePath MasterWipePath { get; set; }
        public MEGlobalTEPath MasterGlobalTEPath { get; set; }
        public METEPath MasterTEPath { get; set; }

        #endregion

        #region Selection

        public List<string> SelectedLevelName { get; private set; }
        public List<string> SelectedEDPMSubLevelName { get; private set; }
        public List<string> SelectedBkgdPathGroupName { get; private set; }
        /// <summary>
        /// Unlike the other selection lists, this one can be replaced from outside.
        /// </summary>
        public List<string> SelectedEDPMPathGroupName { get; set; }

        public Hashtable SelectedLevelTypeHashtable { get; private set; }
        public Hashtable SelectedEDPMSubLevelTypeHashtable { get; private set; }
        public E_LikeLevelInfo SelectedLevelType { get; set; }
        public E_LikeSubLevelInfo SelectedEDPMSubLevelType { get; set; }

        /// <summary>
        /// Each FirstSelected setter raises the change notification even when the value is
        /// unchanged.
        /// </summary>
        public string FirstSelectedLevelName
        {
            get { return firstSelectedLevelName; }
            set { firstSelectedLevelName = value; OnPropertyChanged("FirstSelectedLevelName"); }
        }

        public string FirstSelectedEDPMSubLevelName
        {
            get { return firstSelectedEDPMSubLevelName; }
            set { firstSelectedEDPMSubLevelName = value; OnPropertyChanged("FirstSelectedEDPMSubLevelName"); }
        }

        public string FirstSelectedBkgdPathGroupName
        {
            get { return firstSelectedBkgdPathGroupName; }
            set { firstSelectedBkgdPathGroupName = value; OnPropertyChanged("FirstSelectedBkgdPathGroupName"); }
        }

        public string FirstSelectedEDPMPathGroupName
        {
            get { return firstSelectedEDPMPathGroupName; }
            set { firstSelectedEDPMPathGroupName = value; OnPropertyChanged("FirstSelectedEDPMPathGroupName"); }
        }

        #endregion

        #region Tension / Continuity / Bias

        public IProperty Tension
        {
            get { return tension; }
            // Only SetTensionContinuityBias assigns these, and each assignment notifies the bound
            // knob.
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
        /// Points Tension, Continuity and Bias at the first checked path group of the master of the
        /// first selected level: the background generator, or the eDPM path of the first selected
        /// sub-level.
        /// </summary>
        public void SetTensionContinuityBias()
        {
            try
            {
                object master = null;
                // Null becomes empty so the Contains tests below cannot throw.
                string curLevel = FirstSelectedLevelName ?? string.Empty;
                // This is a substring match, and "Bkgd" is tested first, so a name containing both
                // "Bkgd" and "EDPM" picks the background generator.
                if (curLevel.Contains("Bkgd"))
                    master = MasterBkgd;
                else if (curLevel.Contains("EDPM"))
                {
                    string curSubLevel = FirstSelectedEDPMSubLevelName ?? string.Empty;
                    if (curSubLevel.Contains("Keyer"))
                        master = MasterKeyerPath;
                    else if (curSubLevel.Contains("Wipe"))
                        master = MasterWipePath;
                    else if (curSubLevel.Contains("GlobalTE"))
                        master = MasterGlobalTEPath;
                    else if (curSubLevel.Contains("TE"))
                        master = MasterTEPath;
                }

                // When no name matches, or the chosen master was never assigned, master is null
                // here and is passed on as is.
                object group = PathControlModel.FindCheckedPathGroup(master);
                Tension = PathControlModel.GetPathProperty(group, "Tension");
                Continuity = PathControlModel.GetPathProperty(group, "Continuity");
                Bias = PathControlModel.GetPathProperty(group, "Bias");
            }
            catch (Exception ex)
            {
                // If an assignment above throws, the properties not yet assigned keep their
                // previous values.
                LogManager.LogException(ex);
            }
        }

        #endregion
    }
}
