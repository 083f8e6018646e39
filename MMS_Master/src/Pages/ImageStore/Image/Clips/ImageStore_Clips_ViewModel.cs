/*
 * Holds the clips tab's state. Every clip control keeps the tab's image store view and looks up
 * the selected output by MasterIndex on each read and write, so it always acts on the current
 * selection. Update messages queued with the clips controller as TargetControl call the Update
 * methods of its MenuModel, and those methods re-read device properties. The mark, E-mem cue and
 * key frame trigger models also re-read by themselves when MasterIndex or ClipID changes. The two
 * speed models refresh only when their update method is called.
 */
using System;
using Devices;
using Devices.ImageStore;
using UIShared.UIUpdate;
using UIShared.ViewModel;

namespace MMS_Master.Pages.ImageStore.Image.Clips
{
    /// <summary>
    /// A feature of the clips tab; it works on the output the tab's image store view selected.
    /// </summary>
    public abstract class ClipFeatureModel : FeatureModel<ImageStore_Clips_ViewModel>
    {
        /// <summary>
        /// Indexes the device list without a range check, so callers check IsValidImageStoreOuput
        /// first, as KFTrigsModel does.
        /// </summary>
        protected ImageStoreOutput MasterOutput
        {
            get { return SystemResources.Frame.ImageStore.ImageStoreOutputList[parent.ImageStoreView.MasterIndex]; }
        }
    }

    /// <summary>
    /// The clips tab: its own image store view, the clip controls (marks, play speed, current
    /// timecode) and the key frame trigger controls of the selected output.
    /// </summary>
    public class ImageStore_Clips_ViewModel : ClipStoreBaseAreaViewModel
    {
        /// <summary>
        /// Starts true because KFTrigs starts unchecked, and mute is allowed while triggers are
        /// off.
        /// </summary>
        private bool isAudioMuteEnabled = true;

        /// <summary>
        /// ImageStoreView must exist before the two controllers are built, because their
        /// constructors read it and subscribe to it.
        /// </summary>
        public ImageStore_Clips_ViewModel()
        {
            ImageStoreView = new ImageStore_ViewModel();
            // Passing this lets the child models reach the shared ImageStoreView.
            ClipController = new ClipControllerModel(this);
            KFTrigController = new KFTrigControllerModel(this);
        }

        public override string Name
        {
            get { return "Clips"; }
        }

        public override ImageStoreArea AreaType
        {
            get { return ImageStoreArea.Clips; }
        }

        public ClipControllerModel ClipController { get; private set; }
        public KFTrigControllerModel KFTrigController { get; private set; }

        /// <summary>
        /// The mute buttons work only while key frame triggers are off.
        /// </summary>
        public bool IsAudioMuteEnabled
        {
            get { return isAudioMuteEnabled; }
            set { if (isAudioMuteEnabled != value) { isAudioMuteEnabled = value; OnPropertyChanged("IsAudioMuteEnabled"); } }
        }

        public void UpdateImageControl()
        {
            ImageStoreView.UpdateImageStoreOuputList();
        }

        public void UpdateTimeCode()
        {
            // Refreshes only the current timecode, and only when this method is called.
            ClipController.CurrTimeCode.UpdateValue();
        }

        public void UpdateVarSpeed()
        {
            ClipController.VarPlayPercentage.UpdateValue();
        }

        /// <summary>
        /// Mark in, mark out and the E-mem cue are all timecode fields of the selected output, so
        /// one message refreshes all three.
        /// </summary>
        public void UpdateMarkStatus()
        {
            ClipController.MarkInTimeCode.UpdateValue();
            ClipController.MarkOutTimeCode.UpdateValue();
            KFTrigController.EmemCueTimeCode.UpdateValue();
        }

        public void UpdateKFTrigs()
        {
            KFTrigController.KFTrigs.UpdateValue();
            KFTrigController.MuteEnable.UpdateValue();
            KFTrigController.MuteDisable.UpdateValue();
            // Runs after KFTrigs.UpdateValue so it uses the fresh state. For example, Load true
            // makes IsChecked true, which sets IsAudioMuteEnabled to false.
            IsAudioMuteEnabled = !KFTrigController.KFTrigs.IsChecked;
        }

        public void UpdateKFTrigsMediaControl()
        {
            // Refreshes the E-mem shuttle rate, not the clip play speed.
            KFTrigController.VarPlayPercentage.UpdateValue();
        }
    }

