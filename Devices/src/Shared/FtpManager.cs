/*
 * Moves files between an FTP server, the local disk and local folders, and lists, probes, sizes,
 * deletes and creates remote entries through FtpWebRequest. Every remote operation gets its
 * request from CreateWebRequest, which either builds it straight from the URL or, for URLs holding
 * the panel IP, first asks the server for its working directory and rewrites the path to climb to
 * the server root; BuildRequest attaches the one credential object the instance holds. Listings
 * are read as text, sniffed as Unix or Windows style and parsed into FtpFileInfo records. Copy
 * methods log and rethrow failures so Retry can repeat them, while listing, size, delete and
 * folder calls log and swallow failures and hand back null, 0 or nothing. The temp-folder helpers
 * share one fixed local folder that each call wipes and recreates before staging a file in it, and
 * a small AutoResetEvent-based lock class sits alongside.
 */
#region using directives

using LogNut;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Reflection;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using CsLib;
using System.Threading;
using System.Diagnostics;

#endregion

namespace Devices.Shared
{
	public class FtpManager
	{
        #region Initialisation

        /// <summary>
        /// Null means requests carry no explicit credentials: BuildRequest attaches this only when
        /// it is set.
        /// </summary>
        private NetworkCredential _networkCredential = null;

        public FtpManager()
        {
            // GetConfig returns 0 when the key is absent or not an integer, so credentials stay
            // off unless the setting holds a positive number such as 1.
            int transferOption = Support.GetConfig("FtpUseCredentials");
            if (transferOption <= 0)
            {
                return;
            }

            string ftpUser = string.Empty;
            string ftpPassword = string.Empty;

            // Both lookups report success even when a key is absent, because AppSettings yields
            // null without throwing, so a credential with null parts can be built; only an
            // exception while reading leaves the field null.
            if (Support.GetConfig("FtpUser", ref ftpUser) &&
                Support.GetConfig("FtpPwd", ref ftpPassword))
            {
                _networkCredential = new NetworkCredential(ftpUser, ftpPassword);
            }
        }

