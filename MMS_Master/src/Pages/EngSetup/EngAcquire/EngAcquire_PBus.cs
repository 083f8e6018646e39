/*
 * Code-behind for the two views of the PBus acquire area, plus the view model behind them. Both
 * controls treat their ViewModel as an EngAcquireAreaLogicalPhysicalViewModel. Their command
 * handlers pass work to the assignment manager it reports as selected, or to the view model itself
 * when a logical resource is chosen. The view model owns one PBusViewModel child. It forwards
 * subscription, reset and suite changes to that child.
 */
using UIShared.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// Interaction logic for EngAcquire_PBus_LogicalResources.xaml
    /// </summary>
    public partial class EngAcquire_PBus_LogicalResources : ViewModelUserControl, ILogicalResourceContent
    {
        public EngAcquire_PBus_LogicalResources()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The manager is fetched again on every command, so each command acts on whichever manager
        /// is selected at that moment. If ViewModel is not an
        /// EngAcquireAreaLogicalPhysicalViewModel, vm is null and the call throws.
        /// </summary>
        private IResourceAssignmentManager GetPhysicalResourceAssignmentManager()
        {
            EngAcquireAreaLogicalPhysicalViewModel vm = this.ViewModel as EngAcquireAreaLogicalPhysicalViewModel;
            return vm.GetSelectedAssignmentManager();
        }

        private void OnReleaseResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            IResourceAssignmentManager manager = GetPhysicalResourceAssignmentManager();
            manager.ReleaseSelectedLogicalResource();
        }

        private void OnAcquireAllResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            IResourceAssignmentManager manager = GetPhysicalResourceAssignmentManager();
            manager.AcquireAllResources();
        }

        private void OnReleaseAllResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            IResourceAssignmentManager manager = GetPhysicalResourceAssignmentManager();
            manager.ReleaseAllResources();
        }

        /// <summary>
        /// The command parameter is read as a LogicalResourceViewModel. A parameter of any other
        /// type reaches SetCurrentLogicalResource as null.
        /// </summary>
        public void OnSelectLogicalResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            EngAcquireAreaLogicalPhysicalViewModel vm = this.ViewModel as EngAcquireAreaLogicalPhysicalViewModel;

            LogicalResourceViewModel logRes = e.Parameter as LogicalResourceViewModel;
            vm.SetCurrentLogicalResource(logRes);
        }        
    }

    /// <summary>
    /// Interaction logic for EngAcquire_PBus_PhysicalResources.xaml
    /// </summary>
    public partial class EngAcquire_PBus_PhysicalResources : ViewModelUserControl, IPhysicalResourceContent
    {
        public EngAcquire_PBus_PhysicalResources()
        {
            InitializeComponent();
        }

        private IResourceAssignmentManager GetPhysicalResourceAssignmentManager()
        {
            EngAcquireAreaLogicalPhysicalViewModel vm = this.ViewModel as EngAcquireAreaLogicalPhysicalViewModel;
            return vm.GetSelectedAssignmentManager();
        }

        private void OnSelectPhysicalResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // A parameter that is not a PhysicalResourceViewModel gives null, and the
            // AssignedSuite read below then throws.
            PhysicalResourceViewModel physRes = e.Parameter as PhysicalResourceViewModel;
            
            IResourceAssignmentManager manager = GetPhysicalResourceAssignmentManager();

            // A physical resource assigned to TestSuite gets acquired. A resource with any other
            // suite value is not acquired; only its logical resource is made current.
            if (physRes.AssignedSuite == SharedEnums.SuiteIDType.TestSuite)
            {
                manager.AcquireResource(physRes);
            }
            else
            {
                manager.SetCurrentLogicalResourceFromPhysicalResource(physRes);
            }
        }
    }

    /// <summary>
    /// Interaction logic for EngAcquire_PBus_ViewModel
    /// </summary>
    public class EngAcquire_PBus_ViewModel : EngAcquireAreaLogicalPhysicalViewModel
    {
        public override string Name
        {
            // The localized name is looked up on every get and is not cached.
            get { return Localization.LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/EngSetup/Acquire/PBusDevices"); }
        }
        public override EngAcquireArea AreaType { get { return EngAcquireArea.PBusControl; } }

        public PBusViewModel PBuses { get; private set; }

        public EngAcquire_PBus_ViewModel()
        {
            // The child is created and added before InitializeSelectionManager runs. The private
            // setter keeps PBuses fixed outside this class.
            this.PBuses = new PBusViewModel();
            this.Add(this.PBuses);
            InitializeSelectionManager();
        }

        public override void Subscribe()
        {
            // The child is handled before the base class here. Unsubscribe and ResetState follow
            // the same child-first order.
            this.PBuses.Subscribe();
            base.Subscribe();
        }

        public override void Unsubscribe()
        {
            this.PBuses.Unsubscribe();
            base.Unsubscribe();
        }

        public override void ResetState()
        {
            this.PBuses.ResetState();
            base.ResetState();
        }

        protected override void OnCurrentSuiteChanged()
        {
            // Only the child receives the new suite; no base implementation is called from this
            // override.
            this.PBuses.CurrentSuite = this.CurrentSuite;
        }
    }
}
