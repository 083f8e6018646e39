/*
 * Adds a WPF Dispatcher to the observable list. The constructors capture the dispatcher of the
 * constructing thread, and SetUIDispatcher may replace it with a non-null one. Clear is posted to
 * the shared Support.UIDispatcher, not to this instance's Dispatcher.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using CplClient;
using LogNut;
using SharedEnums;

using Devices.Shared;

namespace Devices.CplList
{
    public abstract class DispatcherListBase<T> : ObservableListBase<T>, IDispatcherObject
    {
        public DispatcherListBase(E_LID lid, E_DID did, E_SubscribeFlags flag) : base(lid, did, flag)
        {
            AssignDispatcher();
        }

        public DispatcherListBase(E_LID lid, E_DID did, ushort listNumber, E_SubscribeFlags flag)
            : base(lid, did, listNumber, flag)
        {
            AssignDispatcher();
        }

        public Dispatcher Dispatcher { get; private set; }

        public void SetUIDispatcher(Dispatcher dispatcher)
        {
            // A null dispatcher is ignored, which keeps the current one.
            if (dispatcher != null)
            {
                this.Dispatcher = dispatcher;
            }
        }

        void AssignDispatcher()
        {
            this.Dispatcher = Dispatcher.CurrentDispatcher;
            if (this.Dispatcher == null)
            {
                throw new InvalidOperationException("An instance of DispatcherListBase needs to be created on the main UI thread.");
            }
        }

        protected override void Clear()
        {
            try
            {
                if (Support.UIDispatcher != null)
                {
                    // BeginInvoke queues base.Clear at Send priority and returns at once, so the
                    // catch sees only failures to queue it, not errors inside base.Clear. With no
                    // UI dispatcher, nothing is cleared.
                    Support.UIDispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() => { base.Clear(); }));
                }
            }
            catch (Exception E)
            {
                LogManager.LogException(E);
                throw new Exception("Failed to clear base class", E);
            }
        }
    }
}
