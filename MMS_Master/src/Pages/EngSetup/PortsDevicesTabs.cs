using System.ComponentModel;

namespace MMS_Master.Pages.EngSetup
{
    public enum PortsDevicesTabs
    {
        //Corresponding to FSB_16 enum values
        PBus,
        /// <summary>
        /// Values follow order, PBus 0 to Editor 4; reordering breaks the correspondence noted
        /// above.
        /// </summary>
        GPI,
        ExtDev,
        Tally,
        Editor,
    }
}
