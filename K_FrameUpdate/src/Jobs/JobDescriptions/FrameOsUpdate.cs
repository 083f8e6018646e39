using System;
using System.Collections.Generic;
using System.IO;
using CsNetworkDeviceAgent;

namespace K_FrameUpdate.Jobs.JobDescriptions
{
    /// <summary>
    /// Copies the OS image tar to the device and unpacks it over the root file system. The unpack
    /// command has no size, so it runs after the copy within the phase; its result text is the
    /// one Updater looks for to know that an OS update ran.
    /// </summary>
    public class FrameOsUpdate : IEnumerateJobs
    {
        public const string RESULT_TEXT = "Untaring new OS image to root";

        private int _phase;
        private string _srcDir;
        private string _dstDir;
        private string _tar;

        public FrameOsUpdate(int phase, string srcDir, string dstDir, string tar)
        {
            _phase = phase;
            _srcDir = srcDir;
            _dstDir = dstDir;
            _tar = tar;
        }

        public IEnumerable<BaseJob> EnumerateJobs(DeviceProperties prop, Action<BaseJob> enqueueResult)
        {
            List<BaseJob> jobs = new List<BaseJob>();

            if (!File.Exists($"{_srcDir}\\{_tar}"))
            {
                LogNut.LogManager.LogError($"Missing update file: {_srcDir}\\{_tar}");
                return jobs;
            }

            jobs.Add(new SftpTransferJob(prop.DeviceIPAddress, _phase, _srcDir, _tar, _dstDir, enqueueResult));
            jobs.Add(new SshJob(prop.DeviceIPAddress, _phase,
                String.Format("tar -xf {0}/{1} -C / && rm -f {0}/{1}", _dstDir, _tar), RESULT_TEXT, enqueueResult));
            return jobs;
        }
    }
}
