/*
 * Thread-safe first-in, first-out list of UcppTask objects, in which re-adding a task that is
 * already queued moves it to the end instead of queuing it twice.
 */
namespace Devices
{
    using System;
    using System.Collections.Generic;

    using SwitcherMenuShared.Threading;

    public class UccpTaskQueue :IMessageQueue<UcppTask>
    {
        private List<UcppTask> queue = new List<UcppTask>();
        public event EventHandler AddMessage;


        public void Add(UcppTask message)
        {
            lock (this.queue)
            {
                // Contains uses the tasks' Equals, but RemoveAll matches only the same instance;
                // the factory's cached subscribe, unsubscribe and mode tasks make the two agree.
                if (queue.Contains(message))
                {
                    queue.RemoveAll(i => i == message);
                }
                this.queue.Add(message);
                // Raised while the lock is still held, after the task is in the list.
                if (this.AddMessage != null)
                {
                    this.AddMessage(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Takes the oldest task; on an empty queue it returns false with message null.
        /// </summary>
        public bool TryGetNextMessage(out UcppTask message)
        {
            bool returnVal = false;
            message = null;
            lock (this.queue)
            {
                if (this.queue.Count > 0)
                {
                    message = queue[0];
                    queue.RemoveAt(0);
                    returnVal = true;
                }
            }
            return returnVal;
        }
    }
}
