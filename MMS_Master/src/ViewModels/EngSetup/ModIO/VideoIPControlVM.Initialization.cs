/*
 * Builds the in-memory model behind the video IP setup page and keeps it in step with the frame
 * connection. InitializeAllLists fills ListOfIPLists and a parallel ListOfIPListsBuffer with
 * input, output and SFP models. Each list grows up to its total, entries are numbered within each
 * board, and the board size switches from the 16x8 count to the 8x4 count after ten boards. It
 * then writes defaults into the drop-down arrays. InitializeDictionaries maps config-file header
 * names to column positions. The view model is reached through a locked lazy singleton, and the
 * shared window model's ConnectionChanged event drives FrameConnectionChanged. The remaining
 * members are change-notifying properties read by bindings.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Sockets;
using MMS_Master.Models.EngSetup;
using MMS_Master.Pages;
using MMS_Master.Properties;

#endregion

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
	public partial class VideoIPControlVM : IPControlVMBase
	{
		/// <summary>
		/// Reads the current connection state from the shared window model before subscribing, so
		/// the view starts in step with the frame even if no event fires afterwards.
		/// </summary>
		public void SubscribeToFrameConnection()
		{
			bool lastConnected = IsConnected;
			IsConnected = MMS_Window_Model.GetInstance().IsConnected;

			// Only a change of state since the last value seen marks every buffersLoaded flag
			// true; with no change the flags keep whatever they held.
			if (lastConnected != IsConnected)
				for (int i = 0; i < buffersLoaded.Count(); i++)
					buffersLoaded[i] = true;
				
			// Each call adds one more subscription and each UnsubscribeToFrameConnection call
			// removes one, so the two are called in pairs; two subscribes in a row would make
			// FrameConnectionChanged run twice per event.
			MMS_Window_Model.GetInstance().ConnectionChanged += FrameConnectionChanged;
		}

		public void UnsubscribeToFrameConnection()
		{
			MMS_Window_Model.GetInstance().ConnectionChanged -= FrameConnectionChanged;
		}

		/// <summary>
		/// Runs the three list builders and then writes default text into the drop-down arrays.
		/// ListOfIPLists and ListOfIPListsBuffer must already be arrays long enough for every
		/// MenuIPLists index used, because the builders only fill null slots and never create the
		/// arrays.
		/// </summary>
		private void InitializeAllLists()
		{
			// Input Lists
			InitializeInputLists(numInputsPer16x8Board, numberOfInputsTotal, (int)MenuIPLists.VideoInput);

			//Output Lists
			InitializeOutputLists(numOutputsPer16x8Board, numberOfOutputsTotal, (int)MenuIPLists.VideoOutput);

			//SFP Lists
			InitializeSFPLists(numSFPsPer16x8Board, numberOfSFPsTotal, (int)MenuIPLists.SFPIP);

			// Populate drop-down lists
			for (int i = 0; i < DHCPMode.Length; i++)
				DHCPMode[i] = Resources.NMOS_BOARD_CONFIG_STATIC;

			// Every SFP starts at the 10G speed; the arrays keep their length and only their
			// contents are overwritten.
			for (int j = 0; j < SFPSpeed.Length; j++)
				SFPSpeed[j] = Resources.SFP_SPEED_10G;

			// The bound is SFPMode.Length but SFPModeAuto and SFPVideoInputStreamFormat are
			// indexed too, so both must be at least as long as SFPMode or an
			// IndexOutOfRangeException is thrown.
			for (int k = 0; k < SFPMode.Length && k < SFPMode.Length; k++)
			{
				SFPMode[k] = Resources.SFP_MODE_2_1;
				SFPModeAuto[k] = Resources.SFP_MODE_2_1;
				SFPVideoInputStreamFormat[k] = Resources.STREAM_FORMAT_2110_20;
			}
		}

		/// <summary>
		/// Builds lookup tables from each config-file header name to its column position, one table
		/// per file version plus one for the second output stream; a header list of three names
		/// maps them to 0, 1 and 2 in order. Dictionary.Add throws ArgumentException on a repeated
		/// key, so a header list with a duplicate name, or a second call without clearing the
		/// tables, fails.
		/// </summary>
		private void InitializeDictionaries()
		{
			// Input Dictionary
			for (int i = 0; i < ConfigFileInputHeadersV1.Count(); i++)
				InputValuesV1.Add(ConfigFileInputHeadersV1[i], i);

			for (int i = 0; i < ConfigFileInputHeadersV2.Count(); i++)
				InputValuesV2.Add(ConfigFileInputHeadersV2[i], i);
			
			for (int i = 0; i < ConfigFileInputHeadersV3.Count(); i++)
				InputValuesV3.Add(ConfigFileInputHeadersV3[i], i);
			
			for (int i = 0; i < ConfigFileInputHeadersV4.Count(); i++)
				InputValuesV4.Add(ConfigFileInputHeadersV4[i], i);
			
			// Output Dictionary
			for (int i = 0; i < ConfigFileOutputHeadersV1.Count(); i++)
				OutputValuesV1.Add(ConfigFileOutputHeadersV1[i], i);

			for (int i = 0; i < ConfigFileOutputHeadersV2.Count(); i++)
				OutputValuesV2.Add(ConfigFileOutputHeadersV2[i], i);

			for (int i = 0; i < ConfigFileOutputHeadersV3.Count(); i++)
				OutputValuesV3.Add(ConfigFileOutputHeadersV3[i], i);
			
			for (int i = 0; i < ConfigFileOutputHeadersV4.Count(); i++)
				OutputValuesV4.Add(ConfigFileOutputHeadersV4[i], i);

			// Output Dictionary (Out Stream 2)
			for (int i = 0; i < ConfigFileOutputStream2HeadersV1.Count(); i++)
				OutputStream2ValuesV1.Add(ConfigFileOutputStream2HeadersV1[i], i);			
		}
		/// <summary>
		/// Raises PropertyChanged only on a real change, so SubscribeToFrameConnection and
		/// FrameConnectionChanged can assign it repeatedly without redundant notifications.
		/// </summary>
		public bool IsConnected
		{
			get { return _isConnected; }
			set { if (_isConnected != value) { _isConnected = value; OnPropertyChanged(); } }
		}

		/// <summary>
		/// Handler for the window model's ConnectionChanged event. The new state is stored first,
		/// so anything bound to IsConnected already reflects it while the lists are refreshed or
		/// the boards are marked absent.
		/// </summary>
		private void FrameConnectionChanged(object sender, bool isConnected)
		{
			IsConnected = isConnected;

			if (isConnected)
			{
				RefreshFrameLists();
				UpdateIPBoardListDisplays();
			}
			else
			{
				// Disable grid, default to old profile information, format
				for (int i = 0; i < IsVideoBoardPresent.Count; i++)
					IsVideoBoardPresent[i] = "NotPresent";

				SaveBuffer();	// Save work before doing anything else
				ResetBulbs();	// Make sure reload bulbs reflect new reality
			}
		}

		/// <summary>
		/// Instantiate video input list
		/// </summary>
		/// <param name="numPerBoard"></param>
		/// <param name="totalInputs"></param>
		/// <param name="startIndex"></param>
		private void InitializeInputLists(int numPerBoard, int totalInputs, int startIndex)
		{
			// Only slots 0, 2 and 4 are built here; the odd slots are filled by
			// InitializeOutputLists and the SFP slot by InitializeSFPLists.
			int[] IPListsOfInterest = new int[3] { 0, 2, 4 };	//Initializing Video Inputs, Audio Inputs, ANC Inputs

			for (int j = 0; j < IPListsOfInterest.Count(); j++)
			{
				int i = IPListsOfInterest[j];

				if (i > 4)
					break;

				// A slot that already holds a collection is kept, so a repeated call appends to it
				// instead of replacing it.
				if (ListOfIPLists[i] == null)
					ListOfIPLists[i] = new ObservableCollection<VideoIPControlModel>();

				if (ListOfIPListsBuffer[i] == null)
					ListOfIPListsBuffer[i] = new ObservableCollection<VideoIPControlModel>();

				// jMod is the running position within the current group of boards, iMod the number
				// of completed boards, and Stream the stream number shared by the current pair of
				// entries.
				int jMod = 0;
				int iMod = 0;
				int Stream = 1;	//The first Stream is a 1, on all models
				// Reset for every list, because the loop below switches numPerBoard to the 8x4
				// size after ten boards; without this the next list would start with the 8x4 size.
				// The value passed in as numPerBoard is replaced here.
				numPerBoard = numInputsPer16x8Board;

				for (int k = 0; k < totalInputs; k++)
				{
					// An entry is added only when the list's count equals k. A list already
					// holding 5 entries therefore skips k 0 to 4 and appends from k = 5 up to
					// totalInputs. jMod and Stream advance only for added entries.
					if (ListOfIPLists[i].Count != k)
						continue;

					// Two consecutive inputs share one stream number. The number steps up only on
					// even k, and not at k = 0, at the first 8x4 input, or at a board's first
					// entry. With numPerBoard 16: k 0 and 1 get stream 1, k 2 and 3 stream 2, and
					// so on up to k 14 and 15 with stream 8. At k 16 jMod is 16, so Stream stays
					// at the 1 set by the board reset.
					if ((k != 0) && (k != startIndex8x4Input) && (k % 2 == 0) && (jMod % numPerBoard != 0))
						Stream++;

					// SystemIndex is the 1-based position across all inputs and BoardIndex the
					// 1-based position within the board. Both local addresses are the stream
					// number with an A or B suffix, such as "2A" and "2B", and Source is the
					// zero-based stream.
					var vm1 = new VideoIPControlModel(
						k + 1,							           //SystemIndex
						jMod % numPerBoard + 1,							//BoardIndex
						Stream + "A",  								//LocalIPAddress
						Stream + "B",								//LocalIPAddress2
						true,				//IsStream1
						Stream - 1,					//Source
						ModeTextDisplay[i],			//Mode
						true,
						false
						);

					vm1.PopulateIsSaved(12);

					// Audio and ANC lists override the mode taken from ModeTextDisplay. Audio uses
					// the SDI-muxed mode encoded for numAudioChannels with the default audio
					// payload type. ANC uses the 2110-40 format with the ANC payload type. Video
					// inputs keep ModeTextDisplay[i].
					if (i == Convert.ToInt16(MenuIPLists.AudioInput))
					{
						vm1.Mode = ConvertIPAudioModeEnumToStringMode((ushort)EncodeAudioMode(SharedEnums.eIpAudioMode.Sdi_Muxed, numAudioChannels));
						vm1.PayloadType = defaultPayloadTypeAudio.ToString();
					}
					else if (i == Convert.ToInt16(MenuIPLists.AncInput))
					{
						vm1.Mode = Resources.STREAM_FORMAT_2110_40;
						vm1.PayloadType = defaultPayloadTypeAnc.ToString();
					}

					ListOfIPLists[i].Add(vm1);

					// Make a duplicate for buffer information
					var vm2 = new VideoIPControlModel(
						k + 1,							           //SystemIndex
						jMod % numPerBoard + 1,							//BoardIndex
						Stream + "A",  								//LocalIPAddress
						Stream + "B",								//LocalIPAddress2
						true,				//IsStream1
						Stream - 1,					//Source
						ModeTextDisplay[i],			//Mode
						true,
						false
						);

					vm2.PopulateIsSaved(12);

					if (i == Convert.ToInt16(MenuIPLists.AudioInput))
					{
						vm2.Mode = ConvertIPAudioModeEnumToStringMode((ushort)EncodeAudioMode(SharedEnums.eIpAudioMode.Sdi_Muxed, numAudioChannels));
						vm2.PayloadType = defaultPayloadTypeAudio.ToString();
					}
					else if (i == Convert.ToInt16(MenuIPLists.AncInput))
					{
						vm2.Mode = Resources.STREAM_FORMAT_2110_40;
						vm2.PayloadType = defaultPayloadTypeAnc.ToString();
					}

					ListOfIPListsBuffer[i].Add(vm2);

					jMod++;

					// A multiple of numPerBoard marks a finished board: Stream restarts at 1 for
					// the next board and iMod counts the board.
					if (jMod % numPerBoard == 0)
					{
						Stream = 1;		//After we get to the end of this MO Board, start over and reinitialize to 1 for tbe starting Stream Index
						iMod++;

						// At this point, we know we are going to move to the next set of IP Models. Make sure that,
						// for M/E, M/E2, and M/E4, we respect the board order. Board 9 would be the first board
						// of the next set, but its index would be 8 if we didn't do the following:
						if (iMod == 10)
						{
							// The reset matters when the two board sizes do not divide evenly.
							// With sizes of 16 and 6, ten boards leave jMod at 160, and 160 % 6 is
							// 4, so the first 8x4 entry would get BoardIndex 5 instead of 1. iMod
							// keeps counting past 10, so this switch happens only once.
							jMod = 0;
							numPerBoard = numInputsPer8x4Board;
						}
					}
				}
			}
			// Takes only entries of slot 0 whose SystemIndex is at most numInputsPer16x8Board,
			// which is the first board because SystemIndex starts at 1. The new collection holds
			// the entries present now, so later additions to ListOfIPLists[0] do not appear in it.
			VideoIOIPListFiltered = new ObservableCollection<VideoIPControlModel>(ListOfIPLists[0].Where(w => w.SystemIndex <= numInputsPer16x8Board));
		}

		/// <summary>
		/// Instantiate video output list
		/// </summary>
		/// <param name="numPerBoard"></param>
		/// <param name="totalOutputs"></param>
		/// <param name="startIndex"></param>
		private void InitializeOutputLists(int numPerBoard, int totalOutputs, int startIndex)
		{

			// Builds slots 1, 3 and 5 with one live entry and one buffer entry per output up to
			// totalOutputs, using the same skip-existing rule and ten-board switch as the input
			// builder.
			int[] IPListsOfInterest = new int[3] { 1, 3, 5 };   //Initializing Video Outputs, Audio Outputs, ANC Outputs

			for (int j = 0; j < IPListsOfInterest.Count(); j++)
			{
				int i = IPListsOfInterest[j];

				if (ListOfIPLists[i] == null)
					ListOfIPLists[i] = new ObservableCollection<VideoIPControlModel>();

				if (ListOfIPListsBuffer[i] == null)
					ListOfIPListsBuffer[i] = new ObservableCollection<VideoIPControlModel>();

				int jMod = 0;
				int iMod = 0;   //Will count the number of 16x8 Video Output Boards initialized on this Setup Page
				int Stream = 1; //Keeps track of Streams (1-8)
				// Reset per list for the same reason as in InitializeInputLists; the passed
				// numPerBoard value is replaced.
				numPerBoard = numOutputsPer16x8Board;

				for (int k = 0; k < totalOutputs; k++)
				{
					if (ListOfIPLists[i].Count != k)
						continue;

					var vm1 = new VideoIPControlModel(
						k + 1,							//SystemIndex
						jMod % numPerBoard + 1,			//BoardIndex
						Stream + "A",					//LocalIPAddress
						Stream + "B",	                //LocalIPAddress2
						true,							//IsStream1
						Stream - 1,						//Source
						ModeTextDisplay[i],				//Mode
						true,
						false
						);

					vm1.PopulateIsSaved(12);

					if (i == Convert.ToInt16(MenuIPLists.AudioOutput))
					{
						vm1.Mode = ConvertIPAudioModeEnumToStringMode((ushort)EncodeAudioMode(SharedEnums.eIpAudioMode.Sdi_Muxed, numAudioChannels));
						vm1.PayloadType = defaultPayloadTypeAudio.ToString();
					}
					else if (i == Convert.ToInt16(MenuIPLists.AncOutput))
					{
						vm1.Mode = Resources.STREAM_FORMAT_2110_40;
						vm1.PayloadType = defaultPayloadTypeAnc.ToString();
					}
					else if (i == Convert.ToInt16(MenuIPLists.VideoOutput))
					{
						// For video outputs the live entry also gets a second stream whose
						// addresses group streams in blocks of four. Stream 6 gives block
						// (6-1)/4+1 = 2 and index (6-1)%4+1 = 2, so the addresses are "2A-2" and
						// "2B-2" with Source 1. Streams 1 to 4 fall in block 1 and 5 to 8 in block
						// 2.
						int block = ((Stream - 1) / 4) + 1;
						int indexInBlock = ((Stream - 1) % 4) + 1;

						var ip2LocalAddress = block + "A-" + (indexInBlock);
						var ip2LocalAddress2 = block + "B-" + (indexInBlock);

						var vm2 = new VideoIPControlModel(
							k + 1,                          //SystemIndex
                            jMod % numPerBoard + 1,         //BoardIndex
							ip2LocalAddress,                    //LocalIPAddress
							ip2LocalAddress2,                   //LocalIPAddress2
							false,                          //IsStream1
							block - 1,                      //Source
							Resources.STREAM_FORMAT_2110_22_5_1_JPEG_XS, //Mode
							true,                            //IsSaved
							false
							);

						vm2.PopulateIsSaved(12);
						vm2.IsStream1 = false;
						vm2.Mode = Resources.STREAM_FORMAT_2110_22_5_1_JPEG_XS;
						// The second stream hangs off the first through Stream2 rather than being
						// added to the list, so the list still holds one entry per output.
						vm1.Stream2 = vm2;
					}

					ListOfIPLists[i].Add(vm1);

					// Make a duplicate for buffer information
					var vm3 = new VideoIPControlModel(
						k + 1,							//SystemIndex
						jMod % numPerBoard + 1,			//BoardIndex
						Stream + "A",					//LocalIPAddress
						Stream + "B",	                //LocalIPAddress2
						false,							//IsStream1
						Stream - 1,						//Source
						ModeTextDisplay[i],				//Mode
						true,
						false
						);

					vm3.PopulateIsSaved(12);

					if (i == Convert.ToInt16(MenuIPLists.AudioOutput))
					{
						vm3.Mode = ConvertIPAudioModeEnumToStringMode((ushort)EncodeAudioMode(SharedEnums.eIpAudioMode.Sdi_Muxed, numAudioChannels));
						vm3.PayloadType = defaultPayloadTypeAudio.ToString();
					}
					else if (i == Convert.ToInt16(MenuIPLists.AncOutput))
					{
						vm3.Mode = Resources.STREAM_FORMAT_2110_40;
						vm3.PayloadType = defaultPayloadTypeAnc.ToString();
					}
					else if (i == Convert.ToInt16(MenuIPLists.VideoOutput))
					{
						// The buffer's second stream uses the plain stream addresses and the
						// 2110-20 format, not the block addresses and JPEG XS format given to the
						// live entry's second stream.
						var vm4 = new VideoIPControlModel(
							k + 1,                          //SystemIndex
							jMod % numPerBoard + 1,         //BoardIndex
							Stream + "A",                   //LocalIPAddress
							Stream + "B",                   //LocalIPAddress2
							false,                          //IsStream1
							Stream - 1,                     //Source
                            Resources.STREAM_FORMAT_2110_20, //Mode
							true,                            //IsSaved
							false
							);

						vm4.PopulateIsSaved(12);
						vm4.IsStream1 = false;
						vm3.Stream2 = vm4;
					}
					
					ListOfIPListsBuffer[i].Add(vm3);

					jMod++;
					// Unlike inputs, Stream steps on every output, so outputs on a board get
					// streams 1, 2, 3 and so on until the board boundary resets it.
					Stream++;

					if (jMod % numPerBoard == 0)
					{
						Stream = 1;		//After we get to the end of this MO Board, start over and reinitialize to 1 for tbe starting Stream Index
						iMod++;

						// At this point, we know we are going to move to the next set of IP Models. Make sure that,
						// for M/E, M/E2, and M/E4, we respect the board order. Board 9 would be the first board
						// of the next set, but its index would be 8 if we didn't do the following:
						if (iMod == 10) 
						{
							// Same one-time switch to the 8x4 size after ten boards as for inputs,
							// with jMod reset so board positions restart at 1.
							jMod = 0;
							numPerBoard = numOutputsPer8x4Board;
						}
					}
				}
			}
		}

		/// <summary>
		/// Instantiate SFP lists
		/// </summary>
		/// <param name="numPerBoard"></param>
		/// <param name="totalSFPs"></param>
		/// <param name="startIndex"></param>
		private void InitializeSFPLists(int numPerBoard, int totalSFPs, int startIndex)
		{
			// startIndex selects the list slot here, and numPerBoard is used as passed until ten
			// boards have been built.
			if (ListOfIPLists[startIndex] == null)
				ListOfIPLists[startIndex] = new ObservableCollection<VideoIPControlModel>();

			if (ListOfIPListsBuffer[startIndex] == null)
				ListOfIPListsBuffer[startIndex] = new ObservableCollection<VideoIPControlModel>();

			// i counts every added SFP and is never reset, while jMod restarts at the 8x4 switch.
			int i = 0;
			int jMod = 0;
			int iMod = 0;       //Will count the number of 16x8 Video Output Boards initialized on this Setup Page

			for (int j = 0; j < totalSFPs; j++)
			{
				if (ListOfIPLists[startIndex].Count != j)
					continue;

				// BoardIndex is 1-based and SFPIndex 0-based. With numPerBoard 4, the sixth SFP (j
				// = 5) gets SystemIndex 6, BoardIndex 2 and SFPIndex 1. Until the 8x4 switch
				// SFPIndex equals BoardIndex minus one; afterwards SFPIndex follows i modulo the
				// new size.
				var vm1 = new VideoIPControlModel(
					j + 1,							//SystemIndex
					jMod % numPerBoard + 1,			//BoardIndex
					i % numPerBoard					//SFPIndex
					);

				vm1.PopulateIsSaved(6);
				ListOfIPLists[startIndex].Add(vm1);

				// Make a duplicate for buffer information
				var vm2 = new VideoIPControlModel(
					j + 1,							//SystemIndex
					jMod % numPerBoard + 1,			//BoardIndex
					i % numPerBoard					//SFPIndex
					);

				vm2.PopulateIsSaved(6);
				ListOfIPListsBuffer[startIndex].Add(vm2);

				i++;
				jMod++;

				// Ten finished boards trigger the switch to the 8x4 SFP count; iMod then keeps
				// counting past 10, so the switch happens once.
				if (jMod % numPerBoard == 0)
				{
					iMod++;

					// At this point, we know we are going to move to the next set of IP Models. Make sure that,
					// for M/E, M/E2, and M/E4, we respect the board order. Board 9 would be the first board
					// of the next set, but its index would be 8 if we didn't do the following:
					if (iMod == 10) 
					{
						jMod = 0;
						numPerBoard = numSFPsPer8x4Board;
					}
				}
			}

			// Drop-down list of the first board's SFPs: entries whose SystemIndex is at most
			// numSFPsPer16x8Board, copied into a new collection.
			VideoIOSFPListFiltered = new ObservableCollection<VideoIPControlModel>(ListOfIPLists[(int)MenuIPLists.SFPIP].Where(w => w.SystemIndex <= (numSFPsPer16x8Board)));
			// The static route list is rebuilt on every call, while its buffer keeps its entries
			// and only gains the ones it lacks.
			VideoIOSFPStaticRouteList = new ObservableCollection<VideoIPControlModel>();

			if (VideoIOSFPStaticRouteListBuffer == null)
				VideoIOSFPStaticRouteListBuffer = new ObservableCollection<VideoIPControlModel>();

			// startingBoardIndex is the SystemIndex of each board's first SFP, so the static route
			// list holds one entry per board keyed by that value.
			int startingBoardIndex = 1;
			for (int j = 0; j < numBoards; j++)
			{
				var vm3 = new VideoIPControlModel(
					startingBoardIndex,         //SystemIndex
					0,                          //BoardIndex
					0                           //SFPIndex
					);

				vm3.PopulateIsSaved(6);
				VideoIOSFPStaticRouteList.Add(vm3);

				// Make a duplicate for buffer information
				var vm4 = new VideoIPControlModel(
					startingBoardIndex,         //SystemIndex
					0,                          // BoardIndex
					0                           //SFPIndex
					);

				vm4.PopulateIsSaved(6);
				// The buffer grows only when it has exactly j entries. Existing buffer entries,
				// and any values set on them, survive a rebuild, and vm4 is dropped in that case.
				if (VideoIOSFPStaticRouteListBuffer.Count == j)
					VideoIOSFPStaticRouteListBuffer.Add(vm4);

				// Boards 0 to 9 advance by the 16x8 SFP count and later boards by the 8x4 count,
				// matching the SFP list switch above. With 4 SFPs per 16x8 board the first three
				// entries get SystemIndex 1, 5 and 9.
				if (j < 10)
					startingBoardIndex += numSFPsPer16x8Board;
				else
					startingBoardIndex += numSFPsPer8x4Board;
			}

			// Keeps only entries whose SystemIndex equals currentVideoBoard, so currentVideoBoard
			// must hold a board's first SFP SystemIndex, 1 for the first board, to match; any
			// other value leaves this list empty.
			VideoIOSFPStaticRouteListFiltered = new ObservableCollection<VideoIPControlModel>(VideoIOSFPStaticRouteList.Where(w => w.SystemIndex == currentVideoBoard));
		}

		private static readonly object syncLock = new object();
		private static VideoIPControlVM _instance;

		/// <summary>
		/// Creates the view model on first access. The lock lets only one of several concurrent
		/// first reads create it, and every later read returns that same object, so all callers
		/// share its lists and settings.
		/// </summary>
		public static VideoIPControlVM Instance
		{
			get
			{
				lock (syncLock)
				{
					return _instance ?? (_instance = new VideoIPControlVM());
				}
			}
		}

		#region DISPLAY LISTS/FRAME LISTS (Drop-down lists, which feed off the actual display list)
		/// <summary>
		/// Properties used for drop-down lists.
		/// </summary>
		private ObservableCollection<VideoIPControlModel> _videoIOIPListFiltered;
		/// <summary>
		/// These list setters compare references. Assigning a new collection, as the initializers
		/// do, notifies bindings, while items added to or removed from an existing collection are
		/// reported by ObservableCollection itself.
		/// </summary>
		public ObservableCollection<VideoIPControlModel> VideoIOIPListFiltered
		{
			get { return _videoIOIPListFiltered; }
			set { if (_videoIOIPListFiltered != value) { _videoIOIPListFiltered = value; OnPropertyChanged(); } }
		}

		private ObservableCollection<VideoIPControlModel> _videoIOSFPListFiltered;
		public ObservableCollection<VideoIPControlModel> VideoIOSFPListFiltered
		{
			get { return _videoIOSFPListFiltered; }
			set { if (_videoIOSFPListFiltered != value) { _videoIOSFPListFiltered = value; OnPropertyChanged(); } }
		}

		private ObservableCollection<VideoIPControlModel> _videoIOSFPStaticRouteList;
		/// <summary>
		/// Replaced by a new collection on every InitializeSFPLists call, unlike its buffer below.
		/// </summary>
		public ObservableCollection<VideoIPControlModel> VideoIOSFPStaticRouteList
		{
			get { return _videoIOSFPStaticRouteList; }
			set { if (_videoIOSFPStaticRouteList != value) { _videoIOSFPStaticRouteList = value; OnPropertyChanged(); } }
		}

		private ObservableCollection<VideoIPControlModel> _videoIOSFPStaticRouteListBuffer;
		/// <summary>
		/// Created only when null and afterwards only appended to, so it keeps its entries across
		/// rebuilds.
		/// </summary>
		public ObservableCollection<VideoIPControlModel> VideoIOSFPStaticRouteListBuffer
		{
			get { return _videoIOSFPStaticRouteListBuffer; }
			set { if (_videoIOSFPStaticRouteListBuffer != value) { _videoIOSFPStaticRouteListBuffer = value; OnPropertyChanged(); } }
		}

		private ObservableCollection<VideoIPControlModel> _videoIOSFPStaticRouteListFiltered;
		/// <summary>
		/// Set by InitializeSFPLists from the static route list and currentVideoBoard at the time
		/// of that call.
		/// </summary>
		public ObservableCollection<VideoIPControlModel> VideoIOSFPStaticRouteListFiltered
		{
			get { return _videoIOSFPStaticRouteListFiltered; }
			set { if (_videoIOSFPStaticRouteListFiltered != value) { _videoIOSFPStaticRouteListFiltered = value; OnPropertyChanged(); } }
		}
		#endregion DISPLAY LISTS/FRAME LISTS

		#region LIST
		private ObservableCollection<VideoIPControlModel>[] _listOfIPLists;
		/// <summary>
		/// Live lists indexed by MenuIPLists values: slots 0, 2 and 4 hold inputs, 1, 3 and 5
		/// outputs, and the SFPIP slot SFPs. The setter notifies only when the whole array is
		/// replaced; storing a new collection into one slot, as the initializers do, raises no
		/// PropertyChanged for this property.
		/// </summary>
		public ObservableCollection<VideoIPControlModel>[] ListOfIPLists
		{
			get
			{ return _listOfIPLists; }
			set
			{ if (_listOfIPLists != value) { _listOfIPLists = value; OnPropertyChanged(); } }
		}
		#endregion LIST

		#region BUFFER

		private ObservableCollection<VideoIPControlModel>[] _listOfIPListsBuffer;
		/// <summary>
		/// Parallel working copies: each slot holds separate model objects at the same positions as
		/// the matching ListOfIPLists slot, created alongside the live entries.
		/// </summary>
		public ObservableCollection<VideoIPControlModel>[] ListOfIPListsBuffer
		{
			get { return _listOfIPListsBuffer; }
			set { if (_listOfIPListsBuffer != value) { _listOfIPListsBuffer = value; OnPropertyChanged(); } }
		}

		#region BULK FILE I/O

		private ObservableCollection<string> _bulkConfigPreview;
		/// <summary>
		/// Notifies only when replaced with a different collection; changes inside the collection
		/// are reported by the collection.
		/// </summary>
		public ObservableCollection<string> BulkConfigPreview
		{
			get { return _bulkConfigPreview; }
			set { if (_bulkConfigPreview != value) { _bulkConfigPreview = value; OnPropertyChanged(); } }
		}
		#endregion
		#endregion

		#region AUTO INCREMENT

		#region AUTO INCREMENT PROPERTIES

		private int _autoSFPRangeStart;
		/// <summary>
		/// The auto-increment properties share one pattern: the setter stores the value and raises
		/// PropertyChanged only when it differs. For strings, != compares text, so assigning an
		/// equal string raises nothing.
		/// </summary>
		public int AutoSFPRangeStart
		{
			get { return _autoSFPRangeStart; }
			set { if (_autoSFPRangeStart != value) { _autoSFPRangeStart = value; OnPropertyChanged(); } }
		}

		private int _autoSFPRangeEnd;
		/// <summary>
		/// Neither range setter checks its value against the other, so AutoSFPRangeStart may be set
		/// above AutoSFPRangeEnd.
		/// </summary>
		public int AutoSFPRangeEnd
		{
			get { return _autoSFPRangeEnd; }
			set { if (_autoSFPRangeEnd != value) { _autoSFPRangeEnd = value; OnPropertyChanged(); } }
		}
		public string AutoSFPLocalIP
		{
			get { return _autoSFPLocalIP; }
			set { if (_autoSFPLocalIP != value) { _autoSFPLocalIP = value; OnPropertyChanged(); } }
		}

		private string _autoSFPLocalIPOctet;
		public string AutoSFPLocalIPOctet
		{
			get { return _autoSFPLocalIPOctet; }
			set { if (_autoSFPLocalIPOctet != value) { _autoSFPLocalIPOctet = value; OnPropertyChanged(); } }
		}

		private int _autoSFPLocalIPInc;
		public int AutoSFPLocalIPInc
		{
			get { return _autoSFPLocalIPInc; }
			set { if (_autoSFPLocalIPInc != value) { _autoSFPLocalIPInc = value; OnPropertyChanged(); } }
		}
		public string AutoSFPSubnetMask
		{
			get { return _autoSFPSubnetMask; }
			set { if (_autoSFPSubnetMask != value) { _autoSFPSubnetMask = value; OnPropertyChanged(); } }
		}

		private string _autoSFPSubnetMaskOctet;
		public string AutoSFPSubnetMaskOctet
		{
			get { return _autoSFPSubnetMaskOctet; }
			set { if (_autoSFPSubnetMaskOctet != value) { _autoSFPSubnetMaskOctet = value; OnPropertyChanged(); } }
		}

		private int _autoSFPSubnetMaskInc;
		public int AutoSFPSubnetMaskInc
		{
			get { return _autoSFPSubnetMaskInc; }
			set { if (_autoSFPSubnetMaskInc != value) { _autoSFPSubnetMaskInc = value; OnPropertyChanged(); } }
		}
		public string AutoSFPGateway
		{
			get { return _autoSFPGateway; }
			set { if (_autoSFPGateway != value) { _autoSFPGateway = value; OnPropertyChanged(); } }
		}

		private string _autoSFPGatewayOctet;
		public string AutoSFPGatewayOctet
		{
			get { return _autoSFPGatewayOctet; }
			set { if (_autoSFPGatewayOctet != value) { _autoSFPGatewayOctet = value; OnPropertyChanged(); } }
		}

		private int _autoSFPGatewayInc;
		public int AutoSFPGatewayInc
		{
			get { return _autoSFPGatewayInc; }
			set { if (_autoSFPGatewayInc != value) { _autoSFPGatewayInc = value; OnPropertyChanged(); } }
		}
		/// <summary>
		/// Properties ending in 2 keep values separate from their unsuffixed counterparts; setting
		/// one never changes the other.
		/// </summary>
		public string AutoSFPLocalIP2
		{
			get { return _autoSFPLocalIP2; }
			set { if (_autoSFPLocalIP2 != value) { _autoSFPLocalIP2 = value; OnPropertyChanged(); } }
		}

		private string _autoSFPLocalIPOctet2;
		public string AutoSFPLocalIPOctet2
		{
			get { return _autoSFPLocalIPOctet2; }
			set { if (_autoSFPLocalIPOctet2 != value) { _autoSFPLocalIPOctet2 = value; OnPropertyChanged(); } }
		}

		private int _autoSFPLocalIPInc2;
		public int AutoSFPLocalIPInc2
		{
			get { return _autoSFPLocalIPInc2; }
			set { if (_autoSFPLocalIPInc2 != value) { _autoSFPLocalIPInc2 = value; OnPropertyChanged(); } }
		}
		public string AutoSFPSubnetMask2
		{
			get { return _autoSFPSubnetMask2; }
			set { if (_autoSFPSubnetMask2 != value) { _autoSFPSubnetMask2 = value; OnPropertyChanged(); } }
		}

		private string _autoSFPSubnetMaskOctet2;
		public string AutoSFPSubnetMaskOctet2
		{
			get { return _autoSFPSubnetMaskOctet2; }
			set { if (_autoSFPSubnetMaskOctet2 != value) { _autoSFPSubnetMaskOctet2 = value; OnPropertyChanged(); } }
		}

		private int _autoSFPSubnetMaskInc2;
		public int AutoSFPSubnetMaskInc2
		{
			get { return _autoSFPSubnetMaskInc2; }
			set { if (_autoSFPSubnetMaskInc2 != value) { _autoSFPSubnetMaskInc2 = value; OnPropertyChanged(); } }
		}
		public string AutoSFPGateway2
		{
			get { return _autoSFPGateway2; }
			set { if (_autoSFPGateway2 != value) { _autoSFPGateway2 = value; OnPropertyChanged(); } }
		}

		private string _autoSFPGatewayOctet2;
		public string AutoSFPGatewayOctet2
		{
			get { return _autoSFPGatewayOctet2; }
			set { if (_autoSFPGatewayOctet2 != value) { _autoSFPGatewayOctet2 = value; OnPropertyChanged(); } }
		}

		private int _autoSFPGatewayInc2;
		public int AutoSFPGatewayInc2
		{
			get { return _autoSFPGatewayInc2; }
			set { if (_autoSFPGatewayInc2 != value) { _autoSFPGatewayInc2 = value; OnPropertyChanged(); } }
		}
		#endregion AUTO INCREMENT PROPERTIES

		#region AUTO INCREMENT PROPERTIES VALIDCHECKER
		private string _autoRangeStartValid;
		/// <summary>
		/// Validity status strings for the auto-increment fields. Each setter only stores the text
		/// and notifies when it changes, so no check runs here and bindings update only on
		/// different text.
		/// </summary>
		public string AutoRangeStartValid
		{
			get { return _autoRangeStartValid; }
			set
			{
				if (_autoRangeStartValid != value)
				{
					_autoRangeStartValid = value;
					OnPropertyChanged();
				}
			}
		}

		private string _autoRangeEndValid;
		public string AutoRangeEndValid
		{
			get { return _autoRangeEndValid; }
			set
			{
				if (_autoRangeEndValid != value)
				{
					_autoRangeEndValid = value;
					OnPropertyChanged();
				}
			}
		}

		private string _autoReceiveTransmitIPValid;
		public string AutoReceiveTransmitIPValid
		{
			get { return _autoReceiveTransmitIPValid; }
			set
			{
				if (_autoReceiveTransmitIPValid != value)
				{
					_autoReceiveTransmitIPValid = value;
					OnPropertyChanged();
				}
			}
		}

		private string _autoUDPPortValid;
		public string AutoUDPPortValid
		{
			get { return _autoUDPPortValid; }
			set
			{
				if (_autoUDPPortValid != value)
				{
					_autoUDPPortValid = value;
					OnPropertyChanged();
				}
			}
		}

		private string _autoiGMPv3SSMIPValid;
		public string AutoiGMPv3SSMIPValid
		{
			get { return _autoiGMPv3SSMIPValid; }
			set
			{
				if (_autoiGMPv3SSMIPValid != value)
				{
					_autoiGMPv3SSMIPValid = value;
					OnPropertyChanged();
				}
			}
		}

		private string _autoReceiveTransmitIP2Valid;
		public string AutoReceiveTransmitIP2Valid
		{
			get { return _autoReceiveTransmitIP2Valid; }
			set
			{
				if (_autoReceiveTransmitIP2Valid != value)
				{
					_autoReceiveTransmitIP2Valid = value;
					OnPropertyChanged();
				}
			}
		}

		private string _autoUDPPort2Valid;
		public string AutoUDPPort2Valid
		{
			get { return _autoUDPPort2Valid; }
			set
			{
				if (_autoUDPPort2Valid != value)
				{
					_autoUDPPort2Valid = value;
					OnPropertyChanged();
				}
			}
		}

		private string _autoiGMPv3SSMIP2Valid;
		public string AutoiGMPv3SSMIP2Valid
		{
			get { return _autoiGMPv3SSMIP2Valid; }
			set
			{
				if (_autoiGMPv3SSMIP2Valid != value)
				{
					_autoiGMPv3SSMIP2Valid = value;
					OnPropertyChanged();
				}
			}
		}

		private string _autoSFPLocalIPValid;
		public string AutoSFPLocalIPValid
		{
			get { return _autoSFPLocalIPValid; }
			set
			{
				if (_autoSFPLocalIPValid != value)
				{
					_autoSFPLocalIPValid = value;
					OnPropertyChanged();
				}
			}
		}

		private string _autoSFPLocalIP2Valid;
		public string AutoSFPLocalIP2Valid
		{
			get { return _autoSFPLocalIP2Valid; }
			set
			{
				if (_autoSFPLocalIP2Valid != value)
				{
					_autoSFPLocalIP2Valid = value;
					OnPropertyChanged();
				}
			}
		}

		private string _autoSFPSubnetMaskValid;
		public string AutoSFPSubnetMaskValid
		{
			get { return _autoSFPSubnetMaskValid; }
			set
			{
				if (_autoSFPSubnetMaskValid != value)
				{
					_autoSFPSubnetMaskValid = value;
					OnPropertyChanged();
				}
			}
		}

		private string _autoSFPSubnetMask2Valid;
		public string AutoSFPSubnetMask2Valid
		{
			get { return _autoSFPSubnetMask2Valid; }
			set
			{
				if (_autoSFPSubnetMask2Valid != value)
				{
					_autoSFPSubnetMask2Valid = value;
					OnPropertyChanged();
				}
			}
		}

		private string _autoSFPGatewayValid;
		/// <summary>
		/// Like the other status properties it only stores and notifies, and setting it has no
		/// effect on the auto-increment values it describes.
		/// </summary>
		public string AutoSFPGatewayValid
		{
			get { return _autoSFPGatewayValid; }
			set
			{
				if (_autoSFPGatewayValid != value)
				{
					_autoSFPGatewayValid = value;
					OnPropertyChanged();
				}
			}
		}
		#endregion AUTO INCREMENT PROPERTIES VALIDCHECKER
		#endregion AUTO INCREMENT
	}
}
