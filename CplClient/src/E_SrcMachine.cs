namespace CplClient
{
    public enum E_SrcMachine
    {
        kSrcMachineNone = 0,                    // no machine for use in data subscriptions, not used otherwise
        kSrcMachine1,                           // VTR and DDR use the same id numbers, but there can only be 1 of each. 
        kSrcMachineMin = kSrcMachine1,
        /// <summary>
        /// Clip stores start at 29 (Machine1 + 28), which leaves 1 to 28 for source machines, and
        /// they run to 32.
        /// </summary>
        kClipStoreMachine1 = kSrcMachine1 + 28,
        kClipStoreMachineMin = kClipStoreMachine1,
        kClipStoreMachine2,
        kClipStoreMachine3,
        kClipStoreMachine4,
        kSrcExternalMachineMax = kClipStoreMachine4,
        kClipStoreMachineMax = kClipStoreMachine4,
        kSrcInternalMachine1,                       // (not available)    Character Generator 1
        kSrcMachineMax = kSrcInternalMachine1 + 5,  // (not available)    Character Generator 6
        kSrcInternalMachine6 = kSrcMachineMax,
        /// <summary>
        /// Count is 39, covering None and 1 to 38, and All (0xFFFF) lies far outside that range.
        /// </summary>
        kSrcMachineCount = kSrcInternalMachine6 + 1,
        kSrcMachineAll = 0xFFFF
    }
}
