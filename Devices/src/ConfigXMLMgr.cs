/*
 * Holds one in-memory XmlDocument of per-channel device settings and reads and edits it through
 * XPath queries. The constructor loads Summit_config.xml if it is present. LoadSummitConfigXML or
 * LoadSoloConfigXML later reload the document from a file chosen by the ClipStore board id and,
 * for Summit, the 1080p flag. Nearly every getter and setter starts at the Channel element with
 * the matching channelIndex, follows that channel's component id to the VideoOutput, VideoInput,
 * VideoCodec, TcCodec, TcGenerator or AncDataCodec element with that id, and ends at one attribute
 * or child. Getters go through GetXmlAttributeValue and fall back to an empty string, 0 or false,
 * while setters overwrite only attributes already present. Errors are logged through LogManager
 * and absorbed, and no member here saves the edited document back to disk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using LogNut;

namespace Devices
{
    public class ConfigXMLMgr
    {
        #region Definitions
      
         /// <summary>
         /// Bare file name of the file most recently chosen for loading, so File.Exists and
         /// XmlDocument.Load treat it as a relative path. Each load method overwrites it even when
         /// the chosen file turns out to be missing.
         /// </summary>
         private string xmlDocFilePath;                     // XML config file for device

        /// <summary>
        /// These file names are picked by the load methods according to the board id and, for
        /// Summit, the 1080p flag, as traced in LoadSummitConfigXML and LoadSoloConfigXML.
        /// </summary>
        private const string summitConfigXMLPath = "Summit_config.xml";
        private const string soloConfigXMLPath = "Solo_config.xml";
        private const string solo9BoardId0x62ConfigXMLPath = "Solo_9_BoardId0x62_config.xml";
        private const string solo9BoardId0x66ConfigXMLPath = "Solo_9_BoardId0x66_config.xml";
        private const string summit3gConfigXMLPath = "Summit_3G_config.xml";
        private const string summit93ConfigXMLPath = "Summit_93_config.xml";
        /// <summary>
        /// ClipStoreBoardId is compared with this value by both Is3GServer and LoadSoloConfigXML.
        /// The same id therefore selects the 3G Summit file or the 0x66 Solo file, depending on
        /// which load method runs.
        /// </summary>
        private const int Summit3GCODECboard = 102;         // boardId of Summit3G/Summit1080p CODEC board
        private const int Solo9BoardId0x62 = 98;             // boardId of Solo-9 (0x62 release)

        /// <summary>
        /// Every query and edit in this class works on this one document. No member here reassigns
        /// the field, so a reference obtained through Document stays the same instance after a
        /// reload.
        /// </summary>
        protected XmlDocument doc = new XmlDocument(); // The XML Document.
        #endregion

        #region Constructors
        /// <summary>
        /// Loads the Summit default file first, so a new manager can answer queries before either
        /// load method runs. If that file is absent the document stays empty and every getter
        /// returns its fallback value.
        /// </summary>
        public ConfigXMLMgr()
        {
            xmlDocFilePath = summitConfigXMLPath;
            try
            {
                // Checking first means a missing file is not treated as an error. Only a file that
                // exists but fails to load or parse reaches the catch.
                if (File.Exists(xmlDocFilePath))
                {
                    doc.Load(xmlDocFilePath);
                }
            }
            catch (Exception ex)
            {
                // The failure is logged and absorbed, so a bad file does not stop construction.
                LogManager.LogException(ex);
            }
        }

        #endregion

        #region LoadXML
        /// <summary>
        /// Loads Summit_config.xml file for Summit-based production servers.
        /// </summary>
        public void LoadSummitConfigXML()
        {
            try
            {
                // Picks the file from the board id. Board id 102 with 1080p enabled ends on
                // Summit_93_config.xml, 102 without 1080p gives Summit_3G_config.xml, and any
                // other id gives Summit_config.xml.
                xmlDocFilePath = Is3GServer ? summit3gConfigXMLPath : summitConfigXMLPath;

                // This override has to follow the line above, because it replaces the 3G choice
                // only when the 1080p flag is also set.
                if (Is3GServer && ClipStore.Instance.Is1080pEnabled)
                {
                    xmlDocFilePath = summit93ConfigXMLPath;
                }

                // Logged before the existence check, so the log names the chosen file even when it
                // is missing and nothing is loaded.
                LogManager.Log(string.Format("Loading {0} file for Summit",xmlDocFilePath));

                // When the chosen file is missing, the document keeps what it held before, such as
                // the contents loaded by the constructor.
                if (File.Exists(xmlDocFilePath))
                {
                    doc.Load(xmlDocFilePath);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Loads Solo_config.xml file, for Solo-based stand-alone systems.
        /// </summary>
        public void LoadSoloConfigXML()
        {
            // Chooses by board id alone and ignores the 1080p flag that LoadSummitConfigXML uses.
            // Id 102 selects Solo_9_BoardId0x66_config.xml, 98 selects
            // Solo_9_BoardId0x62_config.xml, and any other id, for example 0, falls back to
            // Solo_config.xml.
            try
            {
                // for Summit3G CODEC   note the config xml naming is different from boardId naming
                if (ClipStore.Instance.ClipStoreBoardId == Summit3GCODECboard)
                {
                    xmlDocFilePath = solo9BoardId0x66ConfigXMLPath;

                    // Each branch logs its own message along with the id it matched, so the log
                    // shows which branch ran.
                    LogManager.Log(string.Format("Loading {0} file for Summit3GCODECboard ClipstoreId {1}",
                                                 xmlDocFilePath, Summit3GCODECboard));
                }
                // basic Solo-9
                else if (ClipStore.Instance.ClipStoreBoardId == Solo9BoardId0x62)  
                {
                    xmlDocFilePath = solo9BoardId0x62ConfigXMLPath;

                    LogManager.Log(string.Format("Loading {0} file for Solo9BoardId0x62 ClipstoreId {1}",
                                                 xmlDocFilePath, Solo9BoardId0x62));
                }
                else
                {
                    xmlDocFilePath = soloConfigXMLPath;

                    // The fallback message logs the board id actually read from ClipStore, not a
                    // constant.
                    LogManager.Log(string.Format("Loading {0} file for Solo Config ClipstoreId {1}",
                                                 xmlDocFilePath, ClipStore.Instance.ClipStoreBoardId));
                }

                // Same rule as the Summit loader: a missing file leaves the current document
                // untouched.
                if (File.Exists(xmlDocFilePath))
                {
                    doc.Load(xmlDocFilePath);
                }

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion
        #region Helper Functions

        /// <summary>
        /// Returns the live document, not a copy. Edits made through it are seen by every getter
        /// here, and edits made by the setters here are seen by whoever holds it.
        /// </summary>
        public XmlDocument Document
        {
            get { return doc; }
        }

        /// <summary>
        /// Returns the first matching node in document order, or null when nothing matches. A
        /// malformed XPath expression throws inside SelectSingleNode, is logged, and also becomes
        /// null, so callers such as Exists cannot tell the two cases apart.
        /// </summary>
        private XmlNode GetXmlNode(string xmlPath)
        {
            try
            {
                return (doc.SelectSingleNode(xmlPath));
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return null;
        }

        /// <summary>
        /// Almost every getter uses this. When the path ends in an attribute, InnerText is that
        /// attribute's value, trimmed, so " x " comes back as "x". A missing node, a malformed path
        /// or any other error yields string.Empty, which is also what an attribute that is present
        /// but blank returns.
        /// </summary>
        public string GetXmlAttributeValue(string xmlPath)
        {
            try
            {
                XmlNode xntNode = doc.SelectSingleNode(xmlPath);

                if (xntNode != null)
                {
                    return xntNode.InnerText.Trim();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return string.Empty;
        }

        #endregion

        #region Video Output Methods

        /// <summary>
        /// Follows the channel's VideoOutputComponent id to the VideoOutput element with that id.
        /// For chanIndex 1 the filter becomes channelIndex="1". XPath compares the two id node-sets
        /// by value, so a VideoOutput matches when its id equals any VideoOutputComponent id under
        /// that channel, and only the first match in document order is read.
        /// </summary>
        public string GetAspectRatioConversionMode(int chanIndex)
        {
            string aspectRatioConversionMode = "";

            try
            {
                string xmlPath = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/@aspectRatioConversion";
                aspectRatioConversionMode = GetXmlAttributeValue(xmlPath);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return aspectRatioConversionMode;
        }

        /// <summary>
        /// Uses the same VideoOutput lookup as GetAspectRatioConversionMode but reads
        /// stillPlayMode. An absent attribute or channel gives an empty string.
        /// </summary>
        public string GetStillPlayMode(int chanIndex)
        {
            string stillPlayMode = "";

            try
            {
                string xmlPath = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/@stillPlayMode";
                stillPlayMode = GetXmlAttributeValue(xmlPath);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return stillPlayMode;
        }

        /// <summary>
        /// Reads the VideoOutput testMode attribute, which SetTestMode writes. SetAudioTestMode
        /// writes the separate testMode attributes on AudioOutput elements.
        /// </summary>
        public string GetTestMode(int chanIndex)
        {
            string testMode = "";

            try
            {
                string xmlPath = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/@testMode";
                testMode = GetXmlAttributeValue(xmlPath);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return testMode;
        }


        /// <summary>
        /// Reads line1 of the VideoOutputVitc child. A missing attribute comes back as an empty
        /// string, which Convert.ToInt32 rejects with a FormatException; the catch logs it and the
        /// method returns 0, the same as a stored "0". Text that is not a whole number, or is
        /// outside the Int32 range, also ends at 0.
        /// </summary>
        public int GetVITCLine1(int chanIndex)
        {
            int vitcLine1 = 0;

            try
            {
                string xmlPath = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/VideoOutputVitc/@line1";
                vitcLine1 = Convert.ToInt32(GetXmlAttributeValue(xmlPath));
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return vitcLine1;
        }

        /// <summary>
        /// Same conversion and fallback rules as GetVITCLine1, reading line2 instead.
        /// </summary>
        public int GetVITCLine2(int chanIndex)
        {
            int vitcLine2 = 0;

            try
            {
                string xmlPath = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/VideoOutputVitc/@line2";
                vitcLine2 = Convert.ToInt32(GetXmlAttributeValue(xmlPath));
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return vitcLine2;
        }

        /// <summary>
        /// Reads videoSampleOffset under VideoOutputTiming. A leading minus sign is accepted, so a
        /// negative offset written by SetVideoSampleOffset reads back as the same number.
        /// </summary>
        public int GetVideoSampleOffset(int chanIndex)
        {
            int sampleOffset = 0;

            try
            {
                string xmlPath = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/VideoOutputTiming/@videoSampleOffset";
                sampleOffset = Convert.ToInt32(GetXmlAttributeValue(xmlPath));
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return sampleOffset;
        }

        /// <summary>
        /// Reads videoLineOffset. Missing or non-numeric text ends at 0 through the
        /// logged-exception path described for GetVITCLine1.
        /// </summary>
        public int GetVideoLineOffset(int chanIndex)
        {
            int lineOffset = 0;

            try
            {
                string xmlPath = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/VideoOutputTiming/@videoLineOffset";
                lineOffset = Convert.ToInt32(GetXmlAttributeValue(xmlPath));
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return lineOffset;
        }

        /// <summary>
        /// The Exists guard means the setter only replaces an attribute already in the file and
        /// never adds one. It returns true whether or not the attribute was there, so true does not
        /// prove a write happened. False needs an exception in this method's own body, because
        /// Exists and PutXmlAttributeValue log and absorb their own exceptions.
        /// </summary>
        public bool SetVideoOutputFormat(int chanIndex, string videoOutputFormat)
        {
            try
            {
                // The path stops at the VideoOutput element itself; the attribute name is appended
                // separately for both the check and the write.
                string xmlPath = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]";
                string xmlAttr = "videoOutputFormat";

                if (Exists(xmlPath + "/@" + xmlAttr))
                {
                    PutXmlAttributeValue(xmlPath, xmlAttr, videoOutputFormat);
                }

                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }
        /// <summary>
        /// Sets the current video output hd component type.
        /// </summary>
        /// <param name="chanIndex">Index of the chan.</param>
        /// <param name="hdComponentType">Type of the hd component.</param>
        /// <returns></returns>
        public bool SetHDComponentType(int chanIndex, string hdComponentType)
        {
            try
            {
                // Targets the VideoOutputAnalogComponent child of the channel's VideoOutput, so
                // outputs without that child are left unchanged.
                string xmlPath = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/VideoOutputAnalogComponent";
                string xmlAttr = "hdComponentType";

                if (Exists(xmlPath + "/@" + xmlAttr))
                {
                    PutXmlAttributeValue(xmlPath, xmlAttr, hdComponentType);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// The int goes through ToString inside PutXmlAttributeValue, so -1 is stored as "-1", and
        /// GetVideoFieldOffset reads it back with Convert.ToInt32.
        /// </summary>
        public bool SetVideoFieldOffset(int chanIndex, int videoFieldOffset)
        {
            try
            {
                string xmlPath = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/VideoOutputTiming";
                string xmlAttr = "videoFieldOffset";

                if (Exists(xmlPath + "/@" + xmlAttr))
                {
                    PutXmlAttributeValue(xmlPath, xmlAttr, videoFieldOffset);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }


        /// <summary>
        /// Writes videoLineOffset, the attribute GetVideoLineOffset reads. Like the other guarded
        /// setters, it leaves the document unchanged and still returns true when the attribute is
        /// absent.
        /// </summary>
        public bool SetVideoLineOffset(int chanIndex, int lineOffset)
        {
            try
            {
                string xmlPath = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/VideoOutputTiming";
                string xmlAttr = "videoLineOffset";

                if (Exists(xmlPath + "/@" + xmlAttr))
                {
                    PutXmlAttributeValue(xmlPath, xmlAttr, lineOffset);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Pairs with GetVideoSampleOffset. The value is stored as its ToString text, so 12 becomes
        /// "12".
        /// </summary>
        public bool SetVideoSampleOffset(int chanIndex, int sampleOffset)
        {
            try
            {
                string xmlPath = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/VideoOutputTiming";
                string xmlAttr = "videoSampleOffset";
                if (Exists(xmlPath + "/@" + xmlAttr))
                {
                    PutXmlAttributeValue(xmlPath, xmlAttr, sampleOffset);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Writes videoSubpixelOffset under VideoOutputTiming, which GetVideoSubpixelOffset reads
        /// back.
        /// </summary>
        public bool SetVideoSubpixelOffset(int chanIndex, int videoSubpixelOffset)
        {
            try
            {
                string xmlPath = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/VideoOutputTiming";
                string xmlAttr = "videoSubpixelOffset";

                if (Exists(xmlPath + "/@" + xmlAttr))
                {
                    PutXmlAttributeValue(xmlPath, xmlAttr, videoSubpixelOffset);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// The attribute name aspectRatioConversion matches the one GetAspectRatioConversionMode
        /// reads, so a value set here is returned there from the same document.
        /// </summary>
        public bool SetAspectRatioConversionMode(int chanIndex, string aspectRatioConversionMode)
        {
            try
            {
                string xmlPath = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]";
                string xmlAttr = "aspectRatioConversion";

                if (Exists(xmlPath + "/@" + xmlAttr))
                {
                    PutXmlAttributeValue(xmlPath, xmlAttr, aspectRatioConversionMode);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Writes stillPlayMode on the VideoOutput element itself, not on a child element.
        /// </summary>
        public bool SetStillPlayMode(int chanIndex, string stillPlayMode)
        {
            try
            {
                string xmlPath = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]";
                string xmlAttr = "stillPlayMode";

                if (Exists(xmlPath + "/@" + xmlAttr))
                {
                    PutXmlAttributeValue(xmlPath, xmlAttr, stillPlayMode);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Changes only the video output's testMode; audio outputs are handled separately by
        /// SetAudioTestMode.
        /// </summary>
        public bool SetTestMode(int chanIndex, string testMode)
        {
            try
            {
                string xmlPath = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]";
                string xmlAttr = "testMode";

                if (Exists(xmlPath + "/@" + xmlAttr))
                {
                    PutXmlAttributeValue(xmlPath, xmlAttr, testMode);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Has no Exists guard and handles several AudioOutputComponent entries per channel, using
        /// each one's id to find the AudioOutput with that id and set its testMode. A missing
        /// testMode is logged inside PutXmlAttributeValue and the loop continues. A component with
        /// no id attribute throws here, returns false, and keeps the writes already made for
        /// earlier components.
        /// </summary>
        public bool SetAudioTestMode(int chanIndex, string testMode)
        {
            try
            {
                string xmlPath = "//Channel[@channelIndex=\"" + chanIndex + "\"]/Audio/AudioOutputComponent";
                XmlNodeList nodes = doc.SelectNodes(xmlPath);

                // With no matching components the loop is skipped and the method still returns
                // true.
                if (nodes.Count > 0)
                {
                    // The explicit MoveNext loop visits the nodes in document order, just as
                    // foreach would.
                    IEnumerator dict = nodes.GetEnumerator();
                    for (bool more = dict.MoveNext(); more; more = dict.MoveNext())
                    {
                        string id = ((XmlNode)dict.Current).Attributes.GetNamedItem("id").Value;
                        // The id is placed between double quotes; for an id P1 the path is
                        // //AudioOutput[@id="P1"], and PutXmlAttributeValue changes only the first
                        // AudioOutput with that id.
                        xmlPath = "//AudioOutput[@id=\"" + id + "\"]";
                        PutXmlAttributeValue(xmlPath, "testMode", testMode);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Writes line1 on the VideoOutputVitc child, the value GetVITCLine1 converts back to an
        /// int.
        /// </summary>
        public bool SetVITCLine1(int chanIndex, int vitcLine1)
        {
            try
            {
                string xmlPath = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/VideoOutputVitc";
                string xmlAttr = "line1";

                if (Exists(xmlPath + "/@" + xmlAttr))
                {
                    PutXmlAttributeValue(xmlPath, xmlAttr, vitcLine1);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Mirrors SetVITCLine1, writing line2 instead.
        /// </summary>
        public bool SetVITCLine2(int chanIndex, int vitcLine2)
        {
            try
            {

                string xmlPath = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/VideoOutputVitc";
                string xmlAttr = "line2";

                if (Exists(xmlPath + "/@" + xmlAttr))
                {
                    PutXmlAttributeValue(xmlPath, xmlAttr, vitcLine2);
                }

                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }


        #endregion

        #region Video Input Methods

        /// <summary>
        /// Follows the channel's VideoCodecComponent id to the matching VideoCodec element and
        /// reads its compressionFormat. An empty result means the attribute is absent, blank or
        /// could not be read.
        /// </summary>
        public string GetCompressionFormat(int chanIndex)
        {
            string compressionFormat = string.Empty;
            try
            {
                string xmlPath = "//VideoCodec[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoCodecComponent/@id]/@compressionFormat";
                compressionFormat = GetXmlAttributeValue(xmlPath);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return compressionFormat;
        }
        
        /// <summary>
        /// Writes videoInputFormat on the VideoInput element named by the channel's
        /// VideoInputComponent id; GetVideoInputFormat reads the same attribute.
        /// </summary>
        public bool SetVideoInputFormat(int chanIndex, string videoInputFormat)
        {
            try
            {
                string xmlPath = "//VideoInput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoInputComponent/@id]";
                string xmlAttr = "videoInputFormat";

                if (Exists(xmlPath + "/@" + xmlAttr))
                {
                    PutXmlAttributeValue(xmlPath, xmlAttr, videoInputFormat);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Writes compressionFormat on the VideoCodec element itself. SetAVCICompressionFormat
        /// writes a separate attribute of the same name on the Avci child, and neither setter
        /// changes the other's value.
        /// </summary>
        public bool SetCompressionFormat(int chanIndex, string compressionFormat)
        {
            try
            {
                string xmlPath = "//VideoCodec[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoCodecComponent/@id]";
                string xmlAttr = "compressionFormat";

                if (Exists(xmlPath + "/@" + xmlAttr))
                {
                    PutXmlAttributeValue(xmlPath, xmlAttr, compressionFormat);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Writes dataRate on the Mpeg child of the channel's VideoCodec. The Xdcam and Avci
        /// setters target attributes of the same name on their own children, so one codec can hold
        /// three independent dataRate values.
        /// </summary>
        public bool SetMPEGDataRate(int chanIndex, string dataRate)
        {
            try
            {
                string xmlPath = "//VideoCodec[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoCodecComponent/@id]/Mpeg";
                string xmlAttr = "dataRate";

                if (Exists(xmlPath + "/@" + xmlAttr))
                {
                    PutXmlAttributeValue(xmlPath, xmlAttr, dataRate);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Same pattern as SetMPEGDataRate, applied to the Xdcam child.
        /// </summary>
        public bool SetXdcamDataRate(int chanIndex, string dataRate)
        {
            try
            {
                string xmlPath = "//VideoCodec[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoCodecComponent/@id]/Xdcam";
                string xmlAttr = "dataRate";

                if (Exists(xmlPath + "/@" + xmlAttr))
                {
                    PutXmlAttributeValue(xmlPath, xmlAttr, dataRate);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Targets the compressionFormat of the Avci child, not the VideoCodec-level attribute that
        /// GetCompressionFormat reads.
        /// </summary>
        public bool SetAVCICompressionFormat(int chanIndex, string compressionFormat)
        {
            try
            {
                string xmlPath = "//VideoCodec[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoCodecComponent/@id]/Avci";
                string xmlAttr = "compressionFormat";

                if (Exists(xmlPath + "/@" + xmlAttr))
                {
                    PutXmlAttributeValue(xmlPath, xmlAttr, compressionFormat);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Writes the dataRate of the Avci child, which GetAVCIDataRate reads back.
        /// </summary>
        public bool SetAVCIDataRate(int chanIndex, string dataRate)
        {
            try
            {
                string xmlPath = "//VideoCodec[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoCodecComponent/@id]/Avci";
                string xmlAttr = "dataRate";

                if (Exists(xmlPath + "/@" + xmlAttr))
                {
                    PutXmlAttributeValue(xmlPath, xmlAttr, dataRate);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        #endregion

        #region Timecode Methods
        /// <summary>
        /// Follows the channel's TcCodecComponent id to the TcCodec element and overwrites
        /// currentTcInput, the attribute GetCurrentTcInput reads.
        /// </summary>
        public bool SetCurrentTcInput(int chanIndex, string currentTcInput)
        {
            try
            {
                string xmlPath = "//TcCodec[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Timecode/TcCodecComponent/@id]";
                string xmlAttr = "currentTcInput";

                if (Exists(xmlPath + "/@" + xmlAttr))
                {
                    PutXmlAttributeValue(xmlPath, xmlAttr, currentTcInput);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        #endregion

        #region ANC Data Methods

        /// <summary>
        /// Follows the AncDataCodecComponent id to the AncDataCodec element and overwrites
        /// fieldsPerRiff. The text is stored as given, with no check that it is numeric.
        /// </summary>
        public bool SetFieldPerRiff(int chanIndex, string fieldsPerRiff)
        {
            try
            {
                string xmlPath = "//AncDataCodec[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/AncData/AncDataCodecComponent/@id]";
                string xmlAttr = "fieldsPerRiff";

                if (Exists(xmlPath + "/@" + xmlAttr))
                {
                    PutXmlAttributeValue(xmlPath, xmlAttr, fieldsPerRiff);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Writes the flag as lowercase "true" or "false", where bool.ToString would give "True" or
        /// "False". GetAncDataAssigned reads either spelling, since Convert.ToBoolean ignores case.
        /// </summary>
        public bool SetAncDataAssigned(int chanIndex, bool assigned)
        {
            try
            {
                string strAssigned = string.Empty;
                if (assigned)
                {
                    strAssigned = "true";
                }
                else
                {
                    strAssigned = "false";
                }

                // The assigned attribute sits directly on the channel's AncData element, with no
                // id indirection.
                string xmlPath = "//Channel[@channelIndex=\"" + chanIndex + "\"]/AncData";
                string xmlAttr = "assigned";

                if (Exists(xmlPath + "/@" + xmlAttr))
                {
                    PutXmlAttributeValue(xmlPath, xmlAttr, strAssigned);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }
        #endregion

        #region General Methods

        /// <summary>
        /// Reads videoInputFormat from the VideoInput element found through the channel's
        /// VideoInputComponent id.
        /// </summary>
        public string GetVideoInputFormat(int chanIndex)
        {
            string videoInputFormat = string.Empty;
            try
            {
                string xmlPath = "//VideoInput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoInputComponent/@id]/@videoInputFormat";
                videoInputFormat = GetXmlAttributeValue(xmlPath);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return videoInputFormat;
        }

        /// <summary>
        /// Reads timerMode from the channel's Remote element directly, so only the Channel element
        /// with that channelIndex is consulted.
        /// </summary>
        public string GetTimerMode(int chanIndex)
        {
            string timerMode = string.Empty;
            try
            {
                string xmlPath = "//Channel[@channelIndex=\"" + chanIndex + "\"]/Remote/@timerMode";
                timerMode = GetXmlAttributeValue(xmlPath);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return timerMode;
        }

        /// <summary>
        /// Reads currentTcInput through the TcCodecComponent id; SetCurrentTcInput is its
        /// counterpart.
        /// </summary>
        public string GetCurrentTcInput(int chanIndex)
        {
            string currentTcInput = string.Empty;
            try
            {
                string xmlPath = "//TcCodec[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Timecode/TcCodecComponent/@id]/@currentTcInput";
                currentTcInput = GetXmlAttributeValue(xmlPath);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return currentTcInput;
        }

        /// <summary>
        /// Reads genMode from the TcGenerator element named by the channel's TcGeneratorComponent
        /// id.
        /// </summary>
        public string GetGeneratorMode(int chanIndex)
        {
            string genMode = string.Empty;
            try
            {
                string xmlPath = "//TcGenerator[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Timecode/TcGeneratorComponent/@id]/@genMode";
                genMode = GetXmlAttributeValue(xmlPath);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return genMode;
        }

        /// <summary>
        /// Returns fieldsPerRiff as text. A caller that needs a number has to convert it and handle
        /// the empty string returned when the attribute is missing.
        /// </summary>
        public string GetFieldPerRiff(int chanIndex)
        {
            string fieldsPerRiff = string.Empty;
            try
            {
                string xmlPath = "//AncDataCodec[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/AncData/AncDataCodecComponent/@id]/@fieldsPerRiff";
                fieldsPerRiff = GetXmlAttributeValue(xmlPath);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return fieldsPerRiff;
        }

        /// <summary>
        /// Convert.ToBoolean accepts "true" or "false" in any case. A missing attribute gives an
        /// empty string, which throws FormatException, is logged, and leaves the result false, so
        /// an absent flag and a false flag look the same to the caller.
        /// </summary>
        public bool GetAncDataAssigned(int chanIndex)
        {
            bool assigned = false;
            try
            {
                string xmlPath = "//Channel[@channelIndex=\"" + chanIndex + "\"]/AncData/@assigned";
                assigned = Convert.ToBoolean(GetXmlAttributeValue(xmlPath));
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return assigned;
        }

        /// <summary>
        /// Writes defaultAfdHd on the VideoCodec element; GetDefaultAfdHd reads it.
        /// </summary>
        public bool SetDefaultAfdHd(int chanIndex, string defaultAfdHd)
        {
            try
            {
                string xmlPath = "//VideoCodec[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoCodecComponent/@id]";
                string xmlAttr = "defaultAfdHd";

                if (Exists(xmlPath + "/@" + xmlAttr))
                {
                    PutXmlAttributeValue(xmlPath, xmlAttr, defaultAfdHd);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Writes defaultAfd, which is kept separate from defaultAfdHd on the same element.
        /// </summary>
        public bool SetDefaultAfd(int chanIndex, string defaultAfd)
        {
            try
            {
                string xmlPath = "//VideoCodec[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoCodecComponent/@id]";
                string xmlAttr = "defaultAfd";

                if (Exists(xmlPath + "/@" + xmlAttr))
                {
                    PutXmlAttributeValue(xmlPath, xmlAttr, defaultAfd);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Overwrites timerMode on the channel's Remote element, which GetTimerMode reads back.
        /// </summary>
        public bool SetTimerMode(int chanIndex, string timerMode)
        {
            try
            {
                string xmlPath = "//Channel[@channelIndex=\"" + chanIndex + "\"]/Remote";
                string xmlAttr = "timerMode";

                if (Exists(xmlPath + "/@" + xmlAttr))
                {
                    PutXmlAttributeValue(xmlPath, xmlAttr, timerMode);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Overwrites genMode on the TcGenerator element, found by the same lookup GetGeneratorMode
        /// uses.
        /// </summary>
        public bool SetGeneratorMode(int chanIndex, string genMode)
        {
            try
            {
                string xmlPath = "//TcGenerator[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Timecode/TcGeneratorComponent/@id]";
                string xmlAttr = "genMode";

                if (Exists(xmlPath + "/@" + xmlAttr))
                {
                    PutXmlAttributeValue(xmlPath, xmlAttr, genMode);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// This path has no leading // and is evaluated from the document node, so it finds the
        /// attribute only when the root element is named Config. string.Format with no arguments
        /// returns the text unchanged, since the text holds no format items.
        /// </summary>
        public string GetVideoReference()
        {
            string xmlReference = string.Empty;
            try
            {
                string xmlPath = string.Format("Config/System/SystemVideoReference/@referenceStandard");
                xmlReference = GetXmlAttributeValue(xmlPath);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return xmlReference;
        }

        /// <summary>
        /// Writes referenceStandard through the same root-anchored path as GetVideoReference. It is
        /// one system-wide value, not a per-channel one.
        /// </summary>
        public bool SetVideoReference(string videoFormat)
        {
            try
            {
                string xmlPath = string.Format("Config/System/SystemVideoReference");
                string xmlAttr = "referenceStandard";

                if (Exists(xmlPath + "/@" + xmlAttr))
                {
                    PutXmlAttributeValue(xmlPath, xmlAttr, videoFormat);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Writes aspectRatio on the VideoOutput element; no getter in this class reads that
        /// attribute.
        /// </summary>
        public bool SetVideoOutputAspectRatio(int chanIndex, string aspectRatio)
        {
            try
            {
                string xmlPath = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]";
                string xmlAttr = "aspectRatio";

                if (Exists(xmlPath + "/@" + xmlAttr))
                {
                    PutXmlAttributeValue(xmlPath, xmlAttr, aspectRatio);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Reads channelType straight from the Channel element. If several Channel elements share
        /// the index, the first in document order is used.
        /// </summary>
        public string GetChannelType(int chanIndex)
        {
            string channelType = string.Empty;

            try
            {
                string xmlPath = "//Channel[@channelIndex=\"" + chanIndex + "\"]/@channelType";
                channelType = GetXmlAttributeValue(xmlPath);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return channelType;
        }

        /// <summary>
        /// Reads channelDef in the same way as GetChannelType.
        /// </summary>
        public string GetChannelDef(int chanIndex)
        {
            string channelDef = string.Empty;

            try
            {
                string xmlPath = "//Channel[@channelIndex=\"" + chanIndex + "\"]/@channelDef";
                channelDef = GetXmlAttributeValue(xmlPath);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return channelDef;
        }

        #endregion

        #region MPEG/AVCI/DV Settings
        /// <summary>
        /// Reads chromaFormat from the Mpeg child of the channel's VideoCodec; this class has no
        /// matching setter.
        /// </summary>
        public string GetMPEGChromaFormat(int chanIndex)
        {
            string chromaFormat = string.Empty;

            try
            {
                string xmlPath = "//VideoCodec[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoCodecComponent/@id]/Mpeg/@chromaFormat";
                chromaFormat = GetXmlAttributeValue(xmlPath);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return chromaFormat;
        }

        /// <summary>
        /// Gets the MPEG data rate.
        /// </summary>
        /// <param name="chanIndex">Index of the chan.</param>
        /// <returns></returns>
        public string GetMPEGDataRate(int chanIndex)
        {
            string dataRate = string.Empty;

            try
            {
                // Reads the same Mpeg dataRate that SetMPEGDataRate writes and returns it as text,
                // without conversion.
                string xmlPath = "//VideoCodec[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoCodecComponent/@id]/Mpeg/@dataRate";
                dataRate = GetXmlAttributeValue(xmlPath);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return dataRate;
        }

        /// <summary>
        /// Reads dataRate from the Avci child, independent of the Mpeg and Xdcam values.
        /// </summary>
        public string GetAVCIDataRate(int chanIndex)
        {
            string dataRate = string.Empty;

            try
            {
                string xmlPath = "//VideoCodec[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoCodecComponent/@id]/Avci/@dataRate";
                dataRate = GetXmlAttributeValue(xmlPath);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return dataRate;
        }

        /// <summary>
        /// Reads dataRate from the Xdcam child, independent of the Mpeg and Avci values.
        /// </summary>
        public string GetXdcamDataRate(int chanIndex)
        {
            string dataRate = string.Empty;

            try
            {
                string xmlPath = "//VideoCodec[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoCodecComponent/@id]/Xdcam/@dataRate";
                dataRate = GetXmlAttributeValue(xmlPath);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return dataRate;
        }
        #endregion

        #region Video Codec Methods
    
        /// <summary>
        /// Reads defaultAfd from the VideoCodec element found through the channel's
        /// VideoCodecComponent id.
        /// </summary>
        public string GetDefaultAfd(int chanIndex)
        {
            string strAfd = string.Empty;

            try
            {
                string xmlPath = "//VideoCodec[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoCodecComponent/@id]/@defaultAfd";
                strAfd = GetXmlAttributeValue(xmlPath);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return strAfd;
        }

        /// <summary>
        /// Reads defaultAfdHd, the HD counterpart stored as a separate attribute on the same
        /// VideoCodec.
        /// </summary>
        public string GetDefaultAfdHd(int chanIndex)
        {
            string strAfd = string.Empty;

            try
            {
                string xmlPath = "//VideoCodec[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoCodecComponent/@id]/@defaultAfdHd";
                strAfd = GetXmlAttributeValue(xmlPath);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return strAfd;
        }

        /// <summary>
        /// Reads videoOutputFormat, the attribute SetVideoOutputFormat overwrites.
        /// </summary>
        public string GetVideoOutputFormat(int chanIndex)
        {
            string videoOutputFormat = string.Empty;
            try
            {
                string xmlPath = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/@videoOutputFormat";
                videoOutputFormat = GetXmlAttributeValue(xmlPath);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return videoOutputFormat;
        }
        /// <summary>
        /// Gets the type of the hd component.
        /// </summary>
        /// <param name="chanIndex">Index of the chan.</param>
        /// <returns></returns>
        public string GetHDComponentType(int chanIndex)
        {
            string hdComponentType = string.Empty;
            try
            {
                // Reads from the VideoOutputAnalogComponent child, so an output without that child
                // gives an empty string.
                string xmlPath = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/VideoOutputAnalogComponent/@hdComponentType";
                hdComponentType = GetXmlAttributeValue(xmlPath);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return hdComponentType;
        }

        /// <summary>
        /// Converts videoFieldOffset with Convert.ToInt32. Missing or non-numeric text is logged
        /// and 0 is returned, as in GetVITCLine1.
        /// </summary>
        public int GetVideoFieldOffset(int chanIndex)
        {
            int videoFieldOffset = 0;

            try
            {
                string xmlPath = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/VideoOutputTiming/@videoFieldOffset";
                videoFieldOffset = Convert.ToInt32(GetXmlAttributeValue(xmlPath));
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return videoFieldOffset;
        }

        /// <summary>
        /// Same conversion and fallback as GetVideoFieldOffset, applied to videoSubpixelOffset.
        /// </summary>
        public int GetVideoSubpixelOffset(int chanIndex)
        {
            int videoSubpixelOffset = 0;

            try
            {
                string xmlPath = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/VideoOutputTiming/@videoSubpixelOffset";
                videoSubpixelOffset = Convert.ToInt32(GetXmlAttributeValue(xmlPath));
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return videoSubpixelOffset;
        }

        /// <summary>
        /// Returns the VideoCodec element's maxDataRate as a long; for example, maxDataRate="50"
        /// returns 50. Three cases give 0: no VideoCodec for the channel, an absent or blank
        /// attribute, and text that fails to parse, which is logged.
        /// </summary>
        public long GetMaxMpegDataRate(int m_lChanIndex)
        {
            try
            {
               
                string xmlPath = "//VideoCodec[@id=//Channel[@channelIndex=\"" + m_lChanIndex + "\"]/Video/VideoCodecComponent/@id]";
                // Checking for the codec element first separates a missing codec from a missing
                // attribute, although both end at 0.
                if(TrySelectSingleNode(xmlPath)!= null)
                {
                    string sMaxDataRate = GetXmlAttributeValue(xmlPath + "/@maxDataRate");
                    if (!string.IsNullOrEmpty(sMaxDataRate))
                    {
                        // Convert.ToInt64 accepts values beyond the Int32 range.
                        return Convert.ToInt64(sMaxDataRate);    
                    } 
                    return 0;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return 0;
        }

        /// <summary>
        /// Returns the SD data-rate ceiling for a channel, 25 or 50, chosen from the codec's DV50
        /// element and MPEG profile level.
        /// </summary>
        public long GetMaxSDDataRate(int m_lChanIndex)
        {
            string sProfileLevel = string.Empty;
            string xmlPath = string.Empty;
            // Starts at 0, so if anything throws before the branch, the method returns 0 rather
            // than 25 or 50.
            long lMaxDataRate = 0;
            bool bIsDV50 = false;

            try
            {
                xmlPath = "//VideoCodec[@id=//Channel[@channelIndex=\"" + m_lChanIndex + "\"]/Video/VideoCodecComponent/@id]/Mpeg/@profileLevel";
                // Empty when the channel has no Mpeg child or no profileLevel, which on its own
                // leads to 25.
                sProfileLevel = GetXmlAttributeValue(xmlPath);

                xmlPath = "//VideoCodec[@id=//Channel[@channelIndex=\"" + m_lChanIndex + "\"]/Video/VideoCodecComponent/@id]";
                // This tests for a Dv50 child element under the VideoCodec element, as HasDvNode
                // does.
                if (Exists(xmlPath + "/Dv50"))
                {
                    bIsDV50 = true;
                }

                // DV50, or an MPEG profile level of 422P@HL or MP@HL, gives a ceiling of 50; every
                // other case gives 25. For example, profileLevel "MP@ML" with no Dv50 element
                // returns 25. The profile comparison is exact and case sensitive, and the value
                // has already been trimmed by GetXmlAttributeValue.
                if ((bIsDV50 == true) || (sProfileLevel == "422P@HL") || (sProfileLevel == "MP@HL"))
                {
                    lMaxDataRate = 50;
                }
                else
                {
                    lMaxDataRate = 25;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            sProfileLevel = null;
            xmlPath = null;

            return lMaxDataRate;
        }

        /// <summary>
        /// Reports whether at least one node matches. A malformed expression is also reported as
        /// false, because GetXmlNode turns it into null. The guarded setters rely on this to skip
        /// attributes that are not in the file.
        /// </summary>
        public bool Exists(string xPath)
        {
            try
            {
                if (GetXmlNode(xPath) != null)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return false;
        }

        /// <summary>
        /// Tries the select single node.
        /// </summary>
        /// <param name="xmlPath">The XML path.</param>
        /// <returns></returns>
        private XmlNode TrySelectSingleNode(string xmlPath)
        {
            try
            {
                // Adds a second catch around GetXmlNode, which already returns null on its own
                // errors, so callers get either a node or null.
                return (GetXmlNode(xmlPath));
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return null;
        }

        /// <summary>
        /// Determines whether [has output format PAL] [the specified chan index].
        /// </summary>
        /// <param name="chanIndex">Index of the chan.</param>
        /// <returns>
        /// 	<c>true</c> if [has output format PAL] [the specified chan index]; otherwise, <c>false</c>.
        /// </returns>
        public bool HasOutputFormatPAL(int chanIndex)
        {
            // True when the channel's VideoOutputFormat has either a Format525_29_97Hz_2To1 or a
            // Format625_25Hz_2To1 child element. Only the presence of the element is tested, not
            // its attributes or text.
            try
            {
                string xmlPath1 = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/VideoOutputFormat/Format525_29_97Hz_2To1";
                string xmlPath2 = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/VideoOutputFormat/Format625_25Hz_2To1";

                if (Exists(xmlPath1) || Exists(xmlPath2))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return false;
        }
        /// <summary>
        /// Determines whether [has output format720p] [the specified chan index].
        /// </summary>
        /// <param name="chanIndex">Index of the chan.</param>
        /// <returns>
        /// 	<c>true</c> if [has output format720p] [the specified chan index]; otherwise, <c>false</c>.
        /// </returns>
        public bool HasOutputFormat720p(int chanIndex)
        {
            // Same presence test for the two 720 element names. The || short-circuits, so the
            // second path is checked only when the first is absent.
            try
            {
                string xmlPath1 = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/VideoOutputFormat/Format720_59_94Hz_1To1";
                string xmlPath2 = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/VideoOutputFormat/Format720_50Hz_1To1";

                if (Exists(xmlPath1) || Exists(xmlPath2))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return false;
        }
        /// <summary>
        /// Determines whether [has output format1080 i] [the specified chan index].
        /// </summary>
        /// <param name="chanIndex">Index of the chan.</param>
        /// <returns>
        /// 	<c>true</c> if [has output format1080 i] [the specified chan index]; otherwise, <c>false</c>.
        /// </returns>
        public bool HasOutputFormat1080i(int chanIndex)
        {
            // Presence test for the two 1080 element names ending in 2To1.
            try
            {
                string xmlPath1 = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/VideoOutputFormat/Format1080_29_97Hz_2To1";
                string xmlPath2 = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/VideoOutputFormat/Format1080_25Hz_2To1";

                if (Exists(xmlPath1) || Exists(xmlPath2))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return false;
        }
        /// <summary>
        /// Determines whether [has output format1080 p] [the specified chan index].
        /// </summary>
        /// <param name="chanIndex">Index of the chan.</param>
        /// <returns>
        /// 	<c>true</c> if [has output format1080 p] [the specified chan index]; otherwise, <c>false</c>.
        /// </returns>
        public bool HasOutputFormat1080p(int chanIndex)
        {
            // Presence test for the two 1080 element names ending in 1To1.
            try
            {
                string xmlPath1 = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/VideoOutputFormat/Format1080_59_94Hz_1To1";
                string xmlPath2 = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/VideoOutputFormat/Format1080_50Hz_1To1";

                if (Exists(xmlPath1) || Exists(xmlPath2))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return false;
        }

        /// <summary>
        /// True only when a VideoOutputInterpolation child exists under the channel's VideoOutput;
        /// its contents are not read.
        /// </summary>
        public bool HasVideoOutputInterpolation(int chanIndex)
        {
            try
            {
                string xmlPath = "//VideoOutput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoOutputComponent/@id]/VideoOutputInterpolation";

                if (Exists(xmlPath))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return false;
        }

        /// <summary>
        /// Determines whether [has input format PAL] [the specified chan index].
        /// </summary>
        /// <param name="chanIndex">Index of the chan.</param>
        /// <returns>
        /// 	<c>true</c> if [has input format PAL] [the specified chan index]; otherwise, <c>false</c>.
        /// </returns>
        public bool HasInputFormatPAL(int chanIndex)
        {
            // Input-side counterpart of HasOutputFormatPAL, looking under the VideoInput element
            // named by the channel's VideoInputComponent id.
            try
            {
                string xmlPath1 = "//VideoInput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoInputComponent/@id]/VideoInputFormat/Format525_29_97Hz_2To1";
                string xmlPath2 = "//VideoInput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoInputComponent/@id]/VideoInputFormat/Format625_25Hz_2To1";

                if (Exists(xmlPath1) || Exists(xmlPath2))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return false;
        }
        /// <summary>
        /// Determines whether [has input format720p] [the specified chan index].
        /// </summary>
        /// <param name="chanIndex">Index of the chan.</param>
        /// <returns>
        /// 	<c>true</c> if [has input format720p] [the specified chan index]; otherwise, <c>false</c>.
        /// </returns>
        public bool HasInputFormat720p(int chanIndex)
        {
            // Input-side counterpart of HasOutputFormat720p, using the same two element names
            // under VideoInputFormat.
            try
            {
                string xmlPath1 = "//VideoInput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoInputComponent/@id]/VideoInputFormat/Format720_59_94Hz_1To1";
                string xmlPath2 = "//VideoInput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoInputComponent/@id]/VideoInputFormat/Format720_50Hz_1To1";

                if (Exists(xmlPath1) || Exists(xmlPath2))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return false;
        }
        /// <summary>
        /// Determines whether [has input format1080 i] [the specified chan index].
        /// </summary>
        /// <param name="chanIndex">Index of the chan.</param>
        /// <returns>
        /// 	<c>true</c> if [has input format1080 i] [the specified chan index]; otherwise, <c>false</c>.
        /// </returns>
        public bool HasInputFormat1080i(int chanIndex)
        {
            // Input-side counterpart of HasOutputFormat1080i.
            try
            {
                string xmlPath1 = "//VideoInput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoInputComponent/@id]/VideoInputFormat/Format1080_29_97Hz_2To1";
                string xmlPath2 = "//VideoInput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoInputComponent/@id]/VideoInputFormat/Format1080_25Hz_2To1";

                if (Exists(xmlPath1) || Exists(xmlPath2))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return false;
        }
        /// <summary>
        /// Determines whether [has input format1080 p] [the specified chan index].
        /// </summary>
        /// <param name="chanIndex">Index of the chan.</param>
        /// <returns>
        /// 	<c>true</c> if [has input format1080 p] [the specified chan index]; otherwise, <c>false</c>.
        /// </returns>
        public bool HasInputFormat1080p(int chanIndex)
        {
            // Input-side counterpart of HasOutputFormat1080p.
            try
            {
                string xmlPath1 = "//VideoInput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoInputComponent/@id]/VideoInputFormat/Format1080_59_94Hz_1To1";
                string xmlPath2 = "//VideoInput[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoInputComponent/@id]/VideoInputFormat/Format1080_50Hz_1To1";

                if (Exists(xmlPath1) || Exists(xmlPath2))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return false;
        }

        /// <summary>
        /// Gets the sloMo recorder node list.
        /// </summary>
        /// <param name="m_lChanIndex">Index of the m_l chan.</param>
        /// <returns>XMLNodeList, members of which are sloMo record channels</returns>
        public XmlNodeList GetSloMoRecorderNodeList(int m_lChanIndex)
        {
            try
            {
                // Selects child elements of the channel's VideoCodec whose numEncoders is
                // numerically above 1 and whose sloMoCapable is exactly "true". numEncoders="2"
                // matches, "1" does not, and non-numeric text never matches. With no codec element
                // TrySelectNodes gets null and returns null, while a codec with no matching
                // children yields an empty list.
                XmlNode videoCodecComponentNode = GetVideoCodecComponent(m_lChanIndex);
                return TrySelectNodes(videoCodecComponentNode, "*[@numEncoders>1 and @sloMoCapable=\"true\"]");
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return null;
            }
        }

        /// <summary>
        /// Gets the key fill player recorder node list.
        /// </summary>
        /// <param name="m_lChanIndex">Index of the m_l chan.</param>
        /// <returns>XMLNodeList, members of which are cam-key or fill/key play record channels</returns>
        public XmlNodeList GetCamKeyFillPlayerRecorderNodeList(int m_lChanIndex)
        {
            try
            {
                // Same selection as GetSloMoRecorderNodeList without the sloMoCapable test, so for
                // the same channel its result contains every node that list contains.
                XmlNode videoCodecComponentNode = GetVideoCodecComponent(m_lChanIndex);
                return TrySelectNodes(videoCodecComponentNode, "*[@numEncoders>1]");
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return null;
            }
        }
        /// <summary>
        /// Tries the select nodes.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="xmlPath">The XML path.</param>
        /// <returns></returns>
        private XmlNodeList TrySelectNodes(XmlNode node, string xmlPath)
        {
            // A null node makes SelectNodes throw a NullReferenceException, which is logged and
            // turned into null; a malformed expression ends the same way.
            try
            {
                return (node.SelectNodes(xmlPath));
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return null;
            }
        }

        /// <summary>
        /// Gets the current .VideoCodec component for the specified channel.
        /// </summary>
        /// <param name="m_lChanIndex">Directory channel index</param>
        /// <returns>XMLNode  for Codec/Component element</returns>
        public XmlNode GetVideoCodecComponent(int m_lChanIndex)
        {
            try
            {
                // Returns the first VideoCodec element whose id matches the channel's
                // VideoCodecComponent id, or null when none matches. The two node-list methods
                // search this element's children.
                string xmlPath = "//VideoCodec[@id=//Channel[@channelIndex=\"" + m_lChanIndex + "\"]/Video/VideoCodecComponent/@id]";
                return (TrySelectSingleNode(xmlPath));
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return null;
            }
        }

        public void PutXmlAttributeValue(string xPath, string attribute, object attributeValue)
        {
            try
            {
                doc.SelectSingleNode(xPath + "/@" + attribute).Value = attributeValue.ToString();
            }
            catch (Exception ex)
            {
                LogManager.LogException (ex);
            }

        }

        /// <summary>
        /// True when the channel's VideoCodec has an Mpeg child, the element the MPEG getters and
        /// setters read and write.
        /// </summary>
        public bool HasMpegNode(int chanIndex)
        {
            try
            {
                string xmlPath = "//VideoCodec[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoCodecComponent/@id]/Mpeg";

                if (Exists(xmlPath))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return false;
        }

        /// <summary>
        /// True when an Avci child exists, the element SetAVCIDataRate and SetAVCICompressionFormat
        /// change.
        /// </summary>
        public bool HasAvciNode(int chanIndex)
        {
            try
            {
                string xmlPath = "//VideoCodec[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoCodecComponent/@id]/Avci";

                if (Exists(xmlPath))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return false;
        }

        /// <summary>
        /// True if any of the four children Dvcam, Dv25, Dv50 or Dv100 is present; the checks stop
        /// at the first one found. GetMaxSDDataRate tests only for Dv50.
        /// </summary>
        public bool HasDvNode(int chanIndex)
        {
            try
            {
                string xmlPath1 = "//VideoCodec[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoCodecComponent/@id]/Dvcam";
                string xmlPath2 = "//VideoCodec[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoCodecComponent/@id]/Dv25";
                string xmlPath3 = "//VideoCodec[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoCodecComponent/@id]/Dv50";
                string xmlPath4 = "//VideoCodec[@id=//Channel[@channelIndex=\"" + chanIndex + "\"]/Video/VideoCodecComponent/@id]/Dv100";

                if (Exists(xmlPath1) || Exists(xmlPath2) || Exists(xmlPath3) || Exists(xmlPath4))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return false;
        }
        #endregion

        #region Properties

        /// <summary>
        /// True when the ClipStore board id equals Summit3GCODECboard. The id is read fresh on each
        /// access, and only LoadSummitConfigXML uses this property.
        /// </summary>
        private bool Is3GServer
        {
            get { return (ClipStore.Instance.ClipStoreBoardId == Summit3GCODECboard); }
        }

        #endregion
    }
}
