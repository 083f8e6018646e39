/*
 * Handles clip playback and player-mode control for the image store page model. Button, tab,
 * visibility and connection handlers from the view reset shared flags on the singleton Instance.
 * Clip selection runs through ChooseClip and LoadClip, which write the clip name to the master
 * external device's LoadedClipName property. Build and join selection first switch the device's
 * current folder when the clip is in another folder, and otherwise finish through ChooseClip or
 * eject on an empty or "NO MEDIA" name. When record enable is turned off, the record-disable
 * result is polled for about five seconds. On success the channel is set to player mode and E-E
 * mode is turned off; on failure record enable is set back on. Clip and event deletion map a name
 * to a position in the device's lists before asking the device to delete it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CplClient;
using Devices;
using LogNut;
using Devices.CplList;
using SharedEnums;
using UIShared;

using System.Diagnostics;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Input;

namespace MMS_Master.Pages.ImageStore
{
    public partial class ImageStorePlayBackModel : PageModelBase
    {
        #region Funcitons used in XAML prototype file

        /// <summary>
        /// Use to handle Click event on cancel button
        /// </summary>
        public void OnCancelButtonClicked(ImageStorePlayBack objController)
        {
            // Each handler in this region wraps its body in try/catch and only logs. A failure
            // partway through leaves later steps undone: if restoring the folder throws, the menu
            // and delete flags keep their old values.
            try
            {
                // A non-empty PreviousFolder is written back to the device's CurrentFolder, which
                // undoes the folder change. An empty value means there is nothing to undo.
                if (Instance.PreviousFolder != string.Empty)
                {
                    string prevFolder = Instance.PreviousFolder;
                    string currentFolder = Convert.ToString(Instance.MasterExtDevice.Extra.CurrentFolder.Property);
                    // The write happens only when the folder differs, so an unchanged folder does
                    // not cause another CurrentFolder property set on the device.
                    if (currentFolder != prevFolder)
                    {
                        Instance.MasterExtDevice.Extra.CurrentFolder.Property = prevFolder; 
                    }
                    // The value is cleared whether or not a write was needed, so a second cancel
                    // leaves the folder alone.
                    Instance.PreviousFolder = string.Empty;
                }
                // Closes the folder/clip menu and leaves both delete modes, returning the view to
                // its normal state.
                Instance.IsFolderClipsMenuView = false;
                Instance.IsDeleteClip = false;
                Instance.IsDeleteFolder = false;
                LogManager.LogDebug("ImageStorePlayBackModel.Instance.IsSelectRecordClipOn " + Instance.IsSelectRecordClipOn.ToString());
                LogManager.LogDebug("ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.RecordEnable.Property " + Convert.ToBoolean(Instance.MasterExtDevice.Extra.RecordEnable.Property).ToString());
                
                // Record enable is turned off only when select-record-clip mode is on and the
                // device also reports RecordEnable true. With the mode on but RecordEnable false,
                // the call is skipped. The mode flag is cleared afterwards in every case.
                if (Instance.IsSelectRecordClipOn && Convert.ToBoolean(Instance.MasterExtDevice.Extra.RecordEnable.Property))
                {
                    LogManager.LogDebug("Turn off Record Enable set to false");
                    ExecuteRecordEnable(objController, false);
                }
                Instance.IsSelectRecordClipOn = false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Use to handle Click event on done button
        /// </summary>
        public void OnDoneButtonClicked(ImageStorePlayBack objController)
        {
            try
            {
                // These are the same resets as cancel, but PreviousFolder is left untouched, so
                // the folder chosen in the menu stays current on the device.
                Instance.IsFolderClipsMenuView = false;
                Instance.IsDeleteClip = false;
                Instance.IsDeleteFolder = false;
                // As on cancel, ExecuteRecordEnable(false) runs only when select-record-clip mode
                // is on and the device reports record enabled. This path writes no debug logging.
                if (Instance.IsSelectRecordClipOn && Convert.ToBoolean(Instance.MasterExtDevice.Extra.RecordEnable.Property))
                {                   
                    ExecuteRecordEnable(objController, false);                    
                }
                Instance.IsSelectRecordClipOn = false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Use to handle when K-Frame connection changed.
        /// </summary>
        public void ConnectionChanged(bool isConnected)
        {
            try
            {
                // Only a disconnect acts. The frame's image list and the thumbnail cache are
                // emptied so nothing from the lost connection stays cached. A reconnect changes
                // nothing here.
                if (!isConnected)
                {
                    SystemResources.Frame.ImageList.Clear();
                    ThumbnailCache.Instance.Clear();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Only becoming visible acts. The canvas name is not checked, so the same reset runs for
        /// any canvas that becomes visible.
        /// </summary>
        public void MainCanvasVisibleChanged(string canvasName, bool isVisible)
        {
            try
            {
                if (isVisible)
                {
                    // FilterString is cleared before the refreshes, so both the clip view and the
                    // event view are re-evaluated against an empty filter.
                    Instance.FilterString = "";
                    Instance.ClipCollectionView.View.Refresh();
                    Instance.EventCollectionView.View.Refresh();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void TabSelectionChanged(int SelectedIndex)
        {
            try
            {
                // Index 0 selects the Clips tab. Any other index, including a negative one,
                // selects ClipRecordAndEdit.
                if (SelectedIndex == 0)
                {
                    SelectMasterTab(ImageStoreTab.Clips);
                }
                else
                {
                    SelectMasterTab(ImageStoreTab.ClipRecordAndEdit);
                }

                // Any tab change ends change-clip mode, so the next ChooseClip loads its clip
                // unconditionally.
                if (Instance.IsChangeClip)
                {
                    Instance.IsChangeClip = false;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }


        /// <summary>
        /// Loads newClip on the master device's channel by way of LoadClip's background thread. A
        /// null master device makes this a no-op.
        /// </summary>
        public void ChooseClip(string newClip)
        {
            if (MasterExtDevice != null)
            {
                // Outside change-clip mode the clip is always loaded, even when it is already the
                // loaded clip.
                if (!IsChangeClip)
                {
                    LoadClip(newClip);
                }
                else
                {
                    // In change-clip mode the reload is skipped when the requested clip is already
                    // loaded. The device may report a bare name, so a name without '/' is prefixed
                    // with the current folder. For example, loaded "Intro" in folder "News"
                    // becomes "News/Intro" and matches a newClip of "News/Intro".
                    string loadedClip = Convert.ToString(MasterExtDevice.Extra.LoadedClipName.Property);
                    // A null, empty or single-space name is compared as it stands, so any real
                    // newClip differs from it and is loaded.
                    if (loadedClip != null && loadedClip != string.Empty && loadedClip != " ")
                    {
                        if (!loadedClip.Contains("/"))
                        {
                            loadedClip = Convert.ToString(MasterExtDevice.Extra.CurrentFolder.Property) + "/" + loadedClip;
                        }
                    }
                    // The comparison is exact and case-sensitive. "news/intro" against
                    // "News/Intro" counts as different and triggers a load.
                    if (loadedClip != newClip)
                    {
                        LoadClip(newClip);
                    }
                }
            }
        }

        public void LoadClip(string newClip)
        {
            // Each call starts a new thread, so the caller returns at once. The body is the same
            // logic as LoadClipWithoutThread, run under lock(this).
            System.Threading.Thread fileCopyThread = new System.Threading.Thread(() =>
            {
                // lock(this) serializes overlapping loads from quick successive selections. It is
                // the same monitor OnCreateClip takes, so a load waits while that dialog is open.
                lock (this)
                {
                    try
                    {
                        if (MasterExtDevice != null)
                        {
                            // The channel index is derived from the master device's acquired
                            // device ID. ClipStore is asked whether that channel is a recorder.
                            int channelID =
                                GetChannelIndex(
                                    Instance.MasterExtDevice.Extra.AcquiredDeviceID.DID);
                            // Loading is refused on a recorder channel unless select-record-clip
                            // mode is on. For example, a recorder channel with the mode off shows
                            // the static "cannot load" message and the device property is left
                            // alone.
                            if (!ClipStore.Instance.IsChannelRecorder(channelID) || isSelectRecordClipOn)
                            {
                                MMS_Window_Model.GetInstance().Message =
                                    string.Format(
                                        Localization.LocalizationMgr.Instance.SelectSingleNode(
                                            "//MMS_Master/ImageStore/Playback/LoadingClipNameToChannel").InnerText,
                                        newClip);
                                // The busy flag is set and the timer restarted (Stop then Start
                                // begins a fresh countdown) before LoadedClipName is written. The
                                // progress message names the clip through the localized format
                                // string.
                                IsBusy = true;
                                ImageStorePlayBack.timesUpTimer.Stop();
                                ImageStorePlayBack.timesUpTimer.Start();
                                MasterExtDevice.Extra.LoadedClipName.Property = newClip;
                            }
                            else
                            {
                                // The refusal goes to StaticMessage and to Trace under the "ERROR"
                                // category. IsBusy and the timer are not touched on this branch.
                                string message =
                                    Localization.LocalizationMgr.Instance.SelectSingleNode(
                                        "//MMS_Master/ImageStore/Playback/RecorderCannotLoadClip").InnerText;
                                MMS_Window_Model.GetInstance().StaticMessage = message;
                                Trace.WriteLine(message, "ERROR");
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        LogManager.LogException(exc);
                    }
                }
            });

            fileCopyThread.Start();
        }



        /// <summary>
        /// Makes the same decision as ChooseClip, but the load runs synchronously on the caller's
        /// thread and without the lock.
        /// </summary>
        public void ChooseClipWithoutThread(string newClip )
        {
            if (MasterExtDevice != null)
            {
                if (!IsChangeClip)
                {
                    LoadClipWithoutThread(newClip);
                }
                else
                {
                    // The bare loaded name is qualified with the current folder before the
                    // comparison, exactly as in ChooseClip.
                    string loadedClip = Convert.ToString(MasterExtDevice.Extra.LoadedClipName.Property);
                    if (loadedClip != null && loadedClip != string.Empty && loadedClip != " ")
                    {
                        if (!loadedClip.Contains("/"))
                        {
                            loadedClip = Convert.ToString(MasterExtDevice.Extra.CurrentFolder.Property) + "/" + loadedClip;
                        }
                    }

                    if (loadedClip != newClip)
                    {
                        LoadClipWithoutThread(newClip);
                    }
                }
            }
        }


        /// <summary>
        /// This is the synchronous twin of the LoadClip thread body. It applies the same recorder
        /// check, busy flag, timer restart and LoadedClipName write, but it does not take
        /// lock(this).
        /// </summary>
        public void LoadClipWithoutThread(string newClip)
        {
            try
            {
                if (MasterExtDevice != null)
                {
                    int channelID =
                        GetChannelIndex(
                            Instance.MasterExtDevice.Extra.AcquiredDeviceID.DID);
                    if (!ClipStore.Instance.IsChannelRecorder(channelID) || isSelectRecordClipOn)
                    {
                        MMS_Window_Model.GetInstance().Message =
                            string.Format(
                                Localization.LocalizationMgr.Instance.SelectSingleNode(
                                    "//MMS_Master/ImageStore/Playback/LoadingClipNameToChannel").InnerText,
                                newClip);
                        IsBusy = true;
                        ImageStorePlayBack.timesUpTimer.Stop();
                        ImageStorePlayBack.timesUpTimer.Start();
                        MasterExtDevice.Extra.LoadedClipName.Property = newClip;
                    }
                    else
                    {
                        string message =
                            Localization.LocalizationMgr.Instance.SelectSingleNode(
                                "//MMS_Master/ImageStore/Playback/RecorderCannotLoadClip").InnerText;
                        MMS_Window_Model.GetInstance().StaticMessage = message;
                        Trace.WriteLine(message, "ERROR");
                    }
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }


        /// <summary>
        /// Looks up a clip by its short name in the device's current clip list and returns true
        /// with the full "folder/name" value of the first match.
        /// </summary>
        public bool SearchClip(string clipName, out string clipFullName)
        {
            // clipFullName defaults to the input name, so the caller still gets a value on a miss
            // or on an empty list.
            clipFullName = clipName;
            if (masterExtDevice.Extra.Clips != null)
            {
                if (((masterExtDevice.Extra.Clips).ItemList as
                            System.Collections.ObjectModel.ObservableCollection<CplClient.ListItem>).Count > 0)
                {
                    foreach (CplClient.ListItem item in (masterExtDevice.Extra.Clips).ItemList as
                        System.Collections.ObjectModel.ObservableCollection<CplClient.ListItem>)
                    {
                        // The text after the last '/' is taken. With no '/' LastIndexOf gives -1,
                        // so the substring starts at 0 and the whole value is used. "News/Intro"
                        // yields "Intro".
                        int index = item.Value.LastIndexOf('/');
                        string currentClipName = item.Value.Substring(index + 1, item.Value.Length - index - 1);
                        // string.Compare's third argument is ignoreCase, hence !caseSensitive.
                        // With caseSensitive false, "intro" matches "Intro".
                        if (string.Compare(clipName, currentClipName, !caseSensitive) == 0)
                        {
                            clipFullName = item.Value;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the clip's 1-based position in the device clip list, matching the full value
        /// exactly and case-sensitively, and asks the device to delete that position.
        /// </summary>
        public void DeleteClip(string selectedClip)
        {
            if (MasterExtDevice != null)
            {
                if (masterExtDevice.Extra.Clips != null)
                {
                    if (((masterExtDevice.Extra.Clips).ItemList as System.Collections.ObjectModel.ObservableCollection<CplClient.ListItem>).Count > 0)
                    {
                        // Counting starts at 1. For list [a, b, c] with selectedClip b, the loop
                        // breaks with index 2 and DeleteClip(2) is sent.
                        short index = 1;

                        foreach (CplClient.ListItem item in (masterExtDevice.Extra.Clips).ItemList as System.Collections.ObjectModel.ObservableCollection<CplClient.ListItem>)
                        {
                            string currentClipName = item.Value;
                            if (string.Compare(selectedClip, currentClipName) == 0)
                            {
                                break;
                            }
                            else
                            {
                                index++;
                            }
                        }

                        // When nothing matches, the loop ends with index = Count + 1 (4 for three
                        // items), so this check skips the delete.
                        if (index <= ((masterExtDevice.Extra.Clips).ItemList as System.Collections.ObjectModel.ObservableCollection<CplClient.ListItem>).Count)
                        {
                            UInt16 clipIndex = Convert.ToUInt16(index);
                            MasterExtDevice.Extra.DeleteClip(clipIndex);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sets the device's ClipName property directly. Unlike ChooseClip, it applies no
        /// change-clip, recorder or busy handling.
        /// </summary>
        public void ChooseEmemClip(string newClip)
        {
            if (MasterExtDevice != null)
            {
                MasterExtDevice.Extra.ClipName.Property = newClip;
            }
        }

        /// <summary>
        /// Removes the first event whose ClipName exactly matches selectedClip, addressing it by
        /// its 0-based position in the device event list.
        /// </summary>
        public void DeleteEvent(string selectedClip)
        {
            if (MasterExtDevice != null)
            {
                if (masterExtDevice.Extra.Events != null)
                {
                    if (((masterExtDevice.Extra.Events).ItemList as System.Collections.ObjectModel.ObservableCollection<Devices.ListExtDevEvent.ExtDevEventDispItem>).Count > 0)
                    {
                        // Counting starts at 0 here, unlike the 1-based count in DeleteClip.
                        short index = 0;

                        foreach (Devices.ListExtDevEvent.ExtDevEventDispItem item in (masterExtDevice.Extra.Events).ItemList as System.Collections.ObjectModel.ObservableCollection<Devices.ListExtDevEvent.ExtDevEventDispItem>)
                        {
                            string currentClipName = item.ClipName;
                            if (string.Compare(selectedClip, currentClipName) == 0)
                            {
                                break;
                            }
                            else
                            {
                                index++;
                            }
                        }

                        // No match leaves index equal to Count (for example 3 for three events),
                        // and the method returns without deleting anything.
                        if (index >= ((masterExtDevice.Extra.Events).ItemList as System.Collections.ObjectModel.ObservableCollection<Devices.ListExtDevEvent.ExtDevEventDispItem>).Count) return;

                        // When the list holds exactly one event, the list is deactivated through
                        // EventListActive = false instead of deleting that entry by position.
                        if (((masterExtDevice.Extra.Events).ItemList as System.Collections.ObjectModel.ObservableCollection<Devices.ListExtDevEvent.ExtDevEventDispItem>).Count == 1)
                        {
                            masterExtDevice.Extra.EventListActive.Property = false;
                        }
                        else
                        {
                            masterExtDevice.Extra.Events.Delete(index);
                        }
                    }
                }
            }
        }

        #endregion

        #region Functions
        /// <summary>
        /// For each clip store model, reads the source ID of the external device at its
        /// DeviceIndex, stores it as DeviceID, and colors ProgramBrush from that engine source's
        /// on-air state.
        /// </summary>
        public void UpdateClipStoreDeviceList()
        {
            // The try covers the whole loop, so an exception on one model leaves every later model
            // unupdated.
            try
            {
                foreach (ClipStoreDeviceModel clipStoreDeviceModel in ClipStoreDeviceModelList)
                {
                    // A model whose device has no source ID is skipped and keeps its previous
                    // DeviceID and brush.
                    if (SystemResources.Frame.ExternalDevices[clipStoreDeviceModel.DeviceIndex].Extra.ExtDevSourceID.Property != null)
                    {
                        clipStoreDeviceModel.DeviceID = Convert.ToUInt16(SystemResources.Frame.ExternalDevices[clipStoreDeviceModel.DeviceIndex].Extra.ExtDevSourceID.Property);
                        ListEngSource listEngineSources = SystemResources.Frame.ListCollection.EngSourceList;
                        ListEngSource.EngSrcItem engineSources = listEngineSources.GetEngSource(clipStoreDeviceModel.DeviceID);

                        if (engineSources != null)
                        {
                            // An on-air source gets OnAirIndicationColor and any other source gets
                            // SelectedButtonColor. Both brushes are read from application
                            // resources, so a missing key throws and is logged.
                            clipStoreDeviceModel.ProgramBrush = engineSources.IsOnAir ? (Brush)Application.Current.Resources["OnAirIndicationColor"] : (Brush)Application.Current.Resources["SelectedButtonColor"];
                        }
                        else
                        {
                            // A source ID with no matching engine source falls back to
                            // SelectedButtonColor.
                            clipStoreDeviceModel.ProgramBrush = (Brush)Application.Current.Resources["SelectedButtonColor"];
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// When a track is switched off, adjusts SelectedBuildClip to drop that track. Switching a
        /// track on changes nothing, and other track types fall through untouched.
        /// </summary>
        private void ResetBuildTrackTypeForUseVideo(TrackType trackType, bool onState)
        {
            switch (trackType)
            {
                case TrackType.AudioTrack://Audio
                    if (!onState)
                    {
                        // Audio off maps 1 or 4 to 0 and 3 to 5. Any other value is kept.
                        if (Instance.SelectedBuildClip == 1 || Instance.SelectedBuildClip == 4)
                        {
                            Instance.SelectedBuildClip = 0;
                        }
                        else if (Instance.SelectedBuildClip == 3)
                        {
                            Instance.SelectedBuildClip = 5;
                        }
                    }
                    break;

                case TrackType.KeyTrack://Key
                    if (!onState)
                    {
                        // Key off maps 2 or 5 to 0 and 3 to 4. Turning both tracks off from 3 ends
                        // at 0 in either order: 3→5→0 or 3→4→0.
                        if (Instance.SelectedBuildClip == 2 || Instance.SelectedBuildClip == 5)
                        {
                            Instance.SelectedBuildClip = 0;
                        }
                        else if (Instance.SelectedBuildClip == 3)
                        {
                            Instance.SelectedBuildClip = 4;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Turns a numeric error into display text. It uses the E_K2ErrorCodes member name when the
        /// value is defined, otherwise the message of the exception Marshal maps the HRESULT to,
        /// otherwise the localized unknown-error text.
        /// </summary>
        private string GetErrorCodeMsg(int errorCode)
        {
            string msg = "";
            if (Enum.IsDefined(typeof(E_K2ErrorCodes), errorCode))
            {
                // Parsing errorCode.ToString() selects the same member a cast would, and
                // ToString() then gives the member's name.
                msg = ((E_K2ErrorCodes)Enum.Parse(typeof(E_K2ErrorCodes), errorCode.ToString())).ToString();
            }
            else
            {
                // GetExceptionForHR returns null for values that are not error HRESULTs, such as
                // 0. Those values get the localized unknown-error text.
                if (Marshal.GetExceptionForHR(errorCode) != null)
                    msg = Marshal.GetExceptionForHR(errorCode).Message;
                else
                    msg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/UnknownError").InnerText;
            }

            return msg;
        }

        /// <summary>
        /// Selects a clip for building. It either switches folders and waits for the clip list,
        /// loads the clip through ChooseClip, reloads a scratch clip, or ejects, and clears the
        /// busy state where no folder switch is pending.
        /// </summary>
        private void LoadBuildClip(string clipName)
        {
            // An empty name or "NO MEDIA" skips the existence check and leads to an eject below.
            // Any other name must exist in ClipStore, or the busy state is cleared and an error
            // naming the clip is shown.
            if (clipName != string.Empty && clipName != "NO MEDIA" && !ClipStore.Instance.IsClipExist(clipName))
            {
                DisplayErrorMsg(string.Format(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/ClipNotExists").InnerText, clipName));
                Instance.IsBusy = false;
                ImageStorePlayBack.timesUpTimer.Stop();
                MMS_Window_Model.GetInstance().Message = string.Empty;
            }
            else
            {
                string folderName = string.Empty;
                // The folder is the text before the last '/': "News/Intro" gives "News". A name
                // with no '/' leaves it empty, which is treated as the current folder.
                int index = clipName.LastIndexOf('/');
                if (index != -1)
                {
                    folderName = clipName.Remove(index);
                }

                // When the clip is in another folder, the folder is switched and
                // OnClipListReadyEvent_ForBuildClipSelect is subscribed to the clip list's
                // ListReady. The clip itself is not chosen in this call, and the busy state is
                // left as it is.
                if (folderName != string.Empty && folderName != Instance.MasterExtDevice.Extra.CurrentFolder.Property.ToString())
                {
                    Instance.MasterExtDevice.Extra.CurrentFolder.Property = folderName;
                    Instance.MasterExtDevice.Extra.Clips.ListReady += OnClipListReadyEvent_ForBuildClipSelect;

                }
                else
                {
                    // In the same folder with a different loaded clip, the name is recorded as
                    // MasterClip and passed to ChooseClip, which applies the change-clip and
                    // recorder checks.
                    if (clipName != string.Empty && clipName != "NO MEDIA" && clipName != ValidateLoadedClipName(Instance.MasterExtDevice.Extra.LoadedClipName))
                    {
                        Instance.MasterClip = clipName;
                        Instance.ChooseClip(clipName);
                    }
                    else
                    {
                        // This branch is reached when the name is empty, "NO MEDIA" or already
                        // loaded. A loaded name containing "scratch" is loaded again through
                        // LoadClip after its existence is re-checked.
                        if (clipName.Contains("scratch"))
                        {
                            if (!ClipStore.Instance.IsClipExist(clipName))
                            {
                                // A missing scratch clip returns here, before the eject check and
                                // before the busy state is reset below.
                                DisplayErrorMsg(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/ClipNotExists").InnerText);
                                return;
                            }
                            Instance.LoadClip(clipName);
                        }

                        // An empty or "NO MEDIA" name ejects whatever clip the device has loaded.
                        if (clipName == string.Empty || clipName == "NO MEDIA")
                        {
                            Instance.MasterExtDevice.Extra.EjectClipEvent();
                        }

                        // Ends the busy state for this path. The scratch reload's own thread sets
                        // IsBusy and restarts the timer when it runs.
                        Instance.IsBusy = false;
                        ImageStorePlayBack.timesUpTimer.Stop();
                        MMS_Window_Model.GetInstance().Message = string.Empty;
                    }
                }

            }
        }

        /// <summary>
        /// Sets the K-Frame channel to player mode, retrying after a stop command if needed,
        /// and turns off E-E mode.
        /// </summary>
        /// <returns></returns>
        private bool SetPlayerMode()
        {
            // First attempt. On failure the retry helper stops the channel and tries again, so
            // SetChannelToPlayer can run up to three times in one call.
            if (!Instance.SetChannelToPlayer())
            {
                RetryToSetPlayerModeByStopChannelFirst();
            }

            // This check confirms the state after the retry, and its result alone decides failure.
            // The same localized text is shown to the user and logged.
            if (!Instance.SetChannelToPlayer())
            {
                Instance.DisplayErrorMsg(string.Format(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/SetChannelToPlayerFailed").InnerText));
                LogManager.LogError(string.Format(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/SetChannelToPlayerFailed").InnerText));
                return false;
            }

            // E-E mode is turned off only after player mode is confirmed. A failure there also
            // returns false, even though player mode is already set.
            if (!Instance.TurnOffEEMode())
            {
                Instance.DisplayErrorMsg(string.Format(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/TurnOffEEModeFailed").InnerText));
                LogManager.LogError(string.Format(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/TurnOffEEModeFailed").InnerText));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Per-channel variant with no stop-and-retry step. It makes one SetChannelToPlayer and one
        /// TurnOffEEMode call for the given channel index, and stops at the first failure.
        /// </summary>
        private bool SetPlayerMode(int channel)
        {
            
                if (!Instance.SetChannelToPlayer(channel))
                {
                    Instance.DisplayErrorMsg(string.Format(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/SetChannelToPlayerFailed").InnerText));
                    LogManager.LogError(string.Format(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/SetChannelToPlayerFailed").InnerText));
                    return false;
                }

                if (!Instance.TurnOffEEMode(channel))
                {
                    Instance.DisplayErrorMsg(string.Format(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/TurnOffEEModeFailed").InnerText));
                    LogManager.LogError(string.Format(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/TurnOffEEModeFailed").InnerText));
                    return false;
                }

            return true;
        }

        private void RetryToSetPlayerModeByStopChannelFirst()
        {
            // Stop is sent first, then both mode steps are tried with their results ignored.
            // SetPlayerMode checks the outcome afterwards.
            Instance.StopEvent();

            LogManager.LogDebug("Retry to set player mode by sending stop command.");
            Instance.SetChannelToPlayer();
            Instance.TurnOffEEMode();
            LogManager.LogDebug("Retry to set player mode completed");
        }

        /// <summary>
        /// Control the channel on which the record disable request is being sent.
        /// K-Frame returns error messages if the record disable or remote drive is issued on a record channel. 
        /// Therefore, MMS.Master has to control the channel on which the command is being sent and switch it to player mode.
        /// </summary>
        /// <returns></returns>
        private bool VerifyAndSetChannelToPlayer()
        {
            // Without a master device there is nothing to verify, and the method returns true.
            if (Instance.MasterExtDevice != null)
            {
                // One start time covers both wait loops, so their combined wait is capped near
                // 5000 ms of Environment.TickCount. The result is polled every 200 ms, which
                // allows roughly 25 polls.
                int timestart = Environment.TickCount;
                eMachControlCommandResultCodes cmdResult = Instance.GetCommandResultCodes();
                LogManager.LogDebug(string.Format("IS VerifyAndSetChannelToPlayer() {0}", cmdResult.ToString()));

                // The first loop waits until the result falls inside the record-disable codes. It
                // relies on the enum order, with everything from RecDisableSucceeded to
                // RecDisableFailed counted as a record-disable result; any code outside that range
                // keeps it polling.
                while (cmdResult < eMachControlCommandResultCodes.RecDisableSucceeded
                    || cmdResult > eMachControlCommandResultCodes.RecDisableFailed)
                {
                    cmdResult = Instance.GetCommandResultCodes();
                    LogManager.LogDebug(string.Format("IS VerifyAndSetChannelToPlayer() {0}", cmdResult.ToString()));
                    if ((Environment.TickCount - timestart) > 5000)
                    {
                        Instance.DisplayErrorMsg(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/RecDisableTimeoutAfter5Secs").InnerText);
                        LogManager.LogError(string.Format("IS {0} {1}", Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/RecDisableTimeoutAfter5Secs").InnerText,
                            cmdResult.ToString()));
                        return false;
                    }
                    System.Threading.Thread.Sleep(200);
                }

                // Inside that range, RecDisablePending keeps polling until another code arrives or
                // the shared 5000 ms runs out.
                while (cmdResult == eMachControlCommandResultCodes.RecDisablePending)
                {
                    cmdResult = Instance.GetCommandResultCodes();
                    LogManager.LogDebug(string.Format("IS VerifyAndSetChannelToPlayer() {0}", cmdResult.ToString()));
                    if ((Environment.TickCount - timestart) > 5000)
                    {
                        Instance.DisplayErrorMsg(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/RecDisableTimeoutAfter5Secs").InnerText);
                        LogManager.LogError(string.Format("IS {0} {1}",Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/RecDisableTimeoutAfter5Secs").InnerText,
                            cmdResult.ToString()));
                        return false;
                    }

                    System.Threading.Thread.Sleep(200);
                }

                // Only RecDisableSucceeded goes on to player mode. Timeout, Aborted and Failed
                // each show and log their own message. Any other in-range code returns false with
                // only a debug log.
                if (cmdResult == eMachControlCommandResultCodes.RecDisableSucceeded)
                {
                    if (!SetPlayerMode())
                    {
                        LogManager.LogDebug(string.Format("IS VerifyAndSetChannelToPlayer() !SetPlayerMode() {0}", cmdResult.ToString()));
                        return false;
                    }
                }
                else
                {
                    if (cmdResult == eMachControlCommandResultCodes.RecDisableTimeout)
                    {
                        Instance.DisplayErrorMsg(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultRecDisableTimeout").InnerText);
                        LogManager.LogError(string.Format("IS {0} {1}", Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultRecDisableTimeout").InnerText,
                            cmdResult.ToString()));
                    }
                    else if(cmdResult == eMachControlCommandResultCodes.RecDisableAborted)
                    {
                        Instance.DisplayErrorMsg(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultRecDisableAborted").InnerText);
                        LogManager.LogError(string.Format("IS {0} {1}", Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultRecDisableAborted").InnerText,
                            cmdResult.ToString()));
                    }
                    else if (cmdResult == eMachControlCommandResultCodes.RecDisableFailed)
                    {
                        Instance.DisplayErrorMsg(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultRecDisableFailed").InnerText);
                        LogManager.LogError(string.Format("IS {0} {1}", Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultRecDisableFailed").InnerText,
                            cmdResult.ToString()));
                    }
                    LogManager.LogDebug(string.Format("IS VerifyAndSetChannelToPlayer() return false {0}", cmdResult.ToString()));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Control the channel on which the record disable request is being sent.
        /// K-Frame returns error messages if the record disable or remote drive is issued on a record channel. 
        /// Therefore, MMS.Master has to control the channel on which the command is being sent and switch it to player mode.
        /// </summary>
        /// <returns></returns>
        private bool VerifyAndSetChannelToPlayerByExDevice(ExternalDevice exDevice)
        {
            // Uses the same polling, range rule and 5000 ms cap as VerifyAndSetChannelToPlayer,
            // but reads results for the given device. A null device returns true.
            if (exDevice != null)
            {
                int timestart = Environment.TickCount;
                eMachControlCommandResultCodes cmdResult = Instance.GetCommandResultCodesByExDevice(exDevice);
                LogManager.LogDebug(string.Format("IS VerifyAndSetChannelToPlayerByExDevice() {0}", cmdResult.ToString()));

                while (cmdResult < eMachControlCommandResultCodes.RecDisableSucceeded
                    || cmdResult > eMachControlCommandResultCodes.RecDisableFailed)
                {
                    cmdResult = Instance.GetCommandResultCodesByExDevice(exDevice);
                    LogManager.LogDebug(string.Format("IS VerifyAndSetChannelToPlayerByExDevice() {0}", cmdResult.ToString()));
                    if ((Environment.TickCount - timestart) > 5000)
                    {
                        Instance.DisplayErrorMsg(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/RecDisableTimeoutAfter5Secs").InnerText);
                        LogManager.LogError(string.Format("IS {0} {1}", Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/RecDisableTimeoutAfter5Secs").InnerText,
                            cmdResult.ToString()));
                        return false;
                    }
                    System.Threading.Thread.Sleep(200);
                }

                while (cmdResult == eMachControlCommandResultCodes.RecDisablePending)
                {
                    cmdResult = Instance.GetCommandResultCodesByExDevice(exDevice);
                    LogManager.LogDebug(string.Format("IS VerifyAndSetChannelToPlayerByExDevice() {0}", cmdResult.ToString()));
                    if ((Environment.TickCount - timestart) > 5000)
                    {
                        Instance.DisplayErrorMsg(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/RecDisableTimeoutAfter5Secs").InnerText);
                        LogManager.LogError(string.Format("IS {0} {1}",Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/RecDisableTimeoutAfter5Secs").InnerText,
                            cmdResult.ToString()));
                        return false;
                    }

                    System.Threading.Thread.Sleep(200);
                }

                if (cmdResult == eMachControlCommandResultCodes.RecDisableSucceeded)
                {
                    // The channel index comes from the device's acquired device ID. The channel
                    // overload of SetPlayerMode is used, so there is no stop-and-retry step.
                    int channelIndex =GetChannelIndex(exDevice.Extra.AcquiredDeviceID.DID);
                    if (!SetPlayerMode(channelIndex))
                    {
                        LogManager.LogDebug(string.Format("IS VerifyAndSetChannelToPlayerByExDevice() !SetPlayerMode() {0}", cmdResult.ToString()));
                        return false;
                    }
                }
                else
                {
                    if (cmdResult == eMachControlCommandResultCodes.RecDisableTimeout)
                    {
                        Instance.DisplayErrorMsg(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultRecDisableTimeout").InnerText);
                        LogManager.LogError(string.Format("IS {0} {1}", Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultRecDisableTimeout").InnerText,
                            cmdResult.ToString()));
                    }
                    else if (cmdResult == eMachControlCommandResultCodes.RecDisableAborted)
                    {
                        Instance.DisplayErrorMsg(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultRecDisableAborted").InnerText);
                        LogManager.LogError(string.Format("IS {0} {1}", Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultRecDisableAborted").InnerText,
                            cmdResult.ToString()));
                    }
                    else if (cmdResult == eMachControlCommandResultCodes.RecDisableFailed)
                    {
                        Instance.DisplayErrorMsg(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultRecDisableFailed").InnerText);
                        LogManager.LogError(string.Format("IS {0} {1}", Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultRecDisableFailed").InnerText,
                            cmdResult.ToString()));
                    }
                    LogManager.LogDebug(string.Format("IS VerifyAndSetChannelToPlayerByExDevice() return false {0}", cmdResult.ToString()));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Rturn error messages if the record disable or remote drive is issued on a record channel.
        /// Therefore, MMS.Master has to control the channel on which the command is being sent 
        /// and switch it to player mode.
        /// </summary>
        /// <returns></returns>
        private bool OnRecordEnableTurnedOff()
        {
            // On failure, record enable is set back to true on the master device, restoring the
            // state from before the turn-off. executeRecordProcess is cleared first, so it already
            // reads false when the property changes.
            if (!VerifyAndSetChannelToPlayer())
            {
                if (Instance.MasterExtDevice != null)
                {
                    executeRecordProcess = false;
                    Instance.MasterExtDevice.Extra.RecordEnable.Property = true;
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rturn error messages if the record disable or remote drive is issued on a record channel.
        /// Therefore, MMS.Master has to control the channel on which the command is being sent 
        /// and switch it to player mode.
        /// </summary>
        /// <returns></returns>
        private bool OnRecordEnableTurnedOffByExDevice(ExternalDevice exDevice)
        {
            // Restores record enable on the given device in the same way, but leaves
            // executeRecordProcess alone.
            if (!VerifyAndSetChannelToPlayerByExDevice(exDevice))
            {
                if (exDevice != null)
                {                    
                    exDevice.Extra.RecordEnable.Property = true;
                }
                return false;
            }

            return true;
        }

        private void OnClipListReadyEvent_ForJoinClipSelect(object sender, EventArgs e)
        {
            try
            {
                // Unsubscribing first makes the handler run once per subscription made in
                // LoadJoinClip(string). The parameterless LoadJoinClip overload then continues.
                Instance.MasterExtDevice.Extra.Clips.ListReady -= OnClipListReadyEvent_ForJoinClipSelect;
                LoadJoinClip();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }


        private void OnCreateClip()
        {
            // Takes the same lock as LoadClip's thread and holds it until ShowDialog returns, so a
            // clip load started meanwhile waits for the dialog.
            lock (this)
            {
                LogManager.LogDebug("OnCreateClip keyboard was called");
                // The shared keyboard is reset on each use. Input is cleared, limited to 15
                // characters, special characters and strings are disallowed, and DataContext
                // carries KeyboardInputType.CreateClip as the input kind.
                ImageStorePlayBack.keyboard.Input = string.Empty;
                ImageStorePlayBack.keyboard.InputLimit = 15;
                ImageStorePlayBack.keyboard.HeaderMsg =
                    Localization.LocalizationMgr.Instance.SelectSingleNode(
                        "//MMS_Master/Devices/TimelineEvents/CreateClipDialogHeader").InnerText;
                ImageStorePlayBack.keyboard.DataContext = KeyboardInputType.CreateClip;
                ImageStorePlayBack.keyboard.IsSpecialCharAllow = false;
                ImageStorePlayBack.keyboard.IsSpecialStringAllow = false;
                ImageStorePlayBack.keyboard.ShowDialog();
            }
        }

        /// <summary>
        /// Follows the same flow as LoadBuildClip, with two differences. A folder switch resumes
        /// through OnClipListReadyEvent_ForJoinClipSelect, and there is no scratch reload step.
        /// </summary>
        private void LoadJoinClip(string clipName)
        {
            if (clipName != string.Empty && clipName != "NO MEDIA" && !ClipStore.Instance.IsClipExist(clipName))
            {
                DisplayErrorMsg(string.Format(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/ClipNotExists").InnerText, clipName));
                Instance.IsBusy = false;
                ImageStorePlayBack.timesUpTimer.Stop();
                MMS_Window_Model.GetInstance().Message = string.Empty;
            }
            else
            {
                string folderName = string.Empty;
                int index = clipName.LastIndexOf('/');
                if (index != -1)
                {
                    folderName = clipName.Remove(index);
                }

                // After a folder change the clip is not chosen here. The ListReady handler
                // unsubscribes itself and carries on once the new folder's list is reported ready.
                if (folderName != string.Empty && folderName != Instance.MasterExtDevice.Extra.CurrentFolder.Property.ToString())
                {
                    Instance.MasterExtDevice.Extra.CurrentFolder.Property = folderName;
                    Instance.MasterExtDevice.Extra.Clips.ListReady += OnClipListReadyEvent_ForJoinClipSelect;
                }
                else
                {
                    if (clipName != string.Empty && clipName != "NO MEDIA" && clipName != ValidateLoadedClipName(Instance.MasterExtDevice.Extra.LoadedClipName))
                    {
                        Instance.MasterClip = clipName;
                        Instance.ChooseClip(clipName);
                    }
                    else
                    {
                        // Unlike LoadBuildClip, the busy state and message are cleared before the
                        // eject check rather than after it.
                        Instance.IsBusy = false;
                        ImageStorePlayBack.timesUpTimer.Stop();
                        MMS_Window_Model.GetInstance().Message = string.Empty;

                        if (clipName == string.Empty || clipName == "NO MEDIA")
                        {
                            Instance.MasterExtDevice.Extra.EjectClipEvent();
                        }
                    }
                }
            }
        }

        private void InitClipStoreDevice()
        {
            // Replaces any existing list with four new models built from the values 28 to 31, each
            // given this page model. UpdateClipStoreDeviceList later walks this list.
            ClipStoreDeviceModelList = new List<ClipStoreDeviceModel>();
            ClipStoreDeviceModelList.Add(new ClipStoreDeviceModel(28, this));
            ClipStoreDeviceModelList.Add(new ClipStoreDeviceModel(29, this));
            ClipStoreDeviceModelList.Add(new ClipStoreDeviceModel(30, this));
            ClipStoreDeviceModelList.Add(new ClipStoreDeviceModel(31, this));
        }

        /// <summary>
        /// Each transport helper does nothing when there is no master device, and otherwise
        /// forwards a single command to it.
        /// </summary>
        private void FastForwardEvent()
        {
            if (Instance.MasterExtDevice != null)
                Instance.MasterExtDevice.Extra.FastForward();
        }

        private void RewindEvent()
        {
            if (Instance.MasterExtDevice != null)
                Instance.MasterExtDevice.Extra.Rewind();
        }

        private void GoToBeginEvent()
        {
            if (Instance.MasterExtDevice != null)
                Instance.MasterExtDevice.Extra.GoToBeginEvent();
        }

        #endregion
    }
}
