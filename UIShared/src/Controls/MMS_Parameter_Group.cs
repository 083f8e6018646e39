using System.Windows;
using System.Windows.Media;

namespace Parameter_Group
{
  /// <summary>
  /// A parameter button with a header (<see cref="Header"/> over <see cref="HeadWidthPercent"/> of
  /// its width) and the range of the knob or keypad that edits it.
  /// </summary>
  public class MMS_Parameter_Group : Parameter_Group
  {
    public static readonly DependencyProperty HeaderProperty =
      DependencyProperty.Register("Header", typeof(string), typeof(MMS_Parameter_Group), new PropertyMetadata(null));

    public static readonly DependencyProperty HeaderBackgroundProperty =
      DependencyProperty.Register("HeaderBackground", typeof(Brush), typeof(MMS_Parameter_Group), new PropertyMetadata(null));

    public static readonly DependencyProperty HeadWidthPercentProperty =
      DependencyProperty.Register("HeadWidthPercent", typeof(double), typeof(MMS_Parameter_Group), new PropertyMetadata(50.0));

    public static readonly DependencyProperty KnobValueProperty =
      DependencyProperty.Register("KnobValue", typeof(object), typeof(MMS_Parameter_Group), new PropertyMetadata(null));

    public static readonly DependencyProperty KnobValueMinProperty =
      DependencyProperty.Register("KnobValueMin", typeof(double), typeof(MMS_Parameter_Group), new PropertyMetadata(0.0));

    public static readonly DependencyProperty KnobValueMaxProperty =
      DependencyProperty.Register("KnobValueMax", typeof(double), typeof(MMS_Parameter_Group), new PropertyMetadata(0.0));

    public static readonly DependencyProperty IsValueRestartProperty =
      DependencyProperty.Register("IsValueRestart", typeof(bool), typeof(MMS_Parameter_Group), new PropertyMetadata(false));

    public string Header
    {
      get { return (string)this.GetValue(HeaderProperty); }
      set { this.SetValue(HeaderProperty, value); }
    }

    public Brush HeaderBackground
    {
      get { return (Brush)this.GetValue(HeaderBackgroundProperty); }
      set { this.SetValue(HeaderBackgroundProperty, value); }
    }

    /// <summary>
    /// The share of the width the header takes, in percent.
    /// </summary>
    public double HeadWidthPercent
    {
      get { return (double)this.GetValue(HeadWidthPercentProperty); }
      set { this.SetValue(HeadWidthPercentProperty, value); }
    }

    /// <summary>
    /// The value a knob or keypad edits.
    /// </summary>
    public object KnobValue
    {
      get { return this.GetValue(KnobValueProperty); }
      set { this.SetValue(KnobValueProperty, value); }
    }

    public double KnobValueMin
    {
      get { return (double)this.GetValue(KnobValueMinProperty); }
      set { this.SetValue(KnobValueMinProperty, value); }
    }

    public double KnobValueMax
    {
      get { return (double)this.GetValue(KnobValueMaxProperty); }
      set { this.SetValue(KnobValueMaxProperty, value); }
    }

    /// <summary>
    /// Whether the value wraps to the other end of the range at a limit.
    /// </summary>
    public bool IsValueRestart
    {
      get { return (bool)this.GetValue(IsValueRestartProperty); }
      set { this.SetValue(IsValueRestartProperty, value); }
    }
  }
}
