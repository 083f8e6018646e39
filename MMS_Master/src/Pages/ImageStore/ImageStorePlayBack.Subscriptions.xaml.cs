/*
 * Connects this page to change notifications from four external devices (indices 28 to 31) and
 * from the playback model singleton, and turns keypad text into timecode, duration and speed
 * values on the master external device. Each handler builds a message through
 * uiUpdateMessageFactory and adds it to UIUpdater.Instance.MessageQueue, so no handler touches
 * controls directly. Subscribe and Unsubscribe methods mirror each other one for one; a second +=
 * without a matching -= attaches the handler again, and each change then queues one message per
 * attachment. The remaining helpers parse and validate keypad input against the master device's
 * TimeCodeType, scroll thumbnail panels to a clip, and compute trimmed in points for the keypad.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel;
using CplClient;
using Devices.CplParameters;
using LogNut;
using MMS_Master.Pages.DevicePages;
using MMS_Master.CustomControls;
using UIShared.UIUpdate;
using SharedEnums;

using LOG = LogNut.LogManager;
using ListDispItem = Devices.ListClips.ListDispItem;
using ExtDevEventDispItem = Devices.ListExtDevEvent.ExtDevEventDispItem;

namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// Interaction logic for ImageStorePlayBack.xaml
    /// </summary>
    public partial class ImageStorePlayBack : PageBase, System.Windows.Markup.IComponentConnector
    {
        #region Unsubscribe methods
        /// <summary>
        /// Detaches OnLoadedClipNamePropChanged from both the CurrentFolder and the LoadedClipName
        /// property of each of the four devices. The handler is shared, so it filters by PID to
        /// decide which of these changes queue a message. Each property must be a DeviceProperty:
        /// otherwise the as-cast yields null and the -= line throws.
        /// </summary>
        private void UnsubscribeLoadedClipNamePropChanged()
        {
            var curDevProp = SystemResources.Frame.ExternalDevices[28].Extra.CurrentFolder as DeviceProperty;
            curDevProp.PropertyChanged -= OnLoadedClipNamePropChanged;
            curDevProp = SystemResources.Frame.ExternalDevices[29].Extra.CurrentFolder as DeviceProperty;
            curDevProp.PropertyChanged -= OnLoadedClipNamePropChanged;
            curDevProp = SystemResources.Frame.ExternalDevices[30].Extra.CurrentFolder as DeviceProperty;
            curDevProp.PropertyChanged -= OnLoadedClipNamePropChanged;
            curDevProp = SystemResources.Frame.ExternalDevices[31].Extra.CurrentFolder as DeviceProperty;
            curDevProp.PropertyChanged -= OnLoadedClipNamePropChanged;

            // The same handler is detached from the LoadedClipName properties as from the
            // CurrentFolder properties above.
            var loadClipNameProp = SystemResources.Frame.ExternalDevices[28].Extra.LoadedClipName as DeviceProperty;
            loadClipNameProp.PropertyChanged -= OnLoadedClipNamePropChanged;
            loadClipNameProp = SystemResources.Frame.ExternalDevices[29].Extra.LoadedClipName as DeviceProperty;
            loadClipNameProp.PropertyChanged -= OnLoadedClipNamePropChanged;
            loadClipNameProp = SystemResources.Frame.ExternalDevices[30].Extra.LoadedClipName as DeviceProperty;
            loadClipNameProp.PropertyChanged -= OnLoadedClipNamePropChanged;
            loadClipNameProp = SystemResources.Frame.ExternalDevices[31].Extra.LoadedClipName as DeviceProperty;
            loadClipNameProp.PropertyChanged -= OnLoadedClipNamePropChanged;
        }
        /// <summary>
        /// Detaches from the model singleton's event; pairs with SubscribeMasterExtDevChanged.
        /// </summary>
        private void UnsubscribeMasterExtDevChanged()
        {
            ImageStorePlayBackModel.Instance.MasterExtDevChangedEvent -= OnMasterExtDevChangedEvent;
        }

        /// <summary>
        /// Detaches the single timecode handler from twelve properties: InPoint, OutPoint and
        /// CurrTimeCodeField on each of the four devices. This must cover the same set of
        /// properties that SubscribeCurrTimeCodePropChanged attaches to.
        /// </summary>
        private void UnsubscribeCurrTimeCodePropChanged()
        {
            var inPt = SystemResources.Frame.ExternalDevices[28].Extra.InPoint as DeviceProperty;
            inPt.PropertyChanged -= OnCurrTimeCodePropChanged;
            inPt = SystemResources.Frame.ExternalDevices[29].Extra.InPoint as DeviceProperty;
            inPt.PropertyChanged -= OnCurrTimeCodePropChanged;
            inPt = SystemResources.Frame.ExternalDevices[30].Extra.InPoint as DeviceProperty;
            inPt.PropertyChanged -= OnCurrTimeCodePropChanged;
            inPt = SystemResources.Frame.ExternalDevices[31].Extra.InPoint as DeviceProperty;
            inPt.PropertyChanged -= OnCurrTimeCodePropChanged;

            var outPt = SystemResources.Frame.ExternalDevices[28].Extra.OutPoint as DeviceProperty;
            outPt.PropertyChanged -= OnCurrTimeCodePropChanged;
            outPt = SystemResources.Frame.ExternalDevices[29].Extra.OutPoint as DeviceProperty;
            outPt.PropertyChanged -= OnCurrTimeCodePropChanged;
            outPt = SystemResources.Frame.ExternalDevices[30].Extra.OutPoint as DeviceProperty;
            outPt.PropertyChanged -= OnCurrTimeCodePropChanged;
            outPt = SystemResources.Frame.ExternalDevices[31].Extra.OutPoint as DeviceProperty;
            outPt.PropertyChanged -= OnCurrTimeCodePropChanged;

            var captureTc = SystemResources.Frame.ExternalDevices[28].Extra.CurrTimeCodeField as DeviceProperty;
            captureTc.PropertyChanged -= OnCurrTimeCodePropChanged;
            captureTc = SystemResources.Frame.ExternalDevices[29].Extra.CurrTimeCodeField as DeviceProperty;
            captureTc.PropertyChanged -= OnCurrTimeCodePropChanged;
            captureTc = SystemResources.Frame.ExternalDevices[30].Extra.CurrTimeCodeField as DeviceProperty;
            captureTc.PropertyChanged -= OnCurrTimeCodePropChanged;
            captureTc = SystemResources.Frame.ExternalDevices[31].Extra.CurrTimeCodeField as DeviceProperty;
            captureTc.PropertyChanged -= OnCurrTimeCodePropChanged;
        }

        /// <summary>
        /// The model's own handler is attached to the model's own event. This page only decides
        /// when that link exists, so it lives no longer than the page's subscriptions.
        /// </summary>
        private void UnsubscribeBuildTrackTypeChanged()
        {
            ImageStorePlayBackModel.Instance.BuildTrackTypeChangedEvent -= ImageStorePlayBackModel.Instance.OnBuildTrackTypeChangedEvent;
        }

        /// <summary>
        /// Detaches OnRecordEnablePropChanged from the RecordEnable property of each of the four
        /// devices, mirroring SubscribeRecordEnablePropChanged.
        /// </summary>
        private void UnsubscribeRecordEnablePropChanged()
        {
            var SpeRecordEnable = SystemResources.Frame.ExternalDevices[28].Extra.RecordEnable as DeviceProperty;
            SpeRecordEnable.PropertyChanged -= OnRecordEnablePropChanged;

            SpeRecordEnable = SystemResources.Frame.ExternalDevices[29].Extra.RecordEnable as DeviceProperty;
            SpeRecordEnable.PropertyChanged -= OnRecordEnablePropChanged;

            SpeRecordEnable = SystemResources.Frame.ExternalDevices[30].Extra.RecordEnable as DeviceProperty;
            SpeRecordEnable.PropertyChanged -= OnRecordEnablePropChanged;

            SpeRecordEnable = SystemResources.Frame.ExternalDevices[31].Extra.RecordEnable as DeviceProperty;
            SpeRecordEnable.PropertyChanged -= OnRecordEnablePropChanged;
        }

        /// <summary>
        /// SerialPortTimecodeMode is read from the device itself, not from its Extra block as the
        /// other properties are.
        /// </summary>
        private void UnsubscribeTimecodeModePropChanged()
        {
            var deviceProperty = SystemResources.Frame.ExternalDevices[28].SerialPortTimecodeMode as DeviceProperty;
            deviceProperty.PropertyChanged -= OnTimecodeModeChanged;
            deviceProperty = SystemResources.Frame.ExternalDevices[29].SerialPortTimecodeMode as DeviceProperty;
            deviceProperty.PropertyChanged -= OnTimecodeModeChanged;
            deviceProperty = SystemResources.Frame.ExternalDevices[30].SerialPortTimecodeMode as DeviceProperty;
            deviceProperty.PropertyChanged -= OnTimecodeModeChanged;
            deviceProperty = SystemResources.Frame.ExternalDevices[31].SerialPortTimecodeMode as DeviceProperty;
            deviceProperty.PropertyChanged -= OnTimecodeModeChanged;
        }

        /// <summary>
        /// Detaches the command-result handler from all four devices, mirroring
        /// SubscribeExtDevCommandResultPropChanged.
        /// </summary>
        private void UnsubscribeExtDevCommandResultPropChanged()
        {
            var deviceProperty = SystemResources.Frame.ExternalDevices[28].Extra.ExtDevCommandResult as DeviceProperty;
            deviceProperty.PropertyChanged -= OnExtDevCommandResultChanged;
            deviceProperty = SystemResources.Frame.ExternalDevices[29].Extra.ExtDevCommandResult as DeviceProperty;
            deviceProperty.PropertyChanged -= OnExtDevCommandResultChanged;
            deviceProperty = SystemResources.Frame.ExternalDevices[30].Extra.ExtDevCommandResult as DeviceProperty;
            deviceProperty.PropertyChanged -= OnExtDevCommandResultChanged;
            deviceProperty = SystemResources.Frame.ExternalDevices[31].Extra.ExtDevCommandResult as DeviceProperty;
            deviceProperty.PropertyChanged -= OnExtDevCommandResultChanged;
        }
        #endregion

        #region Subscribe methods
        /// <summary>
        /// Attaches only once per call; calling it twice without UnsubscribeMasterExtDevChanged
        /// makes each master change queue two messages.
        /// </summary>
        private void SubscribeMasterExtDevChanged()
        {
            ImageStorePlayBackModel.Instance.MasterExtDevChangedEvent += OnMasterExtDevChangedEvent;
        }

        /// <summary>
        /// One handler serves all twelve timecode-related properties. The factory gets the sender
        /// and tells them apart, so adding a property here needs a matching removal in
        /// UnsubscribeCurrTimeCodePropChanged.
        /// </summary>
        private void SubscribeCurrTimeCodePropChanged()
        {
            var inPt = SystemResources.Frame.ExternalDevices[28].Extra.InPoint as DeviceProperty;
            inPt.PropertyChanged += OnCurrTimeCodePropChanged;

            inPt = SystemResources.Frame.ExternalDevices[29].Extra.InPoint as DeviceProperty;
            inPt.PropertyChanged += OnCurrTimeCodePropChanged;

            inPt = SystemResources.Frame.ExternalDevices[30].Extra.InPoint as DeviceProperty;
            inPt.PropertyChanged += OnCurrTimeCodePropChanged;

            inPt = SystemResources.Frame.ExternalDevices[31].Extra.InPoint as DeviceProperty;
            inPt.PropertyChanged += OnCurrTimeCodePropChanged;

            var outPt = SystemResources.Frame.ExternalDevices[28].Extra.OutPoint as DeviceProperty;
            outPt.PropertyChanged += OnCurrTimeCodePropChanged;

            outPt = SystemResources.Frame.ExternalDevices[29].Extra.OutPoint as DeviceProperty;
            outPt.PropertyChanged += OnCurrTimeCodePropChanged;

            outPt = SystemResources.Frame.ExternalDevices[30].Extra.OutPoint as DeviceProperty;
            outPt.PropertyChanged += OnCurrTimeCodePropChanged;

            outPt = SystemResources.Frame.ExternalDevices[31].Extra.OutPoint as DeviceProperty;
            outPt.PropertyChanged += OnCurrTimeCodePropChanged;

            var captureTc = SystemResources.Frame.ExternalDevices[28].Extra.CurrTimeCodeField as DeviceProperty;
            captureTc.PropertyChanged += OnCurrTimeCodePropChanged;

            captureTc = SystemResources.Frame.ExternalDevices[29].Extra.CurrTimeCodeField as DeviceProperty;
            captureTc.PropertyChanged += OnCurrTimeCodePropChanged;

            captureTc = SystemResources.Frame.ExternalDevices[30].Extra.CurrTimeCodeField as DeviceProperty;
            captureTc.PropertyChanged += OnCurrTimeCodePropChanged;

            captureTc = SystemResources.Frame.ExternalDevices[31].Extra.CurrTimeCodeField as DeviceProperty;
            captureTc.PropertyChanged += OnCurrTimeCodePropChanged;
        }

        /// <summary>
        /// Links the model's event to the model's handler; UnsubscribeBuildTrackTypeChanged removes
        /// exactly this pairing.
        /// </summary>
        private void SubscribeBuildTrackTypeChanged()
        {
            ImageStorePlayBackModel.Instance.BuildTrackTypeChangedEvent += ImageStorePlayBackModel.Instance.OnBuildTrackTypeChangedEvent;
        }

        /// <summary>
        /// Attaches to RecordEnable on each of the four devices; each of these properties must be a
        /// DeviceProperty, or the += line throws.
        /// </summary>
        private void SubscribeRecordEnablePropChanged()
        {
            var SpeRecordEnable = SystemResources.Frame.ExternalDevices[28].Extra.RecordEnable as DeviceProperty;
            SpeRecordEnable.PropertyChanged += OnRecordEnablePropChanged;

            SpeRecordEnable = SystemResources.Frame.ExternalDevices[29].Extra.RecordEnable as DeviceProperty;
            SpeRecordEnable.PropertyChanged += OnRecordEnablePropChanged;

            SpeRecordEnable = SystemResources.Frame.ExternalDevices[30].Extra.RecordEnable as DeviceProperty;
            SpeRecordEnable.PropertyChanged += OnRecordEnablePropChanged;

            SpeRecordEnable = SystemResources.Frame.ExternalDevices[31].Extra.RecordEnable as DeviceProperty;
            SpeRecordEnable.PropertyChanged += OnRecordEnablePropChanged;
        }

        /// <summary>
        /// Reads SerialPortTimecodeMode from the device, matching
        /// UnsubscribeTimecodeModePropChanged.
        /// </summary>
        private void SubscribeTimecodeModePropChanged()
        {
            var deviceProperty = SystemResources.Frame.ExternalDevices[28].SerialPortTimecodeMode as DeviceProperty;
            deviceProperty.PropertyChanged += OnTimecodeModeChanged;
            deviceProperty = SystemResources.Frame.ExternalDevices[29].SerialPortTimecodeMode as DeviceProperty;
            deviceProperty.PropertyChanged += OnTimecodeModeChanged;
            deviceProperty = SystemResources.Frame.ExternalDevices[30].SerialPortTimecodeMode as DeviceProperty;
            deviceProperty.PropertyChanged += OnTimecodeModeChanged;
            deviceProperty = SystemResources.Frame.ExternalDevices[31].SerialPortTimecodeMode as DeviceProperty;
            deviceProperty.PropertyChanged += OnTimecodeModeChanged;
        }

        /// <summary>
        /// Every device's command result flows into the one handler, which forwards the sending
        /// property to the factory.
        /// </summary>
        private void SubscribeExtDevCommandResultPropChanged()
        {
            var deviceProperty = SystemResources.Frame.ExternalDevices[28].Extra.ExtDevCommandResult as DeviceProperty;
            deviceProperty.PropertyChanged += OnExtDevCommandResultChanged;
            deviceProperty = SystemResources.Frame.ExternalDevices[29].Extra.ExtDevCommandResult as DeviceProperty;
            deviceProperty.PropertyChanged += OnExtDevCommandResultChanged;
            deviceProperty = SystemResources.Frame.ExternalDevices[30].Extra.ExtDevCommandResult as DeviceProperty;
            deviceProperty.PropertyChanged += OnExtDevCommandResultChanged;
            deviceProperty = SystemResources.Frame.ExternalDevices[31].Extra.ExtDevCommandResult as DeviceProperty;
            deviceProperty.PropertyChanged += OnExtDevCommandResultChanged;
        }
        #endregion

        #region Subscribe/Unsubscribe event handlers
        /// <summary>
        /// The event has no arguments, so the message is built from the page alone and the factory
        /// reads whatever it needs when the queue is processed.
        /// </summary>
        private void OnMasterExtDevChangedEvent()
        {
            var UIMsg = this.uiUpdateMessageFactory.OnMasterExtDevChangedEventMessage(this);
            UIUpdater.Instance.MessageQueue.Add(UIMsg);
        }

        /// <summary>
        /// Occurs when a PropertyChanged event has been raised. 
        /// </summary>
        /// <param name="sender">The source object that raised the event</param>
        /// <param name="e">The PropertyChangedEventArgs object containing the event data</param>
        private void OnLoadedClipNamePropChanged(object sender, PropertyChangedEventArgs e)
        {
            // A sender that is not an IProperty becomes null and is dropped by the check below.
            Devices.IProperty property = sender as Devices.IProperty;

            // The handler is attached to both CurrentFolder and LoadedClipName properties; only a
            // property whose PID is 4582 queues a message, and every other change is ignored.
            if (property != null &&
                (int)property.PID == 4582)
            {
                var UIMsg = uiUpdateMessageFactory.UpdateLoadedClipNameMessage(this, property);
                UIUpdater.Instance.MessageQueue.Add(UIMsg);
            }
        }


        /// <summary>
        /// Ignores sender and arguments; any signal queues the same whole-device refresh message.
        /// </summary>
        private void OnEngSourceListReady(object sender, EventArgs e)
        {
            int devicePID = 16;  //16 is the device pid for the ImageStore device, which is what we want to refresh

            var UIMsg = uiUpdateMessageFactory.CreateUpdateDevicePropertyMessage(this, devicePID);
            UIUpdater.Instance.MessageQueue.Add(UIMsg);
        }

        /// <summary>
        /// Occurs when a PropertyChanged event has been raised. 
        /// </summary>
        /// <param name="sender">The source object that raised the event</param>
        /// <param name="e">The PropertyChangedEventArgs object containing the event data</param>
        private void OnDevicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Does the same work as OnEngSourceListReady: the sender and the name of the changed
            // property are not used, so every change triggers a full refresh of device 16.
            int devicePID = 16;  //16 is the device pid for the ImageStore device, which is what we want to refresh

            var UIMsg = uiUpdateMessageFactory.CreateUpdateDevicePropertyMessage(this, devicePID);
            UIUpdater.Instance.MessageQueue.Add(UIMsg);
        }

        private void OnCurrTimeCodePropChanged(object sender, PropertyChangedEventArgs e)
        {
            // Unlike the loaded-clip-name handler, there is no PID filter here: every change on
            // any of the twelve subscribed properties queues a message carrying the sender as
            // cast.
            Devices.IProperty property = sender as Devices.IProperty;
            var UIMsg = uiUpdateMessageFactory.OnCurrTimeCodePropChangedMessage(this, property);

            UIUpdater.Instance.MessageQueue.Add(UIMsg);
        }

        private void OnTimecodeModeChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each change on any device's SerialPortTimecodeMode queues a message; the factory
            // gets the property itself to decide what to update.
            Devices.IProperty property = sender as Devices.IProperty;
            var UIMsg = uiUpdateMessageFactory.OnTimecodeModeChangedMessage(this, property);

            UIUpdater.Instance.MessageQueue.Add(UIMsg);
        }

        private void OnExtDevCommandResultChanged(object sender, PropertyChangedEventArgs e)
        {
            // The result property is passed unfiltered, so the factory sees results from all four
            // devices.
            Devices.IProperty property = sender as Devices.IProperty;
            var UIMsg = uiUpdateMessageFactory.OnExtDevCommandResultChangedMessage(this, property);

            UIUpdater.Instance.MessageQueue.Add(UIMsg);
        }

        private void OnRecordEnablePropChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each RecordEnable change on any of the four devices queues one message with that
            // property.
            Devices.IProperty property = sender as Devices.IProperty;
            var UIMsg = uiUpdateMessageFactory.OnRecordEnablePropChangedMessage(this, property);

            UIUpdater.Instance.MessageQueue.Add(UIMsg);
        }

        #endregion

        /// <summary>
        /// True only for LINE_2997P, LINE_25P and LINE_23_98P; every other eRefType value returns
        /// false. For example, LINE_25P gives true.
        /// </summary>
        private bool IsProgressiveLineRate(SharedEnums.eRefType lineRate)
        {
            return (lineRate == eRefType.LINE_2997P || lineRate == eRefType.LINE_25P ||
                                 lineRate == eRefType.LINE_23_98P);
        }

        /// <summary>
        /// Writes the keypad text to the master device's MarkInPointField. A null master device
        /// makes this a no-op, and a "dot" entry resets the field to its default for the keypad's
        /// DataType.
        /// </summary>
        private void ChangeMarkin(string time)
        {
            if (ImageStorePlayBackModel.Instance.MasterExtDevice != null)
            {
                 if (!MMSMasterHelper.IsDot(time))
                 {
                     // The timecode type comes from the master device's TimeCodeType property and
                     // decides both validation and conversion below.
                     int type = Convert.ToInt32(ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.TimeCodeType.Property);

                     // An empty entry is treated as "0", so clearing the keypad goes through
                     // validation as a zero timecode instead of being passed as an empty string.
                     if (time == "")
                     {
                         time = "0";
                     }
                     // ValidateTimeCode takes time by ref and may rewrite it before conversion; if
                     // it returns false the field is left unchanged with no message.
                     var isValid = TimeCodeConverter.ValidateTimeCode(ref time, type);
                     if(isValid)
                     {
                        // The slow-progressive flag comes from the current video frame rate and
                        // changes how the string maps to a timecode value.
                        var timecode = TimeCodeConverter.GetTimeCodeFromString(time, type, PageHelper.IsVideoFrameRateSlowProgressive());
                        ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.MarkInPointField.Property = timecode;
                     }
                 }
                 else
                 {
                     ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.MarkInPointField.SetDefaultProperty(clipsKeypad.DataType);
                 }

            }
        }


        /// <summary>
        /// Same steps as ChangeMarkin, but the result goes to MarkOutPointField; an empty entry
        /// also becomes "0" here.
        /// </summary>
        private void ChangeMarkout(string time)
        {
            if (ImageStorePlayBackModel.Instance.MasterExtDevice != null)
            {
                if (!MMSMasterHelper.IsDot(time))
                {
                    int type = Convert.ToInt32(ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.TimeCodeType.Property);

                    if (time == "")
                    {
                        time = "0";
                    }
                    var isValid = TimeCodeConverter.ValidateTimeCode(ref time, type);
                    if (isValid)
                    {
                        var timecode = TimeCodeConverter.GetTimeCodeFromString(time, type, PageHelper.IsVideoFrameRateSlowProgressive());
                        ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.MarkOutPointField.Property = timecode;
                    }
                }
                else
                {
                    ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.MarkOutPointField.SetDefaultProperty(clipsKeypad.DataType);
                }

            }
        }

        
        /// <summary>
        /// Unlike the mark in and mark out setters, an empty entry is not turned into "0" here; it
        /// goes to the validator unchanged. The value is converted with
        /// GetTimeCodeFromStringinFrame and stored in RecordDuration.
        /// </summary>
        private void ChangeRecDuration(string time)
        {
            if (ImageStorePlayBackModel.Instance.MasterExtDevice != null)
            {
                if (!MMSMasterHelper.IsDot(time))
                {
                    int type = Convert.ToInt32(ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.TimeCodeType.Property);

                    var isValid = TimeCodeConverter.ValidateTimeCode(ref time, type);
                    if (isValid)
                    {
                        // A valid duration replaces RecordDuration; an invalid one leaves the
                        // previous duration in place.
                        var duration = TimeCodeConverter.GetTimeCodeFromStringinFrame(time, type, PageHelper.IsVideoFrameRateSlowProgressive());
                        ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.RecordDuration.Property = duration;
                    }
                }
                else
                {
                    ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.RecordDuration.SetDefaultProperty(clipsKeypad.DataType);
                }
            }
        }

        /// <summary>
        /// Cuts the text from the first '%' onward before parsing, so "75%" becomes "75" and "50%x"
        /// becomes "50". The cut happens even when there is no master device.
        /// </summary>
        private void ChangeVarSpeed(string speed)
        {
           
            var i = speed.IndexOfAny(new char[] { '%' });
            if (i >= 0)
            {
                speed = speed.Remove(i);
            }
            if (ImageStorePlayBackModel.Instance.MasterExtDevice != null)
            {
                 if (!MMSMasterHelper.IsDot(speed))
                 {
                     // Convert.ToSingle parses with the current culture and throws FormatException
                     // on non-numeric text; nothing in this method catches it.
                     float speedFloat = Convert.ToSingle(speed);

                     // The parsed number is wrapped in Percent, so "75" is stored as Percent(75).
                     ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.VarPlaySpeed.Property = new Percent(speedFloat);
                 }
                 else
                 {
                     ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.VarPlaySpeed.SetDefaultProperty(clipsKeypad.DataType);
                 }
                
            }

        }

        /// <summary>
        /// The first clip whose ClipName equals clipName wins, so among duplicates the later ones are
        /// never scrolled to. The search runs over SourceCollection, so a clip hidden by the view's
        /// filter can still be found. If nothing matches, nothing scrolls.
        /// </summary>
        private void BringImageIntoView(string clipName)
        {
            // Stays null when no clip matches, and then nothing scrolls.
            ListDispItem foundClip = null;
            foreach (ListDispItem each in ImageStorePlayBackModel.Instance.ClipCollectionView.View.SourceCollection)
            {
                if (each.ClipName == clipName)
                {
                    foundClip = each;
                    break;
                }
            }
            if (foundClip != null)
            {
                // A child count of zero means the ItemsControl has no applied template yet, so
                // there is nothing to scroll and the call is skipped.
                if (VisualTreeHelper.GetChildrenCount(ClipsThumbnailView_ItemsControl) != 0)
                {
                    // The walk expects the template's first child to be a ScrollViewer whose
                    // Content is an ItemsPresenter whose first child is a VirtualizingWrapPanel. A
                    // different template makes one of these casts fail.
                    ScrollViewer border = VisualTreeHelper.GetChild(ClipsThumbnailView_ItemsControl, 0) as ScrollViewer;
                    ItemsPresenter panel = (ItemsPresenter)border.Content;
                    VirtualizingWrapPanel vWrapPanel = VisualTreeHelper.GetChild(panel, 0) as VirtualizingWrapPanel;
                    // The panel is asked to scroll to the item, so this works even when the item's
                    // container has not been realized by virtualization.
                    vWrapPanel.BringItemIntoView(foundClip);
                }
            }
        }

        /// <summary>
        /// Finds the first event whose ClipName matches and scrolls both the thumbnail view and the
        /// list view to it. The search runs over the control's Items, which reflect the current
        /// view, so an event hidden by a filter is not found.
        /// </summary>
        private void BringEventImageIntoView(string clipName)
        {
            ExtDevEventDispItem foundClip = null;
            foreach (ExtDevEventDispItem each in EventsThumbnailView_ItemsControl.Items)
            {
                if (each.ClipName == clipName)
                {
                    foundClip = each;
                    break;
                }
            }
            if (foundClip != null)
            {
                // Each view is checked on its own, so the list view still scrolls when the
                // thumbnail view has no template yet, and the reverse.
                if (VisualTreeHelper.GetChildrenCount(EventsThumbnailView_ItemsControl) != 0)
                {
                    ScrollViewer border = VisualTreeHelper.GetChild(EventsThumbnailView_ItemsControl, 0) as ScrollViewer;
                    ItemsPresenter panel = (ItemsPresenter)border.Content;
                    VirtualizingWrapPanel vWrapPanel = VisualTreeHelper.GetChild(panel, 0) as VirtualizingWrapPanel;
                    vWrapPanel.BringItemIntoView(foundClip);
                }
                // The list view is expected to use the same template shape, with a ScrollViewer,
                // an ItemsPresenter and a VirtualizingWrapPanel as the thumbnail view.
                if (VisualTreeHelper.GetChildrenCount(EventsListView_ItemsControl) != 0)
                {
                    ScrollViewer border = VisualTreeHelper.GetChild(EventsListView_ItemsControl, 0) as ScrollViewer;
                    ItemsPresenter panel = (ItemsPresenter)border.Content;
                    VirtualizingWrapPanel vWrapPanel = VisualTreeHelper.GetChild(panel, 0) as VirtualizingWrapPanel;
                    vWrapPanel.BringItemIntoView(foundClip);
                }
            }
        }

        /// <summary>
        /// Adds a signed trim to the time text and writes the result to clipsKeypad.Input. Invalid
        /// time or trim text, or no master device, leave the keypad unchanged. Any exception, such
        /// as a null trimValue failing on ToString, is logged and not rethrown.
        /// </summary>
        public void CalculateTrimTimecode(string time, object trimValue)
        {
            try
            {
                if (ImageStorePlayBackModel.Instance.MasterExtDevice != null)
                {
                    // Both the base time and the trim are validated and converted with this one
                    // timecode type.
                    int type = Convert.ToInt32(ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.TimeCodeType.Property);

                    var isValidTime = TimeCodeConverter.ValidateTimeCode(ref time, type); ;
                    if (isValidTime)      
                    {
                        // The base time becomes the value that the trim is added to or subtracted
                        // from.
                        var inPointTimecode = TimeCodeConverter.GetTimeCodeFromString(time, type, PageHelper.IsVideoFrameRateSlowProgressive());
                        // A "-" anywhere in the trim text selects subtraction, and every "-" is
                        // removed before the trim is parsed.
                        if (trimValue.ToString().Contains("-"))       // if it has moved less than 0. It has to subtract.                
                        {
                            string trim = trimValue.ToString().Replace("-", "");       // Remove the "-" character.

                            var isValidTrim = TimeCodeConverter.ValidateTimeCode(ref trim, type);
                            if (isValidTrim)       
                            {
                                var trimTimecode = TimeCodeConverter.GetTimeCodeFromString(trim, type,PageHelper.IsVideoFrameRateSlowProgressive());

                                // The subtraction only happens when the trim is no larger than the
                                // in point. For example, an in point of 10 seconds with a trim of
                                // 2 seconds gives 8 seconds. A trim of 12 seconds fails the check,
                                // and the keypad keeps its old input instead of going below zero.
                                if (trimTimecode <= inPointTimecode)
                                    clipsKeypad.Input = TimeCodeConverter.GetTimeCodeString(inPointTimecode - trimTimecode, type, "",
                                        PageHelper.IsVideoFrameRateSlowProgressive());
                            }
                        }
                        else
                        {
                            // A trim without "-" is added as it stands; no upper limit is checked.
                            string trim = trimValue.ToString();

                            var isValidTrim = TimeCodeConverter.ValidateTimeCode(ref trim, type);
                            if (isValidTrim)        // Calculate the new InPoint value and write into the Text Box.
                            {
                                var trimTimecode = TimeCodeConverter.GetTimeCodeFromString(trim, type, PageHelper.IsVideoFrameRateSlowProgressive());

                                clipsKeypad.Input = TimeCodeConverter.GetTimeCodeString(inPointTimecode + trimTimecode, type, "",
                                    PageHelper.IsVideoFrameRateSlowProgressive());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.LogException(ex);
            }
        }
    }
}
