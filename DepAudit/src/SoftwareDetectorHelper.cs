/*
 * Checks a Windows machine against requirements read from an XML configuration and reports the
 * results as lines of text. The checks cover the OS edition and service pack, the installed .NET
 * Framework versions, .NET hotfix sub-keys and one configured registry value. Each line is tagged
 * [PASSED], [Update Required], [FAILED] or [ERROR]. WindowsEdition is computed once when the type
 * initializes, and InitializeXmlNode uses it with the OS bitness to fill the static XPath fields.
 * The service pack, framework and hotfix checks read those fields, so GetScanSummaryToList runs
 * ValidateOS first. GetValidationFailedList runs the scan and keeps only the lines that need an
 * update, plus the redistributables that are not installed. Many methods log and swallow
 * exceptions, returning an empty list, an empty string or false instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using Microsoft.Win32;

using DepAudit.Utils;

namespace DepAudit
{
    /// <summary>
    /// All members are static, so the node fields are shared by every caller in the process and
    /// hold whichever paths the last InitializeXmlNode call chose.
    /// </summary>
    public class SoftwareDetectorHelper
    {
        /// <summary>
        /// Getting initial value of each node.  Without a value, a value will be assigned by methods below depending on which OS and configuration
        /// </summary>
        private static string redistribution2008XmlNode = string.Empty;
        /// <summary>
        /// Each redistribution pair holds two XPaths: one to the registry key and one to the
        /// expected version for the current edition and bitness.
        /// </summary>
        private static string redistribution2008VersionNode = string.Empty;
        private static string redistribution2010XmlNode = string.Empty;
        private static string redistribution2010VersionNode = string.Empty;
        private static string redistribution2013XmlNode = string.Empty;
        private static string redistribution2013VersionNode = string.Empty;
        private static string redistribution2015XmlNode = string.Empty;
        private static string redistribution2015VersionNode = string.Empty;
        /// <summary>
        /// XPath to the comma-separated list of required framework versions that
        /// DotNetValidationModern checks.
        /// </summary>
        private static string dotNetFrameworkXmlNode = string.Empty;
        /// <summary>
        /// XPath whose text is the registry key GetDotNetHotFix enumerates for installed hotfix
        /// sub-key names.
        /// </summary>
        private static string dotNetFrameworkHotFixXmlNode = string.Empty;
        /// <summary>
        /// XPath to the list of expected hotfix KB names, which is compared against the installed
        /// sub-key names.
        /// </summary>
        private static string hotFixKBXmlNode = string.Empty;
        /// <summary>
        /// XPath to the service pack string that ValidateWindowsSpVersion compares exactly against
        /// the running OS.
        /// </summary>
        private static string SPXmlNode = string.Empty;
        private static string doNetFrameworkSetupSubKey = string.Empty;
        /// <summary>
        /// Computed once during type initialization and upper-cased, so every edition test below
        /// compares against upper-case literals. For example, a caption of "Windows 10 Pro" on a
        /// 64-bit OS becomes "WINDOWS 10 PROX64".
        /// </summary>
        public static string WindowsEdition = GetWindowsEdition().ToUpper();
        private const string WIN7_EDITION_TEXT = "WINDOWS 7";
        private const string menuProcessArchitectureXmlNode = "/SoftwareList/MenuProcessArchitecture";
        private const string xmlVersionXmlNode = "/SoftwareList/XMLVersion";
        /// <summary>
        /// These registry-entry paths do not depend on the edition, so ValidateRegistryEntry works
        /// even when InitializeXmlNode matched no edition.
        /// </summary>
        private const string REG_ENTRY_KEY_XML_NODE = "/SoftwareList/RegistryEntry/Key";
        private const string REG_ENTRY_NAME_XML_NODE = "/SoftwareList/RegistryEntry/Name";
        private const string REG_ENTRY_VALUE_XML_NODE = "/SoftwareList/RegistryEntry/Value";
        private const string REG_ENTRY_MSG_XML_NODE = "/SoftwareList/RegistryEntry/Message";
        private const string REG_ENTRY_FAIL_XML_NODE = "/SoftwareList/RegistryEntry/ErrorMessage";
        /// <summary>
        /// Method to determine whether the computer is running Windows 7.
        /// </summary>
        /// <returns></returns>
        public static bool IsWin7()
        {
            // This is a plain substring test. "WINDOWS EMBEDDED STANDARD 7" does not contain
            // "WINDOWS 7", so it returns false for the embedded editions that InitializeXmlNode
            // still treats as Windows 7.
            return WindowsEdition.Contains(WIN7_EDITION_TEXT);
        }

        /// <summary>
        /// Get windows edition, OS bit architecture
        /// </summary>
        /// <returns></returns>
        public static string GetWindowsEdition()
        {
            string osCaption = string.Empty;          // This variable stores the OS caption
            try
            {
                // WMI is queried and only the Caption of the first result is used. First() throws
                // when nothing is returned, and that lands in the catch, leaving osCaption empty.
                string query = "SELECT * FROM Win32_OperatingSystem";
                // Query the WMI
                osCaption = new ManagementObjectSearcher(query).Get().OfType<ManagementObject>().Select(x => x.GetPropertyValue("Caption")).First().ToString();
                // The architecture tag is appended with no separator, so callers can only test for
                // it with Contains, never with an exact match.
                if (osCaption != null)
                {
                    if (Environment.Is64BitOperatingSystem)
                    {
                        osCaption += "x64";    // Append OS bit architecture to OS caption
                    }
                    else
                    {
                        osCaption += "x86";    // Append OS bit architecture to OS caption
                    }

                    LogNut.LogManager.Log("Found OS: " + osCaption);
                }
            }
            catch (Exception ex)
            {
                // After a failure the method returns whatever osCaption held. If the query itself
                // failed, that is the initial empty value, not "Unknown".
                LogNut.LogManager.LogException(ex);
            }
            // Return the OS caption
            if (osCaption == null)
            {
                return "Unknown";
            }
            else
            {
                return osCaption.ToString();
            }
        }
       

        /// <summary>
        ///  This method opens the specified sub-key under HKEY_LOCAL_MACHINE
        /// </summary>
        /// <param name="subKey"></param>
        /// <returns></returns>
        public static RegistryKey GetRegistryKey(string subKey)
        {
            try
            {
                // OpenSubKey returns null for a missing key instead of throwing. Callers that
                // chain GetSubKeyNames() on the result then throw a NullReferenceException, which
                // their own catch handles.
                return Registry.LocalMachine.OpenSubKey(subKey);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                // Unlike most methods here, this one logs and then rethrows, so registry access
                // errors such as a denied permission reach the caller.
                throw;
            }
        }

        /// <summary>
        /// Get the xml version
        /// </summary>
        /// <returns></returns>
        public static string GetXmlVersion()
        {
            return XmlConfigurationManager.GetXmlInnerText(xmlVersionXmlNode);
        }

        /// <summary>
        /// This method to retrieve all the node values from the configuration xml
        /// based on the OS architecture
        /// </summary>
        public static void InitializeXmlNode()
        {
            try
            {
                doNetFrameworkSetupSubKey = XmlConfigurationManager.GetXmlInnerText("/SoftwareList/DotNetFrameworkSetup");
                string windowsOS = WindowsEdition;
                // The tests are substring checks tried in order, and only the first matching
                // branch sets the paths. If no branch matches, the node fields keep the values
                // they held before this call.
                if (windowsOS.Contains(WIN7_EDITION_TEXT) || windowsOS.Contains("WINDOWS EMBEDDED STANDARD 7") || windowsOS.Contains("WINDOWS EMBEDDED 7"))
                {
                    // The x86 paths are set first. On a 64-bit OS the x64 call then overwrites all
                    // twelve fields, so the x86 values survive only on a 32-bit OS.
                    InitializeWindows7x86Node();
                    if (Environment.Is64BitOperatingSystem)
                    {
                        InitializeWindows7x64Node();
                    }

                }
                else if (windowsOS.Contains("WINDOWS 8") || windowsOS.Contains("WINDOWS EMBEDDED 8"))
                {
                    InitializeWindows8x86Node();
                    if (Environment.Is64BitOperatingSystem)
                    {
                        InitializeWindows8x64Node();
                    }
                
                }
                else if (windowsOS.Contains("WINDOWS 10"))
                {
                    InitializeWindows10x86Node();
                    if (Environment.Is64BitOperatingSystem)
                    {
                        InitializeWindows10x64Node();
                    }

                }
                else if (windowsOS.Contains("WINDOWS 11"))
                {
                    InitializeWindows11x86Node();
                    if (Environment.Is64BitOperatingSystem)
                    {
                        InitializeWindows11x64Node();
                    }

                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        ///Method to check if the OS is valid OS
        /// </summary>
        /// <returns></returns>
        public static bool ValidateSupportedOS()
        {
            // Each comma-separated entry is upper-cased and tested as a substring of the edition,
            // and the first hit returns true. For example, "Windows 10,Windows 11" against
            // "WINDOWS 11 PROX64" fails on the first entry and matches on the second.
            string[] supportedOSList = XmlConfigurationManager.GetXmlInnerText("/SoftwareList/SupportedOS").Split(',');
            string windowsOS = WindowsEdition;
            foreach (string supportedOS in supportedOSList)
            {
                if (windowsOS.Contains(supportedOS.ToUpper()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This method is used to set the xml node which is to be used to fetch details of Windows7. x86 
        /// </summary>
        public static void InitializeWindows7x86Node()
        {
            // The edition element name and the x86/x64 prefix of the leaf are the only parts of
            // these paths that change between the Initialize methods.
            redistribution2008XmlNode = "/SoftwareList/Windows7/Cdistribution2008/x86RegistryKey";
            redistribution2008VersionNode = "/SoftwareList/Windows7/Cdistribution2008/x86Version";
            redistribution2010XmlNode = "/SoftwareList/Windows7/Cdistribution2010/x86RegistryKey";
            redistribution2010VersionNode = "/SoftwareList/Windows7/Cdistribution2010/x86Version";
            redistribution2013XmlNode = "/SoftwareList/Windows7/Cdistribution2013/x86RegistryKey";
            redistribution2013VersionNode = "/SoftwareList/Windows7/Cdistribution2013/x86Version";
            redistribution2015XmlNode = "/SoftwareList/Windows7/Cdistribution2015/x86RegistryKey";
            redistribution2015VersionNode = "/SoftwareList/Windows7/Cdistribution2015/x86Version";
            dotNetFrameworkXmlNode = "/SoftwareList/Windows7/DotNetFrameWork";
            dotNetFrameworkHotFixXmlNode = "/SoftwareList/Windows7/WindowsHotFix/x86RegistryKey";
            hotFixKBXmlNode = "/SoftwareList/Windows7/WindowsHotFix/HotFixKB";
            SPXmlNode = "/SoftwareList/Windows7/SP";
        }


        /// <summary>
        /// This method is used to set the node which is used to fetch details of Windows7. x64
        /// </summary>
        public static void InitializeWindows7x64Node()
        {
            // This sets the same twelve fields as the x86 variant, and the framework, hotfix KB
            // and service pack paths are identical to it. Only the registry key and version leaves
            // switch to x64.
            redistribution2008XmlNode = "/SoftwareList/Windows7/Cdistribution2008/x64RegistryKey";
            redistribution2008VersionNode = "/SoftwareList/Windows7/Cdistribution2008/x64Version";
            redistribution2010XmlNode = "/SoftwareList/Windows7/Cdistribution2010/x64RegistryKey";
            redistribution2010VersionNode = "/SoftwareList/Windows7/Cdistribution2010/x64Version";
            redistribution2013XmlNode = "/SoftwareList/Windows7/Cdistribution2013/x64RegistryKey";
            redistribution2013VersionNode = "/SoftwareList/Windows7/Cdistribution2013/x64Version";
            redistribution2015XmlNode = "/SoftwareList/Windows7/Cdistribution2015/x64RegistryKey";
            redistribution2015VersionNode = "/SoftwareList/Windows7/Cdistribution2015/x64Version";
            dotNetFrameworkXmlNode = "/SoftwareList/Windows7/DotNetFrameWork";
            dotNetFrameworkHotFixXmlNode = "/SoftwareList/Windows7/WindowsHotFix/x64RegistryKey";
            hotFixKBXmlNode = "/SoftwareList/Windows7/WindowsHotFix/HotFixKB";
            SPXmlNode = "/SoftwareList/Windows7/SP";
        }


        /// <summary>
        /// This method is used set the xml node to read details of Windows8 x86.
        /// </summary>
        public static void InitializeWindows8x86Node()
        {
            // Same field set as the Windows 7 variant, read from the Windows8 element. The Windows
            // 8 and Windows Embedded 8 captions both lead here.
            redistribution2008XmlNode = "/SoftwareList/Windows8/Cdistribution2008/x86RegistryKey";
            redistribution2008VersionNode = "/SoftwareList/Windows8/Cdistribution2008/x86Version";
            redistribution2010XmlNode = "/SoftwareList/Windows8/Cdistribution2010/x86RegistryKey";
            redistribution2010VersionNode = "/SoftwareList/Windows8/Cdistribution2010/x86Version";
            redistribution2013XmlNode = "/SoftwareList/Windows8/Cdistribution2013/x86RegistryKey";
            redistribution2013VersionNode = "/SoftwareList/Windows8/Cdistribution2013/x86Version";
            redistribution2015XmlNode = "/SoftwareList/Windows8/Cdistribution2015/x86RegistryKey";
            redistribution2015VersionNode = "/SoftwareList/Windows8/Cdistribution2015/x86Version";
            dotNetFrameworkXmlNode = "/SoftwareList/Windows8/DotNetFrameWork";
            dotNetFrameworkHotFixXmlNode = "/SoftwareList/Windows8/WindowsHotFix/x86RegistryKey";
            hotFixKBXmlNode = "/SoftwareList/Windows8/WindowsHotFix/HotFixKB";
            SPXmlNode = "/SoftwareList/Windows8/SP";
        }


        /// <summary>
        /// This method is used set the xml node to read details of Windows8 x64.
        /// </summary>
        public static void InitializeWindows8x64Node()
        {
            redistribution2008XmlNode = "/SoftwareList/Windows8/Cdistribution2008/x64RegistryKey";
            redistribution2008VersionNode = "/SoftwareList/Windows8/Cdistribution2008/x64Version";
            redistribution2010XmlNode = "/SoftwareList/Windows8/Cdistribution2010/x64RegistryKey";
            redistribution2010VersionNode = "/SoftwareList/Windows8/Cdistribution2010/x64Version";
            redistribution2013XmlNode = "/SoftwareList/Windows8/Cdistribution2013/x64RegistryKey";
            redistribution2013VersionNode = "/SoftwareList/Windows8/Cdistribution2013/x64Version";
            redistribution2015XmlNode = "/SoftwareList/Windows8/Cdistribution2015/x64RegistryKey";
            redistribution2015VersionNode = "/SoftwareList/Windows8/Cdistribution2015/x64Version";
            dotNetFrameworkXmlNode = "/SoftwareList/Windows8/DotNetFrameWork";
            dotNetFrameworkHotFixXmlNode = "/SoftwareList/Windows8/WindowsHotFix/x64RegistryKey";
            hotFixKBXmlNode = "/SoftwareList/Windows8/WindowsHotFix/HotFixKB";
            SPXmlNode = "/SoftwareList/Windows8/SP";
        }

        /// <summary>
        /// This method is used set the xml node to read details of Windows10 x86.
        /// </summary>
        public static void InitializeWindows10x86Node()
        {
            redistribution2008XmlNode = "/SoftwareList/Windows10/Cdistribution2008/x86RegistryKey";
            redistribution2008VersionNode = "/SoftwareList/Windows10/Cdistribution2008/x86Version";
            redistribution2010XmlNode = "/SoftwareList/Windows10/Cdistribution2010/x86RegistryKey";
            redistribution2010VersionNode = "/SoftwareList/Windows10/Cdistribution2010/x86Version";
            redistribution2013XmlNode = "/SoftwareList/Windows10/Cdistribution2013/x86RegistryKey";
            redistribution2013VersionNode = "/SoftwareList/Windows10/Cdistribution2013/x86Version";
            redistribution2015XmlNode = "/SoftwareList/Windows10/Cdistribution2015/x86RegistryKey";
            redistribution2015VersionNode = "/SoftwareList/Windows10/Cdistribution2015/x86Version";
            dotNetFrameworkXmlNode = "/SoftwareList/Windows10/DotNetFrameWork";
            dotNetFrameworkHotFixXmlNode = "/SoftwareList/Windows10/WindowsHotFix/x86RegistryKey";
            hotFixKBXmlNode = "/SoftwareList/Windows10/WindowsHotFix/HotFixKB";
            SPXmlNode = "/SoftwareList/Windows10/SP";
        }


        /// <summary>
        /// This method is used set the xml node to read details of Windows10 x64.
        /// </summary>
        public static void InitializeWindows10x64Node()
        {
            redistribution2008XmlNode = "/SoftwareList/Windows10/Cdistribution2008/x64RegistryKey";
            redistribution2008VersionNode = "/SoftwareList/Windows10/Cdistribution2008/x64Version";
            redistribution2010XmlNode = "/SoftwareList/Windows10/Cdistribution2010/x64RegistryKey";
            redistribution2010VersionNode = "/SoftwareList/Windows10/Cdistribution2010/x64Version";
            redistribution2013XmlNode = "/SoftwareList/Windows10/Cdistribution2013/x64RegistryKey";
            redistribution2013VersionNode = "/SoftwareList/Windows10/Cdistribution2013/x64Version";
            redistribution2015XmlNode = "/SoftwareList/Windows10/Cdistribution2015/x64RegistryKey";
            redistribution2015VersionNode = "/SoftwareList/Windows10/Cdistribution2015/x64Version";
            dotNetFrameworkXmlNode = "/SoftwareList/Windows10/DotNetFrameWork";
            dotNetFrameworkHotFixXmlNode = "/SoftwareList/Windows10/WindowsHotFix/x64RegistryKey";
            hotFixKBXmlNode = "/SoftwareList/Windows10/WindowsHotFix/HotFixKB";
            SPXmlNode = "/SoftwareList/Windows10/SP";
        }

        /// <summary>
        /// This method is used set the xml node to read details of Windows11 x86.
        /// </summary>
        public static void InitializeWindows11x86Node()
        {
            redistribution2008XmlNode = "/SoftwareList/Windows11/Cdistribution2008/x86RegistryKey";
            redistribution2008VersionNode = "/SoftwareList/Windows11/Cdistribution2008/x86Version";
            redistribution2010XmlNode = "/SoftwareList/Windows11/Cdistribution2010/x86RegistryKey";
            redistribution2010VersionNode = "/SoftwareList/Windows11/Cdistribution2010/x86Version";
            redistribution2013XmlNode = "/SoftwareList/Windows11/Cdistribution2013/x86RegistryKey";
            redistribution2013VersionNode = "/SoftwareList/Windows11/Cdistribution2013/x86Version";
            redistribution2015XmlNode = "/SoftwareList/Windows11/Cdistribution2015/x86RegistryKey";
            redistribution2015VersionNode = "/SoftwareList/Windows11/Cdistribution2015/x86Version";
            dotNetFrameworkXmlNode = "/SoftwareList/Windows11/DotNetFrameWork";
            dotNetFrameworkHotFixXmlNode = "/SoftwareList/Windows11/WindowsHotFix/x86RegistryKey";
            hotFixKBXmlNode = "/SoftwareList/Windows11/WindowsHotFix/HotFixKB";
            SPXmlNode = "/SoftwareList/Windows11/SP";
        }


        /// <summary>
        /// This method is used set the xml node to read details of Windows11 x64.
        /// </summary>
        public static void InitializeWindows11x64Node()
        {
            redistribution2008XmlNode = "/SoftwareList/Windows11/Cdistribution2008/x64RegistryKey";
            redistribution2008VersionNode = "/SoftwareList/Windows11/Cdistribution2008/x64Version";
            redistribution2010XmlNode = "/SoftwareList/Windows11/Cdistribution2010/x64RegistryKey";
            redistribution2010VersionNode = "/SoftwareList/Windows11/Cdistribution2010/x64Version";
            redistribution2013XmlNode = "/SoftwareList/Windows11/Cdistribution2013/x64RegistryKey";
            redistribution2013VersionNode = "/SoftwareList/Windows11/Cdistribution2013/x64Version";
            redistribution2015XmlNode = "/SoftwareList/Windows11/Cdistribution2015/x64RegistryKey";
            redistribution2015VersionNode = "/SoftwareList/Windows11/Cdistribution2015/x64Version";
            dotNetFrameworkXmlNode = "/SoftwareList/Windows11/DotNetFrameWork";
            dotNetFrameworkHotFixXmlNode = "/SoftwareList/Windows11/WindowsHotFix/x64RegistryKey";
            hotFixKBXmlNode = "/SoftwareList/Windows11/WindowsHotFix/HotFixKB";
            SPXmlNode = "/SoftwareList/Windows11/SP";
        }

        /// <summary>
        /// Method to get Menu Process architecture from xml file
        /// </summary>
        /// <returns></returns>
        public static string MenuProcessArchitecture()
        {
            string menuProcessArch = string.Empty;
            try
            {
                // A null or empty value falls through and the initial empty string is returned. An
                // exception also returns the empty string, after it is logged.
                string val = XmlConfigurationManager.GetXmlInnerText(menuProcessArchitectureXmlNode);

                if (!string.IsNullOrEmpty(val))
                {
                    return menuProcessArch = val;
                }
                
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

            return menuProcessArch;
        }

        /// <summary>
        /// Method to check whether the Windows OS service pack version is compatible
        /// </summary>
        /// <returns></returns>
        public static bool ValidateWindowsSpVersion()
        {
            try
            {
                // The comparison is an exact, case-sensitive string equality. Any exception,
                // including one from reading the XML, is logged and reported as false, which
                // ValidateOS shows as an update being required.
                return Environment.OSVersion.ServicePack.ToString().Equals(XmlConfigurationManager.GetXmlInnerText(SPXmlNode).ToString());
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Method to get the sub key Name under the specified registry key 
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns></returns>
        public static List<string> GetDistributionRegistryKey(string keyName)
        {
            List<string> subKeyNames = new List<string>();
            try
            {
                // A missing key gives an empty list without logging, while an exception is logged
                // and also gives an empty list. The opened key is not closed here.
                RegistryKey subKey = Registry.LocalMachine.OpenSubKey(keyName);
                if (subKey != null)
                {
                    return subKeyNames = (subKey.GetSubKeyNames()).ToList();
                }

            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            return subKeyNames;
        }



        /// <summary>
        /// Method to get the DotNet Hot Fix from registry key
        /// </summary>
        /// <returns></returns>
        public static List<string> GetDotNetHotFix()
        {
            List<string> dotNetHotFixNames = new List<string>();
            try
            {
                // The edition tests use upper-cased literals because WindowsEdition is already
                // upper case.
                string windowsOS = WindowsEdition;

                // XP editions, and other listed editions on a 32-bit OS, read the native
                // Microsoft\Updates key. Other listed editions on a 64-bit OS read the Wow6432Node copy.
                if (windowsOS.Contains("Windows XP".ToUpper()))
                {
                    //checking whether the SubKeyNames contais "Updates"
                    if ((GetRegistryKey("SOFTWARE\\Microsoft").GetSubKeyNames()).ToList().Contains("Updates"))
                    {
                        //checking whether the SubKey Names contais "Microsoft .NET Framework 4 Client Profile"
                        if ((GetRegistryKey("SOFTWARE\\Microsoft\\Updates").GetSubKeyNames()).ToList().Contains("Microsoft .NET Framework 4 Client Profile"))
                        {
                            // The key actually enumerated comes from the XML path chosen by
                            // InitializeXmlNode. The two Contains checks above only gate whether
                            // that lookup happens at all.
                            RegistryKey subKeyName = GetRegistryKey(XmlConfigurationManager.GetXmlInnerText(dotNetFrameworkHotFixXmlNode));
                            if (subKeyName != null)
                            {
                                dotNetHotFixNames = (subKeyName.GetSubKeyNames()).ToList();
                            }
                            else
                            {
                                LogNut.LogManager.LogError("Windows XP SOFTWARE\\Microsoft\\Updates\\Microsoft .NET Framework 4 Client Profile registry key does not exist at xml " + dotNetFrameworkHotFixXmlNode);
                            }
                        }
                    }
                }
                else if (windowsOS.Contains("Windows 7".ToUpper()) || windowsOS.Contains("Windows Embedded".ToUpper()) ||
                    windowsOS.Contains("Windows 8".ToUpper()) || windowsOS.Contains("Windows 10".ToUpper()) ||
                    windowsOS.Contains("Windows 11".ToUpper()))
                {
                    //checking whether the SubKeyNames contais "Updates"
                    if ((GetRegistryKey(Environment.Is64BitOperatingSystem ? "SOFTWARE\\Wow6432Node\\Microsoft" : "SOFTWARE\\Microsoft").GetSubKeyNames()).ToList().Contains("Updates"))
                    {
                        //checking whether the SubKey Names contais "Microsoft .NET Framework 4 Client Profile"
                        if ((GetRegistryKey(Environment.Is64BitOperatingSystem ? "SOFTWARE\\Wow6432Node\\Microsoft\\Updates" : "SOFTWARE\\Microsoft\\Updates").GetSubKeyNames()).ToList().Contains("Microsoft .NET Framework 4 Client Profile"))
                        {
                            // If a parent key is missing, GetRegistryKey returns null and the
                            // chained GetSubKeyNames throws. The catch below then leaves the list
                            // empty, so every expected KB later counts as missing.
                            RegistryKey subKeyName = GetRegistryKey(XmlConfigurationManager.GetXmlInnerText(dotNetFrameworkHotFixXmlNode));
                            if (subKeyName != null)
                            {
                                dotNetHotFixNames = (subKeyName.GetSubKeyNames()).ToList();
                            }
                            else
                            {
                                LogNut.LogManager.LogError("Windows SOFTWARE\\Wow6432Node\\Microsoft\\Updates\\Microsoft .NET Framework 4 Client Profile registry key does not exist at xml" + dotNetFrameworkHotFixXmlNode);
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            return dotNetHotFixNames;
        }

        /// <summary>
        /// Method to Compare two lists and return a list of items which are in set2, but not set1 
        /// </summary>
        /// <param name="set1"></param>
        /// <param name="set2"></param>
        /// <returns></returns>
        public static List<string> CompareList(IEnumerable<string> set1, IEnumerable<string> set2)
        {
            List<string> missingHotFix = new List<string>();
            try
            {
                // Except yields the distinct items of set2 that are absent from set1, in the order
                // they first appear in set2, using case-sensitive string equality. For example,
                // set1 {KB1, KB2} and set2 {KB2, KB3, KB3} give {KB3}. A null argument throws, is
                // logged, and gives an empty list.
                missingHotFix = set2.Except(set1).ToList();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            return missingHotFix;
        }



        /// <summary>
        /// Method to validate the dot net hot fix
        /// </summary>
        /// <returns></returns>
        public static bool ValidateDotNetHotFix()
        {
            bool result = false;
            try
            {
                // An empty expected list means nothing is required, so the check passes without
                // reading the registry at all.
                if (XmlConfigurationManager.GetXmlInnerTextToList(hotFixKBXmlNode).Count == 0)
                {
                    return true;
                }

                // The list is read a second time here instead of reusing the count query above.
                IEnumerable<string> hotfixKBListInXml = XmlConfigurationManager.GetXmlInnerTextToList(hotFixKBXmlNode);

                // The check passes only when every expected KB appears among the installed sub-key
                // names. An exception leaves result at false.
                if (CompareList(GetDotNetHotFix(), hotfixKBListInXml).Count > 0)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            return result;
        }


        /// <summary>
        /// Method to get the missing .Net Hot Fix version(s)
        /// </summary>
        /// <returns></returns>
        public static List<string> GetMissingHotFixVersion()
        {
            List<string> result = new List<string>();
            try
            {
                List<string> actual = GetDotNetHotFix();
                IEnumerable<string> expected = XmlConfigurationManager.GetXmlInnerTextToList(hotFixKBXmlNode);
                // This repeats the comparison done by ValidateDotNetHotFix but returns the missing
                // names themselves, so ValidateHotfixes can list them.
                result = CompareList(actual, expected);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            return result;
        }

        /// <summary>
        /// Method to check all the dependants are validated and their summary information is returned 
        /// as a list of summary lines.
        /// </summary>
        /// <param name="redistPath"></param>
        /// <returns></returns>
        public static List<string> GetScanSummaryToList(string redistPath)
        {
            List<string> systemInfo = new List<string>();
            string menuProcessArchitecture = string.Empty;

            try
            {
                // This must run first, because it calls InitializeXmlNode, which sets the node
                // paths used by the framework and hotfix steps that follow.
                ValidateOS(ref menuProcessArchitecture, ref systemInfo);

                // If a step throws, the outer catch skips every later step, and the lines gathered
                // so far are still returned.
                DotNetValidation(ref systemInfo);

                ValidateHotfixes(ref systemInfo);

                // This step catches its own exceptions and its boolean result is not used here.
                // Its lines carry [FAILED] or [ERROR] rather than [Update Required].
                ValidateRegistryEntry(ref systemInfo);

                // This receives the cache path but adds nothing to systemInfo.
                // GetValidationFailedList reads SystemChecker.Systems after this scan has run.
                SystemChecker.ValidateRedistributables(redistPath);

                LogNut.LogManager.Log("Validations finished.");
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            return systemInfo;
        }

        private static void ValidateOS(ref string menuProcessArchitecture, ref List<string> systemInfoBuilder)
        {
            LogNut.LogManager.Log("Validating the OS...");
            // This refreshes the shared node fields from WindowsEdition and the OS bitness before
            // any node-dependent check runs.
            InitializeXmlNode();
            menuProcessArchitecture = MenuProcessArchitecture();
            // The edition line is always added with [PASSED]. The service pack line below is the
            // only outcome this method decides.
            string summary = $"{WindowsEdition} [PASSED]";
            systemInfoBuilder.Add(summary);

            // Get required SP version from XML
            if (ValidateWindowsSpVersion())
            {
                // On success the line reports the running service pack. On failure it reports the
                // value the XML expects instead.
                summary = $"Windows Service Pack Updated {Environment.OSVersion.ServicePack.ToString()} is installed [PASSED]";
            }
            else
            {
                summary = $"Windows Service Pack not updated  {XmlConfigurationManager.GetXmlInnerText(SPXmlNode)}. [Update Required]";
            }

            systemInfoBuilder.Add(summary);
            LogNut.LogManager.Log(summary);
        }

        private static void DotNetValidation(ref List<string> systemInfoBuilder)
        {
            // This only forwards to DotNetValidationModern, so the framework check has a single
            // implementation.
            DotNetValidationModern(ref systemInfoBuilder);
        }

        private static void DotNetValidationModern(ref List<string> systemInfoBuilder)
        {
            LogNut.LogManager.Log("Validating the .NET Framework...");
            // Entries are split on commas without trimming, so each piece is matched exactly as
            // written, spaces included.
            string[] websitePlatformFrameWork = XmlConfigurationManager.GetXmlInnerText(dotNetFrameworkXmlNode).Split(',');

            // Get the installed frameworks
            List<string> installedFrameWorks = new List<string>();
            // A missing framework setup key makes GetFrameworks throw. This method does not catch
            // that, so it ends the scan in GetScanSummaryToList's catch.
            GetFrameworks(ref installedFrameWorks);

            // Find a match for the required version
            foreach (string reqVer in websitePlatformFrameWork)
            {
                LogNut.LogManager.Log("Checking for required framework: " + reqVer);
                bool found = false;

                // Check whether match found with installed frameworks
                foreach (string installedVer in installedFrameWorks)
                {
                    LogNut.LogManager.Log("Found installed framework: " + installedVer);
                    // A match is a substring test against the formatted installed entries, and the
                    // first hit wins. With Release 528040, a required "v4.5" first matches "v4
                    // Full v4.5.2", which is the entry reported.
                    if (installedVer.Contains(reqVer))
                    {
                        systemInfoBuilder?.Add(string.Format("Microsoft .Net Framework Version {0} is installed. [PASSED]", installedVer));
                        found = true;
                        break;
                    }
                }

                // Report if no match found
                if (!found)
                {
                    // Each required version produces exactly one line: either the matching
                    // installed entry or an update-required line using the required text itself.
                    systemInfoBuilder?.Add(string.Format("Microsoft .Net Framework Version {0} [Update Required]", reqVer));
                }
            }
        }

        private static void ValidateHotfixes(ref List<string> systemInfoBuilder)
        {
            // When the check passes, one line is added per expected KB from the XML, and an empty
            // expected list adds no lines.
            if (ValidateDotNetHotFix())
            {
                foreach (string hotFixVersion in XmlConfigurationManager.GetXmlInnerTextToList(hotFixKBXmlNode))
                {
                    systemInfoBuilder.Add($".Net Hot Fixes {hotFixVersion} is installed. [PASSED]");
                }
            }
            else
            {
                // On failure only the missing KBs are listed, each tagged with the OS bitness. An
                // exception inside the check also lands here, and every expected KB may then be
                // reported as missing.
                List<string> listHotFixMissing = GetMissingHotFixVersion();
                string arch = string.Empty;

                if (Environment.Is64BitOperatingSystem)
                {
                    arch = "x64";
                }
                else
                {
                    arch = "x86";
                }

                foreach (string missingHotfix in listHotFixMissing)
                {
                    systemInfoBuilder.Add($"Microsoft .Net hot fix {missingHotfix}-{arch} [Update Required]");
                }
            }
        }

        public static bool ValidateRegistryEntry(ref List<string> systemInfoBuilder)
        {
            LogNut.LogManager.Log("Validating registry key...");
            string FAIL_SUMMARY_MSG = "[FAILED]";
            try
            {
                // These XML reads happen before the empty-key test. A failure while reading them
                // goes to the catch and produces an [ERROR] line.
                string REG_ENTRY_KEY = XmlConfigurationManager.GetXmlInnerText(REG_ENTRY_KEY_XML_NODE).ToString();
                string REG_ENTRY_NAME = XmlConfigurationManager.GetXmlInnerText(REG_ENTRY_NAME_XML_NODE).ToString();

                // An empty key in the configuration turns this check off: it passes and adds no
                // line.
                if (REG_ENTRY_KEY == "")
                {
                    return true;
                }

                string REG_ENTRY_VALUE = XmlConfigurationManager.GetXmlInnerText(REG_ENTRY_VALUE_XML_NODE).ToString();

                // The using block disposes the opened key on every path out, including the early
                // returns.
                using (RegistryKey openReg = Registry.LocalMachine.OpenSubKey(REG_ENTRY_KEY))
                {
                    if (openReg == null)
                    {
                        LogNut.LogManager.LogError("Could not find registry key (got null)");
                        string failMessage = XmlConfigurationManager.GetXmlInnerText(REG_ENTRY_FAIL_XML_NODE).ToString();
                        systemInfoBuilder.Add(string.Format("{0} {1}", failMessage, FAIL_SUMMARY_MSG));
                        return false;
                    }

                    // The "*Not Found*" default marks a missing value name. A stored DWORD of 1
                    // becomes "1" through ToString, so the XML value "1" would match it.
                    string keyValue = openReg.GetValue(REG_ENTRY_NAME, "*Not Found*").ToString();

                    LogNut.LogManager.Log($"Registry value of {REG_ENTRY_KEY}: {keyValue}");

                    // The comparison is exact and case-sensitive. Only an equal value yields the
                    // configured pass message and a true result.
                    if (keyValue == REG_ENTRY_VALUE)
                    {
                        string passMessage = XmlConfigurationManager.GetXmlInnerText(REG_ENTRY_MSG_XML_NODE).ToString();
                        systemInfoBuilder.Add(string.Format("{0} [PASSED]", passMessage));
                        return true;
                    }
                    else if (keyValue == "*Not Found*" || keyValue == null)
                    {
                        string failMessage = XmlConfigurationManager.GetXmlInnerText(REG_ENTRY_FAIL_XML_NODE).ToString();
                        systemInfoBuilder.Add(string.Format("{0} {1}", failMessage, FAIL_SUMMARY_MSG));
                    }
                    else
                    {
                        string failMessage = XmlConfigurationManager.GetXmlInnerText(REG_ENTRY_FAIL_XML_NODE).ToString();
                        // A value that exists but differs is reported on a second line after the
                        // failure message, so the summary shows what was actually found.
                        systemInfoBuilder.Add(string.Format("{0}\n{1} {2}", failMessage, keyValue, FAIL_SUMMARY_MSG));
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                string failMessage = XmlConfigurationManager.GetXmlInnerText(REG_ENTRY_FAIL_XML_NODE).ToString();
                // The whole exception text is embedded in the summary line, and the method falls
                // through to return false.
                systemInfoBuilder.Add(string.Format("{0}:\n{1} [ERROR]", failMessage, ex));
            }

            return false;
        }

        private static void GetFrameworks(ref List<string> versions)
        {
            LogNut.LogManager.Log("Searching for .NET Framework installations...");
            // Registry.LocalMachine is opened through this root to reach the framework setup key,
            // and the root is not disposed here.
            RegistryKey root = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, "");
            using (RegistryKey netFramework = root.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\"))
            {
                // A missing NDP key makes OpenSubKey return null. The subsequent GetSubKeyNames
                // call then throws, and nothing here catches it.
                FindDotNetVersionsModern(netFramework, ref versions);
            }
        }

        private static void FindDotNetVersionsModern(RegistryKey ndpKey, ref List<string> versions)
        {
            LogNut.LogManager.Log("Searching Framework versions...");
            int Release;
            string version, SP, Install;

            foreach (string versionKeyName in ndpKey.GetSubKeyNames())
            {
                // Only sub-keys whose names start with "v" are read, and any name containing
                // "v4.0" is skipped, so the "v4" key is still examined.
                if (versionKeyName.StartsWith("v") && !(versionKeyName.Contains("v4.0")))
                {
                    RegistryKey versionKey = ndpKey.OpenSubKey(versionKeyName);
                    // The cast requires Version to be a string value when present. A different
                    // registry type throws an InvalidCastException out of the scan.
                    version = (string)versionKey.GetValue("Version", "");
                    SP = versionKey.GetValue("SP", "").ToString();
                    Install = versionKey.GetValue("Install", "").ToString();

                    // The "Client" key detected for .NET 2.0 & .NET 3.0, so we have to look inside those keys
                    if (Install == "")
                    {
                        // An empty Install value adds the key name with its Version, even when
                        // Version itself is empty, as in "v4 ".
                        versions.Add(versionKeyName + " " + version);
                    }
                    else if (SP != "" && Install == "1")
                    {
                        // With Install "1" and an SP value, an entry such as "v3.5 SP1 <version>"
                        // is added. With Install "1" but no SP value, nothing is added at this
                        // level.
                        versions.Add(versionKeyName + " SP" + SP + " " + version);
                    }

                    // A version key that has no Version value of its own is expanded into its
                    // sub-keys, and each sub-key is read the same way.
                    if (!(version != ""))
                    {
                        foreach (string subKeyName in versionKey.GetSubKeyNames())
                        {
                            RegistryKey subKey = versionKey.OpenSubKey(subKeyName);
                            // Version is taken from the sub-key, but SP is replaced only when that
                            // Version is present. Otherwise SP keeps the value from the parent or
                            // from the previous sub-key.
                            version = (string)subKey.GetValue("Version", "");

                            if (version != "")
                            {
                                SP = subKey.GetValue("SP", "").ToString();
                            }

                            Install = subKey.GetValue("Install", "").ToString();
                            string releaseValue = subKey.GetValue("Release", "").ToString();

                            // Sub-keys without a Release value use the older Install/SP format,
                            // and continue skips the release table.
                            if (string.IsNullOrEmpty(releaseValue))
                            {
                                if (Install == "") // Detected .NET 4.0
                                {
                                    versions.Add(versionKeyName + " " + version);
                                }
                                else if (Install == "1")
                                {
                                    if (SP != "")
                                    {
                                        versions.Add(versionKeyName + " " + subKeyName + " " + "SP" + SP + " " + version);
                                    }
                                    else
                                    {
                                        versions.Add(versionKeyName + " " + subKeyName + " " + version);
                                    }
                                }

                                // Without this continue, Convert.ToInt32 below would be given an
                                // empty string.
                                continue;
                            }

                            // The release number is listed under every version whose threshold it
                            // reaches, highest first, so a required version is met by a later one
                            // too. For example, Release 528040 gives "v4 Full v4.8", "v4 Full
                            // v4.7.2" and so on down to "v4 Full v4.5", and anything below 378389 is
                            // reported as "Release = <number>".
                            Release = Convert.ToInt32(releaseValue);
                            // The two arrays are parallel and sorted from highest to lowest, so
                            // index i pairs a threshold with its label. For example, Release
                            // 394802 adds six entries, from v4.6.2 down to v4.5. A non-numeric
                            // Release makes Convert.ToInt32 throw out of the scan.
                            int[] releases = { 533320, 528040, 461808, 461308, 460798, 394802, 394254, 393295, 379893, 379675, 378389 };
                            string[] releaseVersions = { "v4.8.1", "v4.8", "v4.7.2", "v4.7.1", "v4.7", "v4.6.2", "v4.6.1", "v4.6", "v4.5.2", "v4.5.1", "v4.5" };
                            for (int i = 0; i < releases.Length; i++)
                            {
                                if (Release >= releases[i])
                                {
                                    versions.Add(versionKeyName + " " + subKeyName + " " + releaseVersions[i]);
                                }
                            }
                            // Any value below the lowest threshold matches no label, so the raw
                            // number is reported instead.
                            if (Release < 378389)
                            {
                                versions.Add(versionKeyName + " " + subKeyName + " Release = " + releaseValue);
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Method to generate a list of failed depenedencies to install to prevent MSI 
        /// elevation/repair prompts caused by deploying service-side dependencies via MSI packaging.
        /// </summary>
        /// <param name="redistPath">The directory where dependency packages are to be cached.</param>
        /// <returns>List<string> of dependencies that are failing and need to be installed.</returns>
        public static List<string> GetValidationFailedList(string redistPath)
        {
            List<string> failedSummary = new List<string>();
            try
            {
                foreach (string eachLineInStringList in GetScanSummaryToList(redistPath))
                {
                    // Only lines tagged [Update Required] are kept. Registry-entry lines use
                    // [FAILED] or [ERROR] and are never part of this list.
                    if (eachLineInStringList.Contains("[Update Required]"))
                    {
                        failedSummary.Add(eachLineInStringList);
                    }
                }

                // Check SoftwareDetector Redists
                foreach (RedistInfo system in SystemChecker.Systems)
                {
                    // This loop runs after GetScanSummaryToList, which has already called
                    // SystemChecker.ValidateRedistributables with the same path.
                    if (!system.IsInstalled)
                    {
                        // The display text is joined to the tag with no space in between, unlike
                        // the scan lines above.
                        failedSummary.Add(system.Display + "[Update Required]");
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            // An exception part-way through returns the entries gathered so far rather than an
            // empty list.
            return failedSummary;
        }
    }
}
