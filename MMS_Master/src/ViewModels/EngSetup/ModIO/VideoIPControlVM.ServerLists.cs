/*
 * Writes unsaved IP stream settings held in the view model's row lists (ListOfIPLists) into the
 * frame's device configuration lists, for the menu page selected by ListNumber. For each page,
 * UpdateServerLists chooses which device lists to write. It calls UpdateList once for the 16x8
 * range of rows and once for the 8x4 range, passing the two other stream kinds as linked lists so
 * their rows at the same index can be written together with the active one. UpdateList and
 * UpdateSFPList walk rows from startIndex up to lengthOfList, convert the row strings to device
 * integers, call the device list setters at zero-based positions, and then clear each row's save
 * marks; neither writes anything unless IsConnected is true and the target list's ItemList is not
 * null. The SFP page writes all six stream lists, both SFP lists, the board config, static routes
 * and NMOS mode in one pass.
 */
using MMS_Master.Models;
using MMS_Master.Models.EngSetup;
using MMS_Master.Pages;
using System;
using System.Net;
using System.Windows.Controls;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class VideoIPControlVM : IPControlVMBase
    {
        #region Private Methods
        /// <summary>
        /// Dispatches on the menu page. Each case pairs a 16x8 call, covering rows from 0 up to the
        /// 16x8 count, with an 8x4 call, covering rows from the 8x4 start index up to the 16x8 plus
        /// 8x4 count, so both board types share one row list. In _frameIPLists, entries 0 to 5 are
        /// the 16x8 video in, video out, audio in, audio out, anc in and anc out lists, 6 to 11 are
        /// the same order for 8x4, and 12 and 13 are the 16x8 and 8x4 video output stream 2 lists.
        /// A page value without a case writes nothing.
        /// </summary>
        private void UpdateServerLists()
        {
            // Called before the lists are refreshed; any value it returns is discarded here.
            Is16x8Board();
            // The page number is also passed to UpdateList as activeTab, so the code relies on the
            // stream pages being numbered 0 to 5 in the order video input, video output, audio
            // input, audio output, anc input, anc output, matching the tab checks in UpdateList.
            MenuIPLists type = (MenuIPLists)ListNumber;
            // Runs before any write, so the _frameIPLists and _frameIPListsSFP entries read below
            // are taken after the refresh.
            RefreshFrameLists(type);

            // Every case writes the 16x8 range before the 8x4 range, because the clearing of the
            // filtered rows in UpdateList happens only in the call with a non-zero start index.
            switch (type)
            {
                // Video input is active; the audio input and anc input rows at the same index are
                // linked, with OtherOffset1 and OtherOffset2 as their row list numbers.
                case MenuIPLists.VideoInput:
                    // Start 0 with the 16x8 input count as the end: for 8 inputs, rows 0 to 7 go
                    // to device positions 0 to 7.
                    UpdateList(SystemResources.Frame.ListCollection.IPInputConfigVideo16x8, _frameIPLists[0], ListNumber,
                        SystemResources.Frame.ListCollection.IPInputConfigAudio16x8, _frameIPLists[2], OtherOffset1,
                        SystemResources.Frame.ListCollection.IPInputConfigAnc16x8, _frameIPLists[4], OtherOffset2, 0, SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8);
                    // The 8x4 pass runs from startIndex8x4Input up to the sum of both input
                    // counts. For example, with startIndex 8 and an end of 12, rows 8 to 11 go to
                    // positions 0 to 3 in the 8x4 lists.
                    UpdateList(SystemResources.Frame.ListCollection.IPInputConfigVideo8x4, _frameIPLists[6], ListNumber,
                        SystemResources.Frame.ListCollection.IPInputConfigAudio8x4, _frameIPLists[8], OtherOffset1,
                        SystemResources.Frame.ListCollection.IPInputConfigAnc8x4, _frameIPLists[10], OtherOffset2, startIndex8x4Input,
                            SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4);
                    break;
                // Video output first writes stream 1 for both board types, with the usual linked
                // audio and anc lists.
                case MenuIPLists.VideoOutput:
                    UpdateList(SystemResources.Frame.ListCollection.IPOutputConfigVideo16x8, _frameIPLists[1], ListNumber,
                        SystemResources.Frame.ListCollection.IPOutputConfigAudio16x8, _frameIPLists[3], OtherOffset1,
                        SystemResources.Frame.ListCollection.IPOutputConfigAnc16x8, _frameIPLists[5], OtherOffset2, 0, SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8);
                    UpdateList(SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4, _frameIPLists[7], ListNumber,
                        SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4, _frameIPLists[9], OtherOffset1,
                        SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4, _frameIPLists[11], OtherOffset2, startIndex8x4Output,
                            SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4);
                    // Then stream 2: activeTab is fixed at 1 and isStream1 is false, which sends
                    // every row down the Stream2 branch of UpdateList. Only each row's Stream2
                    // values reach lists 12 and 13, and the linked lists passed here are not
                    // written in that branch.
                    UpdateList(SystemResources.Frame.ListCollection.IPOutputConfigVideo16x8_Str2, _frameIPLists[12], 1,
                        SystemResources.Frame.ListCollection.IPOutputConfigAudio16x8, _frameIPLists[3], OtherOffset1,
                        SystemResources.Frame.ListCollection.IPOutputConfigAnc16x8, _frameIPLists[5], OtherOffset2, 0,
                            SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8, false);
                    // Same stream 2 write for the 8x4 rows, using the 8x4 output start and the
                    // summed output count.
                    UpdateList(SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4_Str2, _frameIPLists[13], 1,
                        SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4, _frameIPLists[9], OtherOffset1,
                        SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4, _frameIPLists[11], OtherOffset2, startIndex8x4Output,
                            SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4, false);
                    break;
                // Audio input is active, with video input and anc input as the linked rows;
                // compared with the video case, the audio and video device lists trade places.
                case MenuIPLists.AudioInput:
                    UpdateList(SystemResources.Frame.ListCollection.IPInputConfigAudio16x8, _frameIPLists[2], ListNumber,
                        SystemResources.Frame.ListCollection.IPInputConfigVideo16x8, _frameIPLists[0], OtherOffset1,
                        SystemResources.Frame.ListCollection.IPInputConfigAnc16x8, _frameIPLists[4], OtherOffset2, 0, SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8);
                    UpdateList(SystemResources.Frame.ListCollection.IPInputConfigAudio8x4, _frameIPLists[8], ListNumber,
                        SystemResources.Frame.ListCollection.IPInputConfigVideo8x4, _frameIPLists[6], OtherOffset1,
                        SystemResources.Frame.ListCollection.IPInputConfigAnc8x4, _frameIPLists[10], OtherOffset2, startIndex8x4Input,
                            SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4);
                    break;
                // Audio output mirrors audio input using the output lists and output counts.
                case MenuIPLists.AudioOutput:
                    UpdateList(SystemResources.Frame.ListCollection.IPOutputConfigAudio16x8, _frameIPLists[3], ListNumber,
                        SystemResources.Frame.ListCollection.IPOutputConfigVideo16x8, _frameIPLists[1], OtherOffset1,
                        SystemResources.Frame.ListCollection.IPOutputConfigAnc16x8, _frameIPLists[5], OtherOffset2, 0, SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8);
                    UpdateList(SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4, _frameIPLists[9], ListNumber,
                        SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4, _frameIPLists[7], OtherOffset1,
                        SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4, _frameIPLists[11], OtherOffset2, startIndex8x4Output,
                            SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4);
                    break;
                // Anc input is active, with video input and audio input linked.
                case MenuIPLists.AncInput:
                    UpdateList(SystemResources.Frame.ListCollection.IPInputConfigAnc16x8, _frameIPLists[4], ListNumber,
                        SystemResources.Frame.ListCollection.IPInputConfigVideo16x8, _frameIPLists[0], OtherOffset1,
                        SystemResources.Frame.ListCollection.IPInputConfigAudio16x8, _frameIPLists[2], OtherOffset2, 0, SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8);
                    UpdateList(SystemResources.Frame.ListCollection.IPInputConfigAnc8x4, _frameIPLists[10], ListNumber,
                        SystemResources.Frame.ListCollection.IPInputConfigVideo8x4, _frameIPLists[6], OtherOffset1,
                        SystemResources.Frame.ListCollection.IPInputConfigAudio8x4, _frameIPLists[8], OtherOffset2, startIndex8x4Input,
                            SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4);
                    break;
                // Anc output is active, with video output and audio output linked.
                case MenuIPLists.AncOutput:
                    UpdateList(SystemResources.Frame.ListCollection.IPOutputConfigAnc16x8, _frameIPLists[5], ListNumber,
                        SystemResources.Frame.ListCollection.IPOutputConfigVideo16x8, _frameIPLists[1], OtherOffset1,
                        SystemResources.Frame.ListCollection.IPOutputConfigAudio16x8, _frameIPLists[3], OtherOffset2, 0, SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8);
                    UpdateList(SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4, _frameIPLists[11], ListNumber,
                        SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4, _frameIPLists[7], OtherOffset1,
                        SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4, _frameIPLists[9], OtherOffset2, startIndex8x4Output,
                            SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4);
                    break;
                // The SFP page does not use OtherOffset1 or OtherOffset2. It calls UpdateList for
                // all six stream tabs with literal row list numbers 0 to 5: video, then audio,
                // then anc, each with input before output and 16x8 before 8x4.
                case MenuIPLists.SFP:
                    // Each call clears the marks of the rows it writes and, when it writes them,
                    // of both linked rows, so the audio and anc calls further down act on the
                    // marks as left by the video calls.
                    UpdateList(SystemResources.Frame.ListCollection.IPInputConfigVideo16x8, _frameIPLists[0], 0,
                        SystemResources.Frame.ListCollection.IPInputConfigAudio16x8, _frameIPLists[2], 2,
                        SystemResources.Frame.ListCollection.IPInputConfigAnc16x8, _frameIPLists[4], 4, 0, SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8);
                    UpdateList(SystemResources.Frame.ListCollection.IPInputConfigVideo8x4, _frameIPLists[6], 0,
                        SystemResources.Frame.ListCollection.IPInputConfigAudio8x4, _frameIPLists[8], 2,
                        SystemResources.Frame.ListCollection.IPInputConfigAnc8x4, _frameIPLists[10], 4, startIndex8x4Input,
                            SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4);
                    UpdateList(SystemResources.Frame.ListCollection.IPOutputConfigVideo16x8, _frameIPLists[1], 1,
                        SystemResources.Frame.ListCollection.IPOutputConfigAudio16x8, _frameIPLists[3], 3,
                        SystemResources.Frame.ListCollection.IPOutputConfigAnc16x8, _frameIPLists[5], 5, 0, SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8);
                    UpdateList(SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4, _frameIPLists[7], 1,
                        SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4, _frameIPLists[9], 3,
                        SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4, _frameIPLists[11], 5, startIndex8x4Output,
                            SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4);

                    // Audio rows are written next, with video and anc as the linked lists.
                    UpdateList(SystemResources.Frame.ListCollection.IPInputConfigAudio16x8, _frameIPLists[2], 2,
                        SystemResources.Frame.ListCollection.IPInputConfigVideo16x8, _frameIPLists[0], 0,
                        SystemResources.Frame.ListCollection.IPInputConfigAnc16x8, _frameIPLists[4], 4, 0, SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8);
                    UpdateList(SystemResources.Frame.ListCollection.IPInputConfigAudio8x4, _frameIPLists[8], 2,
                        SystemResources.Frame.ListCollection.IPInputConfigVideo8x4, _frameIPLists[6], 0,
                        SystemResources.Frame.ListCollection.IPInputConfigAnc8x4, _frameIPLists[10], 4, startIndex8x4Input,
                            SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4);
                    UpdateList(SystemResources.Frame.ListCollection.IPOutputConfigAudio16x8, _frameIPLists[3], 3,
                        SystemResources.Frame.ListCollection.IPOutputConfigVideo16x8, _frameIPLists[1], 1,
                        SystemResources.Frame.ListCollection.IPOutputConfigAnc16x8, _frameIPLists[5], 5, 0, SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8);
                    UpdateList(SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4, _frameIPLists[9], 3,
                        SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4, _frameIPLists[7], 1,
                        SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4, _frameIPLists[11], 5, startIndex8x4Output,
                            SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4);

                    // Anc rows are written last, with video and audio linked.
                    UpdateList(SystemResources.Frame.ListCollection.IPInputConfigAnc16x8, _frameIPLists[4], 4,
                        SystemResources.Frame.ListCollection.IPInputConfigVideo16x8, _frameIPLists[0], 0,
                        SystemResources.Frame.ListCollection.IPInputConfigAudio16x8, _frameIPLists[2], 2, 0, SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8);
                    UpdateList(SystemResources.Frame.ListCollection.IPInputConfigAnc8x4, _frameIPLists[10], 4,
                        SystemResources.Frame.ListCollection.IPInputConfigVideo8x4, _frameIPLists[6], 0,
                        SystemResources.Frame.ListCollection.IPInputConfigAudio8x4, _frameIPLists[8], 2, startIndex8x4Input,
                            SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4);
                    UpdateList(SystemResources.Frame.ListCollection.IPOutputConfigAnc16x8, _frameIPLists[5], 5,
                        SystemResources.Frame.ListCollection.IPOutputConfigVideo16x8, _frameIPLists[1], 1,
                        SystemResources.Frame.ListCollection.IPOutputConfigAudio16x8, _frameIPLists[3], 3, 0, SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8);
                    UpdateList(SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4, _frameIPLists[11], 5,
                        SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4, _frameIPLists[7], 1,
                        SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4, _frameIPLists[9], 3, startIndex8x4Output,
                            SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4);

                    // The board config lists go through an object cast and "as", so a
                    // ListCollection entry of another type reaches UpdateSFPBoardConfigList as
                    // null. The second argument is 0 for 16x8 and num16x8Boards for 8x4.
                    UpdateSFPBoardConfigList((object)SystemResources.Frame.ListCollection.IPSFPBoardConfig16x8 as Devices.ListIPSFPBoardConfig, 0);
                    UpdateSFPBoardConfigList((object)SystemResources.Frame.ListCollection.IPSFPBoardConfig8x4 as Devices.ListIPSFPBoardConfig, num16x8Boards);

                    // SFP network settings use ListNumber itself as the row list index, with the
                    // same 16x8 then 8x4 split at startIndex8x4SFP.
                    UpdateSFPList(SystemResources.Frame.ListCollection.IPSFPConfig16x8, _frameIPListsSFP[0], ListNumber, 0,
                            SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP16x8);
                    UpdateSFPList(SystemResources.Frame.ListCollection.IPSFPConfig8x4, _frameIPListsSFP[1], ListNumber, startIndex8x4SFP,
                            SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP8x4);

                    // Static routes and NMOS mode are updated only after all the lists above have
                    // been written.
                    UpdateStaticRoutesList();
                    UpdateBoardNMOSMode();
                    break;
            }

        }

        /// <summary>
        /// Writes the unsaved rows of the active tab in the range from startIndex up to but not
        /// including lengthOfList into ipList, at position index minus startIndex. When such a row
        /// has an unsaved mark in IsSaved slots 1 to 3, it also writes the rows at the same index
        /// in the linked tabs into ipList1 or ipList2. Tabs 0 and 1 are video, 2 and 3 are audio,
        /// and 4 and 5 are anc. With tab 1 and isStream1 false, the Stream2 values of the video
        /// output rows are used instead. lengthOfList is an exclusive end row, not a count.
        /// </summary>
        private void UpdateList(Devices.IItemList itemList, Devices.ListIPIOConfig ipList, int activeTab,
            Devices.IItemList itemList1, Devices.ListIPIOConfig ipList1, int linkedTab1,
            Devices.IItemList itemList2, Devices.ListIPIOConfig ipList2, int linkedTab2, int startIndex, int lengthOfList, bool isStream1 = true)
        {
            // Without a connection nothing is written and no mark is cleared, so edits stay marked
            // for a later call.
            if (IsConnected)
            {
                // This check covers ipList only; ipList1 and ipList2 are used as passed.
                if (ipList.ItemList != null)
                {
                    var ipIOList = ipList;

                    // If startIndex is equal to or above lengthOfList, the body never runs. The
                    // device position index minus startIndex cannot go negative, and
                    // Convert.ToUInt16 throws OverflowException above 65535.
                    for (int index = startIndex; index < lengthOfList; index++)
                    {
                        // ipIOList is reset for every row because the linked writes below point it
                        // at ipList1 or ipList2.
                        ipIOList = ipList;
                        // This branch handles stream 2 of video output and never touches the
                        // linked tabs.
                        if (activeTab == 1 && !isStream1)//if the active tab is output stream 2
                        {
                            // Stream2 has its own unsaved flag and marks, separate from the row's
                            // stream 1 fields.
                            if (ListOfIPLists[activeTab][index].Stream2.HasUnsavedValue == true)
                            {
                                // IPAddress.Parse throws on a null or malformed address string,
                                // and Convert.ToUInt16 throws on a value such as port 70000.
                                // Either one ends the loop, leaving earlier rows written and
                                // cleared and later rows still marked.
                                ipIOList.SetIPIOConfigItem(Convert.ToUInt16(index - startIndex),
                                     ConvertVideoModeToUint(ListOfIPLists[activeTab][index].Stream2.Mode),
                                     Convert.ToUInt16(ListOfIPLists[activeTab][index].Stream2.PayloadType),
                                     ListOfIPLists[activeTab][index].Stream2.IsST20227Enabled,
                                     Convert.ToUInt16(ListOfIPLists[activeTab][index].Stream2.SFPIndex),
                                     ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[activeTab][index].Stream2.IPAddressPrimary)),
                                        ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[activeTab][index].Stream2.IPAddressSecondary)),
                                        Convert.ToUInt16(ListOfIPLists[activeTab][index].Stream2.UDPPortPrimary),
                                        Convert.ToUInt16(ListOfIPLists[activeTab][index].Stream2.UDPPortSecondary),
                                        ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[activeTab][index].Stream2.IGMPv3SSMPrimary)),
                                        ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[activeTab][index].Stream2.IGMPv3SSMSecondary)));
                            }

                            // Stream2 marks are cleared for every row in range, whether or not the
                            // row had anything unsaved.
                            ListOfIPLists[activeTab][index].Stream2.ClearIsSaved();
                        }
                        else
                        {
                            // Rows without unsaved values are skipped, including their linked rows
                            // at the same index.
                            if (ListOfIPLists[activeTab][index].HasUnsavedValue == true)
                            {
                                // The mode encoding is chosen by the active tab's kind; all other
                                // fields are sent the same way in every branch.
                                if (activeTab == 2 || activeTab == 3)//if it's audio input or audio output tab
                                {
                                    // Audio sends Mode as its plain number, while video modes go
                                    // through ConvertVideoModeToUint.
                                    ipIOList.SetIPIOConfigItem(Convert.ToUInt16(index - startIndex),
                                        Convert.ToUInt16(ListOfIPLists[activeTab][index].Mode),
                                        Convert.ToUInt16(ListOfIPLists[activeTab][index].PayloadType),
                                        ListOfIPLists[activeTab][index].IsST20227Enabled,
                                        Convert.ToUInt16(ListOfIPLists[activeTab][index].SFPIndex),
                                        ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[activeTab][index].IPAddressPrimary)),
                                        ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[activeTab][index].IPAddressSecondary)),
                                        Convert.ToUInt16(ListOfIPLists[activeTab][index].UDPPortPrimary),
                                        Convert.ToUInt16(ListOfIPLists[activeTab][index].UDPPortSecondary),
                                        ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[activeTab][index].IGMPv3SSMPrimary)),
                                        ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[activeTab][index].IGMPv3SSMSecondary)));
                                }
                                else if (activeTab == 4 || activeTab == 5)//if it's anc input or anc output tab
                                {
                                    // Anc rows always send mode 1, whatever their Mode property
                                    // holds.
                                    ipIOList.SetIPIOConfigItem(Convert.ToUInt16(index - startIndex),
                                        (ushort)1,
                                        Convert.ToUInt16(ListOfIPLists[activeTab][index].PayloadType),
                                        ListOfIPLists[activeTab][index].IsST20227Enabled,
                                        Convert.ToUInt16(ListOfIPLists[activeTab][index].SFPIndex),
                                        ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[activeTab][index].IPAddressPrimary)),
                                        ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[activeTab][index].IPAddressSecondary)),
                                        Convert.ToUInt16(ListOfIPLists[activeTab][index].UDPPortPrimary),
                                        Convert.ToUInt16(ListOfIPLists[activeTab][index].UDPPortSecondary),
                                        ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[activeTab][index].IGMPv3SSMPrimary)),
                                        ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[activeTab][index].IGMPv3SSMSecondary)));
                                }
                                else if (activeTab == 0 || (activeTab == 1 && isStream1))//if it's video input or video output tab && stream1
                                {
                                    // Video input rows and video output stream 1 rows convert
                                    // their mode with ConvertVideoModeToUint.
                                    ipIOList.SetIPIOConfigItem(Convert.ToUInt16(index - startIndex),
                                        ConvertVideoModeToUint(ListOfIPLists[activeTab][index].Mode),
                                        Convert.ToUInt16(ListOfIPLists[activeTab][index].PayloadType),
                                        ListOfIPLists[activeTab][index].IsST20227Enabled,
                                        Convert.ToUInt16(ListOfIPLists[activeTab][index].SFPIndex),
                                        ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[activeTab][index].IPAddressPrimary)),
                                        ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[activeTab][index].IPAddressSecondary)),
                                        Convert.ToUInt16(ListOfIPLists[activeTab][index].UDPPortPrimary),
                                        Convert.ToUInt16(ListOfIPLists[activeTab][index].UDPPortSecondary),
                                        ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[activeTab][index].IGMPv3SSMPrimary)),
                                        ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[activeTab][index].IGMPv3SSMSecondary)));
                                }
                                // The condition reduces to: slot 1, slot 2 or slot 3 of the row's
                                // IsSaved marks equals STR_Unsaved. For example, slots 1 and 2
                                // saved with slot 3 unsaved gives true, so the linked rows are
                                // written as well; all three saved gives false.
                                if (!(ListOfIPLists[activeTab][index].IsSaved[1].CompareTo(STR_Unsaved) != 0 && ListOfIPLists[activeTab][index].IsSaved[2].CompareTo(STR_Unsaved) != 0)
                                    || ListOfIPLists[activeTab][index].IsSaved[3].CompareTo(STR_Unsaved) == 0)
                                {
                                    // Audio, anc and video are separate groups, and each if/else
                                    // writes at most one linked tab, checking linkedTab1 before
                                    // linkedTab2. In the SFP calls, where the tabs are literals,
                                    // exactly the two groups of the linked kinds write.
                                    if (linkedTab1 == 2 || linkedTab1 == 3)
                                    {
                                        ipIOList = ipList1;
                                        ipIOList.SetIPIOConfigItem(Convert.ToUInt16(index - startIndex),
                                            Convert.ToUInt16(ListOfIPLists[linkedTab1][index].Mode),
                                            Convert.ToUInt16(ListOfIPLists[linkedTab1][index].PayloadType),
                                            ListOfIPLists[linkedTab1][index].IsST20227Enabled,
                                            Convert.ToUInt16(ListOfIPLists[linkedTab1][index].SFPIndex),
                                            ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[linkedTab1][index].IPAddressPrimary)),
                                            ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[linkedTab1][index].IPAddressSecondary)),
                                            Convert.ToUInt16(ListOfIPLists[linkedTab1][index].UDPPortPrimary),
                                            Convert.ToUInt16(ListOfIPLists[linkedTab1][index].UDPPortSecondary),
                                            ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[linkedTab1][index].IGMPv3SSMPrimary)),
                                            ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[linkedTab1][index].IGMPv3SSMSecondary)));
                                    }
                                    else if (linkedTab2 == 2 || linkedTab2 == 3)
                                    {
                                        ipIOList = ipList2;
                                        ipIOList.SetIPIOConfigItem(Convert.ToUInt16(index - startIndex),
                                            Convert.ToUInt16(ListOfIPLists[linkedTab2][index].Mode),
                                            Convert.ToUInt16(ListOfIPLists[linkedTab2][index].PayloadType),
                                            ListOfIPLists[linkedTab2][index].IsST20227Enabled,
                                            Convert.ToUInt16(ListOfIPLists[linkedTab2][index].SFPIndex),
                                            ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[linkedTab2][index].IPAddressPrimary)),
                                            ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[linkedTab2][index].IPAddressSecondary)),
                                            Convert.ToUInt16(ListOfIPLists[linkedTab2][index].UDPPortPrimary),
                                            Convert.ToUInt16(ListOfIPLists[linkedTab2][index].UDPPortSecondary),
                                            ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[linkedTab2][index].IGMPv3SSMPrimary)),
                                            ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[linkedTab2][index].IGMPv3SSMSecondary)));
                                    }
                                    // Linked anc rows also send a fixed mode of 1.
                                    if (linkedTab1 == 4 || linkedTab1 == 5)//if it's anc input or anc output tab
                                    {
                                        ipIOList = ipList1;
                                        ipIOList.SetIPIOConfigItem(Convert.ToUInt16(index - startIndex),
                                            (ushort)1,
                                            Convert.ToUInt16(ListOfIPLists[linkedTab1][index].PayloadType),
                                            ListOfIPLists[linkedTab1][index].IsST20227Enabled,
                                            Convert.ToUInt16(ListOfIPLists[linkedTab1][index].SFPIndex),
                                            ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[linkedTab1][index].IPAddressPrimary)),
                                            ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[linkedTab1][index].IPAddressSecondary)),
                                            Convert.ToUInt16(ListOfIPLists[linkedTab1][index].UDPPortPrimary),
                                            Convert.ToUInt16(ListOfIPLists[linkedTab1][index].UDPPortSecondary),
                                            ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[linkedTab1][index].IGMPv3SSMPrimary)),
                                            ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[linkedTab1][index].IGMPv3SSMSecondary)));
                                    }
                                    else if (linkedTab2 == 4 || linkedTab2 == 5)//if it's anc input or anc output tab
                                    {
                                        ipIOList = ipList2;
                                        ipIOList.SetIPIOConfigItem(Convert.ToUInt16(index - startIndex),
                                            (ushort)1,
                                            Convert.ToUInt16(ListOfIPLists[linkedTab2][index].PayloadType),
                                            ListOfIPLists[linkedTab2][index].IsST20227Enabled,
                                            Convert.ToUInt16(ListOfIPLists[linkedTab2][index].SFPIndex),
                                            ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[linkedTab2][index].IPAddressPrimary)),
                                            ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[linkedTab2][index].IPAddressSecondary)),
                                            Convert.ToUInt16(ListOfIPLists[linkedTab2][index].UDPPortPrimary),
                                            Convert.ToUInt16(ListOfIPLists[linkedTab2][index].UDPPortSecondary),
                                            ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[linkedTab2][index].IGMPv3SSMPrimary)),
                                            ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[linkedTab2][index].IGMPv3SSMSecondary)));
                                    }

                                    // Linked video rows read the row's own Mode, not Stream2, and
                                    // convert it with ConvertVideoModeToUint.
                                    if (linkedTab1 == 0 || linkedTab1 == 1)//if it's video input or video output tab
                                    {
                                        ipIOList = ipList1;
                                        ipIOList.SetIPIOConfigItem(Convert.ToUInt16(index - startIndex),
                                            ConvertVideoModeToUint(ListOfIPLists[linkedTab1][index].Mode),
                                            Convert.ToUInt16(ListOfIPLists[linkedTab1][index].PayloadType),
                                            ListOfIPLists[linkedTab1][index].IsST20227Enabled,
                                            Convert.ToUInt16(ListOfIPLists[linkedTab1][index].SFPIndex),
                                            ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[linkedTab1][index].IPAddressPrimary)),
                                            ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[linkedTab1][index].IPAddressSecondary)),
                                            Convert.ToUInt16(ListOfIPLists[linkedTab1][index].UDPPortPrimary),
                                            Convert.ToUInt16(ListOfIPLists[linkedTab1][index].UDPPortSecondary),
                                            ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[linkedTab1][index].IGMPv3SSMPrimary)),
                                            ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[linkedTab1][index].IGMPv3SSMSecondary)));
                                    }
                                    else if (linkedTab2 == 0 || linkedTab2 == 1)//if it's video input or video output tab
                                    {
                                        ipIOList = ipList2;
                                        ipIOList.SetIPIOConfigItem(Convert.ToUInt16(index - startIndex),
                                            ConvertVideoModeToUint(ListOfIPLists[linkedTab2][index].Mode),
                                            Convert.ToUInt16(ListOfIPLists[linkedTab2][index].PayloadType),
                                            ListOfIPLists[linkedTab2][index].IsST20227Enabled,
                                            Convert.ToUInt16(ListOfIPLists[linkedTab2][index].SFPIndex),
                                            ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[linkedTab2][index].IPAddressPrimary)),
                                            ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[linkedTab2][index].IPAddressSecondary)),
                                            Convert.ToUInt16(ListOfIPLists[linkedTab2][index].UDPPortPrimary),
                                            Convert.ToUInt16(ListOfIPLists[linkedTab2][index].UDPPortSecondary),
                                            ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[linkedTab2][index].IGMPv3SSMPrimary)),
                                            ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[linkedTab2][index].IGMPv3SSMSecondary)));
                                    }

                                    // Both linked rows are cleared even if only one of the groups
                                    // above wrote anything.
                                    ListOfIPLists[linkedTab1][index].ClearIsSaved();
                                    ListOfIPLists[linkedTab2][index].ClearIsSaved();
                                }

                                // The active row is cleared last, after its marks have been read
                                // by the condition above.
                                ListOfIPLists[activeTab][index].ClearIsSaved();
                            }
                        }
                    }

                    // A call with a non-zero startIndex (the 8x4 calls pass their 8x4 start, the
                    // 16x8 calls pass 0) also clears every row of VideoIOIPListFiltered, stream 1
                    // or Stream2 to match isStream1.
                    if (startIndex != 0)
                    {
                        if (isStream1)
                        {
                            for (int i = 0; i < VideoIOIPListFiltered.Count; i++)
                            {
                                VideoIOIPListFiltered[i].ClearIsSaved();
                            }
                        }
                        else
                        {
                            for (int i = 0; i < VideoIOIPListFiltered.Count; i++)
                            {
                                VideoIOIPListFiltered[i].Stream2.ClearIsSaved();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes SFP network settings for the unsaved rows of ListOfIPLists[activeTab] in the
        /// range from startIndex up to but not including lengthOfList into ipList, at position
        /// index minus startIndex. It sends the primary and secondary address, subnet mask and
        /// gateway, each parsed from a dotted string and packed by ConvertIPtoUint. There are no
        /// linked tabs, and rows without unsaved values keep their marks.
        /// </summary>
        private void UpdateSFPList(Devices.IItemList itemList, Devices.ListIPSFPConfig ipList, int activeTab, int startIndex, int lengthOfList)
        {
            // When disconnected, or when ItemList is null, nothing is written or cleared.
            if (IsConnected)
            {
                if (ipList.ItemList != null)
                {
                    var ipIOList = ipList;
                    // For example, with startIndex 4 and lengthOfList 6, rows 4 and 5 go to device
                    // positions 0 and 1.
                    for (int index = startIndex; index < lengthOfList; index++)
                    {
                        if (ListOfIPLists[activeTab][index].HasUnsavedValue == true)
                        {
                            // A null or malformed address, mask or gateway string makes
                            // IPAddress.Parse throw, stopping the loop at that row with its marks
                            // intact.
                            ipIOList.SetIPSFPConfigItem(Convert.ToUInt16(index - startIndex),
                                ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[activeTab][index].IPAddressPrimary)),
                                ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[activeTab][index].IPAddressSecondary)),
                                ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[activeTab][index].SubnetMaskPrimary)),
                                ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[activeTab][index].SubnetMaskSecondary)),
                                ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[activeTab][index].GatewayPrimary)),
                                ConvertIPtoUint(IPAddress.Parse(ListOfIPLists[activeTab][index].GatewaySecondary)));

                            // Marks are cleared only after the write call has returned.
                            ListOfIPLists[activeTab][index].ClearIsSaved();
                        }
                    }
                    // As in UpdateList, a non-zero startIndex also clears every row of
                    // VideoIOSFPListFiltered.
                    if (startIndex != 0)
                    {
                        for (int i = 0; i < VideoIOSFPListFiltered.Count; i++)
                        {
                            VideoIOSFPListFiltered[i].ClearIsSaved();
                        }
                    }
                }
            }
        }
        #endregion
    }
}
