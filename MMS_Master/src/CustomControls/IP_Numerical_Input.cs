using System.Windows;
using System.Windows.Controls;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// The on-screen keypad for IP addresses: digits and dots. Enter hands the typed address to the
    /// page, which checks it and may show a message in Msg_Box before hiding the keypad.
    /// </summary>
    public class IP_Numerical_Input : NumericKeypad
    {
        public TextBlock Msg_Box;
        public Border Msg_Box_Border;

        public IP_Numerical_Input()
            : this(new Border(), new TextBlock { TextWrapping = TextWrapping.Wrap })
        {
        }

        private IP_Numerical_Input(Border messageBorder, TextBlock message)
            : base(messageBorder, new[]
            {
                new[] { "7", "8", "9", KeyBack },
                new[] { "4", "5", "6", KeyClear },
                new[] { "1", "2", "3", "." },
                new[] { "0", KeyCancel, KeyEnter },
            })
        {
            this.Msg_Box_Border = messageBorder;
            this.Msg_Box = message;
            messageBorder.Child = message;
            this.CharLimit = 15;
        }
    }
}
