using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Utility;
using MMS_Master.ViewModels.Device;
using Panel_Control;
using Parameter_Group;
using System.Windows.Controls.Primitives;

namespace MMS_Master.Pages.DevicePages
{
    /// <summary>
    /// Interaction logic for DevicesUserProtocol.xaml
    /// </summary>
    public partial class DevicesUserProtocol : PageBase
    {
        #region Local Variables

        /// <summary>Holds a reference to the View Model</summary>
        private DevicesUserProtocolVM _viewModel;

        #endregion

        public DevicesUserProtocol()
        {
            //Set the View Model
            _viewModel = DevicesUserProtocolVM.Instance;
            this.DataContext = _viewModel;
            // This must be set before the ItemsSource assignments below, which read protModel
            // after InitializeComponent has created the named controls.
            protModel = UserProtocolModel.Instance;

            //Subscribe to the routines that need to be run asyncronously
            Initialize();


            //GUI stuff that requires specific XML layout order:
            InitializeComponent();

            //Bind Items Source
            Protocol_ItemsControl.ItemsSource = protModel.ProtocolSlaveChunk1;
            Protocol_ItemsControl2.ItemsSource = protModel.ProtocolSlaveChunk2;
            Protocol_ItemsControl3.ItemsSource = protModel.ProtocolSlaveChunk3;
            Protocol_ItemsControl4.ItemsSource = protModel.ProtocolSlaveChunk4;
            }
        #region Properties

        //Protocol Model
        public UserProtocolModel protModel { get; private set; }

        public class UserProtocolModel : PageModelBase
        {
            private static UserProtocolModel instance = null;
            public class ProtocolSlaveModel : INotifyPropertyChanged
            {
                private string _Name;

                public ProtocolSlaveModel(int index,string name,bool isChecked, bool isHexOrASCII)
                {
                    // A null name is stored as a single space, so Name is never null.
                    if (name == null) Name = " ";
                    else Name = name;
                    Tag = index;
                    IsChecked = isChecked;
                    // The field is set first, so the property assignment below sees no change and
                    // raises nothing.
                    _isHexOrASCII = isHexOrASCII;
                    IsHexOrASCII = isHexOrASCII;
                }

                public string Name
                {
                    get { return _Name; }
                    set
                    {
                        // An equal value is ignored, so bindings are not refreshed for no change.
                        if (_Name != value)
                        {
                            _Name = value;
                            OnPropertyChanged("Name");
                        }
                    }
                }

                private string _Command;
                public string Command
                {
                    get { return _Command; }
                    set
                    {
                        if (_Command != value)
                        {
                            _Command = value;
                            OnPropertyChanged("Command");
                        }
                    }
                }

                private int _Tag;
                public int Tag 
                { 
                    get { return _Tag; }
                    // No change notification is raised, so a Tag changed after construction does
                    // not reach the bound TextBox.
                    set
                    {
                        if (_Tag != value)
                        {
                            _Tag = value;
                        }
                    }
                }

                private bool _IsChecked;
                public bool IsChecked
                {
                    get { return _IsChecked; }
                    set
                    {
                        if (_IsChecked != value)
                        {
                            _IsChecked = value;
                            OnPropertyChanged("IsChecked");
                        }
                    }
                }

                private bool _isHexOrASCII;
                public bool IsHexOrASCII
                {
                    get { return _isHexOrASCII; }
                    set
                    {
                        if (_isHexOrASCII != value)
                        {
                            _isHexOrASCII = value;
                            OnPropertyChanged("IsHexOrASCII");
                        }
                    }
                }

                public event PropertyChangedEventHandler PropertyChanged;

                private void OnPropertyChanged(string propertyName)
                {
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            public UserProtocolModel(int input)
            {
                ProtocolSlave = new ObservableCollection<ProtocolSlaveModel>();
                //Load Slave 1 - 32
                for (int i = 0; i < 32; i++)
                {
                    // Tags run 1 to 32, not 0 to 31. The row template binds this Tag to each
                    // TextBox, and the click handlers pass it to the view model.
                    ProtocolSlave.Add(new ProtocolSlaveModel((i + 1), "Test", false, true));
                }

                // More elegant way to re-partition the table into a chunk of N Protocol Slave, requires Linq.
                ProtocolSlaveChunk1 = new ObservableCollection<ProtocolSlaveModel>(ProtocolSlave.Take(8));
                // Each chunk is a new collection holding the same slot objects as ProtocolSlave.
                // Edits to a slot show in both places, but adding or removing items in
                // ProtocolSlave does not change the chunks.
                ProtocolSlaveChunk2 = new ObservableCollection<ProtocolSlaveModel>(ProtocolSlave.Skip(8).Take(8));
                ProtocolSlaveChunk3 = new ObservableCollection<ProtocolSlaveModel>(ProtocolSlave.Skip(16).Take(8));
                ProtocolSlaveChunk4 = new ObservableCollection<ProtocolSlaveModel>(ProtocolSlave.Skip(24).Take(8));
            }

            public static UserProtocolModel Instance
            {
                get
                { 
                    if (instance == null)
                    {
                        // The model is built on first access. After that, every page shares the
                        // same 32 slot objects.
                        instance = new UserProtocolModel(1);
                    }
                    return instance;
                }
            }
            public ObservableCollection<ProtocolSlaveModel> ProtocolSlave { get; private set; }
            public ObservableCollection<ProtocolSlaveModel> ProtocolSlaveChunk1 { get; private set; }
            public ObservableCollection<ProtocolSlaveModel> ProtocolSlaveChunk2 { get; private set; }
            public ObservableCollection<ProtocolSlaveModel> ProtocolSlaveChunk3 { get; private set; }
            public ObservableCollection<ProtocolSlaveModel> ProtocolSlaveChunk4 { get; private set; }
        }



