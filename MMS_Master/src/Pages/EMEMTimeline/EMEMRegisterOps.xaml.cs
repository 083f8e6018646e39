/*
 * Runs get, put, clear and clear-sequence on a register typed in, against the E-MEM level returned
 * by the virtual Master property, which a subclass can override to target another level. Each
 * button's Tag names a RegisterOperation. Text in the second register field turns the two clears
 * into range calls. Parse and conversion errors are logged.
 */
using System;
using System.Windows;
using Devices;
using LogNut;

namespace MMS_Master.Pages.EMEMTimeline
{
    /// <summary>
    /// E-MEM register ops: gets, puts, clears or clears the sequence of the register entered (the
    /// clears also over a range of registers).
    /// </summary>
    public partial class EMEMRegisterOps : PageBase
    {
        public EMEMRegisterOps()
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

        /// <summary>
        /// The E-MEM level the ops act on; eDPMRegisterOps uses the first eDPM's.
        /// </summary>
        protected virtual MasterEMemLevel Master
        {
            get { return SystemResources.Frame.MasterEMEMLevel; }
        }

        private void OnRegisterOperationClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // The Tag must be the exact name of a RegisterOperation member; otherwise
                // Enum.Parse throws and the catch logs it.
                RegisterOperation operation = (RegisterOperation)Enum.Parse(typeof(RegisterOperation), (string)((FrameworkElement)sender).Tag);
                MasterEMemLevel master = Master;
                short reg = Convert.ToInt16(RegisterTextBox.Text);
                // Whitespace-only text counts as no range. Get and Put ignore this field. With 5
                // and " 12 ", Clear calls ClearReg(5, 12), because Convert.ToInt16 accepts
                // surrounding spaces.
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
