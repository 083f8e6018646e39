/*
 * Wraps one FTPClient to run image-store file work over FTP. Raw LIST text is split into lines,
 * and its layout (Unix or Windows) is guessed from the first recognisable line. Each line then
 * becomes an FtpFileInfo with a name, extension and full BasePath, which the lookup and walking
 * members work from. Recursive size, delete, copy and rename walks keep an explicit stack of
 * BasePath strings instead of recursing, and check the shared isOpCancelled flag between items.
 * Many operations raise FtpEvent with Progress before and Completed after the client call, and the
 * image-store URL is built from the panel configuration's IP, a configured root path and the
 * current suite number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.NetworkInformation;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using MMS_Master.CustomControls;
using MMS_Master.Utility;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Windows;
using System.Threading;
using LogNut;
using CsLib;
using SharedEnums;
using MMS_Master;

namespace MMS_Master.Pages.FileOps
{
    /// <summary>
    /// Mutable state is the cancel flag, the two wait handles used by the out-of-space prompt and
    /// the event list. FTP traffic goes through the FTPClient made in the constructor, except for
    /// the GetFTP* listing helpers, which use FTPFileBrowserModel.Instance.
    /// </summary>
    public class FTPManager
    {
        #region member objects
        public string systemStorageDirectory = "systemstorage";
        /// <summary>
        /// Checked by the recursive delete and copy walks before each folder and each entry. A walk
        /// that sees it true returns at once and leaves work already done in place. Nothing in this
        /// class resets it to false.
        /// </summary>
        private bool isOpCancelled = false;
        /// <summary>
        /// Created by each constructor and never replaced; every listing, transfer, rename and
        /// delete here goes through it, apart from the GetFTP* helpers.
        /// </summary>
        private FTPClient ftpClient;
        /// <summary>
        /// Auto-reset. In RetryFtpCopyFileToHD the worker thread blocks on it after posting the
        /// out-of-space dialog, and the dialog callback sets it once the user has answered.
        /// </summary>
        private EventWaitHandle threadWaitHandle = new AutoResetEvent(false);
        /// <summary>
        /// Auto-reset. The dialog callback posted by RetryFtpCopyFileToHD waits on it before
        /// showing the prompt, and the worker sets it right after posting, so the prompt starts
        /// only once the worker has reached that point; each Set releases one waiter and resets.
        /// </summary>
        private EventWaitHandle conversionConfirmWaitHandle = new AutoResetEvent(false);

        /// <summary>
        /// Raised synchronously on the thread running the operation, and dropped when there is no
        /// subscriber. A handler exception propagates into the FTP operation that raised it.
        /// </summary>
        public event FtpEventHandler FtpEvent;

        #endregion member objects

        #region public properties
        /// <summary>
        /// Callers set this to stop the stack-based walks; it is separate from the client flag set
        /// by StopOperation.
        /// </summary>
        public bool IsOpCancelled
        {
            get { return isOpCancelled; }
            set { isOpCancelled = value; }
        }
        #endregion public properties

        #region Class methods
        /// <summary>
        /// Only sets the client's own stop flag. It does not set isOpCancelled, so the folder walks
        /// in this class keep looping over their stacks unless IsOpCancelled is set too.
        /// </summary>
        public void StopOperation()
        {
            ftpClient.IsOperationStop = true;
        }

        /// <summary>
        /// Looked up afresh on every read. When the panel connections are missing or are not a
        /// ListPanelConnections, the cast yields null and an empty string comes back, which makes
        /// both image-store path properties return an empty string too.
        /// </summary>
        public string ImageStoreIP
        {
            get
            {
                Devices.ListPanelConnections cfg = SystemResources.Frame.ListCollection.PanelConnections as Devices.ListPanelConnections;
                if (cfg != null)
                {

                    return cfg.SystemConfig.ImageStoreIP;
                }
                else
                    return string.Empty;
            }
        }

        public string ImageStoreFTPRootPath
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                string strPath = string.Empty;
                string id = Devices.Frame.Instance.ResourceModel.ImageStoreRootPath;
                // suite1 is the fallback whenever the suite property is null or holds a value
                // outside the four named IDs.
                SuiteIDType suiteId = SuiteIDType.ID_0;
                string suititemp = "suite1";
                if (SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property != null)
                {
                    // For an integral value, Enum.ToObject does not check that the value is
                    // defined, so an out-of-range number reaches the default branch instead of
                    // throwing.
                    suiteId = (SuiteIDType)Enum.ToObject(typeof(SuiteIDType), SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property);
                    switch (suiteId)
                    {
                        case SuiteIDType.ID_0:
                            suititemp = "suite1";

                            break;
                        case SuiteIDType.ID_1:
                            suititemp = "suite2";
                            break;
                        case SuiteIDType.ID_2:
                            suititemp = "suite3";
                            break;
                        case SuiteIDType.ID_3:
                            suititemp = "suite4";
                            break;
                        default:
                            LogManager.LogDebug("ImageStoreFTPRootPath invalid current suite ID. Continuing...");
                            break;
                    }
                }
                else
                {
                    LogManager.LogDebug("ImageStoreFTPRootPath null WhatSuiteAmI property. Continuing...");
                }

                // Only the suite folder name is upper-cased on a Linux store; the root path and
                // the IP keep their case.
                if (MMS_Window_Model.GetInstance().IsLinux)
                {
                    suititemp = suititemp.ToUpper();
                }
                // Each mention of ImageStoreIP reruns its getter, so the configuration is read
                // three times here.
                if (!string.IsNullOrEmpty(ImageStoreIP))
                {
                    sb.Append("ftp://");
                    sb.Append(ImageStoreIP);
                    // %2F is a URL-encoded '/', so the path after the host begins with a real
                    // slash and FtpWebRequest takes it from the server root rather than from the
                    // login folder.
                    sb.Append("/%2F");
                    sb.Append(id);
                    sb.Append(suititemp);
                    strPath = sb.ToString();
                }
                return strPath;
            }
        }

        public string ImageStoreFriendlyPath
        {
            get
            {
                string s = string.Empty;

                if (!string.IsNullOrEmpty(ImageStoreIP))
                {
                    StringBuilder sb = new StringBuilder();

                    SuiteIDType suiteId = SuiteIDType.ID_0;
                    // The leading '/' is part of the suite text here, so host and suite are
                    // appended below without a separator.
                    string suititemp = "/suite1";
                    if (SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property != null)
                    {
                        suiteId = (SuiteIDType)Enum.ToObject(typeof(SuiteIDType), SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property);
                        switch (suiteId)
                        {
                            case SuiteIDType.ID_0:
                                suititemp = "/suite1";

                                break;
                            case SuiteIDType.ID_1:
                                suititemp = "/suite2";
                                break;
                            case SuiteIDType.ID_2:
                                suititemp = "/suite3";
                                break;
                            case SuiteIDType.ID_3:
                                suititemp = "/suite4";
                                break;
                            default:
                                LogManager.LogDebug("ImageStoreFriendlyPath invalid current suite ID. Continuing...");
                                break;
                        }
                    }
                    else
                    {
                        LogManager.LogDebug("ImageStoreFriendlyPath null WhatSuiteAmI property. Continuing...");
                    }

                    if (MMS_Window_Model.GetInstance().IsLinux)
                    {
                        suititemp = suititemp.ToUpper();
                    }

                    sb.Append("ftp://");
                    sb.Append(ImageStoreIP);
                    sb.Append(suititemp);
                    s = sb.ToString();
                }


                return s;
            }
        }


        #endregion Class methods

        #region Fire event

        /// <summary>
        /// Builds the arguments and calls the subscribers directly, so a progress notification runs
        /// to completion on the worker thread before the FTP work continues.
        /// </summary>
        private void FireFtpEvent(FtpOperation operation, FtpStatus status, string sourcePath, string targetPath)
        {
            if (null != FtpEvent)
            {
                FtpEventArgs args =
                    new FtpEventArgs(operation, status, sourcePath, targetPath);
                FtpEvent(args);
            }
        }

        /// <summary>
        /// Used for single-path operations; the target path is passed as an empty string.
        /// </summary>
        private void FireFtpEvent(FtpOperation operation, FtpStatus status, string sourcePath)
        {
            FireFtpEvent(operation, status, sourcePath, string.Empty);
        }
        #endregion

        #region private functions

        /// <summary>
        /// Turns raw LIST text into records. The text is split on '\n' only; each parser trims its
        /// record, so a '\r' from CRLF lines does not reach the names. A null or empty listing, or
        /// one whose layout cannot be recognised, yields an empty array. Entries come back in
        /// listing order, unsorted.
        /// </summary>
        FtpFileInfo[] GetList(string datastring, string ftpPath)
        {
            List<FtpFileInfo> myListArray = new List<FtpFileInfo>();
           
            if (!string.IsNullOrEmpty(datastring))
            {
                string[] dataRecords = datastring.Split('\n');

                // The layout is decided once, from the first line matching either pattern, and
                // then applied to every line, so all lines go through the same parser.
                FileListStyle _directoryListStyle = GuessFileListStyle(dataRecords);
                foreach (string s in dataRecords)
                {
                    if (_directoryListStyle != FileListStyle.Unknown && s != "")
                    {
                        FtpFileInfo f = new FtpFileInfo();
                        f.Name = "..";
                        switch (_directoryListStyle)
                        {
                            case FileListStyle.UnixStyle:
                                // A record that is not an entry, such as a "total" header, keeps
                                // the preset name and is dropped.
                                try
                                {
                                    f = ParseFileStructFromUnixStyleRecord(s);
                                }
                                catch (Exception)
                                {
                                    LogManager.LogDebug("Skipping FTP listing line: " + s);
                                }
                                break;
                            case FileListStyle.WindowsStyle:
                                // The Windows parser is called without a try, so a line it cannot
                                // cut into columns throws out of GetList instead of being skipped.
                                f = ParseFileStructFromWindowsStyleRecord(s);
                                break;
                        }
                        // '.' and '..' entries sent by the server are dropped here as well.
                        if ((f.Name != ".") && (f.Name != ".."))
                        {
                            //Get Extension
                            if (f.Name.Contains("."))
                            {
                                // The extension is the text after the last dot, with the dot put
                                // back. clip.v2.gvj gives .gvj, a name ending in a dot gives just
                                // '.', and .cfg gives .cfg. Folders get an extension the same way,
                                // which FTPRenameBundle uses when it renames folders.
                                string[] filenamelist = f.Name.Split('.');
                                f.Extension = "." + filenamelist[filenamelist.Length - 1];
                            }
                            else
                            {
                                f.Extension = "";
                            }

                            //Get BasePath
                            if (ftpPath.Length > 0 && ftpPath.ElementAt(ftpPath.Length - 1) == '/')
                            {
                                f.BasePath = ftpPath + f.Name;
                            }
                            else
                            {
                                f.BasePath = ftpPath + "/" + f.Name;
                            }

                            myListArray.Add(f);
                        }
                    }
                }
            }

            return myListArray.ToArray();
        }

        /// <summary>
        /// Same parsing as the text overload, for records already split (and, in the sorting
        /// callers, de-duplicated). A null array yields an empty result. The style guess and
        /// per-line rules are identical in both overloads, so a change to one belongs in the other
        /// too.
        /// </summary>
        FtpFileInfo[] GetList(string[] dataRecords, string ftpPath)
        {
            List<FtpFileInfo> myListArray = new List<FtpFileInfo>();

            if (null != dataRecords)
            {
                FileListStyle _directoryListStyle = GuessFileListStyle(dataRecords);
                foreach (string s in dataRecords)
                {
                    if (_directoryListStyle != FileListStyle.Unknown && s != "")
                    {
                        FtpFileInfo f = new FtpFileInfo();
                        f.Name = "..";
                        switch (_directoryListStyle)
                        {
                            case FileListStyle.UnixStyle:
                                // A record that is not an entry, such as a "total" header, keeps
                                // the preset name and is dropped.
                                try
                                {
                                    f = ParseFileStructFromUnixStyleRecord(s);
                                }
                                catch (Exception)
                                {
                                    LogManager.LogDebug("Skipping FTP listing line: " + s);
                                }
                                break;
                            case FileListStyle.WindowsStyle:
                                // As in the text overload, a Windows-style line that cannot be
                                // parsed throws out of this method.
                                f = ParseFileStructFromWindowsStyleRecord(s);
                                break;
                        }
                        if ((f.Name != ".") && (f.Name != ".."))
                        {
                            //Get Extension
                            if (f.Name.Contains("."))
                            {
                                string[] filenamelist = f.Name.Split('.');
                                f.Extension = "." + filenamelist[filenamelist.Length - 1];
                            }
                            else
                            {
                                f.Extension = "";
                            }

                            //Get BasePath
                            if (ftpPath.Length > 0 && ftpPath.ElementAt(ftpPath.Length - 1) == '/')
                            {
                                f.BasePath = ftpPath + f.Name;

                            }
                            else
                            {
                                f.BasePath = ftpPath + "/" + f.Name;
                            }

                            myListArray.Add(f);
                        }
                    }
                }
            }

            return myListArray.ToArray();
        }

        /// <summary>
        /// Cuts a Windows-style line by fixed columns: an 8-character date, a 7-character time such
        /// as 10:30AM, then &lt;DIR&gt; or a size, then the name. A line too short for these cuts
        /// throws ArgumentOutOfRangeException. Owner, Group and Flags stay null, and CreateTime
        /// holds the date and time joined by one space.
        /// </summary>
        FtpFileInfo ParseFileStructFromWindowsStyleRecord(string Record)
        {
            FtpFileInfo f = new FtpFileInfo();

            string record = Record.Trim();

            string timestr = record.Substring(0, 8);
            record = record.Substring(8, record.Length - 8).Trim();

            string temp = record.Substring(0, 7);
            record = record.Substring(7, record.Length - 7).Trim();
            f.CreateTime = timestr + " " + temp;

            // Once date and time are removed, a folder line starts with <DIR> and a file line
            // starts with its size.
            if (record.Substring(0, 5) == "<DIR>")
            {
                f.IsDirectory = true;
                record = record.Substring(5, record.Length - 5).Trim();
            }
            else
            {
                // Drops the size column. In '1234 my clip.gvj' the first space follows the size,
                // leaving 'my clip.gvj', so names containing spaces survive.
                int index = record.IndexOf(' ');
                record = record.Substring(index + 1);
                f.IsDirectory = false;
            }

            f.Name = record;
            return f;
        }

        /// <summary>
        /// Returns on the first line that passes either test, trying the Unix test first on each
        /// line. The Unix test accepts only '-' or 'd' as the type letter, so a symbolic-link line
        /// ('l') is passed over and later lines decide. A short header such as 'total 8' matches
        /// neither test; no match at all gives Unknown.
        /// </summary>
        FileListStyle GuessFileListStyle(string[] recordList)
        {
            foreach (string s in recordList)
            {
                // The length must be strictly more than ten, so a line of exactly ten characters
                // is never tested. The substring has the pattern's full length, so the unanchored
                // regex must in effect match all of it.
                if (s.Length > 10
                 && Regex.IsMatch(s.Substring(0, 10), "(-|d)(-|r)(-|w)(-|x)(-|r)(-|w)(-|x)(-|r)(-|w)(-|x)"))
                {
                    return FileListStyle.UnixStyle;
                }
                else if (s.Length > 8
                 && Regex.IsMatch(s.Substring(0, 8), "[0-9][0-9]-[0-9][0-9]-[0-9][0-9]"))
                {
                    // The date test needs digit pairs separated by dashes in the first eight
                    // characters, as at the start of a Windows-style line.
                    return FileListStyle.WindowsStyle;
                }
            }
            return FileListStyle.Unknown;
        }

        /// <summary>
        /// Splits a Unix ls-style line into mode, link count, owner, group, size, a three-field
        /// timestamp and the name. Any step that finds no further space throws; the Unix branch of
        /// GetList catches and logs this. The name is the rest of the line after the timestamp, so
        /// names with spaces stay whole.
        /// </summary>
        FtpFileInfo ParseFileStructFromUnixStyleRecord(string Record)
        {
            FtpFileInfo f = new FtpFileInfo();

            string record = Record.Trim();

            //file权限
            f.Flags = record.Substring(0, 9);

            //是否是文件夹
            f.IsDirectory = (f.Flags[0] == 'd');

            // Skips the ten mode characters plus the next one, then trims, so the text now starts
            // at the link count. A line shorter than eleven characters throws here.
            record = (record.Substring(11)).Trim();

            // Discards the link count.
            CutSubstringFromStringWithTrim(ref record, ' ', 0);     //跳过一部分

            f.Owner = CutSubstringFromStringWithTrim(ref record, ' ', 0);
            f.Group = CutSubstringFromStringWithTrim(ref record, ' ', 0);

            // Discards the size column, so no size is recorded from a Unix listing.
            CutSubstringFromStringWithTrim(ref record, ' ', 0);     //跳过一部分

            // Searching from index 8 skips the spaces inside the timestamp. With a three-letter
            // month, a two-character day and a five-character time or year, those spaces sit at
            // indexes 3 and 6, and the next one, at 12, ends the timestamp. CreateTime therefore
            // holds all three fields.
            f.CreateTime = CutSubstringFromStringWithTrim(ref record, ' ', 8);
            f.Name = record;

            return f;


        }

        /// <summary>
        /// Returns the text before the first c found at or after startIndex, and leaves s holding
        /// the trimmed remainder from that c on. When there is no c, IndexOf gives -1 and Substring
        /// throws ArgumentOutOfRangeException; this is how over-short Unix lines fail.
        /// </summary>
        string CutSubstringFromStringWithTrim(ref string s, char c, int startIndex)
        {
            int pos1 = s.IndexOf(c, startIndex);
            string retString = s.Substring(0, pos1);
            s = (s.Substring(pos1)).Trim();
            return retString;
        }

        /// <summary>
        /// Case-insensitive test against five extensions. ext must include the dot and must not be
        /// null, since ToUpper is called on it.
        /// </summary>
        private static bool IsFileOpsBundleByExt(string ext)
        {
            switch (ext.ToUpper())
            {
                case ".GVJ":
                case ".GVZ":
                case ".GVN":
                case ".GVV":
                case ".GVW":
                    return true;
                default:
                    return false;
            }
        }

        #endregion private functions

        #region enum struct

        /// <summary>
        /// Unknown makes GetList return no entries for the whole listing.
        /// </summary>
        public enum FileListStyle
        {
            UnixStyle,
            WindowsStyle,
            Unknown
        };

        public struct FtpConnectionInfo
        {
            public SharedEnums.E_FtpConnectionType ConnectionType;
            public string DisplayText;
            public string BasePath;
        }

        /// <summary>
        /// Signature of FtpEvent subscribers; the arguments carry operation, status, source path
        /// and target path.
        /// </summary>
        public delegate void FtpEventHandler(FtpEventArgs args);

        /// <summary>
        /// A value type, so entries are copied when read from arrays and lists. Flags, Owner and
        /// Group are set only from Unix listings, and CreateTime is the listing's text, not a
        /// parsed time. Extension and BasePath are filled in by GetList, not by the parsers.
        /// </summary>
        public struct FtpFileInfo
        {
            public string Flags;
            public string Owner;
            public string Group;
            public bool IsDirectory;
            public string CreateTime;
            public string Name;

            public string Extension;
            public string BasePath;
        }

        #endregion enum struct

        #region public function

            /// <summary>
            /// Both constructors create the client that the other members use; this one leaves the
            /// credentials to FTPClient's parameterless constructor.
            /// </summary>
            public FTPManager()
            {
                ftpClient = new FTPClient();
            }

            /// <summary>
            /// Passes the credentials to the client; they apply to every request this instance
            /// makes through it.
            /// </summary>
            public FTPManager(string userName, string password)
            {
                ftpClient = new FTPClient(userName, password);
            }

            //获得指定文件的大小
            public long GetFileSize(string path)
            {
                // Any failure, including a missing file, is logged and reported as 0, so callers
                // cannot tell an empty file from one whose size could not be read.
                try
                {
                    return ftpClient.GetFileSize(path);
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
                return 0;
            }

            public bool IsFileExistInFtpUsingListDirectoryDetails(string path)
            {
                // Failures are logged and reported as false, the same answer as for a file that is
                // not there.
                try
                {
                    return ftpClient.IsFileExistInFtpUsingListDirectoryDetails(path);
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
                return false;
            }

            //获得指定下面的所有文件以及文件夹的总大小
            public long GetFolderFileSize(string folderName)
            {
                // A path that FtpIsDirectory does not list as a folder, whether a file or missing,
                // is sized as one file; a missing one counts as 0 through GetFileSize's error
                // handling. Folders are walked depth-first with a stack, costing one LIST per
                // folder plus one size request per file. A path without any '/' makes
                // FtpIsDirectory throw.
                long size = 0;
                if ((!FtpIsDirectory(folderName)))
                {
                    size += GetFileSize(folderName);
                }
                else
                {
                    Stack<string> folderStack = new Stack<string>(20);
                    folderStack.Push(folderName);

                    int pos = folderName.LastIndexOf('/');

                    while (folderStack.Count > 0)
                    {
                        string currPath = folderStack.Pop();
                        // The trailing '/' makes the listing cover the folder's contents, and
                        // GetList then joins names without doubling the slash.
                        currPath += "/";
                        FtpFileInfo[] ftpFileInfos = FtpGetListDirectoryDetails(currPath);
                        foreach (FtpFileInfo info in ftpFileInfos)
                        {
                            if (info.IsDirectory)
                            {
                                folderStack.Push(info.BasePath);
                            }
                            else
                            {
                                size += GetFileSize(info.BasePath);
                            }
                        }

                    }
                }

                return size;
            }


            public long GetFolderSizeByExtension(string folderName, string extension)
            {
                long size = 0;

                // Only the folder's own entries count, not those in subfolders. The comparison is
                // exact and case-sensitive, and extension must include the dot: '.gvj' does not
                // match a file listed as CLIP.GVJ.
                FtpFileInfo[] ftpFileInfos = FtpGetListDirectoryDetails(folderName);

                foreach (FtpFileInfo info in ftpFileInfos)
                {
                    if (!info.IsDirectory)
                    {                      
                        if (extension.Equals(info.Extension))
                            size += GetFileSize(info.BasePath);
                    }
                }
                
                return size;
            }

            public string GetFrameIp()
            {
                // Loopback is returned if reading the registry value throws.
                string strIP = "127.0.0.1";

                try
                {
                    strIP = GvRegistry.FrameIPAddress;
                    return strIP;
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }

                return strIP;
            }


            public string GetPanelIp()
            {
                // Loopback is returned if reading the registry value throws.
                string strIP = "127.0.0.1";

                try
                {
                    strIP = GvRegistry.PanelIPAddress;
                    return strIP;
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }

                return strIP;
            }

            public string GetLocalIp()
            {
                // Uses the first IPv4 address among the host's DNS entries. An empty string comes
                // back when there is none, and a DNS failure throws to the caller.
                System.Net.IPHostEntry ipHost = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());

                string strIP = string.Empty;
                foreach (System.Net.IPAddress ip in ipHost.AddressList)
                {
                    if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        strIP = ip.ToString();
                        break;
                    }
                }
                return strIP;
            }

            public string FTPTempDir
            {
                get
                {
                    // Per-machine temporary folder name ISFTPTemp/<local IPv4>, placed under the
                    // store root by DeleteISTempFolder.
                    return string.Format("{0}/{1}", "ISFTPTemp" , GetLocalIp());
                }

            }
            public string GetTempDirName()
            {
                string strIP = GetLocalIp();
                string[] strs = strIP.Split('.');
                string strTempDiname = string.Empty;
                foreach (string str in strs)
                {
                    if (!str.Equals(string.Empty))
                        strTempDiname += str;
                }

                return strTempDiname.Substring(strTempDiname.Length - 5);
            }

            public void DeleteISTempFolder()
            {
                try
                {
                    // The root path ends with the suite folder, so the format supplies the '/'
                    // before ISFTPTemp/<ip>. The existence check lists the parent folder first.
                    // Any failure is logged and not rethrown.
                    string remoteTempDir = string.Format("{0}/{1}", ImageStoreFTPRootPath, FTPTempDir);
                    if (FtpFileOrFolderExists(remoteTempDir))
                    {
                        FtpDeleteFolderRecursively(remoteTempDir);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }

            public bool FtpIsReachable(string ftpIp)
            {
                FtpWebResponse ftpRsp = null;
                try
                {
                    // Reachability is tested by sending a LIST to the given address with no proxy.
                    FtpWebRequest request = ftpClient.GetWebRequest(ftpIp, string.Empty);
                    // Only a request that could not be created gives false; a connection or server
                    // error is logged and thrown on to the caller.
                    if (request == null)
                    {
                        LogManager.LogDebug(MethodBase.GetCurrentMethod().Name + " failed to create ftp request. Continuing...");
                        return false;
                    }
                    request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
                    request.Proxy = null;
                    ftpRsp = request.GetResponse() as FtpWebResponse;
                    LogManager.Log("FtpIsReachable complete, status " + StringLib.WithoutTrailingLineEndCharacters(ftpRsp.StatusDescription));
                    return true;
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                    throw ex;
                }
                finally
                {
                    // Closing the response can itself throw; that is swallowed so it cannot
                    // replace the result or the exception already in flight.
                    try
                    {
                        if (ftpRsp != null)
                        {
                            ftpRsp.Close();
                        }
                    }
                    catch
                    {
                    }
                }

            }

            public FtpFileInfo[] FtpGetListDirectoryDetails(string ftpPath)
            {
                // Returns the parsed entries sorted by name using culture-aware string comparison.
                // A null or empty listing yields an empty array rather than null, unlike the
                // WithChecking and WithSorting variants.
                string datalist = ftpClient.ListDirectoryDetails(ftpPath);
                FtpFileInfo[] fileinfolist = GetList(datalist, ftpPath);


                Array.Sort<FtpFileInfo>(fileinfolist, delegate(FtpFileInfo f1, FtpFileInfo f2) { return f1.Name.CompareTo(f2.Name); });

                return fileinfolist;
            }

            public int FtpGetNumberOfFilesByExtension(string ftpPath , string ext)
            {                
                // A '/' is appended, so ftpPath is expected without one.
                ftpPath += "/";
                int nNumOfFiles = 0;

                string datalist = ftpClient.ListDirectoryDetails(ftpPath);
                datalist = datalist.ToLower();
                // ext is used as a regular expression over the whole lower-cased listing text, not
                // compared with parsed names. Every occurrence counts wherever it sits on a line,
                // an unescaped '.' matches any character, and an upper-case letter in the pattern
                // never matches.
                nNumOfFiles = Regex.Matches(datalist, ext).Count;
   
                return nNumOfFiles;
            }



            public int FtpGetNumberOfItemsInFolder(string ftpPath)
            {
                // Counts parsed entries other than '.' and '..'; lines that could not be parsed
                // are not counted.
                return GetList(ftpClient.ListDirectoryDetails(ftpPath), ftpPath).Length;
            }


            public FtpFileInfo[] FtpGetListDirectoryDetailsWithChecking(string ftpPath)
            {
                // Null from the client gives null here; an empty listing gives an empty array.
                // Entries keep listing order.
                string datalist = ftpClient.ListDirectoryDetails(ftpPath);
                if (datalist != null)
                {
                    FtpFileInfo[] fileinfolist = GetList(datalist, ftpPath);

                    datalist = null;
                    return fileinfolist;
                }
                else
                    return null;
            }

            public FtpFileInfo[] FtpGetListDirectoryDetailsWithSorting(string ftpPath, FileSorter.E_SortType type, bool isReverse)
            {
                string datalist = ftpClient.ListDirectoryDetails(ftpPath);
                if (datalist != null && !string.IsNullOrEmpty(datalist))
                {

                    string[] dataRecords = datalist.Split('\n');
                    // Identical lines are removed before parsing, so a line the server repeats
                    // does not produce duplicate entries.
                    dataRecords = dataRecords.Distinct().ToArray();
                    FtpFileInfo[] fileinfolist = GetList(dataRecords, ftpPath);
                    // The sort type is converted between the two enums by numeric value, so both
                    // enums must give each sort kind the same number.
                    var comparer = new FTPFileSorter((FTPFileSorter.E_SortType)type);


                    Array.Sort(fileinfolist, comparer);
                    if (isReverse)
                        Array.Reverse(fileinfolist);

                    datalist = null;
                    dataRecords = null;

                    return fileinfolist;
                }
                else
                    return null;
            }

            /// <summary>
            /// Same listing, de-duplication and sort as FtpGetListDirectoryDetailsWithSorting, but
            /// a null or empty listing yields an empty list instead of null.
            /// </summary>
            public List<FtpFileInfo> FtpGetSortedDirectoryList(string ftpPath, FileSorter.E_SortType type, bool isReverse)
            {
                List<FtpFileInfo> listFilesAndFolders = new List<FtpFileInfo>();

                string datalist = ftpClient.ListDirectoryDetails(ftpPath);
                if (datalist != null && !string.IsNullOrEmpty(datalist))
                {
                    string[] dataRecords = datalist.Split('\n');
                    dataRecords = dataRecords.Distinct().ToArray();
                    FtpFileInfo[] fileinfolist = GetList(dataRecords, ftpPath);
                    var comparer = new FTPFileSorter((FTPFileSorter.E_SortType)type);


                    Array.Sort(fileinfolist, comparer);

                    if (isReverse)
                        Array.Reverse(fileinfolist);

                    foreach (var info in fileinfolist )
                    {   
                        listFilesAndFolders.Add(info);
                    }

                }

                return listFilesAndFolders;

            }


            /// <summary>
            /// 确認ftp上是否存在某个folder或者是某个file
            /// </summary>
            public bool FtpFileOrFolderExists(string fileFolderName)
            {
                int pos = fileFolderName.LastIndexOf('/');

                //判断输入的路径是否有效
                if (pos == -1)
                {
                    return false;
                }
                else
                {
                        string newFileName = fileFolderName.Remove(pos);
                        newFileName += "/";

                        FtpFileInfo[] fileinfo = FtpGetListDirectoryDetails(newFileName);

                        foreach (FtpFileInfo s in fileinfo)
                        {
                            if (s.BasePath.ToUpper() == fileFolderName.ToUpper())
                            {
                                return true;
                            }
                        }
                        return false;
                }
            }

            /// <summary>
            /// To check bundle is missing Audio Files
            /// </summary>
            public bool FtpFileCopyMissingAudioFile(string fileFolderName, string fileName)
            {
                bool ret = false;

                // Finds the entry as FtpFileOrFolderExists does, but lists the parent without a
                // trailing '/'; GetList adds it when building BasePath. The result is false when
                // the path has no '/' or the entry is not listed. Otherwise it is
                // IsAudioFileMissing for that entry against its siblings.
                int pos = fileFolderName.LastIndexOf('/');

                //判断输入的路径是否有效
                if (pos == -1)
                {
                    return ret = false; ;
                }
                else
                {
                    string newFileName = fileFolderName.Remove(pos);

                    FtpFileInfo[] fileinfo = FtpGetListDirectoryDetails(newFileName);

                    
                    foreach (FtpFileInfo s in fileinfo)
                    {
                        if (s.BasePath.ToUpper() == fileFolderName.ToUpper())
                        {
                            ret = IsAudioFileMissing(s, fileinfo);
                            break;
                        }
                    }
                    return ret;
                }
            }
            
            public bool FtpFileOrFolderExists(string fileFolderName, string ftpPath)
            {
                // Matches by bare name in ftpPath's listing, case-insensitively, so ftpPath names
                // the folder and fileFolderName only the entry.
                FtpFileInfo[] fileinfo = FtpGetListDirectoryDetails(ftpPath);

                foreach (FtpFileInfo s in fileinfo)
                {
                    if (s.Name.ToUpper() == fileFolderName.ToUpper())
                    {
                        return true;
                    }
                }
               
                return false;
            }

            public FtpFileInfo[] FtpGetFileInfoByExtension(string fileFolderName, string extension)
            {
                // Searches only the folder's own entries. The extension test ignores case and
                // needs the dot, and a folder whose name carries that extension is returned as
                // well.
                fileFolderName += "/";

                FtpFileInfo[] fileinfo = FtpGetListDirectoryDetails(fileFolderName);

                List<FtpFileInfo> listFilt = new List<FtpFileInfo>();
                foreach (FtpFileInfo s in fileinfo)
                {
                    if (s.Extension.ToUpper() == extension.ToUpper())
                    {
                        listFilt.Add(s);
                    }
                }

                return listFilt.ToArray();

            }

            public bool FtpIsDirectory(string fileFolderName)
            {
                // There is no guard here: a path without '/' makes Remove(-1) throw. A path that
                // is not listed gives false, the same as a file.
                int pos = fileFolderName.LastIndexOf('/');

                string newFileName = fileFolderName.Remove(pos);
                newFileName += "/";
                FtpFileInfo[] fileinfo = FtpGetListDirectoryDetails(newFileName);

                foreach (FtpFileInfo s in fileinfo)
                {
                    if (s.BasePath.ToUpper() == fileFolderName.ToUpper())
                    {
                        return s.IsDirectory;
                    }
                }
                return false;
            }

            public void FtpDeleteFolder(string folderName)
            {
                // Passes straight to the client with no events.
                ftpClient.DeleteFolder(folderName);
            }
            public void FtpDeleteFolder(string folderName, bool turnOnWinMsg)
            {
                // Completed is raised only if the client call returns normally; an exception
                // leaves subscribers with Progress only.
                FireFtpEvent(FtpOperation.DeleteFolder, FtpStatus.Progress, folderName);
                ftpClient.DeleteFolder(folderName);
                FireFtpEvent(FtpOperation.DeleteFolder, FtpStatus.Completed, folderName);
                
            }

            public void FtpDeleteFolderRecursively(string folderName)
            {
                // The first phase walks the tree with folderStack, deleting each file as it is
                // listed and recording every folder on folderDeleteStack. A child folder is always
                // pushed after its parent, and a Stack enumerates newest first, so the second
                // phase removes children before parents. Cancelling returns at once and leaves a
                // partly emptied tree.
                Stack<string> folderStack = new Stack<string>(20);
                folderStack.Push(folderName);

                Stack<string> folderDeleteStack = new Stack<string>(100);
                folderDeleteStack.Push(folderName);

                while (folderStack.Count > 0)
                {
                    if (isOpCancelled)
                    {
                        return;
                    }

                    string currPath = folderStack.Pop();                    
                    currPath += "/";

                    FtpFileInfo[] ftpFileInfos = FtpGetListDirectoryDetails(currPath);
                    foreach (FtpFileInfo info in ftpFileInfos)
                    {
                        if (isOpCancelled)
                        {
                            return;
                        }

                            if (info.IsDirectory)
                            {
                                folderStack.Push(info.BasePath);
                                folderDeleteStack.Push(info.BasePath);
                            }
                            else
                            {                            
                                ftpClient.DeleteFile(info.BasePath);                           
                            }
                        
                    }
                }

                foreach (string folder in folderDeleteStack)
                {
                    if (isOpCancelled)
                    {
                        return;
                    }
                    ftpClient.DeleteFolder(folder);
                }

                folderDeleteStack.Clear();

                // If the folder is still listed after both phases, the whole procedure runs again,
                // as often as the check finds it; each check lists the parent folder.
                if (FtpFileOrFolderExists(folderName))
                {
                    LogManager.LogDebug(string.Format("FtpDeleteFolderRecursively Retry :{0}", folderName));
                    FtpDeleteFolderRecursively(folderName);
                }
            }

            /// <summary>
            /// Same two-phase walk, deleting through the plain FtpDeleteFile and FtpDeleteFolder
            /// overloads, but with no final existence check and no repeat.
            /// </summary>
            public void FtpDeleteFolderRecursively(string folderName, bool turnOnWinMsg)
            {
                Stack<string> folderStack = new Stack<string>(20);
                folderStack.Push(folderName);

                Stack<string> folderDeleteStack = new Stack<string>(100);
                folderDeleteStack.Push(folderName);

                while (folderStack.Count > 0)
                {
                    if (isOpCancelled)
                    {
                        return;
                    }

                    string currPath = folderStack.Pop();
                    currPath += "/";

                    FtpFileInfo[] ftpFileInfos = FtpGetListDirectoryDetails(currPath);
                    foreach (FtpFileInfo info in ftpFileInfos)
                    {
                        if (isOpCancelled)
                        {
                            return;
                        }

                        if (info.IsDirectory)
                        {
                            folderStack.Push(info.BasePath);
                            folderDeleteStack.Push(info.BasePath);
                        }
                        else
                        {
                            FtpDeleteFile(info.BasePath);
                        }
                    }
                }

                foreach (string folder in folderDeleteStack)
                {
                    if (isOpCancelled)
                    {
                        return;
                    }

                    int pos = folder.LastIndexOf("/");
                    string subFolder = folder.Substring(pos + 1);

                    FtpDeleteFolder(folder);
                }
                folderDeleteStack.Clear();
            }

            public void FtpDeleteFile(string fileName)
            {
                ftpClient.DeleteFile(fileName);
            }


            public FileOpError FTPValidateDownloadFile(string fileName, string destPath ,string toFileName, bool turnOnWinMsg)
            {
                // A single attempt with no events and no retry; the FileOpError from the client is
                // returned unchanged.
                return ftpClient.DownloadFile(fileName, destPath, toFileName, turnOnWinMsg);
            }

            public void FtpDeleteFile(string fileName, bool turnOnWinMsg)
            {
                // As with folders, Completed follows only a delete that did not throw.
                FireFtpEvent(FtpOperation.DeleteFile, FtpStatus.Progress, fileName);
                ftpClient.DeleteFile(fileName);
                FireFtpEvent(FtpOperation.DeleteFile, FtpStatus.Completed, fileName);
            }

            public void FtpCreateFolder(string folderName)
            {               
                ftpClient.CreateFolder(folderName);
            }


            public void FtpCreateDirectories(string folderName)
            {
                string[] totalPath = folderName.Split('/');     //totalPath will be "imagestore/VT5000_200/system/Storage/ImageStorePool/{Region)/{FolderName}

                string buildUp = "";

                if ( totalPath.Length > 7 )                
                    buildUp = totalPath[0] + "//" + totalPath[2] + "/" + totalPath[3] + "/" + totalPath[4] + "/" + totalPath[5] + "/" + totalPath[6];
                else
                    throw new Exception("FtpCreateDirectories() - FTP being generated is not Frame/Imagestore expected FTP path");

                for (int i = 7; i < totalPath.Length; ++i)
                {
                    buildUp = buildUp + "/" + totalPath[i];

                    // Each later level, here e and then f, costs one listing of its parent and is
                    // created only when that listing does not show it.
                    if (!FtpFileOrFolderExists(buildUp))
                    {
                        ftpClient.CreateFolder(buildUp);
                    }
                }
            }

            public void FtpCreateFolder(string folderName, bool turnOnWinMsg)
            {
                FireFtpEvent(FtpOperation.CreateFolder, FtpStatus.Progress, folderName);
                ftpClient.CreateFolder(folderName);
                FireFtpEvent(FtpOperation.CreateFolder, FtpStatus.Completed, folderName);
            }

            public void FtpRenameFile(string oldFilePath, string newFileName)
            {
                // The new name reaches subscribers as the target path.
                FireFtpEvent(FtpOperation.RenameFile, FtpStatus.Progress, oldFilePath, newFileName);
                ftpClient.RenameFile(oldFilePath, newFileName);
                FireFtpEvent(FtpOperation.RenameFile, FtpStatus.Completed, oldFilePath, newFileName);
            }

            public void FtpRenameFolder(string oldFolderPath, string newFolderName)
            {
                FireFtpEvent(FtpOperation.RenameFolder, FtpStatus.Progress, oldFolderPath, newFolderName);
                ftpClient.RenameFolder(oldFolderPath, newFolderName);
                FireFtpEvent(FtpOperation.RenameFolder, FtpStatus.Completed, oldFolderPath, newFolderName);
            }
            //调用时oldBundblePath是oldfoldername + 文件后缀
            public void FTPRenameBundle(string oldBundblePath, string newBundlePath)
            {
                // Renames the bundle folder, then walks the renamed tree. Every folder and file
                // whose name contains the old base name (last path part without its extension) is
                // renamed to the new base name plus the item's own extension. Renaming
                // .../clip.gvj to .../shot.gvj turns clip.gve into shot.gve and also myclip.gvh
                // into shot.gvh. Files with an IsARegisterFile extension keep their names, and
                // matching is case-sensitive.
                FireFtpEvent(FtpOperation.RenameBundle, FtpStatus.Progress, oldBundblePath, newBundlePath);
                Stack<string> folderStack = new Stack<string>(20);

                int pos = oldBundblePath.LastIndexOf("/");
                string oldfolderName = oldBundblePath.Substring(pos + 1);
                if (oldfolderName.Contains("."))
                {
                    pos = oldfolderName.LastIndexOf('.');
                    oldfolderName = oldfolderName.Remove(pos);//获得不包含后缀的文件名字
                }

                pos = newBundlePath.LastIndexOf("/");
                string newfolderName = newBundlePath.Substring(pos + 1);

                string newfolderName1 = newfolderName;
                if (newfolderName.Contains("."))
                {
                    pos = newfolderName.LastIndexOf('.');
                    newfolderName = newfolderName.Remove(pos);//获得不包含后缀的文件名字  
                }
                // The top folder gets the full last part of newBundlePath, extension included. The
                // walk then starts from newBundlePath, so that must be where the renamed folder
                // now is.
                ftpClient.RenameFolder(oldBundblePath, newfolderName1);
                //根据新的路径去遍历bundleDir底下的文件，修改里面文件夹的名字或者是文件的名字
                folderStack.Push(newBundlePath);
               


                while (folderStack.Count > 0)
                {
                    string currPath = folderStack.Pop();
                    currPath += "/";
                    FtpFileInfo[] ftpFileInfos = FtpGetListDirectoryDetails(currPath);

                    foreach (FtpFileInfo info in ftpFileInfos)
                    {
                       
                        if (info.IsDirectory)
                        {
                            // A renamed folder is walked under its new path, since its old
                            // BasePath no longer exists.
                            if (info.Name.Contains(oldfolderName))
                            {
                                pos = info.BasePath.LastIndexOf("/");
                                string basePath = info.BasePath.Remove(pos);
                                string Path = basePath + "/" + newfolderName + info.Extension;

                                ftpClient.RenameFolder(info.BasePath, (newfolderName + info.Extension));

                                folderStack.Push(Path);
                            }
                            else
                            {
                                folderStack.Push(info.BasePath);
                            }
                        }
                        else
                        {
                            if (info.Name.Contains(oldfolderName))
                            {
                                if (!IsARegisterFile(info.Extension))
                                {
                                    pos = info.BasePath.LastIndexOf("/");
                                    string basePath = info.BasePath.Remove(pos);
                                    string Path = basePath + "/" + newfolderName + info.Extension;

                                    ftpClient.RenameFile(info.BasePath, (newfolderName + info.Extension));
                                }
                            }
                        }

                    }
                   
                }

                // Completed is reached only when every rename and listing returned without
                // throwing.
                FireFtpEvent(FtpOperation.RenameBundle, FtpStatus.Completed, oldBundblePath, newBundlePath);
            }

            /// <summary>
            /// Case-insensitive; files with these extensions keep their names when FTPRenameBundle
            /// renames a bundle. ext must not be null.
            /// </summary>
            public static bool IsARegisterFile(string ext)
            {
                switch (ext.ToUpper())
                {
                    case ".GVY":
                    case ".PMEM":
                    case ".GVR":
                    case ".GVB":                    
                    case ".DALNONEX":
                    case ".GVG":
                        return true;
                    default:
                        return false;
                }
            }

            /// <summary>
            /// Case-insensitive membership test over seven extensions; ext must be non-null and
            /// include the dot.
            /// </summary>
            public static bool IsAFileInBundle(string ext)
            {
                switch (ext.ToUpper())
                {
                    case ".GVE":
                    case ".GVH":
                    case ".GVC":
                    case ".GVF":
                    case ".GVS":
                    case ".GVD":
                    case ".GVU":
                        return true;
                    default:
                        return false;
                }
            }

            /// <summary>
            /// A failed download deletes the local file it was writing (DownloadFile does); a
            /// local file of that name that the download never opened is kept.
            /// </summary>
            public FileOpError FtpCopyFileToHD(string ftpFile, string destPath, string newFileName = "")
            {
                // One attempt, with no retry and no events; the client's last argument is always
                // true here.
                return ftpClient.DownloadFile(ftpFile, destPath, newFileName, true);

            }

            public FileOpError FtpMoveFileToHD(string ftpFile, string destPath, string newFileName = "")
            {
                // The remote file is deleted only after a Success result. If that delete throws,
                // the exception reaches the caller with the local copy already written.
                FileOpError ret = FtpCopyFileToHD(ftpFile, destPath, newFileName);
                if (ret == FileOpError.Success)
                {
                    // if download successed, remove it from remote
                    ftpClient.DeleteFile(ftpFile);
                }

                return ret;
            }


            
            /// <summary>
            /// Tries the download up to retryCount times, sleeping intervalTime ms after each
            /// failed try, and returns the last result. An out-of-disk-space result does not use up
            /// a try: the user is asked on the UI thread, Yes retries and No ends the loop. A
            /// retryCount of zero or less tries nothing and returns FileOpError.None after raising
            /// Progress.
            /// </summary>
            public FileOpError RetryFtpCopyFileToHD(string fileName, string destPath, bool turnOnWinMsg = false, int retryCount = 5, int intervalTime = 100)
            {
                FireFtpEvent(FtpOperation.DownloadFile, FtpStatus.Progress, fileName, destPath);

                FileOpError RetVal = FileOpError.None;
                int temp = retryCount;

                //To check the loses ratio and compare with orginal  file copy from USB to FTP
                while (retryCount > 0)
                {
                    RetVal = ftpClient.DownloadFile(fileName, destPath, string.Empty, turnOnWinMsg, intervalTime);

                    switch (RetVal)
                    { 
                        case FileOpError.Success :
                            retryCount = 0;
                            FireFtpEvent(FtpOperation.DownloadFile, FtpStatus.Completed, fileName, destPath);
                            break;
                        case FileOpError.OutOfDiskSpace:
                            // The prompt must run on the UI thread, so it is posted to the
                            // dispatcher while this thread blocks on threadWaitHandle until the
                            // answer is in. Calling this method on the UI thread would block the
                            // very thread the prompt needs.
                            System.Windows.Application.Current.Dispatcher.BeginInvoke(new ThreadStart(() =>
                            {
                                // Waits for the worker's Set below, so the prompt starts only
                                // after the worker has posted it.
                                conversionConfirmWaitHandle.WaitOne();
                                // Prompt user for space shortage. - V In this case user free up space   
                                MMS_Master.CustomControls.Dialog_Box FreeSpaceShortgeBox = new MMS_Master.CustomControls.Dialog_Box(
                                    MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText,
                                    MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/NotEnoughFreeSpace").InnerText, MessageBoxButton.YesNo);
                                FreeSpaceShortgeBox.Owner = System.Windows.Application.Current.MainWindow;
                                FreeSpaceShortgeBox.Topmost = true;
                                FreeSpaceShortgeBox.MMS_Icon = MMS_Master.CustomControls.DialogBoxIcon.Error;
                                FreeSpaceShortgeBox.ShowDialog();

                                // Yes means the user has freed space. The pause runs on the UI
                                // thread, and the loop then tries again without counting this
                                // attempt.
                                if (FreeSpaceShortgeBox.IsAccepted)
                                {
                                    Thread.Sleep(intervalTime);
                                }
                                else
                                {
                                    // retryCount is captured by the lambda, so setting it here on
                                    // the UI thread ends the worker's loop once threadWaitHandle
                                    // releases it.
                                    retryCount = 0;
                                    FireFtpEvent(FtpOperation.DownloadFile, FtpStatus.OutOfSpace, fileName, destPath);    //Only fire event when user select NO as response.
                                }


                                // Releases the worker whichever button was chosen.
                                threadWaitHandle.Set();
   
                            }));

                            conversionConfirmWaitHandle.Set();

                            threadWaitHandle.WaitOne();



                            break;

                       

                      
                        default :
                            string logMessage;
                            // The count is decremented before the test. Starting from 5, the first
                            // failure leaves 4 and logs attempt 5 - 4 = 1; the fifth leaves 0,
                            // logs attempt 5 with the final message and raises RetryError.
                            if (--retryCount != 0)
                            {
                                logMessage = string.Format("{0}x attempt retry FTP download  {1} ", (temp - retryCount).ToString(), fileName);
                            }
                            else
                            {
                                logMessage = string.Format("{0}x attempt failed and it has reached a maximum retry, FTP download operation retry failed for the {1} ", (temp - retryCount).ToString(), fileName);


                                FireFtpEvent(FtpOperation.DownloadFile, FtpStatus.RetryError, fileName, destPath);
                            }


                            LogManager.LogDebug(logMessage);
                            // The same text also goes to the window model's StaticMessage.
                            MMS_Window_Model.GetInstance().StaticMessage = logMessage;

                            // The pause follows every failure, including the last one.
                            Thread.Sleep(intervalTime);
                            break;
                    }
                }
                return RetVal;
            }

            //copies a file from a ,specified location +filename on a HD to a specific Directory on FTP.   default rename is  filename, default operation is copy.
            public bool HDCopyFileRenameToFTP(string fileName, string destPath, string toFileName, bool turnOnWinMsg)
            {
                // Returns the client's success flag, with no retry and no events.
                return ftpClient.UploadFile(fileName, destPath, toFileName, turnOnWinMsg);
            }

            //copies a file from a ,specified location +filename on a HD to a specific Directory on FTP, default operation is copy
            public bool HDCopyFileToFTP(string fileName, string destPath)
            {
                // A null target name is passed to the client.
                return ftpClient.UploadFile(fileName, destPath, null, true);
            }

            //copies a file from a ,specified location +filename on a HD to a specific Directory on FTP,  and deletes the file. . 
            public bool HDMoveFileToFTP(string fileName, string destPath)
            {
                // The local file is deleted only after the upload reports success; a false result
                // leaves it in place.
                if (ftpClient.UploadFile(fileName, destPath, null, true))
                {
                    File.Delete(fileName);
                    return true;
                }
                else
                    return false;
            }

            public void HDCopyFileToFTP(string fileName, string destPath, bool turnOnWinMsg)
            {
                FireFtpEvent(FtpOperation.UploadFile, FtpStatus.Progress, fileName, destPath);
                // The upload result is ignored, so Completed is raised even when the upload
                // returned false.
                ftpClient.UploadFile(fileName, destPath, null, turnOnWinMsg);
                FireFtpEvent(FtpOperation.UploadFile, FtpStatus.Completed, fileName, destPath);
            }

            public void RetryHDCopyFileToFTP(string fileName, string destPath, bool turnOnWinMsg = true, int retryCount = 5, int intervalTime = 200)
            {
                // Makes up to retryCount attempts with intervalTime ms between failures, logging
                // 1x, 2x and so on. Completed is raised after the loop whether or not an attempt
                // succeeded, so a failed upload shows only in the log and StaticMessage.
                FireFtpEvent(FtpOperation.UploadFile, FtpStatus.Progress, fileName, destPath);

                int temp = retryCount;

                //To check the loses ratio and compare with orginal  file copy from USB to FTP
                while (retryCount > 0)
                {

                    if (ftpClient.UploadFile(fileName, destPath, null, turnOnWinMsg))
                    {
                        break;
                    }
                    else
                    {
                        retryCount--;

                        
                        string logMessage = string.Empty;
                        // With the default of 5, the fifth failure brings the count to 0 and logs
                        // the final message instead of a retry message.
                        if (retryCount != 0)
                        {
                            logMessage = string.Format("{0}x attempt retry FTP upload  {1} ", (temp - retryCount).ToString(), fileName);
                        }
                        else
                        {
                            logMessage = string.Format("{0}x attempt failed and it has reached a maximum retry, FTP upload operation retry failed for the {1} ", 
                                (temp - retryCount).ToString(), fileName);
                        }

                        LogManager.LogDebug(logMessage);
                        MMS_Window_Model.GetInstance().StaticMessage = logMessage;
                            
                        Thread.Sleep(intervalTime);
                     
                    }

                }
                FireFtpEvent(FtpOperation.UploadFile, FtpStatus.Completed, fileName, destPath);
            }

            /// <summary>
            /// Flips separators in one direction only. A path containing any '/' is split on '/'
            /// and joined with '\'; otherwise one containing '\' is joined with '/'. Empty parts
            /// are dropped, so /a//b/ becomes a\b. A path with neither separator returns an empty
            /// string, and in a mixed path only the '/' are converted.
            /// </summary>
            public string ChangeSlash(string path)
            {
                string result = "";
                if (path.Contains("/"))
                {
                    string[] str = path.Split('/');
                    foreach (string s in str)
                    {
                        if (s != "")
                        {
                            if (result == "")
                                result = s;
                            else
                                result = result + "\\" + s;
                        }
                    }
                }
                else if (path.Contains(@"\"))
                {
                    string[] str = path.Split('\\');
                    foreach (string s in str)
                    {
                        if (s != "")
                        {
                            if (result == "")
                                result = s;
                            else
                                result = result + "/" + s;
                        }
                    }
                }
                return result;
            }

            public void FtpCopyFolderToHD(string folderName, string destPath, bool turnOnWinMsg)
            {
                Stack<string> folderStack = new Stack<string>(20);
                //the path which will be compared with the rootpath copypath
                folderStack.Push(folderName);
                //The rootpath copypath 
                int pos = folderName.LastIndexOf('/');
                // normalPath is the source folder's parent. String.Replace swaps every occurrence
                // of it in a folder path for the destination, not only the leading one.
                string normalPath = folderName.Remove(pos);

                string tempDestPath = destPath;

                while (folderStack.Count > 0)
                {
                    if (isOpCancelled)
                    {
                        return;
                    }

                    string currPath = folderStack.Pop();
                    string tempPath = currPath.Replace(normalPath, tempDestPath);
                    DirectoryInfo dirInfo = new DirectoryInfo(tempPath);

                    FireFtpEvent(FtpOperation.DownloadFolder, FtpStatus.Progress, dirInfo.Name, tempPath);

                    // Create succeeds when the local folder already exists, so re-running a copy
                    // does not fail here.
                    dirInfo.Create();

                    currPath += "/";
                    FtpFileInfo[] ftpFileInfos = FtpGetListDirectoryDetails(currPath);
                    foreach (FtpFileInfo info in ftpFileInfos)
                    {
                        if (isOpCancelled)
                        {
                            return;
                        }

                        if (info.IsDirectory)
                        {
                            folderStack.Push(info.BasePath);
                        }
                        else
                        {
                            if (RetryFtpCopyFileToHD(info.BasePath, tempPath, true, 5, 100) == FileOpError.OutOfDiskSpace)
                            {
                                //No more space -- Stop copy
                                break;
                            }
                        }
                    }
                    FireFtpEvent(FtpOperation.DownloadFolder, FtpStatus.Completed, dirInfo.Name, tempPath);
                }

            }

            /// <summary>
            /// Same walk as FtpCopyFolderToHD. It returns false on cancellation or on any exception
            /// (logged and shown in StaticMessage), and true otherwise, including when a folder
            /// stopped on lack of space or files failed after all retries. Folders are listed
            /// without an added '/', relying on GetList to insert one in BasePath.
            /// </summary>
            public bool FtpCopyFolderToHDWithStatusResult(string folderName, string destPath, bool turnOnWinMsg)
            {
                try
                {
                    Stack<string> folderStack = new Stack<string>(20);
                    //the path which will be compared with the rootpath copypath
                    folderStack.Push(folderName);
                    //The rootpath copypath 
                    int pos = folderName.LastIndexOf('/');
                    string normalPath = folderName.Remove(pos);


                    string tempDestPath = destPath;

                    while (folderStack.Count > 0)
                    {
                        if (isOpCancelled)
                        {
                            return false;
                        }

                        string currPath = folderStack.Pop();
                        string tempPath = currPath.Replace(normalPath, tempDestPath);
                        DirectoryInfo dirInfo = new DirectoryInfo(tempPath);

                        FireFtpEvent(FtpOperation.DownloadFolder, FtpStatus.Progress, dirInfo.Name, tempPath);

                        dirInfo.Create();

                        FtpFileInfo[] ftpFileInfos = FtpGetListDirectoryDetails(currPath);
                        foreach (FtpFileInfo info in ftpFileInfos)
                        {
                            if (isOpCancelled)
                            {
                                return false;
                            }

                            if (info.IsDirectory)
                            {
                                folderStack.Push(info.BasePath);
                            }
                            else
                            {
                                string.Format("Copying {0}...", info.Name);

                                // Shows a localized copying line with the file name in the window
                                // model's Message before each download.
                                MMS_Window_Model.GetInstance().Message = string.Format(MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Copying").InnerText + " {0}...", info.Name);

                                if (RetryFtpCopyFileToHD(info.BasePath, tempPath, turnOnWinMsg, 5, 100) == FileOpError.OutOfDiskSpace)
                                {
                                    //No more space -- Stop copy
                                    break;
                                }

                            }
                        }
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    object[] objArgs = { folderName, ex.Message };
                    MMS_Window_Model.GetInstance().StaticMessage = string.Format(MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ErrorCopying").InnerText + "{0}: {1}", objArgs);

                    LogManager.LogException(ex);

                    return false;
                }
            }

            //copies a folder on HD to a specific Directory on FTP
            public void HDCopyFolderToFTP(string folderName, string destPath)
            {

                Stack<string> folderStack = new Stack<string>(20);
                //the path which will be compared with the rootpath copypath
                folderStack.Push(folderName);
                //The rootpath copypath 
                int pos = folderName.LastIndexOf('\\');
                string normalPath = folderName.Remove(pos);

                string tempDestPath = destPath;

                string[] tempstr = folderName.Split('\\');

                destPath = destPath + "/" + tempstr[tempstr.Length - 1];


                while (folderStack.Count > 0)
                {
                    if (isOpCancelled)
                    {
                        return;
                    }

                    string currPath = folderStack.Pop();
                    string tempPath = currPath.Replace(normalPath, tempDestPath);
                    tempPath = tempPath.Replace("\\", "/");

                    ftpClient.CreateFolder(tempPath);

                    string[] folderList = Directory.GetDirectories(currPath);
                    string[] fileList = Directory.GetFiles(currPath);

                    foreach (string file in fileList)
                    {
                        if (isOpCancelled)
                        {
                            return;
                        }

                        ftpClient.UploadFile(file, tempPath, null, true);
                    }
                    foreach (string folder in folderList)
                        folderStack.Push(folder);
                }
            }

            public void HDCopyFolderToFTP(string folderName, string destPath, bool turnOnWinMsg)
            {
                // Event-raising variant: Progress and Completed for each folder, with its local
                // and remote paths. Each file goes through RetryHDCopyFileToFTP with five tries
                // 200 ms apart. Any exception ends the whole copy and is logged with its inner
                // message, not rethrown.
                try
                {
                    Stack<string> folderStack = new Stack<string>(20);
                    //the path which will be compared with the rootpath copypath
                    folderStack.Push(folderName);
                    //The rootpath copypath 
                    int pos = folderName.LastIndexOf('\\');
                    string normalPath = folderName.Remove(pos);

                    string tempDestPath = destPath;

                    string[] tempstr = folderName.Split('\\');
                    destPath = destPath + "/" + tempstr[tempstr.Length - 1];


                    while (folderStack.Count > 0)
                    {

                        if (isOpCancelled)
                        {
                            return;
                        }

                        string currPath = folderStack.Pop();
                        string tempPath = currPath.Replace(normalPath, tempDestPath);
                        tempPath = tempPath.Replace("\\", "/");


                        FireFtpEvent(FtpOperation.UploadFolder, FtpStatus.Progress, currPath, tempPath);

                        ftpClient.CreateFolder(tempPath);

                        string[] folderList = Directory.GetDirectories(currPath);
                        string[] fileList = Directory.GetFiles(currPath);

                        foreach (string file in fileList)
                        {
                            if (isOpCancelled)
                            {
                                return;
                            }


                            RetryHDCopyFileToFTP(file, tempPath, true, 5, 200);
                        }
                        foreach (string folder in folderList)
                            folderStack.Push(folder);

                        FireFtpEvent(FtpOperation.UploadFolder, FtpStatus.Completed, currPath, tempPath);
                    }
                }
                catch (Exception ex)
                {
                    string strEx = "HDCopyFolderToFTP FAILED: " + ex.Message;
                    if (ex.InnerException != null)
                        strEx += Environment.NewLine + ex.InnerException.Message;
                    LogManager.LogException(strEx, ex);
                }

            }

            //copies a file from a FTP location on FTP to a specific Directory on FTP.
            public void FTPCopyFileToFTP(string fileName, string destPath)
            {
                //File will be downloaded to "C:\\MMSTemp2" then upload from "C:\\MMSTemp2" to destPath
                string strPath = "C:\\MMSTemp2";

                // Stages the file in a fixed local folder that is deleted and recreated on each
                // call, then uploads from there with retries. The upload runs only if the download
                // ends in Success, and the staged copy stays afterwards. This overload raises no
                // CopyFile events, though the download and upload helpers raise their own.
                if (Directory.Exists(strPath))
                {
                    FileFolderSystemHelper.DeleteDirectory(strPath);
                }

                Directory.CreateDirectory(strPath);

                // The default retry settings apply here: five tries, 100 ms apart, with
                // turnOnWinMsg false.
                if (RetryFtpCopyFileToHD(fileName, strPath) == FileOpError.Success)
                {
                    string[] tempstr = fileName.Split('/');
                    // The staged file keeps the last part of the FTP path as its name.
                    fileName = strPath + "\\" + tempstr[tempstr.Length - 1];

                    RetryHDCopyFileToFTP(fileName, destPath);
                }
            }

            /// <summary>
            /// Moves a file between FTP locations through the same local staging folder, without
            /// clearing it first, downloading with five tries 100 ms apart. The thread busy-waits
            /// one second after each step. Any exception is logged and not rethrown, so a caller
            /// cannot tell a failed move from a completed one.
            /// </summary>
            public void FTPMoveFile(string fileName, string destPath, string toFileName, bool turnOnWinMsg)
            {
                try
                {
                    string srcFilePath = fileName;
                    string tempPath = "C:\\MMSTemp2";

                    //File will be downloaded to "C:\\MMSTemp2" then upload from "C:\\MMSTemp2" to destPath                
                    if (!Directory.Exists(tempPath))
                    {
                        Directory.CreateDirectory(tempPath);
                    }

                    LogManager.Log(string.Format("Downloading {0} File to Temp Folder", srcFilePath));

                    if (RetryFtpCopyFileToHD(srcFilePath, tempPath, turnOnWinMsg, 5, 100) == FileOpError.Success)
                    {
                        LogManager.Log(string.Format("Completed Download {0} File to Temp Folder", srcFilePath));

                        Delay(1000); //to give enough time to finish copy to temp

                        string[] filePathSet = srcFilePath.Split('/');

                        // The staged name is the source's last path part; toFileName only names
                        // the uploaded copy.
                        string fullPathTempFile = tempPath + "\\" + filePathSet[filePathSet.Length - 1];
                        LogManager.Log(string.Format("Uploading {0} File to {1}", toFileName, destPath));
                        // The remote source is deleted only once the upload has succeeded, so a
                        // failed upload leaves the file where it was.
                        if (HDCopyFileRenameToFTP(fullPathTempFile, destPath, toFileName, turnOnWinMsg))
                        {
                            LogManager.Log(string.Format("Completed Uploading {0} File to {1}", toFileName, destPath));

                            FtpDeleteFile(srcFilePath);
                            Delay(1000);//To give enough time to delete remote file during move
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
                
            }

            /// <summary>
            /// Spins on Environment.TickCount instead of sleeping, keeping the thread busy for the
            /// whole wait. The subtraction stays correct when TickCount wraps from int.MaxValue to
            /// negative, because default unchecked int arithmetic wraps as well.
            /// </summary>
            private void Delay(int ms)
            {
                int tickCount = Environment.TickCount;
                do
                {
                    if (Environment.TickCount - tickCount >= ms)
                        return;
                }
                while (true);
            }

            public void FTPCopyFileToFTP(string fileName, string destPath, bool turnOnWinMsg)
            {
                // Event-raising variant of the staged copy. Completed is raised only after a
                // successful download, and it carries the staged local path as its source, because
                // fileName has been replaced by then.
                FireFtpEvent(FtpOperation.CopyFile, FtpStatus.Progress, fileName, destPath);

                //File will be downloaded to "C:\\MMSTemp2" then upload from "C:\\MMSTemp2" to destPath
                string strPath = "C:\\MMSTemp2";

                if (Directory.Exists(strPath))
                {
                    FileFolderSystemHelper.DeleteDirectory(strPath);
                }

                Directory.CreateDirectory(strPath);

                if (RetryFtpCopyFileToHD(fileName, strPath) == FileOpError.Success)
                {
                    string[] tempstr = fileName.Split('/');
                    fileName = strPath + "\\" + tempstr[tempstr.Length - 1];

                    // The upload result is not checked before Completed is raised.
                    RetryHDCopyFileToFTP(fileName, destPath, true, 5, 200);

                    FireFtpEvent(FtpOperation.CopyFile, FtpStatus.Completed, fileName, destPath);
                }

            }

            /// <summary>
            /// Copies an FTP folder tree to another FTP location. Each folder path has the source's
            /// parent replaced by destPath, and the listing is taken before the destination folder
            /// is created. Each file goes through FTPCopyFileToFTP, so it is downloaded to the
            /// local disk and uploaded again. The listing path gets no trailing '/', relying on
            /// GetList to add one to BasePath.
            /// </summary>
            public void FTPCopyFolderToFTP(string sourcePath, string destPath)
            {

                Stack<string> folderStack = new Stack<string>(20);
                //the path which will be compared with the rootpath copypath
                folderStack.Push(sourcePath);
                //The rootpath copypath 
                int pos = sourcePath.LastIndexOf('/');
                string normalPath = sourcePath.Remove(pos);

                string tempDestPath = destPath;

                while (folderStack.Count > 0)
                {
                    if (isOpCancelled)
                    {
                        return;
                    }

                    string currPath = folderStack.Pop();
                    string tempPath = currPath.Replace(normalPath, tempDestPath);

                    FtpFileInfo[] ftpFileInfos = FtpGetListDirectoryDetails(currPath);

                    ftpClient.CreateFolder(tempPath);
                    foreach (FtpFileInfo info in ftpFileInfos)
                    {
                        if (isOpCancelled)
                        {
                            return;
                        }

                        if (info.IsDirectory)
                        {
                            folderStack.Push(info.BasePath);
                        }
                        else
                        {
                            FTPCopyFileToFTP(info.BasePath, tempPath);
                        }
                    }
                }
            }


            /// <summary>
            /// Same walk as the two-argument overload, with Progress and Completed for every
            /// folder. Both events carry the top-level sourcePath and destPath rather than the
            /// folder being copied.
            /// </summary>
            public void FTPCopyFolderToFTP(string sourcePath, string destPath, bool turnOnWinMsg)
            {

                Stack<string> folderStack = new Stack<string>(20);
                //the path which will be compared with the rootpath copypath
                folderStack.Push(sourcePath);
                //The rootpath copypath 
                int pos = sourcePath.LastIndexOf('/');
                string normalPath = sourcePath.Remove(pos);

                string tempDestPath = destPath;

                while (folderStack.Count > 0)
                {
                    if (isOpCancelled)
                    {
                        return;
                    }

                    string currPath = folderStack.Pop();
                    string tempPath = currPath.Replace(normalPath, tempDestPath);

                    FireFtpEvent(FtpOperation.CopyFolder, FtpStatus.Progress, sourcePath, destPath);
                    currPath += "/";
                    FtpFileInfo[] ftpFileInfos = FtpGetListDirectoryDetails(currPath);

                    ftpClient.CreateFolder(tempPath);
                    foreach (FtpFileInfo info in ftpFileInfos)
                    {
                        if (isOpCancelled)
                        {
                            return;
                        }

                        if (info.IsDirectory)
                        {
                            folderStack.Push(info.BasePath);
                        }
                        else
                        {
                            FTPCopyFileToFTP(info.BasePath, tempPath, true);
                        }
                    }
                    FireFtpEvent(FtpOperation.CopyFolder, FtpStatus.Completed, sourcePath, destPath);
                }
            }


            public long HDGetAvailableFreeSpace(string path)
            {
                // Measures the drive holding the path's root, so the path itself need not exist.
                // AvailableFreeSpace is the space open to the current user, which under quotas can
                // be less than the drive's free space.
                DirectoryInfo di = new DirectoryInfo(path);
                string rootPath = di.Root.FullName;
                DriveInfo dr = new DriveInfo(rootPath);
                return dr.AvailableFreeSpace;
            }


            public string GetAbsolutePath(string relativePath)
            {
                relativePath = relativePath.Replace(@"ftp://", "");   //remove the protocol heading
                string[] fragment = relativePath.Split('/');
                string sHost = fragment[0];
                string filename = "";
                int count = 0;
                foreach (string temp in fragment)
                {
                    if (count != 0 && count < fragment.Length - 1)        // not the first member and ignore the last member ( sFilename  )
                    {
                        filename = filename + temp + "/";
                    }
                    else if (count != 0 && count == fragment.Length - 1)       // not the first member and the last member ( sFilename  )
                    {
                        filename = filename + temp;
                    }
                    count = count + 1;
                }
                if (filename != "")                //so "/"  will be added to the front of the filename
                {
                    filename = "/" + filename;
                }

                // One PWD request to the host reports the login folder. A reply without any double
                // quote makes LastIndexOf return -1 and the cut below throw.
                string result = ftpClient.PrintWorkingDirectory("ftp://" + sHost);
                string comeBack = "";

                // Everything from the closing quote of the PWD reply is cut, and so is a trailing
                // '/'. Example: the reply 257 "/x/y" is current becomes 257 "/x/y, and the root
                // folder's 257 "/" becomes 257 ".
                result = result.Remove(result.LastIndexOf('"')).TrimEnd('/');      // keep the path of the folder that the user is logged in to (type  :  257 "/parent_directory/other_directory/stillanother" is the current directory)

                // Strips the reply code and opening quote, leaving /home/u in the example, or an
                // empty string for the root.
                result = result.Replace(@"257 " + "\"", ""); // remove the "257" 空格 " 
                if (result != "")
                {
                    // Dropping the leading '/' before splitting keeps an empty first part from
                    // adding an extra level: home/u splits into two parts, giving two /%2E%2E.
                    result = result.Remove(0, 1);                //further remove the "/"
                    string[] tempResult = result.Split('/');
                    foreach (string tr in tempResult)          //go back the level till the case ex:  
                    {
                        comeBack += @"/%2E%2E";              //  /%2E%2E   "will add as a string in the .cs file
                    }
                }

                return "ftp://" + sHost + comeBack + filename;

            }

            /// <summary>
            /// Uses an ICMP ping with a 200 ms timeout rather than any FTP request. A host that
            /// answers pings but runs no FTP server reports true, and one that blocks pings reports
            /// false. Any exception, such as an invalid address, is logged and gives false.
            /// </summary>
            public bool IsFtpReachable(string ip)
            {
                try
                {
                    Ping ping = new Ping();
                    PingReply reply = ping.Send(ip, 200);

                    if (reply.Status == IPStatus.Success)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception ex )
                {
                    LogManager.LogException(ex);
                    return false;
                }
            }

            /// <summary>
            /// Returns false once the listing has an .eaf entry named like fileInfo with .eif
            /// changed to .eaf, or an .iaf entry named like it with .isf changed to .iaf, comparing
            /// in lower case; otherwise true. Example: Clip.EIF finds its partner CLIP.eaf. Replace
            /// acts on every occurrence of that text in the name, not only the extension.
            /// </summary>
            public static bool IsAudioFileMissing(FTPManager.FtpFileInfo fileInfo, FtpFileInfo[] ftpFiles)
            {
                bool ret = true;

                foreach (FtpFileInfo info in ftpFiles )
                {
                    if (info.Extension.ToLower() == ".eaf")
                    {
                        string nameWithExtAF = fileInfo.Name.ToLower().Replace(".eif", ".eaf");

                        if (info.Name.ToLower().ToString() == (nameWithExtAF))
                        {
                            ret = false;
                            break;
                        }

                    }

                    if(info.Extension.ToLower() == ".iaf")
                    {
                        string isfNameWithExtAF = fileInfo.Name.ToLower().Replace(".isf", ".iaf");
                        if (info.Name.ToLower().ToString() == (isfNameWithExtAF))
                        {
                            ret = false;
                            break;
                        }

                    }
                        

                }

                return ret;
            }

            /// <summary>
            /// Lists through FTPFileBrowserModel.Instance rather than this object's own client,
            /// keeping only .eif and .isf entries, matched regardless of case. Errors are logged,
            /// and whatever was collected before the error is returned.
            /// </summary>
            public List<ImageStoreItem> GetFTPImages(string path)
            {
                List<ImageStoreItem> images = new List<ImageStoreItem>();
                try
                {
                    FtpFileInfo[] fileItems = FTPFileBrowserModel.Instance.FtpGetListDirectoryDetails(path);
                    if (fileItems != null)
                    {
                        foreach (FtpFileInfo fileInfo in fileItems)
                        {
                            if (fileInfo.Extension.ToLower().Equals(".eif") || fileInfo.Extension.ToLower().Equals(".isf"))
                            {
                                images.Add(new ImageStoreItem(fileInfo, ImageStoreIP));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
                return images;
            }

            /// <summary>
            /// Same listing source as GetFTPImages. Only folders are kept, each wrapped in a
            /// BinItem; a failure returns the folders gathered before it.
            /// </summary>
            public List<BinItem> GetFTPFolders(string path)
            {
                List<BinItem> folders = new List<BinItem>();
                try
                {
                    FtpFileInfo[] fileItems = FTPFileBrowserModel.Instance.FtpGetListDirectoryDetails(path);
                    if (fileItems != null)
                    {
                        foreach (FtpFileInfo fileInfo in fileItems)
                        {
                            if (fileInfo.IsDirectory)
                            {
                                folders.Add(new BinItem(fileInfo));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
                return folders;
            }

            /// <summary>
            /// Same listing source; returns files only, leaving out .eif and .eaf entries while
            /// keeping .isf and .iaf ones.
            /// </summary>
            public List<FtpFileInfo> GetFTPFiles(string path)
            {
                List<FtpFileInfo> files = new List<FtpFileInfo>();
                try
                {
                    FtpFileInfo[] fileItems = FTPFileBrowserModel.Instance.FtpGetListDirectoryDetails(path);
                    if (fileItems != null)
                    {
                        foreach (FtpFileInfo fileInfo in fileItems)
                        {
                            if (!fileInfo.IsDirectory // get only the file of this folder
                                && !fileInfo.Extension.ToLower().Equals(".eif".ToLower())
                                && !fileInfo.Extension.ToLower().Equals(".eaf".ToLower()))  //Exclude AF file
                            {
                                files.Add(fileInfo);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
                return files;
            }

#endregion public function
    }
}
