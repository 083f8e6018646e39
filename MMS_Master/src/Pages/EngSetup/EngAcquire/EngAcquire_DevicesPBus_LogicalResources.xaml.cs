/*
 * Code-behind for the logical-resource panel of the devices and P-bus acquire area, turning routed
 * commands into view model calls. Selection goes straight to the view model. Release and
 * acquire-all go through whichever assignment manager the view model reports as selected, fetched
 * again on each command.
 */
using System.Windows.Input;
using UIShared.ContentManager;
using UIShared.ViewModel;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Media.Animation;

    public partial class EngAcquire_DevicesPBus_LogicalResources : ViewModelUserControl, ILogicalResourceContent
    {
        #region Constructor

        public EngAcquire_DevicesPBus_LogicalResources()
        {
            this.InitializeComponent();
        }

        #endregion Constructor

        #region Methods

        public void OnSelectLogicalResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Requires ViewModel to be an EngAcquireAreaLogicalPhysicalViewModel; with any other
            // type the as-cast gives null and the next call throws.
            var phyRs = this.ViewModel as EngAcquireAreaLogicalPhysicalViewModel;
            // A command parameter that is not a LogicalResourceViewModel is passed on as null.
            var toSelect = e.Parameter as LogicalResourceViewModel;
            phyRs.SetCurrentLogicalResource(toSelect);
        }

        private void OnReleaseResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            IResourceAssignmentManager resMgr = GetPhysicalResourceAssignmentManager();
            resMgr.ReleaseSelectedLogicalResource();
        }

        private void OnAcquireAllResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            IResourceAssignmentManager resMgr = GetPhysicalResourceAssignmentManager();
            resMgr.AcquireAllResources();
        }

        private void OnReleaseAllResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            IResourceAssignmentManager resMgr = GetPhysicalResourceAssignmentManager();
            resMgr.ReleaseAllResources();
        }

        /// <summary>
        /// Looked up on every command rather than cached, so a change of selected manager between
        /// clicks is picked up.
        /// </summary>
        private IResourceAssignmentManager GetPhysicalResourceAssignmentManager()
        {
            var phyRs = this.ViewModel as EngAcquireAreaLogicalPhysicalViewModel;
            return phyRs.GetSelectedAssignmentManager();
        }

        #endregion Methods

    }
}
