/*
 * Drives the global shadow colour and shadow intensity of the master key's lighting through four
 * values and four knobs. Update reads hue, saturation and brightness from the shadow colour
 * controls plus the separate shadow intensity, formats them as text in Value1 to Value4, and
 * builds the preview Color from the three HSL numbers only. UpdateKnobDisplay, reached through the
 * base class when MasterParam changes, titles and ranges all four knobs when this parameter is
 * selected. UpdateKnobProperty then binds the knobs to the same four properties.
 */
using System.Windows;
using Devices;
using SharedEnums;
using MMS_Master.Localization;
using MMS_Master.Pages.iDPM.Common;

namespace MMS_Master.Pages.iDPM.Lighting
{
    public class ShadowParamModel : iDPMParameterColorBaseModel
    {
        private string value4;
        public string Value4
        {
            get { return value4; }
            set
            {
                if(value4 != value)
                {
                    value4 = value;
                    OnPropertyChanged("Value4");
                }
            }
        }

        /// <summary>
        /// Fixed as ShadowColor, the value the view model selects at start-up and falls back to
        /// when leaving path adjustment, so this is the default checked parameter.
        /// </summary>
        public override ParamType Type { get { return ParamType.ShadowColor; } }

        public ShadowParamModel(iDPMLighting_ViewModel parent)
        {
            this.parent = parent;
            this.parent.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        public override void Update()
        {
            if (IsUpdateValid)
            {
                // Filled by the helper calls; a property with no value passes 0 into the colour
                // calculation instead of failing.
                float hue;
                float sat;
                float bri;

                Value1 = GetHSLDegreeValueFromProperty(parent.MasterKey.Light.ShadowColor.ShadowColor.ShadowColorControls.ShadowColorHue, out hue);
                Value2 = GetHSLValueFromProperty(parent.MasterKey.Light.ShadowColor.ShadowColor.ShadowColorControls.ShadowColorSat, out sat);
                Value3 = GetHSLValueFromProperty(parent.MasterKey.Light.ShadowColor.ShadowColor.ShadowColorControls.ShadowColorBright, out bri);
                // Intensity is shown and bound to knob 3 but plays no part in the preview colour.
                Value4 = GetValueFromProperty(parent.MasterKey.Light.ShadIntensity);

                Color = GetColor(hue, sat, bri);
                UpdateKnobProperty();
            }
        }

        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                var knobs = parent.KnobPanel.Knobs;

                // Titles are plain localized names with no light-name prefix, because these
                // settings sit on the lighting block rather than on one entry of Lights.
                knobs[0].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Hue").InnerText;
                knobs[1].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Saturation").InnerText;
                knobs[2].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Brightness").InnerText;
                knobs[3].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/ShadowIntensity").InnerText;

                // Hue runs from 0 to 359.5 in steps of 10, while knobs 1 to 3 run from 0 to 100 in
                // steps of 5.
                knobs[0].Interval = 10.0;
                knobs[0].ValueMax = 359.5;
                knobs[0].ValueMin = 0.0;

                for (int i = 1; i < 4; i++)
                {
                    knobs[i].Interval = 5.0;
                    knobs[i].ValueMax = 100.0;
                    knobs[i].ValueMin = 0.0;
                }

                knobs[0].IsValueRestart = true;
                knobs[2].IsVisible = Visibility.Visible;
                // Unlike the three-knob layout in the colour base class, all four knobs are shown
                // here.
                knobs[3].IsVisible = Visibility.Visible;
            }
            UpdateKnobProperty();
        }

        public override E_DID GetDID(iDPMMECommonModel item)
        {
            return item.Light.ShadowColor.ShadowColor.ShadowColorControls.DID;
        }

        private void UpdateKnobProperty()
        {
            // Needs both a selected parameter and a master key; otherwise the existing bindings
            // are left as they were.
            if (IsChecked && IsUpdateValid)
            {
                parent.KnobPanel.IsEnabled = true;

                var knobs = parent.KnobPanel.Knobs;

                knobs[0].Prop = parent.MasterKey.Light.ShadowColor.ShadowColor.ShadowColorControls.ShadowColorHue;
                knobs[1].Prop = parent.MasterKey.Light.ShadowColor.ShadowColor.ShadowColorControls.ShadowColorSat;
                knobs[2].Prop = parent.MasterKey.Light.ShadowColor.ShadowColor.ShadowColorControls.ShadowColorBright;
                knobs[3].Prop = parent.MasterKey.Light.ShadIntensity;
            }
        }
    }
}
