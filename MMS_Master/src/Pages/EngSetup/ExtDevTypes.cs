namespace MMS_Master.Pages.EngSetup
{
    public enum ExtDevTypes
    {
        // This matches Dexter's C# enum which starts at 1, but does not 
        // include "NONE" in place of ".Count"
        None = 0,

        /// <summary>
        /// Values are implicit from 1: DDR_AMP_Ethernet is 1 and VTR_User_Ethernet is 13, so
        /// inserting a member renumbers everything after it.
        /// </summary>
        DDR_AMP_Ethernet,
        DDR_AMP_Serial,
        DDR_Odetics,
        DDR_BVW,
        VTR_BVW,
        VTR_Encore,

        DDR_VDCP,
        DDR_VDCP_Serial,
        DDR_VDCP_Ethernet,

        /// <summary>
        /// GFX_XPression is 10 and AMPP_ClipPlayer is 11.
        /// </summary>
        GFX_XPression,
        AMPP_ClipPlayer,

        VTR_User_Serial,
        VTR_User_Ethernet
    }
}
