/*
 * Decides what the gearbox part of the I/O configuration page model shows and copies the matching
 * gearbox state into it. CheckBranchMergeGearbox takes the gearbox mode, the scaler mode, the
 * class's videoMode member and a position in the gearbox input or output list. From these it picks
 * which of the Branch, Merge, Quad Link or TICO panels a group of four entries shows, and whether
 * an entry's match/set-def control is enabled. It also copies scaler line rates from the frame's
 * shared gearbox list into the four entries of a group. UpdateVideoBoardChecked moves the page to
 * another video board, keeps the checkbox flags, board type, converter model, LUT file name, tab
 * selection and bulk-config panels in step, and then calls FilterLists. ExecuteChangeVideoBoardCmd
 * parses a board number from its command argument and passes it to UpdateVideoBoardChecked.
 */
using MMS_Master.Models.EngSetup;
using MMS_Master.Properties;
using SharedEnums;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using MMS_Master;
using LogNut;

using System.Windows.Controls;

using System.Diagnostics.CodeAnalysis;

using MMS_Master.Pages;
using MMS_Master.Pages.EngSetup.ModIO;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class IOConfigVM : PageModelBase
    {
        /// <summary>
        /// Check if Branch, Merge, or Quad Link mode is selected
        /// </summary>
        private void CheckBranchMergeGearbox(eGearBoxMode gearboxMode, int index, bool isOutput, eScalerModeID mode, int matchSetDefIndex)
        {
            // Work splits first on direction. Outputs have two groups of four entries, led by
            // index 1 and 5, and inputs have four groups, led by 1, 5, 9 and 13. Only a group's
            // leading index changes panel visibility and line rates; any other index only sets
            // EnableMatchSetDef on the entry at matchSetDefIndex. Both index and matchSetDefIndex
            // come from the caller and are not checked against each other here.
            if (isOutput == true)
            {
                // The three output set-def panel flags are hidden on every output call, whatever
                // the index or mode, so a caller that wants them shown has to set them after this
                // method returns.
                MergeSetDefs = Visibility.Hidden;
                BranchSetDefs = Visibility.Hidden;
                QuadLinkSetDefs = Visibility.Hidden;

                // Only the leading entry of an output group reaches this block. For example, index
                // 3 falls through to the else branch further down and leaves the Outputs1 panel
                // flags as they were.
                if ((index == 1) || (index == 5))
                {
                    // A TICO entry takes priority over every mode check. Its match/set-def control
                    // is disabled, only the TICO panel of its group is shown, and fixed line rates
                    // are written instead of values read from the gearbox list.
                    if (GearboxOutputList[matchSetDefIndex].IsTico)
                    {
                        // The control is disabled before any scaler-mode test is made, so a TICO
                        // leading entry never offers match/set-def, whatever the mode.
                        GearboxOutputList[matchSetDefIndex].EnableMatchSetDef = false;
                        // Only the panel flags of the group named by index change; the other
                        // output group keeps whatever flags an earlier call left there.
                        switch (index)
                        {
                            case 1:
                                BranchOutputs1 = Visibility.Hidden;
                                MergeOutputs1 = Visibility.Hidden;
                                QuadLinkOutputs1 = Visibility.Hidden;
                                TICOOutputs1 = Visibility.Visible;
                                break;
                            case 5:
                                BranchOutputs2 = Visibility.Hidden;
                                MergeOutputs2 = Visibility.Hidden;
                                QuadLinkOutputs2 = Visibility.Hidden;
                                TICOOutputs2 = Visibility.Visible;
                                break;
                        }
                        // The four entries from matchSetDefIndex to matchSetDefIndex + 3 are
                        // written without a bounds test, so GearboxOutputList must hold at least
                        // matchSetDefIndex + 4 entries. The first gets FhdPsf, the second SdPal
                        // and the last two NA.
                        GearboxOutputList[matchSetDefIndex].ScalerLineRate = E_ScalerLineRate.FhdPsf;
                        GearboxOutputList[matchSetDefIndex + 1].ScalerLineRate = E_ScalerLineRate.SdPal;
                        GearboxOutputList[matchSetDefIndex + 2].ScalerLineRate = E_ScalerLineRate.NA;
                        GearboxOutputList[matchSetDefIndex + 3].ScalerLineRate = E_ScalerLineRate.NA;
                    }
                    else
                    {
                        // Set Match and Set Defs to be visibile
                        GearboxOutputList[matchSetDefIndex].EnableMatchSetDef = true;

                        // The gearbox ID for this output position is the starting row in the
                        // shared gearbox list whose line rates are copied into the group. The
                        // first argument is false here and true on the input path.
                        var gbId = getGearboxIDFromIpIndex(false, matchSetDefIndex);
                        // The shared list is read through an as-cast to an ObservableCollection of
                        // GearBoxDispItem, so the copies below rely on ItemList holding that type.
                        var gbItemList = SystemResources.Frame.ListCollection.GearBoxList.ItemList as ObservableCollection<Devices.ListGearBox.GearBoxDispItem>;

                        // Each of the four copies is guarded on its own, so a group near the end
                        // of the gearbox list is filled only in part. With gbId 6 and a list of 8
                        // items, rows 6 and 7 go to matchSetDefIndex and matchSetDefIndex + 1.
                        // Offsets 2 and 3 fail the test, since 8 and 9 are not below 8, and keep
                        // their earlier line rates.
                        if ((int)gbId < gbItemList.Count)
                        {
                            // The stored line rate becomes an E_ScalerLineRate by a plain cast, so
                            // the numeric values of the two types have to line up.
                            GearboxOutputList[matchSetDefIndex].ScalerLineRate = (E_ScalerLineRate)gbItemList[(int)gbId].ScalerLineRate;
                        }
                        if ((int)gbId + 1 < gbItemList.Count)
                        {
                            GearboxOutputList[matchSetDefIndex + 1].ScalerLineRate = (E_ScalerLineRate)gbItemList[(int)gbId + 1].ScalerLineRate;
                        }
                        if ((int)gbId + 2 < gbItemList.Count)
                        {
                            GearboxOutputList[matchSetDefIndex + 2].ScalerLineRate = (E_ScalerLineRate)gbItemList[(int)gbId + 2].ScalerLineRate;
                        }
                        if ((int)gbId + 3 < gbItemList.Count)
                        {
                            GearboxOutputList[matchSetDefIndex + 3].ScalerLineRate = (E_ScalerLineRate)gbItemList[(int)gbId + 3].ScalerLineRate;
                        }

                        // In Normal scaler mode no panel of the group is shown, whatever the
                        // gearbox mode or video mode.
                        if (mode == eScalerModeID.Normal)
                        {
                            switch (index)
                            {
                                case 1:
                                    MergeOutputs1 = Visibility.Hidden;
                                    BranchOutputs1 = Visibility.Hidden;
                                    QuadLinkOutputs1 = Visibility.Hidden;
                                    TICOOutputs1 = Visibility.Hidden;
                                    break;
                                case 5:
                                    MergeOutputs2 = Visibility.Hidden;
                                    BranchOutputs2 = Visibility.Hidden;
                                    QuadLinkOutputs2 = Visibility.Hidden;
                                    TICOOutputs2 = Visibility.Hidden;
                                    break;
                            }
                        }
                        else
                        {
                            // For outputs in a non-Normal mode the choice is as follows. Dual1080p
                            // with 1080p A-frame video gives Merge. Quad-link video gives Quad
                            // Link for a 4K gearbox mode and Merge otherwise. Any other video
                            // gives Branch for a 4K gearbox mode and no panel otherwise. The 1080p
                            // A-frame test comes first, so if a video mode passed both helpers it
                            // would get Merge.
                            if (is1080pAFrameVideoMode(videoMode) && gearboxMode == eGearBoxMode.Dual1080p)
                            {
                                switch (index)
                                {
                                    case 1:
                                        // Merge is the only panel shown for this group; the
                                        // Branch, Quad Link and TICO flags are cleared with it, so
                                        // one panel at most stays visible.
                                        MergeOutputs1 = Visibility.Visible;
                                        BranchOutputs1 = Visibility.Hidden;
                                        QuadLinkOutputs1 = Visibility.Hidden;
                                        TICOOutputs1 = Visibility.Hidden;
                                        break;
                                    case 5:
                                        MergeOutputs2 = Visibility.Visible;
                                        BranchOutputs2 = Visibility.Hidden;
                                        QuadLinkOutputs2 = Visibility.Hidden;
                                        TICOOutputs2 = Visibility.Hidden;
                                        break;
                                }
                            } else if (isQuadLinkFrameVideoMode(videoMode))
                            {
                                if (IsGearboxMode4K(gearboxMode))
                                {
                                    switch (index)
                                    {
                                        case 1:
                                            MergeOutputs1 = Visibility.Hidden;
                                            BranchOutputs1 = Visibility.Hidden;
                                            QuadLinkOutputs1 = Visibility.Visible;
                                            TICOOutputs1 = Visibility.Hidden;
                                            break;
                                        case 5:
                                            MergeOutputs2 = Visibility.Hidden;
                                            BranchOutputs2 = Visibility.Hidden;
                                            QuadLinkOutputs2 = Visibility.Visible;
                                            TICOOutputs2 = Visibility.Hidden;
                                            break;
                                    }
                                }
                                else
                                {
                                    // Quad-link video with a non-4K gearbox mode shows Merge, the
                                    // same panel as the Dual1080p case above.
                                    switch (index)
                                    {
                                        case 1:
                                            MergeOutputs1 = Visibility.Visible;
                                            BranchOutputs1 = Visibility.Hidden;
                                            QuadLinkOutputs1 = Visibility.Hidden;
                                            TICOOutputs1 = Visibility.Hidden;
                                            break;
                                        case 5:
                                            MergeOutputs2 = Visibility.Visible;
                                            BranchOutputs2 = Visibility.Hidden;
                                            QuadLinkOutputs2 = Visibility.Hidden;
                                            TICOOutputs2 = Visibility.Hidden;
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                // Outside the two special video cases, a non-4K gearbox mode
                                // leaves every panel of the group hidden, the same result as
                                // Normal mode.
                                if (IsGearboxMode4K(gearboxMode))
                                {
                                    switch (index)
                                    {
                                        case 1:
                                            MergeOutputs1 = Visibility.Hidden;
                                            // Branch appears only for a 4K gearbox mode when the
                                            // video is not quad-link and the Dual1080p 1080p
                                            // A-frame case did not apply.
                                            BranchOutputs1 = Visibility.Visible;
                                            QuadLinkOutputs1 = Visibility.Hidden;
                                            TICOOutputs1 = Visibility.Hidden;
                                            break;
                                        case 5:
                                            MergeOutputs2 = Visibility.Hidden;
                                            BranchOutputs2 = Visibility.Visible;
                                            QuadLinkOutputs2 = Visibility.Hidden;
                                            TICOOutputs2 = Visibility.Hidden;
                                            break;
                                    }
                                }
                                else
                                {
                                    switch (index)
                                    {
                                        case 1:
                                            MergeOutputs1 = Visibility.Hidden;
                                            BranchOutputs1 = Visibility.Hidden;
                                            QuadLinkOutputs1 = Visibility.Hidden;
                                            TICOOutputs1 = Visibility.Hidden;
                                            break;
                                        case 5:
                                            MergeOutputs2 = Visibility.Hidden;
                                            BranchOutputs2 = Visibility.Hidden;
                                            QuadLinkOutputs2 = Visibility.Hidden;
                                            TICOOutputs2 = Visibility.Hidden;
                                            break;
                                    }
                                }                                
                            }
                        }
                    }
                }
                else
                {
                    // For a non-leading output entry no panel flag changes; only EnableMatchSetDef
                    // is set. It is false for TICO and true in Normal mode. Otherwise it follows
                    // the same video and gearbox tests as the leading entry's panel choice.
                    if (GearboxOutputList[matchSetDefIndex].IsTico)
                    {
                        GearboxOutputList[matchSetDefIndex].EnableMatchSetDef = false;
                    }
                    else
                    {
                        if (mode == eScalerModeID.Normal)
                        {
                            GearboxOutputList[matchSetDefIndex].EnableMatchSetDef = true;
                        }
                        else
                        {
                            if (is1080pAFrameVideoMode(videoMode) && gearboxMode == eGearBoxMode.Dual1080p)
                            {
                                // Dual1080p with 1080p A-frame video disables the control on
                                // non-leading output entries, while the leading entry of the same
                                // group shows the Merge panel.
                                GearboxOutputList[matchSetDefIndex].EnableMatchSetDef = false;
                            } else if (isQuadLinkFrameVideoMode(videoMode))
                            {
                                if (IsGearboxMode4K(gearboxMode))
                                {
                                    // With quad-link video, a 4K gearbox mode keeps match/set-def
                                    // enabled and a non-4K mode disables it.
                                    GearboxOutputList[matchSetDefIndex].EnableMatchSetDef = true;
                                }
                                else
                                {
                                    GearboxOutputList[matchSetDefIndex].EnableMatchSetDef = false;
                                }
                            }
                            else
                            {
                                // For other video the result is the reverse of the quad-link case:
                                // a 4K gearbox mode disables the control and any other mode
                                // enables it.
                                if (IsGearboxMode4K(gearboxMode))
                                {
                                    GearboxOutputList[matchSetDefIndex].EnableMatchSetDef = false;
                                }
                                else
                                {
                                    GearboxOutputList[matchSetDefIndex].EnableMatchSetDef = true;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // On every input call the match-def panels of both numbered sets are hidden first,
                // whatever the index. The output side instead hides one shared set of set-def
                // flags.
                MergeMatchDefs1 = Visibility.Hidden;
                BranchMatchDefs1 = Visibility.Hidden;
                QuadLinkMatchDefs1 = Visibility.Hidden;
                MergeMatchDefs2 = Visibility.Hidden;
                BranchMatchDefs2 = Visibility.Hidden;
                QuadLinkMatchDefs2 = Visibility.Hidden;

                // Inputs have four groups of four entries, so the leading indices are 1, 5, 9 and
                // 13. Index 6, for example, goes to the else branch and only sets
                // EnableMatchSetDef.
                if ((index == 1) || (index == 5) || (index == 9) || (index == 13))
                {
                    // As on the output side, a TICO entry disables the match/set-def control,
                    // shows only its group's TICO panel and receives fixed line rates.
                    if (GearboxInputList[matchSetDefIndex].IsTico)
                    {
                        GearboxInputList[matchSetDefIndex].EnableMatchSetDef = false;
                        switch (index)
                        {
                            case 1:
                                BranchInputs1 = Visibility.Hidden;
                                MergeInputs1 = Visibility.Hidden;
                                QuadLinkInputs1 = Visibility.Hidden;
                                TICOInputs1 = Visibility.Visible;
                                break;
                            case 5:
                                BranchInputs2 = Visibility.Hidden;
                                MergeInputs2 = Visibility.Hidden;
                                QuadLinkInputs2 = Visibility.Hidden;
                                TICOInputs2 = Visibility.Visible;
                                break;
                            case 9:
                                BranchInputs3 = Visibility.Hidden;
                                MergeInputs3 = Visibility.Hidden;
                                QuadLinkInputs3 = Visibility.Hidden;
                                TICOInputs3 = Visibility.Visible;
                                break;
                            case 13:
                                BranchInputs4 = Visibility.Hidden;
                                MergeInputs4 = Visibility.Hidden;
                                QuadLinkInputs4 = Visibility.Hidden;
                                TICOInputs4 = Visibility.Visible;
                                break;
                        }
                        // These four writes need GearboxInputList to hold at least
                        // matchSetDefIndex + 4 entries, since no bounds test comes before them.
                        GearboxInputList[matchSetDefIndex].ScalerLineRate = E_ScalerLineRate.FhdPsf;
                        GearboxInputList[matchSetDefIndex + 1].ScalerLineRate = E_ScalerLineRate.SdPal;
                        GearboxInputList[matchSetDefIndex + 2].ScalerLineRate = E_ScalerLineRate.NA;
                        GearboxInputList[matchSetDefIndex + 3].ScalerLineRate = E_ScalerLineRate.NA;
                    }
                    else
                    {
                        // Set Match and Set Defs to be visibile
                        GearboxInputList[matchSetDefIndex].EnableMatchSetDef = true;

                        // Passing true asks for the gearbox ID of an input position. The copies
                        // below carry the same per-offset bounds guards as the output side, so a
                        // short gearbox list leaves the tail of the group unchanged.
                        var gbId = getGearboxIDFromIpIndex(true, matchSetDefIndex);
                        var gbItemList = SystemResources.Frame.ListCollection.GearBoxList.ItemList as ObservableCollection<Devices.ListGearBox.GearBoxDispItem>;

                        if ((int)gbId < gbItemList.Count)
                        {
                            // Line rates are copied row for row: gearbox row gbId + k goes to
                            // input entry matchSetDefIndex + k, for k from 0 to 3.
                            GearboxInputList[matchSetDefIndex].ScalerLineRate = (E_ScalerLineRate)gbItemList[(int)gbId].ScalerLineRate;
                        }
                        if ((int)gbId + 1 < gbItemList.Count)
                        {
                            GearboxInputList[matchSetDefIndex + 1].ScalerLineRate = (E_ScalerLineRate)gbItemList[(int)gbId + 1].ScalerLineRate;
                        }
                        if ((int)gbId + 2 < gbItemList.Count)
                        {
                            GearboxInputList[matchSetDefIndex + 2].ScalerLineRate = (E_ScalerLineRate)gbItemList[(int)gbId + 2].ScalerLineRate;
                        }
                        if ((int)gbId + 3 < gbItemList.Count)                            
                        {
                            GearboxInputList[matchSetDefIndex + 3].ScalerLineRate = (E_ScalerLineRate)gbItemList[(int)gbId + 3].ScalerLineRate;
                        }

                        // Inputs handle a third scaler mode. Normal hides all panels of the group.
                        // QuadNormal shows only Quad Link, and only with quad-link video. Every
                        // other mode goes through the gearbox-mode choice further down.
                        if (mode == eScalerModeID.Normal)
                        {
                            switch (index)
                            {
                                case 1:
                                    BranchInputs1 = Visibility.Hidden;
                                    MergeInputs1 = Visibility.Hidden;
                                    QuadLinkInputs1 = Visibility.Hidden;
                                    TICOInputs1 = Visibility.Hidden;
                                    break;
                                case 5:
                                    BranchInputs2 = Visibility.Hidden;
                                    MergeInputs2 = Visibility.Hidden;
                                    QuadLinkInputs2 = Visibility.Hidden;
                                    TICOInputs2 = Visibility.Hidden;
                                    break;
                                case 9:
                                    BranchInputs3 = Visibility.Hidden;
                                    MergeInputs3 = Visibility.Hidden;
                                    QuadLinkInputs3 = Visibility.Hidden;
                                    TICOInputs3 = Visibility.Hidden;
                                    break;
                                case 13:
                                    BranchInputs4 = Visibility.Hidden;
                                    MergeInputs4 = Visibility.Hidden;
                                    QuadLinkInputs4 = Visibility.Hidden;
                                    TICOInputs4 = Visibility.Hidden;
                                    break;
                            }
                        }
                        else if (mode == eScalerModeID.QuadNormal)
                        {
                            // QuadNormal ignores gearboxMode; quad-link video alone decides
                            // whether the Quad Link panel appears.
                            if (isQuadLinkFrameVideoMode(videoMode))
                            {
                                switch (index)
                                {
                                    case 1:
                                        BranchInputs1 = Visibility.Hidden;
                                        MergeInputs1 = Visibility.Hidden;
                                        QuadLinkInputs1 = Visibility.Visible;
                                        TICOInputs1 = Visibility.Hidden;
                                        break;
                                    case 5:
                                        BranchInputs2 = Visibility.Hidden;
                                        MergeInputs2 = Visibility.Hidden;
                                        QuadLinkInputs2 = Visibility.Visible;
                                        TICOInputs2 = Visibility.Hidden;
                                        break;
                                    case 9:
                                        BranchInputs3 = Visibility.Hidden;
                                        MergeInputs3 = Visibility.Hidden;
                                        QuadLinkInputs3 = Visibility.Visible;
                                        TICOInputs3 = Visibility.Hidden;
                                        break;
                                    case 13:
                                        BranchInputs4 = Visibility.Hidden;
                                        MergeInputs4 = Visibility.Hidden;
                                        QuadLinkInputs4 = Visibility.Visible;
                                        TICOInputs4 = Visibility.Hidden;
                                        break;
                                }
                            }
                            else
                            {
                                // In QuadNormal with any other video the group shows no panel at
                                // all.
                                switch (index)
                                {
                                    case 1:
                                        BranchInputs1 = Visibility.Hidden;
                                        MergeInputs1 = Visibility.Hidden;
                                        QuadLinkInputs1 = Visibility.Hidden;
                                        TICOInputs1 = Visibility.Hidden;
                                        break;
                                    case 5:
                                        BranchInputs2 = Visibility.Hidden;
                                        MergeInputs2 = Visibility.Hidden;
                                        QuadLinkInputs2 = Visibility.Hidden;
                                        TICOInputs2 = Visibility.Hidden;
                                        break;
                                    case 9:
                                        BranchInputs3 = Visibility.Hidden;
                                        MergeInputs3 = Visibility.Hidden;
                                        QuadLinkInputs3 = Visibility.Hidden;
                                        TICOInputs3 = Visibility.Hidden;
                                        break;
                                    case 13:
                                        BranchInputs4 = Visibility.Hidden;
                                        MergeInputs4 = Visibility.Hidden;
                                        QuadLinkInputs4 = Visibility.Hidden;
                                        TICOInputs4 = Visibility.Hidden;
                                        break;
                                }
                            }                            
                        }
                        else
                        {
                            // The input choice mirrors the output one with Branch and Merge
                            // swapped. Dual1080p with 1080p A-frame video gives Branch. Quad-link
                            // video gives Quad Link for a 4K gearbox mode and Branch otherwise.
                            // Other video gives Merge for a 4K gearbox mode and nothing otherwise.
                            // As on the output side, the 1080p A-frame test is made first.
                            if (is1080pAFrameVideoMode(videoMode) && gearboxMode == eGearBoxMode.Dual1080p)
                            {
                                switch (index)
                                {
                                    case 1:
                                        BranchInputs1 = Visibility.Visible;
                                        MergeInputs1 = Visibility.Hidden;
                                        QuadLinkInputs1 = Visibility.Hidden;
                                        TICOInputs1 = Visibility.Hidden;
                                        break;
                                    case 5:
                                        BranchInputs2 = Visibility.Visible;
                                        MergeInputs2 = Visibility.Hidden;
                                        QuadLinkInputs2 = Visibility.Hidden;
                                        TICOInputs2 = Visibility.Hidden;
                                        break;
                                    case 9:
                                        BranchInputs3 = Visibility.Visible;
                                        MergeInputs3 = Visibility.Hidden;
                                        QuadLinkInputs3 = Visibility.Hidden;
                                        TICOInputs3 = Visibility.Hidden;
                                        break;
                                    case 13:
                                        BranchInputs4 = Visibility.Visible;
                                        MergeInputs4 = Visibility.Hidden;
                                        QuadLinkInputs4 = Visibility.Hidden;
                                        TICOInputs4 = Visibility.Hidden;
                                        break;
                                }
                            } else if (isQuadLinkFrameVideoMode(videoMode))
                            {
                                if (IsGearboxMode4K(gearboxMode))
                                {
                                    switch (index)
                                    {
                                        case 1:
                                            BranchInputs1 = Visibility.Hidden;
                                            MergeInputs1 = Visibility.Hidden;
                                            QuadLinkInputs1 = Visibility.Visible;
                                            TICOInputs1 = Visibility.Hidden;
                                            break;
                                        case 5:
                                            BranchInputs2 = Visibility.Hidden;
                                            MergeInputs2 = Visibility.Hidden;
                                            QuadLinkInputs2 = Visibility.Visible;
                                            TICOInputs2 = Visibility.Hidden;
                                            break;
                                        case 9:
                                            BranchInputs3 = Visibility.Hidden;
                                            MergeInputs3 = Visibility.Hidden;
                                            QuadLinkInputs3 = Visibility.Visible;
                                            TICOInputs3 = Visibility.Hidden;
                                            break;
                                        case 13:
                                            BranchInputs4 = Visibility.Hidden;
                                            MergeInputs4 = Visibility.Hidden;
                                            QuadLinkInputs4 = Visibility.Visible;
                                            TICOInputs4 = Visibility.Hidden;
                                            break;
                                    }
                                }
                                else
                                {
                                    switch (index)
                                    {
                                        case 1:
                                            // Quad-link video with a non-4K gearbox mode shows
                                            // Branch on inputs, where outputs show Merge for the
                                            // same settings.
                                            BranchInputs1 = Visibility.Visible;
                                            MergeInputs1 = Visibility.Hidden;
                                            QuadLinkInputs1 = Visibility.Hidden;
                                            TICOInputs1 = Visibility.Hidden;
                                            break;
                                        case 5:
                                            BranchInputs2 = Visibility.Visible;
                                            MergeInputs2 = Visibility.Hidden;
                                            QuadLinkInputs2 = Visibility.Hidden;
                                            TICOInputs2 = Visibility.Hidden;
                                            break;
                                        case 9:
                                            BranchInputs3 = Visibility.Visible;
                                            MergeInputs3 = Visibility.Hidden;
                                            QuadLinkInputs3 = Visibility.Hidden;
                                            TICOInputs3 = Visibility.Hidden;
                                            break;
                                        case 13:
                                            BranchInputs4 = Visibility.Visible;
                                            MergeInputs4 = Visibility.Hidden;
                                            QuadLinkInputs4 = Visibility.Hidden;
                                            TICOInputs4 = Visibility.Hidden;
                                            break;
                                    }
                                }
                            }    
                            else
                            {
                                // Example: a 4K gearbox mode, video that is neither quad-link nor
                                // the Dual1080p 1080p A-frame case, and index 9 make MergeInputs3
                                // visible and hide the other three flags of group 3.
                                if (IsGearboxMode4K(gearboxMode))
                                {
                                    switch (index)
                                    {
                                        case 1:
                                            BranchInputs1 = Visibility.Hidden;
                                            MergeInputs1 = Visibility.Visible;
                                            QuadLinkInputs1 = Visibility.Hidden;
                                            TICOInputs1 = Visibility.Hidden;
                                            break;
                                        case 5:
                                            BranchInputs2 = Visibility.Hidden;
                                            MergeInputs2 = Visibility.Visible;
                                            QuadLinkInputs2 = Visibility.Hidden;
                                            TICOInputs2 = Visibility.Hidden;
                                            break;
                                        case 9:
                                            BranchInputs3 = Visibility.Hidden;
                                            MergeInputs3 = Visibility.Visible;
                                            QuadLinkInputs3 = Visibility.Hidden;
                                            TICOInputs3 = Visibility.Hidden;
                                            break;
                                        case 13:
                                            BranchInputs4 = Visibility.Hidden;
                                            MergeInputs4 = Visibility.Visible;
                                            QuadLinkInputs4 = Visibility.Hidden;
                                            TICOInputs4 = Visibility.Hidden;
                                            break;
                                    }
                                }
                                else
                                {
                                    // A non-4K gearbox mode with ordinary video shows no panel for
                                    // the group, the same result as Normal mode.
                                    switch (index)
                                    {
                                        case 1:
                                            BranchInputs1 = Visibility.Hidden;
                                            MergeInputs1 = Visibility.Hidden;
                                            QuadLinkInputs1 = Visibility.Hidden;
                                            TICOInputs1 = Visibility.Hidden;
                                            break;
                                        case 5:
                                            BranchInputs2 = Visibility.Hidden;
                                            MergeInputs2 = Visibility.Hidden;
                                            QuadLinkInputs2 = Visibility.Hidden;
                                            TICOInputs2 = Visibility.Hidden;
                                            break;
                                        case 9:
                                            BranchInputs3 = Visibility.Hidden;
                                            MergeInputs3 = Visibility.Hidden;
                                            QuadLinkInputs3 = Visibility.Hidden;
                                            TICOInputs3 = Visibility.Hidden;
                                            break;
                                        case 13:
                                            BranchInputs4 = Visibility.Hidden;
                                            MergeInputs4 = Visibility.Hidden;
                                            QuadLinkInputs4 = Visibility.Hidden;
                                            TICOInputs4 = Visibility.Hidden;
                                            break;
                                    }
                                }
                                
                                
                            }
                        }
                    }
                }
                else
                {
                    // Non-leading input entries only update EnableMatchSetDef. TICO disables it,
                    // and Normal and QuadNormal both enable it, so QuadNormal does not look at the
                    // video mode here. Other modes follow the same tests as the output side.
                    if (GearboxInputList[matchSetDefIndex].IsTico)
                    {
                        GearboxInputList[matchSetDefIndex].EnableMatchSetDef = false;
                    }
                    else
                    {
                        if (mode == eScalerModeID.Normal || mode == eScalerModeID.QuadNormal)
                        {
                            GearboxInputList[matchSetDefIndex].EnableMatchSetDef = true;
                        }
                        else
                        {
                            if (is1080pAFrameVideoMode(videoMode) && gearboxMode == eGearBoxMode.Dual1080p)
                            {
                                // Dual1080p with 1080p A-frame video disables the control on
                                // non-leading input entries too.
                                GearboxInputList[matchSetDefIndex].EnableMatchSetDef = false;
                            } else if (isQuadLinkFrameVideoMode(videoMode))
                            {
                                if (IsGearboxMode4K(gearboxMode))
                                {
                                    GearboxInputList[matchSetDefIndex].EnableMatchSetDef = true;
                                }
                                else
                                {
                                    GearboxInputList[matchSetDefIndex].EnableMatchSetDef = false;
                                }
                            }
                            else
                            {
                                // Outside the 1080p A-frame and quad-link cases, a 4K gearbox mode
                                // disables the control and a non-4K one enables it.
                                if (IsGearboxMode4K(gearboxMode))
                                {
                                    GearboxInputList[matchSetDefIndex].EnableMatchSetDef = false;
                                }
                                else
                                {
                                    GearboxInputList[matchSetDefIndex].EnableMatchSetDef = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes newBoardIndex the current video board and brings the state that depends on it into
        /// line. CurrentVideoBoard is set first because the checkbox loop, the BoardType lookup and
        /// the MasterConvConfigModels lookup all read it. newBoardIndex has to be a valid index
        /// into BoardType and MasterConvConfigModels, since neither lookup is guarded. FilterLists
        /// runs last, after the board type and model have changed.
        /// </summary>
        public void UpdateVideoBoardChecked(int newBoardIndex)
        {
            CurrentVideoBoard = newBoardIndex;

            // check the checkbox that corresponds to the current Video Board selected.
            for (int i = 0; i < IsVideoBoardChecked.Count; i++)
            {
                // One checkbox flag is true when the index is in range: with four boards and index
                // 2 the flags become false, false, true, false. An index at or beyond
                // IsVideoBoardChecked.Count leaves every flag false.
                IsVideoBoardChecked[i] = (CurrentVideoBoard == i) ? true : false;
            }

            // Update the board type.
            CurrentBoardType = BoardType[CurrentVideoBoard];


            // Update the currently selected I/P board.
            MasterConvConfigModel = MasterConvConfigModels[CurrentVideoBoard];

            // The LUT file name is refreshed only for an output board with HDR enabled and a
            // BoardIndex of at least 1. The BoardIndex > 0 test keeps BoardIndex - 1 from going
            // negative, so BoardIndex 1 reads the LUT selection of GearboxOutputList[0].
            if (MasterConvConfigModel.BoardIndex > 0 && MasterConvConfigModel.IsOutput && IsHDREnabled == true)
            {
                // LUTSelection is an unsigned value taken from the output list entry one position
                // before BoardIndex, and it is passed unchanged to UpdateLutFileName.
                uint LutSelection = GearboxOutputList[MasterConvConfigModel.BoardIndex - 1].LUTSelection;

                UpdateLutFileName(LutSelection);
                
            }

            

            // The page instance is checked for null below; when it is null the tab selection is
            // left untouched.
            var clsIO = Pages.EngSetup.ModIO.IOConfig.GetInstance();

            // The selected tab falls back to the mode tab in two cases. One is when the crop/matte
            // tab is selected for a board that is not an embedded audio board. The other is when
            // the board is an embedded audio board, its crop/matte tab is not visible and the HDR
            // tab is not selected. In every other case the current tab is kept.
            if (clsIO != null && ((clsIO.InputOutputTabControl.SelectedItem == clsIO.InputOutputCropMatte &&
                CurrentBoardType != ePhysicalResourceState.EmbeddedAudioBoard) ||
                (CurrentBoardType == ePhysicalResourceState.EmbeddedAudioBoard && !clsIO.InputOutputCropMatte.IsVisible
                && !clsIO.HDR_Tab.IsSelected)))
            {
                // Only SelectedItem changes here; the tab items and their visibility are left as
                // they are.
                clsIO.InputOutputTabControl.SelectedItem = clsIO.InputOutputMode;

            }
            

            // Bulk configuration is only ever hidden here. It is collapsed unless the board is a
            // time code inserter with a non-null BNC, and in that case it keeps its current
            // visibility rather than being shown.
            if (CurrentBoardType != ePhysicalResourceState.TimeCodeInserter || MasterConvConfigModel.BNC == null)
            {
                BulkConfigVisibility = Visibility.Collapsed;
            }

            // The HDR bulk-config panel is collapsed on every board change, whatever the board
            // type.
            BulkConfigHDR_Visibility = Visibility.Collapsed;
            // FilterLists is called once CurrentBoardType and MasterConvConfigModel hold the new
            // board's values.
            FilterLists();

        }

        /// <summary>
        /// Command handler for a board change. The argument is turned into text and parsed as an
        /// Int32, so both a boxed int 3 and the string "3" select board 3.
        /// </summary>
        private void ExecuteChangeVideoBoardCmd(object currBoard)
        {
            // The starting 0 is overwritten by TryParse either way and is never passed on, since a
            // failed parse returns early.
            int currentBoardValue = 0;

            // Text that does not parse, such as "abc", ends the command with no change to any
            // board state.
            if (!Int32.TryParse(currBoard.ToString(), out currentBoardValue))
            {
                return;
            }

            // A parsed number is passed on without a range test, so the index rules of
            // UpdateVideoBoardChecked apply to it.
            UpdateVideoBoardChecked(currentBoardValue);
        }


    }
}
