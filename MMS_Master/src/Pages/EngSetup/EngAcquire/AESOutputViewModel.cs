/*
 * Keeps the AES output page's logical and physical resource view models in step with the resource
 * acquisition lists and the suite configuration. Change events from those lists only queue a
 * prebuilt message on the shared UIUpdater queue, and each message's UpdateUI later calls
 * UpdateResourceAssignment, UpdateLogicalResources or UpdateSystemModelType. Those methods copy
 * the source list under its data lock, then copy entries into LogicalResources and
 * PhysicalResources. The constructor fills both collections first and must build the message
 * factory before it queues the first refresh.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Devices.CplParameters;
using Devices.ResourceAcquisition;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Utility;
using SharedEnums;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public class AESOutputViewModel : ResourceAssignmentViewModel<AESOutputLogicalResourceViewModel, AESOutputPhysicalResourceViewModel>
    {
        /// <summary>
        /// Creates one message of each kind, bound to this view model, so every later event queues
        /// the same message object again rather than a new one.
        /// </summary>
        public class UIUpdateMessageFactory : UIMessageFactory<AESOutputViewModel>
        {
            public UpdateAESOutputUIMessage UpdateSystemModelTypeMessage { get; private set; }
            public UpdateResourceAssignmentMessage UpdateResourceAssignmentMessage { get; private set; }
            public UpdateLogicalResourceListMessage UpdateLogicalResourceListMessage { get; private set; }
            
            public UIUpdateMessageFactory(AESOutputViewModel viewModel) : base(viewModel)
            {
                // UpdateSystemModelTypeMessage holds the message whose UpdateUI runs
                // UpdateSystemModelType.
                UpdateSystemModelTypeMessage        = new UpdateAESOutputUIMessage()             { Model = Owner};
                UpdateResourceAssignmentMessage     = new UpdateResourceAssignmentMessage()     { Model = Owner };
                UpdateLogicalResourceListMessage    = new UpdateLogicalResourceListMessage()      { Model = Owner };
            }
        }
        public class UpdateResourceAssignmentMessage : UIModelUpdateMessage<AESOutputViewModel>
        {
            public override void UpdateUI()      {   Model.UpdateResourceAssignment();   }
        }
        public class UpdateLogicalResourceListMessage : UIModelUpdateMessage<AESOutputViewModel>
        {
            public override void UpdateUI()      {   Model.UpdateLogicalResources();     }
        }
        public class UpdateAESOutputUIMessage : UIModelUpdateMessage<AESOutputViewModel>
        {
            public override void UpdateUI()      { Model.UpdateSystemModelType();     }
        }



        private UIUpdateMessageFactory uiUpdateMessageFactory;
        /// <summary>
        /// Stays 0 unless IsSlapshot is true, and InitializeViewModel then creates no resources.
        /// </summary>
        private int AESOutputCount = 0;

        public bool IsExtraOn
        {
            // Reads the window model's flag on every get; no change notification is raised for it
            // here.
            get { return MMS_Window_Model.GetInstance().IsExtrasOn; }
        }

        /// <summary>
        /// Enumerates PhysicalResources afresh on each read, so raising PropertyChanged for
        /// "PhysicalList" makes bindings pick up the current entries.
        /// </summary>
        public IEnumerable<AESOutputPhysicalResourceViewModel> PhysicalList
        {
            get
            {
                foreach (var physicalResource in PhysicalResources)
                {
                    yield return physicalResource;
                }
            }
        }

        #region Constructor
        public AESOutputViewModel() 
        {
            InitializeViewModel();
            // This must come before the OnAssignmentListReady call below, because that handler
            // reads uiUpdateMessageFactory.
            uiUpdateMessageFactory = new UIUpdateMessageFactory(this);

            (SystemResources.Frame.ResourceAcquisition.AESOutputResources)      .ListReady +=  OnAssignmentListReady ;
            (SystemResources.Frame.ResourceAcquisition.AESOutputLogicalDevices).ListReady +=  OnLogicalListReady;
            // Calling the handler directly queues an initial assignment refresh, so assignments
            // that existed before subscribing are shown too.
            OnAssignmentListReady(null, null);

            //Update all PhysicalResources names when a Suite Name has changed.
            (SystemResources.Frame.SystemConfig.SuiteName as DeviceProperty).PropertyChanged += UpdateSuiteName;
            (SystemResources.Frame.SystemConfigSuite2.SuiteName as DeviceProperty).PropertyChanged += UpdateSuiteName;
            (SystemResources.Frame.SystemConfigSuite3.SuiteName as DeviceProperty).PropertyChanged += UpdateSuiteName;
            (SystemResources.Frame.SystemConfigSuite4.SuiteName as DeviceProperty).PropertyChanged += UpdateSuiteName;
        }


        /// <summary>
        /// Handles a change to any of the four suite name properties by notifying bindings that
        /// PhysicalList should be read again.
        /// </summary>
        public void UpdateSuiteName(object sender, System.EventArgs e)
        {
            string physicalResourceType;
            for(int i = 0; i < PhysicalResources.Count; i++)
            {                                 
                physicalResourceType = PhysicalResources[i].SuiteName;
            }

            OnPropertyChanged("PhysicalList");
        }
        #endregion

        #region Model properties

        public Visibility IsSlapshotForAES
        {
            get
            {
                bool showAES = false;
                // showAES starts as false and stays false unless GetConfig sets it.
                Commons.GetConfig("DisplayAESOutput", ref showAES);

                // Hidden, unlike Collapsed, keeps the element's layout space.
                return showAES? Visibility.Visible : Visibility.Hidden;
            }
        }

        #endregion

        #region ViewModel Initialization

        private void InitializeViewModel()
        {
            // With IsSlapshot one logical/physical pair is created; otherwise none.
            if (IsSlapshot)
            {                  
                AESOutputCount = 1;
            }
            
            for (int i = 0; i < AESOutputCount; i++)
            {
                // Indices are one-based, and each logical entry takes the CurrentSuite value at
                // the time of creation.
                LogicalResources.Add(new AESOutputLogicalResourceViewModel{ CurrentSuite = CurrentSuite, LogicalIndex = i + 1});
                PhysicalResources.Add(new AESOutputPhysicalResourceViewModel{ PhysicalIndex = i+1});
            }                  
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Only queues a message; the actual refresh happens when the queued message's UpdateUI
        /// runs.
        /// </summary>
        private void OnAssignmentListReady(object sender, System.EventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateResourceAssignmentMessage);
        }

        public void OnLogicalListReady(object sender, System.EventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateLogicalResourceListMessage);
        }

        public override void OnSystemTypeChanged()
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateSystemModelTypeMessage);
        }

        #endregion

        #region UIUpdate
        /// <summary>
        /// Pairs entries by position only, and surplus items on either side are skipped; for
        /// example, 3 items and 1 physical resource assign only items[0].
        /// </summary>
        private void UpdatePhysicalResourceAssignment(List<PhysicalResourceAssignmentListItem> items)
        {
            //Only assume correspondence in index
            for (int i = 0; i < items.Count && i < PhysicalResources.Count; i++)
            {
                PhysicalResources[i].AssignFrom(items[i]);
            }
        }


        /// <summary>
        /// Update Selection display property of aesoutput resources
        /// </summary>
        public override void UpdateSelection()
        {
            // The base update runs first, and the enabled state of the physical entries is then
            // set on top of it.
            base.UpdateSelection();

            // Enable Physical Resources when its corresponding logical device is selected
            bool _isEnabled = false;
            var selectedLogicalDevice = SelectionManager.SelectedLogicalResource;

            if (IsSelected)
            {
                _isEnabled = true;
            }
            else
            {
                _isEnabled = false;
            }

            foreach (AESOutputPhysicalResourceViewModel physical in PhysicalResources)
            {
                // A physical entry is enabled only when this view is selected, a logical resource
                // is selected, and that resource's LogicalName contains "AES" (a case-sensitive
                // match).
                if (_isEnabled && selectedLogicalDevice != null && selectedLogicalDevice.LogicalName.Contains("AES"))
                {
                    physical.IsEnabled = true;
                }
                else
                {
                    physical.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Matches each logical entry to the first item with the same LogicalDeviceID and suite,
        /// and clears the assignment of any entry that has no match.
        /// </summary>
        private void UpdateLogicalResourceAssignment(List<PhysicalResourceAssignmentListItem> items)
        {
            foreach (var logical in LogicalResources)
            {
                var physicalItem = items.ToList().Find(i => (logical.LogicalDeviceID == i.LogicalDeviceID) && (logical.CurrentSuite == i.Suite));
                if (physicalItem != null)
                {
                    logical.AssignFrom(physicalItem);
                }
                else
                {
                    logical.ClearAssignment();
                }
            }
        }

        public override void UpdateResourceAssignment()
        {
            List<PhysicalResourceAssignmentListItem> items;
            using (SystemResources.Frame.ResourceAcquisition.AESOutputResources.DataLock.AcquireLock())
            {
                // The list is copied inside the lock, so the updates below work on a snapshot and
                // do not hold the lock.
                items = SystemResources.Frame.ResourceAcquisition.AESOutputResources.ItemList.ToList();
            }
            // Physical entries are updated, then logical entries, then selection, so the enabled
            // states are computed from the new assignments.
            UpdatePhysicalResourceAssignment(items);
            UpdateLogicalResourceAssignment(items);

            UpdateSelection();
        }

        public void UpdateLogicalResources()
        {
            List<DesiredSuiteDeviceListItem> items;
            using (SystemResources.Frame.ResourceAcquisition.AESOutputLogicalDevices.DataLock.AcquireLock())
            {
                items = SystemResources.Frame.ResourceAcquisition.AESOutputLogicalDevices.ItemList.ToList();
            }

            //Ugly, only relies on the fact that logical and physical resources are in one-to-one corresspondence
            for (int i = 0; i < items.Count && i < LogicalResources.Count; i++)
            {
                LogicalResources[i].AssignFrom(items[i]);
            }
        }

        public void UpdateSystemModelType()
        {
            // Queues the assignment refresh instead of running it, so the names below are updated
            // right away and the assignments are updated later from the queue.
            OnAssignmentListReady(null, null);
            PhysicalResources.ToList().ForEach(a=>a.UpdateResourceName());
            LogicalResources.ToList().ForEach(a => a.UpdateResourceName());
        }

        #endregion
    }
}
