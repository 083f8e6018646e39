/*
 * Holds the state behind the borderline page. eDPMBorderline_ViewModel owns the master key, the
 * chosen knob group (MasterParam) and the path the curve group edits. Init builds the glow mode
 * and crop type buttons, the shadow switch, seven knob groups and four path buttons. The groups
 * listen to the view model's PropertyChanged: a MasterKey change makes them re-read their values,
 * and a MasterParam change checks the matching group and rebinds the five shared knobs to its
 * properties. The buttons and the switch read the master key's DPM on Update and write each
 * assigned item's DPM on SetValue, while eDPMBorderlineSetter sends path settings to the shadow or
 * glow path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using CplClient;
using Devices;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Pages.eDPM.Common;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using SharedEnums;
using UIShared.ViewModel;

namespace MMS_Master.Pages.eDPM.EDPM.Borderline
{
    /// <summary>
    /// Page model of the eDPM borderline page: the drop shadow (switch, crop type, position, color,
    /// crop) and the glow (mode, size, color) of the master channel's DPM, and their paths.
    /// </summary>
    public class eDPMBorderline_ViewModel : PageModelBase
    {
        /// <summary>
        /// This is null whenever UpdateMasterKey disabled the page, which makes DPM null and turns
        /// the update methods into no-ops.
        /// </summary>
        private eDPMBusCommonModel masterKey;
        /// <summary>
        /// Starting at None makes the MasterParam = Shadow in Init a real change, so that change is
        /// raised to the groups.
        /// </summary>
        private E_ParamType masterParam = E_ParamType.None;
        private bool isPanelEnabled;
        /// <summary>
        /// Starts on the shadow path, which matches the Shadow group that Init selects.
        /// </summary>
        private iDPMFrFeature pathControlType = iDPMFrFeature.ShadowPath;

        /// <summary>
        /// Only the keyer area is registered; CleanUp and Resubscribe walk this dictionary.
        /// </summary>
        private Dictionary<DPMContent, eDPMTabViewModel> areas = new Dictionary<DPMContent, eDPMTabViewModel>
        {
            { DPMContent.IDPMKeyer, eDPMKeyerAreaModel.Instance }
        };

        public IEnumerable<eDPMTabViewModel> Areas
        {
            get { yield return areas[DPMContent.IDPMKeyer]; }
        }

        /// <summary>
        /// eDPMHelper is created before Init. KnobControls gets five empty slots, which the page
        /// fills with its knob controls.
        /// </summary>
        public eDPMBorderline_ViewModel()
        {
            eDPMHelper = new eDPMBorderlineSetter(this);
            KnobControls = new MMS_Knob_Control[5];
            MasterKnobControl = null;
            Init();
        }

        #region Properties

        public eDPMBorderlineSetter eDPMHelper { get; private set; }
        public eDPMKnobPanelModel KnobPanel { get; private set; }
        public List<eDPMBorderlineButtonModel> GlowModes { get; private set; }
        public List<eDPMBorderlineButtonModel> CropTypes { get; private set; }
        public eDPMBorderlineChkBoxModel ShadowChkBox { get; private set; }
        /// <summary>
        /// Keyed by group type. UpdateParams refreshes every entry except Curve, and
        /// UpdatePathControl refreshes only Curve.
        /// </summary>
        public Dictionary<E_ParamType, eDPMBorderlineParamGroupBaseModel> ParamDic { get; private set; }
        /// <summary>
        /// Keyed by path button type; the curve group sets IsChecked on these entries through
        /// DPMPathButtons.Show.
        /// </summary>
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

        /// <summary>
        /// PathControlType is changed before MasterParam is raised, so a group rebinding in
        /// response already sees the new path. The change raised last makes every group recheck
        /// itself.
        /// </summary>
        public E_ParamType MasterParam
        {
            get { return masterParam; }
            set
            {
                if (masterParam != value)
                {
                    masterParam = value;
                    // A shadow or glow group also chooses the path the curve group edits.
                    eDPMBorderlineParamGroupModel group = (ParamDic != null && ParamDic.ContainsKey(value)) ? ParamDic[value] as eDPMBorderlineParamGroupModel : null;
                    if (group != null)
                    {
                        PathControlType = group.PathType;
                    }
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

        /// <summary>
        /// The value lives in the shared eDPMCommonModel and the setter raises nothing, so
        /// Resubscribe raises the change by hand.
        /// </summary>
        public bool IsMultiSelect
        {
            get { return eDPMCommonModel.Instance.IsMultiSelect; }
            set { eDPMCommonModel.Instance.IsMultiSelect = value; }
        }

        /// <summary>
        /// The path the curve group edits: the shadow path while a shadow group was chosen last,
        /// the glow path while a glow group was.
        /// </summary>
        public iDPMFrFeature PathControlType
        {
            get { return pathControlType; }
            set
            {
                if (pathControlType != value)
                {
                    pathControlType = value;
                    OnPropertyChanged("PathControlType");
                }
            }
        }

        /// <summary>
        /// The master key's DPM, or null without a master key with a DPM.
        /// </summary>
        public DPM DPM
        {
            get { return (MasterKey != null) ? MasterKey.DPMDevice : null; }
        }

        #endregion

        #region Methods

        private void Init()
        {
            // Four path buttons; ShadowPath and GlowPath are not keys here.
            PathControlDic = new Dictionary<iDPMFrFeature, eDPMPathControlModel>()
            {
                { iDPMFrFeature.Linear, new eDPMPathControlModel(iDPMFrFeature.Linear) },
                { iDPMFrFeature.SLinear, new eDPMPathControlModel(iDPMFrFeature.SLinear) },
                { iDPMFrFeature.Curve, new eDPMPathControlModel(iDPMFrFeature.Curve) },
                { iDPMFrFeature.PathHold, new eDPMPathControlModel(iDPMFrFeature.PathHold) },
            };

            GlowModes = new List<eDPMBorderlineButtonModel>();
            // Builds one button per E_GlowType value, in enum order; each stores the enum cast to
            // short and reads and writes Glow.Mode.
            foreach (E_GlowType mode in Enum.GetValues(typeof(E_GlowType)))
            {
                GlowModes.Add(new eDPMBorderlineButtonModel(mode.ToString(), (short)mode, d => d.Glow.Mode, this));
            }
            CropTypes = new List<eDPMBorderlineButtonModel>();
            foreach (E_CropType type in Enum.GetValues(typeof(E_CropType)))
            {
                // The same for crop types, over the drop shadow's Crop.State.
                CropTypes.Add(new eDPMBorderlineButtonModel(type.ToString(), (short)type, d => d.DropShadow.Crop.State, this));
            }
            ShadowChkBox = new eDPMBorderlineChkBoxModel(d => d.DropShadow.Enable, this);

            // The knob panel exists before the groups, which write to its knobs once checked.
            KnobPanel = new eDPMKnobPanelModel();
            ParamDic = new Dictionary<E_ParamType, eDPMBorderlineParamGroupBaseModel>()
            {
                { E_ParamType.Shadow, new eDPMBorderlineParamGroupModel(E_ParamType.Shadow, iDPMFrFeature.ShadowPath,
                    d => new[] { d.DropShadow.X, d.DropShadow.Y, d.DropShadow.Scale, d.DropShadow.Opacity, d.DropShadow.Softness },
                    new[] { "X", "Y", "Scale", "Opacity", "Softness" }, this) },
                { E_ParamType.ShadowColor, new eDPMBorderlineParamGroupModel(E_ParamType.ShadowColor, iDPMFrFeature.ShadowPath,
                    d => new[] { d.DropShadow.Hue, d.DropShadow.Saturation, d.DropShadow.Brightness },
                    new[] { LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Hue").InnerText, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Saturation").InnerText, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Brightness").InnerText }, this) },
                { E_ParamType.CropEdge, new eDPMBorderlineParamGroupModel(E_ParamType.CropEdge, iDPMFrFeature.ShadowPath,
                    d => new[] { d.DropShadow.Crop.Top, d.DropShadow.Crop.Bottom, d.DropShadow.Crop.Left, d.DropShadow.Crop.Right },
                    new[] { "Top", "Bottom", "Left", "Right" }, this) },
                { E_ParamType.CropSoftness, new eDPMBorderlineParamGroupModel(E_ParamType.CropSoftness, iDPMFrFeature.ShadowPath,
                    d => new[] { d.DropShadow.Crop.Softness.Top, d.DropShadow.Crop.Softness.Bottom, d.DropShadow.Crop.Softness.Left, d.DropShadow.Crop.Softness.Right },
                    new[] { "Top", "Bottom", "Left", "Right" }, this) },
                { E_ParamType.Glow, new eDPMBorderlineParamGroupModel(E_ParamType.Glow, iDPMFrFeature.GlowPath,
                    d => new[] { d.Glow.Width, d.Glow.Aspect, d.Glow.Opacity, d.Glow.Softness },
                    new[] { "Width", "Aspect", "Opacity", "Softness" }, this) },
                { E_ParamType.GlowColor, new eDPMBorderlineParamGroupModel(E_ParamType.GlowColor, iDPMFrFeature.GlowPath,
                    d => new[] { d.Glow.Hue, d.Glow.Saturation, d.Glow.Brightness },
                    new[] { LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Hue").InnerText, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Saturation").InnerText, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Brightness").InnerText }, this) },
                { E_ParamType.Curve, new eDPMBorderlineCurveParamModel(this) }
            };

            // This runs after ParamDic exists, so the setter finds the Shadow group, and the
            // groups are already subscribed to receive the change. MasterKey is still null, so no
            // knob gets a property yet.
            MasterParam = E_ParamType.Shadow;
        }

        /// <summary>
        /// Resubscribe undoes this step.
        /// </summary>
        public void CleanUp()
        {
            foreach (var area in areas)
            {
                area.Value.Unsubscribe();
            }
        }

        /// <summary>
        /// The areas subscribe first, then IsMultiSelect is raised so that bindings re-read the
        /// shared value, then each area runs SelectGlobalDelegation.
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
        /// A missing or hidden key, or one without a DPM, disables the page; setting MasterKey
        /// makes the groups refresh themselves.
        /// </summary>
        public void UpdateMasterKey(eDPMBusCommonModel key)
        {
            if (key == null || key.IsVisible == Visibility.Collapsed || key.DPMDevice == null)
            {
                MasterKey = null;
                IsPanelEnabled = false;
                KnobPanel.IsEnabled = false;
                return;
            }

            // If the key is the same as before, MasterKey raises nothing and the groups are not
            // re-read; only UpdateFeatures runs for it.
            MasterKey = key;
            IsPanelEnabled = true;
            KnobPanel.IsEnabled = true;
            UpdateFeatures();
        }

        /// <summary>
        /// Refreshes the glow mode and crop type buttons and the shadow switch.
        /// </summary>
        public void UpdateFeatures()
        {
            // Without a master key DPM the buttons and the switch keep their last state.
            if (DPM == null)
                return;

            foreach (var list in new[] { GlowModes, CropTypes })
            {
                foreach (var button in list)
                {
                    button.Update();
                }
            }
            ShadowChkBox.Update();
        }

        /// <summary>
        /// Each group's Update returns early while DPM is null.
        /// </summary>
        public void UpdateParams()
        {
            foreach (var param in ParamDic)
            {
                if (param.Key != E_ParamType.Curve)
                {
                    param.Value.Update();
                }
            }
        }

        public void UpdatePathControl()
        {
            ParamDic[E_ParamType.Curve].Update();
        }

        public void UpdateEffectState(List<eDPMBusCommonModel> assignedList)
        {
            iDPMEffectStateModel.Instance.UpdateeDPMEffectState(assignedList, true);
        }

        #endregion
    }

    //---------------------------------------------------------------------------------------------

    /// <summary>
    /// One button of a choice (glow mode, shadow crop type); checked while its value is the master
    /// key's setting, and SetValue writes that value.
    /// </summary>
    public class eDPMBorderlineButtonModel : ModelBase
    {
        private eDPMBorderline_ViewModel parent;
        /// <summary>
        /// Picks the DPM property this button reads and writes. It is applied to the master key's
        /// DPM on Update and to each assigned item's DPM on SetValue.
        /// </summary>
        private Func<DPM, IProperty> property;
        private bool isChecked;

        public string Name { get; private set; }
        public short Value { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public eDPMBorderlineButtonModel(string name, short value, Func<DPM, IProperty> property, eDPMBorderline_ViewModel parent)
        {
            Name = name;
            Value = value;
            this.property = property;
            this.parent = parent;
        }

        /// <summary>
        /// UpdateFeatures calls this after checking that DPM is non-null. Example: a glow mode
        /// button whose Value is 2 is checked when Glow.Mode converts to 2. A null property value
        /// leaves IsChecked as it was.
        /// </summary>
        public void Update()
        {
            IProperty prop = property(parent.DPM);
            if (prop.Property != null)
            {
                IsChecked = (Convert.ToInt16(prop.Property) == Value);
            }
        }

        public void SetValue(eDPMBusCommonModel model)
        {
            // Items without a DPM are skipped.
            if (model.DPMDevice != null)
            {
                property(model.DPMDevice).Property = Value;
            }
        }
    }

    /// <summary>
    /// The drop shadow switch; SetValue writes the opposite of the shown state, so pressing
    /// toggles.
    /// </summary>
    public class eDPMBorderlineChkBoxModel : ModelBase
    {
        private eDPMBorderline_ViewModel parent;
        private Func<DPM, IProperty> property;
        private bool isChecked;

        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public eDPMBorderlineChkBoxModel(Func<DPM, IProperty> property, eDPMBorderline_ViewModel parent)
        {
            this.property = property;
            this.parent = parent;
        }

        /// <summary>
        /// Converts the master key's enable value to bool; a null value leaves the shown state as
        /// it was.
        /// </summary>
        public void Update()
        {
            IProperty prop = property(parent.DPM);
            if (prop.Property != null)
            {
                IsChecked = Convert.ToBoolean(prop.Property);
            }
        }

        public void SetValue(eDPMBusCommonModel model)
        {
            // Items without a DPM are skipped.
            if (model.DPMDevice != null)
            {
                property(model.DPMDevice).Property = !IsChecked;
            }
        }
    }

    /// <summary>
    /// Base of the knob groups. The group whose Type is the parent's MasterParam is checked and
    /// binds the shared knobs.
    /// </summary>
    public abstract class eDPMBorderlineParamGroupBaseModel : ModelBase
    {
        /// <summary>
        /// Each subclass constructor sets this field and subscribes OnParentPropertyChanged to the
        /// view model.
        /// </summary>
        protected eDPMBorderline_ViewModel parent;
        private bool isChecked;
        /// <summary>
        /// Starts empty, and Update replaces the whole list so that one change is raised.
        /// </summary>
        private List<string> values = new List<string>();

        public abstract E_ParamType Type { get; }
        public string[] Titles { get; protected set; }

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
            protected set { values = value; OnPropertyChanged("Values"); }
        }

        /// <summary>
        /// Null while there is nothing to show.
        /// </summary>
        protected abstract IProperty[] GetProperties();

        /// <summary>
        /// Returns early without a DPM or without properties. Example: X 10, Y 0 and a null Scale
        /// give Values "10", "0", null and so on. The checked group then rebinds its knobs.
        /// </summary>
        public virtual void Update()
        {
            if (parent.DPM == null)
                return;

            IProperty[] props = GetProperties();
            if (props == null)
                return;
            var texts = new List<string>();
            foreach (IProperty prop in props)
            {
                texts.Add((prop != null && prop.Property != null) ? prop.Property.ToString() : null);
            }
            Values = texts;
            UpdateKnobProperty();
        }

        /// <summary>
        /// For the checked group, knobs beyond its titles are hidden and untitled. Example: a
        /// three-title color group shows knobs 0 to 2 and hides 3 and 4. An unchecked group leaves
        /// the titles alone.
        /// </summary>
        public void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                var knobs = parent.KnobPanel.Knobs;
                for (int i = 0; i < knobs.Count; i++)
                {
                    knobs[i].Title = (i < Titles.Length) ? Titles[i] : null;
                    knobs[i].Visibility = (i < Titles.Length) ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            UpdateKnobProperty();
        }

        /// <summary>
        /// Knobs past the end of the property array get a null Prop. A null array, or an unchecked
        /// group, leaves the knobs bound as before.
        /// </summary>
        private void UpdateKnobProperty()
        {
            if (IsChecked && parent.DPM != null)
            {
                IProperty[] props = GetProperties();
                if (props == null)
                    return;
                var knobs = parent.KnobPanel.Knobs;
                for (int i = 0; i < knobs.Count; i++)
                {
                    knobs[i].Prop = (i < props.Length) ? props[i] : null;
                }
            }
        }

        /// <summary>
        /// Every group gets every change. On MasterParam, the old group unchecks itself and then
        /// does nothing to the knobs, while the new group sets them, so the panel ends with the new
        /// group's titles and properties whatever order the groups are notified in.
        /// </summary>
        protected void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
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
    }

    /// <summary>
    /// A knob group over fixed drop shadow or glow parameters of the master key.
    /// </summary>
    public class eDPMBorderlineParamGroupModel : eDPMBorderlineParamGroupBaseModel
    {
        private E_ParamType type;
        /// <summary>
        /// Maps a DPM to the group's properties in knob order; it is evaluated on each read, so it
        /// follows the current master key.
        /// </summary>
        private Func<DPM, IProperty[]> props;

        public override E_ParamType Type { get { return type; } }

        /// <summary>
        /// The path the curve group edits after this group was chosen.
        /// </summary>
        public iDPMFrFeature PathType { get; private set; }

        public eDPMBorderlineParamGroupModel(E_ParamType type, iDPMFrFeature pathType, Func<DPM, IProperty[]> props, string[] titles, eDPMBorderline_ViewModel parent)
        {
            this.type = type;
            this.PathType = pathType;
            this.props = props;
            this.Titles = titles;
            this.parent = parent;
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        protected override IProperty[] GetProperties()
        {
            return props(parent.DPM);
        }
    }

    /// <summary>
    /// Tension, continuity and bias of the shadow or glow path (PathControlType); its hold and type show on the path
    /// buttons.
    /// </summary>
    public class eDPMBorderlineCurveParamModel : eDPMBorderlineParamGroupBaseModel
    {
        public override E_ParamType Type { get { return E_ParamType.Curve; } }

        public eDPMBorderlineCurveParamModel(eDPMBorderline_ViewModel parent)
        {
            // The titles are in the order GetProperties returns: tension, continuity, bias.
            this.Titles = new[]
            {
                LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Tension").InnerText,
                LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Continuity").InnerText,
                LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Bias").InnerText
            };
            this.parent = parent;
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        protected override IProperty[] GetProperties()
        {
            // Update and UpdateKnobProperty check DPM first, and DPM is non-null only with a
            // master key, so MasterKey is set here.
            PathControl path = parent.MasterKey.GetPathControlByEnum(parent.eDPMHelper, parent.PathControlType);
            if (path == null)
                return null;

            // Each read also refreshes the path buttons. The callback indexes PathControlDic, so
            // every feature Show reports must be one of the four keys Init adds.
            DPMPathButtons.Show(path, (feature, on) => parent.PathControlDic[feature].IsChecked = on);
            return new[] { path.Tension, path.Continuity, path.Bias };
        }
    }

    /// <summary>
    /// Display state of one knob of the page.
    /// </summary>
    public class eDPMKnobBaseModel : ModelBase
    {
        private string title;
        private IProperty prop;
        /// <summary>
        /// Knobs start collapsed; UpdateKnobDisplay shows the ones the checked group uses.
        /// </summary>
        private Visibility visibility = Visibility.Collapsed;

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
        public Visibility Visibility
        {
            get { return visibility; }
            set { if (visibility != value) { visibility = value; OnPropertyChanged("Visibility"); } }
        }
    }

    /// <summary>
    /// The five knobs shared by the page's groups, addressed by index.
    /// </summary>
    public class eDPMKnobPanelModel : ModelBase
    {
        private bool isEnabled;

        public bool IsEnabled
        {
            get { return isEnabled; }
            set { if (isEnabled != value) { isEnabled = value; OnPropertyChanged("IsEnabled"); } }
        }

        public List<eDPMKnobBaseModel> Knobs { get; private set; }

        public eDPMKnobPanelModel()
        {
            // Five knobs, as many as the knob controls the page registers and the titles of the
            // largest group.
            Knobs = new List<eDPMKnobBaseModel>
            {
                new eDPMKnobBaseModel(),
                new eDPMKnobBaseModel(),
                new eDPMKnobBaseModel(),
                new eDPMKnobBaseModel(),
                new eDPMKnobBaseModel()
            };
        }
    }

    /// <summary>
    /// Check state of one path-control button, stored in PathControlDic under its Type.
    /// </summary>
    public class eDPMPathControlModel : ModelBase
    {
        private bool isChecked;

        public iDPMFrFeature Type { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public eDPMPathControlModel(iDPMFrFeature type)
        {
            Type = type;
        }
    }

    /// <summary>
    /// Routes path settings to the shadow or glow path (the page's PathControlType) of the
    /// channel's DPM.
    /// </summary>
    public class eDPMBorderlineSetter : eDPMPropertySetter
    {
        private eDPMBorderline_ViewModel parent;

        public eDPMBorderlineSetter(eDPMBorderline_ViewModel parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Returns null for a channel that is not a KeyerBase or has no DPM. GlowPath selects the
        /// glow path; any other type, ShadowPath included, selects the shadow path.
        /// </summary>
        public override PathControl GetChannelPathControl(eDPMChannel key, iDPMFrFeature type)
        {
            KeyerBase keyer = key as KeyerBase;
            if (keyer == null || keyer.DPM == null)
                return null;
            return (type == iDPMFrFeature.GlowPath) ? keyer.DPM.GlowPath.Path.PathControls : keyer.DPM.ShadowPath.Path.PathControls;
        }

        public override void SetChannelPathControl(eDPMChannel key, E_PID pid, object value, Type dataType)
        {
            // The target path follows the view model's PathControlType at call time, so the same
            // call edits the shadow or the glow path depending on the group chosen last.
            SetPathControl(dataType, pid, value, GetChannelPathControl(key, parent.PathControlType));
        }
    }
}
