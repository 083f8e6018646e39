/*
 * Holds the state of a view model that edits IP settings for a frame's video I/O boards. The frame
 * has ten 16x8 boards followed by four 8x4 boards, for 192 inputs, 96 outputs and 96 SFPs. The
 * file also holds spreadsheet column headings for several versions of the config sheets, per-board
 * SFP settings in live, buffer and saved copies, and auto-setup fields for bulk IP assignment. The
 * AutoRangeStart and AutoRangeEnd setters send an auto-detect request and resend it every 100 ms
 * until the request reports complete. The constructor fills the lists and checkbox collections,
 * then runs list, dictionary and subscription setup in a fixed order.
 */
#region Using Directives
using System;
using MMS_Master.Models.EngSetup;
using LogNut;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using MMS_Master.Utility;
using MMS_Master.Properties;
using MMS_Master.CustomControls;
using MMS_Master.Pages;
using MMS_Master.Pages.EngSetup.ModIO;
using System.Windows.Threading;
using System.Net.NetworkInformation;
using System.IO;
using UserControl = System.Windows.Controls.UserControl;
using System.Diagnostics.Eventing;
using Frame = ModularFrame;
#endregion

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
	public partial class VideoIPControlVM : IPControlVMBase
	{
		/// <summary>
		/// A 16x8 board has 16 inputs, 8 outputs and 8 SFPs. The 16x8 boards occupy the low end of
		/// every system-wide index range.
		/// </summary>
		int numInputsPer16x8Board = 16;
		int numOutputsPer16x8Board = 8;
		int numSFPsPer16x8Board = 8;

		/// <summary>
		/// An 8x4 board has half of each count: 8 inputs, 4 outputs and 4 SFPs. A quad SFP also
		/// counts 4.
		/// </summary>
		int numInputsPer8x4Board = 8;
		int numOutputsPer8x4Board = 4;
		int numSFPsPer8x4Board = 4;
		int numSFPsPerQuadSFP = 4;

		/// <summary>
		/// The 16x8 boards start at index 0 in all three zero-based ranges.
		/// </summary>
		int startIndexInput16x8 = 0;
		int startIndexOutput16x8 = 0;
		int startIndexSFP16x8 = 0;

		/// <summary>
		/// The 8x4 boards follow the ten 16x8 boards. Inputs start at 10 × 16 = 160, and outputs
		/// and SFPs start at 10 × 8 = 80.
		/// </summary>
		int startIndexInput8x4 = 160;
		int startIndexOutput8x4 = 80;
		int startIndexSFP8x4 = 80;

		/// <summary>
		/// Each total is the 16x8 block plus the 8x4 block: inputs 160 + 4 × 8 = 192, outputs and
		/// SFPs 80 + 4 × 4 = 96.
		/// </summary>
		int numberOfInputsTotal = 192;
		int numberOfOutputsTotal = 96;
		int numberOfSFPsTotal = 96;

		/// <summary>
		/// numBoards is the sum 10 + 4. It sizes the per-board checkbox, presence, type and version
		/// collections built in the constructor.
		/// </summary>
		int num16x8Boards = 10;
		int num8x4Boards = 4;
		int numBoards = 14;

		/// <summary>
		/// Upper bounds for one IPv4 octet and one UDP port number.
		/// </summary>
		int maxNumOctet = 255;
		int maxNumPort = 65535;

		/// <summary>
		/// Allowed increment range for an octet step. It spans one full octet in either direction.
		/// </summary>
		int maxNumOctetInc = 256;
		int minNumOctetInc = -256;

		/// <summary>
		/// Allowed increment range for a UDP port step. It spans the full port range in either
		/// direction.
		/// </summary>
		int maxNumPortInc = 65535;
		int minNumPortInc = -65535;

		/// <summary>
		/// These hold the same values as startIndexInput8x4, startIndexOutput8x4 and
		/// startIndexSFP8x4.
		/// </summary>
		int startIndex8x4Input = 160;
		int startIndex8x4Output = 80;
		int startIndex8x4SFP = 80;

		/// <summary>
		/// These counts size the checkbox collections in the constructor. The 9 video modes give
		/// IsCheckedVideoMode and IsAutoModeVideoChecked nine entries each, and the 16 channels
		/// give IsCheckedAudioChannel sixteen.
		/// </summary>
		int numAudioModes = 4;
		int numVideoModes = 9;
		int numVideoStr2Modes = 4;
		int numAudioChannels = 16;

		bool[] buffersLoaded = new bool[19];

		public bool firstTimeInMenu = true;
		

		#region Variables

		string defaultIP = "0.0.0.0";
		string defaultPort = "1000";
		string defaultUDP_PortPrimaryStream2 = "919";
		string defaultUDP_PortSecondaryStream2 = "929";
		/// <summary>
		/// Default RTP payload type numbers for each stream kind. All of them lie inside the
		/// payloadMin to payloadMax range of 96 to 127 declared further down.
		/// </summary>
		int defaultPayloadTypeAudio = 96;
		int defaultPayloadTypeAnc = 100;
		int defaultPayloadType20226 = 98;
		int defaultPayloadType2110 = 97;
		int defaultPayloadType2110_22 = 99;
		int defaultAudioChannels = 8;


		
		

		/// <summary>
		/// The version 1 input sheet has 26 headings. A single "Stream Format" column comes before
		/// the redundancy mode, and each of the six A/B streams has IP, port and IGMPv3 SSM
		/// columns.
		/// </summary>
		string[] ConfigFileInputHeadersV1 = 
			{
				"System Input",
				"Board Number",
				"Board Input",
				"Stream Format",
				"Redundancy Mode",
				"SFP Number",
				"Video A Receive IP",
				"Video A UDP Port",
				"Video A IGMPv3 SSM",
				"Video B Receive IP",
				"Video B UDP Port",
				"Video B IGMPv3 SSM",
				"Audio A Receive IP",
				"Audio A UDP Port",
				"Audio A IGMPv3 SSM",
				"Audio B Receive IP",
				"Audio B UDP Port",
				"Audio B IGMPv3 SSM",
				"Ancillary A Receive IP",
				"Ancillary A UDP Port",
				"Ancillary A IGMPv3 SSM",
				"Ancillary B Receive IP",
				"Ancillary B UDP Port",
				"Ancillary B IGMPv3 SSM",
				"Type",
				"Notes"
			};

		/// <summary>
		/// The version 1 output sheet has 20 headings. Transmit streams have IP and port only, with
		/// no IGMPv3 SSM column.
		/// </summary>
		string[] ConfigFileOutputHeadersV1 = 
		{
				"System Output",
				"Board Number",
				"Board Output",
				"Stream Format",
				"Redundancy Mode",
				"SFP Number",
				"Video A Transmit IP",
				"Video A UDP Port",
				"Video B Transmit IP",
				"Video B UDP Port",
				"Audio A Transmit IP",
				"Audio A UDP Port",
				"Audio B Transmit IP",
				"Audio B UDP Port",
				"Ancillary A Transmit IP",
				"Ancillary A UDP Port",
				"Ancillary B Transmit IP",
				"Ancillary B UDP Port",
				"Type",
				"Notes"
			};

		/// <summary>
		/// The version 2 input sheet has 28 headings. It moves Redundancy Mode and SFP Number ahead
		/// of the formats and gives video, audio and ancillary each their own Stream Format column.
		/// </summary>
		string[] ConfigFileInputHeadersV2 = 
			{
				"System Input",
				"Board Number",
				"Board Input",
				"Redundancy Mode",
				"SFP Number",
				"Video Stream Format",
				"Video A Receive IP",
				"Video A UDP Port",
				"Video A IGMPv3 SSM",
				"Video B Receive IP",
				"Video B UDP Port",
				"Video B IGMPv3 SSM",
				"Audio Stream Format",
				"Audio A Receive IP",
				"Audio A UDP Port",
				"Audio A IGMPv3 SSM",
				"Audio B Receive IP",
				"Audio B UDP Port",
				"Audio B IGMPv3 SSM",
				"Ancillary Stream Format",
				"Ancillary A Receive IP",
				"Ancillary A UDP Port",
				"Ancillary A IGMPv3 SSM",
				"Ancillary B Receive IP",
				"Ancillary B UDP Port",
				"Ancillary B IGMPv3 SSM",
				"Type",
				"Notes"
			};

		/// <summary>
		/// The version 2 output sheet has 22 headings, with a separate stream format column for
		/// video, audio and ancillary.
		/// </summary>
		string[] ConfigFileOutputHeadersV2 = 
		{
				"System Output",
				"Board Number",
				"Board Output",
				"Redundancy Mode",
				"SFP Number",
				"Video Stream Format",
				"Video A Transmit IP",
				"Video A UDP Port",
				"Video B Transmit IP",
				"Video B UDP Port",
				"Audio Stream Format",
				"Audio A Transmit IP",
				"Audio A UDP Port",
				"Audio B Transmit IP",
				"Audio B UDP Port",
				"Ancillary Stream Format",
				"Ancillary A Transmit IP",
				"Ancillary A UDP Port",
				"Ancillary B Transmit IP",
				"Ancillary B UDP Port",
				"Type",
				"Notes"
			};

		/// <summary>
		/// The version 3 input sheet has 31 headings. It adds a Payload Type column after each of
		/// the three stream format columns of version 2.
		/// </summary>
		string[] ConfigFileInputHeadersV3 =
			{
				"System Input",
				"Board Number",
				"Board Input",
				"Redundancy Mode",
				"SFP Number",
				"Video Stream Format",
				"Video Payload Type",
				"Video A Receive IP",
				"Video A UDP Port",
				"Video A IGMPv3 SSM",
				"Video B Receive IP",
				"Video B UDP Port",
				"Video B IGMPv3 SSM",
				"Audio Stream Format",
				"Audio Payload Type",
				"Audio A Receive IP",
				"Audio A UDP Port",
				"Audio A IGMPv3 SSM",
				"Audio B Receive IP",
				"Audio B UDP Port",
				"Audio B IGMPv3 SSM",
				"Ancillary Stream Format",
				"Ancillary Payload Type",
				"Ancillary A Receive IP",
				"Ancillary A UDP Port",
				"Ancillary A IGMPv3 SSM",
				"Ancillary B Receive IP",
				"Ancillary B UDP Port",
				"Ancillary B IGMPv3 SSM",
				"Type",
				"Notes"
			};

		/// <summary>
		/// The version 4 input sheet has 32 headings. It replaces Audio Stream Format with two
		/// columns, bit depth / time interval and number of channels, ahead of Audio Payload Type.
		/// </summary>
		string[] ConfigFileInputHeadersV4 =
			{
				"System Input",
				"Board Number",
				"Board Input",
				"Redundancy Mode",
				"SFP Number",
				"Video Stream Format",
				"Video Payload Type",
				"Video A Receive IP",
				"Video A UDP Port",
				"Video A IGMPv3 SSM",
				"Video B Receive IP",
				"Video B UDP Port",
				"Video B IGMPv3 SSM",
				"Audio Bit Depth / Time Interval",
				"Audio Number of Channels",
				"Audio Payload Type",
				"Audio A Receive IP",
				"Audio A UDP Port",
				"Audio A IGMPv3 SSM",
				"Audio B Receive IP",
				"Audio B UDP Port",
				"Audio B IGMPv3 SSM",
				"Ancillary Stream Format",
				"Ancillary Payload Type",
				"Ancillary A Receive IP",
				"Ancillary A UDP Port",
				"Ancillary A IGMPv3 SSM",
				"Ancillary B Receive IP",
				"Ancillary B UDP Port",
				"Ancillary B IGMPv3 SSM",
				"Type",
				"Notes"
			};

		/// <summary>
		/// The version 3 output sheet has 25 headings: version 2 plus a payload type column for
		/// each stream kind.
		/// </summary>
		string[] ConfigFileOutputHeadersV3 =
			{
				"System Output",
				"Board Number",
				"Board Output",
				"Redundancy Mode",
				"SFP Number",
				"Video Stream Format",
				"Video Payload Type",
				"Video A Transmit IP",
				"Video A UDP Port",
				"Video B Transmit IP",
				"Video B UDP Port",
				"Audio Stream Format",
				"Audio Payload Type",
				"Audio A Transmit IP",
				"Audio A UDP Port",
				"Audio B Transmit IP",
				"Audio B UDP Port",
				"Ancillary Stream Format",
				"Ancillary Payload Type",
				"Ancillary A Transmit IP",
				"Ancillary A UDP Port",
				"Ancillary B Transmit IP",
				"Ancillary B UDP Port",
				"Type",
				"Notes"
			};

		/// <summary>
		/// The version 4 output sheet has 26 headings, with the same audio split as
		/// ConfigFileInputHeadersV4.
		/// </summary>
		string[] ConfigFileOutputHeadersV4 =
			{
				"System Output",
				"Board Number",
				"Board Output",
				"Redundancy Mode",
				"SFP Number",
				"Video Stream Format",
				"Video Payload Type",
				"Video A Transmit IP",
				"Video A UDP Port",
				"Video B Transmit IP",
				"Video B UDP Port",
				"Audio Bit Depth / Time Interval",
				"Audio Number of Channels",
				"Audio Payload Type",
				"Audio A Transmit IP",
				"Audio A UDP Port",
				"Audio B Transmit IP",
				"Audio B UDP Port",
				"Ancillary Stream Format",
				"Ancillary Payload Type",
				"Ancillary A Transmit IP",
				"Ancillary A UDP Port",
				"Ancillary B Transmit IP",
				"Ancillary B UDP Port",
				"Type",
				"Notes"
			};

		/// <summary>
		/// The version 1 sheet for second-stream outputs has 13 headings. It carries video columns
		/// only, and its port column reads "SFP/QSFP Number".
		/// </summary>
		string[] ConfigFileOutputStream2HeadersV1 =
		{
				"System Output",
				"Board Number",
				"Board Output",
				"Redundancy Mode",
				"SFP/QSFP Number",
				"Video Stream Format",
				"Video Payload Type",
				"Video A Transmit IP",
				"Video A UDP Port",
				"Video B Transmit IP",
				"Video B UDP Port",
				"Type",
				"Notes"
			};

		/// <summary>
		/// The SFP sheet has 11 headings, giving the local IP, subnet mask and gateway for both the
		/// A and B sides of each SFP.
		/// </summary>
		string[] ConfigFileSFPHeaders =
			{
				"System SFP",
				"Board Number",
				"Board SFP",
				"Local IP A",
				"Subnet Mask A",
				"Gateway A",
				"Local IP B",
				"Subnet Mask B",
				"Gateway B",
				"Type",
				"Notes"
			};

		/// <summary>
		/// The board config sheets list one row per board. Version 2 inserts a "Video Input" column
		/// before Type and Notes.
		/// </summary>
		string[] ConfigFileSFPBoardConfigHeadersV1 =
			{
				"Board Number",
				"SFP Speed",
				"Streams/SFP",
				"Type",
				"Notes"
			};

		string[] ConfigFileSFPBoardConfigHeadersV2 =
			{
				"Board Number",
				"SFP Speed",
				"Streams/SFP",
				"Video Input",
				"Type",
				"Notes"
			};

		/// <summary>
		/// Adjacent pairs hold the same text: slots 0 and 1 are ST 2022-6, slots 2 and 3 the
		/// 2110-30 format, and slots 4 and 5 the 2110-40 format.
		/// </summary>
		string[] ModeTextDisplay =
		{
			Resources.STREAM_FORMAT_2022_6,
			Resources.STREAM_FORMAT_2022_6,
			Resources.STREAM_FORMAT_2110_30_L24_48K_125US,
			Resources.STREAM_FORMAT_2110_30_L24_48K_125US,
			Resources.STREAM_FORMAT_2110_40,
			Resources.STREAM_FORMAT_2110_40
		};

		/// <summary>
		/// First system SFP index of each of the 14 boards. Boards 1 to 10 step by 8, and boards 11
		/// to 14 step by 4 from 80, so board 14 covers SFPs 92 to 95.
		/// </summary>
		int[] BoardSFPStartIndices =
		{
			0, 8, 16, 24, 32, 40, 48, 56, 64, 72, 80, 84, 88, 92
		};

		/// <summary>
		/// First system input index per board: steps of 16 up to 144, then steps of 8 from 160.
		/// Board 14 therefore covers inputs 184 to 191.
		/// </summary>
		int[] BoardInputStartIndices =
		{
			0, 16, 32, 48, 64, 80, 96, 112, 128, 144, 160, 168, 176, 184
		};

		/// <summary>
		/// First system output index per board. It has the same layout as BoardSFPStartIndices,
		/// since a board has as many outputs as SFPs.
		/// </summary>
		int[] BoardOutputStartIndices =
		{
			0, 8, 16, 24, 32, 40, 48, 56, 64, 72, 80, 84, 88, 92
		};

		/// <summary>
		/// Zero-based board input position maps to a number shared across its group, with groups of
		/// 2, 4 or 8 inputs. For example, _4in2outInput16x8 gives inputs 4 to 7 the value 3.
		/// </summary>
		int[] _2in1outInput16x8 = { 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8 };
		int[] _4in2outInput16x8 = { 1, 1, 1, 1, 3, 3, 3, 3, 5, 5, 5, 5, 7, 7, 7, 7 };
		int[] _8in4outInput16x8 = { 1, 1, 1, 1, 1, 1, 1, 1, 5, 5, 5, 5, 5, 5, 5, 5 };

		/// <summary>
		/// The output tables use groups half the size of the matching input tables. For example,
		/// _4in2outOutput16x8 gives outputs 2 and 3 the value 3, the same value that the 4in2out
		/// input table gives inputs 4 to 7.
		/// </summary>
		int[] _2in1outOutput16x8 = { 1, 2, 3, 4, 5, 6, 7, 8 };
		int[] _4in2outOutput16x8 = { 1, 1, 3, 3, 5, 5, 7, 7 };
		int[] _8in4outOutput16x8 = { 1, 1, 1, 1, 5, 5, 5, 5 };

		/// <summary>
		/// The 8x4 tables repeat the first half of the matching 16x8 tables, sized to 8 inputs and
		/// 4 outputs.
		/// </summary>
		int[] _2in1outInput8x4 = { 1, 1, 2, 2, 3, 3, 4, 4 };
		int[] _4in2outInput8x4 = { 1, 1, 1, 1, 3, 3, 3, 3 };
		int[] _8in4outInput8x4 = { 1, 1, 1, 1, 1, 1, 1, 1 };

		int[] _2in1outOutput8x4 = { 1, 2, 3, 4 };
		int[] _4in2outOutput8x4 = { 1, 1, 3, 3 };
		int[] _8in4outOutput8x4 = { 1, 1, 1, 1 };

		/// <summary>
		/// The eight positions map in pairs to the values 1 to 4.
		/// </summary>
		int[] LookUpAIP_StreamOffset = { 1, 1, 2, 2, 3, 3, 4, 4 };

		/// <summary>
		/// Keyed per sheet version. Every dictionary starts empty here, and the constructor calls
		/// InitializeDictionaries after InitializeAllLists.
		/// </summary>
		Dictionary<string, int> InputValuesV1 = new Dictionary<string, int>();
		Dictionary<string, int> InputValuesV2 = new Dictionary<string, int>();
		Dictionary<string, int> InputValuesV3 = new Dictionary<string, int>();
		Dictionary<string, int> InputValuesV4 = new Dictionary<string, int>();

		Dictionary<string, int> OutputValuesV1 = new Dictionary<string, int>();
		Dictionary<string, int> OutputValuesV2 = new Dictionary<string, int>();
		Dictionary<string, int> OutputValuesV3 = new Dictionary<string, int>();
		Dictionary<string, int> OutputValuesV4 = new Dictionary<string, int>();

		Dictionary<string, int> OutputStream2ValuesV1 = new Dictionary<string, int>();

		#endregion
		

		#region Properties


		#region AutoSetup Properties


		/// <summary>
		/// A field initializer runs once per instance. This field therefore holds the connection
		/// state at construction time and does not follow later changes unless it is assigned
		/// again.
		/// </summary>
		bool _isConnected = MMS_Window_Model.GetInstance().IsConnected; 

		string _autoSFPLocalIP = "0.0.0.0";

		string _autoSFPSubnetMask = "0.0.0.0";

		string _autoSFPGateway = "0.0.0.0";

		string _autoSFPLocalIP2 = "0.0.0.0";

		string _autoSFPSubnetMask2 = "0.0.0.0";

		string _autoSFPGateway2 = "0.0.0.0";

		/// <summary>
		/// Plain pass-through to the backing field. It raises no change notification, so bindings
		/// only see the value on their next read.
		/// </summary>
		public string AutoIGMPv3SSMIPValid
		{
			set
			{
				_autoiGMPv3SSMIPValid = value;
			}

			get
			{
				return _autoiGMPv3SSMIPValid;
			}
		}

		public string AutoIGMPv3SSMIP2Valid
		{
			set
			{
				_autoiGMPv3SSMIP2Valid = value;
			}

			get
			{
				return _autoiGMPv3SSMIP2Valid;
			}
		}

		string _autoSFPGateway2Valid = "";

		/// <summary>
		/// The range is one-based in the UI. The setters send it zero-based as AutoRangeStart - 1.
		/// </summary>
		int _autoRangeStart = 1;

		/// <summary>
		/// The setter has two paths, chosen by the frame video mode. In HD_3G_4K mode, a change of
		/// start value picks the auto video mode and sends nothing to the frame. In every other
		/// mode, it sends an auto-detect request when the value changed or the page is not loaded.
		/// A send happens only if the port is connected, the page is loaded, and the privilege, hub
		/// and upgrade checks pass.
		/// </summary>
		public int AutoRangeStart
		{
			set
			{
				// Computed before the field is overwritten, so the second block can still tell
				// whether the value actually changed.
				bool rangeStartChanged = _autoRangeStart != value;
				if (rangeStartChanged)
				{

					_autoRangeStart = value;
					OnPropertyChanged();

					// In HD_3G_4K mode, a start of 5 forces ST 2022-6 with checkbox 0 ticked, and
					// a start of 1 forces AutoDetect with checkbox 1 ticked. Any other start
					// leaves the video mode and the checkboxes as they were.
					if (VideoMode == SharedEnums.eFrameVideoMode.HD_3G_4K)
					{
						if (_autoRangeStart == 5)
						{
							AutoModeVideo = SharedEnums.eIpVideoMode.ST_2022_6;
							IsAutoModeVideoChecked[0] = true;
							IsAutoModeVideoChecked[1] = false;
							IsAutoModeVideoChecked[2] = false;
							IsAutoModeVideoChecked[3] = false;
							IsAutoModeVideoChecked[4] = false;
							IsAutoModeVideoChecked[5] = false;
							IsAutoModeVideoChecked[6] = false;
							IsAutoModeVideoChecked[7] = false;
							IsAutoModeVideoChecked[8] = false;
						}
						else if (_autoRangeStart == 1)
						{
							AutoModeVideo = SharedEnums.eIpVideoMode.AutoDetect;
							IsAutoModeVideoChecked[0] = false;
							IsAutoModeVideoChecked[1] = true;
							IsAutoModeVideoChecked[2] = false;
							IsAutoModeVideoChecked[3] = false;
							IsAutoModeVideoChecked[4] = false;
							IsAutoModeVideoChecked[5] = false;
							IsAutoModeVideoChecked[6] = false;
							IsAutoModeVideoChecked[7] = false;
							IsAutoModeVideoChecked[8] = false;
						}

					}

					
				}

				// When the value is unchanged but the page is not loaded, this path only stores
				// the value. No notification is raised, and the inner IsPageLoaded test then
				// prevents any send.
				if (VideoMode != SharedEnums.eFrameVideoMode.HD_3G_4K)
				{

					if (rangeStartChanged || !this.IsPageLoaded())
					 {
					_autoRangeStart = value;
					if (ModAnalogFrame.tcpport.Connected)
					{
						try
						{
							if (this.IsPageLoaded())
							{
								// The request goes out only when the user has some access level
								// and the hub status and router firmware-upgrade state pass every
								// listed comparison.
								if (AbstractModel.User.PrivelegeLevel != Frame.User_Settings.User.PrivLevel.NoAccess &&
									MhubResource.MhubGetStatus() != SharedEnums.eMHUB_Status.MHUB_RECOVERY_MODE &&
									MhubResource.MhubGetStatus() != SharedEnums.eMHUB_Status.MHUB_OPERATIONAL &&
									MhubResource.MhubGetUpgradeStatus(SharedEnums.eRouterType.MODULAR_ROUTER) != SharedEnums.eMHUB_FirmwareUpgradeState.MHUB_UPGRADE_BEGIN &&
									MhubResource.MhubGetUpgradeStatus(SharedEnums.eRouterType.MODULAR_ROUTER) != SharedEnums.eMHUB_FirmwareUpgradeState.MHUB_UPGRADE_TRANSITION &&
									MhubResource.MhubGetUpgradeStatus(SharedEnums.eRouterType.MODULAR_ROUTER) != SharedEnums.eMHUB_FirmwareUpgradeState.MHUB_UPGRADE_ACTIVE)
								{
									// The UI range is converted to zero-based, so a range of 1 to
									// 10 is sent as 0 to 9, together with the current auto video
									// and audio modes.
									MConfigResource.SendIpConfigAutoDetect(AutoRangeStart - 1, AutoRangeEnd - 1, AutoModeVideo, AutoModeAudio);


									// The setter blocks until ConfigGetIpAutoRequestComplete
									// reports true, resending the same request each pass with a
									// 100 ms PanelDelay.
									while (!MConfigResource.ConfigGetIpAutoRequestComplete())
									{
										MConfigResource.SendIpConfigAutoDetect(AutoRangeStart - 1, AutoRangeEnd - 1, AutoModeVideo, AutoModeAudio);
										PanelDelay(100);
									}
									// The message box text is cleared only after the request
									// completes.
									EraseMessageBoxString();
								}
							}
						}
						catch(WorkerThreadManagerDeletingException dc)
						{
							// If the worker thread manager is being deleted during the wait, the
							// setter leaves quietly and keeps the value it already stored.
							return;
						}
					}

					
						
					}
				}
			}

			get
			{
				return _autoRangeStart;
			}
		}

		int _autoRangeEnd = 1;

		/// <summary>
		/// This setter has no video-mode branch, so it sends in every mode. Unlike AutoRangeStart,
		/// it raises OnPropertyChanged even when the value is unchanged but the page is not loaded.
		/// </summary>
		public int AutoRangeEnd
		{
			set
			{
				if ((_autoRangeEnd != value) || !this.IsPageLoaded())
				{
					_autoRangeEnd = value;
					OnPropertyChanged();

					if (ModAnalogFrame.tcpport.Connected)
					{
						try
						{
							if (this.IsPageLoaded())
							{
								if (AbstractModel.User.PrivelegeLevel != Frame.User_Settings.User.PrivLevel.NoAccess &&
									MhubResource.MhubGetStatus() != SharedEnums.eMHUB_Status.MHUB_RECOVERY_MODE &&
									MhubResource.MhubGetStatus() != SharedEnums.eMHUB_Status.MHUB_OPERATIONAL &&
									MhubResource.MhubGetUpgradeStatus(SharedEnums.eRouterType.MODULAR_ROUTER) != SharedEnums.eMHUB_FirmwareUpgradeState.MHUB_UPGRADE_BEGIN &&
									MhubResource.MhubGetUpgradeStatus(SharedEnums.eRouterType.MODULAR_ROUTER) != SharedEnums.eMHUB_FirmwareUpgradeState.MHUB_UPGRADE_TRANSITION &&
									MhubResource.MhubGetUpgradeStatus(SharedEnums.eRouterType.MODULAR_ROUTER) != SharedEnums.eMHUB_FirmwareUpgradeState.MHUB_UPGRADE_ACTIVE)
								{
									// Reads AutoRangeStart through its getter, so the request
									// pairs the stored start with the new end.
									MConfigResource.SendIpConfigAutoDetect(AutoRangeStart - 1, AutoRangeEnd - 1, AutoModeVideo, AutoModeAudio);

									while (!MConfigResource.ConfigGetIpAutoRequestComplete())
									{
										MConfigResource.SendIpConfigAutoDetect(AutoRangeStart - 1, AutoRangeEnd - 1, AutoModeVideo, AutoModeAudio);
										PanelDelay(100);
									}
									EraseMessageBoxString();
								}
							}
						}
						catch (WorkerThreadManagerDeletingException dc)
						{
							return;
						}
					}

					
				}
			}

			get
			{
				return _autoRangeEnd;
			}
		}


		/// <summary>
		/// Defaults for the first set of auto-setup addresses: step the 4th octet by 1, and leave
		/// the UDP port step at 0.
		/// </summary>
		string _autoReceiveTransmitIP = "0.0.0.0";
		string _autoReceiveTransmitOctet = "4th";
		int _autoReceiveTransmitInc = 1;	// Add 1 to last octet 

		string _autoUDPPort = "1000";
		int _autoUDPPortInc = 0;

		string _autoiGMPv3SSMIP = "0.0.0.0";
		string _autoiGMPv3SSMOctet = "4th";
		int _autoiGMPv3SSMInc = 1;	// Add number to last octet 

		public string AutoIGMPv3SSMIP
		{
			set
			{
				_autoiGMPv3SSMIP = value;
			}

			get
			{
				return _autoiGMPv3SSMIP;
			}
		}

		public string AutoIGMPv3SSMOctet
		{
			set
			{
				_autoiGMPv3SSMOctet = value;
			}

			get
			{
				return _autoiGMPv3SSMOctet;
			}
		}

		public int AutoIGMPv3SSMInc
		{
			set
			{
				_autoiGMPv3SSMInc = value;
			}

			get
			{
				return _autoiGMPv3SSMInc;
			}
		}

		/// <summary>
		/// The second set has the same fields and defaults as the first.
		/// </summary>
		string _autoReceiveTransmitIP2 = "0.0.0.0";
		string _autoReceiveTransmitOctet2 = "4th";
		int _autoReceiveTransmitInc2 = 1;   // Add 1 to last octet 

		string _autoUDPPort2 = "1000";
		int _autoUDPPortInc2 = 0;

		string _autoiGMPv3SSMIP2 = "0.0.0.0";
		string _autoiGMPv3SSMOctet2 = "4th";
		int _autoiGMPv3SSMInc2 = 1; // Add number to last octet 

		public string AutoIGMPv3SSMIP2
		{
			set
			{
				_autoiGMPv3SSMIP2 = value;
			}

			get
			{
				return _autoiGMPv3SSMIP2;
			}
		}

		public string AutoIGMPv3SSMOctet2
		{
			set
			{
				_autoiGMPv3SSMOctet2 = value;
			}

			get
			{
				return _autoiGMPv3SSMOctet2;
			}
		}


		public int AutoIGMPv3SSMInc2
		{
			set
			{
				_autoiGMPv3SSMInc2 = value;
			}

			get
			{
				return _autoiGMPv3SSMInc2;
			}
		}


		/// <summary>
		/// Among both sets, only the first set's receive/transmit IP and SFP local IP start
		/// enabled.
		/// </summary>
		bool _autoReceiveTransmitIPEnable = true;

		bool _autoReceiveTransmitIPEnable2 = false;

		bool _autoUDPPortEnable = false;

		bool _autoUDPPortEnable2 = false;

		bool _autoiGMPv3SSMEnable = false;

		bool _autoiGMPv3SSMEnable2 = false;

		bool _autoSFPLocalIPEnable = true;

		bool _autoSFPSubnetMaskEnable = false;

		bool _autoSFPGatewayEnable = false;

		bool _autoSFPLocalIPEnable2 = false;

		bool _autoSFPSubnetMaskEnable2 = false;

		bool _autoSFPGatewayEnable2 = false;

		bool _autoST20227Enable = false;

		bool _autoST20227EnableIsChecked = false;

		bool _isAutoStream1 = true;

		#region Auto Network Settings tab

		bool _autoModeEnable = false;

		bool _autoPayloadTypeEnable = false;

		bool _autoSFPSpeedEnable = false;

		bool _autoSFPSpeedEnableEIP = false;

		bool _autoSFPModeEnable = false;

		bool _autoSFPVideoInputEnable = false;

		bool _autoSFPVideoEnable = false;

		bool _autoSFPModEnable = false;

		/// <summary>
		/// The default ranges 1 to 10 and 1 to 4 equal num16x8Boards and num8x4Boards.
		/// </summary>
		int _autoSFPVideoStart = 1;

		int _autoSFPVideoEnd = 10;

		int _autoSFPModStart = 1;

		int _autoSFPModEnd = 4;

		/// <summary>
		/// One flag per option, with the same option ticked as the matching Active string: 10G at
		/// index 0, and 25G at index 1 for the EIP speed.
		/// </summary>
		ObservableCollection<bool> _autoSFPSpeed = new ObservableCollection<bool> { true, false, false, false};

		ObservableCollection<bool> _autoSFPSpeedEIP = new ObservableCollection<bool> { false, true, false, false };

		/// <summary>
		/// The flags tick index 0, matching the defaults SFP_MODE_2_1 and "ST 2110-20" in the
		/// Active strings below.
		/// </summary>
		ObservableCollection<bool> _autoSFPMode = new ObservableCollection<bool> { true, false, false };

		ObservableCollection<bool> _autoSFPVideoInput = new ObservableCollection<bool> { true, false };


		string _autoSFPSpeedActive = Resources.SFP_SPEED_10G;

		string _autoSFPSpeedActiveEIP = Resources.SFP_SPEED_25G;

		string _autoSFPModeActive = Resources.SFP_MODE_2_1;

		string _autoSFPVideoInputActive = "ST 2110-20";


		/// <summary>
		/// These start empty and are filled in the constructor with index 1 ticked: 9 video, 4
		/// second-stream video and 4 audio entries.
		/// </summary>
		ObservableCollection <bool> _isAutoModeVideoChecked = new ObservableCollection<bool>();

		ObservableCollection<bool> _isAutoModeVideoStr2Checked = new ObservableCollection<bool>();

		ObservableCollection<bool> _isAutoModeAudioChecked = new ObservableCollection<bool>();

		SharedEnums.eIpVideoMode _autoModeVideo = SharedEnums.eIpVideoMode.ST_2022_6;

		SharedEnums.eIpAudioMode _autoModeAudio = SharedEnums.eIpAudioMode.ST_2022_6;


		/// <summary>
		/// The default equals payloadMin. The default channel count equals defaultAudioChannels.
		/// </summary>
		string _autoPayloadType = "96"; //default value is 96


		string _autoAudioChannel = "8";

		#endregion


		#endregion

		int _currentSystemIndex = 0;
		/// <summary>
		/// Plain stored value. The setter raises no change notification.
		/// </summary>
		public int CurrentSystemIndex
		{
			get { return _currentSystemIndex; }
			set
			{
				_currentSystemIndex = value;
				
			}
		}

		int _currentBoardIndex = 0;
		public int CurrentBoardIndex
		{
			get { return _currentBoardIndex; }
			set
			{
				_currentBoardIndex = value;
				
			}
		}

		bool _isCurrentStreamNumber1 = true;
		public bool IsCurrentStreamNumber1
		{
			get { return _isCurrentStreamNumber1; }
			set
			{
				_isCurrentStreamNumber1 = value;
			}
		}

		int _currentOctetIndex = 1;
		public int CurrentOctetIndex
		{
			get { return _currentOctetIndex; }
			set
			{
				_currentOctetIndex = value;
				
			}
		}

		bool _isReceiveTransmit = true;

		public bool IsReceiveTransmit
		{
			set
			{
				_isReceiveTransmit = value;
			}

			get { return _isReceiveTransmit; }
		}


		int _SFPIP = 0;

		public int SFPIP
		{
			set
			{
				_SFPIP = value;
			}

			get { return _SFPIP; }
		}

		bool _isPrimarySFP = true;

		public bool IsPrimarySFP
		{
			set
			{
				_isPrimarySFP = value;
			}

			get { return _isPrimarySFP; }
		}

		int _currentCheckedAudioChannel = 0;
		public int CurrentCheckedAudioChannel
		{
			get { return _currentCheckedAudioChannel; }
			set
			{
				_currentCheckedAudioChannel = value;
			}
		}

		int selectedVideoBoard = 0;
		int OtherOffset1 = 2; //This is added to the state value so that it addressed the correct way in our list of lists
		int OtherOffset2 = 4; //This is added to the state value so that it addressed the correct way in our list of lists
		
		int ListNumber = 0;
		bool Is16x8 = true; //This easily determines if the board is 16x8, simplifies the code having to dissect the byte to know

		/// <summary>
		/// The four choices are separated by commas within one string.
		/// </summary>
		string options = "Auto Detect, ST 2022-6, ST 2110-20, 4K TICO ST 2022-6";
		/// <summary>
		/// Payload types are accepted from 96 to 127, and channel counts from 1 to 16, the upper
		/// bound equal to numAudioChannels.
		/// </summary>
		int payloadMin = 96;
		int payloadMax = 127;
		int minNumChannels = 1;
		int maxNumChannels = 16;
		
		int lastInvalidBulkConfigValue = -1;
		bool hasInvalidValue = false;


		bool haveDisplayedOctetIncMessage = false;
		bool incOctet = false;
		bool _isAuto = false;

		private Thickness bulkConfigTextMargin = new Thickness(0,16,0,0);

		private Thickness bulkConfigButtonMargin = new Thickness(0,0,0,0);

		System.Windows.Visibility _rangeVisible = System.Windows.Visibility.Visible;

		System.Windows.Visibility _fileOpsVisibility = System.Windows.Visibility.Collapsed;

		/// <summary>
		/// Default file name returned by CSVFile until a new path is assigned.
		/// </summary>
		string _cSVFilePath = "IPConfig.xlsx";

		public string CSVFile
		{
			get { return _cSVFilePath; }
			set { _cSVFilePath = value; }
		}

		string _exportBtnText = "Export";
		bool _isExport = true;

		/// <summary>
		/// Changes are stored only when different and raise no notification, so bindings are not
		/// told of changes made from code.
		/// </summary>
		public Visibility RangeVisible
		{
			set
			{
				if (_rangeVisible != value)
				{
					_rangeVisible = value;
				}
			}

			get
			{
				return _rangeVisible;
			}
		}

		public Visibility FileOpsVisible
		{
			set
			{
				if (_fileOpsVisibility != value)
				{
					_fileOpsVisibility = value;
				}
			}

			get
			{
				return _fileOpsVisibility;
			}
		}



		public string exportButtonText
		{
			set
			{
				if (_exportBtnText != value)
				{
					_exportBtnText = value;
				}
			}

			get
			{
				return _exportBtnText;
			}
		}

		public bool IsExport
		{
			set
			{
				if (_isExport != value)
				{
					_isExport = value;
				}
			}

			get
			{
				return _isExport;
			}
		}



		#region Visibility Properties

		Visibility isVideoModeChooserVisible = Visibility.Hidden;
		Visibility isStream2VideoModeChooserVisible = Visibility.Hidden;
		Visibility isAudioModeChooserVisible = Visibility.Hidden;
		Visibility isBoardDHCPModeChooserVisible = Visibility.Hidden;
		Visibility isBoardSFPSpeedChooserVisible = Visibility.Hidden;
		Visibility isBoardSFPSpeed25G100GChooserVisible = Visibility.Hidden;
		Visibility isBoardSfpStreamModeChooserVisible = Visibility.Hidden;
		Visibility isBoardVideoInputStreamFormatChooserVisible = Visibility.Hidden;
		Visibility isOctetChooserVisible = Visibility.Hidden;

		Visibility csvFileBrowser = Visibility.Collapsed;

		#endregion

		#region Knob Properties

		string _videoIOKnobTitle = "Input";
		/// <summary>
		/// Raises OnPropertyChanged only when the title actually changes.
		/// </summary>
		public string VideoIOKnobTitle
		{
			get { return _videoIOKnobTitle; }
			set
			{
				if (_videoIOKnobTitle != value)
				{
					_videoIOKnobTitle = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Read once from the frame's BNC count when the instance is created.
		/// </summary>
		int _videoIOKnobValueMax = SystemResources.Frame.ResourceModel.NumberOfBNCs;

		public int VideoIOKnobValueMax
		{
			get { return _videoIOKnobValueMax; }
			set
			{
				if (_videoIOKnobValueMax != value)
				{
					_videoIOKnobValueMax = value;
					OnPropertyChanged();
					
				}
			}
		}

		Visibility _videoIOIPListScrollVisibility = Visibility.Visible;
		Visibility _videoIOSFPListScrollVisibility = Visibility.Visible;

		#endregion


		#region String Properties

		string systemInputOutputLabel = Resources.MOD_IO_IP_CONFIG_SYSTEM_INPUT;
		string boardInputOutputLabel = Resources.MOD_IO_IP_CONFIG_BOARD_INPUT;

		string ipLabel = Resources.MOD_IO_IP_CONFIG_RECEIVE_IP;
		string sfpLabel = Resources.SFP_LABEL;
		string uDPPortSubnetMaskLabel = Resources.MOD_IO_IP_CONFIG_UDP_PORT;
		string iGMPv3SSMGatewayLabel = Resources.MOD_IO_IP_CONFIG_IGMPV3SSM;

		#endregion

		Visibility isSystemInputOutputVisible = Visibility.Visible;

		/// <summary>
		/// Notifies through RaisePropertyChanged with the property name passed explicitly, and only
		/// on a real change.
		/// </summary>
		public Visibility IsSystemInputOutputVisible
		{
			set
			{
				if (isSystemInputOutputVisible != value)
				{
					isSystemInputOutputVisible = value;

					RaisePropertyChanged("IsSystemInputOutputVisible");
				}
			}

			get
			{
				return isSystemInputOutputVisible;
			}
		}

		Visibility isBoardInputOutputVisible = Visibility.Visible;

		public Visibility IsBoardInputOutputVisible
		{
			set
			{
				if (isBoardInputOutputVisible != value)
				{
					isBoardInputOutputVisible = value;

					RaisePropertyChanged("IsBoardInputOutputVisible");
				}
			}

			get
			{
				return isBoardInputOutputVisible;
			}
		}

		Visibility isModeVisible = Visibility.Visible;
		Visibility isIGMPv3SSMVisible = Visibility.Visible;
		Visibility isIpStatusVisible = Visibility.Hidden;

		/// <summary>
		/// The constructor replaces these with new collections holding 14 NotPresent entries and 14
		/// zero versions.
		/// </summary>
		ObservableCollection<SharedEnums.ePhysicalResourceState> boardType = new ObservableCollection<SharedEnums.ePhysicalResourceState>();

		ObservableCollection<Int16> boardVersion = new ObservableCollection<Int16>();

		Int16 activeBoardVersion = 0;
		#region Board Properties

		/// <summary>
		/// One status string per board, in the same board order as the start-index tables.
		/// </summary>
		string[] _boardStatuses = new [] { "None", "None", "None", "None", "None", "None", "None", "None", "None", "None", "None", "None", "None", "None"};

		bool isTICOBoardModeValid = false;
		
		/// <summary>
		/// The constructor adds numVideoModes, numAudioModes and numAudioChannels false entries to
		/// these collections.
		/// </summary>
		ObservableCollection<bool> _isCheckedVideoMode = new ObservableCollection<bool>();

		public ObservableCollection<bool> IsCheckedVideoMode
		{
			set
			{
				if (_isCheckedVideoMode != value)
				{
					_isCheckedVideoMode = value;
				}
			}

			get { return _isCheckedVideoMode; }
		}

		ObservableCollection<bool> _isCheckedAudioMode = new ObservableCollection<bool>();

		public ObservableCollection<bool> IsCheckedAudioMode
		{
			set
			{
				if (_isCheckedAudioMode != value)
				{
					_isCheckedAudioMode = value;
				}
			}

			get { return _isCheckedAudioMode; }
		}

		ObservableCollection<bool> _isCheckedAudioChannel = new ObservableCollection<bool>();

		public ObservableCollection<bool> IsCheckedAudioChannel
		{
			set
			{
				if (_isCheckedAudioChannel != value)
				{
					_isCheckedAudioChannel = value;
				}
			}

			get { return _isCheckedAudioChannel; }
		}

		/// <summary>
		/// Each octet checkbox raises OnPropertyChanged only on a real change.
		/// </summary>
		bool _isCheckedOctet1 = false;

		public bool IsCheckedOctet1
		{
			set
			{
				if (_isCheckedOctet1 != value)
				{
					_isCheckedOctet1 = value;
					OnPropertyChanged();
				}
			}

			get { return _isCheckedOctet1; }
		}

		bool _isCheckedOctet2 = false;

		public bool IsCheckedOctet2
		{
			set
			{
				if (_isCheckedOctet2 != value)
				{
					_isCheckedOctet2 = value;
					OnPropertyChanged();
				}
			}

			get { return _isCheckedOctet2; }
		}

		bool _isCheckedOctet3 = false;

		public bool IsCheckedOctet3
		{
			set
			{
				if (_isCheckedOctet3 != value)
				{
					_isCheckedOctet3 = value;
					OnPropertyChanged();
				}
			}

			get { return _isCheckedOctet3; }
		}

		bool _isCheckedOctet4 = false;

		public bool IsCheckedOctet4
		{
			set
			{
				if (_isCheckedOctet4 != value)
				{
					_isCheckedOctet4 = value;
					OnPropertyChanged();
				}
			}

			get { return _isCheckedOctet4; }
		}

		bool _isCheckedDHCP = false;

		public bool IsCheckedDHCP
		{
			set
			{
				if (_isCheckedDHCP != value)
				{
					_isCheckedDHCP = value;
					OnPropertyChanged();
					
				}
			}

			get { return _isCheckedDHCP; }
		}

		bool _isCheckedStatic = false;

		public bool IsCheckedStatic
		{
			set
			{
				if (_isCheckedStatic != value)
				{
					_isCheckedStatic = value;
					OnPropertyChanged();
				}
			}

			get { return _isCheckedStatic; }
		}

		bool _isChecked10G = false;

		public bool IsChecked10G
		{
			set
			{
				if (_isChecked10G != value)
				{
					_isChecked10G = value;
					OnPropertyChanged();
				}
			}

			get { return _isChecked10G; }
		}

		bool _isChecked25G = false;

		public bool IsChecked25G
		{
			set
			{
				if (_isChecked25G != value)
				{
					_isChecked25G = value;
					OnPropertyChanged();
				}
			}

			get { return _isChecked25G; }
		}

		bool _isChecked100G = false;

		public bool IsChecked100G
		{
			set
			{
				if (_isChecked100G != value)
				{
					_isChecked100G = value;
					OnPropertyChanged();
				}
			}

			get { return _isChecked100G; }
		}

		bool _isChecked100GS = false;

		public bool IsChecked100GS
		{
			set
			{
				if (_isChecked100GS != value)
				{
					_isChecked100GS = value;
					OnPropertyChanged();
				}
			}

			get { return _isChecked100GS; }
		}

		bool _isAIP2 = false;

		public bool IsAIP2
		{
			set
			{
				if (_isAIP2 != value)
				{
					_isAIP2 = value;
				}
			}

			get { return _isAIP2; }
		}

		public string Octet1Label
		{
			set
			{
				if (_octet1Label != value)
				{
					_octet1Label = value;
				}
			}

			get { return _octet1Label; }
		}

		public string Octet2Label
		{
			set
			{
				if (_octet2Label != value)
				{
					_octet2Label = value;
				}
			}

			get { return _octet2Label; }
		}

		public string Octet3Label
		{
			set
			{
				if (_octet3Label != value)
				{
					_octet3Label = value;
				}
			}

			get { return _octet3Label; }
		}

		public string Octet4Label
		{
			set
			{
				if (_octet4Label != value)
				{
					_octet4Label = value;
				}
			}

			get { return _octet4Label; }
		}


		bool _isChecked2110_22_JPEGXS = false;

		public bool IsChecked2110_22_JPEGXS
		{
			set
			{
				if (_isChecked2110_22_JPEGXS != value)
				{
					_isChecked2110_22_JPEGXS = value;
					OnPropertyChanged();
				}
			}

			get { return _isChecked2110_22_JPEGXS; }
		}

		/// <summary>
		/// Starts ticked, matching activeVideoInputStreamFormat.
		/// </summary>
		bool _isChecked2110_20 = true;

		public bool IsChecked2110_20
		{
			set
			{
				if (_isChecked2110_20 != value)
				{
					_isChecked2110_20 = value;
					OnPropertyChanged();
				}
			}

			get { return _isChecked2110_20; }
		}

		#endregion

		Visibility _bulkConfigButtonsVisibility = Visibility.Collapsed;
		Visibility _boardButtonsVisibility = Visibility.Visible;

		Visibility _bulkConfigVisibility = Visibility.Collapsed;
		Visibility _bulkConfigFileOpsVisibility = Visibility.Collapsed;
		Visibility _bulkConfigVisibilityOutput = Visibility.Collapsed;
		Visibility _bulkConfigVisibilityInputOutput = Visibility.Hidden;
		Visibility _bulkConfigVisibilitySFP = Visibility.Collapsed;
		Visibility _bulkConfigVisibilityBoard = Visibility.Collapsed;
		Visibility _bulkConfigVisibilityVideo = Visibility.Collapsed;
		Visibility _bulkConfigVisibilityAudio = Visibility.Collapsed;

		Visibility _ipConfigVisibility = Visibility.Visible;

		string _bulkConfigLabel = "Input Video Bulk Configuration";

        /// <summary>
        /// Per-board arrays of 14 entries. The arrays created with new string[14] start with null
        /// entries, while the Saved and SavedBuffer arrays start with empty strings, so readers
        /// must allow both.
        /// </summary>
        string[] _dhcpMode = new string[14];

        /// <summary>
        /// Holds the SFP Speed for all boards.
        /// </summary>
		private string[] _sFPSpeed = new string[14];
		private string[] _sFPSpeedBuffer = new string[14];
        private string[] _sfpSpeedSavedBuffer = new[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "" };

        /// <summary>
        /// Holds the saved SFP Speed for all boards.
        /// </summary>
        private string[] _sfpSpeedSaved = new[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "" };

        private string[] _sfpStaticRouteSavedBuffer = new[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "" };

        private string[] _sfpStaticRouteSaved = new[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "" };



        /// <summary>
        /// Holds the SFP Mode for all boards.
        /// </summary>
        private string[] _sFPMode = new string[14];
		private string[] _sFPModeBuffer = new string[14];
        private string[] _sFPModeAuto = new string[14];
        private string[] _sFPVideoInputAuto = new string[14];
        private string[] _sfpModeSavedBuffer = new[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "" };

        private string[] _dhcpModeSaved = new[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "" };


		/// <summary>
		/// Holds the saved SFP Mode for all boards.
		/// </summary>
		private string[] _sfpModeSaved = new[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "" };



		/// <summary>
		/// Holds the video input stream format for all boards.
		/// </summary>
		private string[] _sfPVideoInputStreamFormat = new string[14];
		private string[] _sfPVideoInputStreamFormatBuffer = new string[14];
        private string[] _sfpVideoInputStreamFormatSavedBuffer = new[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "" };

        /// <summary>
        /// Holds the saved video input stream format for all boards.
        /// </summary>
        private string[] _sfpVideoInputStreamFormatSaved = new[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "" };


        /// <summary>
        /// Backing fields for the active board selections.
        /// </summary>
        private string activeSFPSpeed = Resources.SFP_SPEED_10G;
        /// <summary>
        /// Defaults for the selected board: 10G speed, static addressing, 2:1 SFP mode and ST
        /// 2110-20 input.
        /// </summary>
        private bool activeBoardIsJPEGXS = false;
        private string activeDHCPMode = Resources.NMOS_BOARD_CONFIG_STATIC;
        private string activeSFPMode = Resources.SFP_MODE_2_1;
        private string activeVideoInputStreamFormat = Resources.STREAM_FORMAT_2110_20;

		public int currentVideoBoard = 0;

		#region Octet Bulk Config

		int gridWidthChooser = 0;
		int gridHeightChooser = 0;

		string _autoReceiveTransmitLabel = "Receive IP";

		#endregion
		
		string applySettingsText = "Apply Settings";
        
		#endregion
        
		SWR_Num_Input _keypad = null;

		#region Constructors

		/// <summary>
		/// Any exception in the setup is logged and swallowed, so the object is still created but
		/// every step after the failure is skipped.
		/// </summary>
		public VideoIPControlVM()
		{
			try
			{
				// Set first, before any other setup step runs.
				_instance = this;

				InitializeCommands();
				
				// Only the Tick handler is wired here. The interval is not set and the timer is
				// not started.
				dispTimerClock = new System.Windows.Threading.DispatcherTimer();
				dispTimerClock.Tick += new EventHandler(OnEraseMessageBoxString_Tick);

				// Both arrays are created with seven collections only when they are null. Arrays
				// that already exist are kept as they are.
				if (ListOfIPLists == null)
				{
					ListOfIPLists = new ObservableCollection<VideoIPControlModel>[7];

					for (int i = 0; i < ListOfIPLists.Count(); i++)
					{
						ListOfIPLists[i] = new ObservableCollection<VideoIPControlModel>();
					}
				}

				if (ListOfIPListsBuffer == null)
				{
					ListOfIPListsBuffer = new ObservableCollection<VideoIPControlModel>[7];

					for (int i = 0; i < ListOfIPListsBuffer.Count(); i++)
					{
						ListOfIPListsBuffer[i] = new ObservableCollection<VideoIPControlModel>();
					}
				}

				for (int i = 0; i < numAudioModes; i++)
				{
					IsCheckedAudioMode.Add(false);
				}

				for (int i = 0; i < numVideoModes; i++)
				{
					IsCheckedVideoMode.Add(false);
				}

				for (int i = 0; i < numAudioChannels; i++)
				{
					IsCheckedAudioChannel.Add(false);
				}

				// Enum.Parse throws if the property text is not an eFrameVideoMode member name.
				// The outer catch then skips the rest of the setup.
				if(SystemResources.Frame.SystemConfig.FrameVideoMode.Property != null)
				{
					VideoMode = (SharedEnums.eFrameVideoMode)(Enum.Parse(typeof(SharedEnums.eFrameVideoMode), SystemResources.Frame.SystemConfig.FrameVideoMode.Property.ToString()));
				}

				// The calls run in this order: lists, dictionaries and frame lists first, then
				// board subscriptions for both board sizes, then the general subscription.
				InitializeAllLists();
				InitializeDictionaries();
				RefreshFrameLists();
				BoardSubscriptions16x8();
				BoardSubscriptions8x4();
				Subscribe();

				SelectedSystemIndex = 1;

				// Board 0 starts checked and the other 13 boards unchecked.
				_isVideoBoardChecked = new ObservableCollection<bool>();

				IsVideoBoardChecked.Add(true);

				for (int i = 1; i < numBoards; i++)
				{
					IsVideoBoardChecked.Add(false);
				}

				_isVideoBoardPresent = new ObservableCollection<string>();
				boardType = new ObservableCollection<SharedEnums.ePhysicalResourceState>();
				boardVersion = new ObservableCollection<Int16>();


				// Every board starts NotPresent with version 0.
				for (int i = 0; i < numBoards; i++)
				{
					IsVideoBoardPresent.Add("NotPresent"); //base statue for all board indexes will be "NotPresent"
					BoardType.Add(SharedEnums.ePhysicalResourceState.NotPresent);
					BoardVersion.Add(0);
				}

				// The list always holds 14 entries at this point, so the active version is set to
				// board 0's value, 0.
				if (!(BoardVersion.Count < 1))
				{
					ActiveBoardVersion = BoardVersion[0];  //We want the first board in the list
				}

				_bulkConfigPreview = new ObservableCollection<string>();

				// The preview holds 12 empty lines.
				for (int i = 0; i < 12; i++)
				{
					BulkConfigPreview.Add("");
				}

				KnobControls = new MMS_Knob_Control[1];

				MasterKnobControl = null;

				// Index 1 starts ticked. The video set gets 2 + 7 = 9 entries, and the
				// second-stream and audio sets 2 + 2 = 4 each.
				IsAutoModeVideoChecked.Add(false);
				IsAutoModeVideoChecked.Add(true);

				for (int i = 0; i < numVideoModes - 2; i++)
				{
					IsAutoModeVideoChecked.Add(false);
				}

				IsAutoModeVideoStr2Checked.Add(false);
				IsAutoModeVideoStr2Checked.Add(true);
				for (int i = 0; i < numVideoStr2Modes-2; i++)
				{
					IsAutoModeVideoStr2Checked.Add(false);
				}

				IsAutoModeAudioChecked.Add(false);
				IsAutoModeAudioChecked.Add(true);


				for (int i = 0; i < numAudioModes-2; i++)
				{
					IsAutoModeAudioChecked.Add(false);
				}


				// IP status is shown only when the DisplayIPConfigurationStatus setting reads
				// true. Otherwise it stays Hidden, as initialised.
				bool value = false;
				Commons.GetConfig("DisplayIPConfigurationStatus", ref value);

				IsIpStatusVisible = value == true ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;

			}
			catch (Exception exception)
			{
				// Logged only; the constructor still completes and returns the partially set up
				// object.
				LogManager.LogException(exception);
			}
		}
		#endregion
	}
}
