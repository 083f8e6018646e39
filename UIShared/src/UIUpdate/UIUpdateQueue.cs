using System;
using System.Collections.Generic;
using CsLib;
using SwitcherMenuShared.Threading;

namespace UIShared.UIUpdate
{
  /// <summary>
  /// The queue of <see cref="UIUpdater"/>. A message equal to one still waiting takes the waiting
  /// one's place, so a burst of changes to the same control or model is applied once, with the
  /// latest message, at the place of the first.
  /// </summary>
  public class UIUpdateQueue : IMessageQueue<UIUpdateMessage>
  {
    private readonly List<UIUpdateMessage> messages = new List<UIUpdateMessage>();

    /// <summary>
    /// Occurs when a message is added to the queue.
    /// </summary>
    public event EventHandler AddMessage;

    /// <summary>
    /// Adds a message, or puts it in the place of an equal message still waiting.
    /// </summary>
    public void Add(UIUpdateMessage message)
    {
      this.Add(message, true);
    }

    /// <summary>
    /// Adds a page change. A page change still waiting is dropped: only the page asked for last
    /// is shown.
    /// </summary>
    public void AddShowPageMessage(UIUpdateMessage message)
    {
      lock (this.messages)
      {
        this.messages.RemoveAll(m => m.GetType() == message.GetType());
      }
      this.Add(message, false);
    }

    /// <summary>
    /// Adds a drop tab press or release. Every one is applied, in order.
    /// </summary>
    public void AddDropTabMessage(UIUpdateMessage message)
    {
      this.Add(message, false);
    }

    /// <summary>
    /// Adds the selection of a sub delegation. It is applied after the page change queued before
    /// it, and never merged with another.
    /// </summary>
    public void AddSelectSubDelegationMessage(UIUpdateMessage message)
    {
      this.Add(message, false);
    }

    /// <summary>
    /// Tries to get the next message from the Queue.
    /// </summary>
    public bool TryGetNextMessage(out UIUpdateMessage message)
    {
      lock (this.messages)
      {
        if (this.messages.Count > 0)
        {
          message = this.messages[0];
          this.messages.RemoveAt(0);
          return true;
        }
        message = null;
        return false;
      }
    }

    private void Add(UIUpdateMessage message, bool merge)
    {
      // In design mode the message is dropped and no event is raised.
      if (!DesignerProperties.IsInDesignMode)
      {
        lock (this.messages)
        {
          int index = merge ? this.messages.IndexOf(message) : -1;
          if (index >= 0)
          {
            this.messages[index] = message;
          }
          else
          {
            this.messages.Add(message);
          }
          if (this.AddMessage != null)
          {
            this.AddMessage(this, EventArgs.Empty);
          }
        }
      }
    }
  }
}
