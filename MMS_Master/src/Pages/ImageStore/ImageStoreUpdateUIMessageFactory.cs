/*
 * Builds and defines the messages that carry playback page requests to the page's model. Each
 * factory method creates a new message, sets TargetControl to the given page and copies in any
 * arguments the request carries, such as a clip name, a folder, a device property or a flag. The
 * message classes in this file hold that data until their UpdateUI runs, and then forward it to
 * the shared ImageStorePlayBackModel instance. A request therefore travels in two steps: a caller
 * builds a message here, and later UpdateUI hands it to the model.
 */
using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// Wraps each playback page request in its message; the UIUpdater pump runs the message's
    /// UpdateUI on the page's dispatcher.
    /// </summary>
    public class ImageStoreUpdateUIMessageFactory
    {
        /// <summary>
        /// Every factory method returns a fresh instance, so two requests built from the same call
        /// never share a message. Value arguments such as flags and enums are copied when the
        /// message is built, so a later change in the caller does not affect a message already
        /// made.
        /// </summary>
        public UIUpdateMessage AutoLoadMessage(ImageStorePlayBack control)
        {
            return new AutoLoadMessage() { TargetControl = control };
        }

        public UIUpdateMessage ChangeCurrentClipMessage(ImageStorePlayBack control)
        {
            return new ChangeCurrentClipMessage() { TargetControl = control };
        }

        public UIUpdateMessage ChangeCurrentFolderMessage(ImageStorePlayBack control)
        {
            return new ChangeCurrentFolderMessage() { TargetControl = control };
        }

        /// <summary>
        /// clipName is stored as given; the message carries the name and does not check it.
        /// </summary>
        public UIUpdateMessage ChooseClipMessage(ImageStorePlayBack control, string clipName)
        {
            return new ChooseClipMessage() { TargetControl = control, clipName = clipName };
        }

        public UIUpdateMessage ChooseFolderMessage(ImageStorePlayBack control, string newFolder)
        {
            return new ChooseFolderMessage() { TargetControl = control, newFolder = newFolder };
        }

        /// <summary>
        /// devicePID is an int here, although the page's property IDs elsewhere are uint values. A
        /// caller passing a uint must cast it.
        /// </summary>
        public UIUpdateMessage CreateUpdateDevicePropertyMessage(ImageStorePlayBack control, int devicePID)
        {
            return new UpdateDevicePropertyMessage() { TargetControl = control, DevicePID = devicePID };
        }

        public UIUpdateMessage ConnectionChangedMessage(ImageStorePlayBack control, bool isConnected)
        {
            return new ConnectionChangedMessage() { TargetControl = control, isConnected = isConnected };
        }

        /// <summary>
        /// prop is an interface reference, so the message holds the same property object the caller
        /// had. UpdateUI sees that object's state at the time it runs, not at the time the message
        /// was built.
        /// </summary>
        public UIUpdateMessage OnClipStoreIpAddPropertyChangedMessage(ImageStorePlayBack control, Devices.IProperty prop)
        {
            return new OnClipStoreIpAddPropertyChangedMessage() { TargetControl = control, prop = prop };
        }

        public UIUpdateMessage OnLoadClipTimerTickMessage(ImageStorePlayBack control)
        {
            return new OnLoadClipTimerTickMessage() { TargetControl = control };
        }

        public UIUpdateMessage CueToInEventMessage(ImageStorePlayBack control)
        {
            return new CueToInEventMessage() { TargetControl = control };
        }

        public UIUpdateMessage DeleteClipMessage(ImageStorePlayBack control)
        {
            return new DeleteClipMessage() { TargetControl = control };
        }

        public UIUpdateMessage EmemGoToBeginMessage(ImageStorePlayBack control)
        {
            return new EmemGoToBeginMessage() { TargetControl = control };
        }

        public UIUpdateMessage EmemGoToEndMessage(ImageStorePlayBack control)
        {
            return new EmemGoToEndMessage() { TargetControl = control };
        }

        public UIUpdateMessage EmemMarkInMessage(ImageStorePlayBack control)
        {
            return new EmemMarkInMessage() { TargetControl = control };
        }

        /// <summary>
        /// bControlState is the only data besides the target; its meaning is left to the message's
        /// UpdateUI.
        /// </summary>
        public UIUpdateMessage EmemPlayMessage(ImageStorePlayBack control, bool bControlState)
        {
            return new EmemPlayMessage() { TargetControl = control, bControlState = bControlState };
        }

        public UIUpdateMessage EmemReversePlayMessage(ImageStorePlayBack control, bool bState)
        {
            return new EmemReversePlayMessage() { TargetControl = control, bState = bState };
        }

        public UIUpdateMessage EmemStopMessage(ImageStorePlayBack control)
        {
            return new EmemStopMessage() { TargetControl = control };
        }

        /// <summary>
        /// The record-enable flag is taken when the message is built. A later change to the
        /// device's RecordEnable property is not reflected in this message.
        /// </summary>
        public UIUpdateMessage ExecuteRecordEnableMessage(ImageStorePlayBack control, bool bRecordEnable)
        {
            return new ExecuteRecordEnableMessage() { TargetControl = control, bRecordEnable = bRecordEnable };
        }

        public UIUpdateMessage FastForwareMessage(ImageStorePlayBack control)
        {
            return new FastForwareMessage() { TargetControl = control };
        }

        public UIUpdateMessage GoToBeginMessage(ImageStorePlayBack control)
        {
            return new GoToBeginMessage() { TargetControl = control };
        }

        /// <summary>
        /// markType tells the cut edit which mark (in, out, split or thumbnail) the request is for.
        /// </summary>
        public UIUpdateMessage GoToCutEditMessage(ImageStorePlayBack control, MarkType markType)
        {
            return new GoToCutEditMessage() { TargetControl = control, markType = markType };
        }

        public UIUpdateMessage GoToEndMessage(ImageStorePlayBack control)
        {
            return new GoToEndMessage() { TargetControl = control };
        }

        public UIUpdateMessage MarkCutEditMessage(ImageStorePlayBack control, MarkType markType)
        {
            return new MarkCutEditMessage() { TargetControl = control, markType = markType };
        }

        public UIUpdateMessage MarkInEventMessage(ImageStorePlayBack control)
        {
            return new MarkInEventMessage() { TargetControl = control };
        }

        public UIUpdateMessage MarkOutEventMessage(ImageStorePlayBack control)
        {
            return new MarkOutEventMessage() { TargetControl = control };
        }

        public UIUpdateMessage OnCurrTimeCodePropChangedMessage(ImageStorePlayBack control, Devices.IProperty prop)
        {
            return new OnCurrTimeCodePropChangedMessage() { TargetControl = control, prop = prop };
        }

        public UIUpdateMessage OnExtDevCommandResultChangedMessage(ImageStorePlayBack control, Devices.IProperty prop)
        {
            return new OnExtDevCommandResultChangedMessage() { TargetControl = control, prop = prop };
        }

        public UIUpdateMessage OnMasterExtDevChangedEventMessage(ImageStorePlayBack control)
        {
            return new OnMasterExtDevChangedEventMessage() { TargetControl = control };
        }

        public UIUpdateMessage OnRecordEnablePropChangedMessage(ImageStorePlayBack control, Devices.IProperty prop)
        {
            return new OnRecordEnablePropChangedMessage() { TargetControl = control, prop = prop };
        }

        public UIUpdateMessage OnTimecodeModeChangedMessage(ImageStorePlayBack control, Devices.IProperty prop)
        {
            return new OnTimecodeModeChangedMessage() { TargetControl = control, prop = prop };
        }

        public UIUpdateMessage PlayMessage(ImageStorePlayBack control)
        {
            return new PlayMessage() { TargetControl = control };
        }

        public UIUpdateMessage PlayReverseMessage(ImageStorePlayBack control)
        {
            return new PlayReverseMessage() { TargetControl = control };
        }

        /// <summary>
        /// Despite its name, this method builds a RewindMessage. Callers use this method name and
        /// the type name as they stand.
        /// </summary>
        public UIUpdateMessage RewinMessage(ImageStorePlayBack control)
        {
            return new RewindMessage() { TargetControl = control };
        }

        public UIUpdateMessage SelectClipModeMessage(ImageStorePlayBack control, bool bMode)
        {
            return new SelectClipModeMessage() { TargetControl = control, bMode = bMode };
        }

        public UIUpdateMessage SelectClipStoreChannelMessage(ImageStorePlayBack control, ClipStoreChannel clipStoreChannel)
        {
            return new SelectClipStoreChannelMessage() { TargetControl = control, clipStoreChannel = clipStoreChannel };
        }

        public UIUpdateMessage SelectEditTypeMessage(ImageStorePlayBack control, EditType editType)
        {
            return new SelectEditTypeMessage() { TargetControl = control, editType = editType };
        }

        public UIUpdateMessage StopMessage(ImageStorePlayBack control)
        {
            return new StopMessage() { TargetControl = control };
        }

        public UIUpdateMessage UpdateLoadedClipNameMessage(ImageStorePlayBack control, Devices.IProperty prop)
        {
            return new UpdateLoadedClipNameMessage() { TargetControl = control, prop = prop };
        }

        /// <summary>
        /// The validity flag and the remaining-time text travel in one message, so both reach the
        /// model together.
        /// </summary>
        public UIUpdateMessage UpdateRecordTimeRemainingMessage(ImageStorePlayBack control, bool isValid, string remainingRecordTime)
        {
            return new UpdateRecordTimeRemainingMessage() { TargetControl = control, IsValid = isValid, RemainingRecordTime = remainingRecordTime };
        }

    }

    /// <summary>
    /// Carries no data beyond its target. The model works out the folder change from its own state
    /// when UpdateUI runs.
    /// </summary>
    public class ChangeCurrentFolderMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.ChangeCurrentFolder();
        }
    }

    public class UpdateLoadedClipNameMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public Devices.IProperty prop { get; set; }

        /// <summary>
        /// Passes the captured property to the model, which reads the loaded clip name from it at
        /// that time.
        /// </summary>
        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.UpdateLoadedClipName(prop);
        }
    }

    /// <summary>
    /// DevicePID names the device whose properties changed; the clip store channels' sources and
    /// tally colors are re-read.
    /// </summary>
    public class UpdateDevicePropertyMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public int DevicePID { get; set; }

        /// <summary>
        /// Re-reads the list of clip store channel devices on the model singleton instead of
        /// working through the TargetControl page.
        /// </summary>
        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.UpdateClipStoreDeviceList();
        }
    }

    public class UpdateRecordTimeRemainingMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public bool IsValid { get; set; }
        public string RemainingRecordTime { get; set; }

        /// <summary>
        /// Writes the validity flag before the text. Both writes happen inside one UpdateUI call,
        /// so the model never holds a flag from one message and text from another.
        /// </summary>
        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.IsRemainingRecordTimeValid = IsValid;
            ImageStorePlayBackModel.Instance.RemainingRecordTime = RemainingRecordTime;
        }
    }
}
