/*
 * Drives the split and mirror page for the iDPM keyer through a single shared view model. The view
 * model keeps one master key and the selected parameter group. The checkbox and parameter models
 * subscribe to its PropertyChanged event. When "MasterKey" changes, they re-read their values from
 * that key's State. When "MasterParam" changes, the parameter models decide which of them owns the
 * five shared knobs, then set the knob titles, ranges and bound properties. Tab visibility, the
 * adjust-path toggle and knob enablement are switched by the Update methods, which other code
 * calls when device state changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using UIShared.ViewModel;
using Devices;
using MMS_Master.Pages.Shared;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Localization;
using SharedEnums;

namespace MMS_Master.Pages.iDPM.SplitMirror
{
    public class iDPMSplitMirror_ViewModel : PageModelBase
    {
        #region Delegations

        private bool isAdjustPath = false;
        /// <summary>
        /// Yields only the keyer area, so bindings see a one-element sequence taken from the areas
        /// dictionary.
        /// </summary>
        public IEnumerable<iDPMTabViewModel> Areas
        {
            get
            {
                yield return areas[DPMContent.IDPMKeyer];
            }
        }
        /// <summary>
        /// Toggled only through UpdateAdjustPath, which also swaps which of the two PathControlTab
        /// entries is visible.
        /// </summary>
        public bool IsAdjustPath
        {
            get { return isAdjustPath; }
            set
            {
                if (isAdjustPath != value)
                {
                    isAdjustPath = value;
                    OnPropertyChanged("IsAdjustPath");
                }
            }
        }

        private bool isPanelEnabled = false;
        public bool IsPanelEnabled
        {
            get { return isPanelEnabled; }
            set
            {
                if (isPanelEnabled != value)
                {
                    isPanelEnabled = value;
                    OnPropertyChanged("IsPanelEnabled");
                }
            }
        }

        /// <summary>
        /// Not stored here: it reads and writes the shared iDPMCommonModel, so its value can change
        /// elsewhere without this class raising PropertyChanged. Resubscribe raises it by hand for
        /// that reason.
        /// </summary>
        public bool IsMultiSelect
        {
            get { return iDPMCommonModel.Instance.IsMultiSelect; }
            set { iDPMCommonModel.Instance.IsMultiSelect = value; }
        }

        /// <summary>
        /// Changing this raises "MasterKey", which makes every checkbox and parameter model re-read
        /// its values from the new key's State.
        /// </summary>
        private iDPMMECommonModel masterKey;
        public iDPMMECommonModel MasterKey
        {
            get { return masterKey; }
            set
            {
                if (masterKey != value)
                {
                    masterKey = value;
                    OnPropertyChanged("MasterKey");
                }
            }
        }
        /// <summary>
        /// Changing this raises "MasterParam". Each parameter model then sets IsChecked to whether
        /// its Type matches, and the matching model takes over the knob titles, ranges and
        /// properties.
        /// </summary>
        private ParamType masterParam = ParamType.None;
        public ParamType MasterParam
        {
            get { return masterParam; }
            set
            {
                if (masterParam != value)
                {
                    masterParam = value;
                    OnPropertyChanged("MasterParam");
                }
            }
        }

        public iDPMSplitSetter iDPMHelper { get; private set; }
        public iDPMKnobPanelModel KnobControl { get; private set; }
        public List<iDPMSplitMirrorTabModel> PathControlTab { get; private set; }
        public Dictionary<FrSplitFeature, iDPMChkBoxModel> ChkBoxDic { get; private set; }
        public Dictionary<ParamType, iDPMParameterBaseModel> ParamDic { get; private set; }
        public Dictionary<iDPMFrFeature, iDPMPathControlModel> PathControlDic { get; private set; }
        /// <summary>
        /// Yields just the four mirror checkboxes in the order top, right, left, bottom.
        /// DoubleImage and SlitsOn are left out, though they are still in ChkBoxDic.
        /// </summary>
        public IEnumerable<iDPMChkBoxModel> Splits
        {
            get
            {
                yield return ChkBoxDic[FrSplitFeature.MirrorTop];
                yield return ChkBoxDic[FrSplitFeature.MirrorRight];
                yield return ChkBoxDic[FrSplitFeature.MirrorLeft];
                yield return ChkBoxDic[FrSplitFeature.MirrorBottom];
            }
        }
        #endregion

        #region Implementation 
        /// <summary>
        /// Sets _instance before Init, so Instance returns this object even when the page is built
        /// without going through Instance.
        /// </summary>
        public iDPMSplitMirror_ViewModel()
        {
            _instance = this;
            this.iDPMHelper = new iDPMSplitSetter(this);
            this.KnobControls = new CustomControls.MMS_Knob_Control[5];
            this.MasterKnobControl = null;
            this.Init();
        }

        private static readonly Object syncLock = new Object();
        private static iDPMSplitMirror_ViewModel _instance;
        private Dictionary<DPMContent, iDPMTabViewModel> areas = new Dictionary<DPMContent, iDPMTabViewModel>()
        {
            { DPMContent.IDPMKeyer, iDPMKeyerAreaModelME.Instance },
        };

        /// <summary>
        /// Creates the instance under syncLock on first access. A second thread waits and then sees
        /// the object that already exists.
        /// </summary>
        public static iDPMSplitMirror_ViewModel Instance
        {
            get
            {
                lock (syncLock)
                {
                    if (_instance == null)
                    {
                        _instance = new iDPMSplitMirror_ViewModel();
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Build order matters. ChkBoxDic and ParamDic subscribe to PropertyChanged in their
        /// constructors. KnobControl must exist before MasterParam is set, because that setter
        /// triggers SplitParamModel.UpdateKnobDisplay, which reads KnobControl.Knobs.
        /// </summary>
        private void Init()
        {
            //set model map
            PathControlTab = new List<iDPMSplitMirrorTabModel>()
            {
                new iDPMSplitMirrorTabModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/ClearsEnables").InnerText, this),
                new iDPMSplitMirrorTabModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/SplitsMirrors/SplitsMirrors").InnerText, this)
            };
            // Starts outside adjust-path mode: the clears/enables tab is shown and the
            // splits/mirrors tab is hidden, matching isAdjustPath being false.
            this.PathControlTab[0].IsVisible = Visibility.Visible;
            this.PathControlTab[1].IsVisible = Visibility.Collapsed;

            this.PathControlDic = new Dictionary<iDPMFrFeature, iDPMPathControlModel>()
            {
                { iDPMFrFeature.Linear, new iDPMPathControlModel(iDPMFrFeature.Linear, this) },
                { iDPMFrFeature.SLinear, new iDPMPathControlModel(iDPMFrFeature.SLinear, this) },
                { iDPMFrFeature.Curve, new iDPMPathControlModel(iDPMFrFeature.Curve, this) },
                { iDPMFrFeature.PathHold, new iDPMPathControlModel(iDPMFrFeature.PathHold, this) },
            };

            this.ChkBoxDic = new Dictionary<FrSplitFeature, iDPMChkBoxModel>()
            {
                { FrSplitFeature.DoubleImage, new iDPMChkBoxModel(FrSplitFeature.DoubleImage, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/SplitsMirrors/DoubleImage").InnerText,this) },
                { FrSplitFeature.SlitsOn, new iDPMChkBoxModel(FrSplitFeature.SlitsOn, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/SplitsMirrors/SplitsOn").InnerText,this) },
                { FrSplitFeature.MirrorLeft, new iDPMChkBoxModel(FrSplitFeature.MirrorLeft, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/SplitsMirrors/MirrorLeft").InnerText,this) },
                { FrSplitFeature.MirrorRight, new iDPMChkBoxModel(FrSplitFeature.MirrorRight,LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/SplitsMirrors/MirrorRight").InnerText,this) },
                { FrSplitFeature.MirrorBottom, new iDPMChkBoxModel(FrSplitFeature.MirrorBottom, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/SplitsMirrors/MirrorBottom").InnerText,this) },
                { FrSplitFeature.MirrorTop, new iDPMChkBoxModel(FrSplitFeature.MirrorTop, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/SplitsMirrors/MirrorTop").InnerText, this) },
            };

            this.ParamDic = new Dictionary<ParamType, iDPMParameterBaseModel>()
            {
                { ParamType.Splits, new SplitParamModel(this) },
                { ParamType.SeparateSides, new SeparateSidesParamModel(this) },
                { ParamType.Curve, new iDPMCurveParamModel(this) } 
            };

            this.KnobControl = new iDPMKnobPanelModel(this);
            // MasterParam starts at None, so this assignment always raises "MasterParam".
            // SplitParamModel then gets IsChecked true and titles the knobs. MasterKey is still
            // null, so no knob properties are bound yet.
            this.MasterParam = ParamType.Splits;
        }

        /// <summary>
        /// Unsubscribes every area, then writes the current MasterKey back as the global
        /// delegation. A null MasterKey leaves the global delegation unchanged.
        /// </summary>
        public void CleanUp()
        {
            foreach (KeyValuePair<DPMContent, iDPMTabViewModel> value in areas)
            {
                value.Value.Unsubscribe();
            }
            this.SetGlobalMasterKey(MasterKey);
        }

        /// <summary>
        /// Each area's partition view is reset to hidden before it subscribes again. Afterwards
        /// IsMultiSelect is re-announced and the area selection is synced to the global master
        /// keyer.
        /// </summary>
        public void Resubscribe()
        {
            foreach (KeyValuePair<DPMContent, iDPMTabViewModel> value in areas)
            {
                value.Value.IsPartitionShown = false;
                value.Value.Subscribe();
            }
            this.OnPropertyChanged("IsMultiSelect");
            SelectGlobalDelegation();
        }

        /// <summary>
        /// Does nothing when no global master keyer is set. Otherwise the keyer's DID is split into
        /// ME and bus indices, and the same pair is selected in the ME keyer area and, when
        /// DisplayBMEs is true, in the BME keyer area.
        /// </summary>
        public void SelectGlobalDelegation()
        {
            int meIndex = 0;
            int busIndex = 0;

            if (Delegation_Model.GetInstance().MasterKeyer != null)
            {
                CPLHelper.GetKeyerID(Delegation_Model.GetInstance().MasterKeyer.DID, out meIndex, out busIndex);
                iDPMKeyerAreaModelME.Instance.SelectGlobalDelegation(meIndex,busIndex);
                if(DisplayBMEs)
                {
                    iDPMKeyerAreaModelBME.Instance.SelectGlobalDelegation(meIndex, busIndex);
                }              
            }
        }

        /// <summary>
        /// Only Keyer and Background types update the delegation, and each writes just its own
        /// MasterKeyer or MasterBus slot. Any other METype, or a null item, changes nothing.
        /// </summary>
        public void SetGlobalMasterKey(iDPMMECommonModel item)
        {
            if (item != null)
            {
                switch (item.METype)
                {
                    case BusType.Keyer:
                        // Indexes the frame directly with MEIndex and BusIndex, so both must be
                        // valid for the current frame or the lookup will throw.
                        Delegation_Model.GetInstance().MasterKeyer = SystemResources.Frame.ME[item.MEIndex].Keyers[item.BusIndex];
                        return;
                    case BusType.Background:
                        int index = item.BusIndex;
                        Delegation_Model.GetInstance().MasterBus = SystemResources.Frame.ME[item.MEIndex].Bkgds[index];
                        return;
                }
            }
        }

        /// <summary>
        /// Flips the mode, then shows the tab that belongs to it: tab 1 (splits/mirrors) in
        /// adjust-path mode, tab 0 (clears/enables) otherwise.
        /// </summary>
        public void UpdateAdjustPath()
        {
            this.IsAdjustPath = !isAdjustPath;
            if (IsAdjustPath)
            {
                this.PathControlTab[0].IsVisible = Visibility.Collapsed;
                this.PathControlTab[1].IsVisible = Visibility.Visible;
            }
            else
            {
                this.PathControlTab[0].IsVisible = Visibility.Visible;
                this.PathControlTab[1].IsVisible = Visibility.Collapsed;
                // On leaving adjust-path mode with Curve selected, the selection falls back to
                // Splits, and the knobs are enabled only if the SlitsOn checkbox is ticked.
                // Setting MasterParam re-runs the parameter models' knob setup.
                if (MasterParam == ParamType.Curve)
                {
                    MasterParam = ParamType.Splits;
                    KnobControl.IsEnabled = ChkBoxDic[FrSplitFeature.SlitsOn].IsChecked;
                }
            }
        }

        /// <summary>
        /// Only the Curve parameter model is refreshed. The split checkboxes and split parameters
        /// have their own Update methods.
        /// </summary>
        public void UpdatePathControl()
        {
            this.ParamDic[ParamType.Curve].Update();
        }

        /// <summary>
        /// Re-reads every checkbox from the master key. While Curve is selected, knob enablement is
        /// left as it is; otherwise it follows the SlitsOn checkbox.
        /// </summary>
        public void UpdateSplitsFr()
        {
            foreach (var value in ChkBoxDic)
            {
                value.Value.Update();
            }
            if (MasterParam != ParamType.Curve)
            {
                this.KnobControl.IsEnabled = ChkBoxDic[FrSplitFeature.SlitsOn].IsChecked;
            }
        }

        /// <summary>
        /// Refreshes both split parameter groups, not just the selected one, so their Value texts
        /// stay current when the user switches between them.
        /// </summary>
        public void UpdateSplitsParam()
        {
            this.ParamDic[ParamType.Splits].Update();
            this.ParamDic[ParamType.SeparateSides].Update();
        }

        /// <summary>
        /// A collapsed key counts the same as no key: the panel and knobs are disabled. A visible
        /// key enables both, regardless of the SlitsOn checkbox. Assigning MasterKey makes the
        /// child models refresh from the new key through PropertyChanged.
        /// </summary>
        public void UpdateMasterKey(iDPMMECommonModel masterKey)
        {
            if (masterKey == null || masterKey.IsVisible == Visibility.Collapsed)
            {
                this.MasterKey = null;
                this.IsPanelEnabled = false;
                this.KnobControl.IsEnabled = false;
            }
            else
            {
                this.MasterKey = masterKey;
                this.IsPanelEnabled = true;
                this.KnobControl.IsEnabled = true;
            }
        }
        /// <summary>
        /// The systemModel argument is not used. Only the ME keyer area is told to refresh.
        /// </summary>
        public override void UpdateSystemModel(E_SystemModel systemModel)
        {
            iDPMKeyerAreaModelME.Instance.UpdateSystemModel();
        }

        /// <summary>
        /// Forwards the list unchanged to the shared effect-state model.
        /// </summary>
        public void UpdateEffectState(List<iDPMMECommonModel> assignedList)
        {
            iDPMEffectStateModel.Instance.UpdateiDPMEffectState(assignedList);
        }
        #endregion
    }

    /// <summary>
    /// Holds the caption and visibility of one of the two path tabs. The view model swaps their
    /// IsVisible values between Visible and Collapsed.
    /// </summary>
    public class iDPMSplitMirrorTabModel : ModelBase
    {
        private iDPMSplitMirror_ViewModel parent;
        private Visibility isVisible;

        public string Name { get; private set; }
        public Visibility IsVisible
        {
            get { return isVisible; }
            set
            {
                if (isVisible != value)
                {
                    isVisible = value;
                    OnPropertyChanged("IsVisible");
                }
            }
        }

        public iDPMSplitMirrorTabModel(string name, iDPMSplitMirror_ViewModel parent) 
        {
            this.parent = parent;
            this.Name = name;
        }
    }

    /// <summary>
    /// A checked flag for one path type. The view model creates one for each of Linear, SLinear,
    /// Curve and PathHold.
    /// </summary>
    public class iDPMPathControlModel : ModelBase
    {
        private iDPMSplitMirror_ViewModel parent;

        public iDPMFrFeature Type { get; private set; }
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

        public iDPMPathControlModel(iDPMFrFeature type, iDPMSplitMirror_ViewModel parent) 
        {
            this.Type = type;
            this.parent = parent;
        }
    }

    /// <summary>
    /// One split or mirror checkbox. Its Type is turned into a device parameter through
    /// iDPMHelper.Dic, and that parameter is looked up in a key's State.
    /// </summary>
    public class iDPMChkBoxModel : ModelBase
    {
        private bool isChecked;
        private iDPMSplitMirror_ViewModel parent;

        public string Name { get; private set; }
        public FrSplitFeature Type { get; private set; }       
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

        public iDPMChkBoxModel(FrSplitFeature type, string name, iDPMSplitMirror_ViewModel parent) 
        {
            Name = name;
            Type = type;
            this.parent = parent;
            // Subscribes at construction, so every checkbox refreshes itself whenever the view
            // model's MasterKey changes.
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterKey"))
            {
                Update();
            }            
        }

        /// <summary>
        /// Writes the inverse of the displayed IsChecked into the given model's property, and only
        /// if that property already holds a value. IsChecked itself is not changed here; it follows
        /// later through Update. Example: shown unchecked, the property becomes true.
        /// </summary>
        public void SetValue(iDPMMECommonModel model)
        {
            IProperty prop = model.State[parent.iDPMHelper.Dic[this.Type]];
            if (prop.Property != null)
            {
                prop.Property = !IsChecked;
            }
        }
        /// <summary>
        /// Does nothing without a master key or when the property holds null, so IsChecked keeps
        /// its previous value. Otherwise the property is converted with Convert.ToBoolean, so a
        /// stored true, or a nonzero number, shows as checked.
        /// </summary>
        public void Update()
        {
            if (this.parent.MasterKey != null)
            {
                IProperty prop = this.parent.MasterKey.State[parent.iDPMHelper.Dic[Type]];
                if (prop.Property != null)
                {
                    IsChecked = System.Convert.ToBoolean(prop.Property);
                }            
            }                
        }
    }

    /// <summary>
    /// Base for the parameter groups. Each group shows up to five values as text (Value1 to Value3
    /// here, more in subclasses) and, when it is the selected MasterParam, drives the shared knob
    /// panel.
    /// </summary>
    public abstract class iDPMParameterBaseModel : ModelBase
    {
        protected iDPMSplitMirror_ViewModel parent;
        private bool isChecked;
        private string value1;
        private string value2;
        private string value3;

        public abstract ParamType Type { get; }
        public abstract void UpdateKnobDisplay();
        public abstract void UpdateKnobProperty();
        public abstract void Update();
        /// <summary>
        /// Every Update and UpdateKnobProperty in the subclasses checks this first, because they
        /// dereference MasterKey.State.
        /// </summary>
        protected bool IsUpdateValid
        {
            get { return this.parent.MasterKey != null; }
        }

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

        public string Value3
        {
            get { return value3; }
            set
            {
                if (value3 != value)
                {
                    value3 = value;
                    OnPropertyChanged("Value3");
                }
            }
        }
        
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

        /// <summary>
        /// Returns null when the property holds no value, so the bound text clears instead of
        /// showing a stale value. Otherwise it returns the value's ToString, for example 100
        /// becomes "100".
        /// </summary>
        public string GetValueFromProperty(IProperty prop)
        {
            string strValue = null;
            if (prop.Property != null)
            {
                strValue = prop.Property.ToString();
            }
            return strValue;
        }

        /// <summary>
        /// All parameter models get every "MasterParam" change, but IsChecked becomes true only for
        /// the model whose Type matches. The unselected models skip the knob setup, because
        /// UpdateKnobDisplay and UpdateKnobProperty are both gated by IsChecked.
        /// </summary>
        protected void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterKey"))
            {
                Update();
            }
            else if (e.PropertyName.Equals("MasterParam"))
            {
                IsChecked = parent.MasterParam == Type;
                UpdateKnobDisplay();
            }
        }
    }
    
    /// <summary>
    /// The Splits group: horizontal and vertical center, horizontal and vertical separation, and
    /// all-sides separation, shown in Value1 to Value5 and on knobs 0 to 4 in that order.
    /// </summary>
    public class SplitParamModel : iDPMParameterBaseModel
    {
        public override ParamType Type { get { return ParamType.Splits; } }

        private string value4;
        private string value5;
        public string Value5
        {
            get { return value5; }
            set
            {
                if (value5 != value)
                {
                    value5 = value;
                    OnPropertyChanged("Value5");
                }
            }
        }

        public string Value4
        {
            get { return value4; }
            set
            {
                if (value4 != value)
                {
                    value4 = value;
                    OnPropertyChanged("Value4");
                }
            }
        }

        private enum FrType
        {
            HCenter,
            VCenter,
            HSep,
            VSep,
            All
        }

        /// <summary>
        /// Maps each split value to the device parameter ID used to index the master key's State.
        /// </summary>
        private Dictionary<FrType, E_PID> dic = new Dictionary<FrType, E_PID>()
        {
            { FrType.HCenter, E_PID.KEY_FRHCENTER},
            { FrType.VCenter, E_PID.KEY_FRVCENTER},
            { FrType.HSep, E_PID.KEY_FRHSEP},
            { FrType.VSep, E_PID.KEY_FRVSEP},
            { FrType.All, E_PID.KEY_FRALLSEP},
        };

        public SplitParamModel(iDPMSplitMirror_ViewModel parent) 
        {
            this.parent = parent;        
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        /// <summary>
        /// Refreshes all five texts from the master key, then rebinds the knobs. The rebind takes
        /// effect only if this group is the selected one.
        /// </summary>
        public override void Update()
        {
            if (IsUpdateValid)
            {
                Value1 = GetValueFromProperty(parent.MasterKey.State[dic[FrType.HCenter]]);
                Value2 = GetValueFromProperty(parent.MasterKey.State[dic[FrType.VCenter]]);
                Value3 = GetValueFromProperty(parent.MasterKey.State[dic[FrType.HSep]]);
                Value4 = GetValueFromProperty(parent.MasterKey.State[dic[FrType.VSep]]);
                Value5 = GetValueFromProperty(parent.MasterKey.State[dic[FrType.All]]);
                UpdateKnobProperty();
            }
        }

        /// <summary>
        /// Assumes the knob panel has at least five knobs. Centers move in steps of 1, with
        /// horizontal at ±17 and vertical at ±10. The three separations move in steps of 100 within
        /// ±2000. Knob 4 is shown again, because the SeparateSides group hides it.
        /// </summary>
        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                List<iDPMKnobBaseModel> knobModels = parent.KnobControl.Knobs;
                knobModels[0].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/SplitsMirrors/HorCenter").InnerText;
                knobModels[1].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/SplitsMirrors/VertCenter").InnerText;
                knobModels[2].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/SplitsMirrors/HorSep").InnerText;
                knobModels[3].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/SplitsMirrors/VertSep").InnerText;
                knobModels[4].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/SplitsMirrors/AllSep").InnerText;

                knobModels[0].Interval = 1;
                knobModels[0].ValueMax = 17;
                knobModels[0].ValueMin = -17;
                knobModels[1].Interval = 1;
                knobModels[1].ValueMax = 10;
                knobModels[1].ValueMin = -10;
                for (int i = 2; i < 5; i++)
                {
                    knobModels[i].Interval = 100;
                    knobModels[i].ValueMax = 2000;
                    knobModels[i].ValueMin = -2000;
                }
                knobModels[3].IsVisible = Visibility.Visible;
                knobModels[4].IsVisible = Visibility.Visible;
            }
            UpdateKnobProperty();
        }

        /// <summary>
        /// Binds each knob directly to the master key's State property, so knob changes act on the
        /// current key. It skips the binding when there is no key or this group is not selected.
        /// </summary>
        public override void UpdateKnobProperty()
        {
            if (IsUpdateValid && IsChecked)
            {
                List<iDPMKnobBaseModel> knobModels = parent.KnobControl.Knobs;
                knobModels[0].Prop = parent.MasterKey.State[dic[FrType.HCenter]];
                knobModels[1].Prop = parent.MasterKey.State[dic[FrType.VCenter]];
                knobModels[2].Prop = parent.MasterKey.State[dic[FrType.HSep]];
                knobModels[3].Prop = parent.MasterKey.State[dic[FrType.VSep]];
                knobModels[4].Prop = parent.MasterKey.State[dic[FrType.All]];
            }
            
        }
    }

    /// <summary>
    /// The SeparateSides group: top, bottom, left and right separation, in Value1 to Value4 and on
    /// knobs 0 to 3.
    /// </summary>
    public class SeparateSidesParamModel : iDPMParameterBaseModel
    {
        public override ParamType Type { get { return ParamType.SeparateSides; } }

        private string value4;
        public string Value4
        {
            get { return value4; }
            set
            {
                if (value4 != value)
                {
                    value4 = value;
                    OnPropertyChanged("Value4");
                }
            }
        }

        private enum FrType
        {
            Top,
            Bottom,
            Left,
            Right
        }

        /// <summary>
        /// Maps each side to the device parameter ID used to index the master key's State.
        /// </summary>
        private Dictionary<FrType, E_PID> dic = new Dictionary<FrType, E_PID>()
        {
            { FrType.Top, E_PID.KEY_FRTOPSEP},
            { FrType.Bottom, E_PID.KEY_FRBOTSEP},
            { FrType.Left, E_PID.KEY_FRLEFSEP},
            { FrType.Right, E_PID.KEY_FRRIGSEP},
        };

        public SeparateSidesParamModel(iDPMSplitMirror_ViewModel parent) 
        {
            this.parent = parent;        
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        /// <summary>
        /// Same pattern as the splits group: refresh the four texts, then rebind the knobs if this
        /// group is the selected one.
        /// </summary>
        public override void Update()
        {
            if (IsUpdateValid)
            {
                Value1 = GetValueFromProperty(parent.MasterKey.State[dic[FrType.Top]]);
                Value2 = GetValueFromProperty(parent.MasterKey.State[dic[FrType.Bottom]]);
                Value3 = GetValueFromProperty(parent.MasterKey.State[dic[FrType.Left]]);
                Value4 = GetValueFromProperty(parent.MasterKey.State[dic[FrType.Right]]);
                UpdateKnobProperty();
            }
        }

        /// <summary>
        /// All four sides use a step of 100 within ±2000. Knob 4 is collapsed because this group
        /// has only four values.
        /// </summary>
        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                List<iDPMKnobBaseModel> knobModels = parent.KnobControl.Knobs;
                knobModels[0].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/SplitsMirrors/Top").InnerText;
                knobModels[1].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/SplitsMirrors/Bottom").InnerText;
                knobModels[2].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/SplitsMirrors/Left").InnerText;
                knobModels[3].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/SplitsMirrors/Right").InnerText;
                for (int i = 0; i < 4; i++)
                {
                    knobModels[i].Interval = 100;
                    knobModels[i].ValueMax = 2000;
                    knobModels[i].ValueMin = -2000;
                }
                knobModels[3].IsVisible = Visibility.Visible;
                knobModels[4].IsVisible = Visibility.Collapsed;
            }
            UpdateKnobProperty();
        }

        /// <summary>
        /// Knob 4 gets a null Prop so it no longer points at the all-sides property left over from
        /// the splits group.
        /// </summary>
        public override void UpdateKnobProperty()
        {
            if (IsUpdateValid && IsChecked)
            {
                List<iDPMKnobBaseModel> knobModels = parent.KnobControl.Knobs;
                knobModels[0].Prop = parent.MasterKey.State[dic[FrType.Top]];
                knobModels[1].Prop = parent.MasterKey.State[dic[FrType.Bottom]];
                knobModels[2].Prop = parent.MasterKey.State[dic[FrType.Left]];
                knobModels[3].Prop = parent.MasterKey.State[dic[FrType.Right]];
                knobModels[4].Prop = null;
            }
        }
    }
}
