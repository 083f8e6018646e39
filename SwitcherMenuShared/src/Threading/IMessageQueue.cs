using System;

namespace SwitcherMenuShared.Threading
{
  /// <summary>
  /// Base message queue interface.
  /// </summary>
  /// <typeparam name="TMessage">Type of the message to hold in the Queue.</typeparam>
  public interface IMessageQueue<TMessage>
  {
    #region Methods (2) 

    /// <summary>
    /// Adds the message to the Queue.
    /// </summary>
    /// <param name="message">The message to add.</param>
    void Add(TMessage message);

    /// <summary>
    /// Tries to get the next message from the Queue.
    /// </summary>
    /// <param name="message">The message to retrieve.</param>
    /// <returns><c>true</c> if a message was found; otherwise, <c>false</c>.</returns>
    bool TryGetNextMessage(out TMessage message);

    #endregion Methods 

    #region Events (1) 

    /// <summary>
    /// Occurs when a message is added to the queue.
    /// </summary>
    event EventHandler AddMessage;

    #endregion Events              
  }
}
