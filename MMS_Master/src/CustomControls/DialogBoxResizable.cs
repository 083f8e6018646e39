using System.Windows;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// Dialog_Box that the user can resize, for messages longer than the box holds.
    /// </summary>
    public class DialogBoxResizable : Dialog_Box
    {
        public DialogBoxResizable(DialogBoxIcon icon, string title, string message, MessageBoxButton buttons)
            : base(title, message, buttons)
        {
            this.MMS_Icon = icon;
            this.ResizeMode = ResizeMode.CanResizeWithGrip;
        }
    }
}
