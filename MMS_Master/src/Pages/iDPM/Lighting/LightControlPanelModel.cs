/*
 * Models the lighting page's panel for the light chosen by the parent view model's LightIndex on
 * its current MasterKey: seven parameter groups, a spot/halo switch and a shared four-knob panel.
 * LightControlPanelModel builds the groups and listens to the parent; when MasterKey or LightIndex
 * changes, it recomputes its enabled state and then asks each group and the check box to re-read
 * device values. The colour and curve groups read their device properties through MasterKey and,
 * only when checked, bind them to knobs 0 to 2 of the parent's KnobPanel and clear knob 3.
 * Enabling that panel raises ParamGroupChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Devices;
using MMS_Master.Localization;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using SharedEnums;
using UIShared.ViewModel;

namespace MMS_Master.Pages.iDPM.Lighting
{
    /// <summary>
    /// The per-light parameter groups (position, rotation, appearance, flare, light and flare
    /// colours, path curve) and the separate spot/halo check box of the current light.
    /// </summary>
    public class LightControlPanelModel : ModelBase
    {
        /// <summary>
        /// Shared view model that supplies MasterKey, LightIndex, LightList and the knob panel to
        /// every group.
        /// </summary>
        private iDPMLighting_ViewModel parent;
        private bool isEnabled;

        /// <summary>
        /// One entry per ParamType. The refresh loop in OnParentPropertyChanged visits the entries
        /// in whatever order the dictionary enumerates them.
        /// </summary>
        public Dictionary<ParamType, iDPMParameterBaseModel> Params { get; private set; }
        public iDPMSpotHaloChkBoxModel ChkBox { get; private set; }

        /// <summary>
        /// False while the current light is off, since an off light has nothing to adjust.
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        public LightControlPanelModel(iDPMLighting_ViewModel parent)
        {
            this.parent = parent;

            // Each three-value group pairs its PIDs with its labels by list index, so both lists
            // must stay the same length and order. Light and flare colour share one class and are
            // told apart only by the type passed in.
            Params = new Dictionary<ParamType, iDPMParameterBaseModel>()
            {
                { ParamType.Position, new PositionParamModel(ParamType.Position,
                    new List<E_PID> { E_PID.kPIDTELightPosX, E_PID.kPIDTELightPosY, E_PID.kPIDTELightPosZ },
                    new List<string> { " Pos X", " Pos Y", " Pos Z" }, parent) },
                { ParamType.Rotation, new PositionParamModel(ParamType.Rotation,
                    new List<E_PID> { E_PID.kPIDTELightRotX, E_PID.kPIDTELightRotY, E_PID.kPIDTELightRotZ },
                    new List<string> { " Rot X", " Rot Y", " Rot Z" }, parent) },
                { ParamType.Appearance, new PositionParamModel(ParamType.Appearance,
                    new List<E_PID> { E_PID.kPIDTELightSpecIntensity, E_PID.kPIDTELightSpecGloss, E_PID.kPIDTELightShadIntensity },
                    new List<string> { " Spec Intensity", " Spec Gloss", " Shadow Intensity" }, parent) },
                { ParamType.Flare, new PositionParamModel(ParamType.Flare,
                    new List<E_PID> { E_PID.kPIDTEFlareIntensity, E_PID.kPIDTEFlareSoftness, E_PID.kPIDTEFlareGlare },
                    new List<string> { " Flare Intensity", " Flare Softness", " Flare Glare" }, parent) },
                { ParamType.LightColor, new LightColorParamModel(ParamType.LightColor, parent) },
                { ParamType.FlareColor, new LightColorParamModel(ParamType.FlareColor, parent) },
                { ParamType.Curve, new iDPMLightCurveParamModel(parent) }
            };

            ChkBox = new iDPMSpotHaloChkBoxModel(parent);

            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // All other parent property names are ignored. Enablement is recomputed before the
            // groups and the check box re-read their values.
            if (e.PropertyName.Equals("MasterKey") || e.PropertyName.Equals("LightIndex"))
            {
                UpdatePanelEnablity();
                foreach (var param in Params.Values)
                {
                    param.Update();
                }
                ChkBox.Update();
            }
        }

        public void UpdatePanelEnablity()
        {
            int index = parent.LightIndex;
            // Short-circuit evaluation means LightList[index] is read only after MasterKey is
            // non-null and the index is in range. For example, LightIndex -1, or LightIndex 4 with
            // four lights, gives false without indexing, and so does a light whose CurrMode is
            // Source.Off.
            IsEnabled = parent.MasterKey != null && index >= 0 && index < parent.LightList.Count
                        && parent.LightList[index].CurrMode != Source.Off;
        }
    }

    /// <summary>
    /// Hue, saturation and brightness of the current light's colour or of its flare colour.
    /// </summary>
    public class LightColorParamModel : iDPMParameterColorBaseModel
    {
        /// <summary>
        /// Selects between the light colour and flare colour branches. Any value other than
        /// LightColor takes the flare branch in every method below.
        /// </summary>
        private ParamType type;
        public override ParamType Type { get { return type; } }

        public LightColorParamModel(ParamType type, iDPMLighting_ViewModel parent)
        {
            this.type = type;
            this.parent = parent;
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        private Light CurrentLight(iDPMMECommonModel item)
        {
            // Indexes Lights with LightIndex without a range check, so callers need a valid index
            // and a non-null item.
            var light = item.Light.Lights[parent.LightIndex];
            return (type == ParamType.LightColor) ? light.LightColor : light.FlareColor;
        }

        private void GetHSBProperties(iDPMMECommonModel item, out IProperty hue, out IProperty sat, out IProperty bri)
        {
            var light = CurrentLight(item);
            // The controls object matches the chosen colour: LightColorControls for the light
            // colour, FlareColorControls for anything else.
            if (type == ParamType.LightColor)
            {
                hue = light.LightColorControls.LightColorHue;
                sat = light.LightColorControls.LightColorSat;
                bri = light.LightColorControls.LightColorBright;
            }
            else
            {
                hue = light.FlareColorControls.FlareColorHue;
                sat = light.FlareColorControls.FlareColorSat;
                bri = light.FlareColorControls.FlareColorBright;
            }
        }

        public override void Update()
        {
            // Device values are read only when the base's IsUpdateValid check passes; otherwise
            // the shown values stay as they were.
            if (IsUpdateValid)
            {
                IProperty hueProp, satProp, briProp;
                float hue, sat, bri;
                GetHSBProperties(parent.MasterKey, out hueProp, out satProp, out briProp);

                // Each helper returns the display value and also outputs the raw float. Hue goes
                // through the degree helper, and saturation and brightness through the plain HSL
                // helper. The three floats then build the swatch colour.
                Value1 = GetHSLDegreeValueFromProperty(hueProp, out hue);
                Value2 = GetHSLValueFromProperty(satProp, out sat);
                Value3 = GetHSLValueFromProperty(briProp, out bri);

                Color = GetColor(hue, sat, bri);
                // Rebinds the knobs so that they follow the properties just read when this group
                // is the checked one.
                UpdateKnobProperty();
            }
        }

        public override void UpdateKnobDisplay()
        {
            // Refreshes the knob UI before binding the knobs to the current light's hue,
            // saturation and brightness properties.
            UpdateKnobUI();
            UpdateKnobProperty();
        }

        public override E_DID GetDID(iDPMMECommonModel item)
        {
            var light = CurrentLight(item);
            // Returns the DID of the same controls object whose properties GetHSBProperties hands
            // out.
            return (type == ParamType.LightColor) ? light.LightColorControls.DID : light.FlareColorControls.DID;
        }

        private void UpdateKnobProperty()
        {
            // Only the checked group drives the shared knobs. Knob 3 is cleared because a colour
            // has only three components.
            if (IsChecked && IsUpdateValid)
            {
                parent.KnobPanel.IsEnabled = true;

                IProperty hueProp, satProp, briProp;
                GetHSBProperties(parent.MasterKey, out hueProp, out satProp, out briProp);

                var knobs = parent.KnobPanel.Knobs;
                knobs[0].Prop = hueProp;
                knobs[1].Prop = satProp;
                knobs[2].Prop = briProp;
                knobs[3].Prop = null;
            }
        }
    }

    /// <summary>
    /// Tension, continuity and bias of the current light's motion path, on knobs 0 to 2. Reading
    /// it also refreshes the path-type and hold buttons.
    /// </summary>
    public class iDPMLightCurveParamModel : iDPMParameterBaseModel
    {
        /// <summary>
        /// Holds the bias text, the third curve value after tension and continuity.
        /// </summary>
        private string value3;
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

        public override ParamType Type { get { return ParamType.Curve; } }

        public iDPMLightCurveParamModel(iDPMLighting_ViewModel parent)
        {
            this.parent = parent;
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        private PathControl GetPathControl()
        {
            // May return null. Update and UpdateKnobProperty then do nothing.
            return parent.MasterKey.GetPathControlByEnum(parent.iDPMHelper, iDPMFrFeature.LightPath);
        }

        public override void Update()
        {
            if (IsUpdateValid)
            {
                var pathControl = GetPathControl();
                if (pathControl != null)
                {
                    Value1 = GetValueFromProperty(pathControl.Tension);
                    Value2 = GetValueFromProperty(pathControl.Continuity);
                    Value3 = GetValueFromProperty(pathControl.Bias);

                    // The callback sets IsChecked on the parent's PathControlDic entry for each
                    // feature, so every feature passed to it needs an entry there.
                    DPMPathButtons.Show(pathControl, (feature, on) => parent.PathControlDic[feature].IsChecked = on);

                    UpdateKnobProperty();
                }
            }
        }

        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                var knobs = parent.KnobPanel.Knobs;

                // Knob titles come from the localization document by XPath, so a missing node
                // would fail at InnerText.
                knobs[0].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Tension").InnerText;
                knobs[1].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Continuity").InnerText;
                knobs[2].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Bias").InnerText;

                // Knobs 0 to 2 share a range of -9.99 to 9.99 with an interval of 1.
                for (int i = 0; i < 3; ++i)
                {
                    knobs[i].Interval = 1;
                    knobs[i].ValueMax = 9.99;
                    knobs[i].ValueMin = -9.99;
                }
                // Only knob 0 has its restart flag cleared. Knob 2 is made visible and knob 3 is
                // collapsed, since a curve has three values.
                knobs[0].IsValueRestart = false;
                knobs[2].IsVisible = Visibility.Visible;
                knobs[3].IsVisible = Visibility.Collapsed;
            }

            // Runs whether or not the group is checked, because UpdateKnobProperty tests IsChecked
            // itself.
            UpdateKnobProperty();
        }

        private void UpdateKnobProperty()
        {
            if (IsChecked && IsUpdateValid)
            {
                var pathControl = GetPathControl();
                if (pathControl != null)
                {
                    // The panel is enabled only after a path control is found. With no path
                    // control, the knobs keep their previous bindings.
                    parent.KnobPanel.IsEnabled = true;

                    var knobs = parent.KnobPanel.Knobs;
                    knobs[0].Prop = pathControl.Tension;
                    knobs[1].Prop = pathControl.Continuity;
                    knobs[2].Prop = pathControl.Bias;
                    knobs[3].Prop = null;
                }
            }
        }
    }

    /// <summary>
    /// The separate spot/halo (independent flare intensity) switch of the current light. SetValue
    /// writes the opposite of the shown state, so pressing it toggles.
    /// </summary>
    public class iDPMSpotHaloChkBoxModel : iDPMFrBaseModel
    {
        private iDPMLighting_ViewModel parent;

        public iDPMSpotHaloChkBoxModel(iDPMLighting_ViewModel parent)
        {
            this.parent = parent;
        }

        public void Update()
        {
            // Nothing is read without a MasterKey and its Light. Past that guard, LightIndex must
            // be a valid index into Lights.
            if (parent.MasterKey != null && parent.MasterKey.Light != null)
            {
                var prop = parent.MasterKey.Light.Lights[parent.LightIndex].Light.LightControls.IndependentFlareIntensity;
                // A null device value leaves IsChecked unchanged. Any other value is converted
                // with Convert.ToBoolean.
                if (prop.Property != null)
                {
                    IsChecked = Convert.ToBoolean(prop.Property);
                }
            }
        }

        public override void SetValue(iDPMMECommonModel model)
        {
            // Writes the negation of the shown state: when IsChecked is true, false is written.
            // The box shows the new device value only after the next Update.
            model.Light.Lights[parent.LightIndex].Light.LightControls.IndependentFlareIntensity.Property = !IsChecked;
        }
    }

    /// <summary>
    /// Display state of one knob of the lighting page: title, range, step, bound device property
    /// and visibility.
    /// </summary>
    public class iDPMKnobBaseModel : ModelBase
    {
        private iDPMLighting_ViewModel parent;
        private string title;
        private double valueMax, valueMin, interval;
        private IProperty prop;
        private bool isValueRestart;
        /// <summary>
        /// Starts visible. Only groups that need fewer knobs collapse one.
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
        public bool IsValueRestart
        {
            get { return isValueRestart; }
            set { if (isValueRestart != value) { isValueRestart = value; OnPropertyChanged("IsValueRestart"); } }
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

        public iDPMKnobBaseModel(iDPMLighting_ViewModel parent)
        {
            this.parent = parent;
        }
    }

    /// <summary>
    /// The four knobs shared by the lighting parameter groups, addressed by index 0 to 3.
    /// </summary>
    public class iDPMKnobPanelModel : ModelBase
    {
        private bool isEnabled = false;
        private iDPMLighting_ViewModel parent;

        /// <summary>
        /// joyable carries the panel's enabled state, and pouType carries a POU type constant.
        /// </summary>
        public delegate void ParamGroupChangedHandler(bool joyable, int pouType);

        /// <summary>
        /// Raised when IsEnabled changes, always with the basic POU type.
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

                    // Guards against raising the event when no handler is attached.
                    if (ParamGroupChanged != null)
                    {
                        // The joyable argument mirrors the new IsEnabled value. The POU type is
                        // always kPOU_Basic here.
                        ParamGroupChanged(isEnabled, MMS_Master.Models.KnobControls.CJoyableKnobModel.kPOU_Basic);
                    }
                }
            }
        }

        public List<iDPMKnobBaseModel> Knobs { get; private set; }

        public iDPMKnobPanelModel(iDPMLighting_ViewModel parent)
        {
            this.parent = parent;
            // Exactly four knobs, which the groups address directly as indexes 0 to 3.
            Knobs = new List<iDPMKnobBaseModel>()
            {
                new iDPMKnobBaseModel(parent),
                new iDPMKnobBaseModel(parent),
                new iDPMKnobBaseModel(parent),
                new iDPMKnobBaseModel(parent)
            };
        }
    }
}
