using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using MMS_Master.Pages;

namespace MMS_Master
{
    /// <summary>
    /// Small checks the pages share.
    /// </summary>
    public static class MMSMasterHelper
    {
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool IsIconic(IntPtr hWnd);

        /// <summary>
        /// Whether a keypad entry is the dot alone, which asks for the parameter's default instead
        /// of a value.
        /// </summary>
        public static bool IsDot(object value)
        {
            return value != null && value.ToString() == ".";
        }

        /// <summary>
        /// Whether the main window is minimized (iconic), so that no dialog is shown over it.
        /// </summary>
        public static bool IsIconicWindow()
        {
            Window mainWindow = Application.Current != null ? Application.Current.MainWindow : null;
            return mainWindow != null && IsIconic(new WindowInteropHelper(mainWindow).Handle);
        }

        /// <summary>
        /// Whether the code runs in a visual designer.
        /// </summary>
        public static bool IsInDesignMode
        {
            get { return CsLib.DesignerProperties.IsInDesignMode; }
        }

        public static bool IsValidIPAddress(string address)
        {
            return PageHelper.IsValidIP(address);
        }
    }
}
