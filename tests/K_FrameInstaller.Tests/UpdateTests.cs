using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using CsNetworkDeviceAgent;
using K_FrameInstaller.Models;
using K_FrameInstaller.ViewModels;
using K_FrameUpdate;
using K_FrameUpdate.Jobs.JobDescriptions;
using K_FrameUpdate.Tests;
using Xunit;

namespace K_FrameInstaller.Tests
{
    /// <summary>
    /// An Image Store on loopback (K_FrameUpdate's device servers) updated through UpdateDeviceVM.
    /// Its procedure is the one DeviceModel finds for its class; its real jobs stop the frame
    /// application and write /app, so for the test they are swapped for two that fit this
    /// machine, and put back afterwards.
    /// </summary>
    [Collection("device")]
    public class UpdateTests : IDisposable
    {
        readonly DeviceServers _device;
        readonly DeviceModel _imageStore = new DeviceModel(new DeviceProperties
            { DeviceIPAddress = "127.0.0.1", DeviceName = "Image Store", DeviceAlias = "Store 1", ClassId = EClassId.Image_Store });
        readonly List<IEnumerateJobs> _realJobs;

        public UpdateTests(DeviceServers device)
        {
            _device = device;
            _realJobs = _imageStore.UpdateProcedure.JobDescriptions;
        }

        public void Dispose() => _imageStore.UpdateProcedure.JobDescriptions = _realJobs;

        /// <summary>
        /// OnLoad takes WPF's RoutedEventArgs (PresentationCore does not load under Mono), so this
        /// does what it does: the updater on the view model's progress callback, then the job
        /// enumeration, which starts the update when it is ready.
        /// </summary>
        static void Load(UpdateDeviceVM vm)
        {
            const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
            var targets = (List<Tuple<DeviceProperties, DeviceUpdateProcedure>>)typeof(UpdateDeviceVM).GetField("_targetDevices", Private).GetValue(vm);
            var updater = new Updater((Action<UpdateStatus, string>)Delegate.CreateDelegate(typeof(Action<UpdateStatus, string>), vm, "UpdateProgress"), targets);
            typeof(UpdateDeviceVM).GetProperty("Updater").SetValue(vm, updater);
            updater.EnumerateJobs((Action)Delegate.CreateDelegate(typeof(Action), vm, "UpdateReadyCallback"));
        }

        [Fact]
        public void UpdateOfADeviceRunsItsProcedureThenRebootsIt()
        {
            string src = Directory.CreateDirectory(Path.Combine(_device.Dir, "media" + Guid.NewGuid().ToString("N"))).FullName;
            string dst = Directory.CreateDirectory(Path.Combine(_device.Dir, "app" + Guid.NewGuid().ToString("N"))).FullName;
            File.WriteAllText(Path.Combine(src, "IseApp.out"), new string('x', 4000));
            _imageStore.UpdateProcedure.JobDescriptions = new List<IEnumerateJobs> {
                new SftpTransfer(1, src, dst, "IseApp.out"), new SshCommand(2, $"test -f {dst}/IseApp.out", "Checked") };
            var vm = new UpdateDeviceVM(new List<DeviceModel> { _imageStore }, () => { }, () => { });

            Load(vm);

            Assert.True(SpinWait.SpinUntil(() => vm.Status.State == UpdateState.Success || vm.Status.State == UpdateState.Failure, 30000));
            Assert.Equal(UpdateState.Success, vm.Status.State);
            Assert.Equal(2, vm.Status.completedJobs);
            Assert.Equal(100, vm.PercentComplete);
            Assert.Contains("Checked", vm.ResultTextQueue);
            Assert.Equal(File.ReadAllText(Path.Combine(src, "IseApp.out")), File.ReadAllText(Path.Combine(dst, "IseApp.out")));
            Assert.True(File.Exists(_device.RebootLog));
            File.Delete(_device.RebootLog);
        }
    }
}
