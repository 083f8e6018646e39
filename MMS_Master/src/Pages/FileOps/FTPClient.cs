/*
 * Wraps FtpWebRequest to run remote folder and file commands (make, delete, rename, list, size,
 * working directory) and to download and upload files with a progress readout. Every request goes
 * through CreateFtpRequest. It attaches a credential held in a static field, so all instances
 * share it. On Linux, the first request may send a PWD probe and switch that shared credential to
 * a blank-password root login. Transfers copy data in BufferLength chunks and record counts in
 * progressArg. While a transfer runs, a one-second timer turns those counts into a status line.
 * That line is posted to the window model from the thread pool. A static stop flag, shared by
 * every instance, lets another caller end whichever copy loop is running.
 */
using System;
using System.IO;
using System.Management;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Timers;
using CsLib;
using LogNut;
using MMS_Master.Localization;
using MMS_Master.Utility;
using UIShared.ViewModel;
using Timer = System.Timers.Timer;

namespace MMS_Master.Pages.FileOps
{
    /// <summary>
    /// Derives from ModelBase so that IsOperationStop can raise a change notification. Every other
    /// member reports through logs, return values or the window model's StaticMessage.
    /// </summary>
    public class FTPClient : ModelBase
    {
        #region MEMBER VARIABLES
        /// <summary>
        /// Static, so the value written last by either constructor or by the Linux probe applies to
        /// every later request from every instance. When it is null, no credentials are attached to
        /// requests.
        /// </summary>
        private static NetworkCredential _networkCredential;

        /// <summary>
        /// Holds the state of one transfer at a time. The copy loop writes it on the caller's
        /// thread, and the timer reads it on a pool thread.
        /// </summary>
        private UpdateProgressArgs progressArg;
        /// <summary>
        /// Runs only while a transfer that was called with turnOnWinMsg set is copying data. Each
        /// tick reports progress through UpdateProgressTimer_Elapsed.
        /// </summary>
        private Timer UpdateProgressTimer;

        /// <summary>
        /// Static, so a stop set through any instance ends the loop of whatever transfer is
        /// running. Each transfer clears it when it starts, so a stop set before a transfer begins
        /// has no effect on that transfer.
        /// </summary>
        private static bool isOperationStop = false;
        /// <summary>
        /// Guards the one-time credential probe in CreateFtpRequest.
        /// </summary>
        private readonly object firstTimeLock = new object();
        /// <summary>
        /// Static flag that stays true until the Linux credential probe gets an answer that settles
        /// the login. The parameterless constructor also reads it, so it does not overwrite a
        /// credential the probe has already chosen.
        /// </summary>
        private static bool firstTime = true;
        #endregion

        #region PROPERTIES

        /// <summary>
        /// Raises the notification only when the value actually changes. The notification comes
        /// from the instance used to set it, even though the stored value is shared by all
        /// instances.
        /// </summary>
        public bool IsOperationStop
        {
            get
            {
                return isOperationStop;
            }
            set
            {
                if (isOperationStop != value)
                {
                    isOperationStop = value;
                    // Fires after the new value is stored, so a handler that reads IsOperationStop
                    // sees the updated flag.
                    OnPropertyChanged("IsOperationStop");
                }
            }
        }

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Chooses the shared credential from configuration or platform, then prepares this
        /// instance's progress state and timer.
        /// </summary>
        public FTPClient()
        {
            // if we are using credentials then configure them.. 
            if (Commons.GetConfig("FtpUseCredentials") > 0)
            {
                // Both lookups must succeed. If either the user or the password setting is
                // missing, the static credential keeps whatever an earlier instance left in it,
                // which may be null.
                string ftpUser = string.Empty;
                string ftpPwd = string.Empty;
                if (Commons.GetConfig("FtpUser", ref ftpUser) &&
                    Commons.GetConfig("FtpPwd", ref ftpPwd))
                {
                    // Replaces the credential for every existing instance too, since the field is
                    // static.
                    _networkCredential = new NetworkCredential(ftpUser, ftpPwd);
                }
            }
            else
            {
                // Without configured credentials, Linux gets a fixed root login, but only while
                // the probe is still unresolved. Once firstTime is false, a new instance keeps the
                // credential the probe settled on, such as the blank-password fallback. On any
                // other platform the credential is cleared, so requests go out with none attached.
                if (MMS_Window_Model.GetInstance().IsLinux)
                {
                    if (firstTime)
                        _networkCredential = new NetworkCredential("root", "<FTP_DEFAULT_PASSWORD>");
                }
                else
                    _networkCredential = null;
            }

            // Progress state and timer belong to this instance, so two instances can transfer at
            // once without sharing counts. They still share the stop flag.
            progressArg = new UpdateProgressArgs();
            // Interval of 1000 ms. System.Timers.Timer raises Elapsed on a thread-pool thread, and
            // only the transfer methods start and stop it.
            UpdateProgressTimer = new Timer(1000);
            UpdateProgressTimer.Elapsed += UpdateProgressTimer_Elapsed;
        }

        // Overload taking the FTP user credentials
        public FTPClient(string userName, string password)
        {
            // Overwrites the shared credential for all instances and skips the configuration
            // lookup. On Linux, CreateFtpRequest may still run its probe and replace this login
            // with the blank-password one.
            _networkCredential = new NetworkCredential(userName, password);
            // Same progress and timer setup as the parameterless constructor.
            progressArg = new UpdateProgressArgs();
            UpdateProgressTimer = new Timer(1000);
            UpdateProgressTimer.Elapsed += UpdateProgressTimer_Elapsed;
        }

