/*
 * Device wrapper exposing a still-store bus's front and back sources, which source is selected,
 * and its crosspoint-override, calibration and synchronisation status, all read from State.
 */
using SharedEnums;

namespace Devices
{
public class StillStoreInputBus :
    Devices.CplParameters.DeviceBase
{
    public StillStoreInputBus(string Name, E_DID DID) : base(Name, DID)
    {

    }
    public IProperty BusSourceFront
    {
        get { return State[E_PID.SSB_FRONT_SOURCE]; }
    }
    public IProperty BusSourceBack
    {
        get { return State[E_PID.SSB_BACK_SOURCE]; }
    }

    /// <summary>
    /// The selection flag is its own State entry, apart from the two source IDs above.
    /// </summary>
    public IProperty BackSourceSelected
    {
        get { return State[E_PID.SSB_BACK_SOURCE_SELECTED]; }
    }
    public IProperty IsXptOverride
    {
        get { return State[E_PID.SSB_IS_XPT_OVERRIDE]; }
    }
    public IProperty IsBusUncalibrated
    {
        get { return State[E_PID.SSB_IS_BUS_UNCALIBRATED]; }
    }
    public IProperty IsBusAsynchronized
    {
        get { return State[E_PID.SSB_IS_ASYNCHRONIZED]; }
    }
}
}
