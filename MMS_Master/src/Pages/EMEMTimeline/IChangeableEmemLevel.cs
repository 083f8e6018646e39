/*
 * Level whose EMEM delegation and enable states can be toggled or set directly; this file also
 * declares the InputMode choices.
 */
namespace MMS_Master.Pages.EMEMTimeline
{
    public interface IChangeableEmemLevel
    {
        void ToggleDelegatedState();
        void ToggleEnabledState();
        void SetIsEnabledInEmem(bool enable);
        void SetIsDelegateEnabled(bool enable);
    }

    public enum InputMode
    {
        ClearAll, SelectReg
    }
}
