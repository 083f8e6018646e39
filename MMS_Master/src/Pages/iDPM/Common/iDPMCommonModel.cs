/*
 * Holds state shared by all iDPM tabs through one lazily created instance: the multi-select mode
 * and the selected tab index. Both setters notify on every assignment, even when the value is
 * unchanged, so each SelectionManager bound to this model trims its list whenever IsMultiSelect is
 * set.
 */
using UIShared.ViewModel;

namespace MMS_Master.Pages.iDPM.Common
{
    public class iDPMCommonModel : ModelBase
    {
        private static iDPMCommonModel instance = null;

        public static iDPMCommonModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new iDPMCommonModel();
                }
                return instance;
            }
        }

        private bool isMultiSelect;

        public bool IsMultiSelect
        {
            get { return this.isMultiSelect; }
            set {this.isMultiSelect = value; OnPropertyChanged("IsMultiSelect"); }
        }

        private int selectedTab = 0;
        public int SelectedTab
        {
            get { return selectedTab; }
            set { selectedTab = value; OnPropertyChanged("SelectedTab"); }
        }

        public iDPMCommonModel()
        {
        }
    }
}
