namespace MMS_Master.Pages.iDPM.Transform
{
    /// <summary>
    /// Spin axes enum
    /// </summary>
    public enum iDPMSpinAxis
    {
        /// <summary>X axis</summary>
        X,
        /// <summary>Y axis</summary>
        Y,
        /// <summary>Z axis</summary>
        Z,
        /// <summary>All axes</summary>
        All,
        /// <summary>Used for reset and destory timelines</summary>
        None
    }
}
