using System.ComponentModel;
using System.Windows;
using Devices;
using UIShared.ViewModel;

namespace MMS_Master.Pages.ImageStore.Image
{
    /// <summary>
    /// One button of the image store pages: its state (IsChecked, IsEnabled), SetValue for a press
    /// and UpdateValue to re-read the device. Both do nothing unless a model overrides them.
    /// </summary>
    public abstract class FeatureBaseModel : ModelBase
    {
        private bool isChecked;
        private bool isEnabled = true;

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

        public virtual void SetValue()
        {
        }

        public virtual void UpdateValue()
        {
        }
    }

    /// <summary>
    /// A feature of the image store output or input that the shared image store view has
    /// selected (MasterIndex). A new selection or clip re-reads the device.
    /// </summary>
    public abstract class FeatureModel<TParent> : FeatureBaseModel where TParent : ImageStoreBaseAreaViewModel
    {
        protected TParent parent;

        private ImageStore_ViewModel View
        {
            get { return parent.ImageStoreView; }
        }

        /// <summary>
        /// The selected index is one of the image store outputs (0 to NumberOfImageStoreOutput - 1).
        /// </summary>
        protected bool IsValidImageStoreOuput
        {
            get { return View.MasterIndex >= 0 && View.MasterIndex < SystemResources.Frame.ImageStore.NumberOfImageStoreOutput; }
        }

        /// <summary>
        /// The selected index is one of the image store inputs.
        /// </summary>
        protected bool IsValidImageStoreInput
        {
            get { return View.MasterIndex >= 0 && View.MasterIndex < SystemResources.Frame.ImageStore.ImageStoreInputList.Count; }
        }

        protected void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "MasterIndex" || e.PropertyName == "ClipID")
                UpdateValue();
        }
    }

    /// <summary>
    /// A feature of the stills area.
    /// </summary>
    public abstract class ImageFeatureModel : FeatureModel<EnchiladaStills.ImageStore_ImageStill_ViewModel>
    {
    }

    /// <summary>
    /// A feature that works on the image store view itself.
    /// </summary>
    public abstract class ClipFeatureModel : FeatureModel<ImageStore_ViewModel>
    {
    }

    /// <summary>
    /// One knob of the image store knob panel: the device property it turns and its range.
    /// </summary>
    public class KnobBaseModel : ModelBase
    {
        private string title;
        private double interval = 1;
        private double valueMax;
        private double valueMin;
        private Visibility visibility = Visibility.Collapsed;
        private IProperty prop;
        private object knobValue;
        private bool isEnabled = true;

        public KnobBaseModel()
        {
        }

        public KnobBaseModel(ImageStore_ViewModel imageStoreView)
        {
            ImageStoreView = imageStoreView;
        }

        public ImageStore_ViewModel ImageStoreView { get; private set; }

        public string Title
        {
            get { return title; }
            set { if (title != value) { title = value; OnPropertyChanged("Title"); } }
        }

        public double Interval
        {
            get { return interval; }
            set { if (interval != value) { interval = value; OnPropertyChanged("Interval"); } }
        }

        public double ValueMax
        {
            get { return valueMax; }
            set { if (valueMax != value) { valueMax = value; OnPropertyChanged("ValueMax"); } }
        }

        public double ValueMin
        {
            get { return valueMin; }
            set { if (valueMin != value) { valueMin = value; OnPropertyChanged("ValueMin"); } }
        }

        public Visibility Visibility
        {
            get { return visibility; }
            set { if (visibility != value) { visibility = value; OnPropertyChanged("Visibility"); } }
        }

        public IProperty Prop
        {
            get { return prop; }
            set { if (prop != value) { prop = value; OnPropertyChanged("Prop"); } }
        }

        public object KnobValue
        {
            get { return knobValue; }
            set { if (!Equals(knobValue, value)) { knobValue = value; OnPropertyChanged("KnobValue"); } }
        }

        public bool IsEnabled
        {
            get { return isEnabled; }
            set { if (isEnabled != value) { isEnabled = value; OnPropertyChanged("IsEnabled"); } }
        }
    }
}
