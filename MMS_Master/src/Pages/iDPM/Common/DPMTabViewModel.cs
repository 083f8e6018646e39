using System.Windows;
using UIShared.ViewModel;

namespace MMS_Master.Pages.Shared
{
    /// <summary>
    /// Base of the iDPM and eDPM tabs: a named tab that shows one kind of ME resource content and
    /// follows the device while subscribed.
    /// </summary>
    public abstract class DPMTabViewModel : ModelBase
    {
        /// <summary>
        /// Set when the tab is (re)built, cleared by the first item refresh.
        /// </summary>
        protected bool isInitial;

        public abstract string Name { get; set; }

        public virtual DPMContent ContentType { get; set; }

        public virtual void Subscribe()
        {
        }

        public virtual void Unsubscribe()
        {
        }

        public abstract void SetPartitionVisibility(Visibility visiblity);
    }
}
