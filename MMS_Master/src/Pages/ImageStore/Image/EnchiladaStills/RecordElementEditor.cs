/*
 * Builds the view-model items behind the still-image record editor, where RecordElementEditor
 * creates four feature models that share one parent view model. ShowEEModel is one button with two
 * roles: when the image store output at the parent's MasterIndex is unconnected it toggles E-E,
 * and otherwise it grabs a record. KeepModel stores an image through the input and enables itself
 * only for a cached, user-range image while idle. Both shown models subscribe to the parent view's
 * PropertyChanged in their constructors. ShowEEModel's UpdateValue must run before SetValue for
 * the button to choose the right action.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;

using UIShared;
using UIShared.ViewModel;

namespace MMS_Master.Pages.ImageStore.Image.EnchiladaStills
{
    public class ShowEEModel : ImageFeatureModel
    {
        /// <summary>
        /// Set only by UpdateValue and read by SetValue; it stays false until the first
        /// UpdateValue, so an early SetValue toggles E-E instead of recording.
        /// </summary>
        private bool isRecord = false;

        public string Name
        {
            get { return name; }
            set
            {
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }
        /// <summary>
        /// Label used before any UpdateValue runs; UpdateValue then swaps it between the E-E (or
        /// Prepare) text and the Grab text.
        /// </summary>
        private string name = Localization.LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/ImageStore/Playback/ShowE-E");

        public ShowEEModel(ImageStore_ImageStill_ViewModel parent)
        {
            this.parent = parent;
            // Hooks the base-class handler to the parent view, so this model can react when the
            // parent view changes.
            this.parent.ImageStoreView.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        /// <summary>
        /// The action follows the mode last computed by UpdateValue, not the live device state, so
        /// a stale mode runs the other action.
        /// </summary>
        public override void SetValue()
        {
            if (isRecord)
            {
                Record();
            }
            else
            {
                ShowEE();
            }
        }

        public override void UpdateValue()
        {
            // Both checks are needed because this method reads the output list and, in the grab
            // branch, the input list at the same MasterIndex.
            if (IsValidImageStoreOuput && IsValidImageStoreInput)
            {
                Devices.IProperty OutputProperty = SystemResources.Frame.ImageStore.ImageStoreOutputList[parent.ImageStoreView.MasterIndex].OutputStatus;
                if (OutputProperty.Property != null)
                {
                    // The raw property value is turned into the enum by its numeric value; a
                    // number with no named member still compares unequal to Unconnected and so
                    // leads to grab mode.
                    SharedEnums.eOutputState Status = (SharedEnums.eOutputState)Enum.ToObject(typeof(SharedEnums.eOutputState), OutputProperty.Property);
                    // An unconnected output means the button connects E-E, so it is never shown
                    // checked; any other state means the button records, and the checked state
                    // mirrors the input's record status.
                    if (Status == SharedEnums.eOutputState.Unconnected)
                    {
                        isRecord = false;
                        Name = Localization.LocalizationMgr.Instance.SelectSingleValue(Devices.Frame.Instance.IsMocha?"//MMS_Master/ImageStore/Playback/Prepare":"//MMS_Master/ImageStore/Playback/ShowE-E");
                        IsChecked = false;
                    }
                    else
                    {
                        isRecord = true;
                        Name = Localization.LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/ImageStore/Playback/Grab");
                        Devices.IProperty InputProperty = SystemResources.Frame.ImageStore.ImageStoreInputList[parent.ImageStoreView.MasterIndex].RecordStatus;

                        // When the record status is null, IsChecked keeps whatever value it held
                        // before.
                        if (InputProperty.Property != null)
                        {
                            IsChecked = Convert.ToBoolean(InputProperty.Property);
                        }
                    }
                }
            }
        }

        private void Record()
        {
            // Recording touches only the input side, so only input validity is checked here.
            if (IsValidImageStoreInput)
            {
                Devices.ImageStore.ImageStoreInput imageStoreInput = SystemResources.Frame.ImageStore.ImageStoreInputList[parent.ImageStoreView.MasterIndex];
                if (imageStoreInput != null)
                {
                    imageStoreInput.Record();
                }
            }
        }

        private void ShowEE()
        {
            if (IsValidImageStoreOuput)
            {
                Devices.IProperty OutputProperty = SystemResources.Frame.ImageStore.ImageStoreOutputList[parent.ImageStoreView.MasterIndex].OutputStatus;
                if (OutputProperty.Property != null)
                {
                    SharedEnums.eOutputState Status = (SharedEnums.eOutputState)Enum.ToObject(typeof(SharedEnums.eOutputState), OutputProperty.Property);
                    // Two-way toggle: Unconnected resets the playback position first and then
                    // connects; Connected disconnects; any other state is left unchanged.
                    if (Status == SharedEnums.eOutputState.Unconnected)
                    {
                        SystemResources.Frame.ImageStore.ImageStoreOutputList[parent.ImageStoreView.MasterIndex].ResetPosition();
                        OutputProperty.Property = (int)SharedEnums.eOutputState.Connected;
                    }
                    else if (Status == SharedEnums.eOutputState.Connected)
                    {
                        OutputProperty.Property = (int)SharedEnums.eOutputState.Unconnected;
                    }
                }
            }
        }
    }

    public class KeepModel : ImageFeatureModel
    {
        public KeepModel(ImageStore_ImageStill_ViewModel parent)
        {
            this.parent = parent;
            this.parent.ImageStoreView.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        public void KeepImage(uint imageID, string imageName)
        {
            if (IsValidImageStoreOuput)
            {
                SystemResources.Frame.ImageStore.ImageStoreInputList[parent.ImageStoreView.MasterIndex].Keep(imageID, imageName);
                // Points the parent view at the kept image so later display refers to it by the
                // same ID.
                parent.ImageStoreView.ClipID = imageID;
            }
        }

        public override void UpdateValue()
        {
            // Starts disabled so every path that fails a check leaves Keep greyed out.
            var enabled = false;
            if (IsValidImageStoreInput && IsValidImageStoreOuput)
            {
                Devices.IProperty recordStatus = SystemResources.Frame.ImageStore.ImageStoreInputList[parent.ImageStoreView.MasterIndex].RecordStatus;
                Devices.IProperty outputProperty = SystemResources.Frame.ImageStore.ImageStoreOutputList[parent.ImageStoreView.MasterIndex].OutputStatus;
                var imageId = GetDisplayImageID(SystemResources.Frame.ImageStore.ImageStoreOutputList[parent.ImageStoreView.MasterIndex].DisplayImageID);
                if (recordStatus.Property != null && outputProperty.Property != null)
                {
                    var recStatus = (SharedEnums.eRecordStatus)Enum.ToObject(typeof(SharedEnums.eRecordStatus), recordStatus.Property);
                    var status = (SharedEnums.eOutputState)Enum.ToObject(typeof(SharedEnums.eOutputState), outputProperty.Property);
                    // Keep is offered only while the output is unconnected and the recorder is
                    // idle, and only for a cached image with an ID above 8999. For example, a
                    // cached ID 9000 is enabled, while 8999 or 0 is disabled, as is any ID not
                    // found in the cache.
                    if (status == SharedEnums.eOutputState.Unconnected && recStatus == SharedEnums.eRecordStatus.Idle)
                    {
                        var item = SystemResources.Frame.ImageStore.GetCacheItemByID(imageId);
                        if (item == null)
                            enabled = false;
                        else if (imageId == 0)
                            enabled = false;
                        else if (imageId > 8999)
                            enabled = true;
                        else if (imageId != 0 && imageId <= 8999)
                            enabled = false;
                    }
                }
            }

            IsEnabled = enabled;
        }

        /// <summary>
        /// A null display property gives 0, which the checks in UpdateValue treat as disabled.
        /// </summary>
        private uint GetDisplayImageID(Devices.IProperty prop)
        {
            if (prop.Property != null)
            {
                return Convert.ToUInt32(prop.Property);
            }
            return 0;
        }
    }

    public class RecordElementEditor : ModelBase
    {
        private ImageStore_ImageStill_ViewModel parent;

        public KeyModel Key { get; private set; }
        public KeepModel Keep { get; private set; }
        public VideoModel Video { get; private set; }
        public ShowEEModel ShowEE { get; private set; }

        /// <summary>
        /// Every feature model gets the same parent, so all of them read the device lists at the
        /// parent view's current MasterIndex.
        /// </summary>
        public RecordElementEditor(ImageStore_ImageStill_ViewModel parent)
        {
            this.parent = parent;
            Key = new KeyModel(parent);
            Keep = new KeepModel(parent);
            Video = new VideoModel(parent);
            ShowEE = new ShowEEModel(parent);
        }
    }
}
