using System;
using Devices;
using MMS_Master.Pages.Shared;
using SharedEnums;

namespace MMS_Master.Pages.eDPM.Common
{
    /// <summary>
    /// Base with no-op defaults for the eDPM pages' setters: setters do nothing and path-control
    /// getters return null. Each page overrides what its effect supports.
    /// </summary>
    public abstract class eDPMPropertySetter : DPMPropertyBase
    {
        public virtual PathControl GetChannelPathControl(eDPMChannel key, iDPMFrFeature type)
        {
            return null;
        }

        public virtual void SetChannelPathControl(eDPMChannel key, E_PID pid, object value, Type dataType)
        {
            return;
        }

        public virtual PathControl GetPartitionPathControl(Partition pa, iDPMFrFeature type)
        {
            return null;
        }

        public virtual void SetPartitionPathControl(Partition pa, E_PID pid, object value, Type dataType)
        {
            return;
        }

        public virtual void SetResizerPartitionPathControl(Partition pa, E_PID pid, object value, Type dataType)
        {
            return;
        }
    }
}
