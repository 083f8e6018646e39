using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using DepAudit.Utils;
using LogNut;
using Microsoft.Win32;

namespace DepAudit {
	/// <summary>
	/// Checks the redistributables of the software list (Redistributables/Redist elements) against
	/// the registry. Systems holds the entries that apply to this OS after the last check.
	/// </summary>
	public static class SystemChecker {
		private const string REDIST_XML_NODE = "/SoftwareList/Redistributables/Redist";
		private const string REDIST_VERSION_VALUE = "Version";

		public static List<RedistInfo> Systems { get; private set; } = new List<RedistInfo>();

		/// <summary>
		/// Reads the redistributables whose OS text is part of the Windows edition (an empty OS
		/// applies everywhere) and marks each installed when its registry key exists with a
		/// Version of at least RedistVersion.
		/// </summary>
		/// <param name="redistPath">The directory where the installers are cached.</param>
		public static void ValidateRedistributables(string redistPath) {
			LogManager.Log("Validating the redistributables...");
			List<RedistInfo> systems = new List<RedistInfo>();
			try {
				foreach (XmlNode node in XmlConfigurationManager.GetXmlNodeList(REDIST_XML_NODE)) {
					RedistInfo info = new RedistInfo(
						os: Attribute(node, "OS"),
						version: Attribute(node, "Version"),
						arch: Attribute(node, "Architecture"),
						display: Attribute(node, "Display"),
						regkey: Attribute(node, "RegKey"),
						installer: Attribute(node, "Installer"),
						args: Attribute(node, "Args"),
						redistVersion: Attribute(node, "RedistVersion"));

					if (!SoftwareDetectorHelper.WindowsEdition.Contains(info.OS.ToUpper())) continue;

					using (RegistryKey key = Registry.LocalMachine.OpenSubKey(info.RegKey)) {
						if (key != null) {
							info.CurrentVersion = key.GetValue(REDIST_VERSION_VALUE, "").ToString();
							info.IsInstalled = IsVersionReached(info.CurrentVersion, info.RedistVersion);
						}
					}

					LogManager.Log(string.Format("{0}: found '{1}', required '{2}', installer {3}",
						info.Display, info.CurrentVersion, info.RedistVersion, Path.Combine(redistPath, info.Installer)));
					systems.Add(info);
				}
			}
			catch (Exception ex) {
				LogManager.LogException(ex);
			}
			Systems = systems;
		}

		private static string Attribute(XmlNode node, string name) {
			return node.Attributes[name]?.Value ?? string.Empty;
		}

		/// <summary>
		/// Versions are compared by their numbers ("v14.0.24215.00" against "14.0.24215"); an
		/// empty required version is met by any found one.
		/// </summary>
		private static bool IsVersionReached(string current, string required) {
			if (string.IsNullOrEmpty(required)) return true;
			Version cur, req;
			if (!Version.TryParse(current.TrimStart('v', 'V'), out cur) || !Version.TryParse(required.TrimStart('v', 'V'), out req)) {
				return false;
			}
			return cur >= req;
		}
	}
}
