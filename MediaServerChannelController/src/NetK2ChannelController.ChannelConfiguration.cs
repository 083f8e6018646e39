/*
 * Reads and writes per-channel settings held in the media server's configuration XML, each keyed
 * by a channel's channelIndex attribute. Every getter builds an XPath for one attribute and passes
 * it to GetXmlAttributeValue, which opens a config manager, fetches the whole configuration text,
 * parses it, selects one node and closes the manager again. Every setter first asks Exists whether
 * the target attribute is already present and only then calls PutXmlAttributeValue, which opens
 * its own config manager to write the value. Because no state is kept between calls, each lookup
 * or write sees the configuration as it stands at that moment. Audio test mode and the channel
 * offline flag go through the SDK objects directly rather than through these helpers.
 */
using System;
using System.Collections;
using MediaServerChannelControllerGlobals;
using MediaServerSdk.AppServer;
using MediaServerSdk.Control;
using MediaServerSdk.MediaMgr;
using MediaServerSdk.ConfigMgr;
using MediaServerSdk.ChanStatus;
using MediaServerSdk.Editor;
using MediaServerSdk.Status;
using System.Xml;

namespace MediaServerChannelController
{
	public partial class NetK2ChannelController : MediaServerChannelController
	{
        #region Configuration APIs for Channel
        
        
		/// <summary>
		/// Writes compressionFormat on the channel's VideoCodec element. It returns true both after
		/// a write and when nothing was found to write, and false only when the write itself
		/// throws.
		/// </summary>
		public bool SetCompressionFormat(int chanIndex, string compressionFormat)
		{
			try{
				// Two-step lookup: the inner predicate finds the id of the channel's
				// VideoCodecComponent, and the outer step selects the VideoCodec element whose id
				// equals that value. For chanIndex 2 the text becomes
				// //VideoCodec[@id=//Channel[@channelIndex="2"]/Video/VideoCodecComponent/@id].
				// Comparing an attribute with a node-set in XPath is true if any node in the set
				// matches.
				string  vCodecXPath = string.Format("//VideoCodec[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoCodecComponent/@id]", chanIndex);
				string  attribute = "compressionFormat";
				// Every setter follows this pattern and only overwrites an attribute that already
				// exists; it never creates one. If the attribute or channel is missing, nothing is
				// written and the method still returns true. PutXmlAttributeValue logs and
				// rethrows its exceptions, so a failed write reaches the catch and returns false.
				if(Exists(vCodecXPath + "/@" + attribute) == true)
				{
					PutXmlAttributeValue(vCodecXPath, attribute, compressionFormat);
				}
                return true;
			} 
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] SetCompressionFormat -> Exception [{1}]", m_strServerName, ex.ToString() );
				return false;
			}
		}
		
		/// <summary>
		/// Returns the trimmed timerMode of the channel's Remote element, or an empty string when
		/// the channel, the element or the attribute is missing. A stored empty value gives the
		/// same result.
		/// </summary>
		public string GetTimerMode(int chanIndex)
		{
			string timerMode = string.Empty;
			try
			{
				string xmlPath = string.Format("//Channel[@channelIndex=\"{0}\"]/Remote/@timerMode", chanIndex);
				// GetXmlAttributeValue logs and swallows its own exceptions, so a failed lookup
				// reaches this point as an empty string rather than reaching the catch below.
				timerMode = GetXmlAttributeValue(xmlPath);
			}
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] GetTimerMode -> Exception [{1}]", m_strServerName, ex.ToString() );
			}
			return timerMode;
		}
		
		/// <summary>
		/// Unlike the codec setters, this one addresses the Remote element under the channel
		/// directly, with no id indirection.
		/// </summary>
		public bool SetTimerMode(int chanIndex, string timerMode)	
		{
			try
			{
				string  vCodecXPath = string.Format("//Channel[@channelIndex=\"{0}\"]/Remote", chanIndex);
				string  attribute = "timerMode";
				if(Exists(vCodecXPath + "/@" + attribute) == true)
				{
					PutXmlAttributeValue(vCodecXPath, attribute, timerMode);
				}
                return true;
			} 
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] SetTimerMode -> Exception [{1}]", m_strServerName, ex.ToString() );
				return false;
			}
		}

		public string GetCurrentTcInput(int chanIndex)
		{
			string currentTcInput = string.Empty;
			try
			{
				// Follows the channel's Timecode/TcCodecComponent id to the matching TcCodec
				// element, in the same way the video codec lookup does.
				string xmlPath = string.Format("//TcCodec[@id=//Channel[@channelIndex=\"{0}\"]/Timecode/TcCodecComponent/@id]/@currentTcInput", chanIndex);
				currentTcInput = GetXmlAttributeValue(xmlPath);
			}
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] GetCurrentTcInput -> Exception [{1}]", m_strServerName, ex.ToString() );
			}
			return currentTcInput;
		}
		
		public bool SetCurrentTcInput(int chanIndex, string currentTcInput)	
		{
			try
			{
				// The base path stops at the TcCodec element, and the attribute name is appended
				// only for the existence check.
				string  vCodecXPath = string.Format("//TcCodec[@id=//Channel[@channelIndex=\"{0}\"]/Timecode/TcCodecComponent/@id]", chanIndex);
				string  attribute = "currentTcInput";
				if(Exists(vCodecXPath + "/@" + attribute) == true)
				{
					PutXmlAttributeValue(vCodecXPath, attribute, currentTcInput);
				}
                return true;
			} 
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] SetCurrentTcInput -> Exception [{1}]", m_strServerName, ex.ToString() );
				return false;
			}
		}
		
		public string GetGeneratorMode(int chanIndex)
		{
			string genMode = string.Empty;
			try
			{
				// Resolves the TcGenerator element through the id on the channel's
				// Timecode/TcGeneratorComponent and reads its genMode.
				string xmlPath = string.Format("//TcGenerator[@id=//Channel[@channelIndex=\"{0}\"]/Timecode/TcGeneratorComponent/@id]/@genMode", chanIndex);
				genMode = GetXmlAttributeValue(xmlPath);
			}
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] GetGeneratorMode -> Exception [{1}]", m_strServerName, ex.ToString() );
			}
			return genMode;
		}
		
		public bool SetGeneratorMode(int chanIndex, string genMode)	
		{
			try
			{
				// Same target as GetGeneratorMode, minus the attribute step, so the read and the
				// write address one node.
				string  vCodecXPath = string.Format("//TcGenerator[@id=//Channel[@channelIndex=\"{0}\"]/Timecode/TcGeneratorComponent/@id]", chanIndex);
				string  attribute = "genMode";
				if(Exists(vCodecXPath + "/@" + attribute) == true)
				{
					PutXmlAttributeValue(vCodecXPath, attribute, genMode);
				}
                return true;
			} 
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] SetCurrentTcInput -> Exception [{1}]", m_strServerName, ex.ToString() );
				return false;
			}
		}
		
		public string GetFieldPerRiff(int chanIndex)
		{
			string fieldsPerRiff = string.Empty;
			try
			{
				// Follows AncData/AncDataCodecComponent to the AncDataCodec element and returns
				// fieldsPerRiff as raw text; no numeric parsing is done here.
				string xmlPath = string.Format("//AncDataCodec[@id=//Channel[@channelIndex=\"{0}\"]/AncData/AncDataCodecComponent/@id]/@fieldsPerRiff", chanIndex);
				fieldsPerRiff = GetXmlAttributeValue(xmlPath);
			}
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] GetFieldPerRiff -> Exception [{1}]", m_strServerName, ex.ToString() );
			}
			return fieldsPerRiff;
		}
		
		public bool SetFieldPerRiff(int chanIndex, string fieldsPerRiff)	
		{
			try
			{
				// Writes fieldsPerRiff as the string given; callers must pass a value already in
				// the form the configuration expects.
				string  vCodecXPath = string.Format("//AncDataCodec[@id=//Channel[@channelIndex=\"{0}\"]/AncData/AncDataCodecComponent/@id]", chanIndex);
				string  attribute = "fieldsPerRiff";
				if(Exists(vCodecXPath + "/@" + attribute) == true)
				{
					PutXmlAttributeValue(vCodecXPath, attribute, fieldsPerRiff);
				}
                return true;
			} 
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] SetFieldPerRiff -> Exception [{1}]", m_strServerName, ex.ToString() );
				return false;
			}
		}
		
		/// <summary>
		/// Returns false both when the attribute says false and when it cannot be read. A missing
		/// attribute yields an empty string, on which Convert.ToBoolean throws FormatException; the
		/// catch logs this and leaves false.
		/// </summary>
		public bool GetAncDataAssigned(int chanIndex)
		{
			bool assigned = false;
			try
			{
				string xmlPath = string.Format("//Channel[@channelIndex=\"{0}\"]/AncData/@assigned", chanIndex);
				// Convert.ToBoolean on a string accepts "true" or "false" in any letter case. Any
				// other text, such as "1", throws and ends in false.
				assigned = Convert.ToBoolean(GetXmlAttributeValue(xmlPath));
			}
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] GetAncDataAssigned -> Exception [{1}]", m_strServerName, ex.ToString() );
			}
			return assigned;
		}
		
		public bool SetAncDataAssigned(int chanIndex, bool assigned)	
		{
			try
			{
				// The flag is stored as the lowercase literals "true" or "false", which
				// GetAncDataAssigned parses back.
				string strAssigned = string.Empty;
				if (assigned == true)
					strAssigned = "true";
				else
					strAssigned = "false";
				
				string  vCodecXPath = string.Format("//Channel[@channelIndex=\"{0}\"]/AncData", chanIndex);
				string  attribute = "assigned";
				if(Exists(vCodecXPath + "/@" + attribute) == true)
				{
					PutXmlAttributeValue(vCodecXPath, attribute, strAssigned);
				}
                return true;
			} 
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] SetAncDataAssigned -> Exception [{1}]", m_strServerName, ex.ToString() );
				return false;
			}
		}
		
		public string GetChannelType(int chanIndex)
		{
			string channelType = string.Empty;
			try
			{
				// channelType sits directly on the Channel element, so no component lookup is
				// involved.
				string xmlPath = string.Format("//Channel[@channelIndex=\"{0}\"]/@channelType", chanIndex);
				channelType = GetXmlAttributeValue(xmlPath);
			}
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] GetChannelType -> Exception [{1}]", m_strServerName, ex.ToString() );
			}
			return channelType;
		}
		
		public bool SetChannelType(int chanIndex, string channelType)	
		{
			try
			{
				// The write goes to the Channel element itself, and only if it already carries a
				// channelType attribute.
				string  vCodecXPath = string.Format("//Channel[@channelIndex=\"{0}\"]", chanIndex);
				string  attribute = "channelType";
				if(Exists(vCodecXPath + "/@" + attribute) == true)
				{
					PutXmlAttributeValue(vCodecXPath, attribute, channelType);
				}
                return true;
			} 
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] SetChannelType -> Exception [{1}]", m_strServerName, ex.ToString() );
				return false;
			}
		}
		
		public string GetChannelDef(int chanIndex)
		{
			string channelDef = string.Empty;
			try
			{
				// Same pattern as GetChannelType, reading the channelDef attribute of the Channel
				// element.
				string xmlPath = string.Format("//Channel[@channelIndex=\"{0}\"]/@channelDef", chanIndex);
				channelDef = GetXmlAttributeValue(xmlPath);
			}
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] GetChannelDef -> Exception [{1}]", m_strServerName, ex.ToString() );
			}
			return channelDef;
		}
		
		public bool SetChannelDef(int chanIndex, string channelDef)	
		{
			try
			{
				string  vCodecXPath = string.Format("//Channel[@channelIndex=\"{0}\"]", chanIndex);
				string  attribute = "channelDef";
				if(Exists(vCodecXPath + "/@" + attribute) == true)
				{
					PutXmlAttributeValue(vCodecXPath, attribute, channelDef);
				}
                return true;
			} 
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] SetChannelDef -> Exception [{1}]", m_strServerName, ex.ToString() );
				return false;
			}
		}
		
		public string GetMPEGChromaFormat(int chanIndex)
		{
			string chromaFormat = string.Empty;
			try
			{
				// Reads from the Mpeg child of the channel's VideoCodec. If that codec has no Mpeg
				// child, the result is an empty string.
				string xmlPath = string.Format("//VideoCodec[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoCodecComponent/@id]/Mpeg/@chromaFormat", chanIndex);
				chromaFormat = GetXmlAttributeValue(xmlPath);
			}
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] GetMPEGChromaFormat -> Exception [{1}]", m_strServerName, ex.ToString() );
			}
			return chromaFormat;
		}
		
		public bool SetMPEGChromaFormat(int chanIndex, string chromaFormat)	
		{
			try
			{
				// The target is the Mpeg child, so channels whose codec uses another child element
				// are left untouched, and the method still returns true.
				string  vCodecXPath = string.Format("//VideoCodec[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoCodecComponent/@id]/Mpeg", chanIndex);
				string  attribute = "chromaFormat";
				if(Exists(vCodecXPath + "/@" + attribute) == true)
				{
					PutXmlAttributeValue(vCodecXPath, attribute, chromaFormat);
				}
                return true;
			} 
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] SetMPEGChromaFormat -> Exception [{1}]", m_strServerName, ex.ToString() );
				return false;
			}
		}
		
		public string GetMPEGDataRate(int chanIndex)
		{
			string dataRate = string.Empty;
			try
			{
				// Shares the dataRate attribute name with the Avci and Xdcam readers below; only
				// the child element in the path decides which codec's rate is read.
				string xmlPath = string.Format("//VideoCodec[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoCodecComponent/@id]/Mpeg/@dataRate", chanIndex);
				dataRate = GetXmlAttributeValue(xmlPath);
			}
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] GetMPEGDataRate -> Exception [{1}]", m_strServerName, ex.ToString() );
			}
			return dataRate;
		}
		
		public bool SetMPEGDataRate(int chanIndex, string dataRate)	
		{
			try
			{
				string  vCodecXPath = string.Format("//VideoCodec[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoCodecComponent/@id]/Mpeg", chanIndex);
				string  attribute = "dataRate";
				if(Exists(vCodecXPath + "/@" + attribute) == true)
				{
					PutXmlAttributeValue(vCodecXPath, attribute, dataRate);
				}
                return true;
			} 
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] SetMPEGDataRate -> Exception [{1}]", m_strServerName, ex.ToString() );
				return false;
			}
		}
		
		public string GetAVCIDataRate(int chanIndex)
		{
			string dataRate = string.Empty;
			try
			{
				// The Avci child of the same VideoCodec element is read; an empty string means
				// that child or its dataRate is absent.
				string xmlPath = string.Format("//VideoCodec[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoCodecComponent/@id]/Avci/@dataRate", chanIndex);
				dataRate = GetXmlAttributeValue(xmlPath);
			}
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] GetAVCIDataRate -> Exception [{1}]", m_strServerName, ex.ToString() );
			}
			return dataRate;
		}
		
		public bool SetAVCIDataRate(int chanIndex, string dataRate)	
		{
			try
			{
				// Writes dataRate under Avci only, leaving any Mpeg or Xdcam dataRate on the same
				// codec unchanged.
				string  vCodecXPath = string.Format("//VideoCodec[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoCodecComponent/@id]/Avci", chanIndex);
				string  attribute = "dataRate";
				if(Exists(vCodecXPath + "/@" + attribute) == true)
				{
					PutXmlAttributeValue(vCodecXPath, attribute, dataRate);
				}
                return true;
			} 
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] SetAVCIDataRate -> Exception [{1}]", m_strServerName, ex.ToString() );
				return false;
			}
		}
		
		public string GetXdcamDataRate(int chanIndex)
		{
			string dataRate = string.Empty;
			try
			{
				// Same lookup as the MPEG and AVC-I readers, ending at the Xdcam child.
				string xmlPath = string.Format("//VideoCodec[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoCodecComponent/@id]/Xdcam/@dataRate", chanIndex);
				dataRate = GetXmlAttributeValue(xmlPath);
			}
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] GetXdcamDataRate -> Exception [{1}]", m_strServerName, ex.ToString() );
			}
			return dataRate;
		}
		
		public bool SetXdcamDataRate(int chanIndex, string dataRate)	
		{
			try
			{
				string  vCodecXPath = string.Format("//VideoCodec[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoCodecComponent/@id]/Xdcam", chanIndex);
				string  attribute = "dataRate";
				if(Exists(vCodecXPath + "/@" + attribute) == true)
				{
					PutXmlAttributeValue(vCodecXPath, attribute, dataRate);
				}
                return true;
			} 
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] SetXdcamDataRate -> Exception [{1}]", m_strServerName, ex.ToString() );
				return false;
			}
		}

		/// <summary>
		/// Targets compressionFormat on the Avci child, which is a different attribute from the one
		/// SetCompressionFormat writes on the VideoCodec element itself.
		/// </summary>
		public bool SetAVCICompressionFormat(int chanIndex, string compressionFormat)
		{
			try
			{
				string  vCodecXPath = string.Format("//VideoCodec[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoCodecComponent/@id]/Avci", chanIndex);
				string  attribute = "compressionFormat";
				if(Exists(vCodecXPath + "/@" + attribute) == true)
				{
					PutXmlAttributeValue(vCodecXPath, attribute, compressionFormat);
				}
                return true;
			} 
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] SetAVCICompressionFormat -> Exception [{1}]", m_strServerName, ex.ToString() );
				return false;
			}
		}
		
		public string GetDefaultAfd(int chanIndex)
		{
			string defaultAfd = string.Empty;
			try
			{
				// defaultAfd is an attribute of the VideoCodec element itself, not of one of its
				// format children.
				string xmlPath = string.Format("//VideoCodec[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoCodecComponent/@id]/@defaultAfd", chanIndex);
				defaultAfd = GetXmlAttributeValue(xmlPath);
			}
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] GetDefaultAfd -> Exception [{1}]", m_strServerName, ex.ToString() );
			}
			return defaultAfd;
		}
		
		public bool SetDefaultAfd(int chanIndex, string defaultAfd)	
		{
			try
			{
				string  vCodecXPath = string.Format("//VideoCodec[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoCodecComponent/@id]", chanIndex);
				string  attribute = "defaultAfd";
				if(Exists(vCodecXPath + "/@" + attribute) == true)
				{
					PutXmlAttributeValue(vCodecXPath, attribute, defaultAfd);
				}
                return true;
			} 
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] SetDefaultAfd -> Exception [{1}]", m_strServerName, ex.ToString() );
				return false;
			}
		}
		
		public string GetDefaultAfdHd(int chanIndex)
		{
			string defaultAfdHd = string.Empty;
			try
			{
				// Reads defaultAfdHd, a separate attribute alongside defaultAfd on the same codec
				// element.
				string xmlPath = string.Format("//VideoCodec[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoCodecComponent/@id]/@defaultAfdHd", chanIndex);
				defaultAfdHd = GetXmlAttributeValue(xmlPath);
			}
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] GetDefaultAfdHd -> Exception [{1}]", m_strServerName, ex.ToString() );
			}
			return defaultAfdHd;
		}
		
		public bool SetDefaultAfdHd(int chanIndex, string defaultAfdHd)	
		{
			try
			{
				string  vCodecXPath = string.Format("//VideoCodec[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoCodecComponent/@id]", chanIndex);
				string  attribute = "defaultAfdHd";
				if(Exists(vCodecXPath + "/@" + attribute) == true)
				{
					PutXmlAttributeValue(vCodecXPath, attribute, defaultAfdHd);
				}
                return true;
			} 
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] SetDefaultAfdHd -> Exception [{1}]", m_strServerName, ex.ToString() );
				return false;
			}
		}
		
		public string GetVideoOutputFormat(int chanIndex)
		{
			string videoOutputFormat = string.Empty;
			try
			{
				// Switches from the codec to the output side: it follows
				// Video/VideoOutputComponent to the VideoOutput element with the matching id.
				string xmlPath = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/@videoOutputFormat", chanIndex);
				videoOutputFormat = GetXmlAttributeValue(xmlPath);
			}
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] GetVideoOutputFormat -> Exception [{1}]", m_strServerName, ex.ToString() );
			}
			return videoOutputFormat;
		}
		
		public bool SetVideoOutputFormat(int chanIndex, string videoOutputFormat)	
		{
			try
			{
				string  vCodecXPath = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]", chanIndex);
				string  attribute = "videoOutputFormat";
				if(Exists(vCodecXPath + "/@" + attribute) == true)
				{
					PutXmlAttributeValue(vCodecXPath, attribute, videoOutputFormat);
				}
                return true;
			} 
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] SetVideoOutputFormat -> Exception [{1}]", m_strServerName, ex.ToString() );
				return false;
			}
		}
		
		public string GetHDComponentType(int chanIndex)
		{
			string hdComponentType = string.Empty;
			try
			{
				// Reads from the VideoOutputAnalogComponent child of the channel's VideoOutput
				// element.
				string xmlPath = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/VideoOutputAnalogComponent/@hdComponentType", chanIndex);
				hdComponentType = GetXmlAttributeValue(xmlPath);
			}
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] GetHDComponentType -> Exception [{1}]", m_strServerName, ex.ToString() );
			}
			return hdComponentType;
		}
		
		public bool SetHDComponentType(int chanIndex, string hdComponentType)	
		{
			try
			{
				// The existence check covers both the analog child and its attribute, so an output
				// without that child receives no write.
				string  vCodecXPath = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/VideoOutputAnalogComponent", chanIndex);
				string  attribute = "hdComponentType";
				if(Exists(vCodecXPath + "/@" + attribute) == true)
				{
					PutXmlAttributeValue(vCodecXPath, attribute, hdComponentType);
				}
                return true;
			} 
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] SetHDComponentType -> Exception [{1}]", m_strServerName, ex.ToString() );
				return false;
			}
		}
		
		/// <summary>
		/// Returns 0 both for a stored 0 and for any failure. An empty string from a missing
		/// attribute makes Convert.ToInt32 throw FormatException, which is logged and leaves 0.
		/// </summary>
		public int GetVideoFieldOffset(int chanIndex)
		{
			int iVideoOffset = 0;
			try
			{
				string xmlPath = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/VideoOutputTiming/@videoFieldOffset", chanIndex);
				// Convert.ToInt32 also throws on non-numeric text and on values outside the int
				// range; each case ends in 0.
				iVideoOffset = Convert.ToInt32(GetXmlAttributeValue(xmlPath));
			}
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] GetVideoFieldOffset -> Exception [{1}]", m_strServerName, ex.ToString() );
			}
			return iVideoOffset;
		}
		
		public int GetVideoSubpixelOffset(int chanIndex)
		{
			int iVideoSubpixelOffset = 0;
			try
			{
				string xmlPath = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/VideoOutputTiming/@videoSubpixelOffset", chanIndex);
				// Same parsing rules as GetVideoFieldOffset: a missing or unparsable
				// videoSubpixelOffset returns 0.
				iVideoSubpixelOffset = Convert.ToInt32(GetXmlAttributeValue(xmlPath));
			}
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] GetVideoSubpixelOffset -> Exception [{1}]", m_strServerName, ex.ToString() );
			}
			return iVideoSubpixelOffset;
		}
		
		public bool SetVideoFieldOffset(int chanIndex, int videoFieldOffset)	
		{
			try
			{
				string  vCodecXPath = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/VideoOutputTiming", chanIndex);
				string  attribute = "videoFieldOffset";
				if(Exists(vCodecXPath + "/@" + attribute) == true)
				{
					// The int is passed boxed as the object argument; turning it into attribute
					// text is left to SetConfigAttribute.
					PutXmlAttributeValue(vCodecXPath, attribute, videoFieldOffset);
				}
                return true;
			} 
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] SetVideoFieldOffset -> Exception [{1}]", m_strServerName, ex.ToString() );
				return false;
			}
		}
		
		public bool SetVideoSubpixelOffset(int chanIndex, int videoSubpixelOffset)	
		{
			try
			{
				string  vCodecXPath = string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/VideoOutputTiming", chanIndex);
				string  attribute = "videoSubpixelOffset";
				if(Exists(vCodecXPath + "/@" + attribute) == true)
				{
					// Like the field offset, the value is boxed and written only if the attribute
					// already exists on VideoOutputTiming.
					PutXmlAttributeValue(vCodecXPath, attribute, videoSubpixelOffset);
				}
                return true;
			} 
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] SetVideoSubpixelOffset -> Exception [{1}]", m_strServerName, ex.ToString() );
				return false;
			}
		}

		/// <summary>
		/// Sets testMode on every AudioOutput linked to the channel, using one config manager for
		/// both reading and writing. Unlike the other setters, it does not check whether the
		/// attribute exists before writing.
		/// </summary>
		public bool SetAudioTestMode(int chanIndex, string testMode)
		{
			XmlDocument	ldoc = null;
			 
			IConfigMgr	configMgr = null;

			try
            {
                IAppServer appServer = GetAppServerInterface();
                if (appServer != null)
                {
                    configMgr = appServer.CreateConfigMgr(m_strAppName);

                    string strConfigInfo;
                    configMgr.GetConfigXml(out strConfigInfo);

                    //create xmldocuemt
                    ldoc = new XmlDocument();
                    // The configuration text is parsed only to find the channel's audio output
                    // component ids; the writes go through configMgr, not through this document.
                    ldoc.LoadXml(strConfigInfo);
                    string strXPath = string.Format("//Channel[@channelIndex=\"{0}\"]/Audio/AudioOutputComponent", chanIndex);
                    // A channel can list several AudioOutputComponent elements. Each one is
                    // followed, so a channel with two components gets two writes.
                    XmlNodeList slNode = ldoc.SelectNodes(strXPath);
                    if (slNode.Count > 0)
                    {
                        IEnumerator ienum = slNode.GetEnumerator();
                        while (ienum.MoveNext())
                        {
                            // If a component lacks an id attribute, GetNamedItem returns null and
                            // reading Value throws. The catch then returns false, but writes made
                            // for earlier components stay in place.
                            string strRefId = ((XmlNode)ienum.Current).Attributes.GetNamedItem("id").Value;
                            strXPath = string.Format("//AudioOutput[@id=\"{0}\"]", strRefId);
                            // The id is taken from the configuration and placed inside a quoted
                            // XPath predicate to address the matching AudioOutput element.
                            configMgr.SetConfigAttribute(strXPath, "testMode", testMode, true);
                        }
                    }
                }
                // True is also returned when no app server is available or the channel has no
                // audio output components, in which case nothing was written.
                return true;
			} 
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] SetAudioTestMode -> Exception [{1}]", m_strServerName, ex.ToString() );
				return false;
			}
			finally
			{
				//close configmgr
				if (configMgr != null)
					CloseConfigMgr(configMgr);
			}
		}
		
		/// <summary>
		/// The return value reports whether the query succeeded, and the out parameter holds the
		/// flag itself. status is false whenever the method returns false.
		/// </summary>
		public bool GetChannelOfflineStatus(int chanIndex, out bool status)
		{
			status = false;
			IChanStatus chanStatus = null;
			try
			{
                IAppServer appServer = GetAppServerInterface();
                if (appServer == null)
                    return false;
                // Each call creates a fresh channel status object for this channel, and the
                // finally block closes it on every path.
                chanStatus = appServer.CreateChanStatus(m_strAppName, chanIndex);
                if (chanStatus == null)
                    return false;
                // The Environment.TickCount values logged before and after GetStatus let the log
                // show how many milliseconds the status query took.
                Log(LogType.LOG_TYPE_GENERAL, "[{0}] Pre GetStatus [channeloffline]\t{1}", m_strServerName, Environment.TickCount);
                // The returned object is cast straight to bool. If it holds anything else,
                // InvalidCastException is logged and false is returned, with status still false.
                status = (bool)chanStatus.GetStatus("channeloffline");
                Log(LogType.LOG_TYPE_GENERAL, "[{0}] Post GetStatus [channeloffline]\t{1}", m_strServerName, Environment.TickCount);

                return true;
			} 
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] GetChannelOfflineStatus [channeloffline] -> Exception [{1}]", m_strServerName, ex.ToString() );
				return false;
			}
			finally
			{
				//close chanstatus
				if (chanStatus != null)
					CloseChanStatus(chanStatus);
			}
		}

        /// <summary>
        /// This is the single read path for the getters above. It returns the trimmed text of the
        /// first node matching the XPath, and an empty string when there is no app server, no match
        /// or any exception. For an attribute node, InnerText is the attribute's value.
        /// </summary>
        private string GetXmlAttributeValue(string xmlPath)
        {
            IConfigMgr configMgr = null;
            try
            {
                IAppServer appServer = GetAppServerInterface();
                if (appServer != null)
                {
                    configMgr = appServer.CreateConfigMgr(m_strAppName);

                    string strConfigInfo;
                    configMgr.GetConfigXml(out strConfigInfo);

                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.LoadXml(strConfigInfo);
                    // SelectSingleNode takes the first match in document order, so if several
                    // channels share a channelIndex, only the first is read.
                    XmlNode xmlNode = xmldoc.SelectSingleNode(xmlPath);
                    if (xmlNode != null)
                        return xmlNode.InnerText.Trim();
                }
            }
            catch (Exception ex)
            {
                Log(LogType.LOG_TYPE_ERROR, "[{0}] GetXmlAttributeValue -> Exception [{1}]", m_strServerName, ex.ToString());
            }
            finally
            {
                //close configmgr
                if (configMgr != null)
                    CloseConfigMgr(configMgr);
            }
            return string.Empty;
        }

        /// <summary>
        /// The final argument to SetConfigAttribute is passed as true on every write in this file.
        /// Exceptions are logged and rethrown, so callers learn that a write failed.
        /// </summary>
        public void PutXmlAttributeValue(string xPath, string attribute, object attributeValue)
        {
            IConfigMgr configMgr = null;

            try
            {
                IAppServer appServer = GetAppServerInterface();

                // When no app server is available, nothing is written and no exception is raised,
                // so the calling setter still returns true.
                if (appServer != null)
                {
                    configMgr = appServer.CreateConfigMgr(m_strAppName);
                    configMgr.SetConfigAttribute(xPath, attribute, attributeValue, true);
                }
            }
            catch (Exception e)
            {
                Log(LogType.LOG_TYPE_ERROR, "[{0}] PutXmlAttributeValue -> Exception [{1}]", m_strServerName, e.ToString());
                throw;
            }
            finally
            {
                //close configmgr
                if (configMgr != null)
                    CloseConfigMgr(configMgr);
            }
        }

        /// <summary>
        /// Returns true only when the XPath selects a node. A missing node, a missing app server or
        /// any exception, including malformed XPath, all give false, and the last case is logged.
        /// </summary>
        public bool Exists(string xPath)
        {
            IConfigMgr configMgr = null;

            try
            {
                IAppServer appServer = GetAppServerInterface();

                if (appServer != null)
                {
                    configMgr = appServer.CreateConfigMgr(m_strAppName);
                    string strConfigInfo;
                    configMgr.GetConfigXml(out strConfigInfo);
                    XmlDocument ldoc = new XmlDocument();
                    ldoc.LoadXml(strConfigInfo);
                    if (ldoc.SelectSingleNode(xPath) != null)
                        return true;

                    return false;
                }
            }
            catch (Exception ex)
            {
                Log(LogType.LOG_TYPE_ERROR, "[{0}] Exists -> Exception [{1}]", m_strServerName, ex.ToString());
            }
            finally
            {
                //close configmgr
                if (configMgr != null)
                    CloseConfigMgr(configMgr);
            }
            return false;
        }

        /// <summary>
        /// Gives the first node matching the XPath, or null when nothing matches, no app server is
        /// available or loading fails.
        /// </summary>
        private XmlNode TrySelectSingleNode(string xmlPath)
        {
            IConfigMgr configMgr = null;

            try
            {
                IAppServer appServer = GetAppServerInterface();

                if (appServer != null)
                {
                    configMgr = appServer.CreateConfigMgr(m_strAppName);
                    string strConfigInfo;
                    configMgr.GetConfigXml(out strConfigInfo);
                    XmlDocument ldoc = new XmlDocument();
                    ldoc.LoadXml(strConfigInfo);
                    // The node stays attached to this parsed document after the config manager is
                    // closed, so later queries on it read this snapshot rather than the live
                    // configuration.
                    return ldoc.SelectSingleNode(xmlPath);
                }
            }
            catch (Exception ex)
            {
                Log(LogType.LOG_TYPE_ERROR, "[{0}] TrySelectSingleNode -> Exception [{1}]", m_strServerName, ex.ToString());
            }
            finally
            {
                //close configmgr
                if (configMgr != null)
                    CloseConfigMgr(configMgr);
            }
            return null;
        }

		/// <summary>
		/// Returns the VideoCodec's maxDataRate as a long. It returns 0 when the codec is missing,
		/// the attribute is missing or empty, or the text cannot be parsed.
		/// </summary>
		public long GetMaxMpegDataRate(int m_lChanIndex)
		{
			try
			{
				string strXPath = string.Format("//VideoCodec[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoCodecComponent/@id]", m_lChanIndex);
				// The codec element is confirmed first, which costs a separate fetch and parse
				// from the attribute read below.
				if(TrySelectSingleNode(strXPath) != null)
				{
					// Convert.ToInt64 throws on non-numeric text, and that exception lands in the
					// catch, which also yields 0.
					string dataRate = GetXmlAttributeValue(strXPath + "/@maxDataRate");
					if (!string.IsNullOrEmpty(dataRate))
						return Convert.ToInt64(dataRate);
					else
						return 0;
				}
			} 
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] GetMaxMpegDataRate -> Exception [{1}]", m_strServerName, ex.ToString() );
			}
			return 0;
		}

		public long GetMaxSDDataRate(int m_lChanIndex)
		{
			// dataRate stays 0 if anything in the try block throws, so 0 here means failure rather
			// than one of the two computed rates.
			string strProfileLevel = string.Empty;
			string strXPath = string.Empty;
			long dataRate = 0;
			bool bHasDataRate = false;
			
			try
			{
				strXPath = string.Format("//VideoCodec[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoCodecComponent/@id]/Mpeg/@profileLevel", m_lChanIndex);
				
				strProfileLevel = GetXmlAttributeValue(strXPath);
				
				strXPath = string.Format("//VideoCodec[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoCodecComponent/@id]", m_lChanIndex);
				// Only the presence of a Dv50 child under the codec is checked. For example,
				// profileLevel "MP@ML" with no Dv50 child gives 25, and the same profile with a
				// Dv50 child gives 50.
				if(Exists(strXPath + "/Dv50") == true)
				{
					bHasDataRate = true;
				}
				
				// The result is 50 when the codec holds a Dv50 element or the MPEG profile
				// level is 422P@HL or MP@HL, and 25 otherwise, including when the profile level is
				// missing. The Dv50 check looks only at whether the element exists, not its
				// value.
				if(bHasDataRate == true || strProfileLevel == "422P@HL" || strProfileLevel == "MP@HL")
				{
					dataRate = 50;
				}
				else
				{
					dataRate = 25;
				}
			} 
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] GetMaxSDDataRate -> Exception [{1}]", m_strServerName, ex.ToString() );
			}
			
			return dataRate;
		}
		
		/// <summary>
		/// Returns the channel's VideoCodec node from a snapshot of the configuration, or null. The
		/// two node-list methods below use it as the context for their queries.
		/// </summary>
		public XmlNode GetVideoCodecComponent(int m_lChanIndex)
		{
			try
			{
				string strXPath = string.Format("//VideoCodec[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoCodecComponent/@id]", m_lChanIndex);
				
				return TrySelectSingleNode(strXPath);
			}
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] GetVideoCodecComponent -> Exception [{1}]", m_strServerName, ex.ToString() );
				return null;
			}
		}

		/// <summary>
		/// When the codec node is null, TrySelectNodes catches the resulting exception and returns
		/// null, so callers must handle a null list as well as an empty one.
		/// </summary>
		public XmlNodeList GetSloMoRecorderNodeList(int m_lChanIndex)
		{
			try
			{
				XmlNode node = GetVideoCodecComponent(m_lChanIndex);
				
				// Matches direct child elements of the codec whose numEncoders is numerically
				// greater than 1 and whose sloMoCapable is exactly "true". numEncoders="2" passes,
				// while "1" or a missing attribute fails.
				return TrySelectNodes(node, "*[@numEncoders>1 and @sloMoCapable=\"true\"]");
			}
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] GetSloMoRecorderNodeList -> Exception [{1}]", m_strServerName, ex.ToString() );
				return null;
			}
		}
		
		public XmlNodeList GetCamKeyFillPlayerRecorderNodeList(int m_lChanIndex)
		{
			try
			{
				XmlNode node = GetVideoCodecComponent(m_lChanIndex);
				
				// Uses only the numEncoders test, so every node in the slo-mo list also appears in
				// this list.
				return TrySelectNodes(node, "*[@numEncoders>1]");
			}
			catch (Exception ex)
			{
				Log(LogType.LOG_TYPE_ERROR, "[{0}] GetCamKeyFillPlayerRecorderNodeList -> Exception [{1}]", m_strServerName, ex.ToString() );
				return null;
			}
		}

        /// <summary>
        /// Runs a relative XPath against the given node and returns null, after logging, if the
        /// node is null or the query fails.
        /// </summary>
        private XmlNodeList TrySelectNodes(XmlNode node, string xmlPath)
        {
            try
            {
                return node.SelectNodes(xmlPath);
            }
            catch (Exception ex)
            {
                Log(LogType.LOG_TYPE_ERROR, "[{0}] TrySelectNodes -> Exception [{1}]", m_strServerName, ex.ToString());
            }
            return null;
        }

        #endregion
    }
}
