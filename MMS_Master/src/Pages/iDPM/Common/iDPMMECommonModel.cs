using System;
using Devices;
using MMS_Master.Pages.Shared;
using SharedEnums;

namespace MMS_Master.Pages.iDPM.Common
{
    /// <summary>
    /// One keyer, background or partition of an ME on an iDPM tab. The tab's selection manager
    /// assigns it; the page's property setter reaches its device through the overrides.
    /// </summary>
    public abstract class iDPMMECommonModel : DPMCommonModel
    {
        protected iDPMTabViewModel parent;

        private int meIndex;
        /// <summary>
        /// Index of the ME the item belongs to.
        /// </summary>
        public int MEIndex
        {
            get { return meIndex; }
            set
            {
                if (meIndex != value)
                {
                    meIndex = value;
                    OnPropertyChanged("MEIndex");
                }
            }
        }

        public abstract void SetPropertyByEnum(iDPMPropertySetter setter, iDPMFrFeature func, bool value);

        public abstract void SetPathControl(iDPMPropertySetter setter, E_PID pid, object value, Type dataType);

        public abstract PathControl GetPathControlByEnum(iDPMPropertySetter setter, iDPMFrFeature type);

        public abstract bool GetFrFeatureBooleanByEnum(iDPMPropertySetter setter, iDPMFrFeature type);

        public abstract void UpdateItemEnablity();

        /// <summary>
        /// A deactivated item leaves the tab's selection.
        /// </summary>
        protected override void Deactivate()
        {
            if (parent != null && parent.selectionManager != null)
            {
                parent.selectionManager.ItemDeactivated(this);
            }
        }
    }
}
