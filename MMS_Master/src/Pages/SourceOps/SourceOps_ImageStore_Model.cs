using System.Collections.ObjectModel;
using Devices;
using Devices.ImageStore;
using MMS_Master.CustomControls;
using UIShared.UIUpdate;
using UIShared.ViewModel;
using AuxSource = Devices.AuxBus.AuxSource;

namespace MMS_Master.Pages.SourceOps
{
    /// <summary>
    /// Base for on/off features: SetValue writes the device property and UpdateValue reads it back
    /// into IsChecked.
    /// </summary>
    public abstract class SourceOpsFeatureBase : ModelBase
    {
        private bool isEnabled;
        /// <summary>
        ///     This property will control widget and sub control that it have. 
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        private bool isChecked;
        /// <summary>
        ///     This property will make channel hilight(Orange). 
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        /// <summary>
        /// Assigned by each subclass constructor and used there without null checks.
        /// </summary>
        protected SourceOps_ImageStore_ViewModel parent;

        /// <summary>
        /// When user hit on Feature that have two Channel. 
        /// </summary>
        public virtual void SetValue()
        {

        }

        /// <summary>
        ///     This method will update value to display on UI. 
        /// </summary>
        public virtual void UpdateValue()
        {
            
        }
    }

    /// <summary>
    ///     Class for Set data to Key not video Property. 
    /// </summary>
    public class KeyNotVideoModel : SourceOpsFeatureBase
    {
        /// <summary>
        ///     Specify which channel that the class hold. 
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        ///     Constructor of the class. 
        /// </summary>
        /// <param name="index">
        ///     Index of the channel that class hold. 
        /// </param>
        /// <param name="parent">
        ///     Pointer that point to parent ViewModel(SourceOps_ImageStore_ViewModel). 
        /// </param>
        public KeyNotVideoModel(int index, SourceOps_ImageStore_ViewModel parent)
        {
            this.Index = index;
            this.parent = parent;
        }

        /// <summary>
        ///     Method for Set data to Property. 
        /// </summary>
        public override void SetValue()
        {
            // Toggle: writes the opposite of the current checked state. IsChecked itself is not
            // changed here; it follows on the next UpdateValue readback. Index is the input pair
            // index, not a bus index.
            SystemResources.Frame.StillStoreInputPairs[Index].IsVideoKey.Property = !IsChecked;
        }

        /// <summary>
        ///     Method for Update data from Property to display on Widget. 
        /// </summary>
        public override void UpdateValue()
        {
            // A null property means no value has been reported, so the last shown state is kept.
            if (SystemResources.Frame.StillStoreInputPairs[Index].IsVideoKey.Property != null)
            {
                IsChecked = System.Convert.ToBoolean(SystemResources.Frame.StillStoreInputPairs[Index].IsVideoKey.Property);
            }
        }
    }

    /// <summary>
    ///     Class for Set value of Split key to Imagestore property. 
    /// </summary>
    public class SplitKeyModel : SourceOpsFeatureBase
    {
        /// <summary>
        ///     This property will specify Channel that hold this class. 
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// Once true, the local IsChecked is the source of truth and UpdateValue stops reading
        /// IsXptOverride.
        /// </summary>
        private bool isLoaded = false;
        /// <summary>
        ///     Constructor of the class. 
        /// </summary>
        /// <param name="index">
        ///     Index of the channel that class hold.
        /// </param>
        /// <param name="parent">
        ///     Pointer that point to parent ViewModel(SourceOps_ImageStore_ViewModel). 
        /// </param>
        public SplitKeyModel(int index, SourceOps_ImageStore_ViewModel parent) 
        {
            this.Index = index;
            this.parent = parent;
        }

