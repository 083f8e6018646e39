/*
 * Drives the eDPM panel of the engineering acquire page. EDPMViewModel creates one logical and one
 * physical entry when it is built, then subscribes to the frame's mix-effect logical device list
 * and board state list. Each ListReady handler queues a prebuilt message on UIUpdater, and that
 * message later calls UpdateLogicalResources or UpdatePhysicalBoardState on the owning view model.
 * The two resource classes turn device IDs into 1-based indexes from the ID's low byte and build
 * display names from the localized eDPM label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Devices;
using Devices.CplList;
using Devices.ResourceAcquisition;
using MMS_Master.Localization;
using SharedEnums;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public class EDPMPhysicalResourceViewModel : PhysicalResourceViewModel
    {
        /// <summary>
        /// Maps each board state to the text shown after the device type in the physical name.
        /// FormatPhysicalName indexes this map directly, so BoardState must hold one of these keys.
        /// The localized strings are read once, when each instance is built.
        /// </summary>
        private Dictionary<ePhysicalResourceState, string> stateDic = new Dictionary<ePhysicalResourceState, string>()
		{
			{ ePhysicalResourceState.Undefined, string.Empty},
			{ ePhysicalResourceState.NotPresent, LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/EngSetup/Acquire/NotPresent") },
			{ ePhysicalResourceState.NotLicensed, LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/EngSetup/Acquire/NotLicensed") },
			{ ePhysicalResourceState.Controller, LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/EngSetup/Acquire/Controller") },
            { ePhysicalResourceState.SetMEInfoFailed, string.Empty },
            { ePhysicalResourceState.Removed, string.Empty },
            { ePhysicalResourceState.NotAuthenticated, string.Empty }
		};

        #region Properties
        public override string DeviceType
        {
            get
            {
                return LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/Common/eDPM");
            } 
        }
        #endregion

        #region Public Method
        public override void AssignFrom(PhysicalResourceAssignmentListItem item)
        {
            base.AssignFrom(item);
            
            // Both indexes are derived from the IDs carried by item, using the same low-byte rule.
            LogicalIndex = ConvertDeviceIDToIndex(item.LogicalDeviceID);
            PhysicalIndex = ConvertDeviceIDToIndex(item.PhysicalDeviceID);
        }

        #endregion

        #region Private Method
        private Int32 ConvertDeviceIDToIndex(E_DID deviceID)
        {
            // Keeps only the low byte and makes it 1-based: an ID whose low byte is 0x02 gives 3.
            // Higher bits are dropped, so IDs that differ only above the low byte give the same
            // index.
            return ((Int32)deviceID & 0xFF) + 1;
        }
        #endregion

        #region Protected Methods
        protected override E_DID ConvertIndexToPhysicalDeviceID(Int32 index)
        {
            // Inverse of ConvertDeviceIDToIndex on the physical side: index 3 puts 2 in the low
            // byte under the fixed upper bits, and converting that back yields 3 again. Indexes
            // above 256 spill past the low byte and do not round-trip.
            return (E_DID)(unchecked((Int32)0xA3000000) | (index - 1));
        }

        protected override string FormatLogicalName(string deviceType, int logicalIndex)
        {
            // The index is not used; the logical name is always the plain eDPM text.
            return DeviceType;
        }

        protected override string FormatPhysicalName(string deviceType, int physicalIndex)
        {
            // Appends the text for the current BoardState, such as the localized Controller text
            // when the state is Controller. States mapped to an empty string leave a trailing
            // space after the device type.
            return string.Format("{0} {1}", DeviceType, stateDic[BoardState]);
        }

        #endregion
    }

    public class EDPMLogicalResourceViewModel : LogicalResourceViewModel
    {
        #region Properties
        public override string DeviceType
        {
            get
            {
                return LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/Common/eDPM");
            } 
        }
        #endregion

        #region Public Methods
        public override void AssignFrom(PhysicalResourceAssignmentListItem item)
        {
            base.AssignFrom(item);

            PhysicalIndex = ConvertDeviceIDToIndex(item.PhysicalDeviceID);
        }
        #endregion

        #region Private Methods
        private Int32 ConvertDeviceIDToIndex(E_DID deviceID)
        {
            return ((Int32)deviceID & 0xFF) + 1;
        }

        #endregion

        #region Protected Method
        /// <summary>
        /// Uses the same low-byte-plus-one rule as the physical view model.
        /// </summary>
        protected override int ConvertLogicalDeviceIDToIndex(E_DID deviceID)
        {
            return ConvertDeviceIDToIndex(deviceID);
        }

        protected override E_DID ConvertIndexToLogicalDeviceID(int index)
        {
            // Ignores index and always returns the encoded controller ID, so every index selects
            // the same logical device.
            return CPLHelper.EncodeDIDME(eLogicalMEId.iKayenneMEController);
        }

        protected override string FormatLogicalName(string deviceType, int logicalIndex)
        {
            return DeviceType;
        }

        protected override string FormatPhysicalName(string deviceType, int physicalIndex)
        {
            return DeviceType;
        }

        #endregion
    }

    public class EDPMViewModel : ResourceAssignmentViewModel<EDPMLogicalResourceViewModel, EDPMPhysicalResourceViewModel>
    {
        #region Fields

        private UIUpdateMessageFactory uiUpdateMessageFactory;

        #endregion

        #region Constructor
        public EDPMViewModel()
        {
            // The entries are added before the event handlers are attached. UpdateLogicalResources
            // and UpdatePhysicalBoardState index element 0, so those entries are already in place
            // when either runs.
            InitializeViewModel();
            
            uiUpdateMessageFactory = new UIUpdateMessageFactory(this);

            // The handlers only queue a message. The lists are read later, when UIUpdater runs
            // that message's UpdateUI.
            SystemResources.Frame.ResourceAcquisition.MixEffectLogicalDevices.ListReady += OnLogicalListReady;
            SystemResources.Frame.ResourceAcquisition.MixEffectsBoardState.ListReady += OnEDPMBoardStateListReady;
        }

        #endregion

        #region Private Methods

        private void InitializeViewModel()
        {
            // The logical entry is preset to the controller's enum value plus one, which matches
            // the 1-based indexes used elsewhere.
            LogicalResources.Add(new EDPMLogicalResourceViewModel()
            {
                CurrentSuite = CurrentSuite,
                LogicalIndex = (Int32)eLogicalMEId.iKayenneMEController + 1
            });

            PhysicalResources.Add(new EDPMPhysicalResourceViewModel());
        }

        private void OnLogicalListReady(object sender, EventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateLogicalMessage);
        }

        private void OnEDPMBoardStateListReady(Object sender, EventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateMEBoardStateMessage);
        }

        private void UpdatePhysicalResourceAssignment(IList<PhysicalResourceAssignmentListItem> items)
        {
            // Pairs items with physical entries by position and stops at the shorter list, so
            // extra items or extra entries are left untouched.
            for (Int32 i = 0; i < items.Count && i < PhysicalResources.Count; i++)
            {
                PhysicalResources[i].AssignFrom(items[i]);
            }
        }

        private void UpdateLogicalResourceAssignment(List<PhysicalResourceAssignmentListItem> items)
        {
            foreach (EDPMLogicalResourceViewModel item in LogicalResources)
            {
                // An entry matches only when both its logical device ID and its current suite
                // agree. With no match, the entry's assignment is cleared rather than left as it
                // was.
                PhysicalResourceAssignmentListItem match = items.Find(i => item.LogicalDeviceID == i.LogicalDeviceID && item.CurrentSuite == i.Suite);

                if (match != null)
                {
                    item.AssignFrom(match);
                }
                else
                {
                    item.ClearAssignment();
                }
            }
        }

        #endregion

        #region Protected/Public Methods

        public virtual void UpdateLogicalResources()
        {
            List<DesiredSuiteDeviceListItem> desiredDevicesList;
            // Copies the list while holding its lock, so the search below runs on a snapshot after
            // the lock is released.
            using (SystemResources.Frame.ResourceAcquisition.MixEffectLogicalDevices.DataLock.AcquireLock())
            {
                desiredDevicesList = SystemResources.Frame.ResourceAcquisition.MixEffectLogicalDevices.ItemList.ToList();
            }

            // Only the controller's encoded ID is looked for, and only LogicalResources[0] is
            // updated. With no match, that entry keeps its previous state.
            DesiredSuiteDeviceListItem matchAny = desiredDevicesList.Find(a => a.LogicalDID == CPLHelper.EncodeDIDME(eLogicalMEId.iKayenneMEController));

            if (matchAny != null)
            {
                LogicalResources[0].AssignFrom(matchAny);
            }

        }

        public void UpdatePhysicalBoardState()
        {
            PhysicalResourceState physicalState = SystemResources.Frame.ResourceAcquisition.MixEffectsBoardState;

            // Unlike UpdateLogicalResources, this holds the lock for the whole loop.
            using (physicalState.DataLock.AcquireLock())
            {
                List<PhysicalResourceStateListItem> physicalStateList = physicalState.ItemList.ToList();

				foreach (PhysicalResourceStateListItem listItem in physicalStateList)
				{
                    E_PhysicalKayenneMEID physicalBoardType = (E_PhysicalKayenneMEID)listItem.ResourceID;

                    // Only iKayenneMEP entries change the single physical entry's state. If
                    // several appear, the last one wins; with none, the state is unchanged.
                    if (physicalBoardType == E_PhysicalKayenneMEID.iKayenneMEP)
                    {
                        PhysicalResources[0].BoardState = listItem.ResourceState;
                    }
                }
            }
        }

        #endregion

        #region Inner Classes
        public class UIUpdateMessageFactory : UIMessageFactory<EDPMViewModel>
        {
            public UpdateMEBoardStateMessage UpdateMEBoardStateMessage { get; private set; }
            public UpdateLogicalMessage UpdateLogicalMessage { get; private set; }

            /// <summary>
            /// Both messages are built once and bound to Owner, so every ListReady event queues the
            /// same instance again rather than a new one.
            /// </summary>
            public UIUpdateMessageFactory(EDPMViewModel viewModel) : base(viewModel)
            {
                UpdateLogicalMessage = new UpdateLogicalMessage
                {
                    Model = Owner
                };

                UpdateMEBoardStateMessage = new UpdateMEBoardStateMessage
                {
                    Model = Owner
                };
            }
        }

        public class UpdateLogicalMessage : UIModelUpdateMessage<EDPMViewModel>
        {
            public override void UpdateUI()
            {
                // Runs when UIUpdater processes the queued message, not when the list event fires.
                Model.UpdateLogicalResources();
            }
        }

        public class UpdateMEBoardStateMessage : UIModelUpdateMessage<EDPMViewModel>
        {
            public override void UpdateUI()
            {
                Model.UpdatePhysicalBoardState();
            }
        }
        #endregion

    }
}
