/*
 * Reacts to the frame's ListReady events for the IP input and output lists of the 16x8 and 8x4
 * boards, the second video output streams and the SFP board configuration lists. Each list handler
 * first refreshes its frame lists by kind, then passes fixed numbers to OnIPListReady: the frame
 * list slot, the page list number, the loaded flag and the board start index. Rows of both board
 * types land in the same page lists, while frame slots 0-5 serve the 16x8 lists, 6-11 the 8x4
 * lists and 12-13 the second streams.
 */
using System;
using LogNut;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    /// <summary>
    /// ListReady handlers of the IP lists. A full list (empty EventArgs) loads the unsaved
    /// buffer of that list once per visit, as the SFP handlers do; a single changed item refreshes
    /// its row only. Loaded flags: 0-5 the 16x8 lists, 6 SFP, 7 SFP 8x4, 8 and 9 the SFP board
    /// lists, 10 static routes, 11-16 the 8x4 lists, 17 and 18 the second video output streams.
    /// </summary>
    public partial class VideoIPControlVM
    {
        /// <summary>
        /// Delegates of the 16x8, second-stream and SFP board subscriptions; the 8x4 list delegates
        /// are declared with the other members.
        /// </summary>
        private EventHandler gearboxHandler;
        private EventHandler IOBoardStatusListHandler_16x8;
        private EventHandler VideoIPInput16x8ListReadyHandler;
        private EventHandler VideoIPOutput16x8ListReadyHandler;
        private EventHandler AudioIPInput16x8ListReadyHandler;
        private EventHandler AudioIPOutput16x8ListReadyHandler;
        private EventHandler AncIPInput16x8ListReadyHandler;
        private EventHandler AncIPOutput16x8ListReadyHandler;
        private EventHandler VideoIPOutput16x8_Str2ListReadyHandler;
        private EventHandler VideoIPOutput8x4_Str2ListReadyHandler;
        private EventHandler SFP16x8ListReadyHandler;
        private EventHandler SFPBoard16x8ListReadyHandler;
        private EventHandler SFPBoard8x4ListReadyHandler;
        private EventHandler StaticRoutesListReadyHandler;

        /// <summary>
        /// Loads buffer listNum once per visit (not on the first entry to the menu) or refreshes
        /// the one item carried by e.
        /// </summary>
        private void OnIPListReady(EventArgs e, Devices.IItemList itemList, int frameSlot, int listNum, int loadedFlag, int startIndex, bool isStream1 = true)
        {
            // Reference comparison with EventArgs.Empty: that instance means a whole list, and any
            // other argument is taken as one changed item.
            if (e == System.EventArgs.Empty)
            {
                // The flag is set only after LoadBuffer, so a repeated full-list event skips the
                // load; on the first entry to the menu nothing loads and the flag stays false.
                if (!firstTimeInMenu && !buffersLoaded[loadedFlag])
                {
                    LoadBuffer(listNum, startIndex, isStream1);
                    buffersLoaded[loadedFlag] = true;
                }
            }
            else
            {
                // The cast yields null for any other EventArgs type, and the Item access then
                // throws; IpIndexID names the changed row.
                int input = (e as CplClient.IPIOConfigItemEventArgs).Item.IpIndexID;
                // The row is refreshed on the selected video board against this slot's frame list,
                // with startIndex and isStream1 passed on unchanged.
                RefreshItem(selectedVideoBoard, itemList, _frameIPLists[frameSlot], listNum, input, startIndex, isStream1);
            }
        }

        private void OnVideoIPInput16x8ListReady(object sender, EventArgs e)
        {
            RefreshFrameLists(MenuIPLists.VideoInput);
            OnIPListReady(e, SystemResources.Frame.ListCollection.IPInputConfigVideo16x8, 0, 0, 0, 0);
        }

        private void OnVideoIPInput8x4ListReady(object sender, EventArgs e)
        {
            RefreshFrameLists(MenuIPLists.VideoInput);
            // Uses the same page list 0 as the 16x8 video inputs, but frame slot 6, loaded flag 11
            // and the 8x4 input start index; the other 8x4 handlers follow this pattern with slots
            // 7-11 and flags 12-16.
            OnIPListReady(e, SystemResources.Frame.ListCollection.IPInputConfigVideo8x4, 6, 0, 11, startIndex8x4Input);
        }

        private void OnVideoIPOutput16x8ListReady(object sender, EventArgs e)
        {
            RefreshFrameLists(MenuIPLists.VideoOutput);
            OnIPListReady(e, SystemResources.Frame.ListCollection.IPOutputConfigVideo16x8, 1, 1, 1, 0);
        }

        private void OnVideoIPOutput8x4ListReady(object sender, EventArgs e)
        {
            RefreshFrameLists(MenuIPLists.VideoOutput);
            OnIPListReady(e, SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4, 7, 1, 12, startIndex8x4Output);
        }

        private void OnAudioIPInput16x8ListReady(object sender, EventArgs e)
        {
            RefreshFrameLists(MenuIPLists.AudioInput);
            OnIPListReady(e, SystemResources.Frame.ListCollection.IPInputConfigAudio16x8, 2, 2, 2, 0);
        }

        private void OnAudioIPInput8x4ListReady(object sender, EventArgs e)
        {
            RefreshFrameLists(MenuIPLists.AudioInput);
            OnIPListReady(e, SystemResources.Frame.ListCollection.IPInputConfigAudio8x4, 8, 2, 13, startIndex8x4Input);
        }

        private void OnAudioIPOutput16x8ListReady(object sender, EventArgs e)
        {
            RefreshFrameLists(MenuIPLists.AudioOutput);
            OnIPListReady(e, SystemResources.Frame.ListCollection.IPOutputConfigAudio16x8, 3, 3, 3, 0);
        }

        private void OnAudioIPOutput8x4ListReady(object sender, EventArgs e)
        {
            RefreshFrameLists(MenuIPLists.AudioOutput);
            OnIPListReady(e, SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4, 9, 3, 14, startIndex8x4Output);
        }

        private void OnAncIPInput16x8ListReady(object sender, EventArgs e)
        {
            RefreshFrameLists(MenuIPLists.AncInput);
            OnIPListReady(e, SystemResources.Frame.ListCollection.IPInputConfigAnc16x8, 4, 4, 4, 0);
        }

        private void OnAncIPInput8x4ListReady(object sender, EventArgs e)
        {
            RefreshFrameLists(MenuIPLists.AncInput);
            OnIPListReady(e, SystemResources.Frame.ListCollection.IPInputConfigAnc8x4, 10, 4, 15, startIndex8x4Input);
        }

        private void OnAncIPOutput16x8ListReady(object sender, EventArgs e)
        {
            RefreshFrameLists(MenuIPLists.AncOutput);
            OnIPListReady(e, SystemResources.Frame.ListCollection.IPOutputConfigAnc16x8, 5, 5, 5, 0);
        }

        private void OnAncIPOutput8x4ListReady(object sender, EventArgs e)
        {
            RefreshFrameLists(MenuIPLists.AncOutput);
            OnIPListReady(e, SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4, 11, 5, 16, startIndex8x4Output);
        }

        private void OnVideoIPOutput16x8_Str2ListReady(object sender, EventArgs e)
        {
            RefreshFrameLists(MenuIPLists.VideoOutput_Str2);
            // Stream 2 of the video outputs goes to page list 1 with isStream1 false, frame slot
            // 12 and flag 17; the 8x4 handler below uses slot 13 and flag 18.
            OnIPListReady(e, SystemResources.Frame.ListCollection.IPOutputConfigVideo16x8_Str2, 12, 1, 17, 0, false);
        }

        private void OnVideoIPOutput8x4_Str2ListReady(object sender, EventArgs e)
        {
            RefreshFrameLists(MenuIPLists.VideoOutput_Str2);
            OnIPListReady(e, SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4_Str2, 13, 1, 18, startIndex8x4Output, false);
        }

        private void OnSFPBoardConfig16x8ListReady(object sender, EventArgs e)
        {
            try
            {
                // The as cast passes null when the list is of another type. Unlike OnIPListReady,
                // this handler runs the same way for every event, with no single-item path.
                RefreshSFPBoardConfigList(SystemResources.Frame.ListCollection.IPSFPBoardConfig16x8 as Devices.ListIPSFPBoardConfig);
                // Flag 8 guards the 16x8 SFP board buffer; if the refresh throws, the load is
                // skipped and the flag stays false for the next event.
                if (!firstTimeInMenu && !buffersLoaded[8])
                {
                    LoadBuffer(8, 0, true);
                    buffersLoaded[8] = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown to the event source.
                LogManager.LogException(ex);
            }
        }

        private void OnSFPBoardConfig8x4ListReady(object sender, EventArgs e)
        {
            try
            {
                RefreshSFPBoardConfigList(SystemResources.Frame.ListCollection.IPSFPBoardConfig8x4 as Devices.ListIPSFPBoardConfig);
                if (!firstTimeInMenu && !buffersLoaded[9])
                {
                    // Same pattern as the 16x8 handler, with flag 9 guarding the 8x4 SFP board
                    // buffer.
                    LoadBuffer(9, 0, true);
                    buffersLoaded[9] = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
    }
}
