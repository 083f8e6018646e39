/*
 * Runs the FTP, SFTP and SSH job kinds and the Updater against the DeviceServers fixture, whose
 * files live in the fixture's folder on this machine. Each test makes uniquely named folders there
 * and builds jobs from a job description or a hand-built DeviceUpdateProcedure. It then checks the
 * results on disk and in the reported statuses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using CsNetworkDeviceAgent;
using K_FrameUpdate.Jobs;
using K_FrameUpdate.Jobs.JobDescriptions;
using Xunit;

namespace K_FrameUpdate.Tests
{
    [Collection("device")]
    public class UpdateTests
    {
        readonly DeviceServers _device;

        public UpdateTests(DeviceServers device) { _device = device; }

        static DeviceProperties Device(string name = "Image Store", EClassId classId = EClassId.Image_Store) =>
            new DeviceProperties { DeviceIPAddress = "127.0.0.1", DeviceName = name, ClassId = classId };

        /// <summary>
        /// The suffix keeps folders from separate tests apart. File i gets 10 + 1000 × i bytes, so
        /// a second file (1010 bytes) differs in content from the first (10).
        /// </summary>
        string NewFolder(string name, params string[] files)
        {
            string dir = Path.Combine(_device.Dir, name + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            for (int i = 0; i < files.Length; i++)
                File.WriteAllText(Path.Combine(dir, files[i]), new string('x', 10 + 1000 * i));
            return dir;
        }

        static List<BaseJob> Jobs(IEnumerateJobs desc) => desc.EnumerateJobs(Device(), null).ToList();

        [Fact]
        public void FtpTransferUploadsAFileAndPollSeesIt()
        {
            string src = NewFolder("src", "payload.bin");
            string dst = Path.Combine(_device.Dir, "ftp");

            // FtpTransfer takes the file name before the destination folder, the reverse of
            // SftpTransfer's argument order.
            BaseJob transfer = Jobs(new FtpTransfer(1, src, "payload.bin", dst)).Single();
            BaseJob poll = Jobs(new FtpPoll(2, dst, "payload.bin", "Waiting", "Found")).Single();

            Assert.True(transfer.Run(null));
            Assert.True(poll.Run(null));
            Assert.Equal(File.ReadAllText(Path.Combine(src, "payload.bin")), File.ReadAllText(Path.Combine(dst, "payload.bin")));
        }

        [Fact]
        public void SftpTransferOfAFolderReplacesTheDeviceFolder()
        {
            string src = NewFolder("src", "a.bit", "b.bit");
            // The destination already holds stale.bit; the check below expects only the source's
            // files, so the folder is replaced, not merged.
            string dst = NewFolder("sftp", "stale.bit");

            foreach (BaseJob job in BaseJob.Reorder(Jobs(new SftpTransfer(3, src, dst, "*"))))
                Assert.True(job.Run(null));

            Assert.Equal(new[] { "a.bit", "b.bit" }, Directory.GetFiles(dst).Select(Path.GetFileName).OrderBy(f => f));
            Assert.Equal(File.ReadAllText(Path.Combine(src, "b.bit")), File.ReadAllText(Path.Combine(dst, "b.bit")));
        }

        [Fact]
        public void FailedJobIsRetriedThreeTimes()
        {
            string attempts = Path.Combine(_device.Dir, "attempts" + Guid.NewGuid().ToString("N"));
            // Every attempt appends one line to the attempts file before exit 1 fails it, so the
            // line count gives the number of runs.
            BaseJob job = Jobs(new SshCommand(1, $"echo x >> {attempts}; exit 1", null)).Single();

            Assert.False(job.Run(null));
            Assert.Equal(3, File.ReadAllLines(attempts).Length);
        }

        [Fact]
        public void UpdaterRunsTheJobsThenRebootsTheDevice()
        {
            string src = NewFolder("src", "app.out");
            string dst = NewFolder("app");
            var procedure = new DeviceUpdateProcedure(EClassId.Image_Store);
            procedure.Add(new SftpTransfer(1, src, dst, "app.out"));
            procedure.Add(new SshCommand(2, $"test -f {dst}/app.out", "Checked"));

            List<UpdateStatus> statuses = Update(procedure);

            // A Confirm status carries the total of 2 jobs.
            Assert.Contains(statuses, s => s.State == UpdateState.Confirm && s.totalJobs == 2);
            Assert.Equal(UpdateState.Success, statuses.Last().State);
            Assert.Equal(2, statuses.Last().completedJobs);
            Assert.True(File.Exists(_device.RebootLog));
            // Removed so that UpdaterDoesNotRebootAfterAFailedJob, which shares the fixture,
            // starts with no log.
            File.Delete(_device.RebootLog);
        }

        [Fact]
        public void UpdaterDoesNotRebootAfterAFailedJob()
        {
            var procedure = new DeviceUpdateProcedure(EClassId.Image_Store);
            procedure.Add(new SshCommand(1, "exit 1", null));

            List<UpdateStatus> statuses = Update(procedure);

            Assert.Equal(UpdateState.Failure, statuses.Last().State);
            // The failing command ends the update with no line ever written to the reboot log.
            Assert.False(File.Exists(_device.RebootLog));
        }

        static List<UpdateStatus> Update(DeviceUpdateProcedure procedure)
        {
            var statuses = new List<UpdateStatus>();
            var enumerated = new ManualResetEventSlim();
            // Statuses are added under a lock, so calls from other threads cannot corrupt the
            // list.
            var updater = new Updater((status, text) => { lock (statuses) statuses.Add(status); },
                new List<Tuple<DeviceProperties, DeviceUpdateProcedure>> { Tuple.Create(Device(), procedure) });

            updater.EnumerateJobs(enumerated.Set);
            // PerformUpdate runs only after job enumeration calls back, which may take up to 10 s;
            // the statuses are read as soon as it returns.
            Assert.True(enumerated.Wait(10000));
            updater.PerformUpdate();
            return statuses;
        }
    }
}
