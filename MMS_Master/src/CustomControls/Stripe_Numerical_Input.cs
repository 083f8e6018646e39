using System.Windows.Controls;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// The on-screen numeric keypad for entering a stripe (time code) value: digits, the ':'
    /// separator, back, clear, cancel and enter.
    /// </summary>
    public class Stripe_Numerical_Input : NumericKeypad
    {
        public Stripe_Numerical_Input()
            : base(new Border(), new[]
            {
                new[] { "7", "8", "9", KeyBack },
                new[] { "4", "5", "6", KeyClear },
                new[] { "1", "2", "3", ":" },
                new[] { "0" },
                new[] { KeyCancel, KeyEnter },
            })
        {
        }
    }
}
