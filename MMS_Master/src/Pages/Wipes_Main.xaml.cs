/*
 * Keeps the wipes page in step with the device without touching the view model directly. Every
 * device change, button click or toggle becomes a message built by the factory and added to the
 * UIUpdater queue, and that message later calls the matching Update method on the shared
 * Wipes_ViewModel. Resubscribe hooks the device properties and queues an initial ME and wipes
 * refresh. CleanUpResources unhooks the same properties, so each Resubscribe should be paired with
 * one CleanUpResources; otherwise every change queues its message once for each hook.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls.Primitives;

using Devices;
using LogNut;
using UIShared.UIUpdate;

namespace MMS_Master.Pages
{
	/// <summary>
	/// Interaction logic for Wipes_Main.xaml: the wipe points of use of the selected ME and the
	/// wipe function shown for the selected one. The shared Wipes_ViewModel holds the state;
	/// device changes reach it through the UIUpdater queue.
	/// </summary>
	public partial class Wipes_Main : PageBase
	{
		/// <summary>
		/// Builds every message this page posts; each message carries this page and one integer
		/// argument.
		/// </summary>
		private WipesUpdateUIMessageFactory _uiUpdateMessageFactory = new WipesUpdateUIMessageFactory();

		public Wipes_Main()
		{
			try
			{
				// ViewModel is the singleton Wipes_ViewModel.Instance, so every Wipes_Main
				// instance gets the same object as PageModel and DataContext.
				PageModel = ViewModel;
				InitializeComponent();
				DataContext = ViewModel;
				Resubscribe();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		public Wipes_ViewModel ViewModel
		{
			get { return Wipes_ViewModel.Instance; }
		}

		public override void Resubscribe()
		{
			try
			{
				Subscribe(true);
				// The refreshes use the selection the shared model already holds, so a page built
				// again shows the same ME and wipe point as before.
				UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateMEMessage(this, ViewModel.SelectedME));
				UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateWipesMessage(this, ViewModel.SelectedWipePOU));
				base.Resubscribe();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		public override void CleanUpResources()
		{
			try
			{
				Subscribe(false);
				base.CleanUpResources();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// ME enable and keyer presence change which wipe points are enabled; the keyers' preset
		/// pattern sources and the transition wipes' sources change their generators.
		/// </summary>
		private void Subscribe(bool subscribe)
		{
			// Every ME is hooked, not only the selected one, so a change on any ME queues a
			// refresh of the selected ME.
			foreach (MixEffectBase me in SystemResources.Frame.ME)
			{
				Hook(me.IsEnabled, OnUpdateME, subscribe);
				Hook(me.Mode, OnUpdateWipes, subscribe);
				foreach (KeyerBase keyer in me.Keyers)
				{
					Hook(keyer.KeyerAvatar, OnUpdateME, subscribe);
					Hook(keyer.PresetPatternSource, OnUpdateWipes, subscribe);
				}
				foreach (Partition partition in me.Partitions)
				{
					foreach (PartitionTransitionWipe wipe in partition.PartitionTransitionWipes)
					{
						Hook(wipe.eWipeTransitionSource, OnUpdateWipes, subscribe);
					}
				}
			}
		}

		/// <summary>
		/// Properties that do not implement INotifyPropertyChanged, or are null, are skipped,
		/// because the cast then gives null.
		/// </summary>
		private static void Hook(IProperty property, PropertyChangedEventHandler handler, bool subscribe)
		{
			INotifyPropertyChanged notifier = property as INotifyPropertyChanged;
			if (notifier == null)
			{
				return;
			}
			if (subscribe)
			{
				notifier.PropertyChanged += handler;
			}
			else
			{
				// A method group converts to a new delegate on each call, but -= removes a
				// delegate with the same target and method, so this undoes the matching +=.
				notifier.PropertyChanged -= handler;
			}
		}

		private void OnUpdateME(object sender, PropertyChangedEventArgs e)
		{
			// The sender is not looked at; whichever ME changed, the selected ME is refreshed.
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateMEMessage(this, ViewModel.SelectedME));
		}

		private void OnUpdateWipes(object sender, PropertyChangedEventArgs e)
		{
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateWipesMessage(this, ViewModel.SelectedWipePOU));
		}

		private void OnWipePOUClick(object sender, RoutedEventArgs e)
		{
			// The button's Tag holds the wipe point index; Convert.ToInt32 turns a Tag of "2" into
			// 2.
			int index = Convert.ToInt32((sender as FrameworkElement).Tag);
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateSelectedWipePOUMessage(this, index));
		}

		private void OnWipeFunctionClick(object sender, RoutedEventArgs e)
		{
			int function = Convert.ToInt32((sender as FrameworkElement).Tag);
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateSelectedWipeFunctionMessage(this, function));
		}

		private void OnSeparateSidesClick(object sender, RoutedEventArgs e)
		{
			bool isChecked = (sender as ToggleButton).IsChecked == true;
			// IsChecked is a nullable bool, so the indeterminate state counts as off;
			// UpdateSeparateSides reads 1 as on and 0 as off.
			UIUpdater.Instance.MessageQueue.Add(_uiUpdateMessageFactory.CreateUpdateSeparateSidesMessage(this, isChecked ? 1 : 0));
		}
	}
}
