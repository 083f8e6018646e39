namespace Devices
{
    /// <summary>
    /// Whether a knob of the knob module has a parameter connected to it.
    /// </summary>
    public enum KnobConnectionStatus
    {
        NOT_CONNECTED = 0,
        CONNECTED = 1
    }
}
