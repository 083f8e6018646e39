/*
 * Code-behind for a page that edits a module's IP address. It creates its view model on
 * construction, subscribes it once the page has loaded and unsubscribes it on cleanup.
 * DisplayIPAddressKeyPad shows a modal IP keypad and returns the chosen address. The keypad's
 * Enter handler validates the typed text and marks acceptance in the keypad's Tag, and Cancel
 * clears that mark. After ShowDialog returns, the method reads Tag to choose between the entered
 * text and the original value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MMS_Master.Localization;
using MMS_Master.CustomControls;
using MMS_Master.ViewModels.EngSetup;
using LogNut;
using System.Threading;
using System.Net.NetworkInformation;
using System.Net;


namespace MMS_Master.Pages.EngSetup.EngNodeSetting
{
    /// <summary>
    /// Interaction logic for ModIPConfig.xaml
    /// </summary>
    public partial class ModIPConfig : PageBase
    {
        ModIPConfigVM viewModel = null;
        /// <summary>
        /// Keypad for the current DisplayIPAddressKeyPad call; the Enter and Cancel handlers reach
        /// it through this field.
        /// </summary>
        IP_Numerical_Input ipKeypad = null;

        /// <summary>
        /// The view model is created before InitializeComponent, so it already exists while the
        /// XAML content is being built.
        /// </summary>
        public ModIPConfig()
        {
            // Create an instance of the viewModel
            this.viewModel = new ModIPConfigVM(this);

            // Initialize the GUI component
            InitializeComponent();
        }

        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The worker thread only queues work back onto the UI dispatcher at Background
            // priority, so Subscribe runs on the UI thread after higher-priority pending work.
            Thread t = new Thread(delegate ()
            {
                try
                {
                    lock (this)
                    {
                        this.Dispatcher.BeginInvoke(
                            System.Windows.Threading.DispatcherPriority.Background, new Action(delegate ()
                            {
                                viewModel.Subscribe();
                                // Removes OnLoaded from Loaded so that a later Loaded event does
                                // not subscribe the view model a second time.
                                this.Loaded -= new RoutedEventHandler(OnLoaded);
                            }));
                    }
                }
                catch (Exception ex) { LogManager.LogException(ex); }
            });
            t.Start();

        }

        public override void CleanUpResources()
        {
            try
            {
                // Pairs with the Subscribe call queued in OnLoaded.
                viewModel.Unsubscribe();
                //optional should be clean up
                if (ipKeypad != null)
                {
                    ipKeypad.Enter -= new IP_Numerical_Input.EnterEventHandler(OnIPAddressEnter);
                    ipKeypad.Cancel -= new IP_Numerical_Input.CancelEventHandler(OnKeypadCancel);
                }
                base.CleanUpResources();
            }
            catch (Exception ex) { LogManager.LogException(ex); }
        }

        /// <summary>
        /// The setter casts, so assigning any page model that is not a ModIPConfigVM throws
        /// InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel
        {
            get
            {
                return this.viewModel;
            }
            protected set 
            {
                this.viewModel = (ModIPConfigVM)value;
            }

        }

        public IPAddress DisplayIPAddressKeyPad(string msgHeader, string value, bool isShowDeleteIP)
        {
            IPAddress ip = null;
            try
            {
                if (ipKeypad == null)
                {
                    ipKeypad = new IP_Numerical_Input();
                    ipKeypad.Enter += new IP_Numerical_Input.EnterEventHandler(OnIPAddressEnter);
                    ipKeypad.Cancel += new IP_Numerical_Input.CancelEventHandler(OnKeypadCancel);

                    ipKeypad.Owner = Application.Current.MainWindow;
                }

                ipKeypad.HeaderMsg = msgHeader;
                ipKeypad.Input = value;
                // Tag starts as false, so closing the keypad without a valid Enter counts as a
                // cancel.
                ipKeypad.Tag = false;
                // The delete hint needs a taller keypad (fixed 455); otherwise the height is 52%
                // of the main window, e.g. 1000 gives 520.
                if (isShowDeleteIP)
                {
                    // Add the information about the known issue of deleting IP.
                    ipKeypad.Msg_Box.Text = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/EnterEmptyFieldToDeleteIP").InnerText;
                    ipKeypad.Msg_Box_Border.Visibility = Visibility.Visible;
                    ipKeypad.Height = 455;
                }
                else
                {
                    ipKeypad.Msg_Box.Text = string.Empty;
                    ipKeypad.Msg_Box_Border.Visibility = Visibility.Collapsed;
                    ipKeypad.Height = Application.Current.MainWindow.Height * 0.52;
                }
                // Only a Tag set to true by OnIPAddressEnter accepts the typed text; otherwise the
                // original value is parsed again.
                if (ipKeypad.ShowDialog().HasValue && (bool)ipKeypad.Tag == true)
                {
                    string ipValue = ipKeypad.Input as string;
                    // An empty entry is returned as address 0, which marks the IP as having no
                    // value.
                    if (string.IsNullOrEmpty(ipValue))
                    {
                        // IP address with value 0 means the IP address has no value.
                        ip = new IPAddress(0);
                    }
                    else
                    {
                        // Invalid text, or an empty or invalid original value on cancel, throws
                        // FormatException, which is swallowed, so the method returns null.
                        ip = IPAddress.Parse(ipValue);
                    }
                }
                else
                {
                    // Click on Cancel button.
                    ip = IPAddress.Parse(value);
                }
            }
            catch (FormatException) { }
            catch (Exception e)
            {
                LogManager.LogException("DisplayIPAddressKeyPad FAILED: " + e.Message.ToString(), e);
            }
            finally
            {
                // Dropping the reference makes the next call build a fresh keypad.
                ipKeypad = null;
            }
            return ip;
        }

        void OnIPAddressEnter(object sender, object Value)
        {
            IP_Numerical_Input ipNumerical = sender as IP_Numerical_Input;
            string inputIP = ipNumerical.Text_Input.Text;

            // Empty input is accepted so the user can clear the IP; any other text must pass
            // PageHelper.IsValidIP.
            if (string.IsNullOrEmpty(inputIP) || PageHelper.IsValidIP(inputIP))
            {
                ipKeypad.Tag = true;
                ipKeypad.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                // On invalid input the keypad is hidden with Tag false, so the caller falls back
                // to the original value after the warning.
                ipKeypad.Tag = false;
                ipKeypad.Visibility = Visibility.Collapsed;
                DisplayWarningMessage();
            }
        }

        private void DisplayWarningMessage()
        {
            string warningTitle = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText;
            string warningMessage = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/InvalidIPAddress").InnerText;

            Dialog_Box dialog_Box = new Dialog_Box(warningTitle, warningMessage, System.Windows.MessageBoxButton.OK);
            // Topmost with the main window as owner keeps the warning above the application.
            dialog_Box.Topmost = true;
            dialog_Box.Owner = Application.Current.MainWindow;
            dialog_Box.MMS_Icon = DialogBoxIcon.Info;
            dialog_Box.ShowDialog();
        }

        void OnKeypadCancel(object sender)
        {
            // Clears acceptance so DisplayIPAddressKeyPad treats the close as a cancel.
            this.ipKeypad.Tag = false;
        }




    }
}
