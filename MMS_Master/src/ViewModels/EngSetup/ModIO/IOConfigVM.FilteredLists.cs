/*
 * Narrows the view model's full input and output lists to the entries that belong to the selected
 * video board, and builds the gearbox lookup tables. FilterLists picks a path from the board type
 * at CurrentVideoBoard and the model flags. On that path it empties the old filtered collections
 * and rebuilds them from index windows over MatchSetDefIndex. It then passes each kept entry to
 * CheckBranchMergeGearbox or CheckBranchMergeConversion. HideAllBrackets resets every bracket
 * visibility property before the general path runs, and CreateGearboxLookupDict splits the
 * eGearBoxID values into alternating input and output blocks.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using MMS_Master.Models.EngSetup;
using MMS_Master.Pages;
using MMS_Master.Utility;
using SharedEnums;
using Visibility = System.Windows.Visibility;


namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class IOConfigVM : PageModelBase
    {
		#region [Filter Lists and Create Collections For Individual 16x8 Board Views]
		/// <summary>
		/// Fills up filtered lists for the current video board.
		/// </summary>
		private void FilterLists()
		{
			// Board boundries is based off of 16 inputs and 8 outputs.
			var currVideoBoard = CurrentVideoBoard;
			// The gearbox path for an IP16 board is taken only on Mustang or Salsa; an IP16 board
			// on any other model fails this test and the IP8 test and falls to the final else.
			if (IsMustangOrSalsa && BoardType[CurrentVideoBoard] == ePhysicalResourceState.IP16)
		    {
                // Clear out old lists.
                if (GearboxInputListFiltered1 != null) GearboxInputListFiltered1.Clear();
                // Each Clear empties the previous collection instance before a new collection
                // replaces the property below.
                if (GearboxInputListFiltered2 != null) GearboxInputListFiltered2.Clear();
                if (GearboxOutputListFiltered != null) GearboxOutputListFiltered.Clear();

                // The board's inputs are split into two halves of size range, one per input list;
                // with 16 inputs per board, range is 8.
                var numInputsPerBoard = numInputsPerBoard16x8;
                var numOutputsPerBoard = numOutputsPerBoard16x8;
                var range = numInputsPerBoard / 2;

                // Output window is [board * outputs, (board + 1) * outputs); with 8 outputs per
                // board, board 2 keeps indices 16 to 23.
                GearboxOutputListFiltered = new ObservableCollection<ConvConfigModel>(GearboxOutputList.Where(w => ((currVideoBoard * numOutputsPerBoard) <= w.MatchSetDefIndex) && (w.MatchSetDefIndex < (currVideoBoard + 1) * numOutputsPerBoard)));
                // First half of the board's inputs: with 16 inputs per board, board 2 keeps
                // indices 32 to 39.
                GearboxInputListFiltered1 = new ObservableCollection<ConvConfigModel>(GearboxInputList.Where(w => ((currVideoBoard * numInputsPerBoard) <= w.MatchSetDefIndex) && (w.MatchSetDefIndex < (currVideoBoard * numInputsPerBoard + range))));
                // Second half of the board's inputs: with 16 inputs per board, board 2 keeps
                // indices 40 to 47.
                GearboxInputListFiltered2 = new ObservableCollection<ConvConfigModel>(GearboxInputList.Where(w => (((currVideoBoard * numInputsPerBoard + range) <= w.MatchSetDefIndex) && (w.MatchSetDefIndex <  currVideoBoard * numInputsPerBoard + numInputsPerBoard))));
                
                // Every entry in all three lists is passed on with its mode, BNC as an int,
                // direction, scaler mode and index, so the bracket state is worked out from the
                // freshly filtered data.
                for (var i = 0; i < GearboxInputListFiltered1.Count; i++)
                {
                    CheckBranchMergeGearbox(
                        GearboxInputListFiltered1[i].Mode,
                        Convert.ToInt32(GearboxInputListFiltered1[i].BNC),
                        GearboxInputListFiltered1[i].IsOutput,
                        GearboxInputListFiltered1[i].ScalarModeID,
                        GearboxInputListFiltered1[i].MatchSetDefIndex);
                }

                for (var i = 0; i < GearboxInputListFiltered2.Count; i++)
                {
                    CheckBranchMergeGearbox(
                        GearboxInputListFiltered2[i].Mode,
                        Convert.ToInt32(GearboxInputListFiltered2[i].BNC),
                        GearboxInputListFiltered2[i].IsOutput,
                        GearboxInputListFiltered2[i].ScalarModeID,
                        GearboxInputListFiltered2[i].MatchSetDefIndex);
                }

                for (var i = 0; i < GearboxOutputListFiltered.Count; i++)
                {
                    CheckBranchMergeGearbox(
                        GearboxOutputListFiltered[i].Mode,
                        Convert.ToInt32(GearboxOutputListFiltered[i].BNC),
                        GearboxOutputListFiltered[i].IsOutput,
                        GearboxOutputListFiltered[i].ScalarModeID,
                        GearboxOutputListFiltered[i].MatchSetDefIndex);
                }
            }
			else if (BoardType[CurrentVideoBoard] == ePhysicalResourceState.IP8)
			{
                // Only the match and set definition lists are rebuilt on this path; the gearbox
                // and SDI filtered lists keep whatever they held before.
                if (MatchDefListFiltered != null) MatchDefListFiltered.Clear();
                if (SetDefListFiltered != null) SetDefListFiltered.Clear();

                var numInputsPerBoard = numInputsPerBoard8x4;
                var numOutputsPerBoard = numOutputsPerBoard8x4;

                var startIndexInput = 0;
                var startIndexOutput = 0;

                // For an 8x4 board the input window spans the whole board; the IP16 test below
                // cannot match inside this IP8 branch, so range stays at the full input count.
                var range = numInputsPerBoard;

				if (BoardType[CurrentVideoBoard] == ePhysicalResourceState.IP16)
					range = numInputsPerBoard / 2;

				if (IsMustangOrSalsa)
				{
					// On Mustang or Salsa the 16x8 boards come first, so subtracting num16x8Boards
					// makes the first 8x4 board index 0 in the windows below.
					currVideoBoard = currVideoBoard - num16x8Boards;
				}

                // Set definitions are windowed by the per-board output count, e.g. with 4 outputs
                // per board and relative board 1, indices 4 to 7.
                SetDefListFiltered = new ObservableCollection<ConvConfigModel>(SetDefList.Where(w => ((currVideoBoard * numOutputsPerBoard + startIndexOutput) <= w.MatchSetDefIndex) && (w.MatchSetDefIndex < (currVideoBoard + 1) * numOutputsPerBoard + startIndexOutput)));
                // Match definitions use the per-board input count, e.g. with 8 inputs per board
                // and relative board 1, indices 8 to 15.
                MatchDefListFiltered = new ObservableCollection<ConvConfigModel>(MatchDefList.Where(w => ((currVideoBoard * numInputsPerBoard + startIndexInput) <= w.MatchSetDefIndex) && (w.MatchSetDefIndex < (currVideoBoard * numInputsPerBoard + range + startIndexInput))));

                for (var i = 0; i < MatchDefListFiltered.Count; i++)
                {
                    // Conversion entries are checked with ScalerLineRate where the gearbox path
                    // passes Mode; the other arguments match the gearbox calls.
                    CheckBranchMergeConversion(
                        MatchDefListFiltered[i].ScalerLineRate,
                        Convert.ToInt32(MatchDefListFiltered[i].BNC),
                        MatchDefListFiltered[i].IsOutput,
                        MatchDefListFiltered[i].ScalarModeID,
                        MatchDefListFiltered[i].MatchSetDefIndex);
                }

                for (var i = 0; i < SetDefListFiltered.Count; i++)
                {
                    CheckBranchMergeConversion(
                        SetDefListFiltered[i].ScalerLineRate,
                        Convert.ToInt32(SetDefListFiltered[i].BNC),
                        SetDefListFiltered[i].IsOutput,
                        SetDefListFiltered[i].ScalarModeID,
                        SetDefListFiltered[i].MatchSetDefIndex);
                }

                // An 8x4 board has no third or fourth input group, so those bracket sets are
                // hidden here after the checks have run.
                BranchInputs3 = Visibility.Hidden;
                MergeInputs3 = Visibility.Hidden;
                QuadLinkInputs3 = Visibility.Hidden;
                TICOInputs3 = Visibility.Hidden;

                BranchInputs4 = Visibility.Hidden;
                MergeInputs4 = Visibility.Hidden;
                QuadLinkInputs4 = Visibility.Hidden;
                TICOInputs4 = Visibility.Hidden;
            }
			else
			{
				// Every bracket is hidden before any list is rebuilt, so a bracket set for the
				// board shown before does not stay visible unless a later check sets it again.
				HideAllBrackets();
				var numInputs = numInputsPerBoard16x8;
				var numOutputs = numOutputsPerBoard16x8;

				// On Slapshot the output count drops to the 8x4 figure, which narrows the SDI
				// output windows below.
				if (IsSlapshot)
				{
					numOutputs = numOutputsPerBoard8x4;
				}

				// Board 0 is the frame board; its windows start at index 0, so no board offset is
				// needed.
				if (CurrentVideoBoard == 0)
				{
					// Frame IP
					if (IsMustangOrSalsa && Commons.IsBoardStatusIPtypeBoard(BoardType[CurrentVideoBoard]))
					{
                        // Clear out old lists.
                        if (GearboxOutputListFiltered != null) GearboxOutputListFiltered.Clear();

                        var numInputsPerBoard = numInputsPerBoard16x8;
                        var numOutputsPerBoard = numOutputsPerBoard16x8;
                        var range = numInputsPerBoard / 2;

                        if (GearboxInputListFiltered1 != null) GearboxInputListFiltered1.Clear();
                        // First gearbox input half is every entry below numInputs / 2, e.g.
                        // indices 0 to 7 when numInputs is 16.
                        GearboxInputListFiltered1 = new ObservableCollection<ConvConfigModel>(GearboxInputList.Where(w => w.MatchSetDefIndex < numInputs / 2));
                        if (IsMustangOrSalsa)
                        {
                            if (GearboxInputListFiltered2 != null) GearboxInputListFiltered2.Clear();
                            // The IsMustangOrSalsa test here always passes, because this branch is
                            // entered only on Mustang or Salsa, so the second half is always
                            // rebuilt.
                            GearboxInputListFiltered2 = new ObservableCollection<ConvConfigModel>(GearboxInputList.Where(w => w.MatchSetDefIndex >= numInputs / 2 && w.MatchSetDefIndex < numInputs));

                        }

                        // Both input lists are walked in step and only up to the shorter length,
                        // so if list 1 holds 8 entries and list 2 holds 6, the last 2 of list 1
                        // are never checked.
                        for (var i = 0; i < GearboxInputListFiltered1.Count && i < GearboxInputListFiltered2.Count; i++)
                        {
                            CheckBranchMergeGearbox(
                                GearboxInputListFiltered1[i].Mode,
                                Convert.ToInt32(GearboxInputListFiltered1[i].BNC),
                                GearboxInputListFiltered1[i].IsOutput,
                                GearboxInputListFiltered1[i].ScalarModeID,
                                GearboxInputListFiltered1[i].MatchSetDefIndex);

                            CheckBranchMergeGearbox(
                                GearboxInputListFiltered2[i].Mode,
                                Convert.ToInt32(GearboxInputListFiltered2[i].BNC),
                                GearboxInputListFiltered2[i].IsOutput,
                                GearboxInputListFiltered2[i].ScalarModeID,
                                GearboxInputListFiltered2[i].MatchSetDefIndex);
                        }

                        // currVideoBoard is 0 here, so the window is simply indices 0 up to the
                        // per-board 16x8 output count.
                        GearboxOutputListFiltered = new ObservableCollection<ConvConfigModel>(GearboxOutputList.Where(w => ((currVideoBoard * numOutputsPerBoard) <= w.MatchSetDefIndex) && (w.MatchSetDefIndex < (currVideoBoard + 1) * numOutputsPerBoard)));
                        for (var i = 0; i < GearboxOutputListFiltered.Count; i++)
                        {
                            CheckBranchMergeGearbox(
                            GearboxOutputListFiltered[i].Mode,
                            Convert.ToInt32(GearboxOutputListFiltered[i].BNC),
                            GearboxOutputListFiltered[i].IsOutput,
                            GearboxOutputListFiltered[i].ScalarModeID,
                            GearboxOutputListFiltered[i].MatchSetDefIndex);
                        }
                    }
					else
					{
                        // The plain SDI path builds its lists without any branch/merge checks, so
                        // every bracket stays hidden from the earlier reset.
                        if (IpSDIInputListFiltered1 != null) IpSDIInputListFiltered1.Clear();
                        IpSDIInputListFiltered1 = new ObservableCollection<IOConfigModel>(IpSDIInputList.Where(w => w.MatchSetDefIndex < numInputs / 2));
                        if (IsMustangOrSalsa)
                        {
                            if (IpSDIInputListFiltered2 != null) IpSDIInputListFiltered2.Clear();
                            IpSDIInputListFiltered2 = new ObservableCollection<IOConfigModel>(IpSDIInputList.Where(w => w.MatchSetDefIndex >= numInputs / 2 && w.MatchSetDefIndex < numInputs));
                        }
                        if (SDIOutputListFiltered != null) SDIOutputListFiltered.Clear();
                        // Outputs are everything below numOutputs, which on Slapshot is the 8x4
                        // output count.
                        SDIOutputListFiltered = new ObservableCollection<IOConfigModel>(SDIOutputList.Where(w => w.MatchSetDefIndex < numOutputs));
                    }
				} 
				
				else if (IsMustangOrSalsa && CurrentVideoBoard < num16x8Boards)
				{
                    // Only the output list is cleared up front; the SDI input lists are cleared
                    // later, in the SDI sub-branch.
                    if (SDIOutputListFiltered != null) SDIOutputListFiltered.Clear();

					if (IsSlapshot)
					{
						// On Slapshot the input count shrinks to the 8x4 figure, which changes the
						// SDI input windows in the else branch below.
						numInputs = numInputsPerBoard8x4;
					}

					if (IsMustangOrSalsa && Commons.IsBoardStatusIPtypeBoard(BoardType[CurrentVideoBoard]))
					{
                        // Clear out old lists.
                        if (GearboxOutputListFiltered != null) GearboxOutputListFiltered.Clear();
                        if (GearboxInputListFiltered1 != null) GearboxInputListFiltered1.Clear();
                        if (GearboxInputListFiltered2 != null) GearboxInputListFiltered2.Clear();

                        var numInputsPerBoard = numInputsPerBoard16x8;
                        var numOutputsPerBoard = numOutputsPerBoard16x8;
                        var range = numInputsPerBoard / 2;

                        // Same half-board windows as the first branch: with 16 inputs per board,
                        // board 1 keeps 16 to 23 here and 24 to 31 in the second list.
                        GearboxInputListFiltered1 = new ObservableCollection<ConvConfigModel>(GearboxInputList.Where(w => ((currVideoBoard * numInputsPerBoard <= w.MatchSetDefIndex) && (w.MatchSetDefIndex < currVideoBoard * numInputsPerBoard + range))));
                        GearboxInputListFiltered2 = new ObservableCollection<ConvConfigModel>(GearboxInputList.Where(w => (((currVideoBoard * numInputsPerBoard + range) <= w.MatchSetDefIndex) && (w.MatchSetDefIndex < currVideoBoard * numInputsPerBoard + numInputsPerBoard))));


                        // As on board 0, entries are checked in pairs only up to the shorter
                        // list's length.
                        for (var i = 0; i < GearboxInputListFiltered1.Count && i < GearboxInputListFiltered2.Count; i++)
                        {
                            CheckBranchMergeGearbox(
                            GearboxInputListFiltered1[i].Mode,
                            Convert.ToInt32(GearboxInputListFiltered1[i].BNC),
                            GearboxInputListFiltered1[i].IsOutput,
                            GearboxInputListFiltered1[i].ScalarModeID,
                            GearboxInputListFiltered1[i].MatchSetDefIndex);

                            CheckBranchMergeGearbox(
                            GearboxInputListFiltered2[i].Mode,
                            Convert.ToInt32(GearboxInputListFiltered2[i].BNC),
                            GearboxInputListFiltered2[i].IsOutput,
                            GearboxInputListFiltered2[i].ScalarModeID,
                            GearboxInputListFiltered2[i].MatchSetDefIndex);
                        }

                        // Output window for this 16x8 board, e.g. indices 8 to 15 for board 1 with
                        // 8 outputs per board.
                        GearboxOutputListFiltered = new ObservableCollection<ConvConfigModel>(GearboxOutputList.Where(w => ((currVideoBoard * numOutputsPerBoard) <= w.MatchSetDefIndex) && (w.MatchSetDefIndex < (currVideoBoard + 1) * numOutputsPerBoard)));
                        for (var i = 0; i < GearboxOutputListFiltered.Count; i++)
                        {
                            CheckBranchMergeGearbox(
                                GearboxOutputListFiltered[i].Mode,
                                Convert.ToInt32(GearboxOutputListFiltered[i].BNC),
                                GearboxOutputListFiltered[i].IsOutput,
                                GearboxOutputListFiltered[i].ScalarModeID,
                                GearboxOutputListFiltered[i].MatchSetDefIndex);
                        }
                    }
                    else
                    {
                        // Clear out old lists.
                        if (IpSDIInputListFiltered1 != null) IpSDIInputListFiltered1.Clear();
                        if (IpSDIInputListFiltered2 != null) IpSDIInputListFiltered2.Clear();

                        // The windows use CurrentVideoBoard unshifted; with 16 inputs and 8
                        // outputs, board 1 keeps inputs 16 to 23 and 24 to 31, and outputs 8 to
                        // 15.
                        IpSDIInputListFiltered1 = new ObservableCollection<IOConfigModel>(IpSDIInputList.Where(w => ((CurrentVideoBoard * numInputs) <= w.MatchSetDefIndex) && (w.MatchSetDefIndex < CurrentVideoBoard * numInputs + numInputs / 2)));
                        IpSDIInputListFiltered2 = new ObservableCollection<IOConfigModel>(IpSDIInputList.Where(w => ((CurrentVideoBoard * numInputs + numInputs / 2) <= w.MatchSetDefIndex) && (w.MatchSetDefIndex < (CurrentVideoBoard + 1) * numInputs)));
                        SDIOutputListFiltered = new ObservableCollection<IOConfigModel>(SDIOutputList.Where(w => ((CurrentVideoBoard * numOutputs) <= w.MatchSetDefIndex) && (w.MatchSetDefIndex < (CurrentVideoBoard + 1) * numOutputs)));
                    }
				}
				
				else  // slapshot/jetstream area - 8x4 boards.
				{
                    // clear old lists
                    if (SDIOutputListFiltered != null) SDIOutputListFiltered.Clear();
                    // Both SDI input lists are emptied, but only the first is rebuilt below, so
                    // the second stays empty on an 8x4 board.
                    if (IpSDIInputListFiltered1 != null) IpSDIInputListFiltered1.Clear();
                    if (IpSDIInputListFiltered2 != null) IpSDIInputListFiltered2.Clear();

					if (IsMustangOrSalsa)
						currVideoBoard = CurrentVideoBoard - num16x8Boards;

					// These frame totals become a base offset, so 8x4 board indices start after
					// all 16x8 entries; with 32 inputs and 8 per 8x4 board, relative board 1 keeps
					// inputs 40 to 47.
					numInputs = SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8;
					numOutputs = SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8;

					if (IsMustangOrSalsa && EnableGearboxIP8x4 && Commons.IsBoardStatusIPtypeBoard(BoardType[CurrentVideoBoard]))
					{
                        // Clear out old lists.
                        if (GearboxOutputListFiltered != null) GearboxOutputListFiltered.Clear();
                        if (GearboxInputListFiltered1 != null) GearboxInputListFiltered1.Clear();
                        if (GearboxInputListFiltered2 != null) GearboxInputListFiltered2.Clear();

                        var numInputsPerBoard = numInputsPerBoard8x4;
                        var numOutputsPerBoard = numOutputsPerBoard8x4;

                        // An 8x4 board has one input group, so only the first gearbox input list
                        // is refilled; the second stays empty after the clear above.
                        GearboxInputListFiltered1 = new ObservableCollection<ConvConfigModel>(GearboxInputList.Where(w => ((numInputs + currVideoBoard * numInputsPerBoard <= w.MatchSetDefIndex)) && (w.MatchSetDefIndex < (numInputs + (currVideoBoard + 1) * numInputsPerBoard))));
                        for (var i = 0; i < GearboxInputListFiltered1.Count; i++)
                        {
                            CheckBranchMergeGearbox(
                                GearboxInputListFiltered1[i].Mode,
                                Convert.ToInt32(GearboxInputListFiltered1[i].BNC),
                                GearboxInputListFiltered1[i].IsOutput,
                                GearboxInputListFiltered1[i].ScalarModeID,
                                GearboxInputListFiltered1[i].MatchSetDefIndex);
                        }

                        // Outputs follow the same base-plus-board window, e.g. with 16 base
                        // outputs and 4 per board, relative board 1 keeps indices 20 to 23.
                        GearboxOutputListFiltered = new ObservableCollection<ConvConfigModel>(GearboxOutputList.Where(w => ((numOutputs + currVideoBoard * numOutputsPerBoard) <= w.MatchSetDefIndex) && (w.MatchSetDefIndex < (numOutputs + (currVideoBoard + 1) * numOutputsPerBoard))));
                        for (var i = 0; i < GearboxOutputListFiltered.Count; i++)
                        {
                            CheckBranchMergeGearbox(
                                GearboxOutputListFiltered[i].Mode,
                                Convert.ToInt32(GearboxOutputListFiltered[i].BNC),
                                GearboxOutputListFiltered[i].IsOutput,
                                GearboxOutputListFiltered[i].ScalarModeID,
                                GearboxOutputListFiltered[i].MatchSetDefIndex);
                        }
                    }
                    else
                    {
                        // clear old lists
                        if (IpSDIInputListFiltered1 != null) IpSDIInputListFiltered1.Clear();

                        // Inputs start after the frame's 16x8 input total and span one 8x4 board's
                        // input count.
                        IpSDIInputListFiltered1 = new ObservableCollection<IOConfigModel>(
												IpSDIInputList.Where(w => (numInputs + currVideoBoard * numInputsPerBoard8x4 
                                                <= w.MatchSetDefIndex)
												&& (w.MatchSetDefIndex 
                                                < numInputs + (currVideoBoard + 1) * numInputsPerBoard8x4)));

						// Outputs start after the frame's 16x8 output total and span one 8x4
						// board's output count; no bracket checks run on this path.
						SDIOutputListFiltered = new ObservableCollection<IOConfigModel>(
												SDIOutputList.Where(w => (numOutputs + currVideoBoard 
                                                * numOutputsPerBoard8x4 <= w.MatchSetDefIndex)
												&& (w.MatchSetDefIndex 
                                                < numOutputs + (currVideoBoard + 1) * numOutputsPerBoard8x4)));
                        
                    }
				}
			}
		}   // End of FilterLists Method

		/// <summary>
		/// Hides all the brackets.
		/// </summary>
		private void HideAllBrackets()
		{
			// Every bracket group is reset: set definitions, two match definition groups, two
			// output groups and four input groups, each with its Merge, Branch and QuadLink flags,
			// plus TICO for the inputs and outputs.
			MergeSetDefs = Visibility.Hidden;
			BranchSetDefs = Visibility.Hidden;
			QuadLinkSetDefs = Visibility.Hidden;

			BranchMatchDefs1 = Visibility.Hidden;
			MergeMatchDefs1 = Visibility.Hidden;
			QuadLinkMatchDefs1 = Visibility.Hidden;

			BranchMatchDefs2 = Visibility.Hidden;
			MergeMatchDefs2 = Visibility.Hidden;
			QuadLinkMatchDefs2 = Visibility.Hidden;

			MergeOutputs1 = Visibility.Hidden;
			BranchOutputs1 = Visibility.Hidden;
			QuadLinkOutputs1 = Visibility.Hidden;
			TICOOutputs1 = Visibility.Hidden;

			MergeOutputs2 = Visibility.Hidden;
			BranchOutputs2 = Visibility.Hidden;
			QuadLinkOutputs2 = Visibility.Hidden;
			TICOOutputs2 = Visibility.Hidden;

			MergeInputs1 = Visibility.Hidden;
			BranchInputs1 = Visibility.Hidden;
			QuadLinkInputs1 = Visibility.Hidden;
			TICOInputs1 = Visibility.Hidden;

			MergeInputs2 = Visibility.Hidden;
			BranchInputs2 = Visibility.Hidden;
			QuadLinkInputs2 = Visibility.Hidden;
			TICOInputs2 = Visibility.Hidden;

			MergeInputs3 = Visibility.Hidden;
			BranchInputs3 = Visibility.Hidden;
			QuadLinkInputs3 = Visibility.Hidden;
			TICOInputs3 = Visibility.Hidden;

			MergeInputs4 = Visibility.Hidden;
			BranchInputs4 = Visibility.Hidden;
			QuadLinkInputs4 = Visibility.Hidden;
			TICOInputs4 = Visibility.Hidden;
		}

        /// <summary>
        /// Creates the gearbox lookup dictionary.
        /// </summary>
        private void CreateGearboxLookupDict()
        {
            // Only the two loop index counters and the flag steer the result; each dictionary maps
            // an eGearBoxID value to its position among the values placed in that same dictionary.
            var outPutbase = 0;
            var inputbase = 0;
            bool outputDictionary = true;
            var startLoopIndexInput = 0;
            var startLoopIndexOutput = 0;
            var i = 0;

            // Walks every enum value from 0 to LastItem inclusive, so LastItem itself is also
            // added to one of the dictionaries.
            for (int lastIndex = Convert.ToInt32(eGearBoxID.LastItem), e = 0; e <= lastIndex; e++)
            {
                var enumIndex = (eGearBoxID)e;

                if (outputDictionary)
                {
                    if (!gearboxLookupDictInput.ContainsKey(enumIndex))
                    {
                        // Parsing the value's name back yields the same value as enumIndex; the
                        // input counter moves only when a key is actually added.
                        gearboxLookupDictInput.Add((eGearBoxID)Enum.Parse(typeof(eGearBoxID), enumIndex.ToString(), true), startLoopIndexInput);
                        startLoopIndexInput++;
                    }
                }
                else
                {
                    if (!gearboxLookupDictOutput.ContainsKey(enumIndex))
                    {
                        // Output positions count up on their own, independently of the input
                        // positions.
                        gearboxLookupDictOutput.Add((eGearBoxID)Enum.Parse(typeof(eGearBoxID), enumIndex.ToString(), true), startLoopIndexOutput);
                        startLoopIndexOutput++;
                    }
                }

                // The flag swaps after each half-board block; with halves of 8 inputs and 4
                // outputs, values 0 to 7 map to input positions 0 to 7, values 8 to 11 to output
                // positions 0 to 3, values 12 to 19 to input positions 8 to 15, and so on. If
                // every key already exists, the input counter stays 0, the flag never swaps and
                // nothing is added.
                if (startLoopIndexInput != 0 && outputDictionary && startLoopIndexInput % (numInputsPerBoard16x8 / 2) == 0)
                {
                    outputDictionary = false;
                    inputbase += 8;
                }
                else if (!outputDictionary && startLoopIndexOutput % (numOutputsPerBoard16x8 / 2) == 0)
                {
                    outputDictionary = true;
                    outPutbase += 4;
                }

                i++;
            }
        }
        #endregion

   }
}
