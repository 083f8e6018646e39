using System.Windows;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// Reports a problem with one of several items (the image store library keeps a list of these,
    /// ImageStore_Library.dlgBoxes): the answer (Result) is Ok to go on, IgnoreAll to go on without
    /// asking again, or Cancel to stop; None if the box is closed otherwise.
    /// </summary>
    public partial class MMS_AllOkCancel_Dialog_Box : Window
    {
        private DialogBoxIcon mms_icon;

        public MMS_AllOkCancel_Dialog_Box(string title, string message)
        {
            InitializeComponent();
            messageBoxTitle.Text = title;
            messageTextBox.Text = message;
            Result = MMS_DialogResult.None;
            MMS_Icon = DialogBoxIcon.None;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        public MMS_DialogResult Result { get; private set; }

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

        private void OnIgnoreAllClick(object sender, RoutedEventArgs e)
        {
            Answer(MMS_DialogResult.IgnoreAll);
        }

        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            Answer(MMS_DialogResult.Ok);
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            Answer(MMS_DialogResult.Cancel);
        }

        private void Answer(MMS_DialogResult result)
        {
            Result = result;
            Close();
        }
    }
}
