using System;
using System.Windows;
using System.Windows.Controls;

using Devices;
using LogNut;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Status strip of the eDPM pages: one entry per channel of the frame's eDPM; the channel
    /// clicked becomes the master (and only assigned) channel of the eDPM keyer pages.
    /// </summary>
    public partial class eDPM_Keyers_Status_Panel_UserControl : UserControl
    {
        public eDPM_Keyers_Status_Panel_UserControl()
        {
            try
            {
                this.InitializeComponent();

                // Outside design mode only, so the designer never reaches SystemResources.Frame.
                if (!CsLib.DesignerProperties.GetIsInDesignMode(this) && SystemResources.Frame.EDPM.Count > 0)
                {
                    ChannelsItemsControl.ItemsSource = SystemResources.Frame.EDPM[0].Channel;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnChannelClick(object sender, RoutedEventArgs e)
        {
            try
            {
                eDPMChannel channel = (eDPMChannel)((FrameworkElement)sender).DataContext;
                eDPMKeyerModel.Instance.AssignedChannels.Clear();
                eDPMKeyerModel.Instance.AddAssignedChannel(channel);
                eDPMKeyerModel.Instance.MasterChannel = channel;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
    }
}
