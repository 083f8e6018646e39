/*
 * Code-behind for the main window. It binds the window to the MainWindowVM singleton, publishes
 * itself through a static accessor, and pushes edits from the device detail text boxes into the
 * selected device's properties. A tree selection change sets the view model's SelectedDevice. Each
 * text-changed handler writes into whatever device that property holds at the moment, so edits
 * follow the device chosen in the tree.
 */
using K_FrameInstaller.ViewModels;
using K_FrameInstaller.Models;
using System.Windows;
using System.Windows.Controls;
using K_FrameInstaller.SystemView;
using LogNut;

namespace K_FrameInstaller
{
    /// <summary>
    /// Interaction logic for MainWindowView.xaml
    /// </summary>
    public partial class MainWindowView : Window
    {
        #region private vars
        /// <summary>
        /// Set by the constructor, so it refers to the most recently constructed window and is null
        /// until one exists.
        /// </summary>
        private static MainWindowView instance;
        private ViewModels.MainWindowVM viewModel;
        #endregion private vars

        #region ctor
        public MainWindowView()
        {
            instance = this;
            // DataContext is set before InitializeComponent, so bindings created while the XAML
            // loads already resolve against the view model.
            this.DataContext = ViewModels.MainWindowVM.Instance();
            viewModel = this.DataContext as ViewModels.MainWindowVM;
            InitializeComponent();
        }
        #endregion ctor

        #region public methods

        public static MainWindowView Instance
        {
            get
            {
                return instance;
            }
        }

        #endregion public methods


        #region private methods

        private void SystemDevicesTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> args)
        {
            // The tree's items are TreeItem wrappers, and OriginItem is the underlying device or
            // group passed to the view model. A null selection returns early and leaves the
            // previous SelectedDevice in place.
            TreeItem item = (TreeItem)(sender as System.Windows.Controls.TreeView).SelectedItem;
            if (item == null) return;
            viewModel.SelectedDevice = item.OriginItem;
        }

        #region EventHandlers

        /// <summary>
        /// Selects all the text of the text box that raised the event, so a click in a read-only
        /// field highlights its whole value.
        /// </summary>
        public void ReadOnlyTextBoxGotMouseCapture(object sender, RoutedEventArgs args)
        {
            (args.OriginalSource as System.Windows.Controls.TextBox).SelectAll();
        }

        private void OnLocationTextChanged(object sender, TextChangedEventArgs e)
        {
            // Location
            TextBox textBox = sender as TextBox;

            // Edits are applied only when the selection is a single device, so typed text is
            // ignored while a group is selected. The same pattern repeats in each handler below,
            // and each one writes a different Display property of device.Props.
            if (ViewModels.MainWindowVM.Instance().SelectedDevice is DeviceModel)
            {
                var device = ((DeviceModel)ViewModels.MainWindowVM.Instance().SelectedDevice);
                if (device == null) return;
                device.Props.LocationDisplay = textBox.Text;
                
            }
        }
        private void OnDeviceAliasTextChanged(object sender, TextChangedEventArgs e)
        {
            // Device Alias 
            TextBox textBox = sender as TextBox;

            if (ViewModels.MainWindowVM.Instance().SelectedDevice is DeviceModel)
            {
                var device = ((DeviceModel)ViewModels.MainWindowVM.Instance().SelectedDevice);
                if (device == null) return;
                device.Props.DeviceAliasDisplay = textBox.Text;
                
            }
        }

        private void OnGatewayAddressTextChanged(object sender, TextChangedEventArgs e)
        {
            // Gateway Address 
            TextBox textBox = sender as TextBox;

            if (ViewModels.MainWindowVM.Instance().SelectedDevice is DeviceModel)
            {
                var device = ((DeviceModel)ViewModels.MainWindowVM.Instance().SelectedDevice);
                if (device == null) return;
                device.Props.GatewayAddressDisplay = textBox.Text;
                
            }
        }
        private void OnSubnetMaskTextChanged(object sender, TextChangedEventArgs e)
        {
            // Subnet Mask
            TextBox textBox = sender as TextBox;

            if (ViewModels.MainWindowVM.Instance().SelectedDevice is DeviceModel)
            {
                var device = ((DeviceModel)ViewModels.MainWindowVM.Instance().SelectedDevice);
                if (device == null) return;
                device.Props.SubnetMaskDisplay = textBox.Text;
                
            }
        }
        
        private void OnIPAddressTextChanged(object sender, TextChangedEventArgs e)
        {
            // IP Address
            TextBox textBox = sender as TextBox;

            if (ViewModels.MainWindowVM.Instance().SelectedDevice is DeviceModel)
            {
                var device = ((DeviceModel)ViewModels.MainWindowVM.Instance().SelectedDevice);
                if (device == null) return;
                // The raw text is stored on every keystroke, so partial input such as "192.168."
                // reaches DeviceIPAddressDisplay before the address is complete.
                device.Props.DeviceIPAddressDisplay = textBox.Text;
                
            }
        }

        private void OnAssetTagTextChanged(object sender, TextChangedEventArgs e)
        {
            // Asset Tag
            TextBox textBox = sender as TextBox;

            if (ViewModels.MainWindowVM.Instance().SelectedDevice is DeviceModel)
            {
                var device = ((DeviceModel)ViewModels.MainWindowVM.Instance().SelectedDevice);
                if (device == null) return;
                device.Props.AssetTagDisplay = textBox.Text;
                
            }
        }
        #endregion EventHandlers
        #endregion private methods
    }
}
