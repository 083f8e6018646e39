/*
 * Carries the outcome of a macro insert dialog to event handlers: the Windows Forms dialog result
 * and the entered display and hex values, all read-only after construction.
 */
using System;
using System.Windows.Forms;

namespace MMS_Master.Pages.Macros
{
    public class MacroInsertDialogBoxEventArgs : EventArgs
    {
        private DialogResult result;
        public DialogResult Result { get { return result; } }

        private string displayValue = String.Empty;
        public string DisplayValue { get { return displayValue; } }

        private string hexValue = String.Empty;
        public string HexValue { get { return hexValue; } }

        public MacroInsertDialogBoxEventArgs(DialogResult result, string displayValue, string hexValue)
        {
            this.result = result;
            this.displayValue = displayValue;
            this.hexValue = hexValue;
        }

        /// <summary>
        /// Without a hex value, HexValue keeps its initial String.Empty rather than null.
        /// </summary>
        public MacroInsertDialogBoxEventArgs(DialogResult result, string displayValue)
        {
            this.result = result;
            this.displayValue = displayValue;
        }
    }
}
