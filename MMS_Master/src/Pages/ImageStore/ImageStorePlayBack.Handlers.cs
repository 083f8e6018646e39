using System;
using System.ComponentModel;
using System.Windows;
using MMS_Master.CustomControls;
using LogNut;
using MMS_Master.Localization;
using Devices;
using Devices.CplParameters;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// Device and timer notifications of the playback page. Like the other handlers here they only
    /// queue a message for the UIUpdater; the model does the work on the UI thread.
    /// </summary>
    public partial class ImageStorePlayBack : PageBase
    {
        private void OnConnectionChanged(object sender, bool isConnected)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.ConnectionChangedMessage(this, isConnected));
        }

        private void OnIsConnectedChangedEvent(bool status)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.ConnectionChangedMessage(this, status));
        }

        private void OnClipStoreIpAddPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IProperty property = sender as IProperty;
            if (property != null)
                UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.OnClipStoreIpAddPropertyChangedMessage(this, property));
        }

        private void OnLoadClipTimerTick(object sender, EventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.OnLoadClipTimerTickMessage(this));
        }

        /// <summary>
        /// A clip load that has not finished when the timer runs out is given up: the page stops
        /// waiting and clears the status line.
        /// </summary>
        private void OnTimesUpTimerTick(object sender, EventArgs e)
        {
            timesUpTimer.Stop();
            ImageStorePlayBackModel.Instance.IsBusy = false;
            MMS_Window_Model.GetInstance().Message = string.Empty;
        }

        /// <summary>
        /// Paired with UnsubscribeLoadedClipNamePropChanged: CurrentFolder and LoadedClipName of
        /// devices 28 to 31.
        /// </summary>
        private void SubscribeLoadedClipNamePropChanged()
        {
            for (int i = (int)eDevice.CSR1a; i <= (int)eDevice.CSR4a; i++)
            {
                (SystemResources.Frame.ExternalDevices[i].Extra.CurrentFolder as DeviceProperty).PropertyChanged += OnLoadedClipNamePropChanged;
                (SystemResources.Frame.ExternalDevices[i].Extra.LoadedClipName as DeviceProperty).PropertyChanged += OnLoadedClipNamePropChanged;
            }
        }

        private void SubscribeToEngSrcList()
        {
            engListReadyHandler = new EventHandler(OnEngSourceListReady);
            SystemResources.Frame.ListCollection.EngSourceList.ListReady += engListReadyHandler;
        }

        /// <summary>
        /// The clip, event and folder lists of the four clip store channels are subscribed, so the
        /// thumbnails and folders of whichever channel is master are there.
        /// </summary>
        private void SubscribeToFolderAndClipList()
        {
            ClipThumbnailCacheMgr.Instance.Subscribe();
            for (int i = (int)eDevice.CSR1a; i <= (int)eDevice.CSR4a; i++)
                SystemResources.Frame.ExternalDevices[i].Extra.Folders.Subscribe();
        }

        /// <summary>
        /// The engine source each clip store channel feeds decides its tally color.
        /// </summary>
        private void SubscribeToExternalDeviceProperty()
        {
            for (int i = (int)eDevice.CSR1a; i <= (int)eDevice.CSR4a; i++)
                (SystemResources.Frame.ExternalDevices[i].Extra.ExtDevSourceID as DeviceProperty).PropertyChanged += OnDevicePropertyChanged;
        }

        /// <summary>
        /// The acquired device and logical name of each clip store channel: a change re-reads the
        /// channels, as a new source does.
        /// </summary>
        private void SubscribeToExtDevExPIDs()
        {
            for (int i = (int)eDevice.CSR1a; i <= (int)eDevice.CSR4a; i++)
            {
                (SystemResources.Frame.ExternalDevices[i].Extra.AcquiredDeviceID as DeviceProperty).PropertyChanged += OnDevicePropertyChanged;
                (SystemResources.Frame.ExternalDevices[i].Extra.LogicalDeviceName as DeviceProperty).PropertyChanged += OnDevicePropertyChanged;
            }
        }

        /// <summary>
        /// Whether each clip store channel is enabled; a change re-reads the channels.
        /// </summary>
        private void SetCplPidSubscriptions()
        {
            for (int i = (int)eDevice.CSR1a; i <= (int)eDevice.CSR4a; i++)
            {
                (SystemResources.Frame.ExternalDevices[i].Extra.IsEnabled as DeviceProperty).PropertyChanged += OnDevicePropertyChanged;
                (SystemResources.Frame.ExternalDevices[i].Enabled as DeviceProperty).PropertyChanged += OnDevicePropertyChanged;
            }
        }

        /// <summary>
        /// The number of enabled clip stores decides whether the page is enabled (the model's
        /// IsEnabled); the clip store address message re-raises IsEnabled.
        /// </summary>
        private void SubscribeToClipStoreProperties()
        {
            ClipStore.Instance.PropertyChanged += OnClipStorePropertyChanged;
        }

        private void OnClipStorePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "NumOfEnabledClipStore")
                UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.OnClipStoreIpAddPropertyChangedMessage(this, SystemResources.Frame.SystemConfig.ClipStoreIPAddress));
        }

        /// <summary>
        /// The page shows no folder list (its XAML has none), so there is nothing to scroll to.
        /// </summary>
        private void BringFolderIntoView(string folder)
        {
        }

        /// <summary>
        /// Adds the audio track to the scratch clip once, then stops.
        /// </summary>
        private void addAudioTrackTimerTick(object sender, EventArgs e)
        {
            addAudioTrackTimer.Stop();
            ImageStorePlayBackModel.Instance.AddTrackToScratch(TrackType.AudioTrack, false);
        }

        /// <summary>
        /// Adds the key track to the scratch clip once, then stops.
        /// </summary>
        private void addKeyTrackTimerTick(object sender, EventArgs e)
        {
            addKeyTrackTimer.Stop();
            ImageStorePlayBackModel.Instance.AddTrackToScratch(TrackType.KeyTrack, false);
        }

        /// <summary>
        /// Pressing a panel knob makes its (visible) knob control the one the knob and keypad act on.
        /// </summary>
        private void OnKnobPressed(int index)
        {
            try
            {
                MMS_Knob_Control[] knobs = PageModel.KnobControls;
                if (knobs != null && knobs[index] != null && knobs[index].IsVisible)
                    PageModel.MasterKnobControl = knobs[index];
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #region Keypads

        /// <summary>
        /// The device property keypad writes the entry into the property it carries in Tag; a dot
        /// or empty entry resets the property to its default.
        /// </summary>
        private void OnKeypadEnter(object sender, object value)
        {
            SWR_Num_Input keypad = (SWR_Num_Input)sender;
            DeviceProperty prop = keypad.Tag as DeviceProperty;
            if (prop != null)
            {
                if (MMSMasterHelper.IsDot(value))
                    prop.SetDefaultProperty(keypad.DataType);
                else
                    prop.Property = value;
            }

            keypad.Visibility = Visibility.Collapsed;
            PageModel.MasterKnobControl = null;
        }

        private void OnKeypadCancel(object sender)
        {
            PageModel.MasterKnobControl = null;
        }

        private void OnResRecordDurKeypadEnter(object sender, object value)
        {
            if (!MMSMasterHelper.IsDot(value))
                ImageStorePlayBackModel.Instance.ReserveRecordDuration = Convert.ToInt16(value);
            PageModel.MasterKnobControl = null;
        }

        /// <summary>
        /// The jog, sec/frame and go-to keypads write, like the device property keypad, into the
        /// property they carry in Tag.
        /// </summary>
        private void OnJogMovieEnter(object sender, object value)
        {
            OnKeypadEnter(sender, value);
        }

        private void OnSecFrameEnter(object sender, object value)
        {
            OnKeypadEnter(sender, value);
        }

        private void OnGoToClipIDEnter(object sender, object value)
        {
            OnKeypadEnter(sender, value);
        }

        private void OnGoToClipIDTrim(object sender, object value)
        {
            OnKeypadTrim(sender, value);
        }

        private void OnStopUpdateClipID(object sender, object value)
        {
            OnStopUpdateTextInput(sender, value);
        }

        /// <summary>
        /// The trimmed value is the value shown when the keypad opened plus the (signed) trim
        /// amount; it goes into Input and from there, through Trim, into the property.
        /// </summary>
        private void OnGoToClipIDCalculateTrim(object sender, object value)
        {
            try
            {
                goToClipIDKeypad.Input = Convert.ToInt32(value) + Convert.ToInt32(goToClipIDKeypad.TrimValue);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void freezeModeSelector_Deactivated(object sender, EventArgs e)
        {
            freezeModeSelector.Hide();
        }

        private void OnKeypadTrim(object sender, object value)
        {
            SWR_Num_Input keypad = (SWR_Num_Input)sender;
            DeviceProperty prop = keypad.Tag as DeviceProperty;

            // Once the operator stops trimming, the knob mirrors into the keypad again.
            if (keypad.IsUpdateStopAwhile && currentKeypadKnob != null)
                currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;

            if (prop != null && !MMSMasterHelper.IsDot(value))
                prop.Property = value;
        }

        /// <summary>
        /// Typing on the keypad stops the knob from overwriting the text.
        /// </summary>
        private void OnStopUpdateTextInput(object sender, object value)
        {
            if (currentKeypadKnob != null)
                currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
        }

        private void OnKeypadTextInputUpdated(object sender, object value)
        {
            _keypad.UpdateTextInput(value.ToString());
        }

        /// <summary>
        /// The clip keypad is made anew for each entry; what the entry sets is named by its Tag
        /// (a ClipKeypadInputType).
        /// </summary>
        private void CreateClipsKeypad()
        {
            clipsKeypad = new SWR_Num_Input();
            clipsKeypad.Enter += OnClipsKeypadEnter;
            clipsKeypad.Cancel += OnClipsKeypadCancel;
            clipsKeypad.CalculateTrim += OnClipsKeypadCalculateTrim;
            clipsKeypad.StopUpdateTextInput += OnClipsKeypadStopUpdateTextInput;
            clipsKeypad.Owner = Application.Current.MainWindow;
        }

        /// <summary>
        /// The parameter group that opened the keypad reports knob turns here while it is open.
        /// </summary>
        private void OnClipsKeypadTextIputUpdated(object sender, object value)
        {
            clipsKeypad.UpdateTextInput(Convert.ToString(value));
        }

        private void OnClipsKeypadStopUpdateTextInput(object sender, object value)
        {
            DetachKeypadSrcParameterGroup();
        }

        private void OnClipsKeypadCalculateTrim(object sender, object trimValue)
        {
            CalculateTrimTimecode(Convert.ToString(clipsKeypad.Input), trimValue);
        }

        private void OnClipsKeypadCancel(object sender)
        {
            DetachKeypadSrcParameterGroup();
        }

        private void OnClipsKeypadEnter(object sender, object value)
        {
            DetachKeypadSrcParameterGroup();

            try
            {
                string text = Convert.ToString(value);
                ImageStorePlayBackModel model = ImageStorePlayBackModel.Instance;

                switch ((ClipKeypadInputType)clipsKeypad.Tag)
                {
                    case ClipKeypadInputType.Timecode: model.ChangeTimecode(text); break;
                    case ClipKeypadInputType.MarkIn: ChangeMarkin(text); break;
                    case ClipKeypadInputType.MarkOut: ChangeMarkout(text); break;
                    case ClipKeypadInputType.RecDuration: ChangeRecDuration(text); break;
                    case ClipKeypadInputType.VarPlaySpeed: ChangeVarSpeed(text); break;
                    case ClipKeypadInputType.CutEditMarkIn: model.ChangeCutEditMarkIn(text); break;
                    case ClipKeypadInputType.CutEditMarkOut: model.ChangeCutEditMarkOut(text); break;
                    case ClipKeypadInputType.CutEditMarkSplit: model.ChangeCutEditMarkSplit(text); break;
                    case ClipKeypadInputType.CutEditMarkThumb: model.ChangeCutEditMarkThumb(text); break;
                    case ClipKeypadInputType.JoinEditMarkThumb: model.ChangeJoinEditMarkThumb(text); break;
                    case ClipKeypadInputType.BuildEditMarkIn: model.ChangeBuildEditMarkIn(text); break;
                    case ClipKeypadInputType.BuildEditMarkOut: model.ChangeBuildEditMarkOut(text); break;
                    case ClipKeypadInputType.BuildEditMarkThumb: model.ChangeBuildEditMarkThumb(text); break;
                    case ClipKeypadInputType.BuildEditMarkAudio: model.ChangeBuildEditMarkAudio(text); break;
                    case ClipKeypadInputType.BuildEditMarkKey: model.ChangeBuildEditMarkKey(text); break;
                    case ClipKeypadInputType.BuildEditHoldSynAudio: model.ChangeBuildEditHoldSyncAudio(text); break;
                    case ClipKeypadInputType.BuildEditHoldSycnKey: model.ChangeBuildEditHoldSyncKey(text); break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void DetachKeypadSrcParameterGroup()
        {
            if (keypadSrcParameterGroup != null)
            {
                keypadSrcParameterGroup.Field1Changed -= OnClipsKeypadTextIputUpdated;
                keypadSrcParameterGroup.Value1Changed -= OnClipsKeypadTextIputUpdated;
                keypadSrcParameterGroup = null;
            }
        }

        #endregion

        #region Keyboard

        /// <summary>
        /// The keyboard's DataContext says what the name is for: a clip rename (old name in Tag),
        /// a new folder, or a folder rename (old name in Tag).
        /// </summary>
        private void OnKeyboardEnter(object sender, object value)
        {
            try
            {
                string newName = Convert.ToString(value);
                bool done = true;

                switch ((KeyboardInputType)keyboard.DataContext)
                {
                    case KeyboardInputType.RenameClip:
                        done = Devices.ClipStore.Instance.RenameClip(keyboard.Tag as string, newName);
                        break;
                    case KeyboardInputType.CreateFolder:
                        done = Devices.ClipStore.Instance.CreateBin(newName);
                        break;
                    case KeyboardInputType.RenameFolder:
                        done = Devices.ClipStore.Instance.RenameBin(keyboard.Tag as string, newName);
                        break;
                    case KeyboardInputType.SearchClip:
                        ImageStorePlayBackModel.Instance.FilterString = newName;
                        break;
                }

                if (!done)
                    LogManager.LogError(string.Format("ImageStorePlayBack: {0} '{1}' failed", keyboard.DataContext, newName));

                ImageStorePlayBackModel.Instance.OnRefresh(null);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnKeyboardCancel(object sender)
        {
        }

        #endregion

        #region Clip and folder edits

        /// <summary>
        /// The answer is read from the dialog's Tag once it closes; nothing more to do here.
        /// </summary>
        private void OnOverwriteClipConfirmed(object sender, DialogBoxEventArgs e)
        {
        }

        /// <summary>
        /// Trims the clip to the marks off the UI thread, then refreshes the clip views; a refusal
        /// is shown as an error.
        /// </summary>
        private void TrimClipThread(string clip, string markIn, string markOut)
        {
            SharedEnums.eTimecodeMode tcMode = (SharedEnums.eTimecodeMode)Enum.Parse(typeof(SharedEnums.eTimecodeMode),
                Convert.ToString(ImageStorePlayBackModel.Instance.MasterExtDevice.SerialPortTimecodeMode.Property));

            new System.Threading.Thread(() =>
            {
                try
                {
                    if (ClipStore.Instance.TrimClip(clip, markIn, markOut, tcMode))
                        ImageStorePlayBackModel.Instance.OnRefresh(null);
                    else
                        ImageStorePlayBackModel.Instance.DisplayErrorMsg("Trim " + clip + " failed");
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }).Start();
        }

        /// <summary>
        /// Deletes the folder (bin) off the UI thread; IsBusyDeleting is set while it runs.
        /// </summary>
        private void DeleteFolder(string folder)
        {
            ImageStorePlayBackModel.Instance.IsBusyDeleting = true;
            new System.Threading.Thread(() =>
            {
                try
                {
                    if (!ClipStore.Instance.DeleteBin(folder))
                        ImageStorePlayBackModel.Instance.DisplayErrorMsg("Delete " + folder + " failed");
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
                finally
                {
                    ImageStorePlayBackModel.Instance.IsBusyDeleting = false;
                }
            }).Start();
        }

        /// <summary>
        /// Scrolls the clip thumbnails back to the first row.
        /// </summary>
        private void ScrollToTop()
        {
            if (System.Windows.Media.VisualTreeHelper.GetChildrenCount(ClipsThumbnailView_ItemsControl) != 0)
            {
                System.Windows.Controls.ScrollViewer scrollViewer = System.Windows.Media.VisualTreeHelper.GetChild(ClipsThumbnailView_ItemsControl, 0) as System.Windows.Controls.ScrollViewer;
                if (scrollViewer != null)
                    scrollViewer.ScrollToTop();
            }
        }

        #endregion

        #region Subclip names

        /// <summary>
        /// The keyboard that names the (first) new clip of a cut, build or join edit.
        /// </summary>
        private void CreateKeyboard1()
        {
            keyboard1 = new SWR_Keyboard_Input();
            keyboard1.Enter += OnKeyboard1Enter;
            keyboard1.Owner = Application.Current.MainWindow;
        }

        /// <summary>
        /// The keyboard that names the second subclip of a cut with a split point.
        /// </summary>
        private void CreateKeyboard2()
        {
            keyboard2 = new SWR_Keyboard_Input();
            keyboard2.Enter += OnKeyboard2Enter;
            keyboard2.Owner = Application.Current.MainWindow;
        }

        /// <summary>
        /// Cut: the subclip from mark in to the split point (or mark out without one). Build: the
        /// scratch clip between the build marks. Join: the two join clips one after the other.
        /// </summary>
        private void OnKeyboard1Enter(object sender, object value)
        {
            ImageStorePlayBackModel model = ImageStorePlayBackModel.Instance;
            try
            {
                string loadedClip = model.ValidateLoadedClipName(model.MasterExtDevice.Extra.LoadedClipName);
                bool done = false;

                switch ((EditType)keyboard1.Tag)
                {
                    case EditType.Cut:
                        string markOut = CutEdit_SplitPos_Params.Value1 != string.Empty ? CutEdit_SplitPos_Params.Value1 : CutEdit_MarkOutPos_Params.Value1;
                        done = ClipStore.Instance.CreateSubclip(loadedClip, NewClipPath(loadedClip, value), CutEdit_MarkInPos_Params.Value1, markOut, GetTimecodeMode());
                        break;
                    case EditType.Build:
                        done = ClipStore.Instance.CreateSubclip(loadedClip, NewClipPath(loadedClip, value),
                                                               model.ConvertToStringTimeCode(model.MarkInPosForBuild), model.ConvertToStringTimeCode(model.MarkOutPosForBuild), GetTimecodeMode());
                        break;
                    case EditType.Join:
                        done = ClipStore.Instance.CreateJoinClip(model.MasterJoinClip1, model.MasterJoinClip2, NewClipPath(model.MasterJoinClip1, value));
                        break;
                }

                if (done)
                    model.OnRefresh(null);
                else
                    model.DisplayErrorMsg(string.Format("{0}: {1}", Convert.ToString(value), LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText));
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The second subclip of a cut: from the split point to mark out.
        /// </summary>
        private void OnKeyboard2Enter(object sender, object value)
        {
            ImageStorePlayBackModel model = ImageStorePlayBackModel.Instance;
            try
            {
                string loadedClip = model.ValidateLoadedClipName(model.MasterExtDevice.Extra.LoadedClipName);
                if (ClipStore.Instance.CreateSubclip(loadedClip, NewClipPath(loadedClip, value), CutEdit_SplitPos_Params.Value1, CutEdit_MarkOutPos_Params.Value1, GetTimecodeMode()))
                    model.OnRefresh(null);
                else
                    model.DisplayErrorMsg(string.Format("{0}: {1}", Convert.ToString(value), LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText));
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// A new clip goes into the folder of the clip it is made from.
        /// </summary>
        private static string NewClipPath(string sourceClip, object name)
        {
            string bin = ImageStorePlayBackModel.Instance.GetBinFromClipName(sourceClip);
            return bin == string.Empty ? Convert.ToString(name) : bin + "/" + Convert.ToString(name);
        }

        private static SharedEnums.eTimecodeMode GetTimecodeMode()
        {
            return (SharedEnums.eTimecodeMode)Enum.Parse(typeof(SharedEnums.eTimecodeMode),
                Convert.ToString(ImageStorePlayBackModel.Instance.MasterExtDevice.SerialPortTimecodeMode.Property));
        }

        #endregion
    }
}
