/*
 * AcquireLock returns an IDisposable, so callers can scope the acquired lock with a using
 * statement.
 */
using System;

namespace Devices.Shared
{
    public interface IDataLock
    {
        IDisposable AcquireLock();
    }
}