        public FtpManager(string userName, string password)
        {
            // Any exception from building the credential is logged and swallowed, leaving the
            // instance without credentials rather than failing construction.
            try
            {
                _networkCredential = new NetworkCredential(userName, password);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion


        #region Methods to Access FTP Server

        /// <summary>
        /// To list the details of a folder on the FTP server
        /// </summary>
        /// <param name="ftpPath">Path of the folder on the FTP server.</param>
        public FtpFileInfo[] FtpGetListDirectoryDetails(string ftpPath)
        {
            FtpWebResponse serverConnection = null;
            StreamReader reader = null;
            try
            {
                // CreateWebRequest returns null when the URL cannot be used or its
                // working-directory probe fails; that case is logged and null is returned without
                // contacting the server further.
                FtpWebRequest request = CreateWebRequest(WebRequestMethods.Ftp.ListDirectoryDetails, ftpPath);

                if (request == null)
                {
                    LogManager.LogDebug(MethodBase.GetCurrentMethod().Name + " failed to create ftp request. Continuing...");
                    return null;
                }

                if(IsRunningBririlorLocally() && IsRunningBririlorRemotely())
                {
                    request.UsePassive = false;
                }

                serverConnection = request.GetResponse() as FtpWebResponse;

                // The listing is decoded as ASCII, so any non-ASCII byte in a file name comes out
                // as '?'.
                reader = new StreamReader(serverConnection.GetResponseStream(), Encoding.ASCII);
                string ftpFilesList = reader.ReadToEnd();

                Trace.WriteLine("FtpGetListDirectoryDetails complete, states " + serverConnection.StatusDescription, LogLevel.INFO);

                // GetList returns an empty array when the listing format is not recognised and
                // null if a Windows-style line fails to parse.
                return GetList(ftpFilesList, ftpPath);
            }
            catch (Exception ex)
            {
                // Any failure, including a server error from GetResponse, is logged and turned
                // into null, the same result as an unbuildable request, so callers cannot tell the
                // cases apart.
                LogManager.LogException(string.Format(MethodBase.GetCurrentMethod().Name + " ftpPath: " + ftpPath + " "), ex);
                return null;
            }
            finally
            {
                // The response is closed before the reader; each close has its own catch so a
                // failure in one still lets the other run.
                try
                {
                    if (serverConnection != null) 
                        serverConnection.Close();
                }
                catch { }

                try
                {
                    if (reader != null)
                        reader.Close();
                }
                catch { }
            }
        }


        /// <summary>
        /// Check to see if the remote FTP folder or file exists
        /// </summary>
        /// <param name="fileFolderName"></param>
        /// <returns></returns>
        public bool FtpFileOrFolderExists(string fileFolderName)
        {

            int index = fileFolderName.LastIndexOf('/');
            string ftpPath = fileFolderName.Remove(index);

            FtpFileInfo[] fileInfo = FtpGetListDirectoryDetails(ftpPath);
            ftpPath = null;
            if (fileInfo != null)
            {
                foreach (FtpFileInfo item in fileInfo)
                {
                    // GetList builds BasePath as the listed path plus '/' plus the entry name, so
                    // it is compared with the full input, upper-cased on both sides to ignore
                    // case. A null listing, from any failure, reads as not existing.
                    if (item.BasePath.ToUpper() == fileFolderName.ToUpper())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Delete File from remote managed FTP server
        /// </summary>
        /// <param name="fileName">File Name you need to delete (includes full path reference on FTP server)</param>
        public void FtpDeleteFile(string fileName)
        {
            FtpWebRequest request = null;
            FtpWebResponse serverConnection = null;
            // Up to three attempts; the loop ends early on success or when no request could be
            // built. Failures are logged but never thrown, so the caller is not told whether the
            // file was removed.
            int timesToRetry = 3;

            bool deletedSuccesfully = true;
            for (int i = 0; i < timesToRetry; i++)
            {
                try
                {
                    request = CreateWebRequest(WebRequestMethods.Ftp.DeleteFile, fileName);

                    // A null request leaves the loop at once, without a retry.
                    if (request == null)
                    {
                        LogManager.LogDebug(MethodBase.GetCurrentMethod().Name + " failed to create ftp request. Continuing...");
                        break;
                    }

                    serverConnection = request.GetResponse() as FtpWebResponse;

                    Trace.WriteLine("FtpDeleteFile complete, states " + serverConnection.StatusDescription, LogLevel.INFO);
                    deletedSuccesfully = true;
                    break;
                }
                catch (Exception exception)
                {
                    string errorMessage = "FtpDeleteFile FAILED. Attempting retry: " + exception.Message + " " + timesToRetry;
                    if (exception.InnerException != null)
                        errorMessage += System.Environment.NewLine + exception.InnerException.Message;

                    LogManager.LogException(errorMessage, exception);
                    deletedSuccesfully = false;
                }
                finally
                {
                    try
                    {
                        if (serverConnection != null)
                        {
                            serverConnection.Close();
                            // Nulling the closed response keeps the next attempt's finally from
                            // closing it a second time when that attempt fails before GetResponse.
                            serverConnection = null;
                        }
                    }
                    catch { }
                }

                // The sleep runs only after a failed attempt; three failures give three 100 ms
                // pauses, 300 ms in all, counting the pause after the last one.
                if (!deletedSuccesfully)
                    System.Threading.Thread.Sleep(100);
                else
                    break;
            }
        }


        /// <summary>
        /// To copy files from FTP server to HD
        /// </summary>
        /// <param name="fileName">File Name with full path reference on FTP server</param>
        /// <param name="destPath">Local Destination path with Share Reference</param>        
        public void FtpCopyFileToHD(string fileName, string destPath)
        {
            // Single attempt: failures from DownloadFile are logged and reach the caller, and the
            // local copy is named after the last '/' segment of fileName inside destPath.
            DownloadFile(fileName, destPath);
        }

        #endregion


        #region Local Copy of files methods (Max_1 to MMS computer)


		/// <summary>
        /// To copy files from FTP Server to HD with retry
		/// </summary>
		/// <param name="fileName">File Name with full path reference on FTP server</param>
		/// <param name="destPath">Local Destination path with Share Reference</param>
        public void RetryFtpCopyFileToHD(string fileName, string destPath, int retryCount = 5, int intervalTime = 200)
        {
            //perform a try catch inside a loop where you retry certain amount of times, because sometimes the file is busy and needs some retries until getting access
            Retry(() => 
            {
                DownloadFile(fileName, destPath); 
            }, retryCount, intervalTime);
        }

        /// <summary>
        /// Copies from a local path instead of FTP, with the same Retry rules: the last failure is
        /// rethrown after retryCount attempts.
        /// </summary>
        public void RetryCopyFileHDBririlor(string fileName, string destPath, int retryCount = 5, int intervalTime = 200)
        {
            //perform a try catch inside a loop where you retry certain amount of times, because sometimes the file is busy and needs some retries until getting access
            Retry(() =>
            {
                DownloadFileLocal(fileName, destPath);
            }, retryCount, intervalTime);
        }

        #endregion

        #region Utility

        /// <summary>
        /// retry certain number of times, with certain amount of interval time
        /// </summary>
        /// <param name="action"></param>
        /// <param name="retryCount"></param>
        /// <param name="intervalTime"></param>
        public void Retry(Action action, int retryCount = 5, int intervalTime = 200)
        {
            // Runs action until it returns without throwing, for at most retryCount attempts,
            // sleeping intervalTime ms between failures but not after the last. With the defaults
            // 5 and 200, a lasting failure makes five calls and four 200 ms pauses before the
            // fifth exception is rethrown; a retryCount of 0 or less never calls action.
            var orgRetryCount = retryCount;
            while (retryCount > 0)
            {
                try
                {
                    action.Invoke();
                    break;
                }
                catch (Exception ex)
                {
                    retryCount--;
                    if (retryCount != 0)
                    {
                        // The number in the message is the count of attempts made so far, 1 after
                        // the first failure.
                        LogManager.LogDebug(string.Format("{0}x attempt retry FTP operation  {1} ", (orgRetryCount - retryCount).ToString(), ex.Message));
                        System.Threading.Thread.Sleep(intervalTime);
                    }
                    else
                    {
                        LogManager.LogDebug(string.Format("{0}x attempt failed and it has reached a maximum retry, FTP operation retry failed for the {1} ", (orgRetryCount - retryCount).ToString(), ex.Message));
                        // Only the last exception reaches the caller; earlier ones appear only in
                        // the debug log.
                        throw ex;
                    }
                }
            }
        }

        #endregion


        #region local only copy

        public Boolean IsRunningBririlorLocally()
        {
            // True when the configured panel address is the IPv4 loopback and GvRegistry reports a
            // Bririlor panel.
            return (GvRegistry.PanelIPAddress.Equals("127.0.0.1") && GvRegistry.The.IsRunningBririlorPanel());
        }

        public Boolean IsRunningBririlorRemotely()
        {
            // True when the panel address is not the loopback and the installed panel type string
            // is exactly 'BririlorPanel', compared case-sensitively.
            return (!GvRegistry.PanelIPAddress.Equals("127.0.0.1") && GvRegistry.InstalledPanelType.Equals("BririlorPanel"));
        }

        public void DownloadFile(string fileName, string destPath)
        {
            FileStream outputStream = null;

            Stream stream = null;
            FtpWebResponse response = null;

            try
            {
                string[] words = fileName.Split('/');
                destPath = destPath + "\\" + words[words.Length - 1];
                
                FtpWebRequest request = CreateWebRequest(WebRequestMethods.Ftp.DownloadFile, fileName);
                if (request == null)
                {
                    LogManager.LogDebug(MethodBase.GetCurrentMethod().Name + " failed to create ftp request. Continuing...");
                    // Returning without an exception means a Retry wrapper counts an unbuildable
                    // request as success, and no local file is made.
                    return;
                }

                // Binary mode keeps the file bytes unchanged, and no proxy is used for the
                // transfer.
                request.Proxy = null;
                request.UseBinary = true;

                if (IsRunningBririlorLocally() && IsRunningBririlorRemotely())
                {
                    request.UsePassive = false;
                }

                response = request.GetResponse() as FtpWebResponse;
                stream = response.GetResponseStream();
                // The local file is created, truncating any old one, once the server has accepted
                // the download, so a refused download keeps a local file of that name.
                outputStream = new FileStream(destPath, FileMode.Create);
                // The body is copied in 2048-byte chunks until Read returns 0 at the end of the
                // response stream.
                int bufferSize = 2048;
                int readCount;

                byte[] buffer = new byte[bufferSize];

                readCount = stream.Read(buffer, 0, bufferSize);
                while (readCount > 0)
                {
                    outputStream.Write(buffer, 0, readCount);
                    readCount = stream.Read(buffer, 0, bufferSize);
                }

                Trace.WriteLine("FtpCopyFileToHD complete, states " + response.StatusDescription, LogLevel.INFO);
            }
            catch (Exception exception)
            {
                // Logged and rethrown so Retry wrappers can try again; each attempt recreates the
                // local file from scratch through FileMode.Create.
                LogManager.LogException(exception);
                throw exception;
            }
            finally
            {
                // Streams close in reverse order of use, local file first, then response stream,
                // then response, each close guarded on its own.
                try
                {
                    if (outputStream != null)
                        outputStream.Close();
                }
                catch
                {
                    GC.SuppressFinalize(outputStream);
                }

                try
                {
                    if (stream != null)
                        stream.Close();
                }
                catch { }

                try
                {
                    if (response != null)
                        response.Close();
                }
                catch { }
            }
        }
        /// <summary>
        /// Upload file from local to ftp server
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="destPath"></param>
        public void UploadFile(string fileName, string destPath)
        {
            FileStream inputStream = null;
            Stream outputStream = null;

            FtpWebResponse response = null;
            try
            {
                FileInfo fileInfo = new FileInfo(fileName);
                destPath = destPath + "/" + fileInfo.Name;
                FtpWebRequest request = CreateWebRequest(WebRequestMethods.Ftp.UploadFile, destPath);

                if (request == null)
                {
                    LogManager.LogDebug(MethodBase.GetCurrentMethod().Name + " failed to create ftp request. Continuing...");
                    // As in DownloadFile, a null request returns silently, which Retry counts as
                    // success.
                    return;
                }
                request.UseBinary = true;

                if (IsRunningBririlorLocally() && IsRunningBririlorRemotely())
                {
                    request.UsePassive = false;
                }

                // The upload length is taken from the local file's size before the request stream
                // is opened.
                request.ContentLength = fileInfo.Length;

                int bufferSize = 2048;
                byte[] buffer = new byte[bufferSize];

                // The local file is opened before the request stream, so a missing or locked file
                // fails before any data connection is made.
                inputStream = fileInfo.OpenRead();
                outputStream = request.GetRequestStream();

                int readCount = inputStream.Read(buffer, 0, bufferSize);
                while (readCount > 0)
                {
                    outputStream.Write(buffer, 0, readCount);
                    readCount = inputStream.Read(buffer, 0, bufferSize);
                }

                // Closing the request stream ends the upload; GetResponse then returns the
                // server's final status, so these two calls must stay in this order.
                outputStream.Close();
                response = request.GetResponse() as FtpWebResponse;

                Trace.WriteLine("HDCopyFileToFTP complete, states " + response.StatusDescription, LogLevel.INFO);
            }
            catch (Exception exception)
            {
                // Logged and rethrown so the Retry callers can repeat the whole upload from the
                // start of the file.
                LogManager.LogException(exception);
                throw exception;
            }
            finally
            {
                try
                {
                    if (inputStream != null)
                        inputStream.Close();
                }
                catch { }

                try
                {
                    if (outputStream != null)
                        outputStream.Close();
                }
                catch { }

                try
                {
                    if (response != null)
                        response.Close();
                }
                catch { }
            }
        }
        /// <summary>
        /// To copy files from a local path to HD
        /// </summary>
        /// <param name="fileName">File Name with full local path</param>
        /// <param name="destPath">Local Destination path with Share Reference</param>        
        public void DownloadFileLocal(string fileName, string destPath)
        {
            // Copies a file on the local file system in 2048-byte chunks; the destination name is
            // the last '/' segment of fileName, while the source is opened by the full fileName.
            FileStream outputStream = null;
            FileStream outputYaLo = null;
            try
            {
                String[] words = fileName.Split('/');
                destPath = destPath + "\\" + words[words.Length - 1];

                FileInfo fileInfo = new FileInfo(fileName);

                LogManager.LogDebug("destPath is:" + destPath);
                // The destination is created, truncating any existing file, before the source is
                // opened, so a missing source leaves an empty destination file behind.
                outputYaLo = new FileStream(destPath, FileMode.Create, FileAccess.Write);

                outputStream = fileInfo.OpenRead();

                int bufferSize = 2048;
                int readCount;
                byte[] buffer = new byte[bufferSize];

                readCount = outputStream.Read(buffer, 0, bufferSize);
                while (readCount > 0)
                {
                    outputYaLo.Write(buffer, 0, readCount);
                    readCount = outputStream.Read(buffer, 0, bufferSize);
                }
                // The writer is closed inside the try so the data is flushed before the method
                // returns normally; the finally closes it again on the failure paths.
                try
                {
                    if (outputYaLo != null)
                        outputYaLo.Close();
                }
                catch { }
            }
            catch (Exception exception)
            {
                // Rethrown after logging so RetryCopyFileHDBririlor can repeat the copy.
                LogManager.LogException(exception);
                throw exception;
            }
            finally
            {
                try
                {
                    if (outputStream != null)
                        outputStream.Close();
                }
                catch
                {
                    GC.SuppressFinalize(outputStream);
                }
                try
                {
                    if (outputYaLo != null)
                        outputYaLo.Close();
                }
                catch { }
            }
        }

        /// <summary>
        /// To Copy Files From HD to a local destination folder
        /// </summary>
        /// <param name="fileName">Local File PAth with Share reference</param>
        /// <param name="destPath">Local Destination path</param>
        public void UploadFileLocal(string fileName, string destPath)
        {
            // Same copy loop as DownloadFileLocal, but the destination name comes from
            // FileInfo.Name, so a source written with backslashes keeps only its last segment:
            // 'D:\a\report.txt' into 'C:\out' gives 'C:\out\report.txt'.
            FileStream outputStream = null;
            FileStream outputYaLo = null;
            try
            {
                FileInfo fileInfo = new FileInfo(fileName);
                destPath = destPath + "\\" + fileInfo.Name;

                LogManager.LogDebug("destPath is:" + destPath);
                // As in DownloadFileLocal, the destination is created or truncated before the
                // source is opened.
                outputYaLo = new FileStream(destPath, FileMode.Create, FileAccess.Write);

                int bufferSize = 2048;
                byte[] buffer = new byte[bufferSize];

                outputStream = fileInfo.OpenRead();
                int readCount = outputStream.Read(buffer, 0, bufferSize);
                while (readCount > 0)
                {
                    outputYaLo.Write(buffer, 0, readCount);
                    readCount = outputStream.Read(buffer, 0, bufferSize);
                }
                try
                {
                    if (outputYaLo != null)
                        outputYaLo.Close();
                }
                catch { }
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
                throw exception;
            }
            finally
            {
                try
                {
                    if (outputStream != null)
                        outputStream.Close();
                }
                catch { }
                try
                {
                    if (outputYaLo != null)
                        outputYaLo.Close();
                }
                catch { }
                LogManager.LogDebug("Successfully wrote file");
            }
        }
        #endregion

        #region Retry/Prototype Methods

        /// <summary>
        /// Copy File Local HD to FTP Server
        /// </summary>
        /// <param name="fileName">Local File PAth with Share reference</param>
        /// <param name="destPath">Remote Server File Path </param>
        public void HDCopyFileToFTP(string fileName, string destPath)
        {
            // One attempt; UploadFile logs and rethrows on failure and returns silently if no
            // request could be built.
            UploadFile(fileName, destPath);
        }

        /// <summary>
        /// Copy File Local HD to FTP Server with Retry
        /// </summary>
        /// <param name="fileName">Local File PAth with Share reference</param>
        /// <param name="destPath">Remote Server File Path </param>
        public void RetryHDCopyFileToFTP(string fileName, string destPath)
        {
            // On a Bririlor panel destPath is used as a file-system folder and the copy bypasses
            // FTP. Otherwise the file is uploaded. Both branches get five attempts 200 ms apart.
            if (GvRegistry.The.IsRunningBririlorPanel())
            { 
                Retry(() =>
                {
                    UploadFileLocal(fileName, destPath);
                }, 5, 200);
            }
            else 
            { 
                Retry(() =>
                {
                    UploadFile(fileName, destPath);
                }, 5, 200);
            }
        }

        /// <summary>
        /// Copy File Local HD to FTP Server with Retry
        /// </summary>
        /// <param name="fileName">Local File PAth with Share reference</param>
        /// <param name="destPath">Remote Server File Path </param>
        public void RetryHDCopyFileToFTPBririlor(string fileName, string destPath)
        {
            // Always uploads through FTP UploadFile, unlike RetryHDCopyFileToFTP, which switches
            // to a file-system copy on a Bririlor panel; five attempts 200 ms apart, with the last
            // failure rethrown.
            Retry(() =>
            {
                UploadFile(fileName, destPath);
            }, 5, 200);
        }
        #endregion


        /// <summary>
        /// Swaps the path separators: Unix style to Windows style, or Windows style to Unix style
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string ChangeSlash(string path)
        {
            // Splits on whichever separator is present, '/' checked first, drops empty segments
            // and rejoins with the other one: '/data//logs/' becomes 'data\logs' and 'data\logs'
            // becomes 'data/logs'. Leading, trailing and doubled separators are lost, a path with
            // neither separator returns an empty string, and in a mixed path only '/' is
            // converted.
            string result = "";
            if (path.Contains("/"))
            {
                string[] strArray = path.Split('/');

                if (strArray != null)
                {
                    foreach (string str in strArray)
                    {
                        if (str != "")
                        {
                            if (result == "")
                            {
                                result = str;
                            }
                            else
                            { 
                                result = result + "\\" + str;
                            }
                        }
                    }
                }
                strArray = null;
            }
            else if (path.Contains("\\"))
            {
                string[] strArray = path.Split('\\');

                if (strArray != null)
                {
                    foreach (string str in strArray)
                    {
                        if (str != "")
                        {
                            if (result == "")
                            {
                                result = str;
                            }
                            else
                            { 
                                result = result + "/" + str;
                            }
                        }
                    }
                }
                strArray = null;
            }
            return result;
        }


        /// <summary>
        /// FTP Copy File to Local Temporary Directory
        /// if the directory exists it is deleted first
        /// </summary>
        /// <param name="ftpFilePath">File Name with full path reference on FTP server</param>
        /// <returns>Path of the local copy</returns>
        public String FTPCopyFileToLocalTempDirectory(string ftpFilePath)
        {
            // Each call deletes and recreates the same fixed folder that FTPCopyFileToFTP and
            // CopyFileToFTPBririlor also use, so overlapping calls would remove each other's
            // staged file.
            String filePath = @"C:\MMSTemp2";
            if (Directory.Exists(filePath))
            {
                Support.DeleteDirectory(filePath);
            }
            Directory.CreateDirectory(filePath);

            // Five download attempts 200 ms apart; if the last one fails its exception propagates
            // and no path is returned.
            RetryFtpCopyFileToHD(ftpFilePath, filePath, 5, 200);

            String[] words = ftpFilePath.Split('/');

            // Rebuilds the name DownloadFile used, the last '/' segment, so the returned path
            // points at the staged copy.
            return filePath + "\\" + words[words.Length - 1];
        }

        /// <summary>
        /// FTP Copy File to FTP through a Local Temporary Directory
        /// if the directory exists it is deleted first
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="destPath"></param>
        public void FTPCopyFileToFTP(string fileName, string destPath)
        {
            // Moves a file from one FTP location to another by staging it in the shared temp
            // folder, which is wiped first.
            String filePath = @"C:\MMSTemp2";
            if (Directory.Exists(filePath))
            {
                Support.DeleteDirectory(filePath);
            }
            Directory.CreateDirectory(filePath);

            RetryFtpCopyFileToHD(fileName, filePath, 5, 200);

            String[] words = fileName.Split('/');
            fileName = filePath + "\\" + words[words.Length - 1];

            // RetryHDCopyFileToFTP checks the panel type, so on a Bririlor panel this second step
            // copies into destPath on the file system instead of uploading.
            RetryHDCopyFileToFTP(fileName, destPath);
            filePath = null;
            words = null;
        }
        
		/// <summary>
		/// Copy File to FTP through a Local Temporary Directory
		/// if the directory exists it is deleted first
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="destPath"></param>
        public void CopyFileToFTPBririlor(string fileName, string destPath)
        {
            // Stages a local file in the shared temp folder with a file-system copy, then uploads
            // the staged copy by FTP; both steps make five attempts 200 ms apart.
            String filePath = @"C:\MMSTemp2";
            if (Directory.Exists(filePath))
            {
                Support.DeleteDirectory(filePath);
            }
            Directory.CreateDirectory(filePath);

            RetryCopyFileHDBririlor(fileName, filePath, 5, 200);

            // The staged name matches DownloadFileLocal's choice, the last '/' segment of
            // fileName.
            String[] words = fileName.Split('/');
            fileName = filePath + "\\" + words[words.Length - 1];

            RetryHDCopyFileToFTPBririlor(fileName, destPath);
            filePath = null;
            words = null;
        }

        /// <summary>
        /// Parses a raw listing into entries; the whole listing is read in one format, chosen from
        /// the first line that looks like either style.
        /// </summary>
        private static FtpFileInfo[] GetList(string datastring, string ftpPath)
        {
            try
            {
                List<FtpFileInfo> myList = new List<FtpFileInfo>();
                // Records are split on line feed only, so the CR of a CRLF line ending stays on
                // each record; both record parsers trim it off.
                string[] dataRecords = datastring.Split('\n');

                FileListStyle _directoryListStyle = GuessFileListStyle(dataRecords);
                if (dataRecords != null)
                {
                    foreach (string s in dataRecords)
                    {
                        // With an unknown style every record is skipped and an empty array is
                        // returned; empty records, such as the one after a final line feed, are
                        // skipped too.
                        if (_directoryListStyle != FileListStyle.Unknown && s != "")
                        {
                            FtpFileInfo f = new FtpFileInfo();
                            // The preset '..' marks the entry to be dropped unless a parser
                            // replaces it.
                            f.Name = "..";

                            switch (_directoryListStyle)
                            {
                                case FileListStyle.UnixStyle:
                                    // A record that is not an entry, such as a "total" header,
                                    // keeps the preset name and is dropped.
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
                                    // A Windows-style record that fails to parse is not caught
                                    // here, so the outer catch returns null for the whole listing.
                                    f = ParseFileStructFromWindowsStyleRecord(s);
                                    break;
                            }

                            // Entries named '.' or '..' are dropped, whether the server listed
                            // them or a failed parse left the preset name.
                            if (!(f.Name == "." || f.Name == ".."))
                            {
                                // The extension is the text after the last dot: 'report.tar.gz'
                                // gives '.gz', and a name ending in a dot gives '.'. Directories
                                // get one too if their name contains a dot.
                                if (f.Name.Contains("."))
                                {
                                    string[] fileExt = f.Name.Split('.');
                                    f.Extension = "." + fileExt[fileExt.Length - 1];
                                }
                                else
                                {
                                    f.Extension = "";
                                }
                                f.LongName = f.Name;
                                // FtpFileOrFolderExists compares against this joined path.
                                f.BasePath = ftpPath + "/" + f.Name;
                                myList.Add(f);
                            }
                        }
                    }
                }
                dataRecords = null;
                return myList.ToArray();
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
                return null;
            }
        }

        /// <summary>
        /// Returns the style of the first record that passes either test, trying the Unix test
        /// first on each record; records too short for a test are passed over by it.
        /// </summary>
        private static FileListStyle GuessFileListStyle(string[] recordList)
        {
            if (recordList != null)
            {
                foreach (string str in recordList)
                {
                    // Unix test: the first ten characters must be '-' or 'd' followed by nine rwx
                    // slots, each either its letter or '-'; a record of exactly ten characters is
                    // not tested, and a type character such as 'l' fails.
                    if (str.Length > 10 && new Regex("(-|d)(-|r)(-|w)(-|x)(-|r)(-|w)(-|x)(-|r)(-|w)(-|x)").IsMatch(str.Substring(0, 10)))
                    {
                        return FileListStyle.UnixStyle;
                    }
                    // Windows test: the first eight characters must be three two-digit groups
                    // joined by hyphens.
                    if (str.Length > 8 && new Regex("[0-9][0-9]-[0-9][0-9]-[0-9][0-9]").IsMatch(str.Substring(0, 8)))
                    {
                        return FileListStyle.WindowsStyle;
                    }
                }
            }
            return FileListStyle.Unknown;
        }

        /// <summary>
        /// Reads a Windows-style record as fixed fields: eight characters, then after trimming
        /// seven characters, joined into CreateTime, then either a '&lt;DIR&gt;' marker or a size,
        /// with the rest of the line as the name.
        /// </summary>
        private static FtpFileInfo ParseFileStructFromWindowsStyleRecord(string Record)
        {
            FtpFileInfo ftpFileInfo = new FtpFileInfo();

            string recordTrim = Record.Trim();

            string createTime1 = recordTrim.Substring(0, 8);
            recordTrim = recordTrim.Substring(8, recordTrim.Length - 8).Trim();

            // Exactly seven characters are taken, so the field must be that wide for the later
            // fields to line up.
            string createTime2 = recordTrim.Substring(0, 7);
            recordTrim = recordTrim.Substring(7, recordTrim.Length - 7).Trim();

            ftpFileInfo.CreateTime = createTime1 + " " + createTime2;

            // Substring(0, 5) throws if fewer than five characters remain after the time field.
            if (recordTrim.Substring(0, 5) == "<DIR>")
            {
                ftpFileInfo.IsDirectory = true;

                recordTrim = recordTrim.Substring(5, recordTrim.Length - 5).Trim();
            }
            else
            {
                // For a file the size token runs up to the first space and is discarded; the name
                // is everything after that one space, so names containing spaces are kept whole.
                int indexOfCharacter = recordTrim.IndexOf(' ');

                recordTrim = recordTrim.Substring(indexOfCharacter + 1);
                ftpFileInfo.IsDirectory = false;
            }
            ftpFileInfo.Name = recordTrim;
            recordTrim = null;
            createTime1 = null;
            createTime2 = null;

            return ftpFileInfo;
        }

        /// <summary>
        /// Reads a Unix-style record: the permission field, then link count, owner, group and size
        /// cut at spaces, then a date-time field, with the remainder as the name, so names
        /// containing spaces are kept whole.
        /// </summary>
        private static FtpFileInfo ParseFileStructFromUnixStyleRecord(string Record)
        {
            FtpFileInfo ftpFileInfo = new FtpFileInfo();

            string recordTrim = Record.Trim();
            // Flags holds only the first nine of the ten permission characters: the type character
            // and eight permission slots.
            ftpFileInfo.Flags = recordTrim.Substring(0, 9);
            ftpFileInfo.IsDirectory = ftpFileInfo.Flags[0] == 'd';
            // Substring(11) skips the ten-character permission field and the single separator
            // after it; the trim removes any extra padding.
            recordTrim = (recordTrim.Substring(11)).Trim();
            CutSubstringFromStringWithTrim(ref recordTrim, ' ', 0);                     //skip one part
            ftpFileInfo.Owner = CutSubstringFromStringWithTrim(ref recordTrim, ' ', 0);
            ftpFileInfo.Group = CutSubstringFromStringWithTrim(ref recordTrim, ' ', 0);
            CutSubstringFromStringWithTrim(ref recordTrim, ' ', 0);                     //skip one part
            // Searching for the space from index 8 lets the date-time field keep its inner spaces:
            // a field shaped 'Mmm dd hh:mm' is twelve characters, so the first space at or after
            // index 8 is the one after the time.
            ftpFileInfo.CreateTime = CutSubstringFromStringWithTrim(ref recordTrim, ' ', 8);

            ftpFileInfo.Name = recordTrim;
            recordTrim = null;
            return ftpFileInfo;
        }

        /// <summary>
        /// Returns the text before the first c at or after startIndex and leaves s holding the
        /// trimmed remainder. If c is not found, IndexOf gives -1 and Substring throws, which
        /// GetList catches for Unix records.
        /// </summary>
        private static string CutSubstringFromStringWithTrim(ref string s, char c, int startIndex)
        {
            int pos1 = s.IndexOf(c, startIndex);
            string retString = s.Substring(0, pos1);
            s = (s.Substring(pos1)).Trim();
            return retString;
        }

        /// <summary>
        /// Method to create the FTP WebRequest
        /// </summary>
        /// <param name="method">FTP Method to be used</param>
        /// <param name="url">URL for the connection</param>
        /// <returns>Return the WebRequest</returns>
        protected FtpWebRequest CreateWebRequest(string method, string url)
        {
            FtpWebResponse response = null;
            
            FtpWebRequest ftpWebRequest = null;
            try
            {
                
                // URLs without the panel IP are built directly. For the panel, the server is first
                // asked for its working directory with PWD, and the path is rewritten to climb out
                // of it, so paths in url are resolved from the server root rather than from the
                // login folder.
                if (!url.Contains(Panel.Instance.PanelIP))
                {

                    ftpWebRequest = BuildRequest(url);
                    if (ftpWebRequest != null)
                    {
                        ftpWebRequest.Method = method;
                    }
                    return ftpWebRequest;
                }

                url = url.Replace("ftp://", "");

                string[] separateParts = url.Split('/');

                string ipAddress = separateParts[0];

                string fileOrFolderName = "";

                int index = 0;
                if (separateParts != null)
                {
                    foreach (string s in separateParts)
                    {
                        if (index != 0 && index < separateParts.Length - 1)
                        {
                            fileOrFolderName = fileOrFolderName + s + "/";
                        }
                        else if (index != 0 && index == separateParts.Length - 1)
                        {
                            fileOrFolderName = fileOrFolderName + s;
                        }
                        index++;
                    }
                }
                if (fileOrFolderName != "")
                    fileOrFolderName = "//" + fileOrFolderName;

                // This request targets the bare server and is used only to read the working
                // directory.
                ftpWebRequest = BuildRequest("ftp://" + ipAddress);
                if (ftpWebRequest == null)
                {
                    LogManager.LogDebug("Unable to connect to root of remote FTP Server. Continuing...");
                    return null;
                }

                ftpWebRequest.Proxy = null;
                ftpWebRequest.Method = WebRequestMethods.Ftp.PrintWorkingDirectory;

                if (this._networkCredential != null)
                {
                    ftpWebRequest.Credentials = this._networkCredential;
                }

                response = ftpWebRequest.GetResponse() as FtpWebResponse;

                // The directory is taken from between the first pair of double quotes in the
                // status text; a reply without quotes adds no climb steps.
                string[] command = response.StatusDescription.Split('"');
                string purecommand = "";
                if (command.Length > 1)
                {
                    purecommand = command[1];
                }

                string pathData = "";
                if (purecommand != "")
                {
                    // The leading '/' is removed before splitting: '/home/user' gives 'home' and
                    // 'user', so two percent-encoded '..' segments are added. A working directory
                    // of '/' becomes an empty string, which still splits into one element and adds
                    // one step.
                    purecommand = purecommand.Remove(0, 1);

                    string[] pathNameArray = purecommand.Split('/');

                    if (pathNameArray != null)
                    {
                        foreach (string s in pathNameArray)
                        {
                            pathData += "/%2E%2E";
                        }
                    }
                    pathNameArray = null;
                }

                ftpWebRequest = BuildRequest("ftp://" + ipAddress + pathData + fileOrFolderName);
                if (ftpWebRequest == null)
                {
                    LogManager.LogDebug("Unable to connect to remote FTP Server. Continuing...");
                    return null;
                }

                ftpWebRequest.Credentials = this._networkCredential;
                ftpWebRequest.Method = method;
                ftpWebRequest.Proxy = null;

                separateParts = null;
                ipAddress = null;
                fileOrFolderName = null;
                pathData = null;
                command = null;
                purecommand = null;
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
                return null;
            }
            finally
            {
                // The PWD response is closed on every path, including early null returns and
                // exceptions; the request handed back has not been sent yet.
                try
                {
                    if (response != null)
                        response.Close();
                }
                catch { }
            }
            return ftpWebRequest;
        }

        
        public FtpWebRequest BuildRequest(string path)
        {
            // new Uri throws UriFormatException for a string that is not a valid absolute URI,
            // before the guarded overload runs; CreateWebRequest catches it and returns null.
            return this.BuildRequest(new Uri(path));
        }

        public FtpWebRequest BuildRequest(Uri uri)
        {
            FtpWebRequest request = null;
            try
            {
                // WebRequest.Create picks the request type from the scheme, so a non-ftp URI
                // yields null through the as cast, which callers treat as failure.
                request = WebRequest.Create(uri) as FtpWebRequest;

                if (request != null && this._networkCredential != null)
                {
                    request.Credentials = this._networkCredential;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException("BuildRequest FAILED: " + ex.Message, ex);
            }
            return request;
        }

        /// <summary>
        /// To Get the Size of the File
        /// </summary>
        /// <param name="path">Path of the File on the Remote FTP Server</param>
        /// <returns>Size of the File</returns>
        public int FTPGetFileSize(string path)
        {
            // Returns 0 both when the request cannot be built and when any error occurs, so 0
            // cannot be told apart from an empty file.
            FtpWebResponse response = null;
            try
            {
                FtpWebRequest request = CreateWebRequest(WebRequestMethods.Ftp.GetFileSize, path);
                if (request == null)
                {
                    LogManager.LogDebug(MethodBase.GetCurrentMethod().Name + " failed to create ftp request. Continuing...");
                    return 0;
                }

                request.Proxy = null;
                response = request.GetResponse() as FtpWebResponse;
                return (int)request.GetResponse().ContentLength;
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
                return 0;
            }
            finally
            {
                try
                {
                    if (response != null)
                        response.Close();
                }
                catch { }
            }
        }

        /// <summary>
        /// To create a Folder
        /// </summary>
        /// <param name="folderName">Name of the Folder </param>
        public void CreateFolder(string folderName)
        {
            // All failures are logged and swallowed, so the caller cannot tell whether the folder
            // now exists.
            FtpWebResponse response = null;
            try
            {
                FtpWebRequest request = CreateWebRequest(WebRequestMethods.Ftp.MakeDirectory, folderName);
                if (request == null)
                {
                    LogManager.LogDebug(MethodBase.GetCurrentMethod().Name + " failed to create ftp request. Continuing...");
                    return;
                }

                response = request.GetResponse() as FtpWebResponse;

                LogManager.LogDebug(string.Format("CreateFolder complete {0}, status {1}",
                    folderName, StringLib.WithoutTrailingLineEndCharacters(response.StatusDescription))); 
            }
            catch (WebException w)
            {
                LogManager.LogError(string.Format("Status code {0}", w.Status));
                // For a protocol error, the server's FTP status code and status text are logged
                // from the attached response.
                if (w.Status == WebExceptionStatus.ProtocolError)
                {
                    LogManager.LogError(string.Format("Status Code: {0}", ((FtpWebResponse)w.Response).StatusCode));
                    LogManager.LogError(string.Format("Status Desc: {0}", ((FtpWebResponse)w.Response).StatusDescription));
                }
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
            finally
            {
                try
                {
                    if (response != null)
                        response.Close();
                }
                catch { }
            }
        }

        /// <summary>
        /// Move File From Local HD to HD
        /// </summary>
        /// <param name="fileName">FileName with full Share path from local machine</param>
        /// <param name="destPath">Destination path on Local machine</param>
        public void HDCopyFileToHD(string fileName, string destPath)
        {
            // Copies with overwrite on, replacing any existing destination; the destination name
            // is the source's FileInfo.Name, and failures are logged and rethrown.
            try
            {
                FileInfo fileInfo = new FileInfo(fileName);
                destPath = destPath + "\\" + fileInfo.Name;
                fileInfo.CopyTo(destPath, true);
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
                throw exception;
            }
        }
    }

	//This is AutoReset class based lock
	public class AutoResetEventLock : IDataLock
	{
		/// <summary>
		/// Created signalled, so the first wait on it passes at once and it then resets itself;
		/// every WaitHandleLockDisposer returned by AcquireLock wraps this same event.
		/// </summary>
		AutoResetEvent autoResetEvent = new AutoResetEvent(true);

		public IDisposable AcquireLock()
		{
			return new WaitHandleLockDisposer(autoResetEvent);
		}
	}
}
