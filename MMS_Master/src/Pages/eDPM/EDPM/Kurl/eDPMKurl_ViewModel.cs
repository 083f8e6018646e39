/*
 * Models the Kurl page: the master key's Kurl mode, the switches and pattern for that mode, knob
 * groups over fixed Kurl parameters, and the Kurl path's curve controls. UpdateMasterKey takes a
 * key, then calls UpdateKurlMode, UpdateParams and UpdatePathControl. UpdateKurlMode maps the
 * device value back to E_KurlMode through the setter's table, and that mode decides which device
 * properties the feature check boxes and pattern buttons read and write. Groups listen to the view
 * model's PropertyChanged: when MasterParam changes, each compares it with its Type, and the
 * checked group titles and binds the five shared knobs of KnobPanel. Button writes go to each
 * selected item's own DPM.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Devices;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Pages.eDPM.Common;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using SharedEnums;
using UIShared.ViewModel;

namespace MMS_Master.Pages.eDPM.EDPM.Kurl
{
    /// <summary>
    /// Page model of the eDPM Kurl page: the Kurl mode of the master channel's DPM and, for the
    /// chosen mode, its pattern, switches and parameter groups, and the Kurl path.
    /// </summary>
    public class eDPMKurl_ViewModel : PageModelBase
    {
        private eDPMBusCommonModel masterKey;
        private E_ParamType masterParam = E_ParamType.None;
        private E_KurlMode kurlMode = E_KurlMode.None;
        private bool isPanelEnabled;
        private bool isAdjustPath;

        /// <summary>
        /// Only the keyer area is registered. CleanUp and Resubscribe both loop over it.
        /// </summary>
        private Dictionary<DPMContent, eDPMTabViewModel> areas = new Dictionary<DPMContent, eDPMTabViewModel>
        {
            { DPMContent.IDPMKeyer, eDPMKeyerAreaModel.Instance }
        };

        public IEnumerable<eDPMTabViewModel> Areas
        {
            get { yield return areas[DPMContent.IDPMKeyer]; }
        }

        public eDPMKurl_ViewModel()
        {
            // Created first because Init reads its kurlEnumToValue table to build the mode
            // buttons.
            eDPMHelper = new eDPMKurlSetter(this);
            KnobControls = new MMS_Knob_Control[5];
            MasterKnobControl = null;
            Init();
        }

        #region Properties

        public eDPMKurlSetter eDPMHelper { get; private set; }
        public eDPMKnobPanelModel KnobPanel { get; private set; }
        public List<eDPMKurlModeModel> Modes { get; private set; }
        public List<eDPMKurlModModeModel> ModModes { get; private set; }
        public List<eDPMPatternModel> Patterns { get; private set; }
        public List<eDPMKurlChkBoxBaseModel> ChkBoxes { get; private set; }
        public Dictionary<E_ParamType, eDPMKurlGroupBaseModel> ParamGroup { get; private set; }
        public Dictionary<iDPMFrFeature, eDPMPathControlModel> PathControlDic { get; private set; }

        public eDPMBusCommonModel MasterKey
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

        public E_ParamType MasterParam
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
        public E_KurlMode KurlMode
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
            get { return eDPMCommonModel.Instance.IsMultiSelect; }
            set { eDPMCommonModel.Instance.IsMultiSelect = value; }
        }

        /// <summary>
        /// The master key's Kurl device, or null without a master key with a DPM.
        /// </summary>
        public DPM.DPMKurl Kurl
        {
            // Null when there is no master key or the key has no DPM device. UpdateKurlMode,
            // UpdateParams and the groups' IsUpdateValid check it before touching parameters.
            get { return (MasterKey != null && MasterKey.DPMDevice != null) ? MasterKey.DPMDevice.Kurl : null; }
        }

        #endregion

        #region Methods

        private void Init()
        {
            PathControlDic = new Dictionary<iDPMFrFeature, eDPMPathControlModel>()
            {
                { iDPMFrFeature.Linear, new eDPMPathControlModel(iDPMFrFeature.Linear, this) },
                { iDPMFrFeature.SLinear, new eDPMPathControlModel(iDPMFrFeature.SLinear, this) },
                { iDPMFrFeature.Curve, new eDPMPathControlModel(iDPMFrFeature.Curve, this) },
                { iDPMFrFeature.PathHold, new eDPMPathControlModel(iDPMFrFeature.PathHold, this) },
            };

            Modes = new List<eDPMKurlModeModel>();
            // One button per entry of the setter's table. A mode with no entry, such as None, gets
            // no button.
            foreach (E_KurlMode mode in eDPMHelper.kurlEnumToValue.Keys)
            {
                Modes.Add(new eDPMKurlModeModel(mode, this));
            }
            ModModes = new List<eDPMKurlModModeModel>();
            // Every E_ModMode value except None gets a button.
            foreach (E_ModMode mode in Enum.GetValues(typeof(E_ModMode)))
            {
                if (mode != E_ModMode.None)
                    ModModes.Add(new eDPMKurlModModeModel(mode, this));
            }
            Patterns = new List<eDPMPatternModel>();
            // Unlike the mod modes, no E_Pattern value is skipped.
            foreach (E_Pattern pattern in Enum.GetValues(typeof(E_Pattern)))
            {
                Patterns.Add(new eDPMPatternModel(pattern, this));
            }
            // Page turn boxes always address the page roll. Feature boxes address whichever
            // pattern the current Kurl mode uses.
            ChkBoxes = new List<eDPMKurlChkBoxBaseModel>()
            {
                new eDPMKurlPageRollChkBoxModel(E_PageRollMode.HorizSplit, this),
                new eDPMKurlPageRollChkBoxModel(E_PageRollMode.VerticalSplit, this),
                new eDPMKurlPageRollChkBoxModel(E_PageRollMode.BackIsMatte, this),
                new eDPMKurlPageRollChkBoxModel(E_PageRollMode.ShowType, this),
                new eDPMKurlFeatureChkBoxModel(E_Feature.CycleLimit, this),
                new eDPMKurlFeatureChkBoxModel(E_Feature.CycleOnly, this),
                new eDPMKurlFeatureChkBoxModel(E_Feature.PhaseLock, this)
            };

            // The knob panel exists before the groups, which write to its knobs when checked.
            KnobPanel = new eDPMKnobPanelModel(this);
            // Each group pairs a property selector with knob titles, by index. For ModHori,
            // Amplitude is knob 0 and Phase Speed knob 3, and knob 4 is hidden.
            ParamGroup = new Dictionary<E_ParamType, eDPMKurlGroupBaseModel>();
            AddGroup(E_ParamType.ModeCenter,
                k => new[] { k.Modulation.X, k.Modulation.Y, k.Modulation.Angle },
                "X", "Y", "Angle");
            AddGroup(E_ParamType.ModHori,
                k => new[] { k.Modulation.Horizontal.Amplitude, k.Modulation.Horizontal.Frequency, k.Modulation.Horizontal.Phase, k.Modulation.Horizontal.PhaseSpeed },
                "Amplitude", "Frequency", "Phase", "Phase Speed");
            AddGroup(E_ParamType.ModVer,
                k => new[] { k.Modulation.Vertical.Amplitude, k.Modulation.Vertical.Frequency, k.Modulation.Vertical.Phase, k.Modulation.Vertical.PhaseSpeed },
                "Amplitude", "Frequency", "Phase", "Phase Speed");
            AddGroup(E_ParamType.RippleMod,
                k => new[] { k.Ripple.ModAmp, k.Ripple.ModFreq, k.Ripple.ModPhase, k.Ripple.ModPhaseSpeed },
                "Amplitude", "Frequency", "Phase", "Phase Speed");
            AddGroup(E_ParamType.RipplePos,
                k => new[] { k.Ripple.PosHor, k.Ripple.PosVert, k.Ripple.PosAngle, k.Ripple.PosAspect },
                "Horizontal", "Vertical", "Angle", "Aspect");
            AddGroup(E_ParamType.SlitMod,
                k => new[] { k.Slits.ModAmp, k.Slits.ModFreq, k.Slits.ModPhase, k.Slits.ModPhaseSpeed },
                "Amplitude", "Frequency", "Phase", "Phase Speed");
            AddGroup(E_ParamType.SlitControl,
                k => new[] { k.Slits.NumOfSlits, k.Slits.PosSlitAngle, k.Slits.PosOffset, k.Slits.WidthRandomness },
                "Slits", "Angle", "Offset", "Width Random");
            // Only two parameters, so knobs 2 to 4 are collapsed while this group is checked.
            AddGroup(E_ParamType.SphereSize, k => new[] { k.Sphere.Size, k.Sphere.Aspect }, "Size", "Aspect");
            AddGroup(E_ParamType.SpherePos,
                k => new[] { k.Sphere.PositionHor, k.Sphere.PositionVert },
                "Horizontal", "Vertical");
            AddGroup(E_ParamType.Axis,
                k => new[] { k.PageRoll.SplitAxis.AxisPosH, k.PageRoll.SplitAxis.AxisPosV },
                "Horizontal", "Vertical");
            AddGroup(E_ParamType.BackColor,
                k => new[] { k.PageRoll.Back.Hue, k.PageRoll.Back.Saturation, k.PageRoll.Back.Brightness },
                "Hue", "Saturation", "Brightness");
            AddGroup(E_ParamType.PageFold,
                k => new[] { k.PageRoll.Radius, k.PageRoll.Angle, k.PageRoll.Offset },
                "Radius", "Angle", "Offset");
            // Added separately. It is the only group that UpdateParams skips.
            ParamGroup.Add(E_ParamType.Curve, new eDPMKurlCurveGroupModel(this));

            // Set last, after every group has subscribed. The change from None raises MasterParam,
            // and ModeCenter checks itself and titles the knobs; binding waits for a master key,
            // since IsUpdateValid is false until then.
            MasterParam = E_ParamType.ModeCenter;
        }

        private void AddGroup(E_ParamType type, Func<DPM.DPMKurl, IProperty[]> props, params string[] titles)
        {
            // The titles decide which knobs are visible, and the selector's array decides which
            // knobs get a property, each by index.
            ParamGroup.Add(type, new eDPMKurlParamGroupModel(type, props, titles, this));
        }

        public void CleanUp()
        {
            foreach (var area in areas)
            {
                area.Value.Unsubscribe();
            }
        }

        public void Resubscribe()
        {
            // The areas subscribe first, then IsMultiSelect is raised so bindings re-read the
            // shared flag, then the global delegation is selected.
            foreach (var area in areas)
            {
                area.Value.Subscribe();
            }
            OnPropertyChanged("IsMultiSelect");
            foreach (var area in areas)
            {
                area.Value.SelectGlobalDelegation();
            }
        }

        /// <summary>
        /// Leaving path adjustment moves a selected curve group back to the first group.
        /// </summary>
        public void UpdateAdjustPath()
        {
            // Toggle: each adjust-path message flips it.
            IsAdjustPath = !IsAdjustPath;
            if (!IsAdjustPath && MasterParam == E_ParamType.Curve)
            {
                MasterParam = E_ParamType.ModeCenter;
            }
        }

        public void UpdateMasterKey(eDPMBusCommonModel key)
        {
            // A key that is missing, Collapsed or has no DPM device disables the page; Hidden
            // still counts as valid.
            if (key == null || key.IsVisible == Visibility.Collapsed || key.DPMDevice == null)
            {
                MasterKey = null;
                IsPanelEnabled = false;
                // Only IsEnabled changes; the knobs stay bound to their last properties.
                KnobPanel.IsEnabled = false;
                return;
            }

            MasterKey = key;
            IsPanelEnabled = true;
            // Mode first, because UpdateParams reads KurlMode to pick the properties that switches
            // and patterns address.
            UpdateKurlMode();
            UpdateParams();
            // Groups on this page do not react to MasterKey changes, so this call is what rebinds
            // the curve knobs to the new key's path.
            UpdatePathControl();
        }

        public void UpdateKurlMode()
        {
            if (Kurl == null)
                return;

            // A null Mode property keeps the previous KurlMode, but the buttons and params still
            // refresh.
            if (Kurl.Mode.Property != null)
            {
                // Reverse lookup from device value to enum: value 3 matches Ripple. KurlMode is
                // reset to None first, so a value not in the table leaves None, and if two pairs
                // shared a value the later one would win.
                short value = Convert.ToInt16(Kurl.Mode.Property);
                KurlMode = E_KurlMode.None;
                foreach (var pair in eDPMHelper.kurlEnumToValue)
                {
                    if (pair.Value == value)
                        KurlMode = pair.Key;
                }
            }
            // Each button checks itself against KurlMode, so at most one button is checked, and
            // none for None.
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
            if (Kurl == null)
                return;

            // The mod mode buttons read the horizontal modulation mode whatever the Kurl mode is.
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
            foreach (var group in ParamGroup)
            {
                // The curve group is left to UpdatePathControl, which runs when path controls
                // change.
                if (group.Key != E_ParamType.Curve)
                {
                    group.Value.Update();
                }
            }
        }

        public void UpdatePathControl()
        {
            ParamGroup[E_ParamType.Curve].Update();
        }

        public void UpdateEffectState(List<eDPMBusCommonModel> assignedList)
        {
            iDPMEffectStateModel.Instance.UpdateeDPMEffectState(assignedList, true);
        }

        #endregion
    }

    //---------------------------------------------------------------------------------------------

    /// <summary>
    /// One Kurl mode button (off, page turn, position/size, ripple, slits, sphere); checked while it
    /// is the master key's mode.
    /// </summary>
    public class eDPMKurlModeModel : ModelBase
    {
        private eDPMKurl_ViewModel parent;
        private bool isChecked;

        public E_KurlMode Mode { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public eDPMKurlModeModel(E_KurlMode mode, eDPMKurl_ViewModel parent)
        {
            Mode = mode;
            this.parent = parent;
        }

        public void Update()
        {
            // Compares with the view model's KurlMode, not the device, so it reflects the last
            // UpdateKurlMode.
            IsChecked = (parent.KurlMode == Mode);
        }

        public void SetValue(eDPMBusCommonModel model)
        {
            if (model.DPMDevice != null)
            {
                // Writes the table's device value, so Sphere writes 5. A mode missing from the
                // table throws here, and keys without a DPM are skipped.
                model.DPMDevice.Kurl.Mode.Property = parent.eDPMHelper.kurlEnumToValue[Mode];
            }
        }
    }

    /// <summary>
    /// Base of the page's switches; SetValue writes the switch to each selected item.
    /// </summary>
    public abstract class eDPMKurlFrBaseModel : ModelBase
    {
        /// <summary>
        /// Assigned by the derived constructors.
        /// </summary>
        protected eDPMKurl_ViewModel parent;
        private bool isChecked;

        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public abstract void Update();
        public abstract void SetValue(eDPMBusCommonModel model);
    }

    /// <summary>
    /// One modulation mode button (off, position, size) of the position/size mode.
    /// </summary>
    public class eDPMKurlModModeModel : eDPMKurlFrBaseModel
    {
        public E_ModMode Mode { get; private set; }

        public eDPMKurlModModeModel(E_ModMode mode, eDPMKurl_ViewModel parent)
        {
            Mode = mode;
            this.parent = parent;
        }

        public override void Update()
        {
            // Relies on UpdateParams having already checked Kurl for null.
            IProperty prop = parent.Kurl.Modulation.Horizontal.Mode;
            if (prop.Property != null)
            {
                // A null property leaves the previous check state. Otherwise only the button whose
                // short value matches is checked.
                IsChecked = (Convert.ToInt16(prop.Property) == (short)Mode);
            }
        }

        public override void SetValue(eDPMBusCommonModel model)
        {
            if (model.DPMDevice != null)
            {
                // Writes the enum's own numeric value, without the table that the Kurl modes use.
                model.DPMDevice.Kurl.Modulation.Horizontal.Mode.Property = (short)Mode;
            }
        }
    }

    /// <summary>
    /// A check box of the page; SetValue writes the opposite of its check state, so a click
    /// toggles it.
    /// </summary>
    public abstract class eDPMKurlChkBoxBaseModel : eDPMKurlFrBaseModel
    {
        public string Name { get; protected set; }

        protected abstract IProperty GetProperty(DPM.DPMKurl kurl);

        public override void Update()
        {
            // GetProperty returns null where the current mode has no such switch; the box then
            // keeps its last state.
            IProperty prop = GetProperty(parent.Kurl);
            if (prop != null && prop.Property != null)
            {
                IsChecked = Convert.ToBoolean(prop.Property);
            }
        }

        public override void SetValue(eDPMBusCommonModel model)
        {
            if (model.DPMDevice != null)
            {
                IProperty prop = GetProperty(model.DPMDevice.Kurl);
                if (prop != null)
                {
                    // Negates the displayed state, not each item's own value: if the master shows
                    // checked, every selected item is set to false.
                    prop.Property = !IsChecked;
                }
            }
        }
    }

    /// <summary>
    /// A page turn switch: horizontal or vertical split, matte back, show slides.
    /// </summary>
    public class eDPMKurlPageRollChkBoxModel : eDPMKurlChkBoxBaseModel
    {
        public E_PageRollMode Mode { get; private set; }

        public eDPMKurlPageRollChkBoxModel(E_PageRollMode mode, eDPMKurl_ViewModel parent)
        {
            Mode = mode;
            // Name is the enum member's name, such as HorizSplit.
            Name = mode.ToString();
            this.parent = parent;
        }

        protected override IProperty GetProperty(DPM.DPMKurl kurl)
        {
            switch (Mode)
            {
                case E_PageRollMode.HorizSplit: return kurl.PageRoll.SplitAxis.HorizontalEnable;
                case E_PageRollMode.VerticalSplit: return kurl.PageRoll.SplitAxis.VerticalEnable;
                case E_PageRollMode.BackIsMatte: return kurl.PageRoll.Back.IsMatte;
                case E_PageRollMode.ShowType: return kurl.PageRoll.SplitAxis.ShowSlides;
            }
            // Any other mode has no property, so Update and SetValue do nothing.
            return null;
        }
    }

    /// <summary>
    /// A pattern switch (cycle limit, positive only, phase lock) of the current mode's pattern:
    /// the horizontal modulation for position/size, the ripple or the slits.
    /// </summary>
    public class eDPMKurlFeatureChkBoxModel : eDPMKurlChkBoxBaseModel
    {
        public E_Feature Feature { get; private set; }

        public eDPMKurlFeatureChkBoxModel(E_Feature feature, eDPMKurl_ViewModel parent)
        {
            Feature = feature;
            Name = feature.ToString();
            this.parent = parent;
        }

        protected override IProperty GetProperty(DPM.DPMKurl kurl)
        {
            // Reads the view model's KurlMode even when SetValue passes another item's kurl, so
            // the master key's mode chooses the property for every item.
            switch (parent.KurlMode)
            {
                case E_KurlMode.Ripple:
                    return Pick(kurl.Ripple.CycleLimitEnable, kurl.Ripple.PatternPlusOnly, kurl.Ripple.ModPhaseLocked);
                case E_KurlMode.Slits:
                    return Pick(kurl.Slits.CycleLimitEnable, kurl.Slits.PatternPlusOnly, kurl.Slits.ModPhaseLocked);
                case E_KurlMode.PosSize:
                    return Pick(kurl.Modulation.Horizontal.CycleLimitEnable, kurl.Modulation.Horizontal.PatternPlusOnly, kurl.Modulation.Horizontal.PhaseLocked);
            }
            // Off, PageTurn and Sphere have no pattern switches, so these boxes neither update nor
            // write in those modes.
            return null;
        }

        private IProperty Pick(IProperty cycleLimit, IProperty cycleOnly, IProperty phaseLock)
        {
            // Picks one of the three by Feature: CycleOnly in Slits mode gives
            // Slits.PatternPlusOnly.
            switch (Feature)
            {
                case E_Feature.CycleLimit: return cycleLimit;
                case E_Feature.CycleOnly: return cycleOnly;
                case E_Feature.PhaseLock: return phaseLock;
            }
            return null;
        }
    }

    /// <summary>
    /// One pattern button of the current mode's pattern; checked while it is that pattern.
    /// </summary>
    public class eDPMPatternModel : ModelBase
    {
        private eDPMKurl_ViewModel parent;
        private bool isChecked;

        public E_Pattern Pattern { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public eDPMPatternModel(E_Pattern pattern, eDPMKurl_ViewModel parent)
        {
            Pattern = pattern;
            this.parent = parent;
        }

        private IProperty GetProperty(DPM.DPMKurl kurl)
        {
            // The master key's mode decides the property, for the master key and for each selected
            // item alike.
            switch (parent.KurlMode)
            {
                case E_KurlMode.Ripple: return kurl.Ripple.Pattern;
                case E_KurlMode.Slits: return kurl.Slits.Pattern;
                case E_KurlMode.PosSize: return kurl.Modulation.Horizontal.Pattern;
            }
            return null;
        }

        public void Update()
        {
            IProperty prop = GetProperty(parent.Kurl);
            // Unlike the switches, a missing property unchecks the button, so all pattern buttons
            // show off in modes without a pattern.
            IsChecked = (prop != null && prop.Property != null && Convert.ToInt16(prop.Property) == (short)Pattern);
        }

        public void SetValue(eDPMBusCommonModel model)
        {
            if (model.DPMDevice != null)
            {
                IProperty prop = GetProperty(model.DPMDevice.Kurl);
                if (prop != null)
                {
                    // Writes the enum's numeric value as a short.
                    prop.Property = (short)Pattern;
                }
            }
        }
    }

    /// <summary>
    /// Base of the knob groups. The group whose Type is the parent's MasterParam is checked and
    /// binds the shared knobs.
    /// </summary>
    public abstract class eDPMKurlGroupBaseModel : ModelBase
    {
        protected eDPMKurl_ViewModel parent;
        private bool isChecked;
        /// <summary>
        /// Starts empty, so bindings see an empty list until the first Update.
        /// </summary>
        private List<string> values = new List<string>();

        public abstract E_ParamType Type { get; }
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
            // Raises on every set, and Update always assigns a new list.
            protected set { values = value; OnPropertyChanged("Values"); }
        }

        protected abstract string[] Titles { get; }
        protected abstract IProperty[] GetProperties();

        protected bool IsUpdateValid
        {
            // Only checks the Kurl device. The curve group also needs a path control, and its
            // GetProperties returns null without one.
            get { return parent.Kurl != null; }
        }

        public void Update()
        {
            if (IsUpdateValid)
            {
                IProperty[] props = GetProperties();
                // A null array skips the whole refresh, so Values and the knob bindings keep their
                // old contents.
                if (props == null)
                    return;
                var texts = new List<string>();
                foreach (IProperty prop in props)
                {
                    // Each value becomes text through ToString. A null property or value gives a
                    // null entry, so the indexes still line up with the knobs.
                    texts.Add((prop != null && prop.Property != null) ? prop.Property.ToString() : null);
                }
                Values = texts;
                // Rebinds the knobs as well, but only when this group is checked.
                UpdateKnobProperty();
            }
        }

        public void UpdateKnobDisplay()
        {
            // Only the checked group retitles the knobs. For an unchecked group, the
            // UpdateKnobProperty call below also does nothing.
            if (IsChecked)
            {
                var knobs = parent.KnobPanel.Knobs;
                for (int i = 0; i < knobs.Count; i++)
                {
                    // With three titles, knobs 0 to 2 are titled and visible, and knobs 3 and 4
                    // are collapsed with null titles.
                    knobs[i].Title = (i < Titles.Length) ? Titles[i] : null;
                    knobs[i].IsVisible = (i < Titles.Length) ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            UpdateKnobProperty();
        }

        private void UpdateKnobProperty()
        {
            if (IsChecked && IsUpdateValid)
            {
                IProperty[] props = GetProperties();
                if (props == null)
                    return;
                // Whichever group binds re-enables the panel; UpdateMasterKey only disables it.
                parent.KnobPanel.IsEnabled = true;
                var knobs = parent.KnobPanel.Knobs;
                for (int i = 0; i < knobs.Count; i++)
                {
                    // Knobs beyond the array get a null Prop, which clears the previous group's
                    // binding.
                    knobs[i].Prop = (i < props.Length) ? props[i] : null;
                }
            }
        }

        protected void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only MasterParam matters here. New master keys reach the groups through UpdateParams
            // and UpdatePathControl.
            if (e.PropertyName.Equals("MasterParam"))
            {
                // Every group runs this handler, so after one change only the group whose Type
                // equals MasterParam is checked.
                IsChecked = (parent.MasterParam == Type);
                UpdateKnobDisplay();
            }
        }
    }

    /// <summary>
    /// A knob group over fixed Kurl parameters of the master key.
    /// </summary>
    public class eDPMKurlParamGroupModel : eDPMKurlGroupBaseModel
    {
        private E_ParamType type;
        private Func<DPM.DPMKurl, IProperty[]> props;
        private string[] titles;

        public override E_ParamType Type { get { return type; } }
        protected override string[] Titles { get { return titles; } }

        public eDPMKurlParamGroupModel(E_ParamType type, Func<DPM.DPMKurl, IProperty[]> props, string[] titles, eDPMKurl_ViewModel parent)
        {
            this.type = type;
            this.props = props;
            this.titles = titles;
            // Name is the enum member's name.
            this.Name = type.ToString();
            this.parent = parent;
            // This subscription is how MasterParam changes reach the group.
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        protected override IProperty[] GetProperties()
        {
            // Runs the selector on the current master key's Kurl, so the properties follow the
            // master key on every call.
            return props(parent.Kurl);
        }
    }

    /// <summary>
    /// Tension, continuity and bias of the Kurl path; its hold and type show on the path buttons.
    /// </summary>
    public class eDPMKurlCurveGroupModel : eDPMKurlGroupBaseModel
    {
        private string[] titles;

        public override E_ParamType Type { get { return E_ParamType.Curve; } }
        protected override string[] Titles { get { return titles; } }

        public eDPMKurlCurveGroupModel(eDPMKurl_ViewModel parent)
        {
            // The titles come from localization, in knob order: tension, continuity, bias.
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
            // MasterKey is read without a check. Update calls this only after IsUpdateValid, and a
            // non-null Kurl implies a master key.
            PathControl path = parent.MasterKey.GetPathControlByEnum(parent.eDPMHelper, iDPMFrFeature.KurlPath);
            if (path == null)
                return null;

            // The callback sets IsChecked on the path button for a feature. Because Update calls
            // this method whether or not the group is checked, the path buttons refresh on every
            // curve update.
            DPMPathButtons.Show(path, (feature, on) => parent.PathControlDic[feature].IsChecked = on);
            // Three values, so knobs 3 and 4 are hidden while this group is checked.
            return new[] { path.Tension, path.Continuity, path.Bias };
        }
    }

    /// <summary>
    /// Display state of one knob of the page.
    /// </summary>
    public class eDPMKnobBaseModel : ModelBase
    {
        private eDPMKurl_ViewModel parent;
        private string title;
        private IProperty prop;
        /// <summary>
        /// Visible by default, so a new panel shows all five knobs until a group is checked.
        /// </summary>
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

        public eDPMKnobBaseModel(eDPMKurl_ViewModel parent)
        {
            this.parent = parent;
        }
    }

    /// <summary>
    /// The five knobs shared by the page's groups, addressed by index.
    /// </summary>
    public class eDPMKnobPanelModel : ModelBase
    {
        private eDPMKurl_ViewModel parent;
        private bool isEnabled;

        public bool IsEnabled
        {
            get { return isEnabled; }
            set { if (isEnabled != value) { isEnabled = value; OnPropertyChanged("IsEnabled"); } }
        }

        public List<eDPMKnobBaseModel> Knobs { get; private set; }

        public eDPMKnobPanelModel(eDPMKurl_ViewModel parent)
        {
            this.parent = parent;
            // Five knobs. The groups loop to Knobs.Count, so any property past the fifth is never
            // bound.
            Knobs = new List<eDPMKnobBaseModel>
            {
                new eDPMKnobBaseModel(parent),
                new eDPMKnobBaseModel(parent),
                new eDPMKnobBaseModel(parent),
                new eDPMKnobBaseModel(parent),
                new eDPMKnobBaseModel(parent)
            };
        }
    }

    /// <summary>
    /// Check state of one path-control button, stored in PathControlDic under its Type.
    /// </summary>
    public class eDPMPathControlModel : ModelBase
    {
        private eDPMKurl_ViewModel parent;
        private bool isChecked;

        public iDPMFrFeature Type { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public eDPMPathControlModel(iDPMFrFeature type, eDPMKurl_ViewModel parent)
        {
            Type = type;
            this.parent = parent;
        }
    }

    /// <summary>
    /// Maps the Kurl modes to their device values and routes path settings to the Kurl path of
    /// the channel's DPM.
    /// </summary>
    public class eDPMKurlSetter : eDPMPropertySetter
    {
        private eDPMKurl_ViewModel parent;

        /// <summary>
        /// Device values of the Kurl modes. UpdateKurlMode reverses this lookup and the mode
        /// buttons write through it, so each value should appear only once.
        /// </summary>
        public Dictionary<E_KurlMode, short> kurlEnumToValue = new Dictionary<E_KurlMode, short>()
        {
            {E_KurlMode.Off, 0},
            {E_KurlMode.PageTurn, 1},
            {E_KurlMode.PosSize, 2},
            {E_KurlMode.Ripple, 3},
            {E_KurlMode.Slits, 4},
            {E_KurlMode.Sphere, 5}
        };

        public eDPMKurlSetter(eDPMKurl_ViewModel parent)
        {
            this.parent = parent;
        }

        public override PathControl GetChannelPathControl(eDPMChannel key, iDPMFrFeature type)
        {
            // The type argument is not used: every feature resolves to the Kurl path. A channel
            // that is not a KeyerBase, or has no DPM, gives null.
            KeyerBase keyer = key as KeyerBase;
            return (keyer != null && keyer.DPM != null) ? keyer.DPM.KurlPath.Path.PathControls : null;
        }

        public override void SetChannelPathControl(eDPMChannel key, E_PID pid, object value, Type dataType)
        {
            // Always targets the Kurl path, and passes null on when GetChannelPathControl finds
            // none.
            SetPathControl(dataType, pid, value, GetChannelPathControl(key, iDPMFrFeature.KurlPath));
        }
    }
}
