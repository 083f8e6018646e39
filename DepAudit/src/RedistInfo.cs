/*
 * Holds what is known about one redistributable: which system and architecture it applies to,
 * where its presence is recorded, which installer and arguments install it, and whether that is
 * done. The installer code reads Installer and Args and sets IsInstalled.
 */
using System;

namespace DepAudit {
	public class RedistInfo {
		public string OS { get; set; }
		public string Version { get; set; }
		public string Architecture { get; set; }
		public string Display { get; set; }
		public string RegKey { get; set; }
		public string Installer { get; set; }
		public string Args { get; set; }
		public string RedistVersion { get; set; }
		public bool IsInstalled { get; set; }
		public string CurrentVersion { get; set; }

		/// <summary>
		/// Every parameter has an empty or false default, so callers can name only the fields they
		/// know.
		/// </summary>
		public RedistInfo(string os = "", string version = "", string arch = "",
			string display = "", string regkey = "", string installer = "",
			string args = "", string redistVersion = "", bool isInstalled = false,
			string currentVersion = "") {
			OS = os;
			Version = version;
			Architecture = arch;
			Display = display;
			RegKey = regkey;
			Installer = installer;
			Args = args;
			IsInstalled = isInstalled;
			RedistVersion = redistVersion;
			CurrentVersion = currentVersion;
		}
	}
}
