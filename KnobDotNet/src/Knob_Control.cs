using System.Windows;
using System.Windows.Controls.Primitives;

namespace Knob_Control
{
  /// <summary>
  /// One soft knob of a group: checked while it is the knob being turned, and active while it may be
  /// picked.
  /// </summary>
  public class Knob_Control : ToggleButton
  {
    public static readonly DependencyProperty IsActiveProperty =
      DependencyProperty.Register("IsActive", typeof(bool), typeof(Knob_Control), new PropertyMetadata(true));

    public bool IsActive
    {
      get { return (bool)this.GetValue(IsActiveProperty); }
      set { this.SetValue(IsActiveProperty, value); }
    }
  }
}
