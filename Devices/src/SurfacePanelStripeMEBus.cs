/*
 * Wraps one surface-panel stripe device whose device ID comes from two indices, and returns its
 * tally-on state as the Color value required by IPanelColorProperty.
 */
using LogNut;
using SharedEnums;
using Devices.CplParameters;
using Devices.CPLClientDotNet;


namespace Devices
{
    //*************************************************************************
    //*** E_SURFACE_PANEL_STRIPE_BUS
    //*************************************************************************
    public class SurfacePanelStripeMEBus : DeviceBase, Devices.IPanelColorProperty
    {
        /// <summary>
        /// The DID is an offset from FRST_SURFACE_PANEL in which i steps by 0x10 and j by 0x100, so
        /// i=2, j=1 adds 0x20 + 0x100 = 0x120.
        /// </summary>
        internal SurfacePanelStripeMEBus(string Name, int i, int j)
            : base(Name, SharedEnums.E_DID.FRST_SURFACE_PANEL + (i * 0x10) + (j * 0x0100))
        {

        }
        #region Properties

        public IProperty Color
        {
            get
            {
                return State[E_PID.SurfacePanelStripeMEBusTallyOn];
            }
        }

        #endregion
    }
}
