namespace SharedEnums
{
    /// <summary>
    /// Available Video Clipping Methods
    /// </summary>
    public enum eVideoClippingType
    {
        /// <summary>
        /// Clipping Off/No Clipping
        /// </summary>
        kVideoClippingOff = 0,

        /// <summary>
        /// Full screen clipping - test signal on Out C
        /// </summary>
        kVideoClippingOn = 1
    }
}
