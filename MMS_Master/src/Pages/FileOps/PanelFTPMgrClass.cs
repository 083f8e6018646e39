/*
 * Talks to an FTP server with one stored credential: it lists remote directories by parsing
 * Unix-style or Windows-style LIST output into FtpFileInfo records, downloads single files in
 * binary mode, and mirrors a remote folder tree onto a local path. Every request is built by
 * CreateWebRequest, which first asks the server for its login directory and prefixes enough ".."
 * steps to address paths from the server root. Download walks the remote tree with a stack,
 * creating local folders and calling FtpCopyFileToHD for each file, and reports progress through
 * the shared window model's messages. The isOpCancelled flag is shared state: Download clears it
 * on entry and checks it between folders and entries, and RetryFtpCopyFolderToHD repeats Download
 * with pauses.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Net.NetworkInformation;
using MMS_Master.Localization;
using LogNut;

namespace MMS_Master.Pages.FileOps
{

    public class PanelFTPMgrClass
    {
        /// <summary>
        /// One parsed listing entry. BasePath is the listed folder path plus "/" plus Name, and is
        /// what the existence checks compare against and what Download recurses into. Flags, Owner
        /// and Group are filled only by the Unix-style parser.
        /// </summary>
        public struct FtpFileInfo
        {
            public string Flags;
            public string Owner;
            public string Group;
            public bool IsDirectory;
            public string CreateTime;
            public string Name;
            public string LongName;
            public string Extension;
            public string BasePath;
        }

        /// <summary>
        /// Picked once per listing by GuessFileListStyle; Unknown makes GetList skip every record
        /// and return an empty array.
        /// </summary>
        public enum FileListStyle
        {
            UnixStyle,
            WindowsStyle,
            Unknown
        }

        /// <summary>
        /// Cleared at the start of Download and polled between folders and entries, so setting
        /// IsOpCancelled to true during a download stops it at the next check.
        /// </summary>
        private bool isOpCancelled;

        public bool IsOpCancelled
        {
            get { return isOpCancelled; }
            set { isOpCancelled = value; }
        }

        /// <summary>
        /// Used for every request this class sends; it stays null if construction of the credential
        /// throws, because the constructor only logs the exception.
        /// </summary>
        NetworkCredential _networkCredential;

        /// <summary>
        /// Constructor with credential for accessing remote ftp server
        /// </summary>
        public PanelFTPMgrClass(string userName, string password)
        {
            try
            {

                _networkCredential = new NetworkCredential(userName, password);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Parse directory and file info, save to array FtpFileInfo
        /// </summary>
        /// <param name="datastring"></param>
        /// <returns></returns>
        FtpFileInfo[] GetList(string datastring, string ftpPath)
        {
            try
            {

                List<FtpFileInfo> myListFtpFileStruct = new List<FtpFileInfo>();

                // Records from CRLF output keep a trailing '\r' after this split; both parsers
                // call Trim before reading columns, so it does not reach Name.
                string[] dataRecords = datastring.Split('\n');

                FileListStyle _directoryListStyle = GuessFileListStyle(dataRecords);

                foreach (string s in dataRecords)
                {
                    // Empty records, such as the one after the final newline, are skipped.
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
                                // This parser has no local try, so a malformed Windows-style
                                // record reaches the outer catch and the whole listing comes back
                                // as null instead of being skipped line by line.
                                f = ParseFileStructFromWindowsStyleRecord(s);
                                break;
                        }

                        if (f.Name != "." && f.Name != "..")
                        {
                            // The extension is the text after the last dot: "clip.a.mxf" gives
                            // ".mxf"; a name without a dot gets an empty extension.
                            if (f.Name.Contains("."))
                            {
                                string[] splitDot = f.Name.Split('.');
                                f.Extension = "." + splitDot[splitDot.Length - 1];
                            }
                            else
                            {
                                f.Extension = "";
                            }

                            f.BasePath = ftpPath + "/" + f.Name;
                            myListFtpFileStruct.Add(f);
                        }
                    }
                }

                return myListFtpFileStruct.ToArray();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                // Null signals a failed parse; FtpGetListDirectoryDetails passes it on and callers
                // test for it.
                return null;
            }
        }



        FtpFileInfo ParseFileStructFromWindowsStyleRecord(string Record)
        { 
            FtpFileInfo f = new FtpFileInfo();

            // Trace for "04-10-10  02:30PM       <DIR>          APP": the first 8 characters are
            // the date, the next 7 after trimming are the time, leaving "<DIR>          APP".
            string processstr = Record.Trim();

            string dateStr = processstr.Substring(0, 8);

            processstr = processstr.Substring(8, processstr.Length - 8).Trim();

            string timeStr = processstr.Substring(0, 7);

            processstr = processstr.Substring(7, processstr.Length - 7).Trim();

            f.CreateTime = dateStr + " " + timeStr;



            // Needs at least 5 characters left after the time, otherwise Substring throws.
            if (processstr.Substring(0, 5) == "<DIR>")
            {
                f.IsDirectory = true;

                processstr = processstr.Substring(5, processstr.Length - 5).Trim();

            }
            else
            {
                // For a file the size column is cut at the first space: "1234 notes.txt" leaves
                // "notes.txt", and later spaces inside the name are kept.
                int position = processstr.IndexOf(' ');

                processstr = processstr.Substring(position + 1);

                f.IsDirectory = false;

            }
            f.Name = processstr; 

            return f;
        }

        /// <summary>
        /// Guess FileListStyle from a listing record
        /// </summary>
        /// <param name="recordList"></param>
        /// <returns></returns>
        FileListStyle GuessFileListStyle(string[] recordList)
        {
            foreach (string s in recordList)
            {
                // The first record that matches either pattern decides the style for the whole
                // listing, so leading lines such as a "total" header are passed over. Unix style
                // is recognised by a 10-character permission mask such as "drwxr-xr-x".
                if (s.Length > 10 && Regex.IsMatch(s.Substring(0, 10), "(-|d)(-|r)(-|w)(-|x)(-|r)(-|w)(-|x)(-|r)(-|w)(-|x)"))
                {
                    return FileListStyle.UnixStyle;
                }
                else if (s.Length > 8 && Regex.IsMatch(s.Substring(0, 8), "[0-9][0-9]-[0-9][0-9]-[0-9][0-9]"))
                {
                    // Windows style is recognised by a date at the start in the form "04-10-10".
                    return FileListStyle.WindowsStyle;
                }

            }
            return FileListStyle.Unknown;

        }

        /// <summary>
        /// Parse FtpFileInfo
        /// </summary>
        /// <param name="Record"></param>
        /// <returns></returns>
        FtpFileInfo ParseFileStructFromUnixStyleRecord(string Record)
        {
            /*
                     **Example of line from server***
                     drwxr-xr-x   2 USER01    ftp             0 Apr 10  2010 APP
                     ***************************************
             */
            FtpFileInfo f = new FtpFileInfo();
            // Trace with the sample line: after the 10-character mode and one more character are
            // cut and the rest trimmed, "2 USER01 ftp 0 Apr 10  2010 APP" remains.
            string processstr = Record.Trim();
            f.Flags = processstr.Substring(0, 9);
            // Entries of type 'd' and symbolic links of type 'l' are both treated as directories,
            // so Download will try to descend into links.
            f.IsDirectory = (f.Flags[0] == 'd' || f.Flags[0] == 'l');
            processstr = processstr.Substring(11).Trim();
            // Drops the link count "2"; the next cuts take owner "USER01" and group "ftp", then
            // drop the size "0".
            CutSubstringFromStringWithTrim(ref processstr, ' ', 0);   //skip one part
            f.Owner = CutSubstringFromStringWithTrim(ref processstr, ' ', 0);
            f.Group = CutSubstringFromStringWithTrim(ref processstr, ' ', 0);
            CutSubstringFromStringWithTrim(ref processstr, ' ', 0);   //skip one part
            // The search for the space starts at index 8, past "Apr 10 " and into the year or
            // time, so the date keeps its inner spaces: "Apr 10  2010 APP" yields "Apr 10  2010"
            // and leaves "APP"; "Apr 10 14:30 APP" yields "Apr 10 14:30".
            f.CreateTime = CutSubstringFromStringWithTrim(ref processstr, ' ', 8);
            // For a link record of the form "name -> /dir/target", only the text after the last
            // '/' is kept; with no '/' the whole remainder stays.
            if (f.Flags[0] == 'l')
            {
                int positionOfSlash = processstr.LastIndexOf('/');
                processstr = processstr.Substring(positionOfSlash + 1);
            }
            f.Name = processstr;
            return f;
        }
        string CutSubstringFromStringWithTrim(ref string s, char c, int startIndex)
        {
            // Returns the text before the first c at or after startIndex and leaves the trimmed
            // rest in s. If no c is found, Substring throws, which GetList catches for Unix
            // records and drops that line.
            int pos1 = s.IndexOf(c, startIndex);
            string retString = s.Substring(0, pos1);
            s = (s.Substring(pos1)).Trim();
            return retString;
        }


        FtpWebRequest CreateWebRequest(string method, string url)
        {
            FtpWebResponse response = null;

            try
            {
                url = url.Replace("ftp://", "");

                string[] urlData = url.Split('/');

                string ip = urlData[0];
                string fileOrFolder = "";
                int count = 0;
                foreach (string data in urlData)
                {
                    if (count != 0 && count < urlData.Length - 1) fileOrFolder += data + "/";
                    else if (count != 0 && count == urlData.Length - 1) fileOrFolder += data;
                    count++;
                }

                if (fileOrFolder != "")
                {
                    fileOrFolder = "/" + fileOrFolder;
                }

                // A first request to the bare host only asks where the login session starts, so
                // the real request can be made relative to the server root.
                FtpWebRequest remoteServer1 = WebRequest.Create("ftp://" + ip) as FtpWebRequest;

                if (remoteServer1 == null)
                {
                    LogManager.LogDebug("Unable to connect to remote FTP Server. Continuing...");
                    return null;
                }

                remoteServer1.Credentials = _networkCredential;

                // PWD answers with a 257 reply naming the current directory in quotes.
                remoteServer1.Method = "PWD";

                remoteServer1.Proxy = null;

                response = remoteServer1.GetResponse() as FtpWebResponse;

                string prefix = response.StatusDescription;

                string updot = "";

                // Trace for the reply 257 "/USER01/" is current directory: cutting at the last '/'
                // and removing the 257 prefix leaves "/USER01", the leading '/' is dropped and one
                // segment gives one "/%2E%2E". A reply of 257 "/" leaves an empty prefix and no
                // steps.
                prefix = prefix.Remove(prefix.LastIndexOf('/'));

                prefix = prefix.Replace("257 \"", "");

                if (prefix != "")
                {
                    prefix = prefix.Remove(0, 1);
                    string[] backlevel = prefix.Split('/');
                    foreach (var v in backlevel)
                    {
                        // "%2E%2E" is ".." URL-encoded; each one climbs one level from the login
                        // directory so fileOrFolder is resolved from the server root.
                        updot += "/%2E%2E";
                    }
                }

                FtpWebRequest remoteServer = WebRequest.Create("ftp://" + ip + updot + fileOrFolder) as FtpWebRequest;

                remoteServer.Credentials = _networkCredential;

                remoteServer.Method = method;

                remoteServer.Proxy = null;

                return remoteServer;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                // Null is returned on any failure, including a failed PWD exchange; callers then
                // fail when they use the request.
                return null;
            }
            finally
            {
                try
                {
                    if (response != null)
                    {
                        response.Close();
                    }
                }
                catch { } 
            }

        }

        /// <summary>
        /// Return list of file/directory information for specified path
        /// </summary>
        /// <param name="ftpPath"></param>
        /// <returns></returns>
        public FtpFileInfo[] FtpGetListDirectoryDetails(string ftpPath)
        {
            FtpWebResponse listResponse = null;
            StreamReader readerStream  = null;
            try
            {
                // If CreateWebRequest returns null, the next call throws and the catch turns it
                // into a null listing.
                FtpWebRequest remoteServer = CreateWebRequest(WebRequestMethods.Ftp.ListDirectoryDetails, ftpPath);

                listResponse = remoteServer.GetResponse() as FtpWebResponse;

                // ASCII decoding turns every non-ASCII byte into '?', which is not a valid Windows
                // file name character, so such entries are later skipped by Download.
                readerStream  = new StreamReader(listResponse.GetResponseStream(), Encoding.ASCII);

                string ftpResponse = readerStream .ReadToEnd();

                Trace.WriteLine("FtpGetListDirectoryDetails complete, states " + listResponse.StatusDescription, "INFO");

                return GetList(ftpResponse, ftpPath);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return null;
            }
            finally
            {
                try
                {
                    if (listResponse != null)
                    {
                        listResponse.Close();
                    }
                }
                catch { } 

                try
                {
                    if (readerStream != null)
                    {
                        readerStream.Close();
                    }
                }
                catch { } 
            }
        }

        /// <summary>
        /// Used for check if a file or a folder exists in the given path
        /// </summary>
        /// <param name="fileFolderName">File or folder path (e.g ftp://192.168.1.14/SxS/CLIP)</param>
        /// <returns></returns>
        public bool FtpFileOrFolderExists(string fileFolderName)
        {
            // The path must contain a '/'; the parent folder is listed and searched, so each call
            // costs a listing of the whole parent.
            int index = fileFolderName.LastIndexOf('/');
            string basePath = fileFolderName.Remove(index);

            FtpFileInfo[] fileInfos = FtpGetListDirectoryDetails(basePath);

            if (fileInfos == null)
            {
                return false;
            }

            foreach (FtpFileInfo fi in fileInfos)
            {
                if (fi.BasePath.ToUpper() == fileFolderName.ToUpper())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Used for check if the path is a folder
        /// </summary>
        /// <param name="fileFolderName">File or folder path (e.g ftp://192.168.1.14/SxS/CLIP)</param>
        /// <returns></returns>
        public bool FtpIsDirectory(string fileFolderName)
        {
            // Any exception, including iterating a null listing, makes this method answer true.
            try
            {
                int index = fileFolderName.LastIndexOf('/');
                string basePath = fileFolderName.Remove(index);

                FtpFileInfo[] fileInfos = FtpGetListDirectoryDetails(basePath);

                foreach (FtpFileInfo fi in fileInfos)
                {
                    if (fi.BasePath.ToUpper() == fileFolderName.ToUpper())
                    {
                        return fi.IsDirectory;
                    }
                }

                return false;

            }
            catch (Exception)
            {
                return true;
            }
        }

        public bool FtpIsReachable(string ftpIp)
        {
            FtpWebResponse listResponse = null;
            try
            {
                // The trailing "/" makes the request a listing of the root itself; this check uses
                // the URL directly, without the root-relative path that CreateWebRequest builds.
                ftpIp += "/";

                // Succeeds only if the server accepts the credential and returns a listing; any
                // failure is logged and yields false.
                FtpWebRequest httpWebRequest = WebRequest.Create(ftpIp) as FtpWebRequest;

                httpWebRequest.Credentials = _networkCredential;
                httpWebRequest.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
                httpWebRequest.Proxy = null;

                listResponse = httpWebRequest.GetResponse() as FtpWebResponse;

                Trace.WriteLine("FtpIsReachable complete, states " + listResponse.StatusDescription, "INFO");

                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;

            }
            finally
            {
                try
                {
                    if (listResponse != null)
                    {
                        listResponse.Close();
                    }
                }
                catch { } 
            }
        }

        public bool IsFtpReachable(string ip)
        {
            try
            {
                // Only checks ICMP reachability of the host within 200 milliseconds; it does not
                // contact the FTP service, unlike FtpIsReachable.
                Ping pingSender = new Ping();

                // Send the ping with a timeout of 0.2 seconds.

                PingReply Pingreply = pingSender.Send(ip, 200);

                if (Pingreply.Status == IPStatus.Success)
                {
                    return true;
                }

                return false;


            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }
        /// <summary>
        /// Used to copy file from Panel to HD
        /// </summary>
        /// <param name="fileName">Source path</param>
        /// <param name="destPath">Destination path</param>
        /// <returns></returns>
        public void FtpCopyFileToHD(string fileName, string destPath)
        {
            FileStream os = null;
            Stream str = null;
            FtpWebResponse ftpResponse = null;
            try
            {
                // The local file name is the last '/' segment of the remote path; a segment
                // containing path separators, ".." or other invalid characters is rejected before
                // any local path is built.
                string[] splitSlash = fileName.Split('/');
                string localName = splitSlash[splitSlash.Length - 1];
                if (!IsPlainName(localName))
                {
                    throw new ArgumentException("Invalid file name: " + localName, "fileName");
                }
                destPath = destPath + "\\" + localName;

                FtpWebRequest remoteServer = CreateWebRequest(WebRequestMethods.Ftp.DownloadFile, fileName);

                remoteServer.Proxy = null;

                remoteServer.UseBinary = true;

                ftpResponse = remoteServer.GetResponse() as FtpWebResponse;

                // The local file is created only after the server has accepted the download;
                // FileMode.Create truncates an existing file of the same name.
                os = new FileStream(destPath, FileMode.Create);

                str = ftpResponse.GetResponseStream();

                // Copies in 8192-byte chunks until Read returns 0, which marks the end of the
                // download stream.
                int bufferSize = 8192;

                int readCount;

                byte[] buffer = new byte[bufferSize];

                readCount = str.Read(buffer, 0, bufferSize);

                while (readCount > 0)
                {
                    os.Write(buffer, 0, readCount);

                    readCount = str.Read(buffer, 0, bufferSize);


                }

                Trace.WriteLine("FtpCopyFileToHD complete, states " + ftpResponse.StatusDescription, "INFO");

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw ex;
            }
            finally
            {
                // Each close is attempted separately so a failure closing one does not leave the
                // others open.
                try { if (os != null) os.Close(); } catch { GC.SuppressFinalize(os); }
                try { if (str != null) str.Close(); }catch {} 
                try { if (ftpResponse != null) ftpResponse.Close(); }catch {} 
            }
        }


        /// <summary>
        /// Copy Folder(s)/Bundle(s)/File(s) from remote ftp server to local path
        /// </summary>
        /// <param Name="folderName">Source folder path</param>
        /// <param Name="destPath">Destination path</param>
        public bool FtpCopyFolderToHD(
             string folderName,
             string destPath, bool turnOnWinMsg)
        {
            // Single attempt; a false result covers cancellation, an unlistable folder and any
            // copy error.
            return Download(folderName, destPath, turnOnWinMsg);
        }

        public bool RetryFtpCopyFolderToHD(string folderName, string destPath, bool turnOnWinMsg, int retryCount = 5, int intervalTime = 200)
        {
            // Kept to number the attempts in messages: with retryCount 5 the messages read "1x" to
            // "4x" with a pause of intervalTime milliseconds after each, and the fifth failure
            // reports "5x" and the maximum; a retryCount of 0 or less returns false without
            // trying.
            int constantRetryCount = retryCount;
            string msg = string.Empty;
            while (retryCount > 0)
            {
                if (Download(folderName, destPath, turnOnWinMsg))
                {
                    return true;
                }
                // Download clears the flag on entry, so this sees only a cancellation made during
                // the attempt just finished, and stops retrying then.
                if (isOpCancelled)
                {
                    return false;
                }
                retryCount--;

                if(retryCount != 0)
                {
                    msg = String.Format("{0}x attempt retry FTP download  {1} ", (constantRetryCount - retryCount).ToString(), folderName);
                    Thread.Sleep(intervalTime);
                }
                else
                {
                    msg = String.Format("{0}x attempt failed and it has reached a maximum retry, FTP download operation retry failed for the {1} ", (constantRetryCount - retryCount).ToString(), folderName);
                }

                LogManager.LogDebug(msg);
                MMS_Window_Model.GetInstance().StaticMessage = msg;

            }

            return false;
        }

        /// <summary>
        /// Copy Folder(s)/Bundle(s)/File(s) from remote ftp server to local path
        /// </summary>
        /// <param Name="folderName">Source folder path</param>
        /// <param Name="destPath">Destination path</param>
        public bool Download(
            string folderName,
            string destPath, bool turnOnWinMsg)
        {
            try
            {
                // Clearing here means a cancellation requested before the call is ignored.
                isOpCancelled = false;

                Stack<string> myStack = new Stack<string>(20);

                myStack.Push(folderName);

                int indexLastSlash = folderName.LastIndexOf('/');

                string basePath = folderName.Remove(indexLastSlash);

                string targetPath = destPath;

                while (myStack.Count > 0)
                {
                    if (isOpCancelled)
                        return false;

                    string folder = myStack.Pop();

                    // Windows accepts '/' as a separator, so the mixed separators form a valid
                    // local path.
                    string destName = folder.Replace(basePath, targetPath);

                    DirectoryInfo directoryInfo = new DirectoryInfo(destName);

                    MMS_Window_Model.GetInstance().Message = string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Copying").InnerText + " {0}...", directoryInfo.Name);
                    
                    // The local folder is created before the remote one is listed, so an empty or
                    // unlistable remote folder still leaves an empty local folder.
                    directoryInfo.Create();


                    FtpFileInfo[] fileInfos = FtpGetListDirectoryDetails(folder);
                    // A folder that cannot be listed is logged and fails the download.
                    if (fileInfos != null)
                    {

                        foreach (FtpFileInfo fi in fileInfos)
                        {
                            if (isOpCancelled)
                                return false;

                            // Guards local path building: entries listed as "." or "..", or with
                            // characters invalid in Windows file names, are skipped rather than
                            // copied.
                            if (!IsPlainName(fi.Name))
                            {
                                LogManager.LogDebug("Skipping FTP entry with unusable name: " + fi.Name);
                                continue;
                            }

                            // Subfolders are pushed and handled after the current folder's files,
                            // giving a depth-first walk.
                            if (fi.IsDirectory)
                            {
                                myStack.Push(fi.BasePath);
                            }
                            else
                            {
                                MMS_Window_Model.GetInstance().Message = string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Copying").InnerText + " {0}...", fi.Name);


                                // A failed file copy throws out of the loop, so the rest of the
                                // tree is not copied and the catch below returns false.
                                FtpCopyFileToHD(fi.BasePath, destName);

                            }

                        }
                    }
                    else
                    {
                        LogManager.Log("Unable to retrieve panel logs, couldn't get panel directory information");
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // The error is shown through the window model's static message with the localized
                // ErrorCopying text, the folder name and the exception message.
                object[] args = { folderName, ex.Message };
                MMS_Window_Model.GetInstance().StaticMessage = string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ErrorCopying").InnerText + "{0}: {1}", args);
                LogManager.LogException(ex);
                return false;
            }

        }

        /// <summary>
        /// True if the name is a single file or folder name usable on the local drive
        /// </summary>
        private static bool IsPlainName(string name)
        {
            // True only for a non-empty name that is neither "." nor ".." and has no character
            // from Path.GetInvalidFileNameChars, which includes both slash kinds.
            return !string.IsNullOrEmpty(name) && name != "." && name != ".."
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        /// <summary>
        /// Return file size
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public int FTPGetFileSize(string path)
        {
            FtpWebResponse ftpResponse = null;
            try
            {
                // Asks the server for the size of one file; any failure is logged and reported as
                // 0, the same result as an empty file.
                FtpWebRequest remoteServer = CreateWebRequest(WebRequestMethods.Ftp.GetFileSize, path);
                remoteServer.Proxy = null;
                ftpResponse = remoteServer.GetResponse() as FtpWebResponse;

                return (int)remoteServer.GetResponse().ContentLength;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return 0;
            }
            finally
            {
                try
                {
                    if (ftpResponse != null)
                    {
                        ftpResponse.Close();
                    }
                }
                catch { } 
            }

        }
    }
}
