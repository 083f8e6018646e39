/*
 * Mirrors the transition state of one selected mix-effect partition, read from
 * SystemResources.Frame, into bindable properties and list models for a transition page. The
 * constructor builds the ME, keyer, background, keyer transition element and transition type lists
 * once from the frame. After that, the public Update methods re-read the device properties into
 * those lists when the caller reports a change. MasterMEDID is the shared state everything keys
 * on: zero means nothing is selected and every per-partition refresh returns early, while a
 * non-zero value is decoded by CPLHelper into an ME index and a partition index. Setting it goes
 * through AutoReselectMasterMEDID, which also edits SelectedPartitionList; UpdateMasterMEDID then
 * refreshes every group and publishes the chosen ME to Delegation_Model. Button positions are
 * switched per panel type and per background selector position.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CplClient;
using Devices;
using Devices.CplParameters;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Utility;
using SharedEnums;

namespace MMS_Master.Pages.ME
{
    /// <summary>
    /// Setters in this class compare against the stored value and call OnPropertyChanged only on a
    /// change. FrameRate is the only public setter that never notifies.
    /// </summary>
    public class METrans_ViewModel : PageModelBase
    {

        #region Fields

        // private fields
        private int masterMEDID = 0;
        /// <summary>
        /// Display text for the master partition's transition type and auto transition rate. Both
        /// stay empty until UpdateMasterTransition finds non-null device properties.
        /// </summary>
        private string masterTransitionType = string.Empty;
        private string masterTransitionAutoTransRate = string.Empty;
        /// <summary>
        /// Partitions the user has selected, in selection order. AutoReselectMasterMEDID falls back
        /// to the first entry when the master's ME becomes disabled, so the order matters.
        /// </summary>
        private List<E_DID> selectedPartitionsList = new List<E_DID>();

        /// <summary>
        /// These defaults match the OUTSIDE case of UpdateBkgdTransPosition: key priority in the
        /// top slot (6,176), mix in the middle slot (72,262) and background in the bottom slot
        /// (6,349).
        /// </summary>
        private int keyPriorBtnPosTop = 176;
        private int keyPriorBtnPosLeft = 6;
        private int mixBtnPosTop = 262;
        private int mixBtnPosLeft = 72;
        private int bkgdBtnPosTop = 349;
        private int bkgdBtnPosLeft = 6;
        /// <summary>
        /// These defaults equal the values UpdateLayoutForKayennePanel assigns, so a KayennePanel
        /// shows the same layout before and after UpdatE_PanelType runs.
        /// </summary>
        private int trigBtnPosLeft = 190;
        private int userBtnPosLeft = 266;
        private int wipeBtnPosLeft = 98;
        private int wipeBtnPosTop = 343;

        /// <summary>
        /// Checkbox states copied from the master partition by UpdateTransElementsIsChecked,
        /// UpdateBkgdTransElementsIsMaster, UpdateTransTypeIsChecked and UpdateAutoTransInProcess.
        /// Each keeps its previous value when the matching device property is null.
        /// </summary>
        private bool keyPriorIsChecked = false;
        private bool bkgdIsChecked = false;
        private bool bkgdIsMasterKey = false;
        private bool mixIsChecked = false;
        private bool prevTransIsChecked = false;
        private bool presetBlkIsChecked = false;
        private bool autoTransIsChecked = false;

        private object transitionJogValue;
        private DeviceProperty transitionJogProperty;
        private bool isControlEnabled = false;
        private eVideoFrameRate frameRate;

        /// <summary>
        /// Backing field kept so InitializeBackgroundListModel can clear and refill the same
        /// collection instance instead of replacing it.
        /// </summary>
        private ObservableCollection<BackgroundModel> backgroundListModel;
        
        #endregion

        //-----------------------------------------------------------

        #region Properties

        public int MasterMEDID
        {
            get { return this.masterMEDID; }
            set 
            {
                if (this.masterMEDID != value)
                {
                    // The stored value is whatever AutoReselectMasterMEDID returns, which need not
                    // be value. If value's ME is disabled, the result falls back to the first
                    // selected partition or to 0, and the call may add to or remove from
                    // SelectedPartitionList. The change test uses the incoming value, so assigning
                    // the current DID again skips reselection entirely.
                    this.masterMEDID = AutoReselectMasterMEDID(value);
                    OnPropertyChanged("MasterMEDID");
                }
            }
        }
        
        public string MasterTransitionType
        {
            get { return this.masterTransitionType; }
            set 
            {
                if (this.masterTransitionType != value)
                {
                    this.masterTransitionType = value;
                    OnPropertyChanged("MasterTransitionType");
                }
            }
        }

        public string MasterTransitionAutoTransRate
        {
            get { return this.masterTransitionAutoTransRate; }
            set 
            {
                if (this.masterTransitionAutoTransRate != value)
                {
                    this.masterTransitionAutoTransRate = value;
                    OnPropertyChanged("MasterTransitionAutoTransRate");
                }
            }
        }

        /// <summary>
        /// Returns the live list. Code that changes it directly bypasses the SelectedPartitionList
        /// notification that the add, remove and clear methods below raise.
        /// </summary>
        public List<E_DID> SelectedPartitionList
        {
            get { return this.selectedPartitionsList; }
        }

        #region TransElementPosition

        /// <summary>
        /// Position values for the key priority, mix, background, trigger, user and wipe buttons.
        /// Only UpdateBkgdTransPosition and the panel layout methods assign them.
        /// </summary>
        public int KeyPriorBtnPosTop
        {
            get { return this.keyPriorBtnPosTop; }
            set 
            {
                if (this.keyPriorBtnPosTop != value)
                {
                    this.keyPriorBtnPosTop = value;
                    OnPropertyChanged("KeyPriorBtnPosTop");
                }
            }
        }

        public int KeyPriorBtnPosLeft
        {
            get { return this.keyPriorBtnPosLeft; }
            set 
            {
                if (this.keyPriorBtnPosLeft != value)
                {
                    this.keyPriorBtnPosLeft = value;
                    OnPropertyChanged("KeyPriorBtnPosLeft");
                }
            }
        }

        public int MixBtnPosTop
        {
            get { return this.mixBtnPosTop; }
            set 
            {
                if (this.mixBtnPosTop != value)
                {
                    this.mixBtnPosTop = value;
                    OnPropertyChanged("MixBtnPosTop");
                }
            }
        }

        public int MixBtnPosLeft
        {
            get { return this.mixBtnPosLeft; }
            set 
            {
                if (this.mixBtnPosLeft != value)
                {
                    this.mixBtnPosLeft = value;
                    OnPropertyChanged("MixBtnPosLeft");
                }
            }
        }

        public int BkgdBtnPosTop
        {
            get { return this.bkgdBtnPosTop; }
            set 
            {
                if (this.bkgdBtnPosTop != value)
                {
                    this.bkgdBtnPosTop = value;
                    OnPropertyChanged("BkgdBtnPosTop");
                }
            }
        }

        public int BkgdBtnPosLeft
        {
            get { return this.bkgdBtnPosLeft; }
            set 
            {
                if (this.bkgdBtnPosLeft != value)
                {
                    this.bkgdBtnPosLeft = value;
                    OnPropertyChanged("BkgdBtnPosLeft");
                }
            }
        }

        public int TrigBtnPosLeft
        {
            get { return this.trigBtnPosLeft; }
            set 
            {
                if (this.trigBtnPosLeft != value)
                {
                    this.trigBtnPosLeft = value;
                    OnPropertyChanged("TrigBtnPosLeft");
                }
            }
        }

        public int UserBtnPosLeft
        {
            get { return this.userBtnPosLeft; }
            set 
            {
                if (this.userBtnPosLeft != value)
                {
                    this.userBtnPosLeft = value;
                    OnPropertyChanged("UserBtnPosLeft");
                }
            }
        }

        public int WipeBtnPosLeft
        {
            get { return this.wipeBtnPosLeft; }
            set 
            {
                if (this.wipeBtnPosLeft != value)
                {
                    this.wipeBtnPosLeft = value;
                    OnPropertyChanged("WipeBtnPosLeft");
                }
            }
        }

        public int WipeBtnPosTop
        {
            get { return this.wipeBtnPosTop; }
            set 
            {
                if (this.wipeBtnPosTop != value)
                {
                    this.wipeBtnPosTop = value;
                    OnPropertyChanged("WipeBtnPosTop");
                }
            }
        }
        #endregion
        #region Trans Element Checkbox

        /// <summary>
        /// True when bit 5 of the master partition's TransitionElements mask is set.
        /// </summary>
        public bool KeyPriorIsChecked
        {
            get { return this.keyPriorIsChecked; }
            set 
            {
                if (this.keyPriorIsChecked != value)
                {
                    this.keyPriorIsChecked = value;
                    OnPropertyChanged("KeyPriorIsChecked");
                }
            }
        }

        /// <summary>
        /// True when bit 0 of the master partition's TransitionElements mask is set.
        /// </summary>
        public bool BkgdIsChecked
        {
            get { return this.bkgdIsChecked; }
            set 
            {
                if (this.bkgdIsChecked != value)
                {
                    this.bkgdIsChecked = value;
                    OnPropertyChanged("BkgdIsChecked");
                }
            }
        }

        /// <summary>
        /// True when the master partition's MEBkdChain value is non-zero.
        /// </summary>
        public bool BkgdIsMasterKey
        {
            get { return this.bkgdIsMasterKey; }
            set 
            {
                if (this.bkgdIsMasterKey != value)
                {
                    this.bkgdIsMasterKey = value;
                    OnPropertyChanged("BkgdIsMasterKey");
                }
            }
        }
        #endregion
        #region Trans Type Checkbox

        /// <summary>
        /// True when the master partition's transition type parses to eMETransitionType.MIX.
        /// </summary>
        public bool MixIsChecked
        {
            get { return this.mixIsChecked; }
            set 
            {
                if (this.mixIsChecked != value)
                {
                    this.mixIsChecked = value;
                    OnPropertyChanged("MixIsChecked");
                }
            }
        }
        #endregion

        /// <summary>
        /// Copied from the master partition's PvwTransOn property.
        /// </summary>
        public bool PrevTransIsChecked
        {
            get { return this.prevTransIsChecked; }
            set 
            {
                if (this.prevTransIsChecked != value)
                {
                    this.prevTransIsChecked = value;
                    OnPropertyChanged("PrevTransIsChecked");
                }
            }
        }

        /// <summary>
        /// True for every preset black state other than PST_BLK_OFF.
        /// </summary>
        public bool PresetBlkIsChecked
        {
            get { return this.presetBlkIsChecked; }
            set 
            {
                if (this.presetBlkIsChecked != value)
                {
                    this.presetBlkIsChecked = value;
                    OnPropertyChanged("PresetBlkIsChecked");
                }
            }
        }

        /// <summary>
        /// Copied from the master partition's AutoTransitionInProcess property by
        /// UpdateAutoTransInProcess.
        /// </summary>
        public bool AutoTransIsChecked
        {
            get { return this.autoTransIsChecked; }
            set 
            {
                if (this.autoTransIsChecked != value)
                {
                    this.autoTransIsChecked = value;
                    OnPropertyChanged("AutoTransIsChecked");
                }
            }
        }
        

        public object TransitionJogValue
        {
            get { return this.transitionJogValue; }
            set
            {
                // The field is an object, so this != compares references. A freshly boxed value
                // equal to the stored one still counts as a change and raises the notification.
                if (this.transitionJogValue != value)
                {
                    this.transitionJogValue = value;
                    OnPropertyChanged("TransitionJogValue");
                }
            }
        }

        /// <summary>
        /// MainRamp device property of the master partition. UpdateTransitionJogKnob sets it in the
        /// same step as TransitionJogValue.
        /// </summary>
        public DeviceProperty TransitionJogProperty
        {
            get { return this.transitionJogProperty; }
            set
            {
                if (this.transitionJogProperty != value)
                {
                    this.transitionJogProperty = value;
                    OnPropertyChanged("TransitionJogProperty");
                }
            }
        }

        /// <summary>
        /// UpdateMasterMEDID sets this to true at the start of every call. It sets it to false only
        /// when that call finds MasterMEDID is 0.
        /// </summary>
        public bool IsControlEnabled
        {
            get { return this.isControlEnabled; }
            set
            {
                if (this.isControlEnabled != value)
                {
                    this.isControlEnabled = value;
                    OnPropertyChanged("IsControlEnabled");
                }
            }
        }

        /// <summary>
        /// Plain setter with no notification. The rate texts in this class take the frame rate from
        /// PageHelper.GetVideoFrameRate, not from this property.
        /// </summary>
        public eVideoFrameRate FrameRate
        {
            get { return this.frameRate; }
            set { this.frameRate = value; }
        }

        /// <summary>
        /// One entry per frame ME in display order, built from partition 0's DID. Positions 3 and 4
        /// read frame MEs 4 and 3.
        /// </summary>
        public ObservableCollection<MEModel> MEPriListModel
        { get; private set; }

        /// <summary>
        /// Holds entries only for MEs with more than one partition, so its positions do not line up
        /// with MEPriListModel. GetSecListModel therefore matches entries by ME index.
        /// </summary>
        public ObservableCollection<MEModel> MESecListModel
        { get; private set; }

        /// <summary>
        /// One entry per keyer of ME 0. UpdateKeyerProperties indexes it with the selected ME's
        /// keyer count, so no ME may have more keyers than ME 0.
        /// </summary>
        public ObservableCollection<KeyerModel> KeyerListModel
        { get; private set; }

        /// <summary>
        /// One entry per keyer of ME 0, carrying the bit position each keyer uses in the
        /// TransitionElements mask.
        /// </summary>
        public ObservableCollection<KeyerTransElementModel> KeyerTransElementsModel
        { get; private set; }

        /// <summary>
        /// Holds 2 or 6 entries depending on the panel type when AddUserTransTypeListModel last
        /// ran.
        /// </summary>
        public ObservableCollection<TransitionTypeModel> UserTransTypeListModel
        { get; private set; }

        /// <summary>
        /// Always holds two entries, WIPE1 and WIPE2.
        /// </summary>
        public ObservableCollection<TransitionTypeModel> WipeTransTypeListModel
        { get; private set; }

        public ObservableCollection<BackgroundModel> BackgroundListModel
        {
            get { return this.backgroundListModel; }
            set
            {
                if (this.backgroundListModel != value)
                {
                    this.backgroundListModel = value;
                    OnPropertyChanged("BackgroundListModel");
                }
            }
        }

        #endregion

        //-----------------------------------------------------------

        public METrans_ViewModel()
            : base()
        {
            // Initialize reads SystemResources.Frame and the localization nodes, so the frame's
            // ME, keyer and background collections must already be populated when this view model
            // is created. It also builds MEPriListModel before any MasterMEDID assignment can
            // reach AutoReselectMasterMEDID.
            this.Initialize();
            
            this.KnobControls = new MMS_Knob_Control[5];
            this.MasterKnobControl = null;
        }

        /// <summary>
        /// Sets the button layout and the user transition list for the connected panel. TakoPanel
        /// and KSPPanel share one layout. BririlorPanel uses the same positions through its own
        /// method. Any other panel type leaves the current layout and list as they are.
        /// </summary>
        public void UpdatE_PanelType()
        {
            switch (MMS_Window_Model.GetInstance().PanelType)
            {
                // KayennePanel and Kayenne_V3Panel share one layout, with six user transition
                // buttons.
                case E_PanelType.KayennePanel:
                case E_PanelType.Kayenne_V3Panel:
                    // If kayenne set TrigBtnPosLeft/ UserBtnPosLeft/ WipeBtnPosLeft/ WipeBtnPosTop to 190/ 266/ 98/ 343
                    this.UpdateLayoutForKayennePanel();

                    break;
                case E_PanelType.TakoPanel:
                    // If Tako set TrigBtnPosLeft/ UserBtnPosLeft/ WipeBtnPosLeft/ WipeBtnPosTop to 20/ 351/ 185/ 256
                    this.UpdateLayoutForKarreraPanel();

                    break;
                case E_PanelType.BririlorPanel:
                    this.UpdateLayoutForBririlorPanel();

                    break;
                case E_PanelType.KSPPanel:
                    // If KSP set TrigBtnPosLeft/ UserBtnPosLeft/ WipeBtnPosLeft/ WipeBtnPosTop to 20/ 351/ 185/ 256
                    this.UpdateLayoutForKarreraPanel();

                    break;
            }
        }

        /// <summary>
        /// UpdateMEListModelIsEnabled ends each ME with non-null state by calling
        /// UpdateMasterMEDID, which already refreshes visibility along with everything else.
        /// UpdateTransTypeVisibility then runs once more after that.
        /// </summary>
        public void UpdateME()
        {
            UpdateMEListModelIsEnabled();
            UpdateTransTypeVisibility();
        }

        /// <summary>
        /// Refreshes keyer text and enable states first, then the transition element enable and
        /// master-keyer flags. Neither step touches the element checkboxes, which come from
        /// TransitionElements in UpdatePartition.
        /// </summary>
        public void UpdateKeyer()
        {
            UpdateKeyerProperties();
            UpdateKeyerTransElementsModel();

        }

        /// <summary>
        /// Refreshes only per-partition state. Keyer texts, backgrounds, visibility and the
        /// auto-transition flag are left to the other Update methods or to UpdateMasterMEDID.
        /// </summary>
        public void UpdatePartition()
        {
            UpdateMasterTransition();
            UpdateTransElementsIsChecked();
            UpdateBkgdTransElementsIsMaster();

            UpdateTransTypeIsChecked();

            UpdateTransitionJogKnob();
        }

        public void UpdateBackground()
        {
            UpdateBackgroundProperties();
        }


        /// <summary>
        /// Acts only when did equals the current master. For any other did, IsControlEnabled is
        /// still set to true and nothing else changes. Example: master 0 and did 0 disables the
        /// controls and clears Delegation_Model.MasterME. Master X and did X runs the full refresh,
        /// then publishes ME X.
        /// </summary>
        public void UpdateMasterMEDID(int did)
        {
            this.IsControlEnabled = true;

            if (did.Equals(this.MasterMEDID))
            {
                if (this.MasterMEDID == 0)
                {
                    this.IsControlEnabled = false;
                }
                else
                {
                    // Refreshes every group for the master partition. It runs the same steps as
                    // UpdatePartition, UpdateKeyer, UpdateBackground and UpdateME together,
                    // without re-running the ME enable pass, plus the auto-transition flag.
                    UpdateMasterTransition();
                    UpdateTransElementsIsChecked();
                    UpdateBkgdTransElementsIsMaster();
                    UpdateTransTypeIsChecked();
                    UpdateKeyerProperties();
                    UpdateKeyerTransElementsModel();
                    UpdateBackgroundProperties();
                    UpdateTransTypeVisibility();
                    UpdateTransitionJogKnob();
                    UpdateAutoTransInProcess();
                }

                SetGlobalDelegateME();
            }
        }
        
        /// <summary>
        /// Reads whether an auto transition is running on the master partition. A null property
        /// leaves AutoTransIsChecked at its previous value.
        /// </summary>
        public void UpdateAutoTransInProcess()
        {
            if (this.MasterMEDID != 0)
            {
                int meID = GetSelectedME();
                int partIndex = GetSelectedPartition();

                if (SystemResources.Frame.ME[meID].Partitions[partIndex].AutoTransitionInProcess.Property != null)
                {
                    this.AutoTransIsChecked = Convert.ToBoolean(
                        SystemResources.Frame.ME[meID].Partitions[partIndex].AutoTransitionInProcess.Property);
                }
            }
        }

        /// <summary>
        /// Puts the key priority, mix and background buttons into three fixed slots, top (6,176),
        /// middle (72,262) and bottom (6,349). The order follows the surface's background selector
        /// position. UNKNOWN, any other value or a null property leaves the buttons where they are.
        /// </summary>
        public void UpdateBkgdTransPosition()
        {
            eBkgdSelectorPosition bkgdPos = eBkgdSelectorPosition.UNKNOWN;
            DeviceProperty property = SystemResources.Frame.Surface.BackgroundTransitionSelectorPosition as DeviceProperty;

            if (property.Property != null)
            {
                // Enum.Parse on the string form accepts a member name or a numeric string and
                // throws on anything else.
                bkgdPos = (eBkgdSelectorPosition)Enum.Parse(typeof(eBkgdSelectorPosition), property.Property.ToString());

                switch (bkgdPos)
                {
                    // Key priority top, background middle, mix bottom.
                    case eBkgdSelectorPosition.INSIDE:
                        this.KeyPriorBtnPosLeft = 6;
                        this.KeyPriorBtnPosTop = 176;
                        this.MixBtnPosLeft = 6;
                        this.MixBtnPosTop = 349;
                        this.BkgdBtnPosLeft = 72;
                        this.BkgdBtnPosTop = 262;
                        break;

                    // Key priority top, mix middle, background bottom, the same as the field
                    // defaults.
                    case eBkgdSelectorPosition.OUTSIDE:
                        this.KeyPriorBtnPosLeft = 6;
                        this.KeyPriorBtnPosTop = 176;
                        this.MixBtnPosLeft = 72;
                        this.MixBtnPosTop = 262;
                        this.BkgdBtnPosLeft = 6;
                        this.BkgdBtnPosTop = 349;

                        break;

                    // Background top, key priority middle, mix bottom.
                    case eBkgdSelectorPosition.MIDDLE:
                        this.KeyPriorBtnPosLeft = 72;
                        this.KeyPriorBtnPosTop = 262;
                        this.MixBtnPosLeft = 6;
                        this.MixBtnPosTop = 349;
                        this.BkgdBtnPosLeft = 6;
                        this.BkgdBtnPosTop = 176;

                        break;
                }
            }
        }

        /// <summary>
        /// Duplicates are ignored without a notification. The notification is raised by name
        /// because a List&lt;T&gt; raises no change events of its own.
        /// </summary>
        public void AddToSelectedPartitionList(E_DID did)
        {
            if (!this.SelectedPartitionList.Contains(did))
            {
                this.SelectedPartitionList.Add(did);
                OnPropertyChanged("SelectedPartitionList");
            }
        }

        /// <summary>
        /// A DID that is not in the list is ignored without a notification.
        /// </summary>
        public void RemovedFromSelectedPartitionList(E_DID did)
        {
            if (this.SelectedPartitionList.Contains(did))
            {
                this.SelectedPartitionList.Remove(did);
                OnPropertyChanged("SelectedPartitionList");
            }
        }

        /// <summary>
        /// Always notifies, even when the list was already empty.
        /// </summary>
        public void ClearSelectedPartitionList()
        {
            this.SelectedPartitionList.Clear();
            OnPropertyChanged("SelectedPartitionList");
        }

        /// <summary>
        /// Returns whether bit power of value is set. It builds an 11-entry bit array by peeling
        /// off powers of two from 2^10 down to 2^0. For value in 0..2047 the array is the binary
        /// form of value, and a negative value leaves every entry false. Example: 37 takes 32, then
        /// 4, then 1, so bits 5, 2 and 0 are true and BitConverterHelper(37, 5) returns true. power
        /// must be 0..10, or the array index throws.
        /// </summary>
        public bool BitConverterHelper(Int32 value, int power)
        {
            int maxBits = 11;
            
            //make an array of all false
            bool[] bitArray = new bool[maxBits];
            for (int i = 0; i < maxBits; i++)
            {
                bitArray[i] = false;
            }

            // Here value is same as decimal number value
            for (int index = maxBits-1; index >= 0; index--) // start with last bit
            {
                int var = (Int32)Math.Pow(2, index);

                if (value >= var)
                {
                    if (value == var || (value % var) >= 1 )
                    {
                        bitArray[index] = true;
                        value -= var;
                    }
                }
            }

            return bitArray[power];
        }

        /// <summary>
        /// Only the background list is rebuilt on a new system model. The ME, keyer and transition
        /// lists keep the shape they got at construction.
        /// </summary>
        public override void UpdateSystemModel(E_SystemModel systemModel)
        {
            if (IsNewSystemModelDetected)
            {
                this.InitializeBackgroundListModel();
            }
        }
        
        #region Private Method
        
        /// <summary>
        /// The ME lists come first. Every later Update call and every MasterMEDID assignment walks
        /// MEPriListModel through AutoReselectMasterMEDID.
        /// </summary>
        private void Initialize()
        {
            this.InitializeMEListModel();
            this.InitializeKeyListModel();
            this.InitializeBackgroundListModel();
            this.InitializeKeyerTransElementListModel();

            this.InitializeUserTransTypeListModel();
            this.InitializeWipeTransTypeListModel();
        }

        /// <summary>
        /// Builds the primary list with one entry per frame ME and the secondary list only for MEs
        /// with a second partition. Both are in display order, using the swap below.
        /// </summary>
        private void InitializeMEListModel()
        {
            this.MEPriListModel = new ObservableCollection<MEModel>();
            this.MESecListModel = new ObservableCollection<MEModel>();

            string textPri = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Transition/Pri").InnerText;
            string textSec = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Transition/Sec").InnerText;

            int tempMeIndex = 0;
            string displayName;

            for (int i = 0; i < SystemResources.Frame.ME.Count; i++)
            {
                //
                // Due to UI display change for MES, SW9
                // ME3 (PGM/PST) is moved to last ME in UI while CPL is still using original CPL order
                // In order for UI to communicate with CPL correctly, MMS (Master) is using CPL order, thus, 
                // we need to swap the ME3 element with last element, which is ME4(which is re-numbered ME to ME3 for UI indication)
                if (i == 3)         // PGM/PST
                {
                    // Position 3 reads frame ME 4. The swap therefore needs at least five MEs
                    // whenever the frame has more than three.
                    tempMeIndex = 4;
                }
                else if (i == 4)    // ME 3
                {
                    tempMeIndex = 3;
                }
                else
                {
                    tempMeIndex = i;
                }

                // Example with seven MEs: positions 0 to 6 read frame MEs 0, 1, 2, 4, 3, 5, 6. The
                // first five get a second line with the Pri label and are named with the ME_ text
                // plus 1, 2, 3, 4, then the PgmPst text. Positions 5 and 6 show only their BME
                // name.
                if (tempMeIndex <= 4)       // ME 3
                {
                    displayName = GetMEDisplayName(tempMeIndex) + "\n" + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Transition/Pri").InnerText;
                }
                else
                {
                    displayName = GetMEDisplayName(tempMeIndex);
                }

                // The model gets the frame ME index, not the list position, together with
                // partition 0's DID.
                this.MEPriListModel.Add(new MEModel(tempMeIndex, 0, displayName, SystemResources.Frame.ME[tempMeIndex].Partitions[0].DID, this));

                // Only MEs with a second partition get a secondary entry, built from partition 1's
                // DID with the Sec label.
                if (SystemResources.Frame.ME[tempMeIndex].Partitions.Count > 1)
                {
                    displayName = GetMEDisplayName(tempMeIndex) + "\n" + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Transition/Sec").InnerText;
                    this.MESecListModel.Add(new MEModel(tempMeIndex, 1, displayName, SystemResources.Frame.ME[tempMeIndex].Partitions[1].DID, this));
                }
            }
        }

        /// <summary>
        /// Keyer count comes from ME 0. The labels come from the KeyNCut and KeyNAuto nodes with N
        /// starting at 1, so every keyer needs both nodes.
        /// </summary>
        private void InitializeKeyListModel()
        {
            this.KeyerListModel = new ObservableCollection<KeyerModel>();

            string keyCutText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Transition/Key1Cut").InnerText;
            string keyAutoText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Transition/Key1Auto").InnerText;
            for (int i = 0; i < SystemResources.Frame.ME[0].Keyers.Count; i++)
            {
                keyCutText = "//MMS_Master/ME/Transition/Key" + (i + 1).ToString() + "Cut";
                keyAutoText = "//MMS_Master/ME/Transition/Key" + (i + 1).ToString() + "Auto";
                
                this.KeyerListModel.Add(new KeyerModel(i, 
                    LocalizationMgr.Instance.SelectSingleNode(keyCutText).InnerText, 
                    LocalizationMgr.Instance.SelectSingleNode(keyAutoText).InnerText, 
                    this));
                
            }
        }

        /// <summary>
        /// Reuses the existing collection so bindings keep the same instance after a system model
        /// change. The first call creates it through the setter, which raises the change.
        /// </summary>
        private void InitializeBackgroundListModel()
        {
            if(this.BackgroundListModel == null)
                this.BackgroundListModel = new ObservableCollection<BackgroundModel>();
            this.BackgroundListModel.Clear();

            for (int i = 0; i < SystemResources.Frame.ME[0].Bkgds.Count; i++)
            {
                this.BackgroundListModel.Add(new BackgroundModel(i, this));
            }
        }

        /// <summary>
        /// The second argument is each keyer's bit in the TransitionElements mask. Keyers 0 to 3
        /// map to bits 1 to 4 and keyers 4 and up to i + 3, so keyer 4 maps to bit 7 and keyer 5 to
        /// bit 8. Bits 5 and 6 are skipped, and UpdateTransElementsIsChecked reads bit 5 as key
        /// priority.
        /// </summary>
        private void InitializeKeyerTransElementListModel()
        {
            this.KeyerTransElementsModel = new ObservableCollection<KeyerTransElementModel>();

            string keyerTransElementText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Key1").InnerText;
            int transElementKeyIndex = 0;
            for (int i = 0; i < SystemResources.Frame.ME[0].Keyers.Count; i++)
            {
                keyerTransElementText = "//MMS_Master/Common/Key" + (i + 1).ToString();

                if (i > 3)
                {
                    transElementKeyIndex = i + 3;
                }
                else
                {
                    transElementKeyIndex = i + 1;
                }
                
                this.KeyerTransElementsModel.Add(new KeyerTransElementModel(i, 
                    transElementKeyIndex,
                    LocalizationMgr.Instance.SelectSingleNode(keyerTransElementText).InnerText, 
                    this));
            }
        }

        private void InitializeUserTransTypeListModel()
        {
            this.UserTransTypeListModel = new ObservableCollection<TransitionTypeModel>();

            AddUserTransTypeListModel();
        }

        /// <summary>
        /// Adds USER1 and USER2 always, and USER3 to USER6 only on a KayennePanel or
        /// Kayenne_V3Panel, giving 2 or 6 entries. The panel type is read at call time, so the
        /// layout methods call this only after the panel has changed.
        /// </summary>
        private void AddUserTransTypeListModel()
        {
            this.UserTransTypeListModel.Add(new TransitionTypeModel(1,
                    LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Transition/User1").InnerText,
                    eMETransitionType.USER1, this));
            this.UserTransTypeListModel.Add(new TransitionTypeModel(2,
                    LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Transition/User2").InnerText,
                    eMETransitionType.USER2, this));

            //FRNT000116211 - Some CWT for Tako and Bririlor are missing some Push Buttons, right now only check for Kayenne platform
            if (MMS_Window_Model.GetInstance().PanelType == E_PanelType.KayennePanel
                || MMS_Window_Model.GetInstance().PanelType == E_PanelType.Kayenne_V3Panel)
            {
                this.UserTransTypeListModel.Add(new TransitionTypeModel(3,
                        LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Transition/User3").InnerText,
                        eMETransitionType.USER3, this));
                this.UserTransTypeListModel.Add(new TransitionTypeModel(4,
                        LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Transition/User4").InnerText,
                        eMETransitionType.USER4, this));
                this.UserTransTypeListModel.Add(new TransitionTypeModel(5,
                        LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Transition/User5").InnerText,
                        eMETransitionType.USER5, this));
                this.UserTransTypeListModel.Add(new TransitionTypeModel(6,
                        LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Transition/User6").InnerText,
                        eMETransitionType.USER6, this));
            }
        }

        /// <summary>
        /// The wipe list has the same two entries for every panel type.
        /// </summary>
        private void InitializeWipeTransTypeListModel()
        {
            this.WipeTransTypeListModel = new ObservableCollection<TransitionTypeModel>();

            this.WipeTransTypeListModel.Add(new TransitionTypeModel(1,
                LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Transition/Wipe1").InnerText,
                eMETransitionType.WIPE1, this));
            this.WipeTransTypeListModel.Add(new TransitionTypeModel(2,
                LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Transition/Wipe2").InnerText,
                eMETransitionType.WIPE2, this));
        }
        #region Layout for different panels

        /// <summary>
        /// Rebuilds the user list only if its count is not 6. Because AddUserTransTypeListModel
        /// reads the panel type, the rebuild yields 6 entries here. Example: after a TakoPanel left
        /// 2 entries, the count 2 differs from 6, so the list is cleared and refilled with USER1 to
        /// USER6. The positions are set only when the list exists, which it always does after
        /// construction.
        /// </summary>
        private void UpdateLayoutForKayennePanel()
        {
            if (UserTransTypeListModel != null)
            {
                //FRNT000116211 - Some CWT for Tako and Bririlor are missing some Push Buttons, only add listModels if not already present
                if (this.UserTransTypeListModel.Count != 6)
                {
                    this.UserTransTypeListModel.Clear();
                    this.AddUserTransTypeListModel();
                }

                TrigBtnPosLeft = 190;
                UserBtnPosLeft = 266;
                WipeBtnPosLeft = 98;
                WipeBtnPosTop = 343;
            }
        }

        /// <summary>
        /// Used for TakoPanel and KSPPanel. Six entries left from a KayennePanel fail the count
        /// test and are cleared, and the refill adds only USER1 and USER2 because the panel type is
        /// no longer Kayenne.
        /// </summary>
        private void UpdateLayoutForKarreraPanel()
        {
            if (UserTransTypeListModel != null)
            {
                //FRNT000116211 - Some CWT for Tako and Bririlor are missing some Push Buttons, only add listModels if not already present
                if (this.UserTransTypeListModel.Count != 2)
                {
                    this.UserTransTypeListModel.Clear();
                    this.AddUserTransTypeListModel();
                }

                TrigBtnPosLeft = 20;
                UserBtnPosLeft = 351;
                WipeBtnPosLeft = 185;
                WipeBtnPosTop = 256;
            }
        }

        /// <summary>
        /// Produces the same list rebuild and the same four positions as
        /// UpdateLayoutForKarreraPanel.
        /// </summary>
        private void UpdateLayoutForBririlorPanel()
        {
            if (UserTransTypeListModel != null)
            {
                //FRNT000116211 - Some CWT for Tako and Bririlor are missing some Push Buttons, only add listModels if not already present
                if (this.UserTransTypeListModel.Count != 2)
                {
                    this.UserTransTypeListModel.Clear();
                    this.AddUserTransTypeListModel();
                }

                TrigBtnPosLeft = 20;
                UserBtnPosLeft = 351;
                WipeBtnPosLeft = 185;
                WipeBtnPosTop = 256;
            }
        }
        #endregion

        /// <summary>
        /// Fills the type and auto-rate text for the master partition. The rate also needs
        /// FrameVideoMode, because the seconds-and-frames string depends on the video frame rate.
        /// The direct cast to Float throws if the property holds another type.
        /// </summary>
        private void UpdateMasterTransition()
        {
            if (this.MasterMEDID != 0)
            {
                int meID = GetSelectedME();
                int partIndex = GetSelectedPartition();

                // ME have multiple partition in different ME
                if (SystemResources.Frame.ME[meID].Partitions[partIndex].TransitionType.Property != null)
                {
                    this.MasterTransitionType = PageHelper.GetTransitionTypeText(
                        Convert.ToInt16(SystemResources.Frame.ME[meID].Partitions[partIndex].TransitionType.Property)); 
                }

                if (SystemResources.Frame.ME[meID].Partitions[partIndex].AutoTransitionRate.Property != null
                    && SystemResources.Frame.SystemConfig.FrameVideoMode.Property != null)
                {
                    Float autoTransRate = (Float)SystemResources.Frame.ME[meID].Partitions[partIndex].AutoTransitionRate.Property;

                    MasterTransitionAutoTransRate = PageHelper.GetSecFrameStringFromFloat(autoTransRate, PageHelper.GetVideoFrameRate());
                }
            }
        }

        /// <summary>
        /// For each display position, reads the enable state and mode of the frame ME shown there.
        /// It updates the primary and secondary entries, then re-runs master reselection and the
        /// full refresh. MEs whose IsEnabled or Mode property is null are skipped entirely.
        /// </summary>
        private void UpdateMEListModelIsEnabled()
        {
            int tempMeIndex = 0;
            
            for (int i = 0; i < SystemResources.Frame.ME.Count; i++)
            {
                //
                // Due to UI display change for MES, SW9
                // ME3 (PGM/PST) is moved to last ME in UI while CPL is still using original CPL order
                // In order for UI to communicate with CPL correctly, MMS (Master) is using CPL order, thus, 
                // we need to swap the ME3 element with last element, which is ME4(which is re-numbered ME to ME3 for UI indication)
                if (i == 3)         // PGM/PST
                {
                    tempMeIndex = 4;
                }
                else if (i == 4)    // ME 3
                {
                    tempMeIndex = 3;
                }
                else
                {
                    tempMeIndex = i;
                }

                if (SystemResources.Frame.ME[tempMeIndex].IsEnabled.Property != null
                    && SystemResources.Frame.ME[tempMeIndex].Mode.Property != null)
                {
                    bool isMEEnabled = Convert.ToBoolean(SystemResources.Frame.ME[tempMeIndex].IsEnabled.Property);
                    eMEModeType meMode = (eMEModeType)Enum.Parse(typeof(eMEModeType), SystemResources.Frame.ME[tempMeIndex].Mode.Property.ToString());
                    MEModel secModel = GetSecListModel(i);

                    // In NORMAL mode a master sitting on the secondary partition is dropped. It
                    // leaves the selection and MasterMEDID is set to 0, which the setter passes
                    // through AutoReselectMasterMEDID.
                    if (meMode == eMEModeType.NORMAL)
                    {
                        if (secModel != null 
                            && MasterMEDID == (int)secModel.DID)
                        {
                            RemovedFromSelectedPartitionList(secModel.DID);
                            MasterMEDID = 0;
                        }
                    }

                    // Position i in the primary list holds the ME read at tempMeIndex. Its secondary
                    // entry, if any, is looked up by ME.
                    this.MEPriListModel[i].IsEnabled = Convert.ToBoolean(SystemResources.Frame.ME[tempMeIndex].IsEnabled.Property);

                    // The secondary entry's enable state combines the ME enable flag with its mode
                    // through PageHelper. The primary entry uses the enable flag alone.
                    if (secModel != null) secModel.IsEnabled = 
                        PageHelper.GetMEAcquiredSecPartEnabled(isMEEnabled, meMode);

                    // Reselection and the full refresh run once per ME with non-null state, not
                    // once per call. When the reselected DID differs from the current one, the
                    // setter runs AutoReselectMasterMEDID a second time on the new value.
                    this.MasterMEDID = AutoReselectMasterMEDID( this.MasterMEDID );
                    UpdateMasterMEDID(this.MasterMEDID);
                }
            }
        }

        /// <summary>
        /// Stores the master partition's MainRamp device property and its current value together.
        /// </summary>
        private void UpdateTransitionJogKnob()
        {
            if (this.MasterMEDID != 0)
            {
                int meID = GetSelectedME();
                int partIndex = GetSelectedPartition();

                this.TransitionJogProperty = SystemResources.Frame.ME[meID].Partitions[partIndex].MainRamp as DeviceProperty;
                this.TransitionJogValue = SystemResources.Frame.ME[meID].Partitions[partIndex].MainRamp.Property;
            }
        }

        /// <summary>
        /// Every user and wipe type gets the same visibility, derived from the master ME's
        /// MEAvatar. A null avatar leaves visibility unchanged.
        /// </summary>
        private void UpdateTransTypeVisibility()
        {
            if (this.MasterMEDID != 0)
            {
                int meID = GetSelectedME();
                MixEffectBase me = SystemResources.Frame.ME[meID];


                if (me.MEAvatar.Property != null)
                {
                    Int16 selectedMEAvatar = Convert.ToInt16(me.MEAvatar.Property);

                    foreach (TransitionTypeModel typeModel in this.UserTransTypeListModel)
                    {
                        typeModel.IsVisible = PageHelper.GetMEAvatarToVisibility(selectedMEAvatar);
                    }

                    foreach (TransitionTypeModel typeModel in this.WipeTransTypeListModel)
                    {
                        typeModel.IsVisible = PageHelper.GetMEAvatarToVisibility(selectedMEAvatar);
                    }
                }
            }
        }

        /// <summary>
        /// An element is enabled only when its keyer's split assignment matches the master
        /// partition and its KeyerAvatar is not -1. IsMasterKeyer follows MEKeyChain being
        /// non-zero. The loop uses the selected ME's keyer count to index a list built from ME 0,
        /// and keyers with any of the three properties null keep their previous state.
        /// </summary>
        private void UpdateKeyerTransElementsModel()
        {
            if (this.MasterMEDID != 0)
            {
                int meID = GetSelectedME();
                int partIndex = GetSelectedPartition();

                MixEffectBase selectedMEModel = SystemResources.Frame.ME[meID];
                
                for(int i = 0; i < selectedMEModel.Keyers.Count; i++)
                {
                    if (selectedMEModel.Keyers[i].SplitAssign.Property != null
                        && selectedMEModel.Keyers[i].MEKeyChain.Property != null
                        && selectedMEModel.Keyers[i].KeyerAvatar.Property != null)
                    {
                        bool isSplitAssignMatchesPartition = GetKeyerTransElementsIsEnabled(
                            Convert.ToInt16(selectedMEModel.Keyers[i].SplitAssign.Property),
                            partIndex);

                        // A KeyerAvatar of -1 marks the keyer as unavailable.
                        bool isKeyerAvailable = Convert.ToInt16(selectedMEModel.Keyers[i].KeyerAvatar.Property) != -1;

                        this.KeyerTransElementsModel[i].IsEnabled = isSplitAssignMatchesPartition && isKeyerAvailable;

                        if (Convert.ToInt16(selectedMEModel.Keyers[i].MEKeyChain.Property) != 0)
                        {
                            this.KeyerTransElementsModel[i].IsMasterKeyer = true;
                        }
                        else
                        {
                            this.KeyerTransElementsModel[i].IsMasterKeyer = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets BkgdIsMasterKey when the partition's MEBkdChain value is non-zero. A null chain
        /// property leaves the flag unchanged.
        /// </summary>
        private void UpdateBkgdTransElementsIsMaster()
        {
            if (this.MasterMEDID != 0)
            {
                int meID = GetSelectedME();
                int partIndex = GetSelectedPartition();

                if (SystemResources.Frame.ME[meID].Partitions[partIndex].MEBkdChain.Property != null)
                {
                    int bkgdMECKState = Convert.ToInt16(SystemResources.Frame.ME[meID].Partitions[partIndex].MEBkdChain.Property);

                    if (bkgdMECKState != 0)
                    {
                        this.BkgdIsMasterKey = true;
                    }
                    else
                    {
                        this.BkgdIsMasterKey = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads TransitionElements as a bit mask: bit 0 is background, bit 5 is key priority,
        /// keyers with KeyIndex 0 to 3 use bits 1 to 4, and higher keyers use KeyIndex + 3.
        /// Example: mask 37 has bits 0, 2 and 5 set, so it checks background, key priority and the
        /// keyer with KeyIndex 1. KeyIndex must stay below 8 so the bit stays within
        /// BitConverterHelper's 0..10.
        /// </summary>
        private void UpdateTransElementsIsChecked()
        {
            if (this.MasterMEDID != 0)
            {
                int meID = GetSelectedME();
                int partIndex = GetSelectedPartition();

                if (SystemResources.Frame.ME[meID].Partitions[partIndex].TransitionElements.Property != null)
                {
                    int transElementBit = Convert.ToInt16(SystemResources.Frame.ME[meID].Partitions[partIndex].TransitionElements.Property);

                    int bitShiftVar = 0;
                    foreach (KeyerTransElementModel transElementModel in this.KeyerTransElementsModel)
                    {
                        if (transElementModel.KeyIndex < 4)
                        {
                            bitShiftVar = transElementModel.KeyIndex + 1;
                        }
                        else
                        {
                            bitShiftVar = transElementModel.KeyIndex + 3;
                        }

                        if (BitConverterHelper(transElementBit, bitShiftVar))
                        {
                            transElementModel.IsChecked = true;
                        }
                        else
                        {
                            transElementModel.IsChecked = false;
                        }
                    }

                    if (BitConverterHelper(transElementBit, 5))
                    {
                        this.KeyPriorIsChecked = true;
                    }
                    else
                    {
                        this.KeyPriorIsChecked = false;
                    }

                    if (BitConverterHelper(transElementBit, 0))
                    {
                        this.BkgdIsChecked = true;
                    }
                    else
                    {
                        this.BkgdIsChecked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Each user and wipe entry, and the mix flag, is checked only when it equals the
        /// partition's parsed transition type. The preview-transition and preset-black flags are
        /// read independently, so a null type property does not stop them.
        /// </summary>
        private void UpdateTransTypeIsChecked()
        {
            if (this.MasterMEDID != 0)
            {
                int meID = GetSelectedME();
                int partIndex = GetSelectedPartition();

                if (SystemResources.Frame.ME[meID].Partitions[partIndex].TransitionType.Property != null)
                {
                    eMETransitionType selectedTransitionType = (eMETransitionType)Enum.Parse(
                        typeof(eMETransitionType), 
                        SystemResources.Frame.ME[meID].Partitions[partIndex].TransitionType.Property.ToString());
                    
                    foreach (TransitionTypeModel typeModel in this.UserTransTypeListModel)
                    {
                        typeModel.IsChecked = CompareTransitionType(selectedTransitionType, typeModel.TransitionType);
                    }

                    foreach (TransitionTypeModel typeModel in this.WipeTransTypeListModel)
                    {
                        typeModel.IsChecked = CompareTransitionType(selectedTransitionType, typeModel.TransitionType);
                    }

                    this.MixIsChecked = CompareTransitionType(selectedTransitionType, eMETransitionType.MIX);
                }

                if (SystemResources.Frame.ME[meID].Partitions[partIndex].PvwTransOn.Property != null)
                {
                    this.PrevTransIsChecked = Convert.ToBoolean(SystemResources.Frame.ME[meID].Partitions[partIndex].PvwTransOn.Property);
                }

                if (SystemResources.Frame.ME[meID].Partitions[partIndex].PresetBlackState.Property != null)
                {
                    // Every preset black state other than PST_BLK_OFF counts as checked.
                    if ((ePstBlkStatusType)Enum.Parse(typeof(ePstBlkStatusType), SystemResources.Frame.ME[meID].Partitions[partIndex].PresetBlackState.Property.ToString()) 
                        == ePstBlkStatusType.PST_BLK_OFF)
                    {
                        this.PresetBlkIsChecked = false;
                    }
                    else
                    {
                        this.PresetBlkIsChecked = true;
                    }
                }
            }
        }


        /// <summary>
        /// Each background model pulls its own values from the selected ME. The notification at the
        /// end is raised even when MasterMEDID is 0 and nothing changed.
        /// </summary>
        private void UpdateBackgroundProperties()
        {
            if (this.MasterMEDID != 0)
            {
                int meID = GetSelectedME();

                MixEffectBase selectedMEModel = SystemResources.Frame.ME[meID];

                foreach (BackgroundModel bkgdModel in this.BackgroundListModel)
                {
                    bkgdModel.UpdateValue(selectedMEModel);
                }

            }
            OnPropertyChanged("BackgroundListModel");
        }

        /// <summary>
        /// Keyer texts are filled only when all seven properties, including FrameVideoMode, are
        /// non-null. Enablement is decided separately: a null KeyerAvatar leaves the keyer enabled,
        /// and -1 disables it.
        /// </summary>
        private void UpdateKeyerProperties()
        {
            if (this.MasterMEDID != 0)
            {
                int meID = GetSelectedME();

                MixEffectBase selectedMEModel = SystemResources.Frame.ME[meID];
                for (int i = 0; i < selectedMEModel.Keyers.Count; i++)
                {
                    if (selectedMEModel.Keyers[i].AirState.Property != null
                        && selectedMEModel.Keyers[i].AutoTransitionRate.Property != null
                        && selectedMEModel.Keyers[i].InternalTransform.Property != null
                        && selectedMEModel.Keyers[i].SplitAssign.Property != null
                        && selectedMEModel.Keyers[i].Sources.Near.Cut.ID.Property != null
                        && selectedMEModel.Keyers[i].Sources.Near.Fill.ID.Property != null
                        && SystemResources.Frame.SystemConfig.FrameVideoMode.Property != null)
                    {
                        this.KeyerListModel[i].AirState = PageHelper.GetAirState(Convert.ToInt16(selectedMEModel.Keyers[i].AirState.Property));
                        this.KeyerListModel[i].PriPartition = PageHelper.GetPriPartitionIndicator(Convert.ToInt16(selectedMEModel.Keyers[i].SplitAssign.Property));
                        this.KeyerListModel[i].SecPartition = PageHelper.GetSecPartitionIndicator(Convert.ToInt16(selectedMEModel.Keyers[i].SplitAssign.Property));
                        this.KeyerListModel[i].IdpmIndicator = PageHelper.GetIDPMIndicator(Convert.ToBoolean(selectedMEModel.Keyers[i].InternalTransform.Property));
                        this.KeyerListModel[i].NearFill = PageHelper.GetSourceNameFromLogicalSourceList(Convert.ToInt16(selectedMEModel.Keyers[i].Sources.Near.Fill.ID.Property));
                        this.KeyerListModel[i].NearCut = PageHelper.GetSourceNameFromLogicalSourceList(Convert.ToInt16(selectedMEModel.Keyers[i].Sources.Near.Cut.ID.Property));

                        Float autoTransRate = (Float)selectedMEModel.Keyers[i].AutoTransitionRate.Property;
                        this.KeyerListModel[i].AutoTransitionRate = PageHelper.GetSecFrameStringFromFloat(autoTransRate, PageHelper.GetVideoFrameRate());                    
                    }

                    if (selectedMEModel.Keyers[i].KeyerAvatar.Property != null)
                    {
                        this.KeyerListModel[i].IsEnabled = (Convert.ToInt16(selectedMEModel.Keyers[i].KeyerAvatar.Property)!= -1);
                    }
                    else
                    {
                        this.KeyerListModel[i].IsEnabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Example: meID 0 gives the ME_ text plus 1, meID 4 gives the ME_ text plus 4, and meID 3
        /// gives the PgmPst text. For meID above 4 the BME number counts from NumberOfMEPerFrame,
        /// so if that were 5, meID 5 would read BME 1.
        /// </summary>
        private static string GetMEDisplayName(int meID)
        {
            int meIndex = meID + 1;
            string name = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/ME_").InnerText + meIndex.ToString();
            if (meID == 4)        // ME3
            {
                name = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/ME_").InnerText + meID.ToString();
            }
            else if (meID == 3)   // PGM/PST
            {
                name = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/PgmPst").InnerText;
            }
            else if (meID > 4)
            {
                name = "BME " + (meID - Frame.Instance.ResourceModel.NumberOfMEPerFrame + 1).ToString();
            }
            return name;
            

        }

        /// <summary>
        /// These two helpers each decode MasterMEDID on their own, so the refresh methods that need
        /// both values decode the DID twice.
        /// </summary>
        private int GetSelectedME()
        {
            int meIndex = 0;
            int partIndex = 0;

            CPLHelper.GetPartitionID((E_DID)MasterMEDID, out meIndex, out partIndex);

            return meIndex;
        }

        private int GetSelectedPartition()
        {
            int meIndex = 0;
            int partIndex = 0;

            CPLHelper.GetPartitionID((E_DID)MasterMEDID, out meIndex, out partIndex);

            return partIndex;
        }

        /// <summary>
        /// BOTH matches either partition, while PRIMARY and SECONDARY match only their own physical
        /// partition. Enum.ToObject accepts any int, so an undefined split value falls through to
        /// false.
        /// </summary>
        private bool GetKeyerTransElementsIsEnabled(int splitAssign, int partIndex)
        {
            bool isSplitAssignMatchesPartition = false;

            eMEPartitionType splitAssignType = (eMEPartitionType)Enum.ToObject(typeof(eMEPartitionType), splitAssign);

            if (splitAssignType.Equals(eMEPartitionType.BOTH))
            {
                isSplitAssignMatchesPartition = true;
            }
            else if (partIndex == (int)ePhysicalPartitionId.PRIMARY
                && splitAssignType.Equals(eMEPartitionType.PRIMARY))
            {
                isSplitAssignMatchesPartition = true;
            }
            else if (partIndex == (int)ePhysicalPartitionId.SECONDARY
                && splitAssignType.Equals(eMEPartitionType.SECONDARY))
            {
                isSplitAssignMatchesPartition = true;
            }

            return isSplitAssignMatchesPartition;
        }

        /// <summary>
        /// Returns true only when both enum values are equal.
        /// </summary>
        private bool CompareTransitionType(eMETransitionType masterType, eMETransitionType selectedType)
        {
            bool transitionTypeIsSame = false;

            if (masterType.Equals(selectedType))
            {
                transitionTypeIsSame = true;
            }
            else
            {
                transitionTypeIsSame = false;
            }

            return transitionTypeIsSame;
        }
        
        /// <summary>
        /// Publishes the master's ME to Delegation_Model, using CPLHelper.GetMEID rather than
        /// GetPartitionID. MasterKeyer is set to keyer 0 only when none is set yet, so an earlier
        /// keyer choice survives an ME change. Clearing the master leaves MasterKeyer untouched.
        /// </summary>
        private void SetGlobalDelegateME()
        {
            if (this.MasterMEDID != 0)
            {
                int meID = 0;
                CPLHelper.GetMEID((E_DID)this.MasterMEDID, out meID, true);
                Delegation_Model.GetInstance().MasterME = SystemResources.Frame.ME[meID];

                if (Delegation_Model.GetInstance().MasterKeyer == null)
                {
                    Delegation_Model.GetInstance().MasterKeyer = SystemResources.Frame.ME[meID].Keyers[0];
                }
            }
            else
            {
                Delegation_Model.GetInstance().MasterME = null;
            }
        }

        /// <summary>
        /// Finds the display position whose primary or secondary DID equals did. If that position's
        /// primary entry is disabled, did leaves the selection and the result becomes the first
        /// remaining selection, or 0 when none remain. If it is enabled and not yet selected, did
        /// is added and returned. Example: selection [A, B], master A, and A's ME disabled leaves
        /// [B] and returns B. With no matching entry, did is returned unchanged.
        /// </summary>
        private int AutoReselectMasterMEDID( int did )
        {
            E_DID eDid = (E_DID)did;

            int newMEDID  = did;
            
            for (int i = 0; i < this.MEPriListModel.Count; i++)
            {
                MEModel secModel = GetSecListModel(i);
                if( eDid.Equals( this.MEPriListModel[i].DID ) ||
                   ( secModel != null && eDid.Equals( secModel.DID ) ) )
                {
                    // The enable test reads the primary entry even when did is the secondary DID.
                    if (this.MEPriListModel[i].IsEnabled.Equals(false))
                    {
                        // Remove the ME selection of the Disabled DID
                        this.RemovedFromSelectedPartitionList(eDid);

                        // Check if any other ME Partitions is Selected
                        if (this.SelectedPartitionList.Count == 0)
                        {
                            // No other ME Partitions Selected to set MasterMEDID
                            newMEDID = 0;
                        }
                        else
                        {
                            newMEDID = (int)this.SelectedPartitionList[0];
                        }
                    }
                    else // new focus being enabled
                    {
                        // Re-select the disableDID that was not disabled
                        if (!this.SelectedPartitionList.Contains(eDid))
                        {
                            this.AddToSelectedPartitionList(eDid);
                            newMEDID = (int)eDid;
                        }
                    }
                }
            }

            return newMEDID;
        }

        /// <summary>
        /// Secondary entries are matched by the ME index decoded from each DID, because
        /// MESecListModel skips single-partition MEs. Example: if ME 1 has one partition, the call
        /// for position 1 returns null, and ME 2's entry sits at secondary position 1.
        /// </summary>
        private MEModel GetSecListModel(int priIndex)
        {
            int priME, secME, partIndex;
            CPLHelper.GetPartitionID(this.MEPriListModel[priIndex].DID, out priME, out partIndex);
            foreach (MEModel secModel in this.MESecListModel)
            {
                CPLHelper.GetPartitionID(secModel.DID, out secME, out partIndex);
                if (secME == priME)
                {
                    return secModel;
                }
            }
            return null;
        }
        
        #endregion

        
    }
}
