using System;
using Devices;

namespace MMS_Master.Pages.Shared
{
    /// <summary>
    /// The path buttons of a DPM effect page: Hold, and Linear, SLinear or Curve from the path type.
    /// </summary>
    public static class DPMPathButtons
    {
        /// <summary>
        /// Type 1 is Linear, 2 is SLinear and 3 is Curve. A property without a value leaves its
        /// buttons as they are.
        /// </summary>
        public static void Show(PathControl path, Action<iDPMFrFeature, bool> setChecked)
        {
            if (path.Hold.Property != null)
            {
                setChecked(iDPMFrFeature.PathHold, Convert.ToBoolean(path.Hold.Property));
            }
            if (path.Type.Property != null)
            {
                short pathTypeInt = Convert.ToInt16(path.Type.Property);
                setChecked(iDPMFrFeature.Linear, pathTypeInt == 1);
                setChecked(iDPMFrFeature.SLinear, pathTypeInt == 2);
                setChecked(iDPMFrFeature.Curve, pathTypeInt == 3);
            }
        }
    }
}
