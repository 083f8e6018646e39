/*
 * Keeps 24 logical and 24 physical PBus rows in step with the frame's resource-acquisition lists
 * and PBus device names. ListReady events and name changes don't refresh directly; they add a
 * prebuilt message to the UIUpdater queue. Each message's UpdateUI later calls back into
 * UpdateResourceAssignment, UpdateLogicalPBuses or UpdatePBusNames. The factory creates each
 * message once, and the same instance is queued every time. Subscribe and Unsubscribe attach and
 * detach the name handlers on every PBus device config, so they are meant to be called in pairs.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Devices;
using Devices.ResourceAcquisition;
using Devices.Shared;
using MMS_Master.Localization;

using SharedEnums;
using UIShared.UIUpdate;
using Devices.CplParameters;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
	public class PBusViewModel : ResourceAssignmentViewModel<PBusLogicalResourceViewModel, PBusPhysicalResourceViewModel>
	{
		public class UIUpdateMessageFactory : UIMessageFactory<PBusViewModel>
		{
			public UpdatePhysicalAssignmentMessage UpdatePhysicalAssignmentMessage { get; private set; }
			public UpdateNamesMessage UpdateNamesMessage { get; private set; }
			public UpdateLogicalMessage UpdateLogicalMessage { get; private set; }
			public UIUpdateMessageFactory(PBusViewModel viewModel)
				: base(viewModel)
			{
				UpdatePhysicalAssignmentMessage = new UpdatePhysicalAssignmentMessage { Model = Owner };
				UpdateLogicalMessage = new UpdateLogicalMessage { Model = Owner };
				UpdateNamesMessage = new UpdateNamesMessage { Model = Owner };
			}
		}

		public class UpdatePhysicalAssignmentMessage : UIModelUpdateMessage<PBusViewModel>
		{
			public override void UpdateUI()
			{
				Model.UpdateResourceAssignment();
			}
		}

		public class UpdateLogicalMessage : UIModelUpdateMessage<PBusViewModel>
		{
			public override void UpdateUI()
			{
				Model.UpdateLogicalPBuses();
			}
		}

		public class UpdateNamesMessage : UIModelUpdateMessage<PBusViewModel>
		{
			public override void UpdateUI()
			{
				Model.UpdatePBusNames();
			}
		}

		private UIUpdateMessageFactory uiUpdateMessageFactory;
		private const int PBusCount = 24;
		/// <summary>
		/// Yields the physical rows lazily, so each enumeration reads the current
		/// PhysicalResources.
		/// </summary>
		public IEnumerable<PBusPhysicalResourceViewModel> PhysicalList
		{
			get
			{
				foreach (PBusPhysicalResourceViewModel resource in PhysicalResources)
				{
					yield return resource;
				}
			}
		}

		public PBusViewModel()
		{
			InitializeViewModel();
			uiUpdateMessageFactory = new UIUpdateMessageFactory(this);
			SystemResources.Frame.ResourceAcquisition.PBusLogicalDevices.ListReady += OnPBusLogicalDevicesListReady;
			SystemResources.Frame.ResourceAcquisition.PBuses.ListReady += OnPBusesListReady;

			// Queues one physical refresh immediately, so the rows fill in without waiting for the
			// first ListReady event.
			OnPBusesListReady(null, null);

			(SystemResources.Frame.SystemConfig.SuiteName as DeviceProperty).PropertyChanged += UpdateSuiteName;
			(SystemResources.Frame.SystemConfigSuite2.SuiteName as DeviceProperty).PropertyChanged += UpdateSuiteName;
			(SystemResources.Frame.SystemConfigSuite3.SuiteName as DeviceProperty).PropertyChanged += UpdateSuiteName;
			(SystemResources.Frame.SystemConfigSuite4.SuiteName as DeviceProperty).PropertyChanged += UpdateSuiteName;
		}

		public void UpdateSuiteName(object sender, EventArgs e)
		{
			for (int i = 0; i < PhysicalResources.Count; ++i)
			{
				String Suite = PhysicalResources[i].SuiteName;
			}
			// Raising PhysicalList makes bindings re-enumerate the physical rows and read their
			// suite names again.
			OnPropertyChanged("PhysicalList");
		}

		/// <summary>
		/// Create the logical and physical PBus view models
		/// </summary>
		private void InitializeViewModel()
		{
			for (int i = 0; i < PBusCount; ++i)
			{
				// Logical rows get one-based indices and the current suite up front. Physical rows
				// stay empty until AssignFrom fills them.
				LogicalResources.Add(new PBusLogicalResourceViewModel() 
				{CurrentSuite = CurrentSuite, LogicalIndex = i + 1});
			}
			for (int i = 0; i < PBusCount; ++i)
			{
				PhysicalResources.Add(new PBusPhysicalResourceViewModel());
			}

		}

		public override void Subscribe()
		{
			foreach (PBusII pBus in SystemResources.Frame.PBus2DeviceConfigs)
			{
				var devName = pBus.DeviceName as INotifyPropertyChanged;
				devName.PropertyChanged += OnNamesPropertyChanged;
			}
		}

		public override void Unsubscribe()
		{
			foreach (PBusII pBus in SystemResources.Frame.PBus2DeviceConfigs)
			{
				var devName = pBus.DeviceName as INotifyPropertyChanged;
				devName.PropertyChanged -= OnNamesPropertyChanged;
			}
		}

		public override void ResetState()
		{
			foreach (PBusII pBus in SystemResources.Frame.PBus2DeviceConfigs)
			{
				pBus.State.ResetState();
			}
		}

		private void OnPBusLogicalDevicesListReady(object sender, EventArgs e)
		{
			UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateLogicalMessage);
		}

		private void OnPBusesListReady(object sender, EventArgs e)
		{
			UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdatePhysicalAssignmentMessage);
		}

		private void OnNamesPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only a change to the "Property" property queues a name refresh; any other property
			// change is ignored.
			if (e.PropertyName.Equals("Property", StringComparison.Ordinal))
			{
				UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateNamesMessage);
			}
		}

		/// <summary>
		/// Update Resource Assignment based on the acquired physical resources list.
		/// </summary>
		public override void UpdateResourceAssignment()
		{
			// Physical rows go first because UpdatePBusNames matches names by PhysicalIndex, which
			// AssignFrom sets.
			UpdatePhysicalPBuses();
			UpdatePBusNames();
			UpdateSelection();
		}

		private void UpdatePhysicalPBuses()
		{
			List<PhysicalResourceAssignmentListItem> physicalPBuses;
			PBusAssignmentList acquisitionList = SystemResources.Frame.ResourceAcquisition.PBuses;
			using (acquisitionList.DataLock.AcquireLock())
			{
				// Copies the list under the data lock so the rows are filled from one consistent
				// snapshot.
				physicalPBuses = acquisitionList.ItemList.ToList();
				System.Diagnostics.Trace.WriteLine(String.Format("Physical PBus Count is {0}", physicalPBuses.Count));

				// Rows are filled by position. Items past the 24th are ignored, and rows past the
				// end of the list keep their earlier values.
				for (int i = 0; i < physicalPBuses.Count && i < PhysicalResources.Count; ++i)
				{
					PhysicalResources[i].AssignFrom(physicalPBuses[i]);
				}
				foreach (PBusLogicalResourceViewModel item in LogicalResources)
				{
					// A logical row matches by both logical device ID and suite. A row with no
					// match has its assignment cleared.
					PhysicalResourceAssignmentListItem newItem = physicalPBuses.Find(
						i => item.LogicalDeviceID == i.LogicalDeviceID && item.CurrentSuite == i.Suite);
					if (newItem != null)
					{
						item.AssignFrom(newItem);
					}
					else
					{
						item.ClearAssignment();
					}
				}
			}
		}

		public void UpdatePBusNames()
		{
			List<PBusPhysicalResourceViewModel> pbusPhysicalResources = PhysicalResources.ToList();
			foreach (var pBus in SystemResources.Frame.PBus2DeviceConfigs)
			{
				if (pBus.DeviceName != null && pBus.DeviceName.Property != null)
				{
					// A config whose ID equals a row's PhysicalIndex names that row, so ID 3 names
					// the row with index 3. Configs with no matching row, or with a null name,
					// leave the rows unchanged.
					var result = pbusPhysicalResources.Find(i => i.PhysicalIndex == pBus.ID);
					if (result != null)
					{
						result.UserDefinedName = pBus.DeviceName.Property as String;
					}
				}
			}
		}

		public void UpdateLogicalPBuses()
		{
			List<DesiredSuiteDeviceListItem> logicalPBuses;

			IDataLock acquisitionList = SystemResources.Frame.ResourceAcquisition.PBusLogicalDevices.DataLock;
			using (acquisitionList.AcquireLock())
			{
				logicalPBuses = SystemResources.Frame.ResourceAcquisition.PBusLogicalDevices.ItemList.ToList();
				System.Diagnostics.Trace.WriteLine(String.Format("Logical PBus Count is {0}", logicalPBuses.Count));

				// Under the lock, logical rows are assigned by position from the snapshot, up to
				// the shorter of the two lists.
				for (int i = 0; i < logicalPBuses.Count && i < LogicalResources.Count; ++i)
				{
					LogicalResources[i].AssignFrom(logicalPBuses[i]);
				}
			}
		}
	}
}
