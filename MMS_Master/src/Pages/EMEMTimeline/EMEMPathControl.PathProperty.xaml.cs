/*
 * Writes a path choice into a parameter property. A dot value resets the property to the keypad's
 * default, and any other value is written according to the path. Linear, SLinear and Curve write
 * fixed short codes, Hold writes the opposite of the hold button's state, and Tension, Continuity
 * and Bias write the given value. Errors are logged, not thrown.
 */
using System;
using Devices;
using Devices.CplParameters;
using LogNut;
using SharedEnums;

namespace MMS_Master.Pages.EMEMTimeline
{
    public partial class EMEMPathControl
    {
        private void SetPathProperty(IProperty property, Path path, object value)
        {
            try
            {
                // A dot value means reset: the default for the keypad's data type is set and
                // nothing else is written, so the path is ignored.
                if (MMSMasterHelper.IsDot(value))
                {
                    property.SetDefaultProperty(_keypad.DataType);
                    return;
                }

                if (isKnobHardwareUsed)
                {
                    // With knob hardware, only these three value paths get the Sft set type, and
                    // it is set before their value is written below.
                    if ((path.Equals(Path.Tension)) || (path.Equals(Path.Continuity)) || (path.Equals(Path.Bias)))
                    {
                        property.SetType = E_Cpl2SetType.Sft;
                    }
                }

                switch (path)
                {
                    case Path.Linear:
                        property.Property = (short)1;
                        break;

                    case Path.SLinear:
                        property.Property = (short)2;
                        break;

                    case Path.Curve:
                        property.Property = (short)3;
                        break;

                    case Path.Hold:
                        // Writes the opposite of the button's current check state; IsChecked.Value
                        // throws when the state is null, and the catch logs that.
                        property.Property = !HoldPath_Button.IsChecked.Value;
                        break;

                    case Path.Tension:
                        property.Property = value;
                        break;

                    case Path.Continuity:
                        property.Property = value;
                        break;

                    case Path.Bias:
                        property.Property = value;
                        break;
                }
            }
            catch (Exception exep)
            {
                LogManager.LogException(exep);
            }
        }
    }
}
