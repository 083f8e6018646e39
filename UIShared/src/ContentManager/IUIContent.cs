using System.Windows;
using UIShared.ViewModel;

namespace UIShared.ContentManager
{
  /// <summary>
  /// A piece of UI that a <see cref="ContentManager{TKey, TContent}"/> shows with a view model.
  /// </summary>
  public interface IUIContent
  {
    Visibility Visibility { get; set; }

    ModelBase ViewModel { get; set; }
  }
}
