using System;

namespace MMS_Master.Utility
{
    public class EventsManager
    {
        /// <summary>
        /// Created once when the type initialises; every caller, including Commons.Events, shares
        /// this instance.
        /// </summary>
        private static readonly EventsManager _instance = new EventsManager();

        public static EventsManager Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Event triggered when Frame is lost.
        /// </summary>
        public event EventHandler FrameComLostHandler;

        /// <summary>
        /// Raises the event that syncing with frame communications are lost.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void RaiseFrameComLost(EventArgs e)
        {
            OnRaiseFrameComLost(e);
        }

        /// <summary>
        /// Raises the event that syncing with frame communications are lost.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void OnRaiseFrameComLost(EventArgs e)
        {
            // The flag changes before any handler runs, so handlers already see the new state. It
            // changes even when nobody subscribes.
            IsFrameConnected = false;
            if (FrameComLostHandler == null) return;
            FrameComLostHandler(this, e);
        }

        /// <summary>
        /// Event triggered when Frame is found.
        /// </summary>
        public event EventHandler FrameComFoundHandler;

        /// <summary>
        /// Raises the event that comms to the frame are found.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void RaiseFrameComFound(EventArgs e)
        {
            OnRaiseFrameComFound(e);
        }

        /// <summary>
        /// Raises the event that comms to the frame are found.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void OnRaiseFrameComFound(EventArgs e)
        {
            // As with the lost event, the flag is set first. Handlers run synchronously on the
            // raising thread.
            IsFrameConnected = true;
            if (FrameComFoundHandler == null) return;
            FrameComFoundHandler(this, e);
        }

        /// <summary>
        /// Gets or sets a value indicating whether Frame is connected.
        /// </summary>
        /// <value><c>true</c> if this instance is frame connected; otherwise, <c>false</c>.</value>
        public bool IsFrameConnected { get; set; }
    }
}
