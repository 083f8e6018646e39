/*
 * Builds and edits clips for the image store playback page: it ejects and deletes clips, creates
 * subclips from a video source, attaches audio and key tracks, and checks the timecodes typed for
 * marks and hold-sync points. Most methods read and write shared state on the
 * ImageStorePlayBackModel.Instance singleton, such as build clip names, mark positions and
 * SelectedBuildClip, rather than on this instance. A track-type change goes through
 * OnBuildTrackTypeChangedEvent to AddTrackToScratch, which runs on a worker thread. That thread
 * calls CreateClipFromVideoSource, which first clears the target through DeleteClipIfAny, then
 * calls AddAudioTrackToClip and/or AddKeyTrackToClip, and finally LoadBuildClipWithoutThread. Long
 * operations set IsBusy, restart ImageStorePlayBack.timesUpTimer and show progress in the main
 * window's Message, and each of them clears those three again when it finishes normally. Failures
 * are reported through DisplayErrorMsg with text taken from LocalizationMgr by XPath.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Devices;
using SharedEnums;
using LogNut;
using MMS_Master.Localization;
using MMS_Master.Pages.DevicePages;
using System.Windows;
using System.Threading;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Runtime.InteropServices;

namespace MMS_Master.Pages.ImageStore
{
    // This class represents the model (data and logic) for the ImageStorePlayBack
    public partial class ImageStorePlayBackModel : PageModelBase
    {
        /// <summary>
        /// Lets ShowConsolidateDialog be passed to Dispatcher.Invoke so the dialog can be raised on
        /// the dispatcher thread when DeleteClipIfAny runs on a worker thread.
        /// </summary>
        delegate MessageBoxResult ShowConsolidateDialogCallBack(string clipURI);

        #region Public Methods

        /// <summary>
        /// Ejects the clip from every channel where it is currently loaded, so that it can then be
        /// deleted. The four device entries are checked in turn, and each one maps to eject channel
        /// 0, 1, 2 or 3 in that order. The return value is the result of the last Eject that ran,
        /// or true if the clip was loaded nowhere.
        /// </summary>
        public bool EjectClipIfLoadedInAnyChannel(string clip)
        {
            // Starts as true so that a clip which is not loaded on any channel counts as ejected.
            bool retValue = true;

            // The loaded name goes through ValidateLoadedClipName before it is compared, so the
            // clip argument must use the same form that method produces.
            if (ValidateLoadedClipName(SystemResources.Frame.ExternalDevices[28].Extra.LoadedClipName) == clip)
            {
                retValue = ClipStore.Instance.Eject(0);
            }

            if (ValidateLoadedClipName(SystemResources.Frame.ExternalDevices[29].Extra.LoadedClipName) == clip)
            {
                retValue = ClipStore.Instance.Eject(1);
            }

            if (ValidateLoadedClipName(SystemResources.Frame.ExternalDevices[30].Extra.LoadedClipName) == clip)
            {
                retValue = ClipStore.Instance.Eject(2);
            }

            if (ValidateLoadedClipName(SystemResources.Frame.ExternalDevices[31].Extra.LoadedClipName) == clip)
            {
                retValue = ClipStore.Instance.Eject(3);
            }

            // Each Eject overwrites retValue, so only the outcome of the last matching channel
            // reaches the caller.
            return retValue;
        }

        /// <summary>
        /// Dialog click handler attached in ShowConsolidateDialog. It replaces the clip URI stored
        /// in the dialog's Tag with the clicked result, and ShowConsolidateDialog reads that result
        /// after ShowDialog returns.
        /// </summary>
        public void OnConsolidate_Enter(object sender, CustomControls.DialogBoxEventArgs arguments)
        {
            // If sender is not a Dialog_Box, the cast throws, and the exception is only logged, so
            // Tag keeps whatever it held before.
            try
            {
                ((CustomControls.Dialog_Box)sender).Tag = arguments.Result;
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Asks the user whether to consolidate media for a clip that could not be deleted. It
        /// returns Yes only when the dialog's Tag ends up holding a Forms DialogResult.Yes, and No
        /// for any other result.
        /// </summary>
        public MessageBoxResult ShowConsolidateDialog(string clipURI)
        {           
            // The localized confirmation text is a format string, and the clip URI is placed into
            // its first slot.
            string errMsg = string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ConsolidateMediaConfirmation").InnerText, clipURI);

            CustomControls.Dialog_Box dlg = new CustomControls.Dialog_Box(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText, errMsg, MessageBoxButton.YesNo);

            // Setting the owner to the main window and Topmost keeps the modal dialog in front of
            // the application while it waits.
            dlg.Owner = Application.Current.MainWindow;
            dlg.Topmost = true;

            dlg.MMS_Icon = CustomControls.DialogBoxIcon.Error;
            // Tag starts out as the URI, and the click handler overwrites it with the button
            // result, which the cast below relies on.
            dlg.Tag = clipURI;
            dlg.messageTextBox.FontSize = 13;

            // The handler must be attached before ShowDialog, because ShowDialog blocks until the
            // dialog closes.
            dlg.DialogBoxClicked += new CustomControls.Dialog_Box.DialogBoxEventHandler(OnConsolidate_Enter);
            dlg.ShowDialog();

            // Tag is cast to the Windows Forms DialogResult type, so the handler has to store a
            // value of that type for the comparison to work.
            if ((System.Windows.Forms.DialogResult)dlg.Tag == System.Windows.Forms.DialogResult.Yes)
                return MessageBoxResult.Yes;
            else
                return MessageBoxResult.No;
        }

        /// <summary>
        /// Makes sure the named clip no longer exists so that a new clip can take its name. If the
        /// clip is absent, the method returns true without doing anything. If the clip exists, it
        /// is ejected from all channels and then deleted. When the delete fails and consolidate is
        /// true, the user is asked whether to consolidate media. After consolidation the method
        /// calls itself with consolidate false, so a second failure shows DeleteFailed instead of
        /// asking again. The method returns false on an eject failure, a declined prompt, or a
        /// delete failure with no consolidation.
        /// </summary>
        public bool DeleteClipIfAny(string clip, bool consolidate)
        {
            if (ClipStore.Instance.IsClipExist(clip))
            {
                // The clip must be unloaded first, and the delete is attempted only when the eject
                // reports success.
                if (EjectClipIfLoadedInAnyChannel(clip))
                {
                    // When DeleteClip succeeds, control falls out of both ifs and reaches the
                    // final return true.
                    if (!ClipStore.Instance.DeleteClip(clip))
                    {
                        if (consolidate == true)
                        {
                            MessageBoxResult result = MessageBoxResult.No;

                            // The dialog must run on the dispatcher's thread. From a worker
                            // thread, such as the AddTrackToScratch thread, the call is marshalled
                            // synchronously with Send priority. On the owning thread, or when
                            // there is no Dispatcher, it is called directly.
                            if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                            {
                                result = (MessageBoxResult)this.Dispatcher.Invoke(DispatcherPriority.Send, new ShowConsolidateDialogCallBack(this.ShowConsolidateDialog), clip);                                
                            }
                            else
                            {
                                result = this.ShowConsolidateDialog(clip);
                            }                           

                            // Any answer other than Yes ends the attempt and returns false, with
                            // no error message.
                            if (result == MessageBoxResult.Yes)
                            {
                                // The returned request ID is the handle used to poll the progress
                                // of this consolidation below.
                                int requestID = ClipStore.Instance.StartMediaConsolidation(clip);

                                int progressValue = 0;
                                int progressMax = 0;

                                // Polls until the reported progress reaches 100. A false status
                                // from GetAsyncOperationStatus ends the loop early, and the delete
                                // is then retried either way.
                                while (progressValue < 100)
                                {
                                    bool operationStatus = ClipStore.Instance.GetAsyncOperationStatus(requestID, out progressValue, out progressMax);

                                    if (operationStatus == false)
                                        break;
                                   
                                    // Shows the clip name and the current percentage in the main
                                    // window, for example the clip name with 40 when progressValue
                                    // is 40.
                                    MMS_Window_Model.GetInstance().Message = string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ProgressOfConsolidation").InnerText, clip, progressValue);

                                    // The 100 ms sleep spaces out the status polls. This blocks
                                    // the calling thread, so the method is meant to run off the UI
                                    // thread while it consolidates.
                                    Thread.Sleep(100);

                                    // Each pass keeps the page busy and restarts timesUpTimer, so
                                    // the timer keeps being reset for as long as consolidation
                                    // reports progress.
                                    ImageStorePlayBackModel.Instance.IsBusy = true;
                                    ImageStorePlayBack.timesUpTimer.Stop();
                                    ImageStorePlayBack.timesUpTimer.Start();
                                }
                                // Retries the whole delete with consolidate set to false, so this
                                // retry cannot prompt or consolidate again.
                                return DeleteClipIfAny(clip, false);
                            }
                            return false;
                        }
                        // Reached when the delete failed and the consolidate argument was false,
                        // which includes the retry after consolidation.
                        DisplayErrorMsg(string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/DeleteFailed").InnerText, clip));
                        return false;
                    }
                   
                }
                else
                {
                    // Reached when EjectClipIfLoadedInAnyChannel returned false. The delete is not
                    // attempted.
                    DisplayErrorMsg(string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/EjectFailed").InnerText, clip));
                    return false;
                }
            }
            // Returned when the clip did not exist, or when it was ejected and deleted
            // successfully.
            return true;
        }

        /// <summary>
        /// Selects or loads a build clip on the master device from the calling thread. A name with
        /// a bin prefix that differs from the device's current folder switches the folder and
        /// defers the rest. A new clip name is chosen through ChooseClipWithoutThread. The name
        /// already loaded is reloaded only if it contains "scratch". An empty name or "NO MEDIA"
        /// ejects the clip. Unless the method returns early, it clears IsBusy, stops timesUpTimer
        /// and clears the window message.
        /// </summary>
        public void LoadBuildClipWithoutThread(string clipName)
        {
            // An empty name and the literal "NO MEDIA" skip the existence check, because they lead
            // to an eject further down.
            if (clipName != string.Empty && clipName != "NO MEDIA" &&
                 !ClipStore.Instance.IsClipExist(clipName))
            {
                DisplayErrorMsg(string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/ClipNotExists").InnerText, clipName));
                // This error path ends the busy state itself, because the normal cleanup at the
                // end of the method is skipped by the return.
                ImageStorePlayBackModel.Instance.IsBusy = false;
                ImageStorePlayBack.timesUpTimer.Stop();
                MMS_Window_Model.GetInstance().Message = string.Empty;
                return;
            }


            // The bin is everything before the last '/'. For example, "A/B/clip1" gives "A/B", and
            // a name without '/' gives an empty bin, which leaves the folder alone.
            string strBin = string.Empty;
            int binIndex = clipName.LastIndexOf('/');

            if (binIndex != -1)
            {
                strBin = clipName.Remove(binIndex);
            }

            // When the bin differs from the master device's current folder, the folder is changed
            // and the method returns without clearing the busy state. The subscribed
            // OnClipListReadyEvent_ForBuildClipSelect handler runs when the clip list raises
            // ListReady.
            if (strBin != string.Empty && strBin != ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.CurrentFolder.Property.ToString())
            {
                // Setting CurrentFolder comes before the ListReady subscription in the code, and
                // every pass down this path adds one more subscription to that list.
                ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.CurrentFolder.Property = strBin;
                ((Devices.CplList.ListBase<CplClient.ListItem>)ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.Clips).ListReady += new EventHandler(OnClipListReadyEvent_ForBuildClipSelect);
                return;
            }
            else
            {
                //to select new clip
                if (clipName != string.Empty && clipName != "NO MEDIA" &&
                     clipName != ValidateLoadedClipName(ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.LoadedClipName))
                {
                    // MasterClip is set before ChooseClipWithoutThread is called, and the method
                    // returns here, so the cleanup below does not run on this path.
                    ImageStorePlayBackModel.Instance.MasterClip = clipName;
                    ImageStorePlayBackModel.Instance.ChooseClipWithoutThread(clipName);
                    return;
                   
                }
                else
                {
                    // The clip is already loaded. Only names containing "scratch" are reloaded, so
                    // the scratch clip rebuilt by AddTrackToScratch is loaded again even though
                    // its name is unchanged.
                    if (clipName.Contains("scratch"))
                    {
                        // The scratch clip may have been deleted after it was loaded. In that case
                        // an error is shown and the method returns, again without clearing the
                        // busy state.
                        if (!ClipStore.Instance.IsClipExist(clipName))
                        {
                            DisplayErrorMsg(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/ClipNotExists").InnerText);
                            return;
                        }
                        ImageStorePlayBackModel.Instance.LoadClipWithoutThread(clipName);
                    }
                }

                // An empty name or "NO MEDIA" ejects whatever the master device has loaded.
                if (clipName == string.Empty || clipName == "NO MEDIA")
                {
                    ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.EjectClipEvent();
                }

                // This shared cleanup ends the busy state for the paths that reach it: a reload,
                // an eject, or no action at all.
                ImageStorePlayBackModel.Instance.IsBusy = false;
                ImageStorePlayBack.timesUpTimer.Stop();
                MMS_Window_Model.GetInstance().Message = string.Empty;
            }
        }

        /// <summary>
        /// Builds the text for an error dialog from an exception. For an ExternalException it joins
        /// the message and the GetErrorCodeMsg text for its ErrorCode with ": ". Any other
        /// exception type fails the cast; that failure is logged and the plain message is returned.
        /// A null exception gives an empty string.
        /// </summary>
        public string GetExceptionMsg(Exception exception)
        {
            try
            {                
                string errorMsg = string.Empty;
                if (exception != null)
                {
                    // The cast to ExternalException throws for other exception types, which sends
                    // control to the catch block.
                    errorMsg = exception.Message + ": " + this.GetErrorCodeMsg(((ExternalException)exception).ErrorCode);
                }              
                return errorMsg;
            }
            catch (Exception exp)
            {
                LogManager.LogException(exp);
                string errorMsg = string.Empty;
                if (exception != null)
                {
                    // Fallback text when no error code text can be built: the plain Message, or
                    // empty if exception is null.
                    errorMsg = exception.Message;
                }              
                return errorMsg;
            }
        }

        /// <summary>
        /// Creates clip as a subclip of videoSource between markIn and markOut, using the master
        /// device's serial-port timecode mode. Any existing clip with that name is removed first
        /// through DeleteClipIfAny, with a consolidation prompt allowed. Returns false when that
        /// removal or the creation fails. The creation failure also shows the error text.
        /// </summary>
        public bool CreateClipFromVideoSource(string videoSource, string clip, string markIn, string markOut)
        {
            // A false result here means DeleteClipIfAny has already shown its own message or the
            // user declined consolidation, so nothing more is reported.
            if (DeleteClipIfAny(clip, true) == true)
            {                
                // The property is converted to a string and parsed by Enum.Parse, which accepts
                // either an eTimecodeMode member name or a numeric string. Any other text makes
                // Enum.Parse throw.
                SharedEnums.eTimecodeMode timecodeMode = (SharedEnums.eTimecodeMode)Enum.Parse(typeof(eTimecodeMode), Convert.ToString(ImageStorePlayBackModel.Instance.MasterExtDevice.SerialPortTimecodeMode.Property));
                Exception exception;
                if (!ClipStore.Instance.CreateSubclip(videoSource, clip, markIn, markOut, timecodeMode, out exception))
                {
                    // The CreateFailed format string and the exception text are joined before
                    // formatting, and the clip name fills the first slot.
                    DisplayErrorMsg(string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/CreateFailed").InnerText + this.GetExceptionMsg(exception), clip));
                    return false;
                }
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// Maps a timecode mode number to one of two values: 4 gives 1, and every other input,
        /// including 0 and negatives, gives 2.
        /// </summary>
        public int GetTimecodeMode(int timecodeMode)
        {
            if (timecodeMode == 4)
                return 1;
            return 2;
        }

        /// <summary>
        /// Loads the build clip that matches SelectedBuildClip: the video, audio or key build clip
        /// for the single-track selections. For any other selection it loads the per-channel
        /// scratch clip, but only once isScratchCreated is true. The scratch name is the bin of the
        /// video build clip, a '/', and scratchClipName formatted with MasterClipStoreChannel minus
        /// 29 plus 1. For example, a channel value of 30 gives 2 as the number slot.
        /// </summary>
        public void LoadBuildClip()
        {
            if (ImageStorePlayBackModel.Instance.SelectedBuildClip == (int)TrackType.VideoTrack)
            {
                LoadBuildClip(ImageStorePlayBackModel.Instance.MasterBuildVideoClip);
            }
            else if (ImageStorePlayBackModel.Instance.SelectedBuildClip == (int)TrackType.AudioTrack)
            {
                LoadBuildClip(ImageStorePlayBackModel.Instance.MasterBuildAudioClip);
            }
            else if (ImageStorePlayBackModel.Instance.SelectedBuildClip == (int)TrackType.KeyTrack)
            {
                LoadBuildClip(ImageStorePlayBackModel.Instance.MasterBuildKeyClip);
            }
            else
            {
                // Before a scratch clip has been built for a combined selection, nothing is
                // loaded.
                if (isScratchCreated == true)
                {
                    //detect the bin from video clip and concatenat it with defined scratch name
                    string strScratch = GetBinFromClipName(ImageStorePlayBackModel.Instance.MasterBuildVideoClip) + "/" + string.Format(scratchClipName, (int)ImageStorePlayBackModel.Instance.MasterClipStoreChannel - 29 + 1);
                    LoadBuildClip(strScratch);
                }
            }
        }

        /// <summary>
        /// Removes every audio track from the clip. On failure it shows RemoveAllAudioTracksFailed
        /// with the clip name and returns false.
        /// </summary>
        public bool RemoveAllAudioTracks(string clip)
        {
            if (!ClipStore.Instance.RemoveAllAudioTracks(clip))
            {
                DisplayErrorMsg(string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/RemoveAllAudioTracksFailed").InnerText, clip));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Removes the key track from the clip. On failure it shows RemoveKeyTrackFailed with the
        /// clip name and returns false.
        /// </summary>
        public bool RemoveKeyTrack(string clip)
        {
            if (!ClipStore.Instance.RemoveKeyTrack(clip))
            {
                DisplayErrorMsg(string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/RemoveKeyTrackFailed").InnerText, clip));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces the audio of an existing clip with audioSource between markIn and markOut,
        /// placed at offset. If the clip does not exist, the method does nothing and returns true.
        /// It returns false only when removing the old tracks or adding the new one fails, and each
        /// of those failures shows its own message.
        /// </summary>
        public bool AddAudioTrackToClip(string clip, string audioSource, string markIn, string markOut, string offset)
        {
            if (ClipStore.Instance.IsClipExist(clip))
            {
                // All existing audio tracks are removed first, so the clip ends up with only the
                // newly added audio track.
                if (RemoveAllAudioTracks(clip))
                {
                    // The timecode mode is parsed in the same way as in CreateClipFromVideoSource,
                    // so unparseable property text throws here as well.
                    SharedEnums.eTimecodeMode  timecodeMode = (SharedEnums.eTimecodeMode)Enum.Parse(typeof(eTimecodeMode), Convert.ToString(ImageStorePlayBackModel.Instance.MasterExtDevice.SerialPortTimecodeMode.Property));

                    // On failure the message receives two values, the audio source first and the
                    // clip second.
                    if (!ClipStore.Instance.AddAudioTrack(clip, audioSource, markIn, markOut, offset, timecodeMode))
                    {
                        DisplayErrorMsg(string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/AddAudioTrackFailed").InnerText, audioSource, clip));
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Adds keySource as a key track to an existing clip, in the same way AddAudioTrackToClip
        /// adds audio, except that no existing key track is removed first. A clip that does not
        /// exist gives true without any action.
        /// </summary>
        public bool AddKeyTrackToClip(string clip, string keySource, string markIn, string markOut, string offset)
        {
            if (ClipStore.Instance.IsClipExist(clip))
            {
                SharedEnums.eTimecodeMode timecodeMode = (SharedEnums.eTimecodeMode)Enum.Parse(typeof(eTimecodeMode), Convert.ToString(ImageStorePlayBackModel.Instance.MasterExtDevice.SerialPortTimecodeMode.Property));

                if (!ClipStore.Instance.AddKeyTrack(clip, keySource, markIn, markOut, offset, timecodeMode))
                {
                    DisplayErrorMsg(string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/AddKeyTrackFailed").InnerText, keySource, clip));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Forces a timecode into the range markIn to markOut, inclusive of both ends, by falling
        /// back to markIn. For example, with markIn 100 and markOut 200, a value of 150 is kept,
        /// while 250 or 50 becomes 100. AddTrackToScratch passes int.MaxValue as markOut, so there
        /// only values below markIn are replaced.
        /// </summary>
        public int ValidateCurrTimeCode(int currTimeCode, int markIn,int markOut)
        {
            if (currTimeCode < markIn || currTimeCode > markOut)
            { 
                currTimeCode = markIn; 
            }
            
            return currTimeCode;
        }

        /// <summary>
        /// Checks that two clips share both compression type and video format, so they can be
        /// combined. On a mismatch it returns false and fills errorMsg: Join and Build each get
        /// their own text, and any other editType leaves errorMsg empty. An exception from the clip
        /// queries is logged and also gives false with an empty message.
        /// </summary>
        public bool ValidateClipType(string strClip1, string strClip2, string newStrClip, EditType editType,out string errorMsg)
        {
            errorMsg = string.Empty;

            try
            {
                string strCompressionType1 = string.Empty;
                string strCompressionType2 = string.Empty;
                string strVideoFormat1 = string.Empty;
                string strVideoFormat2 = string.Empty;

                // All four properties are read before anything is compared, so a failure in any
                // one of these queries leads to the catch block.
                strCompressionType1 = Devices.ClipStore.Instance.GetClipCompressionType(strClip1);
                strCompressionType2 = Devices.ClipStore.Instance.GetClipCompressionType(strClip2);
                strVideoFormat1 = Devices.ClipStore.Instance.GetClipVideoFormat(strClip1);
                strVideoFormat2 = Devices.ClipStore.Instance.GetClipVideoFormat(strClip2);

                // The comparisons are exact, case-sensitive string equality through Equals. A null
                // compression type from the first clip would throw there and be handled by the
                // catch.
                if (!strCompressionType1.Equals(strCompressionType2) || !strVideoFormat1.Equals(strVideoFormat2))
                {
                    // Both format strings take the new clip name, then the first clip's
                    // compression type and format, then the second clip's compression type and
                    // format, in that order.
                    switch (editType)
                    {
                        case EditType.Join:
                            errorMsg = string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/CreateJoinClipFailed").InnerText + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/JoinCompressionTypeVideoFormatDiff").InnerText, newStrClip, strCompressionType1, strVideoFormat1, strCompressionType2, strVideoFormat2);
                            break;
                        case EditType.Build:
                            errorMsg = string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/CreateFailed").InnerText + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/BuildCompressionTypeVideoFormatDiff").InnerText, newStrClip, strCompressionType1, strVideoFormat1, strCompressionType2, strVideoFormat2);
                            break;
                    }
                    return false;
                }
                return true;             
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return false;
            }
        }

        /// <summary>
        /// Builds the per-channel scratch clip from the video build clip between MarkInPosForBuild
        /// and MarkOutPosForBuild, and adds an audio track, a key track or both. The work runs on a
        /// new thread, which marks the page busy before it starts and clears that state when the
        /// work ends without an exception. If createScratch is true, or the scratch clip is
        /// missing, the scratch clip is recreated and reloaded once every track was added.
        /// Otherwise the tracks are added to the existing scratch clip and it is not reloaded.
        /// </summary>
        public void AddTrackToScratch(TrackType trackType,bool createScratch)
        {            
            //detect the bin from video clip and concatenate it with defined scratch name
            string strScratch = GetBinFromClipName(ImageStorePlayBackModel.Instance.MasterBuildVideoClip) + "/" + string.Format(scratchClipName, (int)ImageStorePlayBackModel.Instance.MasterClipStoreChannel - 29 + 1);

            // The scratch name must not match any source clip. Otherwise CreateClipFromVideoSource
            // would delete a source clip while trying to clear the scratch name.
            if (strScratch.Equals(ImageStorePlayBackModel.Instance.MasterBuildVideoClip) || strScratch.Equals(ImageStorePlayBackModel.Instance.MasterBuildAudioClip) || strScratch.Equals(ImageStorePlayBackModel.Instance.MasterBuildKeyClip))
            {
                DisplayErrorMsg(strScratch + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/EnterNewClipAgain").InnerText);
                return;
            }

            // The busy state and message are set on the calling thread before the worker starts,
            // so the page shows busy right away.
            MMS_Window_Model.GetInstance().Message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/AddingTrackToScratchClip").InnerText;
            ImageStorePlayBackModel.Instance.IsBusy = true;
            ImageStorePlayBack.timesUpTimer.Stop();
            ImageStorePlayBack.timesUpTimer.Start();
            // Every call starts its own thread. lock(this) makes those threads run one at a time
            // on this model instance, so two builds of the same scratch clip do not overlap.
            Thread t = new Thread(() =>
            {
                lock (this)
                {
                    try
                    {
                        // Only AudioTrack, KeyTrack and AllTracks are handled here. Any other
                        // value skips straight to the cleanup below.
                        switch (trackType)
                        {
                            case TrackType.AudioTrack:

                                string videoClip = ImageStorePlayBackModel.Instance.MasterBuildVideoClip;
                                string audioClip = ImageStorePlayBackModel.Instance.MasterBuildAudioClip;

                                int markInPosForBuild = ImageStorePlayBackModel.Instance.MarkInPosForBuild;
                                int markoutPosForBuild = ImageStorePlayBackModel.Instance.MarkOutPosForBuild;

                                // The source length is the distance in the new clip from the
                                // mark-in to the hold-sync point. For example, MarkIn 100 and
                                // HoldSync 160 give 60.
                                int holdSyncPosForAudioBuild = ImageStorePlayBackModel.Instance.HoldSyncPosForAudioBuild;
                                int sourceAudioLength = holdSyncPosForAudioBuild - markInPosForBuild;

                                int inpointAudioTrack = (int)ImageStorePlayBackModel.Instance.InPointForAudioBuild;
                                int outpointAudioTrack = int.MaxValue;
                                // The current audio time is moved back to the audio in-point if it
                                // lies before it. Because the upper bound is int.MaxValue, later
                                // times are kept.
                                int timeCode = ValidateCurrTimeCode((int)ImageStorePlayBackModel.Instance.CurrTimeForAudioBuild, inpointAudioTrack, outpointAudioTrack);

                                // The destination length is the distance in the audio source from
                                // its in-point to the current time. For example, in-point 1000 and
                                // current time 1030 give 30.
                                int destinationAudioLength = timeCode - inpointAudioTrack;
                                int offset = 0;

                                // The offset and in-point are chosen so that inpoint plus source
                                // length minus offset always equals the current audio time. With
                                // source 60 and destination 30, the offset becomes 30 and the
                                // in-point stays 1000. With source 60 and a current time of 1100,
                                // the destination is 100, so the in-point becomes 1040 and the
                                // offset stays 0.
                                if (sourceAudioLength >= destinationAudioLength)
                                {
                                    offset = sourceAudioLength - destinationAudioLength;
                                }
                                else
                                {
                                    inpointAudioTrack = inpointAudioTrack + (destinationAudioLength - sourceAudioLength);
                                    offset = 0;
                                }

                                // Rebuilding from scratch deletes the existing scratch clip
                                // through DeleteClipIfAny, which may ask about consolidation on
                                // the UI thread.
                                if (createScratch == true || (!ClipStore.Instance.IsClipExist(strScratch)))
                                {
                                    if (CreateClipFromVideoSource(videoClip, strScratch, ConvertToStringTimeCode(markInPosForBuild), ConvertToStringTimeCode(markoutPosForBuild)))
                                    {
                                        if (AddAudioTrackToClip(strScratch, audioClip, ConvertToStringTimeCode(inpointAudioTrack), ConvertToStringTimeCode(outpointAudioTrack), ConvertToStringTimeCode(offset)))
                                        {
                                            // The rebuilt scratch clip is loaded only if both the
                                            // subclip creation and the track addition succeed.
                                            LoadBuildClipWithoutThread(strScratch);
                                        }
                                    }
                                }
                                else
                                {
                                    // When the scratch clip already exists, only the audio is
                                    // replaced, because AddAudioTrackToClip removes all audio
                                    // tracks first. The result is not checked, and the clip is not
                                    // reloaded.
                                    AddAudioTrackToClip(strScratch, audioClip, ConvertToStringTimeCode(inpointAudioTrack), ConvertToStringTimeCode(outpointAudioTrack), ConvertToStringTimeCode(offset));
                                }
                                break;
                            case TrackType.KeyTrack:

                                videoClip = ImageStorePlayBackModel.Instance.MasterBuildVideoClip;
                                string keyClip = ImageStorePlayBackModel.Instance.MasterBuildKeyClip;
                                string errorMsg = string.Empty;
                                // The key clip must match the video clip in compression type and
                                // format before any clip work starts.
                                bool IsClipTypeSame = ValidateClipType(videoClip, keyClip, strScratch, EditType.Build,out errorMsg);

                                if (IsClipTypeSame == false)
                                {
                                    DisplayErrorMsg(errorMsg);
                                    // This break leaves the switch, so the busy state and message
                                    // are still cleared below after the error is shown.
                                    break;
                                }

                                markInPosForBuild = ImageStorePlayBackModel.Instance.MarkInPosForBuild;
                                markoutPosForBuild = ImageStorePlayBackModel.Instance.MarkOutPosForBuild;

                                int holdSyncPosForKeyBuild = ImageStorePlayBackModel.Instance.HoldSyncPosForKeyBuild;
                                // The key alignment uses the same calculation as the audio case,
                                // with the key hold-sync point, in-point and current key time.
                                int sourceKeyLength = holdSyncPosForKeyBuild - markInPosForBuild;

                                int inpointKeyTrack = (int)ImageStorePlayBackModel.Instance.InPointForKeyBuild;
                                int outpointKeyTrack = int.MaxValue;
                                timeCode = ValidateCurrTimeCode((int)ImageStorePlayBackModel.Instance.CurrTimeForKeyBuild, inpointKeyTrack, outpointKeyTrack);

                                int destinationKeyLength = timeCode - inpointKeyTrack;
                                offset = 0;

                                if (sourceKeyLength >= destinationKeyLength)
                                {
                                    offset = sourceKeyLength - destinationKeyLength;
                                }
                                else
                                {
                                    inpointKeyTrack = inpointKeyTrack + (destinationKeyLength - sourceKeyLength);
                                    offset = 0;
                                }

                                if (createScratch == true || (!ClipStore.Instance.IsClipExist(strScratch)))
                                {
                                    if (CreateClipFromVideoSource(videoClip, strScratch, ConvertToStringTimeCode(markInPosForBuild), ConvertToStringTimeCode(markoutPosForBuild)))
                                    {
                                        if (AddKeyTrackToClip(strScratch, keyClip, ConvertToStringTimeCode(inpointKeyTrack), ConvertToStringTimeCode(outpointKeyTrack), ConvertToStringTimeCode(offset)))
                                        {
                                            LoadBuildClipWithoutThread(strScratch);
                                        }
                                    }
                                }
                                else
                                {
                                    AddKeyTrackToClip(strScratch, keyClip, ConvertToStringTimeCode(inpointKeyTrack), ConvertToStringTimeCode(outpointKeyTrack), ConvertToStringTimeCode(offset));
                                }
                                break;
                            // AllTracks performs the audio and the key calculations together. Only
                            // the key clip is compared with the video clip. The key result goes
                            // into keyOffset so it does not overwrite the audio offset.
                            case TrackType.AllTracks:

                                videoClip = ImageStorePlayBackModel.Instance.MasterBuildVideoClip;
                                audioClip = ImageStorePlayBackModel.Instance.MasterBuildAudioClip;
                                keyClip = ImageStorePlayBackModel.Instance.MasterBuildKeyClip;

                                errorMsg = string.Empty;
                                IsClipTypeSame = ValidateClipType(videoClip, keyClip, strScratch, EditType.Build,out errorMsg);

                                if (IsClipTypeSame == false)
                                {
                                    DisplayErrorMsg(errorMsg);
                                    break;
                                }

                                markInPosForBuild = ImageStorePlayBackModel.Instance.MarkInPosForBuild;
                                markoutPosForBuild = ImageStorePlayBackModel.Instance.MarkOutPosForBuild;

                                holdSyncPosForAudioBuild = ImageStorePlayBackModel.Instance.HoldSyncPosForAudioBuild;
                                sourceAudioLength = holdSyncPosForAudioBuild - markInPosForBuild;

                                inpointAudioTrack = (int)ImageStorePlayBackModel.Instance.InPointForAudioBuild;
                                outpointAudioTrack = int.MaxValue;
                                timeCode = ValidateCurrTimeCode((int)ImageStorePlayBackModel.Instance.CurrTimeForAudioBuild, inpointAudioTrack, outpointAudioTrack);

                                destinationAudioLength = timeCode - inpointAudioTrack;
                                offset = 0;

                                if (sourceAudioLength >= destinationAudioLength)
                                {
                                    offset = sourceAudioLength - destinationAudioLength;
                                }
                                else
                                {
                                    inpointAudioTrack = inpointAudioTrack + (destinationAudioLength - sourceAudioLength);
                                    offset = 0;
                                }


                                holdSyncPosForKeyBuild = ImageStorePlayBackModel.Instance.HoldSyncPosForKeyBuild;
                                sourceKeyLength = holdSyncPosForKeyBuild - markInPosForBuild;

                                inpointKeyTrack = (int)ImageStorePlayBackModel.Instance.InPointForKeyBuild;
                                outpointKeyTrack = int.MaxValue;
                                timeCode = ValidateCurrTimeCode((int)ImageStorePlayBackModel.Instance.CurrTimeForKeyBuild, inpointKeyTrack, outpointKeyTrack);

                                destinationKeyLength = timeCode - inpointKeyTrack;
                                // A separate variable is needed because offset still holds the
                                // audio value that is passed along with the audio track below.
                                int keyOffset = 0;

                                if (sourceKeyLength >= destinationKeyLength)
                                {
                                    keyOffset = sourceKeyLength - destinationKeyLength;
                                }
                                else
                                {
                                    inpointKeyTrack = inpointKeyTrack + (destinationKeyLength - sourceKeyLength);
                                    keyOffset = 0;
                                }

                                if (createScratch == true || (!ClipStore.Instance.IsClipExist(strScratch)))
                                {
                                    if (CreateClipFromVideoSource(videoClip, strScratch, ConvertToStringTimeCode(markInPosForBuild), ConvertToStringTimeCode(markoutPosForBuild)))
                                    {
                                        // Both tracks are always attempted, even when the audio
                                        // addition fails, and the scratch clip is reloaded only
                                        // when both succeed.
                                        bool retVal1 = AddAudioTrackToClip(strScratch, audioClip, ConvertToStringTimeCode(inpointAudioTrack), ConvertToStringTimeCode(outpointAudioTrack), ConvertToStringTimeCode(offset));
                                        bool retVal2 = AddKeyTrackToClip(strScratch, keyClip, ConvertToStringTimeCode(inpointKeyTrack), ConvertToStringTimeCode(outpointKeyTrack), ConvertToStringTimeCode(keyOffset));

                                        if (retVal1 && retVal2)
                                        {
                                            LoadBuildClipWithoutThread(strScratch);
                                        }
                                    }
                                }
                                else
                                {
                                    // On an existing scratch clip the audio is replaced and a key
                                    // track is added, and neither result is checked.
                                    AddAudioTrackToClip(strScratch, audioClip, ConvertToStringTimeCode(inpointAudioTrack), ConvertToStringTimeCode(outpointAudioTrack), ConvertToStringTimeCode(offset));
                                    AddKeyTrackToClip(strScratch, keyClip, ConvertToStringTimeCode(inpointKeyTrack), ConvertToStringTimeCode(outpointKeyTrack), ConvertToStringTimeCode(keyOffset));
                                }
                                break;
                        }

                        // The busy state ends here only after a normal finish. If an exception is
                        // thrown inside the lock, it skips straight to the log below.
                        ImageStorePlayBackModel.Instance.IsBusy = false;
                        ImageStorePlayBack.timesUpTimer.Stop();
                        MMS_Window_Model.GetInstance().Message = string.Empty;
                    }
                    catch (Exception exception)
                    {
                        LogManager.LogException(exception);
                    }
                }
            });
            // The method returns right after the thread starts, so callers cannot tell when the
            // scratch build has finished.
            t.Start();
        }

        /// <summary>
        /// Reacts to a change of build track selection. A single-track selection loads that build
        /// clip and resets isScratchCreated. A combined selection builds the scratch clip once,
        /// through AddTrackToScratch with createScratch true, and isScratchCreated stops it from
        /// being rebuilt until a single-track selection resets the flag. Exceptions are logged and
        /// are not passed on.
        /// </summary>
        public void OnBuildTrackTypeChangedEvent(TrackType trackType)
        {
            try
            {               
                switch (trackType)
                {
                    case TrackType.VideoTrack:
                    case TrackType.AudioTrack:
                    case TrackType.KeyTrack:
                        // The video build clip is the default, and the audio or key build clip
                        // replaces it for those two track types.
                        string strClip = ImageStorePlayBackModel.Instance.MasterBuildVideoClip;

                        if (trackType == TrackType.AudioTrack)
                        {
                            strClip = ImageStorePlayBackModel.Instance.MasterBuildAudioClip;
                        }
                        else if (trackType == TrackType.KeyTrack)
                        {
                            strClip = ImageStorePlayBackModel.Instance.MasterBuildKeyClip;
                        }

                        // When the chosen clip differs from the one loaded on the master device,
                        // the three flags are set before loading. When the clip is already loaded,
                        // SetFrameCurrentTimeCode is called instead. An empty clip name does
                        // neither.
                        if (strClip != string.Empty && strClip != ValidateLoadedClipName(ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.LoadedClipName))
                        {
                            ImageStorePlayBackModel.Instance.setToPrevMarkValues = false;
                            ImageStorePlayBackModel.Instance.setToPrevBuildMarkValues = true;
                            ImageStorePlayBackModel.Instance.setToPrevTimeCode = true;
                           
                        }
                        else if(strClip != string.Empty)
                        {
                            SetFrameCurrentTimeCode();                            
                        }
                        // isScratchCreated is cleared before LoadBuildClip runs, so a later switch
                        // to a combined selection builds the scratch clip again.
                        isScratchCreated = false;
                        LoadBuildClip();
                        break;
                    case TrackType.AllTracks:
                        if(!isScratchCreated)
                        {
                            // isScratchCreated is set right after the worker thread starts, not
                            // after it finishes, so a second combined selection during the build
                            // does not start another build.
                            AddTrackToScratch(TrackType.AllTracks,true);
                            
                            isScratchCreated = true;
                        }
                        break;
                    case TrackType.VideoAndAudioTracks:
                        if (!isScratchCreated)
                        {
                            // Video plus audio builds the scratch clip with only the audio track
                            // added.
                            AddTrackToScratch(TrackType.AudioTrack,true);
                            isScratchCreated = true;
                        }
                        break;
                    case TrackType.VideoAndKeyTracks:                       
                        if (!isScratchCreated)
                        {
                            // Video plus key builds the scratch clip with only the key track
                            // added.
                            AddTrackToScratch(TrackType.KeyTrack,true);
                            isScratchCreated = true;
                        }
                        break;
                }
            }

            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }
       

        /// <summary>
        /// Parses a typed timecode in the master device's timecode mode and, when ValidateMarkPoint
        /// accepts it against the video build in and out points, stores it as the build thumbnail
        /// position. Returns false when there is no master device, when the text fails validation,
        /// or when ValidateMarkPoint returns -1.
        /// </summary>
        public bool ChangeBuildEditMarkThumb(string time)
        {
            if (ImageStorePlayBackModel.Instance.MasterExtDevice != null)
            {
                // The mode comes from the device's TimeCodeType property. The same mode is used
                // both to validate the text and to convert it, and ValidateTimeCode may rewrite
                // time through ref before the conversion.
                int timecodeMode = Convert.ToInt32(ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.TimeCodeType.Property);

                if (TimeCodeConverter.ValidateTimeCode(ref time, timecodeMode) == true)
                {
                    // The window is the video build clip's in-point and its out-point after
                    // ValidateMarkOutPoint, and both are cast to int for the check.
                    uint inpoint = ImageStorePlayBackModel.Instance.InPointForVideoBuild;
                    uint outpoint = this.ValidateMarkOutPoint(ImageStorePlayBackModel.Instance.OutPointForVideoBuild);

                    uint intTimecode = TimeCodeConverter.GetTimeCodeFromString(time, timecodeMode, PageHelper.IsVideoFrameRateSlowProgressive());
                    // A result of -1 means the timecode was rejected. Any other value is the
                    // position that gets stored, which may be adjusted from the typed one.
                    int retValue = this.ValidateMarkPoint((int)intTimecode, (int)inpoint, (int)outpoint);

                    if (retValue != -1)
                    {
                        
                        ImageStorePlayBackModel.Instance.MarkThumbPosForBuild = retValue;
                        return true;                   
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Works like ChangeBuildEditMarkThumb but checks against the audio build clip's in and out
        /// points, and stores the result in MarkPosForAudioBuild.
        /// </summary>
        public bool ChangeBuildEditMarkAudio(string time)
        {
            if (ImageStorePlayBackModel.Instance.MasterExtDevice != null)
            {
                int timecodeMode = Convert.ToInt32(ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.TimeCodeType.Property);

                if (TimeCodeConverter.ValidateTimeCode(ref time, timecodeMode) == true)
                {
                    uint inpoint = ImageStorePlayBackModel.Instance.InPointForAudioBuild;
                    uint outpoint = this.ValidateMarkOutPoint(ImageStorePlayBackModel.Instance.OutPointForAudioBuild);

                    uint intTimecode = TimeCodeConverter.GetTimeCodeFromString(time, timecodeMode, PageHelper.IsVideoFrameRateSlowProgressive());
                    int retValue = this.ValidateMarkPoint((int)intTimecode, (int)inpoint, (int)outpoint);

                    if (retValue != -1)
                    {                       
                        ImageStorePlayBackModel.Instance.MarkPosForAudioBuild = retValue;
                        return true;                  
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Works like ChangeBuildEditMarkThumb but checks against the key build clip's in and out
        /// points, and stores the result in MarkPosForKeyBuild.
        /// </summary>
        public bool ChangeBuildEditMarkKey(string time)
        {
            if (ImageStorePlayBackModel.Instance.MasterExtDevice != null)
            {
                int timecodeMode = Convert.ToInt32(ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.TimeCodeType.Property);

                if (TimeCodeConverter.ValidateTimeCode(ref time, timecodeMode) == true)
                {
                    uint inpoint = ImageStorePlayBackModel.Instance.InPointForKeyBuild;
                    uint outpoint = this.ValidateMarkOutPoint(ImageStorePlayBackModel.Instance.OutPointForKeyBuild);

                    uint intTimecode = TimeCodeConverter.GetTimeCodeFromString(time, timecodeMode, PageHelper.IsVideoFrameRateSlowProgressive());
                    int retValue = this.ValidateMarkPoint((int)intTimecode, (int)inpoint, (int)outpoint);

                    if (retValue != -1)
                    {                      
                        ImageStorePlayBackModel.Instance.MarkPosForKeyBuild = retValue;
                        return true;                       
                    }
                }

            }
            return false;
        }


        /// <summary>
        /// Same as ChangeBuildEditHoldSyncAudio but returns nothing. It clamps the parsed time into
        /// the build mark-in to mark-out range and stores it as the audio hold-sync point, and text
        /// that fails validation is ignored.
        /// </summary>
        public void AutoChangeBuildEditHoldSyncAudio(string time)
        {
            if (ImageStorePlayBackModel.Instance.MasterExtDevice != null)
            {
                int timecodeMode = Convert.ToInt32(ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.TimeCodeType.Property);

                if (TimeCodeConverter.ValidateTimeCode(ref time, timecodeMode) == true)
                {

                    uint intTimecode = TimeCodeConverter.GetTimeCodeFromString(time, timecodeMode, PageHelper.IsVideoFrameRateSlowProgressive());

                    int iMarkIn = ImageStorePlayBackModel.Instance.MarkInPosForBuild;
                    int iMarkOut = ImageStorePlayBackModel.Instance.MarkOutPosForBuild;

                    // ValidateHoldSyncPoint clamps the value to the build marks, so a value
                    // outside the marks is stored as the nearer mark.
                    int retValue = this.ValidateHoldSyncPoint((int)intTimecode, iMarkIn, iMarkOut);
                    if (retValue != -1)
                    {                        
                        ImageStorePlayBackModel.Instance.HoldSyncPosForAudioBuild = retValue;
                    }
                }

            }
        }

        /// <summary>
        /// Key counterpart of AutoChangeBuildEditHoldSyncAudio. It stores the clamped value in
        /// HoldSyncPosForKeyBuild and gives no result.
        /// </summary>
        public void AutoChangeBuildEditHoldSyncKey(string time)
        {
            if (ImageStorePlayBackModel.Instance.MasterExtDevice != null)
            {
                int timecodeMode = Convert.ToInt32(ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.TimeCodeType.Property);

                if (TimeCodeConverter.ValidateTimeCode(ref time, timecodeMode) == true)
                {

                    uint intTimecode = TimeCodeConverter.GetTimeCodeFromString(time, timecodeMode, PageHelper.IsVideoFrameRateSlowProgressive());

                    int iMarkIn = ImageStorePlayBackModel.Instance.MarkInPosForBuild;
                    int iMarkOut = ImageStorePlayBackModel.Instance.MarkOutPosForBuild;

                    int retValue = this.ValidateHoldSyncPoint((int)intTimecode, iMarkIn, iMarkOut);
                    if (retValue != -1)
                    {                        
                        ImageStorePlayBackModel.Instance.HoldSyncPosForKeyBuild = retValue;
                    }
                }

            }
        }

        /// <summary>
        /// Sets the build mark-in from typed timecode, checked against the video build clip's in
        /// and out points. For the combined track selections, the new mark-in must also be strictly
        /// before the current mark-out. For example, with mark-out 500, a mark-in of 500 is
        /// rejected with InvalidMarkTimeCode.
        /// </summary>
        public bool ChangeBuildEditMarkIn(string time)
        {
            if (ImageStorePlayBackModel.Instance.MasterExtDevice != null)
            {
                int timecodeMode = Convert.ToInt32(ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.TimeCodeType.Property);

                if (TimeCodeConverter.ValidateTimeCode(ref time, timecodeMode) == true)
                {
                    uint inpoint = ImageStorePlayBackModel.Instance.InPointForVideoBuild;
                    uint outpoint = this.ValidateMarkOutPoint(ImageStorePlayBackModel.Instance.OutPointForVideoBuild);

                    uint intTimecode = TimeCodeConverter.GetTimeCodeFromString(time, timecodeMode, PageHelper.IsVideoFrameRateSlowProgressive());
                    int retValue = this.ValidateMarkPoint((int)intTimecode, (int)inpoint, (int)outpoint);

                    if (retValue != -1)
                    {
                        // The ordering check applies only to the three combined selections,
                        // because those build a scratch clip from the mark-in to mark-out range.
                        if (ImageStorePlayBackModel.Instance.SelectedBuildClip == (int)TrackType.VideoAndAudioTracks || ImageStorePlayBackModel.Instance.SelectedBuildClip == (int)TrackType.VideoAndKeyTracks || ImageStorePlayBackModel.Instance.SelectedBuildClip == (int)TrackType.AllTracks)
                        {
                            if (!(ImageStorePlayBackModel.Instance.MarkOutPosForBuild > retValue))
                            {
                                DisplayErrorMsg(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/InvalidMarkTimeCode").InnerText);
                                return false;
                            }
                        }
                        // The mark-in is stored only after every check passes, so a rejected entry
                        // leaves the previous value in place.
                        ImageStorePlayBackModel.Instance.MarkInPosForBuild = retValue;                       
                        return true;                       
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Sets the build mark-out in the same way ChangeBuildEditMarkIn sets the mark-in. For
        /// combined selections the current mark-in must be strictly less than the new mark-out, and
        /// equal values are rejected.
        /// </summary>
        public bool ChangeBuildEditMarkOut(string time)
        {
            if (ImageStorePlayBackModel.Instance.MasterExtDevice != null)
            {
                int timecodeMode = Convert.ToInt32(ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.TimeCodeType.Property);

                if (TimeCodeConverter.ValidateTimeCode(ref time, timecodeMode) == true)
                {
                    uint inpoint = ImageStorePlayBackModel.Instance.InPointForVideoBuild;
                    uint outpoint = this.ValidateMarkOutPoint(ImageStorePlayBackModel.Instance.OutPointForVideoBuild);

                    uint intTimecode = TimeCodeConverter.GetTimeCodeFromString(time, timecodeMode, PageHelper.IsVideoFrameRateSlowProgressive());

                    int retValue = this.ValidateMarkPoint((int)intTimecode, (int)inpoint, (int)outpoint);

                    if (retValue != -1)
                    {
                        if (ImageStorePlayBackModel.Instance.SelectedBuildClip == (int)TrackType.VideoAndAudioTracks || ImageStorePlayBackModel.Instance.SelectedBuildClip == (int)TrackType.VideoAndKeyTracks || ImageStorePlayBackModel.Instance.SelectedBuildClip == (int)TrackType.AllTracks)
                        {
                            if (!(ImageStorePlayBackModel.Instance.MarkInPosForBuild < retValue))
                            {
                                DisplayErrorMsg(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/InvalidMarkTimeCode").InnerText);
                                return false;
                            }
                        }
                        ImageStorePlayBackModel.Instance.MarkOutPosForBuild = retValue;                        
                        return true;                      
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Clamps a hold-sync point into the range markIn to markOut, inclusive. For example, with
        /// markIn 100 and markOut 200, 150 is kept, 90 becomes 100, and 250 becomes 200. If markIn
        /// is greater than markOut, any value up to markIn returns markIn.
        /// </summary>
        public int ValidateHoldSyncPoint(int holdSyncPoint, int markIn, int markOut)
        {
            // Strictly inside the marks: the value is returned unchanged.
            if (holdSyncPoint > markIn && holdSyncPoint < markOut)
            {
                return holdSyncPoint;
            }
            else if (holdSyncPoint <= markIn)
            {
                return markIn;
            }
            else if (holdSyncPoint >= markOut)
            {
                return markOut;
            }

            return -1;
        }

        /// <summary>
        /// Sets the audio hold-sync point from typed timecode, clamped into the build mark-in to
        /// mark-out range. Returns true once the value is stored, and false when there is no master
        /// device or the timecode text fails validation.
        /// </summary>
        public bool ChangeBuildEditHoldSyncAudio(string time)
        {
            if (ImageStorePlayBackModel.Instance.MasterExtDevice != null)
            {
                int timecodeMode = Convert.ToInt32(ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.TimeCodeType.Property);

                if (TimeCodeConverter.ValidateTimeCode(ref time, timecodeMode) == true)
                {
                    uint intTimecode = TimeCodeConverter.GetTimeCodeFromString(time, timecodeMode, PageHelper.IsVideoFrameRateSlowProgressive());

                    int iMarkIn = ImageStorePlayBackModel.Instance.MarkInPosForBuild;
                    int iMarkOut = ImageStorePlayBackModel.Instance.MarkOutPosForBuild;

                    int retValue = this.ValidateHoldSyncPoint((int)intTimecode, iMarkIn, iMarkOut);
                    if (retValue != -1)
                    {                        
                        ImageStorePlayBackModel.Instance.HoldSyncPosForAudioBuild = retValue;
                        return true;                        
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Key counterpart of ChangeBuildEditHoldSyncAudio. It stores the clamped value in
        /// HoldSyncPosForKeyBuild and returns true on success.
        /// </summary>
        public bool ChangeBuildEditHoldSyncKey(string time)
        {
            if (ImageStorePlayBackModel.Instance.MasterExtDevice != null)
            {
                int timecodeMode = Convert.ToInt32(ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.TimeCodeType.Property);

                if (TimeCodeConverter.ValidateTimeCode(ref time, timecodeMode) == true)
                {
                    uint intTimecode = TimeCodeConverter.GetTimeCodeFromString(time, timecodeMode, PageHelper.IsVideoFrameRateSlowProgressive());

                    int iMarkIn = ImageStorePlayBackModel.Instance.MarkInPosForBuild;
                    int iMarkOut = ImageStorePlayBackModel.Instance.MarkOutPosForBuild;

                    int retValue = this.ValidateHoldSyncPoint((int)intTimecode, iMarkIn, iMarkOut);
                    if (retValue != -1)
                    {                       
                        ImageStorePlayBackModel.Instance.HoldSyncPosForKeyBuild = retValue;
                        return true;                        
                    }
                }

            }
            return false;
        }
        #endregion
    }
}
