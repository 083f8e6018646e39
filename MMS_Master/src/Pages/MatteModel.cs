/*
 * Backs the matte page as a single shared view model that tracks which mix-effect bank, keyer and
 * matte button are selected, and lists one ME_MatteModel row per visible bank. Selections made
 * through the commands and SelectSubDelegation are written to the shared Delegation_Model.
 * SelectGlobalDelegation reads them back when the page subscribes, so the page resumes the
 * selection the delegation model holds. The selected matte is carried as a button-name string such
 * as "_Key1Fill_Button" or "_PriWipe1_Button", and helper methods convert between these names,
 * keyer positions and wipe indexes. Subscribe hooks ME property changes to refresh the rows'
 * enabled flags, and ResetState clears cached device states.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using LogNut;
using Devices;
using Devices.CplParameters;
using SharedEnums;
using CsLib;
using MMS_Master.Localization;
using UIShared.ViewModel;

namespace MMS_Master.Pages
{
    public class MatteModel : PageModelBase
    {
        /// <summary>
        /// Holds the one shared page model handed out by Instance. Commands below read and write
        /// their selection through Instance rather than this, so both must refer to the same
        /// object.
        /// </summary>
        static MatteModel instance = null;
		/// <summary>
		/// The selected keyer. Null means no keyer is delegated, which is the case when a wipe
		/// matte or the background is selected.
		/// </summary>
		private IKeyer _masterKeyer = null; 
        private MixEffectBase masterME;
        private string masterBkgnd;
        /// <summary>
        /// The selected matte button name. Keyer buttons have the form "_Key" + keyer number + type
        /// + "_Button", and wipe buttons are the four names that GetPTWIndex recognises.
        /// </summary>
        private string masterMatte;
        /// <summary>
        /// The row of the selected bank. Null marks background mode: SelectGlobalDelegation skips
        /// its default reset when this is null.
        /// </summary>
        private ME_MatteModel masterMEBkgnd;
        private string masterParam;
        private Devices.Matte masterwipe = null;

        /// <summary>
        /// Exceptions thrown by Init are logged and swallowed, so an instance can exist with only
        /// some of its defaults set.
        /// </summary>
        protected MatteModel()
        {
            try
            {
                Init();
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public static MatteModel Instance
        {
            get
            {
                // In design mode, an instance whose masterME was never set (for example because
                // Init failed without frame data) is replaced on each access, giving a later
                // attempt a chance to initialise.
                if (SystemResources.IsInDesignMode)
                {
                    if (instance != null)
                    {
                        if (instance.masterME == null)
                            instance = new MatteModel();
                    }
                }

                // Outside design mode the instance is created once on first access and then
                // reused.
                if (instance == null)
                {
                    instance = new MatteModel();
                }

                return instance;
            }
        }

        /// <summary>
        /// The position in this list equals the ME index in SystemResources.Frame.ME, because
        /// InitializeMEListModel adds rows in order starting at zero.
        /// </summary>
        public ObservableCollection<ME_MatteModel> MEListModel { get; private set; }

        public MixEffectBase MasterME
        {
            get
            {
                // Reading MasterME also recomputes IsU2Enabled, so a binding that reads this
                // property can raise an IsU2Enabled change as a side effect.
                UpdateU2Enable();
                return masterME;
            }
            set
            {
                // Change notification fires only when the reference differs. The other Master
                // setters here notify on every assignment, even of the same value.
                if (masterME != value)
                {
                    masterME = value;
                    OnPropertyChanged("MasterME");
                }

            }
        }

        public IKeyer MasterKeyer
        {
            get { return _masterKeyer; }
            set
            {
                _masterKeyer = value;
                OnPropertyChanged("MasterKeyer");
            }
        }

        public string MasterMatte
        {
            get { return masterMatte; }
            set
            {
                masterMatte = value;
                OnPropertyChanged("MasterMatte");
            }
        }

        public string MasterBkgnd
        {
            get { return masterBkgnd; }
            set
            {
                masterBkgnd = value;
                OnPropertyChanged("MasterBkgnd");
            }
        }

        public ME_MatteModel MasterMEBkgnd
        {
            get { return masterMEBkgnd; }
            set
            {
                masterMEBkgnd = value;
                OnPropertyChanged("MasterMEBkgnd");
            }
        }

        public Matte MasterWipe
        {
            get { return masterwipe; }
            set { masterwipe = value; OnPropertyChanged("MasterWipe"); }
        }

        public string MasterParam
        {
            get { return masterParam; }
            set
            {
                masterParam = value;
                OnPropertyChanged("MasterParam");
            }
        }

        // Partition 1.5
        public string U1Display
        {
            get
            {
                // Slapshot and Schooner frames label the first utility button from the "C-U1"
                // localisation node, and every other frame uses "Utility1". U2Display below makes
                // the same choice between "D-U2" and "Utility2".
                if (SystemResources.Frame.ResourceModel.IsSchooner || SystemResources.Frame.ResourceModel.IsSlapshot)
                return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Matte/C-U1").InnerText;
                else
                return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Matte/Utility1").InnerText;
            }
        }

        // Partition 1.5
        public string U2Display
        {
            get
            {
                if (SystemResources.Frame.ResourceModel.IsSchooner || SystemResources.Frame.ResourceModel.IsSlapshot)
                return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Matte/D-U2").InnerText;
                else
                return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Matte/Utility2").InnerText;
            }
        }
        // Partition 1.5
        private void Init()
        {
            // The ME list must be built first, because masterMEBkgnd below takes its first row.
            // Fields are assigned directly, so no PropertyChanged is raised during construction.
            InitializeMEListModel();

            // The default selection is ME 0, its first keyer, the first wipe partition of its
            // first primary/secondary partition, and that keyer's fill matte.
            masterME = SystemResources.Frame.ME[0];
            _masterKeyer = SystemResources.Frame.ME[0].Keyers[0];
            masterwipe = SystemResources.Frame.ME[0].PriSecPartition[0].WipePartition[0];
            masterMatte = "_Key1Fill_Button";
            masterBkgnd = "BKGD1BaseColor_Params";
            masterMEBkgnd = MEListModel[0];
            masterParam = "BaseColor";
            // Allocates five empty knob-control slots and clears the master knob control.
            KnobControls = new CustomControls.MMS_Knob_Control[5];
            MasterKnobControl = null;
        }

        /// <summary>
        /// Drives whether the U2 control is usable. UpdateU2Enable clears it only on Slapshot
        /// frames when the selected keyer has internal mode enabled.
        /// </summary>
        private bool _isU2Enabled = true;
        public bool IsU2Enabled
        {
            get
            {
                return _isU2Enabled;
            }
            set
            {
                if (_isU2Enabled != value)
                {
                    _isU2Enabled = value;
                    OnPropertyChanged("IsU2Enabled");
                }
            }
        }
        private void InitializeMEListModel()
        {
            // When BMES sub-mode is off, the loop stops at the first ME whose DID exceeds the
            // threshold. Every later ME is then left out, even one whose DID is below it.
            MEListModel = new ObservableCollection<ME_MatteModel>();

            for (int Loop = 0; Loop < SystemResources.Frame.ME.Count; ++Loop)
            {
                // don't show the BMES ME's if system is not enabled for BMES
                if (!MMS_Window_Model.GetInstance().EnableBMESub && (int)SystemResources.Frame.ME[Loop].DID > 0x02000004)
                    break;
                // Each row is given its ME index and a back-reference to this model.
                MEListModel.Add(new ME_MatteModel(Loop, this));
            }
        }

        /// <summary>
        /// The page as a whole always reports itself enabled.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return true;
            }
        }
        #region SelectMECmd

        private ICommand _SelectMECmd;

        public ICommand SelectMECmd
        {
            get
            {
                // The command is created on first request and reused after that.
                if (_SelectMECmd == null)
                    _SelectMECmd = new RelayCommand(ExecuteSelectMECmd);
                return _SelectMECmd;
            }
        }

        private void ExecuteSelectMECmd(object obj)
        {
            // A parameter that is not an ME_MatteModel makes the command do nothing.
            ME_MatteModel me = obj as ME_MatteModel;
            if (me == null)
                return;
            try
            {
                MixEffectBase me1 = SystemResources.Frame.ME[me.MEIndex];
                // After switching banks, one of three cases keeps the selection consistent. With
                // no keyer and no wipe matte, the model falls back to keyer 1 fill. With a keyer,
                // the same keyer position is used on the new bank. With a wipe matte, the wipe is
                // kept and no keyer is selected.
                Instance.MasterME = me1;

                //Partition 1.5
                if (Instance.MasterKeyer == null && GetPTWIndex(Instance.MasterMatte) == -1)
                {
                    // This branch also covers an empty MasterMatte left by background-only
                    // delegation.
                    Instance.MasterKeyer = Instance.MasterME.Keyers[0];
                    Instance.MasterMatte = "_Key1Fill_Button";
                }
                else if (Instance.MasterKeyer != null)
                {
                    // GetKeyerID reports the keyer's position through meindex. For example, if
                    // keyer 2 of ME 0 was selected, Keyers[meindex] picks keyer 2 of the newly
                    // chosen bank.
                    int channel, meindex;
                    CPLHelper.GetKeyerID(Instance.MasterKeyer.DID, out channel, out meindex, true);
                    Instance.MasterKeyer = Instance.MasterME.Keyers[meindex];
                }
                else if (GetPTWIndex(Instance.MasterMatte) != -1)
                {
                     // These reassignments raise PropertyChanged for the keyer, matte and wipe.
                     // The keyer ends as null, so the wipe branch further down publishes the
                     // selection.
                     Instance.MasterKeyer = Instance.MasterME.Keyers[0]; 
                     Instance.MasterMatte = Instance.MasterMatte;
                     Instance.MasterWipe = Instance.MasterWipe;
                    Instance.MasterKeyer = null; 
                }
                //Partition 1.5

                Instance.MasterMEBkgnd = MEListModel[me.MEIndex]; 

                // A keyer selection is published to Delegation_Model with PTWIndex -1, which is
                // how SelectGlobalDelegation tells a keyer selection apart from a wipe selection.
                if (Instance.MasterKeyer != null)
                {
                    Delegation_Model.GetInstance().MasterKeyer = Instance.MasterKeyer;
                    Delegation_Model.GetInstance().MasterME = Instance.MasterME;
                    Delegation_Model.GetInstance().PTWIndex = -1;
                }
                else if (GetPTWIndex(Instance.MasterMatte) != -1)
                {
                    // A wipe selection publishes the wipe's index (0 to 3) and the bank, and
                    // leaves the delegation keyer as it was.
                    Delegation_Model.GetInstance().PTWIndex = GetPTWIndex(Instance.MasterMatte);
                    Delegation_Model.GetInstance().MasterME = Instance.MasterME;
                }

                // U2 availability depends on the keyer just chosen, so it is recomputed last.
                UpdateU2Enable();
            }
            catch (System.Exception ex)
            {
                // Failures, such as an index beyond the new bank's keyer count, are logged, and
                // the partial selection remains.
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// When no keyer is selected, IsU2Enabled keeps its previous value. Otherwise it is false
        /// only on Slapshot frames whose selected keyer reports EnableInternal as true, and true in
        /// every other case.
        /// </summary>
        public void UpdateU2Enable()
        {
            if (Instance.MasterKeyer != null)
            {
                int channel, meindex;
                CPLHelper.GetKeyerID(Instance.MasterKeyer.DID, out channel, out meindex, true);
                if (IsSlapshot)
                {
                    // The channel and keyer index are range-checked against the frame before the
                    // keyer is read. An out-of-range pair leaves U2 enabled.
                    if (channel < SystemResources.Frame.ME.Count && meindex < SystemResources.Frame.ME[channel].Keyers.Count && Convert.ToBoolean(SystemResources.Frame.ME[channel].Keyers[meindex].DPM.EnableInternal.Property ))
                    {
                        Instance.IsU2Enabled = false;
                    }
                    else
                    {
                        Instance.IsU2Enabled = true;
                    }
                }
                else
                    Instance.IsU2Enabled = true;
            }
        }

        /// <summary>
        /// Returns true when the keyer at the selected keyer's position on MasterME has internal
        /// mode enabled. It returns false when no keyer is selected or the looked-up position is
        /// out of range.
        /// </summary>
        public bool UpdateU2EnableText()
        {
            if (Instance.MasterKeyer != null)
            {
                int channel, meindex;
                CPLHelper.GetKeyerID(Instance.MasterKeyer.DID, out channel, out meindex, true);
                int channelnew, meindexnew;
                // The keyer position is taken from MasterKeyer, but the keyer that is checked is
                // the one at that position on MasterME. For example, keyer 2 of ME 0 with MasterME
                // set to ME 1 checks keyer 2 of ME 1.
                CPLHelper.GetKeyerID(Instance.MasterME.Keyers[meindex].DID, out channelnew, out meindexnew, true);

                if (channelnew < SystemResources.Frame.ME.Count &&
                    meindexnew < SystemResources.Frame.ME[channelnew].Keyers.Count &&
                    Convert.ToBoolean(SystemResources.Frame.ME[channelnew].Keyers[meindexnew].DPM.EnableInternal.Property ))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion SelectMECmd

        #region SelectBkgndCmd

        private ICommand _SelectBkgndCmd;

        public ICommand SelectBkgndCmd
        {
            get
            {
                // The command is created on first request and reused after that.
                if (_SelectBkgndCmd == null)
                    _SelectBkgndCmd = new RelayCommand(ExecuteSelectBkgndCmd);
                return _SelectBkgndCmd;
            }
        }

        private void ExecuteSelectBkgndCmd(object obj)
        {
            try
            {
                // Clearing MasterMEBkgnd is what marks background mode for SelectGlobalDelegation.
                // The delegation keyer and bank are both cleared here.
                MasterMEBkgnd = null;
                // With the delegation keyer and bank both null, SelectGlobalDelegation matches
                // none of its branches. Because MasterMEBkgnd is also null, it skips the default
                // reset, so background mode survives a later Subscribe.
                MasterME = null;
                MasterKeyer = null;
                Delegation_Model.GetInstance().MasterKeyer = MasterKeyer;
                Delegation_Model.GetInstance().MasterME = MasterME;
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion SelectMECmd

        /// <summary>
        /// Restores the page selection from Delegation_Model. There are three forms: a keyer with
        /// its bank (PTWIndex -1), a wipe on a bank (PTWIndex set), or a bank alone. Each branch
        /// applies only when its bank reports itself enabled. Otherwise control reaches the default
        /// reset at the end.
        /// </summary>
        private void SelectGlobalDelegation()
        {
            try
            {
                // Keyer delegation: the bank is selected, and the matte button is re-aimed at the
                // delegated keyer.
                if (Delegation_Model.GetInstance().MasterKeyer != null && Delegation_Model.GetInstance().MasterME != null && Delegation_Model.GetInstance().PTWIndex == -1)
                {
                    IKeyer masterKeyer = Delegation_Model.GetInstance().MasterKeyer;
                    MixEffectBase masterME = Delegation_Model.GetInstance().MasterME;

                    // A bank whose IsEnabled value is null or false is not applied, and the
                    // default reset at the end runs instead.
                    if (masterME.IsEnabled.Property != null)
                    {
                        bool isME1Enable = Convert.ToBoolean(masterME.IsEnabled.Property);
                        if (isME1Enable)
                        {
                            SetMasterMEBkgndFromMasterME(masterME.Name);
                            bool Internal = false;
                            // Internal stays false when the keyer has no EnableInternal value, so
                            // the matte is then treated as non-internal.
                            if (masterKeyer.DPM.EnableInternal.Property != null)
                            {
                                Internal = (bool)masterKeyer.DPM.EnableInternal.Property;
                            }
                            UpdateU2Enable();

                            // For a non-internal keyer, BLine buttons become Fill. For example,
                            // "_Key3BLine_Button" with keyer index 1 becomes "_Key2Fill_Button".
                            // An internal keyer keeps the BLine type through GetKeyerMatte.
                            if (Internal == false)
                            {
                                MasterMatte = GetKeyerBLineToFill(masterKeyer, MasterMatte);
                            }
                            else
                            {
                                MasterMatte = GetKeyerMatte(masterKeyer, MasterMatte);
                            }
                            MasterME = masterME;
                            MasterKeyer = masterKeyer;
                            return;
                        }
                    }
                }
                else if (Delegation_Model.GetInstance().MasterME != null && Delegation_Model.GetInstance().PTWIndex != -1)
                {
                    // Wipe delegation: this branch needs both the IsEnabled and the Mode values to
                    // be present before anything is applied.
                    MixEffectBase masterME = Delegation_Model.GetInstance().MasterME;

                    if (masterME.IsEnabled.Property != null && masterME.Mode.Property != null)
                    {
                        bool isME1Enable = Convert.ToBoolean(masterME.IsEnabled.Property);
                        // Mode is parsed by its string form. A value that is not an eMEModeType
                        // name throws, and the exception is logged by the catch below.
                        SharedEnums.eMEModeType meModeType = (SharedEnums.eMEModeType)Enum.Parse(typeof(SharedEnums.eMEModeType), masterME.Mode.Property.ToString());
                        if (isME1Enable)
                        {
                            SetMasterMEBkgndFromMasterME(masterME.Name);
                            MasterME = masterME;
                            MasterKeyer = SystemResources.Frame.ME[0].Keyers[0];
                            MasterKeyer = null;
                            
                            // When the bank's mode is Disabled, secondary wipes (index 2 or 3)
                            // fall back to the first primary wipe. For example, PTWIndex 3 gives
                            // "_PriWipe1_Button", while PTWIndex 1 gives "_PriWipe2_Button".
                            if (meModeType == SharedEnums.eMEModeType.Disabled && Delegation_Model.GetInstance().PTWIndex > 1)
                            {
                                MasterMatte = GetPTWMatte(0);
                            }
                            else
                            {
                                MasterMatte = GetPTWMatte(Delegation_Model.GetInstance().PTWIndex);
                            }

                            // U2 is always enabled while a wipe is selected.
                            Instance.IsU2Enabled = true;
                            return;
                        }
                    }
                }
                else if (Delegation_Model.GetInstance().MasterME != null)
                {
                    // Bank-only delegation (the delegated keyer is null): the bank is selected
                    // with no keyer and no matte button.
                    MixEffectBase masterME = Delegation_Model.GetInstance().MasterME;
                    if (masterME.IsEnabled.Property != null)
                    {
                        bool isME1Enable = Convert.ToBoolean(masterME.IsEnabled.Property);
                        if (isME1Enable)
                        {
                            SetMasterMEBkgndFromMasterME(masterME.Name);
                            MasterMatte = string.Empty;
                            MasterME = masterME;
                             MasterKeyer = null;
                            return;
                        }
                    }
                }

                // Fallback when no delegation applies: unless the page is in background mode
                // (MasterMEBkgnd null), the selection returns to ME 0, keyer 1 fill.
                if (MasterMEBkgnd != null)
                {
                    MasterMEBkgnd = MEListModel[0];
                    MasterMatte = "_Key1Fill_Button";
                    MasterME = SystemResources.Frame.ME[0];
                    MasterKeyer = SystemResources.Frame.ME[0].Keyers[0];
                }
                
                
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Selects the row and the bank with the same index. This relies on list positions matching
        /// ME indexes.
        /// </summary>
        private void SelectME(int meIndex)
        {
            MasterMEBkgnd = MEListModel[meIndex];
            MasterME = SystemResources.Frame.ME[meIndex];

        }

        /// <summary>
        /// The index argument does not affect the result, because every listed row is refreshed.
        /// </summary>
        public void UpdateME(int index)
        {
            UpdateMEListModelIsEnable();
        }

        /// <summary>
        /// Uses the same BMES cutoff as InitializeMEListModel, so Loop never goes past the rows
        /// that were built.
        /// </summary>
        private void UpdateMEListModelIsEnable()
        {
            for (int Loop = 0; Loop < SystemResources.Frame.ME.Count; ++Loop)
            {
                // don't show the BMES ME's if system is not enabled for BMES
                if (!MMS_Window_Model.GetInstance().EnableBMESub && (int)SystemResources.Frame.ME[Loop].DID > 0x02000004)
                    break;
                // A null IsEnabled value leaves the row's current flag unchanged.
                if (SystemResources.Frame.ME[Loop].IsEnabled.Property != null)
                {
                    MEListModel[Loop].IsEnabled = Convert.ToBoolean(SystemResources.Frame.ME[Loop].IsEnabled.Property);
                }
            }
        }

        /// <summary>
        /// Maps a bank name to its row: "ME 1" to "ME 3" map to rows 0 to 2, "PGM/PST" to row 3,
        /// and "ME 4" to row 4. Any other name leaves the row unchanged. An index beyond the list
        /// throws, and the exception is logged.
        /// </summary>
        private void SetMasterMEBkgndFromMasterME(string masterMEName)
        {
            try
            {
                if (masterMEName == "ME 1")
                    MasterMEBkgnd = MEListModel[0];
                else if (masterMEName == "ME 2")
                    MasterMEBkgnd = MEListModel[1];
                else if (masterMEName == "ME 3")
                    MasterMEBkgnd = MEListModel[2];
                else if (masterMEName == "ME 4")
                    MasterMEBkgnd = MEListModel[4];
                else if (masterMEName == "PGM/PST")
                    MasterMEBkgnd = MEListModel[3];
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }


        // Partition 1.5 
        /// <summary>
        /// Returns the matte button of the given keyer that matches the type
        /// (Fill, BLine or PattBord) of the old matte button.
        /// </summary>
        /// <param name="newKeyer"></param>
        /// <param name="oldMatte"></param>
        /// <returns></returns>
        private string GetKeyerMatte(IKeyer newKeyer,string  oldMatte)
        {
            // Keeps the type of the old matte button (Fill, BLine or PattBord) but renumbers it
            // for the new keyer. For example, "_Key1PattBord_Button" with keyer index 2 gives
            // "_Key3PattBord_Button". Names that are not listed, including wipe names, default to
            // Fill.
            int channel = 0;
            int meindex = 0;
            CPLHelper.GetKeyerID(newKeyer.DID, out channel, out meindex, true);
            string matte = "Fill";
            switch (oldMatte)
            {
                case "_Key1Fill_Button":
                case "_Key2Fill_Button":
                case "_Key3Fill_Button":
                case "_Key4Fill_Button":
                case "_Key5Fill_Button":
                case "_Key6Fill_Button":
                case "_Key7Fill_Button":
                case "_Key8Fill_Button":
                    matte = "Fill";
                    break;
                case "_Key1BLine_Button":
                case "_Key2BLine_Button":
                case "_Key3BLine_Button":
                case "_Key4BLine_Button":
                    matte = "BLine";
                    break;
                case "_Key1PattBord_Button":
                case "_Key2PattBord_Button":
                case "_Key3PattBord_Button":
                case "_Key4PattBord_Button":
                    matte = "PattBord";
                    break;
            }

            // The keyer number is the position reported by GetKeyerID plus one, because the button
            // names count from 1.
            string newMatte = "_Key" + (meindex+1) + matte + "_Button";
            return newMatte;
        }

        /// <summary>
        /// Inverse of GetPTWIndex: 0 and 1 are the primary wipes and 2 and 3 the secondary wipes.
        /// Any other index returns null.
        /// </summary>
        private string GetPTWMatte(int ptwIndex)
        {
            string newMatte = null;
            switch (ptwIndex)
            {
                case 0:
                    newMatte = "_PriWipe1_Button";
                    break;
                case 1:
                    newMatte = "_PriWipe2_Button";
                    break;
                case 2:
                    newMatte = "_SecWipe1_Button";
                    break;
                case 3:
                    newMatte = "_SecWipe2_Button";
                    break;

            }
            return newMatte;
        }


        /// <summary>
        /// Like GetKeyerMatte, but both Fill and BLine map to Fill, and only PattBord is kept. For
        /// example, "_Key2BLine_Button" with keyer index 0 gives "_Key1Fill_Button".
        /// </summary>
        private string GetKeyerBLineToFill(IKeyer newKeyer,string  oldMatte)
        {
            int channel = 0;
            int meindex = 0;
            CPLHelper.GetKeyerID(newKeyer.DID, out channel, out meindex, true);
            string matte = "Fill";
            switch (oldMatte)
            {
                case "_Key1Fill_Button":
                case "_Key2Fill_Button":
                case "_Key3Fill_Button":
                case "_Key4Fill_Button":
                case "_Key5Fill_Button":
                case "_Key6Fill_Button":
                case "_Key1BLine_Button":
                case "_Key2BLine_Button":
                case "_Key3BLine_Button":
                case "_Key4BLine_Button":
                    matte = "Fill";
                    break;
                case "_Key1PattBord_Button":
                case "_Key2PattBord_Button":
                case "_Key3PattBord_Button":
                case "_Key4PattBord_Button":
                    matte = "PattBord";
                    break;
            }
            
            string newMatte = "_Key" + (meindex + 1) + matte + "_Button";
            return newMatte;
        }

        //Partition 1.5
        /// <summary>
        /// Returns the PTWIndex for the button 
        /// </summary>
        /// <param name="ptwMatte"></param>
        /// <returns></returns>
        public int GetPTWIndex(string ptwMatte)
        {
            // Returns 0 to 3 for the four wipe button names and -1 for anything else. Callers use
            // -1 to mean "not a wipe matte".
            int ptwIndex = -1;
            switch (ptwMatte)
            {
                case "_PriWipe1_Button":
                    ptwIndex = 0;
                    break;
                case "_PriWipe2_Button":
                    ptwIndex = 1;
                    break;
                case "_SecWipe1_Button":
                    ptwIndex = 2;
                    break;
                case "_SecWipe2_Button":
                    ptwIndex = 3;
                    break;
            }

            return ptwIndex;
        }

        /// <summary>
        /// Partition 1.5 :
        /// Function for Selecting Sub Delegation from the Keyer and Wipes
        /// </summary>
        /// Figure out the Keyer/ME that was selected and then Select it
        /// <param name="subdelegation"></param>
        public void SelectSubDelegation(SubDelegation subdelegation)
        {
            try
            {
                // Works out the target bank (channel) and keyer position (meindex) from the
                // sub-delegation. "Keyer Only" keeps the current bank and takes the keyer position
                // from the sub-delegation. "ME Only" keeps the current keyer position and takes
                // the bank from the sub-delegation. Any other type decodes both values from the
                // sub-delegation's DID.
                int channel, meindex;
                // With no current keyer, "Keyer Only" falls back to bank 0.
                if (subdelegation.SpopType == "Keyer Only")
                {
                    if (MasterKeyer == null)
                        channel = 0;
                    else
                    //get the channel, meindex of the Master selection
                    CPLHelper.GetKeyerID(MasterKeyer.DID, out channel, out meindex, true);

                    //override the meindex with the Subdelegation selection is any.
                    meindex = subdelegation.Keyer;
                }
                else if (subdelegation.SpopType == "ME Only")
                {
                    // With no current keyer, "ME Only" falls back to keyer position 0.
                    if (MasterKeyer == null)
                        meindex = 0;
                    else
                    CPLHelper.GetKeyerID(MasterKeyer.DID, out channel, out meindex, true);
                    channel = subdelegation.ME;
                }
                else
                {
                    CPLHelper.GetKeyerID(subdelegation.DID, out channel, out meindex, true);
                }
                // An out-of-range bank or keyer throws here, before any selection changes, and the
                // exception is logged.
                MixEffectBase me = SystemResources.Frame.ME[channel];
                IKeyer keyerBase = SystemResources.Frame.ME[channel].Keyers[meindex];

                MasterKeyer = keyerBase;
                MasterME = me;
                // The new bank and keyer are published to Delegation_Model, so
                // SelectGlobalDelegation restores them on the next Subscribe.
                Delegation_Model.GetInstance().MasterME = MasterME;
                Delegation_Model.GetInstance().MasterKeyer = MasterKeyer;

                MasterMEBkgnd = MEListModel[channel];
                //Partition 1.5
                string tmpmatte = MasterMatte;
                // Drops the "_Key" prefix and its single digit, then prefixes the last character
                // of the keyer's name. For example, "_Key2Fill_Button" with a keyer named "Key 3"
                // becomes "_Key3Fill_Button". A null matte or one shorter than five characters
                // throws, and the exception is logged.
                string matteType = tmpmatte.Substring(5);
                string keyerName = keyerBase.Name;
                string keyernumber = keyerName[keyerName.Length - 1].ToString();
                MasterMatte = "_Key" + keyernumber + matteType;
                //Partition 1.5
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #region Generic Paramth.UseP Life cycle

        /// <summary>
        /// Property handlers are attached before the selection is restored. U2 is recomputed after
        /// SelectGlobalDelegation because that method may change the keyer. Each call adds one
        /// handler per property, so Subscribe must be paired with Unsubscribe or OnUpdateME runs
        /// more than once per change.
        /// </summary>
        public override void Subscribe()
        {
            SubscribeToMEProperties();
            SubscribeMatteColorPartitionStates();
            SelectGlobalDelegation();
            UpdateU2Enable();
            SubscribeToSystemModel(); //MMSTP 1772
        }

        /// <summary>
        /// Removes the ME property handlers and the system model subscription added by Subscribe.
        /// </summary>
        public override void Unsubscribe()
        {
            UnSubscribeFromMEProperties();
            UnsubscribeToSystemModel();
        }

        public override void ResetState()
        {
            // Reset the States to get the new States from HW
            ResetMEState();
            // Each reset helper catches and logs its own exceptions, so a failure in one does not
            // stop the resets that follow.
            ResetKeyerState();
            ResetComplexWipePartitionStates();
            ResetMatteColorPartitionStates();
            ResetMatteWipeGenPartitionStates();
            ResetMatteBaseWashPartitionStates();
            ResetMatteWashGenPartitionStates();
            ResetMattePartitionStates();
            ResetComplexWipeGeneratorStates();
            ///Partition 1.5
            ResetPriSecClrPartitionStates();
            //Partition 1.5
        }

        #endregion

        #region Test Generic Path

        /// <summary>
        /// Attaches OnUpdateME to the IsEnabled, MEAvatar and Mode values of each listed ME. It
        /// uses the same BMES cutoff as the row list.
        /// </summary>
        private void SubscribeToMEProperties()
        {
            for (int Loop = 0; Loop < SystemResources.Frame.ME.Count; ++Loop)
            {
                // don't show the BMES ME's if system is not enabled for BMES
                if (!MMS_Window_Model.GetInstance().EnableBMESub && (int)SystemResources.Frame.ME[Loop].DID > 0x02000004)
                    break;
                DeviceProperty csParam = SystemResources.Frame.ME[Loop].IsEnabled as DeviceProperty;
                csParam.PropertyChanged += new PropertyChangedEventHandler(OnUpdateME);
                
                DeviceProperty csParam1 = SystemResources.Frame.ME[Loop].MEAvatar as DeviceProperty;
                csParam1.PropertyChanged += new PropertyChangedEventHandler(OnUpdateME);
                
                DeviceProperty csParam2 = SystemResources.Frame.ME[Loop].Mode as DeviceProperty;
                csParam2.PropertyChanged += new PropertyChangedEventHandler(OnUpdateME);

            }
        }

        /// <summary>
        /// Removing a newly constructed handler works because delegates compare equal when they
        /// share the same target and method.
        /// </summary>
        private void UnSubscribeFromMEProperties()
        {
            for (int Loop = 0; Loop < SystemResources.Frame.ME.Count; ++Loop)
            {
                // don't show the BMES ME's if system is not enabled for BMES
                if (!MMS_Window_Model.GetInstance().EnableBMESub && (int)SystemResources.Frame.ME[Loop].DID > 0x02000004)
                    break;
                DeviceProperty csParam = SystemResources.Frame.ME[Loop].IsEnabled as DeviceProperty;
                csParam.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateME);

                DeviceProperty csParam1 = SystemResources.Frame.ME[Loop].MEAvatar as DeviceProperty;
                csParam1.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateME);

                DeviceProperty csParam2 = SystemResources.Frame.ME[Loop].Mode as DeviceProperty;
                csParam2.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateME);
            }
        }

        /// <summary>
        /// Walks each ME's colour, wipe-generator, border-offset, complex-wipe rotation and keyer
        /// partitions, plus each background generator's matte colours, taking each listed value as
        /// a DeviceProperty. Any exception logs and ends the walk.
        /// </summary>
        private void SubscribeMatteColorPartitionStates()
        {
            try
            {
                foreach (MixEffectBase me in SystemResources.Frame.ME)
                {
                    foreach (MixEffectBase.TransPartition transpartition in me.PriSecClrPartition)
                    {
                        foreach (MixEffectBase.MatteGen mattegen in transpartition.TransClrPartition)
                        {
                            foreach (Matte wipepartition in mattegen.GenPartition)
                            {
                                foreach (Matte partition in wipepartition.ColorPartition)
                                {
                                    DeviceProperty csPropertyS = partition.ColorFillSource as DeviceProperty;

                                    //Partition 1.5 - WEAK Hue
                                    DeviceProperty csPropertyH = partition.ColorHue as DeviceProperty;

                                    DeviceProperty csPropertyB = partition.ColorBrightness as DeviceProperty;

                                    DeviceProperty csPropertySat = partition.ColorSaturation as DeviceProperty;
                                }
                            }
                        }
                    }

                    foreach (MixEffectBase.TransPartition transpartition in me.PriSecPartition)
                    {
                        foreach (Matte wipepartition in transpartition.WipePartition)
                        {
                            foreach (Matte partition in wipepartition.WipeGen)
                            {
                                DeviceProperty csPropertyS = partition.GenWashSource as DeviceProperty;

                                DeviceProperty csPropertyO = partition.GenWashOn as DeviceProperty;

                                //Partition 1.5
                                DeviceProperty csPropertyPousoftness = partition.POUGainSoftness as DeviceProperty;

                                DeviceProperty csPropertyPousize = partition.POUClipSize as DeviceProperty;
                            }
                        }
                    }


                    //Partition 1.5

                    foreach (MixEffectBase.TransPartition transpartition in me.PriSecTransWipe)
                    {
                        foreach (Matte wipepartition in transpartition.WipePartition)
                        {
                            DeviceProperty csPropertyBO = wipepartition.POUBorderOffset as DeviceProperty;
                        }
                    }

                    foreach (MixEffectBase.ComplexWipePartition complexwipepartition in me.CWPartition)
                    {
                        DeviceProperty csPropertyRM = complexwipepartition.Wipe.Rotation.Mode as DeviceProperty;

                        DeviceProperty csPropertyRA = complexwipepartition.Wipe.Rotation.Angle as DeviceProperty;

                        DeviceProperty csPropertyRS = complexwipepartition.Wipe.Rotation.Speed as DeviceProperty;

                        DeviceProperty csPropertyRMag = complexwipepartition.Wipe.Rotation.Magnitude as DeviceProperty;

                        DeviceProperty csPropertyRO = complexwipepartition.Wipe.Rotation.On as DeviceProperty;


                    }

                    foreach (KeyerBase keyerBase in me.Keyers)
                    {
                        foreach (Keyer_Partition transpartition in keyerBase.MattePartition)
                        {
                            DeviceProperty csProperty = transpartition.GenWashOn as DeviceProperty;
                        }

                        foreach (Keyer_Partition transpartition in keyerBase.WashGenPartition)
                        {

                            DeviceProperty csProperty2C = transpartition.GenWashSource as DeviceProperty;

                            DeviceProperty WashOn = transpartition.GenWashOn as DeviceProperty;
                        }

                        //Partition 1.5
                        foreach (Keyer_Partition transpartition in keyerBase.MatteColorPartition)
                        {
                            foreach (Matte partition in transpartition.BaseWashPartition)
                            {
                                DeviceProperty csPropertyS = partition.ColorFillSource as DeviceProperty;
                            }
                        }
                        //Partition 1.5
                        DeviceProperty csParam2 = keyerBase.KeyerAvatar as DeviceProperty;

                    }
                }

                foreach (BkgdGen bkgdGen in SystemResources.Frame.BckgdGen)
                {
                    foreach (Matte partition in bkgdGen.MattesColor)
                    {
                        DeviceProperty csProperty = partition.ColorHue as DeviceProperty;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

        }

        /// <summary>
        /// Resets state only for the MEs shown on the page. Unlike the other reset helpers, it
        /// applies the BMES cutoff.
        /// </summary>
        private void ResetMEState()
        {
            try
            {
                for (int count = 0; count < SystemResources.Frame.ME.Count; count++)
                {
                    // don't show the BMES ME's if system is not enabled for BMES
                    if (!MMS_Window_Model.GetInstance().EnableBMESub && (int)SystemResources.Frame.ME[count].DID > 0x02000004)
                        break;
                    SystemResources.Frame.ME[count].State.ResetState();
                }

            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }

        }

        /// <summary>
        /// Resets the state of every keyer on every ME, including banks hidden by the BMES cutoff.
        /// </summary>
        private void ResetKeyerState()
        {
            try
            {
                foreach (MixEffectBase ME in SystemResources.Frame.ME)
                {
                    foreach (KeyerBase keyerBase in ME.Keyers)
                    {
                        keyerBase.State.ResetState();
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }

        }


        /// <summary>
        /// Resets the state of each background generator.
        /// </summary>
        private void ResetBckgdGenStates()
        {
            try
            {
                foreach (BkgdGen bkgdGen in SystemResources.Frame.BckgdGen)
                {
                    bkgdGen.State.ResetState();
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }
        }


        /// <summary>
        /// Resets the state of each complex-wipe partition of every ME.
        /// </summary>
        private void ResetComplexWipePartitionStates()
        {
            try
            {
                foreach (MixEffectBase ME in SystemResources.Frame.ME)
                {
                    foreach (MixEffectBase.ComplexWipePartition state in ME.CWPartition)
                    {
                        state.State.ResetState();
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }

        }

        /// <summary>
        /// Resets the colour partitions nested under each ME's primary/secondary colour partitions:
        /// transition partition, then generator, then wipe, then colour.
        /// </summary>
        private void ResetMatteColorPartitionStates()
        {
            try
            {
                foreach (MixEffectBase ME in SystemResources.Frame.ME)
                {
                    foreach (MixEffectBase.TransPartition transpartition in ME.PriSecClrPartition)
                    {
                        foreach (MixEffectBase.MatteGen MatteGen in transpartition.TransClrPartition)
                        {
                            foreach (Matte wipepartition in MatteGen.GenPartition)
                            {
                                foreach (Matte colorpartition in wipepartition.ColorPartition)
                                {
                                    colorpartition.State.ResetState();
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Resets the wipe generators under each ME's primary/secondary wipe partitions.
        /// </summary>
        private void ResetMatteWipeGenPartitionStates()
        {
            try
            {
                foreach (MixEffectBase ME in SystemResources.Frame.ME)
                {
                    foreach (MixEffectBase.TransPartition transpartition in ME.PriSecPartition)
                    {
                        foreach (Matte wipepartition in transpartition.WipePartition)
                        {
                            foreach (Matte wipe in wipepartition.WipeGen)
                            {
                                wipe.State.ResetState();
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Resets the base-wash partitions inside each keyer's matte colour partitions.
        /// </summary>
        private void ResetMatteBaseWashPartitionStates()
        {
            try
            {
                foreach (MixEffectBase ME in SystemResources.Frame.ME)
                {
                    foreach (KeyerBase keyerBase in ME.Keyers)
                    {
                        foreach (Keyer_Partition state in keyerBase.MatteColorPartition)
                        {
                            foreach (Matte wash in state.BaseWashPartition)
                            {
                                wash.State.ResetState();
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }

        }

        /// <summary>
        /// Resets each keyer's wash-generator partitions.
        /// </summary>
        private void ResetMatteWashGenPartitionStates()
        {
            try
            {
                foreach (MixEffectBase ME in SystemResources.Frame.ME)
                {
                    foreach (KeyerBase keyerBase in ME.Keyers)
                    {
                        foreach (Keyer_Partition state in keyerBase.WashGenPartition)
                        {
                            state.State.ResetState();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }

        }

        /// <summary>
        /// Resets each keyer's matte partitions.
        /// </summary>
        private void ResetMattePartitionStates()
        {
            try
            {
                foreach (MixEffectBase ME in SystemResources.Frame.ME)
                {
                    foreach (KeyerBase keyerBase in ME.Keyers)
                    {
                        foreach (Keyer_Partition state in keyerBase.MattePartition)
                        {
                            state.State.ResetState();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }

        }

        /// <summary>
        /// Resets the colour mattes of each background generator.
        /// </summary>
        private void ResetMatteBckgdGenMattesColorStates()
        {
            try
            {
                foreach (BkgdGen bkgdGen in SystemResources.Frame.BckgdGen)
                {
                    foreach (Matte wash in bkgdGen.MattesColor)
                    {
                        wash.State.ResetState();
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Resets the generator mattes of each background generator.
        /// </summary>
        private void ResetMatteBckgdGenMattesGenStates()
        {
            try
            {
                foreach (BkgdGen bkgdGen in SystemResources.Frame.BckgdGen)
                {
                    foreach (Matte wash in bkgdGen.MattesGen)
                    {
                        wash.State.ResetState();
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Resets the complex-wipe generators of every ME.
        /// </summary>
        private void ResetComplexWipeGeneratorStates()
        {
            try
            {
                foreach (MixEffectBase ME in SystemResources.Frame.ME)
                {
                    foreach (ComplexWipeGenerator wipeGenerator in ME.ComplexWipeGenerators)
                    {
                        wipeGenerator.State.ResetState();
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Resets the wipe partitions under each ME's primary/secondary transition wipes.
        /// </summary>
        private void ResetPriSecClrPartitionStates()
        {
            try
            {
                foreach (MixEffectBase ME in SystemResources.Frame.ME)
                {
                    foreach (MixEffectBase.TransPartition transpartition in ME.PriSecTransWipe)
                    {
                        foreach (Matte wipepartition in transpartition.WipePartition)
                        {
                            wipepartition.State.ResetState();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }
        }


        /// <summary>
        /// Runs for IsEnabled, MEAvatar and Mode changes alike, and refreshes the enabled flag of
        /// every row. A sender that is not a DeviceProperty is ignored.
        /// </summary>
        private void OnUpdateME(object sender, PropertyChangedEventArgs e)
        {
            DeviceProperty csParam = sender as DeviceProperty;
            if (csParam != null)
            {
                UpdateME((int)csParam.DID);
            }
        }

        #endregion Test Generic Path

    }
    #region ME_KeyerModel
    /// <summary>
    /// One row in the ME picker. MEIndex ties the row back to SystemResources.Frame.ME, and
    /// IsEnabled mirrors that bank's IsEnabled value.
    /// </summary>
    public class ME_MatteModel : ModelBase
    {
        private bool isEnabled = true;
        private MatteModel parent;

        public ME_MatteModel(int index, MatteModel parent)
        {
            MEIndex = index;
            this.parent = parent;
            // Indexes below the frame's ME count are marked as ME rows. For example, with four MEs
            // per frame, indexes 0 to 3 get IsME true and index 4 gets false.
            if (index < SystemResources.Frame.ResourceModel.NumberOfMEPerFrame)
            {
                IsME = true;
            }
            else
            {
                IsME = false;
            }
        }

        public int MEIndex { get; private set; }

        public bool IsME { get; private set; }

        /// <summary>
        /// Notifies only on a real change. The setter is called from UpdateMEListModelIsEnable.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }
    }
    #endregion

}
