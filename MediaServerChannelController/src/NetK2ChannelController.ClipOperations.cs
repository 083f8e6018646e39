/*
 * Carries out clip and bin operations on a media server through its media manager and config
 * manager interfaces. These cover reading the system video reference, deleting, renaming, moving,
 * trimming, joining and sub-clipping clips, making thumbnails, reading clip properties, and
 * listing volumes and assets. Clip names become server URIs through GetURI, which, for names
 * without a colon, asks GetCurrentVolumeBin for the current volume and bin, taking _thumbnailLock
 * and sometimes _volumeLock. Most operations fetch the interface through a getter that yields null
 * while that server part is suspended, wrap each SDK call in Pre/Post debug log lines, and turn
 * exceptions into false, -1 or "". Editors are closed in finally blocks, and enumeration result
 * sets and consolidation operations are tracked by integer cookies.
 */
using MediaServerSdk.AppServer;
using MediaServerSdk.ConfigMgr;
using MediaServerSdk.Editor;
using MediaServerSdk.MediaMgr;
using MediaServerChannelControllerGlobals;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Xml;

namespace MediaServerChannelController
{
    public partial class NetK2ChannelController : MediaServerChannelController
    {
        /// <summary>
        /// Returns the trimmed referenceStandard attribute of Config/System/SystemVideoReference
        /// from the config XML of m_strAppName. It returns "" when the app server is suspended,
        /// when the node is missing, or when anything throws, in which case the exception is
        /// logged. The config manager is created only after the app server check passes and is
        /// closed in the finally block, so it is released on both the success and the exception
        /// path.
        /// </summary>
        public string GetVideoReference()
        {
            String strVideoReference = "";
            IConfigMgr configMgr = null;
            try
            {
                
                IAppServer appServer = GetAppServerInterface();
                if (appServer != null)
                {
                    configMgr = appServer.CreateConfigMgr(m_strAppName);
                    String strConfigXML;
                    configMgr.GetConfigXml(out strConfigXML);

                    XmlDocument xmldoc = new XmlDocument();
                    // Setting XmlResolver to null stops XmlDocument from resolving external
                    // entities or DTDs referenced by the config text while it loads.
                    xmldoc.XmlResolver = null;

                    xmldoc.LoadXml(strConfigXML);

                    // The XPath ends in @referenceStandard, so the selected node is the attribute
                    // itself and its InnerText is the attribute value; a value of " X " yields "X"
                    // after Trim.
                    XmlNode referenceStandard = xmldoc.SelectSingleNode("Config/System/SystemVideoReference/@referenceStandard");
                    if (referenceStandard != null)
                    {
                        strVideoReference = referenceStandard.InnerText.Trim();
                    }
                }
            }
            catch (Exception e)
            {
                Log(LogType.LOG_ERROR, "[{0}] GetVideoReference -> Exception [{1}]", m_strServerName, e.ToString());
            }
            finally
            {
                if (configMgr != null)
                {
                    CloseConfigMgr(configMgr);
                }
            }

            return strVideoReference;
        }

