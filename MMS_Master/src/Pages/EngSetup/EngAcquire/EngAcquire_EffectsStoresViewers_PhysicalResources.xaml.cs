/*
 * Code-behind for the effects/stores/viewers physical resources view, which routes three commands.
 * A physical resource click either acquires the resource or makes its logical resource current.
 * That choice depends on the device type, whether the resource is assigned, and, for ME devices,
 * the HD flag of EffectStoresViewersModel. The DPM and image store cache commands call SetValue on
 * their parameter, and parameters of the wrong type are ignored. The assignment manager is fetched
 * from the view model on every click.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MMS_Master.CustomControls;
using UIShared.ContentManager;
using UIShared.ViewModel;
using UIShared.Utility;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// Interaction logic for EngAcquire_EffectsStoresViewers_PhysicalResources.xaml
    /// </summary>
    public partial class EngAcquire_EffectsStoresViewers_PhysicalResources : ViewModelUserControl, IPhysicalResourceContent
    {
        public EngAcquire_EffectsStoresViewers_PhysicalResources()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Asks the view model for the currently selected assignment manager, so each click uses
        /// whichever manager is selected at that moment.
        /// </summary>
        private IResourceAssignmentManager GetPhysicalResourceAssignmentManager()
        {
            EngAcquireAreaLogicalPhysicalViewModel viewModel = this.ViewModel as EngAcquireAreaLogicalPhysicalViewModel;

            return viewModel.GetSelectedAssignmentManager();
        }

        private void OnSelectPhysicalResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {          
            PhysicalResourceViewModel physicalResource = e.Parameter as PhysicalResourceViewModel;
            IResourceAssignmentManager assignmentManager = this.GetPhysicalResourceAssignmentManager();

            // Substring checks: any device type containing "ME" takes this branch before "Keyer"
            // is tested. Outside this branch the rule is the same: an unassigned resource is
            // acquired, and an assigned one becomes current.
            if (physicalResource.DeviceType.Contains("ME"))
            {
                // The DataContext must be an EffectStoresViewersModel for this read.
                bool isHDSelected = (this.DataContext as EffectStoresViewersModel).IsHDSelected;

                if (physicalResource.AssignedSuite == SharedEnums.SuiteIDType.NONE)
                {

                    // With HD off, the decision rests on a second resource looked up by index.
                    // That index is the clicked resource's own index, except that a Salsa resource
                    // at 3 uses 5. For example, Salsa index 3 checks entry 5, while non-Salsa
                    // index 3 checks entry 3.
                    if (!isHDSelected)
                    {
                        int laveryIndex = physicalResource.PhysicalIndex; // for masterWipe of lavery
                        if (physicalResource.IsSalsa && physicalResource.PhysicalIndex == 3)
                            laveryIndex = 5;

                        PhysicalResourceViewModel laveryMasterWipe = MixEffectViewModel.Instance().PhysicalResources[laveryIndex];

                        // If that entry is free, the clicked resource is acquired; if it is
                        // assigned to its own current suite, it is made current; in any other case
                        // nothing happens.
                        if (laveryMasterWipe.AssignedSuite == SharedEnums.SuiteIDType.NONE)
                        {
                            assignmentManager.AcquireResource(physicalResource, isHDSelected);
                        }
                        else if (laveryMasterWipe.AssignedSuite == MixEffectViewModel.Instance().PhysicalResources[laveryIndex].CurrentSuite)
                        {
                            assignmentManager.SetCurrentLogicalResourceFromPhysicalResource(laveryMasterWipe, isHDSelected);
                        }
                    }
                    else
                    {
                        assignmentManager.AcquireResource(physicalResource, isHDSelected);
                    }
                }
                else
                {
                    // An ME resource that is already assigned is made current whatever the HD
                    // setting is, and the flag is still passed along.
                    assignmentManager.SetCurrentLogicalResourceFromPhysicalResource(physicalResource, isHDSelected);
                }
            }

            else if (physicalResource.DeviceType.Contains("Keyer"))
            {
                if (physicalResource.AssignedSuite == SharedEnums.SuiteIDType.NONE)
                {
                    assignmentManager.AcquireResource(physicalResource);
                }
                else
                {
                    assignmentManager.SetCurrentLogicalResourceFromPhysicalResource(physicalResource);
                }

            }

            else
            {
                if (physicalResource.AssignedSuite == SharedEnums.SuiteIDType.NONE)
                {
                    assignmentManager.AcquireResource(physicalResource);
                }
                else
                {
                    assignmentManager.SetCurrentLogicalResourceFromPhysicalResource(physicalResource);
                }
            }
        }

        private void OnDPMResourceCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // SetValue runs only when the parameter is a DPMBaseModel.
            DPMBaseModel dpm = e.Parameter as DPMBaseModel;
            if (dpm != null)
            {
                dpm.SetValue();
            }
        }

        private void OnImageStoreCacheCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            CacheModelBase imageStoreCache = e.Parameter as CacheModelBase;
            if (imageStoreCache != null)
            {
                imageStoreCache.SetValue();
            }
        }

        #region IUIContent Members

        /// <summary>
        /// Explicit IUIContent members that forward to the base control, so the content manager and
        /// the control see the same values.
        /// </summary>
        Visibility IUIContent.Visibility
        {
            get { return base.Visibility; }
            set { base.Visibility = value; }
        }

        ModelBase IUIContent.ViewModel
        {
            get { return base.ViewModel; }
            set { base.ViewModel = value; }
        }

        #endregion
    }
}
