namespace MMS_Master.Pages.eDPM.EDPM.Transform
{
    /// <summary>
    /// Spin axes enum
    /// </summary>
    public enum eDPMSpinAxis
    {
        /// <summary>
        /// All and None follow the single axes and take values three and four.
        /// </summary>
        X,
        Y,
        Z,
        All,
        None
    }
}
