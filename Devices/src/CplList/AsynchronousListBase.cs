using System;
using System.Threading;
using CplClient;
using LogNut;
using SharedEnums;

using Devices.Shared;

namespace Devices.CplList
{
    public abstract class AsynchronousListBase<T> : ListBase<T>
    {
        public IDataLock DataLock { get; private set; }

        public AsynchronousListBase(E_LID lid, E_DID did, E_SubscribeFlags flag)
            : this(lid, did, 1, flag)
        {
        }

        public AsynchronousListBase(E_LID lid, E_DID did, ushort listNumber, E_SubscribeFlags flag)
            : base(lid, did, listNumber, flag)
        {
            // Every list gets its own lock. Acquisition handlers take it before they read
            // ItemList.
            DataLock = new AutoResetEventLock();
        }

        //It creates a thread because CreateListSubscription() can be a blocking call on the Network Utility Interface UI.
        //If the user chooses to take no action with the IP not recognized dialog, the thread was blocking. An asynchronous thread is needed to solve this issue
        protected override CPLListSubscription CreateListSubscription()
        {
            // Taking base.CreateListSubscription as a delegate avoids calling this override
            // recursively from the worker thread.
            Func<CPLListSubscription> createDelegate = base.CreateListSubscription;
            CPLListSubscription cLDel = null;
            Exception createException = null;
            System.Threading.Thread ListThread = new System.Threading.Thread(() =>
            {
                try
                {
                    cLDel = createDelegate();
                }
                catch (Exception ex)
                {
                    createException = ex;
                }
            });

            ListThread.Start();
            // Join still blocks the caller until creation finishes. Only the creation work itself
            // runs on a separate thread.
            ListThread.Join();

            if (createException != null)
            {
                throw createException;
            }

            return cLDel;
        }
    }
}
