using System;
using System.Threading;
using System.Windows.Threading;
using LogNut;
using SwitcherMenuShared.Threading;

namespace UIShared.UIUpdate
{
  /// <summary>
  /// The one pump of UI updates: pages and models post <see cref="UIUpdateMessage"/>s to
  /// <c>UIUpdater.Instance.MessageQueue</c> from any thread; the pump thread applies each on its
  /// dispatcher's thread and waits for it before taking the next, so they are applied in order.
  /// </summary>
  public class UIUpdater : MessagePump<UIUpdateMessage, UIUpdateQueue>
  {
    private static readonly object instanceLock = new object();
    private static UIUpdater instance;

    private UIUpdater()
      : base(new UIUpdateQueue())
    {
    }

    /// <summary>
    /// The updater, started at first use.
    /// </summary>
    public static UIUpdater Instance
    {
      get
      {
        lock (instanceLock)
        {
          if (instance == null)
          {
            instance = new UIUpdater();
          }
          return instance;
        }
      }
    }

    /// <summary>
    /// Runs the message's UpdateUI on its dispatcher, or here when it has none or is this thread's.
    /// A failing message is logged and the pump goes on with the next.
    /// </summary>
    public override void ProcessMessage(UIUpdateMessage message)
    {
      try
      {
        Dispatcher dispatcher = message.Dispatcher;
        if (dispatcher == null || dispatcher.CheckAccess())
        {
          message.UpdateUI();
        }
        else
        {
          // Posted and waited for, as Invoke does, so the next message is only taken once this
          // one is applied. The wait ends early when the dispatcher has shut down.
          using (ManualResetEvent applied = new ManualResetEvent(false))
          {
            dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
              try
              {
                message.UpdateUI();
              }
              catch (Exception e)
              {
                LogManager.LogException(e);
              }
              finally
              {
                applied.Set();
              }
            }));
            while (!applied.WaitOne(100) && !dispatcher.HasShutdownFinished)
            {
            }
          }
        }
      }
      catch (Exception e)
      {
        LogManager.LogException(e);
      }
    }
  }
}
