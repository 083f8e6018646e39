using System.Collections.ObjectModel;
using UIShared.ViewModel;

namespace MMS_Master.Pages.iDPM.Common
{
    /// <summary>
    /// One ME row of an iDPM tab: its items (keyers or backgrounds, then the partitions) and
    /// whether the ME can be used.
    /// </summary>
    public class MEBusModel : ModelBase
    {
        private iDPMTabViewModel parent;

        public int MEID { get; private set; }

        /// <summary>
        /// The ME's label, one-based (ME index 0 shows "ME1").
        /// </summary>
        public string Name
        {
            get { return string.Format("ME{0}", MEID + 1); }
        }

        private ObservableCollection<iDPMMECommonModel> items;
        public ObservableCollection<iDPMMECommonModel> Items
        {
            get { return items; }
            set
            {
                if (items != value)
                {
                    items = value;
                    OnPropertyChanged("Items");
                }
            }
        }

        private bool isEnabled;
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        public MEBusModel(int meid, iDPMTabViewModel parent)
        {
            this.MEID = meid;
            this.parent = parent;
        }
    }
}
