/*
 * Singleton view model for the modular I/O configuration page. It keeps one ModIOConfigModel per
 * modular channel and fills these models from the frame's shared SystemResources tables: the
 * match/set scalar list, MatchDefsEng, SetDefsEng, OutputMapping and the board status list.
 * Outside callers push changes through the public Update methods, which re-read those tables into
 * the models and raise property-change notifications for the bindings. Sixteen CPL subscriptions,
 * one per channel, write each channel's incoming video standard into the model at that index. The
 * board-mode command works the other way: it sends a new mode for the selected model's board over
 * CPL and writes it into the scalar list for all four of that board's channels.
 */
using CplClient;
using CsLib;
using Devices;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Models.EngSetup;
using MMS_Master.Pages;
using MMS_Master.Pages.EngSetup.ModIO;
using SharedEnums;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using MMS_Master.Properties;
using MMS_Master.Localization;

namespace MMS_Master.ViewModels.EngSetup
{
    /// <summary>
    /// Overrides PageModelBase's Subscribe, Unsubscribe and UpdateSystemModel. Instances are
    /// reached through Instance, so every page shares the same models and subscriptions.
    /// </summary>
    public class ModIOConfigVM : PageModelBase
    {
        #region Variables
        /// <summary>
        /// Offset added to a model's match/set index to find its row in
        /// SystemResources.Frame.OutputMapping: model 0 reads row 64 and model 5 reads row 69,
        /// shifted down by 32 when IsSchooner. The field is public and writable, so changing it
        /// moves every lookup and changes which row UpdateOutputMapping treats as belonging to a
        /// model.
        /// </summary>
        public int modularStartIndexInOutputMapping = 64;

        #endregion

        #region Properties

        /// <summary>
        /// Channel models in channel order. The constructor and UpdateModelLists only append to
        /// this list, and every index-based access (subscription handlers, board status,
        /// GetBoardChannels) assumes list position equals channel number.
        /// </summary>
        private ObservableCollection<ModIOConfigModel> _modIOConfigModelList1;
        /// <summary>
        /// Selected channel that the knobs and the board-mode command act on. It is null until
        /// first set, and afterwards it is replaced by a placeholder built with -1 rather than
        /// cleared.
        /// </summary>
        private ModIOConfigModel masterModIOConfigModel;
        /// <summary>
        /// Backing fields for the system-wide video settings below. They are filled only by
        /// UpdateSystemSwitcher and UpdateSystemConfig, from enum values read off the frame.
        /// </summary>
        private eRefType refType;
        private eVideoFrameRate videoFrameRate;
        private eScanType videoInterlace;
        private ePixelRateType hDPixelRate;
        private eVideoAspect videoAspect;
        private eFrameVideoMode videoMode;

        #endregion

        #region Commands

        public MMS_Master.Pages.EngSetup.ModIO.ModIOConfig View { get; set; }

        /// <summary>
        /// Set by UpdateLowerChannels: true when no board status item with ResourceID 0 to 3
        /// reports a present state.
        /// </summary>
        private bool isAllModIOInTabNotPresent = false;

        /// <summary>
        /// Starts as the bare prefix. UpdateModIOConfigModelListItemProperties overwrites it for
        /// every entry, so after a refresh it holds the label of the last entry processed.
        /// </summary>
        private string _channelLabel = "M";
        #endregion

        /// <summary>
        /// Subscribe runs after the list is filled because the channel handlers index into
        /// ModIOConfigModelList1 and drop updates while it is empty. Any exception is logged and
        /// swallowed, so Instance may hand out an object whose later construction steps never ran.
        /// </summary>
        public ModIOConfigVM()
        {
            try
            {
                //Note: execution order matter
                InitializeCommands();

                // A new instance has no list yet, so this branch always runs here.
                if (ModIOConfigModelList1 == null)
                {
                    ModIOConfigModelList1 = new ObservableCollection<ModIOConfigModel>();
                    // Only half the match/set entries become models; for example, a count of 32
                    // gives 16 models.
                    int modIOModelCount = SystemResources.Frame.ResourceModel.NumberOfMatchDef / 2;

                    for (int i = 0; i < modIOModelCount; i++)
                    {
                        // On a freshly created list, Count always equals i, so every iteration
                        // adds a model. The guard matters only when the same loop runs against a
                        // partly filled list, as in UpdateModelLists.
                        if (ModIOConfigModelList1.Count != i)
                        {
                            continue;
                        }

                        ModIOConfigModel newModel = new ModIOConfigModel(i);
                        ModIOConfigModelList1.Add(newModel);
                    }
                }

                Subscribe();

                // Knob slots start empty: five null entries and no master knob.
                KnobControls = new MMS_Knob_Control[5];
                MasterKnobControl = null;              
            }
            catch (Exception ex)
            {               
                LogManager.LogException(ex);
            }
        }

        #region Singleton
        private static ModIOConfigVM _instance = null;
        private static readonly object padlock = new object();
        /// <summary>
        /// Lazy singleton. The lock makes concurrent first callers share one instance, and every
        /// later call still takes the lock before returning the cached one.
        /// </summary>
        public static ModIOConfigVM Instance
        {
            get
            {
                lock (padlock)
                {
                    return _instance ?? (_instance = new ModIOConfigVM());
                }
            }
        }
        #endregion //Singleton

        #region Commands

