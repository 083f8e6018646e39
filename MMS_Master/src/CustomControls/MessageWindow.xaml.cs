using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// The main window's message line: it shows the current message and, expanded, the list of
    /// the messages that came, newest first.
    /// </summary>
    public partial class MessageWindow : UserControl
    {
        /// <summary>
        /// The most messages the list keeps; the oldest go first.
        /// </summary>
        public const int MaxMessages = 100;

        public static readonly DependencyProperty MessageProperty =
            DependencyProperty.Register("Message", typeof(string), typeof(MessageWindow), new PropertyMetadata(string.Empty));

        private readonly ObservableCollection<MsgListItem> _messages = new ObservableCollection<MsgListItem>();

        public MessageWindow()
        {
            InitializeComponent();
            messageList.ItemsSource = _messages;
        }

        /// <summary>
        /// The message shown on the line.
        /// </summary>
        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        public ObservableCollection<MsgListItem> Messages
        {
            get { return _messages; }
        }

        /// <summary>
        /// Puts the item at the top of the list and shows its text on the line.
        /// </summary>
        public void AddMessage(MsgListItem item)
        {
            _messages.Insert(0, item);
            while (_messages.Count > MaxMessages)
            {
                _messages.RemoveAt(_messages.Count - 1);
            }
            Message = item.Message;
        }

        /// <summary>
        /// Folds the list away, leaving the line.
        /// </summary>
        public void Collapse()
        {
            expandButton.IsChecked = false;
            messageList.Visibility = Visibility.Collapsed;
        }

        private void OnExpandButtonClick(object sender, RoutedEventArgs e)
        {
            messageList.Visibility = expandButton.IsChecked == true ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
