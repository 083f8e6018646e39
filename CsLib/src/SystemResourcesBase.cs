using System;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Text.RegularExpressions;
using System.Configuration;
using Microsoft.Win32;
using System.Windows.Controls; 

namespace CsLib
{
	/// <summary>
	/// some resources to be used by both UI and display
	/// we need to have this as a separate library to ensure WinForms execution.
	/// </summary>
    public class SystemResourcesBase
    {
		/// <summary>
		/// Returns null when the file-version attribute is absent or has a segment count other than
		/// 3, 4 or 5. A fifth segment is ignored.
		/// </summary>
		public static string GetAssemblyVersion(Assembly assembly)
		{
			AssemblyFileVersionAttribute attribute = (AssemblyFileVersionAttribute)
															(Attribute.GetCustomAttribute(assembly,
																typeof(AssemblyFileVersionAttribute)));
			string version = null;

			if (attribute != null)
			{
				string[] splits = attribute.Version.Split('.');
				if( (splits.Length == 5) || (splits.Length == 4))
				{
                    // and the letters are in the 4th item
                    int firstInt;
                    int secondInt = Convert.ToInt32(splits[3]);
                    int versionDash = secondInt % 100;
                    secondInt = (secondInt - versionDash) / 100;
                    secondInt = 65 + secondInt;
                    firstInt = Convert.ToInt32(splits[0]);

                    // Codes 90 and 122 are 'Z' and 'z'. Either one drops the letter and number,
                    // leaving just "major.minor.build".
                    if(secondInt == 122 ||(secondInt == 90) )
                    {
                        version = firstInt.ToString() +
                                 "." + splits[1] + "." + splits[2];
                    }
                    else
                    { 
                       string letter = Convert.ToChar(secondInt).ToString();
                       string db = versionDash.ToString();
                       // Pads the number to two digits, so 7 becomes "07".
                       if (versionDash < 10)
                       {
                           db = "0" + db;
                       }
                       version = firstInt.ToString() +
								 "." + splits[1] + "." + splits[2] + letter + db; 
                    }
				}
				else if( splits.Length == 3)
				{
					// With three segments the text is passed through unchanged, with no numeric
					// parsing.
					version = splits[0] + "." + splits[1] + "." + splits[2];
				}


			}
			return version;

		}

        /// <summary>
        /// return the date and time that the current build occured
        /// taken from the last write time of the executing assembly
        /// </summary>
        /// <param name="date">return MMM d yyyy</param>
        /// <param name="time">return HH:mm:ss</param>
        public static void GetAssemblyBuildInfo(out string date, out string time)
        { 
            try
            {
                // The file's last write time stands in for the build time. Copying or touching the
                // file changes it.
                DateTime lastBuildDate = File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location);
                string sDatePattern = "MMM d yyyy";
                string sTimePattern = "HH:mm:ss";
                // A day below 10 gets two spaces before it, so the day field is always two
                // characters wide. The month name follows the current culture.
                if (lastBuildDate.Day < 10)
                {
                    sDatePattern = "MMM  d yyyy";
                }
                date = lastBuildDate.Date.ToString(sDatePattern);
                time = lastBuildDate.ToString(sTimePattern);
            }
            catch (Exception )
            {
                date = null;
                time= null;
                // Any failure reaches the caller. The nulls only matter if the caller ignores the
                // exception.
                throw;
            }
        }

