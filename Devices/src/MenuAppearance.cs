/*
 * Applies two display settings through Win32 calls. SetMenuBrightness fills a 256-step gamma table
 * for each colour channel and applies it to the whole-screen device context.
 * ChangeHWAccelerationLevel finds the primary display device through EnumDisplayDevices and writes
 * an Acceleration.Level value under that device's registry key in HKEY_LOCAL_MACHINE. Both methods
 * keep their native buffers in static fields, so every caller shares one ramp and one
 * DISPLAY_DEVICE record. Exceptions are caught and passed to LogNut instead of reaching the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using LogNut;

namespace Devices
{
public class MenuAppearance
{
    #region DISPLAY_DEVICE structure and flags
    [Flags()]
    public enum DisplayDeviceStateFlags : int
    {
        /// <summary>The device is part of the desktop.</summary>
        DISPLAY_DEVICE_ATTACHED_TO_DESKTOP = 0x1,
        DISPLAY_DEVICE_MULTI_DRIVER = 0x2,
        /// <summary>The device is the primary desktop device.</summary>
        DISPLAY_DEVICE_PRIMARY_DEVICE = 0x4,
        /// <summary>Represents a pseudo device used to mirror application drawing for remoting or other purposes.</summary>
        DISPLAY_DEVICE_MIRRORING_DRIVER = 0x8,
        /// <summary>The device is VGA compatible.</summary>
        DISPLAY_DEVICE_VGA_COMPATIBLE = 0x10,
        /// <summary>The device is removable; it cannot be the primary display.</summary>
        DISPLAY_DEVICE_REMOVABLE = 0x20,
        /// <summary>The device has more display modes than its output devices support.</summary>
        DISPLAY_DEVICE_MODESPRUNED = 0x08000000,
        DISPLAY_DEVICE_REMOTE = 0x04000000,
        DISPLAY_DEVICE_DISCONNECT = 0x02000000
    }
    /// <summary>
    /// Sequential layout with fixed-length inline strings lets the marshaller fill this struct from
    /// EnumDisplayDevices; cb must hold the marshalled size before each call.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DISPLAY_DEVICE
    {
        [MarshalAs(UnmanagedType.U4)]
        public int cb;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string DeviceName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string DeviceString;
        [MarshalAs(UnmanagedType.U4)]
        public DisplayDeviceStateFlags StateFlags;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string DeviceID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string DeviceKey;
    }
    #endregion
    
    private struct RAMP
        {
            [MarshalAs (UnmanagedType.ByValArray, SizeConst = 256)]
            public ushort[] Red;
            [MarshalAs (UnmanagedType.ByValArray, SizeConst = 256)]
            public ushort[] Green;
            [MarshalAs (UnmanagedType.ByValArray, SizeConst = 256)]
            public ushort[] Blue;
        }
        private static RAMP ramp;

        /// <summary>
        /// Reused as the output buffer for every enumeration call, so it keeps whatever device was
        /// read last.
        /// </summary>
        private static DISPLAY_DEVICE d;

        [DllImport("gdi32.dll")]
        private static extern bool SetDeviceGammaRamp(IntPtr hDC, ref RAMP lpRamp);
        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern bool EnumDisplayDevices(string lpDevice, uint iDevNum, ref DISPLAY_DEVICE lpDisplayDevice, uint dwFlags);
        public static void SetMenuBrightness(int brightness)
        {
            try
            {
                // Negative values return without touching the ramp or the screen.
                if (brightness >= 0)
                {
                    ramp.Red = new ushort[256];
                    ramp.Green = new ushort[256];
                    ramp.Blue = new ushort[256];
                    // Starting at 1 leaves entry 0 of each fresh array at zero, so input 0 always
                    // maps to output 0.
                    for (int i = 1; i < 256; i++)
                    {
                        // The ramp is linear in i, scaled by brightness + 128 and the same for all
                        // three channels: brightness 128 gives i * 256, so entry 255 is 65280;
                        // brightness 0 gives i * 128, so entry 255 is 32640.
                        ushort max = (ushort)(i * (brightness + 128));


                        ramp.Red[i] = ramp.Green[i] = ramp.Blue[i] = max;
                    }
                    // GetDC with a zero handle targets the entire screen; the result of
                    // SetDeviceGammaRamp is not checked.
                    SetDeviceGammaRamp(GetDC(IntPtr.Zero), ref ramp);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        public static void ChangeHWAccelerationLevel(int level)
        {
            string devkey = string.Empty;
            try
            {
                // EnumDisplayDevices reads cb to learn the struct size, so it is set before the
                // first call and again before each later one.
                d.cb = Marshal.SizeOf(d);
                string devicekeyPrefix = string.Empty;

                // The loop stops at the first device whose flags include the primary bit, or when
                // EnumDisplayDevices returns false because the index has passed the last device.
                for (uint id = 0; EnumDisplayDevices(null, id, ref d, 0); id++)
                {
                    if ((d.StateFlags & DisplayDeviceStateFlags.DISPLAY_DEVICE_PRIMARY_DEVICE)
                     == DisplayDeviceStateFlags.DISPLAY_DEVICE_PRIMARY_DEVICE)
                    {
                        devicekeyPrefix = d.DeviceKey;
                        break;
                    }
                    d.cb = Marshal.SizeOf(d);
                }

                if (!string.IsNullOrEmpty(devicekeyPrefix))
                {
                    // The first 18 characters are dropped and the rest is opened relative to
                    // HKEY_LOCAL_MACHINE; a key shorter than 18 characters makes Remove throw,
                    // which reaches the catch with devkey still empty.
                    devkey = devicekeyPrefix.Remove(0, 18);
                    // The key is opened writable, and a null result means nothing is written.
                    Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(devkey, true);
                    if (key != null)
                    {
                        key.SetValue("Acceleration.Level", level);
                    }
                    devkey = null;
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine("Failed to find the Video Device.", "ERROR");
                }
                devicekeyPrefix = null;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                // devkey is non-empty only when the failure came after the path was derived, so
                // this extra line names the key being opened or written.
                if (!string.IsNullOrEmpty(devkey))
                {
                    LogManager.LogError(string.Format("ChangeHWAccelerationLevel tries to OpenSubKey {0}", devkey)); 
                }
            }
        }
 }
        
}