        private void Initialize()
        {
            //Subscribe to Events taht need to occur Asynchronously
            Subscribe();

        }


        /// <summary>
        /// Returns the instance of the View Model
        /// </summary>
        public DevicesUserProtocolVM ViewModel
        {
            get { return _viewModel; }
        }

        /// <summary>
        /// Returns the instance of the View Model as the `PageModelBase` type
        /// </summary>
        public override PageModelBase PageModel
        {
            get
            {
                return _viewModel;
            }
            protected set
            {
                // A value that is not a DevicesUserProtocolVM throws InvalidCastException here.
                _viewModel = (DevicesUserProtocolVM)value;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Called when this control is loaded
        /// </summary>
        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                //Do this Asynchronously
                Thread initThread = new Thread(() =>
                {
                    try
                    {
                        lock (this)
                        {
                            //Unsubscribe from the Page load event since they are wasted cycles
                            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, (Action)(() =>
                            {
                                // The removal is queued to the dispatcher at Background priority.
                                // It runs on the UI thread, after the worker thread has left the
                                // lock.
                                this.Loaded -= OnLoaded;

                            }));
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.LogException(ex);
                    }

                });
                // The thread only posts the unsubscribe, so OnLoaded returns at once.
                initThread.Start();


            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Called when tab has changed
        /// </summary>
        private void OnTabSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                var tabControlDevice = sender as System.Windows.Controls.Primitives.Selector;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnExecuteDelete(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Called when the `Name` textbox has been clicked
        /// </summary>
        private void OnClickName(object sender, RoutedEventArgs e)
        {
            DevicesUserProtocolVM vm = this.DataContext as DevicesUserProtocolVM;
           
            TextBox txtClicked = sender as TextBox;
            // The Tag is the 1-based slot number of the clicked row. CanExecute lets the view
            // model refuse the slot before Execute runs.
            if (vm?.NameClick != null && vm.NameClick.CanExecute(txtClicked.Tag))
            {
                vm.NameClick.Execute(txtClicked.Tag);
            }
        }

        /// <summary>
        /// Called when the `Command` textbox has been clicked
        /// </summary>
        private void OnClickCommand(object sender, RoutedEventArgs e)
        {
            DevicesUserProtocolVM vm = this.DataContext as DevicesUserProtocolVM;
          
            TextBox txtClicked = sender as TextBox;
            // Same as the name click. The view model gets the 1-based slot number of the row.
            if (vm?.CommandClick != null && vm.CommandClick.CanExecute(txtClicked.Tag))
            {
                vm.CommandClick.Execute(txtClicked.Tag);
            }
        
        }

        private void OnClickStatusPane(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Parameter_Group statusPaneClicked = sender as MMS_Parameter_Group;
                //Checks to ensure the sender is not empty
                if (statusPaneClicked == null || string.IsNullOrEmpty(statusPaneClicked.Value1))
                    return;
                //Translates the status value and makes the value integral. Then subtracts one to start from zero instead of one.
                //This value is then divided by 8 as there are 8 devices per pane. Since all are integers it returns an integral value
                //This value represents the page of status panes we should be on.
                int binaryConvertedConnectionStatus = Convert.ToInt16(statusPaneClicked.Value1);
                // The status value is 1-based and each tab holds 8 slots. For example, "1" to "8"
                // give tab 0, "9" gives (9-1)/8 = 1, and "32" gives 3. Integer division truncates
                // toward zero, so "0" gives -1/8 = 0.
                int tabPane = ((binaryConvertedConnectionStatus - 1) / 8);
                //Now since we have the tab panel we want to select it.
                ProtocolTab.SelectedIndex = tabPane;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion

        #region Methods

        //Subscribe to Asynchrnonously Event Methods
        private void Subscribe()
        {
            try
            {
                // Any failure is logged rather than thrown, so construction of the page continues.
                ViewModel.Subscribe();
             
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Resubscribes the page model to account for an RF ID card login/ logout event
        /// </summary>
        public override void Resubscribe()
        {
            // Subscribe catches and logs its own exceptions, so base.Resubscribe still runs when
            // the view model fails to subscribe.
            try
            {
                //Resubscribe the view model
                Subscribe();

                //Call the base Resub method
                base.Resubscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        public override void CleanUpResources()
        {
            try
            {
                try
                {
                    // If Unsubscribe throws, ResetExternalDeviceState is skipped and the exception
                    // is only logged.
                    ViewModel.Unsubscribe();
                    ResetExternalDeviceState();
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }
            finally
            {
                // The base cleanup runs even if an exception escapes the inner block.
                base.CleanUpResources();
            }

        }
        #endregion
    }
}
