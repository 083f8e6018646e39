using System;
using System.Windows;
using Devices;
using LogNut;

namespace MMS_Master.Pages.EMEMTimeline
{
    /// <summary>
    /// eDPM timeline: the eDPM E-MEM levels of the timeline model (Levels), their E-MEM enables and
    /// timeline delegates. The timeline itself is not drawn.
    /// </summary>
    public partial class eDPMTimeline : PageBase
    {
        public eDPMTimeline()
        {
            DataContext = TimelineEdpmModel.Instance;
            PageModel = TimelineEdpmModel.Instance;
            InitializeComponent();
        }

        /// <summary>
        /// Enables (or disables) every level in the E-MEM, as the box now shows.
        /// </summary>
        private void OnEnableAllClick(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (EMemLevel level in TimelineEdpmModel.Instance.Levels)
                {
                    level.EmemEnableGroup.Property = TimelineEdpmModel.Instance.EnableAll;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Delegates (or not) every level to the timeline, as the box now shows.
        /// </summary>
        private void OnDelegateAllClick(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (EMemLevel level in TimelineEdpmModel.Instance.Levels)
                {
                    level.TimelineDelegateGroup.Property = TimelineEdpmModel.Instance.DelegateEnabled;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
    }
}
