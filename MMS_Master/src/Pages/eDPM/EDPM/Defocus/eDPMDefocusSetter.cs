/*
 * Routes defocus property writes for a channel to that channel's defocus path controls. It casts
 * the channel to KeyerBase and passes the control to the inherited SetPathControl.
 */
using System;
using CplClient;
using Devices;
namespace MMS_Master.Pages.eDPM.EDPM.Defocus
{
    public class eDPMDefocusSetter : MMS_Master.Pages.eDPM.Common.eDPMPropertySetter
    {
        private eDPMDefocus_ViewModel _parent;
        public eDPMDefocusSetter(eDPMDefocus_ViewModel parent):base()
        {
            _parent = parent;
        }

        public override Devices.PathControl GetChannelPathControl(eDPMChannel key, MMS_Master.Pages.Shared.iDPMFrFeature type)
        {
            // The feature type argument is ignored, so the defocus path is returned whatever is
            // passed. A key that is not a KeyerBase throws InvalidCastException.
            return ((KeyerBase)key).DPM.DefocusPath.Path.PathControls;
        }

        public override void SetChannelPathControl(eDPMChannel key, SharedEnums.E_PID pid, object value, Type dataType)
        {
            PathControl _control = GetChannelPathControl(key, MMS_Master.Pages.Shared.iDPMFrFeature.DefocusPath);
            SetPathControl(dataType, pid, value, _control);
        }
    }
}