        /// <summary>
        ///     Method for Set data to Property. 
        /// </summary>
        public override void SetValue()
        {
            // Set before writing so that later UpdateValue calls never overwrite this local toggle
            // with a readback from the bus.
            isLoaded = true;
            // Toggle: the new state is the opposite of the one currently shown.
            var tempValue = !IsChecked;
            ImageStoreInputBus ImageStoreInputBus = parent.GetStillStoreInputBus(Index);
            if (ImageStoreInputBus != null)
            {
                ImageStoreInputBus.IsXptOverride.Property = tempValue;
            }
            // The checked state is updated locally at once, because UpdateValue will not read the
            // property again after loading.
            IsChecked = tempValue;
            // After set Split Key, Imagestore will produece result.
            parent.Channels.ForEach(a => a.UpdateImageStoreOutputInfor());
        }

        /// <summary>
        ///     Method for Update data from Property to display on Widget. 
        /// </summary>
        public override void UpdateValue()
        {
            // The bus is read until it first reports a value. While the bus is missing or the
            // property is null, the model stays unloaded and IsChecked keeps its state.
            if (!isLoaded)
            {
                ImageStoreInputBus ImageStoreInputBus = parent.GetStillStoreInputBus(Index);
                if (ImageStoreInputBus != null)
                {
                    if (ImageStoreInputBus.IsXptOverride.Property != null)
                    {
                        isLoaded = true;
                        IsChecked = System.Convert.ToBoolean(ImageStoreInputBus.IsXptOverride.Property);
                    }
                }
            }
        }
    }

    /// <summary>
    ///     Base class for a parameter that is used with one channel only. 
    /// </summary>
    public abstract class SourceOpsParamBase : ModelBase
    {
        private bool isEnabled;
        /// <summary>
        ///     This property will control widget and sub control that it have. 
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        private short sourceId;
        /// <summary>
        ///     This property hold all source ID pair with this channel. 
        ///     Current Limited to hold One SID. 
        /// </summary>
        public short SourceId
        {
            get { return sourceId; }
            set
            {
                if (sourceId != value)
                {
                    sourceId = value;
                    OnPropertyChanged("SourceId");
                }
            }
        }

        private bool isChecked;
        /// <summary>
        ///     This property will make channel hilight(Orange). 
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        private string value1;
        /// <summary>
        ///     This property hold value 1 that will display on UI. 
        /// </summary>
        public string Value1
        {
            get { return value1; } 
            set
            {
                if (value1 != value)
                {
                    value1 = value;
                    OnPropertyChanged("Value1");
                }
            }
        }

        private string value2;
        /// <summary>
        ///     This property hold value 2 that will display on UI. 
        /// </summary>
        public string Value2
        {
            get { return value2; }
            set
            {
                if (value2 != value)
                {
                    value2 = value;
                    OnPropertyChanged("Value2");
                }
            }
        }

        private string value3;
        /// <summary>
        ///     This property hold value 3 that will display on UI. 
        /// </summary>
        public string Value3
        {
            get { return value3; }
            set
            {
                if (value3 != value)
                {
                    value3 = value;
                    OnPropertyChanged("Value3");
                }
            }
        }

        /// <summary>
        ///     This property will display title that hold by class. 
        /// </summary>
        public string Title { get; protected set; }

        /// <summary>
        ///     This property will Name of the Device to full fill title of Channel. 
        /// </summary>
        public string DeviceName
        {
            // Read from localization on each access. Title copies it once at construction.
            get { return MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/Devices/Newton/ISInput"); }
        }

        /// <summary>
        ///     Pointer that hold parent ViewModel. 
        /// </summary>
        protected SourceOps_ImageStore_ViewModel parent;

        /// <summary>
        ///     Mehtod Abstract. This method will define in
        ///     each sub-class.
        /// </summary>
        public abstract void UpdateValue();

        /// <summary>
        ///     Method abstract. This abstract will implement
        ///     in each sub-class.
        /// </summary>
        public abstract void SetValue(short newValue);

        /// <summary>
        ///     Method OnPropertyChanged. This method will call,
        ///     when pointer(master param) in parent ViewModel change value.
        /// </summary>
        protected void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Reference comparison, so at most one subscribed param is checked at a time, and
            // every subscribed param re-evaluates on each change.
            if (e.PropertyName.Equals("MasterParam"))
            {
                // Check if this class is channel that hold by MasterParam.
                IsChecked = parent.MasterParam == this;
            }
        }
    }

