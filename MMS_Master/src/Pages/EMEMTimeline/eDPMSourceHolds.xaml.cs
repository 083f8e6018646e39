using System;
using System.Windows;
using Devices;
using LogNut;

namespace MMS_Master.Pages.EMEMTimeline
{
    /// <summary>
    /// eDPM source holds: one hold toggle per channel of the first eDPM. A click writes the toggled
    /// hold to the switcher; the toggles follow the channels' SourceHold properties.
    /// </summary>
    public partial class eDPMSourceHolds : PageBase
    {
        public eDPMSourceHolds()
        {
            try
            {
                InitializeComponent();
                if (SystemResources.Frame.EDPM.Count > 0)
                    ChannelHolds.ItemsSource = SystemResources.Frame.EDPM[0].Channel;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnChannelSourceHoldClick(object sender, RoutedEventArgs e)
        {
            try
            {
                eDPMChannel channel = (sender as FrameworkElement).DataContext as eDPMChannel;
                channel.SourceHold.Property = !Convert.ToBoolean(channel.SourceHold.Property);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
    }
}