    /// <summary>
    /// The clip marks, play speed and current timecode of the selected output.
    /// </summary>
    public class ClipControllerModel : ModelBase
    {
        public ClipControllerModel(ImageStore_Clips_ViewModel parent)
        {
            // Mark in and mark out share one model class and differ only in the output field the
            // selector picks.
            MarkInTimeCode = new MarkTimeCodeModel(parent.ImageStoreView, output => output.MarkInPointField);
            MarkOutTimeCode = new MarkTimeCodeModel(parent.ImageStoreView, output => output.MarkOutPointField);
            VarPlayPercentage = new OutputVarSpeedModel(parent.ImageStoreView, output => output.VarPlaySpeed);
            // The current timecode reads the selected output through the view alone and needs no
            // selector.
            CurrTimeCode = new TimeCodeModel(parent.ImageStoreView);
        }

        public MarkTimeCodeModel MarkInTimeCode { get; private set; }
        public MarkTimeCodeModel MarkOutTimeCode { get; private set; }
        public OutputVarSpeedModel VarPlayPercentage { get; private set; }
        public TimeCodeModel CurrTimeCode { get; private set; }
    }

    /// <summary>
    /// The key frame trigger controls of the selected output: triggers on/off, E-mem cue point,
    /// shuttle rate and the audio mute buttons.
    /// </summary>
    public class KFTrigControllerModel : ModelBase
    {
        public KFTrigControllerModel(ImageStore_Clips_ViewModel parent)
        {
            // KFTrigsModel and the mute models take the whole tab view model, while the timecode
            // and speed models take only its image store view.
            KFTrigs = new KFTrigsModel(parent);
            EmemCueTimeCode = new MarkTimeCodeModel(parent.ImageStoreView, output => output.EmemCue);
            // Same speed model as the clip play speed, but it selects EmemShuttleRate.
            VarPlayPercentage = new OutputVarSpeedModel(parent.ImageStoreView, output => output.EmemShuttleRate);
            MuteEnable = new MuteEnableModel(parent);
            MuteDisable = new MuteDisableModel(parent);
        }

        public KFTrigsModel KFTrigs { get; private set; }
        public MarkTimeCodeModel EmemCueTimeCode { get; private set; }
        public OutputVarSpeedModel VarPlayPercentage { get; private set; }
        public MuteEnableModel MuteEnable { get; private set; }
        public MuteDisableModel MuteDisable { get; private set; }
    }

    /// <summary>
    /// Key frame triggers on the selected output (its Load flag).
    /// </summary>
    public class KFTrigsModel : ClipFeatureModel
    {
        public KFTrigsModel(ImageStore_Clips_ViewModel parent)
        {
            this.parent = parent;
            // Re-reads Load whenever the view's MasterIndex or ClipID changes.
            this.parent.ImageStoreView.PropertyChanged += OnParentPropertyChanged;
        }

        /// <summary>
        /// A press writes the opposite of the current IsChecked, so it toggles; IsChecked itself
        /// changes only when UpdateValue reads Load back. Nothing is written when the selection is
        /// not an output.
        /// </summary>
        public override void SetValue()
        {
            if (IsValidImageStoreOuput)
                MasterOutput.Load.Property = !IsChecked;
        }

        public override void UpdateValue()
        {
            // A null Load leaves IsChecked unchanged.
            if (IsValidImageStoreOuput && MasterOutput.Load.Property != null)
                IsChecked = Convert.ToBoolean(MasterOutput.Load.Property);
        }
    }

    /// <summary>
    /// A timecode field (counted in fields) of the selected output; an empty entry resets it.
    /// </summary>
    public class MarkTimeCodeModel : TimeCodeBaseModel
    {
        private readonly ImageStore_ViewModel parent;
        /// <summary>
        /// Picks which field of the selected output this model shows, such as MarkInPointField or
        /// EmemCue.
        /// </summary>
        private readonly Func<ImageStoreOutput, IProperty> selectProperty;

        public MarkTimeCodeModel(ImageStore_ViewModel parent, Func<ImageStoreOutput, IProperty> selectProperty)
        {
            this.parent = parent;
            this.selectProperty = selectProperty;
            // Subscribes to the view, so a new selection can refresh the shown timecode.
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        /// <summary>
        /// Null when MasterIndex is outside 0 to NumberOfImageStoreOutput - 1. For example, with 4
        /// outputs, an index of -1 or 4 gives null.
        /// </summary>
        private IProperty Property
        {
            get
            {
                if (parent.MasterIndex < 0 || parent.MasterIndex >= SystemResources.Frame.ImageStore.NumberOfImageStoreOutput)
                    return null;
                return selectProperty(SystemResources.Frame.ImageStore.ImageStoreOutputList[parent.MasterIndex]);
            }
        }

        public override void SetValue(string value)
        {
            IProperty prop = Property;
            if (prop == null)
                return;

            // A null or empty entry resets the field to the default of uint instead of parsing it.
            if (string.IsNullOrEmpty(value))
                prop.SetDefaultProperty(typeof(uint));
            else
                prop.Property = GetTimeCodeFromString(value, Convert.ToInt32(PageHelper.GetVideoFrameRate()), PageHelper.IsVideoFrameRateSlowProgressive());
        }

        public override void UpdateValue()
        {
            IProperty prop = Property;
            if (prop != null && prop.Property != null)
            {
                // Turns the stored field count into display text using the frame rate and both
                // progressive flags. No output or a null value leaves TimeCode unchanged.
                TimeCode = GetCurrTimeCodeDisplay(Convert.ToInt32(prop.Property), Convert.ToInt32(PageHelper.GetVideoFrameRate()),
                                                  PageHelper.IsVideoFrameRateProgressive(), PageHelper.IsVideoFrameRateSlowProgressive());
            }
        }
    }

