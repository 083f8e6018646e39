namespace MMS_Master.Pages.iDPM.Common
{
    /// <summary>
    /// What a global delegation names when a tab is asked to follow it: a keyer, a partition, a
    /// background, a DME, an ME kind (ME90 / ME60) or a resizer.
    /// </summary>
    public enum METype
    {
        Keyer,
        Partition,
        Bkgd,
        DME,
        ME90,
        ME60,
        kKeyer,
        kResizer
    }
}
