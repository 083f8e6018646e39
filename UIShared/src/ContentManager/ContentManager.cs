using System.Collections;
using System.Collections.Generic;
using System.Windows;
using UIShared.ViewModel;

namespace UIShared.ContentManager
{
  /// <summary>
  /// Keeps one piece of content per key in a UI collection (a panel's Children) and shows one of
  /// them at a time.
  /// </summary>
  /// <typeparam name="TKey">What selects the content, such as a tab.</typeparam>
  /// <typeparam name="TContent">The content.</typeparam>
  public class ContentManager<TKey, TContent> where TContent : class, IUIContent
  {
    /// <summary>
    /// The content added, by key.
    /// </summary>
    protected Dictionary<TKey, TContent> controls = new Dictionary<TKey, TContent>();

    private readonly IList contentCollection;

    /// <param name="contentCollection">The collection the content is placed in.</param>
    public ContentManager(IList contentCollection)
    {
      this.contentCollection = contentCollection;
    }

    /// <summary>
    /// Adds the content for a key, hidden until it is shown.
    /// </summary>
    public void Add(TKey key, TContent content)
    {
      content.Visibility = Visibility.Collapsed;
      this.controls[key] = content;
      if (!this.contentCollection.Contains(content))
      {
        this.contentCollection.Add(content);
      }
    }

    /// <summary>
    /// Shows the content of the key with the view model and hides the rest. A key with no content
    /// hides all.
    /// </summary>
    public void Show(TKey key, ModelBase viewModel)
    {
      TContent shown;
      this.controls.TryGetValue(key, out shown);
      foreach (TContent content in this.controls.Values)
      {
        if (content != shown)
        {
          content.Visibility = Visibility.Collapsed;
        }
      }
      if (shown != null)
      {
        shown.ViewModel = viewModel;
        shown.Visibility = Visibility.Visible;
      }
    }
  }
}
