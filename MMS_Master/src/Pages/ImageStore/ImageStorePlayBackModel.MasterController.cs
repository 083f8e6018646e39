/*
 * Carries out the playback page's master-channel commands: transport buttons, EMem controls, cut
 * marks, clip and folder selection, record enable and the build-edit current times. Most methods
 * read or write properties of Instance.MasterExtDevice.Extra and catch and log exceptions, so a
 * failing device access ends the command without reaching the UI. When the loaded-clip-name
 * property changes, UpdateLoadedClipName turns it into a full "folder/clip" path with
 * ValidateLoadedClipName. It then copies that path into the record, join, build and master clip
 * fields and starts RefreshThumbnail, which fetches thumbnails and lengths from ClipStore for each
 * slot on a background task. ExecuteRecordEnable, RefreshThumbnails and the record-clip thread in
 * ChooseNewClip all lock on this, so they never run at the same time on one instance. Build-edit
 * behaviour is keyed by SelectedBuildClip, which ResetBuildTrackTypeForHoldSync moves between
 * track combinations.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Controls;

using Devices.CPLClientDotNet;

using CplClient;

using Devices;
using Devices.CplParameters;
using Devices.CplList;
using MMS_Master.Localization;
using MMS_Master.Pages.ImageStore;
using MMS_Master.Pages.DevicePages;


using EMS.Interfaces;


using LogNut;


using SharedEnums;

namespace MMS_Master.Pages.ImageStore
{
    public partial class ImageStorePlayBackModel : PageModelBase
    {
        #region Master Controller

        /// <summary>
        /// Seeks the master device to a stored cut mark, and only when the selected channel has a
        /// clip loaded. The In, Split and Out cases read their matching cut position. Any other
        /// MarkType leaves markPos at 0, so the device is sent to position 0.
        /// </summary>
        public void ExecuteCutEditGoTo(MarkType markType)
        {
            try
            {
                if (IsSelectedChannelLoadedWithClip())
                {
                    Int32 markPos = 0;
                    switch (markType)
                    {
                        case MarkType.In:
                            {
                                markPos = Instance.MarkInPosForCut;
                                break;
                            }
                        case MarkType.Split:
                            {
                                markPos = Instance.MarkSplitPosForCut;
                                break;
                            }
                        case MarkType.Out:
                            {
                                markPos = Instance.MarkOutPosForCut;
                                break;
                            }
                    }

                    // -1 is the "no mark" value written by ClearMarkDefaultValues, so an unset
                    // mark leaves the current timecode where it is.
                    if (markPos != -1)
                    {
                        // The -1 check keeps the unset marker out of this cast, where it would
                        // become 4294967295.
                        Instance.MasterExtDevice.Extra.CurrTimeCodeField.Property = (UInt32)markPos;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Only raises IsChangeClip. ChooseNewClip clears it again after ChooseClip has loaded a
        /// clip.
        /// </summary>
        public void ExecuteCurrentClipChange()
        {
            try
            {
                Instance.IsChangeClip = true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// When the update flag is false, RemainingRecordTime keeps its last text and only the
        /// validity flag drops, so bindings can hide the stale value instead of blanking it.
        /// </summary>
        public void UpdateRecordTimeRemaining(bool bUpdateRemainingTime, String remainingTime)
        {
            if (bUpdateRemainingTime == true)
            {
                RemainingRecordTime = remainingTime;
                IsRemainingRecordTimeValid = true;
            }
            else
            {
                IsRemainingRecordTimeValid = false;
            }
        }

        /// <summary>
        /// IsAutoLoad decides whether ChooseNewClip loads a picked clip at once and which name
        /// executeDeleteClip deletes.
        /// </summary>
        public void ToggleAutoLoad()
        {
            try
            {
                IsAutoLoad = !IsAutoLoad;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Opens the folder clip view with an empty filter. Both collection views are refreshed so
        /// their filters run again against the cleared string.
        /// </summary>
        public void ChangeCurrentFolder()
        {
            try
            {
                IsFolderClipsMenuView = true;
                FilterString = "";
                ClipCollectionView.View.Refresh();
                EventCollectionView.View.Refresh();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Switches the master device to newFolder. Picking the folder that is already current
        /// writes nothing, but the filter is still cleared.
        /// </summary>
        public void ChooseFolder(String newFolder)
        {
            try
            {
                String oldFolder = Convert.ToString(Instance.MasterExtDevice.Extra.CurrentFolder.Property);

                if (oldFolder != newFolder)
                {
                    // PreviousFolder is filled only while it is empty, so a chain of folder
                    // changes keeps the first folder left, not the most recent one.
                    if (Instance.PreviousFolder == String.Empty)
                        Instance.PreviousFolder = oldFolder;

                    Instance.MasterExtDevice.Extra.CurrentFolder.Property = newFolder;
                }

                Instance.FilterString = "";
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Handles a clip picked from a list. The path taken depends on the view. In the EMem
        /// folder view the clip goes to ChooseEmemClip. In the folder clip view in delete mode it
        /// goes to DeleteClip. In the folder clip view when choosing a record clip with record
        /// enable on, a background thread runs. Any other case in the folder clip view, and the
        /// regular list, set MasterClip and may load the clip.
        /// </summary>
        public void ChooseNewClip(String clipname)
        {
            try
            {
                if (!Instance.IsEmemFolderClipsMenuView)
                {
                    if (Instance.IsFolderClipsMenuView)
                    {
                        if (!Instance.IsDeleteClip)
                        {
                            // RecordEnable.Property is converted with Convert.ToBoolean because it
                            // is read as an untyped value.
                            if (Instance.IsSelectRecordClipOn &&
                                Convert.ToBoolean(Instance.MasterExtDevice.Extra.RecordEnable.Property))
                            {
                                // OnRecordEnableTurnedOn runs off the calling thread, under the
                                // same lock as ExecuteRecordEnable, so it cannot overlap a
                                // record-enable change. The clip name is written to MasterClip and
                                // to the device only when it returns true. The three view and busy
                                // flags are cleared in both outcomes.
                                Thread thread = new Thread(() =>
                                {
                                    lock (this)
                                    {
                                        if (OnRecordEnableTurnedOn())
                                        {
                                            Instance.MasterClip = clipname;
                                            Instance.MasterExtDevice.Extra.LoadedClipName.Property = clipname;
                                            Instance.IsSelectRecordClipOn = false;
                                            Instance.IsFolderClipsMenuView = false;
                                            Instance.IsRecordEnableBusy = false;
                                        }
                                        else
                                        {
                                            Instance.IsSelectRecordClipOn = false;
                                            Instance.IsFolderClipsMenuView = false;
                                            Instance.IsRecordEnableBusy = false;
                                        }
                                    }
                                });
                                // ChooseNewClip returns as soon as the thread starts. The flags
                                // above change later, and an exception inside the thread is
                                // outside this method's catch.
                                thread.Start();
                            }
                            else
                            {
                                Instance.MasterClip = clipname;

                                // A clip is loaded when auto-load is on and recording is off, or
                                // whenever a record clip is being chosen. For example, with
                                // auto-load off and IsSelectRecordClipOn true, the clip is still
                                // loaded.
                                if ((Instance.IsAutoLoad && !Convert.ToBoolean(Instance.MasterExtDevice.Extra.RecordEnable.Property))
                                    || Instance.IsSelectRecordClipOn == true)
                                {
                                    Instance.ChooseClip(clipname);

                                    if (Instance.IsChangeClip == true)
                                    {
                                        Instance.IsChangeClip = false;
                                    }
                                }

                                // These resets run whether or not the clip was loaded, so the
                                // folder view always closes after a pick.
                                Instance.IsSelectRecordClipOn = false;
                                Instance.IsFolderClipsMenuView = false;
                                Instance.IsRecordEnableBusy = false;

                                // When the device's Load flag and IsKFTrigsOn are both true, the
                                // same name is also passed to ChooseEmemClip.
                                if (Convert.ToBoolean(Instance.MasterExtDevice.Extra.Load.Property) && Instance.IsKFTrigsOn)
                                {
                                    Instance.ChooseEmemClip(clipname);
                                }
                            }
                        }
                        else // Delete Clip
                        {
                            // IsBusyDeleting blocks a second delete while one is running, so a
                            // double pick deletes only once.
                            if (!Instance.IsBusyDeleting)
                            {
                                DeleteClip(clipname);
                            }
                        }
                    }
                    else  // Regular List
                    {
                        // The regular list follows the same auto-load rule as the folder view, but
                        // has no record-clip case and leaves the view flags alone.
                        Instance.MasterClip = clipname;

                        if (Instance.IsAutoLoad && !Convert.ToBoolean(Instance.MasterExtDevice.Extra.RecordEnable.Property))
                        {
                            Instance.ChooseClip(clipname);

                            if (Instance.IsChangeClip == true)
                            {
                                Instance.IsChangeClip = false;
                            }
                        }

                        if (Convert.ToBoolean(Instance.MasterExtDevice.Extra.Load.Property) && Instance.IsKFTrigsOn)
                        {
                            Instance.ChooseEmemClip(clipname);
                        }
                    }
                }
                else
                {
                    // In the EMem view the clip only goes to ChooseEmemClip. MasterClip and
                    // auto-load are not involved.
                    Instance.ChooseEmemClip(clipname);
                    Instance.IsFolderClipsMenuView = false;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Records the chosen clip-store channel, then re-reads the master device's loaded clip
        /// name as a full path. It sets both MasterClip and MasterRecordClip from that path and
        /// resets the list filters, as ChangeCurrentFolder does.
        /// </summary>
        public void SelectClipStoreChannel(ClipStoreChannel output)
        {
            try
            {
                Instance.MasterClipStoreChannel = output;

                String clipName = ValidateLoadedClipName(Instance.MasterExtDevice.Extra.LoadedClipName);
                Instance.MasterClip = clipName;
                Instance.MasterRecordClip = clipName;

                Instance.FilterString = "";
                Instance.ClipCollectionView.View.Refresh();
                Instance.EventCollectionView.View.Refresh();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Picks the clip to delete. With auto-load off or record enable on, the highlighted
        /// MasterClip is used if it is set. Otherwise the device's loaded clip, as a full path, is
        /// used. For example, with auto-load on and recording off, the loaded clip is deleted even
        /// if another clip is highlighted.
        /// </summary>
        public void executeDeleteClip()
        {
            try
            {
                String clipname = String.Empty;
                if ((!Instance.IsAutoLoad || Convert.ToBoolean(Instance.MasterExtDevice.Extra.RecordEnable.Property)) &&
                        Instance.MasterClip != String.Empty)
                {
                    clipname = Instance.MasterClip;
                }
                else 
                {
                    clipname = ValidateLoadedClipName(Instance.MasterExtDevice.Extra.LoadedClipName);
                }

                DeleteClip(clipname);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }


        /// <summary>
        /// Rewind, FastForward, GoToBegin and GoToEnd share one pattern. While record enable is on,
        /// IsRecEnableButton and IsRecordEnableBusy are raised before the transport event is sent.
        /// </summary>
        public void Rewind()
        {
            try
            {
                // This direct (Boolean) cast throws if the property does not hold a boxed bool.
                // The catch below logs it, and then the rewind is not sent.
                if ((Boolean)Instance.MasterExtDevice.Extra.RecordEnable.Property)
                {
                    Instance.IsRecEnableButton = true;
                    Instance.IsRecordEnableBusy = true;
                }

                RewindEvent();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void FastForward()
        {
            try
            {
                if ((Boolean)Instance.MasterExtDevice.Extra.RecordEnable.Property)
                {
                    Instance.IsRecEnableButton = true;
                    Instance.IsRecordEnableBusy = true;
                }

                FastForwardEvent();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void GoToBegin()
        {
            try
            {
                if ((Boolean)Instance.MasterExtDevice.Extra.RecordEnable.Property)
                {
                    Instance.IsRecEnableButton = true;
                    Instance.IsRecordEnableBusy = true;
                }

                GoToBeginEvent();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Like Rewind, except the record-enable flags are raised only when the transport is not
        /// already in PlayRev, so a repeated reverse press while reversing leaves them alone.
        /// </summary>
        public void PlayReverse()
        {
            try
            {
                if ((Boolean)Instance.MasterExtDevice.Extra.RecordEnable.Property)
                {
                    // Enum.Parse accepts either an enum member name or a numeric string, so the
                    // property's ToString text works in both forms. Any other text throws and is
                    // logged.
                    SharedEnums.eDeviceTransportMode transMode =
                                    (SharedEnums.eDeviceTransportMode)Enum.Parse(
                                    typeof(SharedEnums.eDeviceTransportMode),
                                    Instance.MasterExtDevice.Extra.TransportMode.Property.ToString());

                    if (transMode != eDeviceTransportMode.PlayRev)
                    {
                        Instance.IsRecEnableButton = true;
                        Instance.IsRecordEnableBusy = true;
                    }
                }

                PlayReverseEvent();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Stop raises only IsRecEnableButton, not IsRecordEnableBusy, unlike the other transport
        /// commands.
        /// </summary>
        public void Stop()
        {
            try
            {
                if ((Boolean)Instance.MasterExtDevice.Extra.RecordEnable.Property)
                {
                    Instance.IsRecEnableButton = true;
                }

                StopEvent();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Play sends its event with no record-enable handling.
        /// </summary>
        public void Play()
        {
            try
            {
                PlayEvent();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void GoToEnd()
        {
            try
            {
                if ((Boolean)Instance.MasterExtDevice.Extra.RecordEnable.Property)
                {
                    Instance.IsRecEnableButton = true;
                    Instance.IsRecordEnableBusy = true;
                }

                GoToEndEvent();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// MarkInEvent and MarkOutEvent silently do nothing when no master device is set.
        /// </summary>
        public void MarkInEvent()
        {
            if (Instance.MasterExtDevice != null)
                Instance.MasterExtDevice.Extra.SetMarkInEvent();
        }

        public void MarkOutEvent()
        {
            if (Instance.MasterExtDevice != null)
                Instance.MasterExtDevice.Extra.SetMarkOutEvent();
        }

        /// <summary>
        /// Cues to the In point. For an Int16 value of 0, BitConverter gives two zero bytes, and
        /// that array is the argument passed to CueEvent.
        /// </summary>
        public void CueToInEvent()
        {
            if (Instance.MasterExtDevice != null)
            {
                byte[] arg1 = BitConverter.GetBytes(Convert.ToInt16(0));

                Instance.MasterExtDevice.Extra.CueEvent(arg1);
            }
        }

        /// <summary>
        /// Order matters here: the mark-in event is sent first, and only then is Cue set to true.
        /// </summary>
        public void EmemMarkIn()
        {
            try
            {
                if (Instance.MasterExtDevice != null)
                {
                    Instance.MarkInEvent();
                    Instance.MasterExtDevice.Extra.Cue.Property = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// controlState is compared with the device's Play flag. When they match, Play is written
        /// as the inverse of controlState. For example, if both are true, Play becomes false. When
        /// they differ, Play is left alone and ShuttleRate is set to 100, the same size as
        /// EmemReversePlay's -100 but with the opposite sign.
        /// </summary>
        public void EmemPlay(Boolean controlState)
        {
            try
            {
                if (Instance.MasterExtDevice != null)
                {
                    bool playState = Convert.ToBoolean(Instance.MasterExtDevice.Extra.Play.Property);

                    if (controlState == playState)
                    {
                        Instance.MasterExtDevice.Extra.Play.Property = !controlState;
                    }
                    else
                    {
                        // The cast to Int16 sets the type of the value stored in the property.
                        Instance.MasterExtDevice.Extra.ShuttleRate.Property = (Int16)100;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// When state is false, ShuttleRate is set to -100. When state is true, Play is written as
        /// false (the inverse of state).
        /// </summary>
        public void EmemReversePlay(Boolean state)
        {
            try
            {
                if (Instance.MasterExtDevice != null)
                {
                    if (!state)
                    {
                        Instance.MasterExtDevice.Extra.ShuttleRate.Property = (Int16)(-100);
                    }
                    else
                    {
                        Instance.MasterExtDevice.Extra.Play.Property = !state;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// EmemStop, EmemGoToBegin and EmemGoToEnd each read their flag and write back its inverse,
        /// so every call toggles the device flag rather than setting it.
        /// </summary>
        public void EmemStop()
        {
            try
            {
                if (Instance.MasterExtDevice != null)
                {
                    bool isPlaying;

                    isPlaying = Convert.ToBoolean(Instance.MasterExtDevice.Extra.Stop.Property);

                    Instance.MasterExtDevice.Extra.Stop.Property = !isPlaying;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void EmemGoToBegin()
        {
            try
            {
                if (Instance.MasterExtDevice != null)
                {
                    bool isPlaying;

                    isPlaying = Convert.ToBoolean(Instance.MasterExtDevice.Extra.EMemGoToBegin.Property);

                    Instance.MasterExtDevice.Extra.EMemGoToBegin.Property = !isPlaying;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void EmemGoToEnd()
        {
            try
            {
                if (Instance.MasterExtDevice != null)
                {
                    bool isPlaying;

                    isPlaying = Convert.ToBoolean(Instance.MasterExtDevice.Extra.EMemGoToEnd.Property);

                    Instance.MasterExtDevice.Extra.EMemGoToEnd.Property = !isPlaying;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Switches record enable under lock(this), so it never runs at the same time as the
        /// record-clip thread in ChooseNewClip or RefreshThumbnails. The method has no try/catch,
        /// so exceptions from the parse, the dictionary lookup or device access reach the caller.
        /// </summary>
        public void ExecuteRecordEnable(ImageStorePlayBack objController, Boolean enabled)
        {
            lock (this)
            {
                SharedEnums.eDeviceTransportMode transMode =
                                (SharedEnums.eDeviceTransportMode)Enum.Parse(
                                typeof(SharedEnums.eDeviceTransportMode),
                                Instance.MasterExtDevice.Extra.TransportMode.Property.ToString());

                // The busy flags are raised only when the transport is not in PlayRev and the
                // selected channel's online indicator has status 1.
                if (transMode != eDeviceTransportMode.PlayRev)
                {
                    // Maps each clip-store channel to its online indicator on the controller. Only
                    // CS1 to CS4 are keys, so any other MasterClipStoreChannel value makes the
                    // indexer throw.
                    Dictionary<ClipStoreChannel, MMS_Status> csMap = new Dictionary<ClipStoreChannel, MMS_Status>()
                    {
                        {ClipStoreChannel.CS1, objController.OnlineIndicatorCS1},
                        {ClipStoreChannel.CS2, objController.OnlineIndicatorCS2},
                        {ClipStoreChannel.CS3, objController.OnlineIndicatorCS3},
                        {ClipStoreChannel.CS4, objController.OnlineIndicatorCS4}
                    };

                    if (csMap[Instance.MasterClipStoreChannel].status == 1d)
                    {
                        Instance.IsRecordEnableBusy = true;
                        Instance.IsRecEnableButton = true;
                    }
                }

                // Order matters here: the transport is stopped and then given time to reach
                // Stopped before RecordEnable is written.
                Instance.Stop();

                // Builds a PropertyWaiter on TransportMode with Stopped as the target, a CompareTo
                // comparer and an Int32-to-enum conversion. Wait(2000) is called on it, and the
                // using block disposes it afterwards.
                using (PropertyWaiter<SharedEnums.eDeviceTransportMode> mon =
                                            new PropertyWaiter<SharedEnums.eDeviceTransportMode>(
                                            Instance.MasterExtDevice.Extra.TransportMode,
                                            (x, y) => x.CompareTo(y),
                                            (v) => (SharedEnums.eDeviceTransportMode)Convert.ToInt32(v),
                                            SharedEnums.eDeviceTransportMode.Stopped))
                {
                    mon.Wait(2000);
                }


                if (Instance.MasterExtDevice != null)
                {
                    // executeRecordProcess is set before the RecordEnable write, so it is already
                    // true when that write happens.
                    Instance.executeRecordProcess = true;
                    Instance.MasterExtDevice.Extra.RecordEnable.Property = enabled;

                    // The mode follows the value just written: false selects player mode and true
                    // selects recorder mode.
                    if (enabled == false)
                    {
                        SetPlayerMode();
                        LogManager.LogDebug("ExecuteRecordEnable Set Player Mode");
                    }
                    else if (enabled == true)
                    {
                        SetRecorderMode();
                        LogManager.LogDebug("ExecuteRecordEnable Set Recorder Mode");
                    }
                }
            }
        }


        /// <summary>
        /// Reacts to a loaded-clip-name change. Only a property whose DID matches the master device
        /// is applied. The name is then fanned out to the record, join, build and master clip
        /// fields. RefreshThumbnail is started in every case, even when the DID does not match or
        /// no master device is set.
        /// </summary>
        public void UpdateLoadedClipName(IProperty prop)
        {
            try
            {
                if (MasterExtDevice != null)
                {
                    // EnableIfRecordEnableIsOff is recomputed on every notification, before the
                    // DID check, so changes on any clip-store device update it.
                    CheckDisableIfRecordEnableIsTrueConverter();

                    if (((DeviceBase)MasterExtDevice.Extra).DID == prop.DID)
                    {
                        String clipName = ValidateLoadedClipName(prop);

                        if (clipName != String.Empty)
                        {
                            // While a record-enable change is busy, MasterRecordClip keeps its old
                            // value. An empty name never replaces it.
                            if (!IsRecordEnableBusy)
                            {
                                MasterRecordClip = clipName;
                            }
                        }

                        // An empty name clears the cut marks, unless setToPrevMarkValues asks to
                        // keep the earlier ones.
                        if (!setToPrevMarkValues)
                        {
                            // if there's no previous mark values the set it to default values
                            if (clipName == String.Empty)
                                ClearMarkDefaultValues();
                        }

                        if (!setToPrevBuildMarkValues)
                        {
                            // if there's no previous mark values the set it to default values
                            if (clipName == String.Empty)
                                ClearMarkDefaultValuesBuild();
                        }

                        // setToPrevTimeCode works once: the stored build time is pushed back to
                        // the device, and then the flag is cleared.
                        if (setToPrevTimeCode)
                        {
                            SetFrameCurrentTimeCode();
                            setToPrevTimeCode = false;
                        }

                        // The name goes to the join slot being edited. If IsFirstJoinClipSelected
                        // is false it goes to the second slot, even when empty.
                        if (IsFirstJoinClipSelected)
                        {
                            MasterJoinClip1 = clipName;
                        }
                        else
                        {
                            MasterJoinClip2 = clipName;
                        }

                        // Only the three single-track selections receive the name. The combined
                        // and sync selections leave all build clip names unchanged.
                        if (Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.VideoTrack)
                        {
                            Instance.MasterBuildVideoClip = clipName;
                        }
                        else if (Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.AudioTrack)
                        {
                            Instance.MasterBuildAudioClip = clipName;
                        }
                        else if (Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.KeyTrack)
                        {
                            Instance.MasterBuildKeyClip = clipName;
                        }

                        // Tag is an object, so Equals(false) is true only for a boxed false. With
                        // any other Tag, MasterClip and IsScrolled are left alone.
                        if (loadClipTimer.Tag.Equals(false))
                        {
                            Instance.IsScrolled = false;
                            Instance.MasterClip = clipName;
                        }
                    }
                }

                RefreshThumbnail();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Rebuilds all nine thumbnail slots: the master loaded clip, the loaded clips of CSR1a to
        /// CSR4a, both join clips and the three build clips. Everything is inside one try, so an
        /// exception on one slot skips every slot after it until the next refresh.
        /// </summary>
        private void RefreshThumbnails()
        {
            // The lock stops two refreshes started close together from writing the slots in
            // interleaved order.
            lock (this)
            {
                try
                {
                    UpdateThumbnail(ValidateLoadedClipName(Instance.MasterExtDevice.Extra.LoadedClipName),
                        ThumbnailCtrlType.LoadedClip);
                    UpdateThumbnail(
                        ValidateLoadedClipName(SystemResources.Frame.ExternalDevices[(int)(eDevice.CSR1a)].Extra.LoadedClipName),
                        ThumbnailCtrlType.LoadedClipCS1);
                    UpdateThumbnail(
                        ValidateLoadedClipName(SystemResources.Frame.ExternalDevices[(int)(eDevice.CSR2a)].Extra.LoadedClipName),
                        ThumbnailCtrlType.LoadedClipCS2);
                    UpdateThumbnail(
                        ValidateLoadedClipName(SystemResources.Frame.ExternalDevices[(int)(eDevice.CSR3a)].Extra.LoadedClipName),
                        ThumbnailCtrlType.LoadedClipCS3);
                    UpdateThumbnail(
                        ValidateLoadedClipName(SystemResources.Frame.ExternalDevices[(int)(eDevice.CSR4a)].Extra.LoadedClipName),
                        ThumbnailCtrlType.LoadedClipCS4);

                    UpdateThumbnail(Instance.MasterJoinClip1, ThumbnailCtrlType.JoinClip1);
                    UpdateThumbnail(Instance.MasterJoinClip2, ThumbnailCtrlType.JoinClip2);

                    UpdateThumbnail(Instance.MasterBuildVideoClip, ThumbnailCtrlType.BuildVideoClip);
                    UpdateThumbnail(Instance.MasterBuildAudioClip, ThumbnailCtrlType.BuildAudioClip);
                    UpdateThumbnail(Instance.MasterBuildKeyClip, ThumbnailCtrlType.BuildKeyClip);
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }
        }

        /// <summary>
        /// Starts RefreshThumbnails on a task and returns at once, so ClipStore requests do not
        /// block the caller. The slots are updated later on the task's thread.
        /// </summary>
        public void RefreshThumbnail()
        {
            Task.Factory.StartNew(RefreshThumbnails);
        }

        /// <summary>
        /// Fetches the thumbnail and length for one clip path and stores them in the given slot.
        /// While ClipStore is not connected nothing is written, so the slot keeps its previous
        /// thumbnail.
        /// </summary>
        public void UpdateThumbnail(String url, ThumbnailCtrlType thumbCtrlType)
        {
            try
            {
                if (ClipStore.Instance.IsConnected)
                {
                    ThumbnailItem thumbItem = new ThumbnailItem();

                    thumbItem.thumbnail = null;
                    thumbItem.clipLength = String.Empty;

                    // The out arguments write straight into the new item's fields. Both fields
                    // start as null and empty, so an empty path produces a blank item rather than
                    // an old image.
                    GetThumbnailAndLength(url, out thumbItem.thumbnail, out thumbItem.clipLength);
                    UpdateThumbnailControl(thumbCtrlType, thumbItem);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Only "" and " " count as no clip: both outputs then stay null and empty and ClipStore is
        /// not called. Any other value, null included, is passed on to ClipStore.
        /// </summary>
        public void GetThumbnailAndLength(String url, out object thumbnail, out String strLength)
        {
            thumbnail = null;
            strLength = String.Empty;

            if (url != "" && url != " ")
            {
                thumbnail = ClipStore.Instance.GetThumbnail(url);
                strLength = ClipStore.Instance.GetClipLength(url);
            }
        }

        /// <summary>
        /// Routes an item to its bound property. LoadedClip and CutClip share the LoadedClip slot.
        /// Types not listed are ignored.
        /// </summary>
        public void UpdateThumbnailControl(ThumbnailCtrlType thumbCtrlType, ThumbnailItem thumbItem)
        {
            try
            {
                switch (thumbCtrlType)
                {
                    case ThumbnailCtrlType.LoadedClip:
                    case ThumbnailCtrlType.CutClip:
                        {
                            Instance.LoadedClip = thumbItem;
                        }
                        break;
                    case ThumbnailCtrlType.LoadedClipCS1:
                        {
                            Instance.LoadedClipCS1 = thumbItem;
                        }
                        break;
                    case ThumbnailCtrlType.LoadedClipCS2:
                        {
                            Instance.LoadedClipCS2 = thumbItem;
                        }
                        break;
                    case ThumbnailCtrlType.LoadedClipCS3:
                        {
                            Instance.LoadedClipCS3 = thumbItem;
                        }
                        break;
                    case ThumbnailCtrlType.LoadedClipCS4:
                        {
                            Instance.LoadedClipCS4 = thumbItem;
                        }
                        break;
                    case ThumbnailCtrlType.BuildVideoClip:
                        {
                            Instance.BuildVideoClip = thumbItem;
                        }
                        break;
                    case ThumbnailCtrlType.BuildAudioClip:
                        {
                            Instance.BuildAudioClip = thumbItem;
                        }
                        break;
                    case ThumbnailCtrlType.BuildKeyClip:
                        {
                            Instance.BuildKeyClip = thumbItem;
                        }
                        break;
                    case ThumbnailCtrlType.JoinClip1:
                        Instance.JoinClip1 = thumbItem;
                        break;
                    case ThumbnailCtrlType.JoinClip2:
                        Instance.JoinClip2 = thumbItem;
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Resets build marks to -1 for the selected track. For the video-based and combined
        /// selections, the in and out points are cleared only while the video clip name is empty or
        /// "NO MEDIA". For the audio and key selections, the track's mark is cleared
        /// unconditionally.
        /// </summary>
        public void ClearMarkDefaultValuesBuild()
        {
            if (Instance.MasterExtDevice != null)
            {
                if (Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.VideoTrack ||
                    Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.NeitherTrack ||
                    Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.BothTracks ||
                    Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.AudioTrackWithSyncKey ||
                    Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.KeyTrackWithSyncAudio)
                {
                    if (Instance.MasterBuildVideoClip == String.Empty || Instance.MasterBuildVideoClip == "NO MEDIA")
                    {
                        // Clear Video markin/out
                        Instance.MarkInPosForBuild = -1;
                        Instance.MarkOutPosForBuild = -1;
                    }
                }
                else if (Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.AudioTrack)
                {
                    // Clear audio markin/out
                    Instance.MarkPosForAudioBuild = -1;
                }
                else if (Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.KeyTrack)
                {
                    // clear Key markin/out
                    Instance.MarkPosForKeyBuild = -1;
                }
            }
        }

        /// <summary>
        /// Works out EnableIfRecordEnableIsOff by running the multi-value converter in code. The
        /// values are in a fixed order of record enable, loaded clip name and current folder, first
        /// for the master device and then for CSR1a to CSR4a, giving 15 entries.
        /// </summary>
        public void CheckDisableIfRecordEnableIsTrueConverter()
        {
            Object[] vals = new Object[]{
                Instance.MasterExtDevice.Extra.RecordEnable.Property,
                Instance.MasterExtDevice.Extra.LoadedClipName.Property,
                Instance.MasterExtDevice.Extra.CurrentFolder.Property,
                SystemResources.Frame.ExternalDevices[(int)(eDevice.CSR1a)].Extra.RecordEnable.Property,
                SystemResources.Frame.ExternalDevices[(int)(eDevice.CSR1a)].Extra.LoadedClipName.Property,
                SystemResources.Frame.ExternalDevices[(int)(eDevice.CSR1a)].Extra.CurrentFolder.Property,
                SystemResources.Frame.ExternalDevices[(int)(eDevice.CSR2a)].Extra.RecordEnable.Property,
                SystemResources.Frame.ExternalDevices[(int)(eDevice.CSR2a)].Extra.LoadedClipName.Property,
                SystemResources.Frame.ExternalDevices[(int)(eDevice.CSR2a)].Extra.CurrentFolder.Property,
                SystemResources.Frame.ExternalDevices[(int)(eDevice.CSR3a)].Extra.RecordEnable.Property,
                SystemResources.Frame.ExternalDevices[(int)(eDevice.CSR3a)].Extra.LoadedClipName.Property,
                SystemResources.Frame.ExternalDevices[(int)(eDevice.CSR3a)].Extra.CurrentFolder.Property,
                SystemResources.Frame.ExternalDevices[(int)(eDevice.CSR4a)].Extra.RecordEnable.Property,
                SystemResources.Frame.ExternalDevices[(int)(eDevice.CSR4a)].Extra.LoadedClipName.Property,
                SystemResources.Frame.ExternalDevices[(int)(eDevice.CSR4a)].Extra.CurrentFolder.Property };


            DisableIfRecordEnableIsTrueConverter objDisableIfRecordEnableIsTrueConverter = new DisableIfRecordEnableIsTrueConverter();
            // The converter's result is an object, so Convert.ToBoolean turns it into the flag.
            Instance.EnableIfRecordEnableIsOff = Convert.ToBoolean(objDisableIfRecordEnableIsTrueConverter.Convert(vals, null, null, null));
        }

        /// <summary>
        /// Pushes the stored current time of the selected build track back to the device.
        /// Video-based and combined selections use the video time, and AudioTrack and KeyTrack use
        /// their own times. Any other selection writes 0.
        /// </summary>
        public void SetFrameCurrentTimeCode()
        {
            UInt32 currentTime = Convert.ToUInt32(Instance.MasterExtDevice.Extra.CurrTimeCodeField.Property);

            UInt32 tempTime = 0;

            if (Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.VideoTrack ||
                Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.NeitherTrack ||
                Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.BothTracks ||
                Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.AudioTrackWithSyncKey ||
                Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.KeyTrackWithSyncAudio)
            {
                tempTime = Instance.CurrTimeForVideoBuild;
            }
            else if (Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.AudioTrack)
            {
                tempTime = Instance.CurrTimeForAudioBuild;
            }
            else if (Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.KeyTrack)
            {
                tempTime = Instance.CurrTimeForKeyBuild;
            }

            Instance.MasterExtDevice.Extra.CurrTimeCodeField.Property = tempTime;
        }


        /// <summary>
        /// Sets every cut mark and all three thumbnail marks to -1, the unset value that
        /// ExecuteCutEditGoTo skips.
        /// </summary>
        public void ClearMarkDefaultValues()
        {
            if (Instance.MasterExtDevice != null)
            {
                Instance.MarkInPosForCut = -1;
                Instance.MarkOutPosForCut = -1;
                Instance.MarkSplitPosForCut = -1;

                Instance.MarkThumbPosForCut = -1;
                Instance.MarkThumbPosForJoin = -1;
                Instance.MarkThumbPosForBuild = -1;
            }
        }

        /// <summary>
        /// Turns a loaded-clip-name property into a "folder/clip" path. Null, "" and " " give
        /// String.Empty. A name that already contains "/" is returned as it is. Otherwise the
        /// CurrentFolder of the CSR1a to CSR4a device with the same DID is put in front. For
        /// example, "clip01" on CSR2a with folder "bin1" gives "bin1/clip01". If no DID matches,
        /// the result is "/clip01".
        /// </summary>
        public String ValidateLoadedClipName(IProperty loadedClipName)
        {
            String strClipToSearch = Convert.ToString(loadedClipName.Property);

            if (strClipToSearch != null)
            {
                if (strClipToSearch != String.Empty && strClipToSearch != " ")
                {
                    String clipToSearch = String.Copy(strClipToSearch);

                    if (!clipToSearch.Contains("/"))    // Only required if we don't have a full path.
                    {
                        // Add in the device's clip search path.
                        String searchFolder = String.Empty;

                        if (loadedClipName.DID == ((DeviceBase)SystemResources.Frame.ExternalDevices[(int)(eDevice.CSR1a)].Extra).DID)
                        {
                            searchFolder = Convert.ToString(SystemResources.Frame.ExternalDevices[(int)(eDevice.CSR1a)].Extra.CurrentFolder.Property);
                        }
                        else if (loadedClipName.DID == ((DeviceBase)SystemResources.Frame.ExternalDevices[(int)(eDevice.CSR2a)].Extra).DID)
                        {
                            searchFolder = Convert.ToString(SystemResources.Frame.ExternalDevices[(int)(eDevice.CSR2a)].Extra.CurrentFolder.Property);
                        }
                        else if (loadedClipName.DID == ((DeviceBase)SystemResources.Frame.ExternalDevices[(int)(eDevice.CSR3a)].Extra).DID)
                        {
                            searchFolder = Convert.ToString(SystemResources.Frame.ExternalDevices[(int)(eDevice.CSR3a)].Extra.CurrentFolder.Property);
                        }
                        else if (loadedClipName.DID == ((DeviceBase)SystemResources.Frame.ExternalDevices[(int)(eDevice.CSR4a)].Extra).DID)
                        {
                            searchFolder = Convert.ToString(SystemResources.Frame.ExternalDevices[(int)(eDevice.CSR4a)].Extra.CurrentFolder.Property);
                        }

                        clipToSearch = searchFolder + "/" + clipToSearch;
                    }

                    return clipToSearch;
                }
            }

            return String.Empty;
        }


        /// <summary>
        /// Output1Prog to Output6Prog give true. The preset outputs and any value not listed give
        /// false.
        /// </summary>
        public static bool IsChannelOutputProgram(ChannelOutput outputSelection)
        {
            bool isProgram = false;
            switch (outputSelection)
            {
                case ChannelOutput.Output1Prog:
                case ChannelOutput.Output2Prog:
                case ChannelOutput.Output3Prog:
                case ChannelOutput.Output4Prog:
                case ChannelOutput.Output5Prog:
                case ChannelOutput.Output6Prog:
                    isProgram = true;
                    break;
                case ChannelOutput.Output1Pst:
                case ChannelOutput.Output2Pst:
                case ChannelOutput.Output3Pst:
                case ChannelOutput.Output4Pst:
                case ChannelOutput.Output5Pst:
                case ChannelOutput.Output6Pst:
                    isProgram = false;
                    break;
            }

            return isProgram;
        }

        /// <summary>
        /// Does nothing when no master device is set.
        /// </summary>
        public void StopEvent()
        {
            if (Instance.MasterExtDevice != null)
            {
                Instance.MasterExtDevice.Extra.StopEvent();
            }
            
        }

       

        /// <summary>
        /// Moves SelectedBuildClip when the hold-sync toggle of the audio or key track changes.
        /// Audio on: Video, Audio, Key or KeyTrackWithSyncAudio become NeitherTrack if hold-sync
        /// key is on, else BothTracks, and AudioTrackWithSyncKey becomes NeitherTrack. Audio off:
        /// Audio or Both become KeyTrackWithSyncAudio, and Neither becomes AudioTrackWithSyncKey.
        /// Selections not listed stay unchanged.
        /// </summary>
        public void ResetBuildTrackTypeForHoldSync(TrackType trackType, Boolean onState)
        {
            switch (trackType)
            {
                case TrackType.AudioTrack:
                    {
                        if (onState)
                        {
                            if (Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.VideoTrack ||
                                Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.AudioTrack ||
                                Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.KeyTrack ||
                                Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.KeyTrackWithSyncAudio)
                            {
                                if (Instance.IsHoldSyncKeyEnabled)
                                {
                                    Instance.SelectedBuildClip = (Int32)BuildEditSelectedClip.NeitherTrack;
                                }
                                else
                                {
                                    Instance.SelectedBuildClip = (Int32)BuildEditSelectedClip.BothTracks;
                                }
                            }
                            else if (Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.AudioTrackWithSyncKey)
                            {
                                Instance.SelectedBuildClip = (Int32)BuildEditSelectedClip.NeitherTrack;
                            }
                        }
                        else
                        {
                            if (Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.AudioTrack ||
                                Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.BothTracks)
                            {
                                Instance.SelectedBuildClip = (Int32)BuildEditSelectedClip.KeyTrackWithSyncAudio;
                            }
                            else if (Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.NeitherTrack)
                            {
                                Instance.SelectedBuildClip = (Int32)BuildEditSelectedClip.AudioTrackWithSyncKey;
                            }
                        }
                    }
                    break;

                // Key on: Video, Audio, Key or KeyTrackWithSyncAudio become NeitherTrack if
                // hold-sync audio is on, else AudioTrackWithSyncKey, and BothTracks becomes
                // NeitherTrack. Key off: Key or AudioTrackWithSyncKey become
                // KeyTrackWithSyncAudio, and Neither becomes BothTracks. For example, audio on
                // from VideoTrack with hold-sync key off gives BothTracks, and key on then gives
                // NeitherTrack.
                case TrackType.KeyTrack:
                    {
                        if (onState)
                        {
                            if (Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.VideoTrack ||
                                Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.AudioTrack ||
                                Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.KeyTrack ||
                                Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.KeyTrackWithSyncAudio)
                            {
                                if (Instance.IsHoldSyncAudioEnabled)
                                {
                                    Instance.SelectedBuildClip = (Int32)BuildEditSelectedClip.NeitherTrack;
                                }
                                else
                                {
                                    Instance.SelectedBuildClip = (Int32)BuildEditSelectedClip.AudioTrackWithSyncKey;
                                }
                            }
                            else if (Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.BothTracks)
                            {
                                Instance.SelectedBuildClip = (Int32)BuildEditSelectedClip.NeitherTrack;
                            }
                        }
                        else
                        {
                            if (Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.KeyTrack ||
                                Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.AudioTrackWithSyncKey)
                            {
                                Instance.SelectedBuildClip = (Int32)BuildEditSelectedClip.KeyTrackWithSyncAudio;
                            }
                            else if (Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.NeitherTrack)
                            {
                                Instance.SelectedBuildClip = (Int32)BuildEditSelectedClip.BothTracks;
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// The range is inclusive at both ends. With in 10 and out 100, a point of 10, 50 or 100 is
        /// returned unchanged, while 120 shows the localized out-of-range message and returns -1.
        /// </summary>
        public int ValidateMarkPoint(int markPoint, int markIn, int markOut)
        {
            if (markPoint >= markIn && markPoint <= markOut)
            {
                return markPoint;
            }
            else
            {
                DisplayErrorMsg(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/OutOfMarkRange").InnerText);
                return -1;
            }
        }

        /// <summary>
        /// The check is strict, so equal marks are rejected. For example, in 100 and out 100 shows
        /// the invalid-timecode message and returns false.
        /// </summary>
        public bool ValidateMarkPoint(int markIn, int markOut)
        {
            if (markIn < markOut)
            {
                return true;
            }
            else
            {
                DisplayErrorMsg(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/InvalidMarkTimeCode").InnerText);
                return false;
            }
        }

        /// <summary>
        /// Sets the master device's current timecode from keypad text. Dot input resets the field
        /// to the keypad data type's default. Other text is validated for the device's timecode
        /// type, which may rewrite it through ref, and then converted to a frame value. Invalid
        /// text changes nothing and shows no message here.
        /// </summary>
        public void ChangeTimecode(String time)
        {
            if (Instance.MasterExtDevice != null)
            {
                if (!MMSMasterHelper.IsDot(time))
                {
                    int timeCodeType = Convert.ToInt32(Instance.MasterExtDevice.Extra.TimeCodeType.Property);

                    bool isTCValid = TimeCodeConverter.ValidateTimeCode(ref time, timeCodeType);

                    if (isTCValid)
                    {
                        // The slow-progressive frame-rate flag is passed to the conversion, so the
                        // same text can give a different frame value depending on that mode.
                        UInt32 timeInFrame = TimeCodeConverter.GetTimeCodeFromString(time, timeCodeType,
                                                PageHelper.IsVideoFrameRateSlowProgressive());

                        Instance.MasterExtDevice.Extra.CurrTimeCodeField.Property = timeInFrame;
                    }
                }
                else
                {
                    Instance.MasterExtDevice.Extra.CurrTimeCodeField.SetDefaultProperty(ImageStorePlayBack.clipsKeypad.DataType);
                }
            }
        }


        /// <summary>
        /// Accepts a new audio build current time only if it is a valid timecode inside the audio
        /// in and out points. The out point first goes through ValidateMarkOutPoint. An
        /// out-of-range time shows the ValidateMarkPoint message and returns false. An invalid
        /// timecode returns false silently.
        /// </summary>
        public bool ChangeBuildEditCurrTimeForAudio(String time)
        {
            if (Instance.MasterExtDevice != null)
            {
                int timeCodeType = Convert.ToInt32(Instance.MasterExtDevice.Extra.TimeCodeType.Property);

                bool isTCValid = TimeCodeConverter.ValidateTimeCode(ref time, timeCodeType);

                if (isTCValid)
                {
                    UInt32 markIn = Instance.InPointForAudioBuild;
                    UInt32 markOut = ValidateMarkOutPoint(Instance.OutPointForAudioBuild);

                    UInt32 timeInFrame = TimeCodeConverter.GetTimeCodeFromString(time, timeCodeType,
                                            PageHelper.IsVideoFrameRateSlowProgressive());

                    int newpos = Instance.ValidateMarkPoint((int)timeInFrame, (int)markIn, (int)markOut);

                    if (newpos != -1)
                    {
                        Instance.CurrTimeForAudioBuild = timeInFrame;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The key-track counterpart of ChangeBuildEditCurrTimeForAudio, using the key build's in
        /// and out points and storing CurrTimeForKeyBuild.
        /// </summary>
        public bool ChangeBuildEditCurrTimeForKey(String time)
        {
            if (Instance.MasterExtDevice != null)
            {
                int timeCodeType = Convert.ToInt32(Instance.MasterExtDevice.Extra.TimeCodeType.Property);

                bool isTCValid = TimeCodeConverter.ValidateTimeCode(ref time, timeCodeType);

                if (isTCValid)
                {
                    UInt32 markIn = Instance.InPointForKeyBuild;
                    UInt32 markOut = ValidateMarkOutPoint(Instance.OutPointForKeyBuild);

                    UInt32 timeInFrame = TimeCodeConverter.GetTimeCodeFromString(time, timeCodeType,
                                            PageHelper.IsVideoFrameRateSlowProgressive());

                    int newpos = ValidateMarkPoint((int)timeInFrame, (int)markIn, (int)markOut);

                    if (newpos != -1)
                    {
                        Instance.CurrTimeForKeyBuild = timeInFrame;
                        return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// A ListReady handler that unsubscribes itself before loading, so each subscription runs
        /// LoadBuildClip once. The cast throws if Clips is not a ListBase&lt;ListItem&gt;, and that
        /// exception is logged.
        /// </summary>
        public void OnClipListReadyEvent_ForBuildClipSelect(object sender, EventArgs e)
        {
            try
            {
                // Remove callback after first time.
                ((ListBase<ListItem>)Instance.MasterExtDevice.Extra.Clips).ListReady -= OnClipListReadyEvent_ForBuildClipSelect;

                LoadBuildClip();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Returns everything before the last "/": "bin1/clip01" gives "bin1", and "a/b/c" gives
        /// "a/b". A name without a slash, or one whose only slash is first, gives an empty string.
        /// </summary>
        public String GetBinFromClipName(String clipName)
        {
            int lastIndexOfSlash = clipName.LastIndexOf('/');

            if (lastIndexOfSlash != -1)
            {
                return clipName.Remove(lastIndexOfSlash);
            }

            return String.Empty;
        }
        #endregion
    }
}
