/*
 * Drives E-MEM recall and run on the master E-MEM level of the first eDPM in the frame. Checking
 * an operation control stores the operation named by its Tag. Enter then sends the typed register
 * number to Recall, Learn or LearnPartial, while Run and Rewind act at once. Master is looked up
 * again on every use, and each button handler logs any exception instead of letting it escape.
 */
using System;
using System.Windows;
using Devices;
using LogNut;

namespace MMS_Master.Pages.EMEMTimeline
{
    /// <summary>
    /// eDPM E-MEM recall/run: the E-MEM recall/run page for the master E-MEM level of the first
    /// eDPM (the one PageBase resets), without the timeline's learn dissolve settings.
    /// </summary>
    public partial class eDPMRecallRun : PageBase
    {
        /// <summary>
        /// Until an operation control is checked, this holds the enum's zero value.
        /// </summary>
        private RecallRunOperation operation;

        public eDPMRecallRun()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private static MasterEMemLevel Master
        {
            // Index 0 throws when the frame has no eDPM; the button handlers catch and log this.
            get { return SystemResources.Frame.EDPM[0].MasterEMEMLevel; }
        }

        private void OnOperationChecked(object sender, RoutedEventArgs e)
        {
            // The sender's Tag must be a string that exactly names a member, because Enum.Parse is
            // case-sensitive here.
            operation = (RecallRunOperation)Enum.Parse(typeof(RecallRunOperation), (string)((FrameworkElement)sender).Tag);
        }

        private void OnEnterClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Text that is not a number, or a value outside the short range (such as "40000"),
                // throws here, so nothing is sent.
                short reg = Convert.ToInt16(RegisterTextBox.Text);
                // Any operation value other than these three cases falls through and does nothing.
                switch (operation)
                {
                    case RecallRunOperation.Recall:
                        // A check box that is unchecked or indeterminate (null) is passed as
                        // false.
                        Master.Recall(reg, Sequence_CheckBox.IsChecked == true, EffDis_CheckBox.IsChecked == true, AutoRun_CheckBox.IsChecked == true);
                        break;
                    case RecallRunOperation.Learn:
                        Master.Learn(reg);
                        break;
                    case RecallRunOperation.LearnPartial:
                        Master.LearnPartial(reg);
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnRunClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Master.Run();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnRewindClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Master.Rewind();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
    }
}
