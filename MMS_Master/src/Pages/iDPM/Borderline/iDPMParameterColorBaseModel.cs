/*
 * Gives borderline parameter models a bindable brush property and helpers that turn HSB property
 * values into that brush. The degree helper reads hue as-is, the percent helper scales to a
 * fraction, and GetColor combines the three floats into a brush.
 */
using CsLib.Color;
using System.Windows.Media;
using CplClient;
using Devices;

namespace MMS_Master.Pages.iDPM.Borderline
{
    public abstract class iDPMParameterColorBaseModel : iDPMParameterBaseModel
    {
        /// <summary>
        /// Starts black so a binding has a brush before any colour is computed.
        /// </summary>
        private SolidColorBrush color = Brushes.Black;

        public SolidColorBrush Color
        {
            get { return color; }
            set 
            {
                // Brush has no equality overload, so a new brush instance always raises the
                // notification, even if it has the same colour.
                if (color != value)
                {
                    color = value;
                    this.OnPropertyChanged("Color");
                }
            }
        }

        protected SolidColorBrush GetColor(float hue, float sat, float bri)
        {
            System.Windows.Media.Color color;
            CHSBtoRGB conv = new CHSBtoRGB();
            // Hue is truncated and then wrapped. For example, 370.9 becomes 370 and then 10. A
            // negative hue stays negative because % keeps the sign.
            color = conv.ComputeRGB((int)hue % 360, sat, bri);
            return new SolidColorBrush(color);
        }

        protected string GetHSLDegreeValueFromProperty(IProperty prop, out float value)
        {
            // When the property has no value, the out value is 0 and the text is empty.
            if (prop.Property != null)
            {
                value = (float)((Degree)prop.Property);
                return prop.Property.ToString();
            }
            else
            {
                value = 0;
                return string.Empty;
            }
        }

        protected string GetHSLValueFromProperty(IProperty prop, out float value)
        {
            if (prop.Property != null)
            {
                // A Percent of 50 becomes 0.5.
                value = (float)((Percent)prop.Property) / 100.0f;
                return prop.Property.ToString();
            }
            else
            {
                value = 0;
                return string.Empty;
            }
        }

    }
}
