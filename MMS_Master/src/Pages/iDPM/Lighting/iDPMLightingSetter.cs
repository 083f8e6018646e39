using System;
using Devices;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using SharedEnums;

namespace MMS_Master.Pages.iDPM.Lighting
{
    /// <summary>
    /// Routes the lighting page's path settings to the motion path of the light shown on the
    /// page (parent.LightIndex), for keyers and backgrounds.
    /// </summary>
    public class iDPMLightingSetter : iDPMPropertySetter
    {
        private iDPMLighting_ViewModel parent;

        public iDPMLightingSetter(iDPMLighting_ViewModel parent)
        {
            this.parent = parent;
        }

        private PathControl GetLightPathControl(DPM dpm)
        {
            if (dpm == null || dpm.Lighting == null)
                return null;
            return dpm.Lighting.Lights[parent.LightIndex].Path.PathControls;
        }

        /// <summary>
        /// The feature argument is ignored: the lighting page has only the light path.
        /// </summary>
        public override PathControl GetKeyerPathControl(IKeyer key, iDPMFrFeature type)
        {
            return GetLightPathControl(key.DPM);
        }

        public override PathControl GetBkgdPathControl(Bkgd bkgd, iDPMFrFeature type)
        {
            return GetLightPathControl(bkgd.DPM);
        }

        public override void SetKeyerPathControl(IKeyer key, E_PID pid, object value, Type dataType)
        {
            this.SetPathControl(dataType, pid, value, GetKeyerPathControl(key, iDPMFrFeature.LightPath));
        }

        public override void SetBkgdPathControl(Bkgd bkgd, E_PID pid, object value, Type dataType)
        {
            this.SetPathControl(dataType, pid, value, GetBkgdPathControl(bkgd, iDPMFrFeature.LightPath));
        }
    }
}
