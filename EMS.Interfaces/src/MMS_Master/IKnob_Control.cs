/*
 * Declares a smaller knob contract than IKnobDevice. It holds activity, a double min/max range,
 * the value type as a string, an untyped value and three soft sensitivity settings.
 */
using System.Windows;
using System.Windows.Controls;

namespace EMS.Interfaces.MMS_Master
{
    public interface IKnob_Control 
    {
        bool IsActive { set; get; }
        double KnobValueMax { set; get; }
        double KnobValueMin { set; get; }
        string KnobValueType { set; get; }
        object KnobValue { set; get; }
        double SoftKnobXSensitivity { set; get; }
        double SoftKnobYSensitivity { set; get; }
        double SoftWheelSensitivity { set; get; }  
    }
}
