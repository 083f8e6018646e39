using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Devices;
using Devices.ImageStore;
using MMS_Master.CustomControls;
using SharedEnums;
using UIShared.ViewModel;

namespace MMS_Master.Pages.ImageStore.Image
{
    /// <summary>
    /// The image store view every area of the image store page shares: which output is selected
    /// (MasterIndex), the image it shows (ClipID), the outputs, the images of the store, the
    /// logical sources and the input state of the selected channel.
    /// </summary>
    public class ImageStore_ViewModel : StillStoreBaseAreaViewModel
    {
        private int masterIndex;
        private uint clipID;
        private int masterInputIndex = -1;
        private bool isRecording;
        private bool isUpdateInputSource;
        private bool isInputAcquired;
        private bool isIncludeStills = true;
        private bool isIncludeClips = true;
        private ThumbnailView thumbnailView = ThumbnailView.Medium;

        public ImageStore_ViewModel()
        {
            ImageStoreView = this;
            KnobControls = new MMS_Knob_Control[4];

            ClipList = new List<ClipThumbnailModel>();
            ImageStoreOutputList = new List<ImageStoreOuputModel>();
            LogicalSourceList = new List<LogicalSourceModel>();

            InputSource = new InputSourceModel(this);
            RecordElements = new RecordElementsModel(this);
            RecordControl = new RecordControlModel(this);
            KnobPanel = new ImageStoreKnobPanelModel(this);
            ViewerControl = new ViewerControllerModel(this);
        }

        #region Area

        public override string Name
        {
            get { return string.Empty; }
        }

