/*
 * Pairs 28 logical external-device slots with 28 physical ones, using the frame's ExternalDevices
 * assignment list and desired list, and keeps each physical row's user-defined name in step with
 * its device. Subscribe hooks every device's name property, and each change queues one shared
 * UpdateNamesMessage on the UI updater. That message's UpdateUI calls back into
 * UpdateExternalDevicesNames. Names are also refreshed after each base assignment update, and a
 * suite name change in any of the four suite configs raises a change notice for PhysicalList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Devices;
using Devices.CplParameters;
using Devices.ResourceAcquisition;
using MMS_Master.Localization;
using SharedEnums;
using SwitcherMenuShared.Threading;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public class ExternalDevicesViewModel : MachineControlAssignmentViewModel<ExternalDevicesLogicalResourceViewModel, ExternalDevicesPhysicalResourceViewModel>
    {
        /// <summary>
        /// Built once per view model, so the same UpdateNamesMessage instance, bound to its owner,
        /// is queued on every name change.
        /// </summary>
        public class ExternalDevicesUIUpdateMessageFactory : UIMessageFactory<ExternalDevicesViewModel>
        {
            public UpdateNamesMessage UpdateNamesMessage { get; private set; }

            public ExternalDevicesUIUpdateMessageFactory(ExternalDevicesViewModel viewModel)
                : base(viewModel)
            {
                UpdateNamesMessage = new UpdateNamesMessage() { Model = Owner };
            }
        }

        public class UpdateNamesMessage : UIModelUpdateMessage<ExternalDevicesViewModel>
        {
            public override void UpdateUI()
            {
                Model.UpdateExternalDevicesNames();
            }
        }

        private readonly ExternalDevicesUIUpdateMessageFactory uiUpdateMessageFactory;

        /// <summary>
        /// Serves as both the expected logical count and the expected physical count.
        /// </summary>
        private const int ExternalDeviceCount = 28;

        /// <summary>
        /// Re-enumerates PhysicalResources on every read, so raising a change for PhysicalList
        /// makes bound views pick up the current rows.
        /// </summary>
        public IEnumerable<ExternalDevicesPhysicalResourceViewModel> PhysicalList
        {
            get
            {
                foreach (ExternalDevicesPhysicalResourceViewModel item in PhysicalResources)
                {
                    yield return item;
                }
            }
        }

        protected override int ExpectedLogicalCount
        {
            get { return ExternalDeviceCount; }
        }

        protected override int ExpectedPhysicalCount
        {
            get { return ExternalDeviceCount; }
        }

        protected override int LogicalStartIndex
        {
            get { return 1; }
        }

        protected override MachineControlAssignmentList AssignmentList
        {
            get { return SystemResources.Frame.ResourceAcquisition.ExternalDevices; }
        }

        protected override IList<DesiredSuiteDeviceListItem> DesiredList
        {
            get { return SystemResources.Frame.ResourceAcquisition.MachineControlLogicalDevices.ExternalDevices; }
        }

        public ExternalDevicesViewModel()
        {
            uiUpdateMessageFactory = new ExternalDevicesUIUpdateMessageFactory(this);

            // Each suite's SuiteName must be a DeviceProperty; otherwise the cast yields null and
            // the subscription throws NullReferenceException.
            var prop = SystemResources.Frame.SystemConfig.SuiteName as DeviceProperty;
            prop.PropertyChanged += UpdateSuiteName;
            prop = SystemResources.Frame.SystemConfigSuite2.SuiteName as DeviceProperty;
            prop.PropertyChanged += UpdateSuiteName;
            prop = SystemResources.Frame.SystemConfigSuite3.SuiteName as DeviceProperty;
            prop.PropertyChanged += UpdateSuiteName;
            prop = SystemResources.Frame.SystemConfigSuite4.SuiteName as DeviceProperty;
            prop.PropertyChanged += UpdateSuiteName; 
        }

        /// <summary>
        /// Handles a name change from any of the four suites by signalling that PhysicalList
        /// changed, so bindings re-read it.
        /// </summary>
        public void UpdateSuiteName(object sender, EventArgs e)
        {
            for (int i = 0; i < PhysicalResources.Count; i++)
            {
                var suiteName = PhysicalResources[i].SuiteName;
                
            }
            OnPropertyChanged("PhysicalList");
        }

        /// <summary>
        /// Each device's DeviceName must implement INotifyPropertyChanged; Unsubscribe detaches the
        /// same handler from the same devices.
        /// </summary>
        public override void Subscribe()
        {
            foreach (ExternalDevice device in SystemResources.Frame.ExternalDevices)
            {
                INotifyPropertyChanged property = device.DeviceName as INotifyPropertyChanged;
                property.PropertyChanged += OnNamesPropertyChanged;
            }
        }

        public override void Unsubscribe()
        {
            foreach (ExternalDevice device in SystemResources.Frame.ExternalDevices)
            {
                INotifyPropertyChanged property = device.DeviceName as INotifyPropertyChanged;
                property.PropertyChanged -= OnNamesPropertyChanged;
            }
        }

        public override void ResetState()
        {
            foreach (ExternalDevice device in SystemResources.Frame.ExternalDevices)
            {
                device.State.ResetState();
            }
        }

        /// <summary>
        /// Only a change to the name's Property value counts, compared ordinally, and the refresh
        /// is queued on UIUpdater rather than run here.
        /// </summary>
        private void OnNamesPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Property", StringComparison.Ordinal))
            {
                UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateNamesMessage);
            }
        }

        public override void UpdateResourceAssignment()
        {
            base.UpdateResourceAssignment();

            // Re-applies names after the base assignment update, the same refresh that a name
            // change queues.
            UpdateExternalDevicesNames();
        }

        public void UpdateExternalDevicesNames()
        {
            List<ExternalDevicesPhysicalResourceViewModel> physicalResourceList = PhysicalResources.ToList();
            foreach (ExternalDevice device in SystemResources.Frame.ExternalDevices)
            {
                // Devices with no name object or no name value are skipped, which leaves the
                // matching row's previous name in place.
                if (device.DeviceName != null && device.DeviceName.Property != null)
                {
                    // A row matches when its PhysicalIndex equals the device ID, and a device with
                    // no such row is ignored; a non-string Property stores null as the name.
                    ExternalDevicesPhysicalResourceViewModel physicalResourceItem = physicalResourceList.Find(i => i.PhysicalIndex == device.ID);
                    if (physicalResourceItem != null)
                    {
                        physicalResourceItem.UserDefinedName = device.DeviceName.Property as string;
                    }
                }
            }
        }
    }
}
