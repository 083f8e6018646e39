using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using UIShared.ViewModel;
using Devices;

namespace MMS_Master.Models.Device
{
    /// <summary>
    /// One graphics device (1 to 4): its four sets and four GPIs, which of them is the point of
    /// use (SetPOU, GpiPOU, 0-based), whether the page has it selected (IsChecked) and whether it
    /// is configured, that is whether the matching graphics device of the frame is enabled, kept
    /// current while subscribed.
    /// </summary>
    public class GfxDeviceModel : ModelBase
    {
        private const int NumberOfSets = 4;
        private const int NumberOfGpis = 4;

        private bool _isChecked;
        private bool _isConfigured;
        private INotifyPropertyChanged _enableProperty;

        public GfxDeviceModel(int index)
        {
            Index = index;
            // The device's own DID; its sets and GPIs carry their number above it.
            DID = CPLHelper.DIDEncoder((int)SharedEnums.EncodingType.GFX_DEVICE_TERADEK, 0, 0, 0, index, 2);
            Sets = new ObservableCollection<GfxSetModel>();
            GpiGroup = new ObservableCollection<GpiModel>();
            for (int i = 1; i <= NumberOfSets; i++)
                Sets.Add(new GfxSetModel(i, index));
            for (int i = 1; i <= NumberOfGpis; i++)
                GpiGroup.Add(new GpiModel(i, index));
        }

        public int Index { get; set; }
        public SharedEnums.E_DID DID { get; set; }
        public ObservableCollection<GfxSetModel> Sets { get; private set; }
        public ObservableCollection<GpiModel> GpiGroup { get; private set; }
        public int SetPOU { get; set; }
        public int GpiPOU { get; set; }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked == value) return;
                _isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }

        public bool IsConfigured
        {
            get { return _isConfigured; }
            set
            {
                if (_isConfigured == value) return;
                _isConfigured = value;
                OnPropertyChanged("IsConfigured");
            }
        }

        public void Subscribe()
        {
            Unsubscribe();
            IProperty enable = GetEnableProperty();
            _enableProperty = enable as INotifyPropertyChanged;
            if (_enableProperty != null)
                _enableProperty.PropertyChanged += OnEnableChanged;
            UpdateIsConfigured(enable);
        }

        public void Unsubscribe()
        {
            if (_enableProperty == null) return;
            _enableProperty.PropertyChanged -= OnEnableChanged;
            _enableProperty = null;
        }

        private void OnEnableChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateIsConfigured(sender as IProperty);
        }

        private void UpdateIsConfigured(IProperty enable)
        {
            IsConfigured = enable != null && enable.Property != null && Convert.ToBoolean(enable.Property);
        }

        /// <summary>
        /// The Enable parameter of the frame's graphics device with this index; null when the frame
        /// has none.
        /// </summary>
        private IProperty GetEnableProperty()
        {
            if (SystemResources.Frame.ExternalDevices == null) return null;
            int graphicNumber = 0;
            foreach (ExternalDevice device in SystemResources.Frame.ExternalDevices)
            {
                if (device is GraphicDevice && ++graphicNumber == Index)
                    return device.Extra == null ? null : device.Extra.Enable;
            }
            return null;
        }
    }
}
