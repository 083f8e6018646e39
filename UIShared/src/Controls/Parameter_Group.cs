using System.Windows;
using System.Windows.Controls.Primitives;

namespace Parameter_Group
{
  /// <summary>
  /// A button of a page that shows a parameter: its <see cref="Title"/>, a field and a value. It is
  /// checked while the parameter is the one being edited.
  /// </summary>
  public class Parameter_Group : ToggleButton
  {
    public static readonly DependencyProperty TitleProperty =
      DependencyProperty.Register("Title", typeof(string), typeof(Parameter_Group), new PropertyMetadata(null));

    public static readonly DependencyProperty Field1Property =
      DependencyProperty.Register("Field1", typeof(string), typeof(Parameter_Group), new PropertyMetadata(null, OnField1Changed));

    public static readonly DependencyProperty Value1Property =
      DependencyProperty.Register("Value1", typeof(string), typeof(Parameter_Group), new PropertyMetadata(null, OnValue1Changed));

    public static readonly DependencyProperty Tag2Property =
      DependencyProperty.Register("Tag2", typeof(object), typeof(Parameter_Group), new PropertyMetadata(null));

    /// <summary>
    /// The parameter's name.
    /// </summary>
    public string Title
    {
      get { return (string)this.GetValue(TitleProperty); }
      set { this.SetValue(TitleProperty, value); }
    }

    /// <summary>
    /// The first field, such as the text being entered.
    /// </summary>
    public string Field1
    {
      get { return (string)this.GetValue(Field1Property); }
      set { this.SetValue(Field1Property, value); }
    }

    /// <summary>
    /// The parameter's value as shown.
    /// </summary>
    public string Value1
    {
      get { return (string)this.GetValue(Value1Property); }
      set { this.SetValue(Value1Property, value); }
    }

    /// <summary>
    /// A second tag: the model the button stands for.
    /// </summary>
    public object Tag2
    {
      get { return this.GetValue(Tag2Property); }
      set { this.SetValue(Tag2Property, value); }
    }

    /// <summary>
    /// Called after Field1 has changed.
    /// </summary>
    protected virtual void OnField1Changed(string oldValue, string newValue)
    {
    }

    /// <summary>
    /// Called after Value1 has changed.
    /// </summary>
    protected virtual void OnValue1Changed(string oldValue, string newValue)
    {
    }

    private static void OnField1Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((Parameter_Group)d).OnField1Changed((string)e.OldValue, (string)e.NewValue);
    }

    private static void OnValue1Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((Parameter_Group)d).OnValue1Changed((string)e.OldValue, (string)e.NewValue);
    }
  }
}
