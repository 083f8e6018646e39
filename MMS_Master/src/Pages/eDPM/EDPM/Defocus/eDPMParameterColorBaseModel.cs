/*
 * Turns hue, saturation and brightness read from device properties into a brush for the view.
 * Subclasses read values with the two property helpers, pass them to GetColor, and assign the
 * brush to Color.
 */
using CsLib.Color;
using System;
using System.Windows;
using System.Windows.Media;
using Devices;
using CplClient;

namespace MMS_Master.Pages.eDPM.EDPM.Defocus
{
  /// <summary>
  /// Base view-model for parameter groups that show a color.
  /// </summary>
  public abstract class eDPMParameterColorBaseModel : eDPMParamGroupBaseModel
  {
    /// <summary>
    /// Color of the group parameter.
    /// </summary>
    public SolidColorBrush Color
    {
      get { return this.color; }
      set
      {
        // This compares brush references, so a new brush with the same color still raises the
        // change notification.
        if (this.color != value)
        {
          this.color = value;
          OnPropertyChanged("Color");
        }
      }
    }

    protected SolidColorBrush GetColor(float hue, float sat, float bri)
    {
      System.Windows.Media.Color clr;

      CHSBtoRGB hsblum = new CHSBtoRGB();
      // The hue is truncated and then wrapped, so 370.6 becomes 10; a negative hue such as -30
      // stays -30 under C# remainder.
      clr = hsblum.ComputeRGB((int)hue % 360, sat, bri);

      return new SolidColorBrush(clr);
    }

    protected String GetHSLDegreeValueFromProperty(IProperty prop, out float value)
    {
      // If the property is null, the value stays 0 and an empty string is returned.
      value = 0.0f;
      Degree result;
      if (prop.Property != null)
      {
        result = (Degree)prop.Property;
        value = (float)result;
        return prop.Property.ToString();
      }
      return String.Empty;
    }

    protected String GetHSLValueFromProperty(IProperty prop, out float value)
    {
      value = 0.0f;
      Percent result;
      if (prop.Property != null)
      {
        result = (Percent)prop.Property;
        // Percent is scaled to a fraction, so 50 becomes 0.5.
        value = (float)result / 100.0f;
        return prop.Property.ToString();
      }
      return String.Empty;
    }

    /// <summary>
    /// Until a subclass assigns a color, the brush is black.
    /// </summary>
    private SolidColorBrush color = Brushes.Black;
  }
}
