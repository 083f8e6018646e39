/*
 * Holds the state behind the eDPM lighting page and puts the selected channel's lighting values
 * onto a shared row of five knobs. UpdateMasterKey takes the master channel and, when it carries
 * lighting data, reads the shadow group, the light source buttons and every per-light parameter
 * group. UpdateLightTabChanged repeats the per-light part after LightIndex changes. Each parameter
 * group listens to the page's PropertyChanged, so setting MasterParam checks only the group whose
 * Type matches, and that group retitles and rebinds the knobs through SetKnobs and
 * SetKnobProperties. The groups, light sources and path setter read LightIndex and MasterKey from
 * the page at call time, so a change to either shows on the next Update.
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

namespace MMS_Master.Pages.eDPM.EDPM.Lighting
{
    /// <summary>
    /// Page model of the eDPM lighting page: the shadow color of the master channel's DPM and, for
    /// the light chosen by LightIndex, its source, parameter groups and path.
    /// </summary>
    public class eDPMLighting_ViewModel : PageModelBase
    {
        /// <summary>
        /// joyable carries the panel's enable state; pouType is one of the CJoyableKnobModel
        /// kPOU_ values.
        /// </summary>
        public delegate void ParamGroupChangedHandler(bool joyable, int pouType);
        /// <summary>
        /// Raised only from the IsPanelEnabled setter, after its PropertyChanged, and only when the
        /// value actually changes; the knob panel has its own event of the same shape.
        /// </summary>
        public event ParamGroupChangedHandler ParamGroupChanged;

        /// <summary>
        /// The channel whose lighting data the page shows; null while no usable channel is
        /// selected, which every group's IsUpdateValid checks before reading.
        /// </summary>
        private eDPMBusCommonModel masterKey;
        /// <summary>
        /// Starts at None so that Init's assignment of ShadowColor counts as a change and raises
        /// PropertyChanged to every group.
        /// </summary>
        private ParamType masterParam = ParamType.None;
        /// <summary>
        /// Index into both LightTabs and each channel's Lights, so callers must keep it within 0 to
        /// 3.
        /// </summary>
        private int lightIndex;
        private bool isPanelEnabled;

        /// <summary>
        /// Holds the page's single keyer area; CleanUp and Resubscribe walk this map, and Tabs
        /// reads its one entry.
        /// </summary>
        private Dictionary<DPMContent, eDPMTabViewModel> areas = new Dictionary<DPMContent, eDPMTabViewModel>
        {
            { DPMContent.IDPMKeyer, eDPMKeyerAreaModel.Instance }
        };

        public IEnumerable<eDPMTabViewModel> Tabs
        {
            get { yield return areas[DPMContent.IDPMKeyer]; }
        }

        public eDPMLighting_ViewModel()
        {
            // The setter gets this page so that it can read LightIndex later when it resolves a
            // channel's light path.
            eDPMHelper = new eDPMLightingSetter(this);
            // Five slots, one per knob in KnobPanel.Knobs.
            KnobControls = new MMS_Knob_Control[5];
            MasterKnobControl = null;
            // Builds the tabs, the knob panel and the groups, and finally selects the shadow color
            // group.
            Init();
        }

        #region Properties

        public eDPMLightingSetter eDPMHelper { get; private set; }
        public eDPMKnobPanelModel KnobPanel { get; private set; }
        public eDPMShadowParamModel ShadowParam { get; private set; }
        public eDPMLightPanelModel LightPanel { get; private set; }
        public List<eDPMLightTabModel> LightTabs { get; private set; }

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
        /// The light (0 to 3) the light source, groups and path act on.
        /// </summary>
        public int LightIndex
        {
            get { return lightIndex; }
            set
            {
                if (lightIndex != value)
                {
                    lightIndex = value;
                    OnPropertyChanged("LightIndex");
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
                    // Listeners learn of both enabling and disabling, always with the basic POU
                    // type.
                    if (ParamGroupChanged != null)
                    {
                        ParamGroupChanged(isPanelEnabled, MMS_Master.Models.KnobControls.CJoyableKnobModel.kPOU_Basic);
                    }
                }
            }
        }

        /// <summary>
        /// Backed by the shared eDPMCommonModel; Resubscribe raises its change by hand.
        /// </summary>
        public bool IsMultiSelect
        {
            // Reads and writes go straight to the shared model, so setting this property raises no
            // change notice from this page.
            get { return eDPMCommonModel.Instance.IsMultiSelect; }
            set { eDPMCommonModel.Instance.IsMultiSelect = value; }
        }

        #endregion

        #region Methods

        private void Init()
        {
            // Four tabs, one per light; their localized names also prefix the knob titles of the
            // per-light groups through LightName.
            LightTabs = new List<eDPMLightTabModel>()
            {
                new eDPMLightTabModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Light1").InnerText),
                new eDPMLightTabModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Light2").InnerText),
                new eDPMLightTabModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Light3").InnerText),
                new eDPMLightTabModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Light4").InnerText)
            };

            // The knob panel exists before the groups, which write to its knobs once checked.
            KnobPanel = new eDPMKnobPanelModel(this);
            ShadowParam = new eDPMShadowParamModel(this);
            LightPanel = new eDPMLightPanelModel(this);
            // Assigned last: the change reaches every group's OnParentPropertyChanged, so the
            // shadow group becomes checked and titles the knobs while the rest are unchecked. No
            // knob is bound yet because MasterKey is still null.
            MasterParam = ParamType.ShadowColor;
        }

        public void CleanUp()
        {
            // Unsubscribes every area; Resubscribe undoes this.
            foreach (var area in areas)
            {
                area.Value.Unsubscribe();
            }
        }

        public void Resubscribe()
        {
            // Areas subscribe again first, then bindings re-read IsMultiSelect, and only after
            // that is global delegation selected in each area.
            foreach (var area in areas)
            {
                area.Value.Subscribe();
            }
            // The property has no backing field here, so this raise is how the view learns the
            // shared value when the page comes back.
            OnPropertyChanged("IsMultiSelect");
            foreach (var area in areas)
            {
                area.Value.SelectGlobalDelegation();
            }
        }

        /// <summary>
        /// A missing or hidden key disables the page; otherwise every group is read again.
        /// </summary>
        public void UpdateMasterKey(eDPMBusCommonModel key)
        {
            // Any of the three conditions leaves nothing to read: the groups need MasterKey.Light,
            // and a collapsed key counts as no selection.
            if (key == null || key.IsVisible == Visibility.Collapsed || key.Light == null)
            {
                MasterKey = null;
                IsPanelEnabled = false;
                // The knob panel is disabled only here; on the valid path SetKnobProperties
                // enables it again when the checked group binds its knobs.
                KnobPanel.IsEnabled = false;
                return;
            }

            MasterKey = key;
            IsPanelEnabled = true;
            // The shadow group is read apart from LightPanel.Params, which holds only the
            // per-light groups.
            UpdateShadowControl();
            UpdateLightSource();
            // Each per-light group reads its values and, if checked, rebinds the knobs to the new
            // channel's properties.
            foreach (var param in LightPanel.Params.Values)
            {
                param.Update();
            }
        }

        /// <summary>
        /// A light tab change reads the newly chosen light into the panel.
        /// </summary>
        public void UpdateLightTabChanged(int index)
        {
            // Negative indexes are ignored and leave LightIndex as it was.
            if (index < 0)
                return;

            LightIndex = index;
            // Without a channel only the index changes; the next UpdateMasterKey reads the new
            // light.
            if (MasterKey != null)
            {
                UpdateLightSource();
                // Reads the new light's values and rebinds the checked group's knobs; the titles
                // are refreshed below.
                foreach (var param in LightPanel.Params.Values)
                {
                    param.Update();
                }
                // Params has no ShadowColor entry, so the shadow group is skipped; its knob titles
                // carry no light name. A checked per-light group is retitled, e.g. from the first
                // tab's name to the second's.
                if (MasterParam != ParamType.ShadowColor)
                {
                    LightPanel.Params[MasterParam].UpdateKnobDisplay();
                }
            }
        }

        public void UpdateLightSource()
        {
            LightPanel.UpdateLightSource();
        }

        public void UpdateShadowControl()
        {
            ShadowParam.Update();
        }

        /// <summary>
        /// frType must be a key of LightPanel.Params; ShadowColor or None throws
        /// KeyNotFoundException.
        /// </summary>
        public void UpdateLightFeatures(ParamType frType)
        {
            LightPanel.Params[frType].Update();
        }

        public void UpdateEffectState(List<eDPMBusCommonModel> assignedList)
        {
            iDPMEffectStateModel.Instance.UpdateeDPMEffectState(assignedList, true);
        }

        #endregion
    }

    //---------------------------------------------------------------------------------------------

    /// <summary>
    /// The light source buttons, the parameter groups and the path buttons of the current light.
    /// </summary>
    public class eDPMLightPanelModel : ModelBase
    {
        private eDPMLighting_ViewModel parent;

        public List<eDPMLightSourceModel> LightSources { get; private set; }
        public Dictionary<ParamType, eDPMParamGroupBaseModel> Params { get; private set; }
        public List<eDPMPathControlModel> PathControls { get; private set; }

        /// <summary>
        /// The group buttons in display order; the shadow color group has its own place.
        /// </summary>
        public IEnumerable<eDPMParamGroupBaseModel> ParamGroups
        {
            // Enumerates the same dictionary, so the buttons follow its enumeration order.
            get { return Params.Values; }
        }

        public eDPMLightPanelModel(eDPMLighting_ViewModel parent)
        {
            this.parent = parent;

            LightSources = new List<eDPMLightSourceModel>();
            // One source button per LightType value, in the order Enum.GetValues returns them.
            foreach (LightType type in Enum.GetValues(typeof(LightType)))
            {
                LightSources.Add(new eDPMLightSourceModel(type, parent));
            }

            // Keyed by ParamType so UpdateLightFeatures and UpdateLightTabChanged can look a group
            // up. Each eDPMLightParamModel gets its PIDs, the matching knob titles, and one range
            // and step that all its knobs share: position and rotation use -2000 to 2000 in steps
            // of 100, appearance and flare 0 to 100 in steps of 5.
            Params = new Dictionary<ParamType, eDPMParamGroupBaseModel>()
            {
                { ParamType.Position, new eDPMLightParamModel(ParamType.Position, "Position",
                    new List<E_PID> { E_PID.kPIDTELightPosX, E_PID.kPIDTELightPosY, E_PID.kPIDTELightPosZ },
                    new List<string> { " Pos X", " Pos Y", " Pos Z" }, -2000.0, 2000.0, 100.0, parent) },
                { ParamType.Rotation, new eDPMLightParamModel(ParamType.Rotation, "Rotation",
                    new List<E_PID> { E_PID.kPIDTELightRotX, E_PID.kPIDTELightRotY, E_PID.kPIDTELightRotZ },
                    new List<string> { " Rot X", " Rot Y", " Rot Z" }, -2000.0, 2000.0, 100.0, parent) },
                { ParamType.Appearance, new eDPMLightParamModel(ParamType.Appearance, "Appearance",
                    new List<E_PID> { E_PID.kPIDTELightSpecIntensity, E_PID.kPIDTELightSpecGloss, E_PID.kPIDTEFlareSoftness },
                    new List<string> { " Spec Intensity", " Spec Gloss", " Flare Softness" }, 0.0, 100.0, 5.0, parent) },
                { ParamType.Flare, new eDPMLightParamModel(ParamType.Flare, "Flare",
                    new List<E_PID> { E_PID.kPIDTEFlareGlare, E_PID.kPIDTEFlareIntensity },
                    new List<string> { " Flare Glare", " Flare Intensity" }, 0.0, 100.0, 5.0, parent) },
                { ParamType.LightColor, new eDPMLightColorParamModel(ParamType.LightColor, "Light Color", parent) },
                { ParamType.FlareColor, new eDPMLightColorParamModel(ParamType.FlareColor, "Flare Color", parent) },
                { ParamType.Curve, new eDPMLightCurveParamModel(parent) }
            };

            // Path buttons that the curve group checks or unchecks; GetPathControl finds them by
            // Type.
            PathControls = new List<eDPMPathControlModel>()
            {
                new eDPMPathControlModel(iDPMFrFeature.Linear, "Linear", parent),
                new eDPMPathControlModel(iDPMFrFeature.SLinear, "S-Linear", parent),
                new eDPMPathControlModel(iDPMFrFeature.Curve, "Curve", parent),
                new eDPMPathControlModel(iDPMFrFeature.PathHold, "Hold", parent)
            };
        }

        public eDPMPathControlModel GetPathControl(iDPMFrFeature type)
        {
            // Returns null when no button has that type.
            return PathControls.Find(p => p.Type == type);
        }

        public void UpdateLightSource()
        {
            foreach (var source in LightSources)
            {
                source.Update();
            }
        }
    }

    /// <summary>
    /// Base of the lighting parameter groups. The group whose Type is the parent's MasterParam is
    /// checked and drives the knobs.
    /// </summary>
    public abstract class eDPMParamGroupBaseModel : Common.eDPMParamGroupAbstractModel
    {
        /// <summary>
        /// Set by each subclass constructor, which also subscribes the group to the page's
        /// PropertyChanged.
        /// </summary>
        protected eDPMLighting_ViewModel parent;

        public abstract ParamType Type { get; }
        public string Name { get; protected set; }

        /// <summary>
        /// The DID a value of this group is written to on the given channel.
        /// </summary>
        public abstract E_DID GetDID(eDPMBusCommonModel item);

        protected bool IsUpdateValid
        {
            // Both parts are needed: a channel without lighting data would fail at the first Light
            // access.
            get { return (parent.MasterKey != null) && (parent.MasterKey.Light != null); }
        }

        protected string LightName
        {
            // Indexes LightTabs by LightIndex, so it throws if the index is outside 0 to 3.
            get { return parent.LightTabs[parent.LightIndex].Name; }
        }

        protected DPM.DPMLighting.DPMLight CurrentLight(eDPMBusCommonModel item)
        {
            // Takes the channel as an argument, so GetDID can resolve the light of any channel,
            // not only MasterKey.
            return item.Light.Lights[parent.LightIndex];
        }

        protected void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every page property change arrives here; only MasterParam alters the check state and
            // refreshes the knobs. Unchecked groups run UpdateKnobDisplay too, but their IsChecked
            // tests keep them off the knobs.
            if (e.PropertyName.Equals("MasterParam"))
            {
                IsChecked = (parent.MasterParam == Type);
                UpdateKnobDisplay();
            }
        }

        /// <summary>
        /// Titles and ranges of the first knobs; the rest are hidden and unbound.
        /// </summary>
        protected void SetKnobs(List<string> titles, double min, double max, double interval)
        {
            var knobs = parent.KnobPanel.Knobs;
            // Walks all five knobs so that knobs left over from a larger group are hidden and
            // unbound. Example: going from Position (three titles) to Flare (two) leaves knobs 0
            // and 1 visible with the flare range, and hides knob 2 and clears its property.
            for (int i = 0; i < knobs.Count; i++)
            {
                if (i < titles.Count)
                {
                    knobs[i].Title = titles[i];
                    knobs[i].ValueMin = min;
                    knobs[i].ValueMax = max;
                    knobs[i].Interval = interval;
                    knobs[i].IsVisible = Visibility.Visible;
                }
                else
                {
                    knobs[i].IsVisible = Visibility.Collapsed;
                    knobs[i].Prop = null;
                }
            }
        }

        /// <summary>
        /// Hue (0 to 359.5, wrapping), saturation and brightness (0 to 100) knobs.
        /// </summary>
        protected void SetColorKnobs(string prefix)
        {
            // All three knobs first get 0 to 100 in steps of 5, and the hue knob is widened
            // afterwards; in the other order SetKnobs would reset the hue range.
            SetKnobs(new List<string>
            {
                prefix + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Hue").InnerText,
                prefix + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Saturation").InnerText,
                prefix + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Brightness").InnerText
            }, 0.0, 100.0, 5.0);
            var knobs = parent.KnobPanel.Knobs;
            knobs[0].Interval = 10.0;
            knobs[0].ValueMax = 359.5;
        }

        protected void SetKnobProperties(params IProperty[] props)
        {
            // Binding knobs enables the panel; only UpdateMasterKey disables it.
            parent.KnobPanel.IsEnabled = true;
            var knobs = parent.KnobPanel.Knobs;
            // Binds knobs 0 to props.Length - 1 in order, so more than five properties would run
            // past the list. Knobs beyond keep what SetKnobs left them.
            for (int i = 0; i < props.Length; i++)
            {
                knobs[i].Prop = props[i];
            }
        }
    }

    /// <summary>
    /// A group of up to three light control values (position, rotation, appearance, flare).
    /// </summary>
    public class eDPMLightParamModel : eDPMParamGroupBaseModel
    {
        private ParamType type;
        /// <summary>
        /// PIDs and titles are parallel lists: the property for pid[i] is bound to the knob titled
        /// title[i].
        /// </summary>
        private List<E_PID> pid;
        private List<string> title;
        private double min, max, interval;

        public override ParamType Type { get { return type; } }

        public eDPMLightParamModel(ParamType type, string name, List<E_PID> pid, List<string> title, double min, double max, double interval, eDPMLighting_ViewModel parent)
        {
            this.type = type;
            this.Name = name;
            this.pid = pid;
            this.title = title;
            this.min = min;
            this.max = max;
            this.interval = interval;
            this.parent = parent;
            // From here on the group reacts to MasterParam changes through the base handler.
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        private IProperty[] GetProperties()
        {
            // Reads from the current light of MasterKey, so callers check IsUpdateValid first.
            var state = CurrentLight(parent.MasterKey).Light.LightControls.State;
            // ConvertAll keeps the PID order, so the properties line up with titles and knobs.
            return pid.ConvertAll(p => state[p]).ToArray();
        }

        public override void Update()
        {
            if (IsUpdateValid)
            {
                IProperty[] props = GetProperties();
                Value1 = GetValueFromProperty(props[0]);
                // props[1] is read unconditionally, so every group of this kind needs at least two
                // PIDs; only the third is optional.
                Value2 = GetValueFromProperty(props[1]);
                // Flare has only two properties, so its third value is cleared to null.
                Value3 = (props.Length > 2) ? GetValueFromProperty(props[2]) : null;
                UpdateKnobProperty();
            }
        }

        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                // Each title gets the current light's name in front, e.g. a tab named L1 and the
                // title " Pos X" give "L1 Pos X".
                SetKnobs(title.ConvertAll(t => string.Format("{0}{1}", LightName, t)), min, max, interval);
            }
            UpdateKnobProperty();
        }

        public override void UpdateKnobProperty()
        {
            if (IsChecked && IsUpdateValid)
            {
                SetKnobProperties(GetProperties());
            }
        }

        public override E_DID GetDID(eDPMBusCommonModel item)
        {
            // All PIDs of the group share the DID of the light's control block.
            return CurrentLight(item).Light.LightControls.DID;
        }
    }

    /// <summary>
    /// Hue, saturation and brightness of the current light's light color or flare color.
    /// </summary>
    public class eDPMLightColorParamModel : eDPMParameterColorBaseModel
    {
        private ParamType type;

        public override ParamType Type { get { return type; } }

        public eDPMLightColorParamModel(ParamType type, string name, eDPMLighting_ViewModel parent)
        {
            this.type = type;
            this.Name = name;
            this.parent = parent;
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        private LightColorControl Controls(eDPMBusCommonModel item)
        {
            var light = CurrentLight(item);
            // Any type other than LightColor selects the flare color controls.
            return (type == ParamType.LightColor) ? light.LightColor.LightColorControls : light.FlareColor.LightColorControls;
        }

        public override void Update()
        {
            if (IsUpdateValid)
            {
                float hue, sat, bri;
                var controls = Controls(parent.MasterKey);
                // Each call fills an out value that is later passed to GetColor, while its return
                // becomes the matching display value.
                Value1 = GetHSLDegreeValueFromProperty(controls.LightColorHue, out hue);
                Value2 = GetHSLValueFromProperty(controls.LightColorSat, out sat);
                Value3 = GetHSLValueFromProperty(controls.LightColorBright, out bri);
                // The swatch color is built from the out values, not from the display values.
                Color = GetColor(hue, sat, bri);
                UpdateKnobProperty();
            }
        }

        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                // Titles carry the light's name as prefix; the ranges come from SetColorKnobs.
                SetColorKnobs(LightName);
            }
            UpdateKnobProperty();
        }

        public override void UpdateKnobProperty()
        {
            if (IsChecked && IsUpdateValid)
            {
                var controls = Controls(parent.MasterKey);
                SetKnobProperties(controls.LightColorHue, controls.LightColorSat, controls.LightColorBright);
            }
        }

        public override E_DID GetDID(eDPMBusCommonModel item)
        {
            return Controls(item).DID;
        }
    }

    /// <summary>
    /// The channel's shadow color and shadow intensity.
    /// </summary>
    public class eDPMShadowParamModel : eDPMParameterColorBaseModel
    {
        public override ParamType Type { get { return ParamType.ShadowColor; } }

        public eDPMShadowParamModel(eDPMLighting_ViewModel parent)
        {
            this.Name = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/ShadowIntensity").InnerText;
            this.parent = parent;
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        public override void Update()
        {
            if (IsUpdateValid)
            {
                float hue, sat, bri;
                // Shadow settings belong to the channel, not to one light, so LightIndex plays no
                // part in this group.
                var controls = parent.MasterKey.Light.ShadowColor.ShadowColor.ShadowColorControls;
                Value1 = GetHSLDegreeValueFromProperty(controls.ShadowColorHue, out hue);
                Value2 = GetHSLValueFromProperty(controls.ShadowColorSat, out sat);
                Value3 = GetHSLValueFromProperty(controls.ShadowColorBright, out bri);
                // Intensity is shown as text only and takes no part in the swatch color.
                Value4 = GetValueFromProperty(parent.MasterKey.Light.ShadIntensity);
                Color = GetColor(hue, sat, bri);
                UpdateKnobProperty();
            }
        }

        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                // No prefix, since the shadow is not tied to a light. SetColorKnobs hides and
                // unbinds knob 3, so it is set up afterwards for intensity, 0 to 100 in steps of
                // 5.
                SetColorKnobs(string.Empty);
                var knobs = parent.KnobPanel.Knobs;
                knobs[3].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/ShadowIntensity").InnerText;
                knobs[3].Interval = 5.0;
                knobs[3].ValueMax = 100.0;
                knobs[3].ValueMin = 0.0;
                knobs[3].IsVisible = Visibility.Visible;
            }
            UpdateKnobProperty();
        }

        public override void UpdateKnobProperty()
        {
            if (IsChecked && IsUpdateValid)
            {
                var controls = parent.MasterKey.Light.ShadowColor.ShadowColor.ShadowColorControls;
                // Four properties bind knobs 0 to 3, the last being the intensity.
                SetKnobProperties(controls.ShadowColorHue, controls.ShadowColorSat, controls.ShadowColorBright, parent.MasterKey.Light.ShadIntensity);
            }
        }

        public override E_DID GetDID(eDPMBusCommonModel item)
        {
            return item.Light.ShadowColor.ShadowColor.ShadowColorControls.DID;
        }
    }

    /// <summary>
    /// Tension, continuity and bias of the current light's path; its hold and type show on the
    /// path buttons.
    /// </summary>
    public class eDPMLightCurveParamModel : eDPMParamGroupBaseModel
    {
        public override ParamType Type { get { return ParamType.Curve; } }

        public eDPMLightCurveParamModel(eDPMLighting_ViewModel parent)
        {
            this.Name = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Curve").InnerText;
            this.parent = parent;
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        private PathControl GetPathControl()
        {
            // Passes the page's setter along with LightPath; that setter resolves a channel's path
            // to Lights[LightIndex], so the result follows the current light tab.
            return parent.MasterKey.GetPathControlByEnum(parent.eDPMHelper, iDPMFrFeature.LightPath);
        }

        public override void Update()
        {
            if (IsUpdateValid)
            {
                var path = GetPathControl();
                // A channel without a resolvable path leaves the previous values and buttons
                // untouched.
                if (path != null)
                {
                    Value1 = GetValueFromProperty(path.Tension);
                    Value2 = GetValueFromProperty(path.Continuity);
                    Value3 = GetValueFromProperty(path.Bias);

                    // The callback expects each feature to be Linear, SLinear, Curve or PathHold,
                    // the only types GetPathControl can find among the path buttons.
                    DPMPathButtons.Show(path, (feature, on) => parent.LightPanel.GetPathControl(feature).IsChecked = on);
                    UpdateKnobProperty();
                }
            }
        }

        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                // Tension, continuity and bias share the range -9.99 to 9.99 with a step of 1.
                SetKnobs(new List<string>
                {
                    LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Tension").InnerText,
                    LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Continuity").InnerText,
                    LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Bias").InnerText
                }, -9.99, 9.99, 1);
            }
            UpdateKnobProperty();
        }

        public override void UpdateKnobProperty()
        {
            if (IsChecked && IsUpdateValid)
            {
                var path = GetPathControl();
                if (path != null)
                {
                    SetKnobProperties(path.Tension, path.Continuity, path.Bias);
                }
            }
        }

        /// <summary>
        /// Curve values go to the path controls, never through a DID.
        /// </summary>
        public override E_DID GetDID(eDPMBusCommonModel item)
        {
            return item.DID;
        }
    }

    /// <summary>
    /// A button of the page that writes its own value to each selected channel.
    /// </summary>
    public abstract class eDPMBaseModel : ModelBase
    {
        protected eDPMLighting_ViewModel parent;
        private bool isChecked;

        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public abstract void Update();
        /// <summary>
        /// Writes this button's value to the given channel, which need not be MasterKey.
        /// </summary>
        public abstract void SetValue(eDPMBusCommonModel model);
    }

    /// <summary>
    /// One light source button (off, point, bar, plane) of the current light; checked while it is
    /// the light's type.
    /// </summary>
    public class eDPMLightSourceModel : eDPMBaseModel
    {
        public LightType Mode { get; private set; }

        public eDPMLightSourceModel(LightType mode, eDPMLighting_ViewModel parent)
        {
            Mode = mode;
            this.parent = parent;
        }

        public override void Update()
        {
            // The same test as the groups' IsUpdateValid, repeated because this class does not
            // derive from them.
            if (parent.MasterKey != null && parent.MasterKey.Light != null)
            {
                var prop = parent.MasterKey.Light.Lights[parent.LightIndex].Light.LightControls.LightType;
                // With no stored value the check state is left as it was.
                if (prop.Property != null)
                {
                    // The stored value is converted to short and compared with the enum's number,
                    // so the button whose LightType number equals it becomes checked and the
                    // others unchecked.
                    IsChecked = (Convert.ToInt16(prop.Property) == (short)Mode);
                }
            }
        }

        public override void SetValue(eDPMBusCommonModel model)
        {
            // Writes to the current light of the given channel, which must carry lighting data
            // since nothing is checked here.
            model.Light.Lights[parent.LightIndex].Light.LightControls.LightType.Property = (short)Mode;
        }
    }

    /// <summary>
    /// Display state of one knob of the page.
    /// </summary>
    public class eDPMKnobBaseModel : ModelBase
    {
        private eDPMLighting_ViewModel parent;
        private string title;
        private double valueMax, valueMin, interval;
        private IProperty prop;
        /// <summary>
        /// Knobs start visible; SetKnobs hides the ones a group does not use.
        /// </summary>
        private Visibility isVisible = Visibility.Visible;

        public string Title
        {
            get { return title; }
            set { if (title != value) { title = value; OnPropertyChanged("Title"); } }
        }
        public double ValueMax
        {
            get { return valueMax; }
            set { if (valueMax != value) { valueMax = value; OnPropertyChanged("ValueMax"); } }
        }
        public double ValueMin
        {
            get { return valueMin; }
            set { if (valueMin != value) { valueMin = value; OnPropertyChanged("ValueMin"); } }
        }
        public double Interval
        {
            get { return interval; }
            set { if (interval != value) { interval = value; OnPropertyChanged("Interval"); } }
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

        public eDPMKnobBaseModel(eDPMLighting_ViewModel parent)
        {
            this.parent = parent;
        }
    }

    /// <summary>
    /// The five knobs shared by the page's groups, addressed by index.
    /// </summary>
    public class eDPMKnobPanelModel : ModelBase
    {
        private eDPMLighting_ViewModel parent;
        private bool isEnabled;

        public delegate void ParamGroupChangedHandler(bool joyable, int pouType);
        /// <summary>
        /// Raised from IsEnabled only on a real change, separately from the page's own event.
        /// </summary>
        public event ParamGroupChangedHandler ParamGroupChanged;

        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                    if (ParamGroupChanged != null)
                    {
                        ParamGroupChanged(isEnabled, MMS_Master.Models.KnobControls.CJoyableKnobModel.kPOU_Basic);
                    }
                }
            }
        }

        public List<eDPMKnobBaseModel> Knobs { get; private set; }

        public eDPMKnobPanelModel(eDPMLighting_ViewModel parent)
        {
            this.parent = parent;
            // Five knobs, matching the page's five knob control slots; the groups here use at most
            // four of them.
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
    /// Check state of one path-control button of the current light's path.
    /// </summary>
    public class eDPMPathControlModel : ModelBase
    {
        private eDPMLighting_ViewModel parent;
        private bool isChecked;

        public iDPMFrFeature Type { get; private set; }
        public string Name { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public eDPMPathControlModel(iDPMFrFeature type, string name, eDPMLighting_ViewModel parent)
        {
            Type = type;
            Name = name;
            this.parent = parent;
        }
    }

    /// <summary>
    /// One light tab (Light 1 to 4).
    /// </summary>
    public class eDPMLightTabModel : ModelBase
    {
        public string Name { get; private set; }

        public eDPMLightTabModel(string name)
        {
            Name = name;
        }

        public override string ToString()
        {
            // Returns the localized name, so a list that shows tabs without a template displays
            // it.
            return Name;
        }
    }

    /// <summary>
    /// Routes path settings to the path of the current light of the channel's DPM.
    /// </summary>
    public class eDPMLightingSetter : eDPMPropertySetter
    {
        private eDPMLighting_ViewModel parent;

        public eDPMLightingSetter(eDPMLighting_ViewModel parent)
        {
            this.parent = parent;
        }

        public override PathControl GetChannelPathControl(eDPMChannel key, iDPMFrFeature type)
        {
            // Only keyer channels carry a DPM here; any other channel, or one without DPM
            // lighting, yields null.
            KeyerBase keyer = key as KeyerBase;
            if (keyer == null || keyer.DPM == null || keyer.DPM.Lighting == null)
                return null;
            // The type argument is not consulted: every request gets the path of the light at
            // LightIndex.
            return keyer.DPM.Lighting.Lights[parent.LightIndex].Path.PathControls;
        }

        public override void SetChannelPathControl(eDPMChannel key, E_PID pid, object value, Type dataType)
        {
            // Resolves this channel's path for the current light and hands it to the base
            // SetPathControl with the PID, value and data type.
            SetPathControl(dataType, pid, value, GetChannelPathControl(key, iDPMFrFeature.LightPath));
        }
    }
}