        /// <summary>
        /// Public way into the same builder that every command here uses. An empty method leaves
        /// the request's own default method in place.
        /// </summary>
        public FtpWebRequest GetWebRequest(string uri, string method = "")
        {
            return CreateFtpRequest(uri, method);
        }

        /// <summary>
        /// Builds a request for uri, with no proxy, the given method and the shared credential. On
        /// Linux the first call also probes the login. Any failure is logged and yields null or a
        /// partly set-up request instead of an exception.
        /// </summary>
        private FtpWebRequest CreateFtpRequest(string uri, string method = "")
        {
            FtpWebRequest request = null;

            try
            {
                // Returns null for an empty path or a non-FTP scheme. A malformed URI throws
                // inside BuildRequest(string), and the catch below turns that into a logged null
                // result.
                request = BuildRequest(uri);
                if (request == null)
                {
                    LogManager.LogDebug("CreateFtpRequest failed to create FTP request. Continuing...");
                    return request;
                }

                // A null Proxy makes the request connect directly and ignore any system proxy
                // setting.
                request.Proxy = null;

                // Only a non-empty method replaces the default, so GetWebRequest(uri) with no
                // method keeps whatever FtpWebRequest defaults to.
                if (!string.IsNullOrEmpty(method))
                    request.Method = method;

                if (_networkCredential != null)
                    request.Credentials = _networkCredential;

                // If this is the first request, see if we get authorized.  If so, leave as is.  If not, try
                // again with a blank password
                if (MMS_Window_Model.GetInstance().IsLinux && firstTime)
                {
                    // firstTime is checked again under the lock. The first thread to get in runs
                    // the probe, and threads that waited take the else branch with the settled
                    // credential.
                    lock (firstTimeLock)
                    {
                        if (firstTime)
                        {
                            try
                            {
                                // The probe reuses the request already built for uri but sends PWD
                                // instead of the caller's method. If it gets a reply, the current
                                // credential works and is kept.
                                request.Method = "PWD";
                                var response = request.GetResponse() as FtpWebResponse;
                                var statusDesc = response.StatusDescription;
                                response.Close();
                                firstTime = false;
                            }
                            catch (WebException webEx)
                            {
                                // A ProtocolError means the server answered with an FTP error,
                                // such as a refused login. The shared credential then becomes root
                                // with an empty password, and probing stops. ConnectFailure, like
                                // any other status, leaves firstTime true, so the next request
                                // probes again.
                                if (webEx.Status == WebExceptionStatus.ProtocolError)
                                {
                                    _networkCredential = new NetworkCredential("root", "");
                                    firstTime = false;
                                }
                                else if (webEx.Status == WebExceptionStatus.ConnectFailure)
                                {
                                    firstTime = true;
                                }
                            }

                            // Second try
                            request = BuildRequest(uri);
                            // The request rebuilt just above replaces the probe request. An
                            // FtpWebRequest sends only one command, so a fresh one is needed for
                            // the same uri with the caller's method and the credential the probe
                            // settled on.
                            request.Proxy = null;
                            request.Method = method;
                            request.Credentials = _networkCredential;
                        }
                        else
                        {
                            // Another thread finished the probe while this one waited for the
                            // lock, so only its chosen credential is attached.
                            request.Credentials = _networkCredential;
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // The exception is not rethrown. Callers get whatever request existed at that
                // point, possibly null, and each caller checks for null.
                LogManager.LogException(e);
            }

            return request;
        }

        /// <summary>
        /// An empty path gives null without calling the Uri overload. Any other string is parsed by
        /// new Uri, which throws on a malformed path.
        /// </summary>
        public FtpWebRequest BuildRequest(string path)
        {
            // The parse happens outside any try block here, so a parse failure reaches the caller.
            // CreateFtpRequest catches it.
            return string.IsNullOrEmpty(path) ? null : BuildRequest(new Uri(path));
        }

        /// <summary>
        /// Creates the request and attaches the shared credential when one is set. Failures are
        /// logged and give null.
        /// </summary>
        public FtpWebRequest BuildRequest(Uri uri)
        {
            if (uri == null)
            {
                return null;
            }

            FtpWebRequest ftpWebRequest = null;

            try
            {
                // WebRequest.Create picks the request type from the URI scheme. The as cast gives
                // null for anything that is not FTP, and that null is returned.
                ftpWebRequest = WebRequest.Create(uri) as FtpWebRequest;

                if (ftpWebRequest != null)
                {
                    // Workaround for known bug with credentials failure on first FTP call.
                    if (_networkCredential != null)
                        ftpWebRequest.Credentials = _networkCredential;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException("BuildRequest FAILED: " + ex.Message, ex);
            }
            return ftpWebRequest;
        }
        #endregion

        #region METHODS

        /// <summary>
        /// Sends a make-directory command for the full FTP URI in folderName. Failures, including a
        /// folder that already exists, are only logged, and the method returns normally either way.
        /// </summary>
        public void CreateFolder(string folderName)
        {
            FtpWebResponse response = null;

            try
            {
                FtpWebRequest request = CreateFtpRequest(folderName, WebRequestMethods.Ftp.MakeDirectory);
                if (_networkCredential != null)
                {
                    request.Credentials = _networkCredential;
                }
                if (request == null)
                {
                    LogManager.LogDebug(
                        MethodBase.GetCurrentMethod().Name + " failed to create ftp request. Continuing...");
                    return;
                }
                // GetResponse is where the command actually goes to the server. A refusal surfaces
                // here as a WebException.
                response = request.GetResponse() as FtpWebResponse;
                LogManager.LogDebug(string.Format("CreateFolder complete {0}, status {1}", folderName,
                    response.StatusDescription.WithoutTrailingLineEndCharacters()));
            }
            catch (WebException ex)
            {
                LogManager.LogError(string.Format("Status code {0}", ex.Status));
                // With ProtocolError, ex.Response carries the server's FTP reply, so its status
                // code and text are logged.
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    LogManager.LogError(string.Format("Status Code: {0}", ((FtpWebResponse)ex.Response).StatusCode));
                    LogManager.LogError(string.Format("Status Desc: {0}", ((FtpWebResponse)ex.Response).StatusDescription));
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            finally
            {
                // Errors while closing are swallowed, so cleanup never replaces the outcome
                // already logged.
                try
                {
                    if (response != null)
                    {
                        response.Close();
                    }
                }
                catch
                {
                }
            }
        }
        #region DownloadFile
        /// <summary>
        /// Copies the remote file into destPath plus a backslash plus the name. It returns Success,
        /// Failed, FileNotFound, OutOfDiskSpace, or None when no request could be built. A call
        /// that does not end in Success removes any local file it opened.
        /// </summary>
        public FileOpError DownloadFile(string fileName, string destPath, string toFileName, bool turnOnWinMsg)
        {
            FileOpError errorCode = FileOpError.None;
            FileStream writeStream = null;
            Stream reqStream = null;
            FtpWebResponse ftpResponse = null;

            try
            {
                LogManager.LogDebug(string.Format("Download file {0} start;", fileName));

                // Clears the shared stop flag at the start, so a stop left over from an earlier
                // transfer does not end this one.
                IsOperationStop = false;

                // Fetch file size and set the progress to 0
                progressArg.TotalLength = GetFileSize(fileName);

                // GetFileSize above sent its own SIZE request before this download request. If
                // that failed, TotalLength is 0, and the timer then shows only a byte count
                // instead of a percentage.
                FtpWebRequest request = CreateFtpRequest(fileName, WebRequestMethods.Ftp.DownloadFile);
                if (request == null)
                {
                    LogManager.LogDebug(
                        MethodBase.GetCurrentMethod().Name + " failed to create ftp request. Continuing...");
                    // Returns None, which is neither Success nor Failed, and no local file has
                    // been touched.
                    return errorCode;
                }
                // Passive mode, with a 10000 ms timeout on getting the response and on stream
                // reads.
                request.UsePassive = true;//Setting the UsePassive property to true.
                request.Timeout = 10000;
                string[] path;
                if (string.IsNullOrEmpty(toFileName))
                {
                    path = fileName.Split('/');
                    progressArg.FileName = path[path.Length - 1];
                    destPath = destPath + @"\" + progressArg.FileName;
                }
                else
                {
                    progressArg.FileName = toFileName;
                    destPath = destPath + @"\" + toFileName;
                }

                // The server response is obtained before the local file is opened. A refusal here
                // throws before any local file is created or truncated, and the cleanup below
                // leaves existing files alone.
                ftpResponse = request.GetResponse() as FtpWebResponse;
                // FileMode.Create makes the file or truncates an existing one of the same name.
                writeStream = new FileStream(destPath, FileMode.Create);
                reqStream = ftpResponse.GetResponseStream();

                byte[] buffer = new byte[BufferLength];

                progressArg.TotalReadBytes = 0;
                progressArg.CurrentOperation = FtpOperation.DownloadFile;
                // The first chunk is read before the timer starts. The loop then writes each
                // chunk, reads the next, and adds that read's length to TotalReadBytes.
                int readCount = reqStream.Read(buffer, 0, BufferLength);
                if (turnOnWinMsg)
                {
                    UpdateProgressTimer.Start();
                }
                // Read returns 0 at end of stream. A stop request ends the loop between chunks,
                // leaving the local file short.
                while (readCount > 0 && IsOperationStop == false)
                {
                    writeStream.Write(buffer, 0, readCount);
                    readCount = reqStream.Read(buffer, 0, BufferLength);
                    progressArg.TotalReadBytes += readCount;
                }

                // Success needs both the end of the stream and no stop. A stop that lands just
                // after the last read still counts as Failed.
                if (readCount <= 0 && IsOperationStop == false)
                {
                    // The final 100% line is posted even when turnOnWinMsg is false, unlike the
                    // overload that takes intervalTime.
                    UpdateFTPProgressMsg(FtpOperation.DownloadFile, progressArg.FileName, 100, progressArg.TotalReadBytes, IsOperationStop);
                    errorCode = FileOpError.Success;
                    LogManager.LogDebug(string.Format("Download file {0} complete; status: {1}", fileName,
                        ftpResponse.StatusDescription.WithoutTrailingLineEndCharacters()));
                }
                else
                {
                    errorCode = FileOpError.Failed;
                    LogManager.LogDebug(string.Format("Download file {0} failed; readCount: {1}, IsOperationStop = {2}", fileName,
                        readCount, IsOperationStop));
                }
            }
            catch (WebException ex)
            {
                LogManager.LogError(string.Format("Status code {0}", ex.Status));
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    LogManager.LogError(string.Format("Status Code: {0}", ((FtpWebResponse)ex.Response).StatusCode));
                    LogManager.LogError(string.Format("Status Desc: {0}", ((FtpWebResponse)ex.Response).StatusDescription));
                }
                
                // FTP reply 550, which FtpStatusCode names ActionNotTakenFileUnavailable, maps to
                // FileNotFound. Every other network or protocol failure maps to Failed.
                if (ex.Response is FtpWebResponse && ((FtpWebResponse) ex.Response).StatusCode.ToString() == "ActionNotTakenFileUnavailable")
                {
                    errorCode = FileOpError.FileNotFound;
                }
                else
                {
                    errorCode = FileOpError.Failed;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);

                // Keeps the low 16 bits of the HRESULT, which hold the Win32 error code. Example:
                // 0x80070070 & 0xFFFF = 0x70 = 112, which is mapped to OutOfDiskSpace just like
                // 39.
                long hr = System.Runtime.InteropServices.Marshal.GetHRForException(ex) & ((1 << 16) - 1);
                if (hr == 39 || hr == 112)
                {
                    errorCode = FileOpError.OutOfDiskSpace;
                }
                else
                {
                    errorCode = FileOpError.Failed;
                }
            }
            finally
            {
                // The timer is stopped on every path, including exceptions and the early return,
                // so no new ticks start after the method ends.
                UpdateProgressTimer.Stop();
                try
                {
                    // The speed-test check only logs whether a file is at destPath at this moment,
                    // before any removal below. It changes neither the result nor the file.
                    if (GvRegistry.IsSpeedTestOn)
                    {
                        if (!String.IsNullOrEmpty(destPath) && File.Exists(destPath))
                        {
                            LogManager.LogDebug(string.Format("Successful on FTP download operation, verified file was downloaded or existed at {0} ", destPath));
                        }
                        else
                        {
                            LogManager.LogError(string.Format("Failed on FTP download operation, verified ftp file was NOT downloaded or existed at {0} ", destPath));
                        }
                    }
                    // The stream is closed before the delete below, so the file is no longer held
                    // open when it is removed.
                    if (writeStream != null)
                    {
                        writeStream.Close();
                    }
                }
                catch
                {
                    GC.SuppressFinalize(writeStream);
                }

                try
                {
                    // A failure to close the response stream is ignored, and cleanup goes on.
                    if (reqStream != null)
                    {
                        reqStream.Close();
                    }
                }
                catch (Exception ex)
                {
                }

                try
                {
                    // Any result other than Success removes the local file once this call has
                    // opened it. FileMode.Create had already truncated any earlier file of that
                    // name, so nothing of it is kept either.
                    if (writeStream != null && errorCode != FileOpError.Success && File.Exists(destPath))
                    {
                        File.Delete(destPath);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }

                try
                {
                    // The response is closed last, after both streams.
                    if (ftpResponse != null)
                    {
                        ftpResponse.Close();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }

            // errorCode keeps the value set in the try or catch block. The finally block never
            // changes it.
            return errorCode;
        }
        #endregion
        #region DownloadFileWithInterVal
        /// <summary>
        /// Same as the first overload, except that the status line gets its final update only when
        /// turnOnWinMsg is set, and a successful download waits intervalTime milliseconds before
        /// returning.
        /// </summary>
        public FileOpError DownloadFile(string fileName, string destPath, string toFileName, bool turnOnWinMsg, int intervalTime)
        {
            FileOpError errorCode = FileOpError.None;
            FileStream writeStream = null;
            Stream reqStream = null;
            FtpWebResponse ftpResponse = null;

            try
            {
                LogManager.LogDebug(string.Format("Download file {0} start;", fileName));

                // Clears the shared stop flag, as the first overload does.
                IsOperationStop = false;

                // Fetch file size and set the progress to 0
                progressArg.TotalLength = GetFileSize(fileName);

                // The same request setup as the first overload. A null request returns None before
                // any local file is opened.
                FtpWebRequest request = CreateFtpRequest(fileName, WebRequestMethods.Ftp.DownloadFile);
                if (request == null)
                {
                    LogManager.LogDebug(
                        MethodBase.GetCurrentMethod().Name + " failed to create ftp request. Continuing...");
                    return errorCode;
                }
                request.UsePassive = true;//Setting the UsePassive property to true.
                request.Timeout = 10000;
                string[] path;
                if (string.IsNullOrEmpty(toFileName))
                {
                    path = fileName.Split('/');
                    progressArg.FileName = path[path.Length - 1];
                    destPath = destPath + @"\" + progressArg.FileName;
                }
                else
                {
                    progressArg.FileName = toFileName;
                    destPath = destPath + @"\" + toFileName;
                }

                // As in the first overload, the response comes before the local file is opened, so
                // a server refusal leaves local files untouched.
                ftpResponse = request.GetResponse() as FtpWebResponse;
                writeStream = new FileStream(destPath, FileMode.Create);
                reqStream = ftpResponse.GetResponseStream();

                int readCount = 0;
                byte[] buffer = new byte[BufferLength];

                progressArg.TotalReadBytes = 0;
                progressArg.CurrentOperation = FtpOperation.DownloadFile;
                // The first chunk is read before the timer starts. Its count is added as in the
                // first overload's loop.
                readCount = reqStream.Read(buffer, 0, BufferLength);
                if (turnOnWinMsg)
                {
                    UpdateProgressTimer.Start();
                }
                while (readCount > 0 && IsOperationStop == false)
                {
                    writeStream.Write(buffer, 0, readCount);
                    readCount = reqStream.Read(buffer, 0, BufferLength);
                    progressArg.TotalReadBytes += readCount;
                }

                // The timer is stopped here, before the final line, so a late tick does not follow
                // the 100% message. Without turnOnWinMsg, no final line is posted at all.
                if (turnOnWinMsg)
                {
                    UpdateProgressTimer.Stop();
                    UpdateFTPProgressMsg(FtpOperation.DownloadFile, progressArg.FileName, 100, progressArg.TotalReadBytes, IsOperationStop);
                }

                // As in the first overload, a download that a stop request ended counts as Failed.
                if (readCount <= 0 && IsOperationStop == false)
                {
                    errorCode = FileOpError.Success;
                    LogManager.LogDebug(string.Format("Download file {0} complete; status: {1}", fileName,
                        ftpResponse.StatusDescription.WithoutTrailingLineEndCharacters()));
                    // The sleep runs inside the try block, so the local file, the response stream
                    // and the FTP response all stay open for intervalTime milliseconds before the
                    // finally block closes them.
                    Thread.Sleep(intervalTime);
                }
                else
                {
                    errorCode = FileOpError.Failed;
                    LogManager.LogDebug(string.Format("Download file {0} failed; readCount: {1}, IsOperationStop = {2}", fileName,
                        readCount, IsOperationStop));
                }
            }
            catch (WebException ex)
            {
                LogManager.LogError(string.Format("Status code {0}", ex.Status));
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    LogManager.LogError(string.Format("Status Code: {0}", ((FtpWebResponse)ex.Response).StatusCode));
                    LogManager.LogError(string.Format("Status Desc: {0}", ((FtpWebResponse)ex.Response).StatusDescription));
                }
                // Every WebException maps to Failed here. This overload does not report
                // FileNotFound.
                errorCode = FileOpError.Failed;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);

                // Low 16 bits of the HRESULT, as in the first overload. Codes 39 and 112 give
                // OutOfDiskSpace.
                long hr = System.Runtime.InteropServices.Marshal.GetHRForException(ex) & ((1 << 16) - 1);
                if (hr == 39 || hr == 112)
                {
                    errorCode = FileOpError.OutOfDiskSpace;
                }
                else
                {
                    errorCode = FileOpError.Failed;
                }
            }
            finally
            {
                try
                {
                    if (GvRegistry.IsSpeedTestOn)
                    {
                        if (!String.IsNullOrEmpty(destPath) && File.Exists(destPath))
                        {
                            LogManager.LogDebug(string.Format("Successful on FTP download operation, verified file was downloaded or existed at {0} ", destPath));
                        }
                        else
                        {
                            LogManager.LogError(string.Format("Failed on FTP download operation, verified ftp file was NOT downloaded or existed at {0} ", destPath));
                        }
                    }
                    if (writeStream != null)
                    {
                        // The file is closed before the delete just below, and nulled so later
                        // steps don't use it again.
                        writeStream.Close();
                        writeStream = null;
                        // Any result other than Success removes the local file this call opened.
                        if (errorCode != FileOpError.Success && File.Exists(destPath))
                        {
                            File.Delete(destPath);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Also reached when the delete fails. The error is logged, and the stream and
                    // response are still closed below.
                    GC.SuppressFinalize(writeStream);
                    LogManager.LogException(ex);
                }

                try
                {
                    if (reqStream != null)
                    {
                        reqStream.Close();
                        // Nulling the locals marks each resource as released within the finally
                        // block.
                        reqStream = null;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }

                try
                {
                    if (ftpResponse != null)
                    {
                        ftpResponse.Close();
                        ftpResponse = null;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }

            return errorCode;
        }
        #endregion

        /// <summary>
        /// Sends a delete command for the file URI in fileName. Failures are only logged, and the
        /// method returns normally.
        /// </summary>
        public void DeleteFile(string fileName)
        {
            FtpWebResponse response = null;

            try
            {
                FtpWebRequest request = CreateFtpRequest(fileName, WebRequestMethods.Ftp.DeleteFile);
                if (request == null)
                {
                    LogManager.LogDebug(
                        MethodBase.GetCurrentMethod().Name + " failed to create ftp request. Continuing...");
                    return;
                }
                // The response is kept only so the finally block can close it. Its status is not
                // checked or logged.
                response = request.GetResponse() as FtpWebResponse;
            }
            catch (WebException ex)
            {
                LogManager.LogError(string.Format("Status code {0}", ex.Status));
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    LogManager.LogError(string.Format("Status Code: {0}", ((FtpWebResponse)ex.Response).StatusCode));
                    LogManager.LogError(string.Format("Status Desc: {0}", ((FtpWebResponse)ex.Response).StatusDescription));
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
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
                catch
                {
                }
            }
        }

        public bool UploadFile(string fileName, string destPath, string tofileName, bool turnOnWinMsg)
        {
            bool success = false;
            FileStream fileStream = null;
            Stream reqStream = null;
            FtpWebResponse response = null;
            try
            {
                LogManager.LogDebug(string.Format("Upload file {0} start;", fileName));

                // Clears the shared stop flag, so only a stop set during this upload ends it.
                IsOperationStop = false;
                // A missing local file throws when Length or OpenRead is used, and the general
                // catch returns false.
                FileInfo infoObj = new FileInfo(fileName);
                if (string.IsNullOrEmpty(tofileName))
                {
                    progressArg.FileName = infoObj.Name;
                    destPath = destPath + "/" + infoObj.Name;
                }
                else
                {
                    progressArg.FileName = tofileName;
                    destPath = destPath + "/" + tofileName;
                }
                FtpWebRequest request = CreateFtpRequest(destPath, WebRequestMethods.Ftp.UploadFile);
                if (request == null)
                {
                    LogManager.LogDebug(
                        MethodBase.GetCurrentMethod().Name + " failed to create ftp request. Continuing...");
                    return success;
                }
                // Binary mode sends bytes unchanged, with no line-ending conversion. ContentLength
                // tells the server the expected size.
                request.UseBinary = true;
                request.UsePassive = true;
                request.ContentLength = infoObj.Length;

                byte[] buffer = new byte[BufferLength];

                fileStream = infoObj.OpenRead();
                // Opening the request stream connects and starts the store command before any data
                // is read.
                reqStream = request.GetRequestStream();
                int contentLen = fileStream.Read(buffer, 0, BufferLength);
                progressArg.TotalReadBytes = 0;
                // The total comes from the open local stream and drives the timer's percentage.
                progressArg.TotalLength = fileStream.Length;
                progressArg.CurrentOperation = FtpOperation.UploadFile;
                if (turnOnWinMsg)
                {
                    UpdateProgressTimer.Start();
                }
                // Copies in BufferLength chunks until the local file is used up or a stop is
                // requested.
                while (contentLen > 0 && IsOperationStop == false)
                {
                    reqStream.Write(buffer, 0, contentLen);
                    contentLen = fileStream.Read(buffer, 0, BufferLength);
                    progressArg.TotalReadBytes += contentLen;
                }
                // Closing the request stream ends the data transfer. GetResponse then waits for
                // the server's final reply, and a failure there throws.
                reqStream.Close();

                response = request.GetResponse() as FtpWebResponse;
                // Only an upload that reached the end of the local file counts; one that a stop
                // request ended has left the remote file short.
                success = contentLen <= 0;
                LogManager.LogDebug(string.Format("UploadFile complete {0}, status {1}", fileName,
                    response.StatusDescription.WithoutTrailingLineEndCharacters()));
                UpdateProgressTimer.Stop();
                // The final line shows 100 and the stop flag, so a stopped upload shows the cancel
                // text instead.
                UpdateFTPProgressMsg(FtpOperation.UploadFile,
                    string.IsNullOrEmpty(tofileName) ? infoObj.Name : tofileName, 100, progressArg.TotalReadBytes, IsOperationStop);
            }
            catch (WebException ex)
            {
                LogManager.LogError(string.Format("Status code {0}", ex.Status));
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    LogManager.LogError(string.Format("Status Code: {0}", ((FtpWebResponse)ex.Response).StatusCode));
                    LogManager.LogError(string.Format("Status Desc: {0}", ((FtpWebResponse)ex.Response).StatusDescription));
                }
                // success is set explicitly, though it could only still be false at this point.
                success = false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                success = false;
            }
            finally
            {
                try
                {
                    // The three resources are closed in separate try blocks, so one failure does
                    // not stop the others from closing.
                    if (fileStream != null)
                    {
                        fileStream.Close();
                    }
                }
                catch
                {
                }

                try
                {
                    if (reqStream != null)
                    {
                        reqStream.Close();
                    }
                }
                catch
                {
                }

                try
                {
                    if (response != null)
                    {
                        response.Close();
                    }
                }
                catch
                {
                }
            }
            return success;
        }

        /// <summary>
        /// Builds the localized status line on a pool thread and sets the window model's
        /// StaticMessage. lock(this) keeps two queued updates from building at the same time, but
        /// it does not fix which runs first.
        /// </summary>
        private void UpdateFTPProgressMsg(FtpOperation ftpOperation, string fileName, float progress, long totalreadBytes, bool isOpCancelled)
        {
            ThreadPool.QueueUserWorkItem(s =>
            {
                lock (this)
                {
                    // The download text is the default, so any operation other than upload shows
                    // it.
                    string operationTxt = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Download").InnerText;
                    switch (ftpOperation)
                    {
                        case FtpOperation.DownloadFile:
                            operationTxt = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Download").InnerText;
                            break;
                        case FtpOperation.UploadFile:
                            operationTxt = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Upload").InnerText;
                            break;
                    }

                    // A cancelled operation shows the cancel text whatever the progress value.
                    if (isOpCancelled)
                    {
                        MMS_Window_Model.GetInstance().StaticMessage = string.Format("{0} {1} {2}", operationTxt, fileName,
                            LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/CopySwap/SourceMem/Cancel").InnerText
                            );
                    }
                    else if (progress == -1)
                    {
                        // A progress of -1 means the total size is unknown, so only the byte count
                        // is shown.
                        MMS_Window_Model.GetInstance().StaticMessage = string.Format("{0} {1} {2}", operationTxt, fileName,
                            GetSizeReadable(totalreadBytes));
                    }
                    else
                    {
                        // Example: progress 42.5 with 1,572,864 bytes gives the download text, the
                        // file name, then 42.50%  1.5 MB.
                        MMS_Window_Model.GetInstance().StaticMessage = string.Format("{0} {1} {2:0.00}%  {3}", operationTxt, fileName,
                            progress, GetSizeReadable(totalreadBytes));
                    }
                }
            });
        }

        /// <summary>
        /// Scales a byte count to binary units. The input is shifted right for the larger units,
        /// then divided once by 1024. Example: 1,572,864 is at least 0x100000, so it becomes 1536,
        /// then 1.5, giving "1.5 MB".
        /// </summary>
        public string GetSizeReadable(long i)
        {
            double readable = i;
            string suffix;
            // The thresholds are 2^40, 2^30, 2^20 and 2^10 bytes. Each shift plus the final
            // division by 1024 divides by the same power, and the shift drops the low bits first.
            if (i >= 0x10000000000) // Terabyte
            {
                suffix = "TB";
                readable = (i >> 30);
            }
            else if (i >= 0x40000000) // Gigabyte
            {
                suffix = "GB";
                readable = (i >> 20);
            }
            else if (i >= 0x100000) // Megabyte
            {
                suffix = "MB";
                readable = (i >> 10);
            }
            else if (i >= 0x400) // Kilobyte
            {
                suffix = "KB";
                // Kilobytes use the count unshifted, so the single division by 1024 gives KB.
                // Example: 2048 gives 2 KB.
                readable = i;
            }
            else
            {
                // Counts under 1024 skip the scaling and get no unit suffix.
                return i.ToString(" "); // Byte
            }
            readable = (readable / 1024);
            // Up to three decimals, trailing zeros dropped, and a space before the suffix.
            return readable.ToString("0.### ") + suffix;
        }

        /// <summary>
        /// Sends a remove-directory command for the folder URI. Failures, such as a folder that is
        /// not empty, are only logged.
        /// </summary>
        public void DeleteFolder(string folderName)
        {
            FtpWebResponse response = null;

            try
            {
                FtpWebRequest request = CreateFtpRequest(folderName, WebRequestMethods.Ftp.RemoveDirectory);
                if (request == null)
                {
                    LogManager.LogDebug(
                        MethodBase.GetCurrentMethod().Name + " failed to create ftp request. Continuing...");
                    return;
                }
                response = request.GetResponse() as FtpWebResponse;
            }
            catch (WebException ex)
            {
                LogManager.LogError(string.Format("Status code {0}", ex.Status));
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    LogManager.LogError(string.Format("Status Code: {0}", ((FtpWebResponse)ex.Response).StatusCode));
                    LogManager.LogError(string.Format("Status Desc: {0}", ((FtpWebResponse)ex.Response).StatusDescription));
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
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
                catch
                {
                }
            }
        }

        /// <summary>
        /// Renames the file at oldFilePath to newFileName through the FTP rename command. The
        /// outcome is only logged, and callers get no result.
        /// </summary>
        public void RenameFile(string oldFilePath, string newFileName)
        {
            FtpWebResponse response = null;

            try
            {
                FtpWebRequest request = CreateFtpRequest(oldFilePath, WebRequestMethods.Ftp.Rename);
                if (request == null)
                {
                    LogManager.LogDebug(
                        MethodBase.GetCurrentMethod().Name + " failed to create ftp request. Continuing...");
                    return;
                }
                // RenameTo holds the target name that is sent with the rename.
                request.RenameTo = newFileName;
                response = request.GetResponse() as FtpWebResponse;
                LogManager.LogDebug(string.Format("RenameFile complete {0} to {1}, status {2}", oldFilePath, newFileName,
                    response.StatusDescription.WithoutTrailingLineEndCharacters()));
            }
            catch (WebException ex)
            {
                LogManager.LogError(string.Format("Status code {0}", ex.Status));
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    LogManager.LogError(string.Format("Status Code: {0}", ((FtpWebResponse)ex.Response).StatusCode));
                    LogManager.LogError(string.Format("Status Desc: {0}", ((FtpWebResponse)ex.Response).StatusDescription));
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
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
                catch
                {
                }
            }
        }

        /// <summary>
        /// Uses the same rename command as RenameFile, on a folder URI. Failures are only logged.
        /// </summary>
        public void RenameFolder(string oldFolderPath, string newFolderName)
        {
            FtpWebResponse response = null;

            try
            {
                FtpWebRequest request = CreateFtpRequest(oldFolderPath, WebRequestMethods.Ftp.Rename);
                if (request == null)
                {
                    LogManager.LogDebug(
                        MethodBase.GetCurrentMethod().Name + " failed to create ftp request. Continuing...");
                    return;
                }
                request.RenameTo = newFolderName;
                response = request.GetResponse() as FtpWebResponse;
                LogManager.LogDebug(string.Format("RenameFolder complete {0} to {1}, status {2}", oldFolderPath, newFolderName,
                    response.StatusDescription.WithoutTrailingLineEndCharacters()));
            }
            catch (WebException ex)
            {
                LogManager.LogError(string.Format("Status code {0}", ex.Status));
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    LogManager.LogError(string.Format("Status Code: {0}", ((FtpWebResponse)ex.Response).StatusCode));
                    LogManager.LogError(string.Format("Status Desc: {0}", ((FtpWebResponse)ex.Response).StatusDescription));
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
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
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns the server's raw long listing text for path, unparsed, or an empty string on any
        /// failure.
        /// </summary>
        public string ListDirectoryDetails(string path)
        {
            string details = string.Empty;

            try
            {
                // FtpMethod.DirectoryListingLong 
                FtpWebRequest request = CreateFtpRequest(path, WebRequestMethods.Ftp.ListDirectoryDetails);
                if (_networkCredential != null)
                {
                    request.Credentials = _networkCredential;
                }
                if (request == null)
                {
                    LogManager.LogDebug(
                        MethodBase.GetCurrentMethod().Name + " failed to create ftp request. Continuing...");
                    return details;
                }
                // The using blocks dispose the reader and the response even when reading throws.
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                    {
                        details = sr.ReadToEnd();
                    }
                }
            }
            catch (WebException ex)
            {
                LogManager.LogError(string.Format("ListDirectoryDetails: {0} Status code: {1}  |  Msg: {2}", path, ex.Status, ex.Message));
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    LogManager.Log(string.Format("Status Code: {0}", ((FtpWebResponse)ex.Response).StatusCode));
                    LogManager.Log(string.Format("Status Desc: {0}", ((FtpWebResponse)ex.Response).StatusDescription));
                }
                return details;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return details;
        }

        /// <summary>
        /// Returns the server's full reply text to the working-directory command, not a parsed
        /// path. It returns an empty string on any failure.
        /// </summary>
        public string PrintWorkingDirectory(string path)
        {
            FtpWebResponse response = null;

            try
            {
                FtpWebRequest request = CreateFtpRequest(path, WebRequestMethods.Ftp.PrintWorkingDirectory);
                if (request == null)
                {
                    LogManager.LogDebug(
                        MethodBase.GetCurrentMethod().Name + " failed to create ftp request. Continuing...");
                    return string.Empty;
                }
                response = request.GetResponse() as FtpWebResponse;

                // The reply text is saved before the response is closed. The finally block closes
                // the response again.
                string workinDir = response.StatusDescription;
                response.Close();
                LogManager.LogDebug(string.Format("PrintWorkingDirectory complete {0}, status {1}", path,
                    response.StatusDescription.WithoutTrailingLineEndCharacters()));
                return workinDir;
            }
            catch (WebException ex)
            {
                LogManager.LogError(string.Format("Status code {0}", ex.Status));
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    LogManager.Log(string.Format("Status Code: {0}", ((FtpWebResponse)ex.Response).StatusCode));
                    LogManager.Log(string.Format("Status Desc: {0}", ((FtpWebResponse)ex.Response).StatusDescription));
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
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
                catch
                {
                }

            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the size from the server's reply to a SIZE request. It gives 0 on any failure,
        /// which callers cannot tell apart from an empty file.
        /// </summary>
        public long GetFileSize(string path)
        {
            FtpWebResponse response = null;

            try
            {
                FtpWebRequest request = CreateFtpRequest(path, WebRequestMethods.Ftp.GetFileSize);
                if (request == null)
                {
                    LogManager.LogDebug(
                        MethodBase.GetCurrentMethod().Name + " failed to create ftp request. Continuing...");
                    return 0;
                }
                response = request.GetResponse() as FtpWebResponse;

                long fileSize = response.ContentLength;
                LogManager.Log(string.Format("GetFileSize complete {0}, status {1}", path,
                    response.StatusDescription.WithoutTrailingLineEndCharacters()));
                return fileSize;
            }
            catch (WebException ex)
            {
                // Failures here are logged as warnings, since a missing file is an expected answer
                // to a size query.
                LogManager.Warn(string.Format("Status code {0}", ex.Status));
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    LogManager.Log(string.Format("Status Code: {0}", ((FtpWebResponse)ex.Response).StatusCode));
                    LogManager.Log(string.Format("Status Desc: {0}", ((FtpWebResponse)ex.Response).StatusDescription));
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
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
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns true whenever a listing request for path gets a reply. It returns false on any
        /// error. A directory path that lists also yields true.
        /// </summary>
        public bool IsFileExistInFtpUsingListDirectoryDetails(string path)
        {
            FtpWebResponse response = null;

            try
            {
                FtpWebRequest request = CreateFtpRequest(path, WebRequestMethods.Ftp.ListDirectoryDetails);
                if (request == null)
                {
                    LogManager.LogDebug(
                        MethodBase.GetCurrentMethod().Name + " failed to create ftp request. Continuing...");
                    return false;
                }
                // Repeats the method and proxy settings CreateFtpRequest has already applied.
                request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
                request.Proxy = null;

                response = request.GetResponse() as FtpWebResponse;

                LogManager.Log(string.Format("GetFileSize complete {0}, status {1}", path,
                    response.StatusDescription.WithoutTrailingLineEndCharacters()));
                return true;
            }
            catch (WebException ex)
            {
                LogManager.Warn(string.Format("Status code {0}", ex.Status));
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    LogManager.Log(string.Format("Status Code: {0}", ((FtpWebResponse)ex.Response).StatusCode));
                    LogManager.Log(string.Format("Status Desc: {0}", ((FtpWebResponse)ex.Response).StatusDescription));
                }
                return false;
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
                    if (response != null)
                    {
                        response.Close();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }


        }
        /// <summary>
        /// Runs on a pool thread every second while a transfer copies data. Example: 4,096 of
        /// 16,384 bytes read gives progress 25.
        /// </summary>
        private void UpdateProgressTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // A TotalLength of 0, as left by a failed GetFileSize, avoids dividing by zero. It
            // takes the byte-count-only branch instead.
            if (progressArg.TotalLength > 0)
            {
                double progress = (double)(progressArg.TotalReadBytes) * 100 / (double)(progressArg.TotalLength);
                UpdateFTPProgressMsg(progressArg.CurrentOperation, progressArg.FileName, (float)progress,
                    progressArg.TotalReadBytes, IsOperationStop);
            }
            else
            {
                // -1 tells UpdateFTPProgressMsg to show only the byte count.
                UpdateFTPProgressMsg(progressArg.CurrentOperation, progressArg.FileName, -1, progressArg.TotalReadBytes, IsOperationStop);
            }
        }
        #endregion

        #region CONSTANT
        /// <summary>
        /// Size of each read and write chunk, in bytes, for both downloads and uploads.
        /// </summary>
        private const int BufferLength = 8192;
        #endregion
    }
}
