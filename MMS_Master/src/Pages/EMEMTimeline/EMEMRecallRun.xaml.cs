/*
 * Runs the recall, learn and partial learn operations, plus run and rewind, against the frame's
 * master E-MEM level. A toggle whose Tag names a RecallRunOperation stores the operation, and
 * Enter applies it to the register typed in. The page uses the EMEMRecallRunModel singleton as
 * both data context and page model, so learns read their delay settings from it. Errors are
 * logged, not thrown.
 */
using System;
using System.Windows;
using Devices;
using LogNut;

namespace MMS_Master.Pages.EMEMTimeline
{
    /// <summary>
    /// E-MEM recall/run: recalls, learns or partially learns the register entered, and runs or
    /// rewinds the recalled effect. A learn passes the learn delay as its effects dissolve rate when
    /// EMEMRecallRunModel says so, as the timeline's learn does.
    /// </summary>
    public partial class EMEMRecallRun : PageBase
    {
        /// <summary>
        /// Last operation toggled; it holds the enum's zero value until a toggle is checked.
        /// </summary>
        private RecallRunOperation operation;

        public EMEMRecallRun()
        {
            try
            {
                // The data context is set before InitializeComponent, so markup bindings resolve
                // against the singleton from the start.
                DataContext = EMEMRecallRunModel.Instance;
                PageModel = EMEMRecallRunModel.Instance;
                InitializeComponent();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnOperationChecked(object sender, RoutedEventArgs e)
        {
            // The Tag must be a string exactly matching a RecallRunOperation member name;
            // Enum.Parse is case-sensitive and throws on any other text.
            operation = (RecallRunOperation)Enum.Parse(typeof(RecallRunOperation), (string)((FrameworkElement)sender).Tag);
        }

        private void OnEnterClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Convert.ToInt16 throws on empty or non-numeric text and on values outside -32768
                // to 32767, such as "40000"; the catch logs it and no operation runs.
                short reg = Convert.ToInt16(RegisterTextBox.Text);
                MasterEMemLevel master = SystemResources.Frame.MasterEMEMLevel;
                EMEMRecallRunModel model = EMEMRecallRunModel.Instance;
                switch (operation)
                {
                    case RecallRunOperation.Recall:
                        // An unset (null) check box counts as false for each of the three recall
                        // flags.
                        master.Recall(reg, Sequence_CheckBox.IsChecked == true, EffDis_CheckBox.IsChecked == true, AutoRun_CheckBox.IsChecked == true);
                        break;
                    case RecallRunOperation.Learn:
                        // The delay is passed only when the model's flag is set; for example, a
                        // true flag with LearnDelay 2.5 calls Learn(reg, 2.5).
                        if (model.IsLearnEffDis)
                            master.Learn(reg, model.LearnDelay);
                        else
                            master.Learn(reg);
                        break;
                    case RecallRunOperation.LearnPartial:
                        if (model.IsLearnEffDis)
                            master.LearnPartial(reg, model.LearnDelay);
                        else
                            master.LearnPartial(reg);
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
                SystemResources.Frame.MasterEMEMLevel.Run();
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
                SystemResources.Frame.MasterEMEMLevel.Rewind();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
    }
}
