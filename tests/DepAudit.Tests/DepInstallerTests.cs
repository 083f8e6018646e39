/*
 * Checks that a redistributable found missing is installed by running its installer from the
 * prerequisites folder; the installer is a shell script that writes its own path and arguments to
 * a marker file.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace DepAudit.Tests
{
    public class DepInstallerTests : AuditHost
    {
        [Fact]
        public void MissingRedistributableRunsItsInstallerFromPrerequisites()
        {
            string prerequisites = Directory.CreateDirectory(Path.Combine(Folder, "Prerequisites")).FullName;
            string installer = Path.Combine(prerequisites, "redist-setup.sh");
            string marker = Path.Combine(Folder, "ran.txt");
            File.WriteAllText(installer, "#!/bin/sh\necho \"$0 $@\" > '" + marker + "'\n");
            // The script has to be executable, or the installer run cannot start it.
            Process.Start("chmod", "+x \"" + installer + "\"").WaitForExit();
            WriteList("<Redistributables><Redist OS=\"\" Display=\"Runtime\" RegKey=\"" + RegRoot + "\\Runtime\"" +
                " Installer=\"redist-setup.sh\" Args=\"/quiet\" /></Redistributables>");
            // The list is checked first, and the redistributable is found missing because its
            // registry key was never created.
            SystemChecker.ValidateRedistributables("Prerequisites");

            string cwd = Environment.CurrentDirectory;
            try
            {
                // The relative folder name "Prerequisites" is resolved from the working folder, so
                // the working folder is moved into the test folder and put back afterwards.
                Environment.CurrentDirectory = Folder;
                DepInstaller.InstallMissingThirdPartySoftware("Prerequisites");
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }

            // The script ran from the prerequisites folder with "/i", its own file name and the
            // list's Args.
            Assert.Equal(installer + " /i redist-setup.sh /quiet", File.ReadAllText(marker).Trim());
        }
    }
}
