/*
 * Drives the board-level display of the 8x4 IP control page: which IP list is shown, which board's
 * slice of it is shown, and the bracket flags that group rows in fours. Command handlers parse a
 * mode or board index from the command parameter, set the check flags and labels, then call
 * UpdateIPBoardListDisplays. That method has GetListNumber turn the check flags into a list number
 * 0–6 and rebuilds the filtered collection for the current board. A board change loads that
 * board's SFP, DHCP and version entries into the active properties and also passes the index to
 * IOConfigVM.Instance. Update4KBrackets writes the same bracket flags into a list and its two
 * correlated lists, so the rows line up across those lists.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows;
using System.Xaml;
using CsLib;
using MMS_Master.Models.EngSetup;
using MMS_Master.Pages;
using MMS_Master.Properties;
using SharedEnums;
 
namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class ModIP8x4ControlVM : IPControlVMBase
    {

        /// <summary>
        /// Sets or clears the four bracket flags on each entry of the aligned group of four that
        /// contains systemIndex, in list listNum and in its two correlated lists. A group starts at
        /// a multiple of 4, and the entry at position p = index % 4 gets only the flag for its
        /// position: 0 Top, 1 UpperCenter, 2 LowerCenter, 3 Bottom. Calling it with any index of a
        /// group gives the same result. Every member of the group must exist in all three lists, or
        /// the collection indexer throws ArgumentOutOfRangeException.
        /// </summary>
        private void Update4KBrackets(string modeText, int systemIndex, int listNum)
        {
            // Group size for the bracket layout. The branches below use it only to find the
            // index's position in its group, while the flag tests use a literal 4, so the two
            // values must stay equal.
            int numStreams = 4;  // # of IP streams a receiver can take in
            // List 0 (video inputs in the table further down) is paired with lists 2 and 4. Any
            // other listNum is paired with 3 and 5, the lists the table gives as correlated with
            // video outputs.
            int otherList1 = listNum == 0 ? 2 : 3;
            int otherList2 = listNum == 0 ? 4 : 5;

            // Both branches write the same twelve entries: four indices in each of three lists.
            // The mode only decides whether each entry gets its positional flag or all four flags
            // go false, so leaving a 4K or TICO mode clears the whole group and not just the
            // touched row.
            if (IsModeTICOOr4K2110(modeText))
            {
                // Set brackets for current index out of 4 rows.
                ListOfIPLists[listNum][systemIndex].IsTopBracketVisible = systemIndex % 4 == 0;
                ListOfIPLists[listNum][systemIndex].IsUpperCenterBracketVisible = systemIndex % 4 == 1;
                ListOfIPLists[listNum][systemIndex].IsLowerCenterBracketVisible = systemIndex % 4 == 2;
                ListOfIPLists[listNum][systemIndex].IsBottomBracketVisible = systemIndex % 4 == 3;

                // Set corresponding correlated lists.
                ListOfIPLists[otherList1][systemIndex].IsTopBracketVisible = systemIndex % 4 == 0;
                ListOfIPLists[otherList1][systemIndex].IsUpperCenterBracketVisible = systemIndex % 4 == 1;
                ListOfIPLists[otherList1][systemIndex].IsLowerCenterBracketVisible = systemIndex % 4 == 2;
                ListOfIPLists[otherList1][systemIndex].IsBottomBracketVisible = systemIndex % 4 == 3;
                ListOfIPLists[otherList2][systemIndex].IsTopBracketVisible = systemIndex % 4 == 0;
                ListOfIPLists[otherList2][systemIndex].IsUpperCenterBracketVisible = systemIndex % 4 == 1;
                ListOfIPLists[otherList2][systemIndex].IsLowerCenterBracketVisible = systemIndex % 4 == 2;
                ListOfIPLists[otherList2][systemIndex].IsBottomBracketVisible = systemIndex % 4 == 3;

                // Index corresponds to first out of 4 rows, fill out remainder of bracket mapping.
                if (systemIndex % numStreams == 0)
                {
                    // Position 0: j = 1..3 reaches the other three members. For example,
                    // systemIndex 8 also writes 9, 10 and 11, giving Top on 8, UpperCenter on 9,
                    // LowerCenter on 10 and Bottom on 11.
                    for (int j = 1; j < numStreams; j++)
                    {
                        // Set brackets for next 3 rows.
                        ListOfIPLists[listNum][systemIndex + j].IsTopBracketVisible = ((systemIndex + j) % 4 == 0);
                        ListOfIPLists[listNum][systemIndex + j].IsUpperCenterBracketVisible = ((systemIndex + j) % 4 == 1);
                        ListOfIPLists[listNum][systemIndex + j].IsLowerCenterBracketVisible = ((systemIndex + j) % 4 == 2);
                        ListOfIPLists[listNum][systemIndex + j].IsBottomBracketVisible = ((systemIndex + j) % 4 == 3);

                        // Set corresponding correlated lists.
                        ListOfIPLists[otherList1][systemIndex + j].IsTopBracketVisible = ((systemIndex + j) % 4 == 0);
                        ListOfIPLists[otherList1][systemIndex + j].IsUpperCenterBracketVisible = ((systemIndex + j) % 4 == 1);
                        ListOfIPLists[otherList1][systemIndex + j].IsLowerCenterBracketVisible = ((systemIndex + j) % 4 == 2);
                        ListOfIPLists[otherList1][systemIndex + j].IsBottomBracketVisible = ((systemIndex + j) % 4 == 3);
                        ListOfIPLists[otherList2][systemIndex + j].IsTopBracketVisible = ((systemIndex + j) % 4 == 0);
                        ListOfIPLists[otherList2][systemIndex + j].IsUpperCenterBracketVisible = ((systemIndex + j) % 4 == 1);
                        ListOfIPLists[otherList2][systemIndex + j].IsLowerCenterBracketVisible = ((systemIndex + j) % 4 == 2);
                        ListOfIPLists[otherList2][systemIndex + j].IsBottomBracketVisible = ((systemIndex + j) % 4 == 3);
                    }
                }

                // Index corresponds to second out of 4 rows, fill out first in row and remainder of bracket mapping.
                else if (systemIndex % numStreams == 1)
                {
                    // Set brackets for first in row.
                    ListOfIPLists[listNum][systemIndex - 1].IsTopBracketVisible = ((systemIndex - 1) % 4 == 0);
                    // Position 1: the group start is systemIndex - 1, written here. The loop below
                    // then uses k = 1..2 for the last two members, so systemIndex 5 writes 4, then
                    // 6 and 7.
                    ListOfIPLists[listNum][systemIndex - 1].IsUpperCenterBracketVisible = ((systemIndex - 1) % 4 == 1);
                    ListOfIPLists[listNum][systemIndex - 1].IsLowerCenterBracketVisible = ((systemIndex - 1) % 4 == 2);
                    ListOfIPLists[listNum][systemIndex - 1].IsBottomBracketVisible = ((systemIndex - 1) % 4 == 3);

                    // Set corresponding correlated lists.
                    ListOfIPLists[otherList1][systemIndex - 1].IsTopBracketVisible = ((systemIndex - 1) % 4 == 0);
                    ListOfIPLists[otherList1][systemIndex - 1].IsUpperCenterBracketVisible = ((systemIndex - 1) % 4 == 1);
                    ListOfIPLists[otherList1][systemIndex - 1].IsLowerCenterBracketVisible = ((systemIndex - 1) % 4 == 2);
                    ListOfIPLists[otherList1][systemIndex - 1].IsBottomBracketVisible = ((systemIndex - 1) % 4 == 3);
                    ListOfIPLists[otherList2][systemIndex - 1].IsTopBracketVisible = ((systemIndex - 1) % 4 == 0);
                    ListOfIPLists[otherList2][systemIndex - 1].IsUpperCenterBracketVisible = ((systemIndex - 1) % 4 == 1);
                    ListOfIPLists[otherList2][systemIndex - 1].IsLowerCenterBracketVisible = ((systemIndex - 1) % 4 == 2);
                    ListOfIPLists[otherList2][systemIndex - 1].IsBottomBracketVisible = ((systemIndex - 1) % 4 == 3);

                    // Set brackets for remaining in row.
                    for (int k = 1; k < numStreams - 1; k++)
                    {
                        // Set brackets for next 2 in row.
                        ListOfIPLists[listNum][systemIndex + k].IsTopBracketVisible = ((systemIndex + k) % 4 == 0);
                        // k stops at numStreams - 2, because position 1 has only two members after
                        // it.
                        ListOfIPLists[listNum][systemIndex + k].IsUpperCenterBracketVisible = ((systemIndex + k) % 4 == 1);
                        ListOfIPLists[listNum][systemIndex + k].IsLowerCenterBracketVisible = ((systemIndex + k) % 4 == 2);
                        ListOfIPLists[listNum][systemIndex + k].IsBottomBracketVisible = ((systemIndex + k) % 4 == 3);

                        // Set corresponding correlated lists.
                        ListOfIPLists[otherList1][systemIndex + k].IsTopBracketVisible = ((systemIndex + k) % 4 == 0);
                        ListOfIPLists[otherList1][systemIndex + k].IsUpperCenterBracketVisible = ((systemIndex + k) % 4 == 1);
                        ListOfIPLists[otherList1][systemIndex + k].IsLowerCenterBracketVisible = ((systemIndex + k) % 4 == 2);
                        ListOfIPLists[otherList1][systemIndex + k].IsBottomBracketVisible = ((systemIndex + k) % 4 == 3);
                        ListOfIPLists[otherList2][systemIndex + k].IsTopBracketVisible = ((systemIndex + k) % 4 == 0);
                        ListOfIPLists[otherList2][systemIndex + k].IsUpperCenterBracketVisible = ((systemIndex + k) % 4 == 1);
                        ListOfIPLists[otherList2][systemIndex + k].IsLowerCenterBracketVisible = ((systemIndex + k) % 4 == 2);
                        ListOfIPLists[otherList2][systemIndex + k].IsBottomBracketVisible = ((systemIndex + k) % 4 == 3);
                    }
                }

                // Index corresponds to third out of 4 rows, fill out remainder of row, first in second row, remainder of mapping.
                else if (systemIndex % numStreams == 2)
                {
                    // Set brackets for first in second row.
                    ListOfIPLists[listNum][systemIndex + 1].IsTopBracketVisible = ((systemIndex + 1) % 4 == 0);
                    // Position 2: the only later member is systemIndex + 1, which gets the Bottom
                    // flag. The loop below uses m = 1..2 to walk back to the two earlier members,
                    // so systemIndex 6 writes 7, then 5 and 4.
                    ListOfIPLists[listNum][systemIndex + 1].IsUpperCenterBracketVisible = ((systemIndex + 1) % 4 == 1);
                    ListOfIPLists[listNum][systemIndex + 1].IsLowerCenterBracketVisible = ((systemIndex + 1) % 4 == 2);
                    ListOfIPLists[listNum][systemIndex + 1].IsBottomBracketVisible = ((systemIndex + 1) % 4 == 3);

                    // Set corresponding correlated lists.
                    ListOfIPLists[otherList1][systemIndex + 1].IsTopBracketVisible = ((systemIndex + 1) % 4 == 0);
                    ListOfIPLists[otherList1][systemIndex + 1].IsUpperCenterBracketVisible = ((systemIndex + 1) % 4 == 1);
                    ListOfIPLists[otherList1][systemIndex + 1].IsLowerCenterBracketVisible = ((systemIndex + 1) % 4 == 2);
                    ListOfIPLists[otherList1][systemIndex + 1].IsBottomBracketVisible = ((systemIndex + 1) % 4 == 3);
                    ListOfIPLists[otherList2][systemIndex + 1].IsTopBracketVisible = ((systemIndex + 1) % 4 == 0);
                    ListOfIPLists[otherList2][systemIndex + 1].IsUpperCenterBracketVisible = ((systemIndex + 1) % 4 == 1);
                    ListOfIPLists[otherList2][systemIndex + 1].IsLowerCenterBracketVisible = ((systemIndex + 1) % 4 == 2);
                    ListOfIPLists[otherList2][systemIndex + 1].IsBottomBracketVisible = ((systemIndex + 1) % 4 == 3);

                    // Set brackets for remaining in first row.
                    for (int m = 1; m < numStreams - 1; m++)
                    {
                        // Set brackets for previous 2 rows.
                        ListOfIPLists[listNum][systemIndex - m].IsTopBracketVisible = ((systemIndex - m) % 4 == 0);
                        // systemIndex - 2 is the group start here, so m never reaches an index
                        // below the group.
                        ListOfIPLists[listNum][systemIndex - m].IsUpperCenterBracketVisible = ((systemIndex - m) % 4 == 1);
                        ListOfIPLists[listNum][systemIndex - m].IsLowerCenterBracketVisible = ((systemIndex - m) % 4 == 2);
                        ListOfIPLists[listNum][systemIndex - m].IsBottomBracketVisible = ((systemIndex - m) % 4 == 3);

                        // Set corresponding correlated lists.
                        ListOfIPLists[otherList1][systemIndex - m].IsTopBracketVisible = ((systemIndex - m) % 4 == 0);
                        ListOfIPLists[otherList1][systemIndex - m].IsUpperCenterBracketVisible = ((systemIndex - m) % 4 == 1);
                        ListOfIPLists[otherList1][systemIndex - m].IsLowerCenterBracketVisible = ((systemIndex - m) % 4 == 2);
                        ListOfIPLists[otherList1][systemIndex - m].IsBottomBracketVisible = ((systemIndex - m) % 4 == 3);
                        ListOfIPLists[otherList2][systemIndex - m].IsTopBracketVisible = ((systemIndex - m) % 4 == 0);
                        ListOfIPLists[otherList2][systemIndex - m].IsUpperCenterBracketVisible = ((systemIndex - m) % 4 == 1);
                        ListOfIPLists[otherList2][systemIndex - m].IsLowerCenterBracketVisible = ((systemIndex - m) % 4 == 2);
                        ListOfIPLists[otherList2][systemIndex - m].IsBottomBracketVisible = ((systemIndex - m) % 4 == 3);
                    }
                }

                // Index corresponds to fourth out of 4 rows, fill out remainder of row.
                else
                {
                    // Set brackets for remaining 3 in row.
                    for (int n = 0; n < numStreams; n++)
                    {
                        // Set brackets for previous 3 rows.
                        ListOfIPLists[listNum][systemIndex - n].IsTopBracketVisible = ((systemIndex - n) % 4 == 0);
                        // Position 3: n starts at 0, so this loop rewrites systemIndex itself with
                        // the value already set above, then the three entries before it. For
                        // systemIndex 11 it writes 11, 10, 9 and 8.
                        ListOfIPLists[listNum][systemIndex - n].IsUpperCenterBracketVisible = ((systemIndex - n) % 4 == 1);
                        ListOfIPLists[listNum][systemIndex - n].IsLowerCenterBracketVisible = ((systemIndex - n) % 4 == 2);
                        ListOfIPLists[listNum][systemIndex - n].IsBottomBracketVisible = ((systemIndex - n) % 4 == 3);

                        // Set corresponding correlated lists.
                        ListOfIPLists[otherList1][systemIndex - n].IsTopBracketVisible = ((systemIndex - n) % 4 == 0);
                        ListOfIPLists[otherList1][systemIndex - n].IsUpperCenterBracketVisible = ((systemIndex - n) % 4 == 1);
                        ListOfIPLists[otherList1][systemIndex - n].IsLowerCenterBracketVisible = ((systemIndex - n) % 4 == 2);
                        ListOfIPLists[otherList1][systemIndex - n].IsBottomBracketVisible = ((systemIndex - n) % 4 == 3);
                        ListOfIPLists[otherList2][systemIndex - n].IsTopBracketVisible = ((systemIndex - n) % 4 == 0);
                        ListOfIPLists[otherList2][systemIndex - n].IsUpperCenterBracketVisible = ((systemIndex - n) % 4 == 1);
                        ListOfIPLists[otherList2][systemIndex - n].IsLowerCenterBracketVisible = ((systemIndex - n) % 4 == 2);
                        ListOfIPLists[otherList2][systemIndex - n].IsBottomBracketVisible = ((systemIndex - n) % 4 == 3);
                    }
                }
            }
            
            // Mode is not set to 4k or TICO, set all to hide brackets
            else
            {
                // Clearing path: it walks the same group as the 4K/TICO path but sets every flag
                // false, so no member of the group keeps a bracket in any of the three lists.
                ListOfIPLists[listNum][systemIndex].IsTopBracketVisible = false;
                ListOfIPLists[listNum][systemIndex].IsUpperCenterBracketVisible = false;
                ListOfIPLists[listNum][systemIndex].IsLowerCenterBracketVisible = false;
                ListOfIPLists[listNum][systemIndex].IsBottomBracketVisible = false;

                // Set corresponding correlated lists.
                ListOfIPLists[otherList1][systemIndex].IsTopBracketVisible = false;
                ListOfIPLists[otherList1][systemIndex].IsUpperCenterBracketVisible = false;
                ListOfIPLists[otherList1][systemIndex].IsLowerCenterBracketVisible = false;
                ListOfIPLists[otherList1][systemIndex].IsBottomBracketVisible = false;
                ListOfIPLists[otherList2][systemIndex].IsTopBracketVisible = false;
                ListOfIPLists[otherList2][systemIndex].IsUpperCenterBracketVisible = false;
                ListOfIPLists[otherList2][systemIndex].IsLowerCenterBracketVisible = false;
                ListOfIPLists[otherList2][systemIndex].IsBottomBracketVisible = false;

                // Index corresponds to first out of 4 rows, fill out remainder of bracket mapping.
                if (systemIndex % numStreams == 0)
                {
                    // The index ranges match the 4K branch: +1..+3 at position 0, -1 and +1..+2 at
                    // position 1, +1 and -1..-2 at position 2, and 0..-3 at position 3.
                    for (int j = 1; j < numStreams; j++)
                    {
                        // Set brackets for next 3 rows.
                        ListOfIPLists[listNum][systemIndex + j].IsTopBracketVisible = false;
                        ListOfIPLists[listNum][systemIndex + j].IsUpperCenterBracketVisible = false;
                        ListOfIPLists[listNum][systemIndex + j].IsLowerCenterBracketVisible = false;
                        ListOfIPLists[listNum][systemIndex + j].IsBottomBracketVisible = false;

                        // Set corresponding correlated lists.
                        ListOfIPLists[otherList1][systemIndex + j].IsTopBracketVisible = false;
                        ListOfIPLists[otherList1][systemIndex + j].IsUpperCenterBracketVisible = false;
                        ListOfIPLists[otherList1][systemIndex + j].IsLowerCenterBracketVisible = false;
                        ListOfIPLists[otherList1][systemIndex + j].IsBottomBracketVisible = false;
                        ListOfIPLists[otherList2][systemIndex + j].IsTopBracketVisible = false;
                        ListOfIPLists[otherList2][systemIndex + j].IsUpperCenterBracketVisible = false;
                        ListOfIPLists[otherList2][systemIndex + j].IsLowerCenterBracketVisible = false;
                        ListOfIPLists[otherList2][systemIndex + j].IsBottomBracketVisible = false;
                    }
                }

                // Index corresponds to second out of 4 rows, fill out first in row and remainder of bracket mapping.
                else if (systemIndex % numStreams == 1)
                {
                    // Set brackets for first in row.
                    ListOfIPLists[listNum][systemIndex - 1].IsTopBracketVisible = false;
                    ListOfIPLists[listNum][systemIndex - 1].IsUpperCenterBracketVisible = false;
                    ListOfIPLists[listNum][systemIndex - 1].IsLowerCenterBracketVisible = false;
                    ListOfIPLists[listNum][systemIndex - 1].IsBottomBracketVisible = false;

                    // Set corresponding correlated lists.
                    ListOfIPLists[otherList1][systemIndex - 1].IsTopBracketVisible = false;
                    ListOfIPLists[otherList1][systemIndex - 1].IsUpperCenterBracketVisible = false;
                    ListOfIPLists[otherList1][systemIndex - 1].IsLowerCenterBracketVisible = false;
                    ListOfIPLists[otherList1][systemIndex - 1].IsBottomBracketVisible = false;
                    ListOfIPLists[otherList2][systemIndex - 1].IsTopBracketVisible = false;
                    ListOfIPLists[otherList2][systemIndex - 1].IsUpperCenterBracketVisible = false;
                    ListOfIPLists[otherList2][systemIndex - 1].IsLowerCenterBracketVisible = false;
                    ListOfIPLists[otherList2][systemIndex - 1].IsBottomBracketVisible = false;

                    // Set brackets for remaining in row.
                    for (int k = 1; k < numStreams - 1; k++)
                    {
                        // Set brackets for next 2 in row.
                        ListOfIPLists[listNum][systemIndex + k].IsTopBracketVisible = false;
                        ListOfIPLists[listNum][systemIndex + k].IsUpperCenterBracketVisible = false;
                        ListOfIPLists[listNum][systemIndex + k].IsLowerCenterBracketVisible = false;
                        ListOfIPLists[listNum][systemIndex + k].IsBottomBracketVisible = false;

                        // Set corresponding correlated lists.
                        ListOfIPLists[otherList1][systemIndex + k].IsTopBracketVisible = false;
                        ListOfIPLists[otherList1][systemIndex + k].IsUpperCenterBracketVisible = false;
                        ListOfIPLists[otherList1][systemIndex + k].IsLowerCenterBracketVisible = false;
                        ListOfIPLists[otherList1][systemIndex + k].IsBottomBracketVisible = false;
                        ListOfIPLists[otherList2][systemIndex + k].IsTopBracketVisible = false;
                        ListOfIPLists[otherList2][systemIndex + k].IsUpperCenterBracketVisible = false;
                        ListOfIPLists[otherList2][systemIndex + k].IsLowerCenterBracketVisible = false;
                        ListOfIPLists[otherList2][systemIndex + k].IsBottomBracketVisible = false;
                    }
                }

                // Index corresponds to third out of 4 rows, fill out remainder of row, first in second row, remainder of mapping.
                else if (systemIndex % numStreams == 2)
                {
                    // Set brackets for first in second row.
                    ListOfIPLists[listNum][systemIndex + 1].IsTopBracketVisible = false;
                    ListOfIPLists[listNum][systemIndex + 1].IsUpperCenterBracketVisible = false;
                    ListOfIPLists[listNum][systemIndex + 1].IsLowerCenterBracketVisible = false;
                    ListOfIPLists[listNum][systemIndex + 1].IsBottomBracketVisible = false;

                    // Set corresponding correlated lists.
                    ListOfIPLists[otherList1][systemIndex + 1].IsTopBracketVisible = false;
                    ListOfIPLists[otherList1][systemIndex + 1].IsUpperCenterBracketVisible = false;
                    ListOfIPLists[otherList1][systemIndex + 1].IsLowerCenterBracketVisible = false;
                    ListOfIPLists[otherList1][systemIndex + 1].IsBottomBracketVisible = false;
                    ListOfIPLists[otherList2][systemIndex + 1].IsTopBracketVisible = false;
                    ListOfIPLists[otherList2][systemIndex + 1].IsUpperCenterBracketVisible = false;
                    ListOfIPLists[otherList2][systemIndex + 1].IsLowerCenterBracketVisible = false;
                    ListOfIPLists[otherList2][systemIndex + 1].IsBottomBracketVisible = false;

                    // Set brackets for remaining in first row.
                    for (int m = 1; m < numStreams - 1; m++)
                    {
                        // Set brackets for previous 2 rows.
                        ListOfIPLists[listNum][systemIndex - m].IsTopBracketVisible = false;
                        ListOfIPLists[listNum][systemIndex - m].IsUpperCenterBracketVisible = false;
                        ListOfIPLists[listNum][systemIndex - m].IsLowerCenterBracketVisible = false;
                        ListOfIPLists[listNum][systemIndex - m].IsBottomBracketVisible = false;

                        // Set corresponding correlated lists.
                        ListOfIPLists[otherList1][systemIndex - m].IsTopBracketVisible = false;
                        ListOfIPLists[otherList1][systemIndex - m].IsUpperCenterBracketVisible = false;
                        ListOfIPLists[otherList1][systemIndex - m].IsLowerCenterBracketVisible = false;
                        ListOfIPLists[otherList1][systemIndex - m].IsBottomBracketVisible = false;
                        ListOfIPLists[otherList2][systemIndex - m].IsTopBracketVisible = false;
                        ListOfIPLists[otherList2][systemIndex - m].IsUpperCenterBracketVisible = false;
                        ListOfIPLists[otherList2][systemIndex - m].IsLowerCenterBracketVisible = false;
                        ListOfIPLists[otherList2][systemIndex - m].IsBottomBracketVisible = false;
                    }
                }

                // Index corresponds to fourth out of 4 rows, fill out remainder of row.
                else
                {
                    // Set brackets for remaining 3 in row.
                    for (int n = 0; n < numStreams; n++)
                    {
                        // Set brackets for previous 3 rows.
                        ListOfIPLists[listNum][systemIndex - n].IsTopBracketVisible = false;
                        ListOfIPLists[listNum][systemIndex - n].IsUpperCenterBracketVisible = false;
                        ListOfIPLists[listNum][systemIndex - n].IsLowerCenterBracketVisible = false;
                        ListOfIPLists[listNum][systemIndex - n].IsBottomBracketVisible = false;

                        // Set corresponding correlated lists.
                        ListOfIPLists[otherList1][systemIndex - n].IsTopBracketVisible = false;
                        ListOfIPLists[otherList1][systemIndex - n].IsUpperCenterBracketVisible = false;
                        ListOfIPLists[otherList1][systemIndex - n].IsLowerCenterBracketVisible = false;
                        ListOfIPLists[otherList1][systemIndex - n].IsBottomBracketVisible = false;
                        ListOfIPLists[otherList2][systemIndex - n].IsTopBracketVisible = false;
                        ListOfIPLists[otherList2][systemIndex - n].IsUpperCenterBracketVisible = false;
                        ListOfIPLists[otherList2][systemIndex - n].IsLowerCenterBracketVisible = false;
                        ListOfIPLists[otherList2][systemIndex - n].IsBottomBracketVisible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Switches the page between outputs (parameter 1), SFPs (2) and inputs (any other number,
        /// including 0). The parameter's text must parse as an unsigned integer; a negative number
        /// or a word leaves every setting unchanged. Each branch sets the check flags that
        /// GetListNumber reads, relabels the shared fields, and moves the selection to the first
        /// item of the current board. The lists are then refiltered.
        /// </summary>
        private void ExecuteChangeIPDisplayCmd(Object strMode)
        {
            uint uintMode = 0;
            if (!UInt32.TryParse(strMode.ToString(), out uintMode))
            {
                return;
            }

            if (uintMode == 1)
            {
                ApplySettingsText = "Apply Settings";

                // The outputs and inputs branches hide both board SFP choosers, while the SFP
                // branch leaves their visibility as it was.
                IsBoardSfpStreamModeChooserVisible = Visibility.Hidden;
                IsBoardSFPSpeedChooserVisible = Visibility.Hidden;

                // Exactly one of the three check flags ends up true in each branch. GetListNumber
                // depends on inputs and outputs both being false when SFPs is checked, which keeps
                // list 6 from being overwritten.
                IsCheckedOutputs = true;
                IsCheckedInputs = false;
                IsCheckedSFPs = false;
                IsInputOrOutput = true;

                // The label properties are shared between modes. The field labelled UDP port here
                // is labelled subnet mask in SFP mode, and the IGMPv3 SSM field becomes the
                // gateway field.
                SystemInputOutputLabel = Resources.MOD_IO_IP_CONFIG_SYSTEM_OUTPUT;
                BoardInputOutputLabel = Resources.MOD_IO_IP_CONFIG_BOARD_OUTPUT;
                UDPPortSubnetMaskLabel = Resources.MOD_IO_IP_CONFIG_UDP_PORT;
                IpLabel = Resources.MOD_IO_IP_CONFIG_TRANSMIT_IP;

                IsSystemInputOutputVisible = Visibility.Visible;
                IsBoardInputOutputVisible = Visibility.Visible;
                IsModeVisible = Visibility.Visible;
                // Outputs hide the IGMPv3 SSM/gateway field and leave its label as it was.
                IsIGMPv3SSMVisible = Visibility.Hidden;

                VideoIOKnobTitle = "Output";
                VideoIOKnobValueMax = ResourceModel.NumberOfPhysicalOutputID;

                // Selects the current board's first item, counting from 1. Board b covers items
                // b*n+1 through (b+1)*n, the same window FilterLists keeps. If n were 4 outputs
                // per board, board 2 would select item 9.
                SelectedSystemIndex = (currentVideoBoard * numOutputsPer8x4Board) + 1;
            }
            else if (uintMode == 2)
            {
                // SFP mode uses "Apply All Settings" and leaves the system and board input/output
                // labels alone, because those fields are hidden here.
                ApplySettingsText = "Apply All Settings";

                IsCheckedSFPs = true;
                IsCheckedInputs = false;
                IsCheckedOutputs = false;
                IsInputOrOutput = false;
                
                IpLabel = Resources.MOD_IO_IP_CONFIG_LOCAL_IP;
                UDPPortSubnetMaskLabel = Resources.MOD_IO_IP_CONFIG_SUBNET_MASK;
                IGMPv3SSMGatewayLabel = Resources.MOD_IO_IP_CONFIG_GATEWAY;                
                IsSystemInputOutputVisible = Visibility.Hidden;
                IsBoardInputOutputVisible = Visibility.Hidden;
                IsModeVisible = Visibility.Hidden;
                IsIGMPv3SSMVisible = Visibility.Visible;
                VideoIOKnobTitle = "SFP";
                VideoIOKnobValueMax = ResourceModel.NumberOfVideoIOSFP8x4;

                // SFP selection uses the per-board SFP count, so board 1 starts just after board
                // 0's last SFP.
                SelectedSystemIndex = (currentVideoBoard * numSFPsPer8x4Board) + 1;
            }
            else
            {
                // Any parsed value other than 1 or 2 lands here and shows inputs.
                ApplySettingsText = "Apply Settings";

                IsBoardSfpStreamModeChooserVisible = Visibility.Hidden;
                IsBoardSFPSpeedChooserVisible = Visibility.Hidden;

                IsCheckedInputs = true;
                IsCheckedOutputs = false;
                IsCheckedSFPs = false;
                IsInputOrOutput = true;

                SystemInputOutputLabel = Resources.MOD_IO_IP_CONFIG_SYSTEM_INPUT;
                BoardInputOutputLabel = Resources.MOD_IO_IP_CONFIG_BOARD_INPUT;
                // Inputs restore the IGMPv3 SSM label on the field that SFP mode uses for the
                // gateway.
                IGMPv3SSMGatewayLabel = Resources.MOD_IO_IP_CONFIG_IGMPV3SSM;
                IpLabel = Resources.MOD_IO_IP_CONFIG_RECEIVE_IP;
                UDPPortSubnetMaskLabel = Resources.MOD_IO_IP_CONFIG_UDP_PORT;

                IsSystemInputOutputVisible = Visibility.Visible;
                IsBoardInputOutputVisible = Visibility.Visible;
                IsModeVisible = Visibility.Visible;
                IsIGMPv3SSMVisible = Visibility.Visible;

                VideoIOKnobTitle = "Input";
                VideoIOKnobValueMax = ResourceModel.NumberOfBNCs;

                // Only the inputs branch sets the two list scroll visibilities; the other modes
                // leave them as they were.
                VideoIOSFPListScrollVisibility = Visibility.Visible;
                VideoIOIPListScrollVisibility = Visibility.Visible;


                SelectedSystemIndex = (currentVideoBoard * numInputsPer8x4Board) + 1;
            }

            // Refiltering comes first, so the shown list matches the new check flags before the
            // selection is updated against it. FilterLists also calls UpdateSelectedIndex, so for
            // input and output lists that update runs twice.
            UpdateIPBoardListDisplays();
            UpdateSelectedIndex();
        }

        /// <summary>
        /// Chooses the stream type shown: 1 is audio, 2 is ancillary and any other unsigned number
        /// is video. A parameter that does not parse as uint changes nothing. GetListNumber
        /// combines the flags set here with the inputs/outputs flags to pick one of lists 0–5.
        /// </summary>
        private void ExecuteChangeIPSettingModeCmd(Object strMode)
        {
            uint uintMode = 0;
            if (!UInt32.TryParse(strMode.ToString(), out uintMode))
            {
                return;
            }

            if (uintMode == 1)
            {
                // This is audio
                IsCheckedAudio = true;
                IsCheckedVideo = false;
                IsCheckedAncillary = false;
                // IsCheckedVideoOrAudio is true for audio and video and false only for ancillary.
                IsCheckedVideoOrAudio = true;

                // This method only collapses mode choosers: audio collapses the video chooser,
                // ancillary collapses both and video collapses the audio one. None is made visible
                // here.
                IsVideoModeChooserVisible = Visibility.Collapsed;
            }
            else if (uintMode == 2)
            {
                // This is ancillary
                IsCheckedAncillary = true;
                IsCheckedVideo = false;
                IsCheckedAudio = false;
                IsCheckedVideoOrAudio = false;

                IsVideoModeChooserVisible = Visibility.Collapsed;
                IsAudioModeChooserVisible = Visibility.Collapsed;
            }
            else
            {

                // This is video
                IsCheckedVideo = true;
                IsCheckedAudio = false;
                IsCheckedAncillary = false;
                IsCheckedVideoOrAudio = true;

                IsAudioModeChooserVisible = Visibility.Collapsed;
            }

            // Refilters so the display switches to the list for the new stream type on the current
            // board. The only selection update is the one inside FilterLists, which runs for input
            // and output lists.
            UpdateIPBoardListDisplays();
        }

        /// <summary>
        /// Makes newBoardIndex the current board. It marks only that board's entry in
        /// IsVideoBoardChecked and loads the board's version, SFP and DHCP values into the active
        /// properties. It then resets the selection to the board's first item, refilters and
        /// reapplies grey-out. newBoardIndex must be a valid index into BoardVersion, SFPMode,
        /// SFPSpeed, DHCPMode and their saved-flag arrays. If IsVideoBoardChecked is null, nothing
        /// changes, not even the current board.
        /// </summary>
        public void UpdateVideoBoardChecked(int newBoardIndex)
        {
            if (IsVideoBoardChecked == null)
                return;

            // An index outside IsVideoBoardChecked leaves every entry false, although the
            // assignments below still use it.
            for (int i = 0; i < IsVideoBoardChecked.Count; ++i)
            {
                IsVideoBoardChecked[i] = newBoardIndex == i;
            }

            // The selected board is the board now shown, which the SFP and DHCP edits write to.
            selectedVideoBoard = newBoardIndex;
            currentVideoBoard = newBoardIndex;

            // The Active and IsSaved properties are reloaded from the per-board arrays on each
            // board change. Values set only on those properties are replaced at the next switch.
            ActiveBoardVersion = BoardVersion[currentVideoBoard];           

            ActiveSFPMode = SFPMode[currentVideoBoard];
            ActiveSFPSpeed = SFPSpeed[currentVideoBoard];

            IsSavedSpeed = SFPSpeedSaved[currentVideoBoard];
            IsSavedMode = SFPModeSaved[currentVideoBoard];


            ActiveDHCPMode = DHCPMode[currentVideoBoard];
            IsSavedDHCPMode = DHCPModeSaved[currentVideoBoard];

            // Uses the same first-item rule as ExecuteChangeIPDisplayCmd: the input count, then
            // the output count, and otherwise the SFP count per board.
            if (IsCheckedInputs)
            {
                SelectedSystemIndex = (currentVideoBoard * numInputsPer8x4Board) + 1;
            }
            else if (IsCheckedOutputs)
            {
                SelectedSystemIndex = (currentVideoBoard * numOutputsPer8x4Board) + 1;
            }
            else
            {
                SelectedSystemIndex = (currentVideoBoard * numSFPsPer8x4Board) + 1;
            }

            UpdateIPBoardListDisplays();
            UpdateSelectedIndex();
            // Grey-out runs last, after refiltering, using the board's SFP mode converted from its
            // string form to the enum.
            GreyOutInputsOutputs(ConvertSFPModeStringToEnum(ActiveSFPMode), currentVideoBoard);
        }

        /// <summary>
        /// Parses the board index from the command parameter; text that is not an Int32 does
        /// nothing. It applies the index here first and then in IOConfigVM.Instance, so both view
        /// models show the same board.
        /// </summary>
        private void ExecuteChangeVideoBoardCmd(Object currBoard)
        {
            int boardIndex = 0;

            if (!Int32.TryParse(currBoard.ToString(), out boardIndex))
            {
                return;
            }

            UpdateVideoBoardChecked(boardIndex);

            IOConfigVM.Instance.UpdateVideoBoardChecked(boardIndex);
        }

        /*
            Possible settings determining a unique list (0 - 5), and number of items for each list:
            0. IsCheckedVideo   && IsCheckedInputs   Inputs   numInputsPer8x4Board   --> OtherOffset = 2 and 4
            1. IsCheckedVideo   && IsCheckedOutputs  Outputs  numOutputsPer8x4Board  --> OtherOffset = 3 and 5
            2. IsCheckedAudio   && IsCheckedInputs   Inputs   numInputsPer8x4Board   --> OtherOffset = 0 and 4
            3. IsCheckedAudio   && IsCheckedOutputs  Outputs  numOutputsPer8x4Board  --> OtherOffset = 1 and 5
            4. IsCheckedAncil   && IsCheckedInputs   Inputs   numInputsPer8x4Board   --> OtherOffset = 0 and 2
            5. IsCheckedAncil   && IsCheckedOutputs  Outputs  numOutputsPer8x4Board  --> OtherOffset = 1 and 3
            6. IsCheckedSFPs                         SFPs     numSFPsPer8x4Board      --> ... no offset
        */

        private void GetListNumber()
        {
            // Turns the check flags into ListNumber and the two correlated list numbers, following
            // the table above. The SFP test is not part of the else chain. List 6 stands only
            // because inputs and outputs are both false in SFP mode, so none of the later
            // assignments runs. With SFPs chosen, OtherOffset1 and OtherOffset2 keep their
            // previous values. If no inputs, outputs or SFP flag is set, ListNumber is unchanged.
            if (IsCheckedSFPs)
            {
                ListNumber = 6;
            }
            // Video takes precedence if more than one type flag is true, then audio; the final
            // else covers every other case.
            if (IsCheckedVideo)
            {
                if (IsCheckedInputs)
                {
                    OtherOffset1 = 2;
                    OtherOffset2 = 4;
                    ListNumber = 0;
                }
                else if (IsCheckedOutputs)
                {
                    OtherOffset1 = 3;
                    OtherOffset2 = 5;
                    ListNumber = 1;
                }
            }
            else if (IsCheckedAudio)
            {
                if (IsCheckedInputs)
                {
                    OtherOffset1 = 0;
                    OtherOffset2 = 4;
                    ListNumber = 2;
                }
                else if (IsCheckedOutputs)
                {
                    OtherOffset1 = 1;
                    OtherOffset2 = 5;
                    ListNumber = 3;
                }
            }
            else
            {
                // When neither video nor audio is checked, the code treats the choice as ancillary
                // and uses lists 4 and 5.
                if (IsCheckedInputs)
                {
                    OtherOffset1 = 0;
                    OtherOffset2 = 2;
                    ListNumber = 4;
                }
                else if (IsCheckedOutputs)
                {
                    OtherOffset1 = 1;
                    OtherOffset2 = 3;
                    ListNumber = 5;
                }
            }         
        }

        /// <summary>
        /// Recomputes ListNumber, then rebuilds the filtered view for the current board from that
        /// list. Even numbers 0, 2 and 4 are input lists and use the per-board input count. Odd
        /// numbers 1, 3 and 5 are output lists and use the output count. List 6 goes to the
        /// separate SFP collection.
        /// </summary>
        private void UpdateIPBoardListDisplays()
        {
            GetListNumber();

            switch (ListNumber)
            {
                case 0:
                case 2:
                case 4:
                    // Input and output lists both end up in ModIOIPListFiltered, so only one of
                    // them is on show at a time.
                    FilterLists(ListOfIPLists[ListNumber], numInputsPer8x4Board);
                    break;
                case 1:
                case 3:
                case 5:
                    FilterLists(ListOfIPLists[ListNumber], numOutputsPer8x4Board);
                    break;
                case 6:
                    FilterSFPLists(ListOfIPLists[ListNumber], numSFPsPer8x4Board);
                    break;
                // Any other ListNumber leaves both filtered collections as they were.
                default:
                    break;
            }
        }

        /// <summary>
        /// Replaces ModIOIPListFiltered with a new collection built from IPList, leaving IPList
        /// unchanged. It keeps the items whose SystemIndex falls in the current board's window,
        /// currentVideoBoard*n &lt; SystemIndex &lt;= (currentVideoBoard+1)*n. Here n is
        /// numInputsOutputs, the per-board count the caller passes.
        /// </summary>
        private void FilterLists(
            System.Collections.ObjectModel.ObservableCollection<VideoIPControlModel> IPList,
            int numInputsOutputs)
        {
            // Board 0 uses only an upper bound, so unlike the general window it also keeps items
            // whose SystemIndex is 0 or less.
            if (currentVideoBoard == 0)
            {
                ModIOIPListFiltered = new System.Collections.ObjectModel.ObservableCollection<VideoIPControlModel>(
                    IPList.Where(w => w.SystemIndex <= numInputsOutputs));
            }
            else
            {
                // Example with n = 8: board 1 keeps SystemIndex 9 through 16, and board 2 keeps 17
                // through 24. The selection set to board*n+1 is therefore the first item in this
                // window.
                ModIOIPListFiltered = new System.Collections.ObjectModel.ObservableCollection<VideoIPControlModel>(
                    IPList.Where(w => w.SystemIndex > (currentVideoBoard * numInputsOutputs) &&
                                        !(w.SystemIndex > ((currentVideoBoard + 1) * numInputsOutputs)))
                );
            }

            // The selection is updated against the new filtered list.
            UpdateSelectedIndex();
        }

        /// <summary>
        /// Applies the same board window as FilterLists, but to the SFP list, and writes the result
        /// to ModIOSFPListFiltered. It does not call UpdateSelectedIndex. ExecuteChangeIPDisplayCmd
        /// and UpdateVideoBoardChecked call it themselves after refiltering.
        /// </summary>
        private void FilterSFPLists(System.Collections.ObjectModel.ObservableCollection<VideoIPControlModel> IPList, int numSFPs)
        {
            // On board 0, every SFP entry numbered up to numSFPs is kept.
            if (currentVideoBoard == 0)
            {
                ModIOSFPListFiltered = new System.Collections.ObjectModel.ObservableCollection<VideoIPControlModel>(
                    IPList.Where(w => w.SystemIndex <= numSFPs));
            }
            else
            {
                // If numSFPs were 2, board 3 would keep SystemIndex 7 and 8.
                ModIOSFPListFiltered = new System.Collections.ObjectModel.ObservableCollection<VideoIPControlModel>(
                    IPList.Where(w => w.SystemIndex > (currentVideoBoard * numSFPs) &&
                                        !(w.SystemIndex > ((currentVideoBoard + 1) * numSFPs)))
                );
            }
        }
    }
}
