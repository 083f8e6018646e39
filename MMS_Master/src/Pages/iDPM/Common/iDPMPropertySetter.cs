/*
 * Abstract base grouping overridable hooks that read and write feature values and path controls
 * for a keyer, a background and a partition. Every hook here is a do-nothing default: setters do
 * nothing, path-control getters return null and feature-value getters return false. A subclass
 * overrides only what it supports, and callers get these defaults for everything else.
 */
using System;
using Devices;
using MMS_Master.Pages.Shared;
using SharedEnums;

namespace MMS_Master.Pages.iDPM.Common
{
    public abstract class iDPMPropertySetter : DPMPropertyBase
    {
        #region Key
        public virtual void SetKeyer(IKeyer key, iDPMFrFeature type, object value)
        {
            return;
        }
        /// <summary>
        /// Unless overridden this returns null, so callers must handle a missing path control.
        /// </summary>
        public virtual PathControl GetKeyerPathControl(IKeyer key, iDPMFrFeature type)
        {
            return null;
        }
        /// <summary>
        /// The default false cannot be told apart from a feature that is really off.
        /// </summary>
        public virtual bool GetKeyerFrFeatureValue(IKeyer key, iDPMFrFeature type)
        {
            return false;
        }

        /// <summary>
        /// Addresses one parameter by E_PID, with dataType giving the type value is meant to have.
        /// </summary>
        public virtual void SetKeyerPathControl(IKeyer key, E_PID pid, object value, Type dataType)
        {
            return;
        }

        /// <summary>
        /// Same shape as SetKeyerPathControl but for the keyer's resizer; also a no-op unless
        /// overridden.
        /// </summary>
        public virtual void SetKeyerResizerPathControl(IKeyer key, E_PID pid, object value, Type dataType)
        {
            return;
        }
        #endregion

        #region Background
        public virtual void SetBkgd(Bkgd bkgd, iDPMFrFeature type, object value)
        {
            return;
        }
        /// <summary>
        /// The background and partition groups follow the same pattern and the same defaults as the
        /// keyer group.
        /// </summary>
        public virtual PathControl GetBkgdPathControl(Bkgd bkgd, iDPMFrFeature type)
        {
            return null;
        }
        public virtual bool GetBkgdFrFeatureValue(Bkgd bkgd, iDPMFrFeature type)
        {
            return false;
        }
        public virtual void SetBkgdPathControl(Bkgd bkgd, E_PID pid, object value, Type dataType)
        {
            return;
        }

        public virtual void SetBkgdResizerPathControl(Bkgd bkgd, E_PID pid, object value, Type dataType)
        {
            return;
        }
        #endregion

        #region Partition
        public virtual void SetPartition(Partition pa, iDPMFrFeature type, object value)
        {
            return;
        }
        public virtual PathControl GetPartitionPathControl(Partition pa, iDPMFrFeature type)
        {
            return null;
        }
        public virtual bool GetPartitionFrFeatureValue(Partition pa, iDPMFrFeature type)
        {
            return false;
        }
        public virtual void SetPartitionPathControl(Partition pa, E_PID pid, object value, Type dataType)
        {
            return;
        }

        public virtual void SetPartitionResizerPathControl(Partition pa, E_PID pid, object value, Type dataType)
        {
            return;
        }
        #endregion
    }
}
