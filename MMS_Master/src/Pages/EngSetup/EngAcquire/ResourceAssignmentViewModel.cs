using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using CplClient;
using Devices.ResourceAcquisition;
using SharedEnums;
using SwitcherMenuShared.Utility;
using system = System;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// Lets a physical resource view reach the configuration that owns it without knowing its
    /// generic types. Every command here acts on the selection manager's current logical resource
    /// unless one is passed in.
    /// </summary>
    public interface IResourceAssignmentManager
    {
        void SetCurrentLogicalResourceFromPhysicalResource(PhysicalResourceViewModel physicalViewModel);
        void SetCurrentLogicalResourceFromPhysicalResource(PhysicalResourceViewModel physicalViewModel, bool isHD);
        bool Contains(PhysicalResourceViewModel physicalViewModel);
        void AcquireResource(PhysicalResourceViewModel physicalViewModel);
        void AcquireResource(PhysicalResourceViewModel physicalViewModel, bool isHD);
        void ReleaseSelectedLogicalResource();
        void ReleaseSelectedLogicalResource(bool isHD);
        bool IsCurrentLogicalResourceMVSelected();
        bool IsCurrentLogicalResourceMESelected();
        bool IsCurrentLogicalResourceEDPMSelected();
        void AcquireAllResources();
        void AcquireAllResources(bool isHD);
        void ReleaseAllResources();
        /// <summary>
        /// Only the release side has a keyer-pair form; there is no matching acquire.
        /// </summary>
        void ReleaseSelectedLogicalResourceKeyerPair();
        bool IsSelected { get; }
        /// <summary>
        /// Settable, so the selection manager can be replaced after construction.
        /// </summary>
        LogicalPhysicalSelectionManager SelectionManager { get; set; }
    }

    /// <summary>
    /// A base view model representing resource configuration on a single signal suite.  Derived classes will provide 
    /// logic specific to the type of sources (input and/or MEs).
    /// </summary>
    /// <remarks>
    /// This class is shared between input and engine setup configuration pages and serves as a container for the 
    /// resources of the selected suite as well as any related command handlers.  This class provides common logic 
    /// regardless of source type.
    /// </remarks>
    /// <typeparam name="TLogicalResource">The type of logical bus for this configuration.</typeparam>
    /// <typeparam name="TPhysicalResource">The type of physical resource which is mapped to logical busses for this 
    /// configuration.</typeparam>
    public abstract class ResourceAssignmentViewModel<TLogicalResource, TPhysicalResource> : PageModelBase, IResourceAssignmentManager
        where TLogicalResource : LogicalResourceViewModel
        where TPhysicalResource : PhysicalResourceViewModel
    {
        #region Fields

        private int meCount;
        private SuiteIDType currentSuite = SuiteIDType.None;
        private LogicalPhysicalSelectionManager selectionManager;
        private bool isSelected;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes the view model and logical resources for this configuration.
        /// </summary>
        protected ResourceAssignmentViewModel()
        {
            LogicalResources = new ObservableCollection<TLogicalResource>();
            PhysicalResources = new ObservableCollection<TPhysicalResource>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the collection of logical resources based on the current product.
        /// </summary>
        /// <remarks>
        /// The number of logical resources can change based on the type of switcher, and 
        /// for some products the number of logical resources can be configured by the 
        /// operator.
        /// </remarks>
        public ObservableCollection<TLogicalResource> LogicalResources { get; private set; }

        /// <summary>
        /// Gets the collection of all physical resources for which this configuration can acquire logical busses.
        /// </summary>
        public ObservableCollection<TPhysicalResource> PhysicalResources { get; private set; }

        /// <summary>
        /// Gets the current signal suite being configured.
        /// </summary>
        /// <remarks>
        /// The configuration page will update this property based on the suite button which is active.
        /// </remarks>
        public SuiteIDType CurrentSuite
        {
            get { return currentSuite; }
            set
            {
                // Setting the same suite again is a no-op, so the resources are not touched and
                // UpdateResourceAssignment does not rerun.
                if (currentSuite != value)
                {
                    currentSuite = value;

                    // If the selected suite is changed all of its resources must be updated.
                    LogicalResources.ToList().ForEach(i => i.CurrentSuite = value);
                    PhysicalResources.ToList().ForEach(i => i.CurrentSuite = value);

                    UpdateResourceAssignment();
                }
            }
        }

        /// <summary>
        /// Gets the number of ME processors being displayed on this configuration.
        /// </summary>
        /// <remarks>
        /// The number of MEs can change based on the installed ME processors and the product type.
        /// </remarks>
        public int MECount
        {
            get { return meCount; }
            set
            {
                if (meCount != value)
                {
                    meCount = value;
                    OnPropertyChanged("MECount");
                }
            }
        }

        // IS width should be 257 when: OPS or SALSA
        public int ISWidth
        {
            get
            {
                // Returns 320 by default and 257 when IsSlapshotOrSalsa is true. The setter
                // discards the value, so binding to this property has no effect.
                int width = 320;

                //// If SALSA product then ISWidth will be as per SALSA
                if (IsSlapshotOrSalsa)
                {
                    width = 257;
                }

                return width;
            }

            set
            {
            }
        }

        public bool IsSlapshotOrSalsa
        {
            get { return IsSlapshot || IsSalsa; }
        }

        public bool IsSystemModelLarge
        {
            get { return SystemResources.Frame.IsSystemModelLarge; }
        }

        /// <summary>
        /// Gets or sets manager responsible for updating this view model based on resource selection changes.
        /// </summary>
        public LogicalPhysicalSelectionManager SelectionManager
        {
            get { return selectionManager; }
            set
            {
                if (selectionManager != value)
                {
                    // Detach from the old manager first, or its selection changes would keep
                    // driving UpdateSelection after the switch.
                    if (selectionManager != null)
                    {
                        selectionManager.SelectedLogicalResourceChanged -= OnSelectedLogicalResourceChanged;
                    }

                    selectionManager = value;

                    // We must set the selection manager on all resources possessed by this configuration
                    LogicalResources.ToList().ForEach(i => i.SelectionManager = value);
                    PhysicalResources.ToList().ForEach(i => i.SelectionManager = value);

                    // Respond to the selection manager to update our selection, too.
                    selectionManager.SelectedLogicalResourceChanged += OnSelectedLogicalResourceChanged;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not this view model is being displayed (and is the current selection).
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            private set
            {
                if (isSelected != value)
                {
                    isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        #endregion

        #region Event Handlers

        private void OnSelectedLogicalResourceChanged(object sender, EventArgs e)
        {
            UpdateSelection();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Updates the selection of the physical resources to reflect the current selection state.
        /// </summary>
        /// <remarks>
        /// This also sets the IsSelected property to notify the view of its current selected state.
        /// </remarks>
        public virtual void UpdateSelection()
        {
            // SelectionManager must be set before this runs. The cast gives null when the selected
            // logical resource belongs to a configuration of another type.
            TLogicalResource selectedLogicalResource = SelectionManager.SelectedLogicalResource as TLogicalResource;

            // Several configurations share one manager. Only the one holding the selected logical
            // resource becomes selected; the rest are cleared.
            IsSelected = ((selectedLogicalResource != null) && LogicalResources.Contains(selectedLogicalResource));

            // If this config is the selected one, update the selected physical resources based on 
            // the current logical selection.
            if (IsSelected)
            {
                // These are the physical resources mated to the selected logical index on the
                // current suite. More than one means a second device is stacked on the same
                // logical resource.
                SelectionManager.SelectedPhysicalResource =
                    new ObservableCollection<AssignableResourceViewModel>(PhysicalResources.ToList().FindAll(
                        i => i.LogicalIndex == selectedLogicalResource.LogicalIndex &&
                        i.AssignedSuite == CurrentSuite));

                // MEs, including ME360, allow 4K. Pair release is enabled only when more than one
                // physical device is mated.
                if ((selectedLogicalResource.LogicalDeviceID == E_DID.kDID_ME1) ||
                    (selectedLogicalResource.LogicalDeviceID == E_DID.kDID_ME2) ||
                    (selectedLogicalResource.LogicalDeviceID == E_DID.kDID_ME3) ||
                    (selectedLogicalResource.LogicalDeviceID == E_DID.kDID_ME4) ||
                    (selectedLogicalResource.LogicalDeviceID == E_DID.kDID_ME360))
                {
                    EffectStoresViewersModel.Instance().Enable4KButton = true;

                    if (SelectionManager.SelectedPhysicalResource.Count > 1)
                    {
                        EffectStoresViewersModel.Instance().EnableKeyerPairReleaseButton = true;
                    }
                    else
                    {
                        EffectStoresViewersModel.Instance().EnableKeyerPairReleaseButton = false;
                    }
                }
                else
                {
                    // Any non-ME selection forces HD and turns off the 4K button.
                    EffectStoresViewersModel.Instance().IsHDSelected = true;
                    EffectStoresViewersModel.Instance().Enable4KButton = false;
                }

                // MV1 to MV4 can only switch pair release off here. With a single physical device
                // the flag keeps whatever value it already had.
                if ((selectedLogicalResource.LogicalDeviceID == E_DID.kDID_MV1) ||
                    (selectedLogicalResource.LogicalDeviceID == E_DID.kDID_MV2) ||
                    (selectedLogicalResource.LogicalDeviceID == E_DID.kDID_MV3) ||
                    (selectedLogicalResource.LogicalDeviceID == E_DID.kDID_MV4))
                {
                    if (SelectionManager.SelectedPhysicalResource.Count > 1)
                    {
                        EffectStoresViewersModel.Instance().EnableKeyerPairReleaseButton = false;
                    }
                }
                // MV360
                else if (selectedLogicalResource.LogicalDeviceID == E_DID.kDID_MV360)
                {
                    if (SelectionManager.SelectedPhysicalResource.Count > 1)
                    {
                        EffectStoresViewersModel.Instance().EnableKeyerPairReleaseButton = true;
                    }
                    else
                    {
                        EffectStoresViewersModel.Instance().EnableKeyerPairReleaseButton = false;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the current logical resource in the selection manager based on specified physical one.
        /// </summary>
        /// <param name="physicalViewModel">the physical resource to update the selection from.</param>
        public void SetCurrentLogicalResourceFromPhysicalResource(PhysicalResourceViewModel physicalViewModel)
        {
            // List.Find returns null when no logical resource has this index, which clears the
            // manager's selection.
            SelectionManager.SelectedLogicalResource = LogicalResources
                .ToList()
                .Find(i => i.LogicalIndex == physicalViewModel.LogicalIndex);
        }

        public void SetCurrentLogicalResourceFromPhysicalResource(PhysicalResourceViewModel physicalViewModel, bool isHD)
        {
            SelectionManager.SelectedLogicalResource = LogicalResources
                .ToList()
                .Find(i => i.LogicalIndex == physicalViewModel.LogicalIndex);
        }

        /// <summary>
        /// Queries whether or not this configuration contains the specified physical resource.
        /// </summary>
        /// <param name="physicalViewModel">The physical resource to check the existence of in this configuration.</param>
        /// <returns>true if this configuration contains the specified physical resource; false otherwise.</returns>
        public bool Contains(PhysicalResourceViewModel physicalViewModel)
        {
            // A physical resource of another configuration's type fails the cast, so this returns
            // false for it.
            TPhysicalResource asTypedVm = physicalViewModel as TPhysicalResource;

            return (asTypedVm != null) && PhysicalResources.Contains(asTypedVm);
        }

        /// <summary>
        /// Acquires the currently selected physical resource to the currently selected logical resource.
        /// </summary>
        /// <param name="physicalViewModel">The physical resource to assign to the currently selected logical.</param>
        public void AcquireResource(PhysicalResourceViewModel physicalViewModel)
        {
            // Nothing is sent when no logical resource is selected.
            LogicalResourceViewModel selectedLogicalResourceViewModel = SelectionManager.SelectedLogicalResource as LogicalResourceViewModel;

            if (selectedLogicalResourceViewModel != null)
            {
                // A non-keyer device cannot be added to a logical resource that already holds a
                // physical index. Keyers skip this check, so a second keyer can be stacked.
                // String.Contains is ordinal and case-sensitive.
                if (!physicalViewModel.DeviceType.Contains("Keyer") && selectedLogicalResourceViewModel.PhysicalIndex > 0)
                {
                    return;
                }

                // Each 4-byte ID is byte-swapped before it is packed.
                byte[] physicalDeviceIDBytes = BitConverter.GetBytes((int)physicalViewModel.PhysicalDeviceID);
                ByteHelper.SwapByteOrder(physicalDeviceIDBytes);
                byte[] logicalDeviceIDBytes = BitConverter.GetBytes((int)selectedLogicalResourceViewModel.LogicalDeviceID);
                ByteHelper.SwapByteOrder(logicalDeviceIDBytes);

                // Payload layout: bytes 0 to 3 hold the logical ID and bytes 4 to 7 hold the
                // physical ID.
                byte[] buffer = new byte[8];
                logicalDeviceIDBytes.CopyTo(buffer, 0);
                physicalDeviceIDBytes.CopyTo(buffer, 4);

                CPLProvider.Instance.Command.SetEvent(E_EID.kEID_ResourceManageAcquireResource, E_DID.kDID_ResourceManager, buffer, (short)buffer.Length);
            }
        }

        /// <summary>
        /// Acquires the specified physical resource to the specified logical resource.
        /// </summary>
        /// <param name="physicalViewModel">The physical resource to assign to the logical resource.</param>
        /// <param name="logicalViewModel">The logical resource to assign the physical resource to.</param>
        public void AcquireResource(PhysicalResourceViewModel physicalViewModel, LogicalResourceViewModel logicalViewModel)
        {
            // This overload targets the given logical resource and leaves the selection untouched.
            // AcquireAllResources(false) relies on that.
            LogicalResourceViewModel selectedLogicalResourceViewModel = logicalViewModel;

            if (selectedLogicalResourceViewModel != null)
            {
                // Unlike the selection-based overload, any logical resource that already has a
                // physical index is skipped, keyer or not.
                if (selectedLogicalResourceViewModel.PhysicalIndex > 0)
                {
                    return;
                }

                byte[] physicalDeviceIDBytes = BitConverter.GetBytes((int)physicalViewModel.PhysicalDeviceID);
                ByteHelper.SwapByteOrder(physicalDeviceIDBytes);
                byte[] logicalDeviceIDBytes = BitConverter.GetBytes((int)selectedLogicalResourceViewModel.LogicalDeviceID);
                ByteHelper.SwapByteOrder(logicalDeviceIDBytes);

                byte[] buffer = new byte[8];
                Byte isHDSelectedByte = (byte)(false ? 0x00 : 0x80);

                logicalDeviceIDBytes[0] |= isHDSelectedByte;
                logicalDeviceIDBytes.CopyTo(buffer, 0);
                physicalDeviceIDBytes.CopyTo(buffer, 4);

                CPLProvider.Instance.Command.SetEvent(E_EID.kEID_ResourceManageAcquireResource, E_DID.kDID_ResourceManager, buffer, (short)buffer.Length);
            }
        }

        /// <summary>
        /// Releases the currently selected logical resource.
        /// </summary>
        public void ReleaseSelectedLogicalResource()
        {
            LogicalResourceViewModel selectedLogicalResource = SelectionManager.SelectedLogicalResource as LogicalResourceViewModel;

            if (selectedLogicalResource != null)
            {
                byte[] logicalDeviceIDBytes = BitConverter.GetBytes((int)selectedLogicalResource.LogicalDeviceID);
                ByteHelper.SwapByteOrder(logicalDeviceIDBytes);
                // A release carries only the 4-byte logical ID, with no physical ID.
                CPLProvider.Instance.Command.SetEvent(E_EID.kEID_ResourceManageReleaseResource, E_DID.kDID_ResourceManager, logicalDeviceIDBytes, (short)logicalDeviceIDBytes.Length);

                MixEffectLogicalResourceViewModel meLogicalResourceViewModel = selectedLogicalResource as MixEffectLogicalResourceViewModel;
                if ((meLogicalResourceViewModel != null) && (meLogicalResourceViewModel.Is4kItem != 0))
                {
                    CPLProvider.Instance.Command.SetEvent(E_EID.kEID_ResourceManageReleaseResource, E_DID.kDID_ResourceManager, logicalDeviceIDBytes, (short)logicalDeviceIDBytes.Length);
                }
            }
        }

        /// <summary>
        /// Releases the currently selected logical resource keyer pair.
        /// </summary>
        public void ReleaseSelectedLogicalResourceKeyerPair()
        {
            LogicalResourceViewModel selectedLogicalResource = SelectionManager.SelectedLogicalResource as LogicalResourceViewModel;
            ObservableCollection<AssignableResourceViewModel> physicalResourceCollection = SelectionManager.SelectedPhysicalResource;

            // Requires at least two mated physical devices. Only the last one in the collection is
            // released, and the logical keeps the rest.
            if (selectedLogicalResource != null &&
                !(physicalResourceCollection.Count < 2))
            {
                byte[] logicalDeviceIDBytes = BitConverter.GetBytes((int)selectedLogicalResource.LogicalDeviceID);
                ByteHelper.SwapByteOrder(logicalDeviceIDBytes);

                // The second device's ID is built from the last entry's PhysicalIndex minus one.
                // For example, PhysicalIndex 3 gives 0xB7000002.
                E_DID secondKeyerPhysid = (E_DID)(unchecked((int)0xB7000000) | (physicalResourceCollection[physicalResourceCollection.Count - 1].PhysicalIndex - 1));
                byte[] secondKeyerPhysidBytes = BitConverter.GetBytes((int)secondKeyerPhysid);
                ByteHelper.SwapByteOrder(secondKeyerPhysidBytes);

                byte[] buffer = new byte[8];
                logicalDeviceIDBytes.CopyTo(buffer, 0);
                secondKeyerPhysidBytes.CopyTo(buffer, 4);

                CPLProvider.Instance.Command.SetEvent(E_EID.kEID_ResourceManageReleaseResource, E_DID.kDID_ResourceManager, buffer, (short)buffer.Length);
            }
        }

        /// <summary>
        /// Acquires the currently selected physical resource to the currently selected logical resource.
        /// </summary>
        /// <param name="physicalViewModel">The physical resource to assign to the currently selected logical.</param>
        /// <param name="isHD">check if hd selected.</param>
        public void AcquireResource(PhysicalResourceViewModel physicalViewModel, bool isHD)
        {
            LogicalResourceViewModel selectedLogicalResourceViewModel = SelectionManager.SelectedLogicalResource as LogicalResourceViewModel;

            if (selectedLogicalResourceViewModel != null)
            {
                // Any logical resource that already holds a physical index is refused, whatever
                // the device type.
                if (selectedLogicalResourceViewModel.PhysicalIndex > 0)
                {
                    return;
                }

                byte[] physicalDeviceIDBytes = BitConverter.GetBytes((int)physicalViewModel.PhysicalDeviceID);
                ByteHelper.SwapByteOrder(physicalDeviceIDBytes);
                byte[] logicalDeviceIDBytes = BitConverter.GetBytes((int)selectedLogicalResourceViewModel.LogicalDeviceID);
                ByteHelper.SwapByteOrder(logicalDeviceIDBytes);

                byte[] buffer = new byte[8];
                // The 4K flag goes into the top bit of the first byte of the swapped logical ID.
                // HD leaves the byte unchanged; 4K ORs in 1 << 7, which is 0x80.
                int is4kFlagToStore = isHD ? 0x00 : 0x01;
                logicalDeviceIDBytes[0] |= (byte)(is4kFlagToStore << 7);
                logicalDeviceIDBytes.CopyTo(buffer, 0);
                physicalDeviceIDBytes.CopyTo(buffer, 4);

                CPLProvider.Instance.Command.SetEvent(E_EID.kEID_ResourceManageAcquireResource, E_DID.kDID_ResourceManager, buffer, (short)buffer.Length);
            }
        }

        /// <summary>
        /// Releases the currently selected logical resource.
        /// </summary>
        /// <param name="isHD">isHD checker.</param>
        public void ReleaseSelectedLogicalResource(bool isHD)
        {
            LogicalResourceViewModel selectedLogicalResource = SelectionManager.SelectedLogicalResource as LogicalResourceViewModel;

            if (selectedLogicalResource != null)
            {
                byte[] logicalDeviceIDBytes = BitConverter.GetBytes((int)selectedLogicalResource.LogicalDeviceID);
                ByteHelper.SwapByteOrder(logicalDeviceIDBytes);

                CPLProvider.Instance.Command.SetEvent(E_EID.kEID_ResourceManageReleaseResource, E_DID.kDID_ResourceManager, logicalDeviceIDBytes, (short)logicalDeviceIDBytes.Length);

                MixEffectLogicalResourceViewModel meLogicalResourceViewModel = selectedLogicalResource as MixEffectLogicalResourceViewModel;
                if ((meLogicalResourceViewModel != null) && (meLogicalResourceViewModel.Is4kItem != 0))
                {
                    CPLProvider.Instance.Command.SetEvent(E_EID.kEID_ResourceManageReleaseResource, E_DID.kDID_ResourceManager, logicalDeviceIDBytes, (short)logicalDeviceIDBytes.Length);
                }
            }
        }

        /// <summary>
        /// Check if current logical Resource is MV.
        /// </summary>
        /// <returns>true if MV is new assigned.</returns>
        public bool IsCurrentLogicalResourceMVSelected()
        {
            // Only MV1 to MV4 count. MV360 returns false here, although UpdateSelection handles it
            // separately.
            LogicalResourceViewModel selectedLogicalResourceViewModel = SelectionManager.SelectedLogicalResource as LogicalResourceViewModel;

            if (selectedLogicalResourceViewModel != null)
            {
                switch (selectedLogicalResourceViewModel.LogicalDeviceID)
                {
                    case E_DID.kDID_MV1:
                    case E_DID.kDID_MV2:
                    case E_DID.kDID_MV3:
                    case E_DID.kDID_MV4:
                        return true;

                    default:
                        return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Check if current logical Resource is ME.
        /// </summary>
        /// <returns>true if ME is new assigned.</returns>
        public bool IsCurrentLogicalResourceMESelected()
        {
            LogicalResourceViewModel selectedLogicalResourceViewModel = SelectionManager.SelectedLogicalResource as LogicalResourceViewModel;

            if (selectedLogicalResourceViewModel != null)
            {
                switch (selectedLogicalResourceViewModel.LogicalDeviceID)
                {
                    case E_DID.kDID_ME1:
                    case E_DID.kDID_ME2:
                    case E_DID.kDID_ME3:
                    case E_DID.kDID_ME4:
                    case E_DID.kDID_ME360:
                        return true;

                    default:
                        return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Check if current logical Resource is EDPM.
        /// </summary>
        /// <returns>true if EDPM is new assigned.</returns>
        public bool IsCurrentLogicalResourceEDPMSelected()
        {
            LogicalResourceViewModel selectedLogicalResourceViewModel = SelectionManager.SelectedLogicalResource as LogicalResourceViewModel;

            if (selectedLogicalResourceViewModel != null)
            {
                switch (selectedLogicalResourceViewModel.LogicalDeviceID)
                {
                    case E_DID.kDID_EDPM:
                    case E_DID.kDID_EDPM2:
                        return true;

                    default:
                        return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Acquires all resources.
        /// </summary>
        public void AcquireAllResources()
        {
            // For ME and MV, the payload is the selected logical ID plus the first physical ID.
            // Otherwise it is only the first physical ID. Nothing is sent when the physical list
            // is empty.
            if (IsCurrentLogicalResourceMESelected() || IsCurrentLogicalResourceMVSelected())
            {
                SendSetEventCommand(E_EID.kEID_ResourceManageAcquireResourceToAllPhysical);
            }
            else if (PhysicalResources.Count > 0)
            {
                E_DID resourceMgrID = PhysicalResources[0].PhysicalDeviceID;
                byte[] logicalDeviceIDBytes = BitConverter.GetBytes((int)resourceMgrID);
                ByteHelper.SwapByteOrder(logicalDeviceIDBytes);

                CPLProvider.Instance.Command.SetEvent(E_EID.kEID_ResourceManageAcquireResourceToAllPhysical, E_DID.kDID_ResourceManager, logicalDeviceIDBytes, (short)logicalDeviceIDBytes.Length);
            }
        }

        /// <summary>
        /// Acquires all resources.
        /// </summary>
        /// <param name="isHD">check if hd selected.</param>
        public void AcquireAllResources(bool isHD)
        {
            if (!isHD)
            {
                // Walks the logical resources in order and gives each unassigned one the next free
                // primary physical resource. The start point moves past every candidate, so no
                // physical resource is tried twice.
                int physicalResourceIndex = 0;
                foreach (TLogicalResource item in LogicalResources)
                {
                    LogicalResourceViewModel logicalItem = item;
                    if (logicalItem.AssignedSuite == SuiteIDType.None)
                    {
                        for (int physicalIndex = physicalResourceIndex; physicalIndex < PhysicalResources.Count; physicalIndex++)
                        {
                            if (PhysicalResources[physicalIndex].AssignedSuite == SuiteIDType.None
                                && PhysicalResources[physicalIndex].IsPrimary)
                            {
                                // The start point advances even when the acquire is skipped below.
                                // Example: with physicals [free primary, assigned, free primary,
                                // free], the first logical gets nothing and the second gets index
                                // 2.
                                physicalResourceIndex = physicalIndex + 1;
                                // A candidate is acquired only if the resource right after it is
                                // also free. The last physical resource in the list is therefore
                                // never acquired this way.
                                if (physicalIndex + 1 < PhysicalResources.Count && PhysicalResources[physicalIndex + 1].AssignedSuite == SuiteIDType.None)
                                {
                                    AcquireResource(PhysicalResources[physicalIndex], logicalItem);
                                }

                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                // The isHD path also routes EDPM through SendSetEventCommand, which the
                // parameterless overload does not.
                if (IsCurrentLogicalResourceMESelected() || IsCurrentLogicalResourceMVSelected() || IsCurrentLogicalResourceEDPMSelected())
                {
                    SendSetEventCommand(E_EID.kEID_ResourceManageAcquireResourceToAllPhysical);
                }
                else if (PhysicalResources.Count > 0)
                {
                    E_DID resourceMgrID = PhysicalResources[0].PhysicalDeviceID;
                    byte[] logicalDeviceIDBytes = BitConverter.GetBytes((int)resourceMgrID);
                    ByteHelper.SwapByteOrder(logicalDeviceIDBytes);

                    CPLProvider.Instance.Command.SetEvent(E_EID.kEID_ResourceManageAcquireResourceToAllPhysical, E_DID.kDID_ResourceManager, logicalDeviceIDBytes, (short)logicalDeviceIDBytes.Length);
                }
            }
        }

        /// <summary>
        /// Set the Acquire/Release all command .
        /// </summary>
        /// <param name="e_Eid">enum cpl command.</param>
        public void SendSetEventCommand(E_EID e_Eid)
        {
            LogicalResourceViewModel selectedLogicalResourceViewModel = SelectionManager.SelectedLogicalResource as LogicalResourceViewModel;

            if (selectedLogicalResourceViewModel != null)
            {
                // PhysicalResources must not be empty here. Callers check that a logical resource
                // is selected, not that physical resources exist.
                E_DID resourceMgrID = PhysicalResources[0].PhysicalDeviceID;
                byte[] physicalDeviceIDBytes = BitConverter.GetBytes((int)resourceMgrID);
                ByteHelper.SwapByteOrder(physicalDeviceIDBytes);
                byte[] logicalDeviceIDBytes = BitConverter.GetBytes((int)selectedLogicalResourceViewModel.LogicalDeviceID);
                ByteHelper.SwapByteOrder(logicalDeviceIDBytes);

                byte[] buffer = new byte[8];
                logicalDeviceIDBytes.CopyTo(buffer, 0);
                physicalDeviceIDBytes.CopyTo(buffer, 4);

                CPLProvider.Instance.Command.SetEvent(e_Eid, E_DID.kDID_ResourceManager, buffer, (short)buffer.Length);
            }
        }

        /// <summary>
        /// Release All Resources.
        /// </summary>
        public void ReleaseAllResources()
        {
            // Nothing is sent unless the operator confirms the warning dialog.
            if (EngAcquireMessageBox.ShowReleaseAllWarningDialog())
            {
                //// If ME or MV then send logicalRM as DID .
                if (IsCurrentLogicalResourceMESelected() || IsCurrentLogicalResourceMVSelected())
                {
                    SendSetEventCommand(E_EID.kEID_ResourceManageReleaseAllResourceToAllPhysicals);
                }
                else if (IsCurrentLogicalResourceEDPMSelected())
                {
                    // EDPM should report release one by one
                    ReleaseSelectedLogicalResource();
                }
                else
                {
                    // Sends release-all for both the first and last physical device IDs.
                    // PhysicalResources must not be empty; with a single entry the same ID goes
                    // out twice.
                    ReleaseAllResources(PhysicalResources[0].PhysicalDeviceID);
                    ReleaseAllResources(PhysicalResources.Last().PhysicalDeviceID);
                }
            }
        }

        /// <summary>
        /// Called when sytem type changed.
        /// </summary>
        public virtual void OnSystemTypeChanged()
        {
        }

        public override void UpdateSystemModel(E_SystemModel systemModel)
        {
            OnSystemTypeChanged();
        }

        /// <summary>
        /// Releases all resources for specified physical resource manager device.
        /// </summary>
        /// <param name="deviceID">Physical device ID to release all resources for.</param>
        private void ReleaseAllResources(E_DID deviceID)
        {
            // The payload is only the byte-swapped device ID, 4 bytes long.
            byte[] logicalDeviceIDBytes = BitConverter.GetBytes((int)deviceID);
            ByteHelper.SwapByteOrder(logicalDeviceIDBytes);

            CPLProvider.Instance.Command.SetEvent(E_EID.kEID_ResourceManageReleaseAllResourceToAllPhysicals, E_DID.kDID_ResourceManager, logicalDeviceIDBytes, (short)logicalDeviceIDBytes.Length);
        }

        /// <summary>
        /// Abstract method for deriving class to implement updating all of the resource assignemnts based on current suite.
        /// </summary>
        public virtual void UpdateResourceAssignment()
        {
        }

        #endregion
    }
}
