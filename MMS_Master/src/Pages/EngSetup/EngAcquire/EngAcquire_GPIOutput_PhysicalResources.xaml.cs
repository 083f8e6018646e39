/*
 * Code-behind for the GPI output physical resource list. Its command handler takes the clicked
 * physical resource from the command parameter and passes it to the assignment manager selected on
 * the area view model. A resource held by no suite is acquired; a resource already assigned
 * instead becomes the way to select its logical resource.
 */
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Input;
using UIShared.ContentManager;
using UIShared.ViewModel;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public partial class EngAcquire_GPIOutput_PhysicalResources : ViewModelUserControl, IPhysicalResourceContent, IUIContent
    {
        #region Constructors
        public EngAcquire_GPIOutput_PhysicalResources()
        {
            InitializeComponent();
        }
        #endregion

        #region Private Methods
        private IResourceAssignmentManager GetPhysicalResourceAssignmentManager()
        {
            // The control's ViewModel is expected to be an area view model; any other type gives
            // null here and is only traced.
            EngAcquireAreaLogicalPhysicalViewModel viewModel = ViewModel as EngAcquireAreaLogicalPhysicalViewModel;

            if (viewModel == null)
            {
                Trace.WriteLine("viewModel is null");
            }

            return viewModel.GetSelectedAssignmentManager();
        }

        private void OnSelectPhysicalResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            PhysicalResourceViewModel physicalViewModel = e.Parameter as PhysicalResourceViewModel;
            if (physicalViewModel == null)
            {
                Trace.WriteLine("physicalViewModel is null");
            }

            IResourceAssignmentManager assignmentManager = GetPhysicalResourceAssignmentManager();
            if (assignmentManager == null)
            {
                Trace.WriteLine("assignmentManager is null");
            }

            // NoSuites means no suite holds the physical resource, so the click acquires it.
            // Otherwise the click only makes the logical resource it serves the current one.
            if (physicalViewModel.AssignedSuite == SharedEnums.SuiteIDType.NoSuites)
            {
                assignmentManager.AcquireResource(physicalViewModel);
            }
            else
            {
                assignmentManager.SetCurrentLogicalResourceFromPhysicalResource(physicalViewModel);
            }
        }

        #endregion
    }

}
