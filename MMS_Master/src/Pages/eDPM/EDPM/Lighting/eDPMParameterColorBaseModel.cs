/*
 * Keeps a brush that views bind to, raising a change notification when it changes, and offers
 * helpers that read hue, saturation and brightness properties as numbers and turn them into a
 * brush.
 */
using CplClient;
using CsLib.Color;
using Devices;
using System.Windows.Media;

namespace MMS_Master.Pages.eDPM.EDPM.Lighting
{
    public abstract class eDPMParameterColorBaseModel : eDPMParamGroupBaseModel
    {
        #region -- properties --
        public SolidColorBrush Color
        {
            get
            {
                return color;
            }
            set
            {
                // Notifies only when a different brush is assigned, so setting the current value
                // raises no event.
                if (color != value)
                {
                    color = value;
                    OnPropertyChanged(nameof(Color));
                }
            }
        }
        private SolidColorBrush color = Brushes.Black;
        #endregion

        protected SolidColorBrush GetColor(float hue, float sat, float bri)
        {
            Color color;
            CHSBtoRGB cHSBtoRGB = new CHSBtoRGB();
            // The cast drops the fraction before wrapping, so a hue of 370.7 becomes 370 and then
            // 10.
            color = cHSBtoRGB.ComputeRGB((int)hue % 360, sat, bri);
            return new SolidColorBrush(color);
        }

        protected string GetHSLDegreeValueFromProperty(IProperty prop, out float value)
        {
            if (prop.Property != null)
            {
                value = (float)(Degree)prop.Property;
                // The caller gets the property's display text back, while the number goes out
                // through value.
                return prop.Property.ToString();
            }

            // Without a property, value is zero and the text is empty.
            value = 0;
            return string.Empty;
        }

        protected string GetHSLValueFromProperty(IProperty prop, out float value)
        {
            if (prop.Property != null)
            {
                // The percent is scaled to a fraction, so 75 becomes 0.75.
                value = (float)(Percent)prop.Property / 100f;
                return prop.Property.ToString();
            }

            value = 0;
            return string.Empty;
        }
    }
}