    /// <summary>
    ///     Sub-Class of SourceOpsParamBase. This class will concent and take
    ///     data from Bus that it hold.  
    /// </summary>
    public class ChannelParam : SourceOpsParamBase
    {
        /// <summary>
        ///     Bus Index that hold by class. 
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        ///     Constructor of the class. 
        /// </summary>
        /// <param name="index">
        ///     specify bus index that class hold.
        /// </param>
        /// <param name="parent">
        ///     Pointer that point to parent ViewModel(SourceOps_ImageStore_ViewModel). 
        /// </param>
        public ChannelParam(int index, SourceOps_ImageStore_ViewModel parent)
        {
            this.Index = index;
            this.parent = parent;
            // 65 is the character code of 'A', so bus 0 is "A", bus 1 is "B" and bus 3 is "D". The
            // letter follows the bus index, not the panel.
            Title = string.Format("{0} {1}", DeviceName, (char) (Index + 65));
            // Keeps the highlight in step with the parent's MasterParam. The handler runs on every
            // parent property change but acts only on MasterParam.
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        /// <summary>
        ///     Method for Update data from Bus to display on Widget. 
        /// </summary>
        public override void UpdateValue()
        {
            // A missing bus or a null source leaves every displayed value unchanged.
            ImageStoreInputBus ImageStoreInputBus = parent.GetStillStoreInputBus(Index);
            if (ImageStoreInputBus != null)
            {
                if (ImageStoreInputBus.BusSourceFront.Property != null)
                {
                    SourceId = System.Convert.ToInt16(ImageStoreInputBus.BusSourceFront.Property);
                    SourceItem logicalsource = null;
                    // Linear scan. When IDs repeat, the last match wins; with no match, Value1
                    // keeps the previous name.
                    for (int i = 0; i < parent.LogicalSourceListModel.Count; i++)
                    {
                        if (parent.LogicalSourceListModel[i].ID == SourceId)
                        {
                            logicalsource = parent.LogicalSourceListModel[i];
                        }
                    }

                    if (logicalsource != null)
                    {
                        Value1 = logicalsource.Name;
                    }

                    // IsChecked is true only when this is the parent's MasterParam, so this pushes
                    // this channel's source to LogicalID.
                    if (this.IsChecked)
                    {
                        parent.LogicalID = parent.MasterParam.SourceId;
                    }
                }
            }
        }

        /// <summary>
        ///     Method for Set data to Property. 
        /// </summary>
        public override void SetValue(short newValue)
        {
            // SourceId is not updated here; the display changes when UpdateValue reads the bus
            // back.
            ImageStoreInputBus ImageStoreInputBus = parent.GetStillStoreInputBus(Index);
            if (ImageStoreInputBus != null)
            {
                ImageStoreInputBus.BusSourceFront.Property = newValue;
            }
        }
    }

    /// <summary>
    ///     Class for control Left Panel(Key, A, S) that data will derive from ImageStore.Input.
    /// </summary>
    public class ChannelPanelModel : ModelBase
    {
        /// <summary>
        ///     Pointer that hold parent ViewModel. 
        /// </summary>
        protected SourceOps_ImageStore_ViewModel parent;

        /// <summary>
        ///     This property will specify Channel that hold this class. 
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        ///     Text that class hold. 
        /// </summary>
        public string Text { get; private set; }

        /// <summary>
        ///     Constructor of the Class. 
        /// </summary>
        /// <param name="index">
        ///     Index that class hold representing with ImageStore.Input.
        /// </param>
        /// <param name="text">
        ///     Text that class hold, usuall did not change. 
        /// </param>
        /// <param name="parent">
        ///     Pointer that point to parent ViewModel(SourceOps_ImageStore_ViewModel). 
        /// </param>
        public ChannelPanelModel(int index, string text, SourceOps_ImageStore_ViewModel parent)
        {
            this.Text = text;
            this.Index = index;
            this.parent = parent;
            Init();
        }

        private bool isPaired;
        /// <summary>
        ///     This property will hold Pair status that channel hold. 
        /// </summary>
        public bool IsPaired
        {
            get { return isPaired; }
            set
            {
                if (isPaired != value)
                {
                    isPaired = value;
                    OnPropertyChanged("IsPaired");
                }
            }
        }

