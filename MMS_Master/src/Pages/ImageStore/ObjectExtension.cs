using System;
using System.Windows;
using System.Windows.Threading;

namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// Extension methods on object, so any instance can call them; the receiver is never read.
    /// </summary>
    public static class ObjectExtension
    {
        /// <summary>
        /// Opens up a modal Dialog-Box owned by the main window.
        /// </summary>
        /// <param name="title">Title of the Dialog-Box</param>
        /// <param name="message">The message that you want to display</param>
        /// <param name="messageBoxButton">Enum that determines which button is being displayed - Ok, YesNo or YesNoCancel</param>
        /// <param name="fontSize">determines the font size of the message that you are displaying.  Pass NULL to set to default</param>
        /// <returns> returns whether the Dialog-Box was accepted </returns>
        public static bool ShowDialogBox(this object o, string title, string message, MessageBoxButton messageBoxButton, CustomControls.DialogBoxIcon dialogBoxIcon, int? fontSize = null)
        {
            CustomControls.Dialog_Box dialogBox = new CustomControls.Dialog_Box(title, message, messageBoxButton);
            dialogBox.MMS_Icon = dialogBoxIcon;
            // A null fontSize leaves the dialog's default font size.
            if (fontSize.HasValue)
                dialogBox.messageTextBox.FontSize = Convert.ToDouble(fontSize);
            // Owner must be set before ShowDialog, which blocks until the box closes; IsAccepted
            // is read only afterwards.
            dialogBox.Owner = Application.Current.MainWindow;
            dialogBox.Topmost = true;
            dialogBox.ShowDialog();

            return dialogBox.IsAccepted;
        }

        public static void SetStaticMessage(this object o, string msg)
        {
            Dispatcher dispatcher = MMS_Window_Model.GetInstance().Dispatcher;

            // A null dispatcher or a call already on its thread sets the property directly.
            if (dispatcher != null && !dispatcher.CheckAccess())
            {
                // Invoke blocks the calling thread until the UI thread has set the message, so the
                // caller never runs ahead of the update; Send runs it ahead of other queued work.
                // The re-entry passes null since the receiver is unused.
                dispatcher.Invoke(DispatcherPriority.Send, new Action(() => SetStaticMessage(null, msg)));
            }
            else
            {
                MMS_Window_Model.GetInstance().StaticMessage = msg;
            }
        }

        public static void SetMessage(this object o, string msg)
        {
            Dispatcher dispatcher = MMS_Window_Model.GetInstance().Dispatcher;

            if (dispatcher != null && !dispatcher.CheckAccess())
            {
                dispatcher.Invoke(DispatcherPriority.Send, new Action(() => SetMessage(null, msg)));
            }
            else
            {
                MMS_Window_Model.GetInstance().Message = msg;
            }
        }
    }
}
