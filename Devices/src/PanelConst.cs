namespace Devices
{
    /// <summary>
    /// Panel constant class.
    /// </summary>
    public class PanelConst
    {
        /// <summary>
        /// User color 1 name.
        /// </summary>
        public const string UserColorName1 = "USER1";

        /// <summary>
        /// User color 2 name.
        /// </summary>
        public const string UserColorName2 = "USER2";

        /// <summary>
        /// User color 3 name.
        /// </summary>
        public const string UserColorName3 = "USER3";

        /// <summary>
        /// User color 4 name.
       /// </summary>
        public const string UserColorName4 = "USER4";

        /// <summary>
        /// User color 5 name.
        /// </summary>
        public const string UserColorName5 = "USER5";
    }
}
