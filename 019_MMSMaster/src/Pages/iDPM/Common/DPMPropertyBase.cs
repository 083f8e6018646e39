using System;
using Devices;
using SharedEnums;

namespace MMS_Master.Pages.Shared
{
    /// <summary>
    /// Base of the DPM pages' property setters: each page's setter writes the values of its own
    /// effect to the item's device.
    /// </summary>
    public abstract class DPMPropertyBase
    {
        /// <summary>
        /// Writes a value to a path control's parameter. A null dataType, or a value already of
        /// that type, is written as it is; otherwise the value is converted to dataType. A null
        /// path control (an item without one) is skipped.
        /// </summary>
        protected void SetPathControl(Type dataType, E_PID pid, object value, PathControl pc)
        {
            if (pc == null)
            {
                return;
            }

            if (dataType != null && value != null && !dataType.IsInstanceOfType(value))
            {
                value = Convert.ChangeType(value, dataType);
            }
            pc.State[pid].Property = value;
        }
    }
}
