/*
 * Wraps a media server SDK to read clip properties, edit clip tracks, queue and poll file
 * transfers, and drive playback channels. Most methods convert a clip name with GetURI and take
 * the media manager from GetMediaMgrInterface. They return false when an interface is null, and
 * most log an exception and return false, while the transfer methods and GetClipSize rethrow it.
 * Track edits open an editor per call and parse its XML with ReadCSTrackInfor into CSTrackInfo
 * entries. They act on the entries that match a track type or track number, then close each opened
 * editor in finally. Load and both mode-changing setters eject first, and ejecting waits for the
 * clip to unload and for the "Eject" status before it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Net.Sockets;
using MediaServerSdk.Control;
using MediaServerSdk.Editor;
using MediaServerSdk.MediaMgr;
using MediaServerSdk.TransferQueue;
using MediaServerSdk.AppServer;
using MediaServerChannelControllerGlobals;
using MediaServerSdk.Status;

namespace MediaServerChannelController
{
    public partial class NetK2ChannelController : MediaServerChannelController
    {
        /// ############################
        /// #  Asset Management        #
        /// ############################
        public bool GetIntClipEndTime(string strClip, out int nEndTime)
        {
            // The out value is set before any early return, so callers get 0 whenever the clip is
            // missing, the manager is unavailable or the property is null.
            nEndTime = 0;

            // This check sits outside the try, so an exception raised by IsClipExist reaches the
            // caller instead of the handler below.
            if (!IsClipExist(strClip))
                return false;

            try
            {
                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null) return false;

                // GetTCClipEndTime reads the same key; this method returns the raw int, while that
                // one wraps the value in a TC.
                string strKey = "lastTimecodeMask";
                // The Pre and Post lines log Environment.TickCount around the server call, so
                // subtracting the two logged values gives the call's duration in milliseconds.
                Log(LogType.RUNINFO, "[{0}] Pre GetProperty [{1}][{2}]\t{3}", m_strServerName, strClip, strKey, System.Environment.TickCount);
                object propertyValue = mediaMgr.GetProperty(GetURI(strClip), strKey);
                Log(LogType.RUNINFO, "[{0}] Post GetProperty [{1}][{2}]\t{3}", m_strServerName, strClip, strKey, System.Environment.TickCount);

                if (propertyValue == null)
                    return false;

                // This is an unboxing cast, so the property must be a boxed int; any other boxed
                // type throws InvalidCastException, which the handler turns into false.
                nEndTime = (int)propertyValue;

                return true;
            }
            catch (Exception ex)
            {
                Log(LogType.RUNERROR, "[{0}] GetIntClipEndTime [{1}][{2}] -> Exception [{3}]", m_strServerName, strClip, nEndTime, ex.ToString());
                return false;
            }
        }

        public bool GetTCClipStartTime(string strClip, out TC tcStartTime)
        {
            // TC(0) is the value callers see on every failure path.
            tcStartTime = new TC(0);

            if (!IsClipExist(strClip))
                return false;

            try
            {
                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null) return false;

                string strKey = "firstTimecodeMask";
                Log(LogType.RUNINFO, "[{0}] Pre GetProperty [{1}][{2}]\t{3}", m_strServerName, strClip, strKey, System.Environment.TickCount);
                object propertyValue = mediaMgr.GetProperty(GetURI(strClip), strKey);
                Log(LogType.RUNINFO, "[{0}] Post GetProperty [{1}][{2}]\t{3}", m_strServerName, strClip, strKey, System.Environment.TickCount);

                if (propertyValue == null)
                    return false;

                TC tcVal = new TC(0);
                // The value is unboxed as int and then reinterpreted as uint in the default
                // unchecked context, so a negative value such as -1 reaches AssignTC as 4294967295
                // instead of throwing.
                tcVal.AssignTC((uint)(int)propertyValue);
                // The out parameter is replaced only after AssignTC succeeds, so a failure inside
                // it leaves the caller with TC(0).
                tcStartTime = tcVal;

                return true;
            }
            catch (Exception ex)
            {
                Log(LogType.RUNERROR, "[{0}] GetTCClipStartTime [{1}][{2}] -> Exception [{3}]", m_strServerName, strClip, tcStartTime, ex.ToString());
                return false;
            }
        }

        public bool GetTCClipEndTime(string strClip, out TC tcEndTime)
        {
            // TC(0) is the value callers see on every failure path.
            tcEndTime = new TC(0);

            if (!IsClipExist(strClip))
                return false;

            try
            {
                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null) return false;

                // GetIntClipEndTime reads the same key; this method converts the value to a TC the
                // same way as GetTCClipStartTime.
                string strKey = "lastTimecodeMask";
                Log(LogType.RUNINFO, "[{0}] Pre GetProperty [{1}][{2}]\t{3}", m_strServerName, strClip, strKey, System.Environment.TickCount);
                object propertyValue = mediaMgr.GetProperty(GetURI(strClip), strKey);
                Log(LogType.RUNINFO, "[{0}] Post GetProperty [{1}][{2}]\t{3}", m_strServerName, strClip, strKey, System.Environment.TickCount);

                if (propertyValue == null)
                    return false;

                TC tcVal = new TC(0);
                tcVal.AssignTC((uint)(int)propertyValue);
                tcEndTime = tcVal;

                return true;
            }
            catch (Exception ex)
            {
                Log(LogType.RUNERROR, "[{0}] GetTCClipEndTime [{1}][{2}] -> Exception [{3}]", m_strServerName, strClip, tcEndTime, ex.ToString());
                return false;
            }
        }

        /// ############################
        /// #  Audio Track             #
        /// ############################
        public bool AddAudioTrack(string strClip,         // track receiver
                                  string strClipToAdd,    // track source
							      int nMarkIn, int nMarkOut, int nOffset)
        {
            // Open clip editor and add audio track
            ISimpleEditor pClipEditor = null;
            // Both editors are declared outside the try so that finally can close whichever ones
            // were opened, even after an early return.
            ISimpleEditor pClipEditorToAdd = null;

            try
            {
                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null) return false;

                // The receiver editor is opened first; if the source editor then comes back null,
                // finally still closes the receiver editor.
                pClipEditor = mediaMgr.CreateEditor(GetURI(strClip));
                pClipEditorToAdd = mediaMgr.CreateEditor(GetURI(strClipToAdd));

                if (pClipEditor == null)
                    return false;
                if (pClipEditorToAdd == null)
                    return false;

                // Use track editor interface to add audio track 
                ITrackEditor pITrackEditor = (ITrackEditor)pClipEditor;

                if (pITrackEditor == null)
                    return false;

                string strXmlOut;
                // Only the source clip's XML decides which tracks are copied; the receiver's
                // existing tracks are not inspected here.
                pClipEditorToAdd.GetXml("", out strXmlOut);

                List<CSTrackInfo> lTrackIDAndType = ReadCSTrackInfor(strXmlOut);

                // A source with no parsed tracks leads to no edits at all, yet the method still
                // returns true.
                if (lTrackIDAndType.Count > 0)
                {
                    // The receiver's marks are read before any track is added, so the first
                    // ReplaceTrack below covers the receiver's own marked range; the getters'
                    // return values are ignored and whatever they write is used.
                    int nTmpMarkIn = int.MinValue;
                    int nTmpMarkOut = int.MaxValue;
                    GetIntClipMarkIn(strClip, out nTmpMarkIn);
                    GetIntClipMarkOut(strClip, out nTmpMarkOut);


                    foreach(CSTrackInfo trackInfo in lTrackIDAndType)
                    {
                        // Both type names match without regard to case, and every match is added,
                        // so a source with four audio tracks produces four AddTrack calls.
                        if (String.Compare(trackInfo.TrackType, "PdrAudioTrack", true) == 0 || String.Compare(trackInfo.TrackType, "AudioTrack", true) == 0)
                        {
                            System.Console.WriteLine("Track type: {0}  number: {1}  ID: {2}", trackInfo.TrackType, trackInfo.TrackNumber, trackInfo.TrackId);
                            int nTrackIndex = 0;
                            string strTrackID = string.Empty;
                            // Each call copies one source track by ID over the caller's mark-in,
                            // mark-out and offset; the returned index and ID are only printed.
                            pITrackEditor.AddTrack(GetURI(strClipToAdd), trackInfo.TrackId, nMarkIn, nMarkOut, nOffset, out nTrackIndex, out strTrackID);
                            System.Console.WriteLine("Added track index: {0}  ID: {1}", nTrackIndex, strTrackID);
                            System.Console.WriteLine();
                        }
                    }

                    // Both ReplaceTrack calls below use this spec, which names only the audio
                    // track type.
                    string strXmlIn = "<Movie><Track TrackType=\"PdrAudioTrack\" /></Movie>";

                    // The first replace uses an empty source over the receiver's marked range with
                    // offset 0, and the second uses the source clip over the caller's range and
                    // offset; AddKeyTrack follows the same order.
                    pITrackEditor.ReplaceTrack("", nTmpMarkIn, nTmpMarkOut, 0, strXmlIn);

                    pITrackEditor.ReplaceTrack(GetURI(strClipToAdd), nMarkIn, nMarkOut, nOffset, strXmlIn);
                }

                // True is returned even when no source track matched either audio type.
                return true;
            }
            catch (Exception ex)
            {
                Log(LogType.RUNERROR, "[{0}]AddAudioTrack [{1}][{2}] -> Exception [{3}]", m_strServerName, strClip, strClipToAdd, ex.ToString());
                return false;
            }
            finally
            {
                // The finally block closes each opened editor exactly once, however the try exits.
                if (pClipEditor != null)
                    CloseSimpleEditor(pClipEditor);

                if (pClipEditorToAdd != null)
                    CloseSimpleEditor(pClipEditorToAdd);
            }
        }

        public bool RemoveAllAudioTracks(string strClip)
        {
            ISimpleEditor pClipEditor = null;
            try
            {
                // The clip name is overwritten with its URI, so the error log below reports the
                // URI form.
                strClip = GetURI(strClip);

                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null) return false;

                pClipEditor = mediaMgr.CreateEditor(strClip);

                if (pClipEditor == null)
                    return false;

                // Use track editor interface to remove all audio tracks
                ITrackEditor pITrackEditor = (ITrackEditor)pClipEditor;
 
                if (pITrackEditor == null)
                    return false;

                string strXmlOut;
                // The same editor supplies the XML and performs the deletes.
                pClipEditor.GetXml("", out strXmlOut);

                List<CSTrackInfo> lTrackIDAndType = ReadCSTrackInfor(strXmlOut);

                if (lTrackIDAndType.Count > 0)
                {
                    // The list is parsed before any delete, so deleting tracks does not change the
                    // collection being enumerated.
                    foreach(CSTrackInfo trackInfo in lTrackIDAndType)
                    {
                        // Only the two audio type names, compared without regard to case, are
                        // removed; all other tracks stay.
                        if (String.Compare(trackInfo.TrackType, "PdrAudioTrack", true) == 0 || String.Compare(trackInfo.TrackType, "AudioTrack", true) == 0)
                        {
                            System.Console.WriteLine("Track type: {0}  number: {1}  ID: {2}", trackInfo.TrackType, trackInfo.TrackNumber, trackInfo.TrackId);
                            System.Console.WriteLine("Delete track {0}", trackInfo.TrackId);
                            pITrackEditor.DeleteTrack(trackInfo.TrackId);
                            System.Console.WriteLine();
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Log(LogType.RUNERROR, "[{0}] RemoveAllAudioTracks [{1}] -> Exception [{2}]", m_strServerName, strClip, ex.ToString());
                return false;
            }
            finally
            {
                if (pClipEditor != null)
                    CloseSimpleEditor(pClipEditor);
            }
        }

        /// ############################
        /// #  Export/Import Clip      #
        /// ############################
        public bool ExportClip(string summitName, string summitClipPath, string shareClipUNC, out int token)
        {
            try
            {
                // The token starts at 0 and stays 0 when there is no queue.
                token = 0;

                // A missing queue returns false without an exception, while any other failure is
                // rethrown, so callers have to handle both outcomes.
                if (m_xfrQueue == null)
                    return false;

                // The server clip is the source and the share file is the target; ImportClip swaps
                // the two.
                string transferItemSource = GetSummitUML(summitName, summitClipPath);
                string transferItemTarget = GetPCUMLForTransfer(shareClipUNC);
                // AddXfrItem writes the token that CheckTransferStatus and GetTranferPercentage
                // later use to find this item.
                m_xfrQueue.AddXfrItem(transferItemSource,  // source
                                      transferItemTarget, // target
                                      "Send to File", // comment
                                      out token);       // token
                return true;
            }
            catch (Exception ex)
            {
                Log(LogType.RUNERROR, "[{0}] ExportClip [{1}] -> Exception [{2}]", m_strServerName, summitClipPath, ex.ToString());
                // After logging, the exception is rethrown to the caller, unlike the track
                // methods, which return false.
                throw ex;
            }
        }

        public bool ImportClip(string summitName, string summitClipPath, string shareClipUNC, out int token)
        {
            try
            {
                token = 0;

                if (m_xfrQueue == null)
                    return false;

                // The direction is the reverse of ExportClip: the share file is the source and the
                // server clip is the target.
                string transferItemSource = GetPCUMLForTransfer(shareClipUNC);
                string transferItemTarget = GetSummitUML(summitName, summitClipPath);
                m_xfrQueue.AddXfrItem(transferItemSource,  // source
                                      transferItemTarget, // target
                                      "Import File", // comment
                                      out token);       // token


                return true;
            }
            catch (Exception ex)
            {
                Log(LogType.RUNERROR, "[{0}] ImportClip [{1}] -> Exception [{2}]", m_strServerName, summitClipPath, ex.ToString());
                throw ex;
            }
        }

        private string GetSummitUML(string summitName, string summitClipPath)
        {
            try
            {
                // Plain concatenation with no separator handling; for example "srv1" and "clips/a"
                // give "srv1/explodedFile/clips/a".
                return summitName + "/explodedFile/" + summitClipPath;
            }
            catch (Exception ex)
            {
                Log(LogType.RUNERROR, "[{0}] GetSummitUML -> Exception [{1}]", m_strServerName, ex.ToString());
                return "";
            }
        }

        private string GetPCUMLForTransfer(string shareClipUNC)
        {
            try
            {
                // Everything up to the last backslash is removed, so "\\host\share\clip.mxf" gives
                // "clip.mxf"; with no backslash LastIndexOf returns -1, the index becomes 0 and
                // nothing is removed.
                string clipnameExt = shareClipUNC.Remove(0, shareClipUNC.LastIndexOf('\\') + 1);
                // Only the file name's extension picks the type segment.
                string typeStr = GetExportTypeStr(clipnameExt);

                // The whole UNC path is appended, not just the file name, giving
                // "localhost/mxfFile/\\host\share\clip.mxf"; an unknown extension leaves an empty
                // segment, as in "localhost//...", and any exception yields "".
                return @"localhost/" + typeStr + @"/" + shareClipUNC;
            }
            catch (Exception ex)
            {
                Log(LogType.RUNERROR, "[{0}] GetPCUMLForTransfer -> Exception [{1}]", m_strServerName, ex.ToString());
                return "";
            }
        }

        private string GetExportTypeStr(string clipnameExt)
        {
            string type;
            try
            {               
                // A name without a dot skips the mapping and falls through to the final "".
                if (clipnameExt.Contains("."))
                {
                    // Only the text after the last dot counts, and upper-casing makes the match
                    // ignore case, so "a.b.mov" gives "MOV" and then "movFile".
                    string[] split = clipnameExt.Split('.');
                    type = split[split.Length - 1].ToUpper();

                    switch (type)
                    {
                        case "GXF":
                            type = "gxfFile"; break;
                        case "MXF":
                            type = "mxfFile"; break;
                        case "AVI":
                            type = "aviFile"; break;
                        case "MOV":
                            type = "movFile"; break;
                        case "WAV":
                            type = "wavFile"; break;
                        case "MPG":
                            type = "mpgFile"; break;
                        // An extension not listed here maps to "", the same result as a name with
                        // no extension.
                        default:
                            type = ""; break;
                    }
                    return type;
                }
            }
            catch (Exception ex)
            {
                Log(LogType.RUNERROR, "[{0}] GetExportTypeStr -> Exception [{1}]", m_strServerName, ex.ToString());
            }

            // This line is reached for names without a dot and after a logged exception.
            return "";
        }

        public bool CheckTransferStatus(int token, out float percentage,
                                        out XfrOpState xfrState, out int errorCode)
        {
            // These defaults are returned unchanged when the state property comes back null.
            xfrState = XfrOpState.XFR_OP_ERR;

            percentage = 0.0f;
            errorCode = 0;

            try
            {
                // Locking on the instance lets only one thread run this method's queue queries on
                // this controller at a time.
                lock (this)
                {
                    if (m_xfrQueue == null)
                        throw new Exception("No Clip Store Comm");

                    object propertyValue;

                    m_xfrQueue.GetXfrItemProperty(token,     // token
                                                  "state",   // property_name
                                                  out propertyValue);  // property_data

                    if (propertyValue != null)
                    {
                        // The state is parsed from its string form; non-numeric text throws
                        // FormatException, which is logged as an error and rethrown.
                        int nTransferState = int.Parse(propertyValue.ToString());

                        // Mapping: 0 is queued, 1 in progress, 2 done, 3 error, 4 partial error,
                        // and any other value is treated as an error.
                        switch (nTransferState)
                        {
                            case 0: xfrState = XfrOpState.XFR_OP_QUED; break;
                            case 1: xfrState = XfrOpState.XFR_OP_PROG; break;
                            case 2: xfrState = XfrOpState.XFR_OP_DONE; break;
                            case 3: xfrState = XfrOpState.XFR_OP_ERR; break;
                            case 4: xfrState = XfrOpState.XFR_OP_ERR_PARTIAL; break;
                            default: xfrState = XfrOpState.XFR_OP_ERR; break;
                        }

                        // States 3, 4 and unknown values read the error code and return false; for
                        // example, state 4 gives XFR_OP_ERR_PARTIAL plus the "errorcode" value.
                        // Convert.ToInt32 turns a null property into 0.
                        if (nTransferState != 0 &&
                            nTransferState != 1 &&
                            nTransferState != 2)
                        {
                            m_xfrQueue.GetXfrItemProperty(token,     // token
                                                          "errorcode",   // property_name
                                                          out propertyValue);  // property_data
                            errorCode = Convert.ToInt32(propertyValue);
                            return false;
                        }
                        else
                        {
                            // The percentage is read only for queued, in-progress and done states,
                            // so a true result means "not failed" rather than "finished"; callers
                            // have to check xfrState for XFR_OP_DONE.
                            m_xfrQueue.GetXfrItemProperty(token,     // token
                                                          "percentage",   // property_name
                                                          out propertyValue);  // property_data
                            if (propertyValue != null)
                            {
                                // The percentage is parsed as a whole number and widened to float,
                                // so "57" becomes 57.0f.
                                percentage = int.Parse(propertyValue.ToString());
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The two kinds of failure are told apart only by the exception message text.
                if (ex.Message == "No Clip Store Comm")
                {
                    Log(LogType.RUNFATAL, "[{0}] CheckTransferStatus -> Exception [{1}]", m_strServerName, ex.ToString());

                }
                else
                {
                    Log(LogType.RUNERROR, "[{0}] CheckTransferStatus -> Exception [{1}]", m_strServerName, ex.ToString());
                }

                throw ex;
            }

            // This line is reached when the state or percentage property is null; the result is
            // false, with either the defaults or the state already mapped.
            return false;
        }

        /// <summary>
        /// Unlike CheckTransferStatus, this method takes no lock and has no handler, so queue
        /// exceptions reach the caller; it returns the raw string, or "" when there is no queue or
        /// no value.
        /// </summary>
        public string GetTranferPercentage(int token)
        {
            object propertyValue;

            if (m_xfrQueue == null)
                return string.Empty;

            m_xfrQueue.GetXfrItemProperty(token,     // token
                                          "percentage",   // property_name
                                          out propertyValue);  // property_data

            return propertyValue == null ? string.Empty : propertyValue.ToString();
        }

        /// ############################
        /// #  Key Track               #
        /// ############################
        private static bool IsPdrVideoTrack(string trackType)
        {
            // Only these four type names, compared without regard to case, count as non-video; any
            // other string counts as video, and so does null, because String.Compare with null
            // returns a non-zero result.
            if (String.Compare(trackType, "PdrTrackInvalid", true) == 0 ||
                String.Compare(trackType, "PdrAudioTrack", true) == 0 ||
                String.Compare(trackType, "PdrTimeCodeTrack", true) == 0 ||
                String.Compare(trackType, "PdrAncillaryDataTrack", true) == 0)
            {
                return false;
            }

            return true;
        }

        public bool AddKeyTrack(string strClip, string strClipToAdd,
                                int nMarkIn, int nMarkOut, int nOffset)
        {
            // Open clip editor and add key track
            ISimpleEditor pClipEditor = null;
            ISimpleEditor pClipEditorToAdd = null;

            try
            {
                // Check number of video track
                int iNumA = 0;
                // The return value is ignored; GetNumOfVideoTracks sets 0 before any check, so a
                // missing source clip also counts as having no video.
                GetNumOfVideoTracks(strClipToAdd, out iNumA);
                // A source without video tracks ends the method with true and no edits.
                if (iNumA == 0)
                    return true; // No key track, just return true
                
                int iNumT = 0;
                // The receiver's video track count decides below whether any source tracks are
                // added; a failed lookup leaves it at 0.
                GetNumOfVideoTracks(strClip, out iNumT);

                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null) return false;

                pClipEditor = mediaMgr.CreateEditor(GetURI(strClip));

                if (pClipEditor == null)
                    return false;

                // Use track editor interface to add key track 
                ITrackEditor pITrackEditor = (ITrackEditor)pClipEditor;

                if (pITrackEditor == null)
                    return false;

                // As in AddAudioTrack, the receiver's marked range is read before editing and used
                // by the first ReplaceTrack.
                int nTmpMarkIn = int.MinValue;
                int nTmpMarkOut = int.MaxValue;
                GetIntClipMarkIn(strClip, out nTmpMarkIn);
                GetIntClipMarkOut(strClip, out nTmpMarkOut);

                // Tracks are added only when the receiver has zero or one video tracks; with two
                // or more, only the ReplaceTrack calls below run.
                if (iNumT <= 1)
                {
                    // The source editor is opened only in this branch; finally closes it only if
                    // it was created.
                    pClipEditorToAdd = mediaMgr.CreateEditor(GetURI(strClipToAdd));

                    if (pClipEditorToAdd == null)
                        return false;

                    string strXmlOut;
                    pClipEditorToAdd.GetXml("", out strXmlOut);

                    List<CSTrackInfo> lTrackIDAndType = ReadCSTrackInfor(strXmlOut);

                    if (lTrackIDAndType.Count > 0)
                    {
                        foreach (CSTrackInfo trackInfo in lTrackIDAndType)
                        {
                            // Only the source's video track numbered 1 is taken.
                            if (trackInfo.IsVideoTrack && trackInfo.TrackNumber == 1)
                            {
                                System.Console.WriteLine("Track type: {0}  number: {1}  ID: {2}", trackInfo.TrackType, trackInfo.TrackNumber, trackInfo.TrackId);
                                int nTrackIndex = 0;
                                string strTrackID = string.Empty;

                                // If the clip has no video track, add the first video track of the source clip as track 0 as well
                                if (iNumT == 0)
                                {
                                    // With no video in the receiver, the source track is added,
                                    // its type and number are set to video track 0 over the
                                    // receiver's range, and then it is added again below; iNumT of
                                    // 0 therefore gives two AddTrack calls, and iNumT of 1 gives
                                    // one.
                                    pITrackEditor.AddTrack(GetURI(strClipToAdd), trackInfo.TrackId, nMarkIn, nMarkOut, nOffset, out nTrackIndex, out strTrackID);
                                    string strXmlIn = "<Movie><Track TrackType=\"PdrVideoTrack\" TrackNumber=\"0\"/></Movie>";
                                    pITrackEditor.ReplaceTrack("", nTmpMarkIn, nTmpMarkOut, 0, strXmlIn);
                                    System.Console.WriteLine("Added track index: {0}  ID: {1}", nTrackIndex, strTrackID);
                                }

                                // This add runs whether iNumT is 0 or 1.
                                pITrackEditor.AddTrack(GetURI(strClipToAdd), trackInfo.TrackId, nMarkIn, nMarkOut, nOffset, out nTrackIndex, out strTrackID);
                                System.Console.WriteLine("Added track index: {0}  ID: {1}", nTrackIndex, strTrackID);
                                System.Console.WriteLine();
                            }
                        }
                    }
                }
                
                // string.Format without arguments returns the text unchanged; the spec sets track
                // number 1 with source number 0.
                string strXmlIn1 = string.Format("<Movie><Track TrackType=\"PdrVideoTrack\" TrackNumber=\"1\" SourceNumber=\"0\"/></Movie>");

                // The receiver range goes first with an empty source and offset 0, then the source
                // clip with the caller's range and offset, the same order as AddAudioTrack.
                pITrackEditor.ReplaceTrack("", nTmpMarkIn, nTmpMarkOut, 0, strXmlIn1);
                pITrackEditor.ReplaceTrack(GetURI(strClipToAdd), nMarkIn, nMarkOut, nOffset, strXmlIn1);

                // True is returned even if the source had no video track numbered 1.
                return true;
            }
            catch (Exception ex)
            {
                Log(LogType.RUNERROR, "[{0}] AddKeyTrack [{1}][{2}] -> Exception [{3}]", m_strServerName, strClip, strClipToAdd, ex.ToString());
                return false;
            }
            finally
            {
                if (pClipEditor != null)
                    CloseSimpleEditor(pClipEditor);

                if (pClipEditorToAdd != null)
                    CloseSimpleEditor(pClipEditorToAdd);
            }
        }

        public bool RemoveKeyTrack(string strClip)
        {
            ISimpleEditor pClipEditor = null;
            try
            {
                // The clip name is replaced by its URI, so the error log reports the URI form.
                strClip = GetURI(strClip);

                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null) return false;

                pClipEditor = mediaMgr.CreateEditor(strClip);

                if (pClipEditor == null)
                    return false;

                // Use track editor interface to remove the key track
                ITrackEditor pITrackEditor = (ITrackEditor)pClipEditor;

                if (pITrackEditor == null)
                    return false;

                string strXmlOut;
                pClipEditor.GetXml("", out strXmlOut);

                List<CSTrackInfo> lTrackIDAndType = ReadCSTrackInfor(strXmlOut);

                if (lTrackIDAndType.Count > 0)
                {
                    foreach (CSTrackInfo trackInfo in lTrackIDAndType)
                    {
                        // Only video tracks numbered 2 are deleted; video track 1 stays, which is
                        // the one RemoveVideoTrack deletes.
                        if (trackInfo.IsVideoTrack && trackInfo.TrackNumber == 2)
                        {
                            System.Console.WriteLine("Track type: {0}  number: {1}  ID: {2}", trackInfo.TrackType, trackInfo.TrackNumber, trackInfo.TrackId);
                            System.Console.WriteLine("Delete track {0}", trackInfo.TrackId);
                            pITrackEditor.DeleteTrack(trackInfo.TrackId);
                            System.Console.WriteLine();
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Log(LogType.RUNERROR, "[{0}] RemoveKeyTrack [{1}] -> Exception [{2}]", m_strServerName, strClip, ex.ToString());
                return false;
            }
            finally
            {
                if (pClipEditor != null)
                    CloseSimpleEditor(pClipEditor);
            }
        }

        public bool GetNumOfVideoTracks(string strClip, out int numV)
        {
            // The default 0 is what AddKeyTrack relies on when a clip is missing or the lookup
            // fails.
            numV = 0;

            if (!IsClipExist(strClip))
                return false;

            try
            {
                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null) return false;

                string strKey = "numV";
                Log(LogType.RUNINFO, "[{0}] Pre GetProperty [{1}][{2}]\t{3}", m_strServerName, strClip, strKey, System.Environment.TickCount);
                object propertyValue = mediaMgr.GetProperty(GetURI(strClip), strKey);
                Log(LogType.RUNINFO, "[{0}] Post GetProperty [{1}][{2}]\t{3}", m_strServerName, strClip, strKey, System.Environment.TickCount);

                if (propertyValue == null)
                    return false;

                // An unboxing cast, so the "numV" property must be a boxed int; any other type is
                // logged and reported as false.
                numV = (int)propertyValue;

                return true;
            }
            catch (Exception ex)
            {
                Log(LogType.RUNERROR, "[{0}] GetNumOfVideoTracks [{1}][{2}] -> Exception [{3}]", m_strServerName, strClip, numV, ex.ToString());
                return false;
            }
        }

        public int GetClipSize(string strClip)
        {
            try
            {
                IMediaMgr mediaMgr = GetMediaMgrInterface();

                // Get the size property of a clip. 
                string pszKey = "movieSize";

                // The "movieSize" value goes through Convert.ToInt32, so a value above
                // Int32.MaxValue throws OverflowException.
                object aValue = mediaMgr.GetProperty(GetURI(strClip), pszKey);

                // This method has no false path: a null value becomes an exception naming the
                // clip, and every exception is logged and rethrown, so callers have to catch.
                if (aValue != null)
                    return Convert.ToInt32(aValue);
                else
                    throw new Exception("Error in getting " + strClip + " size");
            }
            catch (Exception ex)
            {
                Log(LogType.RUNERROR, "[{0}] GetClipSize -> Exception [{1}]", m_strServerName, ex.ToString());
                throw ex;
            }
        }

        public bool Load(int chanIndex, string strClip)
        {
            try
            {
                // Steps run in order: clip check, eject, controller lookup, load, then cue; each
                // failing step returns false before the next one runs.
                if (!IsClipExist(strClip))
                    return false;

                // Eject returns true when nothing is loaded, so an idle channel goes straight to
                // loading.
                if (!Eject(chanIndex))
                    return false;

                // The channel controller comes from the shared pool singleton, keyed by channel
                // index.
                ISimplePlayerRecorder chanCtrl = ControllerPool.Instance.GetController(chanIndex);
                if (chanCtrl == null) return false;

                Log(LogType.RUNINFO, "[{0}] Pre Load [{1}]\t{2}", m_strServerName, strClip, System.Environment.TickCount);
                chanCtrl.Load(GetURI(strClip));
                Log(LogType.RUNINFO, "[{0}] Post Load [{1}]\t{2}", m_strServerName, strClip, System.Environment.TickCount);

                Log(LogType.RUNINFO, "[{0}] Pre CueStart \t{1}", m_strServerName, System.Environment.TickCount);
                // Cueing runs only after Load has returned without an exception.
                chanCtrl.CueStart();
                Log(LogType.RUNINFO, "[{0}] Post CueStart \t{1}", m_strServerName, System.Environment.TickCount);

                return true;
            }
            catch (Exception ex)
            {
                Log(LogType.RUNERROR, "[{0}] Load [{1}][{2}] -> Exception [{3}]", m_strServerName, chanIndex, strClip, ex.ToString());
                return false;
            }
        }

        public bool Eject(int chanIndex)
        {
            try
            {
                // When no clip is loaded, the method returns true without touching the controller.
                if (GetCurrentLoadedClipName(chanIndex) != string.Empty)
                {
                    ISimplePlayerRecorder chanCtrl = ControllerPool.Instance.GetController(chanIndex);
                    if (chanCtrl == null) return false;

                    Log(LogType.RUNINFO, "[{0}] Pre Eject \t{1}", m_strServerName, System.Environment.TickCount);
                    chanCtrl.Eject();
                    Log(LogType.RUNINFO, "[{0}] Post Eject \t{1}", m_strServerName, System.Environment.TickCount);

                    // After the eject call, the method waits first for the clip to unload and then
                    // for the "Eject" status; if either wait fails, it returns false.
                    if (!WaitForClipUnloaded(chanIndex))
                        return false;

                    if (!WaitForStatus(chanIndex, "Eject"))
                        return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                Log(LogType.RUNERROR, "[{0}] Eject [{1}] -> Exception [{2}]", m_strServerName, chanIndex, ex.ToString());
                return false;
            }
        }

        public bool EjectBefChangeChannelMode(int chanIndex)
        {
            try
            {
                // Unlike Eject, the controller is fetched before the loaded-clip check, so a
                // missing controller returns false even on an idle channel.
                ISimplePlayerRecorder chanCtrl = ControllerPool.Instance.GetController(chanIndex);
                if (chanCtrl == null) return false;

                if (GetCurrentLoadedClipName(chanIndex) != string.Empty)
                {
                    Log(LogType.RUNINFO, "[{0}] Pre Eject \t{1}", m_strServerName, System.Environment.TickCount);
                    chanCtrl.Eject();
                    Log(LogType.RUNINFO, "[{0}] Post Eject \t{1}", m_strServerName, System.Environment.TickCount);

                    if (!WaitForClipUnloaded(chanIndex))
                        return false;

                    if (!WaitForStatus(chanIndex, "Eject"))
                        return false;

                    // A fixed 500 ms pause blocks the calling thread after a successful eject,
                    // before the channel mode is changed.
                    Thread.Sleep(500);
                }

                return true;
            }
            catch (Exception ex)
            {
                // The log label reads "Eject", so failures here look the same as failures from
                // Eject in the log.
                Log(LogType.RUNERROR, "[{0}] Eject [{1}] -> Exception [{2}]", m_strServerName, chanIndex, ex.ToString());
                return false;
            }
        }

        public bool RemoveVideoTrack(string strClip)
        {
            ISimpleEditor pClipEditor = null;
            try
            {
                // The clip name is replaced by its URI, so the error log reports the URI form.
                strClip = GetURI(strClip);

                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null) return false;

                pClipEditor = mediaMgr.CreateEditor(strClip);

                if (pClipEditor == null)
                    return false;

                // Use track editor interface to remove the video track
                ITrackEditor pITrackEditor = (ITrackEditor)pClipEditor;

                string strXmlOut;
                pClipEditor.GetXml("", out strXmlOut);

                List<CSTrackInfo> lTrackIDAndType = ReadCSTrackInfor(strXmlOut);

                if (lTrackIDAndType.Count > 0)
                {
                    foreach (CSTrackInfo trackInfo in lTrackIDAndType)
                    {
                        // Only video tracks numbered 1 are deleted; RemoveKeyTrack handles number
                        // 2.
                        if (trackInfo.IsVideoTrack && trackInfo.TrackNumber == 1)
                        {
                            System.Console.WriteLine("Track type: {0}  number: {1}  ID: {2}", trackInfo.TrackType, trackInfo.TrackNumber, trackInfo.TrackId);
                            System.Console.WriteLine("Delete track {0}", trackInfo.TrackId);
                            pITrackEditor.DeleteTrack(trackInfo.TrackId);
                            System.Console.WriteLine();
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Log(LogType.RUNERROR, "[{0}] RemoveVideoTrack [{1}] -> Exception [{2}]", m_strServerName, strClip, ex.ToString());
                return false;
            }
            finally
            {
                if (pClipEditor != null)
                    CloseSimpleEditor(pClipEditor);
            }
        }

        /// ############################
        /// #  Clone                   #
        /// ############################
        public bool CopyClip(string strClip, string newStrClip)
        {
            // Check if old clip exists
            if (!IsClipExist(strClip))
                return false;

            try
            {
                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null) return false;

                // Check if new clip already exists
                if (mediaMgr.AssetExists(GetURI(newStrClip)))
                {
                    // An existing target is deleted before copying, so if CopyAsset then fails,
                    // the old target is already gone and false is returned.
                    Log(LogType.RUNINFO, "[{0}] Pre DeleteAsset [{1}]\t{2}", m_strServerName, newStrClip, System.Environment.TickCount);
                    mediaMgr.DeleteAsset(GetURI(newStrClip));
                    Log(LogType.RUNINFO, "[{0}] Post DeleteAsset [{1}]\t{2}", m_strServerName, newStrClip, System.Environment.TickCount);
                }

                Log(LogType.RUNINFO, "[{0}] Pre CopyAsset [{1}][{2}]\t{3}", m_strServerName, strClip, newStrClip, System.Environment.TickCount);
                // Both names are converted to URIs; the source was checked to exist before the
                // try.
                mediaMgr.CopyAsset(GetURI(strClip), GetURI(newStrClip));
                Log(LogType.RUNINFO, "[{0}] Post CopyAsset [{1}][{2}]\t{3}", m_strServerName, strClip, newStrClip, System.Environment.TickCount);

                return true;
            }
            catch (Exception ex)
            {
                Log(LogType.RUNERROR, "[{0}] CopyClip [{1}][{2}] -> Exception [{3}]", m_strServerName, strClip, newStrClip, ex.ToString());
                return false;
            }
        }

        /// ############################
        /// #  Channel Settings        #
        /// ############################
        public bool SetChannelToFastCue(int chanIndex)
        {
            try
            {
                ISimplePlayerRecorder chanCtrl = ControllerPool.Instance.GetController(chanIndex);
                if (chanCtrl == null) return false;

                Log(LogType.RUNINFO, "[{0}] Pre SetChannelProperty [{1}][{2}]\t{3}", m_strServerName, "fastcue", "true", System.Environment.TickCount);
                // The property is set on every call, with no check of its current value and no
                // eject.
                chanCtrl.SetChannelProperty("fastcue", "true");
                Log(LogType.RUNINFO, "[{0}] Post SetChannelProperty [{1}][{2}]\t{3}", m_strServerName, "fastcue", "true", System.Environment.TickCount);

                return true;
            }
            catch (Exception ex)
            {
                Log(LogType.RUNERROR, "[{0}] SetChannelToFastCue [{1}] -> Exception [{2}]", m_strServerName, chanIndex, ex.ToString());
                return false;
            }
        }

        public bool SetChannelToDefault(int chanIndex)
        {
            try
            {
                // The channel is left alone, and true is returned, when it is already in the
                // default mode.
                if (!IsChannelDefault(chanIndex))
                {
                    ISimplePlayerRecorder chanCtrl = ControllerPool.Instance.GetController(chanIndex);
                    if (chanCtrl == null) return false;

                    // This uses plain Eject without the 500 ms pause; if ejecting fails, the mode
                    // stays unchanged and false is returned.
                    if (!Eject(chanIndex))
                        return false;

                    Log(LogType.RUNINFO, "[{0}] Pre SetChannelProperty [{1}][{2}]\t{3}", m_strServerName, "channelDef", "Default", System.Environment.TickCount);
                    chanCtrl.SetChannelProperty("channelDef", "Default");
                    Log(LogType.RUNINFO, "[{0}] Post SetChannelProperty [{1}][{2}]\t{3}", m_strServerName, "channelDef", "Default", System.Environment.TickCount);
                }

                return true;
            }
            catch (Exception ex)
            {
                Log(LogType.RUNERROR, "[{0}] SetChannelToDefault [{1}] -> Exception [{2}]", m_strServerName, chanIndex, ex.ToString());
                return false;
            }
        }

        public bool SetChannelToPlayer(int chanIndex)
        {
            try
            {
                // The channel is left alone, and true is returned, when it is already a player.
                if (!IsChannelPlayer(chanIndex))
                {
                    ISimplePlayerRecorder chanCtrl = ControllerPool.Instance.GetController(chanIndex);
                    if (chanCtrl == null) return false;
                    
                    // This uses EjectBefChangeChannelMode, which adds a 500 ms pause after
                    // ejecting, before switching the mode to KeyFillPlayer.
                    if (!EjectBefChangeChannelMode(chanIndex))
                        return false;

                    Log(LogType.RUNINFO, "[{0}] Pre SetChannelProperty [{1}][{2}]\t{3}", m_strServerName, "channelDef", "KeyFillPlayer", System.Environment.TickCount);
                    chanCtrl.SetChannelProperty("channelDef", "KeyFillPlayer");
                    Log(LogType.RUNINFO, "[{0}] Post SetChannelProperty [{1}][{2}]\t{3}", m_strServerName, "channelDef", "KeyFillPlayer", System.Environment.TickCount);
                }

                return true;
            }
            catch (Exception ex)
            {
                Log(LogType.RUNERROR, "[{0}] SetChannelToPlayer [{1}] -> Exception [{2}]", m_strServerName, chanIndex, ex.ToString());
                return false;
            }
        }
    }
}
