namespace Devices
{
    /// <summary>
    /// Explicit zero start; the rest count up, so insert new messages only at the end.
    /// </summary>
    public enum PanelErrorMsg
    {
        PCUPS1FanFailure = 0,
        PCUPS2FanFailure,
        PCUFan1Slow,
        PCUFan2Slow,
        PCUFan3Slow,
        PCUTempHigh,
        PCUPS1NotPresent,
        PCUPS2NotPresent,
        PCUPS1Off,
        PCUPS2Off,
        PCUFan1Fault,
        PCUFan2Fault,
        PCUFan3Fault
    }

}