        private bool isAcquired;
        /// <summary>
        ///     This property will hold Acquired status that channel have. 
        /// </summary>
        public bool IsAcquired
        {
            get { return isAcquired; }
            set
            {
                if (isAcquired != value)
                {
                    isAcquired = value;
                    OnPropertyChanged("IsAcquired");
                }
            }
        }

        /// <summary>
        ///     This property will hold Split Key feature. 
        /// </summary>
        public SplitKeyModel Split { get; private set;  }

        /// <summary>
        ///     This property will hold Key not Video feature. 
        /// </summary>
        public KeyNotVideoModel KeyNotVideo { get; private set; }

        /// <summary>
        ///     This property will hold Channel A. 
        /// </summary>
        public ChannelParam Channel1 { get; private set; }

        /// <summary>
        ///     This property will hold Channel B. 
        /// </summary>
        public ChannelParam Channel2 { get; private set; }

        /// <summary>
        ///     Initialize Parameter of class. 
        /// </summary>
        private void Init()
        {
            // Each panel owns two input buses: panel n uses buses 2n and 2n+1. Example: panel 1
            // holds buses 2 and 3.
            Channel1 = new ChannelParam(Index * 2, parent);
            Channel2 = new ChannelParam(Index * 2 + 1, parent);
            // Split key acts on the second bus of the pair, the same bus as Channel2. KeyNotVideo
            // is indexed by panel (pair), not by bus.
            Split = new SplitKeyModel(Index * 2 + 1, parent);
            KeyNotVideo = new KeyNotVideoModel(Index, parent);
        }

        /// <summary>
        ///     Method for Update Data from ImageStore.Output to display on Left Panel(Key, A, B). 
        /// </summary>
        public void UpdateImageStoreOutputInfor()
        {
            // An empty list means the inputs are not populated yet, so nothing is refreshed. A
            // non-empty list is assumed to cover this Index, and the output list is assumed to
            // cover Index * 2.
            if (SystemResources.Frame.ImageStore.ImageStoreInputList.Count > 0)
            {
                IsAcquired = SystemResources.Frame.ImageStore.ImageStoreInputList[Index].IsInputAcquired;

                // The output entry of the pair's first bus holds the pairing mode. Example: panel
                // 1 reads output 2.
                var videoKeyMode = SystemResources.Frame.ImageStore.ImageStoreOutputList[Index * 2].VideoKeyMode;
                if (videoKeyMode.Property != null)
                {
                    IsPaired = System.Convert.ToBoolean(videoKeyMode.Property);
                    // Channel B is enabled only when the input is acquired and either the pair is
                    // unpaired or split key is on. Example: acquired, paired and split off gives a
                    // disabled B channel. This is recomputed only when VideoKeyMode has a value.
                    Channel2.IsEnabled = IsAcquired && (!IsPaired || Split.IsChecked);
                }
            }
        }

        /// <summary>
        ///     Method for Update Data from ImageStore.Input -> ImageStore.InputPair to
        ///     display on Widget on left Panel.
        /// </summary>
        public void UpdateImageStoreInputPair()
        {
            // The pair state is refreshed first, then the buses.
            KeyNotVideo.UpdateValue();
            UpdateImageStoreBus();
        }

        /// <summary>
        ///     Method for Update Data from ImageStore.Input -> ImageStore.InputBus to
        ///     display on Widget on left Panel.
        /// </summary>
        public void UpdateImageStoreBus()
        {
            // Split must be refreshed before Channel B availability is recomputed, because that
            // rule reads Split.IsChecked. IsAcquired and IsPaired come from the last output
            // refresh.
            Channel1.UpdateValue();
            Channel2.UpdateValue();
            Split.UpdateValue();
            // Split will effect Channel B availability. 
            Channel2.IsEnabled = IsAcquired && (!IsPaired || Split.IsChecked);
        }
    }

