using System;
using System.Collections.Generic;
using CsNetworkDeviceAgent;

namespace K_FrameUpdate.Jobs.JobDescriptions
{
    /// <summary>
    /// A shell command run on the device over SSH; resultText is the progress line shown after it.
    /// </summary>
    public class SshCommand : IEnumerateJobs
    {
        private int _phase;
        private string _command;
        private string _resultText;

        public SshCommand(int phase, string command, string resultText)
        {
            _phase = phase;
            _command = command;
            _resultText = resultText;
        }

        public IEnumerable<BaseJob> EnumerateJobs(DeviceProperties prop, Action<BaseJob> enqueueResult)
        {
            return new List<BaseJob> { new SshJob(prop.DeviceIPAddress, _phase, _command, _resultText, enqueueResult) };
        }
    }
}
