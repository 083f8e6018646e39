using System;
using System.Collections.ObjectModel;
using UIShared.ViewModel;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// The selection of one acquire area, shared by all its resource configurations: the logical
    /// resource the operator picked and the physical resources mated to it on the current suite.
    /// </summary>
    public class LogicalPhysicalSelectionManager : ModelBase
    {
        private AssignableResourceViewModel selectedLogicalResource;
        private ObservableCollection<AssignableResourceViewModel> selectedPhysicalResource = new ObservableCollection<AssignableResourceViewModel>();

        /// <summary>
        /// Raised after SelectedLogicalResource has changed; each configuration then updates its
        /// selection.
        /// </summary>
        public event EventHandler SelectedLogicalResourceChanged;

        public AssignableResourceViewModel SelectedLogicalResource
        {
            get { return selectedLogicalResource; }
            set
            {
                if (selectedLogicalResource != value)
                {
                    selectedLogicalResource = value;
                    OnPropertyChanged("SelectedLogicalResource");
                    if (SelectedLogicalResourceChanged != null)
                    {
                        SelectedLogicalResourceChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public ObservableCollection<AssignableResourceViewModel> SelectedPhysicalResource
        {
            get { return selectedPhysicalResource; }
            set
            {
                selectedPhysicalResource = value;
                OnPropertyChanged("SelectedPhysicalResource");
            }
        }
    }
}
