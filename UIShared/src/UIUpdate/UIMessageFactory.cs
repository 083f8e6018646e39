namespace UIShared.UIUpdate
{
  /// <summary>
  /// Base of the factories that build the UI update messages of one page or model, its owner.
  /// </summary>
  /// <typeparam name="T">The type of the owner.</typeparam>
  public class UIMessageFactory<T>
  {
    /// <param name="owner">The page or model the messages update.</param>
    public UIMessageFactory(T owner)
    {
      this.Owner = owner;
    }

    /// <summary>
    /// The page or model the messages update.
    /// </summary>
    public T Owner { get; private set; }
  }
}
