/*
 * Gathers static helpers for a WPF client: appSettings reads and writes, typed sends through the
 * CplClient command object, modal OK and OK/Cancel dialogs, a status message that can clear itself
 * after a delay, and text for enum values and LUT buttons. The int and bool config readers call
 * the string GetConfig and parse its result, so a missing key gives 0 or false. Each Send method
 * builds one log line as it goes, writes it in its finally block and returns true only when the
 * command call returns 0. Status text goes to MMS_Window_Model, marshalled onto its dispatcher
 * when the caller is on another thread.
 */
using System;
using System.Linq;
using System.Text;
using System.Configuration;
using System.Windows;
using System.Xml.Linq;
using LogNut;
using System.ComponentModel;
using MMS_Master.Localization;
using MMS_Master.CustomControls;
using System.Windows.Threading;
using CplClient;
using SharedEnums;

namespace MMS_Master.Utility
{
    public static class Commons
    {
        /// <summary>
        /// Returns the single EventsManager instance, whose IsFrameConnected flag and frame
        /// lost/found events are shared by every caller.
        /// </summary>
        public static EventsManager Events
        {
            get
            {
                return EventsManager.Instance;
            }
        }

        public static string AppName
        {
            get
            {
                return AppDomain.CurrentDomain.FriendlyName;
            }
        }

        public static string AppPath
        {
            get
            {
                // Joins the current working directory, not the executable's folder, with the
                // domain name, so the result changes if the working directory changes during a
                // run.
                return System.IO.Path.Combine(Environment.CurrentDirectory, AppDomain.CurrentDomain.FriendlyName);
            }
        }

        public static bool InDesigner
        {
            get
            {
                // Reads the design-mode flag from a throwaway DependencyObject, which picks up the
                // property's default; a XAML designer sets that default to true, while a normal
                // run gets false.
                return DesignerProperties.GetIsInDesignMode(new DependencyObject());
            }
        }

        public static bool IsBoardStatusIPtypeBoard(ePhysicalResourceState boardStatus)
        {
            bool isThisIPboard = false;
            // Only IP_QUAD and GRAPHICS_1080i_50397 count as IP boards; every other state,
            // including enum members added later, falls to default and yields false.
            switch (boardStatus)
            {
                case ePhysicalResourceState.IP_QUAD:
                case ePhysicalResourceState.GRAPHICS_1080i_50397:
                    isThisIPboard = true;
                    break;
                default:
                    break;
            }
            return isThisIPboard;
        }
        public static void EstablishCurrentCulture()
        {
            // The "en-US" default is overwritten by the read, so a missing key arrives as null and
            // the method returns without touching the culture.
            string currentUICulture = "en-US";
            // Retrieve save Culture :
            if (GetConfig("CurrentUICulture", ref currentUICulture))
            {
                if (string.IsNullOrEmpty(currentUICulture))
                    return;

                // A name that CultureInfo does not recognise throws here, and nothing in this
                // method catches it.
                var culture = new System.Globalization.CultureInfo(currentUICulture, false);

                // Set Language to save Language.
                System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
                // Only the current thread's UI culture changes, so resource lookup on this thread
                // follows it, while number and date formatting (CurrentCulture) and other threads
                // are left as they were.
                LogManager.Log("Establishing Current UI Culture: " + currentUICulture);
            }
        }