    /// <summary>
    ///     Sub-Class of SourceOpsParamBase. This class will concent and take
    ///     data from Bus that it hold. 
    /// </summary>
    public class AuxChannelParamModel : SourceOpsParamBase
    {
        /// <summary>
        ///     This property will specify bus that class hold
        ///     representing to AuxBus.Source. 
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        ///     Constructor of the class. 
        /// </summary>
        /// <param name="index">
        ///     Index that class hold representing to AuxBus.Source.
        /// </param>
        /// <param name="parent">
        ///     Pointer that point to parent ViewModel(SourceOps_ImageStore_ViewModel)
        /// </param>
        public AuxChannelParamModel(int index, SourceOps_ImageStore_ViewModel parent)
        {
            this.Index = index;
            this.parent = parent;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        /// <summary>
        ///     Method for Update data from Property to display on Widget. 
        /// </summary>
        public override void UpdateValue()
        {
            // Index must be within AuxBus.Sources.
            AuxSource auxSource = SystemResources.Frame.AuxBus.Sources[Index];
            // Get data from Property.
            Value1 = auxSource.AuxName.Property as string;

            // A null Near leaves SourceId, IsEnabled and Value2 unchanged.
            if (auxSource.Near.Property != null)
            {
                SourceId = System.Convert.ToInt16(auxSource.Near.Property);
                // Source 0 means no source. The channel is disabled and Value2 keeps whatever name
                // it last showed.
                IsEnabled = SourceId != 0;
                if (IsEnabled)
                {
                    SourceItem logicalsource = null;
                    for (int i = 0; i < parent.LogicalSourceListModel.Count; i++)
                    {
                        if (parent.LogicalSourceListModel[i].ID == SourceId)
                        {
                            logicalsource = parent.LogicalSourceListModel[i];
                        }
                    }

                    if (logicalsource != null)
                    {
                        Value2 = logicalsource.Name;
                    }
                }

                // IsChecked is true only when this is the parent's MasterParam, so this copies
                // this channel's own source to LogicalID.
                if (this.IsChecked)
                {
                    parent.LogicalID = parent.MasterParam.SourceId;
                }
                
            }

            string type = auxSource.AuxBusType;
            // Only type "A" shows a color mode; every other type shows "---". The mixed case is
            // tested before RGB and YUV so that it is not reported as one of them, and each early
            // return skips everything below it.
            if (type.Equals("A"))
            {
                // Get State that it.
                var yuv = parent.GetBooleanFromProperty(auxSource.AuxYUVOnState);
                // Any one of red, blue or green being on counts as RGB.
                var rgb = parent.GetBooleanFromProperty(auxSource.AuxRedOnState) ||
                    parent.GetBooleanFromProperty(auxSource.AuxBlueOnState) ||
                    parent.GetBooleanFromProperty(auxSource.AuxGreenOnState);

                // In case, in AUX that have YUV and RGB on.
                if(yuv && rgb)
                {
                    Value3 = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/YUVRGB").InnerText;
                    return;
                }

                // In case, in AUX that have RGB Only. 
                if (rgb)
                {
                    Value3 = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/RGB").InnerText;
                    return;
                }

                // In case, in AUX that have YUV only. 
                if (yuv)
                {
                    Value3 = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/YUV").InnerText;
                    return;
                }

                // Neither YUV nor any RGB component is on.
                Value3 = "---";
            }
            else
            {
                // AuxBusType Key & Video 
                Value3 = "---";
            }
        }

        /// <summary>
        ///     Method for Set data to Property. 
        /// </summary>
        public override void SetValue(short newValue)
        {
            // Display follows only after UpdateValue reads Near back.
            SystemResources.Frame.AuxBus.Sources[Index].Near.Property = newValue;
        }
    }

    /// <summary>
    ///     Class for Aux Key. 
    /// </summary>
    public class BBusKeyModel : SourceOpsFeatureBase
    {
        /// <summary>
        ///     This property hold data for display or hide on Widget. 
        /// </summary>
        private System.Windows.Visibility visibility;
        /// <summary>
        /// Collapsed for aux type "A" and visible for every other type; set on each UpdateValue.
        /// </summary>
        public System.Windows.Visibility Visibility
        {
            get { return visibility; }
            set
            {
                if (visibility != value)
                {
                    visibility = value;
                    OnPropertyChanged("Visibility");
                }
            }
        }