        public override ImageStoreArea AreaType
        {
            get { return ImageStoreArea.None; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The selected image store output (channel).
        /// </summary>
        public int MasterIndex
        {
            get { return masterIndex; }
            set { if (masterIndex != value) { masterIndex = value; OnPropertyChanged("MasterIndex"); } }
        }

        /// <summary>
        /// The image selected in the viewer.
        /// </summary>
        public uint ClipID
        {
            get { return clipID; }
            set { if (clipID != value) { clipID = value; OnPropertyChanged("ClipID"); } }
        }

        /// <summary>
        /// The input the selected output records from.
        /// </summary>
        public int MasterInputIndex
        {
            get { return masterInputIndex; }
            set { if (masterInputIndex != value) { masterInputIndex = value; OnPropertyChanged("MasterInputIndex"); } }
        }

        public bool IsRecording
        {
            get { return isRecording; }
            set { if (isRecording != value) { isRecording = value; OnPropertyChanged("IsRecording"); } }
        }

        /// <summary>
        /// Raised by the input source button; the viewer then shows the source list.
        /// </summary>
        public bool IsUpdateInputSource
        {
            get { return isUpdateInputSource; }
            set { isUpdateInputSource = value; OnPropertyChanged("IsUpdateInputSource"); }
        }

        public bool IsInputAcquired
        {
            get { return isInputAcquired; }
            set { if (isInputAcquired != value) { isInputAcquired = value; OnPropertyChanged("IsInputAcquired"); } }
        }

        public bool IsIncludeStills
        {
            get { return isIncludeStills; }
            set { if (isIncludeStills != value) { isIncludeStills = value; OnPropertyChanged("IsIncludeStills"); } }
        }

        public bool IsIncludeClips
        {
            get { return isIncludeClips; }
            set { if (isIncludeClips != value) { isIncludeClips = value; OnPropertyChanged("IsIncludeClips"); } }
        }

        public ThumbnailView ThumbnailView
        {
            get { return thumbnailView; }
            set { if (thumbnailView != value) { thumbnailView = value; OnPropertyChanged("ThumbnailView"); } }
        }

        public List<ClipThumbnailModel> ClipList { get; private set; }
        public List<ImageStoreOuputModel> ImageStoreOutputList { get; private set; }
        public List<LogicalSourceModel> LogicalSourceList { get; private set; }

        public InputSourceModel InputSource { get; private set; }
        public RecordElementsModel RecordElements { get; private set; }
        public RecordControlModel RecordControl { get; private set; }
        public ImageStoreKnobPanelModel KnobPanel { get; private set; }
        public ViewerControllerModel ViewerControl { get; private set; }

        #endregion

        #region Updates

        /// <summary>
        /// Re-reads everything the viewer shows.
        /// </summary>
        public void UpdateUI(bool isStillTab)
        {
            UpdateImageStoreOuputList();
            UpdateImageStoreInputList();
            UpdateImageIDSelection();
            InputSource.UpdateValue();
        }

        /// <summary>
        /// One model per image of the store, in ID order, with the selected one checked.
        /// </summary>
        public void UpdateImageList()
        {
            List<ClipThumbnailModel> clips = new List<ClipThumbnailModel>();
            foreach (ImageListItem item in SystemResources.Frame.ImageStore.ImageList.ItemList.OrderBy(a => a.ImageID))
            {
                ClipThumbnailModel clip = ClipList.Find(a => a.ImageID == item.ImageID) ?? new ClipThumbnailModel(item.ImageID, this);
                clip.ImageName = item.ImageName;
                clip.ItemHandle = item.ItemHandle;
                clip.ClipLength = item.ClipLength;
                clip.MarkThumb = item.MarkThumb;
                clip.UpdateDurationText(item.ClipLength, item.ImageLineRate);
                clip.UpdateImageComponentIcon(item.ImageComponents);
                clip.IsChecked = clip.ImageID == ClipID;
                if (clip.ThumbnailUrl != item.ThumbnailUrl)
                    clip.ThumbnailUrl = item.ThumbnailUrl;
                clips.Add(clip);
            }
            ClipList = clips;
            OnPropertyChanged("ClipList");
        }

        /// <summary>
        /// One model per image store output, each refreshed from its device.
        /// </summary>
        public void UpdateImageStoreOuputList()
        {
            int count = SystemResources.Frame.ImageStore.NumberOfImageStoreOutput;
            if (ImageStoreOutputList.Count != count)
            {
                ImageStoreOutputList = Enumerable.Range(0, count).Select(i => new ImageStoreOuputModel(i, this) { IsChecked = i == MasterIndex }).ToList();
                OnPropertyChanged("ImageStoreOutputList");
            }

            foreach (ImageStoreOuputModel output in ImageStoreOutputList)
            {
                output.UpdateChannelEnablity();
                output.UpdateChannelInput();
                output.UpdateMutedProperty();
                output.UpdateProgramBorder();
                output.UpdateThumbnailDisplay();
            }
        }

        public void UpdateImageStoreInputList()
        {
            UpdateInputAvailability();
            UpdateRecordElement();
        }

        /// <summary>
        /// The viewer follows the image the selected output shows.
        /// </summary>
        public void UpdateImageIDSelection()
        {
            if (MasterIndex >= 0 && MasterIndex < ImageStoreOutputList.Count)
                ClipID = ImageStoreOutputList[MasterIndex].DisplayImageID;
        }

        /// <summary>
        /// The logical sources an input can record from, by alias ID.
        /// </summary>
        public void UpdateLogicalSource()
        {
            var sources = SystemResources.Frame.ListCollection.LogicalSources.ItemList as ObservableCollection<ListSrcAliasNames.SourceDispItem>;
            if (sources == null)
                return;

            LogicalSourceList = sources.Select(a => new LogicalSourceModel(a.SourceAliasID, a.Name) { IsChecked = a.SourceAliasID == InputSource.SourceID }).ToList();
            OnPropertyChanged("LogicalSourceList");
            InputSource.UpdateValue();
        }

        /// <summary>
        /// Record state, mode and elements of the selected channel's input.
        /// </summary>
        public void UpdateRecordElement()
        {
            if (IsInputAcquired)
            {
                IProperty status = SystemResources.Frame.ImageStore.ImageStoreInputList[MasterInputIndex].RecordStatus;
                IsRecording = status.Property != null && (eRecordStatus)Enum.ToObject(typeof(eRecordStatus), status.Property) == eRecordStatus.Recording;
            }
            else
            {
                IsRecording = false;
            }
            RecordElements.UpdateValue();
            RecordControl.UpdateValue();
        }

        /// <summary>
        /// The selected output has an input to record from when its input index names one.
        /// </summary>
        public void UpdateInputAvailability()
        {
            IsInputAcquired = MasterInputIndex >= 0 && MasterInputIndex < SystemResources.Frame.ImageStore.ImageStoreInputList.Count;
        }

        /// <summary>
        /// A thumbnail click re-announces the selection, even when the same image is clicked
        /// again.
        /// </summary>
        public void TriggerOnClickChanged()
        {
            OnPropertyChanged("ClipID");
        }

        /// <summary>
        /// The next (or previous) image ID after the current one among the stills or the clips of
        /// the store; the current ID when there is none.
        /// </summary>
        public uint GetImageID(uint currentID, bool isIncrease, bool isStill)
        {
            IEnumerable<uint> ids = ClipList.Where(a => a.IsSingleFrame == isStill).Select(a => a.ImageID);
            IEnumerable<uint> candidates = isIncrease ? ids.Where(a => a > currentID).OrderBy(a => a) : ids.Where(a => a < currentID).OrderByDescending(a => a);
            return candidates.Any() ? candidates.First() : currentID;
        }

        #endregion
    }

    /// <summary>
    /// A logical source the input source list offers.
    /// </summary>
    public class LogicalSourceModel : ModelBase
    {
        private bool isChecked;

        public LogicalSourceModel(int sourceAliasID, string name)
        {
            SourceAliasID = sourceAliasID;
            Name = name;
        }

        public int SourceAliasID { get; private set; }
        public string Name { get; private set; }

        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }
    }

