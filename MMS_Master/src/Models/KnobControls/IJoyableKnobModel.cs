/*
 * Declares a joystick-driven knob model with X, Y and Z indices, page and clickability flags, and
 * two events.
 */
using EMS.Interfaces.Pages;

namespace MMS_Master.Models.KnobControls
{
    /// <summary>
    /// The delegate carries no arguments, so handlers must read the Joyable properties to learn the
    /// new state.
    /// </summary>
    public delegate void JoyableIndexChangedHandler();

    public interface IJoyableKnobModel
    {
        event JoyableIndexChangedHandler JoyableIndexChanged;
        /// <summary>
        /// Uses the same argument-free delegate type, so a button press passes no data either.
        /// </summary>
        event JoyableIndexChangedHandler JoyableButtonPressed;

        void Initialize();

        void Subscribe();

        void Unsubscribe();

        void AddJoyButtonPressed();

        void RemoveJoyButtonPressed();

        void OnParamGroupChanged(int pouType);

        int JoyableXIndex { get; set; }
        int JoyableYIndex { get; set; }
        int JoyableZIndex { get; set; }
        bool JoyablePage { get; set; }
        bool IsJoyZClickable { get; set; }
        bool IsJoyPressedHandled { get; }
        bool PouEnableCheck { get; set; }
    }

}
