/*
 * Lays out a small Image Store install media tree where the procedures look for it. It then checks
 * the jobs the model's procedure lists, the null result when a payload file is missing, and that
 * BaseJob.Reorder puts phase ahead of size.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CsNetworkDeviceAgent;
using K_FrameUpdate.Jobs;
using Xunit;

namespace K_FrameUpdate.Tests
{
    /// <summary>
    /// The procedures read the install media from the folder above the program's folder, spelt as
    /// they spell it (the test runner's base folder has no closing separator); these tests lay a
    /// small one there for the Image Store and take it away afterwards.
    /// </summary>
    public class ProcedureTests : IDisposable
    {
        static readonly string Media = AppDomain.CurrentDomain.BaseDirectory + @"..\Frame Hardware";
        static readonly DeviceProperties ImageStore = new DeviceProperties { DeviceIPAddress = "127.0.0.1", ClassId = EClassId.Imagestore_1RU_8 };

        public ProcedureTests()
        {
            foreach (string file in new[] { "Imagestore/IseApp.out", "Imagestore/Version", "Imagestore/FPGA/small.bit", "Imagestore/FPGA/large.bit", "HTML/index.html", "OS/rootfs.tar" })
            {
                string path = Path.Combine(Media, file);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                // large.bit gets 5000 bytes and every other file gets 10, so the sizes tell the
                // FPGA files apart in the job list.
                File.WriteAllText(path, new string('x', file.Contains("large") ? 5000 : 10));
            }
        }

        public void Dispose() => Directory.Delete(Media, true);

        [Fact]
        public void EnumerateJobsGivesTheModelsJobsInPhaseOrder()
        {
            List<BaseJob> jobs = DeviceUpdateProcedure.GetModel(ImageStore).EnumerateJobs(ImageStore, null).ToList();

            // The top 32 bits of OrderValue hold the phase; the three jobs of phase 10 share those
            // bits and are ordered by the lower ones.
            Assert.Equal(new long[] { 1, 2, 4, 4, 6, 8, 9, 10, 10, 10, 11, 12 }, jobs.Select(j => j.OrderValue >> 32));
            Assert.Equal(jobs.Select(j => j.OrderValue).OrderBy(v => v), jobs.Select(j => j.OrderValue));
            // Within phase 10 the jobs come as sizes 5000, 10 and 1, so the 5000-byte large.bit
            // precedes the 10-byte small.bit.
            Assert.Equal(new long[] { 5000, 10, 1 }, jobs.Where(j => j.OrderValue >> 32 == 10).Select(j => j.Size));
        }

        [Fact]
        public void MissingPayloadFileMakesTheProcedureNull()
        {
            File.Delete(Path.Combine(Media, "Imagestore", "Version"));

            Assert.Null(DeviceUpdateProcedure.GetModel(ImageStore).EnumerateJobs(ImageStore, null));
            // A DeviceProperties with no class set gets no model at all.
            Assert.Null(DeviceUpdateProcedure.GetModel(new DeviceProperties()));
        }

        class SizedJob : BaseJob
        {
            public SizedJob(int phase, long size) : base("127.0.0.1", phase, null) { Size = size; }
        }

        [Fact]
        public void PhaseOrdersBeforeSizeEvenForFilesOver2GB()
        {
            var small = new SizedJob(1, 10);
            // 3L << 30 is 3,221,225,472 bytes, above int.MaxValue, yet the phase-1 job must still
            // come first.
            var huge = new SizedJob(2, 3L << 30);

            Assert.Equal(new BaseJob[] { small, huge }, BaseJob.Reorder(new BaseJob[] { huge, small }));
        }
    }
}
