/*
 * These tests run the file-operation managers directly: FTPClient downloads and uploads that are
 * refused or stopped, FTPManager listing, counting and absolute paths, PanelFTPMgrClass downloads
 * and listing parsing, and FileOpsRegMgr's register search. Each test works in its own temporary
 * folder, named with a fresh Guid, and deletes it in a finally block. Tests that need a server
 * start a throttled pyftpdlib process through StartSlowFtpServer and read the port it prints. They
 * kill that process and wait for it to exit before deleting the folder. Private methods are
 * reached through reflection, and the register test swaps a static job item and restores it
 * afterward.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using MMS_Master.Pages.FileOps;
using SharedEnums;
using Xunit;

namespace MMS_Master.Tests
{
    /// <summary>
    /// The file operation pages' managers beneath the pages (a WPF page cannot load here): the FTP
    /// download and upload, the panel's FTP listing and the register files a register job finds.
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
            // On a Unix file system the backslash is part of the name. This is therefore a single
            // file in folder named show\EMEM005.gvr, the same path the client builds.
            string local = destPath + @"\EMEM005.gvr";
            File.WriteAllText(local, "register 5");
            try
            {
                FTPClient client = new FTPClient("user", "password");

                FileOpError result = client.DownloadFile("ftp://127.0.0.1:1/EMEM005.gvr", destPath, string.Empty, false);

                // The download must fail without deleting or overwriting the file that was already
                // there.
                Assert.NotEqual(FileOpError.Success, result);
                Assert.True(File.Exists(local));
                Assert.Equal("register 5", File.ReadAllText(local));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// An FTP server on this machine (Debian's python3-pyftpdlib) serving root, that sends 64 KB
        /// and takes 1 MB a second, so a stop comes while a file is still on its way. Gives its port.
        /// handlerLines, if any, set up the handler before the server starts.
        /// </summary>
        static Process StartSlowFtpServer(string folder, string root, out string port, params string[] handlerLines)
        {
            string script = Path.Combine(folder, "ftpd.py");
            // Writes the server script: a user whose home is the root passed as the first
            // argument, throttling for reads and writes, then any handler lines. Port 0 lets the
            // system choose a free port.
            File.WriteAllText(script, string.Join("\n",
                "import sys",
                "from pyftpdlib.authorizers import DummyAuthorizer",
                "from pyftpdlib.handlers import FTPHandler, ThrottledDTPHandler",
                "from pyftpdlib.servers import FTPServer",
                "authorizer = DummyAuthorizer()",
                "authorizer.add_user('user', 'password', sys.argv[1], perm='elrw')",
                "ThrottledDTPHandler.read_limit = 1048576",
                "ThrottledDTPHandler.write_limit = 65536",
                "FTPHandler.authorizer = authorizer",
                "FTPHandler.dtp_handler = ThrottledDTPHandler",
                string.Join("\n", handlerLines),
                "server = FTPServer(('127.0.0.1', 0), FTPHandler)",
                "print(server.address[1], flush=True)",
                "server.serve_forever()") + "\n");
            // Both paths are quoted so a temporary path containing spaces still reaches the script
            // as a single argument.
            Process ftpd = Process.Start(new ProcessStartInfo("/usr/bin/python3", "\"" + script + "\" \"" + root + "\"")
            {
                UseShellExecute = false, RedirectStandardOutput = true
            });
            // The script prints the port only after the server has bound, so once ReadLine
            // returns, the server is ready to accept connections.
            port = ftpd.StandardOutput.ReadLine();
            return ftpd;
        }

        [Fact]
        public void StoppedDownloadWithAnIntervalIsNotASuccess()
        {
            string folder = Path.Combine(Path.GetTempPath(), "FileOpsTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "frame"));
            // A file of 1 << 20 bytes at 64 KB a second takes about 16 seconds to send, so the
            // stop comes while the download is still running.
            File.WriteAllBytes(Path.Combine(folder, "frame", "CLIP.bin"), new byte[1 << 20]);
            string port;
            Process ftpd = StartSlowFtpServer(folder, Path.Combine(folder, "frame"), out port);
            string destPath = Path.Combine(folder, "show");
            string local = destPath + @"\CLIP.bin";
            try
            {
                FTPClient client = new FTPClient("user", "password");

                Task<FileOpError> download = Task.Run(() => client.DownloadFile("ftp://127.0.0.1:" + port + "/CLIP.bin", destPath, string.Empty, false, 0));
                // The local file appearing shows that the download has started. The test waits for
                // it for at most 10 seconds.
                Assert.True(SpinWait.SpinUntil(() => File.Exists(local), 10000));
                // Set from the test thread while DownloadFile runs on a pool thread.
                client.IsOperationStop = true;

                Assert.True(download.Wait(30000));
                Assert.NotEqual(FileOpError.Success, download.Result);
                // A stopped download must leave no partial file behind.
                Assert.False(File.Exists(local));
            }
            finally
            {
                ftpd.Kill();
                ftpd.WaitForExit();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void StoppedUploadIsNotASuccess()
        {
            string folder = Path.Combine(Path.GetTempPath(), "FileOpsTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "frame"));
            string local = Path.Combine(folder, "CLIP.bin");
            // 32 << 20 bytes at 1 MB a second takes about 32 seconds, so the stop arrives in the
            // middle of the upload.
            File.WriteAllBytes(local, new byte[32 << 20]);
            string port;
            Process ftpd = StartSlowFtpServer(folder, Path.Combine(folder, "frame"), out port);
            try
            {
                FTPClient client = new FTPClient("user", "password");

                Task<bool> upload = Task.Run(() => client.UploadFile(local, "ftp://127.0.0.1:" + port, null, false));
                // The file appearing on the server side shows that the upload has begun.
                Assert.True(SpinWait.SpinUntil(() => File.Exists(Path.Combine(folder, "frame", "CLIP.bin")), 10000));
                client.IsOperationStop = true;

                Assert.True(upload.Wait(30000));
                Assert.False(upload.Result);
            }
            finally
            {
                ftpd.Kill();
                ftpd.WaitForExit();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void FolderItemCountIsItsNumberOfEntries()
        {
            string folder = Path.Combine(Path.GetTempPath(), "FileOpsTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "frame", "LOGS"));
            File.WriteAllText(Path.Combine(folder, "frame", "PANEL.LOG"), "log");
            string port;
            Process ftpd = StartSlowFtpServer(folder, Path.Combine(folder, "frame"), out port);
            try
            {
                // The root contains one folder, LOGS, and one file, PANEL.LOG, so the count is 2.
                Assert.Equal(2, new FTPManager("user", "password").FtpGetNumberOfItemsInFolder("ftp://127.0.0.1:" + port + "/"));
            }
            finally
            {
                ftpd.Kill();
                ftpd.WaitForExit();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void WindowsListingGivesItsFoldersAndFiles()
        {
            // A server that lists as Windows does: date, time, "<DIR>" or the size, then the name.
            string folder = Path.Combine(Path.GetTempPath(), "FileOpsTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "frame", "LOGS"));
            File.WriteAllText(Path.Combine(folder, "frame", "PANEL.LOG"), "log");
            string port;
            // The handler lines add an anonymous user and replace the listing format. Folders get
            // "<DIR>" in the size column and files get 3.
            Process ftpd = StartSlowFtpServer(folder, Path.Combine(folder, "frame"), out port,
                "import os",
                "from pyftpdlib.filesystems import AbstractedFS",
                "authorizer.add_anonymous(sys.argv[1])",
                "class WindowsFS(AbstractedFS):",
                "    def format_list(self, basedir, listing, ignore_err=True):",
                "        for name in listing:",
                "            size = '<DIR>' if self.isdir(os.path.join(basedir, name)) else '3'",
                "            yield ('04-10-10  04:05PM %14s %s\\r\\n' % (size, name)).encode()",
                "FTPHandler.abstracted_fs = WindowsFS");
            try
            {
                FTPManager ftpManager = new FTPManager("user", "password");
                string path = "ftp://127.0.0.1:" + port + "/";

                // The Windows-style lines must be split by that column: LOGS only as a folder and
                // PANEL.LOG only as a file.
                Assert.Equal(new[] { "LOGS" }, ftpManager.GetFTPFolders(path).Select(bin => bin.Name).ToArray());
                Assert.Equal(new[] { "PANEL.LOG" }, ftpManager.GetFTPFiles(path).Select(file => file.Name).ToArray());
            }
            finally
            {
                ftpd.Kill();
                ftpd.WaitForExit();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AbsolutePathClimbsEveryLevelOfTheLoginFolder()
        {
            // The server logs in to /a/b, two levels below its root.
            string folder = Path.Combine(Path.GetTempPath(), "FileOpsTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "frame", "a", "b"));
            string port;
            // NestedFS starts each session in /a/b, two levels below the root.
            Process ftpd = StartSlowFtpServer(folder, Path.Combine(folder, "frame"), out port,
                "from pyftpdlib.filesystems import AbstractedFS",
                "class NestedFS(AbstractedFS):",
                "    def __init__(self, root, cmd_channel):",
                "        AbstractedFS.__init__(self, root, cmd_channel)",
                "        self._cwd = '/a/b'",
                "FTPHandler.abstracted_fs = NestedFS");
            try
            {
                string host = "ftp://127.0.0.1:" + port;

                // %2E%2E is "..", URL-encoded. One is added for each level of /a/b, so two climb
                // from the login folder to the root before /c/CLIP.bin.
                Assert.Equal(host + "/%2E%2E/%2E%2E/c/CLIP.bin", new FTPManager("user", "password").GetAbsolutePath(host + "/c/CLIP.bin"));
            }
            finally
            {
                ftpd.Kill();
                ftpd.WaitForExit();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void PanelDownloadOfAFolderThatCannotBeListedFails()
        {
            // Nothing listens on the port, so the panel's folder cannot be listed.
            string folder = Path.Combine(Path.GetTempPath(), "FileOpsTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // With nothing listening, Download must return false.
                Assert.False(new PanelFTPMgrClass("user", "password").Download("ftp://127.0.0.1:1/logs", folder, false));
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
            // GetList is a non-public instance method. It is called with the listing text and the
            // folder's URL, and returns an FtpFileInfo array.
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
            // Register 5 zero-padded is 005 and register 12 is 012, giving EDPM005 and EDPM012.
            File.WriteAllText(Path.Combine(folder, "EDPM005.dalnonex"), "5");
            File.WriteAllText(Path.Combine(folder, "EDPM012.dalnonex"), "12");
            // mActiveJobQueueItem is static, so its current value is kept here and put back in the
            // finally block for other code.
            FileOpsMgrBase.C_MainJobQueueItem active = FileOpsMgrBase.mActiveJobQueueItem;
            try
            {
                FileOpsRegMgr edpmMgr = new FileOpsRegMgr(1, 999, eFileTypes.kFileTypeExtendedDPRegisters);
                // The job points at folder and lists registers "5,12" for a save of extended DP
                // registers, and the search runs while it is active.
                FileOpsMgrBase.mActiveJobQueueItem = new FileOpsMgrBase.C_MainJobQueueItem(0, folder, E_FileOpsOperation.Saving, edpmMgr,
                    eFileTypes.kFileTypeExtendedDPRegisters, string.Empty, "5,12", 0, false, false,
                    FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeSaving, E_RegFileFlags.kClearRange, 0, false, false, false, false, 0);
                MethodInfo getRegInBundle = typeof(FileOpsRegMgr).GetMethod("GetRegInBundle", BindingFlags.Instance | BindingFlags.NonPublic);

                var registers = (System.Collections.Generic.List<int>)getRegInBundle.Invoke(edpmMgr, new object[] { folder });

                // The order of the returned list is not checked, so it is sorted before being
                // compared.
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
