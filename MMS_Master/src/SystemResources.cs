/*
 * Static helpers shared across the menu application. They locate the Frame device object, read
 * version, build and network details of the running menu, and control the companion process named
 * by GvRegistry.KSPAppName. A restart runs in a fixed order: updateMainApplication records the
 * executable and process id to relaunch in static fields, and ShutdownKSP kills the companion and
 * waits for it to exit. A new process is then started with a /RESTART argument and the current
 * process is killed. Most readers catch exceptions, log them through LogManager and return an
 * empty string or null instead of throwing.
 */
using System;
using System.IO;
using System.Xml.XPath;
using UIShared;
using System.Threading;
using Microsoft.Win32;
using Devices;
using SharedEnums;
using CsLib;
using LogNut;
using System.Reflection;
using System.Windows;
using System.Runtime.CompilerServices;
using System.Windows.Data;
using System.Windows.Controls;
using System.ComponentModel;
using System.Diagnostics;
using MMS_Master.Utility;

namespace MMS_Master
{
	/// <summary>
	/// System Common Resource
	/// </summary>
	public class SystemResources : SystemResourcesBase
	{

        #region member variables
        /// <summary>
        /// Backing store for EICLoginMode; it is static, so one value is shared by the whole
        /// process.
        /// </summary>
        private static eAccessMapID eicLoginMode; 
		/// <summary>
		/// Key under which the application resources must hold an ObjectDataProvider wrapping the
		/// Frame.
		/// </summary>
		public static string FrameName { get { return "_Frame"; } }

		public static Devices.Frame Frame
		{
			get 
			{
				// The frame comes from one of three sources, in this order: a dummy frame in the
				// designer, Frame.Instance when no WPF Application exists, and otherwise the
				// object held by the application resource.
				if (!CsLib.DesignerProperties.IsInDesignMode)
				{
					if (Application.Current == null)
					{
						// Used by the test classes to get a fake frame
						return Devices.Frame.Instance;
					}
					// The resource must be an ObjectDataProvider; if it is missing or of another
					// type, the as-cast gives null and dereferencing it throws
					// NullReferenceException.
					return (Application.Current.Resources[FrameName] as ObjectDataProvider).ObjectInstance as Devices.Frame;
				}
				else
				{
					return Devices.Frame.GetDummyInstance();
				}
			}
		}

        private static string _pathName;

		public static string PathName
		{
			get { return _pathName; }
			set { _pathName = value; }
		}

        /// <summary>
        /// Filled by updateMainApplication and read by RestartMenu as the executable to launch and
        /// the process id to pass to the new menu.
        /// </summary>
        private static string runningAppLocation;
        private static int runningProcessId;
        private static DateTime _timer;

        public static DateTime Timer
        {
            get { return _timer; }
            set { _timer = value; }
        }

        #endregion

        /// <summary>
        /// The events the menu sends to the frame's root device.
        /// </summary>
        public static class DIDEventCache
        {
            /// <summary>
            /// Allocates a resource to an application: ME ID, part ID and software option index.
            /// </summary>
            public const E_EID RESOURCE_ALLOCATION_TABLE = E_EID.kEIDSuiteResourceAllocate;
        }

