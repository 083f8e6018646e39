/*
 * Runs clip and bin operations on a media server for a channel controller: adding a clip's video
 * track to another clip, renaming clips and bins, cutting subclips, joining two clips, and reading
 * clip properties and the server version. Most methods fetch the media manager with
 * GetMediaMgrInterface, open an ISimpleEditor on a clip URI built by GetURI, make their edit, and
 * close the editor in a finally block through CloseSimpleEditor. Failures are logged with
 * m_strServerName and returned as false or an empty string, and some methods also hand back the
 * caught exception. Track details come from a clip's XML, parsed by one of two readers picked by
 * the software version that GetSoftwareVersion reports.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using MediaServerSdk.ChanStatus;
using MediaServerSdk.TransferQueue;
using MediaServerSdk.AppServer;
using MediaServerSdk.Status;
using MediaServerSdk.Control;
using MediaServerSdk.MediaMgr;
using MediaServerSdk.Editor;
using MediaServerSdk.ConfigMgr;
using MediaServerChannelControllerGlobals;
using System.Xml;

namespace MediaServerChannelController
{
    #region Auto Stripe Timecode
    /// <summary>
    /// One track parsed from clip XML by the readers below; AddKeyTrack uses IsVideoTrack,
    /// TrackNumber and TrackId to pick the source track it copies into another clip.
    /// </summary>
    public struct CSTrackInfo
    {
        public string TrackType;            // Audio, Timecode, Video, etc.
        /// <summary>
        /// The version-eight reader derives this from the media file name (1 when the name ends in
        /// '0', otherwise 2) and leaves it at 0 for non-video tracks or tracks with no MediaFile
        /// node; the older reader parses the TrackNumber attribute.
        /// </summary>
        public int TrackNumber;             // 1 or 2
        public string TrackId;              // GUID
        public bool IsVideoTrack;
    }
    #endregion

    public enum InfoType { NORMAL = 0, STOLEN, TIMEOUT, UNKNOWN };

    public partial class NetK2ChannelController : MediaServerChannelController
    {
        #region MediaMgr

        /// <summary>
        /// The level is read from the MenuLogTraceSwitch entry in app.config, and the third
        /// argument "0" is used when that entry is absent, which maps to TraceLevel.Off.
        /// </summary>
        public static TraceSwitch MenuTraceSwitch = new TraceSwitch("MenuLogTraceSwitch", "Trace Level in app.config", "0");

        /// <summary>
        /// Copies the source clip's first video track into the target clip and then applies two
        /// track replacements. It returns true without touching anything when the source has no
        /// video track. It returns false when the media manager or an editor cannot be obtained, or
        /// when any call throws.
        /// </summary>
        public bool AddKeyTrack(string strClip, string strClipToAdd, TC tcMarkIn, int nMarkOut, TC tcOffset)
        {
            ISimpleEditor aSimpleEditor = null;
            ISimpleEditor aSimpleEditor2 = null;
            try
            {
                // 1. createEditor with clip name
                // 2. get new track

                int videoTrackNumofClipToAdd = 0;
                // A source with zero video tracks ends the method with true, so a clip with
                // nothing to add counts as success rather than failure.
                GetNumOfVideoTracks(strClipToAdd, out videoTrackNumofClipToAdd);

                if (videoTrackNumofClipToAdd == 0)
                    return true;

                int videoTrackNumofCurrentClip = 0;
                GetNumOfVideoTracks(strClip, out videoTrackNumofCurrentClip);

                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null)
                    return false;

                aSimpleEditor = mediaMgr.CreateEditor(GetURI(strClip));
                if (aSimpleEditor == null)
                    return false;

                // A direct cast throws InvalidCastException when the editor is not an
                // ITrackEditor, so that case ends in the catch block and returns false.
                ITrackEditor aTrackEditor = (ITrackEditor)aSimpleEditor;
                if (aTrackEditor == null)
                    return false;

                // The target's own mark-in and mark-out set the range for the replace calls that
                // have an empty URI and run against the target at offset 0.
                TC tcMarkIn1;
                GetTCMarkInTime(strClip, out tcMarkIn1);

                TC tcMarkOut1;
                GetTCMarkOutTime(strClip, out tcMarkOut1);


                #region Auto Stripe Timecode
                // Source tracks are added only when the target has zero or one video track; with
                // two or more, control goes straight to the final replace step.
                if (videoTrackNumofCurrentClip <= 1)
                {
                    aSimpleEditor2 = mediaMgr.CreateEditor(GetURI(strClipToAdd));
                    if (aSimpleEditor2 == null)
                        return false;
                    string strClipToAddXml = "";
                    // The source clip's XML is read through a second editor and parsed into track
                    // records by ReadCSTrackInfor, which picks the parser by server version.
                    aSimpleEditor2.GetXml("", out strClipToAddXml);

                    List<CSTrackInfo> curClipTrackInfo = ReadCSTrackInfor(strClipToAddXml);
                    if (curClipTrackInfo.Count > 0)
                    {
                        foreach (CSTrackInfo curTrackInfo in curClipTrackInfo)
                        {
                            // Only a video track numbered 1 is copied; under the version-eight
                            // reader that means a media file name ending in '0'.
                            if (curTrackInfo.IsVideoTrack && curTrackInfo.TrackNumber == 1)
                            {
                                Console.WriteLine("Track type: {0}  number: {1}  ID: {2}", curTrackInfo.TrackType, curTrackInfo.TrackNumber, curTrackInfo.TrackId);
                                Int32 trackIdxAdded;
                                string strTragetTrackId;
                                // For a target with no video track, the source track is added, a
                                // replace with TrackNumber 0 runs over the target's mark range,
                                // and the unconditional AddTrack below then adds the track once
                                // more. A target with one video track gets only that single add.
                                if (videoTrackNumofCurrentClip == 0)
                                {
                                    aTrackEditor.AddTrack(GetURI(strClipToAdd), curTrackInfo.TrackId, tcMarkIn.ToString(), nMarkOut, tcOffset.ToString(), out trackIdxAdded, out strTragetTrackId);
                                    string replaceTrackXml1 = @"<Movie><Track TrackType=""PdrVideoTrack"" TrackNumber=""0""/></Movie>";

                                    aTrackEditor.ReplaceTrack("", tcMarkIn1.ToString(), tcMarkOut1.ToString(), (new TC(0)).ToString(), replaceTrackXml1);
                                    Console.WriteLine("Added track index: {0}  ID: {1}", trackIdxAdded, strTragetTrackId); 
                                }
                                aTrackEditor.AddTrack(GetURI(strClipToAdd), curTrackInfo.TrackId, tcMarkIn.ToString(), nMarkOut, tcOffset.ToString(), out trackIdxAdded, out strTragetTrackId);
                                Console.WriteLine("Added track index: {0}  ID: {1}", trackIdxAdded, strTragetTrackId);
                                Console.WriteLine("");
                            }
                        }
                    }
                }
                #endregion


                // string.Format with no arguments returns the text unchanged apart from brace
                // escapes, and this literal contains none.
                string replaceTrackXml = string.Format(@"<Movie><Track TrackType=""PdrVideoTrack"" TrackNumber=""1"" SourceNumber=""0""/></Movie>");

                // The first replace uses an empty URI, so it works on the target over its own
                // marks. The second replace takes the source URI with the caller's mark-in, frame
                // mark-out and offset, and it runs whether or not a track was added above.
                aTrackEditor.ReplaceTrack("", tcMarkIn1.ToString(), tcMarkOut1.ToString(), (new TC(0)).ToString(), replaceTrackXml);
                aTrackEditor.ReplaceTrack(GetURI(strClipToAdd), tcMarkIn.ToString(), nMarkOut, tcOffset.ToString(), replaceTrackXml);

                return true;
            }
            catch (Exception e)
            {
                Log(LogType.LOG_ERROR, "[{0}] AddKeyTrack [{1}][{2}] -> Exception [{3}]",
                    m_strServerName, strClip, strClipToAdd, e.ToString());
                return false;
            }
            finally
            {
                // Both editors are closed here on every exit path, including the early returns
                // inside the try block. The second editor is only non-null when the auto-stripe
                // branch opened it.
                if (aSimpleEditor != null)
                {
                    CloseSimpleEditor(aSimpleEditor);
                }
                if (aSimpleEditor2 != null)
                {
                    CloseSimpleEditor(aSimpleEditor2);
                }
            }
        }

        /// <summary>
        /// Unknown state counts as suspended: a null m_appServer, or an exception while reading
        /// IsSuspended, both give true.
        /// </summary>
        public bool IsAppServerSuspended()
        {
            try
            {
                if (m_appServer != null)
                    return m_appServer.IsSuspended;
            }
            catch (Exception e)
            {
                Log(LogType.LOG_ERROR, "[{0}] IsAppServerSuspended -> Exception [{1}]",
                    m_strServerName, e.ToString());
            }

            return true;
        }


        /// <summary>
        /// Returns the cached isMediaMgrSuspended flag rather than asking the server. A null
        /// m_mediaMgr is reported as suspended.
        /// </summary>
        public bool IsMediaMgrSuspended()
        {
            try
            {
                if (m_mediaMgr != null)
                    return isMediaMgrSuspended;
            }
            catch (Exception e)
            {
                Log(LogType.LOG_ERROR, "[{0}] IsAppServerSuspended -> Exception [{1}]",
                    m_strServerName, e.ToString());
            }

            return true;
        }


        /// <summary>
        /// Only ever sets the flag to true when the message contains that exact text, and other
        /// messages leave it unchanged. A null message throws NullReferenceException.
        /// </summary>
        private void CheckIfMediaMgrIsSuspended(string exceptionMsg)
        {
            if (exceptionMsg.Contains("Requested Service not found"))
            {
                isMediaMgrSuspended = true;
            }
        }

        /// <summary>
        /// A missing clip or media manager gives false with exception left null. The exception is
        /// set only when the rename call itself throws. The TickCount values in the pre and post
        /// logs give the call's duration in milliseconds.
        /// </summary>
        public bool RenameClip(string strClip, string strNewClipName, out Exception exception)
        {
            exception = null;

            try
            {
                if (!IsClipExist(strClip))
                    return false;

                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null)
                    return false;

                Log(LogType.LOG_VERBOSE, "[{0}] Pre RenameAsset [{1}][{2}]\t{3}",
                    m_strServerName, strClip, strNewClipName, Environment.TickCount);

                mediaMgr.RenameAsset(GetURI(strClip), strNewClipName);

                Log(LogType.LOG_VERBOSE, "[{0}] Post RenameAsset [{1}][{2}]\t{3}",
                    m_strServerName, strClip, strNewClipName, Environment.TickCount);

                return true;
            }
            catch (Exception e)
            {
                exception = e;
                Log(LogType.LOG_ERROR, "[{0}] RenameClip [{1}][{2}] -> Exception [{3}]",
                    m_strServerName, strClip, strNewClipName, e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Cuts a subclip from strClip between two frame marks into the asset named newStrClip and
        /// returns the URI the editor reports. It returns "" for an empty or reversed range, for a
        /// missing media manager or editor, or on exception.
        /// </summary>
        public string CreateSubclip(string strClip, string newStrClip, int nMarkin, int nMarkout, out Exception exception)
        {
            ISimpleEditor aSimpleEditor = null;
            exception = null;

            try
            {
                // Equal marks are rejected too: for example, markin 100 and markout 100 return ""
                // before any server call.
                if (nMarkout <= nMarkin)
                    return "";

                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null)
                    return "";

                Log(LogType.LOG_VERBOSE, "[{0}] Pre CreateEditor [{1}]\t{2}",
                    m_strServerName, strClip, Environment.TickCount);

                aSimpleEditor = mediaMgr.CreateEditor(GetURI(strClip));

                Log(LogType.LOG_VERBOSE, "[{0}] Post CreateEditor [{1}]\t{2}",
                    m_strServerName, strClip, Environment.TickCount);
 
                if (aSimpleEditor == null)
                    return "";

                string returnUri = "";
                // With a null or empty new name the editor is still opened and closed, but no
                // subclip is made and the method returns "".
                if (newStrClip!=null && newStrClip != String.Empty)
                {
                    Log(LogType.LOG_VERBOSE, "[{0}] Pre CreateSubclip [{1}][{2},{3}]\t{4}",
                        m_strServerName, newStrClip, nMarkin, nMarkout, Environment.TickCount);

                    returnUri = aSimpleEditor.CreateSubclip(GetURI(newStrClip), nMarkin, nMarkout);

                    Log(LogType.LOG_VERBOSE, "[{0}] Post CreateSubclip [{1}][{2},{3}]\t{4}",
                        m_strServerName, newStrClip, nMarkin, nMarkout, Environment.TickCount);
                }

                Log(LogType.LOG_VERBOSE, "[{0}] CreateSubclip [{1}][{2},{3}] [{4}]",
                    m_strServerName, newStrClip, nMarkin, nMarkout, returnUri);

                return returnUri;
            }
            catch (Exception e)
            {
                exception = e;
                Log(LogType.LOG_ERROR, "[{0}] CreateSubclip [{1}][{2},{3}] -> Exception [{4}]",
                    m_strServerName, newStrClip, nMarkin, nMarkout, e.ToString());
                return "";
            }
            finally
            {
                if (aSimpleEditor != null)
                {
                    CloseSimpleEditor(aSimpleEditor);
                }
            }
        }


        /// <summary>
        /// Same flow as the frame-count overload, but the marks are passed to the server as
        /// TC.ToString text. This overload does not compare the marks first, so range checking is
        /// left to the server call.
        /// </summary>
        public string CreateSubclip(string strClip, string newStrClip, TC tcMarkin, TC tcMarkout, out Exception exception)
        {
            ISimpleEditor aSimpleEditor = null;
            exception = null;

            try
            {
                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null)
                    return "";

                Log(LogType.LOG_VERBOSE, "[{0}] Pre CreateEditor [{1}]\t{2}",
                    m_strServerName, strClip, Environment.TickCount);

                aSimpleEditor = mediaMgr.CreateEditor(GetURI(strClip));

                Log(LogType.LOG_VERBOSE, "[{0}] Post CreateEditor [{1}]\t{2}",
                    m_strServerName, strClip, Environment.TickCount);

                if (aSimpleEditor == null)
                    return "";

                string returnUri = "";

                string markin = tcMarkin.ToString();
                string markout = tcMarkout.ToString();

                if (newStrClip != null && newStrClip != String.Empty)
                {
                    Log(LogType.LOG_VERBOSE, "[{0}] Pre CreateSubclip [{1}][{2},{3}]\t{4}",
                        m_strServerName, newStrClip, markin, markout, Environment.TickCount);

                    returnUri = aSimpleEditor.CreateSubclip(GetURI(newStrClip), markin, markout);

                    Log(LogType.LOG_VERBOSE, "[{0}] Post CreateSubclip [{1}][{2},{3}]\t{4}",
                        m_strServerName, newStrClip, markin, markout, Environment.TickCount);
                }

                Log(LogType.LOG_VERBOSE, "[{0}] CreateSubclip [{1}][{2},{3}] [{4}]",
                    m_strServerName, newStrClip, markin, markout, returnUri);


                return returnUri;
            }
            catch (Exception e)
            {
                exception = e;
                Log(LogType.LOG_ERROR, "[{0}] CreateSubclip [{1}][{2},{3}] -> Exception [{4}]",
                    m_strServerName, newStrClip, tcMarkin.ToString(), tcMarkout.ToString(), e.ToString());
                return "";
            }
            finally
            {
                if (aSimpleEditor != null)
                {
                    CloseSimpleEditor(aSimpleEditor);
                }
            }
        }


        /// <summary>
        /// Builds newStrClip from strClip1 followed by strClip2 through one editor. It returns
        /// false if either source is missing, if the manager or editor cannot be obtained, or on
        /// exception, and sets exception only in the last case.
        /// </summary>
        public bool CreateJoinClip(string strClip1, string strClip2, string newStrClip, out Exception exception)
        {
            ISimpleEditor aSimpleEditor = null;
            exception = null;

            try
            {
                if (!IsClipExist(strClip1))
                    return false;

                if (!IsClipExist(strClip2))
                    return false;

                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null)
                    return false;

                // An existing asset with the target name is deleted before the editor opens. That
                // deletion stays in effect even if a later step fails.
                if (mediaMgr.AssetExists(GetURI(newStrClip)))
                {
                    Log(LogType.LOG_VERBOSE, "[{0}] Pre DeleteAsset [{1}]\t{2}",
                        m_strServerName, newStrClip, Environment.TickCount);

                    mediaMgr.DeleteAsset(GetURI(newStrClip));

                    Log(LogType.LOG_VERBOSE, "[{0}] Post DeleteAsset [{1}]\t{2}",
                        m_strServerName, newStrClip, Environment.TickCount);
                }

                Log(LogType.LOG_VERBOSE, "[{0}] Pre CreateEditor [{1}]\t{2}",
                    m_strServerName, newStrClip, Environment.TickCount);

                aSimpleEditor = mediaMgr.CreateEditor(GetURI(newStrClip));

                Log(LogType.LOG_VERBOSE, "[{0}] Post CreateEditor [{1}]\t{2}",
                    m_strServerName, newStrClip, Environment.TickCount);

                if (aSimpleEditor == null)
                    return false;

                Log(LogType.LOG_VERBOSE, "[{0}] Pre InsertEdit [{1}]\t{2}",
                    m_strServerName, strClip1, Environment.TickCount);

                // Int32.MinValue and Int32.MaxValue are passed as the in and out marks instead of
                // a chosen range, with position 0. Each source clip gets the same call, in the
                // order strClip1 then strClip2.
                aSimpleEditor.InsertEdit(GetURI(strClip1), "", Int32.MinValue, Int32.MaxValue, 0);

                Log(LogType.LOG_VERBOSE, "[{0}] Post InsertEdit [{1}]\t{2}",
                    m_strServerName, strClip1, Environment.TickCount);

                Log(LogType.LOG_VERBOSE, "[{0}] Pre InsertEdit [{1}]\t{2}",
                    m_strServerName, strClip2, Environment.TickCount);

                aSimpleEditor.InsertEdit(GetURI(strClip2), "", Int32.MinValue, Int32.MaxValue, 0);

                Log(LogType.LOG_VERBOSE, "[{0}] Post InsertEdit [{1}]\t{2}",
                    m_strServerName, strClip2, Environment.TickCount);

                return true;
            }
            catch (Exception e)
            {
                exception = e;
                Log(LogType.LOG_ERROR, "[{0}] CreateJoinClip [{1}][{2}][{3}] -> Exception [{4}]",
                    m_strServerName, strClip1, strClip2, newStrClip, e.ToString());
                return false;
            }
            finally
            {
                if (aSimpleEditor != null)
                {
                    CloseSimpleEditor(aSimpleEditor);
                }
            }
        }

        /// <summary>
        /// Renames a bin through the asynchronous API, which is only on IMediaMgr3; an `as` cast
        /// that yields null gives false. The method fails without a server call if the old bin is
        /// missing or the new name already exists. Errors from the finished operation come back
        /// through errList and errUriList.
        /// </summary>
        public bool InvokeRenameBin(string oldURI, string newBin, out object errList, out object errUriList, out Exception exception)
        {
            errList = null;
            errUriList = null;
            exception = null;

            try
            {
                if (!IsBinExist(oldURI))
                    return false;

                if (IsBinExist(newBin))
                    return false;

                IMediaMgr3 mediaMgr3 = GetMediaMgrInterface() as IMediaMgr3;
                if (mediaMgr3 == null)
                    return false;

                Log(LogType.LOG_VERBOSE, "[{0}] Pre InvokeRenameBin [{1}][{2}]\t{3}",
                    m_strServerName, oldURI, newBin, Environment.TickCount);

                // The old bin goes through GetBinFullURI, while newBin is passed exactly as given.
                // The returned sequence number identifies the operation for the status and close
                // calls.
                int seqNo = mediaMgr3.InvokeRenameBin(GetBinFullURI(oldURI), newBin);

                Log(LogType.LOG_VERBOSE, "[{0}] Post InvokeRenameBin [{1}][{2}]\t{3}",
                    m_strServerName, oldURI, newBin, Environment.TickCount);

                int completeRate = 0;
                string currUri1 = string.Empty;
                int errCount1 = 0;

                Log(LogType.LOG_VERBOSE, "[{0}] Pre GetAsyncStatus \t{1}",
                    m_strServerName, Environment.TickCount);
                mediaMgr3.GetAsyncStatus(seqNo, out completeRate, out currUri1, out errCount1);

                Log(LogType.LOG_VERBOSE, "[{0}] Post GetAsyncStatus [Percent Complete: {1}][Current Uri: {2}][Error Count: {3}]\t{4}", 
                    m_strServerName, completeRate, currUri1, errCount1, Environment.TickCount);

                // Polls back to back with no pause between calls. The loop ends only when the
                // reported rate reaches 100 or a call throws.
                while (completeRate < 100)
                {
                    Log(LogType.LOG_VERBOSE, "[{0}] Pre GetAsyncStatus \t{1}",
                        m_strServerName, Environment.TickCount);

                    mediaMgr3.GetAsyncStatus(seqNo, out completeRate, out currUri1, out errCount1);

                    Log(LogType.LOG_VERBOSE, "[{0}] Post GetAsyncStatus [Percent Complete: {1}][Current Uri: {2}][Error Count: {3}]\t{4}",
                        m_strServerName, completeRate, currUri1, errCount1, Environment.TickCount);
                }


                System.Threading.Thread.Sleep(500);


                // Closing the operation yields the error lists, and either list being non-null
                // makes the result false even though the rename reported 100 percent.
                mediaMgr3.CloseAsyncOp(seqNo, out errList, out errUriList);
                if (errList != null || errUriList != null)
                    return false;

                return true;
            }
            catch (Exception e)
            {
                exception = e;
                Log(LogType.LOG_ERROR, "[{0}] InvokeRenameBin [{1}][{2}] -> Exception [{3}]",
                    m_strServerName, oldURI, newBin, e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns true when the clip exists, an editor opens on it, and GetVideoReference returns
        /// a non-empty string. The editor is closed in every case, and totalFrame appears only in
        /// the error log.
        /// </summary>
        public bool StripeTimeCode(string strClip, int totalFrame, bool dropFrameStatus)
        {
            if (!IsClipExist(strClip))
				return false;

            ISimpleEditor aSimpleEditor = null;
            try
            {
                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null)
                    return false;

                Log(LogType.LOG_VERBOSE, "[{0}] Pre CreateEditor [{1}]\t{2}",
                    m_strServerName, strClip, Environment.TickCount);

                aSimpleEditor = mediaMgr.CreateEditor(GetURI(strClip));

                Log(LogType.LOG_VERBOSE, "[{0}] Post CreateEditor [{1}]\t{2}",
                    m_strServerName, strClip, Environment.TickCount);

                if (aSimpleEditor == null)
					return false; 
                
                if (GetVideoReference() == string.Empty)
                    return false; 

                return true;
            }
            catch (Exception e)
            {
                Log(LogType.LOG_ERROR, "[{0}] StripeTimeCode [{1}][{2}] -> Exception [{3}]",
                    m_strServerName, strClip, totalFrame.ToString(), e.ToString());
                return false;
            }
            finally
            {
                if (aSimpleEditor != null)
                    CloseSimpleEditor(aSimpleEditor);

            }

        }


        /// <summary>
        /// Reads the clip's "dropframe" property. When it is absent, bStatus stays false and the
        /// result is false.
        /// </summary>
        public bool GetDropFrameStatus(string strClip, out bool bStatus)
        {
            bStatus = false;

            if (!IsClipExist(strClip))
                return false;

            try
            { 
                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null)
                    return false;

                string fieldName = "dropframe";

                Log(LogType.LOG_VERBOSE, "[{0}] Pre GetProperty [{1}][{2}]\t{3}",
                    m_strServerName, strClip, fieldName, Environment.TickCount);

                object assetField = mediaMgr.GetProperty(GetURI(strClip), fieldName);

                Log(LogType.LOG_VERBOSE, "[{0}] Post GetProperty [{1}][{2}]\t{3}",
                    m_strServerName, strClip, fieldName, Environment.TickCount);


                if (assetField == null)
                    return false;


                // Unboxing throws InvalidCastException if the property is not a boxed bool, which
                // the catch turns into false.
                bStatus = (bool)assetField;
                return true;
            }
            catch (Exception e)
            {
                Log(LogType.LOG_ERROR, "[{0}] GetDropFrameStatus [{1}][{2}] -> Exception [{3}]",
                    m_strServerName, strClip, bStatus, e.ToString());
                return false;
            }
        }

        /// <summary>
        /// An empty server name gives false. Otherwise the text from GetSoftwareVersion is parsed
        /// with System.Version, and a major of 7 or less is compared with ver7 while anything
        /// higher is compared with ver8. A malformed version string throws from the Version
        /// constructor, and this getter does not catch it.
        /// </summary>
        public bool IsDisposable
        {
            get
            {
                if (!String.IsNullOrEmpty(m_strServerName))
                {
                    Version newCLASVersion = new Version(GetSoftwareVersion());
                    if (newCLASVersion.Major <= 7)
                        return newCLASVersion.CompareTo(ver7) >= 0;
                    else
                        return newCLASVersion.CompareTo(ver8) >= 0;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Decides which track-XML reader ReadCSTrackInfor uses. It parses the version the same way
        /// as IsDisposable, so it throws on malformed text and returns false for an empty server
        /// name.
        /// </summary>
        public bool IsVersionEight
        {
            get
            {
                if (!String.IsNullOrEmpty(m_strServerName))
                {
                    Version newCLASVersion = new Version(GetSoftwareVersion());
                    return newCLASVersion.CompareTo(ver8Above) >= 0;
                }
                else
                    return false;
            }
        }

        #region Auto Stripe Timecode
        /// <summary>
        /// The argument is XML text rather than a file path, since both readers pass it to LoadXml.
        /// </summary>
        public List<CSTrackInfo> ReadCSTrackInfor(string xmlPath)
        {
            if (IsVersionEight)
                return ReadVersionEightTrackInfo(xmlPath);
            else
                return ReadBelowVersionEightTrackInfo(xmlPath);
        }

        /// <summary>
        /// Read track information from clip XML for CLAS version 8 and above.
        /// </summary>
        private List<CSTrackInfo> ReadVersionEightTrackInfo(string clipToBeAddedXml)
        {
            List<CSTrackInfo> tracks = new List<CSTrackInfo>();

            XmlDocument xmldoc = new System.Xml.XmlDocument();
            // With no resolver set, LoadXml does not fetch external DTDs or entities that the clip
            // XML refers to.
            xmldoc.XmlResolver = null;
            xmldoc.LoadXml(clipToBeAddedXml);
            // Only Track elements that are direct children of a root Asset element match, so XML
            // with any other root yields an empty list.
            XmlNodeList trackNodeList = xmldoc.SelectNodes("/Asset/Track");
            if (trackNodeList.Count > 0)
            {
                foreach (XmlNode trackNode in trackNodeList)
                {
                    CSTrackInfo trackInfo = new CSTrackInfo();
                    // GetNamedItem returns null for a missing attribute, so a track without
                    // xsi:type or TrackId throws NullReferenceException to the caller.
                    trackInfo.TrackType = trackNode.Attributes.GetNamedItem("xsi:type").Value;
                    trackInfo.TrackId = trackNode.Attributes.GetNamedItem("TrackId").Value;
                    trackInfo.IsVideoTrack = IsVideoTrack(trackInfo.TrackType);
                    if (trackInfo.IsVideoTrack)
                    {
                        XmlNode nodeMediaFile = trackNode.SelectSingleNode("Segment/HiResFormat/MediaFile");
                        if (nodeMediaFile != null)
                        {
                            string fileName = nodeMediaFile.Attributes.GetNamedItem("FileName").Value;
                            // Only the last character of FileName counts: a name ending "_v0"
                            // gives track 1, and one ending "_v1" or any other character gives 2.
                            // An empty FileName makes Substring throw ArgumentOutOfRangeException.
                            string numCharStr = fileName.Substring(fileName.Length - 1, 1);
                            trackInfo.TrackNumber = numCharStr == "0" ? 1 : 2;
                        }
                    }
                    tracks.Add(trackInfo);
                }
            }

            return tracks;
        }

        /// <summary>
        /// Read track information from clip XML for CLAS version below 8.
        /// </summary>
        private List<CSTrackInfo> ReadBelowVersionEightTrackInfo(string clipToBeAddedXml)
        {
            List<CSTrackInfo> tracks = new List<CSTrackInfo>();

            XmlDocument xmldoc = new System.Xml.XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.LoadXml(clipToBeAddedXml);
            // The older clip XML puts its elements in the "PdrDB__1.0" namespace, so every XPath
            // step needs the ns prefix bound here to match.
            XmlNamespaceManager xnManager = new XmlNamespaceManager(xmldoc.NameTable);
            xnManager.AddNamespace("ns", "PdrDB__1.0");
            XmlNodeList trackNodeList = xmldoc.SelectNodes("//ns:XML/ns:Data/ns:Movie/ns:Track", xnManager);
            if (trackNodeList.Count > 0)
            {
                foreach (XmlNode trackNode in trackNodeList)
                {
                    CSTrackInfo trackInfo = new CSTrackInfo();
                    trackInfo.TrackType = trackNode.Attributes.GetNamedItem("TrackType").Value;
                    trackInfo.TrackId = trackNode.Attributes.GetNamedItem("TrackId").Value;
                    // Int32.Parse throws FormatException on a non-numeric TrackNumber, which ends
                    // the whole read.
                    trackInfo.TrackNumber = Int32.Parse(trackNode.Attributes.GetNamedItem("TrackNumber").Value);
                    trackInfo.IsVideoTrack = IsPdrVideoTrack(trackInfo.TrackType);
                    tracks.Add(trackInfo);
                }
            }

            return tracks;
        }

        /// <summary>
        /// The match is exact and ignores case: "videotrack" counts as a video track, while
        /// "PdrVideoTrack" does not.
        /// </summary>
        private bool IsVideoTrack(string trackType)
        {
            if (string.Compare(trackType, "VideoTrack", true) == 0)
                return true;

            return false;
        }
        #endregion

        #endregion


            
    }
}
