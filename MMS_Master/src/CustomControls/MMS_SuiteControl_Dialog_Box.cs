using System.Windows;
using System.Windows.Controls;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// The are-you-sure pop-up a page shows in place (not as a window) before it moves the menu to
    /// another suite's control surface: Message, and Yes and No buttons that raise YesClick and
    /// NoClick; the page hides the pop-up.
    /// </summary>
    public class MMS_SuiteControl_Dialog_Box : UserControl
    {
        public delegate void ClickEventHandler(object sender);
        public event ClickEventHandler YesClick;
        public event ClickEventHandler NoClick;

        private readonly TextBlock messageTextBox = new TextBlock();

        public MMS_SuiteControl_Dialog_Box()
        {
            MMS_Button yesButton = new MMS_Button();
            yesButton.Content = "Yes";
            yesButton.Click += OnYesButtonClicked;
            MMS_Button noButton = new MMS_Button();
            noButton.Content = "No";
            noButton.Click += OnNoButtonClicked;

            StackPanel buttons = new StackPanel();
            buttons.Orientation = Orientation.Horizontal;
            buttons.Children.Add(yesButton);
            buttons.Children.Add(noButton);

            messageTextBox.TextWrapping = TextWrapping.Wrap;
            StackPanel layoutRoot = new StackPanel();
            layoutRoot.Children.Add(messageTextBox);
            layoutRoot.Children.Add(buttons);
            Content = layoutRoot;
        }

        public string Message
        {
            get { return messageTextBox.Text; }
            set { messageTextBox.Text = value; }
        }

        private void OnYesButtonClicked(object sender, RoutedEventArgs e)
        {
            if (YesClick != null)
                YesClick(this);
        }

        private void OnNoButtonClicked(object sender, RoutedEventArgs e)
        {
            if (NoClick != null)
                NoClick(this);
        }
    }
}
