namespace MMS_Master.Pages
{
    /// <summary>
    /// Oscillator modulation of a mask: none, vertical, horizontal or both (a bit each).
    /// </summary>
    public enum E_OscModType
    {
        ModNone = 0,
        ModV = 1,
        ModH = 2,
        ModVH = 3
    }
}
