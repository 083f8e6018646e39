using System;
using System.Windows;
using Devices;
using SharedEnums;
using LogNut;
using MMS_Master.Localization;
using MMS_Master.Pages.DevicePages;

namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// Property IDs the playback model matches in its device notifications.
    /// </summary>
    public enum ePropIDMMS1270 : uint
    {
        PropID_ExtDevClipStoreIpAdd = (uint)E_PID.CGCameraIPAddress,
        PropID_ExtDevSerialPortTimecodeMode = (uint)E_PID.LDL_Timecode_Mode,
        PropID_ExtDevCommandResult = (uint)E_PID.PID_ExtDevInfoDB_CommandResult
    }

    public partial class ImageStorePlayBackModel : PageModelBase
    {
        delegate void CreateClipCallBack();

        #region Helpers

        /// <summary>
        /// Frames to timecode text in the master device's timecode type.
        /// </summary>
        public string ConvertToStringTimeCode(int timecode)
        {
            int timeCodeType = 0;
            if (Instance.MasterExtDevice != null)
                timeCodeType = Convert.ToInt32(Instance.MasterExtDevice.Extra.TimeCodeType.Property);

            return TimeCodeConverter.GetTimeCodeString((uint)timecode, timeCodeType, "", PageHelper.IsVideoFrameRateSlowProgressive());
        }

        /// <summary>
        /// Callable from any thread; the error box is shown on the UI thread without blocking the caller.
        /// </summary>
        public void DisplayErrorMsg(string message)
        {
            ShowMessageBox(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText, message, CustomControls.DialogBoxIcon.Error);
        }

        public void DisplayInfoMsg(string message)
        {
            ShowMessageBox(string.Empty, message, CustomControls.DialogBoxIcon.None);
        }

        private void ShowMessageBox(string title, string message, CustomControls.DialogBoxIcon icon)
        {
            try
            {
                if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                {
                    this.Dispatcher.BeginInvoke((Action)(() => ShowMessageBox(title, message, icon)));
                    return;
                }

                MMS_Window_Model.GetInstance().Message = message;
                CustomControls.Dialog_Box dialog = new CustomControls.Dialog_Box(title, message, MessageBoxButton.OK);
                dialog.MMS_Icon = icon;
                dialog.Owner = Application.Current.MainWindow;
                dialog.Topmost = true;
                dialog.ShowDialog();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public eMachControlCommandResultCodes GetCommandResultCodes()
        {
            return GetCommandResultCodesByExDevice(Instance.MasterExtDevice);
        }

        public eMachControlCommandResultCodes GetCommandResultCodesByExDevice(ExternalDevice exDevice)
        {
            return (eMachControlCommandResultCodes)Convert.ToInt32(exDevice.Extra.ExtDevCommandResult.Property);
        }

        /// <summary>
        /// True when the master channel has a clip loaded (a name other than empty or "NO MEDIA").
        /// </summary>
        public bool IsSelectedChannelLoadedWithClip()
        {
            if (Instance.MasterExtDevice == null)
                return false;

            string clipName = ValidateLoadedClipName(Instance.MasterExtDevice.Extra.LoadedClipName);
            return clipName != string.Empty && clipName != "NO MEDIA";
        }

        /// <summary>
        /// Zero-based clip store channel (CSR1a to CSR4a) whose device or info part has the DID; -1 if none.
        /// </summary>
        public static int GetChannelIndex(E_DID did)
        {
            for (int i = (int)eDevice.CSR1a; i <= (int)eDevice.CSR4a; i++)
            {
                ExternalDevice device = SystemResources.Frame.ExternalDevices[i];
                if (device.DID == did || ((Devices.CplParameters.DeviceBase)device.Extra).DID == did)
                    return i - (int)eDevice.CSR1a;
            }
            return -1;
        }

        /// <summary>
        /// The channel values CS1 to CS4 (29 to 32) are device numbers; the list is zero-based.
        /// </summary>
        public ExternalDevice GetMasterExtDevice(ClipStoreChannel channel)
        {
            return SystemResources.Frame.ExternalDevices[(int)channel - 1];
        }

        public ExternalDevice GetMasterExtDeviceByExtraDID(E_DID did)
        {
            int channel = GetChannelIndex(did);
            return channel < 0 ? null : SystemResources.Frame.ExternalDevices[(int)eDevice.CSR1a + channel];
        }

        /// <summary>
        /// A clip's out point is the frame after its last one; the last frame a mark may take is
        /// one before it. An unset (0) out point stays 0.
        /// </summary>
        public uint ValidateMarkOutPoint(uint outPoint)
        {
            return outPoint > 0 ? outPoint - 1 : outPoint;
        }

        public void OnRefresh(object sender)
        {
            RefreshThumbnail();
            RefreshStillStore();
        }

        public void RefreshStillStore()
        {
            if (ClipCollectionView != null && ClipCollectionView.View != null)
                ClipCollectionView.View.Refresh();
            if (EventCollectionView != null && EventCollectionView.View != null)
                EventCollectionView.View.Refresh();
        }

        #endregion

        #region Subscriptions

        /// <summary>
        /// A new video image resolution changes every clip's timecode and thumbnail.
        /// </summary>
        private void SubscribeVideoImageRes()
        {
            ((System.ComponentModel.INotifyPropertyChanged)SystemResources.Frame.SystemSwitcher.VideoImageResolution).PropertyChanged += (s, e) => OnRefresh(null);
        }

        /// <summary>
        /// IsEnabled is computed from server control, the clip store address and the connection,
        /// so each of them re-raises it.
        /// </summary>
        private void SubscribeServerControlEnable()
        {
            ((System.ComponentModel.INotifyPropertyChanged)SystemResources.Frame.SystemConfig.ServerControlEnable).PropertyChanged += (s, e) => OnPropertyChanged("IsEnabled");
        }

        private void SubscribeClipStore()
        {
            ClipStore.Instance.IsConnectedChangedEvent += status => OnPropertyChanged("IsEnabled");
        }

        #endregion

        #region Reserve record duration and search

        /// <summary>
        /// The reserve record duration starts at its default, 0; the keypad sets it later.
        /// </summary>
        private void InitReserveRecordDuration()
        {
            ReserveRecordDuration = 0;
        }

        /// <summary>
        /// The search text box opens the shared keyboard on the current filter; the page's
        /// keyboard handler stores the entry in FilterString.
        /// </summary>
        public void OnTxtBoxClicked()
        {
            ImageStorePlayBack.keyboard.Input = FilterString;
            ImageStorePlayBack.keyboard.HeaderMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Common/Search").InnerText;
            ImageStorePlayBack.keyboard.DataContext = KeyboardInputType.SearchClip;
            ImageStorePlayBack.keyboard.ShowDialog();
        }

        #endregion

        #region Cut and join marks

        /// <summary>
        /// Converts the text to frames and checks it against the loaded clip's in and out points.
        /// Returns -1 for invalid text or a point outside the clip (the range message is shown).
        /// </summary>
        private int GetMarkPointOfLoadedClip(string time)
        {
            if (Instance.MasterExtDevice == null)
                return -1;

            int timecodeMode = Convert.ToInt32(Instance.MasterExtDevice.Extra.TimeCodeType.Property);
            if (!TimeCodeConverter.ValidateTimeCode(ref time, timecodeMode))
                return -1;

            uint inpoint = Convert.ToUInt32(Instance.MasterExtDevice.Extra.InPoint.Property);
            uint outpoint = ValidateMarkOutPoint(Convert.ToUInt32(Instance.MasterExtDevice.Extra.OutPoint.Property));
            uint intTimecode = TimeCodeConverter.GetTimeCodeFromString(time, timecodeMode, PageHelper.IsVideoFrameRateSlowProgressive());

            return ValidateMarkPoint((int)intTimecode, (int)inpoint, (int)outpoint);
        }

        public bool ChangeCutEditMarkIn(string time)
        {
            int retValue = GetMarkPointOfLoadedClip(time);
            if (retValue == -1)
                return false;

            // Mark in must stay strictly before mark out.
            if (!(Instance.MarkOutPosForCut > retValue))
            {
                DisplayErrorMsg(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/InvalidMarkTimeCode").InnerText);
                return false;
            }
            Instance.MarkInPosForCut = retValue;
            return true;
        }

        public bool ChangeCutEditMarkOut(string time)
        {
            int retValue = GetMarkPointOfLoadedClip(time);
            if (retValue == -1)
                return false;

            if (!(Instance.MarkInPosForCut < retValue))
            {
                DisplayErrorMsg(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/InvalidMarkTimeCode").InnerText);
                return false;
            }
            Instance.MarkOutPosForCut = retValue;
            return true;
        }

        /// <summary>
        /// The split point must fall strictly between mark in and mark out.
        /// </summary>
        public bool ChangeCutEditMarkSplit(string time)
        {
            int retValue = GetMarkPointOfLoadedClip(time);
            if (retValue == -1)
                return false;

            if (!(Instance.MarkInPosForCut < retValue && retValue < Instance.MarkOutPosForCut))
            {
                DisplayErrorMsg(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/OutOfMarkRange").InnerText);
                return false;
            }
            Instance.MarkSplitPosForCut = retValue;
            return true;
        }

        public bool ChangeCutEditMarkThumb(string time)
        {
            int retValue = GetMarkPointOfLoadedClip(time);
            if (retValue == -1)
                return false;

            Instance.MarkThumbPosForCut = retValue;
            return true;
        }

        public bool ChangeJoinEditMarkThumb(string time)
        {
            int retValue = GetMarkPointOfLoadedClip(time);
            if (retValue == -1)
                return false;

            Instance.MarkThumbPosForJoin = retValue;
            return true;
        }

        #endregion

        #region Transport and channel mode

        private void PlayEvent()
        {
            if (Instance.MasterExtDevice != null)
                Instance.MasterExtDevice.Extra.PlayEvent();
        }

        private void PlayReverseEvent()
        {
            if (Instance.MasterExtDevice != null)
                Instance.MasterExtDevice.Extra.ReversePlay();
        }

        private void GoToEndEvent()
        {
            if (Instance.MasterExtDevice != null)
                Instance.MasterExtDevice.Extra.GoToEndEvent();
        }

        private int GetMasterChannelIndex()
        {
            return GetChannelIndex(Instance.MasterExtDevice.Extra.AcquiredDeviceID.DID);
        }

        public bool SetChannelToPlayer()
        {
            return Instance.MasterExtDevice != null && SetChannelToPlayer(GetMasterChannelIndex());
        }

        public bool SetChannelToPlayer(int channel)
        {
            return ClipStore.Instance.SetChannelToPlayer(channel);
        }

        public bool TurnOffEEMode()
        {
            return Instance.MasterExtDevice != null && TurnOffEEMode(GetMasterChannelIndex());
        }

        public bool TurnOffEEMode(int channel)
        {
            return ClipStore.Instance.SetEEMode(channel, false);
        }

        /// <summary>
        /// Switches the master channel to recorder mode; a refusal is shown and logged.
        /// </summary>
        private bool SetRecorderMode()
        {
            if (Instance.MasterExtDevice == null)
                return false;

            if (!ClipStore.Instance.SetChannelToRecorder(GetMasterChannelIndex()))
            {
                LogManager.LogError("SetRecorderMode(): the channel refused recorder mode");
                return false;
            }
            return true;
        }

        /// <summary>
        /// The counterpart of OnRecordEnableTurnedOff: the master channel must become a recorder;
        /// if it refuses, RecordEnable is set back off so the shown state matches the channel.
        /// </summary>
        private bool OnRecordEnableTurnedOn()
        {
            if (!SetRecorderMode())
            {
                if (Instance.MasterExtDevice != null)
                {
                    executeRecordProcess = false;
                    Instance.MasterExtDevice.Extra.RecordEnable.Property = false;
                }
                return false;
            }
            return true;
        }

        private void SelectMasterTab(ImageStoreTab tab)
        {
            Instance.MasterTab = tab;
        }

        /// <summary>
        /// Loads the join clip that is selected, the first or the second.
        /// </summary>
        private void LoadJoinClip()
        {
            LoadJoinClip(Instance.IsFirstJoinClipSelected ? Instance.MasterJoinClip1 : Instance.MasterJoinClip2);
        }

        #endregion

        #region Build track times

        /// <summary>
        /// In build edit, the master channel's in point, out point and current timecode belong to
        /// the track being edited (the same selection rule as SetFrameCurrentTimeCode), so each
        /// change is kept for that track.
        /// </summary>
        public void OnCurrTimeCodePropChanged(IProperty prop)
        {
            if (prop == null || Instance.MasterExtDevice == null || !Instance.IsEditMode || Instance.EditType != EditType.Build)
                return;

            ExternalDeviceInfo extra = Instance.MasterExtDevice.Extra;
            if (((Devices.CplParameters.DeviceBase)extra).DID != prop.DID || prop.Property == null)
                return;

            uint value = Convert.ToUInt32(prop.Property);
            bool isAudio = Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.AudioTrack;
            bool isKey = Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.KeyTrack;

            if (prop.PID == extra.InPoint.PID)
            {
                if (isAudio) Instance.InPointForAudioBuild = value;
                else if (isKey) Instance.InPointForKeyBuild = value;
                else if (IsVideoBuildSelection()) Instance.InPointForVideoBuild = value;
            }
            else if (prop.PID == extra.OutPoint.PID)
            {
                if (isAudio) Instance.OutPointForAudioBuild = value;
                else if (isKey) Instance.OutPointForKeyBuild = value;
                else if (IsVideoBuildSelection()) Instance.OutPointForVideoBuild = value;
            }
            else if (prop.PID == extra.CurrTimeCodeField.PID)
            {
                if (isAudio) Instance.CurrTimeForAudioBuild = value;
                else if (isKey) Instance.CurrTimeForKeyBuild = value;
                else if (IsVideoBuildSelection()) Instance.CurrTimeForVideoBuild = value;
            }
        }

        #endregion

        #region Default marks

        /// <summary>
        /// With a clip loaded, the cut marks start at the clip's first and last frames.
        /// </summary>
        public void SetMarkInDefaultValues()
        {
            if (Instance.MasterExtDevice != null)
                Instance.MarkInPosForCut = Convert.ToInt32(Instance.MasterExtDevice.Extra.InPoint.Property);
        }

        public void SetMarkOutDefaultValues()
        {
            if (Instance.MasterExtDevice != null)
                Instance.MarkOutPosForCut = (int)ValidateMarkOutPoint(Convert.ToUInt32(Instance.MasterExtDevice.Extra.OutPoint.Property));
        }

        /// <summary>
        /// The loaded clip's in point becomes the in point of the build track being edited (the
        /// same selection rule as ClearMarkDefaultValuesBuild).
        /// </summary>
        public void SetMarkInDefaultValuesForBuild()
        {
            if (Instance.MasterExtDevice == null)
                return;

            uint inPoint = Convert.ToUInt32(Instance.MasterExtDevice.Extra.InPoint.Property);
            if (IsVideoBuildSelection())
            {
                Instance.InPointForVideoBuild = inPoint;
                Instance.MarkInPosForBuild = (int)inPoint;
            }
            else if (Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.AudioTrack)
            {
                Instance.InPointForAudioBuild = inPoint;
                Instance.MarkPosForAudioBuild = (int)inPoint;
            }
            else if (Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.KeyTrack)
            {
                Instance.InPointForKeyBuild = inPoint;
                Instance.MarkPosForKeyBuild = (int)inPoint;
            }
        }

        public void SetMarkOutDefaultValuesForBuild()
        {
            if (Instance.MasterExtDevice == null)
                return;

            uint outPoint = Convert.ToUInt32(Instance.MasterExtDevice.Extra.OutPoint.Property);
            if (IsVideoBuildSelection())
            {
                Instance.OutPointForVideoBuild = outPoint;
                Instance.MarkOutPosForBuild = (int)ValidateMarkOutPoint(outPoint);
            }
            else if (Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.AudioTrack)
            {
                Instance.OutPointForAudioBuild = outPoint;
            }
            else if (Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.KeyTrack)
            {
                Instance.OutPointForKeyBuild = outPoint;
            }
        }

        private bool IsVideoBuildSelection()
        {
            return Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.VideoTrack ||
                   Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.NeitherTrack ||
                   Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.BothTracks ||
                   Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.AudioTrackWithSyncKey ||
                   Instance.SelectedBuildClip == (Int32)BuildEditSelectedClip.KeyTrackWithSyncAudio;
        }

        #endregion
    }
}