        /// <summary>
        /// Created in InitializeCommands. Its parameter is the mode number, given as any object
        /// whose ToString text parses as a uint.
        /// </summary>
        public ICommand BoardModeCmd { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Accepts a parameter of any type by parsing its ToString text, so modeParam must not be
        /// null. When parsing fails, the result is "UNKNOWN" and mode is 0, because int.TryParse
        /// sets its out value to 0 on failure.
        /// </summary>
        public string FetchBoardMode(object modeParam, out int mode)
        {
            string boardMode = "UNKNOWN";
            if (int.TryParse(modeParam.ToString(), out mode))
            {
                boardMode = FetchBoardMode(mode);
            }
            return boardMode;
        }

        /// <summary>
        /// The scaler mode's numeric value is reinterpreted as an eVideoEncodeMode, so the label
        /// follows the encode-mode members rather than eScalerModeID's names.
        /// </summary>
        public string FetchBoardMode(eScalerModeID modeVal)
        {
            return FetchBoardMode((int)modeVal);
        }

        /// <summary>
        /// Maps the four encode modes to localized names looked up by XPath through
        /// LocalizationMgr. Any other number keeps the fixed English fallback text.
        /// </summary>
        public string FetchBoardMode(int mode)
        {
            string boardMode = "Unknown Encode Mode";
            switch ((eVideoEncodeMode)mode)
            {
                case eVideoEncodeMode.ModeEncode0:
                    boardMode = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/ModIPMode1").InnerText;
                    break;
                case eVideoEncodeMode.ModeEncode1:
                    boardMode = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/ModIPMode2").InnerText;
                    break;
                case eVideoEncodeMode.ModeEncode2:
                    boardMode = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/ModIPMode3").InnerText;
                    break;
                case eVideoEncodeMode.ModeEncode3:
                    boardMode = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/ModIPMode4").InnerText;
                    break;
            }
            return boardMode;
        }

        private void InitializeCommands()
        {
            BoardModeCmd = new RelayCommand(ExecuteBoardModeCmd);                     
        }

        /// <summary>
        /// A parameter that fails to parse is ignored silently, so nothing is sent to the device.
        /// </summary>
        private void ExecuteBoardModeCmd(object modeParam)
        {
            uint mode = 0;
            if(uint.TryParse(modeParam.ToString(), out mode))
            {
                UpdateBoardModes(mode);
            }
        }

        /// <summary>
        /// Requires MasterModIOConfigModel to be set, because its EntryID picks the board. The
        /// order is: GetBoardChannels fills boardNumber, UpdateBoardMode sends the mode to that
        /// board over CPL, then all four entries are updated through MatchSetDefScalars.ModifyItem
        /// with the mode and 0. The scalar writes happen even when the CPL call fails, because that
        /// failure is only logged.
        /// </summary>
        public void UpdateBoardModes(uint mode)
        {
            //we are changing all channels of this board not just ui clicked
            short boardNumber = 0;
            List<int> channelList = GetBoardChannels(MasterModIOConfigModel.EntryID, ref boardNumber);
            UpdateBoardMode(mode, ref boardNumber);
            foreach (int entryId in channelList)
            {
                SystemResources.Frame.MatchSetDefScalars.ModifyItem(entryId, mode, 0);
            }
        }

        private void UpdateBoardMode(uint mode, ref short board)
        {
            // The board address is a fixed base DID plus the board number; for example, board 2
            // goes to base + 2.
            E_DID did = unchecked((E_DID)0xB6000000);
            did = did + board;

            // The success text is built before the call and replaced only when SetInt16 returns a
            // nonzero status; either way, one log line is written. The uint mode is narrowed to
            // short for the CPL value.
            string message = "Board mode updated successfully. Board: " + board + " Mode: " + FetchBoardMode((int)mode);
            short status = CPLProvider.Instance.Command.SetInt16(E_PID.Cpl2Digital, did, E_Cpl2SetType.Product, (short)mode);
            if (status != 0) message = "Failed to update mode for board: " + board;
            LogManager.Log(message);
        }

        /// <summary>
        /// Returns the four consecutive entry IDs of the board that holds itemHandle, counted from
        /// the first model's EntryID, and sets boardNumber to that board's index. For example, a
        /// first EntryID of 100 and an itemHandle of 110 give offset 10, group start 8, board 2 and
        /// entries 108 to 111. The ladder rounds offsets 0 to 31 down to a multiple of 4. A
        /// negative offset, or one of 32 or more, leaves the start at 0, which picks board 0. The
        /// list must not be empty.
        /// </summary>
        private List<int> GetBoardChannels(int itemHandle, ref short boardNumber)
        {
            List<int> channelList = new List<int>();

            int startItemBoardMode = 0;
            int startBoardGroup = 0;

            startBoardGroup = ModIOConfigModelList1[0].EntryID;
            int currentItemBoardMode = itemHandle - startBoardGroup;

            if (currentItemBoardMode < 4) startItemBoardMode = 0;
            else if (currentItemBoardMode < 8) startItemBoardMode = 4;
            else if (currentItemBoardMode < 12) startItemBoardMode = 8;
            else if (currentItemBoardMode < 16) startItemBoardMode = 12;
            else if (currentItemBoardMode < 20) startItemBoardMode = 16;
            else if (currentItemBoardMode < 24) startItemBoardMode = 20;
            else if (currentItemBoardMode < 28) startItemBoardMode = 24;
            else if (currentItemBoardMode < 32) startItemBoardMode = 28;

            // The board index is the group start divided by 4; for example, a start of 12 gives
            // board 3.
            boardNumber = (short)(startItemBoardMode / 4);

            // First entry of the group. The loop adds it and the three following IDs, however many
            // models actually exist.
            int sEntry = startBoardGroup + startItemBoardMode;

            for (int i = 0; i < 4; i++)
            {
                channelList.Add(sEntry);
                sEntry++;
            }

            return channelList;
        }

        /// <summary>
        /// The getter always returns the fixed resource text and the setter discards its value.
        /// Assigning anything therefore only raises a change notification, which makes bindings
        /// re-read the label.
        /// </summary>
        public string NoBoardPresentLabel
        {
            get
            {
                return Resources.NO_MOD_IO_BOARD_PRESENT;
            }
            set
            {
                OnPropertyChanged("NoBoardPresentLabel");
            }
        }

        public ObservableCollection<ModIOConfigModel> ModIOConfigModelList1
        {
            get
            {
                return _modIOConfigModelList1;
            }
            set
            {
                try
                {
                    // Reassigning the same collection instance raises nothing. A new instance
                    // replaces the list that all index-based code reads.
                    if (_modIOConfigModelList1 == value) return;
                    _modIOConfigModelList1 = value;
                    OnPropertyChanged("ModIOConfigModelList1");
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }
        }

        /// <summary>
        /// There is no equality check, so every assignment raises a change notification, even for
        /// the same model.
        /// </summary>
        public ModIOConfigModel MasterModIOConfigModel
        {
            get
            {
                return masterModIOConfigModel;
            }
            set
            {
                masterModIOConfigModel = value;
                OnPropertyChanged("MasterModIOConfigModel");
            }
        }

        /// <summary>
        /// Live view of the frame's match/set scalar list. The as cast yields null if ItemList is
        /// not this collection type, and callers index the result directly by channel.
        /// </summary>
        public ObservableCollection<Devices.ListSuiteDesiredDev.SuiteDesiredDevDispItem> MatchSetDefScalarsList
        {
            get
            {
                return SystemResources.Frame.MatchSetDefScalars.ItemList as ObservableCollection<Devices.ListSuiteDesiredDev.SuiteDesiredDevDispItem>;
            }
        }

        /// <summary>
        /// Each of these video settings raises a change notification on every assignment, even when
        /// the value is unchanged.
        /// </summary>
        public eRefType RefType
        {
            get
            {
                return refType;
            }
            set
            {
                refType = value;
                OnPropertyChanged("RefType");
            }
        }

        public eVideoFrameRate VideoFrameRate
        {
            get
            {
                return videoFrameRate;
            }
            set
            {
                videoFrameRate = value;
                OnPropertyChanged("VideoFrameRate");
            }
        }

        public eScanType VideoInterlace
        {
            get
            {
                return videoInterlace;
            }
            set
            {
                videoInterlace = value;
                OnPropertyChanged("VideoInterlace");
            }
        }

        public ePixelRateType HDPixelRate
        {
            get
            {
                return hDPixelRate;
            }
            set
            {
                hDPixelRate = value;
                OnPropertyChanged("HDPixelRate");
            }
        }

        public eVideoAspect VideoAspect
        {
            get
            {
                return videoAspect;
            }
            set
            {
                videoAspect = value;
                OnPropertyChanged("VideoAspect");
            }
        }

        public eFrameVideoMode VideoMode
        {
            get
            {
                return videoMode;
            }
            set
            {
                videoMode = value;
                OnPropertyChanged("VideoMode");
            }
        }

        public bool IsAllModIOInTabNotPresent
        {
            get { return isAllModIOInTabNotPresent; }
            set
            {
                isAllModIOInTabNotPresent = value;
                OnPropertyChanged("IsAllModIOInTabNotPresent");
            }
        }

        /// <summary>
        /// Unlike the other settings, this property raises a change notification only when the
        /// value differs.
        /// </summary>
        public string ChannelLabel
        {
            get
            {
                return _channelLabel;
            }
            set
            {
                if (value != _channelLabel)
                {
                    _channelLabel = value;
                    OnPropertyChanged("ChannelLabel");
                }
            }
        }

        /// <summary>
        /// Refreshes the channel models from the scalar, engineering and output-mapping tables. The
        /// loop count is half the scalar list, or the whole list when IsSchooner, and the break
        /// caps it at the number of models built; for example, 40 scalar entries with 16 models
        /// refresh entries 0 to 15. modelType is forwarded, but each entry's branch is chosen from
        /// its own ScalarModeID. The method ends by making sure a master exists, building a
        /// placeholder with -1 when none was set.
        /// </summary>
        private void UpdateModIOConfigModelList(E_ModIOConfigModelType modelType)
        {
            // A null list is logged as a new exception object rather than thrown, so refresh
            // callers carry on.
            if (ModIOConfigModelList1 == null)
            {
                LogManager.LogException(new Exception("MatchDef model not properly initialized"));
                return;
            }

            int modIOModelCount = MatchSetDefScalarsList.Count / 2; //divided by 2 meaning will display a max of 16 ModIO
            // With IsSchooner, every scalar entry is a candidate, not just half of them.
            if (IsSchooner) modIOModelCount = MatchSetDefScalarsList.Count;
            for (int i = 0; i < modIOModelCount; i++)
            {
                int modelId = i;

                if (i >= ModIOConfigModelList1.Count)
                {
                    break;
                }

                UpdateModIOConfigModelListItemProperties(modelId, ModIOConfigModelList1[i], modelType);
            }

            if (masterModIOConfigModel == null)
            {
                MasterModIOConfigModel = new ModIOConfigModel(-1);
            }
            else
            {
                // An existing master is not re-read here; its change notification is raised again
                // so that bindings re-read it.
                OnPropertyChanged("MasterModIOConfigModel");
            }
        }

        /// <summary>
        /// Grows the list to NumberOfMatchDef / 2 when that count has changed. The loop only
        /// appends from the current Count upward: with 8 models and a target of 16, indexes 0 to 7
        /// are skipped and 8 to 15 are added. When the target is smaller than the current count,
        /// every index is skipped, so the list never shrinks.
        /// </summary>
        private void UpdateModelLists()
        {
            int modIOModelCount = SystemResources.Frame.ResourceModel.NumberOfMatchDef / 2;

            if (ModIOConfigModelList1 == null)
            {
                return;
            }

            if (modIOModelCount == ModIOConfigModelList1.Count)
            {
                return;
            }

            for (int i = 0; i < modIOModelCount; i++)
            {
                if (ModIOConfigModelList1.Count != i)
                {
                    continue;
                }

                ModIOConfigModel newModel = new ModIOConfigModel(i);
                ModIOConfigModelList1.Add(newModel);
            }
        }

        /// <summary>
        /// Copies one scalar entry and its engineering rows into a model. Value1 becomes the scaler
        /// mode and Value2 the IsEMEM flag, and the scaler mode picks the branch below. The full
        /// copies happen only when every listed property is non-null, so a partly loaded row leaves
        /// the model's previous values in place. The Count &gt; 0 checks cover empty tables, but
        /// index must still fall within each table.
        /// </summary>
        private void UpdateModIOConfigModelListItemProperties(int index, ModIOConfigModel model, E_ModIOConfigModelType modelType)
        {
            model.MatchSetDefIndex = index;
            E_ModIOConfigModelType determinedModelType = modelType;
            model.ScalarModeID = (eScalerModeID)Enum.ToObject(typeof(eScalerModeID), MatchSetDefScalarsList[index].Value1);
            model.IsEMEM = Convert.ToBoolean(MatchSetDefScalarsList[index].Value2);
            model.EntryID = MatchSetDefScalarsList[index].EntryID;
            model.Channel = index;

            // MatchSetDefIndex is set above before this call, and the callee compares against the
            // same sum, so this call always passes its guard.
            UpdateModIOConfigModelListItemOutputMappingProperties(index + modularStartIndexInOutputMapping, model);

            switch (model.ScalarModeID)
            {
                case eScalerModeID.ModIPConv:
                    determinedModelType = E_ModIOConfigModelType.ModIPConv;
                    break;
                case eScalerModeID.ModIOIVT:
                    determinedModelType = E_ModIOConfigModelType.ModIOIVT;
                    break;
                default:
                    determinedModelType = E_ModIOConfigModelType.Unknown;
                    break;
            }
            // Label numbering: index 3 reads "M3", or "M19" when IsEnchilada shifts it by 16. The
            // shared ChannelLabel property is assigned on the way, which raises its change
            // notification for each differing entry.
            int modIOIndex = index;
            if (IsEnchilada) modIOIndex = index + 16;
            ChannelLabel = "M" + modIOIndex;
            model.ChannelLabel = ChannelLabel;
            switch (determinedModelType)
            {
                case E_ModIOConfigModelType.ModIOIVT:
                    // IVT entries take their full settings from the SetDefsEng row at the same
                    // index; the MatchDefsEng row supplies only the input source.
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
                            SystemResources.Frame.SetDefsEng[index].Brightness.Property != null                            
                            )
                        {
                            model.OutputSource = SystemResources.Frame.SetDefsEng[index].Source.Property.ToString();
                            model.ScalerLineRate = (E_ScalerLineRate)Enum.ToObject(typeof(E_ScalerLineRate), SystemResources.Frame.SetDefsEng[index].ScalerLineRate.Property);
                            model.ScalerFormat = (eScalerFormat)Enum.ToObject(typeof(eScalerFormat), SystemResources.Frame.SetDefsEng[index].Format.Property);
                            model.IsCropEnabled = Convert.ToBoolean(SystemResources.Frame.SetDefsEng[index].CropEnable.Property);
                            model.IsEnabled = Convert.ToBoolean(SystemResources.Frame.SetDefsEng[index].Enable.Property);
                            model.HorizontalOffset = (Float)SystemResources.Frame.SetDefsEng[index].HorizontalOffset.Property;
                            model.VerticalOffset = Convert.ToInt16(SystemResources.Frame.SetDefsEng[index].VerticalOffset.Property);
                            model.CropTop = (Float)SystemResources.Frame.SetDefsEng[index].CropTop.Property;
                            model.CropBottom = (Float)SystemResources.Frame.SetDefsEng[index].CropBottom.Property;
                            model.CropLeft = (Float)SystemResources.Frame.SetDefsEng[index].CropLeft.Property;
                            model.CropRight = (Float)SystemResources.Frame.SetDefsEng[index].CropRight.Property;
                            model.Hue = (Degree)SystemResources.Frame.SetDefsEng[index].Hue.Property;
                            model.Saturation = (Percent)SystemResources.Frame.SetDefsEng[index].Saturation.Property;
                            model.Brightness = (Percent)SystemResources.Frame.SetDefsEng[index].Brightness.Property;                            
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
                // Conversion entries take their full input settings from MatchDefsEng, including
                // AutoEnable, which the IVT branch never sets. From SetDefsEng they take only the
                // output source.
                case E_ModIOConfigModelType.ModIPConv:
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
                            SystemResources.Frame.MatchDefsEng[index].Brightness.Property != null                            
                            )
                        {
                            model.InputSource = SystemResources.Frame.MatchDefsEng[index].Source.Property.ToString();
                            model.ScalerLineRate = (E_ScalerLineRate)Enum.ToObject(typeof(E_ScalerLineRate), SystemResources.Frame.MatchDefsEng[index].ScalerLineRate.Property);
                            model.ScalerFormat = (eScalerFormat)Enum.ToObject(typeof(eScalerFormat), SystemResources.Frame.MatchDefsEng[index].InputFormat.Property);
                            model.IsCropEnabled = Convert.ToBoolean(SystemResources.Frame.MatchDefsEng[index].CropEnable.Property);
                            model.IsEnabled = Convert.ToBoolean(SystemResources.Frame.MatchDefsEng[index].Enable.Property);
                            model.IsAutoEnabled = Convert.ToBoolean(SystemResources.Frame.MatchDefsEng[index].AutoEnable.Property);
                            model.CropTop = (Float)SystemResources.Frame.MatchDefsEng[index].CropTop.Property;
                            model.CropBottom = (Float)SystemResources.Frame.MatchDefsEng[index].CropBottom.Property;
                            model.CropLeft = (Float)SystemResources.Frame.MatchDefsEng[index].CropLeft.Property;
                            model.CropRight = (Float)SystemResources.Frame.MatchDefsEng[index].CropRight.Property;
                            model.Hue = (Degree)SystemResources.Frame.MatchDefsEng[index].Hue.Property;
                            model.Saturation = (Percent)SystemResources.Frame.MatchDefsEng[index].Saturation.Property;
                            model.Brightness = (Percent)SystemResources.Frame.MatchDefsEng[index].Brightness.Property;                            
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
                // Any other mode copies just the two source names and leaves every other model
                // setting as it was.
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
        /// Writes the suite and output names into model only when outputMappingIndex is that
        /// model's own row (MatchSetDefIndex + 64). Any other index leaves the model unchanged,
        /// which lets UpdateOutputMapping offer one row to every model. For IsSchooner, rows from
        /// 64 up are shifted down by 32 after that match, so model 5 reads row 37. Rows beyond the
        /// table are skipped.
        /// </summary>
        private void UpdateModIOConfigModelListItemOutputMappingProperties(int outputMappingIndex, ModIOConfigModel model)
        {
            if (outputMappingIndex == model.MatchSetDefIndex + modularStartIndexInOutputMapping)
            {
                if (IsSchooner && outputMappingIndex >= 64) outputMappingIndex -= 32;
                if (outputMappingIndex < SystemResources.Frame.OutputMapping.Count)
                {
                    if (SystemResources.Frame.OutputMapping[outputMappingIndex].OriginSuite.Property != null)
                    {
                        object propVal = SystemResources.Frame.OutputMapping[outputMappingIndex].OriginSuite.Property;
                        string suiteName = string.Empty;
                        // OriginSuite is read as text and parsed by name, so a name outside
                        // SuiteIDType makes Enum.Parse throw to the caller. Suites 1 to 4 get
                        // localized names. Any other member logs a debug line and leaves the name
                        // empty, and the empty name is still written to the model.
                        switch ((SuiteIDType)Enum.Parse(typeof(SuiteIDType), propVal.ToString()))
                        {
                            case SuiteIDType.Suite1:
                                suiteName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/S1").InnerText;
                                break;
                            case SuiteIDType.Suite2:
                                suiteName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/S2").InnerText;
                                break;
                            case SuiteIDType.Suite3:
                                suiteName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/S3").InnerText;
                                break;
                            case SuiteIDType.Suite4:
                                suiteName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/S4").InnerText;
                                break;
                            default:
                                LogManager.LogDebug("UpdateModIOConfigModelListItemOutputMappingProperties invalid current suite ID. Continuing...");
                                break;
                        }
                        model.SuiteName = suiteName;
                    }

                    // The helper also needs Origin, AuxBus and OriginSuite to be set; otherwise it
                    // returns an empty name.
                    if (outputMappingIndex < SystemResources.Frame.OutputMapping.Count && 
                        SystemResources.Frame.OutputMapping[outputMappingIndex].OutputName.Property != null                        
                        )
                    {
                        model.OutputName = GetOutputNamePropertyFromOutputMapping(SystemResources.Frame.OutputMapping[outputMappingIndex]);
                    }
                }

            }
        }

        /// <summary>
        /// CPL and user-defined-suite origins show the row's own OutputName. ELAN and AUDIO origins
        /// look up the originating suite's aux bus entry and show its AuxVVKName, or an empty
        /// string when that is null. Every other origin, or any missing property, gives an empty
        /// string.
        /// </summary>
        private string GetOutputNamePropertyFromOutputMapping(OutputMapping outputMapping)
        {
            if (outputMapping != null && 
                outputMapping.Origin.Property != null &&
                outputMapping.OutputName.Property != null &&
                outputMapping.AuxBus.Property != null &&
                outputMapping.OriginSuite.Property != null)
            {
                string originRaw = outputMapping.Origin.Property.ToString();

                // Origin is parsed from its text, so an unknown name throws to the caller.
                switch ((eOutputOrigin)Enum.Parse(typeof(eOutputOrigin), originRaw))
                {
                    case eOutputOrigin.OutputOriginCPL:
                    case eOutputOrigin.OutputOriginUserDefinedProcessingSuite:
                        return outputMapping.OutputName.Property.ToString();
                    case eOutputOrigin.OutputOriginELAN:
                    case eOutputOrigin.OutputOriginAUDIO:

                        //Device.AuxMap
                        int auxIdx = Convert.ToInt32(outputMapping.AuxBus.Property);
                        //Device.AuxMap.Suite
                        string suiteString = outputMapping.OriginSuite.Property.ToString();
                        SuiteIDType suite = (SuiteIDType)Enum.Parse(typeof(SuiteIDType), suiteString);

                        // The suite's numeric value is the first index into AuxMappingPerSuite and
                        // the AuxBus value is the second; both must be in range.
                        return SystemResources.Frame.AuxMappingPerSuite[(int)suite][auxIdx].AuxVVKName.Property == null ? string.Empty : SystemResources.Frame.AuxMappingPerSuite[(int)suite][auxIdx].AuxVVKName.Property.ToString();
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Runs the list refresh twice, once per model type. Because each entry picks its branch
        /// from its own ScalarModeID, both passes cover every entry. Exceptions are logged, not
        /// thrown.
        /// </summary>
        public void UpdateMatchSetDefScalars()
        {
            try
            {
                UpdateModIOConfigModelList(E_ModIOConfigModelType.ModIPConv);
                UpdateModIOConfigModelList(E_ModIOConfigModelType.ModIOIVT);                

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// NoBoardPresentLabel is assigned only to raise its notification. UpdateModelLists must
        /// run first so that the refreshes after it see any newly added models. There is no try
        /// block here, so exceptions from the refreshes reach the caller.
        /// </summary>
        public override void UpdateSystemModel(E_SystemModel systemModel)
        {
            NoBoardPresentLabel = "";
            UpdateModelLists();
            UpdateModIOConfigModelList(E_ModIOConfigModelType.ModIPConv);
            UpdateModIOConfigModelList(E_ModIOConfigModelType.ModIOIVT);
        }

        /// <summary>
        /// Converts four raw frame properties into enum settings, in order. A null property makes
        /// Enum.ToObject throw; the catch logs it, and the remaining assignments are skipped.
        /// </summary>
        public void UpdateSystemSwitcher()
        {
            try
            {
                RefType = (eRefType)Enum.ToObject(typeof(eRefType), SystemResources.Frame.SystemSwitcher.VideoImageResolution.Property);
                VideoFrameRate = (eVideoFrameRate)Enum.ToObject(typeof(eVideoFrameRate), SystemResources.Frame.SystemSwitcher.VideoFrameRate.Property);
                VideoInterlace = (eScanType)Enum.ToObject(typeof(eScanType), SystemResources.Frame.SystemSwitcher.VideoInterlace.Property);
                HDPixelRate = (ePixelRateType)Enum.ToObject(typeof(ePixelRateType), SystemResources.Frame.SystemSwitcher.HDPixelRate.Property);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The VideoAspect value read from the frame is overwritten by the switch: Standard and
        /// Md9p4 modes force 16:9, and every other mode gets 4:3. The first assignment still raises
        /// its own change notification before the override.
        /// </summary>
        public void UpdateSystemConfig()
        {
            try
            {
                VideoAspect = (eVideoAspect)Enum.ToObject(typeof(eVideoAspect), SystemResources.Frame.SystemConfig.VideoAspect.Property);
                VideoMode = (eFrameVideoMode)Enum.ToObject(typeof(eFrameVideoMode), SystemResources.Frame.SystemConfig.FrameVideoMode.Property);

                switch (VideoMode)
                {
                    case eFrameVideoMode.FrameVideoModeStandard:
                    case eFrameVideoMode.FrameVideoModeMd9p4:
                        VideoAspect = eVideoAspect.VideoAspect169;
                        break;
                    default:
                        VideoAspect = eVideoAspect.VideoAspect43;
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
                UpdateModIOConfigModelList(modelType);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Runs only when exactly 16 models exist. index is a raw OutputMapping row, and each model
        /// compares it with its own row, so only a matching model updates; for example, row 70
        /// matches model 6.
        /// </summary>
        public void UpdateOutputMapping(int index)
        {
            try
            {
                if (ModIOConfigModelList1.Count == 16)
                {
                    foreach (ModIOConfigModel model in ModIOConfigModelList1)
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

        /// <summary>
        /// Public entry point for board presence changes; the work is done in UpdateLowerChannels.
        /// </summary>
        public void UpdateModularBoardStatus()
        {
            UpdateLowerChannels();
        }

        /// <summary>
        /// Replaces the selection with a placeholder built with -1 instead of clearing it to null.
        /// </summary>
        public void ResetMaster()
        {
            MasterModIOConfigModel = new ModIOConfigModel(-1);
        }

        /// <summary>
        /// Marks each channel model present or absent from the ModularBoardStatus list. Only items
        /// with ResourceID 0 to 3 are used, and they are matched to models by their order in the
        /// list, not by ResourceID: the k-th matching item sets models 4k to 4k+3. A board counts
        /// as present when its state is Available or MasterResetMode. The k-th item needs at least
        /// 4k + 4 models; otherwise the indexing throws and the catch logs it.
        /// </summary>
        private void UpdateLowerChannels()
        {
            try
            {
                ObservableCollection<Devices.ListPhysicalResource.PhyRsrcItem> modularBoardStatusList = SystemResources.Frame.ListCollection.ModularBoardStatus.ItemList as ObservableCollection<Devices.ListPhysicalResource.PhyRsrcItem>;

                int boardNum = 0;
                int startEntryId = 0;
                int endEntryId = 0;
                // With no models, nothing is marked and IsAllModIOInTabNotPresent keeps its
                // previous value.
                if (ModIOConfigModelList1 != null && ModIOConfigModelList1.Count > 0)
                {
                    startEntryId = 0;
                    endEntryId = 3;

                    // Starts true and stays true when no in-range item is present, including when
                    // no item is in range at all.
                    bool isAllModIONotPresent = true;
                    foreach (Devices.ListPhysicalResource.PhyRsrcItem prItem in modularBoardStatusList)
                    {

                        int modIOBoardId = prItem.ResourceID;

                        if (modIOBoardId < startEntryId || modIOBoardId > endEntryId)
                            continue;

                        bool isModIOPresent = false;

                        var resourceState = (ePhysicalResourceState)prItem.ResourceState;
                        if (resourceState == ePhysicalResourceState.Available || resourceState == ePhysicalResourceState.MasterResetMode)
                        {
                            isModIOPresent = true;
                            isAllModIONotPresent = false;
                        }

                        for (int i = 0; i < 4; i++)
                        {
                            int index = boardNum * 4 + i;

                            ModIOConfigModelList1[index].IsModularIOPresent = isModIOPresent;
                            ModIOConfigModelList1[index].ResourceState = resourceState; 
                            // Compared by MatchSetDefIndex rather than by reference. When the
                            // master's channel sits on an absent board, the master is swapped for
                            // a placeholder.
                            if (masterModIOConfigModel != null && masterModIOConfigModel.MatchSetDefIndex.Equals(ModIOConfigModelList1[index].MatchSetDefIndex))
                            {
                                if (!ModIOConfigModelList1[index].IsModularIOPresent)
                                {
                                    MasterModIOConfigModel = new ModIOConfigModel(-1);
                                }
                            }
                        }

                        boardNum++;
                    }

                    IsAllModIOInTabNotPresent = isAllModIONotPresent;
                }
            
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion

        #region CPL Subscriptions

        /// <summary>
        /// Channel subscriptions are made before the base subscriptions.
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
        /// _channel0 acts as the marker for all sixteen: if it is null, nothing was subscribed and
        /// the method returns. Handlers are detached before each subscription ends and the fields
        /// are nulled, so a later Subscribe starts with fresh objects and no duplicate handlers.
        /// </summary>
        private void UnsubscribeInputVideoStandards()
        {
            if (_channel0 == null) return;
            _channel0.Receive -= SubHandlerInVideoStdChan0;
            _channel1.Receive -= SubHandlerInVideoStdChan1;
            _channel2.Receive -= SubHandlerInVideoStdChan2;
            _channel3.Receive -= SubHandlerInVideoStdChan3;
            _channel4.Receive -= SubHandlerInVideoStdChan4;
            _channel5.Receive -= SubHandlerInVideoStdChan5;
            _channel6.Receive -= SubHandlerInVideoStdChan6;
            _channel7.Receive -= SubHandlerInVideoStdChan7;
            _channel8.Receive -= SubHandlerInVideoStdChan8;
            _channel9.Receive -= SubHandlerInVideoStdChan9;
            _channel10.Receive -= SubHandlerInVideoStdChan10;
            _channel11.Receive -= SubHandlerInVideoStdChan11;
            _channel12.Receive -= SubHandlerInVideoStdChan12;
            _channel13.Receive -= SubHandlerInVideoStdChan13;
            _channel14.Receive -= SubHandlerInVideoStdChan14;
            _channel15.Receive -= SubHandlerInVideoStdChan15;
            _channel0.Unsubscribe();
            _channel1.Unsubscribe();
            _channel2.Unsubscribe();
            _channel3.Unsubscribe();
            _channel4.Unsubscribe();
            _channel5.Unsubscribe();
            _channel6.Unsubscribe();
            _channel7.Unsubscribe();
            _channel8.Unsubscribe();
            _channel9.Unsubscribe();
            _channel10.Unsubscribe();
            _channel11.Unsubscribe();
            _channel12.Unsubscribe();
            _channel13.Unsubscribe();
            _channel14.Unsubscribe();
            _channel15.Unsubscribe();
            _channel0 = null;
            _channel1 = null;
            _channel2 = null;
            _channel3 = null;
            _channel4 = null;
            _channel5 = null;
            _channel6 = null;
            _channel7 = null;
            _channel8 = null;
            _channel9 = null;
            _channel10 = null;
            _channel11 = null;
            _channel12 = null;
            _channel13 = null;
            _channel14 = null;
            _channel15 = null;
        }

        /// <summary>
        /// One CPL subscription per modular channel; the number in each name is the model index its
        /// handler writes.
        /// </summary>
        CPLSubscription _channel0;
        CPLSubscription _channel1;
        CPLSubscription _channel2;
        CPLSubscription _channel3;
        CPLSubscription _channel4;
        CPLSubscription _channel5;
        CPLSubscription _channel6;
        CPLSubscription _channel7;
        CPLSubscription _channel8;
        CPLSubscription _channel9;
        CPLSubscription _channel10;
        CPLSubscription _channel11;
        CPLSubscription _channel12;
        CPLSubscription _channel13;
        CPLSubscription _channel14;
        CPLSubscription _channel15;
        /// <summary>
        /// Four cards of four channels each, so channel n ends up on the fixed base DID plus n.
        /// </summary>
        private void SubscribeInputVideoStandards()
        {
            SubscribeInVideoCard0(0);
            SubscribeInVideoCard1(1);
            SubscribeInVideoCard2(2);
            SubscribeInVideoCard3(3);
        }

        /// <summary>
        /// Card c subscribes DIDs base + 4c to base + 4c + 3; for example, card 2 covers base + 8
        /// to base + 11 for channels 8 to 11. Each subscription gets its handler attached before
        /// Subscribe is called with the ImmediateUpdate flag.
        /// </summary>
        private void SubscribeInVideoCard0(int card)
        {
            int DID = unchecked((int)0xB5000000);
            DID = DID + (card * 4);

            _channel0 = CPLProvider.Instance.CreateSubscription();
            _channel0.Receive += SubHandlerInVideoStdChan0;
            _channel0.Subscribe(E_PID.Cpl2Scaler, (E_DID)DID, E_SubscribeFlags.ImmediateUpdate);

            DID = DID + 1;
            _channel1 = CPLProvider.Instance.CreateSubscription();
            _channel1.Receive += SubHandlerInVideoStdChan1;
            _channel1.Subscribe(E_PID.Cpl2Scaler, (E_DID)DID, E_SubscribeFlags.ImmediateUpdate);

            DID = DID + 1;
            _channel2 = CPLProvider.Instance.CreateSubscription();
            _channel2.Receive += SubHandlerInVideoStdChan2;
            _channel2.Subscribe(E_PID.Cpl2Scaler, (E_DID)DID, E_SubscribeFlags.ImmediateUpdate);

            DID = DID + 1;
            _channel3 = CPLProvider.Instance.CreateSubscription();
            _channel3.Receive += SubHandlerInVideoStdChan3;
            _channel3.Subscribe(E_PID.Cpl2Scaler, (E_DID)DID, E_SubscribeFlags.ImmediateUpdate);
        }

        /// <summary>
        /// Same pattern as card 0, filling _channel4 to _channel7 from base + 4.
        /// </summary>
        private void SubscribeInVideoCard1(int card)
        {
            int DID = unchecked((int)0xB5000000);
            DID = DID + (card * 4);

            _channel4 = CPLProvider.Instance.CreateSubscription();
            _channel4.Receive += SubHandlerInVideoStdChan4;
            _channel4.Subscribe(E_PID.Cpl2Scaler, (E_DID)DID, E_SubscribeFlags.ImmediateUpdate);

            DID = DID + 1;
            _channel5 = CPLProvider.Instance.CreateSubscription();
            _channel5.Receive += SubHandlerInVideoStdChan5;
            _channel5.Subscribe(E_PID.Cpl2Scaler, (E_DID)DID, E_SubscribeFlags.ImmediateUpdate);

            DID = DID + 1;
            _channel6 = CPLProvider.Instance.CreateSubscription();
            _channel6.Receive += SubHandlerInVideoStdChan6;
            _channel6.Subscribe(E_PID.Cpl2Scaler, (E_DID)DID, E_SubscribeFlags.ImmediateUpdate);

            DID = DID + 1;
            _channel7 = CPLProvider.Instance.CreateSubscription();
            _channel7.Receive += SubHandlerInVideoStdChan7;
            _channel7.Subscribe(E_PID.Cpl2Scaler, (E_DID)DID, E_SubscribeFlags.ImmediateUpdate);
        }

        /// <summary>
        /// Same pattern, filling _channel8 to _channel11 from base + 8.
        /// </summary>
        private void SubscribeInVideoCard2(int card)
        {
            int DID = unchecked((int)0xB5000000);
            DID = DID + (card * 4);

            _channel8 = CPLProvider.Instance.CreateSubscription();
            _channel8.Receive += SubHandlerInVideoStdChan8;
            _channel8.Subscribe(E_PID.Cpl2Scaler, (E_DID)DID, E_SubscribeFlags.ImmediateUpdate);

            DID = DID + 1;
            _channel9 = CPLProvider.Instance.CreateSubscription();
            _channel9.Receive += SubHandlerInVideoStdChan9;
            _channel9.Subscribe(E_PID.Cpl2Scaler, (E_DID)DID, E_SubscribeFlags.ImmediateUpdate);

            DID = DID + 1;
            _channel10 = CPLProvider.Instance.CreateSubscription();
            _channel10.Receive += SubHandlerInVideoStdChan10;
            _channel10.Subscribe(E_PID.Cpl2Scaler, (E_DID)DID, E_SubscribeFlags.ImmediateUpdate);

            DID = DID + 1;
            _channel11 = CPLProvider.Instance.CreateSubscription();
            _channel11.Receive += SubHandlerInVideoStdChan11;
            _channel11.Subscribe(E_PID.Cpl2Scaler, (E_DID)DID, E_SubscribeFlags.ImmediateUpdate);
        }

        /// <summary>
        /// Same pattern, filling _channel12 to _channel15 from base + 12.
        /// </summary>
        private void SubscribeInVideoCard3(int card)
        {
            int DID = unchecked((int)0xB5000000);
            DID = DID + (card * 4);

            _channel12 = CPLProvider.Instance.CreateSubscription();
            _channel12.Receive += SubHandlerInVideoStdChan12;
            _channel12.Subscribe(E_PID.Cpl2Scaler, (E_DID)DID, E_SubscribeFlags.ImmediateUpdate);

            DID = DID + 1;
            _channel13 = CPLProvider.Instance.CreateSubscription();
            _channel13.Receive += SubHandlerInVideoStdChan13;
            _channel13.Subscribe(E_PID.Cpl2Scaler, (E_DID)DID, E_SubscribeFlags.ImmediateUpdate);

            DID = DID + 1;
            _channel14 = CPLProvider.Instance.CreateSubscription();
            _channel14.Receive += SubHandlerInVideoStdChan14;
            _channel14.Subscribe(E_PID.Cpl2Scaler, (E_DID)DID, E_SubscribeFlags.ImmediateUpdate);

            DID = DID + 1;
            _channel15 = CPLProvider.Instance.CreateSubscription();
            _channel15.Receive += SubHandlerInVideoStdChan15;
            _channel15.Subscribe(E_PID.Cpl2Scaler, (E_DID)DID, E_SubscribeFlags.ImmediateUpdate);
        }

        /// <summary>
        /// Each of these handlers only binds one fixed channel number and passes it to the shared
        /// handler.
        /// </summary>
        private void SubHandlerInVideoStdChan0(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 0); }

        private void SubHandlerInVideoStdChan1(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 1); }

        private void SubHandlerInVideoStdChan2(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 2); }

        private void SubHandlerInVideoStdChan3(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 3); }

        private void SubHandlerInVideoStdChan4(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 4); }

        private void SubHandlerInVideoStdChan5(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 5); }

        private void SubHandlerInVideoStdChan6(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 6); }

        private void SubHandlerInVideoStdChan7(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 7); }

        private void SubHandlerInVideoStdChan8(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 8); }

        private void SubHandlerInVideoStdChan9(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 9); }

        private void SubHandlerInVideoStdChan10(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 10); }

        private void SubHandlerInVideoStdChan11(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 11); }

        private void SubHandlerInVideoStdChan12(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 12); }

        private void SubHandlerInVideoStdChan13(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 13); }

        private void SubHandlerInVideoStdChan14(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 14); }

        private void SubHandlerInVideoStdChan15(object sender, EventNameEventArgs e) { SubHandlerInputVideoStandards(sender, e, 15); }

        /// <summary>
        /// Writes a readable video-standard label into the model at channel. Events for other PIDs,
        /// and updates that arrive before any model exists, are dropped. The value goes through
        /// Convert.ToInt16, so a value outside short range throws and is logged. channel must be
        /// below the model count, or the indexing throws and is logged.
        /// </summary>
        private void SubHandlerInputVideoStandards(object sender, EventNameEventArgs e, int channel)
        {
            try
            {
                //we only care about input video standard here
                if ((int)e.PID != (int)E_PID.Cpl2Scaler) return;

                //No model to update yet...
                if (ModIOConfigModelList1 == null || ModIOConfigModelList1.Count == 0) return;

                string inVidStd = String.Empty;
                int vidStd = Convert.ToInt16(e.Value);
                switch (vidStd)
                {
                    case (int)E_VideoStandards.TV_720P:
                        {
                            inVidStd = Resources.VIDEO_FORMAT_720P;
                            break;
                        }
                    case (int)E_VideoStandards.TV_1080I:
                        {
                            inVidStd = Resources.VIDEO_FORMAT_1080I;
                            break;
                        }
                    case (int)E_VideoStandards.TV_1080P_A:
                        {
                            inVidStd = Resources.VIDEO_FORMAT_1080P_A;
                            break;
                        }
                    case (int)E_VideoStandards.TV_1080P_B:
                        {
                            inVidStd = Resources.VIDEO_FORMAT_1080P_B;
                            break;
                        }
                    case (int)E_VideoStandards.TV_SD:
                        {
                            inVidStd = Resources.VIDEO_FORMAT_SD;
                            break;
                        }
                    case (int)E_VideoStandards.TV_SD_16X9:
                        {
                            inVidStd = Resources.VIDEO_FORMAT_SD_16X9;                           
                            break;
                        }
                    case (int)E_VideoStandards.No_Video:
                        {
                            inVidStd = Resources.NO_VIDEO;
                            break;
                        }
                }

                // An unlisted standard still overwrites the previous label, with the empty string.
                ModIOConfigModelList1[channel].InVideoStd = inVidStd;
                
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion  //CPL Subscriptions

        #region Control Prop Fetch

        /// <summary>
        /// Knob lookups go to the current master model; without one, the knob gets null.
        /// </summary>
        public IProperty GetHueKnobProperty()
        {
            if (MasterModIOConfigModel != null) return MasterModIOConfigModel.GetHueProperty();
            return null;
        }

        public IProperty GetBrightnessKnobProperty()
        {
            if (MasterModIOConfigModel != null) return MasterModIOConfigModel.GetBrightnessProperty();
            return null;
        }

        public IProperty GetSaturationKnobProperty()
        {
            if (MasterModIOConfigModel != null) return MasterModIOConfigModel.GetSaturationProperty();
            return null;
        }

        #endregion //Control Prop Fetch
    }
}
