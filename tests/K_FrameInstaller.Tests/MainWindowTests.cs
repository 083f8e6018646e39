using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Xml.Linq;
using K_FrameInstaller.Models;
using K_FrameInstaller.SystemView;
using K_FrameInstaller.ViewModels;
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
        /// not run here: the device takes the new address and name itself. Discard restores the
        /// scanned values; after each rescan the tree, the touch view and the selection show the
        /// device as it now stands.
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
                TreeItem item = window.VM.SystemVModel.TreeItems[0].Children.Single().Children.Single();
                var notices = new List<string>();
                shown.PropertyChanged += (s, e) => notices.Add(e.PropertyName);
                item.PropertyChanged += (s, e) => notices.Add(e.PropertyName);

                device.Address = "127.0.0.2";
                window.VM.RescanBtnCmd.Execute(null);
                window.WaitForScan();
                Assert.Equal("Studio A (127.0.0.2)", item.Header);
                Assert.Contains("TouchViewText", notices);
                Assert.Contains("Header", notices);

                window.VM.SelectedDevice = shown;
                shown.Props.DeviceAliasDisplay = "Studio B";
                shown.Props.SubnetMaskDisplay = "255.255.0.0";
                Assert.True(shown.Props.HasChangedValue);
                window.VM.DiscardChangesCmd.Execute(null);
                Assert.Equal("Studio A", shown.Props.DeviceAliasDisplay);
                Assert.False(shown.Props.HasChangedValue);

                shown.Props.DeviceAliasDisplay = "Studio B";
                device.Alias = "Studio B";
                window.VM.RescanBtnCmd.Execute(null);
                window.WaitForScan();

                Assert.Same(window.Devices.Single(), window.VM.SelectedDevice);
                Assert.Equal("Studio B", shown.Props.DeviceAlias);
                Assert.False(shown.Props.HasChangedValue);
                Assert.Equal("Studio B (127.0.0.2)", window.VM.SystemVModel.TreeItems[0].Children.Single().Children.Single().Header);
            }
        }

        /// <summary>
        /// Both frames of a group renamed in one scan go and come back under their new names; the
        /// selected one comes back as the model it was, so the selection follows it.
        /// </summary>
        [Fact]
        public void TwoRenamedDevicesOfAGroupShowTheirNewNamesAfterOneScan()
        {
            using (var device = new Responder("Studio A") { Second = "Studio B" })
            using (var window = new MainWindow())
            {
                window.VM.RescanBtnCmd.Execute(null);
                window.WaitForScan();
                window.VM.SelectedDevice = window.VM.SystemVModel.GroupList.Single().DeviceList[1];

                device.Alias = "Studio C";
                device.Second = "Studio D";
                window.VM.RescanBtnCmd.Execute(null);
                window.WaitForScan();

                Assert.Equal(new[] { "Studio C", "Studio D" }, window.Devices.Select(d => d.Props.DeviceAlias).OrderBy(a => a));
                Assert.Equal(new[] { "Studio C (127.0.0.1)", "Studio D (127.0.0.1)" },
                    window.VM.SystemVModel.TreeItems[0].Children.Single().Children.Select(i => i.Header).OrderBy(h => h));
                Assert.Equal("Studio D", ((DeviceModel)window.VM.SelectedDevice).Props.DeviceAlias);
            }
        }

        /// <summary>
        /// One scan renames the first frame of a group and no longer finds the second: the
        /// renamed frame comes back under its new name and the missing one leaves the view.
        /// </summary>
        [Fact]
        public void AFrameGoneInTheScanThatRenamesItsGroupMateLeavesTheView()
        {
            using (var device = new Responder("Studio A") { Second = "Studio B" })
            using (var window = new MainWindow())
            {
                window.VM.RescanBtnCmd.Execute(null);
                window.WaitForScan();
                Assert.Equal(2, window.Devices.Count());

                device.Alias = "Studio C";
                device.Second = null;
                window.VM.RescanBtnCmd.Execute(null);
                window.WaitForScan();

                Assert.Equal("Studio C", Assert.Single(window.Devices).Props.DeviceAlias);
                Assert.Equal("Studio C (127.0.0.1)", window.VM.SystemVModel.TreeItems[0].Children.Single().Children.Single().Header);
            }
        }

        /// <summary>
        /// An edit typed into the info pane and not yet sent outlasts a rescan that reports the
        /// device unchanged, so it can still be sent or discarded.
        /// </summary>
        [Fact]
        public void UnsentEditOutlastsARescan()
        {
            using (new Responder("Studio A"))
            using (var window = new MainWindow())
            {
                window.VM.RescanBtnCmd.Execute(null);
                window.WaitForScan();
                DeviceModel shown = window.Devices.Single();
                window.VM.SelectedDevice = shown;
                shown.Props.SubnetMaskDisplay = "255.255.0.0";

                window.VM.RescanBtnCmd.Execute(null);
                window.WaitForScan();

                Assert.Same(shown, window.VM.SelectedDevice);
                Assert.Equal("255.255.0.0", shown.Props.SubnetMaskDisplay);
                Assert.Equal("255.0.0.0", shown.Props.SubnetMask);
                Assert.True(shown.Props.HasChangedValue);

                window.VM.DiscardChangesCmd.Execute(null);
                Assert.Equal("255.0.0.0", shown.Props.SubnetMaskDisplay);
                Assert.False(shown.Props.HasChangedValue);
            }
        }

        /// <summary>
        /// WPF opens the StartupUri of App.xaml (copied beside the tests) as the BAML resource of
        /// that name in the assembly's .g.resources.
        /// </summary>
        [Fact]
        public void StartupWindowIsBuiltUnderTheNameAppXamlGivesIt()
        {
            string startupUri = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App.xaml")).Root.Attribute("StartupUri").Value;
            using (var reader = new ResourceReader(typeof(MainWindowVM).Assembly.GetManifestResourceStream("K_FrameInstaller.g.resources")))
            {
                Assert.Contains(Path.ChangeExtension(startupUri, ".baml").ToLowerInvariant(), reader.Cast<DictionaryEntry>().Select(e => (string)e.Key));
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
