using System;
using System.Windows;
using Devices;
using LogNut;

namespace MMS_Master.Pages.EMEMTimeline
{
    /// <summary>
    /// eDPM E-MEM register ops: the E-MEM register ops for the master E-MEM level of the first eDPM.
    /// </summary>
    public partial class eDPMRegisterOps : PageBase
    {
        public eDPMRegisterOps()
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

        private void OnRegisterOperationClick(object sender, RoutedEventArgs e)
        {
            try
            {
                RegisterOperation operation = (RegisterOperation)Enum.Parse(typeof(RegisterOperation), (string)((FrameworkElement)sender).Tag);
                MasterEMemLevel master = SystemResources.Frame.EDPM[0].MasterEMEMLevel;
                short reg = Convert.ToInt16(RegisterTextBox.Text);
                bool isRange = ToRegisterTextBox.Text.Trim().Length > 0;
                switch (operation)
                {
                    case RegisterOperation.Get:
                        master.GetReg(reg);
                        break;
                    case RegisterOperation.Put:
                        master.PutReg(reg);
                        break;
                    case RegisterOperation.Clear:
                        if (isRange)
                            master.ClearReg(reg, Convert.ToInt16(ToRegisterTextBox.Text));
                        else
                            master.ClearReg(reg);
                        break;
                    case RegisterOperation.ClearSequence:
                        if (isRange)
                            master.ClearRegSeq(reg, Convert.ToInt16(ToRegisterTextBox.Text));
                        else
                            master.ClearRegSeq(reg);
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
    }
}
