using K_FrameInstaller.Models;
using K_FrameInstaller.ViewModels;
using K_FrameUpdate;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace K_FrameInstaller
{
    /// <summary>
    /// Interaction logic for UpdateDeviceView.xaml
    /// </summary>
    public partial class UpdateDeviceView : Window
    {
        //Storing view model in here for testing purpose
        private UpdateDeviceVM viewModel;

        /// <summary>
        /// Construct an UpdateDeviceView, need a view model for data handling
        /// </summary>
        /// <param name="devices"></param>
        /// <param name="callback"></param>
        public UpdateDeviceView(List<DeviceModel> devices, Action callback)
        {
            // The scroll method is passed in so the view model can keep the newest result visible
            // without referring to the ListBox.
            DataContext = new UpdateDeviceVM(devices, callback, ScrollResultListBox);
            viewModel = DataContext as UpdateDeviceVM;
            InitializeComponent();
        }

        public void ResultTextListBox_OnLoad(object sender, RoutedEventArgs e)
        {
            // The handler is attached on Loaded because the generator events matter only once the
            // list exists, and the view model's OnLoad runs only after the GUI is loaded.
            ResultTextListBox.ItemContainerGenerator.StatusChanged += ItemContainerGenerator_StatusChanged;
            //put outside to make sure we only call OnLoad when GUI is loaded
            viewModel.OnLoad(sender, e);
        }

        void ItemContainerGenerator_StatusChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Selecting the last item and then scrolling it into view keeps the list pinned to the
        /// newest entry. The count check guards GetItemAt, which would throw on an empty list.
        /// </summary>
        private void ScrollResultListBox()
        {
            if (ResultTextListBox.Items.Count > 0) // bubble.  we want to make sure we hace at least one text entry in the listview
            {
                //force the listview to reference the last text we added.  thisleave the text at teh last entry
                ResultTextListBox.SelectedItem = ResultTextListBox.Items.GetItemAt(ResultTextListBox.Items.Count - 1);

                //snap the listview to this last entry
                ResultTextListBox.ScrollIntoView(ResultTextListBox.SelectedItem);
            }
        }

        /// <summary>
        /// Need block window close button if we are in the middle of updating
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnClosing(object sender, CancelEventArgs e)
        {
            // Closing is refused while the update is running. In any other state the cursor
            // override is cleared, so a busy cursor does not outlast the window.
            if (viewModel.Status.State == UpdateState.InProgress)
            {
                e.Cancel = true;
            }
            else
            {
                //Reset back to normal after done udpating
                Mouse.OverrideCursor = null;
            }
        }
    }

    /// <summary>
    /// Convert integer to Text that includes %
    /// </summary>
    public class IntToPercentageTextConverter : System.Windows.Data.IValueConverter
    {
        //Convert integer to string
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // A null value gives "%" and not "0%", because interpolation turns null into an
                // empty string.
                return $"{value}%";
            }
            catch (System.Exception e)
            {
                LogNut.LogManager.LogError(string.Format("Fail to convert {0}: {1}", value.ToString(), e.ToString()));
            }

            return "0%";
        }

        //ConvertBack back to int
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Only trailing percent signs are removed. Text that cannot be parsed, or a
                // non-string value, is logged and gives 0.
                return int.Parse(((string)value).TrimEnd('%'));
            }
            catch (System.Exception e)
            {
                // If value is null, ToString throws here, inside the catch, so that exception is
                // not caught.
                LogNut.LogManager.LogError(string.Format("Fail to convert  {0}: {1}", value.ToString(), e.ToString()));
            }

            return 0;
        }
    }
}
