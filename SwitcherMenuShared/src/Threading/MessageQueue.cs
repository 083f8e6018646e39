using System;
using System.Collections.Generic;
using CsLib;

namespace SwitcherMenuShared.Threading
{
  /// <summary>
  /// Message queue to hold and provide access to messages for derived classes.
  /// </summary>
  /// <typeparam name="TMessage">The type of object to hold in the Queue.</typeparam>
  /// <remarks>
  /// Can use generic implementation injected into class constructor, such as for MessagePump. (MessagePump&lt;TMessage, TQueue&gt;)
  /// Can use abstract extension version the uses MessageQueue. (MessagePump&lt;TMessage&gt;)
  /// </remarks>
  public class MessageQueue<TMessage> : IMessageQueue<TMessage>
  {
    #region Properties (1) 

    /// <summary>
    /// Gets the inner queue where messages are held.
    /// </summary>
    /// <value>The inner queue.</value>
    protected Queue<TMessage> InnerQueue { get; private set; }

    #endregion Properties 

    #region Constructors (1) 

    /// <summary>
    /// Initializes a new instance of the <see cref="MessageQueue&lt;TMessage&lt;"/> class.
    /// </summary>
    public MessageQueue()
    {
      this.InnerQueue = new Queue<TMessage>();
    }

    #endregion Constructors 

    #region Methods (3) 

    /// <summary>
    /// Tries to get the next message from the Queue.
    /// </summary>
    /// <param name="message">The message to retrieve.</param>
    /// <returns><c>true</c> if a message was found; otherwise, <c>false</c>.</returns>
    public virtual bool TryGetNextMessage(out TMessage message)
    {
      // Locks the same object as Add, so a reader and writers on other threads never touch the
      // queue at once.
      lock (this.InnerQueue)
      {
        if (this.InnerQueue.Count > 0)
        {
          message = this.InnerQueue.Dequeue();
          return true;
        }
        else
        {
          // On an empty queue, message is the default, which is null for reference types.
          message = default(TMessage);
          return false;
        }
      }
    }

    /// <summary>
    /// Adds the message to the Queue.
    /// </summary>
    /// <param name="message">The message to add.</param>
    /// <remarks>
    /// Also sends notification that the message was added to Queue.
    /// </remarks>
    public virtual void Add(TMessage message)
    {
      // In design mode the message is dropped and no event is raised.
      if (!DesignerProperties.IsInDesignMode)
      {
        lock (this.InnerQueue)
        {
          this.InnerQueue.Enqueue(message);
          // Raised inside the lock, so handlers run on the adding thread. They hold up other Add
          // and TryGetNextMessage calls until they return.
          this.OnAddMessage(this, EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// Raises the <see cref="E:SwitcherMenuShared.Threading.MessageQueue&lt;TMessage&lt;.AddMessage"/> event.
    /// </summary>
    protected void OnAddMessage(object sender, EventArgs e)
    {
      if (this.AddMessage != null)
        this.AddMessage(sender, e);
    }

    #endregion Methods 

    #region Events (1) 

    /// <summary>
    /// Occurs when a message is added to the queue.
    /// </summary>
    public event EventHandler AddMessage;

    #endregion Events 
  }
}
