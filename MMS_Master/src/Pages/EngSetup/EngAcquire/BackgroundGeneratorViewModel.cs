/*
 * Shows the background generators on the engineering acquire page as two fixed logical slots and
 * two fixed physical slots, and keeps them in step with the frame's resource acquisition lists.
 * When either list raises ListReady, the view model queues a message on the UI updater. That
 * message later calls UpdateResourceAssignment or UpdateLogicalResources, and each of these copies
 * a snapshot of its list, taken under the list's lock, into the slots. A change to the suite name
 * of any of the four suite configurations raises a change notice for PhysicalList. Device IDs and
 * slot indices are converted through a fixed base and a four-bit mask, and display names come from
 * a shared static formatter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Devices;
using Devices.CplList;
using Devices.CplParameters;
using Devices.ResourceAcquisition;
using MMS_Master.Localization;
using SharedEnums;
using UIShared.UIUpdate;
using SystemResources = MMS_Master.SystemResources;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public class BackgroundGeneratorLogicalResourceViewModel : LogicalResourceViewModel
    {
        public override string DeviceType
        {
            get { return LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/EngSetup/Acquire/Bkgd"); }
        }

        public override void AssignFrom(PhysicalResourceAssignmentListItem item)
        {
            base.AssignFrom(item);

            // The physical slot index is taken from the low bits of the physical device ID, the
            // same way logical IDs are converted.
            PhysicalIndex = ConvertDeviceIDToIndex(item.PhysicalDeviceID);
        }

        private int ConvertDeviceIDToIndex(E_DID deviceID)
        {
            // physical resource index => B0 = 1 (starting from one)
            const int backgroundGeneratorMask = 0xF;

            // Keeps only the low four bits and shifts to one-based, so an ID whose low nibble is 1
            // gives index 2.
            return (((int) deviceID) & backgroundGeneratorMask) + 1;
        }

        protected override int ConvertLogicalDeviceIDToIndex(E_DID deviceID)
        {
            return ConvertDeviceIDToIndex(deviceID);
        }

        protected override E_DID ConvertIndexToLogicalDeviceID(int index)
        {
            const int backgroundGeneratorBase = 0x13000000;

            // The inverse of the mask above: index 1 gives 0x13000000 and index 2 gives
            // 0x13000001, which masks back to 2. The round trip holds only for indices 1 to 16,
            // because the mask keeps just four bits.
            return (E_DID) (backgroundGeneratorBase | (index - 1));
        }

        protected override string FormatLogicalName(string deviceType, int logicalIndex)
        {
            // The deviceType argument is ignored; the formatter supplies its own localized text.
            return BackgroundGeneratorNameFormatter.FormatLogicalName(logicalIndex);
        }

        protected override string FormatPhysicalName(string deviceType, int physicalIndex)
        {
            return BackgroundGeneratorNameFormatter.FormatPhysicalName(physicalIndex);
        }
    }

    public class BackgroundGeneratorViewModel :
        ResourceAssignmentViewModel<BackgroundGeneratorLogicalResourceViewModel,
            BackgroundGeneratorPhysicalResourceViewModel>
    {
        private UIUpdateMessageFactory uiUpdateMessageFactory;
        private const int BackgroundGeneratorCount = 2;

        public BackgroundGeneratorViewModel()
        {
            // The slots must exist before the first refresh is queued below, since the update
            // methods fill existing slots and never add new ones.
            InitializeViewModel();
            uiUpdateMessageFactory = new UIUpdateMessageFactory(this);
            SystemResources.Frame.ResourceAcquisition.BackgroundGeneratorLogicalDevices.ListReady += OnLogicalListReady;
            SystemResources.Frame.ResourceAcquisition.BackgroundGenerators.ListReady += OnAssignmentListReady;
            // Queues an initial assignment refresh so the page is filled without waiting for the
            // first ListReady.
            OnAssignmentListReady(null, null);

            // event for multi-suite engineering
            ((DeviceProperty) SystemResources.Frame.SystemConfig.SuiteName).PropertyChanged += UpdateSuiteName;
            ((DeviceProperty) SystemResources.Frame.SystemConfigSuite2.SuiteName).PropertyChanged += UpdateSuiteName;
            ((DeviceProperty) SystemResources.Frame.SystemConfigSuite3.SuiteName).PropertyChanged += UpdateSuiteName;
            ((DeviceProperty) SystemResources.Frame.SystemConfigSuite4.SuiteName).PropertyChanged += UpdateSuiteName;
        }

        public IEnumerable<BackgroundGeneratorPhysicalResourceViewModel> PhysicalList
        {
            get
            {
                foreach (var resource in PhysicalResources)
                {
                    yield return resource;
                }
            }
        }

        private void InitializeViewModel()
        {
            for (var i = 0; i < BackgroundGeneratorCount; ++i)
            {
                // Logical slots are numbered 1 and 2. CurrentSuite is copied once, when the slot
                // is created.
                LogicalResources.Add(new BackgroundGeneratorLogicalResourceViewModel
                {
                    CurrentSuite = CurrentSuite,
                    LogicalIndex = i + 1
                });
            }

            for (var i = 0; i < BackgroundGeneratorCount; ++i)
            {
                PhysicalResources.Add(new BackgroundGeneratorPhysicalResourceViewModel());
            }
        }

        private void OnLogicalListReady(object sender, EventArgs e)
        {
            // The refresh runs later, when the UI updater processes the message, and not inside
            // the event handler.
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateLogicalMessage);
        }

        private void OnAssignmentListReady(object sender, EventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateResourceAssignmentMessage);
        }

        // for multi-suite enginerring
        public void UpdateSuiteName(object sender, EventArgs e)
        {
            for (var i = 0; i < PhysicalResources.Count; i++)
            {
                var suiteName = PhysicalResources[i].SuiteName;
            }

            // Tells bindings to enumerate PhysicalList again and re-read its items.
            OnPropertyChanged("PhysicalList");
        }

        private void UpdatePhysicalResourceAssignment(IList<PhysicalResourceAssignmentListItem> items)
        {
            // Pairs items with slots by position. Surplus items or slots are ignored, and slots
            // with no matching item keep their earlier assignment.
            for (var i = 0; i < items.Count && i < PhysicalResources.Count; i++)
            {
                PhysicalResources[i].AssignFrom(items[i]);
            }
        }

        private void UpdateLogicalResourceAssignment(List<PhysicalResourceAssignmentListItem> items)
        {
            foreach (var logicalResource in LogicalResources)
            {
                var item = logicalResource;
                // A match needs both the logical device ID and the suite, so the same logical
                // device in another suite is not picked up.
                var assignInfo = items.Find(i => item.LogicalDeviceID == i.LogicalDeviceID && item.CurrentSuite == i.Suite); // for multi-suite feature

                if (assignInfo != null)
                {
                    logicalResource.AssignFrom(assignInfo);
                }
                else
                {
                    // Unlike the physical update, a logical slot with no match is cleared, not
                    // left as it was.
                    logicalResource.ClearAssignment();
                }
            }
        }

        public override void UpdateResourceAssignment()
        {
            var list = SystemResources.Frame.ResourceAcquisition.BackgroundGenerators;

            using (list.DataLock.AcquireLock())
            {
                // Takes a snapshot so that both updates below see the same items while the lock is
                // held.
                var items = list.ItemList.ToList();

                System.Diagnostics.Trace.WriteLine(String.Format("Background Generator Count is {0}", items.Count));

                UpdatePhysicalResourceAssignment(items);
                UpdateLogicalResourceAssignment(items);
            }
            // Runs after the lock is released, once both physical and logical slots hold their new
            // values.
            UpdateSelection();
        }

        public virtual void UpdateLogicalResources()
        {
            var list = SystemResources.Frame.ResourceAcquisition.BackgroundGeneratorLogicalDevices;

            using (list.DataLock.AcquireLock())
            {
                var items = list.ItemList.ToList();
                System.Diagnostics.Trace.WriteLine(String.Format("Logical Resources Count is BackgroundGenerators are {0}", items.Count()));
                // Assigns by position, the same way as the physical update; logical slots with no
                // item keep their old values.
                for (int i = 0; i < items.Count && i < LogicalResources.Count; i++)
                {
                    LogicalResources[i].AssignFrom(items[i]);
                }
            }
        }

        public class UIUpdateMessageFactory : UIMessageFactory<BackgroundGeneratorViewModel>
        {
            public UIUpdateMessageFactory(BackgroundGeneratorViewModel viewModel) : base(viewModel)
            {
                // Each message is created once and holds its owner, so every queued refresh reuses
                // the same instance.
                UpdateResourceAssignmentMessage = new UpdateResourceAssignmentMessage {Model = Owner};
                UpdateLogicalMessage = new UpdateLogicalMessage {Model = Owner};
            }

            public UpdateResourceAssignmentMessage UpdateResourceAssignmentMessage { get; private set; }
            public UpdateLogicalMessage UpdateLogicalMessage { get; private set; }
        }

        public class UpdateResourceAssignmentMessage : UIModelUpdateMessage<BackgroundGeneratorViewModel>
        {
            public override void UpdateUI()
            {
                Model.UpdateResourceAssignment();
            }
        }

        public class UpdateLogicalMessage : UIModelUpdateMessage<BackgroundGeneratorViewModel>
        {
            public override void UpdateUI()
            {
                Model.UpdateLogicalResources();
            }
        }
    }

    public static class BackgroundGeneratorNameFormatter
    {
        /// <summary>
        /// Static readonly text is looked up once, on first use of the class, and not again for
        /// later calls.
        /// </summary>
        private static readonly string logicalDeviceType =
            LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/EngSetup/Acquire/Bkgd");

        private static readonly string physicalDeviceType =
            LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/EngSetup/Acquire/BGen");

        public static string FormatLogicalName(int logicalIndex)
        {
            // A space separates the text from the index, so index 2 gives "<text> 2". The physical
            // format below has no space, giving "<text>2".
            return String.Format("{0} {1}", logicalDeviceType, logicalIndex);
        }

        public static string FormatPhysicalName(int physicalIndex)
        {
            return String.Format("{0}{1}", physicalDeviceType, physicalIndex);
        }
    }
}
