/*
 * Backs the engineering-setup tab for the upper modular I/O channels 16 to 31 as a lazily created
 * singleton. The constructor sizes ModIOConfigModelList2 to half the frame's match definitions. It
 * then subscribes to one active-format feed per channel on cards 4 to 7, and each feed's handler
 * writes that channel's input video standard into the list. The Update methods copy scalar,
 * engineering definition, output-mapping and board-status data from SystemResources.Frame into
 * those models, and UpdateBoardModes sends a board mode to the device and to the four channel
 * scalars of the selected board. MasterModIOConfigModel holds the channel being edited: the knob
 * getters and the board-mode command read it, and a model built with -1 replaces it on reset.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Devices;
using MMS_Master.Localization;
using MMS_Master.Models.EngSetup;
using MMS_Master.Pages;
using MMS_Master.Pages.EngSetup.ModIO;
using SharedEnums;
using CplClient;
using CsLib;
using LogNut;
using MMS_Master.Properties;

namespace MMS_Master.ViewModels.EngSetup
{
    /// <summary>
    /// Overrides the PageModelBase hooks Subscribe, Unsubscribe and UpdateSystemModel, so the base
    /// lifecycle also manages the sixteen channel subscriptions and the model-list rebuild.
    /// </summary>
    public class ModIOConfigVM_2 : PageModelBase
	{
		/// <summary>
		/// Created on the first read of Instance; padlock guards that creation.
		/// </summary>
		private static ModIOConfigVM_2 _instance = null;
		private static readonly object padlock = new object();

        public ModIOConfig_2 View { get; set; }
		private ObservableCollection<ModIOConfigModel> _modIOConfigModelList2;
		/// <summary>
		/// Added to a channel's match-set index to find its output-mapping entry; with the default
		/// of 64, index 16 reads OutputMapping[80].
		/// </summary>
		public int modularStartIndexInOutputMapping = 64; // Modular CIB index (16+) - 16 + (monarch=48 / cobra=64)

		/// <summary>
		/// Channel currently being edited. It is replaced by a model built with -1 on ResetMaster,
		/// after a refresh that finds it null, or when its board is no longer present.
		/// </summary>
		private ModIOConfigModel masterModIOConfigModel;
		/// <summary>
		/// Scratch value rewritten for every channel during a refresh, so after a pass it holds the
		/// label of the last channel filled.
		/// </summary>
		private string _channelLabel = "M";
        private eRefType refType;
		private eVideoFrameRate videoFrameRate;
		private eScanType videoInterlace;
		private ePixelRateType hDPixelRate;
		private eVideoAspect videoAspect;
		private eFrameVideoMode videoMode;
		/// <summary>
		/// True when no card in this tab's range reports present or conflict; only
		/// UpdateUpperChannels writes it.
		/// </summary>
		private bool isAllModIOInTabNotPresent2 = false;

		/// <summary>
		/// One subscription per channel, 16 to 31, four per card 4 to 7.
		/// SubscribeInputVideoStandards creates them, and UnsubscribeInputVideoStandards releases
		/// them and sets them back to null.
		/// </summary>
		private CPLSubscription _channel16;
		private CPLSubscription _channel17;
		private CPLSubscription _channel18;
		private CPLSubscription _channel19;
		private CPLSubscription _channel20;
		private CPLSubscription _channel21;
		private CPLSubscription _channel22;
		private CPLSubscription _channel23;
		private CPLSubscription _channel24;
		private CPLSubscription _channel25;
		private CPLSubscription _channel26;
		private CPLSubscription _channel27;
		private CPLSubscription _channel28;
		private CPLSubscription _channel29;
		private CPLSubscription _channel30;
		private CPLSubscription _channel31;
        
        /// <summary>
        /// Commands are created first, then the model list, then the subscriptions. Any exception
        /// is logged rather than thrown, so Instance still returns a possibly half-built object.
        /// </summary>
        public ModIOConfigVM_2()
		{
			try
			{
				InitializeCommands();
				if (ModIOConfigModelList2 == null)
				{
					ModIOConfigModelList2 = new ObservableCollection<ModIOConfigModel>();

					// Half the match definitions are modelled; 32 definitions give 16 models. With
					// 16 or fewer, the list stays empty.
					int NumberOfModIOBoards = SystemResources.Frame.ResourceModel.NumberOfMatchDef/2;
					if (SystemResources.Frame.ResourceModel.NumberOfMatchDef > 16)
					{
						int channel = 16;
						for (int i = 0; i < NumberOfModIOBoards; i++)
						{
							// The Count check appends only when the list is exactly i long, so
							// existing entries are not duplicated.
							if (ModIOConfigModelList2.Count == i)
							{
                                // Channel is provisional; UpdateModIOConfigModelListItemProperties
                                // later overwrites it with the match-set index.
                                ModIOConfigModel modIOConfigModel = new ModIOConfigModel(i) { Channel = channel };
                                ModIOConfigModelList2.Add(modIOConfigModel);
                                channel++;
							}
						}
					}
				}
				// Subscribing here means the channel feeds are live as soon as Instance is first
				// read.
				Subscribe();

				KnobControls = new CustomControls.MMS_Knob_Control[5];
				MasterKnobControl = null;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

        /// <summary>
        /// Lazy singleton: the lock ensures that concurrent first reads build only one instance.
        /// </summary>
        public static ModIOConfigVM_2 Instance
	    {
	        get
	        {
	            lock (padlock)
	            {
                    return _instance ?? (_instance = new ModIOConfigVM_2());
	            }
	        }
	    }
        
		/// <summary>
		/// Parses the parameter's text as an integer. On failure it returns UNKNOWN and TryParse
		/// sets mode to 0; "2" gives mode 2 and that encode mode's name.
		/// </summary>
		public string FetchBoardMode(object modeParam, out int mode)
		{
			string sFetchBoardMode = @"UNKNOWN";

			if (int.TryParse(modeParam.ToString(), out mode))
			{
				sFetchBoardMode = FetchBoardMode(mode);
			}

			return sFetchBoardMode;
		}

        /// <summary>
        /// Passes the scalar mode's numeric value on, where the int overload interprets it as an
        /// eVideoEncodeMode.
        /// </summary>
        public string FetchBoardMode(eScalerModeID modeVal)
        {
            return FetchBoardMode((int) modeVal);
        }

		/// <summary>
		/// Maps an encode mode to its localized name from the localization XML. Any value outside
		/// the four handled cases keeps the fixed English fallback.
		/// </summary>
		public string FetchBoardMode(int mode)
		{
			string modeName = @"Unknown Encode Mode";
			switch ((eVideoEncodeMode) mode)
			{
				case eVideoEncodeMode.eVidEncModeNotInstalled:
					modeName = LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/SourceOps/Conversion/ModIPMode1").InnerText;
					break;
				case eVideoEncodeMode.eVidEncModeOutputsSDIOnly:
                    modeName = LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/SourceOps/Conversion/ModIPMode2").InnerText;
					break;
				case eVideoEncodeMode.eVidEncModeOutputsCompEmbedded:
                    modeName = LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/SourceOps/Conversion/ModIPMode3").InnerText;
					break;
				case eVideoEncodeMode.eVidEncModeOutputsSdiCompEmbedded:
                    modeName = LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/SourceOps/Conversion/ModIPMode4").InnerText;
					break;
			}

			return modeName;
		}

		private void InitializeCommands()
		{
			BoardModeCmd = new RelayCommand(ExecuteBoardModeCmd);
		}

        public ICommand BoardModeCmd { get; set; }
		/// <summary>
		/// Bound command handler. The parameter's text must parse as an unsigned integer, otherwise
		/// nothing is sent.
		/// </summary>
		private void ExecuteBoardModeCmd(object modeParam)
		{
			uint mode = 0;
			if (uint.TryParse(modeParam.ToString(), out mode))
			{
				UpdateBoardModes(mode);
			}
		}
		/// <summary>
		/// GetBoardChannels must run first because it sets boardIndex, which UpdateBoardMode then
		/// uses. MasterModIOConfigModel must be set, since its EntryID picks the board. The same
		/// mode is then written into each of that board's four channel scalars.
		/// </summary>
		public void UpdateBoardModes(uint mode)
		{
			short boardIndex = 0;
			List<int> channels = GetBoardChannels(MasterModIOConfigModel.EntryID, ref boardIndex);
			UpdateBoardMode(mode, ref boardIndex);
			foreach (int itemHandle in channels)
			{
				SystemResources.Frame.MatchSetDefScalars.ModifyItem(itemHandle, mode, 0);
			}
		}
		/// <summary>
		/// Forces the mode on the device for one board and logs the outcome; a non-zero result is
		/// only logged, so UpdateBoardModes still goes on to update the scalars.
		/// </summary>
		private void UpdateBoardMode(uint mode, ref short board)
		{
			E_DID did = E_DID.D_DESTINATION_1MODIO_BD1;
			// The destination ID is the first board's ID offset by this tab's first card (4) plus
			// the zero-based board number. Board 2 gives six enum steps past D_DESTINATION_1MODIO_BD1.
			did += (short)(board + 4);
			string message = @"Board mode updated successfully. Board: " + board + " Mode: " + FetchBoardMode((int)mode);

			short result = CPLProvider.Instance.Command.SetInt16((E_PID) 6667, did, E_Cpl2SetType.eCpl2SetTypeForce, (short)mode);
            if (result != 0)
				message = @"Failed to update mode for board: " + board;

			LogManager.Log(message);
		}

		/// <summary>
		/// Rounds the item's offset from the first model's EntryID down to a multiple of four, then
		/// returns that board's four consecutive item handles. For example, first EntryID 100 and
		/// itemHandle 109 give offset 9, firstChannel 8, boardNumber 2 and handles 108 to 111.
		/// Negative offsets, and offsets of 32 or more, end with firstChannel 0, which is board 0.
		/// </summary>
		private List<int> GetBoardChannels(int itemHandle, ref short boardNumber)
		{
			List<int> channelItemHandles = new List<int>();
			int firstChannel = 0;
			int firstChannelItemHandle = 0;
			// Reads element 0, so the list must hold at least one model.
			firstChannelItemHandle = ModIOConfigModelList2[0].EntryID;

            var channelOffset = itemHandle - firstChannelItemHandle;
            if (channelOffset < 4)
			{
				firstChannel = 0;
			}
            else if (channelOffset < 8)
			{
				firstChannel = 4;
			}
            else if (channelOffset < 12)
			{
				firstChannel = 8;
			}
            else if (channelOffset < 16)
			{
				firstChannel = 12;
			}
			else if (channelOffset < 20)
			{
				firstChannel = 16;
			}
            else if (channelOffset < 24)
			{
				firstChannel = 20;
			}
            else if (channelOffset < 28)
			{
				firstChannel = 24;
			}
            else if (channelOffset < 32)
			{
				firstChannel = 28;
			}
			boardNumber = (short)(firstChannel / 4);
			int itemHandleIndex = firstChannelItemHandle + firstChannel;
			for (int i = 0; i < 4; i++)
			{
				channelItemHandles.Add(itemHandleIndex);
				itemHandleIndex++;
			}
			return channelItemHandles;
		}

		/// <summary>
		/// The setter ignores its value and only raises the change notification; the getter always
		/// returns the resource string.
		/// </summary>
		public string NoBoardPresentLabel
		{
			get { return Resources.NO_MOD_IO_BOARD_PRESENT; }
			set { OnPropertyChanged(@"NoBoardPresentLabel"); }
		}

		public string ChannelLabel
		{
			get { return _channelLabel; }
			set
			{
				if (value == _channelLabel) return;
				_channelLabel = value;
				OnPropertyChanged(@"ChannelLabel");
			}
		}

		/// <summary>
		/// Notifies only when a different collection reference is assigned; changes to the items
		/// are reported by the ObservableCollection itself.
		/// </summary>
		public ObservableCollection<ModIOConfigModel> ModIOConfigModelList2
		{
			get	{ return _modIOConfigModelList2;}
			set	{
                    try
                    {
                        if (_modIOConfigModelList2 != value)
                        {
                            _modIOConfigModelList2 = value;
                            OnPropertyChanged(@"ModIOConfigModelList2");
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.LogException(ex);
                    }
                }
		}

		/// <summary>
		/// Notifies on every set, even when the same model is assigned again.
		/// </summary>
		public ModIOConfigModel MasterModIOConfigModel
		{
			get { return masterModIOConfigModel; }
			set
			{
				masterModIOConfigModel = value;
				OnPropertyChanged(@"MasterModIOConfigModel");
			}
		}

		/// <summary>
		/// Live view of the frame's match-set scalar list. The as cast yields null if ItemList is
		/// another collection type.
		/// </summary>
		public ObservableCollection<ListSuiteDesiredDev.SuiteDesiredDevDispItem> MatchSetDefScalarsList
		{
			get { return SystemResources.Frame.MatchSetDefScalars.ItemList as ObservableCollection<ListSuiteDesiredDev.SuiteDesiredDevDispItem>; }
		}

        /// <summary>
        /// This property and the settings properties below notify on every set without comparing
        /// values. UpdateSystemSwitcher and UpdateSystemConfig fill them.
        /// </summary>
        public eRefType RefType
        {
            get { return refType; }
            set
            {
                refType = value;
                OnPropertyChanged(@"RefType");
            }
        }

        public eVideoFrameRate VideoFrameRate
		{
			get { return videoFrameRate; }
			set
			{
				videoFrameRate = value;
				OnPropertyChanged(@"VideoFrameRate");
			}
		}

		public eScanType VideoInterlace
		{
			get { return videoInterlace; }
			set
			{
				videoInterlace = value;
				OnPropertyChanged(@"VideoInterlace");
			}
		}

		public ePixelRateType HDPixelRate
		{
			get { return hDPixelRate; }
			set
			{
				hDPixelRate = value;
				OnPropertyChanged(@"HDPixelRate");
			}
		}

		public eVideoAspect VideoAspect
		{
			get { return videoAspect; }
			set
			{
				videoAspect = value;
				OnPropertyChanged(@"VideoAspect");
			}
		}

		public eFrameVideoMode VideoMode
		{
			get { return videoMode; }
			set
			{
				videoMode = value;
				OnPropertyChanged(@"VideoMode");
			}
		}

		public bool IsAllModIOInTabNotPresent2
		{
			get { return isAllModIOInTabNotPresent2; }
			set
			{
				isAllModIOInTabNotPresent2 = value;
				OnPropertyChanged(@"IsAllModIOInTabNotPresent2");
			}
		}

		/// <summary>
		/// Refreshes the models from the upper half of the match-set scalars: with N scalars, model
		/// x reads entry x + N/2. The list must hold at least N/2 models, or the indexer throws to
		/// the caller's catch.
		/// </summary>
		private void UpdateModIOConfigModelList2(E_ModIOConfigModelType modelType)
		{
			if (ModIOConfigModelList2 == null)
			{
				LogManager.LogException(new Exception(@"MatchDef model not properly initialized"));
				return;
			}

			// For example, 32 scalars give 16 entries, so models 0 to 15 read indexes 16 to 31.
			int numMatchDefEntries = MatchSetDefScalarsList.Count/2;

			for (int x = 0; x < numMatchDefEntries; x++)
			{
				// Panel ModIO channel configuration to use upper portion of matchset (16-31)
				int index = x;
				index = index + numMatchDefEntries;
				UpdateModIOConfigModelListItemProperties(index, ModIOConfigModelList2[x],
					modelType);
			}

			// Update master
			if (masterModIOConfigModel == null)
				MasterModIOConfigModel = new ModIOConfigModel(-1);
			else
				OnPropertyChanged(@"MasterModIOConfigModel");
		}

		/// <summary>
		/// Appends models until the list has NumberOfMatchDef/2 entries. A longer list is left as
		/// it is. Appended models get Channel numbers counting up from 16 whatever their position,
		/// and the next refresh overwrites them.
		/// </summary>
		private void UpdateModelLists()
		{
			int NumberOfModIOBoards = SystemResources.Frame.ResourceModel.NumberOfMatchDef/2;
			if ((SystemResources.Frame.ResourceModel.NumberOfMatchDef > 16) && ModIOConfigModelList2 != null && ModIOConfigModelList2.Count != NumberOfModIOBoards)
			{
				int channel = 16;
				for (int i = 0; i < NumberOfModIOBoards; i++)
				{
					if (ModIOConfigModelList2.Count == i)
					{
						ModIOConfigModel modIOConfigModel = new ModIOConfigModel(i) { Channel = channel };
						ModIOConfigModelList2.Add(modIOConfigModel);
						channel++;
					}
				}
			}
		}

        /// <summary>
        /// Fills one model from the match-set scalar at index: Value1 is read as its scaler mode
        /// and Value2 as its EMEM flag. The mode picks which engineering definition list supplies
        /// the full settings; the other list contributes only its source name.
        /// </summary>
        private void UpdateModIOConfigModelListItemProperties(int index, ModIOConfigModel model, E_ModIOConfigModelType modelType)
		{
			model.MatchSetDefIndex = index;

		    // The switch below sets TcM from ScalarModeID in every case, so the branch taken
		    // depends on the stored mode.
		    E_ModIOConfigModelType TcM = modelType;
             
			model.ScalarModeID =
				(eScalerModeID) Enum.ToObject(typeof (eScalerModeID), MatchSetDefScalarsList[index].Value1);
			model.IsEMEM = Convert.ToBoolean(MatchSetDefScalarsList[index].Value2);

			model.EntryID = MatchSetDefScalarsList[index].EntryID;
			model.Channel = index;
			// The index passed here always passes the helper's own check, because MatchSetDefIndex
			// was just set to index.
			UpdateModIOConfigModelListItemOutputMappingProperties(index + modularStartIndexInOutputMapping, model); // modular offset (16 + (type1=48,/type2=64))

			switch (model.ScalarModeID)
			{
				case eScalerModeID.eModIOEncMode:
					TcM = E_ModIOConfigModelType.OutputRequestscaler;
					break;
				case eScalerModeID.eModIODecMode:
					TcM = E_ModIOConfigModelType.DecoderRequestscaler;
					break;
				default: TcM = E_ModIOConfigModelType.eUnknown;
					break;
			}

			// The label is the match-set index plus 16, and it is also stored in the shared
			// ChannelLabel property.
			int channel = index + 16; // modular scalar start index (16)
			ChannelLabel = @"M" + channel;
			model.ChannelLabel = ChannelLabel;

			switch (TcM)
			{
				// Encoder channels take scaler, crop, offset and colour settings from SetDefsEng,
				// and only the input source from MatchDefsEng. All fourteen properties must be
				// non-null, or none of them is copied.
				case E_ModIOConfigModelType.OutputRequestscaler:
					// Count > 0 only rules out an empty list; index must still lie within it.
					if (SystemResources.Frame.SetDefsEng.Count > 0)
					{
						if (SystemResources.Frame.SetDefsEng[index].Source.Property != null &&
							SystemResources.Frame.SetDefsEng[index].ScalerLineRate.Property != null &&
							SystemResources.Frame.SetDefsEng[index].Format.Property != null &&
							SystemResources.Frame.SetDefsEng[index].CropEnable.Property != null &&
							SystemResources.Frame.SetDefsEng[index].Enable.Property != null &&
							SystemResources.Frame.SetDefsEng[index].HorizontalOffset.Property != null &&
							SystemResources.Frame.SetDefsEng[index].VerticalOffset.Property != null &&
							SystemResources.Frame.SetDefsEng[index].CropTop.Property != null &&
							SystemResources.Frame.SetDefsEng[index].CropBottom.Property != null &&
							SystemResources.Frame.SetDefsEng[index].CropLeft.Property != null &&
							SystemResources.Frame.SetDefsEng[index].CropRight.Property != null &&
							SystemResources.Frame.SetDefsEng[index].Hue.Property != null &&
							SystemResources.Frame.SetDefsEng[index].Saturation.Property != null &&
							SystemResources.Frame.SetDefsEng[index].Brightness.Property != null)
						{
							model.OutputSource = SystemResources.Frame.SetDefsEng[index].Source.Property.ToString();
							model.ScalerLineRate =
								(E_ScalerLineRate)
									Enum.ToObject(typeof (E_ScalerLineRate),
										SystemResources.Frame.SetDefsEng[index].ScalerLineRate.Property);
							model.ScalerFormat =
								(eScalerFormat) Enum.ToObject(typeof (eScalerFormat), SystemResources.Frame.SetDefsEng[index].Format.Property);
							model.IsCropEnabled =
								Convert.ToBoolean(SystemResources.Frame.SetDefsEng[index].CropEnable.Property);
							model.IsEnabled = Convert.ToBoolean(SystemResources.Frame.SetDefsEng[index].Enable.Property);
							model.HorizontalOffset =
								(Float) SystemResources.Frame.SetDefsEng[index].HorizontalOffset.Property;
							model.VerticalOffset =
								Convert.ToInt16(SystemResources.Frame.SetDefsEng[index].VerticalOffset.Property);
							model.CropTop = (Float) SystemResources.Frame.SetDefsEng[index].CropTop.Property;
							model.CropBottom = (Float) SystemResources.Frame.SetDefsEng[index].CropBottom.Property;
							model.CropLeft = (Float) SystemResources.Frame.SetDefsEng[index].CropLeft.Property;
							model.CropRight = (Float) SystemResources.Frame.SetDefsEng[index].CropRight.Property;
							model.Hue = (Degree) SystemResources.Frame.SetDefsEng[index].Hue.Property;
							model.Saturation = (Percent) SystemResources.Frame.SetDefsEng[index].Saturation.Property;
							model.Brightness = (Percent) SystemResources.Frame.SetDefsEng[index].Brightness.Property;
						}
					}

					if (SystemResources.Frame.MatchDefsEng.Count > 0)
					{
						if (SystemResources.Frame.MatchDefsEng[index].Source.Property != null)
						{
							model.InputSource = SystemResources.Frame.MatchDefsEng[index].Source.Property.ToString();
						}
					}
					break;

				// Decoder channels reverse the roles. MatchDefsEng supplies the settings, with
				// AutoEnable and without offsets, and SetDefsEng supplies only the output source.
				// Thirteen properties must be non-null.
				case E_ModIOConfigModelType.DecoderRequestscaler:
					if (SystemResources.Frame.MatchDefsEng.Count > 0)
					{
						if (SystemResources.Frame.MatchDefsEng[index].Source.Property != null &&
							SystemResources.Frame.MatchDefsEng[index].ScalerLineRate.Property != null &&
							SystemResources.Frame.MatchDefsEng[index].InputFormat.Property != null &&
							SystemResources.Frame.MatchDefsEng[index].CropEnable.Property != null &&
							SystemResources.Frame.MatchDefsEng[index].Enable.Property != null &&
							SystemResources.Frame.MatchDefsEng[index].AutoEnable.Property != null &&
							SystemResources.Frame.MatchDefsEng[index].CropTop.Property != null &&
							SystemResources.Frame.MatchDefsEng[index].CropBottom.Property != null &&
							SystemResources.Frame.MatchDefsEng[index].CropLeft.Property != null &&
							SystemResources.Frame.MatchDefsEng[index].CropRight.Property != null &&
							SystemResources.Frame.MatchDefsEng[index].Hue.Property != null &&
							SystemResources.Frame.MatchDefsEng[index].Saturation.Property != null &&
							SystemResources.Frame.MatchDefsEng[index].Brightness.Property != null)
						{
							model.InputSource = SystemResources.Frame.MatchDefsEng[index].Source.Property.ToString();
							model.ScalerLineRate =
								(E_ScalerLineRate)
									Enum.ToObject(typeof (E_ScalerLineRate),
										SystemResources.Frame.MatchDefsEng[index].ScalerLineRate.Property);
							model.ScalerFormat =
								(eScalerFormat) Enum.ToObject(typeof (eScalerFormat), SystemResources.Frame.MatchDefsEng[index].InputFormat
									.Property);
							model.IsCropEnabled =
								Convert.ToBoolean(SystemResources.Frame.MatchDefsEng[index].CropEnable.Property);
							model.IsEnabled = Convert.ToBoolean(SystemResources.Frame.MatchDefsEng[index].Enable.Property);
							model.IsAutoEnabled =
								Convert.ToBoolean(SystemResources.Frame.MatchDefsEng[index].AutoEnable.Property);
							model.CropTop = (Float) SystemResources.Frame.MatchDefsEng[index].CropTop.Property;
							model.CropBottom = (Float) SystemResources.Frame.MatchDefsEng[index].CropBottom.Property;
							model.CropLeft = (Float) SystemResources.Frame.MatchDefsEng[index].CropLeft.Property;
							model.CropRight = (Float) SystemResources.Frame.MatchDefsEng[index].CropRight.Property;
							model.Hue = (Degree) SystemResources.Frame.MatchDefsEng[index].Hue.Property;
							model.Saturation = (Percent) SystemResources.Frame.MatchDefsEng[index].Saturation.Property;
							model.Brightness = (Percent) SystemResources.Frame.MatchDefsEng[index].Brightness.Property;
						}
					}

					if (SystemResources.Frame.SetDefsEng.Count > 0)
					{
						if (SystemResources.Frame.SetDefsEng[index].Source.Property != null)
						{
							model.OutputSource = SystemResources.Frame.SetDefsEng[index].Source.Property.ToString();
						}
					}
					break;
				// Any other mode copies only the input and output source names.
				default:
					if (SystemResources.Frame.MatchDefsEng.Count > 0)
					{
						if (SystemResources.Frame.MatchDefsEng[index].Source.Property != null)
						{
							model.InputSource = SystemResources.Frame.MatchDefsEng[index].Source.Property.ToString();
						}
					}
					if (SystemResources.Frame.SetDefsEng.Count > 0)
					{
						if (SystemResources.Frame.SetDefsEng[index].Source.Property != null)
						{
							model.OutputSource = SystemResources.Frame.SetDefsEng[index].Source.Property.ToString();
						}
					}
					break;
			}
		}

		/// <summary>
		/// Writes the suite and output name only when outputMappingIndex belongs to this model.
		/// UpdateOutputMapping can therefore pass one index to every model, and only the matching
		/// model changes.
		/// </summary>
		private void UpdateModIOConfigModelListItemOutputMappingProperties(int outputMappingIndex, ModIOConfigModel model)
		{
			if (outputMappingIndex == model.MatchSetDefIndex + modularStartIndexInOutputMapping) // modular offset (16 + (monarch=48,/cobra=64))
			{
				if (SystemResources.Frame.OutputMapping[outputMappingIndex].OriginSuite.Property != null)
				{
					object oSuite = SystemResources.Frame.OutputMapping[outputMappingIndex].OriginSuite.Property;
					string suiteName = string.Empty;
					// Enum.Parse throws on a name that is not a SuiteIDType member, and the
					// callers catch and log it. Suites outside the four handled cases log a debug
					// line and leave SuiteName empty.
					switch ((SuiteIDType)Enum.Parse(typeof(SuiteIDType), oSuite.ToString()))
					{
						case SuiteIDType.eSuite1:
							suiteName = LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/EngSetup/Outputs/S1").InnerText;
							break;
						case SuiteIDType.eSuite2:
							suiteName = LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/EngSetup/Outputs/S2").InnerText;
							break;
						case SuiteIDType.eSuite3:
							suiteName = LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/EngSetup/Outputs/S3").InnerText;
							break;
						case SuiteIDType.eSuite4:
							suiteName = LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/EngSetup/Outputs/S4").InnerText;
							break;
						default:
							LogManager.LogDebug(@"UpdateModIOConfigModelListItemOutputMappingProperties invalid current suite ID. Continuing...");
							break;
					}

					model.SuiteName = suiteName;
				}

				if (SystemResources.Frame.OutputMapping[outputMappingIndex].OutputName.Property != null)
				{
					model.OutputName =
						GetOutputNamePropertyFromOutputMapping(SystemResources.Frame.OutputMapping[outputMappingIndex]);
				}
			}
		}

		/// <summary>
		/// Returns empty unless the mapping and its four properties are all set. Reference-source
		/// and input-source origins give the stored output name. AUX origins look up the bus's VVK
		/// name in that suite's aux mapping, indexed by the suite enum value and then the bus
		/// number. Other origins give empty.
		/// </summary>
		private string GetOutputNamePropertyFromOutputMapping(OutputMapping outputMapping)
		{
			if (outputMapping != null && outputMapping.Origin.Property != null &&
				outputMapping.OutputName.Property != null && outputMapping.AuxBus.Property != null &&
				outputMapping.OriginSuite.Property != null)
			{
				var oOrigin = outputMapping.Origin.Property;
				var origin = oOrigin.ToString();
				switch ((eOutputOrigin) Enum.Parse(typeof (eOutputOrigin), origin))
				{
					case eOutputOrigin.eOutputOriginRefSrc:
					case eOutputOrigin.eOutputOriginInputSource:
						return outputMapping.OutputName.Property.ToString();
					case eOutputOrigin.eOutputOriginAUX:
					case eOutputOrigin.eOutputOriginAuxPrevious:
						var oAux = outputMapping.AuxBus.Property;
						var iAux = Convert.ToInt32(oAux);

						var oSuite = outputMapping.OriginSuite.Property;
						var suite = oSuite.ToString();
						var suiteIndex = (SuiteIDType) Enum.Parse(typeof (SuiteIDType), suite);

						return
							SystemResources.Frame.AuxMappingPerSuite[(int) suiteIndex][iAux].AuxVVKName.Property ==
							  null
								? string.Empty
								: SystemResources.Frame.AuxMappingPerSuite[(int) suiteIndex][iAux].AuxVVKName.Property
									.ToString();
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Runs the refresh once per model type inside one try, so an exception in the first pass
		/// skips the second.
		/// </summary>
		public void UpdateMatchSetDefScalars()
		{
			try
			{
				UpdateModIOConfigModelList2(E_ModIOConfigModelType.DecoderRequestscaler);
				UpdateModIOConfigModelList2(E_ModIOConfigModelType.OutputRequestscaler);
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Copies the switcher settings into the bound properties; RefType is read from the image
		/// resolution. An exception stops at the failing property and leaves the later ones
		/// unchanged.
		/// </summary>
		public void UpdateSystemSwitcher()
		{
			try
			{
                //RefType
                object oVideoRefType = SystemResources.Frame.SystemSwitcher.VideoImageResolution.Property;
                RefType = (eRefType)Enum.ToObject(typeof(eRefType), oVideoRefType);

                //VideoFrameRate
				object oVideoFrameRate = SystemResources.Frame.SystemSwitcher.VideoFrameRate.Property;
				VideoFrameRate = (eVideoFrameRate)Enum.ToObject(typeof(eVideoFrameRate), oVideoFrameRate);

                //VideoInterlace
				object oVideoInterlace = SystemResources.Frame.SystemSwitcher.VideoInterlace.Property;
                VideoInterlace = (eScanType)Enum.ToObject(typeof(eScanType), oVideoInterlace);

                //HDPixelRate
				object oHDPixelRate = SystemResources.Frame.SystemSwitcher.HDPixelRate.Property;
				HDPixelRate = (ePixelRateType)Enum.ToObject(typeof(ePixelRateType), oHDPixelRate);
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// The aspect read from the config is replaced right after by one derived from the frame
		/// video mode: standalone and chassis-manager modes give 16x9, all others 4x3. VideoAspect
		/// therefore notifies twice per call.
		/// </summary>
		public void UpdateSystemConfig()
		{
			try
			{
				object oVideoAspect = SystemResources.Frame.SystemConfig.VideoAspect.Property;
				VideoAspect = (eVideoAspect) Enum.ToObject(typeof (eVideoAspect), oVideoAspect);
				object oVideoMode = SystemResources.Frame.SystemConfig.FrameVideoMode.Property;
				VideoMode = (eFrameVideoMode) Enum.ToObject(typeof (eFrameVideoMode), oVideoMode);
				switch (VideoMode)
				{
					case eFrameVideoMode.eStandAloneMode:
					case eFrameVideoMode.eChassisMgrMode:
						VideoAspect = eVideoAspect.eVideoAspect16x9;
						break;
					default:
						VideoAspect = eVideoAspect.eVideoAspect4x3;
						break;
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		public void UpdateMatchSetDef(E_ModIOConfigModelType modelType)
		{
			try
			{
				UpdateModIOConfigModelList2(modelType);
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Runs only when the list holds exactly 16 models. Each model compares index with its own
		/// match-set index plus the offset.
		/// </summary>
		public void UpdateOutputMapping(int index)
		{
			try
			{
				if (ModIOConfigModelList2.Count == 16)
				{
					foreach (var model in ModIOConfigModelList2)
					{
						UpdateModIOConfigModelListItemOutputMappingProperties(index, model);
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		public void UpdateModularBoardStatus()
		{
			UpdateUpperChannels();
		}

		/// <summary>
		/// Replaces the edited channel with a new model built with -1.
		/// </summary>
		public void ResetMaster()
		{
			MasterModIOConfigModel = new ModIOConfigModel(-1);
		}

		/// <summary>
		/// Marks the four models of each board in this tab as present or absent. The card range
		/// comes from the first model: match-set index 0 selects cards 0 to 3, any other index
		/// selects cards 4 to 7.
		/// </summary>
		private void UpdateUpperChannels()
		{
			try
			{
				var boardStatusItemList = SystemResources.Frame.ListCollection.ModularBoardStatus.ItemList as ObservableCollection<ListPhysicalResource.PhyRsrcItem>;
				int uBoardNum = 0;
			    int minCard = 0;
			    int maxCard = 0;
				if (ModIOConfigModelList2 != null && ModIOConfigModelList2.Count > 0)
				{
					if (ModIOConfigModelList2[0].MatchSetDefIndex == 0)
					{
						minCard = 0;
						maxCard = 3; // 0 based cards
					}
					else
					{
						minCard = 4;
						maxCard = 7; // 0 based cards
					}

					bool isAllModIOInTabNotPresent = true;
					// uBoardNum counts in-range items in list order, so the n-th matching item
					// maps to models 4n to 4n+3; the second in-range card sets models 4 to 7.
					foreach (ListPhysicalResource.PhyRsrcItem boardItem in boardStatusItemList)
					{
						// Set updated state in UI channels
						int uItemIndex = boardItem.ResourceID;
						if ((uItemIndex >= minCard) && (uItemIndex <= maxCard))
						{
							bool ucState = false;
							var resourceState = (ePhysicalResourceState)boardItem.ResourceState;
							// Present and conflict both count as present; every other state marks
							// the four channels absent.
							if ((resourceState == ePhysicalResourceState.ePhysicalResourceStatePresent) ||
                               (resourceState == ePhysicalResourceState.ePhysicalResourceStateConflict))
							{
								ucState = true;
								isAllModIOInTabNotPresent = false;
							}
							for (int x = 0; x < 4; x++)
							{
								int uIndex = uBoardNum*4 + x;
								ModIOConfigModelList2[uIndex].IsModularIOPresent = ucState;
								ModIOConfigModelList2[uIndex].ResourceState = resourceState;
								// If the edited channel sits on a board that is now absent, the
								// master is replaced by a model built with -1.
								if (MasterModIOConfigModel != null && MasterModIOConfigModel.MatchSetDefIndex.Equals(ModIOConfigModelList2[uIndex].MatchSetDefIndex))
								{
									if (!ModIOConfigModelList2[uIndex].IsModularIOPresent)
									{
										MasterModIOConfigModel = new ModIOConfigModel(-1);
									}
								}
							}
							uBoardNum++;
						}
					}
					// Written only when the list has models; a null or empty list leaves the flag
					// as it was.
					IsAllModIOInTabNotPresent2 = isAllModIOInTabNotPresent;
				}

			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Grows the model list for the new system model before refreshing, so each upper match-set
		/// entry has a model to fill.
		/// </summary>
		public override void UpdateSystemModel(E_SystemModel systemModel)
		{
			try
			{
				UpdateModelLists();
				UpdateModIOConfigModelList2(E_ModIOConfigModelType.DecoderRequestscaler);
				UpdateModIOConfigModelList2(E_ModIOConfigModelType.OutputRequestscaler);
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}


		/// <summary>
		/// Channel subscriptions are created before the base class subscribes.
		/// </summary>
		public override void Subscribe()
		{
			SubscribeInputVideoStandards();
			base.Subscribe();
		}

		public override void Unsubscribe()
		{
			UnsubscribeInputVideoStandards();
			base.Unsubscribe();
		}
		/// <summary>
		/// Does nothing while _channel16 is null, and otherwise expects the other fifteen to be set
		/// too. Handlers are detached before each subscription ends, and nulling the fields lets a
		/// later Subscribe create new ones.
		/// </summary>
		private void UnsubscribeInputVideoStandards()
		{
			if (_channel16 != null)
			{
				//Unsubscribe //Card 4
				_channel16.Receive -= SubHandlerInVideoStdChan16;
				_channel17.Receive -= SubHandlerInVideoStdChan17;
				_channel18.Receive -= SubHandlerInVideoStdChan18;
				_channel19.Receive -= SubHandlerInVideoStdChan19;

				//Card 5
				_channel20.Receive -= SubHandlerInVideoStdChan20;
				_channel21.Receive -= SubHandlerInVideoStdChan21;
				_channel22.Receive -= SubHandlerInVideoStdChan22;
				_channel23.Receive -= SubHandlerInVideoStdChan23;

				//Card 6
				_channel24.Receive -= SubHandlerInVideoStdChan24;
				_channel25.Receive -= SubHandlerInVideoStdChan25;
				_channel26.Receive -= SubHandlerInVideoStdChan26;
				_channel27.Receive -= SubHandlerInVideoStdChan27;

				//Card 7
				_channel28.Receive -= SubHandlerInVideoStdChan28;
				_channel29.Receive -= SubHandlerInVideoStdChan29;
				_channel30.Receive -= SubHandlerInVideoStdChan30;
				_channel31.Receive -= SubHandlerInVideoStdChan31;

				_channel16.Unsubscribe(); //Card 4
				_channel17.Unsubscribe();
				_channel18.Unsubscribe();
				_channel19.Unsubscribe();
				_channel20.Unsubscribe(); //Card 5		
				_channel21.Unsubscribe();
				_channel22.Unsubscribe();
				_channel23.Unsubscribe();
				_channel24.Unsubscribe(); //Card 6
				_channel25.Unsubscribe();
				_channel26.Unsubscribe();
				_channel27.Unsubscribe();
				_channel28.Unsubscribe(); //Card 7		
				_channel29.Unsubscribe();
				_channel30.Unsubscribe();
				_channel31.Unsubscribe();

				_channel16 = null; //Card 4
				_channel17 = null;
				_channel18 = null;
				_channel19 = null;
				_channel20 = null; //Card 5
				_channel21 = null;
				_channel22 = null;
				_channel23 = null;
				_channel24 = null; //Card 6
				_channel25 = null;
				_channel26 = null;
				_channel27 = null;
				_channel28 = null; //Card 7
				_channel29 = null;
				_channel30 = null;
				_channel31 = null;
			}
		}

		/// <summary>
		/// Each card call covers four channels: card 4 gives channels 16 to 19, and card 7 gives
		/// channels 28 to 31.
		/// </summary>
		private void SubscribeInputVideoStandards()
		{
			//Subscribe
			SubscribeInVideoCard4(4);
			SubscribeInVideoCard5(5);
			SubscribeInVideoCard6(6);
			SubscribeInVideoCard7(7); 			
		}

		/// <summary>
		/// The card's first device ID is the active-format-in base plus card times four, then one
		/// more per channel. For card 4 that is base + 16 to base + 19, matching channels 16 to 19.
		/// Each handler is attached before Subscribe is called.
		/// </summary>
		private void SubscribeInVideoCard4(int card)
		{
			int DID = (int)E_DID.KDID_ACTIVE_FORMAT_IN;
			DID = DID + (card * 4);

			//Card 4
			_channel16 = CPLProvider.Instance.CreateSubscription();
			_channel16.Receive += SubHandlerInVideoStdChan16;
		    _channel16.Subscribe((E_PID) 6737, (E_DID) DID, (E_SubscribeFlags) 2);
			DID = DID + 1;
			_channel17 = CPLProvider.Instance.CreateSubscription();
			_channel17.Receive += SubHandlerInVideoStdChan17;
		    _channel17.Subscribe((E_PID) 6737, (E_DID) DID, (E_SubscribeFlags) 2);
			DID = DID + 1;
			_channel18 = CPLProvider.Instance.CreateSubscription();
			_channel18.Receive += SubHandlerInVideoStdChan18;
		    _channel18.Subscribe((E_PID) 6737, (E_DID) DID, (E_SubscribeFlags) 2);
			DID = DID + 1;
			_channel19 = CPLProvider.Instance.CreateSubscription();
			_channel19.Receive += SubHandlerInVideoStdChan19;
		    _channel19.Subscribe((E_PID) 6737, (E_DID) DID, (E_SubscribeFlags) 2);
		}

		/// <summary>
		/// Same layout for card 5: base + 20 to base + 23 for channels 20 to 23.
		/// </summary>
		private void SubscribeInVideoCard5(int card)
		{
			int DID = (int)E_DID.KDID_ACTIVE_FORMAT_IN;
			DID = DID + (card * 4); 
			//Card 5
			_channel20 = CPLProvider.Instance.CreateSubscription();
			_channel20.Receive += SubHandlerInVideoStdChan20;
		    _channel20.Subscribe((E_PID) 6737, (E_DID) DID, (E_SubscribeFlags) 2);
			DID = DID + 1;
			_channel21 = CPLProvider.Instance.CreateSubscription();
			_channel21.Receive += SubHandlerInVideoStdChan21;
		    _channel21.Subscribe((E_PID) 6737, (E_DID) DID, (E_SubscribeFlags) 2);
			DID = DID + 1;
			_channel22 = CPLProvider.Instance.CreateSubscription();
			_channel22.Receive += SubHandlerInVideoStdChan22;
		    _channel22.Subscribe((E_PID) 6737, (E_DID) DID, (E_SubscribeFlags) 2);
			DID = DID + 1;
			_channel23 = CPLProvider.Instance.CreateSubscription();
			_channel23.Receive += SubHandlerInVideoStdChan23;
		    _channel23.Subscribe((E_PID) 6737, (E_DID) DID, (E_SubscribeFlags) 2);
		}

		/// <summary>
		/// Same layout for card 6: base + 24 to base + 27 for channels 24 to 27.
		/// </summary>
		private void SubscribeInVideoCard6(int card)
		{
			int DID = (int)E_DID.KDID_ACTIVE_FORMAT_IN;
			DID = DID + (card * 4);
			//Card 6
			_channel24 = CPLProvider.Instance.CreateSubscription();
			_channel24.Receive += SubHandlerInVideoStdChan24;
		    _channel24.Subscribe((E_PID) 6737, (E_DID) DID, (E_SubscribeFlags) 2);
			DID = DID + 1;
			_channel25 = CPLProvider.Instance.CreateSubscription();
			_channel25.Receive += SubHandlerInVideoStdChan25;
		    _channel25.Subscribe((E_PID) 6737, (E_DID) DID, (E_SubscribeFlags) 2);
			DID = DID + 1;
			_channel26 = CPLProvider.Instance.CreateSubscription();
			_channel26.Receive += SubHandlerInVideoStdChan26;
		    _channel26.Subscribe((E_PID) 6737, (E_DID) DID, (E_SubscribeFlags) 2);
			DID = DID + 1;
			_channel27 = CPLProvider.Instance.CreateSubscription();
			_channel27.Receive += SubHandlerInVideoStdChan27;
		    _channel27.Subscribe((E_PID) 6737, (E_DID) DID, (E_SubscribeFlags) 2);
		}

		/// <summary>
		/// Same layout for card 7: base + 28 to base + 31 for channels 28 to 31.
		/// </summary>
		private void SubscribeInVideoCard7(int card)
		{
			int DID = (int)E_DID.KDID_ACTIVE_FORMAT_IN;
			DID = DID + (card * 4);

			//Card 7
			_channel28 = CPLProvider.Instance.CreateSubscription();
			_channel28.Receive += SubHandlerInVideoStdChan28;
		    _channel28.Subscribe((E_PID) 6737, (E_DID) DID, (E_SubscribeFlags) 2);
			DID = DID + 1;
			_channel29 = CPLProvider.Instance.CreateSubscription();
			_channel29.Receive += SubHandlerInVideoStdChan29;
		    _channel29.Subscribe((E_PID) 6737, (E_DID) DID, (E_SubscribeFlags) 2);
			DID = DID + 1;
			_channel30 = CPLProvider.Instance.CreateSubscription();
			_channel30.Receive += SubHandlerInVideoStdChan30;
		    _channel30.Subscribe((E_PID) 6737, (E_DID) DID, (E_SubscribeFlags) 2);
			DID = DID + 1;
			_channel31 = CPLProvider.Instance.CreateSubscription();
			_channel31.Receive += SubHandlerInVideoStdChan31;
		    _channel31.Subscribe((E_PID) 6737, (E_DID) DID, (E_SubscribeFlags) 2);
		}

		/// <summary>
		/// Each wrapper passes its fixed channel number to the shared handler.
		/// </summary>
		private void SubHandlerInVideoStdChan16(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 16); }
		private void SubHandlerInVideoStdChan17(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 17); }
		private void SubHandlerInVideoStdChan18(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 18); }
		private void SubHandlerInVideoStdChan19(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 19); }

		private void SubHandlerInVideoStdChan20(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 20); }
		private void SubHandlerInVideoStdChan21(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 21); }
		private void SubHandlerInVideoStdChan22(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 22); }
		private void SubHandlerInVideoStdChan23(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 23); }

		private void SubHandlerInVideoStdChan24(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 24); }
		private void SubHandlerInVideoStdChan25(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 25); }
		private void SubHandlerInVideoStdChan26(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 26); }
		private void SubHandlerInVideoStdChan27(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 27); }

		private void SubHandlerInVideoStdChan28(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 28); }
		private void SubHandlerInVideoStdChan29(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 29); }
		private void SubHandlerInVideoStdChan30(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 30); }
		private void SubHandlerInVideoStdChan31(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 31); }

		/// <summary>
		/// Turns an active-format value into a localized standard name and stores it on the model
		/// at channel - 16; channel 25 updates model 9. Events for another parameter, or arriving
		/// before the list has models, are ignored.
		/// </summary>
		private void SubHandlerInputVideoStandards(object sender, EventNameEventArgs e, int channel)
		{
			try
			{
				//Active Format Input
				if ((UInt32)e.PID != 6737) return;
				if (ModIOConfigModelList2 == null || ModIOConfigModelList2.Count == 0) return;

				string InVideoStd = string.Empty;
				// Convert.ToInt16 throws for values outside the short range; the catch logs it and
				// the model keeps its previous text. Values outside 0 to 6 store an empty string.
				int videoState = Convert.ToInt16(e.Value);
				switch (videoState)
				{
					case 0:
						InVideoStd = Resources.VIDEO_FORMAT_720P;
						break;
					case 1:
						InVideoStd = Resources.VIDEO_FORMAT_1080I;
						break;
					case 5:
						InVideoStd = Resources.VIDEO_FORMAT_1080P_A;
						break;
					case 6:
						InVideoStd = Resources.VIDEO_FORMAT_1080P_B;
						break;
					case 2:
						InVideoStd = Resources.VIDEO_FORMAT_SD;
						break;
					case 4:
						InVideoStd = Resources.VIDEO_FORMAT_SD_16X9;
						break;
					case 3:
						InVideoStd = Resources.NO_VIDEO;
						break;
				}

				int index = channel - 16; // modular cid index (16-31)

				ModIOConfigModelList2[index].InVideoStd = InVideoStd;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// This getter and the two below return null while no master channel is set, so callers
		/// must handle a missing property.
		/// </summary>
		public IProperty GetHueKnobProperty()
		{
			if (MasterModIOConfigModel != null)
				return MasterModIOConfigModel.GetHueProperty();

			return null;
		}

		public IProperty GetBrightnessKnobProperty()
		{
			if (MasterModIOConfigModel != null)
				return MasterModIOConfigModel.GetBrightnessProperty();

			return null;
		}

		public IProperty GetSaturationKnobProperty()
		{
			if (MasterModIOConfigModel != null)
				return MasterModIOConfigModel.GetSaturationProperty();

			return null;
		}
    }
}