        /// <summary>
        /// attempts to pull version from the build- number file- if the build number matches the configured one
        /// return the version, otherwise BUDDY BUILD
        /// </summary>
        /// <param name="file">The configured version file file</param>
        /// <returns>BUDDY BUILD if the file is missing, empty or does not match</returns>
        public static string GetVersionFromFile( string file)
        {
            try
            {
                string version = "";
                bool hasException = false;
                if (!( File.Exists(file)))
                {
                    hasException = true;
                }
                else
                {

                    string contents = File.ReadAllText(file);
                    if (contents == "")
                    {
                        hasException = true;
                    }
                    else
                    {
                        // Only the first "digits=non-space" occurrence is used, and the digits may
                        // be empty. If nothing matches, both groups are empty and the result is
                        // BUDDY BUILD.
                        Regex pattern = new Regex(@"([0-9]*)[=](\S*)");
                        Match match = pattern.Match(contents);
                        string number = match.Groups[1].Value;
                        version = match.Groups[2].Value;
                        if (version == "")
                        {
                            hasException = true;
                        }
                        else
                        {
                            // does the file build number match the AppSettings number
                            string appBuild = ConfigurationManager.AppSettings["BuildNumber"];
                            // A missing BuildNumber setting gives null, which never equals the
                            // matched string, so the result is BUDDY BUILD.
                            if (number != appBuild)
                            {
                                hasException = true;
                            }
                        }
                    }
                }
                if (hasException)
                {
                    version = "BUDDY BUILD";
                }
                else
                {
                    // Keeps only the text before the first 'z', so "1.2.3z" becomes "1.2.3".
                    if ( version.Contains(Convert.ToString('z')))
                    {
                        version = version.Split('z')[0];
                    }
                }
                return version;
            }
            catch (Exception )
            {
                // Read errors, such as access denied, propagate. They do not become BUDDY BUILD.
                throw; 
            }
        }
        /// <summary>
        /// convert an ipv4 address to a double
        /// </summary>
        /// <param name="myIP"></param>
        /// <returns></returns>
        public static Double IPAddressToDouble(string myIP)
		{

			double theips = 0;
			string[] theIPnums =null;

			// Only "" gives 0. A null input reaches Split and throws. Fewer than four parts, or
			// non-numeric parts, also throw, and parts past the fourth are ignored.
			if (myIP != "")
			{
                theIPnums = myIP.Split('.');
				theips = int.Parse(theIPnums[0])
						+ int.Parse(theIPnums[1]) * 256
						+ int.Parse(theIPnums[2]) * 65536
						+ int.Parse(theIPnums[3]) * 16777216.0; 
			}
			else
			{
				theips = 0;
			}

			return theips;
        }

        /// <summary>
        /// return the registry subnet mask from the registry and return the first one if it is multistring
        /// </summary>
        /// <returns>string with subnetmask in ipv4 102.102.102.102 notation or empty string on failure</returns>
        public static string GetSubnetMask()
        {
            string subnetMask =null;
            string registryPath = null;
            string netkey = null;
            registryPath = @"SYSTEM\ControlSet001\Services\E100B1\Parameters\Tcpip";
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(registryPath); 
            if( rk != null)
            {
                // EnableDHCP selects between the DHCP-assigned value and the static value.
                if (rk.GetValue("EnableDHCP", "").ToString() == "1")
                    netkey = "DhcpSubnetMask";
                else
                    netkey = "SubnetMask";
                // The chosen value must exist, because GetValueKind throws when it is absent. An
                // empty multi-string array throws on [0].
                if (rk.GetValueKind(netkey) == RegistryValueKind.MultiString)
                    subnetMask = ((string[])rk.GetValue(netkey, ""))[0];
                else
                    subnetMask = rk.GetValue(netkey, "").ToString();
            }
            else
            {
                // A missing key gives "", not null.
                subnetMask = ""; 
            }
            return subnetMask;
        }

        /// <summary>
        /// return the registry gateway from the registry and return the first one if it is multistring
        /// </summary>
        /// <returns>string with gateway in ipv4 102.102.102.102 notation or empty string on failure</returns>

        public static string GetGateWay()
        {
            string gateway = null;
            string registryPath = null;
            string netkey = null;
            registryPath = @"SYSTEM\ControlSet001\Services\E100B1\Parameters\Tcpip";
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(registryPath);
            if (rk != null)
            {
                // The same DHCP/static choice and the same preconditions apply as in
                // GetSubnetMask.
                if (rk.GetValue("EnableDHCP", "").ToString() == "1")
                    netkey = "DhcpDefaultGateway";
                else
                    netkey = "DefaultGateway";
                if (rk.GetValueKind(netkey) == RegistryValueKind.MultiString)
                    gateway = ((string[])rk.GetValue(netkey, ""))[0];
                else
                    gateway = rk.GetValue(netkey, "").ToString();
            }
            else
            {
                gateway = "";
            }
            return gateway; 
        }
    }
}
