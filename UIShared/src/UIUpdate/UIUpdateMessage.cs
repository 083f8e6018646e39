using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;

namespace UIShared.UIUpdate
{
  /// <summary>
  /// A change to the UI that a page or model posts to <see cref="UIUpdater"/>. The updater's pump
  /// thread runs <see cref="UpdateUI"/> on <see cref="Dispatcher"/>, in the order the messages were
  /// posted.
  /// </summary>
  /// <remarks>
  /// Two messages are equal when they are of the same type and have the same hash code; while a
  /// message waits in the queue, an equal one posted later takes its place (see
  /// <see cref="UIUpdateQueue"/>). Derived messages that carry values mix them into GetHashCode.
  /// </remarks>
  public abstract class UIUpdateMessage
  {
    /// <summary>
    /// The dispatcher of the thread that owns the elements the message changes: by default the
    /// application's.
    /// </summary>
    public virtual Dispatcher Dispatcher
    {
      get { return ApplicationDispatcher(); }
    }

    /// <summary>
    /// Applies the change; runs on <see cref="Dispatcher"/>'s thread.
    /// </summary>
    public abstract void UpdateUI();

    public override bool Equals(object obj)
    {
      return obj != null && obj.GetType() == this.GetType() && obj.GetHashCode() == this.GetHashCode();
    }

    /// <summary>
    /// The type's hash: messages of one type with no target are one change.
    /// </summary>
    public override int GetHashCode()
    {
      return this.GetType().GetHashCode();
    }

    // Kept apart so that only this method needs WPF's framework when it is compiled.
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static Dispatcher ApplicationDispatcher()
    {
      return (Application.Current != null) ? Application.Current.Dispatcher : null;
    }
  }

  /// <summary>
  /// A UI change for one control, <see cref="TargetControl"/>; it runs on that control's dispatcher.
  /// </summary>
  /// <typeparam name="T">The type of the control.</typeparam>
  public abstract class UIUpdateMessage<T> : UIUpdateMessage
  {
    /// <summary>
    /// The control the message updates.
    /// </summary>
    public T TargetControl { get; set; }

    public override Dispatcher Dispatcher
    {
      get
      {
        DispatcherObject dispatcherObject = this.TargetControl as DispatcherObject;
        return (dispatcherObject != null) ? dispatcherObject.Dispatcher : base.Dispatcher;
      }
    }

    /// <summary>
    /// The type's hash mixed with the target's, so each control has its own pending message.
    /// </summary>
    public override int GetHashCode()
    {
      return base.GetHashCode() ^ ((this.TargetControl != null) ? this.TargetControl.GetHashCode() : 0);
    }
  }

  /// <summary>
  /// A UI change for one model, <see cref="Model"/>, whose properties the UI is bound to; it runs on
  /// the application's dispatcher.
  /// </summary>
  /// <typeparam name="T">The type of the model.</typeparam>
  public abstract class UIModelUpdateMessage<T> : UIUpdateMessage
  {
    /// <summary>
    /// The model the message updates.
    /// </summary>
    public T Model { get; set; }

    /// <summary>
    /// The type's hash mixed with the model's, so each model has its own pending message.
    /// </summary>
    public override int GetHashCode()
    {
      return base.GetHashCode() ^ ((this.Model != null) ? this.Model.GetHashCode() : 0);
    }
  }
}
