/*
 * Keeps two lists of GPI output entries: logical outputs, one per GPI output of the frame's
 * resource model and numbered from 1, and physical outputs whose count the creator sets. When the
 * frame's GPI output assignment list or logical list reports ListReady, the handler queues a
 * reusable message on UIUpdater's queue, and that message later calls UpdateResourceAssignment or
 * UpdateLogicalResources. Both updates copy the frame list under its lock and match entries by
 * position. Logical outputs also look up their assignment by device ID and suite.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Devices.ResourceAcquisition;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// The GPI outputs of the frame: one logical output per GPI output of the model and one
    /// physical output per GPI output the frame has, acquired through the GPI output map lists.
    /// </summary>
    public class GPIOutputViewModel : ResourceAssignmentViewModel<GPIOutputLogicalResourceViewModel, GPIOutputPhysicalResourceViewModel>
    {
        private UIUpdateMessageFactory uiUpdateMessageFactory;

        public GPIOutputViewModel(int physicalOutputCount)
        {
            for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfGPIOutput; i++)
            {
                // The new outputs take the suite the model holds at this point.
                LogicalResources.Add(new GPIOutputLogicalResourceViewModel { CurrentSuite = CurrentSuite, LogicalIndex = i + 1 });
            }
            GPIPhysicalOutputCount = physicalOutputCount;

            uiUpdateMessageFactory = new UIUpdateMessageFactory(this);
            SystemResources.Frame.ResourceAcquisition.GPIOutputList.ListReady += OnAssignmentListReady;
            SystemResources.Frame.ResourceAcquisition.GPIOutputLogicalList.ListReady += OnLogicalListReady;
            // Queues one assignment update at once, so the view fills from the list as it already
            // stands without waiting for the next ListReady.
            OnAssignmentListReady(null, null);
        }

        /// <summary>
        /// The number of physical outputs shown; entries are added or removed at the end.
        /// </summary>
        public int GPIPhysicalOutputCount
        {
            get { return PhysicalResources.Count; }
            set
            {
                // For example, from 8 entries, setting 5 removes the last three and keeps entries
                // 0 to 4; setting 10 then appends five new ones. Any value at or below zero
                // empties the list.
                while (PhysicalResources.Count < value)
                {
                    // New entries share this model's SelectionManager, so they take part in the
                    // same logical-physical selection.
                    PhysicalResources.Add(new GPIOutputPhysicalResourceViewModel { CurrentSuite = CurrentSuite, SelectionManager = SelectionManager });
                }
                while (PhysicalResources.Count > value)
                {
                    PhysicalResources.RemoveAt(PhysicalResources.Count - 1);
                }
                // Raised even when the count did not change.
                OnPropertyChanged("GPIPhysicalOutputCount");
            }
        }

        private void OnAssignmentListReady(object sender, EventArgs e)
        {
            // The handler only queues work; the list is read later, when UIUpdater runs the
            // message.
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateResourceAssignmentMessage);
        }

        private void OnLogicalListReady(object sender, EventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateLogicalMessage);
        }

        /// <summary>
        /// Physical outputs take the items by position; a logical output takes the item of its
        /// device on the current suite, or is cleared.
        /// </summary>
        public override void UpdateResourceAssignment()
        {
            GPIOuputAssignmentList list = SystemResources.Frame.ResourceAcquisition.GPIOutputList;
            using (list.DataLock.AcquireLock())
            {
                // The items are copied, so the loops below work on a snapshot of the list.
                List<PhysicalResourceAssignmentListItem> items = list.ItemList.ToList();
                // Matching stops at the shorter list: surplus items are ignored, and surplus
                // physical entries keep their previous assignment.
                for (int i = 0; i < items.Count && i < PhysicalResources.Count; i++)
                {
                    PhysicalResources[i].AssignFrom(items[i]);
                }
                foreach (GPIOutputLogicalResourceViewModel logicalResource in LogicalResources)
                {
                    // The first item with the same logical device ID on the current suite wins; a
                    // logical output with no such item is cleared.
                    PhysicalResourceAssignmentListItem item = items.Find(i => logicalResource.LogicalDeviceID == i.LogicalDeviceID && logicalResource.CurrentSuite == i.Suite);
                    if (item != null)
                    {
                        logicalResource.AssignFrom(item);
                    }
                    else
                    {
                        logicalResource.ClearAssignment();
                    }
                }
            }
            // Runs after the lock is released, once every entry holds its new assignment.
            UpdateSelection();
        }

        public void UpdateLogicalResources()
        {
            GPIOuputLogicalList list = SystemResources.Frame.ResourceAcquisition.GPIOutputLogicalList;
            using (list.DataLock.AcquireLock())
            {
                List<DesiredSuiteDeviceListItem> items = list.ItemList.ToList();
                // Matching is by position, as for the physical outputs: item i goes to the output
                // with LogicalIndex i+1, and extra items or outputs are left as they were.
                for (int i = 0; i < items.Count && i < LogicalResources.Count; i++)
                {
                    LogicalResources[i].AssignFrom(items[i]);
                }
            }
        }

        /// <summary>
        /// Each message is created once per view model and reused for every queued update.
        /// </summary>
        public class UIUpdateMessageFactory : UIMessageFactory<GPIOutputViewModel>
        {
            public UIUpdateMessageFactory(GPIOutputViewModel viewModel) : base(viewModel)
            {
                UpdateResourceAssignmentMessage = new UpdateResourceAssignmentMessage { Model = Owner };
                UpdateLogicalMessage = new UpdateLogicalMessage { Model = Owner };
            }

            public UpdateResourceAssignmentMessage UpdateResourceAssignmentMessage { get; private set; }
            public UpdateLogicalMessage UpdateLogicalMessage { get; private set; }
        }

        public class UpdateResourceAssignmentMessage : UIModelUpdateMessage<GPIOutputViewModel>
        {
            public override void UpdateUI()
            {
                Model.UpdateResourceAssignment();
            }
        }

        public class UpdateLogicalMessage : UIModelUpdateMessage<GPIOutputViewModel>
        {
            public override void UpdateUI()
            {
                Model.UpdateLogicalResources();
            }
        }
    }

    /// <summary>
    /// string.Format writes a null deviceType as an empty string, so (null, 3) gives " 3" and ".3".
    /// </summary>
    public static class GPIOutputNameFormatter
    {
        /// <summary>
        /// For example, ("GPI", 3) gives "GPI 3".
        /// </summary>
        public static string FormatLogicalName(string deviceType, int logicalIndex)
        {
            return string.Format("{0} {1}", deviceType, logicalIndex);
        }

        /// <summary>
        /// For example, ("GPI", 3) gives "GPI.3".
        /// </summary>
        public static string FormatPhysicalName(string deviceType, int physicalIndex)
        {
            return string.Format("{0}.{1}", deviceType, physicalIndex);
        }
    }
}
