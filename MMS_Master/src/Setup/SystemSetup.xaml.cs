/*
 * Settings page that shows the frame IP address held in CsLib.GvRegistry and writes an edited
 * address back to it.
 */
using System.Windows;
using System.Windows.Controls;

namespace MMS_Master.Setup
{
    /// <summary>
    /// Interaction logic for SystemSetup.xaml
    /// </summary>
    public partial class SystemSetup : Page
    {
        public SystemSetup()
        {
            InitializeComponent();
            // Fills the text box with the stored address each time the page is built.
            _FrameIP.Text = CsLib.GvRegistry.FrameIPAddress;
        }

        private void OnButtonMouseUp(object sender, RoutedEventArgs e)
        {
        }
        private void OnChangeIP(object sender, RoutedEventArgs e)
        {
            // Stores the text box contents exactly as entered.
            CsLib.GvRegistry.FrameIPAddress = _FrameIP.Text;
            System.Windows.MessageBox.Show("Changes will not take effect until menu is restarted");
        }
    }
}