        //---------------------------------------------------------------------
        public static string GetMenuVersion()
		{
			// The version file is expected beside the executing assembly, in a file named Version
			// with no extension.
			string infoPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
			                  +@"\"+ "Version";
            string verNumber;
            try
            {
                verNumber = GetVersionFromFile(infoPath);
            }
            catch (DirectoryNotFoundException /* Catch 1 */ )
            {
                // This handler sits before the IOException one because DirectoryNotFoundException
                // derives from IOException, and C# rejects a catch placed after one for its base
                // type.
                LogManager.LogError("Path of version file is not valid: '" + infoPath + "'");
                verNumber = "";
            }
            catch (IOException /* Catch 2 */ )
            {
                LogManager.LogError("I/O error occured while opening file '" + infoPath + "'");
                verNumber = "";
            }

            /*Specific CATCH for Version constructor parameter errors.
                * If these catches are not here, the default Exception catch would 
                * just LogException and continue processing.
                * If these specific catches are here, it means the version cannot be read           
                * so it seems reasonable to just return blank and not crash
                */
            catch (ArgumentException /* Catch 3 */)
            {
                LogManager.LogError("version has fewer than two components or more than four components.");
                verNumber = "";
            }
            catch (FormatException /* Catch 4 */)
            {
                LogManager.LogError("At least one component of version does not parse to an integer.");
                verNumber = "";
            }
            catch (OverflowException /* Catch 5 */)
            {
                LogManager.LogError("At least one component of version caused an overflow.");
                verNumber = "";
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                verNumber = "";
            }

            // Every failure path leaves verNumber as an empty string, so callers see "" rather
            // than an exception.
            return verNumber;
        }
        //---------------------------------------------------------------------
        public static string GetMenuLastModifiedDate()
        {
            string menuLastModifiedDate = String.Empty; 

            try
            {
                Assembly MMSVer = Assembly.GetExecutingAssembly();
                FileInfo fileInfo = new FileInfo(MMSVer.Location);
                // LastWriteTime is local time formatted with the current culture; on failure the
                // empty string is returned.
                menuLastModifiedDate = fileInfo.LastWriteTime.ToString();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
            return menuLastModifiedDate;

        }

        //---------------------------------------------------------------------
        public static string LocalIPAddress()
        {
            String Me = String.Empty; 
            try { 

            var host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
            // Takes the first IPv4 address that DNS lists for the local host name; IPv6 entries
            // are skipped, and finding none gives an empty string.
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    Me = ip.ToString();
                    break;
                }
            }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex); 
            }
            return Me;
        }

        public static bool VerifyIsMenuLocalAndWifiIpAddress(IProperty prop) 
        {
            string strDebugMessage = string.Empty; 
            // A missing property, or one whose value equals boxed int 0, is treated as unset: the
            // message goes to the debug log and to the window model's StaticMessage, and the check
            // fails.
            if(prop == null || prop.Property == null || prop.Property.Equals(0))
            {
                strDebugMessage = "kDiskWaitingFTP1 received from frame but kPIDRemoteIPAddress 4590 value is null, please check kPIDRemoteIPAddress in frame log.";
                LogManager.LogDebug(strDebugMessage);
                MMS_Window_Model.GetInstance().StaticMessage = strDebugMessage;
                return false; 
            }
            string frameIpAddress = MMS_Master.Pages.PageHelper.GetIPAddressString(prop);

            if (string.IsNullOrEmpty(frameIpAddress))
            {
                strDebugMessage = "kDiskWaitingFTP1 received from frame but kPIDRemoteIPAddress 4590 value convert to string failed, please check kPIDRemoteIPAddress frame log.";
                LogManager.LogDebug(strDebugMessage);
                MMS_Window_Model.GetInstance().StaticMessage = strDebugMessage;
                return false;
            }
            strDebugMessage = string.Format("Frame Set kPIDRemoteIPAddress 4590 Ip Address {0}", frameIpAddress);
            LogManager.LogDebug(strDebugMessage);

            // A loopback frame address is accepted without comparing local addresses and is logged
            // as running against the simulator.
            if (frameIpAddress == "127.0.0.1") 
            {
                LogManager.LogDebug("Running using simulator");
                return true; 
            }

            // This lookup is not wrapped in try, so DNS exceptions reach the caller. The frame
            // address must equal one of this host's IPv4 addresses compared as strings, and no
            // match returns false without updating StaticMessage.
            var host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork && frameIpAddress.Equals(ip.ToString()))
                {
                    strDebugMessage = string.Format("Frame and Menu Ip Address Matched {0}", ip); 
                    MMS_Window_Model.GetInstance().StaticMessage = strDebugMessage;
                    LogManager.LogDebug(strDebugMessage);
                    return true;
                }
            }
            return false;
        }

        //---------------------------------------------------------------------
        public static string GetSymbolOfVersion()
        {
            // Retrieve version and build time
            Assembly menuVer = Assembly.GetExecutingAssembly();
            AssemblyFileVersionAttribute AttrFileVersion =
                (AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(menuVer, typeof(AssemblyFileVersionAttribute));

            // Get the patch number
            string symbolOfVersion = null;
            if (AttrFileVersion != null)
            {
                try
                {
                    // Needs four or five dot-separated parts, with the fourth taken as the patch
                    // number; any other length leaves the result null.
                    string[] assyFileVersion = AttrFileVersion.Version.Split(new char[] { '.' });
                    if (assyFileVersion.Length == 5 || assyFileVersion.Length == 4)
                    {
                        // Use the patch number to find the symbol of version (convert to ascii)
                        int patchValueOfVersion = Convert.ToInt32(assyFileVersion[3]);

                        // The patch's hundreds are mapped to a letter. For patch 1234 the
                        // remainder is 34, (1234 - 34) / 100 is 12, and 12 + 65 is 77, giving "M".
                        // Patch 5 gives 0 + 65, which is "A".
                        int patchValueOfVersionOverHundreds = patchValueOfVersion % 100;
                        patchValueOfVersion = (patchValueOfVersion - patchValueOfVersionOverHundreds) / 100;

                        patchValueOfVersion += 65;
                        // These two character codes produce no symbol, so null is returned for
                        // them.
                        if ((patchValueOfVersion == 122) || (patchValueOfVersion == 90))
                        {
                            symbolOfVersion = null;
                        }
                        else
                        {
                            symbolOfVersion = Convert.ToChar(patchValueOfVersion).ToString();
                        }
                    }
                }
                catch (Exception e)
                {
                    // A non-numeric patch part throws FormatException at Convert.ToInt32; it is
                    // logged here and the result stays null.
                    LogManager.LogException(e);
                }
            }

            return symbolOfVersion;
        }

        //---------------------------------------------------------------------
        public static E_DID GetCpuDID(eCpuType cpuType)
        {
            // Returns the same DID for every cpuType.
            return E_DID.eDID_OemMFR;
        }

        // ---------------------------------------------------------------------
        public static void GetMenuBuildInfo(out string date, out string time)
        {
            try
            {
                GetAssemblyBuildInfo(out date, out time);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                // On failure both outs are null, not empty strings.
                date = null;
                time = null;
            }
        }

        //---------------------------------------------------------------------
        public static string GetLevelMode(string childLevel)
        {
            // Cuts at the first colon, so "A:B:C" gives "A"; text without a colon is returned
            // unchanged, and a null argument throws.
            if (childLevel.IndexOf(":") == -1) return childLevel;
            else return childLevel.Substring(0, childLevel.IndexOf(":"));
        }

        //---------------------------------------------------------------------
        public static string GetMainLevel(string childLevel)
        {
            // Cuts at the last colon instead, so "A:B:C" gives "A:B".
            if (childLevel.LastIndexOf(":") == -1) return childLevel;
            else return childLevel.Substring(0, childLevel.LastIndexOf(":"));
        }

        public static bool ShutdownMenu()
        {
            try
            {
                // The companion is stopped before the WPF application shuts down. Any exception,
                // including one wrapped by ShutdownKSP, ends the process through
                // Environment.FailFast, so true is the only value ever returned.
                ShutdownKSP();
                Application.Current.Shutdown();
            }
            catch (Exception e)
            {
                string errorMsg = "ShutdownMenu failed: " + e.Message;
                LogManager.LogException(errorMsg, e);
                Environment.FailFast(errorMsg);
            }
            return true;
        }


        public static void RestartMenu()
        {
            try
            {
                //KSP Shutdown button die flow code

                SwitcherMenuShared.Utility.Tracer.Verbose(MethodBase.GetCurrentMethod().Name, "Menu Restart requested...");
                Thread.Sleep(500);  //buffer
                // Must run before ShutdownKSP, because it finds the companion by its open main
                // window. Once the companion is killed there is nothing to record, and the
                // relaunch would fall back to this assembly.
                SystemResources.updateMainApplication();
                SystemResources.ShutdownKSP();

                //Spawn new Menu and wait until ready
                SwitcherMenuShared.Utility.Tracer.Verbose(MethodBase.GetCurrentMethod().Name, "Spawning new Menu...");
                // Passes the recorded process id after /RESTART to the new instance, then waits
                // the configured MenuRestartWait before ending this process.
                System.Diagnostics.Process.Start(runningAppLocation, "/RESTART " + runningProcessId);
                Thread.Sleep(Commons.GetConfig("MenuRestartWait"));
                SwitcherMenuShared.Utility.Tracer.Verbose(MethodBase.GetCurrentMethod().Name, "Spawning new Menu...done");

                //KSP Shutdown button die flow code - Shut down the old Menu
                SwitcherMenuShared.Utility.Tracer.Verbose(MethodBase.GetCurrentMethod().Name, "Shutting down...");
                SwitcherMenuShared.Utility.Tracer.Close();
                // Kill ends this process at once, without a normal application shutdown, so the
                // tracer is closed first because nothing after Kill runs.
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Returns true when a windowed companion was found and recorded, and false when this
        /// assembly and process were recorded instead.
        /// </summary>
        public static bool updateMainApplication()
        {
            SwitcherMenuShared.Utility.Tracer.Verbose(MethodBase.GetCurrentMethod().Name, "Updating Window configurations...");
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcesses(".");
            foreach (System.Diagnostics.Process process in processes)
            {
                // Names are compared case-insensitively by lowering both sides; only an instance
                // with a main window handle and a non-empty title qualifies.
                if (process.ProcessName.ToLower() == GvRegistry.KSPAppName.ToLower())
                {
                    if (process.MainWindowHandle != IntPtr.Zero && process.MainWindowTitle != string.Empty)
                    {
                        // MainModule.FileName is the full executable path of the companion
                        // process, recorded for RestartMenu.
                        SystemResources.RunningAppLocation = process.MainModule.FileName;
                        SystemResources.RunningProcessId = process.Id;                        
                        SwitcherMenuShared.Utility.Tracer.Verbose(MethodBase.GetCurrentMethod().Name, "Updating Window configurations...done");
                        return true;
                    }
                }
            }
            // When no windowed companion is found, the relaunch target becomes this assembly and
            // this process.
            SystemResources.RunningAppLocation = Assembly.GetExecutingAssembly().Location;
            SystemResources.RunningProcessId = System.Diagnostics.Process.GetCurrentProcess().Id;

            SwitcherMenuShared.Utility.Tracer.Verbose(MethodBase.GetCurrentMethod().Name, "Updating Window configurations...done");
            return false;
        }

        public static void ShutdownKSP()
        {
            try
            {
                SwitcherMenuShared.Utility.Tracer.Verbose(MethodBase.GetCurrentMethod().Name, "Stopping KSP...");
                System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcesses(".");
                foreach (System.Diagnostics.Process process in processes)
                {
                    if (process.ProcessName.ToLower() == GvRegistry.KSPAppName.ToLower())
                    {
                        // Only the first windowed instance is killed; instances without a window
                        // are left to the wait loop below.
                        if (process.MainWindowHandle != IntPtr.Zero && process.MainWindowTitle != string.Empty)
                        {
                            process.Kill();
                            break;
                        }
                    }
                }

                int i = 0;
                // Polls every 10 ms for 3001 rounds, roughly 30 seconds, and then stops waiting
                // even if a matching process still runs.
                while (IsKSPRunning())
                {
                    if (i > 3000)
                    {
                        break;
                    }
                    Thread.Sleep(10);
                    i++;
                }
                SwitcherMenuShared.Utility.Tracer.Verbose(MethodBase.GetCurrentMethod().Name, "Stopping KSP...done");
            }
            catch (Exception exc)
            {
                // Any failure is rethrown with a "ShutdownKSP failed" prefix, keeping the original
                // as the inner exception.
                throw new Exception("ShutdownKSP failed: " + exc.Message, exc);
            }
        }

        public static bool IsKSPRunning()
        {
            bool isKSPRunning = false;
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcesses(".");
            foreach (System.Diagnostics.Process process in processes)
            {
                // Any process with the matching name counts here, with or without a main window,
                // unlike the kill step.
                if (process.ProcessName.ToLower() == GvRegistry.KSPAppName.ToLower())
                {
                    isKSPRunning = true;
                    break;
                }
            }
            return isKSPRunning;
        }

        public static bool IsInDesignMode
        {
            get
            {
                // Uses WPF's designer check on a fresh DependencyObject, whereas Frame relies on
                // CsLib.DesignerProperties.
                return System.ComponentModel.DesignerProperties.GetIsInDesignMode(new DependencyObject());
            }
        }

        public static eAccessMapID EICLoginMode
        {
            get
            {
                return eicLoginMode;
            }

            set
            {
                eicLoginMode = value;
            }
        }

        public static string RunningAppLocation
        {
            get
            {
                return runningAppLocation;
            }

            set
            {
                runningAppLocation = value;
            }
        }

        public static int RunningProcessId
        {
            get
            {
                return runningProcessId;
            }

            set
            {
                runningProcessId = value;
            }
        }
    }
}
