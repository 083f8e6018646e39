/*
 * Models one external device slot and exposes bindable display values for it alongside its
 * parameter accessors. The constructor derives device IDs from the slot number and creates the
 * ExternalDeviceInfo companion. It then subscribes to the global WhatSuiteAmI property and fills
 * the Renlerix flag, image, margin, name and title from the companion's values.
 * UpdateImageRenlerixValues and UpdateDeviceName can be called again later to refresh these
 * values. RemovePropertyChangedEventHandler and AddPropertyChangedEventHandler detach and reattach
 * the WhatSuiteAmI subscription.
 */
using System;
using System.ComponentModel;
using LogNut;
using SharedEnums;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows;
using Devices.CplParameters;


namespace Devices
{
    public partial class ExternalDevice : DeviceBase, IPortDevice, IPortNumDevice, IBaudParityDevice, INotifyPropertyChanged
    {
        /// <summary>
        /// Values of the device's Extra.Status as the link and gang pages read them: a device that
        /// is Active or Halted may be linked; only a connected one may be controlled.
        /// </summary>
        public enum TransmissionStatus
        {
            Not_Active = 0,
            Halted = 1,
            Active = 3
        }

        /// <summary>
        /// Holds a single value, 3, the same number as TransmissionStatus.Active.
        /// </summary>
        public enum ExternalDeviceStatus
        {
            EN_STATUS_CONNECTED = 3
        }

        // The WPF values (image, margin, brush) are held as object, so the class also loads where
        // WPF's PresentationCore/PresentationFramework are absent (the devices are built at
        // Frame.Initialize); the default margin and brush are made on first read.
        private object deviceImage;
        /// <summary>
        /// Companion object with its own device ID, read through Extra for the device type,
        /// protocol name and logical name.
        /// </summary>
        private ExternalDeviceInfo extra;
        private int myType;

        private int myID;

        private bool isRenlerix;
        /// <summary>
        /// Inclusive range of slot IDs, 29 to 32, treated as clip stores for title and image; IDs
        /// above it are image stores.
        /// </summary>
        private int startIndexCS = 29;
        private int endIndexCS = 32;

