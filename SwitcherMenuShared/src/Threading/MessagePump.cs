using System.Runtime.CompilerServices;
using System;
using System.Threading;
using CsLib;

namespace SwitcherMenuShared.Threading
{
  /// <summary>
  /// Base message pump class to process messages from message queue.
  /// </summary>
  /// <typeparam name="TMessage">The type of the message to process.</typeparam>
  /// <typeparam name="TQueue">The type of the queue to hold messages.</typeparam>
  /// <remarks>
  /// <para>Create a derived class that overrides ProcessMessage to process with messages from the queue.</para>
  /// <para>Can use generic version which uses MessageQueue to as the message queue to handle the messages. (MessagePump&lt;TMessage&lt;)</para>
  /// </remarks>
  public abstract partial class MessagePump<TMessage, TQueue> : IDisposable
    where TMessage : class
    where TQueue : IMessageQueue<TMessage>
  {
    #region Fields (1) 

    /// <summary>
    /// The exit event to signal when the thread should exit.
    /// </summary>
    private readonly ManualResetEvent exitEvent;

    /// <summary>
    /// The reset event to signal when a message has been added to the queue.
    /// </summary>
    private readonly AutoResetEvent resumeEvent;
    /// <summary>
    /// The thread on which the messages are processed.
    /// </summary>
    private readonly Thread pumpThread;

    #endregion Fields 

    #region Properties (1) 

    /// <summary>
    /// Gets the message queue.
    /// </summary>
    /// <value>The message queue.</value>
    /// <remarks>
    /// Derived classes can use this property to add messages for processing.
    /// </remarks>
    public TQueue MessageQueue { get; private set; }

    #endregion Properties 

    #region Abstract Methods (1) 

    /// <summary>
    /// Processes a message.
    /// </summary>
    /// <param name="message">The message to process.</param>
    /// <remarks>Derived classes override this method to handle the specific messages for the derived message pump.</remarks>
    public abstract void ProcessMessage(TMessage message);

    #endregion Abstract Methods 

    #region Constructors (1) 

    /// <summary>
    /// Initializes a new instance of the <see cref="MessagePump&lt;TMessage&lt;"/> class.
    /// </summary>
    /// <param name="messageQueue">The message queue to read messages from.</param>
    /// <remarks>Internal constructor used by derived types.</remarks>
    protected MessagePump(TQueue messageQueue)
    {
      // Stop tests this flag, so only its first call closes the events.
      this.IsStopped = false;

      // rememeber the queue to read from for message processing.
      this.MessageQueue = messageQueue;

      // create the reset event used from the pump thread loop.
      this.resumeEvent = new AutoResetEvent(false);

      // the event to know when the pump should exit.
      this.exitEvent = new ManualResetEvent(false);

      // start the pump thread
      if (!DesignerProperties.IsInDesignMode)
      {
        // Subscribed before the thread starts, so every Add pulses resumeEvent. In design mode
        // there is no thread, and pumpThread stays null.
        this.MessageQueue.AddMessage += new EventHandler(this.OnAddMessage);

        // The thread is a foreground thread by default, so the process does not exit until Stop
        // ends it.
        this.pumpThread = new Thread(this.DoMessagePump);
        this.pumpThread.Start();
      }
    }

    /// <summary>
    /// Finalizes an instance of the <see cref="MessagePump&lt;TMessage, TQueue&lt;"/> class.
    /// </summary>
    ~MessagePump()
    {
      // The running pump thread holds this object through its delegate, so the finalizer only runs
      // once that thread has ended.
      this.Dispose(false);
    }

    #endregion Constructors 

    #region Methods (4)

    /// <summary>
    /// Called when a message was added event was broadcast by the queue indicating a message has been added.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void OnAddMessage(object sender, EventArgs e)
    {
      // pulse the event 
      if (!this.resumeEvent.SafeWaitHandle.IsClosed &&
                !this.resumeEvent.SafeWaitHandle.IsInvalid)
      {
          // Runs on the adding thread, inside the queue's lock. The handler stays subscribed after
          // Stop, so the handle checks skip the Set once the event is closed.
          this.resumeEvent.Set();
      }
    }

    /// <summary>
    /// Does the work.
    /// </summary>
    /// <remarks>
    /// Reads the next message from the queue and processes it. 
    /// </remarks>
    protected virtual void DoMessagePump()
    {
      try
      {
        // Exit is checked only between messages, so anything still queued when it is set is never
        // processed.
        if (!DesignerProperties.IsInDesignMode)
        {
          // wait on the exit or reset event.             
          WaitHandle[] events = { this.exitEvent, this.resumeEvent };

          // Process the queue until the exitEvent is signaled.
          while (!this.exitEvent.WaitOne(0, false))              
          {
            // Check if there are any messages in the queue to process.
            TMessage message;
            // Drains every queued message before waiting. Several Adds collapse into one pending
            // signal, and a signal set after the empty check still wakes WaitAny, so no message is
            // left waiting.
            if (this.MessageQueue.TryGetNextMessage(out message))
            {
              // process the message
              this.ProcessMessage(message);
            }
            else
            {
              // wait for the exit or reset events.
              WaitHandle.WaitAny(events);
            }
          }
        }
      }
      catch (Exception)
      {
        // Rethrows unchanged. An exception from ProcessMessage ends the loop and, being unhandled
        // on this thread, ends the process.
        throw;
      }
    }

    /// <summary>
    /// Stops this instance.
    /// </summary>
    public void Stop()
    {
      if (!this.IsStopped)
      {
        // signal event to terminate the thread.
        this.exitEvent.Set();

        // Waits up to one second for the current ProcessMessage to return before aborting the
        // thread.
        if (this.pumpThread != null)
        {
          // set the pump thread to signal the queue.
          // wait till the thread ends; 
          if (!this.pumpThread.Join(1000))
          {
            // could not terminate pump thread in time, abort.
            this.pumpThread.Abort();
          }
        }

        // Closed only after the thread has ended or been aborted, because the loop waits on both
        // events.
        this.exitEvent.Close();
        this.resumeEvent.Close();

        this.IsStopped = true;
      }
    }    
    #endregion Methods 

    #region IDisposable Members
        
    /// <summary>
    /// Releases the resources.
    /// </summary>
    /// <remarks>
    /// Disposable objects should implement a finalizer too. MSDN 09/2007 "Implementing Finalize and Dispose to Clean Up Unmanaged Resources" - http://msdn2.microsoft.com/en-us/library/b1yfkh5e(VS.80).aspx
    /// </remarks>
    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Releases the resources.
    /// </summary>
    /// <param name="disposing">if set to <c>true</c> the call came from . The Dispose() method.</param>
    /// <remarks>
    /// Disposable objects should implement a finalizer too. MSDN 09/2007 "Implementing Finalize and Dispose to Clean Up Unmanaged Resources" - http://msdn2.microsoft.com/en-us/library/b1yfkh5e(VS.80).aspx
    /// </remarks>
    protected virtual void Dispose(bool disposing)
    {
      // The Dispose and finalizer paths both stop the pump; disposing is not consulted.
      this.Stop();
    }

    #endregion
  }

  /// <summary>
  /// Message pump to process messages from a message queue.
  /// </summary>
  /// <typeparam name="TMessage">The type of the message to process.</typeparam>
  /// <remarks>
  /// <para>Create a derived class that overrides ProcessMessage to process with messages from the queue.</para>
  /// <para>Can use generic version which uses MessageQueue to as the message queue to handle the messages. (MessagePump&lt;TMessage&lt;)</para>
  /// </remarks>
  public abstract class MessagePump<TMessage> : MessagePump<TMessage, IMessageQueue<TMessage>>
    where TMessage : class
  {
    /// <summary>
    /// Each pump gets its own new MessageQueue.
    /// </summary>
    protected MessagePump()
      : base(new MessageQueue<TMessage>())
    {
    }
  }  
}
