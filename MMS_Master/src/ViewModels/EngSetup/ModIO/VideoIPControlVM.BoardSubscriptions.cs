/*
 * Keeps this view model's IP board rows in step with the frame's device lists for the 16x8 and 8x4
 * board families. Each list is wired the same way: a ListReady handler is attached and then
 * Subscribe is called, and teardown detaches the handler, clears the stored delegate field and
 * calls Unsubscribe. A ListReady call with EventArgs.Empty means a whole list is ready and loads a
 * display buffer once per list; any other args carry one changed item that is refreshed on its
 * own. The board status handlers fill shared per-board arrays, with 8x4 boards stored after the
 * num16x8Boards slots of the 16x8 boards. RefreshList copies device items into the display rows of
 * ListOfIPLists at an offset, as stream 1 or stream 2 fields.
 */
using CplClient;
using Devices;
using LogNut;
using MMS_Master.Models;
using MMS_Master.Pages;
using MMS_Master.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows;
using static Devices.ListIPIOConfig;
using static Devices.ListIPSFPConfig;
using static MMS_Master.Utility.Commons;
using SharedEnums;
using static MMS_Master.Models.EngSetup.IOConfigModel;
using static Devices.ListPhysicalResource;
using System.Windows.Controls;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class VideoIPControlVM : IPControlVMBase
    {
        #region 16X8 Board

        /// <summary>
        /// Detaches the stored delegate before the list is unsubscribed, so no further status
        /// callbacks reach this view model. Removing with -= matches by target and method, so the
        /// field must still hold a delegate for OnIOBoardStatusListReady_16x8. Clearing the field
        /// afterwards leaves it null when that handler was its only entry.
        /// </summary>
        private void UnsubscribeToIOBoardStatus_16x8()
        {
            SystemResources.Frame.ListCollection.IOBoardStatus_16x8.ListReady -= IOBoardStatusListHandler_16x8;
            IOBoardStatusListHandler_16x8 -= OnIOBoardStatusListReady_16x8;
            SystemResources.Frame.ListCollection.IOBoardStatus_16x8.Unsubscribe();
        }

        /// <summary>
        /// Attaches the handler before calling Subscribe, so the handler is already in place
        /// whenever the list reports ready. Any exception is logged and swallowed, so the caller
        /// carries on. If the attach succeeds and Subscribe then throws, the handler stays attached
        /// to the list. The other static Subscribe helpers below follow the same pattern, each for
        /// its own list.
        /// </summary>
        private static void SubscribeVideoIPInput16x8List(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.IPInputConfigVideo16x8.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPInputConfigVideo16x8.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private static void SubscribeVideoIPOutput16x8List(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.IPOutputConfigVideo16x8.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPOutputConfigVideo16x8.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Wires the second-stream video output list; its rows are meant to be refreshed into the
        /// Stream2 fields of the display items.
        /// </summary>
        private static void SubscribeVideoIPOutput16x8_Str2List(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.IPOutputConfigVideo16x8_Str2.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPOutputConfigVideo16x8_Str2.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private static void SubscribeSFP16x8List(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.IPSFPConfig16x8.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPSFPConfig16x8.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Item events of this list are read as IPSFPConfigItemEventArgs in
        /// OnStaticRoutesListReady, so the list must raise that args type for single-item changes.
        /// </summary>
        private static void SubscribeStaticRoutesList(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.IPStaticRoutes.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPStaticRoutes.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private static void SubscribeAudioIPInput16x8List(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.IPInputConfigAudio16x8.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPInputConfigAudio16x8.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private static void SubscribeAudioIPOutput16x8List(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.IPOutputConfigAudio16x8.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPOutputConfigAudio16x8.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private static void SubscribeAncIPInput16x8List(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.IPInputConfigAnc16x8.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPInputConfigAnc16x8.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private static void SubscribeAncIPOutput16x8List(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.IPOutputConfigAnc16x8.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPOutputConfigAnc16x8.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Frame lists for the SFP menu are refreshed on every call, for both whole-list and
        /// single-item events. EventArgs.Empty marks the whole list as ready. Buffer 6 is then
        /// loaded from start index 0, but only after the first pass through the menu and only once,
        /// because buffersLoaded[6] stays set afterwards. Any other args are taken as one changed
        /// SFP item.
        /// </summary>
        private void OnSFP16x8ListReady(object sender, EventArgs e)
        {
            RefreshFrameLists(MenuIPLists.SFP);
            if (e == System.EventArgs.Empty)
            {
                if (!firstTimeInMenu && !buffersLoaded[6])
                {
                    LoadBuffer(6, 0, true);
                    buffersLoaded[6] = true;
                }
            }
            else
            {
                // An args object of another type makes the as-cast yield null, and reading Item
                // then throws out of this handler, because the handler has no try block.
                int SFPId = (e as CplClient.IPSFPConfigItemEventArgs).Item.SfpID;
                // The 16x8 SFP rows live in _frameIPListsSFP[0] at offset 0. The 8x4 handler uses
                // slot 1 with its own start index.
                RefreshSFPItem(SystemResources.Frame.ListCollection.IPSFPConfig16x8, _frameIPListsSFP[0], 6, SFPId, 0);
            }
        }

        /// <summary>
        /// Follows the same whole-list versus single-item split as the SFP handler, using buffer
        /// slot 10. It does not call RefreshFrameLists first.
        /// </summary>
        private void OnStaticRoutesListReady(object sender, EventArgs e)
        {
            if (e == System.EventArgs.Empty)
            {
                if (!firstTimeInMenu && !buffersLoaded[10])
                {
                    LoadBuffer(10, 0, true);
                    buffersLoaded[10] = true;
                }
            }
            else
            {
                // The route id is taken from the SfpID field of the item args, which is the same
                // args type the SFP lists use.
                int StaticRouteId = (e as CplClient.IPSFPConfigItemEventArgs).Item.SfpID;
                RefreshStaticRouteItem(SystemResources.Frame.ListCollection.IPStaticRoutes, StaticRouteId);
            }
        }

        /// <summary>
        /// Rebuilds the per-board state for the 16x8 family, with device list position i used
        /// directly as the board number. Each board gets its presence text, status text, type and
        /// version. ActiveBoardVersion follows the board that is currently selected. Any exception
        /// is logged. This includes a null list when ItemList is not an ObservableCollection of
        /// PhyRsrcItem, and an index beyond the board arrays. When one is thrown partway through,
        /// boards handled before it keep their updates, and the final bracket and checked-board
        /// updates are skipped.
        /// </summary>
        protected void OnIOBoardStatusListReady_16x8(object sender, EventArgs e)
        {
            try
            {
                var IOBoardStatus = SystemResources.Frame.ListCollection.IOBoardStatus_16x8.ItemList as ObservableCollection<Devices.ListPhysicalResource.PhyRsrcItem>;

                for (int i = 0; i < IOBoardStatus.Count; i++)
                {
                    var board = IOBoardStatus[i];
                    var eState = (ePhysicalResourceState)board.ResourceState;
                    // Besides IP-type boards, the GB state also counts as present here. The 8x4
                    // handler checks only IsBoardStatusIPtypeBoard.
                    if (Commons.IsBoardStatusIPtypeBoard(eState) || eState == ePhysicalResourceState.K16xN_12G_FRAME_IO_IP_GB)
                    {
                        IsVideoBoardPresent[i] = "Present";
                    }
                    else
                    {
                        IsVideoBoardPresent[i] = "NotPresent";
                    }
                    BoardStatuses[i] = ConvertBoardStatusToString(eState);
                    BoardType[i] = eState;
                    BoardVersion[i] = (short)board.ResourceVersion;
                    if (selectedVideoBoard == i)
                    {
                        ActiveBoardVersion = BoardVersion[i];
                    }

                    // The last argument is true for the 16x8 family. The 8x4 handler passes false
                    // for the same call.
                    UpdateJPEGXSInputsOutputs(i, eState, true);

                    // For boards that are not AIP, selectedVideoBoard is pointed at board i around
                    // the call and then restored, so the SFP display update is made with board i
                    // as the selected board. For example, with board 2 selected and i = 0, the
                    // call runs with 0 and the selection returns to 2 after it. An exception
                    // inside the call skips the restore.
                    if (eState != ePhysicalResourceState.LAYOUT_K12_IP_AIP)
                    {
                        int selectedBoardTemp = selectedVideoBoard;
                        selectedVideoBoard = i;
                        UpdateSFPNumberDisplay((int)ConvertSFPModeStringToEnum(SFPMode[selectedVideoBoard]));
                        selectedVideoBoard = selectedBoardTemp;
                    }
                }
                // Brackets and the checked board are updated once, after every board in the list
                // has been stored.
                UpdateAllQuadLinkBrackets();
                UpdateVideoBoardChecked(IOConfigVM.Instance.CurrentVideoBoard);

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }


        /// <summary>
        /// Turns a board state into the status text kept in BoardStatuses. Both SD layout states
        /// show as "SDI", the AIP layout uses the STR_AIP constant, and every state not listed
        /// falls to "None".
        /// </summary>
        private string ConvertBoardStatusToString(ePhysicalResourceState boardStatus)
        {
            switch (boardStatus)
            {
                case ePhysicalResourceState.FRAME_IO_HD_AV_AV_ST2110:
					return "Media Port";
                case ePhysicalResourceState.LAYOUT_K12_12G_FRAME_IO_IP_IP:
					return "IP";
                case ePhysicalResourceState.LAYOUT_K12_FRAME_IO_SD_SZ:
                case ePhysicalResourceState.LAYOUT_K12_FRAME_IO_SDR_SZ:
					return "SDI";
                case ePhysicalResourceState.K16xN_12G_FRAME_IO_IP_GB:
					return "GB";
                case ePhysicalResourceState.LAYOUT_K12_IP_AIP:
					return STR_AIP;
                default:
                    return "None";
            }
        }

        #endregion

        #region 8X4 board

        /// <summary>
        /// Builds a new delegate and keeps it in a field, so the matching unsubscribe can remove it
        /// from the list event. It then calls the static overload of the same name. Calling this
        /// twice without an unsubscribe in between attaches the handler twice, and a single
        /// unsubscribe removes only one of the two. The other 8x4 instance Subscribe methods below
        /// work the same way.
        /// </summary>
        private void SubscribeVideoIPInput8x4List()
        {
            VideoIPInput8x4ListReadyHandler = new EventHandler(OnVideoIPInput8x4ListReady);
            SubscribeVideoIPInput8x4List(VideoIPInput8x4ListReadyHandler);
        }

        /// <summary>
        /// Mirrors the 16x8 status teardown: detach from ListReady, clear the delegate field, then
        /// Unsubscribe. Each 8x4 unsubscribe method below keeps this order.
        /// </summary>
        private void UnsubscribeVideoIPInput8x4List()
        {
            SystemResources.Frame.ListCollection.IPInputConfigVideo8x4.ListReady -= VideoIPInput8x4ListReadyHandler;
            VideoIPInput8x4ListReadyHandler -= OnVideoIPInput8x4ListReady;
            SystemResources.Frame.ListCollection.IPInputConfigVideo8x4.Unsubscribe();
        }

        private void SubscribeVideoIPOutput8x4List()
        {
            VideoIPOutput8x4ListReadyHandler = new EventHandler(OnVideoIPOutput8x4ListReady);
            SubscribeVideoIPOutput8x4List(VideoIPOutput8x4ListReadyHandler);
        }

        private void UnsubscribeVideoIPOutput8x4List()
        {
            SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4.ListReady -= VideoIPOutput8x4ListReadyHandler;
            VideoIPOutput8x4ListReadyHandler -= OnVideoIPOutput8x4ListReady;
            SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4.Unsubscribe();
        }

        private void SubscribeVideoIPOutput8x4_Str2List()
        {
            VideoIPOutput8x4_Str2ListReadyHandler = new EventHandler(OnVideoIPOutput8x4_Str2ListReady);
            SubscribeVideoIPOutput8x4_Str2List(VideoIPOutput8x4_Str2ListReadyHandler);
        }

        private void UnsubscribeVideoIPOutput8x4_Str2List()
        {
            SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4_Str2.ListReady -= VideoIPOutput8x4_Str2ListReadyHandler;
            VideoIPOutput8x4_Str2ListReadyHandler -= OnVideoIPOutput8x4_Str2ListReady;
            SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4_Str2.Unsubscribe();
        }

        private void SubscribeSFP8x4List()
        {
            SFP8x4ListReadyHandler = new EventHandler(OnSFP8x4ListReady);
            SubscribeSFP8x4List(SFP8x4ListReadyHandler);
        }

        private void UnsubscribeSFP8x4List()
        {
            SystemResources.Frame.ListCollection.IPSFPConfig8x4.ListReady -= SFP8x4ListReadyHandler;
            SFP8x4ListReadyHandler -= OnSFP8x4ListReady;
            SystemResources.Frame.ListCollection.IPSFPConfig8x4.Unsubscribe();
        }

        /// <summary>
        /// The SFP board config list exists only for the 8x4 family in this file. Its static helper
        /// is declared below, with the same attach-then-subscribe pattern.
        /// </summary>
        private void SubscribeSFPBoardConfig8x4List()
        {
            SFPBoard8x4ListReadyHandler = new EventHandler(OnSFPBoardConfig8x4ListReady);
            SubscribeSFPBoardConfig8x4List(SFPBoard8x4ListReadyHandler);
        }

        private void UnsubscribeSFPBoardConfig8x4List()
        {
            SystemResources.Frame.ListCollection.IPSFPBoardConfig8x4.ListReady -= SFPBoard8x4ListReadyHandler;
            SFPBoard8x4ListReadyHandler -= OnSFPBoardConfig8x4ListReady;
            SystemResources.Frame.ListCollection.IPSFPBoardConfig8x4.Unsubscribe();
        }



        private static void SubscribeSFPBoardConfig8x4List(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.IPSFPBoardConfig8x4.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPSFPBoardConfig8x4.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void SubscribeAudioIPInput8x4List()
        {
            AudioIPInput8x4ListReadyHandler = new EventHandler(OnAudioIPInput8x4ListReady);
            SubscribeAudioIPInput8x4List(AudioIPInput8x4ListReadyHandler);
        }

        private void UnsubscribeAudioIPInput8x4List()
        {
            SystemResources.Frame.ListCollection.IPInputConfigAudio8x4.ListReady -= AudioIPInput8x4ListReadyHandler;
            AudioIPInput8x4ListReadyHandler -= OnAudioIPInput8x4ListReady;
            SystemResources.Frame.ListCollection.IPInputConfigAudio8x4.Unsubscribe();
        }

        private void SubscribeAudioIPOutput8x4List()
        {
            AudioIPOutput8x4ListReadyHandler = new EventHandler(OnAudioIPOutput8x4ListReady);
            SubscribeAudioIPOutput8x4List(AudioIPOutput8x4ListReadyHandler);
        }

        private void UnsubscribeAudioIPOutput8x4List()
        {
            SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4.ListReady -= AudioIPOutput8x4ListReadyHandler;
            AudioIPOutput8x4ListReadyHandler -= OnAudioIPOutput8x4ListReady;
            SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4.Unsubscribe();
        }

        private void SubscribeAncIPInput8x4List()
        {
            AncIPInput8x4ListReadyHandler = new EventHandler(OnAncIPInput8x4ListReady);
            SubscribeAncIPInput8x4List(AncIPInput8x4ListReadyHandler);
        }

        private void UnsubscribeAncIPInput8x4List()
        {
            SystemResources.Frame.ListCollection.IPInputConfigAnc8x4.ListReady -= AncIPInput8x4ListReadyHandler;
            AncIPInput8x4ListReadyHandler -= OnAncIPInput8x4ListReady;
            SystemResources.Frame.ListCollection.IPInputConfigAnc8x4.Unsubscribe();
        }

        private void SubscribeAncIPOutput8x4List()
        {
            AncIPOutput8x4ListReadyHandler = new EventHandler(OnAncIPOutput8x4ListReady);
            SubscribeAncIPOutput8x4List(AncIPOutput8x4ListReadyHandler);
        }

        private void UnsubscribeAncIPOutput8x4List()
        {
            SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4.ListReady -= AncIPOutput8x4ListReadyHandler;
            AncIPOutput8x4ListReadyHandler -= OnAncIPOutput8x4ListReady;
            SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4.Unsubscribe();
        }

        /// <summary>
        /// Unlike the static helpers, this method has no try block. An exception from the attach or
        /// from Subscribe therefore reaches the caller.
        /// </summary>
        private void SubscribeToIOBoardStatus_8x4()
        {
            IOBoardStatusListHandler_8x4 = OnIOBoardStatusListReady_8x4;
            SystemResources.Frame.ListCollection.IOBoardStatus_8x4.ListReady += IOBoardStatusListHandler_8x4;
            SystemResources.Frame.ListCollection.IOBoardStatus_8x4.Subscribe();
        }

        private void UnsubscribeToIOBoardStatus_8x4()
        {
            SystemResources.Frame.ListCollection.IOBoardStatus_8x4.ListReady -= IOBoardStatusListHandler_8x4;
            IOBoardStatusListHandler_8x4 -= OnIOBoardStatusListReady_8x4;
            SystemResources.Frame.ListCollection.IOBoardStatus_8x4.Unsubscribe();
        }
        
        private static void SubscribeVideoIPInput8x4List(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.IPInputConfigVideo8x4.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPInputConfigVideo8x4.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private static void SubscribeVideoIPOutput8x4List(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private static void SubscribeVideoIPOutput8x4_Str2List(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4_Str2.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4_Str2.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private static void SubscribeSFP8x4List(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.IPSFPConfig8x4.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPSFPConfig8x4.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private static void SubscribeAudioIPInput8x4List(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.IPInputConfigAudio8x4.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPInputConfigAudio8x4.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private static void SubscribeAudioIPOutput8x4List(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private static void SubscribeAncIPInput8x4List(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.IPInputConfigAnc8x4.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPInputConfigAnc8x4.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private static void SubscribeAncIPOutput8x4List(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        


        /// <summary>
        /// Works like the 16x8 SFP handler. It still loads buffer 6, but writes from
        /// startIndex8x4SFP and into _frameIPListsSFP[1]. The loaded flag is kept under the SFP_8x4
        /// slot, so the 16x8 and 8x4 SFP lists each load their part of buffer 6 once,
        /// independently.
        /// </summary>
        private void OnSFP8x4ListReady(object sender, EventArgs e)
        {
            RefreshFrameLists(MenuIPLists.SFP);
            if (e == System.EventArgs.Empty)
            {
                if (!firstTimeInMenu && !buffersLoaded[(int)MenuIPLists.SFP_8x4])
                {
                    LoadBuffer(6, startIndex8x4SFP, true);
                    buffersLoaded[(int)MenuIPLists.SFP_8x4] = true;
                }
            }
            else
            {
                int SFPId = (e as CplClient.IPSFPConfigItemEventArgs).Item.SfpID;
                RefreshSFPItem(SystemResources.Frame.ListCollection.IPSFPConfig8x4, _frameIPListsSFP[1], 6, SFPId, startIndex8x4SFP);
            }
        }

        /// <summary>
        /// Same per-board rebuild as the 16x8 handler, but every array slot is offset by
        /// num16x8Boards. With two 16x8 boards, for example, 8x4 board 0 is stored in slot 2.
        /// Presence here depends only on IsBoardStatusIPtypeBoard, and false is passed as the
        /// family flag to UpdateJPEGXSInputsOutputs.
        /// </summary>
        protected void OnIOBoardStatusListReady_8x4(object sender, EventArgs e)
        {
            try
            {
                var IOBoardStatus = SystemResources.Frame.ListCollection.IOBoardStatus_8x4.ItemList as ObservableCollection<Devices.ListPhysicalResource.PhyRsrcItem>;

                for (int i = 0; i < IOBoardStatus.Count; i++)
                {
                    var board = IOBoardStatus[i];
                    var eState = (ePhysicalResourceState)board.ResourceState;
                    if (Commons.IsBoardStatusIPtypeBoard(eState))
                    {
                        IsVideoBoardPresent[i + num16x8Boards] = "Present";
                    }
                    else
                    {
                        IsVideoBoardPresent[i + num16x8Boards] = "NotPresent";
                    }
                    BoardStatuses[i + num16x8Boards] = ConvertBoardStatusToString(eState);
                    BoardType[i + num16x8Boards] = eState;
                    BoardVersion[i + num16x8Boards] = (short)board.ResourceVersion;
                    if (selectedVideoBoard == i + num16x8Boards)
                    {
                        ActiveBoardVersion = BoardVersion[i + num16x8Boards];
                    }

                    UpdateJPEGXSInputsOutputs(i + num16x8Boards, eState, false);

                    // Runs the same temporary switch of selectedVideoBoard as the 16x8 handler,
                    // now using the offset board slot.
                    if (eState != ePhysicalResourceState.LAYOUT_K12_IP_AIP)
                    {
                        int selectedBoardTemp = selectedVideoBoard;
                        selectedVideoBoard = i + num16x8Boards;
                        UpdateSFPNumberDisplay((int)ConvertSFPModeStringToEnum(SFPMode[selectedVideoBoard]));
                        selectedVideoBoard = selectedBoardTemp;
                    }
                }
                UpdateAllQuadLinkBrackets();
                UpdateVideoBoardChecked(IOConfigVM.Instance.CurrentVideoBoard);

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion

        /// <summary>
        /// Maps a display row index to an overall board number. Rows before the 8x4 start index
        /// belong to 16x8 boards: the row is divided by the per-16x8-board count. Later rows are
        /// divided by the per-8x4-board count, and then num16x8Boards is subtracted. Take, say, 16
        /// inputs per 16x8 board, 8 per 8x4 board, two 16x8 boards and an 8x4 start of 32. Row 20
        /// gives board 1, row 32 gives 32/8 - 2 = 2, and row 40 gives 3. These match the slots that
        /// the 8x4 status handler fills.
        /// </summary>
        private int GetBoardNumberFromIndex(int index, bool isInput)
        {
            if (isInput)
            {
                if (index < startIndexInput8x4)
                {
                    return index / numInputsPer16x8Board;
                }
                else
                    return index / numInputsPer8x4Board - num16x8Boards;
            }
            else
            {
                if (index < startIndexOutput8x4)
                {
                    return index / numOutputsPer16x8Board;
                }
                else
                    return index / numOutputsPer8x4Board - num16x8Boards;
            }
        }


        /// <summary>
        /// Copies up to total device items from itemList into ListOfIPLists[activeTab], starting at
        /// row startIndex. When isStream1 is true the row's own fields are written; otherwise its
        /// Stream2 fields are. A row is written only while the item index is inside the device list
        /// and the target row is inside the display list. For example, total 16, startIndex 32 and
        /// an 8-item device list fill only rows 32 to 39.
        /// </summary>
        private void RefreshList(Devices.IItemList itemList, ListIPIOConfig ipList, int activeTab, int startIndex, int total, bool isStream1 = true)
        {
            try
            {
                if (ipList == null)
                    return;

                // If itemList.ItemList is not this collection type, the cast yields null. The
                // Count check below then throws once ipList.ItemList is non-null, and the catch
                // logs the exception.
                ObservableCollection<IPIOConfigDispItem> PipeIOItemList = itemList.ItemList as ObservableCollection<IPIOConfigDispItem>;

                if (ipList.ItemList != null && PipeIOItemList.Count > 0)
                {
                    for (int index = 0; index < total; index++)
                    {
                        if (index < PipeIOItemList.Count && index + startIndex < ListOfIPLists[activeTab].Count)
                        {
                            if (isStream1)
                            {
                                if (activeTab == (int)MenuIPLists.VIDEO_16x8_INPUTS || activeTab == (int)MenuIPLists.VIDEO_16x8_OUTPUTS)
                                {
                                    // In the 16x8 video tabs, rows form groups of four. The
                                    // group's first row gets the mode read straight from the
                                    // device. The other three rows get the HD mode derived from it
                                    // through GetHDModeFrom4K.
                                    if ((index + startIndex) % 4 == 0)
                                    {
                                        ListOfIPLists[activeTab][index + startIndex].Mode = ConvertIPVideoModeEnumToStringMode((eIpVideoMode)PipeIOItemList[index].IpMode);
                                        ListOfIPLists[activeTab][index + startIndex].ModeDisplay = ListOfIPLists[activeTab][index + startIndex].Mode;
                                        // A TICO head row shows only its top bracket. Any other
                                        // mode has its quad-link brackets worked out from the
                                        // row's GB mode and scaler mode.
                                        if (IsModeTICO(ListOfIPLists[activeTab][index + startIndex].Mode))
                                        {
                                            ListOfIPLists[activeTab][index + startIndex].IsTopBracketVisible = true;
                                            ListOfIPLists[activeTab][index + startIndex].IsUpperCenterBracketVisible = false;
                                            ListOfIPLists[activeTab][index + startIndex].IsLowerCenterBracketVisible = false;
                                            ListOfIPLists[activeTab][index + startIndex].IsBottomBracketVisible = false;
                                        }
                                        else
                                        {
                                            UpdateQuadLinkBrackets(index + startIndex, activeTab, GetGBMode(index + startIndex, activeTab), GetScalerModeID(index + startIndex, activeTab));
                                        }
                                    }
                                    else
                                    {
                                        eIpVideoMode hd = GetHDModeFrom4K((eIpVideoMode)PipeIOItemList[index].IpMode);
                                        string mode = ConvertIPVideoModeEnumToStringMode(hd);
                                        ListOfIPLists[activeTab][index + startIndex].Mode = mode;
                                        // Finds the group's first row by subtracting the
                                        // remainder. Row 37, for example, gives 37 - 1 = 36.
                                        int startOfBracketGroup = (index + startIndex) - ((index + startIndex) % 4);
                                        // On the output tab, the second row of a group whose head
                                        // is in TICO mode displays the head's mode with "1080p
                                        // Monitor" on a second line.
                                        if (activeTab == (int)MenuIPLists.VIDEO_16x8_OUTPUTS && (index + startIndex) % 4 == 1 && startOfBracketGroup < ListOfIPLists[activeTab].Count && IsModeTICO(ListOfIPLists[activeTab][startOfBracketGroup].Mode))
                                        {
                                            ListOfIPLists[activeTab][index + startIndex].ModeDisplay = ListOfIPLists[activeTab][startOfBracketGroup].Mode + "\n1080p Monitor";
                                        }
                                        else
                                        {
                                            ListOfIPLists[activeTab][index + startIndex].ModeDisplay = mode;
                                        }
                                        CheckTICOBrackets(activeTab, index, startIndex);
                                    }
                                }
                                else if (activeTab == (int)MenuIPLists.AUDIO_16x8_INPUTS || activeTab == (int)MenuIPLists.AUDIO_16x8_OUTPUTS)
                                {
                                    ListOfIPLists[activeTab][index + startIndex].Mode = ConvertIPAudioModeEnumToStringMode(PipeIOItemList[index].IpMode);
                                    // Enum.Parse accepts either a member name or a numeric string,
                                    // so the text form of IpMode becomes an eIpAudioMode. Text
                                    // that matches neither throws, and the catch below ends the
                                    // refresh at this row.
                                    eIpAudioMode audioMode = (eIpAudioMode)System.Enum.Parse(typeof(eIpAudioMode), PipeIOItemList[index].IpMode.ToString());
                                    ListOfIPLists[activeTab][index + startIndex].ModeDisplay = FormatAudioModeDisplay(audioMode);
                                    CheckTICOBrackets(activeTab, index, startIndex);
                                }
                                else if (activeTab == (int)MenuIPLists.ANC_16x8_INPUTS || activeTab == (int)MenuIPLists.ANC_16x8_OUTPUTS)
                                {
                                    // Anc rows only have their brackets checked here. Their mode
                                    // fields are left as they are.
                                    CheckTICOBrackets(activeTab, index, startIndex);
                                }

                                // These fields are written for every stream-1 row in range,
                                // whatever the tab.
                                ListOfIPLists[activeTab][index + startIndex].PayloadType = PipeIOItemList[index].PayloadType.ToString();
                                ListOfIPLists[activeTab][index + startIndex].IsST20227Enabled = PipeIOItemList[index].RedundancyEnabled;

                                // Only the 16x8 video input tab is passed as an input here. Every
                                // other tab, including the audio and anc inputs, is mapped with
                                // the output counts.
                                int boardNumber = GetBoardNumberFromIndex(index + startIndex, activeTab == (int)MenuIPLists.VIDEO_16x8_INPUTS);


                                // SFP fields on AIP boards are left untouched. Otherwise the SFP
                                // id is reduced to a position within its board, and the labels are
                                // made 1-based. With, say, four SFPs per board, SfpID 6 gives
                                // index 2 and the labels "3A" and "3B".
                                if (BoardType[boardNumber] != ePhysicalResourceState.LAYOUT_K12_IP_AIP)
                                {
                                    ListOfIPLists[activeTab][index + startIndex].SFPIndex = PipeIOItemList[index].SfpID % (int)IPSFPInfo.SFP_COUNT_PER_BOARD;
                                    ListOfIPLists[activeTab][index + startIndex].SFPPrimary = ((PipeIOItemList[index].SfpID % (int)IPSFPInfo.SFP_COUNT_PER_BOARD) + 1).ToString() + "A";
                                    ListOfIPLists[activeTab][index + startIndex].SFPSecondary = ((PipeIOItemList[index].SfpID % (int)IPSFPInfo.SFP_COUNT_PER_BOARD) + 1).ToString() + "B";
                                }
                                // Device addresses arrive as unsigned integers and are turned into
                                // text through ConvertUintToIPAddress. Ports and return codes are
                                // copied as they come.
                                ListOfIPLists[activeTab][index + startIndex].IPAddressPrimary = ConvertUintToIPAddress(PipeIOItemList[index].IpAddress_Pri).ToString();
                                ListOfIPLists[activeTab][index + startIndex].IPAddressSecondary = ConvertUintToIPAddress(PipeIOItemList[index].IpAddress_Sec).ToString();
                                ListOfIPLists[activeTab][index + startIndex].UDPPortPrimary = PipeIOItemList[index].IpPort_Pri.ToString();
                                ListOfIPLists[activeTab][index + startIndex].UDPPortSecondary = PipeIOItemList[index].IpPort_Sec.ToString();
                                ListOfIPLists[activeTab][index + startIndex].IGMPv3SSMPrimary = ConvertUintToIPAddress(PipeIOItemList[index].Igmpv3_ssm_Pri).ToString();
                                ListOfIPLists[activeTab][index + startIndex].IGMPv3SSMSecondary = ConvertUintToIPAddress(PipeIOItemList[index].Igmpv3_ssm_Sec).ToString();
                                ListOfIPLists[activeTab][index + startIndex].ReturnCodePrimary = PipeIOItemList[index].RetCode_Pri;
                                ListOfIPLists[activeTab][index + startIndex].ReturnCodeSecondary = PipeIOItemList[index].RetCode_Sec;
                                // The row's saved state is cleared once it has been filled from
                                // the device.
                                ListOfIPLists[activeTab][index + startIndex].ClearIsSaved();
                            }
                            else
                            {
                                // The stream-2 branch sets the same mode split for the group head
                                // and the other rows, but does no bracket work.
                                if (activeTab == (int)MenuIPLists.VIDEO_16x8_INPUTS || activeTab == (int)MenuIPLists.VIDEO_16x8_OUTPUTS)
                                {
                                    if ((index + startIndex) % 4 == 0)
                                    {
                                        ListOfIPLists[activeTab][index + startIndex].Stream2.Mode = ConvertIPVideoModeEnumToStringMode((eIpVideoMode)PipeIOItemList[index].IpMode);
                                        ListOfIPLists[activeTab][index + startIndex].Stream2.ModeDisplay = ListOfIPLists[activeTab][index + startIndex].Stream2.Mode;
                                    }
                                    else
                                    {
                                        eIpVideoMode hd = GetHDModeFrom4K((eIpVideoMode)PipeIOItemList[index].IpMode);
                                        string mode = ConvertIPVideoModeEnumToStringMode(hd);
                                        ListOfIPLists[activeTab][index + startIndex].Stream2.Mode = mode;
                                        ListOfIPLists[activeTab][index + startIndex].Stream2.ModeDisplay = mode;
                                    }
                                }

                                ListOfIPLists[activeTab][index + startIndex].Stream2.PayloadType = PipeIOItemList[index].PayloadType.ToString();
                                ListOfIPLists[activeTab][index + startIndex].Stream2.IsST20227Enabled = PipeIOItemList[index].RedundancyEnabled;
                                // Unlike stream 1, the SFP index is written here for every board
                                // type. Only the A and B labels are skipped for AIP boards.
                                ListOfIPLists[activeTab][index + startIndex].Stream2.SFPIndex = PipeIOItemList[index].SfpID % (int)IPSFPInfo.SFP_COUNT_PER_BOARD;
                                int boardNumber = GetBoardNumberFromIndex(index + startIndex, activeTab == (int)MenuIPLists.VIDEO_16x8_INPUTS);

                                if (BoardType[boardNumber] != ePhysicalResourceState.LAYOUT_K12_IP_AIP)
                                {
                                    ListOfIPLists[activeTab][index + startIndex].Stream2.SFPPrimary = ((PipeIOItemList[index].SfpID % (int)IPSFPInfo.SFP_COUNT_PER_BOARD) + 1).ToString() + "A";
                                    ListOfIPLists[activeTab][index + startIndex].Stream2.SFPSecondary = ((PipeIOItemList[index].SfpID % (int)IPSFPInfo.SFP_COUNT_PER_BOARD) + 1).ToString() + "B";
                                }
                                ListOfIPLists[activeTab][index + startIndex].Stream2.IPAddressPrimary = ConvertUintToIPAddress(PipeIOItemList[index].IpAddress_Pri).ToString();
                                ListOfIPLists[activeTab][index + startIndex].Stream2.IPAddressSecondary = ConvertUintToIPAddress(PipeIOItemList[index].IpAddress_Sec).ToString();
                                ListOfIPLists[activeTab][index + startIndex].Stream2.UDPPortPrimary = PipeIOItemList[index].IpPort_Pri.ToString();
                                ListOfIPLists[activeTab][index + startIndex].Stream2.UDPPortSecondary = PipeIOItemList[index].IpPort_Sec.ToString();
                                ListOfIPLists[activeTab][index + startIndex].Stream2.IGMPv3SSMPrimary = ConvertUintToIPAddress(PipeIOItemList[index].Igmpv3_ssm_Pri).ToString();
                                ListOfIPLists[activeTab][index + startIndex].Stream2.IGMPv3SSMSecondary = ConvertUintToIPAddress(PipeIOItemList[index].Igmpv3_ssm_Sec).ToString();
                                ListOfIPLists[activeTab][index + startIndex].Stream2.ReturnCodePrimary = PipeIOItemList[index].RetCode_Pri;
                                ListOfIPLists[activeTab][index + startIndex].Stream2.ReturnCodeSecondary = PipeIOItemList[index].RetCode_Sec;
                                ListOfIPLists[activeTab][index + startIndex].Stream2.ClearIsSaved();
                            }
                        }
                    }
                    // After the rows are copied, every item in VideoIOIPListFiltered has its saved
                    // state cleared, whichever tab was refreshed.
                    for (int i = 0; i < VideoIOIPListFiltered.Count; i++)
                    {
                        VideoIOIPListFiltered[i].ClearIsSaved();
                    }

                }
            }
            catch (Exception ex)
            {
                // The error is logged with its message. Rows already written before the failure
                // keep their new values.
                LogManager.LogException("Refresh Video IO Input List FAILED: " + ex.Message, ex);
            }
        }

    }
}
