/*
 * Declares the contract for a knob control. It holds its value as an untyped object, with double
 * min, max and Interval settings and display settings such as font size, background brush, scale,
 * image and title. Flags cover active, hardware, keypad and grey-display states. Soft X, Y and
 * wheel sensitivities are set separately, and IncreaseKnobValue takes an integer level.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace EMS.Interfaces.Controls
{
    public interface IKnobDevice 
    {
        bool IsActive { get; set; }
        bool IsValueRestart { get; set; }
        bool IsValueIncrease { get; set; }
        double KnobValueMax { get; set; }
        double KnobValueMin { get; set; }
        double KnobValueFontSize { get; set; }
        double Interval { get; set; }
        SolidColorBrush KnobValueBackground { get; set; }
        bool GreyDisplayIsEnable { get; set; }
        bool KeypadShowIsEnable { get; set; }
        double Scale { get; set; }
        bool IsKnobHardware { get; set; }
        string KnobImage { get; set; }
        string Title { get; set; }
        string Type { get; set; }
        object KnobValue { get; set; }
        double SoftKnobXSensitivity { get; set; }
        double SoftKnobYSensitivity { get; set; }
        double SoftWheelSensitivity { get; set; }

        void InitializeComponent();
        void IncreaseKnobValue(int level);
    }
}