        public static int GetConfig(string key)
        {
            int retval = 0;
            try
            {
                string value = string.Empty;
                bool status = GetConfig(key, ref value);
                // Int32.TryParse leaves 0 on failure, so "12" gives 12 but "12.5", text or a
                // missing key all give 0, the same as a stored "0".
                if (status)
                    Int32.TryParse(value, out retval);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return retval;
        }

        public static bool GetConfig(string key, ref bool value)
        {
            bool status = true;
            try
            {
                // Reset first so the caller sees false if the read throws.
                value = false;

                string valueAsString = string.Empty;
                // The status only reports whether the config could be read: a missing key returns
                // true with value false, because the null string fails Boolean.TryParse.
                status = GetConfig(key, ref valueAsString);
                if (status)
                    Boolean.TryParse(valueAsString, out value);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                status = false;
            }
            return status;
        }

        /// <summary>
        /// A method to Get an App Config
        /// </summary>
        /// <param name="key">key to look for</param>
        /// <param name="value">out:value</param>
        /// <returns>status: True, pass. False, failed.</returns>
        public static bool GetConfig(string key, ref string value)
        {
            bool status = true;
            try
            {
                ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // Makes the next AppSettings read reload the section from disk, so values saved by
                // SetConfig during this run are seen.
                ConfigurationManager.RefreshSection("appSettings");
                // The indexer gives null for a missing key and status stays true; false comes back
                // only when reading the configuration throws, for example on a malformed file.
                value = ConfigurationManager.AppSettings[key];
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Edits the executable's config file as raw XML: finds or creates the appSettings element,
        /// updates or adds the add entry for the key, and saves to the same path. Exceptions are
        /// logged and swallowed, so the caller gets no signal that nothing was written.
        /// </summary>
        public static void SetConfig(string key, string value)
        {
            try
            {
                System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
                ConfigurationManager.RefreshSection("appSettings");

                // PreserveWhitespace on load and DisableFormatting on save keep the file's
                // existing layout, so only the changed entry differs on disk.
                XDocument document = XDocument.Load(config.AppSettings.ElementInformation.Source, LoadOptions.PreserveWhitespace);

                if (document.Root == null)
                {
                    LogManager.LogDebug("Error writing DarkTheme: No Document Root");
                    return;
                }

                XElement appSettings = document.Root.Element("appSettings");
                if (appSettings == null)
                {
                    appSettings = new XElement("appSettings");
                    document.Root.Add(appSettings);
                }

                // Every existing add element needs a key attribute; one without it throws here,
                // the catch logs it and the file is not saved.
                XElement element = appSettings.Elements("add").FirstOrDefault(x => x.Attribute("key").Value == key);
                if (element == null)
                {
                    // A new key is appended at the end of appSettings with both key and value
                    // attributes.
                    appSettings.Add(new XElement("add", new XAttribute("key", key), new XAttribute("value", value)));
                }
                else
                {
                    element.Attribute("value").Value = value;
                }

                document.Save(config.AppSettings.ElementInformation.Source, SaveOptions.DisableFormatting);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Boxes a numeric value into bytes, reorders them most significant first, and sends them
        /// with SetEvent. dataSize is passed through unchanged and is not derived from the byte
        /// count. For example, Int32 258 gives 02-01-00-00 on a little-endian host, reversed to
        /// 00-00-01-02, and that is what gets logged and sent.
        /// </summary>
        public static bool SendEvent(E_DID did, E_EID eid, object dataVal, short dataSize)
        {
            bool status = false;
            var _logText = new StringBuilder("SendEvent ");
            try
            {
                // A null payload returns false before the command object is fetched, so no send is
                // tried.
                if (dataVal == null)
                {
                    _logText.Append("FAILED. Null payload encountered.");
                    LogManager.LogDebug(_logText.ToString());
                    return false;
                }
                CPLCommand _command = CPLProvider.Instance.Command;
                byte[] bytes = new byte[0];
                // Only UInt16, Int16, UInt32, Int32, UInt64, Int64 and Double are accepted; a
                // boxed float, byte or other type goes to the else branch and nothing is sent.
                if (dataVal is UInt16)
                {
                    bytes = BitConverter.GetBytes((UInt16)dataVal);
                }
                else if (dataVal is Int16)
                {
                    bytes = BitConverter.GetBytes((Int16)dataVal);
                }
                else if (dataVal is UInt32)
                {
                    bytes = BitConverter.GetBytes((UInt32)dataVal);
                }
                else if (dataVal is Int32)
                {
                    bytes = BitConverter.GetBytes((Int32)dataVal);
                }
                else if (dataVal is UInt64)
                {
                    bytes = BitConverter.GetBytes((UInt64)dataVal);
                }
                else if (dataVal is Int64)
                {
                    bytes = BitConverter.GetBytes((Int64)dataVal);
                }
                else if (dataVal is Double)
                {
                    bytes = BitConverter.GetBytes((Double)dataVal);
                }
                else
                {
                    _logText.Append("unknown data type found.  Event failed to send!");
                    LogManager.LogDebug(DateTime.UtcNow, _logText.ToString());
                    return false;
                }

                // Reversing only on little-endian hosts puts the most significant byte first on
                // any host.
                if (BitConverter.IsLittleEndian) Array.Reverse(bytes);
                _logText.Append(" EID: ");
                _logText.Append(eid.ToString());
                _logText.Append(" DID: ");
                // The DID is logged as the hexadecimal form of its numeric value.
                _logText.Append(string.Format("0x{0:X}", did));
                _logText.Append(" Value: ");
                _logText.Append(BitConverter.ToString(bytes));

                // A return of 0 counts as success; any other value is logged as Failed and the
                // method returns false.
                Int16 ret = _command.SetEvent(eid, did, bytes, dataSize);
                if (ret == 0)
                {
                    _logText.Append(" Success");
                    status = true;
                }
                else
                {
                    _logText.Append(" Failed");
                }
            }
            catch (Exception ex)
            {
                // The exception text goes into the same log line, so the debug entry written in
                // finally also shows it.
                _logText.Append(ex.Message);
                LogManager.LogException(_logText.ToString(), ex);
            }
            finally
            {
                LogManager.LogDebug(DateTime.UtcNow, _logText.ToString());
            }
            return status;
        }

        /// <summary>
        /// Each SendPID overload has the same log-and-send flow and differs only in which typed
        /// setter it calls. C# picks the overload at compile time from the argument type: 5 selects
        /// this Int32 one, 5u UInt32, 5f float, a short variable Int16 and true bool.
        /// </summary>
        public static bool SendPID(E_PID pid, E_DID did, E_Cpl2SetType type, int value)
        {
            bool status = false;
            var _logText = new StringBuilder("SendPID ");
            try
            {
                _logText.Append(" DID: ");
                _logText.Append(string.Format("0x{0:X}", did));
                _logText.Append(" PID: ");
                _logText.Append(string.Format("0x{0:X}", pid));
                _logText.Append(" Value: ");
                _logText.Append(value.ToString());

                // SetInt32 is sent with the given set type; 0 means success.
                Int16 ret = CPLProvider.Instance.Command.SetInt32(pid, did, type, value);
                if (ret == 0)
                {
                    _logText.Append(" Success");
                    status = true;
                }
                else
                {
                    _logText.Append(" Failed");
                }
            }
            catch (Exception ex)
            {
                _logText.Append(ex.Message);
                LogManager.LogException(_logText.ToString(), ex);
            }
            finally
            {
                LogManager.LogDebug(DateTime.UtcNow, _logText.ToString());
            }
            return status;
        }

        /// <summary>
        /// Routed to SetUInt32, so values above Int32.MaxValue, such as 3000000000, are passed
        /// without going through int.
        /// </summary>
        public static bool SendPID(E_PID pid, E_DID did, E_Cpl2SetType type, uint value)
        {
            bool status = false;
            var _logText = new StringBuilder("SendPID ");
            try
            {
                _logText.Append(" DID: ");
                _logText.Append(string.Format("0x{0:X}", did));
                _logText.Append(" PID: ");
                _logText.Append(string.Format("0x{0:X}", pid));
                _logText.Append(" Value: ");
                _logText.Append(value.ToString());

                Int16 ret = CPLProvider.Instance.Command.SetUInt32(pid, did, type, value);
                if (ret == 0)
                {
                    _logText.Append(" Success");
                    status = true;
                }
                else
                {
                    _logText.Append(" Failed");
                }
            }
            catch (Exception ex)
            {
                _logText.Append(ex.Message);
                LogManager.LogException(_logText.ToString(), ex);
            }
            finally
            {
                LogManager.LogDebug(DateTime.UtcNow, _logText.ToString());
            }
            return status;
        }

        /// <summary>
        /// Routed to SetFloat; the logged value uses float.ToString and may show fewer digits than
        /// the value sent.
        /// </summary>
        public static bool SendPID(E_PID pid, E_DID did, E_Cpl2SetType type, float value)
        {
            bool status = false;
            var _logText = new StringBuilder("SendPID ");
            try
            {
                _logText.Append(" DID: ");
                _logText.Append(string.Format("0x{0:X}", did));
                _logText.Append(" PID: ");
                _logText.Append(string.Format("0x{0:X}", pid));
                _logText.Append(" Value: ");
                _logText.Append(value.ToString());

                Int16 ret = CPLProvider.Instance.Command.SetFloat(pid, did, type, value);
                if (ret == 0)
                {
                    _logText.Append(" Success");
                    status = true;
                }
                else
                {
                    _logText.Append(" Failed");
                }
            }
            catch (Exception ex)
            {
                _logText.Append(ex.Message);
                LogManager.LogException(_logText.ToString(), ex);
            }
            finally
            {
                LogManager.LogDebug(DateTime.UtcNow, _logText.ToString());
            }
            return status;
        }

        /// <summary>
        /// Routed to SetInt16, for values between -32768 and 32767.
        /// </summary>
        public static bool SendPID(E_PID pid, E_DID did, E_Cpl2SetType type, Int16 value)
        {
            bool status = false;
            var _logText = new StringBuilder("SendPID ");
            try
            {
                _logText.Append(" DID: ");
                _logText.Append(string.Format("0x{0:X}", did));
                _logText.Append(" PID: ");
                _logText.Append(string.Format("0x{0:X}", pid));
                _logText.Append(" Value: ");
                _logText.Append(value.ToString());

                Int16 ret = CPLProvider.Instance.Command.SetInt16(pid, did, type, value);
                if (ret == 0)
                {
                    _logText.Append(" Success");
                    status = true;
                }
                else
                {
                    _logText.Append(" Failed");
                }
            }
            catch (Exception ex)
            {
                _logText.Append(ex.Message);
                LogManager.LogException(_logText.ToString(), ex);
            }
            finally
            {
                LogManager.LogDebug(DateTime.UtcNow, _logText.ToString());
            }
            return status;
        }

        /// <summary>
        /// Routed to SetBool; the log shows True or False.
        /// </summary>
        public static bool SendPID(E_PID pid, E_DID did, E_Cpl2SetType type, bool value)
        {
            bool status = false;
            var _logText = new StringBuilder("SendPID ");
            try
            {
                _logText.Append(" DID: ");
                _logText.Append(string.Format("0x{0:X}", did));
                _logText.Append(" PID: ");
                _logText.Append(string.Format("0x{0:X}", pid));
                _logText.Append(" Value: ");
                _logText.Append(value.ToString());

                Int16 ret = CPLProvider.Instance.Command.SetBool(pid, did, type, value);
                if (ret == 0)
                {
                    _logText.Append(" Success");
                    status = true;
                }
                else
                {
                    _logText.Append(" Failed");
                }
            }
            catch (Exception ex)
            {
                _logText.Append(ex.Message);
                LogManager.LogException(_logText.ToString(), ex);
            }
            finally
            {
                LogManager.LogDebug(DateTime.UtcNow, _logText.ToString());
            }
            return status;
        }

        /// <summary>
        /// Shows an error dialog box.
        /// </summary>
        /// <param name="message">The error message.</param>
        public static void ShowErrorDialog(string message)
        {
            var title = Properties.Resources.MMS_MASTER_MESSAGE_ERROR;
            // Owner is the main window, so the box stays in front of it; ShowDialog blocks until
            // the user presses OK.
            var box = new Dialog_Box(title, message, MessageBoxButton.OK) { Owner = Application.Current.MainWindow, Topmost = true, MMS_Icon = DialogBoxIcon.Error };
            box.ShowDialog();
        }

        public static bool ShowOkCancelInfo(string title, string msg)
        {
            // Returns true only when the user accepts; see ShowOkCancelDialog for how a closed box
            // is treated.
            return ShowOkCancelDialog(title, msg, DialogBoxIcon.Info);
        }

        public static bool ShowOkCancelInfo(string title, string msg, bool resizable)
        {
            // The resizable variant uses DialogBoxResizable instead of Dialog_Box.
            bool bResult = resizable
                                ? ShowOkCancelDialogResizable(title, msg, DialogBoxIcon.Info)
                                : ShowOkCancelDialog(title, msg, DialogBoxIcon.Info);
            return bResult;
        }


        public static bool ShowOkCancelConfirmation(string title, string msg)
        {
            return ShowOkCancelDialog(title, msg, DialogBoxIcon.Confirmation);
        }

        public static bool ShowOkCancelWarning(string title, string msg)
        {
            return ShowOkCancelDialog(title, msg, DialogBoxIcon.Warning);
        }

        public static void ShowStatusMessage(string msg)
        {
            var dispatch = MMS_Window_Model.GetInstance().Dispatcher;
            // From a non-UI thread the method calls itself again through the dispatcher at Send
            // priority, the highest, and Invoke blocks the caller until Message is set. With no
            // dispatcher, or already on its thread, Message is set directly.
            if (dispatch != null && !dispatch.CheckAccess())
                dispatch.Invoke(DispatcherPriority.Send, new Action(() => ShowStatusMessage(msg)));
            else
                MMS_Window_Model.GetInstance().Message = msg;
        }

        /// <summary>
        /// Holds at most one pending clear, so a newer timed message can stop an older timer before
        /// that timer wipes the newer text.
        /// </summary>
        private static DispatcherTimer _statusTimer = null;

        /// <summary>
        /// Create a timer for updating a status message.
        /// </summary>
        /// <param name="msg">The status message.</param>
        /// <param name="seconds">Time in seconds before wiping the message.</param>
        public static void ShowAndClearStatus(string msg, int seconds = 0)
        {
            ShowStatusMessage(msg);
            // With seconds of 0 or less, any running timer is left alone, so a clear still pending
            // from an earlier call will wipe this message when it fires.
            if (seconds > 0)
            {
                if (_statusTimer != null)
                    _statusTimer.Stop();
                // DispatcherTimer binds to the calling thread's dispatcher, so Tick only fires if
                // this runs on a thread with a running dispatcher, such as the UI thread.
                // ShowAndClearStatus("Saved", 3) shows Saved and clears it about 3 seconds later.
                _statusTimer = new DispatcherTimer();
                _statusTimer.Tick += new EventHandler(HandleStatusTimer);
                _statusTimer.Interval = TimeSpan.FromSeconds(seconds);
                _statusTimer.Start();
            }
        }

        /// <summary>
        /// Event called by the timer, responsible for clearing the status message.
        /// </summary>
        private static void HandleStatusTimer(object sender, EventArgs e)
        {
            var timer = sender as DispatcherTimer;
            // Stopping in the handler makes each timer fire once.
            if (timer != null)
                timer.Stop();
            ShowStatusMessage(string.Empty);
        }

        public static float GetOsVersion()
        {
            float osVersion = 0;
            try
            {
                // If the key is missing, reg is null, GetValue throws, the catch logs it and 0 is
                // returned.
                var reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
                      @"SOFTWARE\Microsoft\Windows NT\CurrentVersion",
                      Microsoft.Win32.RegistryKeyPermissionCheck.ReadSubTree);
                var reg_currentversion = reg.GetValue("CurrentVersion", null);
                if (reg_currentversion != null)
                {
                    var version_string = reg_currentversion.ToString();
                    if (string.IsNullOrEmpty(version_string) == false)
                        float.TryParse(version_string, out osVersion);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return osVersion;
        }

        public static string GetCurrentSuite(eAccessMapID state)
        {
            string configState = " ";

            // The IN1 and IN2 forms of a suite map to the same name, so IN2_S3 gives "Suite3"; any
            // other ID returns a single space, not an empty string.
            switch (state)
            {
                case eAccessMapID.IN1_S1:
                case eAccessMapID.IN2_S1:
                    configState = "Suite1";
                    break;

                case eAccessMapID.IN1_S2:
                case eAccessMapID.IN2_S2:
                    configState = "Suite2";
                    break;

                case eAccessMapID.IN1_S3:
                case eAccessMapID.IN2_S3:
                    configState = "Suite3";
                    break;

                case eAccessMapID.IN1_S4:
                case eAccessMapID.IN2_S4:
                    configState = "Suite4";
                    break;
            }
            return configState;
        }

        public static string GetHdrModeDescription(eHDRMode selection)
        {
            string desc = " ";
            // Values outside SDR, PQ, HLG and S_LOG3 return a single space.
            switch (selection)
            {
                case eHDRMode.SDR:
                    desc = "SDR";
                    break;
                case eHDRMode.PQ:
                    desc = "PQ";
                    break;
                case eHDRMode.HLG:
                    desc = "HLG";
                    break;
                case eHDRMode.S_LOG3:
                    desc = "S-Log3";
                    break;
            }
            return desc;
        }

        public static string GetColorSpaceDescription(eHDR_ColorSpace selection)
        {
            string desc = " ";
            // Values other than Rec709 and Rec2020 return a single space.
            switch (selection)
            {
                case eHDR_ColorSpace.Rec709:
                    desc = "Rec 709";
                    break;
                case eHDR_ColorSpace.Rec2020:
                    desc = "Rec 2020";
                    break;
            }
            return desc;
        }

        public static string GetBitDepthDescription(eHDR_10bitMode selection)
        {
            string desc = " ";
            // Values other than TenBit and TenBitFull return a single space.
            switch (selection)
            {
                case eHDR_10bitMode.TenBit:
                    desc = "10-bit";
                    break;
                case eHDR_10bitMode.TenBitFull:
                    desc = "10-bit Full";
                    break;
            }
            return desc;
        }

        private static int maxNumberOfCharsInLutButton = 31;
        /// <summary>
        /// Drops \n and \r and stops after limit+1 characters have been read, counting removed line
        /// breaks too, because the counter is checked after the character is handled. With limit 3,
        /// "abcdef" gives "abcd" and "ab\ncdef" gives "abc". A limit of 0 or less keeps the whole
        /// string; a null s throws from foreach.
        /// </summary>
        public static string removeCRandLimitStrSize(string s, int limitStrSize = 30)
        {
            string strippedString = "";
            int countTrimmed = 1;
            foreach (var chr in s)
            {
                if (chr != '\n' && chr != '\r')
                {
                    strippedString += chr;
                }
                if (limitStrSize > 0 && countTrimmed++ > limitStrSize)
                {
                    break;
                }
            }
            return strippedString;
        }

        public static string buildLutButtonText(uint registerID, string LutName)
        {
            // set default button text
            string buttonText;
            // With a string receiver this resolves to CollectionExtensions.IsNullOrEmpty, which
            // tolerates null. For ID 7 with no name the text is "ID 7\n---"; with name Warm it is
            // "ID 7\nWarm".
            if (LutName.IsNullOrEmpty())
            {
                buttonText = "ID " + registerID + "\n---";
            }
            else
            {
                // set custom button text
                buttonText = "ID " + registerID + "\n" + LutName;
            }
            return buttonText;
        }

        public static string trimLutSelectionButtonText(string selectionButtonText)
        {
            string trimmedText = selectionButtonText;

            // Only text that is exactly "---" is left alone. "ID 7\nWarm" becomes "ID 7\n- Warm
            // -", and "ID 7\n---" becomes "ID 7\n- --- -".
            if (selectionButtonText != "---")
                trimmedText = selectionButtonText.Replace("\n", "\n- ") + " -";

            return trimmedText;
        }

        public static bool verifyLutSelection(string LUTString)
        {
            bool verifiedSelection = false;
            // don't show an empty Region button
            if (!string.IsNullOrEmpty(LUTString))
            {
                // don't show a blank LUT 
                // check for textType vs CodeType
                int posNewline = LUTString.IndexOf('\n');

                // Text with no newline is accepted as is. Otherwise only the part after the first
                // newline is checked: "ID 7\nWarm" passes, while "ID 7\n---" and "ID 7\n" fail.
                if (posNewline > -1)
                {
                    string LUTname = LUTString.Substring(posNewline + 1);
                    if ((!string.IsNullOrEmpty(LUTname)) && (LUTname != "---"))
                        verifiedSelection = true;
                }
                else
                    verifiedSelection = true;
            }
            return verifiedSelection;
        }

        /// <summary>
        /// Creates and shows OK/Cancel Dialog 
        /// </summary>
        /// <param name="title">Title of Dialog</param>
        /// <param name="msg">Message to display</param>
        /// <returns>True, if OK possed, false if Cancel/Close</returns>
        private static bool ShowOkCancelDialog(string title, string msg, DialogBoxIcon icon)
        {
            // The result is IsAccepted whenever ShowDialog returns a value; the starting true is
            // kept only if it returns null. Unlike ShowErrorDialog, no Owner is set.
            bool bResult = true;
            var box = new Dialog_Box(title, msg, MessageBoxButton.OKCancel);
            box.MMS_Icon = icon;
            box.Topmost = true;
            if (box.ShowDialog().HasValue)
            {
                bResult = box.IsAccepted;
            }
            return bResult;

        }
        private static bool ShowOkCancelDialogResizable(string title, string msg, DialogBoxIcon icon)
        {
            bool bResult = true;
            // The icon goes to the constructor, and Topmost is not set here.
            var box = new DialogBoxResizable(icon, title, msg, MessageBoxButton.OKCancel);
            if (box.ShowDialog().HasValue)
            {
                bResult = box.IsAccepted;
            }
            return bResult;
        }

    }

}