    /// <summary>
    /// A play speed of the selected output; the entry is stored in the property's own type.
    /// </summary>
    public class OutputVarSpeedModel : VarSpeedBaseModel
    {
        private readonly ImageStore_ViewModel parent;
        private readonly Func<ImageStoreOutput, IProperty> selectProperty;
        /// <summary>
        /// Empty until the first UpdateValue finds a value, so the display starts blank.
        /// </summary>
        private string value = string.Empty;

        public OutputVarSpeedModel(ImageStore_ViewModel parent, Func<ImageStoreOutput, IProperty> selectProperty)
        {
            this.parent = parent;
            this.selectProperty = selectProperty;
        }

        public string Value
        {
            get { return value; }
            // Only UpdateValue sets it, and it raises a change only when the text differs.
            private set { if (this.value != value) { this.value = value; OnPropertyChanged("Value"); } }
        }

        private IProperty Property
        {
            get
            {
                if (parent.MasterIndex < 0 || parent.MasterIndex >= SystemResources.Frame.ImageStore.NumberOfImageStoreOutput)
                    return null;
                return selectProperty(SystemResources.Frame.ImageStore.ImageStoreOutputList[parent.MasterIndex]);
            }
        }

        public override void SetValue(string value)
        {
            IProperty prop = Property;
            if (prop == null)
                return;

            // The entry keeps the type of the stored value. For example, a stored uint 100 and an
            // entry "50" give uint 50; with no stored value the entry is written as an int. A
            // non-numeric entry makes the conversion throw.
            prop.Property = prop.Property != null ? Convert.ChangeType(value, prop.Property.GetType()) : (object)Convert.ToInt32(value);
        }

        /// <summary>
        /// Not an override and not subscribed to the view, so it runs only from UpdateVarSpeed or
        /// UpdateKFTrigsMediaControl.
        /// </summary>
        public void UpdateValue()
        {
            IProperty prop = Property;
            if (prop != null && prop.Property != null)
                Value = Convert.ToString(prop.Property);
        }
    }

    /// <summary>
    /// Each of these messages is queued with the clips controller as TargetControl, and its
    /// UpdateUI calls one refresh of that controller's MenuModel. This one rebuilds or re-reads the
    /// output list.
    /// </summary>
    public class ImageControlUpdateMessage : UIUpdateMessage<ImageStore_Clips_Controller>
    {
        public override void UpdateUI()
        {
            TargetControl.MenuModel.UpdateImageControl();
        }
    }

    /// <summary>
    /// Refreshes the current timecode.
    /// </summary>
    public class ImageStoreTimeCodeDurationUpdateMessage : UIUpdateMessage<ImageStore_Clips_Controller>
    {
        public override void UpdateUI()
        {
            TargetControl.MenuModel.UpdateTimeCode();
        }
    }

    /// <summary>
    /// Refreshes the clip play speed.
    /// </summary>
    public class ImageVarSpeedStatusUpdateMessage : UIUpdateMessage<ImageStore_Clips_Controller>
    {
        public override void UpdateUI()
        {
            TargetControl.MenuModel.UpdateVarSpeed();
        }
    }

    /// <summary>
    /// Refreshes mark in, mark out and the E-mem cue.
    /// </summary>
    public class ImageStoreMarkStatusUpdateMessage : UIUpdateMessage<ImageStore_Clips_Controller>
    {
        public override void UpdateUI()
        {
            TargetControl.MenuModel.UpdateMarkStatus();
        }
    }

    /// <summary>
    /// Refreshes the key frame trigger state, the mute buttons and whether mute is allowed.
    /// </summary>
    public class ImageStoreKFTrigsUpdateMessage : UIUpdateMessage<ImageStore_Clips_Controller>
    {
        public override void UpdateUI()
        {
            TargetControl.MenuModel.UpdateKFTrigs();
        }
    }

    /// <summary>
    /// Refreshes the E-mem shuttle rate.
    /// </summary>
    public class ImageStoreKFTrigsMediaControlUpdateMessage : UIUpdateMessage<ImageStore_Clips_Controller>
    {
        public override void UpdateUI()
        {
            TargetControl.MenuModel.UpdateKFTrigsMediaControl();
        }
    }
}
