namespace Devices
{
    /// <summary>
    /// Instance number of a device within its class, counted from zero; kClassObject addresses the
    /// class itself rather than one of its instances.
    /// </summary>
    public enum eInstanceIDType
    {
        eInstanceZero = 0,
        kClassObject = 0xFF
    }
}
