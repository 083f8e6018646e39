/*
 * Shared helpers for IP configuration page models: converting between packed uint addresses and
 * IPAddress objects, turning video and audio stream modes into display text or numeric codes, and
 * showing modal dialogs. A dialog's answer travels through its Tag. DisplayDialog hooks
 * DialogBoxClicked, which stores the clicked result in Tag and closes the box, and DisplayDialog
 * reads Tag once ShowDialog returns. Both address conversions go through FlipAddress, so the uint
 * form holds the first octet in its most significant byte.
 */
using Devices;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Models.EngSetup;
using MMS_Master.Models;
using MMS_Master.Pages;
using MMS_Master.Properties;
using MMS_Master;
using Microsoft.Win32;
using SharedEnums;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net;
using System.Resources;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows;
using System;
using DialogResult = System.Windows.Forms.DialogResult;
using MMS_Master.Localization;
using Windows = System.Windows;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    /// <summary>
    /// Members the video IP page (VideoIPControlVM) and the 8x4 IP page (ModIP8x4ControlVM) share.
    /// </summary>
    public class IPControlVMBase : PageModelBase
    {
        /// <summary>
        /// Menu text for receive and transmit ports, and the numeric transmit default. The transmit
        /// text and the number both hold 1000.
        /// </summary>
        protected static readonly string MENU_RX_PORT_DEFAULT = "NA";
        protected static readonly string MENU_TX_PORT_DEFAULT = "1000";
        protected static readonly UInt32 FRAME_TX_PORT_DEFAULT = 1000;
        public const string MMSTempPath = @"C:\MMSTemp";

        /// <summary>
        /// Maps the four ST 2110-30 audio resource strings to their formatted display versions, and
        /// any other string comes back unchanged. CompareTo is culture-sensitive, and a null
        /// oldMode throws.
        /// </summary>
        protected string FormatAudioModeDisplay(string oldMode)
        {
            if (oldMode.CompareTo(Resources.STREAM_FORMAT_2110_30_L16_48K_125US) == 0)
            {
                return Resources.STREAM_FORMAT_ST2110_30_L16_48K_125US_FORMATTED;
            }
            else if (oldMode.CompareTo(Resources.STREAM_FORMAT_2110_30_L16_48K_1MS) == 0)
            {
                return Resources.STREAM_FORMAT_ST2110_30_L16_48K_1MS_FORMATTED;
            }
            else if (oldMode.CompareTo(Resources.STREAM_FORMAT_2110_30_L24_48K_125US) == 0)
            {
                return Resources.STREAM_FORMAT_ST2110_30_L24_48K_125US_FORMATTED;
            }
            else if (oldMode.CompareTo(Resources.STREAM_FORMAT_2110_30_L24_48K_1MS) == 0)
            {
                return Resources.STREAM_FORMAT_ST2110_30_L24_48K_1MS_FORMATTED;
            }

            return oldMode;
        }

        /// <summary>
        /// Shows a modal dialog owned by the main window and returns the button that was clicked.
        /// If any step throws, including unboxing Tag when nothing was stored there, the exception
        /// is logged and DialogResult.None is returned.
        /// </summary>
        protected DialogResult DisplayDialog(string title, string message, MessageBoxButton button)
        {
            try
            {
                Dialog_Box msgBox = new Dialog_Box(title, message, button);
                // Must be hooked before ShowDialog, since this handler is what stores the result
                // in Tag and closes the box.
                msgBox.DialogBoxClicked += this.DialogBoxClicked;
                msgBox.Owner = System.Windows.Application.Current.MainWindow;
                msgBox.Topmost = true;

                // The icon is picked by matching the title against localized titles, so a title
                // with any other text gets no icon set here.
                if (title == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText)
                    msgBox.MMS_Icon = DialogBoxIcon.Info;
                else if (title == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText)
                    msgBox.MMS_Icon = DialogBoxIcon.Error;
                else if (title == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Warning").InnerText)
                    msgBox.MMS_Icon = DialogBoxIcon.Warning;
                else if (title == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Status/SWDiagResults").InnerText)
                {
                    msgBox.MMS_Icon = DialogBoxIcon.Info;
                    msgBox.messageBoxTitle.FontSize = 20;
                    msgBox.messageTextBox.FontSize = 16;
                    msgBox.messageTextBox.TextAlignment = TextAlignment.Left;
                }

                msgBox.ShowDialog();
                // ShowDialog blocks until the box closes, so Tag already holds the clicked result
                // at this point.
                DialogResult result = (DialogResult)msgBox.Tag;
                return result;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return DialogResult.None;
        }

        private void DialogBoxClicked(object sender, DialogBoxEventArgs e)
        {
            try
            {
                Dialog_Box msgBox = (Dialog_Box)sender;
                msgBox.Tag = e.Result;
                // Detached before Close, so the closed box no longer refers to this model.
                msgBox.DialogBoxClicked -= this.DialogBoxClicked;
                msgBox.Close();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Maps a video mode to its display text. AutoDetect and any unlisted value both give "Auto
        /// Detect".
        /// </summary>
        protected static string ConvertIPVideoModeEnumToStringMode(eIpVideoMode mode)
        {
            switch (mode)
            {
                case eIpVideoMode.AutoDetect:
                    return "Auto Detect";
                case eIpVideoMode.Video_TICO_2022_6:
                    return Resources.STREAM_FORMAT_2022_6;
                case eIpVideoMode.Video_ST2110_20:
                    return Resources.STREAM_FORMAT_2110_20;
                case eIpVideoMode.Video_4K_TICO_2022_6:
                    return Resources.STREAM_FORMAT_4K_TICO_2022_6;
                case eIpVideoMode.Video_4K_2110_20:
                    return Resources.STREAM_FORMAT_4K_2110_20;
                default:
                    return "Auto Detect";
            }
        }

        /// <summary>
        /// Example: 0xC0A80001 flips to 0x0100A8C0. The IPAddress(long) constructor takes the
        /// lowest byte as the first octet, which gives 192.168.0.1.
        /// </summary>
        protected static IPAddress ConvertUintToIPAddress(uint source)
        {
            // IPAddress stores it as a long, which needs to be flipped first
            uint flippedIP = FlipAddress(source);
            long longIpAddress = Convert.ToInt64(flippedIP);
            IPAddress _newIPAddress = new IPAddress(longIpAddress);

            return _newIPAddress;
        }

        private static uint FlipAddress(uint source)
        {
            // Reverses the byte order by masking each byte and shifting it to the mirrored
            // position, so 0x0A000001 becomes 0x0100000A. Applying it twice returns the input.
            uint flippedIPaddress = ((source & 0x000000ff) << 24) | ((source & 0x0000ff00) << 8) | ((source & 0x00ff0000) >> 8) | ((source & 0xff000000) >> 24);
            return flippedIPaddress;
        }

        protected void DisplayWarningMessage()
        {
            var title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText;
            var message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/InvalidIPAddress").InnerText;

            var Dialog = new Dialog_Box(title, message, MessageBoxButton.OK);
            Dialog.Owner = System.Windows.Application.Current.MainWindow;
            Dialog.Topmost = true;
            Dialog.MMS_Icon = DialogBoxIcon.Info;
            Dialog.ShowDialog();
        }

        /// <summary>
        /// Turns a video mode string into its device code, 1 to 5, matching the literal strings
        /// only. Any other string, including null, gives 0.
        /// </summary>
        protected static ushort ConvertVideoModeToUint(string mode)
        {
            switch (mode)
            {
                case "Auto Detect":
                    return 1;
                case "ST 2022-6":
                    return 2;
                case "ST 2110-20":
                    return 3;
                case "4K TICO ST 2022-6":
                    return 4;
                case "4K ST 2110-20":
                    return 5;
                default:
                    return 0;
            }
        }

        protected static byte[] ConvertStringToIPBytes(string ipAddressStr)
        {
            // IPAddress.Parse throws on a null or malformed string. The bytes come back in network
            // order, four of them for IPv4.
            IPAddress ip = IPAddress.Parse(ipAddressStr);
            return ip.GetAddressBytes();
        }

        /// <summary>
        /// Inverse of ConvertUintToIPAddress on a little-endian machine: BitConverter reads the
        /// bytes 192,168,0,1 as 0x0100A8C0, and flipping gives 0xC0A80001. A null address gives 0.
        /// </summary>
        protected static uint ConvertIPtoUint(IPAddress address)
        {
            uint convertedValue = 0;
            if (address != null)
            {
                byte[] bytes = address.GetAddressBytes();
                uint value = BitConverter.ToUInt32(bytes, 0);
                convertedValue = FlipAddress(value);
            }
            return convertedValue;
        }

        protected void OnKeypadCancel(object sender)
        {
        }
    }
}
