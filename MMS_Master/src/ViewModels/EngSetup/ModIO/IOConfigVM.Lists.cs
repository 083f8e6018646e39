/*
 * Builds and refreshes the row models behind the Video I/O configuration page: match-def (input)
 * rows, set-def (output) rows, gearbox rows and SDI input and output rows, each sized from
 * SystemResources.Frame.ResourceModel. CreateLists builds each collection only while it is still
 * null, and InitializeBoards resets the per-board flag lists and placeholder master models. The
 * Update methods copy engineering values from MatchDefsEng, SetDefsEng and the MatchSetDefScalars
 * list into those rows. They work with one combined index in which each board's input block is
 * followed by its output block, and they convert list positions into that index. Rows on the
 * selected board are passed to CheckBranchMergeConversion, and each update ends by assigning or
 * re-announcing MasterConvConfigModel; the AUTO_HDR properties hold the bulk HDR and LUT choices.
 */
using CplClient;
using LogNut;
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using Devices;
using MMS_Master.Models.EngSetup;
using SharedEnums;
using Devices.CplList;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    // <summary>
    // View model for Video I/O Config page.
    // </summary>
    public partial class IOConfigVM : MMS_Master.Pages.PageModelBase
    {        
        /// <summary>
        /// Create the models from the backing collections.
        /// Every model is placed on the UI.
        /// </summary>
        private void CreateLists()
        {
            #region CreateMatchlist
            // Each block below builds its collection only while it is null, so a second call to
            // CreateLists keeps the existing rows and their state; to rebuild after the frame's
            // resource counts change, the collection must first be set back to null.
            if (MatchDefList == null)
            {
                MatchDefList = new ObservableCollection<MMS_Master.Models.EngSetup.ConvConfigModel>();
                String mSlogan = "";
                // Iterate through the list of Match Defs
                for (int i = 0, total = SystemResources.Frame.ResourceModel.NumberOfMatchDef; i < total; i++)
                {
                    // On Mustang or Salsa frames a match-def row is labeled with its 1-based
                    // number and the input it maps to, shifted by startInputIndexMod; if that
                    // offset were 16, row 0 would read M1-17. Other frames show only the number.
                    if (IsMustangOrSalsa) 
                    {
                        mSlogan = "M" + (i + 1).ToString() + "-" + (i + 1 + startInputIndexMod).ToString();
                    }
                    else
                    {
                        mSlogan = (i + 1).ToString();
                    }

                    // The arguments are the zero-based index, the 1-based number, and the 1-based
                    // position inside a block of numInputsPerBoard8x4 rows; with 8 rows per block,
                    // row 9 gets position 2. Every row here is tied to the MASTER gearbox ID.
                    ConvConfigModel model = new ConvConfigModel(i, i + 1, i % numInputsPerBoard8x4 + 1, mSlogan, eGearBoxID.MASTER)
                    {
                        IsOutput = false,
                    };

                    MatchDefList.Add(model);
                }
            }
            #endregion

            #region CreateSetlist
            if (SetDefList == null)
            {
                SetDefList = new ObservableCollection<MMS_Master.Models.EngSetup.ConvConfigModel>();
                String mSlogan_set = "";
                // Iterate through the list of Set Defs
                for (int i = 0, total = SystemResources.Frame.ResourceModel.NumberOfSetDef; i < total; i++)
                {
                    if (IsMustangOrSalsa) 
                    {
                        // Same labeling as the match-def rows, but shifted by startOutputIndexMod,
                        // so with an offset of 8, set-def row 2 would read M3-11.
                        mSlogan_set = "M" + (i + 1).ToString() + "-" + (i + 1 + startOutputIndexMod).ToString();
                    }
                    else
                    {
                        mSlogan_set = (i + 1).ToString();
                    }

                    // The position wraps on numOutputsPerBoard8x4 instead of the input count, and
                    // IsOutput marks the row as a set-def, so the later board checks use the
                    // output block size.
                    ConvConfigModel model = new ConvConfigModel(i, i + 1, i % numOutputsPerBoard8x4 + 1, mSlogan_set, eGearBoxID.MASTER)
                    {
                        IsOutput = true,
                    };

                    SetDefList.Add(model);
                }
            }
            #endregion

            #region CreateGearboxList
            // Gearbox rows are built only on Mustang or Salsa frames; on other frames
            // GearboxInputList and GearboxOutputList stay null, so anything that reads them must
            // allow for that.
            if (IsMustangOrSalsa)
            {
                String mSlogan_set = "";
                if (GearboxInputList == null)
                {
                    GearboxInputList = new ObservableCollection<ConvConfigModel>();
                    int physicalBoardInLoopIndex = 0;
                    // With EnableGearboxIP8x4 off, only the 16x8 inputs get gearbox rows; with it
                    // on, the 8x4 inputs are appended after them.
                    int totalValue = (EnableGearboxIP8x4) ? (SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4) 
                        : (SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8);
                    // Salsa frames get four more input rows than the resource counts give.
                    if (IsSalsa) totalValue = totalValue + 4;
                    int currentNumInputsPerBoard = numInputsPerBoard16x8;
                    // Iterate through the list of gearbox inputs
                    for (int i = 0; i < totalValue; i++)
                    {
                        mSlogan_set = (i + 1).ToString();
                        // physicalBoardInLoopIndex rises by one per row and, at each block of
                        // numInputsPerBoard8x4 rows after the first, also skips ahead by
                        // numOutputsPerBoard8x4 to leave room for an output block. With 8 inputs
                        // and 4 outputs per board, rows 0–7 get IDs 0–7 and row 8 gets ID 12, the
                        // same combined numbering the update methods use.
                        if (i % numInputsPerBoard8x4 == 0 && i != 0)
                        {
                            // Move onto next physical gearbox board (only equals 2)
                            physicalBoardInLoopIndex += numOutputsPerBoard8x4;
                        }

                        // From the first 8x4 input onward, positions wrap on the 8x4 block size
                        // and labels count from startInputIndexMod; if both the 16x8 count and
                        // that offset were 16, row 16 would read M1-17.
                        if (i >= SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8)
                        {
                            currentNumInputsPerBoard = numInputsPerBoard8x4;
                            mSlogan_set = "M" + (i + 1 - startInputIndexMod) + "-" + (i + 1);
                        }

                        // The running combined index is cast straight to eGearBoxID; a C# enum
                        // cast does not check that a matching member exists.
                        ConvConfigModel model = new ConvConfigModel(i, i + 1, i % currentNumInputsPerBoard + 1, mSlogan_set, (eGearBoxID)physicalBoardInLoopIndex)
                        {
                            IsOutput = false,
                        };

                        GearboxInputList.Add(model);
                        physicalBoardInLoopIndex++;
                    }
                }

                if (GearboxOutputList == null)
                {
                    GearboxOutputList = new ObservableCollection<ConvConfigModel>();
                    // Output IDs start one input block in and, at each block of
                    // numOutputsPerBoard8x4 rows after the first, skip the next input block; with
                    // 8 inputs and 4 outputs, rows 0–3 get IDs 8–11 and row 4 gets ID 20.
                    int physicalBoardInLoopIndex = numInputsPerBoard8x4;
                    int totalValue = (EnableGearboxIP8x4) ? (SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4) 
                        : (SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8);
                    int currentNumOutputsPerBoard = numOutputsPerBoard16x8;
                    // Iterate through the list of gearbox outputs
                    for (int i = 0; i < totalValue; i++)
                    {
                        mSlogan_set = (i + 1).ToString();
                        if (i % numOutputsPerBoard8x4 == 0 && i != 0)
                        {
                            // Move onto next physical gearbox board (only equals 2)
                            physicalBoardInLoopIndex += numInputsPerBoard8x4;
                        }

                        // Past the 16x8 outputs, positions wrap on the 8x4 output block size and
                        // labels count from startOutputIndexMod.
                        if (i >= SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8)
                        {
                            currentNumOutputsPerBoard = numOutputsPerBoard8x4;
                            mSlogan_set = "M" + (i + 1 - startOutputIndexMod).ToString() + "-" + (i + 1).ToString();
                        }

                        ConvConfigModel model = new ConvConfigModel(i, i + 1, i % currentNumOutputsPerBoard + 1, mSlogan_set, (eGearBoxID)physicalBoardInLoopIndex)
                        {
                            IsOutput = true,
                        };

                        GearboxOutputList.Add(model);
                        physicalBoardInLoopIndex += 1;
                    }
                }
            }
            #endregion

            #region CreateSDIListInputs
            // SDI input rows always cover both the 16x8 and the 8x4 inputs, regardless of
            // EnableGearboxIP8x4.
            if (IpSDIInputList == null)
            {
                IpSDIInputList = new ObservableCollection<IOConfigModel>();
                String mSlogan_set = "";
                // Iterate through the list of SDI inputs
                for (int i = 0, total = SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4; i < total; i++)
                {
                    mSlogan_set = (i + 1).ToString();
                    IOConfigModel model;
                    // 16x8 rows take positions in blocks of numInputsPerBoard16x8 and keep plain
                    // numeric labels; 8x4 rows wrap on numInputsPerBoard8x4 and, on Mustang or
                    // Salsa, get the same M label that the gearbox rows use.
                    if (i < SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8)
                    {
                        model = new IOConfigModel(i, i + 1, i % numInputsPerBoard16x8 + 1, mSlogan_set, true);
                    }
                    else
                    {
                        if (IsMustangOrSalsa) 
                        {
                            mSlogan_set = "M" + (i + 1 - startInputIndexMod).ToString() + "-" + (i + 1).ToString();
                        }
                        model = new IOConfigModel(i, i + 1, i % numInputsPerBoard8x4 + 1, mSlogan_set, true);
                    }
                    
                    IpSDIInputList.Add(model);
                }
            }
            #endregion

            #region CreateSDIListOutputs
            // Mirrors the SDI input list for outputs, with block sizes and the label offset taken
            // from the output fields.
            if (SDIOutputList == null)
            {
                SDIOutputList = new ObservableCollection<IOConfigModel>();
                String mSlogan_set = "";
                // Iterate through the list of SDI outputs
                for (int i = 0, total = SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4; i < total; i++)
                {
                    mSlogan_set = (i + 1).ToString();
                    IOConfigModel model;
                    if (i < SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8)
                    {
                        model = new IOConfigModel(i, i + 1, i % numOutputsPerBoard16x8 + 1, mSlogan_set, true);
                    }
                    else
                    {
                        if (IsMustangOrSalsa) 
                        {
                            mSlogan_set = "M" + (i + 1 - startOutputIndexMod).ToString() + "-" + (i + 1).ToString();
                        }
                        model = new IOConfigModel(i, i + 1, i % numOutputsPerBoard8x4 + 1, mSlogan_set, true);
                    }
                    
                    SDIOutputList.Add(model);
                }
            }
            #endregion
        }

        /// <summary>
        /// Initialize the Boards and Models. 
        /// </summary>
        private void InitializeBoards()
        {
            // Board 0 is always added as checked and boards 1 to numBoards-1 as unchecked; with
            // numBoards of 0 the list still holds that one checked entry.
            _isVideoBoardChecked = new ObservableCollection<bool>();
            IsVideoBoardChecked.Add(true);

            for (int indx = 1; indx < numBoards; indx++)
            {
                IsVideoBoardChecked.Add(false);
            }

            _isConvGearboxBoardPresent = new ObservableCollection<String>();
            _isBoardInSlot = new ObservableCollection<bool>();
            boardType = new ObservableCollection<ePhysicalResourceState>();
            boardVersion = new ObservableCollection<short>();

            // Each board starts as not present, in its slot, NotConfigured and at version 0.
            // MasterConvConfigModels is written by index, so it must already hold numBoards slots;
            // each slot gets a fresh placeholder built with -1.
            for (int indx = 0; indx < numBoards; indx++)
            {
                IsConvGearboxBoardPresent.Add("NotPresent");
                IsBoardInSlot.Add(true);
                MasterConvConfigModels[indx] = new ConvConfigModel(-1);
                BoardType.Add(ePhysicalResourceState.NotConfigured);
                BoardVersion.Add(0); // Zero == not configured
            }

            // This will only run on start up
            if (masterConvConfigModel == null)
            {
                // CurrentVideoBoard must be below numBoards here, or the lookup fails. On later
                // calls masterConvConfigModel is already set, so the current master model is kept
                // and not replaced by the new placeholder.
                MasterConvConfigModel = MasterConvConfigModels[CurrentVideoBoard];
            }
        }

        /// <summary>
        /// Update the Lists. Called after the user selects new or prev.
        /// </summary>
        /// <param name="modelType"></param>
        private void UpdateMatchSetDefList(E_ModIOConfigModelType modelType)
        {
            #region UpdateMatchSetDefList
            // A missing list is only logged, not thrown, so the caller continues and nothing is
            // updated.
            if (MatchDefList == null || SetDefList == null)
            {
                LogManager.LogException(new Exception("Video I/O MatchDef and/or SetDef model not properly initialized"));
            }
            else
            {
                // readInputindex converts a match-def position into the combined index by adding
                // one output block for each full input block already passed. With 8 inputs and 4
                // outputs per board, match-def 7 maps to 7 and match-def 8 maps to 12, the same
                // mapping that UpdateMatchSetDefItem uses.
                int readInputindex = 0;
                int writeInputindex;

                if (modelType == E_ModIOConfigModelType.MatchDef)
                {
                    // The loop runs to NumberOfMatchDef rather than to MatchDefList.Count, so the
                    // list must hold at least that many rows, as CreateLists builds it.
                    for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfMatchDef; i++)
                    {
                        UpdateConvConfigModelListItemProperties(i, MatchDefList[i], modelType, i + readInputindex);
                        if ((i + 1) % numInputsPerBoard8x4 == 0)
                        {
                            readInputindex += numOutputsPerBoard8x4;
                        }
                    }
                }

                // Set-def positions start one input block in and add another input block after
                // each full output block: with 8 inputs and 4 outputs, set-def 0 maps to 8 and
                // set-def 4 maps to 20.
                writeInputindex = numInputsPerBoard8x4;
                                
                // The two type checks are independent; NotSet enters neither loop, and only the
                // master-model step below runs.
                if (modelType == E_ModIOConfigModelType.SetDef)
                {
                    for (int j = 0; j < SystemResources.Frame.ResourceModel.NumberOfSetDef; j++)
                    {
                        UpdateConvConfigModelListItemProperties(j, SetDefList[j], modelType, j + writeInputindex);
                        if ((j + 1) % numOutputsPerBoard8x4 == 0)
                        {
                            writeInputindex += numInputsPerBoard8x4;
                        }
                    }

                }

                // If no master model exists yet, a placeholder built with -1 is assigned through
                // the property; otherwise PropertyChanged is raised by name so that bindings on
                // MasterConvConfigModel read it again.
                if (masterConvConfigModel == null)
                {
                    MasterConvConfigModel = new ConvConfigModel(-1);
                }
                else
                {
                    OnPropertyChanged("MasterConvConfigModel");
                }
            }  
            #endregion
        }

        /// <summary>
        /// Update the Individual model. Called after an event handler.
        /// </summary>
        /// <param name="index"></param>
        private void UpdateMatchSetDefItem(int index)
        {
            // Both lists must exist, even though any one index touches only one of them.
            if ((MatchDefList == null) || (SetDefList == null))
            {
                LogManager.LogException(new Exception("Video I/O MatchDef and/or SetDef model not properly initialized"));
            }
            else
            {
                // Currently works for 16x8 boards
                if (index >= 0 && index < 8)
                {
                    // The combined index is split into fixed runs of 8 match-defs followed by 4
                    // set-defs, four boards deep: 0–7 go to match 0–7, 8–11 to set 0–3, 12–19 to
                    // match 8–15, up to 44–47 going to set 12–15. Each branch subtracts the
                    // entries of the other type passed so far; index 21 becomes set-def 5 through
                    // 21 - 16. The combined index itself is passed on for the scalar lookup. An
                    // index outside 0–47 updates no row, but the master-model step still runs.
                    UpdateConvConfigModelScalarProperties(index, MatchDefList[index], E_ModIOConfigModelType.MatchDef, index);
                }
                else if (index >= 8 && index < 12)
                {
                    UpdateConvConfigModelScalarProperties(index - 8, SetDefList[index - 8], E_ModIOConfigModelType.SetDef, index);
                }
                else if (index >= 12 && index < 20)
                {
                    UpdateConvConfigModelScalarProperties(index - 4, MatchDefList[index - 4], E_ModIOConfigModelType.MatchDef, index);
                }
                else if (index >= 20 && index < 24)
                {
                    UpdateConvConfigModelScalarProperties(index - 16, SetDefList[index - 16], E_ModIOConfigModelType.SetDef, index);
                }
                else if (index >= 24 && index < 32)
                {
                    UpdateConvConfigModelScalarProperties(index - 8, MatchDefList[index - 8], E_ModIOConfigModelType.MatchDef, index);
                }
                else if (index >= 32 && index < 36)
                {
                    UpdateConvConfigModelScalarProperties(index - 24, SetDefList[index - 24], E_ModIOConfigModelType.SetDef, index);
                }
                else if (index >= 36 && index < 44)
                {
                    UpdateConvConfigModelScalarProperties(index - 12, MatchDefList[index - 12], E_ModIOConfigModelType.MatchDef, index);
                }
                else if (index >= 44 && index < 48)
                {
                    UpdateConvConfigModelScalarProperties(index - 32, SetDefList[index - 32], E_ModIOConfigModelType.SetDef, index);
                }
              
                if (masterConvConfigModel == null)
                {
                    MasterConvConfigModel = new ConvConfigModel(-1);
                }
                else
                {
                    OnPropertyChanged("MasterConvConfigModel");
                }
            }
        }

        /// <summary>
        /// Update the Individual model. Called after an event handler. Right now this is just from using the master model.
        /// </summary>
        /// <param name="index"></param>
        private void UpdateMatchDefItem(int index)
        {
            if (MatchDefList == null)
            {
                LogManager.LogException(new Exception("Video I/O MatchDef and/or SetDef model not properly initialized"));
            }
            else
            {
                // the value from the AVDB for and Conv. mod config is always right next to one another.
                int convamount = index + (index / numInputsPerBoard8x4)*numOutputsPerBoard8x4;
                // convamount adds one output block for each full input block before the index:
                // with 8 inputs and 4 outputs, index 9 gives 9 + 1×4 = 13. Below one block the
                // formula already gives the index itself, which this line also sets directly.
                if (index < numInputsPerBoard8x4) convamount = index;

                // MatchDefList[index] is read here, outside the called method's try block, so an
                // index past the list's end raises an exception in this caller.
                UpdateConvConfigModelListItemProperties(index, MatchDefList[index], E_ModIOConfigModelType.MatchDef, convamount);

                if (masterConvConfigModel == null)
                {
                    MasterConvConfigModel = new ConvConfigModel(-1);
                }
                else
                {
                    OnPropertyChanged("MasterConvConfigModel");
                }
            }
        }

        /// <summary>
        /// Update the Individual model. Called after an event handler. Right now this is just from using the master model.
        /// </summary>
        /// <param name="index"></param>
        private void UpdateSetDefItem(int index)
        {
            if (SetDefList == null)
            {
                LogManager.LogException(new Exception("Video I/O MatchDef and/or SetDef model not properly initialized"));
            }
            else
            {
                // the value from the AVDB for and Conv. mod config is always right next to one another.
                int convamount = index + (index/numOutputsPerBoard8x4 + 1)*numInputsPerBoard8x4;
               
                // convamount places a set-def after the input block of its own board: with 8
                // inputs and 4 outputs, index 5 gives 5 + (5/4 + 1)×8 = 21, because integer
                // division gives 1.
                UpdateConvConfigModelListItemProperties(index, SetDefList[index], E_ModIOConfigModelType.SetDef, convamount);

                if (masterConvConfigModel == null)
                {
                    MasterConvConfigModel = new ConvConfigModel(-1);
                }
                else
                {
                    OnPropertyChanged("MasterConvConfigModel");
                }
            }
        }

        /// <summary>
        /// Reads the frame's MatchSetDefScalars items through an as-cast, so it returns null when
        /// ItemList is not that collection type; nothing is cached, and each read goes back to
        /// SystemResources.
        /// </summary>
        public ObservableCollection<ListSuiteDesiredDev.SuiteDesiredDevDispItem> MatchSetDefScalarsList
        {
            get
            {
                return SystemResources.Frame.MatchSetDefScalars.ItemList as ObservableCollection<ListSuiteDesiredDev.SuiteDesiredDevDispItem>;
            }
        }

        #region AUTO_HDR

        #region AUTO_HDR
        /// <summary>
        /// Start and end of the bulk Auto HDR range. The setter raises PropertyChanged only when
        /// the value changes, and the two values are not checked against each other.
        /// </summary>
        public int AutoHDRBulkRangeStart
        {
            get
            { 
                return autoHDRBulkRangeStart;
            }
            set
            {
                if (autoHDRBulkRangeStart != value)
                {
                    autoHDRBulkRangeStart = value;
                    OnPropertyChanged("AutoHDRBulkRangeStart");
                }
            }
        }

        public int AutoHDRBulkRangeEnd
        {
            get
            {
                return autoHDRBulkRangeEnd;
            }
            set
            {
                if (autoHDRBulkRangeEnd != value)
                {
                    autoHDRBulkRangeEnd = value;
                    OnPropertyChanged("AutoHDRBulkRangeEnd");
                }
            }
        }

        /// <summary>
        /// Mode, color space and bit depth for a bulk HDR operation; like the range, each setter
        /// raises PropertyChanged only on change.
        /// </summary>
        public eHDRMode AutoSetHDRBulkMode
        {
            get
            {
                return autoSetHDRBulkMode;
            }
            set
            {
                if (autoSetHDRBulkMode != value)
                {
                    autoSetHDRBulkMode = value;
                    OnPropertyChanged("AutoSetHDRBulkMode");
                }
            }
        }

        public eHDR_ColorSpace AutoSetHDRBulkColorSpace
        {
            get
            {
                return autoHDRBulkColorSpace;
            }
            set
            {
                if (autoHDRBulkColorSpace != value)
                {
                    autoHDRBulkColorSpace = value;
                    OnPropertyChanged("AutoSetHDRBulkColorSpace");
                }
            }
        }

        public eHDR_10bitMode AutoSetHDRBulkBitDepth
        {
            get
            {
                return autoSetHDRBulkBitDepth;
            }
            set
            {
                if (autoSetHDRBulkBitDepth != value)
                {
                    autoSetHDRBulkBitDepth = value;
                    OnPropertyChanged("AutoSetHDRBulkBitDepth");
                }
            }
        }

        public bool AutoDoHDRBulkConversion
        {
            get
            {
                return autoDoHDRBulkConversion;
            }
            set
            {
                if (autoDoHDRBulkConversion != value)
                {
                    autoDoHDRBulkConversion = value;
                    OnPropertyChanged("AutoDoHDRBulkConversion");
                }
            }
        }

        /// <summary>
        /// The bulk LUT selection, held as a uint, with notification on change only.
        /// </summary>
        public uint AutoLUT_HDRBulkSelection
        {
            get
            {
                return autoLUT_HDRBulkSelection;
            }
            set
            {
                if (autoLUT_HDRBulkSelection != value)
                {
                    autoLUT_HDRBulkSelection = value;
                    OnPropertyChanged("AutoLUT_HDRBulkSelection");
                }
            }
        }

        /// <summary>
        /// Unlike most properties here, this setter raises PropertyChanged on every assignment,
        /// even when the name has not changed.
        /// </summary>
        public string SelectedBulkHDR_LutName
        {
            get
            {
                return _SelectedBulkHDR_LutName;
            }
            set
            {
                _SelectedBulkHDR_LutName = value;
                OnPropertyChanged("SelectedBulkHDR_LutName");
            }
        }

        /// <summary>
        /// Also raises PropertyChanged on every assignment.
        /// </summary>
        public string SelectedLutName
        {
            get
            {
                return _SelectedLutName;
            }
            set
            {
                _SelectedLutName = value;
                OnPropertyChanged("SelectedLutName");
            }
        }

        /// <summary>
        /// Stores a new value only when it differs, and raises no PropertyChanged at all.
        /// </summary>
        public bool IsValidLUTSelection
        {
            get
            {
                return _IsValidLUTSelection;
            }
            set
            {
                if (_IsValidLUTSelection != value)
                {
                    _IsValidLUTSelection = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// Updates the model.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="model"></param>
        /// <param name="modelType"></param>
        private void UpdateConvConfigModelListItemProperties(int index, ConvConfigModel model, E_ModIOConfigModelType modelType, int matchsetDefScalarIndex)
        {
            // Any failure inside, such as an index past MatchDefsEng or SetDefsEng or a failed
            // cast of a property value, is caught below and logged; fields assigned before the
            // failure keep their new values.
            try
            {
                // MatchSetDefIndex is the list position, not the combined index, and the
                // board-range tests below use it.
                model.MatchSetDefIndex = index;
               
                E_ModIOConfigModelType sType = modelType;
                int i = index;

                if (IsMustangOrSalsa)
                {
                    // The label uses the zero-based index, so item 0 gets M0. On other frames
                    // neither label is rebuilt here, and the model keeps its own.
                    ChannelLabel = "M" + i;
                    model.ChannelLabel = ChannelLabel;
                }

                switch (sType)
                {
                    case E_ModIOConfigModelType.MatchDef:
                        // Values are copied only when MatchDefsEng has entries and all thirteen
                        // properties are non-null; if any one is null, nothing is copied and the
                        // model keeps its values. The board check below runs in either case.
                        if (SystemResources.Frame.MatchDefsEng.Count > 0)
                        {
                            if ((SystemResources.Frame.MatchDefsEng[index].Source.Property != null) &&
                                (SystemResources.Frame.MatchDefsEng[index].ScalerLineRate.Property != null) &&
                                (SystemResources.Frame.MatchDefsEng[index].InputFormat.Property != null) &&
                                (SystemResources.Frame.MatchDefsEng[index].CropEnable.Property != null) &&
                                (SystemResources.Frame.MatchDefsEng[index].Enable.Property != null) &&
                                (SystemResources.Frame.MatchDefsEng[index].AutoEnable.Property != null) &&
                                (SystemResources.Frame.MatchDefsEng[index].CropTop.Property != null) &&
                                (SystemResources.Frame.MatchDefsEng[index].CropBottom.Property != null) &&
                                (SystemResources.Frame.MatchDefsEng[index].CropLeft.Property != null) &&
                                (SystemResources.Frame.MatchDefsEng[index].CropRight.Property != null) &&
                                (SystemResources.Frame.MatchDefsEng[index].Hue.Property != null) &&
                                (SystemResources.Frame.MatchDefsEng[index].Saturation.Property != null) &&
                                (SystemResources.Frame.MatchDefsEng[index].Brightness.Property != null))
                            {
                                model.InputSource = SystemResources.Frame.MatchDefsEng[index].Source.Property.ToString();
                                // Enum.ToObject accepts a raw integral value even when it names no
                                // defined member, so the model can end up holding an undefined
                                // enum value.
                                model.ScalerLineRate = (E_ScalerLineRate)Enum.ToObject(
                                 typeof(E_ScalerLineRate), SystemResources.Frame.MatchDefsEng[index].ScalerLineRate.Property);
                                model.ScalerFormat = (eScalerFormat)Enum.ToObject(
                                 typeof(eScalerFormat), SystemResources.Frame.MatchDefsEng[index].InputFormat.Property);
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

                        if (IsMustangOrSalsa)
                        {
                            // Only rows on the selected board reach CheckBranchMergeConversion. On
                            // Mustang or Salsa the 16x8 boards are counted first, so board
                            // num16x8Boards holds rows 0 to numInputsPerBoard8x4-1 and each later
                            // board the next block. Because && binds tighter than ||, the test
                            // reads as the first-board case or the later-board case.
                            if (CurrentVideoBoard == num16x8Boards && model.MatchSetDefIndex < numInputsPerBoard8x4 || (CurrentVideoBoard > num16x8Boards &&
                                model.MatchSetDefIndex >= (CurrentVideoBoard - num16x8Boards)*numInputsPerBoard8x4 &&
                                    model.MatchSetDefIndex < (CurrentVideoBoard - num16x8Boards + 1) * numInputsPerBoard8x4))
                            {
                                // The channel passed is the row's 1-based position on its board;
                                // with 8 rows per board, row 11 gives channel 4.
                                CheckBranchMergeConversion(model.ScalerLineRate, Convert.ToInt32(model.MatchSetDefIndex % numInputsPerBoard8x4) + 1, model.IsOutput, model.ScalarModeID, model.MatchSetDefIndex);
                            }
                        }
                        else if (IsSlapshot)
                            if (CurrentVideoBoard == 0 && model.MatchSetDefIndex < numInputsPerBoard8x4 || (CurrentVideoBoard > 0 &&
                                model.MatchSetDefIndex >= CurrentVideoBoard * numInputsPerBoard8x4 &&
                                    model.MatchSetDefIndex < (CurrentVideoBoard + 1) * numInputsPerBoard8x4))
                            {
                                // On Slapshot frames boards count from 0 with no 16x8 offset, so
                                // board b covers rows b×n to (b+1)×n-1. Frames of neither kind
                                // skip the check for match-defs.
                                CheckBranchMergeConversion(model.ScalerLineRate, Convert.ToInt32(model.MatchSetDefIndex % numInputsPerBoard8x4) + 1, model.IsOutput, model.ScalarModeID, model.MatchSetDefIndex);
                            }

                        break;
                    case E_ModIOConfigModelType.SetDef:
                        if (SystemResources.Frame.SetDefsEng.Count > 0)
                        {
                            // The set-def copy mirrors the match-def copy but needs fourteen
                            // non-null properties: Format in place of InputFormat, horizontal and
                            // vertical offsets in place of AutoEnable, and OutputSource as the
                            // target.
                            if ((SystemResources.Frame.SetDefsEng[index].Source.Property != null) &&
                                (SystemResources.Frame.SetDefsEng[index].ScalerLineRate.Property != null) &&
                                (SystemResources.Frame.SetDefsEng[index].Format.Property != null) &&
                                (SystemResources.Frame.SetDefsEng[index].CropEnable.Property != null) &&
                                (SystemResources.Frame.SetDefsEng[index].Enable.Property != null) &&
                                (SystemResources.Frame.SetDefsEng[index].HorizontalOffset.Property != null) &&
                                (SystemResources.Frame.SetDefsEng[index].VerticalOffset.Property != null) &&
                                (SystemResources.Frame.SetDefsEng[index].CropTop.Property != null) &&
                                (SystemResources.Frame.SetDefsEng[index].CropBottom.Property != null) &&
                                (SystemResources.Frame.SetDefsEng[index].CropLeft.Property != null) &&
                                (SystemResources.Frame.SetDefsEng[index].CropRight.Property != null) &&
                                (SystemResources.Frame.SetDefsEng[index].Hue.Property != null) &&
                                (SystemResources.Frame.SetDefsEng[index].Saturation.Property != null) &&
                                (SystemResources.Frame.SetDefsEng[index].Brightness.Property != null))
                            {
                                model.OutputSource = SystemResources.Frame.SetDefsEng[index].Source.Property.ToString();
                                model.ScalerLineRate = (E_ScalerLineRate)Enum.ToObject(
                                 typeof(E_ScalerLineRate), SystemResources.Frame.SetDefsEng[index].ScalerLineRate.Property);
                                model.ScalerFormat = (eScalerFormat)Enum.ToObject(
                                 typeof(eScalerFormat), SystemResources.Frame.SetDefsEng[index].Format.Property);
                                model.IsCropEnabled = Convert.ToBoolean(SystemResources.Frame.SetDefsEng[index].CropEnable.Property);
                                model.IsEnabled = Convert.ToBoolean(SystemResources.Frame.SetDefsEng[index].Enable.Property);
                                model.HorizontalOffset = (Float)SystemResources.Frame.SetDefsEng[index].HorizontalOffset.Property;
                                // Convert.ToInt16 throws OverflowException for values outside the
                                // Int16 range, and that exception ends up in the catch below.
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

                        if (IsMustangOrSalsa)
                        {
                            // Same board test as for match-defs, sized by the output block.
                            if (CurrentVideoBoard == num16x8Boards && model.MatchSetDefIndex < numOutputsPerBoard8x4 || (CurrentVideoBoard > num16x8Boards &&
                                model.MatchSetDefIndex >= (CurrentVideoBoard - num16x8Boards) * numOutputsPerBoard8x4 &&
                                    model.MatchSetDefIndex < (CurrentVideoBoard - num16x8Boards + 1) * numOutputsPerBoard8x4))
                            {
                                CheckBranchMergeConversion(model.ScalerLineRate, Convert.ToInt32(model.MatchSetDefIndex % numOutputsPerBoard8x4) + 1, model.IsOutput, model.ScalarModeID, model.MatchSetDefIndex);
                            }
                        }
                        else if (IsSlapshot)
                            if (CurrentVideoBoard == 0 && model.MatchSetDefIndex < numOutputsPerBoard8x4 || (CurrentVideoBoard > 0 &&
                                model.MatchSetDefIndex >= CurrentVideoBoard * numOutputsPerBoard8x4 &&
                                    model.MatchSetDefIndex < (CurrentVideoBoard + 1) * numOutputsPerBoard8x4))
                            {
                                CheckBranchMergeConversion(model.ScalerLineRate, Convert.ToInt32(model.MatchSetDefIndex % numOutputsPerBoard8x4) + 1, model.IsOutput, model.ScalarModeID, model.MatchSetDefIndex);
                            }

                        break;
                    case E_ModIOConfigModelType.NotSet:
                        // For NotSet, IsOutput decides which source list is read, and only the
                        // source string is copied. The board test here uses zero-based boards with
                        // no num16x8Boards offset on every frame type.
                        if (!model.IsOutput &&
                             SystemResources.Frame.MatchDefsEng.Count > 0 &&
                                SystemResources.Frame.MatchDefsEng[index].Source.Property != null)
                        {
                            model.InputSource = SystemResources.Frame.MatchDefsEng[index].Source.Property.ToString();
                            if (CurrentVideoBoard == 0 && model.MatchSetDefIndex < numInputsPerBoard8x4 || (CurrentVideoBoard > 0 &&
                                model.MatchSetDefIndex >= CurrentVideoBoard * numInputsPerBoard8x4 &&
                                    model.MatchSetDefIndex < (CurrentVideoBoard + 1) * numInputsPerBoard8x4))
                            {
                                CheckBranchMergeConversion(model.ScalerLineRate, Convert.ToInt32(model.MatchSetDefIndex % numInputsPerBoard8x4) + 1, model.IsOutput, model.ScalarModeID, model.MatchSetDefIndex);
                            }
                        }
                        if (model.IsOutput &&
                            SystemResources.Frame.SetDefsEng.Count > 0 &&
                                SystemResources.Frame.SetDefsEng[index].Source.Property != null)
                        {
                            model.OutputSource = SystemResources.Frame.SetDefsEng[index].Source.Property.ToString();
                            if (CurrentVideoBoard == 0 && model.MatchSetDefIndex < numOutputsPerBoard8x4 || (CurrentVideoBoard > 0 &&
                                model.MatchSetDefIndex >= CurrentVideoBoard * numOutputsPerBoard8x4 &&
                                    model.MatchSetDefIndex < (CurrentVideoBoard + 1) * numOutputsPerBoard8x4))
                            {
                                CheckBranchMergeConversion(model.ScalerLineRate, Convert.ToInt32(model.MatchSetDefIndex % numOutputsPerBoard8x4) + 1, model.IsOutput, model.ScalarModeID, model.MatchSetDefIndex);
                            }
                        }
                        break;
                     default: break;
                }
            }
            catch (Exception ex)
            {
                // Logs the inner exception when there is one, otherwise the exception itself;
                // nothing is rethrown.
                LogManager.LogError("Error Conversion Board " + (ex.InnerException ?? ex).ToString());
            }
        }

        /// <summary>
        /// Updates the model.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="model"></param>
        /// <param name="modelType"></param>
        private void UpdateConvConfigModelScalarProperties(int index, ConvConfigModel model, E_ModIOConfigModelType modelType, int matchsetDefScalarIndex)
        {
            try
            {
                // Unlike the list-item update, this reads the scalar list at the combined index
                // matchsetDefScalarIndex, not at the list position.
                model.MatchSetDefIndex = index;
                E_ModIOConfigModelType sType = modelType;

                // If the scalar list is missing or the combined index is past its end, the mode,
                // EMEM flag, entry ID and channel keep their old values, and the board check still
                // runs. Value1 becomes the scaler mode, Value2 the EMEM flag, and Channel records
                // the combined index.
                if ((MatchSetDefScalarsList != null) && (matchsetDefScalarIndex < MatchSetDefScalarsList.Count))
                {
                    model.ScalarModeID = (eScalerModeID)Enum.ToObject(typeof(eScalerModeID), MatchSetDefScalarsList[matchsetDefScalarIndex].Value1);
                    model.IsEMEM = Convert.ToBoolean(MatchSetDefScalarsList[matchsetDefScalarIndex].Value2);
                    model.EntryID = MatchSetDefScalarsList[matchsetDefScalarIndex].EntryID;
                    model.Channel = matchsetDefScalarIndex;
                }

                switch (model.ScalarModeID)
                {
                    case eScalerModeID.SD:
                        sType = E_ModIOConfigModelType.SetDef;
                        break;
                    case eScalerModeID.MDBlank:
                        sType = E_ModIOConfigModelType.MatchDef;
                        break;
                    default:
                        sType = E_ModIOConfigModelType.NotSet;
                        break;
                }

                // IsOutput, set when the row was created, chooses the block size. Boards count
                // from 0 with no num16x8Boards offset, so with 4 outputs per board, board 2 covers
                // set-def rows 8–11 and passes channels 1–4.
                if (model.IsOutput)
                {
                    if (CurrentVideoBoard == 0 && model.MatchSetDefIndex < numOutputsPerBoard8x4 || (CurrentVideoBoard > 0 &&
                            model.MatchSetDefIndex >= CurrentVideoBoard*numOutputsPerBoard8x4 &&
                                model.MatchSetDefIndex < (CurrentVideoBoard + 1)*numOutputsPerBoard8x4))
                    {
                        CheckBranchMergeConversion(model.ScalerLineRate, Convert.ToInt32(model.MatchSetDefIndex % numOutputsPerBoard8x4) + 1, model.IsOutput, model.ScalarModeID, model.MatchSetDefIndex);
                    }
                }
                else
                {
                    if (CurrentVideoBoard == 0 && model.MatchSetDefIndex < numInputsPerBoard8x4 || (CurrentVideoBoard > 0 &&
                            model.MatchSetDefIndex >= CurrentVideoBoard*numInputsPerBoard8x4 &&
                                model.MatchSetDefIndex < (CurrentVideoBoard + 1)*numInputsPerBoard8x4))
                    {
                        CheckBranchMergeConversion(model.ScalerLineRate, Convert.ToInt32(model.MatchSetDefIndex % numInputsPerBoard8x4) + 1, model.IsOutput, model.ScalarModeID, model.MatchSetDefIndex);
                    }
                }           
            }
            catch (Exception ex)
            {
                LogManager.LogError("Error Conversion Board " + (ex.InnerException ?? ex).ToString());
            }
        }
        #endregion
    }
}