        /// <summary>
        ///     Specify Bus that class hold. 
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        ///     Constructor of the class. 
        /// </summary>
        /// <param name="index">
        ///     Index represent imageStore.Input.
        /// </param>
        /// <param name="parent">
        ///     Pointer that point to parent ViewModel(SourceOps_ImageStore_ViewModel). 
        /// </param>
        public BBusKeyModel(int index, SourceOps_ImageStore_ViewModel parent)
        {
            this.Index = index;
            this.parent = parent;
        }

        /// <summary>
        ///     Method for Set data to Property. 
        /// </summary>
        public override void SetValue()
        {
            // Toggle write; IsChecked follows on the next UpdateValue readback.
            SystemResources.Frame.AuxBus.Sources[Index].AuxBusIsVideoKey.Property = !IsChecked;
        }

        /// <summary>
        ///     Method for Update data from Property to display on Widget. 
        /// </summary>
        public override void UpdateValue()
        {
            // Hide this widget when AUX Type is A.
            Visibility = SystemResources.Frame.AuxBus.Sources[Index].AuxBusType == "A" ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
            // A null property keeps the last checked state.
            if(SystemResources.Frame.AuxBus.Sources[Index].AuxBusIsVideoKey.Property != null)
            {
                IsChecked = System.Convert.ToBoolean(SystemResources.Frame.AuxBus.Sources[Index].AuxBusIsVideoKey.Property);
            }
        }
    }

    /// <summary>
    ///     Class for control Right Panel(Key, A, S) that data will derive from AuxBus.Source.
    /// </summary>
    public class AuxPanelModel : ModelBase
    {
        /// <summary>
        ///     Pointer that hold parent ViewModel. 
        /// </summary>
        protected SourceOps_ImageStore_ViewModel parent;

        private string text;
        /// <summary>
        ///     This property will hold text that display on UI. 
        /// </summary>
        public string Text
        {
            get { return text; }
            set
            {
                if (text != value)
                {
                    text = value;
                    OnPropertyChanged("Text");
                }
            }
        }

        private bool isPaired;
        /// <summary>
        ///     This property will hold Pair status that channel hold. 
        /// </summary>
        public bool IsPaired
        {
            get { return isPaired; }
            set
            {
                if (isPaired != value)
                {
                    isPaired = value;
                    OnPropertyChanged("IsPaired");
                }
            }
        }

        /// <summary>
        ///     This property will hold upper bracket visibility status. 
        /// </summary>
        private bool isUpperBracketShow;
        public bool IsUpperBracketShow
        {
            get { return isUpperBracketShow; }
            set
            {
                if (isUpperBracketShow != value)
                {
                    isUpperBracketShow = value;
                    OnPropertyChanged("IsUpperBracketShow");
                }
            }
        }

        /// <summary>
        ///     This property will hold lower bracket visibility status. 
        /// </summary>
        private bool isLowerBracketShow;
        public bool IsLowerBracketShow
        {
            get { return isLowerBracketShow; }
            set
            {
                if (isLowerBracketShow != value)
                {
                    isLowerBracketShow = value;
                    OnPropertyChanged("IsLowerBracketShow");
                }
            }
        }

        private System.Windows.Visibility visibility;
        /// <summary>
        ///     This property will hold visibility status of model. 
        ///     When clipstore OUT have been map, visibility will display. 
        /// </summary>
        public System.Windows.Visibility Visibility
        {
            get { return visibility; }
            set
            {
                if (visibility != value)
                {
                    visibility = value;
                    OnPropertyChanged("Visibility");
                }
            }
        }

        /// <summary>
        ///     Bus Index that represent AuxBus.Source. 
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        ///     Represent AUX index. 
        /// </summary>
        public int AuxID { get; private set; }

        /// <summary>
        ///     This property will hold Aux Key feature. 
        /// </summary>
        public BBusKeyModel BusKey { get; private set; }

