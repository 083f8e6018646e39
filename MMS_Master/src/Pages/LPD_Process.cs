namespace MMS_Master.Pages
{
    /// <summary>
    /// Mask processing of a keyer.
    /// </summary>
    public static class LPD_Process
    {
        /// <summary>
        /// Mask source, with the values of SharedEnums.eMaskGenSource.
        /// </summary>
        public enum Source
        {
            NONE = 0,
            PATTERN1 = 1,
            PATTERN2 = 2,
            INTERNAL1 = 3,
            BOX = 4,
            USER1 = 5,
            USER2 = 6,
            SHAPE1 = 7,
            SHAPE2 = 8,
            INTERNAL2 = 9
        }
    }
}
