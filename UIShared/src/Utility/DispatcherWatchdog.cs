using System;
using System.Threading;
using System.Windows.Threading;

namespace UIShared.Utility
{
  /// <summary>
  /// Watches the UI thread: a thread of its own posts a check to the UI dispatcher and raises
  /// <see cref="DispatcherBlocked"/> when the check has not run within <see cref="Timeout"/>, then
  /// <see cref="DispatcherUnblocked"/> once it has.
  /// </summary>
  public class DispatcherWatchdog
  {
    /// <summary>
    /// Data of <see cref="DispatcherBlocked"/>.
    /// </summary>
    public class DispatcherBlockEventArgs : EventArgs
    {
      /// <summary>
      /// What is known of the block: since when and for how long the UI thread has not answered.
      /// </summary>
      public string Culprit { get; set; }
    }

    private static readonly DispatcherWatchdog instance = new DispatcherWatchdog();

    private Dispatcher dispatcher;
    private Thread thread;

    private DispatcherWatchdog()
    {
      this.Timeout = TimeSpan.FromSeconds(2);
    }

    /// <summary>
    /// The one watchdog.
    /// </summary>
    public static DispatcherWatchdog GetInstance()
    {
      return instance;
    }

    /// <summary>
    /// How long the UI thread may be busy before it counts as blocked.
    /// </summary>
    public TimeSpan Timeout { get; set; }

    public event EventHandler<DispatcherBlockEventArgs> DispatcherBlocked;

    public event EventHandler DispatcherUnblocked;

    /// <summary>
    /// Starts watching the dispatcher of the calling thread, which is the UI thread. A second call
    /// does nothing.
    /// </summary>
    public void Start()
    {
      if (this.thread == null)
      {
        this.dispatcher = Dispatcher.CurrentDispatcher;
        this.thread = new Thread(this.Watch) { IsBackground = true, Name = "DispatcherWatchdog" };
        this.thread.Start();
      }
    }

    private void Watch()
    {
      while (!this.dispatcher.HasShutdownStarted)
      {
        using (ManualResetEvent answered = new ManualResetEvent(false))
        {
          DateTime posted = DateTime.Now;
          this.dispatcher.BeginInvoke(new Action(() => answered.Set()), DispatcherPriority.Send);
          if (!answered.WaitOne(this.Timeout))
          {
            EventHandler<DispatcherBlockEventArgs> blocked = this.DispatcherBlocked;
            if (blocked != null)
            {
              blocked(this, new DispatcherBlockEventArgs
              {
                Culprit = string.Format("UI thread busy since {0:HH:mm:ss.fff}, more than {1} ms", posted, this.Timeout.TotalMilliseconds)
              });
            }
            answered.WaitOne();
            EventHandler unblocked = this.DispatcherUnblocked;
            if (unblocked != null)
            {
              unblocked(this, EventArgs.Empty);
            }
          }
        }
        Thread.Sleep(this.Timeout);
      }
    }
  }
}
