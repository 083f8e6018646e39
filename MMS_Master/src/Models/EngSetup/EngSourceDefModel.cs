/*
 * Keeps a copy of the frame's engineering source list, sorted by ID, for the page to bind to, and
 * passes edits of one source to that list by the source's ID. Subscribe attaches the ListReady
 * handler, subscribes the list and fills Sources at once. Unsubscribe removes the handler and
 * unsubscribes the list. ListReady does not rebuild Sources directly: the handler queues Update on
 * the dispatcher captured in the constructor. The Set methods do not change Sources themselves.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using Devices;
using LogNut;
using MMS_Master.Pages.EngSetup;
using UIShared.ViewModel;
using EngSrcItem = Devices.ListEngSource.EngSrcItem;

namespace MMS_Master.Models.EngSetup
{
    /// <summary>
    /// Model of the engineering source definition page: the frame's engineering sources, in the
    /// order of their IDs, and the changes the page sends for one of them (name, video and key
    /// inputs, key mode, shaped key).
    /// </summary>
    public class EngSourceDefModel : ModelBase
    {
        private readonly Frame frame;
        private readonly Dispatcher dispatcher;
        private readonly EventHandler listReadyHandler;

        public EngSourceDefModel(Frame frame)
        {
            this.frame = frame;
            // This captures the constructing thread's dispatcher, so the model should be built on
            // the thread that owns the view bound to Sources.
            dispatcher = Dispatcher.CurrentDispatcher;
            // One delegate instance is kept, so Unsubscribe removes exactly the handler that
            // Subscribe added.
            listReadyHandler = new EventHandler(OnEngSourceListReady);
            Sources = new ObservableCollection<EngSrcItem>();
        }

        public ObservableCollection<EngSrcItem> Sources { get; private set; }

        private ListEngSource EngSourceList
        {
            get { return frame.ListCollection.EngSourceList; }
        }

        public void Subscribe()
        {
            // The handler is attached before the list subscribes, so a ready event raised during
            // Subscribe is not missed; Update then loads whatever the list already holds.
            EngSourceList.ListReady += listReadyHandler;
            EngSourceList.Subscribe();
            Update();
        }

        public void Unsubscribe()
        {
            EngSourceList.ListReady -= listReadyHandler;
            EngSourceList.Unsubscribe();
        }

        /// <summary>
        /// Copies the list under its lock; it fills on the client's thread.
        /// </summary>
        public void Update()
        {
            try
            {
                EngSrcItem[] items;
                using (EngSourceList.DataLock.AcquireLock())
                {
                    // Only the sorted snapshot is taken under the lock, so Sources and its bound
                    // views update without holding the list's lock. For example, IDs 3, 1, 2
                    // become 1, 2, 3.
                    items = EngSourceList.ItemList.OrderBy(i => i.EngSourceID).ToArray();
                }
                // Sources is rebuilt in full on every call. If an exception stops the loop, the
                // partial list stays and the exception is logged.
                Sources.Clear();
                foreach (EngSrcItem item in items)
                {
                    Sources.Add(item);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void SetName(EngSrcItem source, string name)
        {
            EngSourceList.SetEngSrcName(name, source.EngSourceID);
        }

        public void SetVideoInput(EngSrcItem source, ushort videoInput)
        {
            EngSourceList.SetVideoXpt(videoInput, source.EngSourceID);
        }

        public void SetKeyInput(EngSrcItem source, ushort keyInput)
        {
            EngSourceList.SetKeyXpt(keyInput, source.EngSourceID);
        }

        public void SetKeyMode(EngSrcItem source, E_KeyMode keyMode)
        {
            // The frame receives the key mode as its numeric value.
            EngSourceList.SetKeyType((ushort)keyMode, source.EngSourceID);
        }

        public void SetShaped(EngSrcItem source, bool shaped)
        {
            EngSourceList.SetKeyShaped(shaped, source.EngSourceID);
        }

        private void OnEngSourceListReady(object sender, EventArgs e)
        {
            // BeginInvoke does not wait, so several ready events queue several full rebuilds.
            dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)Update);
        }
    }
}
