using System;

namespace UIShared.ViewModel
{
  /// <summary>
  /// Event data that names one model, such as the item a view should bring into view.
  /// </summary>
  /// <typeparam name="T">The type of the model.</typeparam>
  public class ModelBaseEventArgs<T> : EventArgs
  {
    /// <summary>
    /// The model the event is about.
    /// </summary>
    public T Model { get; set; }
  }
}
