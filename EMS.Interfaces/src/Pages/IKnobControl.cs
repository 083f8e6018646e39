/*
 * Holds one knob's input state: index, press and Z-click flags, rotation, old and new positions,
 * ticks per rotation and press multiplier. SetZClick returns its result through an out flag.
 */
using SharedEnums;

namespace EMS.Interfaces.Pages
{
    public interface IKnobControl
    {
        int Index { get; set; }
        int ZClick { get; set; }
        bool IsPressed { get; set; }
        bool IsSourceJoystick { get; set; }
        bool IsZClicked { get; }
        double Rotation { get; set; }
        double NewPosition { get; set; }
        double OldPosition { get; set; }
        double TickPerRotation { get; set; }
        double PressedMultiplier { get; set; }

        void SetZClick(bool wasClicked, out bool isClicked);
    }
}
