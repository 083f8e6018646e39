using System;
using System.Collections.Generic;
using CsNetworkDeviceAgent;

namespace K_FrameUpdate.Jobs.JobDescriptions
{
    /// <summary>
    /// Waits over FTP until a file shows up in a device folder (the device's own script writes it
    /// when it is done).
    /// </summary>
    public class FtpPoll : IEnumerateJobs
    {
        private int _phase;
        private string _path;
        private string _file;
        private string _progressText;
        private string _resultText;

        public FtpPoll(int phase, string path, string file, string progressText, string resultText)
        {
            _phase = phase;
            _path = path;
            _file = file;
            _progressText = progressText;
            _resultText = resultText;
        }

        public IEnumerable<BaseJob> EnumerateJobs(DeviceProperties prop, Action<BaseJob> enqueueResult)
        {
            return new List<BaseJob> { new FtpPollJob(prop.DeviceIPAddress, _phase, _path, _file, _progressText, _resultText, enqueueResult) };
        }
    }
}
