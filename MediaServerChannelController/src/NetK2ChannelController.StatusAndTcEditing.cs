/*
 * Runs channel and server operations for a media server through its SDK: transfer-queue abort and
 * removal, channel state and storage, polling waits, clip existence and property reads, version
 * and board info, bin rename, playhead timecode, configuration XML, restart, channel-type checks
 * and clip editing. Most public methods get an SDK interface (media manager, app server,
 * app-server manager proxy or a pooled player/recorder), make one call, and turn any exception
 * into a logged false or empty result. The two transfer methods, and IsClipExist when asked to,
 * rethrow instead. Channel status objects, configuration managers and simple editors are created
 * per call and released in finally blocks through the private Close helpers. GetStorage also
 * clears the shared isPreviouslyConnected flag on some connection errors.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Runtime.InteropServices;

using MediaServerChannelControllerGlobals;
using MediaServerSdk.AppServer;
using MediaServerSdk.ChanStatus;
using MediaServerSdk.Control;
using MediaServerSdk.MediaMgr;

using MediaServerSdk.Editor;

namespace MediaServerChannelController
{
    public partial class NetK2ChannelController : MediaServerChannelController
    {
        #region Transfer
        //Transfer
        public bool AbortClipTransfer(int token)
        {
            /*This function aborts an ongoing or a pending local transfer.
 
            If the local transfer is ongoing, it is aborted right away.
            If the local transfer is in pending queue, it is removed from the pending queue.
 
            Note: This function is different than RemoveXfrItem()
                This function requires channel level connection
                and RemoveXfrItem() requires engine level connection.
            */
            try
            {
                // With no transfer queue there is nothing to abort, so the method reports false
                // rather than throwing.
                if (m_xfrQueue == null)
                {
                    return false;
                }

                // The queue call returns nothing, so true only means the request was sent without
                // an exception, not that a transfer with this token existed.
                m_xfrQueue.AbortXfrItem(token);
                return true;
            }
            catch (Exception ex)
            {
                // Unlike most methods here, the exception is logged and then rethrown, so callers
                // must handle failures themselves.
                Log(LogType.Error, "[{0}] AbortClipTransfer -> Exception [{1}]", m_strServerName, ex.ToString());
                throw ex;
            }
        }
        #endregion


        #region State

		/// <summary>
		/// Reads the text state of a pooled player/recorder for the channel. The out value starts
		/// as STATUS_UNKNOWN and keeps it whenever the method returns false, so callers can use it
		/// even on failure.
		/// </summary>
		public bool GetStatus(int chanIndex, out string status)
		{
            status = STATUS_UNKNOWN;
            try
            {
                // The controller comes from the shared ControllerPool singleton by channel index;
                // a null result means no controller for that index, which is logged and reported
                // as false.
                ISimplePlayerRecorder playerRecorder = ControllerPool.Instance.GetController(chanIndex);
                if (playerRecorder == null)
                {
                    Log(LogType.Error, "[{0}] GetStatus -> Could not get ISimplePlayerRecorder interface", m_strServerName);
                    return false;
                }

                // State is read straight from the controller; the call above succeeding is the
                // only test, so any string the controller gives is returned as is.
                status = playerRecorder.State;

                return true;
            }
            catch (System.Exception ex)
            {
                Log(LogType.Error, "[{0}] GetStatus -> Exception [{1}]", m_strServerName, ex.ToString());
                return false;
            }
        }

		#endregion


        #region Storage
        /// <summary>
        /// Gets the remaining recording time for the current volume as text. It returns false when
        /// no controller exists for the channel or the current volume and bin cannot be found. Only
        /// the four listed exception types are caught; any other kind propagates to the caller.
        /// </summary>
        public bool GetStorage(int chanIndex, out string timeRemaining)
        {
            bool ret = false;
            // timeRemaining is passed by ref below, so it needs a starting value; it stays empty
            // whenever the method returns false.
            timeRemaining = string.Empty;

            try
            {
                ISimplePlayerRecorder playerRecorder = ControllerPool.Instance.GetController(chanIndex);
                if (playerRecorder != null)
                {
                    string volumeName;
                    string binName;
                    // Only the volume name is used; the bin name and the clip and megabyte counts
                    // from GetStorage are discarded.
                    if (GetCurrentVolumeBin(out volumeName, out binName))
                    {
                        int clipCount;
                        int megabyteCount;
                        ((ISimpleController)playerRecorder).GetStorage(volumeName, out clipCount, out megabyteCount, ref timeRemaining);
                        ret = true;
                    }
                }
                else
                {
                    Log(LogType.Error, "[{0}] GetStorage -> Could not get ISimpleController interface", m_strServerName);
                }
            }
            catch (System.NullReferenceException ex)
            {
                Log(LogType.Error, "[{0}] GetStorage -> NullReferenceException: {1}", m_strServerName, ex.ToString());

                // Null references, remoting failures and stolen-channel errors clear
                // isPreviouslyConnected so connection logic elsewhere treats the link as lost; a
                // COM exception is only logged and leaves the flag alone.
                isPreviouslyConnected = false;
            }
            catch (System.Runtime.Remoting.RemotingException ex)
            {
                Log(LogType.Error, "[{0}] GetStorage -> RemotingException: {1}", m_strServerName, ex.ToString());

                isPreviouslyConnected = false;
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                Log(LogType.Error, "[{0}] GetStorage -> COM Exception: {1}", m_strServerName, ex.ToString());
            }
            catch (MediaServerSdk.AppServer.StolenChannelException ex)
            {
                Log(LogType.Error, "[{0}] GetStorage -> StolenChannelException: {1}", m_strServerName, ex.ToString());

                isPreviouslyConnected = false;
            }
            return ret;
        }
        #endregion

        #region Wait for status/clip unloaded
        /// <summary>
        /// Polls GetStatus every WAIT_STATUS_POLL milliseconds until the channel reports exactly
        /// the given status or WAIT_STATUS_TIMEOUT milliseconds have passed. For example, with a
        /// 5000 ms timeout and 100 ms poll it checks about fifty times before giving up with false.
        /// </summary>
        private bool WaitForStatus(int chanIndex, string status)
        {
            int nStartTicket = System.Environment.TickCount;

            // Elapsed time is the difference between two TickCount readings rather than a fixed
            // deadline, so the loop measures time from its own start.
            while (System.Environment.TickCount - nStartTicket < WAIT_STATUS_TIMEOUT)
            {
                string mStatus;
                bool ret = GetStatus(chanIndex, out mStatus);
                // A failed status read counts as "not yet" rather than ending the wait, so
                // transient errors just use up the timeout.
                if (ret && mStatus == status)
                {
                    return true;
                }
                System.Threading.Thread.Sleep(WAIT_STATUS_POLL);
            }

            return false;
        }
        /// <summary>
        /// Same polling scheme as WaitForStatus, but it waits until the channel reports no loaded
        /// clip, which is an empty name from GetCurrentLoadedClipName.
        /// </summary>
        private bool WaitForClipUnloaded(int chanIndex)
			{
            int nStartTicket = System.Environment.TickCount;

            while (System.Environment.TickCount - nStartTicket < WAIT_STATUS_TIMEOUT)
            {
                if (GetCurrentLoadedClipName(chanIndex) == string.Empty)
                {
                    return true;
                }
                System.Threading.Thread.Sleep(WAIT_STATUS_POLL);
            }
            return false;
        }
        #endregion Wait for status/clip unloaded

        #region IsClipExist

        /// <summary>
        /// Asks the media manager whether an asset exists at the clip's URI. A missing media
        /// manager gives false. showException chooses whether errors are rethrown after logging or
        /// folded into false.
        /// </summary>
        public bool IsClipExist(string strClip, bool showException)
				{
            try
            {
                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null)
                {
                    return false;
                }

                // The Pre/Post verbose lines carry TickCount so the duration of each SDK call can
                // be read from the log; the same pattern is used around SDK calls throughout.
                Log(LogType.Verbose, "[{0}] Pre AssetExists [{1}]\t{2}", m_strServerName, strClip, System.Environment.TickCount);
                bool ret = mediaMgr.AssetExists(GetURI(strClip));
                Log(LogType.Verbose, "[{0}] Post AssetExists [{1}]\t{2}", m_strServerName, strClip, System.Environment.TickCount);
				return ret;
			}
            catch(Exception ex)
                {
                Log(LogType.Error, "[{0}] IsClipExist [{1}] -> Exception [{2}]", m_strServerName, strClip, ex.ToString());

                // With showException false, a lookup error and a missing clip both give false, so
                // callers cannot tell them apart.
                if (showException)
                {
                    throw ex;
                }

                return false;
            }
        }
        #endregion IsClipExist

        #region TCs
        /// <summary>
        /// Reads the clip's mark-in as a TC. The out value is TC(0) until a property is found and
        /// parsed, so every false return leaves zero.
        /// </summary>
        public bool GetTCMarkInTime(string strClip, out TC tcMarkInTime)
        {
            tcMarkInTime = new TC(0);

            // 6.2 needed to change this because GetProperty throws an exception when a clip doesn't exist.
            if (!IsClipExist(strClip))
            {
                return false;
            }

            try
            {
                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null)
                {
                    return false;
                }

                string propertyName = "markInStr";
                Log(LogType.Verbose, "[{0}] Pre GetProperty [{1}][{2}]\t{3}", m_strServerName, strClip, propertyName, System.Environment.TickCount);
                object tcMarkIn = mediaMgr.GetProperty(GetURI(strClip), propertyName);
                Log(LogType.Verbose, "[{0}] Post GetProperty [{1}][{2}]\t{3}", m_strServerName, strClip, propertyName, System.Environment.TickCount);
                
                
                // A null property means the media manager has no mark-in for this clip; this is
                // reported as false rather than as a zero timecode.
                if (tcMarkIn == null)
                {
                    return false;
                }

                TC tc = new TC(0);
                // The property is turned into text and parsed by TC.Assign; a parse failure throws
                // and lands in the catch, leaving tcMarkInTime at TC(0).
                tc.Assign(tcMarkIn.ToString());
                tcMarkInTime = tc;

                return true;
            }
            catch (System.Exception ex)
            {
                // tcMarkInTime is only assigned after a successful parse, so the value logged here
                // is always the zero default.
                Log(LogType.Error, "[{0}] GetTCMarkInTime [{1}][{2}] -> Exception [{3}]", m_strServerName, strClip, tcMarkInTime, ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Mirror of GetTCMarkInTime for the "markOutStr" property, with the same existence check,
        /// null handling and TC(0) default.
        /// </summary>
        public bool GetTCMarkOutTime(string strClip, out TC tcMarkOutTime)
        {
            tcMarkOutTime = new TC(0);

            // 6.2 needed to change this because GetProperty throws an exception when a clip doesn't exist.
            if (!IsClipExist(strClip))
            {
                return false;
            }

            try
            {
                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null)
                {
                    return false;
                }

                string propertyName = "markOutStr";
                Log(LogType.Verbose, "[{0}] Pre GetProperty [{1}][{2}]\t{3}", m_strServerName, strClip, propertyName, System.Environment.TickCount);
                object tcMarkOut = mediaMgr.GetProperty(GetURI(strClip), propertyName);
                Log(LogType.Verbose, "[{0}] Post GetProperty [{1}][{2}]\t{3}", m_strServerName, strClip, propertyName, System.Environment.TickCount);

                
                
                if (tcMarkOut == null)
                {
                    return false;
                }

                TC tc = new TC(0);
                tc.Assign(tcMarkOut.ToString());
                tcMarkOutTime = tc;
                
                return true;
            }
            catch (System.Exception ex)
            {
                Log(LogType.Error, "[{0}] GetTCMarkOutTime [{1}][{2}] -> Exception [{3}]", m_strServerName, strClip, tcMarkOutTime, ex.ToString());
                return false;
            }
        }
        #endregion TCs

        #region properties
        /// <summary>
        /// Reads the "videoCompressionType" property of an existing clip as a string; the out value
        /// stays empty on any false return.
        /// </summary>
        public bool GetVideoCompressionType(string strClip, out string strCompressionType)
        {
            strCompressionType = string.Empty;

            // 6.2 needed to change this because GetProperty throws an exception when a clip doesn't exist.
            if (!IsClipExist(strClip))
            {
                return false;
            }

            try
            {
                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null)
                {
                    return false;
                }

                string propertyName = "videoCompressionType";
                Log(LogType.Verbose, "[{0}] Pre GetProperty [{1}][{2}]\t{3}", m_strServerName, strClip, propertyName, System.Environment.TickCount);
                object compressionType = mediaMgr.GetProperty(GetURI(strClip), propertyName);
                Log(LogType.Verbose, "[{0}] Post GetProperty [{1}][{2}]\t{3}", m_strServerName, strClip, propertyName, System.Environment.TickCount);

                if (compressionType == null)
                {
                    return false;
                }

                // A direct cast: if the property is not a string it throws InvalidCastException,
                // which the catch turns into false with an empty result.
                strCompressionType = (string)compressionType;

                return true;
            }
            catch (System.Exception ex)
            {
                Log(LogType.Error, "[{0}] GetVideoCompressionType [{1}][{2}] -> Exception [{3}]", m_strServerName, strClip, strCompressionType, ex.ToString());
                return false;
            }

        }
        /// <summary>
        /// Same pattern as GetVideoCompressionType for the "videoFormatStr" property.
        /// </summary>
        public bool GetVideoFormat(string strClip, out string strVideoFormat)
        {
            strVideoFormat = string.Empty;

            // 6.2 needed to change this because GetProperty throws an exception when a clip doesn't exist.
            if (!IsClipExist(strClip))
            {
                return false;
            }

            try
            {
                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null)
                {
                    return false;
                }

                string propertyName = "videoFormatStr";
                Log(LogType.Verbose, "[{0}] Pre GetProperty [{1}][{2}]\t{3}", m_strServerName, strClip, propertyName, System.Environment.TickCount);
                object strClipVideoFormat = mediaMgr.GetProperty(GetURI(strClip), propertyName);
                Log(LogType.Verbose, "[{0}] Post GetProperty [{1}][{2}]\t{3}", m_strServerName, strClip, propertyName, System.Environment.TickCount);

                if (strClipVideoFormat == null)
                {
                    return false;
                }

                strVideoFormat = (string)strClipVideoFormat;

                return true;
            }
            catch (System.Exception ex)
            {
                Log(LogType.Error, "[{0}] GetVideoFormat [{1}][{2}] -> Exception [{3}]", m_strServerName, strClip, strVideoFormat, ex.ToString());
                return false;
            }
        }
        #endregion properties

        #region versions
        /// <summary>
        /// Returns the identity string of the app server manager component, or an empty string when
        /// the proxy cannot be obtained or the call fails.
        /// </summary>
        public string GetSoftwareVersion()
        {
            string strVersion = string.Empty;

            try
            {
                AppServerMgrProxy appServerMgrProxy = GetAppServerMgrProxy();

                if (appServerMgrProxy == null)
                {
                    return strVersion;
                }

                // GetIdInfo fills the string through an out parameter for the requested component
                // id.
                appServerMgrProxy.GetIdInfo(MediaServerSdk.Status.IdComp.IdComp_AppServerMgr, out strVersion);

                // The result is logged at Warning level, so it is recorded whenever warnings are
                // logged.
                Log(LogType.Warning, "[{0}] GetSoftwareVersion -> [{1}]", m_strServerName, strVersion);
                
            }
            catch (System.Exception ex)
            {
                Log(LogType.Error, "[{0}] GetSoftwareVersion -> Exception [{1}]", m_strServerName, ex.ToString());
            }

            return strVersion;
        }
        /// <summary>
        /// Reads the media clip store identity string and pulls a hexadecimal board id out of the
        /// text before the first comma. Any failure, including text that does not match, gives 0.
        /// </summary>
        public int GetClipStoreBoardId()
        {
            string strInfo = string.Empty;
            int nBoardId = 0;

            try
            {
                AppServerMgrProxy appServerMgrProxy = GetAppServerMgrProxy();

                if (appServerMgrProxy == null)
                {
                    return nBoardId;
                }

                appServerMgrProxy.GetIdInfo(MediaServerSdk.Status.IdComp.IdComp_MediaClipStore, out strInfo);

                // The text must be non-empty, have a comma and contain the "Board Id: 0x" marker;
                // otherwise parsing is skipped and the id stays 0.
                if (!string.IsNullOrEmpty(strInfo) && strInfo.Contains(",") && strInfo.Contains("Board Id: 0x"))
                {
                    // Example: "Board Id: 0x1A, rev 3" is cut to "Board Id: 0x1A" at the comma,
                    // the marker is removed to leave "1A", and hex parsing gives 26. Non-hex text
                    // makes Int32.Parse throw, which the catch absorbs, leaving 0.
                    nBoardId = Int32.Parse(strInfo.Substring(0, strInfo.IndexOf(',')).Replace("Board Id: 0x", string.Empty).Trim(), System.Globalization.NumberStyles.HexNumber);
                }

                Log(LogType.Warning, "[{0}] GetClipStoreBoardType -> [{1}]", m_strServerName, strInfo);

            }
            catch (System.Exception ex)
            {
                // Both log lines here name GetClipStoreBoardType rather than this method's name,
                // which matters when searching logs.
                Log(LogType.Error, "[{0}] GetClipStoreBoardType -> Exception [{1}]", m_strServerName, ex.ToString());
            }

            return nBoardId;
        }
        #endregion versions

        #region Bin
        /// <summary>
        /// Builds a full bin URI of the form "bin/cmf//&lt;server&gt;/&lt;volume&gt;/&lt;bin&gt;".
        /// For example, with server "SRV1", "G:/News" becomes "bin/cmf//SRV1/G:/News", and "News"
        /// with current volume "V:" becomes "bin/cmf//SRV1/V:/News".
        /// </summary>
        private string GetBinFullURI(string strBin)
        {
            /*            
                strBin = "default"
                strBin = "BinName"
                strBin = "G:/BinName"
            */
            if (strBin == string.Empty)
            {
                // An empty name gives an empty URI rather than a URI pointing at the server root.
                return "";
            }

            string strBinFullURI = "bin/cmf//" + GetServerName() + "/";

            // A colon means the caller already named the volume, so the text is appended
            // unchanged.
            if (strBin.IndexOf(":") != -1) // Uri as "G:/binname"
            {
                strBinFullURI += strBin;
            }
            else
            {
                string volumeName;
                string binName;
                // A plain bin name is placed on the current volume, whose name may be a drive like
                // "V:" or an extension name.
                if (GetCurrentVolumeBin(out volumeName, out binName)) //"V:/binName" or "ExtName/binName"
                {
                    strBinFullURI += volumeName + "/";
                    strBinFullURI += strBin;
                }
                else
                {
                    // When the current volume cannot be found, the result points to DEFAULT_BIN on
                    // "V:/", and the requested bin name is not used.
                    strBinFullURI += "V:/";
                    strBinFullURI += DEFAULT_BIN;
                }
            }

            return strBinFullURI;
        }
        /// <summary>
        /// Renames a bin through the asynchronous media manager interface and blocks until the
        /// operation completes. It returns false if the source bin is absent, the target name
        /// already exists, the interface is unavailable, the operation reports errors or an
        /// exception occurs. The error lists from the server are handed back through the out
        /// parameters.
        /// </summary>
        public bool InvokeRenameBin(string oldURI, string newBin, out object errList, out object errUriList)
        {
            errList = null;
            errUriList = null;

            try
            {
                // Both bin checks run before any change, so a rename onto an existing name is
                // refused locally instead of on the server.
                if (!IsBinExist(oldURI))
                {
                    return false;
                }

                if (IsBinExist(newBin))
                {
                    return false;
                }

                //Async
                IMediaMgr3 mediaMgr = GetMediaMgrInterface() as IMediaMgr3;

                if (mediaMgr == null)
                {
                    return false;
                }

                Log(LogType.Verbose, "[{0}] Pre InvokeRenameBin [{1}][{2}]\t{3}", m_strServerName, oldURI, newBin, System.Environment.TickCount);
                // Only the old name is expanded to a full bin URI; the new bin name is passed to
                // the server exactly as given.
                int idOp = mediaMgr.InvokeRenameBin(GetBinFullURI(oldURI), newBin);
                Log(LogType.Verbose, "[{0}] Post InvokeRenameBin [{1}][{2}]\t{3}", m_strServerName, oldURI, newBin, System.Environment.TickCount);

                int pctDone = 0;
                string crntUri = string.Empty;
                int numErrs = 0;

                Log(LogType.Verbose, "[{0}] Pre GetAsyncStatus \t{1}", m_strServerName, System.Environment.TickCount);
                mediaMgr.GetAsyncStatus(idOp, out pctDone, out crntUri, out numErrs);
                Log(LogType.Verbose, "[{0}] Post GetAsyncStatus [Percent Complete: {1}][Current Uri: {2}][Error Count: {3}]\t{4}", m_strServerName, pctDone, crntUri, numErrs, System.Environment.TickCount);

                // GetAsyncStatus is called again and again until the reported percentage reaches
                // 100, with no timeout, so an operation that never reports completion keeps this
                // thread here.
                while (pctDone < 100)
                {
                    Log(LogType.Verbose, "[{0}] Pre GetAsyncStatus \t{1}", m_strServerName, System.Environment.TickCount);
                    mediaMgr.GetAsyncStatus(idOp, out pctDone, out crntUri, out numErrs);
                    Log(LogType.Verbose, "[{0}] Post GetAsyncStatus [Percent Complete: {1}][Current Uri: {2}][Error Count: {3}]\t{4}", m_strServerName, pctDone, crntUri, numErrs, System.Environment.TickCount);
                }

                // A fixed half-second pause comes between the last status poll and closing the
                // operation.
                System.Threading.Thread.Sleep(500);

                mediaMgr.CloseAsyncOp(idOp, out errList, out errUriList);

                // CloseAsyncOp gives back non-null lists when errors occurred; either list being
                // set makes the rename count as failed, and the lists stay in the out parameters
                // for the caller.
                if (errList != null || errUriList != null)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log(LogType.Error, "[{0}] InvokeRenameBin [{1}][{2}] -> Exception [{3}]", m_strServerName, oldURI, newBin, ex.ToString());
                return false;
            }
        }
        #endregion Bin

        /// <summary>
        /// Removes a transfer that is still waiting in the queue; it cannot stop a transfer that
        /// has already started, which is what AbortClipTransfer does. A missing queue gives false.
        /// </summary>
        public bool RemoveQueuedClipTransfer(int token)
        {
            /*                  
             When clip is copied to nearline or shared storage, 
                RemoveTransferItem() can remove only items in the pending list that have not been started,
                and cannot stop or remove a current transfer item once it starts transferring.
             */
            try
            {
                if (m_xfrQueue == null)
                {
                    return false;
                }

                // True only means the removal request raised no exception; the queue call gives no
                // result to say whether the token was found.
                m_xfrQueue.RemoveXfrItem(token);
                return true;
            }
            catch (Exception ex)
            {
                Log(LogType.Error, "[{0}] RemoveQueuedClipTransfer -> Exception [{1}]", m_strServerName, ex.ToString());
                // As in AbortClipTransfer, errors are logged and rethrown rather than turned into
                // false.
                throw ex;
            }
        }


        #region Get current timecode of simple player

        /// <summary>
        /// Reads the channel's current timecode as text into a TC. A channel status object is
        /// created for this one read and always released in the finally block, including on early
        /// returns.
        /// </summary>
        public bool GetTCCurrentTimecode(int chanIndex, out TC tcCurrentTimecode)
        {
            tcCurrentTimecode = new TC(0);
            IChanStatus chanStatus = null;

            try
            {
                IAppServer appServer = GetAppServerInterface();
                if (appServer == null)
                {
                    return false;
                }

                // The status object is bound to this application name and channel index, so a
                // wrong index shows up as an exception or a null here.
                chanStatus = appServer.CreateChanStatus(m_strAppName, chanIndex);
                if (chanStatus == null)
                {
                    return false;
                }

                // A non-string status value throws on the cast, and a null value reaches Assign as
                // is; either failure lands in the catch and returns false.
                string timecodeStr = (string)chanStatus.GetStatus("timecodeStr");
                tcCurrentTimecode.Assign(timecodeStr);
                return true;
            }
            catch (System.Exception ex)
            {
                Log(LogType.Error, "[{0}] GetTCCurrentTimecode -> Exception [{1}]", m_strServerName, ex.ToString());
                return false;
            }
            finally
            {
                // Releasing the status object here covers both the success and the exception
                // paths.
                if (chanStatus != null)
                {
                    CloseChanStatus(chanStatus);
                }
            }
        }
        /// <summary>
        /// Integer twin of GetTCCurrentTimecode, reading the "timecode" status value; the out value
        /// is 0 on any false return.
        /// </summary>
        public bool GetIntCurrentTimecode(int chanIndex, out int nCurrentTimecode)
        {
            nCurrentTimecode = 0;

            IChanStatus chanStatus = null;

            try
            {
                IAppServer appServer = GetAppServerInterface();
                if (appServer == null)
                {
                    return false;
                }

                chanStatus = appServer.CreateChanStatus(m_strAppName, chanIndex);
                if (chanStatus == null)
                {
                    return false;
                }

                // A missing status value is reported as false rather than as timecode 0.
                object timecode = chanStatus.GetStatus("timecode");
                if (timecode == null)
                {
                    return false;
                }

                // Unboxing needs the value to be a boxed int exactly; any other numeric type
                // throws InvalidCastException, which gives false.
                nCurrentTimecode = (int)timecode;

                return true;
            }
            catch (System.Exception ex)
            {
                Log(LogType.Error, "[{0}] GetIntCurrentTimecode -> Exception [{1}]", m_strServerName, ex.ToString());
                return false;
            }
            finally
            {
                if (chanStatus != null)
                {
                    CloseChanStatus(chanStatus);
                }
            }
        }

        #endregion Get current timecode of simple player

        #region ConfigMgr
        /// <summary>
        /// Sends configuration XML to the server through a configuration manager created for this
        /// call and released in finally. True only means the SDK call did not throw.
        /// </summary>
        public bool SetConfigXml(string xmlData)
        {
            MediaServerSdk.ConfigMgr.IConfigMgr configMgr = null;
            try
            {
                IAppServer appServer = GetAppServerInterface();
                if (appServer == null)
                {
                    return false;
                }

                // A new configuration manager is created per call rather than cached, so each call
                // opens and closes its own session with the app server.
                configMgr = appServer.CreateConfigMgr(m_strAppName);

                if (configMgr == null)
                {
                    return false;
                }
					
                configMgr.SetConfigXml(xmlData);

                return true;
            }
            catch (System.Exception ex)
            {
                Log(LogType.Error, "[{0}] SetConfigXml -> Exception [{1}]", m_strServerName, ex.ToString());
                return false;
            }
            finally
            {
                // Releasing in finally keeps the configuration manager from being left open when
                // SetConfigXml throws.
                if (configMgr != null)
                {
                    CloseConfigMgr(configMgr);
                }
            }
        }
        /// <summary>
        /// Asks the server whether the XML is a valid configuration, using the same
        /// create-use-release pattern as SetConfigXml.
        /// </summary>
        public bool ValidateConfigXml(string xmlData)
        {
            MediaServerSdk.ConfigMgr.IConfigMgr configMgr = null;
            try
            {
                IAppServer appServer = GetAppServerInterface();
                if (appServer == null)
                {
					return false;
                }

                configMgr = appServer.CreateConfigMgr(m_strAppName);

                if (configMgr == null)
                {
                    return false;
                }

                // The validator's answer is returned directly; because exceptions also give false,
                // a false result can mean invalid XML or a communication failure.
                return configMgr.ValidateConfigXml(xmlData);
            }
            catch (System.Exception ex)
            {
                Log(LogType.Error, "[{0}] ValidateConfigXml -> Exception [{1}]", m_strServerName, ex.ToString());
                return false;
            }
            finally
            {
                if (configMgr != null)
                {
                    CloseConfigMgr(configMgr);
                }
            }
        }
        /// <summary>
        /// Reads the model attribute of the System element from the configuration XML through
        /// GetXmlAttributeValue; returns an empty string if that throws.
        /// </summary>
        public string GetSystemModel()
        {
            string model = "";
            try
            {
                // string.Format with no arguments returns the path text unchanged, so this is the
                // literal XPath "Config/System/@model".
                string xpath = string.Format("Config/System/@model");
                model = GetXmlAttributeValue(xpath);
            }
            catch (System.Exception ex)
            {
                Log(LogType.Error, "[{0}] GetSystemModel -> Exception [{1}]", m_strServerName, ex.ToString());
                return model;
            }

            return model;
        }
        #endregion ConfigMgr

        #region SimpleEditor
        /// <summary>
        /// Releases a simple editor: detaches it, then disposes it. Errors are logged and
        /// swallowed, so calling it from a finally block never replaces the original exception or
        /// return value.
        /// </summary>
        private void CloseSimpleEditor(ISimpleEditor editor)
        {
            try
            {
				if (editor != null)
				{
					// Detach runs before Dispose, so the editor's link to its clip is dropped
					// before the object is released.
					editor.Detach();
                    ((IDisposable)editor).Dispose();
					editor = null;
				}
			}
			catch (System.Exception ex)
			{
				Log(LogType.Error, "[{0}] CloseSimpleEditor -> Exception [{1}]", m_strServerName, ex.ToString());
			}
		}
		#endregion SimpleEditor

        #region ConfigMgr
        /// <summary>
        /// Disposes a configuration manager through IDisposable; an object that does not implement
        /// it throws on the cast, and that error is logged and swallowed like any other.
        /// </summary>
        private void CloseConfigMgr(MediaServerSdk.ConfigMgr.IConfigMgr configMgr)
        {
            try
            {
                if (configMgr != null)
                {
                    ((IDisposable)configMgr).Dispose();
                    configMgr = null;
                }
            }
            catch (System.Exception ex)
            {
                Log(LogType.Error, "[{0}] CloseConfigMgr -> Exception [{1}]", m_strServerName, ex.ToString());
            }
        }
        #endregion ConfigMgr

        #region ChanStatus
        /// <summary>
        /// Same release pattern as CloseConfigMgr for channel status objects used by the timecode
        /// readers.
        /// </summary>
        private void CloseChanStatus(MediaServerSdk.ChanStatus.IChanStatus chanStatus)
        {
            try
            {
                if (chanStatus != null)
                {
                    ((IDisposable)chanStatus).Dispose();
                    chanStatus = null;
                }
            }
            catch (System.Exception ex)
            {
                Log(LogType.Error, "[{0}] CloseChanStatus -> Exception [{1}]", m_strServerName, ex.ToString());
            }
        }
        #endregion ChanStatus


        #region SystemRestart
        /// <summary>
        /// Asks the app server manager to restart the system. True means the request returned
        /// without an exception, not that the restart finished.
        /// </summary>
        public bool SystemRestart()
        {
            try
            {
                AppServerMgrProxy appServerMgrProxy = GetAppServerMgrProxy();
                if (appServerMgrProxy == null)
                {
                    return false;
                }

                appServerMgrProxy.SystemRestart();

                return true;
            }
            catch (System.Exception ex)
            {
                Log(LogType.Error, "[{0}] SystemRestart -> Exception [{1}]", m_strServerName, ex.ToString());
                return false;
            }
        }
        #endregion SystemRestart

        #region Channel definition
        /// <summary>
        /// Compares the channel definition name with "Default" using exact, case-sensitive string
        /// equality. Errors from GetChannelDef give false, so false does not tell an error from
        /// another channel type.
        /// </summary>
        public bool IsChannelDefault(int chanIndex)
        {
            try
            {
                if (GetChannelDef(chanIndex) == "Default")
                {
                    return true;
                }
                return false;
            }
            catch (System.Exception ex)
            {
                Log(LogType.Error, "[{0}] IsChannelDefault [{1}] -> Exception [{2}]", m_strServerName, chanIndex, ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Same check as IsChannelDefault against the "KeyFillPlayer" definition.
        /// </summary>
        public bool IsChannelPlayer(int chanIndex)
        {
            try
            {
                if (GetChannelDef(chanIndex) == "KeyFillPlayer")
                {
                    return true;
                }
                return false;
            }
            catch (System.Exception ex)
            {
                Log(LogType.Error, "[{0}] IsChannelPlayer [{1}] -> Exception [{2}]", m_strServerName, chanIndex, ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Same check against the "KeyFillRecorder" definition.
        /// </summary>
        public bool IsChannelRecorder(int chanIndex)
        {
            try
            {
                if (GetChannelDef(chanIndex) == "KeyFillRecorder")
                {
                    return true;
                }
                return false;
            }
            catch (System.Exception ex)
            {
                Log(LogType.Error, "[{0}] IsChannelRecorder [{1}] -> Exception [{2}]", m_strServerName, chanIndex, ex.ToString());
                return false;
            }
        }
        #endregion Channel definition

        #region Editing
        /// <summary>
        /// Creates a thumbnail for an existing clip at the given timecode by opening an editor on
        /// the clip. The existence check runs outside the try block.
        /// </summary>
        public bool CreateThumbnail(string strClip, TC tcThumbnailMark)
        {
            if (!IsClipExist(strClip))
            {
                return false;
            }

            ISimpleEditor editor = null;
            try
            {
                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null)
                {
                    return false;
                }

                Log(LogType.Verbose, "[{0}] Pre CreateEditor [{1}]\t{2}", m_strServerName, strClip, System.Environment.TickCount);
                // Each editing call opens its own editor on the clip URI, and the finally block
                // releases it whether or not the edit succeeds.
                editor = mediaMgr.CreateEditor(GetURI(strClip));
                Log(LogType.Verbose, "[{0}] Post CreateEditor [{1}]\t{2}", m_strServerName, strClip, System.Environment.TickCount);

                if (editor == null)
                {
                    return false;
                }

                Log(LogType.Verbose, "[{0}] Pre CreateThumbnail [{1}][{2}]\t{3}", m_strServerName, strClip, tcThumbnailMark.ToString(), System.Environment.TickCount);
                editor.CreateThumbnail(tcThumbnailMark.ToString());
                Log(LogType.Verbose, "[{0}] Post CreateThumbnail [{1}][{2}]\t{3}", m_strServerName, strClip, tcThumbnailMark.ToString(), System.Environment.TickCount);

                return true;
            }
            catch (System.Exception ex)
            {
                Log(LogType.Error, "[{0}] CreateThumbnail [{1}][{2}] -> Exception [{3}]", m_strServerName, strClip, tcThumbnailMark.ToString(), ex.ToString());
                return false;
            }
            finally
            {
                // CloseSimpleEditor swallows its own errors, so cleanup cannot turn a successful
                // return into an exception.
                if (editor != null)
                {
                    CloseSimpleEditor(editor);
                }
            }
        }
        /// <summary>
        /// Sets new mark-in and mark-out points on an existing clip and then calls EraseUnusedMedia
        /// on it. Either mark can be left as it is by passing a TC whose text is empty.
        /// </summary>
        public bool TrimClip(string strClip, TC tcMarkin, TC tcMarkout)
        {
            if (!IsClipExist(strClip))
            {
                return false;
            }

            ISimpleEditor editor = null;
            try
            {
                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null)
                {
                    return false;
                }

                Log(LogType.Verbose, "[{0}] Pre CreateEditor [{1}]\t{2}", m_strServerName, strClip, System.Environment.TickCount);
                editor = mediaMgr.CreateEditor(GetURI(strClip));
                Log(LogType.Verbose, "[{0}] Post CreateEditor [{1}]\t{2}", m_strServerName, strClip, System.Environment.TickCount);

                if (editor == null)
                {
                    return false;
                }

                // An empty TC text skips SetMarkIn, so a caller can change only the mark-out; any
                // non-empty text goes to the editor unchecked.
                string markIn = tcMarkin.ToString();
                if (markIn != string.Empty)
                {
                    Log(LogType.Verbose, "[{0}] Pre SetMarkIn [{1}][{2}]\t{3}", m_strServerName, strClip, markIn, System.Environment.TickCount);
                    editor.SetMarkIn(markIn);
                    Log(LogType.Verbose, "[{0}] Post SetMarkIn [{1}][{2}]\t{3}", m_strServerName, strClip, markIn, System.Environment.TickCount);
                }

                string markOut = tcMarkout.ToString();
                if (markOut != string.Empty)
                {
                    Log(LogType.Verbose, "[{0}] Pre SetMarkOut [{1}][{2}]\t{3}", m_strServerName, strClip, markOut, System.Environment.TickCount);
                    editor.SetMarkOut(markOut);
                    Log(LogType.Verbose, "[{0}] Post SetMarkOut [{1}][{2}]\t{3}", m_strServerName, strClip, markOut, System.Environment.TickCount);
                }

                // EraseUnusedMedia runs after both marks have been set, so it acts on the clip
                // with its new marks in place.
                Log(LogType.Verbose, "[{0}] Pre EraseUnusedMedia [{1}]\t{2}", m_strServerName, strClip, System.Environment.TickCount);
                editor.EraseUnusedMedia();
                Log(LogType.Verbose, "[{0}] Post EraseUnusedMedia [{1}]\t{2}", m_strServerName, strClip, System.Environment.TickCount);

                return true;
            }
            catch (System.Exception ex)
            {
                Log(LogType.Error, "[{0}] TrimClip [{1}][{2},{3}] -> Exception [{4}]", m_strServerName, strClip, tcMarkin.ToString(), tcMarkout.ToString(), ex.ToString());
                return false;
            }
            finally
            {
                if (editor != null)
                {
                    CloseSimpleEditor(editor);
                }
            }
        }
        /// <summary>
        /// Creates a new subclip from strClip between the given marks and returns the URI the
        /// editor reports. An empty string means failure, no media manager or editor, or no new
        /// clip name. The source clip's existence is not checked first.
        /// </summary>
        public string CreateSubclip(string strClip, string newStrClip, TC tcMarkin, TC tcMarkout)
        {
            ISimpleEditor editor = null;
            try
            {
                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null)
                {
                    return "";
                }

                Log(LogType.Verbose, "[{0}] Pre CreateEditor [{1}]\t{2}", m_strServerName, strClip, System.Environment.TickCount);
                editor = mediaMgr.CreateEditor(GetURI(strClip));
                Log(LogType.Verbose, "[{0}] Post CreateEditor [{1}]\t{2}", m_strServerName, strClip, System.Environment.TickCount);

                if (editor == null)
                {
                    return "";
                }

                string subclipUri = "";
                string markIn = tcMarkin.ToString();
                string markOut = tcMarkout.ToString();

                // With a null or empty new name no subclip is made, but the editor has already
                // been opened; it is closed in finally and "" is returned.
                if (newStrClip != null && newStrClip != string.Empty)
                {
                    Log(LogType.Verbose, "[{0}] Pre CreateSubclip [{1}][{2},{3}]\t{4}", m_strServerName, newStrClip, markIn, markOut, System.Environment.TickCount);
                    subclipUri = editor.CreateSubclip(GetURI(newStrClip), markIn, markOut);
                    Log(LogType.Verbose, "[{0}] Post CreateSubclip [{1}][{2},{3}]\t{4}", m_strServerName, newStrClip, markIn, markOut, System.Environment.TickCount);
                }

                Log(LogType.Verbose, "[{0}] CreateSubclip [{1}][{2},{3}] [{4}]", m_strServerName, newStrClip, markIn, markOut, subclipUri);

                // The returned URI comes from the editor and may differ from GetURI(newStrClip).
                return subclipUri;
            }
            catch (System.Exception ex)
            {
                Log(LogType.Error, "[{0}] CreateSubclip [{1}][{2},{3}] -> Exception [{4}]", m_strServerName, newStrClip, tcMarkin.ToString(), tcMarkout.ToString(), ex.ToString());
                return "";
            }
            finally
            {
                if (editor != null)
                {
                    CloseSimpleEditor(editor);
                }
            }
        }
        /// <summary>
        /// Adds the audio tracks of strClipToAdd to strClip. It opens editors on both clips, reads
        /// the source clip's XML to list its tracks, adds each audio track, then makes two
        /// ReplaceTrack calls with a one-track audio description. It returns true even when the
        /// source has no tracks and nothing is changed.
        /// </summary>
        public bool AddAudioTrack(string strClip, string strClipToAdd, TC tcMarkIn, int nMarkOut, TC tcOffset)
        {
            ISimpleEditor editor = null;
            ISimpleEditor editorToAdd = null;
            try
            {
                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null)
                {
                    return false;
                }

                // Both editors are created before either is checked, so if the second is null the
                // first is still released by the finally block.
                editor = mediaMgr.CreateEditor(GetURI(strClip));
                editorToAdd = mediaMgr.CreateEditor(GetURI(strClipToAdd));

                if (editor == null)
                {
                    return false;
                }

                if (editorToAdd == null)
                {
                    return false;
                }

                // The target editor is used through its ITrackEditor interface for the track
                // operations; a failed direct cast throws and is caught below as false.
                ITrackEditor trackEditor = (ITrackEditor)editor;
                if (trackEditor == null)
                {
                    return false;
                }

                string xml;
                // The empty first argument asks GetXml for the source clip's description, which
                // ReadCSTrackInfor turns into a list of track type, number and id.
                editorToAdd.GetXml("", out xml);

                List<CSTrackInfo> trackInfos = ReadCSTrackInfor(xml);
                if (trackInfos.Count > 0)
                {
                    TC tcClipMarkIn;
                    // The target clip's own marks are read for the first ReplaceTrack; the results
                    // of these calls are ignored, so a failed read leaves TC(0).
                    GetTCMarkInTime(strClip, out tcClipMarkIn);
                    TC tcClipMarkOut;
                    GetTCMarkOutTime(strClip, out tcClipMarkOut);

                    string trackXml;
                    foreach (CSTrackInfo trackInfo in trackInfos)
                    {
                        // Only tracks typed "PdrAudioTrack" or "AudioTrack" are added, compared
                        // without regard to case; video and other tracks in the source are
                        // skipped.
                        if (string.Compare(trackInfo.TrackType, "PdrAudioTrack", true) == 0 || string.Compare(trackInfo.TrackType, "AudioTrack", true) == 0)
                        {
                            Console.WriteLine("Track type: {0}  number: {1}  ID: {2}", trackInfo.TrackType, trackInfo.TrackNumber, trackInfo.TrackId);

                            int addedTrackIndex;
                            string addedTrackId;
                            // Each track is taken from the source clip by its track id, using the
                            // caller's mark-in, the integer mark-out and the offset; the new index
                            // and id are only printed to the console.
                            trackEditor.AddTrack(GetURI(strClipToAdd), trackInfo.TrackId, tcMarkIn.ToString(), nMarkOut, tcOffset.ToString(), out addedTrackIndex, out addedTrackId);

                            Console.WriteLine("Added track index: {0}  ID: {1}", addedTrackIndex, addedTrackId);
                            Console.WriteLine();
                        }
                    }

                    // trackXml describes a single PdrAudioTrack and is used by both ReplaceTrack
                    // calls that follow.
                    trackXml = "<Movie><Track TrackType=\"PdrAudioTrack\" /></Movie>";
                    // First call: an empty source URI over the target clip's own mark range at
                    // offset zero.
                    trackEditor.ReplaceTrack("", tcClipMarkIn.ToString(), tcClipMarkOut.ToString(), new TC(0).ToString(), trackXml);
                    // Second call: the source clip over the caller's mark-in, mark-out and offset,
                    // the same range used for AddTrack.
                    trackEditor.ReplaceTrack(GetURI(strClipToAdd), tcMarkIn.ToString(), nMarkOut, tcOffset.ToString(), trackXml);
                }

                // Reached without error, this is true whether or not any audio track matched.
                return true;
            }
            catch (System.Exception ex)
            {
                Log(LogType.Error, "[{0}] AddAudioTrack [{1}][{2}] -> Exception [{3}]", m_strServerName, strClip, strClipToAdd, ex.ToString());
                return false;
            }
            finally
            {
                // The target editor is released first and then the source editor; each check lets
                // either one be null if creation failed part way.
                if (editor != null)
                {
                    CloseSimpleEditor(editor);
                }
                if (editorToAdd != null)
                {
                    CloseSimpleEditor(editorToAdd);
                }
            }
        }
        #endregion Editing
    }
}
