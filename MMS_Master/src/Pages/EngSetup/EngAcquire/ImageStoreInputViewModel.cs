/*
 * Keeps the image-store input page's logical input and its physical inputs in step with the
 * frame's resource-acquisition lists. Frame events for the assignment list and the logical-device
 * list do no work themselves; they queue prebuilt messages on the UIUpdater. When those messages
 * run, they call back into this model, which copies the list under its data lock and applies it. A
 * change to any of the four suite names re-raises the physical list so its display refreshes. A
 * system-model change re-queues the assignment refresh and renames every resource.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using SharedEnums;
using Devices.CPLClientDotNet;
using UIShared.UIUpdate;
using Devices.ResourceAcquisition;
using MMS_Master.Properties;
using Devices;
using Devices.CplParameters;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public class ImageStoreInputViewModel : ResourceAssignmentViewModel<ImageStoreInputLogicalResourceViewModel, ImageStoreInputPhysicalResourceViewModel>
    {
        public IEnumerable<ImageStoreInputPhysicalResourceViewModel> PhysicalList
        {
            get
            {
                // Re-yields the base PhysicalResources typed as input view models; each
                // enumeration reads the collection afresh, which the PhysicalList change
                // notification relies on.
                foreach (ImageStoreInputPhysicalResourceViewModel resource in PhysicalResources)
                {
                    yield return resource;
                }
            }
        }

        public ImageStoreInputViewModel()
        {
            // Resources must exist before the first queued assignment update runs, and the factory
            // must exist before OnAssignmentListReady below uses it.
            InitializeViewModel();

            uiUpdateMessageFactory = new UIUpdateMessageFactory(this);

            SystemResources.Frame.ResourceAcquisition.ImageStoreInputResources.ListReady += OnAssignmentListReady;
            SystemResources.Frame.ResourceAcquisition.ImageStoreInputLogicalDevices.ListReady += OnLogicalListReady;

            // Queues one update straight away, so a list that is already filled is shown without
            // waiting for the next ListReady.
            OnAssignmentListReady(null,null);

            // Each SuiteName must be a DeviceProperty; otherwise the as cast gives null and the
            // subscription throws.
            var systemConfigSuiteName = SystemResources.Frame.SystemConfig.SuiteName as DeviceProperty;
            systemConfigSuiteName.PropertyChanged += UpdateSuiteName;

            systemConfigSuiteName = SystemResources.Frame.SystemConfigSuite2.SuiteName as DeviceProperty;
            systemConfigSuiteName.PropertyChanged += UpdateSuiteName;

            systemConfigSuiteName = SystemResources.Frame.SystemConfigSuite3.SuiteName as DeviceProperty;
            systemConfigSuiteName.PropertyChanged += UpdateSuiteName;

            systemConfigSuiteName = SystemResources.Frame.SystemConfigSuite4.SuiteName as DeviceProperty;
            systemConfigSuiteName.PropertyChanged += UpdateSuiteName;
        }

        private void InitializeViewModel()
        {
            LogicalResources.Add(new ImageStoreInputLogicalResourceViewModel()
            {
                CurrentSuite = this.CurrentSuite,
                LogicalIndex = 1//Use hardcode index "1" because there is only one logical input
            });

            // Physical inputs get 1-based indexes 1 to N, matching the letter names (1 is A); with
            // N of 0 the list stays empty.
            int maxImageStoreInputs = Devices.Frame.Instance.ResourceModel.NumberOfImageStoreInputs;

            for (int i = 0; i < maxImageStoreInputs; i++)
            {
                PhysicalResources.Add(new ImageStoreInputPhysicalResourceViewModel() { PhysicalIndex=(i+1) });
            }

        }

        /// <summary>
        /// Creates each message once and reuses it, so every queued update of a given kind is the
        /// same object bound to this view model.
        /// </summary>
        public class UIUpdateMessageFactory : UIMessageFactory<ImageStoreInputViewModel>
        {
            public UpdateImageStoreInputUIMessage UpdateSystemModelTypeMessage { get; private set; }
            public UpdateResourceAssignmentMessage UpdateResourceAssignmentMessage { get; private set; }
            public UpdateLogicalResourceListMessage UpdateLogicalResourceListMessage { get; private set; }

            public UIUpdateMessageFactory(ImageStoreInputViewModel viewModel)
                : base(viewModel)
            {
                UpdateSystemModelTypeMessage = new UpdateImageStoreInputUIMessage() { Model = Owner };
                UpdateResourceAssignmentMessage = new UpdateResourceAssignmentMessage() { Model = Owner };
                UpdateLogicalResourceListMessage = new UpdateLogicalResourceListMessage() { Model = Owner };
            }
        }

        public class UpdateResourceAssignmentMessage : UIModelUpdateMessage<ImageStoreInputViewModel>
        {
            public override void UpdateUI()
            {
                Model.UpdateResourceAssignment();
            }
        }

        public class UpdateLogicalResourceListMessage : UIModelUpdateMessage<ImageStoreInputViewModel>
        {
            public override void UpdateUI()
            {
                Model.UpdateLogicalResources();
            }
        }

        public class UpdateImageStoreInputUIMessage : UIModelUpdateMessage<ImageStoreInputViewModel>
        {
            public override void UpdateUI()
            {
                Model.UpdateSystemModelType();
            }
        }
   
        #region Events Handler

        /// <summary>
        /// Only queues the message; UpdateResourceAssignment runs later, when the UIUpdater
        /// processes it.
        /// </summary>
        private void OnAssignmentListReady(object sender, EventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateResourceAssignmentMessage);
        }

        public void OnLogicalListReady(object sender, EventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateLogicalResourceListMessage);
        }

        public void UpdateSuiteName(object sender, EventArgs e)
        {

            for (int physicalResourcesCount = 0; physicalResourcesCount < PhysicalResources.Count; physicalResourcesCount++)
            {
                var suite = PhysicalResources[physicalResourcesCount].SuiteName;
            }
            OnPropertyChanged("PhysicalList");
        }

        #endregion
        #region Implementation

        private void UpdatePhysicalResourceAssignment(List<PhysicalResourceAssignmentListItem> items)
        {
            // Pairs items and physical resources by position. Entries beyond the shorter list are
            // left as they were, so with 3 items and 4 inputs the fourth keeps its old assignment.
            for (int i = 0; i < items.Count && i < PhysicalResources.Count; i++)
            {
                PhysicalResources[i].AssignFrom(items[i]);
            }
        }

        private void UpdateLogicalResourceAssignment(List<PhysicalResourceAssignmentListItem> items)
        {
            foreach (var item in LogicalResources)
            {
                // Matches on both logical device ID and suite and takes the first match; with no
                // match the logical input is cleared rather than left stale.
                var logicalItem = items.ToList().Find(i => (item.LogicalDeviceID == i.LogicalDeviceID) && (item.CurrentSuite == i.Suite));

                if (null != logicalItem)
                {
                    item.AssignFrom(logicalItem);
                }
                else
                {
                    item.ClearAssignment();
                }
            }
        }

        public override void UpdateResourceAssignment()
        {
            List<PhysicalResourceAssignmentListItem> items;
            // The list is copied while the lock is held and processed after it is released, so the
            // lock covers only the copy.
            using (SystemResources.Frame.ResourceAcquisition.ImageStoreInputResources.DataLock.AcquireLock())
            {
                items = SystemResources.Frame.ResourceAcquisition.ImageStoreInputResources.ItemList.ToList();
            }

            UpdatePhysicalResourceAssignment(items);
            UpdateLogicalResourceAssignment(items);

            //Re-Assign the selection after updating resources status,  because the selection may have been cleaned after updating.
            UpdateSelection();
        }

        public void UpdateLogicalResources()
        {
            List<DesiredSuiteDeviceListItem> items;
            using (SystemResources.Frame.ResourceAcquisition.ImageStoreInputLogicalDevices.DataLock.AcquireLock())
            {
                items = SystemResources.Frame.ResourceAcquisition.ImageStoreInputLogicalDevices.ItemList.ToList();
            }

            // Positional, like the physical update: the first logical-device item goes to the
            // first logical input.
            for( int i=0; i<items.Count && i<LogicalResources.Count; i++ )
            {
                LogicalResources[i].AssignFrom(items[i]);
            }
        }

        public void UpdateSystemModelType()
        {
            // Queues the assignment refresh rather than running it, so it happens on a later
            // UIUpdater pass; names are then rebuilt for every resource.
            OnAssignmentListReady(null, null);

            PhysicalResources.ToList().ForEach(r => r.UpdateResourceName());
            LogicalResources.ToList().ForEach(r => r.UpdateResourceName());
        }

        UIUpdateMessageFactory uiUpdateMessageFactory;

        #endregion
    }
}
