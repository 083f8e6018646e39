/*
 * Drives the eDPM border page. A master key is pushed in through UpdateMasterKey, and the page
 * then reads that key's outside border state into parameter groups, mode buttons and five shared
 * knobs. Each parameter group listens to this model's PropertyChanged. A new MasterKey makes each
 * group refresh its values, and a new MasterParam checks the one group whose Type matches, which
 * then retitles and rebinds the knobs. Path writes go through eDPMBorderSetter, which picks the
 * DPM border or the resizer border by IsDPM. CleanUp and Resubscribe detach and reattach the two
 * shared tab area models.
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

namespace MMS_Master.Pages.eDPM.EDPM.Border
{
    /// <summary>
    /// Page model of the eDPM border page: the outside border of the master channel's DPM (iDPM
    /// tab) or of its resizer (resizer tab): mode, color, width, softness, opacity and path.
    /// </summary>
    public class eDPMBorder_ViewModel : PageModelBase
    {
        /// <summary>
        /// Null means no usable key; UpdateMasterKey keeps it null together with IsPanelEnabled
        /// false.
        /// </summary>
        private eDPMBusCommonModel masterKey;
        /// <summary>
        /// Starts at None, so Init's assignment of BorderColor counts as a change and raises
        /// MasterParam to the groups.
        /// </summary>
        private ParamType masterParam = ParamType.None;
        /// <summary>
        /// Starts true: the page assumes the iDPM tab until UpdateTabChanged reports the resizer
        /// tab.
        /// </summary>
        private bool isDPM = true;
        private bool isPanelEnabled;
        private bool isAdjustPath;

        /// <summary>
        /// Maps both tabs to their shared area singletons; CleanUp and Resubscribe walk every
        /// entry.
        /// </summary>
        private Dictionary<DPMContent, eDPMTabViewModel> areas = new Dictionary<DPMContent, eDPMTabViewModel>
        {
            { DPMContent.IDPMKeyer, eDPMKeyerAreaModel.Instance },
            { DPMContent.ResizerKeyer, eDPMResizerKeyerAreaModel.Instance }
        };

        public IEnumerable<eDPMTabViewModel> Areas
        {
            // Yields the iDPM area first and then the resizer area, whatever order the dictionary
            // keeps.
            get
            {
                yield return areas[DPMContent.IDPMKeyer];
                yield return areas[DPMContent.ResizerKeyer];
            }
        }

        public eDPMBorder_ViewModel()
        {
            eDPMHelper = new eDPMBorderSetter(this);
            // Five slots, the same count as the knob panel's knobs.
            KnobControls = new MMS_Knob_Control[5];
            MasterKnobControl = null;
            Init();
        }

        #region Properties

        public eDPMBorderSetter eDPMHelper { get; private set; }
        public eDPMKnobPanelModel KnobPanel { get; private set; }
        public List<eDPMBorderModeModel> Modes { get; private set; }
        public eDPMBorderPanel BorderPanel { get; private set; }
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
        /// True on the iDPM tab (the channel's DPM), false on the resizer tab.
        /// </summary>
        public bool IsDPM
        {
            get { return isDPM; }
            set
            {
                if (isDPM != value)
                {
                    isDPM = value;
                    OnPropertyChanged("IsDPM");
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

        /// <summary>
        /// Backed by the shared eDPMCommonModel; Resubscribe raises its change by hand.
        /// </summary>
        public bool IsMultiSelect
        {
            get { return eDPMCommonModel.Instance.IsMultiSelect; }
            set { eDPMCommonModel.Instance.IsMultiSelect = value; }
        }

        #endregion

        #region Methods

        private void Init()
        {
            // One check state per path-control button. The curve group sets these from the master
            // key's path through DPMPathButtons.
            PathControlDic = new Dictionary<iDPMFrFeature, eDPMPathControlModel>()
            {
                { iDPMFrFeature.Linear, new eDPMPathControlModel(iDPMFrFeature.Linear, this) },
                { iDPMFrFeature.SLinear, new eDPMPathControlModel(iDPMFrFeature.SLinear, this) },
                { iDPMFrFeature.Curve, new eDPMPathControlModel(iDPMFrFeature.Curve, this) },
                { iDPMFrFeature.PathHold, new eDPMPathControlModel(iDPMFrFeature.PathHold, this) },
            };

            Modes = new List<eDPMBorderModeModel>();
            // One button per BorderMode value, in the enum's declared order.
            foreach (BorderMode mode in Enum.GetValues(typeof(BorderMode)))
            {
                Modes.Add(new eDPMBorderModeModel(mode, this));
            }

            // The knob panel exists before the groups, which write to its knobs once checked.
            KnobPanel = new eDPMKnobPanelModel(this);
            // Each group subscribes to this model's PropertyChanged in its constructor, so the
            // panel must exist before MasterParam is set below.
            BorderPanel = new eDPMBorderPanel(this);
            // Moving from None raises MasterParam, which checks the color group and titles knobs
            // 0-2 Hue, Saturation and Brightness. It also hides knobs 3 and 4. With no master key
            // yet, IsUpdateValid is false, so no properties get bound.
            MasterParam = ParamType.BorderColor;
        }

        /// <summary>
        /// Detaches both tab areas; Resubscribe reattaches them.
        /// </summary>
        public void CleanUp()
        {
            foreach (var area in areas)
            {
                area.Value.Unsubscribe();
            }
        }

        /// <summary>
        /// Subscribes each area, refreshes bindings on IsMultiSelect, and only then has each area
        /// select its global delegation once every area is subscribed again.
        /// </summary>
        public void Resubscribe()
        {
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
        /// Leaving path adjustment moves a selected curve group back to the color group.
        /// </summary>
        public void UpdateAdjustPath()
        {
            // Toggles rather than sets, so each adjust-path message flips the mode; leaving it
            // while the curve group is master moves the knobs to the color group.
            IsAdjustPath = !IsAdjustPath;
            if (!IsAdjustPath && MasterParam == ParamType.Curve)
            {
                MasterParam = ParamType.BorderColor;
            }
        }

        public void UpdateTabChanged(DPMContent tab)
        {
            // Every tab other than the resizer keyer counts as DPM; for example, IDPMKeyer gives
            // true.
            IsDPM = (tab != DPMContent.ResizerKeyer);
        }

        /// <summary>
        /// A missing or hidden key, or one without an outside border, disables the page.
        /// </summary>
        public void UpdateMasterKey(eDPMBusCommonModel key)
        {
            if (key == null || key.IsVisible == Visibility.Collapsed || key.OutsideBorder == null)
            {
                // The knob panel is disabled here and is enabled again only when a checked group
                // binds knob properties through SetKnobProperties.
                MasterKey = null;
                IsPanelEnabled = false;
                KnobPanel.IsEnabled = false;
                return;
            }

            // Setting a different key already makes each group Update through
            // OnParentPropertyChanged. The loop below also refreshes the groups when the same key
            // is pushed again.
            MasterKey = key;
            IsPanelEnabled = true;
            UpdateBorderMode();
            foreach (var param in BorderPanel.Params.Values)
            {
                param.Update();
            }
        }

        public void UpdateBorderMode()
        {
            foreach (var mode in Modes)
            {
                mode.Update();
            }
        }

        public void UpdateParam(ParamType type)
        {
            // Params holds BorderColor, Width, Softness, Opacity and Curve; any other type, such
            // as None, makes the indexer throw.
            BorderPanel.Params[type].Update();
        }

        public void UpdatePathControl()
        {
            BorderPanel.Params[ParamType.Curve].Update();
        }

        public void UpdateEffectState(List<eDPMBusCommonModel> assignedList)
        {
            // IsDPM tells the shared effect state which tab the assigned list belongs to.
            iDPMEffectStateModel.Instance.UpdateeDPMEffectState(assignedList, IsDPM);
        }

        #endregion
    }

    //---------------------------------------------------------------------------------------------

    /// <summary>
    /// The border's parameter groups. Width and softness each have a master knob that moves all
    /// four edges; the opacity group holds the three masters.
    /// </summary>
    public class eDPMBorderPanel : ModelBase
    {
        private eDPMBorder_ViewModel parent;

        public Dictionary<ParamType, eDPMParamGroupBaseModel> Params { get; private set; }

        public eDPMBorderPanel(eDPMBorder_ViewModel parent)
        {
            this.parent = parent;
            // Each entry holds its own PIDs, which are shown as values, master PIDs that only
            // drive knobs, and knob titles in knob order. For Width, four edge PIDs followed by
            // EDPM_SrcOutBdrWdth fill five knobs titled Top, Bottom, Left, Right and All. For
            // Opacity, Value1 shows FrameBorderOpacity while its knobs are the three masters.
            Params = new Dictionary<ParamType, eDPMParamGroupBaseModel>()
            {
                { ParamType.BorderColor, new eDPMBorderParamModel(ParamType.BorderColor,
                    new List<E_PID> { E_PID.ePID_DPM_FrameBorderHue, E_PID.ePID_DPM_FrameBorderSaturation, E_PID.ePID_DPM_FrameBorderBrightness },
                    null,
                    new List<string> { "Hue", "Saturation", "Brightness" }, parent) },
                { ParamType.Width, new eDPMBorderParamModel(ParamType.Width,
                    new List<E_PID> { E_PID.ePID_DPM_FrameBorderTopWidth, E_PID.ePID_DPM_FrameBorderBottomWidth, E_PID.ePID_DPM_FrameBorderLeftWidth, E_PID.ePID_DPM_FrameBorderRightWidth },
                    new List<E_PID> { E_PID.EDPM_SrcOutBdrWdth },
                    new List<string> { "Top", "Bottom", "Left", "Right", "All" }, parent) },
                { ParamType.Softness, new eDPMBorderParamModel(ParamType.Softness,
                    new List<E_PID> { E_PID.ePID_DPM_FrameBorderTopSoftness, E_PID.ePID_DPM_FrameBorderBottomSoftness, E_PID.ePID_DPM_FrameBorderLeftSoftness, E_PID.ePID_DPM_FrameBorderRightSoftness },
                    new List<E_PID> { E_PID.EDPM_SrcOutBdrSft },
                    new List<string> { "Top", "Bottom", "Left", "Right", "All" }, parent) },
                { ParamType.Opacity, new eDPMBorderParamModel(ParamType.Opacity,
                    new List<E_PID> { E_PID.ePID_DPM_FrameBorderOpacity },
                    new List<E_PID> { E_PID.EDPM_SrcOutBdrSft, E_PID.EDPM_SrcOutBdrWdth, E_PID.EDPM_SrcOutBdrOpac },
                    new List<string> { "Softness", "Width", "Opacity" }, parent) },
                { ParamType.Curve, new eDPMBorderCurveParamModel(parent) }
            };
        }
    }

    /// <summary>
    /// Base of the border parameter groups. The group whose Type is the parent's MasterParam is
    /// checked and drives the knobs.
    /// </summary>
    public abstract class eDPMParamGroupBaseModel : Common.eDPMParamGroupAbstractModel
    {
        protected eDPMBorder_ViewModel parent;

        public abstract ParamType Type { get; }

        /// <summary>
        /// The border parameters the group's values are written to; a master knob of the group
        /// writes all of them.
        /// </summary>
        public List<E_PID> PIDList { get; protected set; }

        protected bool IsUpdateValid
        {
            // Guards every read of MasterKey.OutsideBorder.State and of the key's path in the
            // groups.
            get { return (parent.MasterKey != null) && (parent.MasterKey.OutsideBorder != null); }
        }

        protected void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A key change refreshes values in every group. A master change moves the check to the
            // matching group; every group then runs UpdateKnobDisplay, but only the checked one
            // retitles and binds knobs.
            if (e.PropertyName.Equals("MasterKey"))
            {
                Update();
            }
            else if (e.PropertyName.Equals("MasterParam"))
            {
                IsChecked = (parent.MasterParam == Type);
                UpdateKnobDisplay();
            }
        }

        /// <summary>
        /// Titles of the first knobs; the rest are hidden and unbound.
        /// </summary>
        protected void SetKnobTitles(List<string> titles)
        {
            var knobs = parent.KnobPanel.Knobs;
            // Walks every knob rather than every title. With three titles on five knobs, knobs 0-2
            // are shown and titled, while knobs 3 and 4 are hidden and have Prop cleared.
            for (int i = 0; i < knobs.Count; i++)
            {
                knobs[i].Title = (i < titles.Count) ? titles[i] : null;
                knobs[i].IsVisible = (i < titles.Count) ? Visibility.Visible : Visibility.Collapsed;
                if (i >= titles.Count)
                {
                    knobs[i].Prop = null;
                }
            }
        }

        protected void SetKnobProperties(List<IProperty> props)
        {
            // Binding properties is the step that enables the knob panel again.
            parent.KnobPanel.IsEnabled = true;
            var knobs = parent.KnobPanel.Knobs;
            // Bounded by both counts: extra properties are dropped, and knobs past the list keep
            // their current Prop.
            for (int i = 0; i < props.Count && i < knobs.Count; i++)
            {
                knobs[i].Prop = props[i];
            }
        }
    }

    /// <summary>
    /// A group over outside-border parameters of the master key: its own parameters, shown in
    /// Value1 to Value4, followed by master parameters that only drive knobs.
    /// </summary>
    public class eDPMBorderParamModel : eDPMParamGroupBaseModel
    {
        private ParamType type;
        private List<E_PID> masterPIDs;
        private List<string> titles;

        public override ParamType Type { get { return type; } }

        public eDPMBorderParamModel(ParamType type, List<E_PID> pids, List<E_PID> masterPIDs, List<string> titles, eDPMBorder_ViewModel parent)
        {
            this.type = type;
            this.PIDList = pids;
            this.masterPIDs = masterPIDs;
            this.titles = titles;
            this.parent = parent;
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        /// <summary>
        /// The opacity group's knobs are its three masters; the other groups show their own
        /// parameters followed by their master.
        /// </summary>
        private List<IProperty> GetKnobProperties()
        {
            // State is indexed by PID, and the list follows PID order then master order. For Width
            // that gives Top, Bottom, Left, Right and then the master, matching the title order.
            var state = parent.MasterKey.OutsideBorder.State;
            var props = new List<IProperty>();
            // Opacity skips its own FrameBorderOpacity, so its three knobs are the three masters,
            // matching the titles Softness, Width and Opacity.
            if (type != ParamType.Opacity)
            {
                foreach (E_PID pid in PIDList)
                {
                    props.Add(state[pid]);
                }
            }
            if (masterPIDs != null)
            {
                foreach (E_PID pid in masterPIDs)
                {
                    props.Add(state[pid]);
                }
            }
            return props;
        }

        public override void Update()
        {
            if (IsUpdateValid)
            {
                var state = parent.MasterKey.OutsideBorder.State;
                // Always four slots, so a group with fewer PIDs clears the later values. For
                // example, color fills Value1-3 and sets Value4 to null; master PIDs are never
                // shown here.
                var values = new string[4];
                for (int i = 0; i < PIDList.Count && i < values.Length; i++)
                {
                    values[i] = GetValueFromProperty(state[PIDList[i]]);
                }
                Value1 = values[0];
                Value2 = values[1];
                Value3 = values[2];
                Value4 = values[3];
                // Knobs are rebound only if this group is the checked one.
                UpdateKnobProperty();
            }
        }

        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                SetKnobTitles(titles);
            }
            UpdateKnobProperty();
        }

        public override void UpdateKnobProperty()
        {
            if (IsChecked && IsUpdateValid)
            {
                SetKnobProperties(GetKnobProperties());
            }
        }
    }

    /// <summary>
    /// Tension, continuity and bias of the border path; its hold and type show on the path
    /// buttons.
    /// </summary>
    public class eDPMBorderCurveParamModel : eDPMParamGroupBaseModel
    {
        public override ParamType Type { get { return ParamType.Curve; } }

        public eDPMBorderCurveParamModel(eDPMBorder_ViewModel parent)
        {
            this.parent = parent;
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        private PathControl GetPathControl()
        {
            // Asks the master key for its path through eDPMHelper with None as the feature;
            // eDPMBorderSetter's getter disregards the feature.
            return parent.MasterKey.GetPathControlByEnum(parent.eDPMHelper, iDPMFrFeature.None);
        }

        public override void Update()
        {
            if (IsUpdateValid)
            {
                PathControl path = GetPathControl();
                // A null path leaves the values, path buttons and knobs as they were.
                if (path != null)
                {
                    Value1 = GetValueFromProperty(path.Tension);
                    Value2 = GetValueFromProperty(path.Continuity);
                    Value3 = GetValueFromProperty(path.Bias);

                    // The callback checks or unchecks the PathControlDic entry for each feature
                    // that the path reports.
                    DPMPathButtons.Show(path, (feature, on) => parent.PathControlDic[feature].IsChecked = on);
                    UpdateKnobProperty();
                }
            }
        }

        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                // Titles are read from the localization document each time the group becomes the
                // checked one.
                SetKnobTitles(new List<string>
                {
                    LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Tension").InnerText,
                    LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Continuity").InnerText,
                    LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Bias").InnerText
                });
            }
            UpdateKnobProperty();
        }

        public override void UpdateKnobProperty()
        {
            if (IsChecked && IsUpdateValid)
            {
                PathControl path = GetPathControl();
                if (path != null)
                {
                    SetKnobProperties(new List<IProperty> { path.Tension, path.Continuity, path.Bias });
                }
            }
        }
    }

    /// <summary>
    /// A button of the page that writes its own value to each selected channel.
    /// </summary>
    public abstract class eDPMBaseModel : ModelBase
    {
        protected eDPMBorder_ViewModel parent;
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
    /// One border mode button (off, square, round); checked while it is the border's mode.
    /// </summary>
    public class eDPMBorderModeModel : eDPMBaseModel
    {
        public BorderMode Mode { get; private set; }

        public eDPMBorderModeModel(BorderMode mode, eDPMBorder_ViewModel parent)
        {
            Mode = mode;
            this.parent = parent;
        }

        public override void Update()
        {
            if (parent.MasterKey != null && parent.MasterKey.OutsideBorder != null)
            {
                IProperty prop = parent.MasterKey.OutsideBorder.Mode;
                // A null value leaves the button's check state unchanged.
                if (prop.Property != null)
                {
                    // The stored mode is converted to short and compared with this button's enum
                    // value, so exactly one button matches a known mode.
                    IsChecked = (Convert.ToInt16(prop.Property) == (short)Mode);
                }
            }
        }

        public override void SetValue(eDPMBusCommonModel model)
        {
            if (model.OutsideBorder != null)
            {
                // Channels without an outside border are skipped; the mode is written as a short.
                model.OutsideBorder.Mode.Property = (short)Mode;
            }
        }
    }

    /// <summary>
    /// Display state of one knob of the page.
    /// </summary>
    public class eDPMKnobBaseModel : ModelBase
    {
        private eDPMBorder_ViewModel parent;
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

        public eDPMKnobBaseModel(eDPMBorder_ViewModel parent)
        {
            this.parent = parent;
        }
    }

    /// <summary>
    /// The five knobs shared by the page's groups, addressed by index.
    /// </summary>
    public class eDPMKnobPanelModel : ModelBase
    {
        private eDPMBorder_ViewModel parent;
        private bool isEnabled;

        public bool IsEnabled
        {
            get { return isEnabled; }
            set { if (isEnabled != value) { isEnabled = value; OnPropertyChanged("IsEnabled"); } }
        }

        public List<eDPMKnobBaseModel> Knobs { get; private set; }

        public eDPMKnobPanelModel(eDPMBorder_ViewModel parent)
        {
            this.parent = parent;
            // Five knobs fit the largest groups: width and softness use four edges plus All.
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
        private eDPMBorder_ViewModel parent;
        private bool isChecked;

        public iDPMFrFeature Type { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public eDPMPathControlModel(iDPMFrFeature type, eDPMBorder_ViewModel parent)
        {
            Type = type;
            this.parent = parent;
        }
    }

    /// <summary>
    /// Routes path settings to the border path of the channel's DPM on the iDPM tab and of its
    /// resizer on the resizer tab.
    /// </summary>
    public class eDPMBorderSetter : eDPMPropertySetter
    {
        private eDPMBorder_ViewModel parent;

        public eDPMBorderSetter(eDPMBorder_ViewModel parent)
        {
            this.parent = parent;
        }

        public override PathControl GetChannelPathControl(eDPMChannel key, iDPMFrFeature type)
        {
            // Only keyer channels have a DPM and a resizer; any other channel yields null.
            KeyerBase keyer = key as KeyerBase;
            if (keyer == null)
                return null;
            // IsDPM chooses the border; for example, on the resizer tab this returns the resizer's
            // outside border path.
            return parent.IsDPM ? keyer.DPM.OutsideBorder.BorderPath : keyer.Resizer.OutsideBorder.BorderPath;
        }

        public override void SetChannelPathControl(eDPMChannel key, E_PID pid, object value, Type dataType)
        {
            // Finds the path with the getter above, then passes it to the inherited SetPathControl
            // together with the PID, the value and its type.
            SetPathControl(dataType, pid, value, GetChannelPathControl(key, iDPMFrFeature.None));
        }
    }
}
