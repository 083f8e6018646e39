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
        PCUFan3Fault,
        // The names the menu's status handling uses: PCUFan<n>Fault is its slow fan message and
        // PCUFan<n>FaultInt its fan fault; the others name the entries above.
        PCUFan1FaultInt,
        PCUFan2FaultInt,
        PCUFan3FaultInt,
        PS1FanFault = PCUPS1FanFailure,
        PS2FanFault = PCUPS2FanFailure,
        PCUTempHi = PCUTempHigh,
        PS1FailAlarm = PCUPS1NotPresent,
        PS2FailAlarm = PCUPS2NotPresent,
        PS1Off = PCUPS1Off,
        PS2Off = PCUPS2Off
    }

}
