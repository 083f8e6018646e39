using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace UIShared.ViewModel
{
  /// <summary>
  /// Base of the models and view models that the pages bind to: raises PropertyChanged for the
  /// property a setter names.
  /// </summary>
  public abstract class ModelBase : INotifyPropertyChanged
  {
    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Raises PropertyChanged for the named property; called without a name, for the property
    /// whose setter calls it.
    /// </summary>
    /// <param name="propertyName">The name of the property that changed.</param>
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      PropertyChangedEventHandler handler = this.PropertyChanged;
      if (handler != null)
      {
        handler(this, new PropertyChangedEventArgs(propertyName));
      }
    }
  }
}
