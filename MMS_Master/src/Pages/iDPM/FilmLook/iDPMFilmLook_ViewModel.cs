/*
 * Holds the film look page's state for one master key. It covers the strobe and input-freeze
 * switches, one set of interpolation buttons per InterKey, the path-control buttons and three knob
 * parameter groups, and each reads its device property through the parent's MasterKey.
 * UpdateMasterKey is the entry point: it clears everything when no usable key exists, or else
 * refreshes strobe, interpolation and path in that order. MasterParam names the checked group, and
 * the groups react to its change notification, so changing it moves the knobs to another group.
 * HideFor2DPM records the selected tab and decides whether interpolation reads the DPM or the
 * resizer. One lazily created instance is shared, and its keyer areas are unsubscribed in CleanUp
 * and subscribed again in Resubscribe.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Devices;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using SharedEnums;
using UIShared.ViewModel;

namespace MMS_Master.Pages.iDPM.FilmLook
{
    /// <summary>
    /// Codes of the path type parameter.
    /// </summary>
    public enum PathCtrlType
    {
        /// <summary>
        /// Codes start at 1, so the enum's default value 0 matches no member.
        /// </summary>
        LINEAR = 1,
        S_LINEAR = 2,
        CURVE = 3
    }

    /// <summary>
    /// Page model of the film look page: strobe and input freeze, the motion thresholds, the
    /// interpolation modes and the blur path curve of the master key.
    /// </summary>
    public class iDPMFilmLook_ViewModel : PageModelBase
    {
        /// <summary>
        /// Guards lazy creation in Instance; it is static, so one lock serves every caller.
        /// </summary>
        private static readonly object syncLock = new object();
        /// <summary>
        /// Set both by Instance and by every constructor call, so a later direct construction
        /// replaces the shared object.
        /// </summary>
        private static iDPMFilmLook_ViewModel _instance;

        private iDPMMECommonModel masterKey;
        private FilmParamGroupBaseModel masterParam;
        private bool isPanelEnabled;
        private bool isKnobEnabled;
        private bool isAdjustPath;
        private Visibility hideFor2DPM = Visibility.Visible;

        /// <summary>
        /// Both keyer area singletons, keyed by tab; CleanUp and Resubscribe walk every entry.
        /// </summary>
        private Dictionary<DPMContent, iDPMTabViewModel> areas = new Dictionary<DPMContent, iDPMTabViewModel>
        {
            { DPMContent.IDPMKeyer, iDPMKeyerAreaModelME.Instance },
            { DPMContent.ResizerKeyer, ResizerKeyerAreaModelME.Instance }
        };

        /// <summary>
        /// Yields in a fixed order, iDPM keyer first and resizer keyer second, whatever order the
        /// dictionary would enumerate in.
        /// </summary>
        public IEnumerable<iDPMTabViewModel> Areas
        {
            get
            {
                yield return areas[DPMContent.IDPMKeyer];
                yield return areas[DPMContent.ResizerKeyer];
            }
        }

        public iDPMFilmLook_ViewModel()
        {
            // Assigned first so that anything reaching Instance during construction gets this
            // object.
            _instance = this;
            iDPMHelper = new iDPMFilmSetter(this);
            KnobControls = new MMS_Knob_Control[5];
            MasterKnobControl = null;
            Init();
        }

        public static iDPMFilmLook_ViewModel Instance
        {
            get
            {
                lock (syncLock)
                {
                    // Creates the model on first access; the constructor already assigns
                    // _instance, so this assignment stores the same object.
                    return _instance ?? (_instance = new iDPMFilmLook_ViewModel());
                }
            }
        }

        #region Properties

        public iDPMFilmSetter iDPMHelper { get; private set; }
        public iDPMStrobeInterKnobModel StrobeInterKnobs { get; private set; }
        public iDPMCurveKnobModel CurveKnobs { get; private set; }
        public Dictionary<iDPMFrFeature, iDPMFilmChkBoxModel> FilmChkBoxDic { get; private set; }
        public Dictionary<iDPMFrFeature, iDPMPathControlModel> PathControlDic { get; private set; }
        public Dictionary<iDPMFrFeature, FilmParamGroupBaseModel> ParamDic { get; private set; }
        public Dictionary<InterKey, List<iDPMInterFrButtonModel>> InterFrButtons { get; private set; }

        /// <summary>
        /// Null means there is no usable key; the switches, buttons and IsUpdateValid of the groups
        /// test it before they read the device.
        /// </summary>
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
        /// The setter compares by reference, and each change notifies every group, which then
        /// recomputes IsChecked and rebinds the knobs in OnParentPropertyChanged.
        /// </summary>
        public FilmParamGroupBaseModel MasterParam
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

        public bool IsKnobEnabled
        {
            get { return isKnobEnabled; }
            set
            {
                if (isKnobEnabled != value)
                {
                    isKnobEnabled = value;
                    OnPropertyChanged("IsKnobEnabled");
                }
            }
        }

        /// <summary>
        /// Toggled by UpdateAdjustPath; entering the path view puts the curve group in MasterParam.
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

        /// <summary>
        /// Visible on the iDPM tab, where video and key have separate thresholds and
        /// interpolation; Hidden on the resizer (2D) tab, which has one threshold.
        /// </summary>
        public Visibility HideFor2DPM
        {
            get { return hideFor2DPM; }
            set
            {
                if (hideFor2DPM != value)
                {
                    hideFor2DPM = value;
                    OnPropertyChanged("HideFor2DPM");
                }
            }
        }

        /// <summary>
        /// Backed by the shared iDPMCommonModel; Resubscribe raises its change by hand.
        /// </summary>
        public bool IsMultiSelect
        {
            // Reads through to the shared model on every access, so nothing is cached here; a
            // change made elsewhere reaches the view only when this name is raised, as Resubscribe
            // does.
            get { return iDPMCommonModel.Instance.IsMultiSelect; }
            set { iDPMCommonModel.Instance.IsMultiSelect = value; }
        }

        #endregion

        #region Methods

        private void Init()
        {
            StrobeInterKnobs = new iDPMStrobeInterKnobModel(this);
            CurveKnobs = new iDPMCurveKnobModel(this);

            PathControlDic = new Dictionary<iDPMFrFeature, iDPMPathControlModel>()
            {
                { iDPMFrFeature.Linear, new iDPMPathControlModel(iDPMFrFeature.Linear, this) },
                { iDPMFrFeature.SLinear, new iDPMPathControlModel(iDPMFrFeature.SLinear, this) },
                { iDPMFrFeature.Curve, new iDPMPathControlModel(iDPMFrFeature.Curve, this) },
                { iDPMFrFeature.PathHold, new iDPMPathControlModel(iDPMFrFeature.PathHold, this) },
            };

            // The names are fixed strings, not localized lookups.
            FilmChkBoxDic = new Dictionary<iDPMFrFeature, iDPMFilmChkBoxModel>()
            {
                { iDPMFrFeature.FilmStrobeOn, new iDPMFilmChkBoxModel(iDPMFrFeature.FilmStrobeOn, "Strobe", this) },
                { iDPMFrFeature.FilmInputFreeze, new iDPMFilmChkBoxModel(iDPMFrFeature.FilmInputFreeze, "Input Freeze", this) }
            };

            InterFrButtons = new Dictionary<InterKey, List<iDPMInterFrButtonModel>>();
            // One list per InterKey value, each holding adapter, frame and field in that order, so
            // index 0 of every list is the adapter button.
            foreach (InterKey key in Enum.GetValues(typeof(InterKey)))
            {
                InterFrButtons[key] = new List<iDPMInterFrButtonModel>()
                {
                    new iDPMInterFrButtonModel(key, InterFr.Adapter, this),
                    new iDPMInterFrButtonModel(key, InterFr.Frame, this),
                    new iDPMInterFrButtonModel(key, InterFr.Field, this)
                };
            }

            // The parameter models subscribe to this object in their constructors; MasterParam is
            // set last, when the knob models they write to exist.
            ParamDic = new Dictionary<iDPMFrFeature, FilmParamGroupBaseModel>()
            {
                { iDPMFrFeature.FilmStrobeOn, new iDPMStrobeParamModel(this) },
                { iDPMFrFeature.FilmThreadHold, new iDPMFilmThreadHoldParamModel(this) },
                { iDPMFrFeature.Curve, new iDPMFilmCurveParamModel(this) }
            };

            // Setting this raises MasterParam, so the strobe group, now the referenced one,
            // becomes checked while MasterKey is still null.
            MasterParam = ParamDic[iDPMFrFeature.FilmStrobeOn];
        }

        /// <summary>
        /// Unsubscribes every keyer area, then writes this page's master key into the global
        /// delegation; a null MasterKey leaves the delegation unchanged.
        /// </summary>
        public void CleanUp()
        {
            foreach (var area in areas)
            {
                area.Value.Unsubscribe();
            }
            SetGlobalMasterKey(MasterKey);
        }

        /// <summary>
        /// Undoes CleanUp: it hides each area's partition and subscribes the area again, re-reads
        /// IsMultiSelect from the shared model, and then selects the global master keyer in both
        /// areas.
        /// </summary>
        public void Resubscribe()
        {
            foreach (var area in areas)
            {
                area.Value.IsPartitionShown = false;
                area.Value.Subscribe();
            }
            OnPropertyChanged("IsMultiSelect");
            SelectGlobalDelegation();
        }

        public void SelectGlobalDelegation()
        {
            int meIndex;
            int busIndex;

            // With no global master keyer, the areas keep their selection.
            if (Delegation_Model.GetInstance().MasterKeyer != null)
            {
                // Splits the global keyer's DID into ME and bus indexes, and both areas are told
                // to select that keyer.
                CPLHelper.GetKeyerID(Delegation_Model.GetInstance().MasterKeyer.DID, out meIndex, out busIndex, true);
                iDPMKeyerAreaModelME.Instance.SelectGlobalDelegation(meIndex, busIndex, METype.Keyer);
                ResizerKeyerAreaModelME.Instance.SelectGlobalDelegation(meIndex, busIndex, METype.Keyer);
            }
        }

        /// <summary>
        /// Keyer items set MasterKeyer and background items MasterBus; a null key leaves the
        /// delegation as it is.
        /// </summary>
        public void SetGlobalMasterKey(iDPMMECommonModel item)
        {
            // Items of any other METype match no case and change nothing.
            if (item != null)
            {
                switch (item.METype)
                {
                    case BusType.Keyer:
                        // The indexes are used as given, so the item's MEIndex and BusIndex must
                        // lie within the frame's ME and keyer lists.
                        Delegation_Model.GetInstance().MasterKeyer = SystemResources.Frame.ME[item.MEIndex].Keyers[item.BusIndex];
                        break;
                    case BusType.Background:
                        Delegation_Model.GetInstance().MasterBus = SystemResources.Frame.ME[item.MEIndex].Bkgds[item.BusIndex];
                        break;
                }
            }
        }

        /// <summary>
        /// Toggles the path view. Leaving it with the curve selected falls back to the strobe
        /// group, since the curve belongs to the path view.
        /// </summary>
        public void UpdateAdjustPath()
        {
            IsAdjustPath = !IsAdjustPath;
            // Entering always selects the curve group; leaving changes the selection only when the
            // curve group is still chosen, so any other group picked while the view was open
            // stays.
            if (IsAdjustPath)
            {
                MasterParam = ParamDic[iDPMFrFeature.Curve];
            }
            else if (MasterParam == ParamDic[iDPMFrFeature.Curve])
            {
                MasterParam = ParamDic[iDPMFrFeature.FilmStrobeOn];
            }
        }

        /// <summary>
        /// A missing or collapsed key disables the page and clears the shown values.
        /// </summary>
        public void UpdateMasterKey(iDPMMECommonModel masterKey)
        {
            if (masterKey == null || masterKey.IsVisible == Visibility.Collapsed)
            {
                MasterKey = null;
                IsPanelEnabled = false;
                IsKnobEnabled = false;
                foreach (var param in ParamDic.Values)
                {
                    param.Reset();
                }
                // Returning here means the strobe, interpolation and path refreshes below never
                // run without a key.
                return;
            }

            // Assigned before the refreshes, since every one of them reads the key through the
            // parent.
            MasterKey = masterKey;
            IsPanelEnabled = true;
            UpdateStrobe();
            UpdateInterpolation();
            UpdatePathControl();
        }

        public void UpdateTabSelection(DPMContent tabPage)
        {
            // Only the resizer tab hides the video and key rows; the threshold display and the
            // interpolation buttons are refreshed because both depend on the tab.
            HideFor2DPM = (tabPage == DPMContent.ResizerKeyer) ? Visibility.Hidden : Visibility.Visible;
            ParamDic[iDPMFrFeature.FilmThreadHold].UpdateKnobDisplay();
            UpdateInterpolation();
        }

        /// <summary>
        /// Refreshes both switches, then the strobe parameter group.
        /// </summary>
        public void UpdateStrobe()
        {
            foreach (var chkBox in FilmChkBoxDic.Values)
            {
                chkBox.Update();
            }
            ParamDic[iDPMFrFeature.FilmStrobeOn].Update();
        }

        /// <summary>
        /// Every button in every InterKey list re-reads its property; with no MasterKey each keeps
        /// its last state.
        /// </summary>
        public void UpdateInterpolation()
        {
            foreach (var buttons in InterFrButtons.Values)
            {
                foreach (var button in buttons)
                {
                    button.Update();
                }
            }
            ParamDic[iDPMFrFeature.FilmThreadHold].Update();
        }

        public void UpdatePathControl()
        {
            ParamDic[iDPMFrFeature.Curve].Update();
        }

        /// <summary>
        /// Passes the refresh on to both keyer area singletons.
        /// </summary>
        public override void UpdateSystemModel(E_SystemModel systemModel)
        {
            iDPMKeyerAreaModelME.Instance.UpdateSystemModel();
            ResizerKeyerAreaModelME.Instance.UpdateSystemModel();
        }

        public void UpdateEffectState(List<iDPMMECommonModel> assignedList)
        {
            // The second argument is true on the iDPM tab and false on the resizer tab, following
            // HideFor2DPM.
            iDPMEffectStateModel.Instance.UpdateiDPMEffectState(assignedList, HideFor2DPM == Visibility.Visible);
        }

        #endregion
    }

    /// <summary>
    /// Base of the film look parameter groups (strobe, thresholds, curve). The group that is the
    /// parent's MasterParam is checked and drives the knobs.
    /// </summary>
    public abstract class FilmParamGroupBaseModel : ModelBase
    {
        /// <summary>
        /// Set by the derived classes; IsUpdateValid and OnParentPropertyChanged both read it, so
        /// it must be set before either runs.
        /// </summary>
        protected iDPMFilmLook_ViewModel parent;
        private bool isChecked;
        /// <summary>
        /// Display texts of up to two values of the group.
        /// </summary>
        private string value1, value2;

        public abstract iDPMFrFeature Type { get; }
        public abstract void Update();
        public abstract void UpdateKnobDisplay();
        public abstract void UpdateKnobProperty();
        public abstract void Reset();

        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }
        public string Value1
        {
            get { return value1; }
            set { if (value1 != value) { value1 = value; OnPropertyChanged("Value1"); } }
        }
        public string Value2
        {
            get { return value2; }
            set { if (value2 != value) { value2 = value; OnPropertyChanged("Value2"); } }
        }

        /// <summary>
        /// False while the page has no master key; derived updates can test it before they read
        /// device properties.
        /// </summary>
        protected bool IsUpdateValid
        {
            get { return (parent.MasterKey != null); }
        }

        /// <summary>
        /// A missing property or value gives null.
        /// </summary>
        public string GetValueFromProperty(IProperty prop)
        {
            string val = null;
            if (prop != null && prop.Property != null)
            {
                // The text is ToString of the raw value; for example, a stored 50 gives "50".
                val = prop.Property.ToString();
            }
            return val;
        }

        /// <summary>
        /// IsChecked follows parent.MasterParam (by reference); the checked group then sets up and
        /// binds the knobs.
        /// </summary>
        protected void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only MasterParam changes matter; the handler runs in every subscribed group, so the
            // newly referenced group becomes checked and every other one is unchecked.
            if (e.PropertyName.Equals("MasterParam"))
            {
                IsChecked = (parent.MasterParam == this);
                UpdateKnobDisplay();
                UpdateKnobProperty();
            }
        }
    }

    /// <summary>
    /// The strobe and input-freeze switches. Set writes the opposite of the shown state, so
    /// pressing toggles.
    /// </summary>
    public class iDPMFilmChkBoxModel : ModelBase
    {
        private iDPMFilmLook_ViewModel parent;
        private bool isChecked;

        public iDPMFrFeature Type { get; private set; }
        public string Name { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public iDPMFilmChkBoxModel(iDPMFrFeature type, string name, iDPMFilmLook_ViewModel parent)
        {
            Type = type;
            Name = name;
            this.parent = parent;
        }

        /// <summary>
        /// Any Type other than FilmStrobeOn maps to the freeze state; the result is null when the
        /// item has no DPM.
        /// </summary>
        private IProperty GetProperty(iDPMMECommonModel item)
        {
            DPM dpm = item.DPMDevice;
            if (dpm == null)
                return null;
            return (Type == iDPMFrFeature.FilmStrobeOn) ? dpm.Strobe.Enable : dpm.Freeze.State;
        }

        public void Update()
        {
            if (parent.MasterKey != null)
            {
                IProperty prop = GetProperty(parent.MasterKey);
                if (prop != null && prop.Property != null)
                {
                    // Convert.ToBoolean takes the raw value, so a nonzero number, for example,
                    // gives true.
                    IsChecked = Convert.ToBoolean(prop.Property);
                }
            }
        }

        /// <summary>
        /// The caller passes the target item, and each item it is called for receives the same
        /// value, the inverse of the shown state; for example, shown false writes true to all of
        /// them.
        /// </summary>
        public void Set(iDPMMECommonModel item)
        {
            IProperty prop = GetProperty(item);
            if (prop != null)
            {
                prop.Property = !IsChecked;
            }
        }
    }

    /// <summary>
    /// One interpolation choice (adapter, frame or field) for video, key or the resizer key.
    /// On the iDPM tab video and key are the DPM's interpolation; on the resizer tab all three
    /// are the resizer's.
    /// </summary>
    public class iDPMInterFrButtonModel : ModelBase
    {
        private iDPMFilmLook_ViewModel parent;
        private bool isChecked;

        public InterKey Key { get; private set; }
        public InterFr Mode { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public iDPMInterFrButtonModel(InterKey key, InterFr mode, iDPMFilmLook_ViewModel parent)
        {
            Key = key;
            Mode = mode;
            this.parent = parent;
        }

        private IProperty GetProperty(iDPMMECommonModel item)
        {
            // The tab is taken from HideFor2DPM: anything other than Visible counts as the resizer
            // tab.
            bool isResizer = parent.HideFor2DPM != Visibility.Visible;
            // ResizerKey always reads the resizer, even on the iDPM tab; on the resizer tab, Video
            // and Key map to the resizer's own modes.
            if (isResizer || Key == InterKey.ResizerKey)
            {
                ResizerInterpolation interpolation = item.Resizer != null ? item.Resizer.Interpolation : null;
                if (interpolation == null)
                    return null;
                switch (Key)
                {
                    case InterKey.Video: return interpolation.VideoMode;
                    case InterKey.Key: return interpolation.KeyMode;
                    // The default covers ResizerKey and any other key value.
                    default: return interpolation.ResizerKeyMode;
                }
            }

            DPM dpm = item.DPMDevice;
            if (dpm == null || dpm.Interpolation == null)
                return null;
            // Every key other than Video, Key included, maps to the DPM's key mode here.
            return (Key == InterKey.Video) ? dpm.Interpolation.VideoMode : dpm.Interpolation.KeyMode;
        }

        public void Update()
        {
            if (parent.MasterKey != null)
            {
                IProperty prop = GetProperty(parent.MasterKey);
                if (prop != null && prop.Property != null)
                {
                    // Checked when the stored code equals this button's InterFr code; for example,
                    // a stored 2 checks the button whose Mode casts to 2.
                    IsChecked = (Convert.ToInt16(prop.Property) == (short)Mode);
                }
            }
        }

        public void SetValue(iDPMMECommonModel item)
        {
            IProperty prop = GetProperty(item);
            if (prop != null)
            {
                // Writes the mode's short code; the other buttons of the same key change state
                // only on their next Update.
                prop.Property = (short)Mode;
            }
        }
    }
}
