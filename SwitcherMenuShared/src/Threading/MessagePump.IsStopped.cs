namespace SwitcherMenuShared.Threading
{
  public abstract partial class MessagePump<TMessage, TQueue>
  {
    /// <summary>
    /// Gets a value indicating whether Stop has run; set only by the pump itself.
    /// </summary>
    public bool IsStopped { get; private set; }
  }
}
