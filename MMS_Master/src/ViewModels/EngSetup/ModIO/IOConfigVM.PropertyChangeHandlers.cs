/*
 * Keeps the IO configuration page's board, input and output lists in step with the device. Each
 * handler reads the current lists under SystemResources.Frame, writes the per-slot arrays
 * (BoardType, BoardVersion, IsBoardInSlot, IsConvGearboxBoardPresent) and the per-channel rows
 * (MatchDefList, SetDefList, IpSDIInputList, SDIOutputList and the gearbox lists), and catches and
 * logs any exception. The two board-status handlers share one slot numbering: 16x8 boards come
 * first and 8x4 boards follow them unless IsSlapshot is set. Both end by choosing the first
 * occupied slot when the current board is in ConfigMismatch, then call FilterLists. The
 * output-mapping, aux-mapping and def handlers refresh single rows or whole lists when a device
 * property changes, and the converters after the class turn bound values into a rate button's
 * enabled state, a def card's checked state, a short source label and a board card's visibility.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Devices;
using Devices.CplParameters;
using MMS_Master.Localization;
using MMS_Master.Models;
using MMS_Master.Models.EngSetup;
using MMS_Master.Pages;
using MMS_Master.Utility;
using MMS_Master.ViewModels.EngSetup;
using SharedEnums;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using LogNut;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Data;
using System.Globalization;
using System.Linq.Expressions;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class IOConfigVM : PageModelBase
    {
        /// <summary>
        /// Both static fields belong to the type, so every IOConfigVM instance shares the same lock
        /// object and the same stored instance reference, which starts out null.
        /// </summary>
        private static readonly object padlock = new object();
        private static IOConfigVM _instance = null;

        #region Property Change Handlers

        /// <summary>
        /// Handles the 8x4 IO board status list: updates the board presence, types and versions,
        /// the match and set def lists and the input and output lists, then refilters the lists.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnIOBoardStatusListReady_8x4(object sender, EventArgs e)
        {
            // Every step of the handler sits inside this try, so an exception, such as an index
            // past the end of one of the lists, is logged and ends the handler before FilterLists
            // runs, leaving the arrays as far as they had been updated.
            try 
           {
              // The as cast gives null when ItemList is not an ObservableCollection of
              // PhyRsrcItem; the null and empty check further down then routes to the else branch
              // that marks the defs present.
              ObservableCollection<Devices.ListPhysicalResource.PhyRsrcItem> ioList=SystemResources.Frame.ListCollection.IOBoardStatus_8x4.ItemList as ObservableCollection<Devices.ListPhysicalResource.PhyRsrcItem>;
              // In this handler boardNumber and maxBoardNum are not running offsets but the lowest
              // and highest ResourceID accepted, set to 0 and 3 once the def lists are known to
              // hold items.
              int boardNumber = 0;
              int maxBoardNum = 0;
              bool NoBoardPresentFlag = true;

               // if num16x8Boards is greater 0 (i.e. It is a Rio node and 8x4 boards are sitting after 16x8 boards).
               int modularBoardIndex16x8 = num16x8Boards;
               // The 8x4 boards share the slot arrays with the 16x8 boards: on Slapshot they start
               // at slot 0, otherwise they sit after the num16x8Boards 16x8 slots. For example,
               // with num16x8Boards = 2 the item at list position 1 writes BoardType[3],
               // BoardVersion[3] and IsConvGearboxBoardPresent[3].
               if (IsSlapshot)
                   modularBoardIndex16x8 = 0;
               else
                   modularBoardIndex16x8 = num16x8Boards;               

               // Both def lists must hold items for any board state to be copied; if either is
               // null or empty, only FilterLists runs.
               if ((MatchDefList != null && MatchDefList.Count > 0) && (SetDefList != null && SetDefList.Count > 0))
               {     boardNumber = 0;
                     maxBoardNum = 3;

                    // indexOut and startInputNumber are running offsets into SetDefList and
                    // MatchDefList; each accepted board takes the next numOutputsPerBoard8x4 set
                    // defs and the next numInputsPerBoard8x4 match defs.
                    int indexOut=0;
                    // These keep the list position i, not the ResourceID, of the first board
                    // counted as present and of the first board in the Incompatible or Invalid
                    // state; -1 means none seen yet.
                    int firstPresentModularBoardIndex=-1;
                    int firstNotPresentModularBoardIndex=-1;
                    int startInputNumber = 0;

                    if (ioList != null && ioList.Count != 0)
                    {
                        // Slot and channel positions come from the list position i and the running
                        // offsets, while the ResourceID is used only for the range test, so the
                        // list order decides which slot each board fills.
                        for (int i = 0; i < ioList.Count; i++)
                        {
                            int id = ioList[i].ResourceID;
                            // An item with an ID outside 0..3 leaves its slot arrays untouched and
                            // does not advance startInputNumber or indexOut, so the next accepted
                            // board takes the channels this one would have had.
                            if ((id >= boardNumber)  && (id <= maxBoardNum))
                            {
                                // The flag is kept as the text Present or NotPresent because it is
                                // stored as is in IsConvGearboxBoardPresent; the def rows get it
                                // turned back into a bool.
                                string IsPresent="NotPresent";

                                // The raw ResourceState is cast straight to the enum, so a number
                                // that names no member flows on unchanged and lands in the default
                                // arm of the switch below.
                                SharedEnums.ePhysicalResourceState state = (ePhysicalResourceState)ioList[i].ResourceState;

                                // Type and version go to the offset slot, which is how the 16x8
                                // and 8x4 handlers share one set of per-slot arrays.
                                BoardType[i + modularBoardIndex16x8] = state;
                                BoardVersion[i + modularBoardIndex16x8] = (short)ioList[i].ResourceVersion;
                                //Validate the current board type for the current board index
                                if (CurrentVideoBoard == (i + modularBoardIndex16x8))
                                    CurrentBoardType = state;

                                // A board counts as present for the def rows when it is Present or
                                // when Commons.IsBoardStatusIPtypeBoard returns true;
                                // PresentLegacy, which the 16x8 handler does accept, is not part
                                // of this test.
                                if ((state == ePhysicalResourceState.Present) || (Commons.IsBoardStatusIPtypeBoard(state)))
                                {
                                    IsPresent="Present";
                                    NoBoardPresentFlag = false;
                                    if (firstPresentModularBoardIndex == -1)
                                        firstPresentModularBoardIndex=i;
                                }
                                else if (!((Commons.IsBoardStatusIPtypeBoard(state) == false) && (state != ePhysicalResourceState.Incompatible)) || (state == ePhysicalResourceState.Invalid))
                                {
                                    if (firstNotPresentModularBoardIndex == -1)
                                        firstNotPresentModularBoardIndex = i;
                                }

                                // Slot occupancy uses a different rule from presence: NotPresent,
                                // None and ConfigMismatch mean an empty slot, and every other
                                // state, Incompatible and Invalid included, marks the slot as
                                // holding a board and clears NoBoardsPresent.
                                switch (state)
                                {
                                    case ePhysicalResourceState.NotPresent:
                                    case ePhysicalResourceState.None:
                                    case ePhysicalResourceState.ConfigMismatch:
                                        // With IsSlapshot the offset is already 0, so both arms of
                                        // this test write the same slot.
                                        if (IsSlapshot)
                                            IsBoardInSlot[i] = false;
                                        else
                                            IsBoardInSlot[i + modularBoardIndex16x8] = false;
                                        break;
                                    default:
                                        if (IsSlapshot)
                                            IsBoardInSlot[i] = true;
                                        else
                                            IsBoardInSlot[i+ modularBoardIndex16x8] = true;
                                        NoBoardsPresent = false;
                                        break;
                                }

                                //Update the match field def model
                                for (int j = startInputNumber; j < (numInputsPerBoard8x4 + startInputNumber); j++)
                                {
                                    if(j < MatchDefList.Count)
                                    {   
                                        // IsModularIOPresent follows the presence rule above, not
                                        // the occupancy rule, so a state that fails the presence
                                        // test yet is not NotPresent, None or ConfigMismatch
                                        // occupies a slot while its defs are marked not present.
                                        MatchDefList[j].IsModularIOPresent = IsPresent == "Present" ? true : false;
                                        MatchDefList[j].ResourceState = state;
                                        // On Mustang or Salsa the IP/SDI input list holds the 16x8
                                        // inputs first, so the 8x4 row is found by adding
                                        // NumberOfVideoIOInput16x8. Example: with 16 such inputs,
                                        // j = 3 updates row 19 and fetches the source name for
                                        // logical source 20, because the lookup is 1-based.
                                        if (IsMustangOrSalsa)
                                        {
                                            IpSDIInputList[j + SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8].ResourceState = state;
                                            IpSDIInputList[j + SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8].InputSource = PageHelper.GetSourceNameFromLogicalSourceList(j + SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8+1);
                                            // Of the two rows written here, only the gearbox one
                                            // is guarded by a count check.
                                            if ((j + SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8) < GearboxInputList.Count)
                                            {
                                                GearboxInputList[j + SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8].ResourceState = state;
                                            }
                                        }
                                        else
                                        {
                                            // Without Mustang or Salsa, the match def index is
                                            // used directly as the input row, and j + 1 is the
                                            // 1-based logical source number.
                                            IpSDIInputList[j].ResourceState = state;
                                            IpSDIInputList[j].InputSource = PageHelper.GetSourceNameFromLogicalSourceList(j+1);
                                        }
                                    }
                                    else
                                         break;
                                }

                                //Update the set field def model
                                for (int k = indexOut; k < (numOutputsPerBoard8x4 + indexOut); k++)
                                {
                                    if (k < SetDefList.Count)
                                    {
                                     SetDefList[k].IsModularIOPresent = IsPresent == "Present" ? true : false;
                                     SetDefList[k].ResourceState = state;

                                        // On Mustang or Salsa the 8x4 outputs sit after the 16x8
                                        // outputs in both SDIOutputList and OutputMapping, so k is
                                        // shifted by NumberOfVideoIOOutput16x8. Name and source
                                        // are refreshed only when that mapping entry exists and
                                        // has an OutputName value; the state is set either way.
                                        if (IsMustangOrSalsa)
                                        {
                                            SDIOutputList[k + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8].ResourceState = state;
                                            if ((k + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8) < SystemResources.Frame.OutputMapping.Count && 
                                                SystemResources.Frame.OutputMapping[k + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8].OutputName.Property != null) 
                                            {
                                                SDIOutputList[k + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8].OutputName = GetOutputNamePropertyFromOutputMapping(SystemResources.Frame.OutputMapping[k + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8]);
                                                SDIOutputList[k + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8].OutputSource = GetOutputNamePropertyFromOutputMappingGearbox(SystemResources.Frame.OutputMapping[k + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8]);
                                            }
                                            // The gearbox output row is written only when the
                                            // shifted index is inside GearboxOutputList.
                                            if ((k + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8) < GearboxOutputList.Count)
                                            {
                                                GearboxOutputList[k + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8].ResourceState = state;
                                            }
                                        }
                                        else
                                        {
                                            // Here the SDI output row is k, while the mapping
                                            // entry is read at k plus NumberOfVideoIOOutput16x8.
                                            SDIOutputList[k].ResourceState = state;
                                            SDIOutputList[k].OutputName = GetOutputNamePropertyFromOutputMapping(SystemResources.Frame.OutputMapping[k + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8]);
                                            SDIOutputList[k].OutputSource = GetOutputNamePropertyFromOutputMappingGearbox(SystemResources.Frame.OutputMapping[k + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8]);
                                        }
                                    }
                                    else
                                        break;
                                }

                                // The text flag is stored per slot, and the offsets advance even
                                // when the def loops broke early, so later boards' indexes stay
                                // tied to their position among accepted boards.
                                IsConvGearboxBoardPresent[(i + modularBoardIndex16x8)] = IsPresent;
                                startInputNumber += numInputsPerBoard8x4;
                                indexOut += numOutputsPerBoard8x4;
                            }
                        }

                        // When the current board's type is ConfigMismatch, whether just set above
                        // or left from earlier, the first occupied slot becomes the current board:
                        // its type is read from the matching status list, its checkbox is set and
                        // its entry in MasterConvConfigModels becomes MasterConvConfigModel.
                        if (CurrentBoardType == SharedEnums.ePhysicalResourceState.ConfigMismatch)
                        {
                            bool BoardHasBeenSelected = false;
                            int modularBoardIndex = 0;
                            // modularBoardIndex maps a slot back to a position in the 8x4 list.
                            // Example on Mustang or Salsa with num16x8Boards = 2: slot 3 reads
                            // ioList[1]. Elsewhere nothing is subtracted, so slot 3 reads
                            // ioList[3].
                            if (IsMustangOrSalsa)
                                modularBoardIndex = num16x8Boards;
                            for (int ioBoardIndex = 0; ioBoardIndex < IsBoardInSlot.Count; ioBoardIndex++)
                            {
                                // Checkboxes are cleared one slot at a time up to the chosen slot;
                                // the loop breaks there, so slots after it keep their previous
                                // checked value.
                                IsVideoBoardChecked[ioBoardIndex] = false;
                                if (IsBoardInSlot[ioBoardIndex] == true)
                                {
                                    CurrentVideoBoard = ioBoardIndex;
                                    // A slot at or beyond the 16x8 count, or any slot on Slapshot,
                                    // reads its type from the 8x4 list; lower slots read the 16x8
                                    // list. If the index falls outside that list, CurrentBoardType
                                    // keeps its mismatched value while the slot is still selected.
                                    if (ioBoardIndex >= num16x8Boards || IsSlapshot)
                                    {
                                        if ((ioBoardIndex - modularBoardIndex) < ioList.Count)
                                        {
                                            CurrentBoardType = (SharedEnums.ePhysicalResourceState)ioList[ioBoardIndex - modularBoardIndex].ResourceState;
                                        }
                                    }
                                    else
                                    {
                                        ObservableCollection<Devices.ListPhysicalResource.PhyRsrcItem> ioList_16x8 = SystemResources.Frame.ListCollection.IOBoardStatus_16x8.ItemList as ObservableCollection<Devices.ListPhysicalResource.PhyRsrcItem>;
                                        if (ioBoardIndex < ioList_16x8.Count)
                                        {
                                            CurrentBoardType = (SharedEnums.ePhysicalResourceState)ioList_16x8[ioBoardIndex].ResourceState;
                                        }
                                    }
                                    BoardHasBeenSelected = true;
                                    IsVideoBoardChecked[ioBoardIndex] = true;
                                    // MasterConvConfigModels is indexed by slot, the same
                                    // numbering as IsBoardInSlot and IsVideoBoardChecked.
                                    MasterConvConfigModel = MasterConvConfigModels[ioBoardIndex];
                                    break;
                                }
                            }
                                
                            // No slot holds a board, so NoBoardsPresent is set; CurrentVideoBoard
                            // and MasterConvConfigModel keep their earlier values, and every
                            // checkbox up to IsBoardInSlot.Count has been cleared.
                            if (BoardHasBeenSelected == false)
                            {
                                NoBoardsPresent = true;
                            }
                        }
                    }
                    else
                    {
                        // A missing or empty 8x4 status list marks every match and set def as
                        // present rather than absent; the slot arrays and the input and output
                        // rows are left as they were.
                        for (int k = 0; k < MatchDefList.Count; k++)
                        {
                                MatchDefList[k].IsModularIOPresent = true;
                        }
                        for (int k = 0; k < SetDefList.Count; k++)
                        {
                                SetDefList[k].IsModularIOPresent = true;
                        }
                    }
                }
                // FilterLists runs after every pass that did not throw, including the case where
                // the def lists were empty and nothing else changed.
                FilterLists();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Handles the 16x8 IO board status list: updates the board presence, types and versions
        /// and the input and output lists, then refilters the lists.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnIOBoardStatusListReady_16x8(object sender, EventArgs e)
        {
            try
            {
                // As in the 8x4 handler, any exception is logged and stops the handler before
                // FilterLists; a null status list fails at ioList.Count in the loop below.
                ObservableCollection<Devices.ListPhysicalResource.PhyRsrcItem> ioList = SystemResources.Frame.ListCollection.IOBoardStatus_16x8.ItemList as ObservableCollection<Devices.ListPhysicalResource.PhyRsrcItem>;
                // Here boardNumber and maxBoardNum are running start indexes into the input and
                // output rows, advanced by one board's worth of channels after each item.
                int boardNumber = 0;
                int maxBoardNum = 0;

                // 16x8 boards fill the slots from 0 upward, so the list position i is the slot
                // index with no offset, and every item is processed whatever its ResourceID.
                for (int i = 0; i < ioList.Count; i++)
                {
                    Devices.ListPhysicalResource.PhyRsrcItem object_item = ioList[i];
                    SharedEnums.ePhysicalResourceState state = (ePhysicalResourceState)object_item.ResourceState;

                    // Same occupancy rule as the 8x4 handler: NotPresent, None and ConfigMismatch
                    // mean an empty slot, and any other state marks a board and clears
                    // NoBoardsPresent.
                    switch (state)
                    {
                        case ePhysicalResourceState.NotPresent:
                        case ePhysicalResourceState.None:
                        case ePhysicalResourceState.ConfigMismatch:
                            IsBoardInSlot[i] = false;
                            break;
                        default:
                            IsBoardInSlot[i] = true;

                            NoBoardsPresent = false;
                            break;
                    }

                    // For 16x8 boards the presence text uses PresentLegacy or an IP-type state;
                    // plain Present is not in this test, so it counts as present here only if the
                    // IP-type check accepts it.
                    if ((state == ePhysicalResourceState.PresentLegacy) || (Commons.IsBoardStatusIPtypeBoard(state)))
                    {   
                        IsConvGearboxBoardPresent[i] = "Present";
                    }
                    else
                    {    
                        IsConvGearboxBoardPresent[i] = "NotPresent";
                    }

                    // Type and version go to the same per-slot arrays that the 8x4 handler also
                    // writes.
                    BoardType[i] = state;
                    BoardVersion[i] = (short)object_item.ResourceVersion;

                    // Keeps CurrentBoardType in step when the current slot is this board; the
                    // mismatch check below depends on it.
                    if (CurrentVideoBoard == i)
                    {
                        CurrentBoardType = state;
                    }

                    // Inputs for board i run from boardNumber up to numInputsPerBoard16x8 * (i +
                    // 1) and stay below the last NumberOfVideoIOInput8x4 rows, which belong to the
                    // 8x4 boards. Example: with 16 inputs per board, i = 1 covers rows 16..31, cut
                    // short if the list has fewer than 32 rows before the 8x4 part.
                    for (int j = boardNumber; ((j < ((numInputsPerBoard16x8) * (i + 1))) && (j < (IpSDIInputList.Count - SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4))); j++)
                    {
                        IpSDIInputList[j].ResourceState = state;
                        // The source name lookup takes a 1-based logical source number, hence j +
                        // 1.
                        IpSDIInputList[j].InputSource = PageHelper.GetSourceNameFromLogicalSourceList(j + 1);
                        // On Mustang or Salsa, GearboxInputList shares the row numbering of the
                        // IP/SDI input list.
                        if (IsMustangOrSalsa)
                            GearboxInputList[j].ResourceState = state;
                    }

                    // Outputs follow the same pattern: rows from maxBoardNum up to
                    // numOutputsPerBoard16x8 * (i + 1), kept below the 8x4 outputs at the end of
                    // SDIOutputList. The 16x8 rows index OutputMapping directly, with no shift.
                    for (int j = maxBoardNum; ((j < ((numOutputsPerBoard16x8) * (i + 1))) && (j < (SDIOutputList.Count - SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4))); j++)
                    {
                        SDIOutputList[j].ResourceState = state;
                        // Name and source are refreshed only when the mapping entry has an
                        // OutputName value; the resource state is set regardless.
                        if(SystemResources.Frame.OutputMapping[j].OutputName.Property != null)
                        {
                            SDIOutputList[j].OutputName = GetOutputNamePropertyFromOutputMapping(SystemResources.Frame.OutputMapping[j]);
                            SDIOutputList[j].OutputSource = GetOutputNamePropertyFromOutputMappingGearbox(SystemResources.Frame.OutputMapping[j]);
                        }
                        if (IsMustangOrSalsa)
                            GearboxOutputList[j].ResourceState = state;
                    }
                    // Advances both start indexes by one board's channels so that board i + 1
                    // starts where board i ended, even when the loops above stopped early at the
                    // list limits.
                    boardNumber = boardNumber + numInputsPerBoard16x8;
                    maxBoardNum = maxBoardNum + numOutputsPerBoard16x8;                
                }

                // Same recovery as in the 8x4 handler, except that there is no Slapshot case:
                // slots at or above num16x8Boards read the 8x4 list, with num16x8Boards subtracted
                // only on Mustang or Salsa, and lower slots read this 16x8 list.
                bool BoardHasBeenSelected = false;
                if (CurrentBoardType == SharedEnums.ePhysicalResourceState.ConfigMismatch)
                {
                    int modularBoardIndex = 0;
                    if (IsMustangOrSalsa)
                        modularBoardIndex = num16x8Boards;
                    for (int ioBoardIndex = 0; ioBoardIndex < IsBoardInSlot.Count; ioBoardIndex++)
                    {
                        IsVideoBoardChecked[ioBoardIndex]=false;
                        if (IsBoardInSlot[ioBoardIndex] == true)
                        {
                            CurrentVideoBoard= ioBoardIndex;
                            if (ioBoardIndex >= num16x8Boards)
                            {
                                ObservableCollection<Devices.ListPhysicalResource.PhyRsrcItem> ioList_8x4 = SystemResources.Frame.ListCollection.IOBoardStatus_8x4.ItemList as ObservableCollection<Devices.ListPhysicalResource.PhyRsrcItem>;
                                if ((ioBoardIndex - modularBoardIndex) < ioList_8x4.Count)
                                {
                                    CurrentBoardType = (SharedEnums.ePhysicalResourceState)ioList_8x4[ioBoardIndex - modularBoardIndex].ResourceState;
                                }
                            }
                            else
                            {
                                if (ioBoardIndex < ioList.Count)
                                {
                                    CurrentBoardType = (ePhysicalResourceState)ioList[ioBoardIndex].ResourceState;
                                }
                            }
                            BoardHasBeenSelected = true;
                            IsVideoBoardChecked[ioBoardIndex] = true;
                            MasterConvConfigModel = MasterConvConfigModels[ioBoardIndex];
                            break;
                        }
                    }

                    // As before, with no occupied slot every checkbox up to IsBoardInSlot.Count
                    // has been cleared and NoBoardsPresent is set.
                    if (BoardHasBeenSelected == false)
                    {
                        NoBoardsPresent = true;
                    }
                }

                // Refilters the lists once, after all boards have been processed.
                FilterLists();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnGearboxListReady(object sender, EventArgs e)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(delegate
            {
            }));
        }

        /// <summary>
        /// Handles a property change on the system switcher information by updating the system switcher state.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSystemSwitcherPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // Any property change on the system switcher triggers the same full
                // UpdateSystemSwitcher call; the event arguments are not examined.
                UpdateSystemSwitcher();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Handles a property change on the system configuration by updating the system configuration
        /// and the format button display for the current scaler line rate.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSystemConfigPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                UpdateSystemConfig();

                // Runs after UpdateSystemConfig, so the format buttons are worked out from
                // MasterConvConfigModel as it stands once that call returns; a null model throws
                // and is only logged.
                UpdateFormatButtonDisplay(MasterConvConfigModel.ScalerLineRate);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        // Triggered by changes to output mapping from the switcher panel
        private void OnUpdateOutputMapping(object sender, PropertyChangedEventArgs e)
        {
           try
            {
                // Only a DeviceProperty sender is handled; any other sender, or null, makes the
                // handler return without changes.
                Devices.CplParameters.DeviceProperty cplParam = sender as Devices.CplParameters.DeviceProperty;

                if (cplParam != null)
                {
                    // The row index is the parameter's DID minus a fixed base, so consecutive DIDs
                    // from the base upward map to rows 0, 1, 2 and on of OutputMapping,
                    // SDIOutputList and GearboxOutputList. Example: a DID five above the base
                    // updates row 5.
                    int ometadataIndex = (int)cplParam.DID - 0x33000001;

                    // Update Suite Name
                    string currentSuite = String.Empty;

                    // The suite label is filled only when the row exists and has an OriginSuite
                    // value; otherwise currentSuite stays empty, and that empty text is still
                    // written as the row's SuiteName below.
                    if (ometadataIndex < SystemResources.Frame.OutputMapping.Count && SystemResources.Frame.OutputMapping[ometadataIndex].OriginSuite.Property != null)
                    {
                        var osuite = SystemResources.Frame.OutputMapping[ometadataIndex].OriginSuite.Property;
                        // The suite value is matched by its text against the SuiteIDType names;
                        // text that names no member makes Enum.Parse throw, which is logged and
                        // skips every list update that follows.
                        switch ((SuiteIDType)Enum.Parse(typeof(SuiteIDType), osuite.ToString()))
                        {
                            // Each suite takes its label from the S1 to S4 nodes under
                            // EngSetup/Outputs in the localization document, so the shown text
                            // follows the loaded language.
                            case SuiteIDType.SuiteA:
                                currentSuite = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/S1").InnerText;
                                break;
                            case SuiteIDType.SuiteB:
                                currentSuite = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/S2").InnerText;
                                break;
                            case SuiteIDType.SuiteC:
                                currentSuite = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/S3").InnerText;
                                break;
                            case SuiteIDType.SuiteD:
                                currentSuite = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/S4").InnerText;
                                break;
                            // Any other suite ID is only noted in the debug log and leaves the
                            // label empty.
                            default:
                                LogManager.LogDebug("UpdateConvConfigModelListItemOutputMappingProperties invalid current suite ID. Continuing...");
                                break;
                        }
                    }

                    // Modular
                    if (ometadataIndex >= modularStartIndexInOutputMapping &&
                        ometadataIndex < modularStartIndexInOutputMapping + SystemResources.Frame.ResourceModel.NumberOfSetDef)
                    {
                        //Update output mapping
                        UpdateOutputMapping(ometadataIndex);

                        // Update SDI Output List
                        if (ometadataIndex < SDIOutputList.Count && 
                            SystemResources.Frame.OutputMapping != null &&
                            ometadataIndex < SystemResources.Frame.OutputMapping.Count)                                 
                        {
                            // In the modular range, which starts at
                            // modularStartIndexInOutputMapping and spans NumberOfSetDef rows,
                            // UpdateOutputMapping runs first; then the SDI output row with the
                            // same index takes the suite, name and source, so the SDI row number
                            // equals the mapping index.
                            SDIOutputList[ometadataIndex].SuiteName = currentSuite;
                            SDIOutputList[ometadataIndex].OutputName = GetOutputNamePropertyFromOutputMapping(SystemResources.Frame.OutputMapping[ometadataIndex]);
                            SDIOutputList[ometadataIndex].OutputSource = GetOutputNamePropertyFromOutputMappingGearbox(SystemResources.Frame.OutputMapping[ometadataIndex]);
                        }
                    }
                    // Render
                    else
                    {
                        // Update GearboxOutputList
                        if (ometadataIndex < modularStartIndexInOutputMapping &&
                            ometadataIndex < GearboxOutputList.Count)  
                        {
                            // Rows outside the modular range update the gearbox output only when
                            // they fall below the modular start; rows past the modular range reach
                            // only the SDI list below.
                            GearboxOutputList[ometadataIndex].SuiteName = currentSuite;
                            // Name and source are copied only when the mapping entry has an
                            // OutputName value; the suite label is set either way.
                            if (SystemResources.Frame.OutputMapping[ometadataIndex].OutputName.Property != null)
                            {
                                GearboxOutputList[ometadataIndex].OutputName = GetOutputNamePropertyFromOutputMapping(SystemResources.Frame.OutputMapping[ometadataIndex]);
                                GearboxOutputList[ometadataIndex].OutputSource = GetOutputNamePropertyFromOutputMappingGearbox(SystemResources.Frame.OutputMapping[ometadataIndex]);
                            }
                        }

                        // Update SDI Output List
                        if (ometadataIndex < SDIOutputList.Count && 
                            SystemResources.Frame.OutputMapping != null &&
                            ometadataIndex < SystemResources.Frame.OutputMapping.Count)
                        {
                            // The SDI output row is refreshed for any index outside the modular
                            // window that is inside both SDIOutputList and OutputMapping, with no
                            // OutputName check like the one on the gearbox row.
                            SDIOutputList[ometadataIndex].SuiteName = currentSuite;
                            SDIOutputList[ometadataIndex].OutputName = GetOutputNamePropertyFromOutputMapping(SystemResources.Frame.OutputMapping[ometadataIndex]);
                            SDIOutputList[ometadataIndex].OutputSource = GetOutputNamePropertyFromOutputMappingGearbox(SystemResources.Frame.OutputMapping[ometadataIndex]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }


        /// <summary>
        /// Reacts to a parameter change by re-reading output names from OutputMapping rather than
        /// from the changed parameter's value.
        /// </summary>
        private void OnUpdateAuxMappingPerSuite(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                Devices.CplParameters.DeviceProperty cplParam = sender as Devices.CplParameters.DeviceProperty;

                if (cplParam != null)
                {
                    string result = cplParam.Property.ToString();

                    // Nothing is done unless the node is Mustang or Salsa and OutputMapping
                    // exists. The refresh is not narrowed to one row: every gearbox output row
                    // whose mapping entry has an OutputName value gets its name and source again.
                    if (IsMustangOrSalsa && SystemResources.Frame.OutputMapping != null)
                    {
                        for (int j = 0; j < GearboxOutputList.Count; j++)
                        {
                            if(j < SystemResources.Frame.OutputMapping.Count && SystemResources.Frame.OutputMapping[j].OutputName.Property != null)
                            {
                                GearboxOutputList[j].OutputName = GetOutputNamePropertyFromOutputMapping(SystemResources.Frame.OutputMapping[j]);
                                GearboxOutputList[j].OutputSource = GetOutputNamePropertyFromOutputMappingGearbox(SystemResources.Frame.OutputMapping[j]);
                            }
                        }

                        // SDI output rows get only their OutputName refreshed here; their
                        // OutputSource is left as it was.
                        for (int j = 0; j < SDIOutputList.Count; j++)
                        {
                            if(j < SystemResources.Frame.OutputMapping.Count && SystemResources.Frame.OutputMapping[j].OutputName.Property != null)
                            {
                                SDIOutputList[j].OutputName = GetOutputNamePropertyFromOutputMapping(SystemResources.Frame.OutputMapping[j]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Handles a change of a match def value by refreshing the model of that match def.
        /// </summary>
        private void OnMatchDefEngPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // The sender's DID is compared with each engineering match def, and every index
                // with the same DID is refreshed, because the loop does not stop at the first hit.
                // A sender that is not a DeviceProperty leaves cplParam null, so the comparison
                // throws and the exception is only logged.
                DeviceProperty cplParam = sender as DeviceProperty;
                for (int i = 0; i < SystemResources.Frame.MatchDefsEng.Count; i++)
                {
                    if (SystemResources.Frame.MatchDefsEng[i].DID == cplParam.DID)
                        UpdateMatchDefItem(i);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Handles a change of a set def value by refreshing the model of that set def.
        /// </summary>
        private void OnSetDefEngPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // Same DID search over the engineering set defs, refreshing each matching index
                // through UpdateSetDefItem.
                DeviceProperty cplParam = sender as DeviceProperty;
                for (int i = 0; i < SystemResources.Frame.SetDefsEng.Count; i++)
                {
                    if (SystemResources.Frame.SetDefsEng[i].DID == cplParam.DID)
                        UpdateSetDefItem(i);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Handles the match/set def scalar list by refreshing the scalar mode, EMEM flag and entry
        /// ID of every match and set def model it holds.
        /// </summary>
        private void OnMatchSetDefScalarsListReady(object sender, EventArgs e)
        {
            try
            {
                // Refreshes by position, so entry i of MatchSetDefScalarsList is handed to
                // UpdateMatchSetDefItem as index i; an empty list makes no calls.
                for (int i = 0; i < MatchSetDefScalarsList.Count; i++)
                    UpdateMatchSetDefItem(i);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

    #endregion
    }

    #region Converters

    /// <summary>
    /// Multi-binding converter that decides whether a scaler line rate button is enabled. values[0]
    /// and values[1] are read as the local-match and global-sync flags, values[2] as the local
    /// scaler line rate and values[3] as the frame video mode, and the converter parameter is the
    /// button's own rate. The result is a bool, or Binding.DoNothing on bad input so the target
    /// keeps its value.
    /// </summary>
    public class ScalarLineRate8x4ConversionButtonIsEnabledConverter : IMultiValueConverter
    {
        /// <summary>
        /// Evaluates different conditions when button should be disabled of different ScalerLineRates compared to input and output Match/Set VideoMode
        /// </summary>
        public Object Convert(Object[] values, Type targetType, Object parameter, CultureInfo culture)
        {
            try
            {
                // If IsValueValid rejects the values or no parameter is given, nothing is
                // converted. Enum.ToObject accepts any integral value, so numbers outside the
                // enums pass through and simply match no case.
                if (Converters.IsValueValid(values) && parameter != null)
                {
                    // Panel VideoRate
                    E_ScalerLineRate panelVideoRate = (E_ScalerLineRate)Enum.ToObject(typeof(E_ScalerLineRate), parameter);

                    // Local Match
                    bool definesLocalMatch = System.Convert.ToBoolean(values[0]);

                    // Global Sync
                    bool definesGlobalSync = System.Convert.ToBoolean(values[1]);

                    // Local ScalerLineRate
                    E_ScalerLineRate localScalerLineRate = (E_ScalerLineRate)Enum.ToObject(typeof(E_ScalerLineRate), values[2]);

                    // Get VideoMode
                    eFrameVideoMode videoMode = (eFrameVideoMode)Enum.ToObject(typeof(eFrameVideoMode), values[3]);

                    // Remove 33.705 from these video modes
                    switch (videoMode)
                    {
                        // The two mode checks here apply before either sync flag is looked at; a
                        // listed mode paired with another rate leaves the switch through break, so
                        // the later rules still decide.
                        case eFrameVideoMode.VIDEOMODE_3G_2SMPTE362_29dot970i_1920x1080_1920x1080:
                        case eFrameVideoMode.VIDEOMODE_3G_2SMPTE362_29dot970iAmp_1920x1080_1920x1080:
                        case eFrameVideoMode.VIDEOMODE_3G__29dot970iM_1920x1080_1920x1080:
                        case eFrameVideoMode.VIDEOMODE_3G_Mbpsi_29dot970i_1280x720_1280x720:
                        case eFrameVideoMode.VIDEOMODE_3G_Mbpsi_29dot970iAmp_1280x720_1280x720:
                        case eFrameVideoMode.VIDEOMODE_3G_QuadSplit_29dot970M_1920x1080_1920x1080:
                        case eFrameVideoMode.VIDEOMODE_SD_4x1_1_101_1_SMPTE259_29M_720x486_720x480:
                        case eFrameVideoMode.VIDEOMODE_SD_4x1_1_101_2_SMPTE259_29M_720x486_720x480:
                        case eFrameVideoMode.VIDEOMODE_3G_4SMPTE_29dot970i_3840x2160_3840x2160:
                        case eFrameVideoMode.VIDEOMODE_3G_4SMPTE_29dot970iAmp_3840x2160_3840x2160:
                        case eFrameVideoMode.VIDEOMODE_3G_4SMPTE_29dot970iM_3840x2160_3840x2160:
                        case eFrameVideoMode.VIDEOMODE_3G_4SMPTE_29dot970M_3840x2160_3840x2160:
                        case eFrameVideoMode.VIDEOMODE_6G_4SMPTSW24_29dot970M_3840x2160_3840x2160:
                        case eFrameVideoMode.VIDEOMODE_6G_4SMPTSW24_29dot970i_3840x2160_3840x2160:
                        case eFrameVideoMode.VIDEOMODE_6G_4SMPTSW24_29dot970iAmp_3840x2160_3840x2160:
                        case eFrameVideoMode.VIDEOMODE_6G_4SMPTSW24_29dot970iM_3840x2160_3840x2160:
                            if (panelVideoRate == E_ScalerLineRate.RATE_1080_600_33dot705i_SampSqZsamp)
                            {
                                return false;
                            }
                            break;
                    }

                    // Remove 29.97 from 30M
                    switch (videoMode)
                    {
                        // Example: with VIDEOMODE_HD_292_1_29dot970M and the
                        // RATE_1080_600_29dot970p button, this returns false whatever the sync
                        // flags say.
                        case eFrameVideoMode.VIDEOMODE_HD_292_1_29dot970M_1920x1080_1920x1080:
                        case eFrameVideoMode.VIDEOMODE_HD_292_1_29dot970iM_1920x1080_1920x1080:
                        case eFrameVideoMode.VIDEOMODE_HD_8x1_2_2_3_SMPTE424_29dot970M_1920x1080_1920x1080:
                        case eFrameVideoMode.VIDEOMODE_HD_8x1_2_2_4_SMPTE424_29dot970M_1920x1080_1920x1080:
                        case eFrameVideoMode.VIDEOMODE_HD_292_2_29dot970M_1280x720_1280x720:
                        case eFrameVideoMode.VIDEOMODE_HD_292_2_29dot970iM_1280x720_1280x720:
                        case eFrameVideoMode.VIDEOMODE_3G__29dot970M_1920x1080_1920x1080:
                        case eFrameVideoMode.VIDEOMODE_3G__29dot970iM_1920x1080_1920x1080:
                        case eFrameVideoMode.VIDEOMODE_3G_QuadSplit_29dot970M_1920x1080_1920x1080:
                        case eFrameVideoMode.VIDEOMODE_HD_8x1_2_2_3_SMPTE424_29dot970iM_1920x1080_1920x1080:
                        case eFrameVideoMode.VIDEOMODE_HD_8x1_2_2_4_SMPTE424_29dot970iM_1920x1080_1920x1080:
                        case eFrameVideoMode.VIDEOMODE_3G_QuadSplit_29dot970iM_1920x1080_1920x1080:
                        case eFrameVideoMode.VIDEOMODE_SD_4x1_1_101_1_SMPTE259_29M_720x486_720x480:
                        case eFrameVideoMode.VIDEOMODE_SD_4x1_1_101_2_SMPTE259_29M_720x486_720x480:
                        case eFrameVideoMode.VIDEOMODE_3G_4SMPTE_29dot970iM_3840x2160_3840x2160:
                        case eFrameVideoMode.VIDEOMODE_3G_4SMPTE_29dot970M_3840x2160_3840x2160:
                        case eFrameVideoMode.VIDEOMODE_6G_4SMPTSW24_29dot970M_3840x2160_3840x2160:
                        case eFrameVideoMode.VIDEOMODE_6G_4SMPTSW24_29dot970iM_3840x2160_3840x2160:
                            if (panelVideoRate == E_ScalerLineRate.RATE_1080_600_29dot970p ||
                                panelVideoRate == E_ScalerLineRate.RATE_1080_300_29dot970i)
                            {
                                return false;
                            }
                            break;
                    }

                    // Local Match
                    if (definesLocalMatch)
                    {
                        // Remove 23.98 and 24 if original is Hanc SD
                        switch (panelVideoRate)
                        {
                            // With local match on, the 23.98psf, 23.98p and 24P buttons are
                            // disabled for the four listed SD modes; for other modes these rates
                            // fall through to the checks below.
                            case E_ScalerLineRate.RATE_1080_300_23dot98psf:
                            case E_ScalerLineRate.RATE_1080_300_23dot98p:
                            case E_ScalerLineRate.RATE_1080_300_24P:
                                switch (videoMode)
                                {
                                    case eFrameVideoMode.VIDEOMODE_SD_Hanc_486i:
                                    case eFrameVideoMode.VIDEOMODE_SD_420_1_480i_Clocked:
                                    case eFrameVideoMode.VIDEOMODE_SD_420_1_576i:
                                    case eFrameVideoMode.VIDEOMODE_SD_420_1_576p_Clocked:
                                        return false;
                                }
                                break;
                        }

                        // QuadLink 30M
                        switch (videoMode)
                        {
                            // Every path of the inner switch returns, so for these modes only the
                            // 30p, 30i and 23.98p buttons are enabled and the later rules are not
                            // reached. Example: the HD_8x1_2_2_3 29.970M mode with the 24P button
                            // gives false.
                            case eFrameVideoMode.VIDEOMODE_SD_4x1_1_101_1_SMPTE259_29M_720x486_720x480:
                            case eFrameVideoMode.VIDEOMODE_SD_4x1_1_101_2_SMPTE259_29M_720x486_720x480:
                            case eFrameVideoMode.VIDEOMODE_HD_8x1_2_2_3_SMPTE424_29dot970M_1920x1080_1920x1080:
                            case eFrameVideoMode.VIDEOMODE_HD_8x1_2_2_4_SMPTE424_29dot970M_1920x1080_1920x1080:
                            case eFrameVideoMode.VIDEOMODE_3G_4SMPTE_29dot970M_3840x2160_3840x2160:
                            case eFrameVideoMode.VIDEOMODE_6G_4SMPTSW24_29dot970M_3840x2160_3840x2160:
                            case eFrameVideoMode.VIDEOMODE_HD_8x1_2_2_3_SMPTE424_29dot970iM_1920x1080_1920x1080:
                            case eFrameVideoMode.VIDEOMODE_HD_8x1_2_2_4_SMPTE424_29dot970iM_1920x1080_1920x1080:
                                switch (panelVideoRate)
                                {
                                    case E_ScalerLineRate.RATE_1080_600_30p:
                                    case E_ScalerLineRate.RATE_1080_300_30i:
                                    case E_ScalerLineRate.RATE_1080_300_23dot98p:
                                        return true;
                                    default:
                                        return false;
                                }
                        }

                        // Remove 23.98psf and 24 from interlaced 2160 modes
                        switch (videoMode)
                        {
                            // For the interlaced 2160 modes the answer is final here: 23.98psf and
                            // 24P are off, and every other rate is on.
                            case eFrameVideoMode.VIDEOMODE_3G_4SMPTE_29dot970i_3840x2160_3840x2160:
                            case eFrameVideoMode.VIDEOMODE_3G_4SMPTE_29dot970iAmp_3840x2160_3840x2160:
                            case eFrameVideoMode.VIDEOMODE_3G_4SMPTE_29dot970iM_3840x2160_3840x2160:
                            case eFrameVideoMode.VIDEOMODE_6G_4SMPTSW24_29dot970i_3840x2160_3840x2160:
                            case eFrameVideoMode.VIDEOMODE_6G_4SMPTSW24_29dot970iAmp_3840x2160_3840x2160:
                            case eFrameVideoMode.VIDEOMODE_6G_4SMPTSW24_29dot970iM_3840x2160_3840x2160:
                                if (panelVideoRate == E_ScalerLineRate.RATE_1080_300_23dot98psf ||
                                    panelVideoRate == E_ScalerLineRate.RATE_1080_300_24P)
                                {
                                    return false;
                                }
                                return true;
                        }

                        // Any other mode leaves every remaining rate enabled under local match.
                        return true;
                    }
                    // For GlobalSync
                    else if (definesGlobalSync)
                    {
                        // With global sync on and the local line rate at one of the 29.97 rates,
                        // quad-link modes disable every button, and other modes enable only the
                        // two 29.97 buttons.
                        if (localScalerLineRate == E_ScalerLineRate.RATE_1080_600_29dot970p ||
                            localScalerLineRate == E_ScalerLineRate.RATE_1080_300_29dot970i)
                        {
                            if (PageModelBase.isQuadLinkFrameVideoMode(videoMode))
                            {
                                return false;
                            }
                            switch (panelVideoRate)
                            {
                                case E_ScalerLineRate.RATE_1080_600_29dot970p:
                                case E_ScalerLineRate.RATE_1080_300_29dot970i:
                                    return true;
                                default:
                                    return false;
                            }
                        }

                        // Only the sync rate itself is allowed
                        switch (localScalerLineRate)
                        {
                            // For these sync rates only the button equal to the local rate is
                            // enabled. Example: a local RATE_1080_300_25i enables the 25i button
                            // and disables the 30p button.
                            case E_ScalerLineRate.RATE_1080_300_25i:
                            case E_ScalerLineRate.RATE_720_600_50p:
                            case E_ScalerLineRate.RATE_720_600_59dot94p:
                            case E_ScalerLineRate.RATE_1080_600_33dot705i_SampSqZsamp:
                            case E_ScalerLineRate.RATE_1080_600_30p:
                            case E_ScalerLineRate.RATE_1080_300_23dot98psf:
                            case E_ScalerLineRate.RATE_1080_300_23dot98p:
                            case E_ScalerLineRate.RATE_1080_300_24P:
                            case E_ScalerLineRate.RATE_1080_300_30i:
                                return panelVideoRate == localScalerLineRate;
                        }

                        // A local rate in neither list disables every button under global sync.
                        return false;
                    }
                    else
                    {
                        // With neither flag set, the 29.97 buttons are off for quad-link modes and
                        // otherwise fall through to true.
                        if (panelVideoRate == E_ScalerLineRate.RATE_1080_600_29dot970p ||
                            panelVideoRate == E_ScalerLineRate.RATE_1080_300_29dot970i)
                        {
                            if (PageModelBase.isQuadLinkFrameVideoMode(videoMode))
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // Remove 24 from 2160 modes
                            switch (videoMode)
                            {
                                // For any other rate, these modes disable only the 24P button and
                                // enable the rest.
                                case eFrameVideoMode.VIDEOMODE_SD_4x1_1_101_1_SMPTE259_29M_720x486_720x480:
                                case eFrameVideoMode.VIDEOMODE_SD_4x1_1_101_2_SMPTE259_29M_720x486_720x480:
                                case eFrameVideoMode.VIDEOMODE_3G_4SMPTE_29dot970i_3840x2160_3840x2160:
                                case eFrameVideoMode.VIDEOMODE_3G_4SMPTE_29dot970iAmp_3840x2160_3840x2160:
                                case eFrameVideoMode.VIDEOMODE_3G_4SMPTE_29dot970iM_3840x2160_3840x2160:
                                case eFrameVideoMode.VIDEOMODE_3G_4SMPTE_29dot970M_3840x2160_3840x2160:
                                case eFrameVideoMode.VIDEOMODE_6G_4SMPTSW24_29dot970M_3840x2160_3840x2160:
                                case eFrameVideoMode.VIDEOMODE_6G_4SMPTSW24_29dot970i_3840x2160_3840x2160:
                                case eFrameVideoMode.VIDEOMODE_6G_4SMPTSW24_29dot970iAmp_3840x2160_3840x2160:
                                case eFrameVideoMode.VIDEOMODE_6G_4SMPTSW24_29dot970iM_3840x2160_3840x2160:
                                    if (panelVideoRate == E_ScalerLineRate.RATE_1080_300_24P)
                                    {
                                        return false;
                                    }
                                    return true;
                            }
                        }

                        // Any combination not caught above leaves the button enabled.
                        return true;
                    }
                }
                else
                {
                    // Returning Binding.DoNothing leaves the bound property at its current value
                    // instead of forcing a state.
                    return Binding.DoNothing;
                }
            }
            catch (Exception ex)
            {
                // A conversion error is logged and treated like invalid input.
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// Conversion is one-way; the returned array has a single element whatever targetTypes
        /// holds.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // We don't need this function
            return new object[] { Binding.DoNothing };
        }
    }


    public class MatchSetDefIsCheckedConverter : IMultiValueConverter
    {
        /// <summary>
        /// Determin if a match or set def in the list or a card matches the model's data.
        /// This will take the model and compare it with the match or set def property, in the card and set the state of the IsChecked
        /// based on whether the model matches the requestor.
        /// </summary>
        public Object Convert(Object[] values, Type targetType, Object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    // We expect the first object in the list to be the model that corresponds to the match or set def.
                    ConvConfigModel model = values[0] as ConvConfigModel;
                    
                    // We expect the second to be the board index from Hardware, and the third to either be MatchDef or
                    // SetDef.
                    int hardwareBoard = System.Convert.ToInt32(values[1]);
                    bool isMatchDef;
                    // Any text other than exactly MatchDef, compared with String.CompareTo, is
                    // taken as a set def.
                    if (values[2].ToString().CompareTo("MatchDef") == 0)
                        isMatchDef = true;
                    else
                        isMatchDef = false;
                    // The model's direction must agree with the def kind: a match def pairs with
                    // an input model and a set def with an output model. Example: SetDef,
                    // model.IsOutput true, BoardIndex 2 and hardwareBoard 2 give true;
                    // hardwareBoard 1 gives false.
                    if ((isMatchDef && !model.IsOutput) || (!isMatchDef && model.IsOutput))
                    {
                        // Now that we have retrieved the model and the def, we can compare our model to the hardwareBoard.
                        if (model.BoardIndex == hardwareBoard)
                        {
                            return true;
                        }
                    }

                    // Returns false for a direction mismatch or a different board; a values[0]
                    // that is not a ConvConfigModel reaches the catch instead, because reading
                    // IsOutput on null throws.
                    return false;
                }
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // We don't need this function
            return new object[] { Binding.DoNothing };
        }
    }

    public class Conversion8x4ParamGrpSourceFieldConverter : IMultiValueConverter
    {
        /// <summary>
        /// Returns the bound source name, limited to six characters, or the model value when the name is empty
        /// so the field isn't blank.
        /// </summary>
        public Object Convert(Object[] values, Type targetType, Object parameter, CultureInfo culture)
        {
            try
            {
                // Only values[1], the name, decides whether to convert; values[0] is checked
                // separately as the fallback. Fewer than two bound values make the indexing throw,
                // and the catch returns Binding.DoNothing.
                if (Converters.IsValueValid(values[1]))
                {
                    string name = values[1].ToString();

                    if (!String.IsNullOrEmpty(name))
                    {
                        // Limit the name to six characters
                        if (name.Length > 6)
                        {
                            // Example: a name of SOURCE12 is shown as SOURCE; a name of six
                            // characters or fewer is returned as is.
                            return name.Substring(0, 6);
                        }
                        else
                        {
                            return name;
                        }
                    }
                    else if (Converters.IsValueValid(values[0]))
                    {
                        return values[0].ToString(); // This will simply be a number, but is useful so the field isn't blank
                    }
                    else
                    {
                        // With no name and no valid fallback, the field is shown empty rather than
                        // left unchanged.
                        return "";
                    }
                }
                else
                {
                    return Binding.DoNothing;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // We don't need this function
            return new object[] { Binding.DoNothing };
        }
    }

    public class Conversion8x4ResourceStateVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Shows an 8x4 board card only when its board is present
        /// </summary>
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            try
            {                
                // Invalid input gives Hidden, which keeps the card's layout space, while a valid
                // but absent state gives Collapsed, which removes it.
                if (Converters.IsValueValid(value))
                {
                    Visibility modMBsVisible = Visibility.Collapsed;
                    // Only Present shows the card; PresentLegacy, the IP-type states and every
                    // other state fall to the default and collapse. A value that cannot be unboxed
                    // to the enum makes the cast throw, and the catch returns Binding.DoNothing.
                    switch ((ePhysicalResourceState)value)
                    {
                        case ePhysicalResourceState.Present:
                            modMBsVisible = Visibility.Visible;
                            break;
                        case ePhysicalResourceState.NotPresent:
                        case ePhysicalResourceState.None:
                        case ePhysicalResourceState.ConfigMismatch:
                        default:
                            modMBsVisible = Visibility.Collapsed;
                            break;
                    }

                    return modMBsVisible;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // We don't need this function
            return Binding.DoNothing;
        }
    }

    #endregion Converters
}
