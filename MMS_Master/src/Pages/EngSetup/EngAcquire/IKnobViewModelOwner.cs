/*
 * Owner of a knob view model; it applies knob turns with a direction and applies keypad values,
 * returning text for the keypad.
 */
namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public interface IKnobViewModelOwner
    {
        KnobViewModel Knobs { get; }
        void SetKnobValue(int value, bool isIncreasing);
        string SetKeypadValue(int value);
    }
}
