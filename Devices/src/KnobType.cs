namespace Devices
{
    /// <summary>
    /// The kind of parameter a knob of the knob module turns, as the module reports it.
    /// </summary>
    public enum KnobType
    {
        NONE = -1,   // no parameter on this knob
        PARAM = 0,   // a value typed in on the keypad
        ENUM = 1     // one of a list of names
    }
}
