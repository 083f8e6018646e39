using System.Windows;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// Asks one question that stands for several items: the answer (Result) is Yes or No for this
    /// item, or YesToAll / NoToAll for it and the ones after it; None if the box is closed
    /// otherwise.
    /// </summary>
    public partial class MMS_ToAll_Dialog_Box : Window
    {
        private DialogBoxIcon mms_icon;

        public MMS_ToAll_Dialog_Box(string title, string message)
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

        private void OnYesClick(object sender, RoutedEventArgs e)
        {
            Answer(MMS_DialogResult.Yes);
        }

        private void OnYesToAllClick(object sender, RoutedEventArgs e)
        {
            Answer(MMS_DialogResult.YesToAll);
        }

        private void OnNoClick(object sender, RoutedEventArgs e)
        {
            Answer(MMS_DialogResult.No);
        }

        private void OnNoToAllClick(object sender, RoutedEventArgs e)
        {
            Answer(MMS_DialogResult.NoToAll);
        }

        private void Answer(MMS_DialogResult result)
        {
            Result = result;
            Close();
        }
    }
}
