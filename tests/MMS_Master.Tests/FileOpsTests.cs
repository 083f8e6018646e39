using System;
using System.IO;
using System.Linq;
using System.Reflection;
using MMS_Master.Pages.FileOps;
using SharedEnums;
using Xunit;

namespace MMS_Master.Tests
{
    /// <summary>
    /// The file operation pages' managers beneath the pages (a WPF page cannot load here): the FTP
    /// download, the panel's FTP listing and the register files a register job finds.
    /// </summary>
    public class FileOpsTests
    {
        [Fact]
        public void RefusedDownloadKeepsTheLocalFileOfThatName()
        {
            // Nothing listens on the port, so the frame refuses the download before any byte
            // arrives. The client joins folder and name with a backslash, as on the menu's machine.
            string folder = Path.Combine(Path.GetTempPath(), "FileOpsTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string destPath = Path.Combine(folder, "show");
            string local = destPath + @"\EMEM005.gvr";
            File.WriteAllText(local, "register 5");
            try
            {
                FTPClient client = new FTPClient("user", "password");

                FileOpError result = client.DownloadFile("ftp://127.0.0.1:1/EMEM005.gvr", destPath, string.Empty, false);

                Assert.NotEqual(FileOpError.Success, result);
                Assert.True(File.Exists(local));
                Assert.Equal("register 5", File.ReadAllText(local));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void PanelListingWithATotalLineGivesItsEntries()
        {
            // A Unix listing as many FTP servers send it, headed by the block count.
            string listing = "total 8\r\n" +
                "drwxr-xr-x   2 user01   ftp             0 Apr 10  2010 LOGS\r\n" +
                "-rw-r--r--   1 user01   ftp          2048 Apr 10  2010 PANEL.LOG\r\n";
            PanelFTPMgrClass panelFtp = new PanelFTPMgrClass("user", "password");
            MethodInfo getList = typeof(PanelFTPMgrClass).GetMethod("GetList", BindingFlags.Instance | BindingFlags.NonPublic);

            PanelFTPMgrClass.FtpFileInfo[] entries = (PanelFTPMgrClass.FtpFileInfo[])getList.Invoke(panelFtp, new object[] { listing, "ftp://127.0.0.1/logs" });

            Assert.NotNull(entries);
            Assert.Equal(new[] { "LOGS", "PANEL.LOG" }, entries.Select(entry => entry.Name).ToArray());
        }

        [Fact]
        public void ExtendedDPRegisterFilesInTheFolderAreFound()
        {
            // The names the register manager gives extended DP register files: EDPM, the
            // register zero-padded to three digits, and their eight-letter extension.
            string folder = Path.Combine(Path.GetTempPath(), "FileOpsTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "EDPM005.dalnonex"), "5");
            File.WriteAllText(Path.Combine(folder, "EDPM012.dalnonex"), "12");
            FileOpsMgrBase.C_MainJobQueueItem active = FileOpsMgrBase.mActiveJobQueueItem;
            try
            {
                FileOpsRegMgr edpmMgr = new FileOpsRegMgr(1, 999, eFileTypes.kFileTypeExtendedDPRegisters);
                FileOpsMgrBase.mActiveJobQueueItem = new FileOpsMgrBase.C_MainJobQueueItem(0, folder, E_FileOpsOperation.Saving, edpmMgr,
                    eFileTypes.kFileTypeExtendedDPRegisters, string.Empty, "5,12", 0, false, false,
                    FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeSaving, E_RegFileFlags.kClearRange, 0, false, false, false, false, 0);
                MethodInfo getRegInBundle = typeof(FileOpsRegMgr).GetMethod("GetRegInBundle", BindingFlags.Instance | BindingFlags.NonPublic);

                var registers = (System.Collections.Generic.List<int>)getRegInBundle.Invoke(edpmMgr, new object[] { folder });

                Assert.Equal(new[] { 5, 12 }, registers.OrderBy(register => register).ToArray());
            }
            finally
            {
                FileOpsMgrBase.mActiveJobQueueItem = active;
                Directory.Delete(folder, true);
            }
        }
    }
}
