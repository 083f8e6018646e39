/*
 * Code-behind for a device-enables page, plus two UI update messages that target it. The page
 * binds to the single shared Devices_EnablesVM instance, subscribing it at construction and in
 * Resubscribe and unsubscribing it in CleanUpResources. Click handlers forward to the view model,
 * reading the chosen device from the sender's DataContext or an int index from its Tag. Each
 * message, when run, passes its stored index to the view model. Its GetHashCode mixes that index
 * into the base hash, so messages with different indices hash differently.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using UIShared.UIUpdate;
using UIShared.Utility;
using LogNut;
using MMS_Master.Models.Device;
using MMS_Master.ViewModels.Device;

namespace MMS_Master.Pages.DevicePages
{
	public class UpdateEditorSourcesMessage : UIUpdateMessage<Devices_DeviceEnables>
	{
		private int editorSourceIndex;
		public int EditorSourceIndex
		{
			get { return editorSourceIndex; }
			set { editorSourceIndex = value; }
		}
		public override void UpdateUI()
		{
            TargetControl.ViewModel.UpdateEditorSwitcherSource(EditorSourceIndex);
		}

		/// <summary>
		/// XORs the base hash with the index's hash, which for an int is the value itself, so index
		/// 3 flips the low bits of the base hash by 3.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode() ^ EditorSourceIndex.GetHashCode();
		}
	}


	public class UpdateSelectedEditorSrcIDMessage : UIUpdateMessage<Devices_DeviceEnables>
	{
		private int selectedSrcIDIndex;
		public int SelectedSrcIDIndex
		{
			get { return selectedSrcIDIndex; }
			set { selectedSrcIDIndex = value; }
		}
		public override void UpdateUI()
		{
			TargetControl.ViewModel.UpdateSelectedEditorSrcID(SelectedSrcIDIndex);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode() ^ SelectedSrcIDIndex.GetHashCode();
		}
	}
	/// <summary>
	/// Interaction logic for Devices_DeviceEnables.xaml: which external devices are enabled, their
	/// time code type and editor sources. The shared Devices_EnablesVM holds the lists.
	/// </summary>
	public partial class Devices_DeviceEnables : PageBase
	{
		public Devices_DeviceEnables()
		{
			// Any exception during construction is logged and swallowed, so a failure leaves a
			// partly initialised page instead of throwing to the caller.
			try
			{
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

		/// <summary>
		/// Every page instance reads the same singleton, so list state outlives the page and is
		/// shared by all its instances.
		/// </summary>
		public Devices_EnablesVM ViewModel
		{
			get { return Devices_EnablesVM.Instance; }
		}

		public override void Resubscribe()
		{
			try
			{
				// The view model subscribes before the base class does. If Subscribe throws, the
				// base call is skipped and the error is only logged.
				ViewModel.Subscribe();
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
				// Mirrors Resubscribe: if Unsubscribe throws, the base cleanup does not run.
				ViewModel.Unsubscribe();
				base.CleanUpResources();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		private void OnDeviceClick(object sender, RoutedEventArgs e)
		{
			// The sender's DataContext must be an ExtDeviceModel. Unlike the constructor, the
			// handlers catch nothing, so a bad cast throws out of the click.
			ViewModel.SelectDevice((Devices_EnablesModels.ExtDeviceModel)((FrameworkElement)sender).DataContext);
		}

		private void OnEnableSelectedClick(object sender, RoutedEventArgs e)
		{
			// The second argument is true only in the All handlers and false in the Selected ones.
			// The first is the enabled state to apply.
			ViewModel.SetDevicesEnabled(true, false);
		}

		private void OnDisableSelectedClick(object sender, RoutedEventArgs e)
		{
			ViewModel.SetDevicesEnabled(false, false);
		}

		private void OnEnableAllClick(object sender, RoutedEventArgs e)
		{
			ViewModel.SetDevicesEnabled(true, true);
		}

		private void OnDisableAllClick(object sender, RoutedEventArgs e)
		{
			ViewModel.SetDevicesEnabled(false, true);
		}

		private void OnTimeCodeTypeClick(object sender, RoutedEventArgs e)
		{
			// Tag must hold a boxed int; a string Tag such as one set in XAML without a type fails
			// the unboxing cast.
			ViewModel.SetTimeCodeMode((int)((FrameworkElement)sender).Tag);
		}

		private void OnEditorSourceClick(object sender, RoutedEventArgs e)
		{
			// Calls the same view model method that UpdateSelectedEditorSrcIDMessage calls, but
			// directly on the UI thread.
			ViewModel.UpdateSelectedEditorSrcID((int)((FrameworkElement)sender).Tag);
		}

		private void OnLogicalSourceClick(object sender, RoutedEventArgs e)
		{
			ViewModel.SelectSwitcherSource((int)((FrameworkElement)sender).Tag);
		}
	}
}
