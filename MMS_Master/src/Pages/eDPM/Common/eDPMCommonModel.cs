using UIShared.ViewModel;

namespace MMS_Master.Pages.eDPM.Common
{
    /// <summary>
    /// Selection settings shared by all eDPM tabs through Instance: multi-select and the tab
    /// last shown.
    /// </summary>
    public class eDPMCommonModel : ModelBase
    {
        private static eDPMCommonModel instance = null;

        public static eDPMCommonModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new eDPMCommonModel();
                }
                return instance;
            }
        }

        private bool isMultiSelect;

        /// <summary>
        /// Raised even for an unchanged value, so re-setting it still trims every tab's selection.
        /// </summary>
        public bool IsMultiSelect
        {
            get { return this.isMultiSelect; }
            set { this.isMultiSelect = value; OnPropertyChanged("IsMultiSelect"); }
        }

        private int selectedTab = 0;
        public int SelectedTab
        {
            get { return selectedTab; }
            set { selectedTab = value; OnPropertyChanged("SelectedTab"); }
        }
    }
}
