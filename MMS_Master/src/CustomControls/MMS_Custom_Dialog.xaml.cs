using System.Timers;
using System.Windows;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// Values are set explicitly, so None stays 0 and is the default for an unset field of this
    /// type.
    /// </summary>
    public enum MMS_Custom_Dialog_Icon
    {
        None = 0,
        Error = 1,
        Info = 2,
        Warning = 3,
    }
}

namespace MMS_Master.CustomControls
{
    using System.Windows.Controls;

    /// <summary>
    /// A dialog with a title, a message, an icon and buttons given by the caller. After
    /// ShowDialog, PressedButtonIndex is the index of the button pressed, or -1 when the dialog
    /// closed without one.
    /// </summary>
    public partial class MMS_Custom_Dialog : Window
    {
        public MMS_Custom_Dialog(string title, string message, MMS_Custom_Dialog_Icon icon, MMS_Custom_Dialog_Button_data[] buttons)
        {
            InitializeComponent();
            PressedButtonIndex = -1;
            Title = title;
            messageBoxTitle.Text = title;
            messageTextBox.Text = message;
            error_icon.Visibility = icon == MMS_Custom_Dialog_Icon.Error ? Visibility.Visible : Visibility.Collapsed;
            warning_icon.Visibility = icon == MMS_Custom_Dialog_Icon.Warning ? Visibility.Visible : Visibility.Collapsed;
            info_icon.Visibility = icon == MMS_Custom_Dialog_Icon.Info ? Visibility.Visible : Visibility.Collapsed;

            for (int i = 0; i < buttons.Length; i++)
            {
                int index = i;
                MMS_Button button = new MMS_Button();
                button.Content = buttons[i].Display;
                button.IsDefault = buttons[i].IsDefault;
                button.IsCancel = buttons[i].IsCancel;
                button.Margin = new Thickness(5, 0, 0, 0);
                button.Click += (sender, e) =>
                {
                    PressedButtonIndex = index;
                    Close();
                };
                buttonPanel.Children.Add(button);
            }
        }

        /// <summary>
        /// The index of the button pressed; -1 until one is.
        /// </summary>
        public int PressedButtonIndex { get; private set; }
    }
}
