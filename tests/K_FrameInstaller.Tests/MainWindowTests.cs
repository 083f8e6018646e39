using System.Linq;
using K_FrameInstaller.Models;
using K_FrameInstaller.WindowConfig;
using Xunit;

namespace K_FrameInstaller.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void RescanListsTheRespondingDeviceInItsGroup()
        {
            using (new Responder("Studio A"))
            using (var window = new MainWindow())
            {
                window.VM.RescanBtnCmd.Execute(null);
                window.WaitForScan();

                DeviceGroupModel group = Assert.Single(window.VM.SystemVModel.GroupList);
                Assert.Equal("Studio", group.GroupName);
                Assert.Equal("Studio A", Assert.Single(group.DeviceList).Props.DeviceAlias);
                var groupItem = Assert.Single(Assert.Single(window.VM.SystemVModel.TreeItems).Children);
                Assert.Same(group.DeviceList[0], Assert.Single(groupItem.Children).OriginItem);
            }
        }

        /// <summary>
        /// The info pane's boxes write the Display copies (MainWindowView's TextChanged handlers);
        /// sending them opens a MessageBox first, which does not load under Mono, so the send is
        /// not run here. Discard restores the scanned values; once the device has taken a new
        /// alias, the next scan shows the device once, under it.
        /// </summary>
        [Fact]
        public void EditIsDiscardedOrTakenFromTheNextScan()
        {
            using (var device = new Responder("Studio A"))
            using (var window = new MainWindow())
            {
                window.VM.RescanBtnCmd.Execute(null);
                window.WaitForScan();
                DeviceModel shown = window.Devices.Single();
                window.VM.SelectedDevice = shown;

                shown.Props.DeviceAliasDisplay = "Studio B";
                shown.Props.SubnetMaskDisplay = "255.255.0.0";
                Assert.True(shown.Props.HasChangedValue);
                window.VM.DiscardChangesCmd.Execute(null);
                Assert.Equal("Studio A", shown.Props.DeviceAliasDisplay);
                Assert.False(shown.Props.HasChangedValue);

                device.Alias = "Studio B";
                window.VM.RescanBtnCmd.Execute(null);
                window.WaitForScan();

                Assert.Equal("Studio B", window.Devices.Single().Props.DeviceAlias);
                Assert.StartsWith("Studio B", window.VM.SystemVModel.TreeItems[0].Children.Single().Children.Single().Header);
            }
        }

        [Fact]
        public void ScanIntervalSettingPicksTheScanPeriod()
        {
            using (var window = new MainWindow())
            {
                window.VM.CurrentScanIntervalMode = ScanIntervalMode.Mode_60S;
                Assert.Equal(60000, window.VM.DiscoveryAgent.ScanIntervalMS);
                Assert.True(window.VM.DiscoveryAgent.EnableScan);

                window.VM.CurrentScanIntervalMode = ScanIntervalMode.Mode_Manual;
                Assert.False(window.VM.DiscoveryAgent.EnableScan);
            }
        }
    }
}
