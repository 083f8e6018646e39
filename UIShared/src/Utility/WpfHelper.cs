using System.Windows;
using System.Windows.Media;

namespace UIShared.Utility
{
  /// <summary>
  /// Helpers for the visual tree.
  /// </summary>
  public static class WpfHelper
  {
    /// <summary>
    /// Finds the first element of type T below the given one, depth first; null when there is none.
    /// </summary>
    public static T FindVisualChild<T>(DependencyObject parent) where T : DependencyObject
    {
      if (parent == null)
      {
        return null;
      }
      int count = VisualTreeHelper.GetChildrenCount(parent);
      for (int i = 0; i < count; i++)
      {
        DependencyObject child = VisualTreeHelper.GetChild(parent, i);
        T found = (child as T) ?? FindVisualChild<T>(child);
        if (found != null)
        {
          return found;
        }
      }
      return null;
    }
  }
}
