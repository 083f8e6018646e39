using System;
using System.Collections;
using System.Collections.Generic;
using KSP.Utility.KeyboardInput;
using Xunit;

namespace KSP.Tests
{
    /// <summary>
    /// Keyboards are told from other raw input devices by their registry entry, and the table of
    /// keyboards follows what the OS lists.
    /// </summary>
    public class KeyboardDetectorTests
    {
        /// <summary>
        /// An OS whose device list cannot be read, and a registry held in a dictionary.
        /// </summary>
        private class FakeOS : IKeyboardOSProxy
        {
            public Dictionary<string, string> Registry = new Dictionary<string, string>();

            public bool RegisterInputDevices(RawInputDevice[] devices, uint count, uint size) { return true; }
            public nint RegisterForDeviceChangeNotifications(nint windowHandle, nint notificationFilter, int flags) { return IntPtr.Zero; }
            public bool UnregisterForDeviceChangeNotifications(nint notificationHandle) { return true; }
            /// <summary>
            /// Every device-list read fails with uint.MaxValue, so the keyboard table holds only
            /// what a test puts in it.
            /// </summary>
            public uint GetInputDeviceList(nint deviceList, ref uint deviceCount, uint size) { return uint.MaxValue; }
            public uint GetInputDeviceInfo(nint device, int command, ref nint data, ref uint size) { size = 0; return 0; }
            public uint GetInputData(nint rawInput, uint command, nint data, ref uint size, uint headerSize) { size = 0; return 0; }

            public string ReadRegistryValue(string keyPath, string valueName)
            {
                string value;
                // Keys are the registry path and value name joined by "|", as in the entries
                // below. A missing entry gives an empty string, not null.
                return Registry.TryGetValue(keyPath + "|" + valueName, out value) ? value : string.Empty;
            }
        }

        [Fact]
        public void RegistryClassOrDescriptionMarksAKeyboard()
        {
            FakeOS os = new FakeOS();
            // The device path "\\?\HID#VID_1#7&1#{guid}" is looked up under
            // "...\Enum\HID\VID_1\7&1": its '#' fields become path parts and the trailing GUID is
            // dropped.
            os.Registry[@"System\CurrentControlSet\Enum\HID\VID_1\7&1|Class"] = "Keyboard";
            os.Registry[@"System\CurrentControlSet\Enum\HID\VID_2\7&2|DeviceDesc"] = "USB Keyboard Device";
            // A description without "Keyboard" in it leaves the flag false.
            os.Registry[@"System\CurrentControlSet\Enum\HID\VID_3\7&3|DeviceDesc"] = "HID-compliant mouse";
            KeyboardDetector detector = new KeyboardDetector(os, IntPtr.Zero);
            detector.UnregisterWithOsForUSBDeviceNotification();

            bool isKeyboard = false;
            detector.CheckRegistryForKeyboardEntry(@"\\?\HID#VID_1#7&1#{guid}", ref isKeyboard);
            Assert.True(isKeyboard);

            isKeyboard = false;
            Assert.Equal("USB Keyboard Device", detector.CheckRegistryForKeyboardEntry(@"\\?\HID#VID_2#7&2#{guid}", ref isKeyboard));
            Assert.True(isKeyboard);

            isKeyboard = false;
            detector.CheckRegistryForKeyboardEntry(@"\\?\HID#VID_3#7&3#{guid}", ref isKeyboard);
            Assert.False(isKeyboard);

            // The flag starts true to show that a path too short to name a registry key resets it
            // and returns the unknown label.
            isKeyboard = true;
            Assert.Equal(KeyboardDetector.UNKNOWN_DEVICE_TYPE_LABEL, detector.CheckRegistryForKeyboardEntry(@"\\?\HID#VID_3", ref isKeyboard));
            Assert.False(isKeyboard);
        }

        [Fact]
        public void KeyboardTableFollowsTheLatestDeviceList()
        {
            KeyboardDetector detector = new KeyboardDetector(new FakeOS(), IntPtr.Zero);
            detector.UnregisterWithOsForUSBDeviceNotification();
            DeviceInfo kept = new DeviceInfo();
            // Handle 1 is found again and keeps this same object, handle 2 is not found and drops
            // out, and handle 3 is new, so two keyboards remain.
            detector.KeyboardHashtable.Add((nint)1, kept);
            detector.KeyboardHashtable.Add((nint)2, new DeviceInfo());

            Hashtable found = new Hashtable();
            found.Add((nint)1, new DeviceInfo());
            found.Add((nint)3, new DeviceInfo());
            detector.CombineTempAndMemberKeyboardHashTables(ref found);

            Assert.Equal(2, detector.KeyboardsConnected);
            Assert.Same(kept, detector.KeyboardHashtable[(nint)1]);
            Assert.False(detector.KeyboardHashtable.ContainsKey((nint)2));
            Assert.True(detector.KeyboardHashtable.ContainsKey((nint)3));
        }
    }
}
