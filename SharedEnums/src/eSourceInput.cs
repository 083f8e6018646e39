/*
 * Ten input kinds are numbered 0 to 9 by position, from kSourceInputRouter to kSourceInputCamera.
 */
namespace SharedEnums {
    public enum eSourceInput : int {
        kSourceInputRouter = 0,
        kSourceInputMachineControl,
        kSourceInputME,
        kSourceInputBNC,
        kSourceInputDve,
        kSourceInputImageStore,
        kSourceInputEDPM,
        kSourceInputSyncGen,
        kSourceInputRouterAndMachineControl,
        kSourceInputCamera,

        /// <summary>
        /// Min and Max span all ten kinds. The default is kSourceInputBNC at 3, not the first
        /// entry.
        /// </summary>
        kSourceInputMin = kSourceInputRouter,
        kSourceInputMax = kSourceInputCamera,
        kSourceInputDefault = kSourceInputBNC
    }
}
