/*
 * Handlers that keep the image-store playback page in step with the master external device and
 * with the user's edit actions. Device property notifications reset or refresh page state: a new
 * clip-store address or a new timecode mode clears every loaded clip slot and mark, and a command
 * result becomes a localized status message. The other handlers turn button presses into work on
 * the shared Instance: they read the device's current timecode, store it as a cut, join or build
 * mark, seek back to stored marks, and toggle hold-sync and record elements. The mark handlers are
 * used only while a clip is loaded on the selected channel. Each handler catches and logs its own
 * exceptions, so a failed step stops the rest of that handler and nothing is reported to the
 * caller.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Devices;
using LogNut;
using MMS_Master.Localization;
using MMS_Master.Pages.DevicePages;
using SharedEnums;


namespace MMS_Master.Pages.ImageStore
{
  public partial class ImageStorePlayBackModel : PageModelBase
  {
    #region Public Methods

    /// <summary>
    /// Runs for every device property change but acts only on the clip-store IP address property.
    /// When that address really changes, it clears all loaded clips and marks, because clips and
    /// marks from the previous store no longer apply.
    /// </summary>
    public void OnClipStoreIpAddPropertyChanged(Devices.IProperty p)
    {
      try
      {
        // Both the property ID and the enum value are cast to uint, so the comparison does not
        // depend on the enum's underlying type.
        if ((uint)p.PID != (uint) ePropIDMMS1270.PropID_ExtDevClipStoreIpAdd) return;

        // trigger event to refresh button enable status
        base.OnPropertyChanged("IsEnabled");

        var i = System.Convert.ToUInt32(p.Property);
        string clipStoreIP = new System.Net.IPAddress(i).ToString();
        // Comparing the dotted string to the last one seen stops a repeated notification with the
        // same address from wiping the page a second time.
        if (prevClipStoreIp == clipStoreIP) return;

        prevClipStoreIp = clipStoreIP;

        // reset all load buttons
        Instance.UpdateThumbnailControl(ThumbnailCtrlType.LoadedClip, new ThumbnailItem());
        // Every loaded-clip slot, the main one and the four numbered ones, is emptied by giving it
        // a blank ThumbnailItem.
        Instance.UpdateThumbnailControl(ThumbnailCtrlType.LoadedClipCS1, new ThumbnailItem());
        Instance.UpdateThumbnailControl(ThumbnailCtrlType.LoadedClipCS2, new ThumbnailItem());
        Instance.UpdateThumbnailControl(ThumbnailCtrlType.LoadedClipCS3, new ThumbnailItem());
        Instance.UpdateThumbnailControl(ThumbnailCtrlType.LoadedClipCS4, new ThumbnailItem());
        // For each join and build slot, the stored clip name is cleared before its thumbnail is
        // blanked, so the name and the picture are reset together.
        Instance.MasterJoinClip1 = string.Empty;
        Instance.UpdateThumbnailControl(ThumbnailCtrlType.JoinClip1, new ThumbnailItem());
        Instance.MasterJoinClip2 = string.Empty;
        Instance.UpdateThumbnailControl(ThumbnailCtrlType.JoinClip2, new ThumbnailItem());
        Instance.MasterBuildVideoClip = string.Empty;
        Instance.UpdateThumbnailControl(ThumbnailCtrlType.BuildVideoClip, new ThumbnailItem());
        Instance.MasterBuildAudioClip = string.Empty;
        Instance.UpdateThumbnailControl(ThumbnailCtrlType.BuildAudioClip, new ThumbnailItem());
        Instance.MasterBuildKeyClip = string.Empty;
        Instance.UpdateThumbnailControl(ThumbnailCtrlType.BuildKeyClip, new ThumbnailItem());

        // reset mark values
        Instance.MarkInPosForCut = -1;
        // -1 marks a position as not set; GoToCutEdit skips seeking when the stored mark is still
        // -1.
        Instance.MarkOutPosForCut = -1;
        Instance.MarkSplitPosForCut = -1;
        Instance.MarkThumbPosForCut = -1;
        Instance.MarkThumbPosForJoin = -1;
        Instance.MarkThumbPosForBuild = -1;
        Instance.MarkInPosForBuild = -1;
        Instance.MarkOutPosForBuild = -1;
        Instance.MarkPosForAudioBuild = -1;
        Instance.MarkPosForKeyBuild = -1;
        // Build times, in and out points and hold-sync positions go back to 0 rather than -1.
        Instance.CurrTimeForVideoBuild = 0;
        Instance.CurrTimeForAudioBuild = 0;
        Instance.CurrTimeForKeyBuild = 0;
        Instance.InPointForVideoBuild = 0;
        Instance.InPointForAudioBuild = 0;
        Instance.InPointForKeyBuild = 0;
        Instance.OutPointForVideoBuild = 0;
        Instance.OutPointForAudioBuild = 0;
        Instance.OutPointForKeyBuild = 0;
        Instance.HoldSyncPosForAudioBuild = 0;
        Instance.HoldSyncPosForKeyBuild = 0;
        Instance.IsHoldSyncAudioEnabled = false;
        // Both hold-sync flags are cleared, and each build track type is reset to match its flag.
        Instance.ResetBuildTrackTypeForHoldSync(TrackType.AudioTrack, false);
        Instance.IsHoldSyncKeyEnabled = false;
        Instance.ResetBuildTrackTypeForHoldSync(TrackType.KeyTrack, false);
        // Build clip selection goes back to 0, the plain video entry (see SelectBuildClip).
        Instance.SelectedBuildClip = 0;
      }
      catch (Exception e)
      {
        LogManager.LogException(e);
      }
    }
    /// <summary>
    /// Clears all clip and mark state when the serial-port timecode mode of the master device
    /// changes, because stored timecodes were taken in the old mode. Notifications from other
    /// devices, and a missing master device, are ignored.
    /// </summary>
    public void OnTimecodeModeChanged(IProperty prop)
    {
      try
      {
        if ((uint)prop.PID == (uint)ePropIDMMS1270.PropID_ExtDevSerialPortTimecodeMode)
        {
          if (Instance.MasterExtDevice != null)
          {
            // Only a notification whose device ID matches the master device counts. The new mode
            // is then read from the master device itself, not from the notification's value.
            if(Instance.MasterExtDevice.DID == prop.DID)
            {
              int currentTimecodeMode = Convert.ToInt32(Instance.MasterExtDevice.SerialPortTimecodeMode.Property);
              // A stored mode of 0 means no mode has been seen yet. The first notification only
              // records the mapped mode and resets nothing. Example: a first value maps to 2 and
              // is stored; a later value that also maps to 2 does nothing; one that maps to 3
              // triggers the reset.
              if (this.previousTimecodeMode == 0)
              {
                this.previousTimecodeMode = this.GetTimecodeMode(currentTimecodeMode);
              }
              else if (this.previousTimecodeMode != this.GetTimecodeMode(currentTimecodeMode))
              {
                // The new mode is stored before the reset, so a notification arriving during the
                // reset with the same mode will not reset again.
                this.previousTimecodeMode = this.GetTimecodeMode(currentTimecodeMode);
                // reset all load buttons
                Instance.setToPrevMarkValues = false;
                // Clearing these two flags keeps later clip loads from restoring the old cut and
                // build marks.
                Instance.setToPrevBuildMarkValues = false;
                Instance.UpdateThumbnailControl(ThumbnailCtrlType.LoadedClip, new ThumbnailItem());
                Instance.UpdateThumbnailControl(ThumbnailCtrlType.LoadedClipCS1, new ThumbnailItem());
                Instance.UpdateThumbnailControl(ThumbnailCtrlType.LoadedClipCS2, new ThumbnailItem());
                Instance.UpdateThumbnailControl(ThumbnailCtrlType.LoadedClipCS3, new ThumbnailItem());
                Instance.UpdateThumbnailControl(ThumbnailCtrlType.LoadedClipCS4, new ThumbnailItem());
                Instance.MasterJoinClip1 = string.Empty;
                Instance.UpdateThumbnailControl(ThumbnailCtrlType.JoinClip1, new ThumbnailItem());
                Instance.MasterJoinClip2 = string.Empty;
                Instance.UpdateThumbnailControl(ThumbnailCtrlType.JoinClip2, new ThumbnailItem());
                Instance.MasterBuildVideoClip = string.Empty;
                Instance.UpdateThumbnailControl(ThumbnailCtrlType.BuildVideoClip, new ThumbnailItem());
                Instance.MasterBuildAudioClip = string.Empty;
                Instance.UpdateThumbnailControl(ThumbnailCtrlType.BuildAudioClip, new ThumbnailItem());
                Instance.MasterBuildKeyClip = string.Empty;
                Instance.UpdateThumbnailControl(ThumbnailCtrlType.BuildKeyClip, new ThumbnailItem());

                // reset mark values
                Instance.MarkInPosForCut = -1;
                Instance.MarkOutPosForCut = -1;
                Instance.MarkSplitPosForCut = -1;
                Instance.MarkThumbPosForCut = -1;
                Instance.MarkThumbPosForJoin = -1;
                Instance.MarkThumbPosForBuild = -1;
                Instance.MarkInPosForBuild = -1;
                Instance.MarkOutPosForBuild = -1;
                Instance.MarkPosForAudioBuild = -1;
                Instance.MarkPosForKeyBuild = -1;
                Instance.CurrTimeForVideoBuild = 0;
                Instance.CurrTimeForAudioBuild = 0;
                Instance.CurrTimeForKeyBuild = 0;
                Instance.InPointForVideoBuild = 0;
                Instance.InPointForAudioBuild = 0;
                Instance.InPointForKeyBuild = 0;
                Instance.OutPointForVideoBuild = 0;
                Instance.OutPointForAudioBuild = 0;
                Instance.OutPointForKeyBuild = 0;
                Instance.HoldSyncPosForAudioBuild = 0;
                Instance.HoldSyncPosForKeyBuild = 0;
                Instance.IsHoldSyncAudioEnabled = false;
                Instance.ResetBuildTrackTypeForHoldSync(TrackType.AudioTrack, false);
                Instance.IsHoldSyncKeyEnabled = false;
                Instance.ResetBuildTrackTypeForHoldSync(TrackType.KeyTrack, false);
              }
            }
          }
        }
      }
      catch (Exception e)
      {
        LogManager.LogException(e);
      }
    }
    /// <summary>
    /// Shows the master device's latest machine-control command result as a localized status
    /// message on the main window.
    /// </summary>
    public void OnExtDevCommandResultChanged(IProperty prop)
    {
      try
      {
        if ((uint)prop.PID == (uint)ePropIDMMS1270.PropID_ExtDevCommandResult)
        {
          if (Instance.MasterExtDevice != null)
          {
            // The match is against the DID of the device's Extra object, not the master device's
            // own DID as in OnTimecodeModeChanged.
            if (Instance.MasterExtDevice.Extra.DID == prop.DID)
            {
              // Update Status Text
              string statusText = string.Empty;
              // Each known result code reads the message text stored under a key with the same
              // name below //MMS_Master/Message. A code not listed leaves the text empty.
              switch(Instance.GetCommandResultCodes())
              {
                case eMachControlCommandResultCodes.kMCResultEjectComplete:
                  statusText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultEjectComplete").InnerText;
                  break;
                case eMachControlCommandResultCodes.kMCResultEjectRecvd:
                  statusText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultEjectRecvd").InnerText;
                  break;
                case eMachControlCommandResultCodes.kMCResultEjectTimeout:
                  statusText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultEjectTimeout").InnerText;
                  break;
                case eMachControlCommandResultCodes.kMCResultEjectAborted:
                  statusText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultEjectAborted").InnerText;
                  break;
                case eMachControlCommandResultCodes.kMCResultEjectFailed:
                  statusText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultEjectFailed").InnerText;
                  break;
                case eMachControlCommandResultCodes.kMCResultDeleteComplete:
                  statusText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultDeleteComplete").InnerText;
                  break;
                case eMachControlCommandResultCodes.kMCResultDeleteRecvd:
                  statusText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultDeleteRecvd").InnerText;
                  break;
                case eMachControlCommandResultCodes.kMCResultDeleteTimeout:
                  statusText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultDeleteTimeout").InnerText;
                  break;
                case eMachControlCommandResultCodes.kMCResultDeleteAborted:
                  statusText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultDeleteAborted").InnerText;
                  break;
                case eMachControlCommandResultCodes.kMCResultDeleteFailed:
                  statusText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultDeleteFailed").InnerText;
                  break;
                case eMachControlCommandResultCodes.kMCResultRecEnableComplete:
                  statusText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultRecEnableComplete").InnerText;
                  break;
                case eMachControlCommandResultCodes.kMCResultRecEnableRecvd:
                  statusText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultRecEnableRecvd").InnerText;
                  break;
                case eMachControlCommandResultCodes.kMCResultRecEnableTimeout:
                  statusText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultRecEnableTimeout").InnerText;
                  break;
                case eMachControlCommandResultCodes.kMCResultRecEnableAborted:
                  statusText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultRecEnableAborted").InnerText;
                  break;
                case eMachControlCommandResultCodes.kMCResultRecEnableFailed:
                  statusText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultRecEnableFailed").InnerText;
                  break;
                case eMachControlCommandResultCodes.kMCResultRecDisableComplete:
                  statusText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultRecDisableComplete").InnerText;
                  break;
                case eMachControlCommandResultCodes.kMCResultRecDisableRecvd:
                  statusText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultRecDisableRecvd").InnerText;
                  break;
                case eMachControlCommandResultCodes.kMCResultRecDisableTimeout:
                  statusText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultRecDisableTimeout").InnerText;
                  break;
                case eMachControlCommandResultCodes.kMCResultRecDisableAborted:
                  statusText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultRecDisableAborted").InnerText;
                  break;
                case eMachControlCommandResultCodes.kMCResultRecDisableFailed:
                  statusText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResultRecDisableFailed").InnerText;
                  break;
                // The key name here keeps the code's spelling ("Resutl"), so the localization
                // entry must use that spelling too.
                case eMachControlCommandResultCodes.kMCResutlCommandTimeout:
                  statusText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/kMCResutlCommandTimeout").InnerText;
                  break;
              }
              // An empty text means the code had no message, and then the status line is left as
              // it was.
              if (statusText != string.Empty)
              {
                // The message is shown in the main window's static message area and also written
                // to the trace output.
                MMS_Window_Model.GetInstance().StaticMessage = statusText;
                Trace.WriteLine(statusText);
              }
            }
          }
        }
      }
      catch (Exception e)
      {
        LogManager.LogException(e);
      }
    }
    /// <summary>
    /// When the clip-store record option is turned off, this makes a thumbnail for the clip that
    /// was just recorded, at its mark-in. The work runs on a new thread because it waits for the
    /// device to finish.
    /// </summary>
    public void OnCSRecordUnchecked(bool isChecked)
    {
      if (isChecked == false)
      {
        // A new thread is started for each uncheck. lock(this) makes overlapping runs go one at a
        // time.
        Thread threadCSRecord = new Thread(() =>
        {
          lock (this)
          {
            try
            {
              // Get Current Record Clip
              
              string currentRecordClip = Instance.MasterRecordClip;

              // Get MarkIn of the clip while recording
              string currentMarkIn = Devices.ClipStore.Instance.GetCurrentClipMarkIn(currentRecordClip);
              // The clip name and its mark-in are read before the wait, so they describe the clip
              // being recorded when recording was switched off.
              int currentTicks = Environment.TickCount;

              // The flag starts true and is set to false once the busy flag has been set for more
              // than (0.5 * 4) * 1000 = 2000 ms. Polling happens every 200 ms, about ten checks in
              // that window.
              bool isTimeout = true;

              // wait until record enable command is fully processed
              while (Instance.IsRecordEnableBusy)
              {
                // check for timeout
                if ((Environment.TickCount - currentTicks) > (0.5 * 4) * 1000)
                {
                  // Once set to false, the flag stays false, so a record-enable that takes more
                  // than 2 seconds gets no thumbnail.
                  isTimeout = false;
                }

                // sleep for time being
                Thread.Sleep(200);
              }

              // Update Record Clip Thumbnail only if it is not Timeout
              if (isTimeout)
              {
                // Create Thumbnail (Mark In)
                bool result = Devices.ClipStore.Instance.CreateThumbnail(currentRecordClip, currentMarkIn);

                // Refresh IS Model
                if (result == true)
                {
                  // call IS Model refresh function
                  this.OnRefresh(null);
                }
              }
             

            }
            catch (Exception e)
            {
              LogManager.LogException(e);
            }
          }
        });
        // The thread is not kept or joined. Exceptions inside it are caught and logged on that
        // thread.
        threadCSRecord.Start();
      }
    }
    /// <summary>
    /// Runs once when the load-clip timer fires and loads the master clip.
    /// </summary>
    public void OnLoadClipTimerTick()
    {
      try
      {
        // stop the timer
        Instance.loadClipTimer.Stop();

        // turn off the flag
        Instance.loadClipTimer.Tag = false;

        // Load Master Clip
        Instance.ChooseClip(Instance.MasterClip);

      }
      catch (Exception e)
      {
        LogManager.LogException(e);
      }
    }
    /// <summary>
    /// Updates the record-element property of the master device's aux bus after a monitor button is
    /// pressed. Menu is the value that stands for both monitors together.
    /// </summary>
    public void SelectRecordElements(eAuxBusRecordElements newValue, IProperty prop)
    {
      try
      {
        // The aux bus ID is a zero-based index. A bus number equal to or above NumberOfAuxBusses
        // shows an info message instead.
        ushort auxBus = System.Convert.ToUInt16(Instance.MasterExtDevice.Extra.ExtDevAuxBusID.Property);

        if (auxBus < Frame.Instance.ResourceModel.NumberOfAuxBusses)
        {
          // Get current above selected record element
          eAuxBusRecordElements currentRecordElement = (eAuxBusRecordElements)System.Enum.Parse(typeof(eAuxBusRecordElements), prop.Property.ToString());
          // Pressing Second: None→Second, First→Menu, Second→First, Menu→First. Pressing First:
          // None→First, First→Second, Second→Menu, Menu→Second. Any other newValue leaves the
          // property unchanged.
          switch (newValue)
          {
            case eAuxBusRecordElements.RecordElement_SecondMonitor:

              if (currentRecordElement == eAuxBusRecordElements.RecordElement_None)
              {
                // The value is written back as a short.
                prop.Property = (short)eAuxBusRecordElements.RecordElement_SecondMonitor;
              }
              else if (currentRecordElement == eAuxBusRecordElements.RecordElement_FirstMonitor)
              {
                prop.Property = (short)eAuxBusRecordElements.RecordElement_Menu;
              }
              else if (currentRecordElement == eAuxBusRecordElements.RecordElement_SecondMonitor)
              {
                prop.Property = (short)eAuxBusRecordElements.RecordElement_FirstMonitor;
              }
              else if (currentRecordElement == eAuxBusRecordElements.RecordElement_Menu)
              {
                prop.Property = (short)eAuxBusRecordElements.RecordElement_FirstMonitor;
              }
              break;
            case eAuxBusRecordElements.RecordElement_FirstMonitor:
              if (currentRecordElement == eAuxBusRecordElements.RecordElement_None)
              {
                prop.Property = (short)eAuxBusRecordElements.RecordElement_FirstMonitor;
              }
              else if (currentRecordElement == eAuxBusRecordElements.RecordElement_FirstMonitor)
              {
                prop.Property = (short)eAuxBusRecordElements.RecordElement_SecondMonitor;
              }
              else if (currentRecordElement == eAuxBusRecordElements.RecordElement_SecondMonitor)
              {
                prop.Property = (short)eAuxBusRecordElements.RecordElement_Menu;
              }
              else if (currentRecordElement == eAuxBusRecordElements.RecordElement_Menu)
              {
                prop.Property = (short)eAuxBusRecordElements.RecordElement_SecondMonitor;
              }
              break;
          }
        }
        else
        {
          this.DisplayInfoMsg(string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/AuxBusNotConfigured").InnerText));
        }
      }
      catch (Exception e)
      {
        LogManager.LogException(e);
      }
    }
    /// <summary>
    /// Called when "use audio from video" changes. Only turning it on does anything: audio
    /// hold-sync is switched off and the scratch is marked for rebuilding. Turning it off changes
    /// nothing here.
    /// </summary>
    public void EnableUseAudioFromVideo(bool state)
    {
      try
      {
        if (state)
        {
          Instance.IsHoldSyncAudioEnabled = false;
          this.isScratchCreated = false;
          // !state is always false here, because this branch runs only when state is true.
          this.ResetBuildTrackTypeForUseVideo(TrackType.AudioTrack, !state);
        }
      }
      catch (Exception e)
      {
        LogManager.LogException(e);
      }
    }
    /// <summary>
    /// Same as EnableUseAudioFromVideo, but for the key track and its hold-sync flag.
    /// </summary>
    public void EnableUseKeyFromVideo(bool state)
    {
      try
      {
        if (state)
        {
          Instance.IsHoldSyncKeyEnabled = false;
          this.isScratchCreated = false;
          this.ResetBuildTrackTypeForUseVideo(TrackType.KeyTrack, !state);
        }
      }
      catch (Exception e)
      {
        LogManager.LogException(e);
      }
    }
    /// <summary>
    /// Toggles hold-sync for the audio or key build track. It needs both the video build clip and
    /// that track's clip to be loaded (not empty and not "NO MEDIA").
    /// </summary>
    public void EnableHoldSync(TrackType trackType)
    {
      try
      {
        // The hold-sync point is the current video build time, not the device's live timecode.
        int timecode = System.Convert.ToInt32(Instance.CurrTimeForVideoBuild);
        switch (trackType)
        {
          case TrackType.AudioTrack:

            bool state1 = Instance.IsHoldSyncAudioEnabled;

            if (Instance.MasterBuildVideoClip != string.Empty && Instance.MasterBuildVideoClip != "NO MEDIA" && Instance.MasterBuildAudioClip != string.Empty && Instance.MasterBuildAudioClip != "NO MEDIA")
            {
              if (state1 == false)
              {
                // Turning hold-sync on needs valid build in/out marks and a successful device
                // change. If either fails, the flag stays off.
                if (ValidateMarkPoint(Instance.MarkInPosForBuild, Instance.MarkOutPosForBuild))
                {
                  if (ChangeBuildEditHoldSyncAudio(ConvertToStringTimeCode(timecode)) == true)
                  {
                    Instance.IsHoldSyncAudioEnabled = true;
                    isScratchCreated = false;
                    // !state1 is the new state. It is passed so the track type matches the flag
                    // that was just set.
                    this.ResetBuildTrackTypeForHoldSync(trackType, !state1);
                  }
                }
              }
              else
              {
                // Turning hold-sync off has no validation and always succeeds.
                Instance.IsHoldSyncAudioEnabled = false;
                this.ResetBuildTrackTypeForHoldSync(trackType, !state1);
              }
            }

            break;
          case TrackType.KeyTrack:

            bool state2 = Instance.IsHoldSyncKeyEnabled;

            if (Instance.MasterBuildVideoClip != string.Empty && Instance.MasterBuildVideoClip != "NO MEDIA" && Instance.MasterBuildKeyClip != string.Empty && Instance.MasterBuildKeyClip != "NO MEDIA")
            {
              if (state2 == false)
              {
                if (ValidateMarkPoint(Instance.MarkInPosForBuild, Instance.MarkOutPosForBuild))
                {
                  if (ChangeBuildEditHoldSyncKey(ConvertToStringTimeCode(timecode)) == true)
                  {
                    Instance.IsHoldSyncKeyEnabled = true;
                    isScratchCreated = false;
                    this.ResetBuildTrackTypeForHoldSync(trackType, !state2);
                  }
                }
              }
              else
              {
                Instance.IsHoldSyncKeyEnabled = false;
                this.ResetBuildTrackTypeForHoldSync(trackType, !state2);
              }
            }

            break;
        }
      }
      catch (Exception e)
      {
        LogManager.LogException(e);
      }
    }
    /// <summary>
    /// Seeks to a stored build mark. The selected build clip picks which mark: 0, 3, 4, 5 and 6 are
    /// video-based entries, 1 is the audio track and 2 is the key track.
    /// </summary>
    public void GoToBuildEdit(MarkType markType)
    {
      try
      {
        if (IsSelectedChannelLoadedWithClip())
        {
          int timecode = 0;
          switch (markType)
          {
            case MarkType.In:
              if (Instance.SelectedBuildClip == 0 || Instance.SelectedBuildClip == 3 || Instance.SelectedBuildClip == 4 || Instance.SelectedBuildClip == 5 || Instance.SelectedBuildClip == 6)
              {
                timecode = Instance.MarkInPosForBuild;
                // For video, the seek is done by writing the mark to the device's current timecode
                // field.
                Instance.MasterExtDevice.Extra.CurrTimeCodeField.Property = (uint)timecode;
              }
              else if (Instance.SelectedBuildClip == 1)
              {
                timecode = Instance.MarkPosForAudioBuild;
                // For audio, the mark is saved as the current audio build time first. The seek
                // happens only if saving succeeds.
                string timecodeStr = ConvertToStringTimeCode(timecode);
 
                // Save CurrTimeForAudioBuild
                if (ChangeBuildEditCurrTimeForAudio(System.Convert.ToString(timecodeStr)) == true)
                {
                    this.ChangeTimecode(System.Convert.ToString(timecodeStr));
                    if (Instance.IsHoldSyncAudioEnabled)
                    {
                      // While audio hold-sync is on, the audio track is added to the scratch again
                      // so it stays aligned after the seek.
                      AddTrackToScratch(TrackType.AudioTrack, false);
                    }
                }
              }
              else if (Instance.SelectedBuildClip == 2)
              {
                timecode = Instance.MarkPosForKeyBuild;
                string timecodeStr = ConvertToStringTimeCode(timecode);

                // Save CurrTimeForKeyBuild
                if (ChangeBuildEditCurrTimeForKey(System.Convert.ToString(timecodeStr)) == true)
                {
                    this.ChangeTimecode(System.Convert.ToString(timecodeStr));
                    if (Instance.IsHoldSyncKeyEnabled)
                    {
                      AddTrackToScratch(TrackType.KeyTrack, false);
                    }
                }
              }
              break;
            case MarkType.Out:
              // The out mark is the video build out point for every selected build clip.
              timecode = Instance.MarkOutPosForBuild;
              Instance.MasterExtDevice.Extra.CurrTimeCodeField.Property = (uint)timecode;
              break;
          }
        }
      }
      catch (Exception e)
      {
        LogManager.LogException(e);
      }
    }
    /// <summary>
    /// Stores the device's current timecode as a build mark, or as a thumbnail frame. Which mark is
    /// set depends on the mark type and the selected build clip.
    /// </summary>
    public void MarkBuildEdit(MarkType markType)
    {
      try
      {
        if(IsSelectedChannelLoadedWithClip())
        {
          int timecode = System.Convert.ToInt32(Instance.MasterExtDevice.Extra.CurrTimeCodeField.Property);
          switch (markType)
          {
            case MarkType.In:
              if (Instance.SelectedBuildClip == 0 || Instance.SelectedBuildClip == 3 || Instance.SelectedBuildClip == 4 || Instance.SelectedBuildClip == 5 || Instance.SelectedBuildClip == 6)
              {
                if (ChangeBuildEditMarkIn(ConvertToStringTimeCode(timecode)) == true)
                {
                  // Entries 3, 4 and 5 are the hold-sync variants of video (see SelectBuildClip).
                  // Moving the in point reapplies both stored hold-sync positions and starts a
                  // scratch rebuild.
                  if (Instance.SelectedBuildClip == 4 || Instance.SelectedBuildClip == 5 || Instance.SelectedBuildClip == 3)
                  {
                    this.AutoChangeBuildEditHoldSyncAudio(ConvertToStringTimeCode(Instance.HoldSyncPosForAudioBuild));
                    this.AutoChangeBuildEditHoldSyncKey(ConvertToStringTimeCode(Instance.HoldSyncPosForKeyBuild));
                    this.isScratchCreated = false;
                    // The selected number is parsed as a TrackType, so build clip 3 becomes the
                    // TrackType whose value is 3.
                    this.OnBuildTrackTypeChangedEvent((TrackType)System.Enum.Parse(typeof(TrackType), Instance.SelectedBuildClip.ToString()));
                  }
                }
              }
              else if (Instance.SelectedBuildClip == 1)
              {
                // For the audio and key tracks, marking In sets that track's single mark position
                // instead of an in point.
                this.ChangeBuildEditMarkAudio(ConvertToStringTimeCode(timecode));
              }
              else if (Instance.SelectedBuildClip == 2)
              {
                this.ChangeBuildEditMarkKey(ConvertToStringTimeCode(timecode));
              }
              break;
            case MarkType.Out:
              if (ChangeBuildEditMarkOut(ConvertToStringTimeCode(timecode)) == true)
              {
                // Moving the out point also reapplies hold-sync positions for the hold-sync
                // variants.
                if (Instance.SelectedBuildClip == 4 || Instance.SelectedBuildClip == 5 || Instance.SelectedBuildClip == 3)
                {
                  this.AutoChangeBuildEditHoldSyncAudio(ConvertToStringTimeCode(Instance.HoldSyncPosForAudioBuild));
                  this.AutoChangeBuildEditHoldSyncKey(ConvertToStringTimeCode(Instance.HoldSyncPosForKeyBuild));
                  this.isScratchCreated = false;
                  this.OnBuildTrackTypeChangedEvent((TrackType)System.Enum.Parse(typeof(TrackType), Instance.SelectedBuildClip.ToString()));
                }
              }
              break;
            case MarkType.Thumb:
              if (ChangeBuildEditMarkThumb(ConvertToStringTimeCode(timecode)) == true)
              {
                // The thumbnail timecode string comes from the raw frame count plus the device's
                // timecode type. The converter gets true as its first value, the same as in the
                // other thumbnail paths.
                TimeCodeConverter tcConverter = new TimeCodeConverter();
                object[] valueTC = { true, timecode, Instance.MasterExtDevice.Extra.TimeCodeType.Property };
                object tcRet = tcConverter.Convert(valueTC, null, null, null);
                string clipName = ValidateLoadedClipName(Instance.MasterExtDevice.Extra.LoadedClipName);
                eTimecodeMode tcMode = (eTimecodeMode)System.Enum.Parse(typeof(eTimecodeMode), System.Convert.ToString(Instance.MasterExtDevice.SerialPortTimecodeMode.Property));
                // The thumbnail is made in the clip store for the loaded clip, and the page model
                // is then refreshed to show it.
                Devices.ClipStore.Instance.CreateThumbnail(clipName, System.Convert.ToString(tcRet), tcMode);
                // refresh ImageStore Model
                this.OnRefresh(null);
              }
              break;
            
          }
        }
      }
      catch (Exception e)
      {
        LogManager.LogException(e);
      }
    }
    /// <summary>
    /// Changes the build clip selection. Choosing plain video (0) is mapped to a hold-sync variant:
    /// 3 when both audio and key hold-sync are on, 4 for audio only, 5 for key only. It stays 0
    /// when neither is on.
    /// </summary>
    public void SelectBuildClip(int selectedBuildClip)
    {
      try
      {
        // Choosing the entry that is already selected does nothing, so it does not run the mapping
        // again.
        if (selectedBuildClip != Instance.SelectedBuildClip)
        {
          if (selectedBuildClip == 0)
          {
            if (Instance.IsHoldSyncAudioEnabled && Instance.IsHoldSyncKeyEnabled)
            {
              selectedBuildClip = 3;
            }
            else if (Instance.IsHoldSyncAudioEnabled && !Instance.IsHoldSyncKeyEnabled)
            {
              selectedBuildClip = 4;
            }
            else if (!Instance.IsHoldSyncAudioEnabled && Instance.IsHoldSyncKeyEnabled)
            {
              selectedBuildClip = 5;
            }
            this.isScratchCreated = false;
          }
          else if (selectedBuildClip == 3)
          {
            // Entry 3 turns on any hold-sync that is still off, at the device's current timecode.
            // This happens only when both the audio and key clips are loaded; otherwise 3 is
            // selected with no change.
            if (Instance.MasterBuildAudioClip != string.Empty && Instance.MasterBuildAudioClip != "NO MEDIA" && Instance.MasterBuildKeyClip != string.Empty && Instance.MasterBuildKeyClip != "NO MEDIA")
            {
              int timecode = Convert.ToInt32(Instance.MasterExtDevice.Extra.CurrTimeCodeField.Property);
              if (Instance.IsHoldSyncAudioEnabled == false)
              {
                if (ChangeBuildEditHoldSyncAudio(ConvertToStringTimeCode(timecode)) == true)
                {
                  Instance.IsHoldSyncAudioEnabled = true;
                  isScratchCreated = false;
                }
                else
                {
                  // If a hold-sync change fails, the selection goes back to the previous one,
                  // though a flag set just before stays on.
                  selectedBuildClip = Instance.SelectedBuildClip;
                }
              }
              if (Instance.IsHoldSyncKeyEnabled == false)
              {
                if (ChangeBuildEditHoldSyncKey(ConvertToStringTimeCode(timecode)) == true)
                {
                  Instance.IsHoldSyncKeyEnabled = true;
                  isScratchCreated = false;
                }
                else
                {
                  selectedBuildClip = Instance.SelectedBuildClip;
                }
              }
            }
          }
          Instance.SelectedBuildClip = selectedBuildClip;
        }
      }
      catch (Exception e)
      {
        LogManager.LogException(e);
      }
    }
    /// <summary>
    /// Switches between the first (0) and second (1) join clip. The clip is reloaded only when the
    /// selection actually changes, and other values are ignored.
    /// </summary>
    public void SelectJoinClip(int selectedJoinClip)
    {
      try
      {

        if (selectedJoinClip == 0 && !Instance.IsFirstJoinClipSelected)
        {
          Instance.IsFirstJoinClipSelected = true;
          LoadJoinClip();
        }
        else if (selectedJoinClip == 1 && Instance.IsFirstJoinClipSelected)
        {
          Instance.IsFirstJoinClipSelected = false;
          LoadJoinClip();
        }

      }
      catch (Exception e)
      {
        LogManager.LogException(e);
      }
    }
    /// <summary>
    /// Sets the join thumbnail mark at the device's current timecode and makes the thumbnail in the
    /// clip store, the same way the cut and build thumb marks do.
    /// </summary>
    public void JoinEditMarkThumb()
    {
      try
      {
        if (IsSelectedChannelLoadedWithClip())
        {
          int timecode = System.Convert.ToInt32(Instance.MasterExtDevice.Extra.CurrTimeCodeField.Property);
          if (ChangeJoinEditMarkThumb(ConvertToStringTimeCode(timecode)) == true)
          {
            TimeCodeConverter tcConverter = new TimeCodeConverter();
            object[] valueTC = { true, timecode, Instance.MasterExtDevice.Extra.TimeCodeType.Property };
            object tcRet = tcConverter.Convert(valueTC, null, null, null);
            string clipName = ValidateLoadedClipName(Instance.MasterExtDevice.Extra.LoadedClipName);
            eTimecodeMode tcMode = (eTimecodeMode)System.Enum.Parse(typeof(eTimecodeMode), System.Convert.ToString(Instance.MasterExtDevice.SerialPortTimecodeMode.Property));
            Devices.ClipStore.Instance.CreateThumbnail(clipName, System.Convert.ToString(tcRet), tcMode);
            // refresh ImageStore Model
            this.OnRefresh(null);
          }
        }
      }
      catch (Exception e)
      {
        LogManager.LogException(e);
      }
    }
    /// <summary>
    /// Seeks the device to a stored cut mark. A mark still at -1 has not been set, so no seek is
    /// done.
    /// </summary>
    public void GoToCutEdit(MarkType markType)
    {
      try
      {
        if (IsSelectedChannelLoadedWithClip())
        {
          int timecode = 0;
          switch (markType)
          {
            case MarkType.In:
              timecode = Instance.MarkInPosForCut;
              break;
            case MarkType.Split:
              timecode = Instance.MarkSplitPosForCut;
              break;
            case MarkType.Out:
              timecode = Instance.MarkOutPosForCut;
              break;
          }

          if (timecode != -1)
          {
            Instance.MasterExtDevice.Extra.CurrTimeCodeField.Property = (uint)timecode;
          }
        }
      }
      catch (Exception e)
      {
        LogManager.LogException(e);
      }
    }
    /// <summary>
    /// Only sets a flag. SelectClipMode and SelectEditType clear it after they apply their change.
    /// </summary>
    public void ChangeCurrentClip()
    {
      try
      {
        Instance.IsChangeClip = true;
      }
      catch (Exception e)
      {
        LogManager.LogException(e);
      }
    }
    public void RecordEvent()
    {
      // Does nothing when no master device is assigned.
      if (Instance.MasterExtDevice != null) Instance.MasterExtDevice.Extra.RecordEvent();
    }    
    public void SelectClipMode(bool mode)
    {
      try
      {
        Instance.IsEditMode = mode;
        if (Instance.IsChangeClip)
        {
          Instance.IsChangeClip = false;
        }
      }
      catch (Exception e)
      {
        LogManager.LogException(e);
      }
    }
    public void SelectEditType(EditType editType)
    {
      try
      {
        Instance.EditType = editType;
        if (Instance.IsChangeClip)
        {
          Instance.IsChangeClip = false;
        }
      }
      catch (Exception e)
      {
        LogManager.LogException(e);
      }
    }
    /// <summary>
    /// Stores the device's current timecode as a cut in, split or out mark. A thumb mark also makes
    /// a thumbnail in the clip store and refreshes the page.
    /// </summary>
    public void MarkCutEdit(MarkType markType)
    {
      try
      {
        if (IsSelectedChannelLoadedWithClip())
        {
          // The device timecode is read once, so every branch uses the same frame value.
          int timecode = System.Convert.ToInt32(Instance.MasterExtDevice.Extra.CurrTimeCodeField.Property);

          switch (markType)
          {
            case MarkType.In:
              this.ChangeCutEditMarkIn(ConvertToStringTimeCode(timecode));
              break;
            case MarkType.Split:
              this.ChangeCutEditMarkSplit(ConvertToStringTimeCode(timecode));
              break;
            case MarkType.Out:
              this.ChangeCutEditMarkOut(ConvertToStringTimeCode(timecode));
              break;
            case MarkType.Thumb:
              if (ChangeCutEditMarkThumb(ConvertToStringTimeCode(timecode)) == true)
              {
                TimeCodeConverter tcConverter = new TimeCodeConverter();
                object[] valueTC = { true, timecode, Instance.MasterExtDevice.Extra.TimeCodeType.Property };
                object tcRet = tcConverter.Convert(valueTC, null, null, null);
                string clipName = ValidateLoadedClipName(Instance.MasterExtDevice.Extra.LoadedClipName);
                eTimecodeMode tcMode = (eTimecodeMode)System.Enum.Parse(typeof(eTimecodeMode), System.Convert.ToString(Instance.MasterExtDevice.SerialPortTimecodeMode.Property));
                Devices.ClipStore.Instance.CreateThumbnail(clipName, System.Convert.ToString(tcRet), tcMode);
                // refresh ImageStore Model
                this.OnRefresh(null);
              }
              break;
          }
        }
      }
      catch (Exception e)
      {
        LogManager.LogException(e);
      }
    }
    #endregion

  } // class
} // namespace
