using System;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// Register ranges as the file pages write them ("0-999", "1-99").
    /// </summary>
    public static class RegisterHelper
    {
        /// <summary>
        /// The lowest and highest register of a range "min-max"; "1-99" gives 1 and 99.
        /// </summary>
        public static void GetRegisterMinMax(string range, out int minimum, out int maximum)
        {
            string[] bounds = range.Split('-');
            minimum = Convert.ToInt32(bounds[0].Trim());
            maximum = Convert.ToInt32(bounds[bounds.Length - 1].Trim());
        }
    }
}
