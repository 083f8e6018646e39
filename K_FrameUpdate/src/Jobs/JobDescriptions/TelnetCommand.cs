using System;
using System.Collections.Generic;
using CsNetworkDeviceAgent;

namespace K_FrameUpdate.Jobs.JobDescriptions
{
    /// <summary>
    /// A shell command run on the device over Telnet; an empty expected text accepts any output.
    /// </summary>
    public class TelnetCommand : IEnumerateJobs
    {
        private int _phase;
        private string _command;
        private string _resultText;
        private string _expected;

        public TelnetCommand(int phase, string command, string resultText, string expected = "")
        {
            _phase = phase;
            _command = command;
            _resultText = resultText;
            _expected = expected;
        }

        public IEnumerable<BaseJob> EnumerateJobs(DeviceProperties prop, Action<BaseJob> enqueueResult)
        {
            return new List<BaseJob> { new TelnetJob(prop.DeviceIPAddress, _phase, _command, _resultText, _expected, enqueueResult) };
        }
    }
}
