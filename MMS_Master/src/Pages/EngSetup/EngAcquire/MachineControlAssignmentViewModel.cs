/*
 * Generic base for machine control assignment pages. Subclasses supply the assignment list, the
 * desired device list, the expected counts and the logical start index. The constructor creates
 * the message factory, fills the entries, subscribes to the assignment list and machine control
 * logical device ready events, and queues an initial refresh. The handlers queue prebuilt messages
 * on UIUpdater, and those messages call UpdateResourceAssignment or UpdateLogicalResources, which
 * read the shared lists under their DataLock.
 */
using System.Collections.Generic;
using System.Linq;
using Devices;
using Devices.ResourceAcquisition;
using LogNut;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public abstract class MachineControlAssignmentViewModel<TLogicalResource, TPhysicalResource> : ResourceAssignmentViewModel<TLogicalResource, TPhysicalResource>
        where TLogicalResource : MachineControlLogicalResourceViewModel, new()
        where TPhysicalResource : MachineControlPhysicalResourceViewModel, new()
    {
        #region Abstract Resource List Properties
        protected abstract MachineControlAssignmentList AssignmentList { get; }
        protected abstract IList<DesiredSuiteDeviceListItem> DesiredList { get; }
        #endregion

        #region Abstract Expected List Count Properties
        protected abstract int ExpectedLogicalCount { get; }
        protected abstract int ExpectedPhysicalCount { get; }
        #endregion

        /// <summary>
        /// Logical entries are numbered from here. A start of 1 with a count of 4 gives 1 to 4, and
        /// a start of 5 gives 5 to 8.
        /// </summary>
        protected abstract int LogicalStartIndex { get; }

        /// <summary>
        /// Runs before the subclass constructor body, so the abstract and virtual members it uses
        /// must not depend on state the subclass sets there.
        /// </summary>
        public MachineControlAssignmentViewModel()
        {
			// Must be set first, because both handlers and the direct call below read it.
			BaseUIMessageFactory = new UIUpdateMessageFactory(this);
            InitializeViewModel();
            AssignmentList.ListReady += OnAssignmentListReady;
            SystemResources.Frame.ResourceAcquisition.MachineControlLogicalDevices.ListReady += OnLogicalListReady;
            OnAssignmentListReady(null, null);
        }

        void InitializeViewModel()
        {
            InitializeLogicalViewModel();
            InitializePhysicalViewModel();
        }

        /// <summary>
        /// Virtual so subclasses can change how entries are built, and each entry takes
        /// CurrentSuite at creation.
        /// </summary>
        protected virtual void InitializeLogicalViewModel()
        {
            for (int i = 0; i < ExpectedLogicalCount; ++i)
            {
                LogicalResources.Add(new TLogicalResource() { CurrentSuite = this.CurrentSuite, LogicalIndex = i + LogicalStartIndex });
            }
        }
        /// <summary>
        /// Physical entries are created with no index, and AssignFrom fills it in later from the
        /// device IDs.
        /// </summary>
        protected virtual void InitializePhysicalViewModel()
        {
            for (int i = 0; i < ExpectedPhysicalCount; ++i)
            {
                this.PhysicalResources.Add(new TPhysicalResource());
            }
        }

        #region LIST_READY FUNCTIONS
        /// <summary>
        /// Protected so subclasses can queue the same message instances.
        /// </summary>
        protected UIUpdateMessageFactory BaseUIMessageFactory { get; private set; }

		/// <summary>
		/// Nested in the generic class, so each closed type argument pair gets its own factory and
		/// message types.
		/// </summary>
		public class UIUpdateMessageFactory : UIMessageFactory<MachineControlAssignmentViewModel<TLogicalResource, TPhysicalResource>>
        {
			public UpdateResourceAssignmentMessage UpdateResourceAssignmentMessage { get; private set; }
			public UpdateLogicalMessage UpdateLogicalMessage { get; private set; }


			public UIUpdateMessageFactory(MachineControlAssignmentViewModel<TLogicalResource, TPhysicalResource> viewModel)
				: base(viewModel)
			{
				UpdateResourceAssignmentMessage = new UpdateResourceAssignmentMessage() { Model = this.Owner };
				UpdateLogicalMessage = new UpdateLogicalMessage() { Model = this.Owner };
			}
		}

        #region UI_UPDATE_MESSAGE
		public class UpdateResourceAssignmentMessage : UIModelUpdateMessage<MachineControlAssignmentViewModel<TLogicalResource, TPhysicalResource>>
        {
            public override void UpdateUI()
            {
                Model.UpdateResourceAssignment();
            }
        }

		public class UpdateLogicalMessage : UIModelUpdateMessage<MachineControlAssignmentViewModel<TLogicalResource, TPhysicalResource>>
        {
            public override void UpdateUI()
            {
                Model.UpdateLogicalResources();
            }
        }
        #endregion

        #endregion

        #region LIST READY
        void OnLogicalListReady(object sender, System.EventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(BaseUIMessageFactory.UpdateLogicalMessage);
        }

        void OnAssignmentListReady(object sender, System.EventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(BaseUIMessageFactory.UpdateResourceAssignmentMessage);
        }
        #endregion

        /// <summary>
        /// Positional pairing that stops at the shorter list, so surplus entries keep their old
        /// values.
        /// </summary>
        void UpdatePhysicalResourceAssignment(IList<PhysicalResourceAssignmentListItem> items)
        {
            for (int i = 0; i < items.Count && i < PhysicalResources.Count; ++i)
            {
                PhysicalResources[i].AssignFrom(items[i]);
            }
        }

        /// <summary>
        /// Matches on logical device ID and suite, taking the first hit. Entries with no match are
        /// cleared.
        /// </summary>
        void UpdateLogicalResourceAssignment(List<PhysicalResourceAssignmentListItem> items)
        {
            foreach (var item in LogicalResources)
            {
                var query = items.Find(i => item.LogicalDeviceID == i.LogicalDeviceID && item.CurrentSuite == i.Suite);
                if (query != null)
                    item.AssignFrom(query);
                else
                    item.ClearAssignment();
            }
        }

        /// <summary>
        /// Both updates run while the lock is held, and UpdateSelection runs after it is released.
        /// </summary>
        public override void UpdateResourceAssignment()
        {
            using (AssignmentList.DataLock.AcquireLock())
            {
                var items = AssignmentList.ItemList.ToList();
                LogManager.LogDebug(string.Format("Physical Resources Count is {0} for {1}"
                    , items.Count, this.GetType().ToString()));
                UpdatePhysicalResourceAssignment(items);

                UpdateLogicalResourceAssignment(items);
            }
            UpdateSelection();
        }

        /// <summary>
        /// Holds the MachineControlLogicalDevices lock while reading DesiredList and pairs its
        /// items with entries by position, stopping at the shorter list.
        /// </summary>
        public virtual void UpdateLogicalResources()
        {
            var dsdList = SystemResources.Frame.ResourceAcquisition.MachineControlLogicalDevices;
            using (dsdList.DataLock.AcquireLock())
            {
                LogManager.LogDebug(string.Format("Logical Resources Count is {0} for {1}"
                    , DesiredList.Count, this.GetType().ToString()));
                for (int i = 0; i < DesiredList.Count && i < LogicalResources.Count; ++i)
                {
                    LogicalResources[i].AssignFrom(DesiredList[i]);
                }
            }
        }
    }
}
