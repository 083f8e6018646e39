using System.Windows.Controls;

namespace UIShared.ViewModel
{
  /// <summary>
  /// A user control shown with a view model: setting <see cref="ViewModel"/> makes it the control's
  /// DataContext and calls <see cref="OnViewModelChanged"/>, where derived controls subscribe to it.
  /// </summary>
  public class ViewModelUserControl : UserControl
  {
    private ModelBase viewModel;

    /// <summary>
    /// The view model the control shows.
    /// </summary>
    public ModelBase ViewModel
    {
      get { return this.viewModel; }
      set
      {
        if (this.viewModel != value)
        {
          this.viewModel = value;
          this.DataContext = value;
          this.OnViewModelChanged();
        }
      }
    }

    /// <summary>
    /// Called after <see cref="ViewModel"/> has changed.
    /// </summary>
    protected virtual void OnViewModelChanged()
    {
    }
  }
}
