/*
 * Shows a modal error box whose title and text are looked up by node path in LocalizationMgr. A
 * call made while a box is already open is dropped, and any failure, such as a missing node, is
 * logged instead of thrown.
 */
using System;
using MMS_Master.CustomControls;
using System.Windows;
using MMS_Master.Localization;

namespace MMS_Master.Utility
{
    public static class Dialogs
    {
        private static object _boxLock = new object();
        private static bool _isBoxVisible = false;

        public static void ShowErrorDialog(string titleNode, string msgNode)
        {
            try
            {
                // The flag is read before locking, so a call made while a box is open returns at
                // once instead of waiting; a same-thread call during ShowDialog's message loop
                // also ends here.
                if (!_isBoxVisible)
                {
                    lock (_boxLock)
                    {
                        _isBoxVisible = true;
                        try
                        {
                            var node = LocalizationMgr.Instance.SelectSingleNode( msgNode );
                            string strText = node.InnerText;

                            var box = new Dialog_Box(LocalizationMgr.Instance.SelectSingleNode(titleNode).InnerText, strText, MessageBoxButton.OK);
                            box.messageTextBox.FontSize = 14;
                            box.MMS_Icon = DialogBoxIcon.Error;
                            box.Owner = Application.Current.MainWindow;
                            box.Topmost = true;
                            box.ShowDialog();
                        }
                        finally
                        {
                            // Cleared in finally so a failed lookup or dialog does not block all
                            // later error boxes.
                            _isBoxVisible = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = "Failed to show error dialog box: " + ex.Message;
                if (ex.InnerException != null)
                    msg += " : " + ex.InnerException.Message;
                LogNut.LogManager.LogDebug(msg);
            }
        }
    }
}