        /// <summary>
        /// Returns false when IsClipExist reports false, when the media manager is suspended, or
        /// when DeleteAsset throws; it returns true only after DeleteAsset returns. The name is
        /// resolved by GetURI, so a bare name is deleted from the current volume and bin.
        /// </summary>
        public override bool DeleteClip(string strClip)
        {
            if (!IsClipExist(strClip))
            {
                return false;
            }

            try
            {
                IMediaMgr mediaMgrInterface = GetMediaMgrInterface();
                if (mediaMgrInterface == null)
                {
                    return false;
                }

                // The Pre and Post lines carry Environment.TickCount, so the time spent in the
                // server call is the difference between the two log entries.
                Log(LogType.LOG_DEBUG, "[{0}] Pre DeleteAsset [{1}]\t{2}", m_strServerName, strClip, Environment.TickCount);
                mediaMgrInterface.DeleteAsset(GetURI(strClip));
                Log(LogType.LOG_DEBUG, "[{0}] Post DeleteAsset [{1}]\t{2}", m_strServerName, strClip, Environment.TickCount);

                return true;
            }
            catch (Exception e)
            {
                Log(LogType.LOG_ERROR, "[{0}] DeleteClip [{1}] -> Exception [{2}]", m_strServerName, strClip, e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Starts an asynchronous consolidation of the clip and returns the cookie that identifies
        /// it. That cookie is then passed to GetAsyncOperationStatus to poll progress and to
        /// CompleteMediaConsolidation to close the operation. There is no try block here, so
        /// anything the calls throw reaches the caller.
        /// </summary>
        public int StartMediaConsolidation(string strClip)
        {
            IMediaMgr mediaMgrInterface = GetMediaMgrInterface();

            // The interface is cast with as to IMediaMgr3, the interface that carries the
            // consolidation and async-operation calls used in this file.
            return ((mediaMgrInterface as IMediaMgr3).InvokeConsolidateMedia(GetURI(strClip)));
        }

        /// <summary>
        /// Closes the asynchronous operation for a cookie returned by StartMediaConsolidation. The
        /// two out values from CloseAsyncOp sit in the positions DeleteClipConsolidate reads as the
        /// error list and the error URI list; here they are discarded, so this method reports
        /// nothing back and lets exceptions propagate.
        /// </summary>
        public void CompleteMediaConsolidation(int cookie)
        {
            IMediaMgr mediaMgrInterface = GetMediaMgrInterface();

            object cookieOut = null;
            object errList = null;
            (mediaMgrInterface as IMediaMgr3).CloseAsyncOp(cookie, out cookieOut, out errList);

        }

        /// <summary>
        /// Reads progress for an operation cookie into percentage and errorCount and returns true,
        /// or returns false after logging if the call throws. Both outs are zeroed first, so a
        /// failed call reports 0 percent and 0 errors. The current operation name the server
        /// returns is not passed on.
        /// </summary>
        public bool GetAsyncOperationStatus(int cookie, out int percentage, out int errorCount)
        {
            string currOpName = "";
            percentage = 0;
            errorCount = 0;
            try
            {
                IMediaMgr mediaMgrInterface = GetMediaMgrInterface();

                (mediaMgrInterface as IMediaMgr3).GetAsyncStatus(cookie, out percentage, out currOpName, out errorCount);

                return true;
            }
            catch (Exception e)
            {
                Log(LogType.LOG_ERROR, "[{0}] GetAsyncStatus -> Exception [{1}]", m_strServerName, e.ToString());

                return false;
            }


        }
        /// <summary>
        /// Consolidates the clip's media, waits for completion, then deletes the clip only if
        /// closing the operation produced no error objects. It returns false with all outs null
        /// when the clip is missing, the interface is suspended, or the interface is not an
        /// IMediaMgr3. It returns false with errList or errUriList set when consolidation reported
        /// errors, and false with exception set when a call throws, so the out parameters tell the
        /// cases apart.
        /// </summary>
        public bool DeleteClipConsolidate(string strClip, out Object errList, out Object errUriList, out Exception exception)
        {
            int cookie = 0;
            IMediaMgr3 mediaMgr = null;
            errList = null;
            errUriList = null;
            exception = null;

            if (!IsClipExist(strClip))
            {
                return false;
            }

            try
            {
                // The as cast yields null both when the media manager is suspended and when it
                // does not implement IMediaMgr3; both cases end in false.
                mediaMgr = GetMediaMgrInterface() as IMediaMgr3;
                if (mediaMgr == null)
                {
                    return false;
                }
                cookie = mediaMgr.InvokeConsolidateMedia(GetURI(strClip));
                int percentage = 0;
                // Polls the consolidation status every 100 ms until it reports 100 percent.
                // Nothing but reaching 100 ends the loop; the operation is closed after it.
                while (percentage < 100)
                {
                    string currentOp = "";
                    int errorCount = 0;
                   
                    // currentOp and errorCount are fresh on each pass and are not examined; only
                    // percentage drives the loop.
                    mediaMgr.GetAsyncStatus(cookie, out percentage, out currentOp, out errorCount);

                    Thread.Sleep(100);
                }

                // A non-null value in either error object returns before DeleteAsset, so a clip
                // whose consolidation reported problems stays in place.
                mediaMgr.CloseAsyncOp(cookie, out errList, out errUriList);
                if (errList != null || errUriList != null)
                {
                    return false;
                }

                

                Log(LogType.LOG_DEBUG, "[{0}] Pre DeleteAsset [{1}]\t{2}", m_strServerName, strClip, Environment.TickCount);
                // The URI is built again rather than reused from the consolidation call, so GetURI
                // and GetCurrentVolumeBin run a second time.
                mediaMgr.DeleteAsset(GetURI(strClip));
                Log(LogType.LOG_DEBUG, "[{0}] Post DeleteAsset [{1}]\t{2}", m_strServerName, strClip, Environment.TickCount);

                return true;
            }
            catch (Exception e)
            {
                exception = e;
                Log(LogType.LOG_ERROR, "[{0}] DeleteClipConsolidate [{1}] -> Exception [{2}]", m_strServerName, strClip, e.ToString());
                return false;
            }
        }


        /// <summary>
        /// Renames the clip in place. Only the source goes through GetURI; strNewClipName is passed
        /// to RenameAsset exactly as given. Returns false when IsClipExist says no, when the
        /// interface is suspended, or when RenameAsset throws.
        /// </summary>
        public override bool RenameClip(string strClip, string strNewClipName)
        {
            if (!IsClipExist(strClip))
            {
                return false;
            }

            try
            {
                IMediaMgr mediaMgrInterface = GetMediaMgrInterface();
                if (mediaMgrInterface == null)
                {
                    return false;
                }

                Log(LogType.LOG_DEBUG, "[{0}] Pre RenameAsset [{1}][{2}]\t{3}", m_strServerName, strClip, strNewClipName, Environment.TickCount);
                mediaMgrInterface.RenameAsset(GetURI(strClip), strNewClipName);
                Log(LogType.LOG_DEBUG, "[{0}] Post RenameAsset [{1}][{2}]\t{3}", m_strServerName, strClip, strNewClipName, Environment.TickCount);

                return true;
            }
            catch (Exception e)
            {
                Log(LogType.LOG_ERROR, "[{0}] RenameClip [{1}][{2}] -> Exception [{3}]", m_strServerName, strClip, strNewClipName, e.ToString());
                return false;
            }
        }
        /// <summary>
        /// Moves a clip. Both source and destination go through GetURI, so a destination without a
        /// colon resolves into the current volume and bin, while one containing a colon is appended
        /// under the server as is. Returns false in the same cases as RenameClip.
        /// </summary>
        public override bool MoveClip(string strClip, string strNewClip)
        {
            if (!IsClipExist(strClip))
            {
                return false;
            }

            try
            {
                IMediaMgr mediaMgrInterface = GetMediaMgrInterface();
                if (mediaMgrInterface == null)
                {
                    return false;
                }

                Log(LogType.LOG_DEBUG, "[{0}] Pre MoveAsset [{1}][{2}]\t{3}", m_strServerName, strClip, strNewClip, Environment.TickCount);
                mediaMgrInterface.MoveAsset(GetURI(strClip), GetURI(strNewClip));
                Log(LogType.LOG_DEBUG, "[{0}] Post MoveAsset [{1}][{2}]\t{3}", m_strServerName, strClip, strNewClip, Environment.TickCount);

                return true;
            }
            catch (Exception e)
            {
                Log(LogType.LOG_ERROR, "[{0}] MoveClip [{1}][{2}] -> Exception [{3}]", m_strServerName, strClip, strNewClip, e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Opens an editor on the clip, optionally sets a new mark-in and mark-out, and then calls
        /// EraseUnusedMedia. A value of -1 for either mark skips that setter, so TrimClip(c, -1,
        /// 500) only sets the mark-out. EraseUnusedMedia runs after both setters, so it sees the
        /// final marks. The editor is closed in finally on every path after creation, including the
        /// exception path.
        /// </summary>
        public override bool TrimClip(string strClip, int nMarkin, int nMarkout)
        {
            if (!IsClipExist(strClip))
            {
                return false;
            }

            ISimpleEditor simpleEditor = null;
            try
            {
                IMediaMgr mediaMgrInterface = GetMediaMgrInterface();
                if (mediaMgrInterface == null)
                {
                    return false;
                }

                Log(LogType.LOG_DEBUG, "[{0}] Pre CreateEditor [{1}]\t{2}", m_strServerName, strClip, Environment.TickCount);
                simpleEditor = mediaMgrInterface.CreateEditor(GetURI(strClip));
                Log(LogType.LOG_DEBUG, "[{0}] Post CreateEditor [{1}]\t{2}", m_strServerName, strClip, Environment.TickCount);

                if (simpleEditor == null)
                {
                    return false;
                }

                if (nMarkin != -1)
                {
                    Log(LogType.LOG_DEBUG, "[{0}] Pre SetMarkIn [{1}][{2}]\t{3}", m_strServerName, strClip, nMarkin, Environment.TickCount);
                    simpleEditor.SetMarkIn(nMarkin);
                    Log(LogType.LOG_DEBUG, "[{0}] Post SetMarkIn [{1}][{2}]\t{3}", m_strServerName, strClip, nMarkin, Environment.TickCount);
                }

                if (nMarkout != -1)
                {
                    Log(LogType.LOG_DEBUG, "[{0}] Pre SetMarkOut [{1}][{2}]\t{3}", m_strServerName, strClip, nMarkout, Environment.TickCount);
                    simpleEditor.SetMarkOut(nMarkout);
                    Log(LogType.LOG_DEBUG, "[{0}] Post SetMarkOut [{1}][{2}]\t{3}", m_strServerName, strClip, nMarkout, Environment.TickCount);
                }

                Log(LogType.LOG_DEBUG, "[{0}] Pre EraseUnusedMedia [{1}]\t{2}", m_strServerName, strClip, Environment.TickCount);
                simpleEditor.EraseUnusedMedia();
                Log(LogType.LOG_DEBUG, "[{0}] Post EraseUnusedMedia [{1}]\t{2}", m_strServerName, strClip, Environment.TickCount);

                return true;
            }
            catch (Exception e)
            {
                Log(LogType.LOG_ERROR, "[{0}] TrimClip [{1}][{2},{3}] -> Exception [{4}]", m_strServerName, strClip, nMarkin, nMarkout, e.ToString());
                return false;
            }
            finally
            {
                if (simpleEditor != null)
                {
                    CloseSimpleEditor(simpleEditor);
                }
            }
        }
        /// <summary>
        /// Returns the media manager's current volume and bin. When the server reports an empty
        /// volume, it falls back to the first volume GetVolumes lists, and the bin is kept as the
        /// server gave it. It runs under _thumbnailLock, and the fallback takes _volumeLock inside
        /// GetVolumes, so the lock order is _thumbnailLock then _volumeLock. GetURI and GetBinURI
        /// call this for every name without a colon.
        /// </summary>
        public bool GetCurrentVolumeBin(out string strVolume, out string strBin)
        {
            strVolume = "";
            strBin = "";
            lock (_thumbnailLock)
            {
                try
                {
                    IMediaMgr mediaMgrInterface = GetMediaMgrInterface();
                    if (mediaMgrInterface == null)
                    {
                        return false;
                    }

                    // The managed thread id is included so concurrent callers contending for the
                    // lock can be told apart in the trace.
                    string msg = "[" + m_strServerName + "] Thread: " + Thread.CurrentThread.ManagedThreadId + " Pre GetCurrentBin\t" + Environment.TickCount;

                    Log(LogType.LOG_DEBUG, msg);

                    // Both strings start as "" because they are passed by ref; the server writes
                    // the current values into them.
                    mediaMgrInterface.GetCurrentBin(ref strVolume, ref strBin);

                    msg = "[" + m_strServerName + "] Thread: " + Thread.CurrentThread.ManagedThreadId + " Post GetCurrentBin\t" + Environment.TickCount;

                    Log(LogType.LOG_DEBUG, msg);

                    if (strVolume == String.Empty)
                    {
                        List<string> saVolumes;
                        if (GetVolumes(out saVolumes) == -1)
                        {
                            return false;
                        }

                        // If GetVolumes returns 0 the list is empty and indexing it throws, which
                        // the catch below turns into false; a -1 from GetVolumes returns false
                        // directly.
                        strVolume = saVolumes[0];
                    }

                    return true;
                }
                catch (Exception e)
                {
                    Log(LogType.LOG_ERROR, "[{0}] GetCurrentVolumeBin -> Exception [{1}]", m_strServerName, e.ToString());
                    return false;
                }
            }
        }
        /// <summary>
        /// Fills saVolumes with the volume names and returns their count, or returns -1 when the
        /// interface is suspended or a call throws. saVolumes is always a new list and is empty
        /// when the interface is suspended. It runs under _volumeLock, so concurrent enumerations
        /// are serialized.
        /// </summary>
        public int GetVolumes(out List<string> saVolumes)
        {
            lock (_volumeLock)
            {
                saVolumes = new List<string>();
                int cookie = 0;

                IMediaMgr mediaMgrInterface = null;
                try
                {
                    mediaMgrInterface = GetMediaMgrInterface();
                    if (mediaMgrInterface == null)
                    {
                        return -1;
                    }

                    int count = 0;
                    Log(LogType.LOG_DEBUG, "[{0}] Pre EnumerateVolumes\t{1}", m_strServerName, Environment.TickCount);
                    // EnumerateVolumes opens a server-side result set, returns its cookie and
                    // writes the number of entries into count. The cookie is used to page through
                    // the results and is passed to CloseResults afterwards.
                    cookie = mediaMgrInterface.EnumerateVolumes(ref count);
                    Log(LogType.LOG_DEBUG, "[{0}] Post EnumerateVolumes\t{1}", m_strServerName, Environment.TickCount);

                    if (count > 0)
                    {
                        // Results are read in pages of NUM_PER_POLL, where cookieCounter is the
                        // start index and cursor is used as the number of items the page returned.
                        // With NUM_PER_POLL of 10 and 23 volumes, pages return 10, 10 and 3,
                        // cookieCounter goes 0, 10, 20, 23, and the loop stops because 3 is not
                        // 10. A total that is an exact multiple of the page size makes one more
                        // request after the last full page.
                        int cookieCounter = 0;
                        int cursor = 0;
                        do
                        {
                            object result;
                            Log(LogType.LOG_DEBUG, "[{0}] Pre GetResultProperty EnumerateVolumes\t{1}", m_strServerName, Environment.TickCount);
                            // An empty property name is passed for volumes, while GetAssets asks
                            // for "name". Each element is cast to string, so a non-string element
                            // throws and the method returns -1.
                            mediaMgrInterface.GetResultProperty(cookie, "", cookieCounter, NUM_PER_POLL, out cursor, out result);
                            Log(LogType.LOG_DEBUG, "[{0}] Post GetResultProperty EnumerateVolumes\t{1}", m_strServerName, Environment.TickCount);

                            foreach (object volumeName in (object[])result)
                            {
                                saVolumes.Add((string)volumeName);
                            }

                            cookieCounter += cursor;
                        }
                        while (cursor > 0 && cursor == NUM_PER_POLL);
                    }

                    // The result set is closed whenever a positive cookie was obtained, including
                    // when count was 0 and no page was read.
                    if (cookie > 0)
                    {
                        Log(LogType.LOG_DEBUG, "[{0}] Pre CloseResults EnumerateVolumes\t{1}", m_strServerName, Environment.TickCount);
                        mediaMgrInterface.CloseResults(cookie);
                        Log(LogType.LOG_DEBUG, "[{0}] Post CloseResults EnumerateVolumes\t{1}", m_strServerName, Environment.TickCount);
                    }

                    return saVolumes.Count;
                }
                catch (Exception e)
                {
                    // The same close runs on the exception path, so a failure mid-paging still
                    // releases the result set. mediaMgrInterface is non-null here whenever cookie
                    // is positive, because cookie is only set after the null check.
                    if (cookie > 0)
                    {
                        Log(LogType.LOG_DEBUG, "[{0}] Pre CloseResults EnumerateVolumes\t{1}", m_strServerName, Environment.TickCount);
                        mediaMgrInterface.CloseResults(cookie);
                        Log(LogType.LOG_DEBUG, "[{0}] Post CloseResults EnumerateVolumes\t{1}", m_strServerName, Environment.TickCount);
                    }

                    Log(LogType.LOG_ERROR, "[{0}] GetVolumes -> Exception [{1}]", m_strServerName, e.ToString());
                    return -1;
                }
            }
        }

        #region Private Methods

        /// <summary>
        /// Formats the message and hands the text to CheckIfMediaMgrIsSuspended, then writes it to
        /// Trace with the log type's name as the category. The string is formatted once for each of
        /// the two uses, and every Pre/Post line in this file passes through that check.
        /// </summary>
        void Log(LogType eType, string strFormat, params Object[] arg0)
        {
            CheckIfMediaMgrIsSuspended(String.Format(strFormat, arg0));
            Trace.WriteLine(String.Format(strFormat, arg0), eType.ToString());
        }

        /// <summary>
        /// Returns m_appServer, or null while IsAppServerSuspended reports true; callers treat null
        /// as a reason to stop.
        /// </summary>
        IAppServer GetAppServerInterface()
        {
            IAppServer ret = null;

            if (!IsAppServerSuspended())
            {
                ret = m_appServer;
            }

            return ret;
        }
        /// <summary>
        /// Returns the stored proxy field without any suspension check.
        /// </summary>
        AppServerMgrProxy GetAppServerMgrProxy()
        {
            return m_appServerMgrProxy;
        }
        /// <summary>
        /// Returns m_mediaMgr, or null while IsMediaMgrSuspended reports true. Methods that check
        /// this result return false, -1 or "" early on null.
        /// </summary>
        IMediaMgr GetMediaMgrInterface()
        {
            IMediaMgr ret = null;

            if (!IsMediaMgrSuspended())
            {
                ret = m_mediaMgr;
            }

            return ret;
        }

        /// <summary>
        /// Builds a clip URI from "edl/cmf//", the server name and a slash. A name containing a
        /// colon is appended as is; any other name is placed under the current volume and bin. With
        /// server "srv", volume "V:" and bin "b", "clip1" becomes "edl/cmf//srv/V:/b/clip1", and
        /// "V:/x/clip1" becomes "edl/cmf//srv/V:/x/clip1". An empty name returns "" rather than a
        /// bare prefix.
        /// </summary>
        private string GetURI(string strClip)
        {
            if (strClip == String.Empty)
            {
                return "";
            }

            string strURI = "edl/cmf//" + GetServerName() + "/";

            if (strClip.IndexOf(":") != -1)
            {
                strURI = strURI + strClip;
            }
            else
            {
                string strVolume, strBin;

                if (GetCurrentVolumeBin(out strVolume, out strBin) == true)
                {
                    strURI = strURI + strVolume + "/";
                    strURI = strURI + strBin + "/";
                }
                else
                {
                    // When the current volume and bin cannot be read, the name is placed under V:
                    // and DEFAULT_BIN, giving "edl/cmf//srv/V:/" plus DEFAULT_BIN plus "/clip1".
                    strURI += "V:/";
                    strURI += NetK2ChannelController.DEFAULT_BIN + "/";
                }

                strURI += strClip;
            }

            return strURI;
        }

        /// <summary>
        /// Builds a bin URI the same way as GetURI, but without a trailing slash. A name containing
        /// a colon is appended as is; otherwise it goes under the current volume, and the current
        /// bin is read but not used. With server "srv" and volume "V:", "news" becomes
        /// "edl/cmf//srv/V:/news".
        /// </summary>
        private string GetBinURI(string strBin)
        {
            if (strBin == String.Empty)
            {
                return "";
            }

            String strURI = "edl/cmf//" + GetServerName() + "/";

            if (strBin.IndexOf(":") != -1)
            {
                strURI = strURI + strBin;
            }
            else
            {
                string strVolume, strCurrentBin;

                if (GetCurrentVolumeBin(out strVolume, out strCurrentBin) == true)
                {
                    strURI = strURI + strVolume + "/";

                    strURI += strBin;
                }
                else
                {
                    // On this path the requested bin name is not used; the URI points at V: and
                    // DEFAULT_BIN.
                    strURI += "V:/";
                    strURI += NetK2ChannelController.DEFAULT_BIN;
                }
            }

            return strURI;
        }

        /// <summary>
        /// Strips everything through "edl/cmf//" and then everything through the next "/", which
        /// removes the server name. For example, "edl/cmf//srv/V:/b/clip1" becomes "V:/b/clip1", a
        /// colon form that GetURI appends back unchanged. A string without the prefix still loses
        /// everything up to its first "/", and one with neither is returned as given.
        /// </summary>
        private string GetClipFromURI(String strURI)
        {
            string strClipName = strURI;

            string strTempPrefix = "edl/cmf//";

            int nIndex = strClipName.IndexOf(strTempPrefix);
            if (nIndex != -1)
            {
                strClipName = strClipName.Substring(nIndex + strTempPrefix.Length);
            }

            nIndex = strClipName.IndexOf("/");
            if (nIndex != -1)
            {
                strClipName = strClipName.Substring(nIndex + 1);
            }

            return strClipName;
        }

        /// <summary>
        /// Lists asset names in the given volume and bin into saAssets and returns the count, or
        /// returns -1 on a suspended interface or an exception. It uses the same cookie, paging and
        /// close-on-both-paths pattern as GetVolumes, reading the "name" property, but takes no
        /// lock.
        /// </summary>
        private int GetAssets(string strVolume, string strBin, out List<string> saAssets)
        {
            saAssets = new List<string>();
            int cookie = 0;

            IMediaMgr mediaMgrInterface = null;
            try
            {
                mediaMgrInterface = GetMediaMgrInterface();
                if (mediaMgrInterface == null)
                {
                    return -1;
                }

                int count = 0;
                Log(LogType.LOG_DEBUG, "[{0}] Pre EnumerateAssets\t{1}", m_strServerName, Environment.TickCount);
                cookie = mediaMgrInterface.EnumerateAssets(strVolume, strBin, ref count);
                Log(LogType.LOG_DEBUG, "[{0}] Post EnumerateAssets\t{1}", m_strServerName, Environment.TickCount);

                if (count > 0)
                {
                    int cookieCounter = 0;
                    int cursor = 0;
                    do
                    {
                        object result;
                        Log(LogType.LOG_DEBUG, "[{0}] Pre GetResultProperty EnumerateAssets\t{1}", m_strServerName, Environment.TickCount);
                        mediaMgrInterface.GetResultProperty(cookie, "name", cookieCounter, NUM_PER_POLL, out cursor, out result);
                        Log(LogType.LOG_DEBUG, "[{0}] Post GetResultProperty EnumerateAssets\t{1}", m_strServerName, Environment.TickCount);

                        foreach (object assetName in (object[])result)
                        {
                            saAssets.Add((string)assetName);
                        }

                        cookieCounter += cursor;
                    }
                    while (cursor > 0 && cursor == NUM_PER_POLL);
                }

                if (cookie > 0)
                {
                    Log(LogType.LOG_DEBUG, "[{0}] Pre CloseResults EnumerateAssets\t{1}", m_strServerName, Environment.TickCount);
                    mediaMgrInterface.CloseResults(cookie);
                    Log(LogType.LOG_DEBUG, "[{0}] Post CloseResults EnumerateAssets\t{1}", m_strServerName, Environment.TickCount);
                }

                return saAssets.Count;
            }
            catch (Exception e)
            {
                if (cookie > 0)
                {
                    Log(LogType.LOG_DEBUG, "[{0}] Pre CloseResults EnumerateAssets\t{1}", m_strServerName, Environment.TickCount);
                    mediaMgrInterface.CloseResults(cookie);
                    Log(LogType.LOG_DEBUG, "[{0}] Post CloseResults EnumerateAssets\t{1}", m_strServerName, Environment.TickCount);
                }

                Log(LogType.LOG_ERROR, "[{0}] GetAssets -> Exception [{1}]", m_strServerName, e.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Reads the clip's "lengthStr" property as a string. It returns false with strClipLength
        /// "" when the clip is missing, when the interface is suspended, when the property is null,
        /// or when the value is not a string, since that cast throws and is caught.
        /// </summary>
        public bool GetStringClipLength(string strClip, out string strClipLength)
        {
            strClipLength = string.Empty;

            if (!IsClipExist(strClip))
            {
                return false;
            }

            try
            {
                IMediaMgr mediaMgrInterface = GetMediaMgrInterface();
                if (mediaMgrInterface == null)
                {
                    return false;
                }

                string propertyName = "lengthStr";
                Log(LogType.LOG_DEBUG, "[{0}] Pre GetProperty [{1}][{2}]\t{3}", m_strServerName, strClip, propertyName, Environment.TickCount);
                object objLength = mediaMgrInterface.GetProperty(GetURI(strClip), propertyName);
                Log(LogType.LOG_DEBUG, "[{0}] Post GetProperty [{1}][{2}]\t{3}", m_strServerName, strClip, propertyName, Environment.TickCount);

                if (objLength == null)
                {
                    return false;
                }

                strClipLength = (string)objLength;

                return true;
            }
            catch (Exception e)
            {
                Log(LogType.LOG_ERROR, "[{0}] GetStringClipLength [{1}][{2}] -> Exception [{3}]", m_strServerName, strClip, strClipLength, e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Opens an editor on the clip and creates a thumbnail at thumbnailMark, returning true
        /// once that call returns. The editor is closed in finally once it has been created.
        /// </summary>
        public bool CreateThumbnail(string strClip, int thumbnailMark)
        {
            if (!IsClipExist(strClip))
            {
                return false;
            }

            ISimpleEditor simpleEditor = null;
            try
            {
                IMediaMgr mediaMgrInterface = GetMediaMgrInterface();
                if (mediaMgrInterface == null)
                {
                    return false;
                }

                Log(LogType.LOG_DEBUG, "[{0}] Pre CreateEditor [{1}]\t{2}", m_strServerName, strClip, Environment.TickCount);
                simpleEditor = mediaMgrInterface.CreateEditor(GetURI(strClip));
                Log(LogType.LOG_DEBUG, "[{0}] Post CreateEditor [{1}]\t{2}", m_strServerName, strClip, Environment.TickCount);

                if (simpleEditor == null)
                {
                    return false;
                }

                #region Added thumbnailMark for logging.
                // tMark and the return value of these GetThumbnailMark calls are not used
                // afterwards. Each call adds its own IsClipExist check, GetProperty round trip and
                // Pre/Post log lines, and neither affects the result.
                int tMark = 0;
                GetThumbnailMark(strClip, out tMark);
                #endregion end;

                Log(LogType.LOG_DEBUG, "[{0}] Pre CreateThumbnail [{1}][{2}]\t{3}", m_strServerName, strClip, thumbnailMark, Environment.TickCount);
                simpleEditor.CreateThumbnail(thumbnailMark);
                Log(LogType.LOG_DEBUG, "[{0}] Post CreateThumbnail [{1}][{2}]\t{3}", m_strServerName, strClip, thumbnailMark, Environment.TickCount);

                #region Added thumbnailMark for logging.
                GetThumbnailMark(strClip, out tMark);
                #endregion end;

                return true;
            }
            catch (Exception e)
            {
                Log(LogType.LOG_ERROR, "[{0}] CreateThumbnail [{1}][{2}] -> Exception [{3}]", m_strServerName, strClip, thumbnailMark, e.ToString());
                return false;
            }
            finally
            {
                if (simpleEditor != null)
                {
                    CloseSimpleEditor(simpleEditor);
                }
            }
        }

        /// <summary>
        /// Fills newStrClip by inserting strClip1 and then strClip2 through an editor opened on the
        /// target URI. Both sources must pass IsClipExist, and an existing asset at the target is
        /// deleted first, so the call replaces it. Each InsertEdit passes int.MinValue and
        /// int.MaxValue as the range and 0 as the last argument. True is returned once both inserts
        /// return, and the editor is closed in finally.
        /// </summary>
        public bool CreateJoinClip(String strClip1, String strClip2, String newStrClip)
        {
            if (!IsClipExist(strClip1))
            {
                return false;
            }
            if (!IsClipExist(strClip2))
            {
                return false;
            }

            ISimpleEditor simpleEditor = null;
            try
            {
                IMediaMgr mediaMgrInterface = GetMediaMgrInterface();
                if (mediaMgrInterface == null)
                {
                    return false;
                }

                // AssetExists and DeleteAsset each call GetURI, so the target's volume and bin are
                // looked up separately for each call.
                if (mediaMgrInterface.AssetExists(GetURI(newStrClip)))
                {
                    Log(LogType.LOG_DEBUG, "[{0}] Pre DeleteAsset [{1}]\t{2}", m_strServerName, newStrClip, Environment.TickCount);
                    mediaMgrInterface.DeleteAsset(GetURI(newStrClip));
                    Log(LogType.LOG_DEBUG, "[{0}] Post DeleteAsset [{1}]\t{2}", m_strServerName, newStrClip, Environment.TickCount);
                }

                Log(LogType.LOG_DEBUG, "[{0}] Pre CreateEditor [{1}]\t{2}", m_strServerName, newStrClip, Environment.TickCount);
                simpleEditor = mediaMgrInterface.CreateEditor(GetURI(newStrClip));
                Log(LogType.LOG_DEBUG, "[{0}] Post CreateEditor [{1}]\t{2}", m_strServerName, newStrClip, Environment.TickCount);

                if (simpleEditor == null)
                {
                    return false;
                }

                Log(LogType.LOG_DEBUG, "[{0}] Pre InsertEdit [{1}]\t{2}", m_strServerName, strClip1, Environment.TickCount);
                simpleEditor.InsertEdit(GetURI(strClip1), "", int.MinValue, int.MaxValue, 0);
                Log(LogType.LOG_DEBUG, "[{0}] Post InsertEdit [{1}]\t{2}", m_strServerName, strClip1, Environment.TickCount);

                Log(LogType.LOG_DEBUG, "[{0}] Pre InsertEdit [{1}]\t{2}", m_strServerName, strClip2, Environment.TickCount);
                simpleEditor.InsertEdit(GetURI(strClip2), "", int.MinValue, int.MaxValue, 0);
                Log(LogType.LOG_DEBUG, "[{0}] Post InsertEdit [{1}]\t{2}", m_strServerName, strClip2, Environment.TickCount);

                return true;
            }
            catch (Exception e)
            {
                Log(LogType.LOG_ERROR, "[{0}] CreateJoinClip [{1}][{2}][{3}] -> Exception [{4}]", m_strServerName, strClip1, strClip2, newStrClip, e.ToString());
                return false;
            }
            finally
            {
                if (simpleEditor != null)
                {
                    CloseSimpleEditor(simpleEditor);
                }
            }
        }

        /// <summary>
        /// Reads "thumbnailMark" as an int. It returns false with 0 when the clip is missing, when
        /// the interface is suspended, when the property is null, or when the value is not a boxed
        /// int, since the unboxing cast throws and is caught.
        /// </summary>
        public bool GetThumbnailMark(string strClip, out int thumbnailMark)
        {
            thumbnailMark = 0;

            if (!IsClipExist(strClip))
            {
                return false;
            }

            try
            {
                IMediaMgr mediaMgrInterface = GetMediaMgrInterface();
                if (mediaMgrInterface == null)
                {
                    return false;
                }

                string propertyName = "thumbnailMark";
                Log(LogType.LOG_DEBUG, "[{0}] Pre GetProperty [{1}][{2}]\t{3}", m_strServerName, strClip, propertyName, Environment.TickCount);
                object objThumbnailMark = mediaMgrInterface.GetProperty(GetURI(strClip), propertyName);
                Log(LogType.LOG_DEBUG, "[{0}] Post GetProperty [{1}][{2}]\t{3}", m_strServerName, strClip, propertyName, Environment.TickCount);

                if (objThumbnailMark == null)
                {
                    return false;
                }

                thumbnailMark = (int)objThumbnailMark;

                return true;
            }
            catch (Exception e)
            {
                Log(LogType.LOG_ERROR, "[{0}] GetThumbnailMark [{1}][{2}] -> Exception [{3}]", m_strServerName, strClip, thumbnailMark, e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Asks an editor opened on strClip to create a subclip named newStrClip between nMarkin
        /// and nMarkout, and returns the name the editor gives back, or "" on failure. The mark
        /// check comes first and needs nMarkout strictly greater than nMarkin, so (100, 100)
        /// returns "" without contacting the server. There is no IsClipExist check on the source
        /// here.
        /// </summary>
        public string CreateSubclip(string strClip, string newStrClip, int nMarkin, int nMarkout)
        {
            if (nMarkout <= nMarkin)
            {
                return "";
            }

            ISimpleEditor simpleEditor = null;
            try
            {
                IMediaMgr mediaMgrInterface = GetMediaMgrInterface();
                if (mediaMgrInterface == null)
                {
                    return "";
                }

                Log(LogType.LOG_DEBUG, "[{0}] Pre CreateEditor [{1}]\t{2}", m_strServerName, strClip, Environment.TickCount);
                simpleEditor = mediaMgrInterface.CreateEditor(GetURI(strClip));
                Log(LogType.LOG_DEBUG, "[{0}] Post CreateEditor [{1}]\t{2}", m_strServerName, strClip, Environment.TickCount);

                if (simpleEditor == null)
                {
                    return "";
                }

                String newClipName = "";
                // With a null or empty target name, the editor is opened and closed without
                // creating anything, and "" is returned.
                if ((newStrClip != null) && (newStrClip != String.Empty))
                {
                    Log(LogType.LOG_DEBUG, "[{0}] Pre CreateSubclip [{1}][{2},{3}]\t{4}", m_strServerName, newStrClip, nMarkin, nMarkout, Environment.TickCount);
                    newClipName = simpleEditor.CreateSubclip(GetURI(newStrClip), nMarkin, nMarkout);
                    Log(LogType.LOG_DEBUG, "[{0}] Post CreateSubclip [{1}][{2},{3}]\t{4}", m_strServerName, newStrClip, nMarkin, nMarkout, Environment.TickCount);
                }

                // This logs the returned name, including "" when no subclip was requested.
                Log(LogType.LOG_DEBUG, "[{0}] CreateSubclip [{1}][{2},{3}] [{4}]", m_strServerName, newStrClip, nMarkin, nMarkout, newClipName);

                return newClipName;
            }
            catch (Exception e)
            {
                Log(LogType.LOG_ERROR, "[{0}] CreateSubclip [{1}][{2},{3}] -> Exception [{4}]", m_strServerName, newStrClip, nMarkin, nMarkout, e.ToString());
                return "";
            }
            finally
            {
                if (simpleEditor != null)
                {
                    CloseSimpleEditor(simpleEditor);
                }
            }
        }

        /// <summary>
        /// Reads the clip's "markIn" property, which must be a boxed int; any other type makes the
        /// unboxing cast throw, which is caught and returns false. nMarkIn stays 0 on every failure
        /// path, and that 0 is the value the error log shows.
        /// </summary>
        public bool GetIntClipMarkIn(string strClip, out int nMarkIn)
        {
            nMarkIn = 0;

            if (!IsClipExist(strClip))
            {
                return false;
            }

            try
            {
                IMediaMgr mediaMgrInterface = GetMediaMgrInterface();
                if (mediaMgrInterface == null)
                {
                    return false;
                }

                string propertyName = "markIn";
                Log(LogType.LOG_DEBUG, "[{0}] Pre GetProperty [{1}][{2}]\t{3}", m_strServerName, strClip, propertyName, Environment.TickCount);
                object objMarkIn = mediaMgrInterface.GetProperty(GetURI(strClip), propertyName);
                Log(LogType.LOG_DEBUG, "[{0}] Post GetProperty [{1}][{2}]\t{3}", m_strServerName, strClip, propertyName, Environment.TickCount);

                if (objMarkIn == null)
                {
                    return false;
                }

                nMarkIn = (int)objMarkIn;

                return true;
            }
            catch (Exception e)
            {
                Log(LogType.LOG_ERROR, "[{0}] GetIntClipMarkIn [{1}][{2}] -> Exception [{3}]", m_strServerName, strClip, nMarkIn, e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Follows the same pattern as GetIntClipMarkIn for the "markOut" property, leaving
        /// nMarkOut at 0 when it fails.
        /// </summary>
        public bool GetIntClipMarkOut(string strClip, out int nMarkOut)
        {
            nMarkOut = 0;

            if (!IsClipExist(strClip))
            {
                return false;
            }

            try
            {
                IMediaMgr mediaMgrInterface = GetMediaMgrInterface();
                if (mediaMgrInterface == null)
                {
                    return false;
                }

                string propertyName = "markOut";
                Log(LogType.LOG_DEBUG, "[{0}] Pre GetProperty [{1}][{2}]\t{3}", m_strServerName, strClip, propertyName, Environment.TickCount);
                object objMarkOut = mediaMgrInterface.GetProperty(GetURI(strClip), propertyName);
                Log(LogType.LOG_DEBUG, "[{0}] Post GetProperty [{1}][{2}]\t{3}", m_strServerName, strClip, propertyName, Environment.TickCount);
                if (objMarkOut == null)
                {
                    return false;
                }

                nMarkOut = (int)objMarkOut;

                return true;
            }
            catch (Exception e)
            {
                Log(LogType.LOG_ERROR, "[{0}] GetIntClipMarkOut [{1}][{2}] -> Exception [{3}]", m_strServerName, strClip, nMarkOut, e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Follows the same pattern for the "firstTimecodeMask" property; nStartTime receives the
        /// int exactly as the server returns it, with no conversion here, and stays 0 on failure.
        /// </summary>
        public bool GetIntClipStartTime(string strClip, out int nStartTime)
        {
            nStartTime = 0;

            if (!IsClipExist(strClip))
            {
                return false;
            }

            try
            {
                IMediaMgr mediaMgrInterface = GetMediaMgrInterface();
                if (mediaMgrInterface == null)
                {
                    return false;
                }

                string propertyName = "firstTimecodeMask";
                Log(LogType.LOG_DEBUG, "[{0}] Pre GetProperty [{1}][{2}]\t{3}", m_strServerName, strClip, propertyName, Environment.TickCount);
                object objStartTime = mediaMgrInterface.GetProperty(GetURI(strClip), propertyName);
                Log(LogType.LOG_DEBUG, "[{0}] Post GetProperty [{1}][{2}]\t{3}", m_strServerName, strClip, propertyName, Environment.TickCount);

                if (objStartTime == null)
                {
                    return false;
                }

                nStartTime = (int)objStartTime;

                return true;
            }
            catch (Exception e)
            {
                Log(LogType.LOG_ERROR, "[{0}] GetIntClipStartTime [{1}][{2}] -> Exception [{3}]", m_strServerName, strClip, nStartTime, e.ToString());
                return false;
            }
        }

        #endregion Private Methods
    }
}
