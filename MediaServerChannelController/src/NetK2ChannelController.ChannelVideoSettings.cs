/*
 * Reads and changes per-channel video settings on a media server through two separate routes. Live
 * channel state goes through a player/recorder object fetched by index from
 * ControllerPool.Instance, or through a channel-status object created from the app server
 * interface and closed in a finally block. Stored configuration is read and written with XPath
 * queries through GetXmlAttributeValue, Exists and PutXmlAttributeValue. Every XPath finds the
 * channel's component by matching the id referenced from the Channel element that carries the
 * given channelIndex. Failures are caught and logged, then reported as false, an empty string or
 * zero instead of being thrown.
 */
using System;


using MediaServerSdk.Control;
using MediaServerSdk.AppServer;
using MediaServerSdk.MediaMgr;
using MediaServerSdk.Editor;
using MediaServerSdk.Status;
using MediaServerSdk.ChanStatus;
using MediaServerSdk.TransferQueue;
using MediaServerSdk.ConfigMgr;

namespace MediaServerChannelController
{
    public partial class NetK2ChannelController : MediaServerChannelController
    {
        /// <summary>
        /// Switches a channel to the "KeyFillRecorder" channel definition. Returns true when the
        /// channel is already a recorder, with nothing touched, and also after a successful switch.
        /// Returns false when no controller exists for the index, when the eject step fails, or
        /// when an exception is thrown.
        /// </summary>
        public bool SetChannelToRecorder(int chanIndex)
        {
            bool    bOK = false;
            try
            {
                // Without this check every call would go through EjectBefChangeChannelMode, even
                // when the channel already has the wanted mode.
                if (IsChannelRecorder(chanIndex) == false)
                {
                    ISimplePlayerRecorder recorder = ControllerPool.Instance.GetController(chanIndex);
                    if (recorder == null)
                            return false;
                    // The eject has to succeed before the channel definition changes. A false
                    // result returns at once and leaves channelDef as it was.
                    if (EjectBefChangeChannelMode(chanIndex) == false)
                            return false;
                    // Each Pre/Post log pair stamps Environment.TickCount around one SDK call, so
                    // the difference between the two stamps is the call's duration in
                    // milliseconds.
                    Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_VERBOSE, "[{0}] Pre SetChannelProperty [{1}][{2}]\t{3}", m_strServerName, "channelDef", "KeyFillRecorder", Environment.TickCount);
                    recorder.SetChannelProperty("channelDef", "KeyFillRecorder");
                    Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_VERBOSE, "[{0}] Post SetChannelProperty [{1}][{2}]\t{3}", m_strServerName, "channelDef", "KeyFillRecorder", Environment.TickCount);
                }
                // Reached both on the already-a-recorder path and after the property has been set.
                bOK = true;
            }
            catch (System.Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] SetChannelToRecorder [{1}] -> Exception [{2}]",  m_strServerName, chanIndex, e.ToString());
            }
            return bOK;
        }
        
        /// <summary>
        /// Returns the channel's "assetUri" status value. Returns an empty string when the app
        /// server interface or the status object cannot be obtained, or when an exception occurs. A
        /// null status value passes the string cast and is returned as null, while a value of any
        /// other type throws InvalidCastException, which is caught and gives "".
        /// </summary>
        public string GetCurrentLoadedClipName(int chanIndex)
        {
            string     strLoadedClipName = "";
            // Declared outside the try so the finally block can see it and close it on every exit
            // path.
            IChanStatus chanStatus = null;
            try
            {
                IAppServer appServer = GetAppServerInterface();
                if (appServer == null)
                {
                    return strLoadedClipName; 
                }
                // A new status object is created for each query. That is why every query method
                // here has to release it in its finally block.
                chanStatus = appServer.CreateChanStatus(m_strAppName, chanIndex);
                if (chanStatus == null)
                {
                    return strLoadedClipName; 
                }
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_VERBOSE, "[{0}] Pre GetStatus [assetUri]\t{1}", m_strServerName, Environment.TickCount);
                strLoadedClipName = (string)chanStatus.GetStatus("assetUri");
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_VERBOSE, "[{0}] Post GetStatus [assetUri]\t{1}", m_strServerName, Environment.TickCount);
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] GetCurrentLoadedClip -> Exception [{1}]", m_strServerName, e.ToString());
            }
            finally
            {
                // Runs on the normal return, on the early returns that follow creation and on
                // caught exceptions. Each status object created above is closed exactly once.
                if (chanStatus != null)
                {
                    CloseChanStatus(chanStatus);
                }
            }
            return strLoadedClipName;
        }

        /// <summary>
        /// Uses the try-pattern: the return value says whether the query succeeded, and status
        /// holds the result only when it is true. On any failure status keeps the false it was
        /// given first, so callers must check the return value before trusting status.
        /// </summary>
        public bool GetReferencePresentStatus(int chanIndex, out bool status)
        {
            status = false;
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
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_VERBOSE, "[{0}] Pre GetStatus [referencepresent]\t{1}", m_strServerName, Environment.TickCount);
                // The unboxing cast throws if the status value is null or is not a boxed bool. The
                // catch turns that into a false return, and status stays false.
                status = (bool)chanStatus.GetStatus("referencepresent");
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_VERBOSE, "[{0}] Post GetStatus [referencepresent]\t{1}", m_strServerName, Environment.TickCount);
                return true;
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] GetReferencePresentStatus [referencepresent] -> Exception [{1}]", m_strServerName, e.ToString());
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

        /// <summary>
        /// Same create-query-close sequence and try-pattern as GetReferencePresentStatus, applied
        /// to the "referencelocked" status key.
        /// </summary>
        public bool GetReferenceLockedStatus(int chanIndex, out bool status)
        {
            status = false;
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
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_VERBOSE, "[{0}] Pre GetStatus [referencelocked]\t{1}", m_strServerName, Environment.TickCount);
                // As with the other boolean status reads, a missing or non-bool value makes the
                // cast throw, and the method then returns false.
                status = (bool)chanStatus.GetStatus("referencelocked");
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_VERBOSE, "[{0}] Post GetStatus [referencelocked]\t{1}", m_strServerName, Environment.TickCount); 
                return true;
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] GetReferenceLockedStatus [referencelocked] -> Exception [{1}]", m_strServerName, e.ToString());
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

        /// <summary>
        /// Same try-pattern as the other boolean status queries, for the "ancvitcpresent" key.
        /// status is false whenever the method returns false.
        /// </summary>
        public bool GetANCVITCPresentStatus(int chanIndex, out bool status)
        {
            status = false;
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
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_VERBOSE, "[{0}] Pre GetStatus [ancvitcpresent]\t{1}", m_strServerName, Environment.TickCount);
                status = (bool)chanStatus.GetStatus("ancvitcpresent");
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_VERBOSE, "[{0}] Post GetStatus [ancvitcpresent]\t{1}", m_strServerName, Environment.TickCount); 
                return true;
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}]] GetAncVITCPresentStatus [ancvitcpresent] -> Exception [{1}]", m_strServerName, e.ToString());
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

        /// <summary>
        /// Same try-pattern as the other boolean status queries, for the "ancltcpresent" key. A
        /// fresh status object is created and closed on each call.
        /// </summary>
        public bool GetANCLTCPresentStatus(int chanIndex, out bool status)
        {
            status = false;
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
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_VERBOSE, "[{0}] Pre GetStatus [ancltcpresent]\t{1}", m_strServerName, Environment.TickCount);
                status = (bool)chanStatus.GetStatus("ancltcpresent");
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_VERBOSE, "[{0}] Post GetStatus [ancltcpresent]\t{1}", m_strServerName, Environment.TickCount);
                return true;
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] GetANCLTCPresentStatus [ancltcpresent] -> Exception [{1}]", m_strServerName, e.ToString());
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

        public string GetAspectRatioConversionMode(int chanIndex)
        {
            string retAspectRatioConversionMode = "";
            try
            {
                string xPath = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/@aspectRatioConversion", chanIndex);
                retAspectRatioConversionMode = GetXmlAttributeValue(xPath);
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] GetAspectRatioConversionMode -> Exception [{1}]", m_strServerName, e.ToString());
            }
            return retAspectRatioConversionMode;
        }

        /// <summary>
        /// Same VideoOutput lookup as GetAspectRatioConversionMode, returning the stillPlayMode
        /// attribute, or "" when an exception is thrown.
        /// </summary>
        public string GetStillPlayMode(int chanIndex)
        {
            string retStillPlayMode = "";
            try
            {
                string xPath = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/@stillPlayMode", chanIndex);
                retStillPlayMode = GetXmlAttributeValue(xPath);
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] GetStillPlayMode -> Exception [{1}]", m_strServerName, e.ToString());
            }
            return retStillPlayMode;
        }

        /// <summary>
        /// Same VideoOutput lookup, returning the testMode attribute, or "" when an exception is
        /// thrown.
        /// </summary>
        public string GetTestMode(int chanIndex)
        {
            string retTestMode = "";
            try
            {
                string xPath = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/@testMode", chanIndex);
                retTestMode = GetXmlAttributeValue(xPath);
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] GetTestMode -> Exception [{1}]", m_strServerName, e.ToString());
            }
            return retTestMode;
        }

        /// <summary>
        /// Reads line1 from the VideoOutputVitc child of the channel's VideoOutput. Convert.ToInt32
        /// turns a null string into 0, and a non-numeric string throws FormatException, which is
        /// caught and also yields 0. A result of 0 therefore cannot tell a stored "0" apart from a
        /// failed read.
        /// </summary>
        public int GetVITCLine1(int chanIndex)
        {
            int retVITCLine1 = 0;
            try
            {
                string xPath = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/VideoOutputVitc/@line1", chanIndex);
                retVITCLine1 = Convert.ToInt32(GetXmlAttributeValue(xPath));
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] GetVITCLine1 -> Exception [{1}]", m_strServerName, e.ToString());
            }
            return retVITCLine1;
        }

        /// <summary>
        /// Same as GetVITCLine1 but for the line2 attribute. 0 is returned both for a stored zero
        /// and for any failed read or parse.
        /// </summary>
        public int GetVITCLine2(int chanIndex)
        {
            int retVITCLine2 = 0;
            try
            {
                string xPath = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/VideoOutputVitc/@line2", chanIndex);
                retVITCLine2 = Convert.ToInt32(GetXmlAttributeValue(xPath));
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] GetVITCLine2 -> Exception [{1}]", m_strServerName, e.ToString());
            }
            return retVITCLine2;
        }

        /// <summary>
        /// Reads videoSampleOffset from the VideoOutputTiming child of the channel's VideoOutput.
        /// Failures yield 0, the same way as in the VITC line getters.
        /// </summary>
        public int GetVideoSampleOffset(int chanIndex)
        {
            int retVideoSampleOffset = 0;
            try
            {
                string xPath = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/VideoOutputTiming/@videoSampleOffset", chanIndex);
                retVideoSampleOffset = Convert.ToInt32(GetXmlAttributeValue(xPath));
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] GetVideoSampleOffset -> Exception [{1}]", m_strServerName, e.ToString());
            }
            return retVideoSampleOffset;
        }

        /// <summary>
        /// Reads videoLineOffset from VideoOutputTiming. Failures yield 0, so 0 is ambiguous here
        /// as well.
        /// </summary>
        public int GetVideoLineOffset(int chanIndex)
        {
            int retVideoLineOffset = 0;
            try
            {
                string xPath = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/VideoOutputTiming/@videoLineOffset", chanIndex);
                retVideoLineOffset = Convert.ToInt32(GetXmlAttributeValue(xPath));
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] GetVideoLineOffset -> Exception [{1}]", m_strServerName, e.ToString());
            }
            return retVideoLineOffset;
        }

        /// <summary>
        /// Reads the "timermode" channel property and turns its string form into ETimerMode with
        /// Enum.Parse. On any failure eTM stays TIMER_LTC and the method returns false.
        /// </summary>
        public bool GetTimecodeSource(int chanIndex, out MediaServerChannelControllerGlobals.ETimerMode eTM)
        {
            bool    bOK = false; 
            eTM = MediaServerChannelControllerGlobals.ETimerMode.TIMER_LTC;
            try
            {
                ISimplePlayerRecorder playerRecorder = ControllerPool.Instance.GetController(chanIndex);
                if (playerRecorder == null)
                        return false;
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_VERBOSE, "[{0}] Pre GetChannelProperty [{1}]\t{2}", m_strServerName, "timermode", Environment.TickCount);
                // Enum.Parse accepts a member name or a numeric string. SetTimecodeSource stores
                // the integer value, so a stored 1 comes back as "1" and parses to the member
                // whose value is 1. A numeric string parses even when no member has that value. A
                // null property makes ToString throw, which is caught.
                eTM = (MediaServerChannelControllerGlobals.ETimerMode)Enum.Parse(typeof(MediaServerChannelControllerGlobals.ETimerMode), playerRecorder.GetChannelProperty("timermode").ToString());
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_VERBOSE, "[{0}] Post GetChannelProperty [{1}]\t{2}", m_strServerName, "timermode", Environment.TickCount);
                bOK = true;
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] GetTimecodeSource [{1}] -> Exception [{2}]", m_strServerName, chanIndex, e.ToString());
            }
            return bOK;
        }

        /// <summary>
        /// Reads the "ltctimerinput" channel property, which is stored as text, and maps it back to
        /// ELTCTimerMode. This is the reverse of the mapping in SetLTCTimecodeSource.
        /// </summary>
        public bool GetLTCTimecodeSource(int chanIndex, out MediaServerChannelControllerGlobals.ELTCTimerMode eTM)
        {
            bool    bOK = false;
            eTM = MediaServerChannelControllerGlobals.ELTCTimerMode.MTMODE_LTC;
            try
            {
                ISimplePlayerRecorder playerRecorder = ControllerPool.Instance.GetController(chanIndex);
                if (playerRecorder == null)
                        return false;
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_VERBOSE, "[{0}] Pre GetChannelProperty [{1}]\t{2}", m_strServerName, "ltctimerinput", Environment.TickCount);
                string strLTCTimerInput = (string)playerRecorder.GetChannelProperty("ltctimerinput");
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_VERBOSE, "[{0}] Post GetChannelProperty [{1}]\t{2}", m_strServerName, "ltctimerinput", Environment.TickCount);
                // The comparison ignores case, so "ancltc" maps to MTMODE_ANCLTC. Any other string
                // matches no case, leaves eTM at MTMODE_LTC and still returns true. A null
                // property makes ToUpper throw, and the method returns false.
                switch (strLTCTimerInput.ToUpper())
                {
                        case "LTC":
                                eTM = MediaServerChannelControllerGlobals.ELTCTimerMode.MTMODE_LTC;
                                break;
                        case "ANCLTC":
                                eTM = MediaServerChannelControllerGlobals.ELTCTimerMode.MTMODE_ANCLTC;
                                break;
                }
                bOK = true;
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] GetLTCTimecodeSource [{1}] -> Exception [{2}]", m_strServerName, chanIndex, e.ToString());
            }
            return bOK;
        }

        /// <summary>
        /// Writes aspectRatioConversion on the channel's VideoOutput element, but only if that
        /// attribute already exists. A missing attribute is not created, and the method still
        /// returns true, so true means "no error" rather than "value written". It returns false
        /// only when an exception is thrown.
        /// </summary>
        public bool SetAspectRatioConversionMode(int chanIndex, string aspectRatioConversionMode)
        {
            try
            {
                // This path selects the element itself, not the attribute.
                // "/@aspectRatioConversion" is appended only for the existence check, and
                // PutXmlAttributeValue receives the element path and the attribute name
                // separately.
                string xPath = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]", chanIndex);
                string attrib = "aspectRatioConversion"; 
                if (Exists(xPath+"/@"+attrib))
                {
                    PutXmlAttributeValue(xPath, attrib , aspectRatioConversionMode);
                }
                return true;
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] SetAspectRatioConversionMode -> Exception [{1}]", m_strServerName, e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Same conditional write as SetAspectRatioConversionMode, for stillPlayMode. Returns true
        /// even when the attribute is missing and nothing is written.
        /// </summary>
        public bool SetStillPlayMode(int chanIndex, string stillPlayMode)
        {
            try
            {
                string xPath = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]", chanIndex);
                string attrib = "stillPlayMode";
                if (Exists(xPath + "/@" + attrib))
                {
                    PutXmlAttributeValue(xPath, attrib, stillPlayMode);
                }
                return true;
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] SetStillPlayMode -> Exception [{1}]", m_strServerName, e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Same conditional write, for testMode. Only an exception produces false.
        /// </summary>
        public bool SetTestMode(int chanIndex, string testMode)
        {
            try
            {
                string xPath = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]", chanIndex);
                string attrib = "testMode";
                if (Exists(xPath + "/@" + attrib))
                {
                    PutXmlAttributeValue(xPath, attrib, testMode);
                }
                return true;
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] SetTestMode -> Exception [{1}]", m_strServerName, e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Writes line1 on the VideoOutputVitc element only when the attribute already exists. The
        /// integer is passed to PutXmlAttributeValue as it is. A missing attribute still gives
        /// true.
        /// </summary>
        public bool SetVITCLine1(int chanIndex, int vitcLine1)
        {
            try
            {
                string xPath = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/VideoOutputVitc", chanIndex);
                string attrib = "line1";
                if (Exists(xPath + "/@" + attrib))
                {
                    PutXmlAttributeValue(xPath, attrib, vitcLine1);
                }
                return true;
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] SetVITCLine1 -> Exception [{1}]", m_strServerName, e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Same as SetVITCLine1 for the line2 attribute. This is the counterpart of GetVITCLine2.
        /// </summary>
        public bool SetVITCLine2(int chanIndex, int vitcLine2)
        {
            try
            {
                string xPath = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/VideoOutputVitc", chanIndex);
                string attrib = "line2";
                if (Exists(xPath + "/@" + attrib))
                {
                    PutXmlAttributeValue(xPath, attrib, vitcLine2);
                }
                return true;
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] SetVITCLine2 -> Exception [{1}]", m_strServerName, e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Conditionally writes videoSampleOffset on VideoOutputTiming, the element
        /// GetVideoSampleOffset reads from. Returns true when nothing is written because the
        /// attribute is missing.
        /// </summary>
        public bool SetVideoSampleOffset(int chanIndex, int sampleOffset)
        {
            try
            {
                string xPath = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/VideoOutputTiming", chanIndex);
                string attrib = "videoSampleOffset";
                if (Exists(xPath + "/@" + attrib))
                {
                    PutXmlAttributeValue(xPath, attrib, sampleOffset);
                }
                return true;
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] SetVideoSampleOffset -> Exception [{1}]", m_strServerName, e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Conditionally writes videoLineOffset on VideoOutputTiming. This is the counterpart of
        /// GetVideoLineOffset, and it returns false only on an exception.
        /// </summary>
        public bool SetVideoLineOffset(int chanIndex, int lineOffset)
        {
            try
            {
                string xPath = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/VideoOutputTiming", chanIndex);
                string attrib = "videoLineOffset";
                if (Exists(xPath + "/@" + attrib))
                {
                    PutXmlAttributeValue(xPath, attrib, lineOffset);
                }
                return true;
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] SetVideoLineOffset -> Exception [{1}]", m_strServerName, e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Stores the timer mode as the enum's integer value in the "timermode" channel property.
        /// GetTimecodeSource parses that value back from its numeric string form. Returns false
        /// when no controller exists for the index or the property set throws.
        /// </summary>
        public bool SetTimecodeSource(int chanIndex, MediaServerChannelControllerGlobals.ETimerMode eTM)
        {
            bool    bOK = false;
            try
            {
                ISimplePlayerRecorder playerRecorder = ControllerPool.Instance.GetController(chanIndex);
                if (playerRecorder == null)
                        return false;
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_VERBOSE, "[{0}] Pre SetChannelProperty [{1}]\t{2}", m_strServerName, "timermode", Environment.TickCount);
                playerRecorder.SetChannelProperty("timermode", ((int)eTM));
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_VERBOSE, "[{0}] Post SetChannelProperty [{1}]\t{2}", m_strServerName, "timermode", Environment.TickCount);
                bOK = true;
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] SetTimecodeSource [{1}] -> Exception [{2}]", m_strServerName, chanIndex, e.ToString());
            }
            return bOK;
        }

        /// <summary>
        /// Converts the enum to the text form stored in "ltctimerinput", which GetLTCTimecodeSource
        /// reads back without regard to case. Returns false when there is no controller or the set
        /// throws.
        /// </summary>
        public bool SetLTCTimecodeSource(int chanIndex, MediaServerChannelControllerGlobals.ELTCTimerMode eTM)
        {
            bool    bOK = false;
            try
            {
                ISimplePlayerRecorder playerRecorder = ControllerPool.Instance.GetController(chanIndex);
                if (playerRecorder == null)
                        return false;
                string val; 
                switch (eTM)
                {
                        case MediaServerChannelControllerGlobals.ELTCTimerMode.MTMODE_LTC:
                                val = "LTC";
                                break;
                        case MediaServerChannelControllerGlobals.ELTCTimerMode.MTMODE_ANCLTC:
                                val = "ANCLTC";
                                break;
                        // Any value outside the two named members, such as an integer cast to the
                        // enum, is stored as "LTC", which matches what the getter assumes by
                        // default.
                        default:
                                val = "LTC";
                                break;
                }
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_VERBOSE, "[{0}] Pre SetChannelProperty [{1}]\t{2}", m_strServerName, "ltctimerinput", Environment.TickCount);
                playerRecorder.SetChannelProperty("ltctimerinput", val);
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_VERBOSE, "[{0}] Post SetChannelProperty [{1}]\t{2}", m_strServerName, "ltctimerinput", Environment.TickCount);
                bOK = true;
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] SetLTCTimecodeSource [{1}] -> Exception [{2}]", m_strServerName, chanIndex, e.ToString());
            }
            return bOK;
        }

        /// <summary>
        /// Sets the E-to-E playback flag. When the controller already reports the requested value,
        /// nothing is written and the method returns true at once.
        /// </summary>
        public bool SetEEMode(int chanIndex, bool bOn)
        {
            bool    bOK = false;
            try
            {
                ISimplePlayerRecorder playerRecorder = ControllerPool.Instance.GetController(chanIndex);
                if (playerRecorder == null)
                        return false;
                // Comparing first avoids a write, and its logged timing, when the flag already has
                // the requested value.
                if (playerRecorder.PlaybackEtoE != bOn)
                {
                    Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_VERBOSE, "[{0}] Pre PlaybackEtoE\t{1}", m_strServerName, Environment.TickCount);
                    playerRecorder.PlaybackEtoE = bOn;
                    Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_VERBOSE, "[{0}] Post PlaybackEtoE\t{1}", m_strServerName, Environment.TickCount);
                    // Reads the flag back after the write. If the controller did not take the
                    // value, the method returns false rather than reporting success.
                    if (playerRecorder.PlaybackEtoE != bOn)
                        return false;
                }
                bOK = true;
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] SetEEMode -> Exception [{1}]", m_strServerName, e.ToString());
            }
            return bOK;
        }
        
        /// <summary>
        /// Same lookup shape as the output getters, but through VideoInputComponent to the matching
        /// VideoInput element, returning videoInputFormat. Returns string.Empty when an exception
        /// is thrown.
        /// </summary>
        public string GetVideoInputFormat(int chanIndex)
        {
            string retVideoInputFormat = string.Empty;
            try
            {
                string xPath = string.Format("//VideoInput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoInputComponent/@id]/@videoInputFormat", chanIndex);
                retVideoInputFormat = GetXmlAttributeValue(xPath);
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] GetVideoInputFormat -> Exception [{1}]", m_strServerName, e.ToString());
            }
            return retVideoInputFormat;
        }

        /// <summary>
        /// Writes videoInputFormat on the channel's VideoInput element only when the attribute
        /// exists. As with the output setters, true covers the case where nothing was written.
        /// </summary>
        public bool SetVideoInputFormat(int chanIndex, string videoInputFormat)
        {
            try
            {
                string xPath = string.Format("//VideoInput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoInputComponent/@id]", chanIndex);
                string attrib = "videoInputFormat";
                if (Exists(xPath + "/@" + attrib))
                {
                    PutXmlAttributeValue(xPath, attrib, videoInputFormat);
                }
                return true;
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] SetVideoInputFormat -> Exception [{1}]", m_strServerName, e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns true when the channel's VideoInputFormat element has a Format525_29_97Hz_2To1 or
        /// a Format625_25Hz_2To1 child. Only the presence of the element is tested, not its
        /// content. Returns false when neither exists or an exception occurs.
        /// </summary>
        public bool HasInputFormatPAL(int chanIndex)
        {
            try
            {
                string xPath1 = string.Format("//VideoInput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoInputComponent/@id]/VideoInputFormat/Format525_29_97Hz_2To1", chanIndex);
                string xPath2 = string.Format("//VideoInput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoInputComponent/@id]/VideoInputFormat/Format625_25Hz_2To1", chanIndex);
                // The || short-circuits, so the second query runs only when the first element is
                // absent.
                if (Exists(xPath1) || Exists(xPath2))
                    return true;
                return false;
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] HasInputFormatPAL -> Exception [{1}]", m_strServerName, e.ToString());
            }
            return false;
        }

        /// <summary>
        /// Same presence test under VideoInputFormat, for the Format720_59_94Hz_1To1 and
        /// Format720_50Hz_1To1 elements.
        /// </summary>
        public bool HasInputFormat720p(int chanIndex)
        {
            try
            {
                string xPath1 = string.Format("//VideoInput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoInputComponent/@id]/VideoInputFormat/Format720_59_94Hz_1To1", chanIndex);
                string xPath2 = string.Format("//VideoInput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoInputComponent/@id]/VideoInputFormat/Format720_50Hz_1To1", chanIndex);
                if (Exists(xPath1) || Exists(xPath2))
                    return true;
                return false;
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] HasInputFormat720p -> Exception [{1}]", m_strServerName, e.ToString());
            }
            return false;
        }

        /// <summary>
        /// Same presence test under VideoInputFormat, for the Format1080_29_97Hz_2To1 and
        /// Format1080_25Hz_2To1 elements.
        /// </summary>
        public bool HasInputFormat1080i(int chanIndex)
        {
            try
            {
                string xPath1 = string.Format("//VideoInput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoInputComponent/@id]/VideoInputFormat/Format1080_29_97Hz_2To1", chanIndex);
                string xPath2 = string.Format("//VideoInput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoInputComponent/@id]/VideoInputFormat/Format1080_25Hz_2To1", chanIndex);
                if (Exists(xPath1) || Exists(xPath2))
                    return true;
                return false;
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] HasInputFormat1080i -> Exception [{1}]", m_strServerName, e.ToString());
            }
            return false;
        }

        /// <summary>
        /// Same presence test under VideoInputFormat, for the Format1080_59_94Hz_1To1 and
        /// Format1080_50Hz_1To1 elements.
        /// </summary>
        public bool HasInputFormat1080p(int chanIndex)
        {
            try
            {
                string xPath1 = string.Format("//VideoInput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoInputComponent/@id]/VideoInputFormat/Format1080_59_94Hz_1To1", chanIndex);
                string xPath2 = string.Format("//VideoInput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoInputComponent/@id]/VideoInputFormat/Format1080_50Hz_1To1", chanIndex);
                if (Exists(xPath1) || Exists(xPath2))
                    return true;
                return false;
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] HasInputFormat1080i -> Exception [{1}]", m_strServerName, e.ToString());
            }
            return false;
        }

        /// <summary>
        /// Output-side counterpart of HasInputFormatPAL. It checks the same two element names under
        /// VideoOutputFormat of the channel's VideoOutput and returns false on any exception.
        /// </summary>
        public bool HasOutputFormatPAL(int chanIndex)
        {
            try
            {
                string xPath1 = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/VideoOutputFormat/Format525_29_97Hz_2To1", chanIndex);
                string xPath2 = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/VideoOutputFormat/Format625_25Hz_2To1", chanIndex);
                if (Exists(xPath1) || Exists(xPath2))
                    return true;
                return false;
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] HasOutputFormatPAL -> Exception [{1}]", m_strServerName, e.ToString());
            }
            return false;
        }

        /// <summary>
        /// Checks for either Format720_59_94Hz_1To1 or Format720_50Hz_1To1 under VideoOutputFormat.
        /// </summary>
        public bool HasOutputFormat720p(int chanIndex)
        {
            try
            {
                string xPath1 = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/VideoOutputFormat/Format720_59_94Hz_1To1", chanIndex);
                string xPath2 = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/VideoOutputFormat/Format720_50Hz_1To1", chanIndex);
                if (Exists(xPath1) || Exists(xPath2))
                    return true;
                return false;
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] HasOutputFormat720p -> Exception [{1}]", m_strServerName, e.ToString());
            }
            return false;
        }

        /// <summary>
        /// Checks for either Format1080_29_97Hz_2To1 or Format1080_25Hz_2To1 under
        /// VideoOutputFormat.
        /// </summary>
        public bool HasOutputFormat1080i(int chanIndex)
        {
            try
            {
                string xPath1 = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/VideoOutputFormat/Format1080_29_97Hz_2To1", chanIndex);
                string xPath2 = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/VideoOutputFormat/Format1080_25Hz_2To1", chanIndex);
                if (Exists(xPath1) || Exists(xPath2))
                    return true;
                return false;
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] HasOutputFormat1080i -> Exception [{1}]", m_strServerName, e.ToString());
            }
            return false;
        }

        /// <summary>
        /// Checks for either Format1080_59_94Hz_1To1 or Format1080_50Hz_1To1 under
        /// VideoOutputFormat.
        /// </summary>
        public bool HasOutputFormat1080p(int chanIndex)
        {
            try
            {
                string xPath1 = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/VideoOutputFormat/Format1080_59_94Hz_1To1", chanIndex);
                string xPath2 = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/VideoOutputFormat/Format1080_50Hz_1To1", chanIndex);
                if (Exists(xPath1) || Exists(xPath2))
                    return true;
                return false;
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] HasOutputFormat1080i -> Exception [{1}]", m_strServerName, e.ToString());
            }
            return false;
        }

        /// <summary>
        /// Returns true when a VideoOutputInterpolation element exists for the channel's video
        /// output. Its attributes and content are not read, and any exception gives false.
        /// </summary>
        public bool HasVideoOutputInterpolation(int chanIndex)
        {
            try
            {
                string xPath = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/VideoOutputInterpolation", chanIndex);
                if (Exists(xPath))
                    return true;
                return false;
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] HasFormat1080i -> Exception [{1}]", m_strServerName, e.ToString());
            }
            return false;
        }

        /// <summary>
        /// Follows VideoCodecComponent to the matching VideoCodec element and returns its
        /// compressionFormat attribute. Returns string.Empty when an exception is thrown.
        /// </summary>
        public string GetCompressionFormat(int chanIndex)
        {
            string retCompFmt = string.Empty;
            try
            {
                string xPath = string.Format("//VideoCodec[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoCodecComponent/@id]/@compressionFormat", chanIndex);
                retCompFmt = GetXmlAttributeValue(xPath);
            }
            catch (Exception e)
            {
                Log(MediaServerChannelControllerGlobals.LogType.LOGTYPE_ERROR, "[{0}] GetCompressionFormat -> Exception [{1}]", m_strServerName, e.ToString());
            }
            return retCompFmt;
        }
    }
}
