namespace MMS_Master.Pages
{
    /// <summary>
    /// The priority stack a keyer priority is asked for: the M/E primary or secondary partition, or the eDPM primary or secondary.
    /// </summary>
    public enum E_PriorityPriSec
    {
        kPriPriority,
        kSecPriority,
        kEDPMPrimary,
        kEDPMSecondary
    }
}
