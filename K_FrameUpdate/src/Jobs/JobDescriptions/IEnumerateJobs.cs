using System;
using System.Collections.Generic;
using CsNetworkDeviceAgent;

namespace K_FrameUpdate.Jobs.JobDescriptions
{
    /// <summary>
    /// One step of an update procedure: it makes the jobs that carry the step out on a device. An
    /// empty result means a file the step needs is missing.
    /// </summary>
    public interface IEnumerateJobs
    {
        IEnumerable<BaseJob> EnumerateJobs(DeviceProperties prop, Action<BaseJob> enqueueResult);
    }
}
