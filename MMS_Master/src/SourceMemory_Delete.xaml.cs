/*
 * Asks whether to delete the source memory of one keyer of one ME and acts on the answer. The
 * constructor stores the ME and keyer indices and centres the window over the main window. Each
 * button handler then looks the keyer up through SystemResources.Frame at click time and logs any
 * failure.
 */
using System;
using System.ComponentModel;
using System.Windows;
using LogNut;

namespace MMS_Master
{
    /// <summary>
    /// The delete choice of SourceMemory_Operation: Delete clears the source memory of the ME's
    /// keyer, Delete All every source memory of that keyer; either closes the window, as Cancel.
    /// </summary>
    public partial class SourceMemory_Delete : Window
    {
        private readonly int meIndex, keyerIndex;

        public SourceMemory_Delete(int me, int key)
        {
            try
            {
                InitializeComponent();

                if (!DesignerProperties.GetIsInDesignMode(this))
                {
                    // Example: a main window with Top 100 and Height 800 and a dialog with Height
                    // 200 give Top = 100 + (400 − 100) = 400; this step is skipped in design mode.
                    Top = Application.Current.MainWindow.Top + (Application.Current.MainWindow.Height / 2 - this.Height / 2);
                    Left = Application.Current.MainWindow.Left + (Application.Current.MainWindow.Width / 2 - this.Width / 2);
                }
                meIndex = me;
                keyerIndex = key;
            }
            catch (Exception exc) { LogManager.LogException(exc); }
        }

        private void OnDeleteClick(object sender, RoutedEventArgs e)
        {
            try
            {
                SystemResources.Frame.ME[meIndex].Keyers[keyerIndex].DeleteSrcMemory();
                // Close runs only after the delete returns, so a failed delete is logged and
                // leaves the window open.
                Close();
            }
            catch (Exception exc) { LogManager.LogException(exc); }
        }

        private void OnDeleteAllClick(object sender, RoutedEventArgs e)
        {
            try
            {
                SystemResources.Frame.ME[meIndex].Keyers[keyerIndex].DeleteSrcMemoryforAllForThisKeyer();
                // As with Delete, the window closes only when the call for all source memories of
                // this keyer succeeds.
                Close();
            }
            catch (Exception exc) { LogManager.LogException(exc); }
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception exc) { LogManager.LogException(exc); }
        }
    }
}
