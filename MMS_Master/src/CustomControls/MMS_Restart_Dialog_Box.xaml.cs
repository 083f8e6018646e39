using System.Windows;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// Tells that a change takes effect only after a restart (or reset) and offers to do it now:
    /// Restart sets IsAccepted, Cancel clears it. Either button raises DialogBoxClicked (Yes for
    /// Restart, Cancel for Cancel) and closes the box.
    /// </summary>
    public partial class MMS_Restart_Dialog_Box : Window
    {
        /// <summary>
        /// The buttons the box offers.
        /// </summary>
        public enum ButtonSets
        {
            RestartCancel
        }

        public delegate void DialogBoxEventHandler(object sender, DialogBoxEventArgs e);

        public event DialogBoxEventHandler DialogBoxClicked;

        private DialogBoxIcon mms_icon;

        public MMS_Restart_Dialog_Box(string title, string message, ButtonSets buttons)
        {
            InitializeComponent();
            messageBoxTitle.Text = title;
            messageTextBox.Text = message;
            MMS_Icon = DialogBoxIcon.None;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        public bool IsAccepted { get; private set; }

        /// <summary>
        /// The text of the Restart button (for example "Reset Panel").
        /// </summary>
        public string RestartResetLabel
        {
            get { return restartButton.Content as string; }
            set { restartButton.Content = value; }
        }

        /// <summary>
        /// Error shows the error icon, Caution and Warning the warning icon, Confirmation and Info
        /// the info icon; any other value none.
        /// </summary>
        public DialogBoxIcon MMS_Icon
        {
            get { return mms_icon; }
            set
            {
                mms_icon = value;
                error_icon.Visibility = value == DialogBoxIcon.Error ? Visibility.Visible : Visibility.Hidden;
                warning_icon.Visibility = (value == DialogBoxIcon.Caution || value == DialogBoxIcon.Warning) ? Visibility.Visible : Visibility.Hidden;
                info_icon.Visibility = (value == DialogBoxIcon.Confirmation || value == DialogBoxIcon.Info) ? Visibility.Visible : Visibility.Hidden;
            }
        }

        private void OnRestartClick(object sender, RoutedEventArgs e)
        {
            IsAccepted = true;
            if (DialogBoxClicked != null)
                DialogBoxClicked(this, new DialogBoxEventArgs(System.Windows.Forms.DialogResult.Yes, ""));
            Close();
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            IsAccepted = false;
            if (DialogBoxClicked != null)
                DialogBoxClicked(this, new DialogBoxEventArgs(System.Windows.Forms.DialogResult.Cancel, ""));
            Close();
        }
    }
}