        /// <summary>
        ///     This property will hold Aux A,b,Key,Video feature. 
        /// </summary>
        public AuxChannelParamModel AuxChannel { get; private set; }

        /// <summary>
        ///     Constructor of the class.
        /// </summary>
        /// <param name="index">
        ///     Specify Bus index. Representing with AuxBus.Source.
        /// </param>
        /// <param name="auxId">
        ///     Specify AUX index. 
        /// </param>
        /// <param name="parent">
        ///     Pointer that point to parent ViewModel(SourceOps_ImageStore_ViewModel)
        /// </param>
        public AuxPanelModel(int index, int auxId, SourceOps_ImageStore_ViewModel parent)
        {
            // BusKey and AuxChannel share the bus index. AuxID is a separate 1-based aux number,
            // used as AuxID - 1.
            this.AuxID = auxId;
            this.Index = index;
            this.parent = parent;
            BusKey = new BBusKeyModel(index, parent);
            AuxChannel = new AuxChannelParamModel(index, parent);
        }

        /// <summary>
        ///     Method for update data from Bus to display on Widget. 
        /// </summary>
        public void UpdateValue()
        {
            // Must run before UpdatePanelVisibility, which reads the IsPaired value set here.
            AuxSource sourceBus = SystemResources.Frame.AuxBus.Sources[Index];
            string type = sourceBus.AuxBusType;
            IsPaired = parent.GetBooleanFromProperty(sourceBus.AuxBusIsPair);
            // Example: name "1", type "A" and paired gives "1A". Every other case shows the name
            // alone.
            Text = string.Format("{0}{1}", sourceBus.Name, (type.Equals("A") && IsPaired) ? "A" : string.Empty);

            // A paired "A" bus shows the upper bracket and any other paired type shows the lower
            // one. Unpaired shows neither, and the two are never shown together.
            IsLowerBracketShow = IsPaired && (type != "A");
            IsUpperBracketShow = IsPaired && (type == "A");

            BusKey.UpdateValue(); // Update data value to Aux Key. 
            AuxChannel.UpdateValue(); // Update Data value to Aux "A, B, Key, Video". 
        }

        /// <summary>
        ///     Method for control visibility on Widget that associate with Bus. 
        /// </summary>
        public void UpdatePanelVisibility()
        {
            // If WhatSuiteAmI is null, the suite index is never used, isMapped stays false and the
            // panel is collapsed.
            int SuiteIndex = 0;
            // Represent AuxBus.CS.OUT to msp 
            bool isMapped = false;
            if(SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property != null)
            {
                SuiteIndex = System.Convert.ToInt32(SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property);

                // Get Value from Property.
                ObservableCollection<AuxBusClipStoreChannel[]> auxClipStoreChannel = SystemResources.Frame.AuxClipStoreChannel[SuiteIndex];

                // Check that clipstore is set to AUX OUT or not.
                foreach (var clipStoreChannels in auxClipStoreChannel[AuxID-1])
                {
                    // AuxID is 1-based. The aux counts as mapped when any of its clip store
                    // channels reports a link value of 1; other values and null entries are
                    // ignored.
                    if (clipStoreChannels.AuxClipStoreSelect.Property != null)
                    {
                        // Get link status from Property
                        ushort linkValue = System.Convert.ToUInt16(clipStoreChannels.AuxClipStoreSelect.Property);
                        if (linkValue == 1) // Linked.
                        {
                            isMapped = true;
                            break;
                        }
                    }
                }
            }

            // Variable for check status of hide AUX 1B Store-SRC 3 H BRKT Rear
            // In case that Aux 1 B channel not map to Storesrc 3 H Bkt Rear.
            bool isAcknowledgeAuxBus = true;
            AuxSource sourceBus = SystemResources.Frame.AuxBus.Sources[Index];
            string type = sourceBus.AuxBusType;
            // Check type AUX is Key Or Video only key will effect to visibility. 
            if (type == "BKey" || type == "BVideo")
            {
                var isKeyVideo = parent.GetBooleanFromProperty(sourceBus.AuxBusIsVideoKey);
                // BKey stays visible only when paired with video key on, and BVideo only when
                // paired with video key off. Other types depend on the mapping alone.
                if(!IsPaired || (type == "BKey" && !isKeyVideo) || (type == "BVideo" && isKeyVideo))
                {
                    isAcknowledgeAuxBus = false; // If Channel is Key or Video .
                }
            }

            // If AUX is map and not condition AUX 1B. visibility will display. 
            Visibility = (isAcknowledgeAuxBus && isMapped) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }
    }