        /// <summary>
        /// The device ID is 0x40000008 plus 0x10 per slot, and the companion's is 0x3E000000 plus
        /// 0x10 per slot plus 2; for id 3 these are 0x40000038 and 0x3E000032. The type defaults to
        /// 5.
        /// </summary>
        public ExternalDevice(string Name, int id, int type = 5)
            : base(Name, (E_DID)(0x40000008 + id * 0x10), true)
        {
            try
            {
                myID = id;
                myType = type;
                this.extra = new ExternalDeviceInfo(
                string.Format("ExternalDeviceInfo {0}", id, Type),
                    (E_DID)(0x3E000000 + id * 0x10 + 2),
                    id,
                    Type
                    );

                (Frame.Instance.Surface_Global.WhatSuiteAmI as DeviceProperty).PropertyChanged += OnWhatSuiteAmIPropertyChanged;

                color = "None";

                // Runs after the companion exists, since both updates read from Extra. An
                // exception anywhere in the constructor is logged and swallowed, so the remaining
                // steps are skipped.
                UpdateImageRenlerixValues();
                UpdateDeviceName();

                // Titles by range: id 5 gives "Device 5", id 29 "ClipStore 1", id 32 "ClipStore 4"
                // and id 34 "Image Store 2".
                if (id < startIndexCS)
                {
                    this.DevTitle = "Device " + id.ToString();
                }
                else if (id > (endIndexCS))
                {
                    this.DevTitle = "Image Store " + (id - endIndexCS).ToString();
                }
                else
                {
                    this.DevTitle = "ClipStore " + (id - startIndexCS + 1).ToString();
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void UpdateImageRenlerixValues()
        {
            // Each link of the chain is checked for null; if any is missing, IsRenlerix and the
            // image keep their current values.
            if (this.Extra != null && this.Extra.ExtDevDeviceType != null && this.Extra.ExtDevDeviceType.Property != null)
            {
                // The property's text goes through Enum.Parse, which accepts a member name or a
                // number and throws for anything else, before being compared to the Renlerix type.
                this.IsRenlerix = ((eMachineDeviceType)(Enum.Parse(typeof(eMachineDeviceType), (this.Extra.ExtDevDeviceType.Property).ToString())) == eMachineDeviceType.MDT_MACHINE_RENLERIX) ? true : false;
                InitializeImage();
            }
        }

        public void UpdateDeviceName()
        {
            if (this.Extra != null)
            {
                // The protocol name wins unless it is null or empty. Otherwise the logical name is
                // used, and if that is null too, DevName is left unchanged.
                if (this.Extra.DeviceProtName.Property == null || this.Extra.DeviceProtName.Property.ToString().CompareTo("") == 0)
                {
                    if (this.Extra.LogicalDeviceName.Property != null)
                        DevName = this.Extra.LogicalDeviceName.Property.ToString();
                }
                else
                {
                    this.DevName = this.Extra.DeviceProtName.Property.ToString();
                }
            }
        }

        /// <summary>
        /// Clip-store IDs take precedence over device type, so a Renlerix device in slots 29 to 32
        /// still gets the clip-store logo. Images are frozen so WPF can share them across threads.
        /// Both logo cases use a left margin of 54, and the no-image case uses 7.
        /// </summary>
        private void InitializeImage()
        {
            {
                BitmapImage bimage;

                if (ID >= startIndexCS && ID <= endIndexCS)
                {
                    bimage = new BitmapImage(new Uri("pack://application:,,,/Bitmaps/IxmeZoLogo.png"));
                    bimage.Freeze();
                    this.DeviceImage = bimage;
                    this.DevMargin = new Thickness(54, 2, 10, 0);
                }
                else if ((eMachineDeviceType)(Enum.Parse(typeof(eMachineDeviceType), (this.Extra.ExtDevDeviceType.Property).ToString())) == eMachineDeviceType.MDT_MACHINE_RENLERIX)
                {
                    bimage = new BitmapImage(new Uri("pack://application:,,,/Bitmaps/Chyronhego.png"));
                    bimage.Freeze();
                    this.DeviceImage = bimage;
                    this.DevMargin = new Thickness(54, 2, 10, 0);
                }
                else
                {
                    this.DeviceImage = null;
                    this.DevMargin = new Thickness(7, 2, 10, 0);
                }
            }
        }
        public ImageSource DeviceImage
        {
            get
            {
                return (ImageSource)deviceImage;
            }

            set
            {
                // deviceImage is typed object, so this compares references: a new but identical
                // bitmap still raises the change.
                if (deviceImage != value)
                {
                    deviceImage = value;
                    // Notify any binding elements that he value has changed.
                    OnPropertyChanged("DeviceImage");
                }
            }
        }

        /// <summary>
        /// Detaches the subscription made in the constructor or in AddPropertyChangedEventHandler;
        /// removing a handler that is not attached does nothing.
        /// </summary>
        public void RemovePropertyChangedEventHandler()
        {
            (Frame.Instance.Surface_Global.WhatSuiteAmI as DeviceProperty).PropertyChanged -= OnWhatSuiteAmIPropertyChanged;
        }

        public void AddPropertyChangedEventHandler()
        {
            (Frame.Instance.Surface_Global.WhatSuiteAmI as DeviceProperty).PropertyChanged += OnWhatSuiteAmIPropertyChanged;

            // Calls the handler directly once, with null sender and arguments, so its effect
            // applies without waiting for the next change; the handler must accept nulls. Calling
            // Add without a prior Remove subscribes a second time, because the constructor already
            // subscribed.
            OnWhatSuiteAmIPropertyChanged(null, null);
        }

        /// <summary>
        /// Virtual, so a derived class may supply a different companion; the field itself is set
        /// only by the constructor.
        /// </summary>
        public virtual ExternalDeviceInfo Extra
        {
            get
            {
                return extra;
            }
        }

        public int Type
        {
            get
            {
                return myType;
            }
        }

        public int ID
        {
            get
            {
                return myID;
            }
        }

        string color = "None";
        /// <summary>
        /// Starts as "None", which the constructor sets again. Like the other setters, it raises
        /// PropertyChanged only when the value differs.
        /// </summary>
        public string Color
        {
            get
            {
                return color;
            }

            set
            {
                if (color != value)
                {
                    color = value;
                    // Notify any binding elements that he value has changed.
                    OnPropertyChanged("Color");
                }
            }
        }

        string menuName = "";
        public string MenuName
        {
            get
            {
                return menuName;
            }
            set
            {
                if (menuName != value)
                {
                    menuName = value;
                    // Notify any binding elements that he value has changed.
                    OnPropertyChanged("MenuName");
                }
            }
        }

        string devTitle = "";
        public string DevTitle
        {
            get
            {
                return devTitle;
            }
            set
            {
                if (devTitle != value)
                {
                    devTitle = value;
                    // Notify any binding elements that he value has changed.
                    OnPropertyChanged("DevTitle");
                }
            }
        }

        string devName = "";
        public string DevName
        {
            get
            {
                return devName;
            }
            set
            {
                if (devName != value)
                {
                    devName = value;
                    // Notify any binding elements that he value has changed.
                    OnPropertyChanged("DevName");
                }
            }
        }

        object devMargin;
        public System.Windows.Thickness DevMargin
        {
            get
            {
                // A null field means no margin has been set yet; it then reads as the default,
                // with a left margin of 7.
                return devMargin != null ? (Thickness)devMargin : new Thickness(7, 2, 10, 0);
            }
            set
            {
                // Compares through the getter, so while the field is null the comparison is
                // against the default 7,2,10,0. Setting exactly that value then raises nothing and
                // leaves the field null.
                if (DevMargin != value)
                {
                    devMargin = value;
                    // Notify any binding elements that he value has changed.
                    OnPropertyChanged("DevMargin");
                }
            }
        }

        /// <summary>
        /// Set by UpdateImageRenlerixValues from the companion's device type; setting it does not
        /// change the image itself.
        /// </summary>
        public bool IsRenlerix
        {
            get
            {
                return isRenlerix;
            }
            set
            {
                if (isRenlerix != value)
                {
                    isRenlerix = value;
                    // Notify any binding elements that he value has changed.
                    OnPropertyChanged("IsRenlerix");
                }
            }
        }

        object colorBrush;
        public SolidColorBrush ColorBrush
        {
            get
            {
                // Created on first read from the ARGB string #FF5A5A5A; setting null makes the
                // next read create a fresh default brush.
                if (colorBrush == null)
                {
                    colorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF5A5A5A"));
                }
                return (SolidColorBrush)colorBrush;
            }
            set
            {
                // Reference comparison, as in DeviceImage.
                if (colorBrush != value)
                {
                    colorBrush = value;
                    // Notify any binding elements that he value has changed.
                    OnPropertyChanged("ColorBrush");
                }
            }
        }

        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when a handler is attached. Every setter here calls it after
        /// storing the new value, so handlers read the updated property.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region CPLMethods

        /// <summary>
        /// Each accessor below looks its value up in the inherited State by property ID on every
        /// read instead of caching it.
        /// </summary>
        public IProperty DeviceName
        {
            get { return State[E_PID.LDL_Name]; }
        }

        public IProperty MachineControl
        {
            get { return State[E_PID.LDL_Machine_Control]; }
        }

        public IProperty VtrIfProtocol
        {
            get { return State[E_PID.Vtr_If_Protocol_1824]; }
        }

        public IProperty SerialPortNum
        {
            get { return State[E_PID.LDL_Port]; }
        }

        public IProperty OmnibusDeviceIPAddress
        {
            get { return State[E_PID.LDL_Omnibus_Device_IP_Address]; }
        }
        public IProperty TcpPort
        {
            get { return State[E_PID.LDL_TCP_Port]; }
        }

        public IProperty AMPPWorkloadId
        {
            get { return State[E_PID.VTR_IF_AMPP_WORKLOAD_ID]; }
        }

        public IProperty SerialPortParity
        {
            get { return State[E_PID.LDL_Parity]; }
        }

        public IProperty SerialPortBaudrate
        {
            get { return State[E_PID.LDL_Baudrate]; }
        }

        public IProperty SerialPortTimecodeMode
        {
            get { return State[E_PID.LDL_Timecode_Mode]; }
        }

        public IProperty Enabled
        {
            get { return State[E_PID.XDLDevice_Enable]; }
        }

        public IProperty VtrIfProtocolAttribute
        {
            get { return State[E_PID.VTR_IF_PROTOCOL_ATTRIBUTE]; }
        }

        public IProperty VtrIfServerType
        {
            get { return State[E_PID.VTR_IF_SERVER_TYPE]; }
        }
        #endregion
    }
}
