/*
 * Installs the prerequisites that failed validation, then any redistributables not yet marked
 * installed. Each failed item is matched by substring against the configured action keys, and each
 * match runs its installer from the Prerequisites folder. Installers run one at a time because
 * each launch waits for its process to exit. The shared process field always holds the most
 * recently started installer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using CsLib;
using DepAudit.Utils;
using LogNut;

namespace DepAudit {
	class DepInstaller {
		private static Process _installerProcess;

		public static void InstallMissingThirdPartySoftware(string redistPath) {
			LogManager.Log("Installing Third Party Software...");

			try {
				const string PrerequPath = "Prerequisites";
				string Prerequ = Path.GetFullPath(PrerequPath);

				List<string> failedList = SoftwareDetectorHelper.GetValidationFailedList(redistPath);

				Dictionary<string, string> actionList = XmlConfigurationManager.GetActionList();

				string winOs = SoftwareDetectorHelper.WindowsEdition;
				foreach (string failedItem in failedList) {
					// For .NET 3.5 on the listed Windows editions the user is told to enable it by
					// hand, and continue skips both the action installers and the redistributable
					// pass for that item.
					if (failedItem.Contains(".Net Framework Version v3.5")) {
						if (winOs.Contains("WINDOWS EMBEDDED")
							|| winOs.Contains("WINDOWS 7") || winOs.Contains("WINDOWS 8") 
							|| winOs.Contains("WINDOWS 10") || winOs.Contains("WINDOWS 11")) {

							GvMessageBox.ShowError("Please Activate .NET 3.5 from the Control Panel:" + Environment.NewLine +
							                       "Open Control Panel, choose 'Programs and Features'" + Environment.NewLine +
							                       "Select 'Turn Windows features on or off'" + Environment.NewLine +
							                       "Check the '.NET Framework 3.5' checkbox" + Environment.NewLine +
																		 "Click OK and installation begins." + Environment.NewLine + Environment.NewLine +
							                       "Menu Auditor cannot install .NET 3.5 on this Operating System.");
							continue;
						}
					}

					LogManager.Log("Installing " + failedItem);

					foreach (KeyValuePair<string, string> act in actionList) {

						LogManager.Log("FailedItem: " + failedItem + " Key: " + act.Key);
						// Matching uses Contains, so one failed item can match several keys and
						// start several installers in turn.
						if (failedItem.Contains(act.Key)) {

							// An action value of "Dir\pkg.msi" splits into ["Dir", "pkg.msi"],
							// giving the argument "/i pkg.msi"; a hot fix takes the third segment
							// instead. A value with too few segments throws, which the general
							// catch logs, ending the whole loop.
							string[] pathSegments = act.Value.Split('\\');

							string installerPath = string.Format("{0}\\{1}", Prerequ, act.Value);

							LogManager.Log("Installer File = " + installerPath);

							_installerProcess = new Process();
							_installerProcess.StartInfo.FileName = installerPath;

							if (failedItem.ToUpper().Contains(".NET FRAMEWORK")) {
								_installerProcess.StartInfo.Arguments = "/passive /promptrestart";
							}
							else if (failedItem.Contains("hot fix")) {
								_installerProcess.StartInfo.Arguments = string.Format("/i {0}", pathSegments[2]);
							}
							else {
								_installerProcess.StartInfo.Arguments = string.Format("/i {0}", pathSegments[1]);
							}

							LogManager.Log("Starting install for file: " + installerPath);
							LogManager.Log("Args: " + _installerProcess.StartInfo.Arguments);

							_installerProcess.Start();

							// Wait for the installer to become idle, then for it to complete...
							int idleWaitMs = 3000;
							// A missing or non-numeric IdleWait makes TryParse fail and set the
							// value to 0, so 3000 ms is restored here.
							if (!int.TryParse(ConfigurationManager.AppSettings.Get("IdleWait"), out idleWaitMs)) {
								idleWaitMs = 3000;
							}

							_installerProcess.WaitForInputIdle(idleWaitMs);
							// No timeout is given, so a hung installer blocks the whole run.
							_installerProcess.WaitForExit();
						}
					}

					// Entries already marked installed are skipped, so calling this once per
					// failed item installs each redistributable only once.
					InstallRedistributables();
				}
			}
			catch (Win32Exception ex) {
				GvMessageBox.ShowError("Installation has been aborted.");
				LogManager.LogException(ex);
				LogManager.Log("Installation has been aborted.");
			}
			catch (Exception ex) {
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Returns false if any exception stops the pass; entries installed before the failure keep
		/// their flag set.
		/// </summary>
		private static bool InstallRedistributables() {
			bool status = true;
			try {
				string pre = Path.GetFullPath("Prerequisites");
				foreach (RedistInfo info in SystemChecker.Systems) {
					if (info.IsInstalled) continue;

					// The installer name appears in both the file path and the "/i" argument,
					// followed by the entry's own arguments.
					_installerProcess = new Process {
						StartInfo = {
							FileName = Path.Combine(pre, info.Installer),
							Arguments = string.Format("/i {0} {1}", info.Installer, info.Args)
						}
					};

					LogManager.Log("Installer File = " + _installerProcess.StartInfo.FileName);
					LogManager.Log("Starting install for file: " + info.Installer);
					LogManager.Log("Args: " + _installerProcess.StartInfo.Arguments);

					_installerProcess.Start();

					// Wait for the installer to become idle, then for it to complete...
					int idleWaitMs = 3000;
					if (!int.TryParse(ConfigurationManager.AppSettings.Get("IdleWait"), out idleWaitMs)) {
						idleWaitMs = 3000;
					}

					_installerProcess.WaitForInputIdle(idleWaitMs);
					_installerProcess.WaitForExit();

					// Set once the installer exits, whatever its exit code, so later passes skip
					// this entry.
					info.IsInstalled = true;
				}
			}
			catch (Exception ex) {
				LogManager.LogException("InstallRedistributables FAILED: " + ex.Message, ex);
				status = false;
			}

			return status;
		}
	}
}
