using System.Collections.Generic;
using System.Text;
using System.Windows.Controls;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// The on-screen keypad for registers and register ranges ("1-5,7"). On Enter every register
    /// typed is checked against LimitedRegRange; ErrorCode tells the page whether one was outside.
    /// </summary>
    public class Macro_Numerical_Input : NumericKeypad
    {
        /// <summary>
        /// What the last Enter found.
        /// </summary>
        public enum E_ErrorCode
        {
            None,
            OutOfRange,
            InvalidInput
        }

        public Macro_Numerical_Input()
            : base(new Border(), new[]
            {
                new[] { "7", "8", "9", KeyBack },
                new[] { "4", "5", "6", KeyClear },
                new[] { "1", "2", "3", "-" },
                new[] { "0", ",", KeyCancel, KeyEnter },
            })
        {
        }

        /// <summary>
        /// The registers that may be entered, as "first-last".
        /// </summary>
        public string LimitedRegRange { get; set; }

        /// <summary>
        /// The result of the check of the last Enter.
        /// </summary>
        public E_ErrorCode ErrorCode { get; private set; }

        /// <summary>
        /// The registers in ascending order, each once.
        /// </summary>
        public static List<int> SortIntList(List<int> list)
        {
            SortedSet<int> sorted = new SortedSet<int>(list);
            return new List<int>(sorted);
        }

        /// <summary>
        /// Writes sorted registers as ranges: 1,2,3,5 gives "1-3,5".
        /// </summary>
        public static string ConvertListToRegRange(List<int> list)
        {
            StringBuilder range = new StringBuilder();
            int i = 0;
            while (i < list.Count)
            {
                int first = list[i];
                while (i + 1 < list.Count && list[i + 1] == list[i] + 1)
                {
                    i++;
                }
                if (range.Length > 0)
                {
                    range.Append(',');
                }
                range.Append(first);
                if (list[i] != first)
                {
                    range.Append('-').Append(list[i]);
                }
                i++;
            }
            return range.ToString();
        }

        /// <summary>
        /// Checks the registers typed before handing them to the page.
        /// </summary>
        protected override void OnEnter()
        {
            this.ErrorCode = this.Check(this.Text_Input.Text);
            this.RaiseEnter(this.Text_Input.Text);
        }

        /// <summary>
        /// Checks every register of the ranges typed against LimitedRegRange.
        /// </summary>
        private E_ErrorCode Check(string text)
        {
            int min, max;
            if (!ParseRange(this.LimitedRegRange, out min, out max))
            {
                min = int.MinValue;
                max = int.MaxValue;
            }
            foreach (string part in text.Split(','))
            {
                int first, last;
                if (!ParseRange(part.Trim(), out first, out last))
                {
                    return E_ErrorCode.InvalidInput;
                }
                if (first < min || last > max || first > last)
                {
                    return E_ErrorCode.OutOfRange;
                }
            }
            return E_ErrorCode.None;
        }

        private static bool ParseRange(string range, out int first, out int last)
        {
            first = last = 0;
            if (string.IsNullOrEmpty(range))
            {
                return false;
            }
            string[] ends = range.Split('-');
            return ends.Length <= 2 && int.TryParse(ends[0], out first) &&
                   int.TryParse(ends[ends.Length - 1], out last);
        }
    }
}
