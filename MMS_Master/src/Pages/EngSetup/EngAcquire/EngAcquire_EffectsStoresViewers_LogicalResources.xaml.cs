/*
 * Code-behind for the effects, stores and viewers logical-resource list. Selecting an item sets
 * the current logical resource on the view model. Acquire and release commands go to whichever
 * assignment manager the view model reports as selected, and do nothing when there is none.
 */
using UIShared.ViewModel;
using System.Windows;
using System.Windows.Input;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public partial class EngAcquire_EffectsStoresViewers_LogicalResources : ViewModelUserControl, ILogicalResourceContent
    {
        public EngAcquire_EffectsStoresViewers_LogicalResources()
        {
            InitializeComponent();
        }

        public void OnSelectLogicalResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            EngAcquireAreaLogicalPhysicalViewModel viewModel = ViewModel as EngAcquireAreaLogicalPhysicalViewModel;
            // The parameter is cast with as, so a non-matching parameter reaches
            // SetCurrentLogicalResource as null.
            AssignableResourceViewModel resource = e.Parameter as AssignableResourceViewModel;
            viewModel.SetCurrentLogicalResource(resource);
        }

        private void OnReleaseResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            IResourceAssignmentManager manager = GetPhysicalResourceAssignmentManager();
            if (manager != null)
            {
                manager.ReleaseSelectedLogicalResource();
            }
        }

        private void OnReleaseKeyerPairCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            IResourceAssignmentManager manager = GetPhysicalResourceAssignmentManager();
            if (manager != null)
            {
                manager.ReleaseSelectedLogicalResourceKeyerPair();
            }
        }

        private void OnAcquireAllResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            IResourceAssignmentManager manager = GetPhysicalResourceAssignmentManager();
            // The HD flag is read from DataContext as EffectStoresViewersModel, not from
            // ViewModel, and is passed through so the manager acquires the resources matching that
            // choice.
            bool isHDSelected = (DataContext as EffectStoresViewersModel).IsHDSelected;
            if (manager != null)
            {
                manager.AcquireAllResources(isHDSelected);
            }
        }

        private void OnReleaseAllResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            IResourceAssignmentManager manager = GetPhysicalResourceAssignmentManager();
            if (manager != null)
            {
                manager.ReleaseAllResources();
            }
        }

        /// <summary>
        /// Returns null when no assignment manager is selected, and each command handler then skips
        /// its action.
        /// </summary>
        private IResourceAssignmentManager GetPhysicalResourceAssignmentManager()
        {
            EngAcquireAreaLogicalPhysicalViewModel viewModel = ViewModel as EngAcquireAreaLogicalPhysicalViewModel;
            return viewModel.GetSelectedAssignmentManager();
        }
    }
}
