using System.Windows;
using System.Windows.Controls;

namespace Panel_Control
{
  /// <summary>
  /// A titled panel of a page: <c>Header</c> is its title, the content its controls, and
  /// <see cref="Handle"/> the position of its handle.
  /// </summary>
  public class Panel_Control : HeaderedItemsControl
  {
    public static readonly DependencyProperty HandleProperty =
      DependencyProperty.Register("Handle", typeof(int), typeof(Panel_Control), new PropertyMetadata(0));

    /// <summary>
    /// Which side of the panel carries its handle.
    /// </summary>
    public int Handle
    {
      get { return (int)this.GetValue(HandleProperty); }
      set { this.SetValue(HandleProperty, value); }
    }
  }
}
