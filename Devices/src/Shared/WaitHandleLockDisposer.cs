using System;
using System.Threading;

namespace Devices.Shared
{
    /// <summary>
    /// Holds an auto-reset wait handle for the life of a using block: waits for it on creation and
    /// signals it again when disposed, letting the next waiter through.
    /// </summary>
    public class WaitHandleLockDisposer : IDisposable
    {
        private EventWaitHandle waitHandle;

        public WaitHandleLockDisposer(EventWaitHandle waitHandle)
        {
            this.waitHandle = waitHandle;
            this.waitHandle.WaitOne();
        }

        public void Dispose()
        {
            waitHandle.Set();
        }
    }
}
