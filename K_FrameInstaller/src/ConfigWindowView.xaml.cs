/*
 * Keeps one shared config window that is reused instead of rebuilt. Closing the window only hides
 * it, so GetInstance returns the same window with its state intact.
 */
using K_FrameInstaller.Properties;
using LogNut;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using K_FrameInstaller.ViewModels;

namespace K_FrameInstaller
{
    /// <summary>
    /// Config window view class.
    /// </summary>
    public partial class ConfigWindowView : Window
    {
        private ConfigWindowVM viewModel;
        private static ConfigWindowView instance;

        public static ConfigWindowView GetInstance()
        {
            if (instance == null)
            {
                instance = new ConfigWindowView();
            }
            return instance;
        }

        public ConfigWindowView()
        {
            // The data context is set before InitializeComponent so that XAML bindings resolve
            // against the view model while the markup loads.
            DataContext = ConfigWindowVM.Instance();

            viewModel = DataContext as ConfigWindowVM;
       
            InitializeComponent();          
        }

        private void ConfigWindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;    // Hide window instead of closing.
            this.Hide();
        }

        /// <summary>
        /// Selects the whole text when the box captures the mouse, so its value can be copied after
        /// one click.
        /// </summary>
        public void ReadOnlyTextBoxGotMouseCapture(object sender, RoutedEventArgs args)
        {
            (args.OriginalSource as TextBox).SelectAll();
        }
    }
}
