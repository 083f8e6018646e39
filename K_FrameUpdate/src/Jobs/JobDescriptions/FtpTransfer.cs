/*
 * Builds the job list for one FTP copy step to a device. It first checks that the source file
 * exists on this machine. If it does, it returns one FtpTransferJob that sends the file into the
 * device folder and carries an MD5 hasher for the check. If it does not, the missing path is
 * logged and the list stays empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CsNetworkDeviceAgent;
using K_FrameUpdate.Jobs.Hash;

namespace K_FrameUpdate.Jobs.JobDescriptions
{
    /// <summary>
    /// Copies one file to a device folder over FTP; the job then checks the copy's MD5 over Telnet.
    /// </summary>
    public class FtpTransfer : IEnumerateJobs
    {
        private int _phase;
        private string _srcDir;
        private string _file;
        private string _dstDir;

        public FtpTransfer(int phase, string srcDir, string file, string dstDir)
        {
            _phase = phase;
            _srcDir = srcDir;
            _file = file;
            _dstDir = dstDir;
        }

        public IEnumerable<BaseJob> EnumerateJobs(DeviceProperties prop, Action<BaseJob> enqueueResult)
        {
            List<BaseJob> jobs = new List<BaseJob>();

            if (!File.Exists($"{_srcDir}\\{_file}"))
            {
                LogNut.LogManager.LogError($"Missing update file: {_srcDir}\\{_file}");
                return jobs;
            }

            jobs.Add(new FtpTransferJob(prop.DeviceIPAddress, _phase, _srcDir, _file, $"{_dstDir}/{_file}", new Md5FileHash(), enqueueResult));
            return jobs;
        }
    }
}
