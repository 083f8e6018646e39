/*
 * Lets the user pick an ME, set its mode, and toggle each keyer's secondary assignment, its
 * presence in the primary or secondary partition, and its bit in the keyer masks of program
 * outputs A to D. Clicks write directly to the frame's device properties. The page subscribes to
 * those properties, and on each change it queues a factory-built message on UIUpdater's queue.
 * Resubscribe attaches every handler and primes the shared MEMode_ViewModel, and CleanUpResources
 * detaches the same handlers, so the two must stay paired.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Devices;
using LogNut;
using SharedEnums;
using UIShared.UIUpdate;

namespace MMS_Master.Pages
{
	/// <summary>
	/// Interaction logic for ME_Mode.xaml: the mode of each ME (normal, program cut/fade, split),
	/// the secondary assignment and visibility of its keyers and the keyers of each program output.
	/// Device changes reach the shared MEMode_ViewModel through the UIUpdater queue.
	/// </summary>
	public partial class ME_Mode : PageBase
	{
		#region Properties
		private MEModeUpdateUIMessageFactory _uiUpdateMessageFactory = new MEModeUpdateUIMessageFactory();

		/// <summary>
		/// Kept in fields so CleanUpResources removes the same delegate instances that Resubscribe
		/// added.
		/// </summary>
		private EventHandler resourceAllocationHandler;
		private EventHandler softwareOptionsHandler;

		public MEMode_ViewModel ViewModel
		{
			get { return MEMode_ViewModel.Instance; }
		}
		#endregion

		#region Constructor
		public ME_Mode()
		{
			// ViewModel is the shared singleton, so every ME_Mode instance binds to the same
			// state.
			PageModel = ViewModel;
			InitializeComponent();
			DataContext = ViewModel;
			this.Resubscribe();
		}
		#endregion

		#region Virtual Function Override
		public override void Resubscribe()
		{
			this.SubscribeToMEProperties();
			this.SubscribeToKeyerProperties();
			resourceAllocationHandler = new EventHandler(OnResourceAllocationListReady);
			SubscribeToResourceAllocation(resourceAllocationHandler);
			softwareOptionsHandler = new EventHandler(OnSoftwareOptionsListReady);
			SystemResources.Frame.ListCollection.SoftwareOptions.ListReady += softwareOptionsHandler;

			// Primes the view model from the current device state, because the subscriptions only
			// report later changes. It passes the same 0 that OnUpdateME passes.
			this.ViewModel.UpdateME(0);
			this.ViewModel.UpdateSelectedME(ViewModel.SelectedME);
			this.ViewModel.UpdateMode(ViewModel.SelectedME);
			this.ViewModel.UpdateFlexiKeyDoubleTake();
			base.Resubscribe();
		}

		public override void CleanUpResources()
		{
			this.UnSubscribeFromMEProperties();
			this.UnSubscribeFromKeyerProperties();
			UnsubscribeFromResourceAllocation(resourceAllocationHandler);
			SystemResources.Frame.ListCollection.SoftwareOptions.ListReady -= softwareOptionsHandler;
			base.CleanUpResources();
		}
		#endregion

		#region Button handlers
		private void OnMEButtonClick(object sender, RoutedEventArgs e)
		{
			try
			{
				// The Tag carries the ME index. A null Tag converts to 0, and a non-numeric string
				// throws and is logged below.
				int meIndex = Convert.ToInt32((sender as FrameworkElement).Tag);
				ViewModel.SelectedME = meIndex;
				// The selection is stored first, so handlers that read SelectedME already see the
				// new ME. The queued message also carries the index explicitly.
				UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateSelectedMEMessage(this, meIndex));
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		private void OnModeButtonClick(object sender, RoutedEventArgs e)
		{
			try
			{
				int mode = Convert.ToInt32((sender as FrameworkElement).Tag);
				// Only the device property is written here. The page catches up through
				// OnUpdateMode when Mode raises PropertyChanged.
				SystemResources.Frame.ME[ViewModel.SelectedME].Mode.Property = mode;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// A key button of one of the key rows: the row it sits in decides what the click sets on
		/// the selected ME's keyer.
		/// </summary>
		private void OnKeyButtonClick(object sender, RoutedEventArgs e)
		{
			try
			{
				ToggleButton button = sender as ToggleButton;
				int keyIndex = Convert.ToInt32(button.Tag);
				// IsChecked is a bool?, so the indeterminate null state counts as unchecked.
				bool isChecked = button.IsChecked == true;
				MixEffectBase me = SystemResources.Frame.ME[ViewModel.SelectedME];
				// A key index past this ME's keyers is ignored instead of throwing on
				// Keyers[keyIndex].
				if (keyIndex >= me.Keyers.Count)
				{
					return;
				}
				// Buttons in every row share this handler, so the enclosing list decides which
				// setting the click changes.
				ItemsControl row = FindRow(button);

				if (row == SecAssignList)
				{
					// Checked moves the keyer to the secondary partition, and unchecked returns it
					// to primary.
					me.Keyers[keyIndex].LevelAssign.Property = (int)(isChecked ? eMEPartitionType.Secondary : eMEPartitionType.Primary);
				}
				else if (row == PriKeyerList)
				{
					// In the primary row, unchecked leaves the keyer on primary only and checked
					// puts it on both. The secondary row below mirrors this.
					me.Keyers[keyIndex].SplitAssign.Property = (int)(isChecked ? eMEPartitionType.Both : eMEPartitionType.Primary);
				}
				else if (row == SecKeyerList)
				{
					me.Keyers[keyIndex].SplitAssign.Property = (int)(isChecked ? eMEPartitionType.Both : eMEPartitionType.Secondary);
				}
				else if (row == PgmOutAList)
				{
					// Program output rows pass their output index, 0 to 3 for A to D.
					SetPgmOutKey(0, keyIndex, isChecked);
				}
				else if (row == PgmOutBList)
				{
					SetPgmOutKey(1, keyIndex, isChecked);
				}
				else if (row == PgmOutCList)
				{
					SetPgmOutKey(2, keyIndex, isChecked);
				}
				else if (row == PgmOutDList)
				{
					SetPgmOutKey(3, keyIndex, isChecked);
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// The key row (ItemsControl) that holds the button.
		/// </summary>
		private static ItemsControl FindRow(DependencyObject element)
		{
			DependencyObject parent = element;
			// Walks up the visual tree, checking the button itself first. It returns null if no
			// ItemsControl encloses it, and null matches no row.
			while (parent != null && !(parent is ItemsControl))
			{
				parent = System.Windows.Media.VisualTreeHelper.GetParent(parent);
			}
			return parent as ItemsControl;
		}

		/// <summary>
		/// Sets or clears the key's bit in the keyer mask of program output A..D (0..3): the ME's
		/// outputs in program cut/fade mode, the partitions' two outputs each in split mode.
		/// </summary>
		private void SetPgmOutKey(int output, int keyIndex, bool isChecked)
		{
			MixEffectBase me = SystemResources.Frame.ME[ViewModel.SelectedME];
			IProperty enable = null;
			// Only modes 1 and 3 have keyer masks here. In any other mode enable stays null and
			// the click is dropped.
			if (ViewModel.SelectedMode == 1)
			{
				enable = me.PGMOutputs[output].Enable;
			}
			else if (ViewModel.SelectedMode == 3)
			{
				// For example, output 3 (D) maps to partition 1, output 1, and output 2 (C) maps
				// to partition 1, output 0.
				enable = me.Partitions[output / 2].PGMOutputs[output % 2].Enable;
			}
			if (enable == null)
			{
				return;
			}
			// An unset mask reads as 0, so the first check starts from no keys.
			int mask = enable.Property != null ? Convert.ToInt32(enable.Property) : 0;
			// For example, mask 5 (keys 0 and 2) with key 1 checked gives 7, and then unchecking
			// key 2 from 7 gives 3.
			mask = isChecked ? (mask | (1 << keyIndex)) : (mask & ~(1 << keyIndex));
			enable.Property = mask;
		}
		#endregion

		#region Signal Subscriptions
		private void SubscribeToMEProperties()
		{
			// Every ME is subscribed, not only the selected one, so a change on any ME queues an
			// update. The handlers still pass ViewModel.SelectedME.
			for (int i = 0; i < SystemResources.Frame.ME.Count; ++i)
			{
				MixEffectBase me = SystemResources.Frame.ME[i];
				(me.IsEnabled as INotifyPropertyChanged).PropertyChanged += OnUpdateME;
				(me.MEAvatar as INotifyPropertyChanged).PropertyChanged += OnUpdateME;
				(me.Mode as INotifyPropertyChanged).PropertyChanged += OnUpdateMode;
				foreach (PGMOutput output in me.PGMOutputs)
				{
					(output.Enable as INotifyPropertyChanged).PropertyChanged += OnUpdatePgmOut;
				}
				foreach (Partition partition in me.Partitions)
				{
					(partition.IsLayered as INotifyPropertyChanged).PropertyChanged += OnUpdateLayered;
					foreach (PGMOutput output in partition.PGMOutputs)
					{
						(output.Enable as INotifyPropertyChanged).PropertyChanged += OnUpdatePgmOut;
					}
				}
			}
		}

		/// <summary>
		/// Must detach exactly what SubscribeToMEProperties attached, walking the same collections,
		/// or the handlers stay attached to the device objects.
		/// </summary>
		private void UnSubscribeFromMEProperties()
		{
			for (int i = 0; i < SystemResources.Frame.ME.Count; ++i)
			{
				MixEffectBase me = SystemResources.Frame.ME[i];
				(me.IsEnabled as INotifyPropertyChanged).PropertyChanged -= OnUpdateME;
				(me.MEAvatar as INotifyPropertyChanged).PropertyChanged -= OnUpdateME;
				(me.Mode as INotifyPropertyChanged).PropertyChanged -= OnUpdateMode;
				foreach (PGMOutput output in me.PGMOutputs)
				{
					(output.Enable as INotifyPropertyChanged).PropertyChanged -= OnUpdatePgmOut;
				}
				foreach (Partition partition in me.Partitions)
				{
					(partition.IsLayered as INotifyPropertyChanged).PropertyChanged -= OnUpdateLayered;
					foreach (PGMOutput output in partition.PGMOutputs)
					{
						(output.Enable as INotifyPropertyChanged).PropertyChanged -= OnUpdatePgmOut;
					}
				}
			}
		}

		/// <summary>
		/// Keyer avatars share OnUpdateME with the ME's enable and avatar properties, and each
		/// keyer's two assignments get their own handlers.
		/// </summary>
		private void SubscribeToKeyerProperties()
		{
			foreach (MixEffectBase me in SystemResources.Frame.ME)
			{
				foreach (KeyerBase keyer in me.Keyers)
				{
					(keyer.LevelAssign as INotifyPropertyChanged).PropertyChanged += OnUpdateSecAssign;
					(keyer.SplitAssign as INotifyPropertyChanged).PropertyChanged += OnUpdateKeyerVisible;
					(keyer.KeyerAvatar as INotifyPropertyChanged).PropertyChanged += OnUpdateME;
				}
			}
		}

		private void UnSubscribeFromKeyerProperties()
		{
			foreach (MixEffectBase me in SystemResources.Frame.ME)
			{
				foreach (KeyerBase keyer in me.Keyers)
				{
					(keyer.LevelAssign as INotifyPropertyChanged).PropertyChanged -= OnUpdateSecAssign;
					(keyer.SplitAssign as INotifyPropertyChanged).PropertyChanged -= OnUpdateKeyerVisible;
					(keyer.KeyerAvatar as INotifyPropertyChanged).PropertyChanged -= OnUpdateME;
				}
			}
		}
		#endregion

		#region Signal handlers
		private void OnUpdateME(object sender, PropertyChangedEventArgs e)
		{
			// Always queues with 0, whichever ME or keyer raised the change.
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateMEMessage(this, 0));
		}

		private void OnUpdateMode(object sender, PropertyChangedEventArgs e)
		{
			// The sender's ME is not used, so the update targets whichever ME is currently
			// selected.
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateModeMessage(this, ViewModel.SelectedME));
		}

		private void OnUpdateLayered(object sender, PropertyChangedEventArgs e)
		{
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateLayeredMessage(this, ViewModel.SelectedME));
		}

		private void OnUpdateSecAssign(object sender, PropertyChangedEventArgs e)
		{
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateSecAssignMessage(this, ViewModel.SelectedME));
		}

		private void OnUpdateKeyerVisible(object sender, PropertyChangedEventArgs e)
		{
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdatePriSecKeyerVisibleMessage(this, ViewModel.SelectedME));
		}

		private void OnUpdatePgmOut(object sender, PropertyChangedEventArgs e)
		{
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdatePgmOutputMessage(this, ViewModel.SelectedME));
		}

		private void OnResourceAllocationListReady(object sender, EventArgs e)
		{
			// A ready resource allocation list queues the mode-enabled update for the selected ME.
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateModeEnabledMessage(this, ViewModel.SelectedME));
		}

		private void OnSoftwareOptionsListReady(object sender, EventArgs e)
		{
			// This message takes no ME index, unlike the other updates.
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateFlexiKeyDoubleTakeMessage(this));
		}
		#endregion
	}
}
