/*
 * Frame input state: locked, unlocked, no input, or rate mismatch.
 */
namespace MMS_Master.Pages.EngSetup.EngVideoSetting
{
    public enum FrameState
    {
        Locked,
        UnLocked,
        NoInput,
        RateMisMatch,
    }
}