    /// <summary>
    /// What the selected input records: "V" for video, "K" for key, "A" for audio (e.g. "VK").
    /// </summary>
    public class RecordElementsModel : ClipFeatureModel
    {
        private string value1 = string.Empty;

        public RecordElementsModel(ImageStore_ViewModel parent)
        {
            this.parent = parent;
        }

        public string Value1
        {
            get { return value1; }
            set { if (value1 != value) { value1 = value; OnPropertyChanged("Value1"); } }
        }

        public override void UpdateValue()
        {
            if (!parent.IsInputAcquired)
            {
                Value1 = string.Empty;
                return;
            }

            ImageStoreInput input = SystemResources.Frame.ImageStore.ImageStoreInputList[parent.MasterInputIndex];
            Value1 = (IsOn(input.CaptureVideo) ? "V" : "") + (IsOn(input.CaptureKey) ? "K" : "") + (IsOn(input.CaptureAudio) ? "A" : "");
        }

        private static bool IsOn(IProperty prop)
        {
            return prop.Property != null && Convert.ToBoolean(prop.Property);
        }
    }

    /// <summary>
    /// The record mode (RecordModeTypeEnum value) of the selected input.
    /// </summary>
    public class RecordControlModel : ClipFeatureModel
    {
        private int recordModeType;

        public RecordControlModel(ImageStore_ViewModel parent)
        {
            this.parent = parent;
        }

        public int RecordModeType
        {
            get { return recordModeType; }
            set { if (recordModeType != value) { recordModeType = value; OnPropertyChanged("RecordModeType"); } }
        }

        public override void UpdateValue()
        {
            if (!parent.IsInputAcquired)
                return;

            IProperty mode = SystemResources.Frame.ImageStore.ImageStoreInputList[parent.MasterInputIndex].RecordModeType;
            if (mode.Property != null)
                RecordModeType = Convert.ToInt32(mode.Property);
        }
    }

    /// <summary>
    /// The viewer's knobs: the image knob pair and the key and audio offset knobs of the clip.
    /// </summary>
    public class ImageStoreKnobPanelModel : ModelBase
    {
        public ImageStoreKnobPanelModel(ImageStore_ViewModel parent)
        {
            ImageKnobs = new KnobBaseModel(parent) { Visibility = Visibility.Visible };
            KeyOffset = new KeyOffsetKnobModel(parent);
            AudioOffset = new AudioOffsetKnobModel(parent);
        }

        public KnobBaseModel ImageKnobs { get; private set; }
        public KnobBaseModel KeyOffset { get; private set; }
        public KnobBaseModel AudioOffset { get; private set; }
    }
}
