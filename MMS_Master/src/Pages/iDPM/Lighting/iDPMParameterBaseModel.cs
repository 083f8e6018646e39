/*
 * Provides the shared base for lighting parameter models, plus a colour variant. A derived model
 * reports its ParamType, fills the Value texts in Update and lays out the shared knob panel in
 * UpdateKnobDisplay. The base supplies the parent view model, the checked state and value
 * formatting. Derived constructors subscribe OnParentPropertyChanged to the parent, so each
 * MasterParam change checks the model whose Type matches and lets every model lay out the panel
 * again. The colour variant adds a third value, a preview brush, and helpers that turn hue in
 * degrees and saturation and brightness in percent into a colour.
 */
using CsLib.Color;
using CplClient;
using Devices;
using MMS_Master.Localization;
using MMS_Master.Pages.iDPM.Common;
using SharedEnums;
using System.ComponentModel;
using UIShared.ViewModel;

namespace MMS_Master.Pages.iDPM.Lighting
{
    public abstract class iDPMParameterBaseModel : ModelBase
    {
        /// <summary>
        /// Must be set by the derived constructor before any member here is used, since LightName,
        /// IsUpdateValid and the handler all read it.
        /// </summary>
        protected iDPMLighting_ViewModel parent;
        private bool isChecked;
        private string value1, value2;

        public abstract ParamType Type { get; }
        public abstract void UpdateKnobDisplay();
        public abstract void Update();

        public string LightName
        {
            // Name of the light tab at the current LightIndex, used as a prefix on knob titles.
            get { return parent.LightList[parent.LightIndex].Name; }
        }
        protected bool IsUpdateValid
        {
            // Every Update and every knob binding is skipped while no master key is selected.
            get { return (parent.MasterKey != null); }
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

        public virtual E_DID GetDID(iDPMMECommonModel item)
        {
            // Returns the default E_DID unless a derived model supplies the DID of its controls.
            return default(E_DID);
        }

        public string GetValueFromProperty(IProperty prop)
        {
            string val = null;
            // Returns null, not an empty string, when the property has no value; prop itself must
            // not be null.
            if (prop.Property != null)
            {
                val = prop.Property.ToString();
            }
            return val;
        }

        protected void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterParam"))
            {
                // Every subscribed model runs this, so the old selection unchecks and the new one
                // checks. UpdateKnobDisplay runs for both, but the derived versions lay out the
                // knobs only when checked.
                IsChecked = (parent.MasterParam == Type);
                this.UpdateKnobDisplay();
            }
        }
    }

    public abstract class iDPMParameterColorBaseModel : iDPMParameterBaseModel
    {
        /// <summary>
        /// Starts as black until a derived Update computes a colour.
        /// </summary>
        private System.Windows.Media.SolidColorBrush color = System.Windows.Media.Brushes.Black;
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

        public System.Windows.Media.SolidColorBrush Color
        {
            get { return color; }
            set
            {
                if (color != value)
                {
                    color = value;
                    OnPropertyChanged("Color");
                }
            }
        }

        /// <summary>
        /// Lays out three colour knobs titled with the light name and hides the fourth; it sets no
        /// bindings.
        /// </summary>
        protected void UpdateKnobUI()
        {
            if (IsChecked)
            {
                var knobs = parent.KnobPanel.Knobs;

                knobs[0].Title = string.Format("{0}{1}", LightName, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Hue").InnerText);
                knobs[1].Title = string.Format("{0}{1}", LightName, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Saturation").InnerText);
                knobs[2].Title = string.Format("{0}{1}", LightName, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Brightness").InnerText);

                knobs[0].Interval = 10.0;
                knobs[0].ValueMax = 359.5;
                knobs[0].ValueMin = 0.0;

                for (int i = 1; i < 3; i++)
                {
                    knobs[i].Interval = 5.0;
                    knobs[i].ValueMax = 100.0;
                    knobs[i].ValueMin = 0.0;
                }

                knobs[0].IsValueRestart = true;
                knobs[2].IsVisible = System.Windows.Visibility.Visible;
                knobs[3].IsVisible = System.Windows.Visibility.Collapsed;
            }
        }

        protected System.Windows.Media.SolidColorBrush GetColor(float hue, float sat, float bri)
        {
            System.Windows.Media.Color rgb;
            var hslToRgb = new CHSBtoRGB();
            // Hue is truncated to an integer and wrapped, so 359.5 becomes 359 and 360 becomes 0;
            // sat and bri arrive as fractions from 0 to 1 from GetHSLValueFromProperty.
            rgb = hslToRgb.ComputeRGB((int)hue % 360, sat, bri);

            return new System.Windows.Media.SolidColorBrush(rgb);
        }

        protected string GetHSLDegreeValueFromProperty(IProperty prop, out float value)
        {
            if (prop.Property != null)
            {
                // The property is unboxed as Degree before conversion to float, so it must hold a
                // Degree; the text keeps that type's own formatting.
                value = (float)(Degree)prop.Property;
                return prop.Property.ToString();
            }
            else
            {
                value = 0.0f;
                // An unset property gives empty text here, unlike the null that
                // GetValueFromProperty returns.
                return string.Empty;
            }
        }

        protected string GetHSLValueFromProperty(IProperty prop, out float value)
        {
            if (prop.Property != null)
            {
                // Percent is scaled to a fraction, so 50 becomes 0.5, the form GetColor expects
                // for saturation and brightness.
                value = (float)(Percent)prop.Property / 100.0f;
                return prop.Property.ToString();
            }
            else
            {
                value = 0.0f;
                return string.Empty;
            }
        }
    }
}
