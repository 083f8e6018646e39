/*
 * Code-behind for the physical-resource panel, handling selection of a physical resource through
 * the view model's currently selected assignment manager.
 */
using System.Windows.Input;
using UIShared.ContentManager;
using UIShared.ViewModel;
using SharedEnums;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Media.Animation;

    public partial class EngAcquire_DevicesPBus_PhysicalResources : ViewModelUserControl, IPhysicalResourceContent
    {
        #region Constructor

        public EngAcquire_DevicesPBus_PhysicalResources()
        {
            this.InitializeComponent();
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Same lookup as the logical panel: the manager is read on each call, and the view model
        /// must be an EngAcquireAreaLogicalPhysicalViewModel.
        /// </summary>
        private IResourceAssignmentManager GetPhysicalResourceAssignmentManager()
        {
            var layeredVM = this.ViewModel as EngAcquireAreaLogicalPhysicalViewModel;
            return layeredVM.GetSelectedAssignmentManager();
        }

        private void OnSelectPhysicalResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // The parameter must be a PhysicalResourceViewModel, since AssignedSuite is read
            // without a null check. An InVideo resource is acquired outright, and any other
            // resource selects its linked logical resource.
            var resource = e.Parameter as PhysicalResourceViewModel;
            IResourceAssignmentManager resMgr = GetPhysicalResourceAssignmentManager();

            if (resource.AssignedSuite == SuiteIDType.InVideo)
            {
                // invideo has no logical resources so it must first be acquired
                resMgr.AcquireResource(resource);
            }
            else
            {
                resMgr.SetCurrentLogicalResourceFromPhysicalResource(resource);
            }

        }

        #endregion Methods

    }
}