    /// <summary>
    /// Each method returns a new message bound to the given control. The message's UpdateUI calls
    /// the matching ViewModel refresh.
    /// </summary>
    public class SourceOpsImageStoreUpdateUIMessageFactory
    {
        public UIUpdateMessage CreateUpdateLogicalSourceListMessage(SourceOps_ImageStore control, int index)
        {
            UpdateLogicalSourceListMessage updateMessage = new UpdateLogicalSourceListMessage
            {
                TargetControl = control,
                EngSrcIndex = index
            };

            return updateMessage;
        }

        public UIUpdateMessage CreateUpdateImageStorePropertyChangedMessage(SourceOps_ImageStore control)
        {
            UpdateImageStoreOuputUpdateMessage updateMessage = new UpdateImageStoreOuputUpdateMessage
            {
                TargetControl = control
            };

            return updateMessage;
        }

        public UIUpdateMessage CreateUpdateImageStoreInputPropertyChangedMessage(SourceOps_ImageStore control)
        {
            UpdateImageStoreInputUpdateMessage updateMessage = new UpdateImageStoreInputUpdateMessage
            {
                TargetControl = control
            };

            return updateMessage;
        }

        public UIUpdateMessage CreateImageStoreInputBusUpdateMessage(SourceOps_ImageStore control)
        {
            UpdateImageStoreInputBusMessage updateMessage = new UpdateImageStoreInputBusMessage
            {
                TargetControl = control 
            };

            return updateMessage;
        }

        public UIUpdateMessage CreateAuxBusSourceUpdateMessage(SourceOps_ImageStore control)
        {
            UpdateAuxBusSourcePropertyMessage updateMessage = new UpdateAuxBusSourcePropertyMessage
            {
                TargetControl = control 
            };

            return updateMessage;
        }

        public UIUpdateMessage CreateAuxBusChannelVisibilityUpdateMessage(SourceOps_ImageStore control)
        {
            UpdateAuxBusChannelVisibilityMessage updateMessage = new UpdateAuxBusChannelVisibilityMessage
            {
                TargetControl = control
            };

            return updateMessage;
        }
    }

    /// <summary>
    /// EngSrcIndex takes part only in the hash; UpdateUI refreshes the whole logical source list
    /// whatever its value.
    /// </summary>
    public class UpdateLogicalSourceListMessage : UIUpdateMessage<SourceOps_ImageStore>
    {
        public int EngSrcIndex { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateLogicalSource();
        }

        public override int GetHashCode()
        {
            // Mixes EngSrcIndex into the base hash so the index is part of the message's hash
            // value.
            return base.GetHashCode() ^ EngSrcIndex.GetHashCode();
        }
    }

    public class UpdateImageStoreOuputUpdateMessage : UIUpdateMessage<SourceOps_ImageStore>
    {
        public override void UpdateUI()
        {
           TargetControl.ViewModel.UpdateImageStoreOutputInfor();
        }
    }

    public class UpdateImageStoreInputUpdateMessage : UIUpdateMessage<SourceOps_ImageStore>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateImageStoreInputPairInfor();
        }
    }

    public class UpdateImageStoreInputBusMessage : UIUpdateMessage<SourceOps_ImageStore>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateImageStoreBusInfor();
        }
    }

    public class UpdateAuxBusSourcePropertyMessage : UIUpdateMessage<SourceOps_ImageStore>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateAuxBusSource();
        }
    }

    public class UpdateAuxBusChannelVisibilityMessage : UIUpdateMessage<SourceOps_ImageStore>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateAuxBusChannelVisibility();
        }
    }
}
