/*
 * Sets up the generic logical-to-physical assignment view model for four graphics channels, with
 * logical numbering starting at 1. The assignment list and desired device list both come from the
 * shared frame's resource acquisition data. After each base assignment update, user-defined names
 * are copied from external devices whose ID exceeds the frame's NumberOfExtDevice onto the
 * physical resources with the matching index. Subscribe attaches a handler to those devices' name
 * objects so that a name change runs the copy again. Unsubscribe removes the handler from the
 * devices that pass the same test.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Devices;
using Devices.ResourceAcquisition;
using SharedEnums;
using System.Windows;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public class GfxDevicesAcquireViewModel : MachineControlAssignmentViewModel<GfxDevicesLogicalResourceViewModel, GfxDevicesPhysicalResourceViewModel>
    {
        private const int GfxDeviceCount = 4;

        public GfxDevicesAcquireViewModel()
        {
        }

        /// <summary>
        /// Makes every logical and physical resource row visible; nothing here hides them again.
        /// </summary>
        public void UpdateGfxDeviceResources()
        {
            foreach (GfxDevicesLogicalResourceViewModel logicalResource in LogicalResources)
            {
                logicalResource.Visibility = Visibility.Visible;
            }

            foreach (GfxDevicesPhysicalResourceViewModel physicalResource in PhysicalResources)
            {
                physicalResource.Visibility = Visibility.Visible;
            }
        }

        protected override int ExpectedLogicalCount
        {
			get
			{
				return GfxDeviceCount;
			}
        }

        protected override int ExpectedPhysicalCount
        {
            get
            {
                return GfxDeviceCount;
            }
        }

        protected override int LogicalStartIndex
        {
            get
            {
                return 1;
            }
        }

        protected override MachineControlAssignmentList AssignmentList
        {
            get
            {
                return SystemResources.Frame.ResourceAcquisition.GraphicChannels;
            }
        }

        protected override IList<DesiredSuiteDeviceListItem> DesiredList
        {
            get
            {
                return SystemResources.Frame.ResourceAcquisition.GraphicControlLogicalDevices.GraphicDevices;
            }
        }


		public override void UpdateResourceAssignment()
        {
            base.UpdateResourceAssignment();
            // Runs after the base update, so the names land on the physical resources as they
            // stand after reassignment.
            UpdateExternalDevicesNames();
        }

        public void UpdateExternalDevicesNames()
        {
            foreach (ExternalDevice externalDevice in SystemResources.Frame.ExternalDevices)
                if (externalDevice.DeviceName != null && externalDevice.DeviceName.Property != null)
                    if (externalDevice.ID > SystemResources.Frame.ResourceModel.NumberOfExtDevice)
                    {
                        // Maps a device ID to a 1-based physical index; for example, ID 43 gives
                        // index 1 and ID 46 gives index 4.
                        var index = externalDevice.ID - 43 + 1;
                        foreach (GfxDevicesPhysicalResourceViewModel physicalResourceViewModel in PhysicalResources)
                            if(physicalResourceViewModel != null && physicalResourceViewModel.PhysicalIndex == index)
                                physicalResourceViewModel.UserDefinedName = externalDevice.DeviceName.Property as string;
                    }
        }

		public override void Subscribe()
        {
            foreach (ExternalDevice externalDevice in SystemResources.Frame.ExternalDevices)
                if (externalDevice.DeviceName != null && externalDevice.DeviceName.Property != null)
                    if (externalDevice.ID > SystemResources.Frame.ResourceModel.NumberOfExtDevice)
                        ((INotifyPropertyChanged)externalDevice.DeviceName).PropertyChanged += OnNamesPropertyChanged;

        }

		public override void Unsubscribe()
        {
            foreach (ExternalDevice externalDevice in SystemResources.Frame.ExternalDevices)
                if (externalDevice.DeviceName != null && externalDevice.DeviceName.Property != null)
                    if (externalDevice.ID > SystemResources.Frame.ResourceModel.NumberOfExtDevice)
                        ((INotifyPropertyChanged)externalDevice.DeviceName).PropertyChanged -= OnNamesPropertyChanged;

        }

        public override void ResetState()
        {
            foreach (ExternalDevice externalDevice in SystemResources.Frame.ExternalDevices)
                if (externalDevice.DeviceName != null && externalDevice.DeviceName.Property != null)
                    if (externalDevice.ID > SystemResources.Frame.ResourceModel.NumberOfExtDevice)
                        externalDevice.State.ResetState();
        }

        private void OnNamesPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to "Property", compared ordinally, triggers a refresh. The refresh
            // walks all external devices, not just the sender.
            if (String.Equals(e.PropertyName, "Property", StringComparison.Ordinal))
                UpdateExternalDevicesNames();
        }
    }
}
