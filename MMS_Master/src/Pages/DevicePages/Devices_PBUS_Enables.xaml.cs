/*
 * Wires change events from the frame's PBus device, profile, config and EMem properties to three
 * handlers. Each handler queues a UI update message for the matching row refresh. User actions
 * write straight to the profiles' Enable values, and the rows show the change only after the
 * resulting Enable notification comes back through that queue. Subscription happens in the
 * constructor and in Resubscribe and is undone in CleanUpResources, so those calls must stay
 * paired.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MMS_Master.CustomControls;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.DevicePages
{
    /// <summary>
    ///   <para>Interaction logic for Devices_PBUS_Enables.xaml</para>
    /// </summary>
    /// <design_summary>
    ///   <para>PBus Enables and Serial Ports</para>
    /// </design_summary>
    /// <methods_summary>
    ///   <para>Constructor</para>
    ///   <para>Resubscribe</para>
    ///   <para>CleanUpResources</para>
    ///   <para>SubscribeToPBusDeviceConfig</para>
    ///   <para>UnSubscribeToPBusDeviceConfig</para>
    ///   <para>OnPbusDeviceEnabledPropertyChanged</para>
    ///   <para>OnPbusDeviceCheckedPropertyChanged</para>
    ///   <para>OnPbusDeviceDescriptionPropertyChanged</para>
    ///   <para>OnExecutePBusCheckCmd</para>
    ///   <para>OnEnablesBtnClicked</para>
    ///   <para>OnDisablesBtnClicked</para>
    /// </methods_summary>
    public partial class Devices_PBUS_Enables : PageBase
    {
        #region Member Variables
        /// <summary>
        /// Guards lazy creation of the page instance in Instance.
        /// </summary>
        private static readonly object syncLock = new object();
        private PbusEnablesViewModel _viewModel;
        #endregion

        #region Constructors
        public Devices_PBUS_Enables()
        {
            // The view model's constructor stores itself as the static instance, so the Instance
            // read below returns this same object, and DataContext and ViewModel share one model.
            DataContext = new PbusEnablesViewModel();

            _viewModel = PbusEnablesViewModel.Instance;

            InitializeComponent();
            // Handlers are attached from construction, so a page that is cleaned up and shown
            // again needs Resubscribe to reattach them.
            SubscribeToPBusDeviceConfig();
        }
        #endregion

        #region Properties

        public override PageModelBase PageModel
        {
            get
            {
                return _viewModel;
            }
            // Assigning any model that is not a PbusEnablesViewModel throws InvalidCastException.
            protected set
            {
                _viewModel = (PbusEnablesViewModel)value;
            }
        }

        public PbusEnablesViewModel ViewModel
        {
            get { return _viewModel; }
        }

        #endregion

        #region Members

        private static Devices_PBUS_Enables _instance;


        public static Devices_PBUS_Enables Instance
        {
            get
            {
                lock (syncLock)
                {
                    // Only the first read constructs a page; later reads return that same page.
                    return _instance ?? (_instance = new Devices_PBUS_Enables());
                }
            }
        }

        /// <summary>
        /// Holds no state and is used only to build the queued messages.
        /// </summary>
        private PBUSEnableUIUpdateMessageFactory uiUpdateMessageFactory = new PBUSEnableUIUpdateMessageFactory();

        #endregion

        #region Functions

        public override void Resubscribe()
        {
            // Expects CleanUpResources to have run since the last subscription. Otherwise every
            // event gets a second handler, and each change queues two messages.
            SubscribeToPBusDeviceConfig();
            // Picks up a theme change made while the page was not subscribed.
            ViewModel.UpdateTheme();
            base.Resubscribe();
        }

        public override void CleanUpResources()
        {
            UnSubscribeToPBusDeviceConfig();
        }

        /// <summary>
        /// IsEnabled, PBus2ConfigInfoDID and SerialPortNum queue enabled refreshes. Profile Enable
        /// queues checked refreshes. DeviceName, EMemLevel and MemLevelName queue description
        /// refreshes. The handlers ignore the sender, so any single change refreshes that aspect on
        /// all rows.
        /// </summary>
        private void SubscribeToPBusDeviceConfig()
        {
            foreach (var device in SystemResources.Frame.PBus2Devices)
            {
                (device.IsEnabled as INotifyPropertyChanged).PropertyChanged += OnPbusDeviceEnabledPropertyChanged;
                (device.PBus2ConfigInfoDID as INotifyPropertyChanged).PropertyChanged += OnPbusDeviceEnabledPropertyChanged;
            }
            foreach (var deviceProfile in SystemResources.Frame.PBus2DeviceProfiles)
            {
                (deviceProfile.Enable as INotifyPropertyChanged).PropertyChanged += OnPbusDeviceCheckedPropertyChanged;
            }
            foreach (var config in SystemResources.Frame.PBus2DeviceConfigs)
            {
                (config.SerialPortNum as INotifyPropertyChanged).PropertyChanged += OnPbusDeviceEnabledPropertyChanged;
                (config.DeviceName as INotifyPropertyChanged).PropertyChanged += OnPbusDeviceDescriptionPropertyChanged;
            }
            foreach (var emem in SystemResources.Frame.EmemPrefs.PBus)
            {
                (emem.EMemLevel as INotifyPropertyChanged).PropertyChanged += OnPbusDeviceDescriptionPropertyChanged;
            }
            foreach (var memLevel in SystemResources.Frame.EMemLevels)
            {
                (memLevel.MemLevelName as INotifyPropertyChanged).PropertyChanged += OnPbusDeviceDescriptionPropertyChanged;
            }
        }

        /// <summary>
        /// Must remove exactly the handler and property pairs that SubscribeToPBusDeviceConfig
        /// adds. Otherwise the frame keeps references to the page and goes on queuing messages for
        /// it.
        /// </summary>
        private void UnSubscribeToPBusDeviceConfig()
        {
            foreach (var device in SystemResources.Frame.PBus2Devices)
            {
                (device.IsEnabled as INotifyPropertyChanged).PropertyChanged -= OnPbusDeviceEnabledPropertyChanged;
                (device.PBus2ConfigInfoDID as INotifyPropertyChanged).PropertyChanged -= OnPbusDeviceEnabledPropertyChanged;
            }
            foreach (var deviceProfile in SystemResources.Frame.PBus2DeviceProfiles)
            {
                (deviceProfile.Enable as INotifyPropertyChanged).PropertyChanged -= OnPbusDeviceCheckedPropertyChanged;
            }
            foreach (var config in SystemResources.Frame.PBus2DeviceConfigs)
            {
                (config.SerialPortNum as INotifyPropertyChanged).PropertyChanged -= OnPbusDeviceEnabledPropertyChanged;
                (config.DeviceName as INotifyPropertyChanged).PropertyChanged -= OnPbusDeviceDescriptionPropertyChanged;
            }
            foreach (var emem in SystemResources.Frame.EmemPrefs.PBus)
            {
                (emem.EMemLevel as INotifyPropertyChanged).PropertyChanged -= OnPbusDeviceDescriptionPropertyChanged;
            }
            foreach (var memLevel in SystemResources.Frame.EMemLevels)
            {
                (memLevel.MemLevelName as INotifyPropertyChanged).PropertyChanged -= OnPbusDeviceDescriptionPropertyChanged;
            }
        }

        private void OnPbusDeviceEnabledPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdateMessage message = uiUpdateMessageFactory.CreatePBusEnableUIMessage(this);
            // Queued rather than applied here, so the view model is touched only when the
            // UIUpdater queue consumer calls UpdateUI.
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        private void OnPbusDeviceCheckedPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdateMessage message = uiUpdateMessageFactory.CreatePBusIsCheckedUIMessage(this);
            // Same deferral for the checked state, which the Enable writes in this page trigger.
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        private void OnPbusDeviceDescriptionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdateMessage message = uiUpdateMessageFactory.CreatePBusDescriptionMessage(this);
            // Same deferral for description changes from device names, EMem levels and level
            // names.
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        /// <summary>
        ///   <para><seealso cref="PBusCheckCmd"/> handler to toggle PBus2 checked
        ///   and enabled states in PBus building blocks.</para>
        /// </summary>
        /// <param name="sender">The origin of execution.</param>
        /// <param name="e">Event arguments including command execution parameter model.</param>
        private void OnExecutePBusCheckCmd(object sender, ExecutedRoutedEventArgs e)
        {
            // A parameter that is not a row model is ignored.
            var model = e.Parameter as PBusEnableModel;
            if (model != null)
            {
                // Only the profile is written; the row's check box follows once the Enable change
                // queues a checked refresh.
                model.SetValue();
            }
        }

        /// <summary>
        ///   <para><seealso cref="PBusEnableAll_btn"/> Click event handler to handle PBus enable all button.</para>
        /// </summary>
        /// <param name="sender">The origin of execution.</param>
        /// <param name="e"></param>
        private void OnEnablesBtnClicked(object sender, RoutedEventArgs e)
        {
            // Writes every profile; rows update through the subscribed Enable notifications, not
            // directly here.
            foreach (var item in SystemResources.Frame.PBus2DeviceProfiles)
            {
                item.Enable.Property = true;
            }
        }

        /// <summary>
        ///   <para><seealso cref="PBusDisableAll_btn"/> Click event handler to handle PBus disable all button.</para>
        /// </summary>
        /// <param name="sender">The origin of execution.</param>
        /// <param name="e"></param>
        private void OnDisablesBtnClicked(object sender, RoutedEventArgs e)
        {
            // Clears every profile; as with enable all, rows catch up through the queued checked
            // refresh.
            foreach (var item in SystemResources.Frame.PBus2DeviceProfiles)
            {
                item.Enable.Property = false;
            }
        }
        #endregion
    }
}
