/*
 * Static helpers used by the device code: a process-wide slot for the UI dispatcher, packing of an
 * E_DID from a suite ID and system component, forced deletion of files and folder trees, and typed
 * readers for appSettings entries. The int and bool readers sit on the string reader, which
 * rereads the appSettings section on every call, and each falls back to 0 or false when an entry
 * is absent or unparsable. LogLevel holds the category strings FtpManager passes to
 * Trace.WriteLine.
 */
#region using directives

using System;
using System.Configuration;
using System.Windows.Threading;
using System.IO;

using LogNut;
using SharedEnums;
using CsLib;
#endregion

namespace Devices.Shared
{
    public class Support
    {
        public delegate void Action();

        #region UILevel Disaptcher

        /// <summary>
        /// Static, so one dispatcher is shared by the whole process; it stays null until some
        /// caller assigns it.
        /// </summary>
        private static Dispatcher _uiDispatcher;

        public static Dispatcher UIDispatcher
        {
            get
            {
                return _uiDispatcher;
            }

            set
            {
                if (_uiDispatcher != value)
                {
                    _uiDispatcher = value;
                }
            }
        }
        #endregion


        #region Local methods
        /// <summary>
        /// Gets the new didtype = system did if you prepend &0x01 and then OR-shift 
        /// with the system.</summary>
        /// <param name="system">Enum of the system (Timer, Clock, PowerDownTimer, Administration etc</param>
        /// <param name="suiteID">0, 1, 2, 3, etc</param>
        public static E_DID GetSystemDID(eSystemComponents system, SuiteIDType suiteID)
        {
            // Packs the fields by addition: suiteID shifted left 8 bits plus system, on top of
            // 0x01000000. Example: suiteID 2 and system 5 give 0x01000205. A system value of 256
            // or more carries into the suite bits.
            return ((E_DID)(0x01000000 + (((int)suiteID) << 8) + ((int)system)));
        }

        public static int GetResourceValue(IProperty prop, int defaultValue)
        {
            int value = defaultValue;
            // Returns defaultValue when Property is null; otherwise the value's text must parse as
            // an int or int.Parse throws to the caller.
            if (prop.Property != null)
            {
                value = int.Parse(prop.Property.ToString());
            }
            return value;
        }

        public static void DeleteDirectory(string targetDir)
        {
            // Files are deleted first, then each subfolder recursively, then the folder itself.
            string[] files = Directory.GetFiles(targetDir);
            string[] dirs = Directory.GetDirectories(targetDir);

            if (files != null)
            {
                foreach (string file in files)
                {
                    // Resetting attributes to Normal clears read-only, which would otherwise make
                    // File.Delete fail.
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }
            }
            
            if (dirs != null)
            {
                foreach (string dir in dirs)
                {
                    DeleteDirectory(dir);
                }
            }
            Directory.Delete(targetDir, true);
            files = null;
            dirs = null;
        }

        public static void DeleteFile(string targetFile)
        {
                // Clears read-only before deleting; a missing file makes SetAttributes throw to
                // the caller.
                File.SetAttributes(targetFile, FileAttributes.Normal);
                File.Delete(targetFile);
        }

         /// <summary>
        /// Get the app.config sys log numeric value
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int GetConfig(string key)
        {
            // Yields 0 for a missing key, a non-integer value or a read error: '12' gives 12 and
            // 'abc' gives 0, so 0 and an unset key look the same.
            int value = 0;
            try
            {
                string svalue = string.Empty;

                if (GetConfig(key, ref svalue))
                {
                    int.TryParse(svalue, out value);
                }
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
            return value;
        }

        /// <summary>
        /// Get the app.config sys log bool value 
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool GetConfig(string key, ref bool value)
        {
            bool isSuccessful = true;
            try
            {
                // value is reset to false first, so it stays false on every path that does not
                // parse 'true'.
                value = false;

                string svalue = string.Empty;
                isSuccessful = GetConfig(key, ref svalue);

                if (isSuccessful)
                {
                    // The return value reports only that the setting was read; a value such as
                    // 'yes' fails to parse and still returns true with value false.
                    bool.TryParse(svalue, out value);
                }
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
                isSuccessful = false;
            }
            return isSuccessful;
        }

        /// <summary>
        /// Get the app.config sys log string value
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool GetConfig(string key, ref string value)
        {
            bool isSuccessful = true;
            try
            {
                // RefreshSection makes the next AppSettings read reload from the configuration
                // file, so edits made while running are seen; the OpenExeConfiguration result is
                // not used.
                ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                ConfigurationManager.RefreshSection("appSettings");

                // A missing key gives null without an exception, so the method still returns true.
                value = System.Configuration.ConfigurationManager.AppSettings[key];
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
                isSuccessful = false;
            }
            return isSuccessful;
        }
        #endregion
    }

    /// <summary>
    /// String constants passed as the category argument of Trace.WriteLine, as FtpManager does.
    /// </summary>
    public class LogLevel
    {
        public const string OFF = "OFF";
        public const string WARNING = "WARNING";
        public const string ERROR = "ERROR";
        public const string INFO = "INFO";
        public const string VERBOSE = "VERBOSE";
    }
}
