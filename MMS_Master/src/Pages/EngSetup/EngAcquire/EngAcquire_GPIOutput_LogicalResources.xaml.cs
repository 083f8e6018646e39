/*
 * Code-behind for the GPI output logical resource list: it handles release-selected, acquire-all,
 * release-all and select commands. The three assignment handlers fetch the manager for the current
 * selection from the area view model and call one action on it. A null manager gets a trace line
 * and the command does nothing. The select handler passes the clicked logical resource straight to
 * the view model, which holds the current selection rather than this control.
 */
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Input;
using UIShared.ContentManager;
using UIShared.ViewModel;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public partial class EngAcquire_GPIOutput_LogicalResources : ViewModelUserControl, ILogicalResourceContent, IUIContent
    {
        #region Constructors
        public EngAcquire_GPIOutput_LogicalResources()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Handler
        /// <summary>
        /// Each command handler gets the assignment manager from the area view model and forwards
        /// the action to it.
        /// </summary>
        private void OnReleaseResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            IResourceAssignmentManager assignmentManager = GetPhysicalResourceAssignmentManager();

            // Without a manager there is nothing to act on, so the handler traces and returns
            // before any release is attempted.
            if (assignmentManager == null)
            {
                Trace.WriteLine("assignmentManager is null");
                return;
            }

            assignmentManager.ReleaseSelectedLogicalResource();
        }

        private void OnAcquireAllResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            IResourceAssignmentManager assignmentManager = GetPhysicalResourceAssignmentManager();

            if (assignmentManager == null)
            {
                Trace.WriteLine("assignmentManager is null");
                return;
            }

            // Unlike the release-selected handler, this one and release-all act on the manager's
            // whole set of resources rather than on a single entry.
            assignmentManager.AcquireAllResources();
        }

        private void OnReleaseAllResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            IResourceAssignmentManager assignmentManager = GetPhysicalResourceAssignmentManager();

            if (assignmentManager == null)
            {
                Trace.WriteLine("assignmentManager is null");
                return;
            }

            assignmentManager.ReleaseAllResources();
        }

        /// <summary>
        /// ViewModel is expected to be an EngAcquireAreaLogicalPhysicalViewModel. The manager
        /// returned is the one for the current selection.
        /// </summary>
        private IResourceAssignmentManager GetPhysicalResourceAssignmentManager()
        {
            // An as cast gives null instead of throwing when ViewModel is some other type, and
            // that case is traced.
            EngAcquireAreaLogicalPhysicalViewModel viewModel = ViewModel as EngAcquireAreaLogicalPhysicalViewModel;

            if (viewModel == null)
            {
                Trace.WriteLine("viewModel is null");
            }

            return viewModel.GetSelectedAssignmentManager();
        }

        /// <summary>
        /// The XAML binds CommandParameter to the clicked item, so e.Parameter is expected to be a
        /// LogicalResourceViewModel from GPIOutputs.LogicalResources.
        /// </summary>
        public void OnSelectLogicalResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            EngAcquireAreaLogicalPhysicalViewModel viewModel = ViewModel as EngAcquireAreaLogicalPhysicalViewModel;

            if (viewModel == null)
            {
                Trace.WriteLine("viewModel is null");
            }

            // If the parameter is not a LogicalResourceViewModel, the as cast gives null rather
            // than throwing, and that case is only traced.
            LogicalResourceViewModel logicalResource = e.Parameter as LogicalResourceViewModel;
            if (logicalResource == null)
            {
                Trace.WriteLine("logicalResource is null");
            }

            // The chosen resource is stored in the area view model, not in this control.
            viewModel.SetCurrentLogicalResource(logicalResource);
        }
        #endregion

    }
}
