using System;
using System.Collections.Generic;
using System.IO;
using CsNetworkDeviceAgent;

namespace K_FrameUpdate.Jobs.JobDescriptions
{
    /// <summary>
    /// Copies one file, or with "*" every file of a folder, to a device folder over SFTP. For "*"
    /// the device folder is first emptied (or created) one phase earlier, so that it is ready
    /// before the files of this phase arrive.
    /// </summary>
    public class SftpTransfer : IEnumerateJobs
    {
        private int _phase;
        private string _srcDir;
        private string _dstDir;
        private string _file;

        public SftpTransfer(int phase, string srcDir, string dstDir, string file)
        {
            _phase = phase;
            _srcDir = srcDir;
            _dstDir = dstDir;
            _file = file;
        }

        public IEnumerable<BaseJob> EnumerateJobs(DeviceProperties prop, Action<BaseJob> enqueueResult)
        {
            List<BaseJob> jobs = new List<BaseJob>();

            if (_file == "*")
            {
                if (!Directory.Exists(_srcDir) || Directory.GetFiles(_srcDir).Length == 0)
                {
                    LogNut.LogManager.LogError($"Missing update files: {_srcDir}\\{_file}");
                    return jobs;
                }

                jobs.Add(new SftpDirectoryJob(prop.DeviceIPAddress, _phase - 1, _dstDir, _file, enqueueResult));
                foreach (string path in Directory.GetFiles(_srcDir))
                {
                    jobs.Add(new SftpTransferJob(prop.DeviceIPAddress, _phase, _srcDir, Path.GetFileName(path), _dstDir, enqueueResult));
                }
            }
            else
            {
                if (!File.Exists($"{_srcDir}\\{_file}"))
                {
                    LogNut.LogManager.LogError($"Missing update file: {_srcDir}\\{_file}");
                    return jobs;
                }

                jobs.Add(new SftpTransferJob(prop.DeviceIPAddress, _phase, _srcDir, _file, _dstDir, enqueueResult));
            }

            return jobs;
        }
    }
}
