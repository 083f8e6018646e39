using System.Windows;
using System.Windows.Input;
using CsLib;
using UIShared.ContentManager;
using UIShared.ViewModel;
using MMS_Master.CustomControls;
using SharedEnums;


namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// NOTE: The methods in this class will get called for both the AcquireArea and Logical Resources Menu
    /// </summary>
    public partial class EngAcquire_ImageStore_LogicalResources : ViewModelUserControl, ILogicalResourceContent
    {
        #region Constructor
        public EngAcquire_ImageStore_LogicalResources()
        {
            InitializeComponent();
        }        
        #endregion

        #region Event handler

        /// <summary>
        /// Command binding handler for ReleaseResource
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnReleaseResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // The selected manager may be null, for example when nothing is selected. Release then
            // does nothing.
            var logicalResourcesManager = GetPhysicalResourceAssignmentManager();
            if (logicalResourcesManager != null)
            {
                logicalResourcesManager.ReleaseSelectedLogicalResource();
            }
        }

        void OnAcquireAllResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // GetPhysicalResourceAssignmentManager cannot be null as
            // this method will be only called from CurrentViewModel.
            var logicalResourcesManager = GetPhysicalResourceAssignmentManager();
            logicalResourcesManager.AcquireAllResources();
        }

        void OnReleaseAllResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // GetPhysicalResourceAssignmentManager cannot be null as
            // this method will be only called from CurrentViewModel.
            var logicalResourcesManager = GetPhysicalResourceAssignmentManager();
            logicalResourcesManager.ReleaseAllResources();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// ViewModel must be an EngAcquireAreaLogicalPhysicalViewModel. With any other type the
        /// "as" cast yields null, and the call below throws NullReferenceException.
        /// </summary>
        private IResourceAssignmentManager GetPhysicalResourceAssignmentManager()
        {
            // EngAcquireAreaLogicalPhysicalViewModel is derived from LogicalPhysicalViewModel
            // for backward compatibility for other areas.
            var engAcquireCurrentViewModel = ViewModel as EngAcquireAreaLogicalPhysicalViewModel;

            return engAcquireCurrentViewModel.GetSelectedAssignmentManager();
        }

        /// <summary>
        /// Implementation of the command handler for key SelectLogicalResourceCommand
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnSelectLogicalResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var viewModel = (ViewModel as EngAcquireAreaLogicalPhysicalViewModel);
            // The parameter is the bound list item (CommandParameter="{Binding}"). If it is not an
            // AssignableResourceViewModel, null is passed on.
            var lres = e.Parameter as AssignableResourceViewModel;
            viewModel.SetCurrentLogicalResource(lres);
         }
        #endregion
    }
}
