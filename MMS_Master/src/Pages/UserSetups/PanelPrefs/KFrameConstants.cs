namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    /// <summary>
    /// Frame constants used by the panel preference pages.
    /// </summary>
    public static class KFrameConstants
    {
        /// <summary>
        /// Index of a bus in SurfaceMEBus.Bus: the bus ID type (kMEBusK1 = 1 .. kMEBusU2 = 12)
        /// less one, with keyers 7 and 8 after U2.
        /// </summary>
        public enum DID_ME_Buses
        {
            KEY1 = 0,
            KEY2,
            KEY3,
            KEY4,
            KEY5,
            KEY6,
            A_BUS,
            B_BUS,
            C_BUS,
            D_BUS,
            U1_BUS,
            U2_BUS,
            KEY7,
            KEY8
        }
    }
}
