/*
 * Drives the Kurl page from the master key's DPM Kurl device. UpdateMasterKey accepts only a
 * visible key that has a DPM; UpdateKurlMode then maps the device's mode code back to a KurlMode,
 * and UpdateParams refreshes the modulation-mode, pattern and switch models and every fixed
 * parameter group. UpdatePathControl refreshes the curve group on its own. The pattern and
 * feature-switch models pick the device property they read by the current KurlMode, so the mode
 * must be read before they update. MasterParam selects one group, which binds its properties to
 * the five shared knobs of KnobPanel when the change notification reaches it.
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

namespace MMS_Master.Pages.iDPM.Kurl
{
    /// <summary>
    /// Page model of the iDPM Kurl page: the Kurl mode of the master key's DPM and, for the chosen
    /// mode, its pattern, switches and parameter groups, and the Kurl path.
    /// </summary>
    public class iDPMKurl_ViewModel : PageModelBase
    {
        private static readonly object syncLock = new object();
        private static iDPMKurl_ViewModel _instance;

        private iDPMMECommonModel masterKey;
        /// <summary>
        /// Starts at None, so the assignment in Init differs and raises the change.
        /// </summary>
        private ParamType masterParam = ParamType.None;
        /// <summary>
        /// Stays None until UpdateKurlMode reads a code that the helper's map knows.
        /// </summary>
        private KurlMode kurlMode = KurlMode.None;
        private bool isPanelEnabled;
        private bool isAdjustPath;

        /// <summary>
        /// Holds only the iDPM keyer area, so CleanUp and Resubscribe touch just that one.
        /// </summary>
        private Dictionary<DPMContent, iDPMTabViewModel> areas = new Dictionary<DPMContent, iDPMTabViewModel>
        {
            { DPMContent.IDPMKeyer, iDPMKeyerAreaModelME.Instance }
        };

        public IEnumerable<iDPMTabViewModel> Areas
        {
            get { yield return areas[DPMContent.IDPMKeyer]; }
        }

        public iDPMKurl_ViewModel()
        {
            // Assigned first so that anything reaching Instance during construction gets this
            // object.
            _instance = this;
            // Must come before Init, which builds the mode buttons from
            // iDPMHelper.kurlEnumToValue.
            iDPMHelper = new iDPMKurlSetter(this);
            KnobControls = new MMS_Knob_Control[5];
            MasterKnobControl = null;
            Init();
        }

        /// <summary>
        /// The page sets a new model as its DataContext and then reads this, so both are the same
        /// object.
        /// </summary>
        public static iDPMKurl_ViewModel Instance
        {
            get
            {
                lock (syncLock)
                {
                    return _instance ?? (_instance = new iDPMKurl_ViewModel());
                }
            }
        }

        #region Properties

        public iDPMKurlSetter iDPMHelper { get; private set; }
        public iDPMKnobPanelModel KnobPanel { get; private set; }
        public List<iDPMKurlModeModel> Modes { get; private set; }
        public List<iDPMKurlModModeModel> ModModes { get; private set; }
        public List<iDPMPatternModel> Patterns { get; private set; }
        public List<iDPMKurlChkBoxBaseModel> ChkBoxes { get; private set; }
        public Dictionary<ParamType, iDPMKurlGroupBaseModel> ParamGroup { get; private set; }
        public Dictionary<iDPMFrFeature, iDPMPathControlModel> PathControlDic { get; private set; }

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

        /// <summary>
        /// The master key's Kurl mode, as last read from the device.
        /// </summary>
        public KurlMode KurlMode
        {
            get { return kurlMode; }
            set
            {
                if (kurlMode != value)
                {
                    kurlMode = value;
                    OnPropertyChanged("KurlMode");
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

        public bool IsMultiSelect
        {
            get { return iDPMCommonModel.Instance.IsMultiSelect; }
            set { iDPMCommonModel.Instance.IsMultiSelect = value; }
        }

        /// <summary>
        /// The master key's Kurl device, or null without a master key with a DPM.
        /// </summary>
        public DPM.DPMKurl Kurl
        {
            get { return (MasterKey != null && MasterKey.DPMDevice != null) ? MasterKey.DPMDevice.Kurl : null; }
        }

        #endregion

        #region Methods

        private void Init()
        {
            PathControlDic = new Dictionary<iDPMFrFeature, iDPMPathControlModel>()
            {
                { iDPMFrFeature.Linear, new iDPMPathControlModel(iDPMFrFeature.Linear, this) },
                { iDPMFrFeature.SLinear, new iDPMPathControlModel(iDPMFrFeature.SLinear, this) },
                { iDPMFrFeature.Curve, new iDPMPathControlModel(iDPMFrFeature.Curve, this) },
                { iDPMFrFeature.PathHold, new iDPMPathControlModel(iDPMFrFeature.PathHold, this) },
            };

            Modes = new List<iDPMKurlModeModel>();
            // One button per key of the helper's mode map, in the map's enumeration order.
            foreach (KurlMode mode in iDPMHelper.kurlEnumToValue.Keys)
            {
                Modes.Add(new iDPMKurlModeModel(mode, this));
            }
            ModModes = new List<iDPMKurlModModeModel>();
            // ModModes and Patterns take every enum value, so each added value gives one more
            // button.
            foreach (ModMode mode in Enum.GetValues(typeof(ModMode)))
            {
                ModModes.Add(new iDPMKurlModModeModel(mode, this));
            }
            Patterns = new List<iDPMPatternModel>();
            foreach (KurlPattern pattern in Enum.GetValues(typeof(KurlPattern)))
            {
                Patterns.Add(new iDPMPatternModel(pattern, this));
            }
            // Four page-turn switches, followed by the three pattern switches.
            ChkBoxes = new List<iDPMKurlChkBoxBaseModel>()
            {
                new iDPMKurlPageRollChkBoxModel(PageRollMode.HorizSplit, this),
                new iDPMKurlPageRollChkBoxModel(PageRollMode.VerticalSplit, this),
                new iDPMKurlPageRollChkBoxModel(PageRollMode.BackIsMatte, this),
                new iDPMKurlPageRollChkBoxModel(PageRollMode.ShowType, this),
                new iDPMKurlFeatureChkBoxModel(FrFeature.CycleLimit, this),
                new iDPMKurlFeatureChkBoxModel(FrFeature.CycleOnly, this),
                new iDPMKurlFeatureChkBoxModel(FrFeature.PhaseLock, this)
            };

            // The knob panel exists before the groups, which write to its knobs when checked.
            KnobPanel = new iDPMKnobPanelModel(this);
            ParamGroup = new Dictionary<ParamType, iDPMKurlGroupBaseModel>();
            // Each lambda runs on demand against the current Kurl, so no group keeps a former
            // key's properties; the titles match the properties by index, so ModHori's knob 3, for
            // example, is Phase Speed.
            AddGroup(ParamType.ModeCenter,
                k => new[] { k.Modulation.X, k.Modulation.Y, k.Modulation.Angle },
                "X", "Y", "Angle");
            AddGroup(ParamType.ModHori,
                k => new[] { k.Modulation.Horizontal.Amplitude, k.Modulation.Horizontal.Frequency, k.Modulation.Horizontal.Phase, k.Modulation.Horizontal.PhaseSpeed },
                "Amplitude", "Frequency", "Phase", "Phase Speed");
            AddGroup(ParamType.ModVer,
                k => new[] { k.Modulation.Vertical.Amplitude, k.Modulation.Vertical.Frequency, k.Modulation.Vertical.Phase, k.Modulation.Vertical.PhaseSpeed },
                "Amplitude", "Frequency", "Phase", "Phase Speed");
            AddGroup(ParamType.RippleMod,
                k => new[] { k.Ripple.ModAmp, k.Ripple.ModFreq, k.Ripple.ModPhase, k.Ripple.ModPhaseSpeed },
                "Amplitude", "Frequency", "Phase", "Phase Speed");
            AddGroup(ParamType.RipplePos,
                k => new[] { k.Ripple.PosHor, k.Ripple.PosVert, k.Ripple.PosAngle, k.Ripple.PosAspect },
                "Horizontal", "Vertical", "Angle", "Aspect");
            AddGroup(ParamType.SlitMod,
                k => new[] { k.Slits.ModAmp, k.Slits.ModFreq, k.Slits.ModPhase, k.Slits.ModPhaseSpeed },
                "Amplitude", "Frequency", "Phase", "Phase Speed");
            AddGroup(ParamType.SlitControl,
                k => new[] { k.Slits.NumOfSlits, k.Slits.PosSlitAngle, k.Slits.PosOffset, k.Slits.WidthRandomness },
                "Slits", "Angle", "Offset", "Width Random");
            // A two-property group leaves knobs 2 to 4 collapsed while it is checked.
            AddGroup(ParamType.SphereSize, k => new[] { k.Sphere.Size, k.Sphere.Aspect }, "Size", "Aspect");
            AddGroup(ParamType.SpherePos,
                k => new[] { k.Sphere.PositionHor, k.Sphere.PositionVert },
                "Horizontal", "Vertical");
            AddGroup(ParamType.Axis,
                k => new[] { k.PageRoll.SplitAxis.AxisPosH, k.PageRoll.SplitAxis.AxisPosV },
                "Horizontal", "Vertical");
            AddGroup(ParamType.BackColor,
                k => new[] { k.PageRoll.Back.Hue, k.PageRoll.Back.Saturation, k.PageRoll.Back.Brightness },
                "Hue", "Saturation", "Brightness");
            AddGroup(ParamType.PageFold,
                k => new[] { k.PageRoll.Radius, k.PageRoll.Angle, k.PageRoll.Offset },
                "Radius", "Angle", "Offset");
            // The curve group reads the path control rather than the Kurl, so it is added directly
            // and not through AddGroup.
            ParamGroup.Add(ParamType.Curve, new iDPMKurlCurveGroupModel(this));

            // Set only after every group exists and is subscribed, so each one's handler sees the
            // change and ModeCenter becomes checked.
            MasterParam = ParamType.ModeCenter;
        }

        /// <summary>
        /// The titles use params so callers list them inline, and their count sets how many knobs
        /// show.
        /// </summary>
        private void AddGroup(ParamType type, Func<DPM.DPMKurl, IProperty[]> props, params string[] titles)
        {
            ParamGroup.Add(type, new iDPMKurlParamGroupModel(type, props, titles, this));
        }

        /// <summary>
        /// Unsubscribes the area, then writes this page's master key into the global delegation; a
        /// null MasterKey leaves the delegation unchanged.
        /// </summary>
        public void CleanUp()
        {
            foreach (var area in areas)
            {
                area.Value.Unsubscribe();
            }
            SetGlobalMasterKey(MasterKey);
        }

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
            if (Delegation_Model.GetInstance().MasterKeyer != null)
            {
                // Splits the global keyer's DID into ME and bus indexes and selects that keyer in
                // the area.
                CPLHelper.GetKeyerID(Delegation_Model.GetInstance().MasterKeyer.DID, out meIndex, out busIndex, true);
                iDPMKeyerAreaModelME.Instance.SelectGlobalDelegation(meIndex, busIndex, METype.Keyer);
            }
        }

        public void SetGlobalMasterKey(iDPMMECommonModel item)
        {
            // Items of other METype values change nothing.
            if (item != null)
            {
                switch (item.METype)
                {
                    case BusType.Keyer:
                        Delegation_Model.GetInstance().MasterKeyer = SystemResources.Frame.ME[item.MEIndex].Keyers[item.BusIndex];
                        break;
                    case BusType.Background:
                        Delegation_Model.GetInstance().MasterBus = SystemResources.Frame.ME[item.MEIndex].Bkgds[item.BusIndex];
                        break;
                }
            }
        }

        /// <summary>
        /// Leaving path adjustment moves a selected curve group back to the first group.
        /// </summary>
        public void UpdateAdjustPath()
        {
            // Entering leaves MasterParam as it is; only leaving with the curve group selected
            // moves the selection.
            IsAdjustPath = !IsAdjustPath;
            if (!IsAdjustPath && MasterParam == ParamType.Curve)
            {
                MasterParam = ParamType.ModeCenter;
            }
        }

        public void UpdateMasterKey(iDPMMECommonModel key)
        {
            // A key without a DPM counts as unusable too, since every model here reads the DPM's
            // Kurl.
            if (key == null || key.IsVisible == Visibility.Collapsed || key.DPMDevice == null)
            {
                MasterKey = null;
                IsPanelEnabled = false;
                // This is the only place the panel is turned off; UpdateKnobProperty turns it back
                // on when a checked group binds properties.
                KnobPanel.IsEnabled = false;
                return;
            }

            // Set before the refreshes, which reach the device through the Kurl property.
            MasterKey = key;
            IsPanelEnabled = true;
            // UpdateKurlMode ends with UpdateParams, so the next line refreshes the params a
            // second time.
            UpdateKurlMode();
            UpdateParams();
            UpdatePathControl();
        }

        public void UpdateKurlMode()
        {
            if (Kurl == null)
                return;

            // A null mode code keeps the last KurlMode; otherwise the search starts from None, so
            // a code missing from the map leaves None.
            if (Kurl.Mode.Property != null)
            {
                short value = Convert.ToInt16(Kurl.Mode.Property);
                KurlMode = KurlMode.None;
                // If two modes shared a code, the later one in enumeration order would win.
                foreach (var pair in iDPMHelper.kurlEnumToValue)
                {
                    if (pair.Value == value)
                        KurlMode = pair.Key;
                }
            }
            // The mode buttons refresh even when the code was null, using the kept KurlMode.
            foreach (var mode in Modes)
            {
                mode.Update();
            }
            UpdateParams();
        }

        /// <summary>
        /// Refreshes the switches, pattern and groups; they read whichever Kurl mode is current.
        /// </summary>
        public void UpdateParams()
        {
            // Without a Kurl nothing is refreshed, and the models keep their last states.
            if (Kurl == null)
                return;

            foreach (var mode in ModModes)
            {
                mode.Update();
            }
            foreach (var pattern in Patterns)
            {
                pattern.Update();
            }
            foreach (var chkBox in ChkBoxes)
            {
                chkBox.Update();
            }
            // The curve group is skipped here and refreshed only through UpdatePathControl,
            // because reading it also rewrites the path buttons.
            foreach (var group in ParamGroup)
            {
                if (group.Key != ParamType.Curve)
                {
                    group.Value.Update();
                }
            }
        }

        public void UpdatePathControl()
        {
            // Init always adds the Curve entry, so this lookup finds it.
            ParamGroup[ParamType.Curve].Update();
        }

        public void UpdateEffectState(List<iDPMMECommonModel> assignedList)
        {
            // This page passes true every time.
            iDPMEffectStateModel.Instance.UpdateiDPMEffectState(assignedList, true);
        }

        #endregion
    }

    //---------------------------------------------------------------------------------------------

    /// <summary>
    /// One Kurl mode button (off, page turn, position/size, ripple, slits, sphere); checked while it
    /// is the master key's mode.
    /// </summary>
    public class iDPMKurlModeModel : ModelBase
    {
        private iDPMKurl_ViewModel parent;
        private bool isChecked;

        public KurlMode Mode { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public iDPMKurlModeModel(KurlMode mode, iDPMKurl_ViewModel parent)
        {
            Mode = mode;
            this.parent = parent;
        }

        public void Update()
        {
            // Compares with the parent's KurlMode only, without reading the device.
            IsChecked = (parent.KurlMode == Mode);
        }

        public void SetValue(iDPMMECommonModel model)
        {
            if (model.DPMDevice != null)
            {
                // Writes the device code mapped to this mode; the button's check state follows on
                // the next UpdateKurlMode.
                model.DPMDevice.Kurl.Mode.Property = parent.iDPMHelper.kurlEnumToValue[Mode];
            }
        }
    }

    /// <summary>
    /// Base of the page's switches; SetValue writes the switch to each selected item.
    /// </summary>
    public abstract class iDPMKurlFrBaseModel : ModelBase
    {
        /// <summary>
        /// Assigned by each derived constructor.
        /// </summary>
        protected iDPMKurl_ViewModel parent;
        private bool isChecked;

        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public abstract void Update();
        public abstract void SetValue(iDPMMECommonModel model);
    }

    /// <summary>
    /// One modulation mode button (off, position, size) of the position/size mode.
    /// </summary>
    public class iDPMKurlModModeModel : iDPMKurlFrBaseModel
    {
        public ModMode Mode { get; private set; }

        public iDPMKurlModModeModel(ModMode mode, iDPMKurl_ViewModel parent)
        {
            Mode = mode;
            this.parent = parent;
        }

        public override void Update()
        {
            // Only the horizontal modulation's mode backs these buttons; this runs from
            // UpdateParams after its null check on Kurl.
            IProperty prop = parent.Kurl.Modulation.Horizontal.Mode;
            if (prop.Property != null)
            {
                // Checked when the stored short code equals this button's ModMode code.
                IsChecked = (Convert.ToInt16(prop.Property) == (short)Mode);
            }
        }

        public override void SetValue(iDPMMECommonModel model)
        {
            if (model.DPMDevice != null)
            {
                model.DPMDevice.Kurl.Modulation.Horizontal.Mode.Property = (short)Mode;
            }
        }
    }

    /// <summary>
    /// A check box of the page; SetValue writes the opposite of its check state, so a click
    /// toggles it.
    /// </summary>
    public abstract class iDPMKurlChkBoxBaseModel : iDPMKurlFrBaseModel
    {
        public string Name { get; protected set; }

        protected abstract IProperty GetProperty(DPM.DPMKurl kurl);

        /// <summary>
        /// A null property, such as a feature switch outside ripple, slits and position/size,
        /// leaves the check state unchanged.
        /// </summary>
        public override void Update()
        {
            IProperty prop = GetProperty(parent.Kurl);
            if (prop != null && prop.Property != null)
            {
                IsChecked = Convert.ToBoolean(prop.Property);
            }
        }

        public override void SetValue(iDPMMECommonModel model)
        {
            if (model.DPMDevice != null)
            {
                IProperty prop = GetProperty(model.DPMDevice.Kurl);
                if (prop != null)
                {
                    // Every target receives the master's negated state; for example, a shown on
                    // writes off to each item.
                    prop.Property = !IsChecked;
                }
            }
        }
    }

    /// <summary>
    /// A page turn switch: horizontal or vertical split, matte back, show slides.
    /// </summary>
    public class iDPMKurlPageRollChkBoxModel : iDPMKurlChkBoxBaseModel
    {
        public PageRollMode Mode { get; private set; }

        public iDPMKurlPageRollChkBoxModel(PageRollMode mode, iDPMKurl_ViewModel parent)
        {
            Mode = mode;
            // Name is the enum member's name, not a localized text.
            Name = mode.ToString();
            this.parent = parent;
        }

        protected override IProperty GetProperty(DPM.DPMKurl kurl)
        {
            switch (Mode)
            {
                case PageRollMode.HorizSplit: return kurl.PageRoll.SplitAxis.HorizontalEnable;
                case PageRollMode.VerticalSplit: return kurl.PageRoll.SplitAxis.VerticalEnable;
                case PageRollMode.BackIsMatte: return kurl.PageRoll.Back.IsMatte;
                case PageRollMode.ShowType: return kurl.PageRoll.SplitAxis.ShowSlides;
            }
            // Any other mode has no property, so the switch neither updates nor writes.
            return null;
        }
    }

    /// <summary>
    /// A pattern switch (cycle limit, positive only, phase lock) of the current mode's pattern:
    /// the horizontal modulation for position/size, the ripple or the slits.
    /// </summary>
    public class iDPMKurlFeatureChkBoxModel : iDPMKurlChkBoxBaseModel
    {
        public FrFeature Feature { get; private set; }

        public iDPMKurlFeatureChkBoxModel(FrFeature feature, iDPMKurl_ViewModel parent)
        {
            Feature = feature;
            Name = feature.ToString();
            this.parent = parent;
        }

        protected override IProperty GetProperty(DPM.DPMKurl kurl)
        {
            // The choice follows the parent's KurlMode even when writing to another item's Kurl,
            // so the switch targets the master's current mode.
            switch (parent.KurlMode)
            {
                case KurlMode.Ripple:
                    return Pick(kurl.Ripple.CycleLimitEnable, kurl.Ripple.PatternPlusOnly, kurl.Ripple.ModPhaseLocked);
                case KurlMode.Slits:
                    return Pick(kurl.Slits.CycleLimitEnable, kurl.Slits.PatternPlusOnly, kurl.Slits.ModPhaseLocked);
                case KurlMode.PosSize:
                    // In position/size mode, the horizontal modulation's settings stand for the
                    // pattern.
                    return Pick(kurl.Modulation.Horizontal.CycleLimitEnable, kurl.Modulation.Horizontal.PatternPlusOnly, kurl.Modulation.Horizontal.PhaseLocked);
            }
            return null;
        }

        private IProperty Pick(IProperty cycleLimit, IProperty cycleOnly, IProperty phaseLock)
        {
            switch (Feature)
            {
                case FrFeature.CycleLimit: return cycleLimit;
                case FrFeature.CycleOnly: return cycleOnly;
                case FrFeature.PhaseLock: return phaseLock;
            }
            return null;
        }
    }

    /// <summary>
    /// One pattern button of the current mode's pattern; checked while it is that pattern.
    /// </summary>
    public class iDPMPatternModel : ModelBase
    {
        private iDPMKurl_ViewModel parent;
        private bool isChecked;

        public KurlPattern Pattern { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public iDPMPatternModel(KurlPattern pattern, iDPMKurl_ViewModel parent)
        {
            Pattern = pattern;
            this.parent = parent;
        }

        private IProperty GetProperty(DPM.DPMKurl kurl)
        {
            switch (parent.KurlMode)
            {
                case KurlMode.Ripple: return kurl.Ripple.Pattern;
                case KurlMode.Slits: return kurl.Slits.Pattern;
                case KurlMode.PosSize: return kurl.Modulation.Horizontal.Pattern;
            }
            return null;
        }

        public void Update()
        {
            IProperty prop = GetProperty(parent.Kurl);
            // Unchecked whenever the mode has no pattern or the value is missing, whereas the
            // switches keep their last state.
            IsChecked = (prop != null && prop.Property != null && Convert.ToInt16(prop.Property) == (short)Pattern);
        }

        public void SetValue(iDPMMECommonModel model)
        {
            if (model.DPMDevice != null)
            {
                IProperty prop = GetProperty(model.DPMDevice.Kurl);
                if (prop != null)
                {
                    // The short code of the pattern goes to the same property that Update reads
                    // for the current mode.
                    prop.Property = (short)Pattern;
                }
            }
        }
    }

    /// <summary>
    /// Base of the knob groups. The group whose Type is the parent's MasterParam is checked and
    /// binds the shared knobs.
    /// </summary>
    public abstract class iDPMKurlGroupBaseModel : ModelBase
    {
        protected iDPMKurl_ViewModel parent;
        private bool isChecked;
        /// <summary>
        /// Starts empty, so a group that has never updated shows no values.
        /// </summary>
        private List<string> values = new List<string>();

        public abstract ParamType Type { get; }
        public string Name { get; protected set; }

        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        /// <summary>
        /// The displayed value of each knob of the group, in knob order.
        /// </summary>
        public List<string> Values
        {
            get { return values; }
            // Raises on every assignment, and Update always assigns a new list, so the view
            // re-reads it.
            protected set { values = value; OnPropertyChanged("Values"); }
        }

        protected abstract string[] Titles { get; }
        protected abstract IProperty[] GetProperties();

        protected bool IsUpdateValid
        {
            get { return parent.Kurl != null; }
        }

        public void Update()
        {
            if (IsUpdateValid)
            {
                IProperty[] props = GetProperties();
                // Null comes from the curve group when the key has no Kurl path, and the shown
                // values are then kept.
                if (props == null)
                    return;
                var texts = new List<string>();
                foreach (IProperty prop in props)
                {
                    // Missing properties keep their slot as null, so Values stays aligned with
                    // Titles by index.
                    texts.Add((prop != null && prop.Property != null) ? prop.Property.ToString() : null);
                }
                Values = texts;
                // Rebinds the knobs if this group is checked, for example after a new master key.
                UpdateKnobProperty();
            }
        }

        public void UpdateKnobDisplay()
        {
            // Only the checked group retitles the knobs; knob i shows Titles[i], so with three
            // titles, knobs 3 and 4 collapse.
            if (IsChecked)
            {
                var knobs = parent.KnobPanel.Knobs;
                for (int i = 0; i < knobs.Count; i++)
                {
                    knobs[i].Title = (i < Titles.Length) ? Titles[i] : null;
                    knobs[i].IsVisible = (i < Titles.Length) ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            // Called even when the group is unchecked, since UpdateKnobProperty checks IsChecked
            // itself.
            UpdateKnobProperty();
        }

        private void UpdateKnobProperty()
        {
            if (IsChecked && IsUpdateValid)
            {
                IProperty[] props = GetProperties();
                if (props == null)
                    return;
                // Enables the panel whenever the checked group has properties to bind.
                parent.KnobPanel.IsEnabled = true;
                var knobs = parent.KnobPanel.Knobs;
                for (int i = 0; i < knobs.Count; i++)
                {
                    // Knobs beyond the property count get null, so a group with fewer properties
                    // unbinds the rest.
                    knobs[i].Prop = (i < props.Length) ? props[i] : null;
                }
            }
        }

        /// <summary>
        /// Runs in every group on each MasterParam change; the matching group checks and retitles
        /// the knobs, and the others uncheck, which leaves the knobs alone.
        /// </summary>
        protected void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterParam"))
            {
                IsChecked = (parent.MasterParam == Type);
                UpdateKnobDisplay();
            }
        }
    }

    /// <summary>
    /// A knob group over fixed Kurl parameters of the master key.
    /// </summary>
    public class iDPMKurlParamGroupModel : iDPMKurlGroupBaseModel
    {
        private ParamType type;
        private Func<DPM.DPMKurl, IProperty[]> props;
        private string[] titles;

        public override ParamType Type { get { return type; } }
        protected override string[] Titles { get { return titles; } }

        public iDPMKurlParamGroupModel(ParamType type, Func<DPM.DPMKurl, IProperty[]> props, string[] titles, iDPMKurl_ViewModel parent)
        {
            this.type = type;
            this.props = props;
            this.titles = titles;
            this.Name = type.ToString();
            this.parent = parent;
            // Listens to the parent so that MasterParam changes reach the group.
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        protected override IProperty[] GetProperties()
        {
            // Runs the lambda on the current Kurl; every caller here checks IsUpdateValid first,
            // so Kurl is non-null.
            return props(parent.Kurl);
        }
    }

    /// <summary>
    /// Tension, continuity and bias of the Kurl path; its hold and type show on the path buttons.
    /// </summary>
    public class iDPMKurlCurveGroupModel : iDPMKurlGroupBaseModel
    {
        private string[] titles;

        public override ParamType Type { get { return ParamType.Curve; } }
        protected override string[] Titles { get { return titles; } }

        public iDPMKurlCurveGroupModel(iDPMKurl_ViewModel parent)
        {
            // The titles and the name come from the localization data once, at construction.
            this.titles = new[]
            {
                LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Tension").InnerText,
                LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Continuity").InnerText,
                LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Bias").InnerText
            };
            this.Name = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Curve").InnerText;
            this.parent = parent;
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        protected override IProperty[] GetProperties()
        {
            // Reads the master key's Kurl path through the helper; null means there is no path
            // control, so nothing is bound or shown.
            PathControl path = parent.MasterKey.GetPathControlByEnum(parent.iDPMHelper, iDPMFrFeature.KurlPath);
            if (path == null)
                return null;

            // Also shows the path state on the buttons by passing a callback that sets the
            // matching PathControlDic entry, so each refresh of this group refreshes those buttons
            // too.
            DPMPathButtons.Show(path, (feature, on) => parent.PathControlDic[feature].IsChecked = on);
            // Three properties for five knobs, so knobs 3 and 4 are unbound while this group is
            // checked.
            return new[] { path.Tension, path.Continuity, path.Bias };
        }
    }

    /// <summary>
    /// Display state of one knob of the page.
    /// </summary>
    public class iDPMKnobBaseModel : ModelBase
    {
        private iDPMKurl_ViewModel parent;
        private string title;
        private IProperty prop;
        private Visibility isVisible = Visibility.Visible;

        public string Title
        {
            get { return title; }
            set { if (title != value) { title = value; OnPropertyChanged("Title"); } }
        }
        /// <summary>
        /// Raised on every set, so rebinding the same property still notifies the view.
        /// </summary>
        public IProperty Prop
        {
            get { return prop; }
            set { prop = value; OnPropertyChanged("Prop"); }
        }
        public Visibility IsVisible
        {
            get { return isVisible; }
            set { if (isVisible != value) { isVisible = value; OnPropertyChanged("IsVisible"); } }
        }

        public iDPMKnobBaseModel(iDPMKurl_ViewModel parent)
        {
            this.parent = parent;
        }
    }

    /// <summary>
    /// The five knobs shared by the page's groups, addressed by index.
    /// </summary>
    public class iDPMKnobPanelModel : ModelBase
    {
        private iDPMKurl_ViewModel parent;
        private bool isEnabled;

        public bool IsEnabled
        {
            get { return isEnabled; }
            set { if (isEnabled != value) { isEnabled = value; OnPropertyChanged("IsEnabled"); } }
        }

        public List<iDPMKnobBaseModel> Knobs { get; private set; }

        public iDPMKnobPanelModel(iDPMKurl_ViewModel parent)
        {
            this.parent = parent;
            // The groups loop over Knobs.Count, so this count caps how many properties a group can
            // show, and any extra properties are dropped.
            Knobs = new List<iDPMKnobBaseModel>
            {
                new iDPMKnobBaseModel(parent),
                new iDPMKnobBaseModel(parent),
                new iDPMKnobBaseModel(parent),
                new iDPMKnobBaseModel(parent),
                new iDPMKnobBaseModel(parent)
            };
        }
    }

    /// <summary>
    /// Check state of one path-control button, stored in PathControlDic under its Type.
    /// </summary>
    public class iDPMPathControlModel : ModelBase
    {
        private iDPMKurl_ViewModel parent;
        private bool isChecked;

        public iDPMFrFeature Type { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public iDPMPathControlModel(iDPMFrFeature type, iDPMKurl_ViewModel parent)
        {
            Type = type;
            this.parent = parent;
        }
    }
}
