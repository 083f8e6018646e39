using System;
using System.Collections.Generic;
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
        /// The path-control parameter each path button writes: the three path shapes share the
        /// path type, and Hold has its own.
        /// </summary>
        public Dictionary<iDPMFrFeature, E_PID> PathControlPIDDic = new Dictionary<iDPMFrFeature, E_PID>
        {
            { iDPMFrFeature.Linear, E_PID.PATH_TYPE },
            { iDPMFrFeature.SLinear, E_PID.PATH_TYPE },
            { iDPMFrFeature.Curve, E_PID.PATH_TYPE },
            { iDPMFrFeature.PathHold, E_PID.PATH_HOLD }
        };

        /// <summary>
        /// Codes written to the path type: Linear 1, SLinear 2, Curve 3.
        /// </summary>
        public Dictionary<iDPMFrFeature, short> PathTypeDic = new Dictionary<iDPMFrFeature, short>
        {
            { iDPMFrFeature.Linear, 1 },
            { iDPMFrFeature.SLinear, 2 },
            { iDPMFrFeature.Curve, 3 }
        };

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
