/*
 * Builds the page's clip store setup model over the shared ClipStore. The model is refreshed on
 * load, on each connection change of the clip store, on Read from Clip Store and on Resubscribe.
 * Channel edits arrive as routed commands: the parameter is the channel model, and the Tag of the
 * source button names the setting. Numeric values go through one reusable keypad dialog. The
 * handler on ClipStore.Instance's connection event is removed in CleanUpResources and added again
 * in Resubscribe, so those two calls must alternate or the handler is added twice.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Devices;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Models.EngSetup;

namespace MMS_Master.Pages.EngSetup
{
	/// <summary>
	/// Engineering clip store setup page: the settings of each clip store channel, on the clip
	/// store setup model; edits go into the clip store configuration, which Send to Clip Store
	/// hands to the clip store.
	/// </summary>
	public partial class Eng_ClipStoreSetup : PageBase
	{
		private EngClipStoreSetupModel model;
		private SWR_Num_Input keypad;

		public Eng_ClipStoreSetup()
		{
			try
			{
				InitializeComponent();
				model = new EngClipStoreSetupModel(ClipStore.Instance);
				DataContext = model;
				// This handler on a shared instance keeps the page reachable until
				// CleanUpResources removes it.
				ClipStore.Instance.IsConnectedChangedEvent += OnClipStoreConnectedChanged;
				model.Update();

				keypad = new SWR_Num_Input();
				keypad.Enter += new SWR_Num_Input.EnterEventHandler(Keypad_Enter);
				keypad.Cancel += new SWR_Num_Input.CancelEventHandler(Keypad_Cancel);
				// The keypad allows the whole int range, so it clamps nothing and the channel
				// setters are left to judge the value.
				keypad.KnobMin = int.MinValue;
				keypad.KnobMax = int.MaxValue;
				// The keypad is built once and reused for every value edit.
				keypad.Owner = Application.Current.MainWindow;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		private void OnClipStoreConnectedChanged(bool status)
		{
			// BeginInvoke queues the refresh on the page's dispatcher instead of running it on the
			// event's thread. The status argument is not used.
			Dispatcher.BeginInvoke((Action)model.Update);
		}

		private void OnChannelValueCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			ClipStoreChannelModel channel = e.Parameter as ClipStoreChannelModel;
			FrameworkElement button = e.OriginalSource as FrameworkElement;
			if (channel == null || button == null)
				return;
			string value = button.Tag as string;
			keypad.HeaderMsg = value;
			keypad.Input = (button as MMS_Button).Content;
			// Tag serves as the dialog result. It stays false unless Keypad_Enter sets it true, so
			// closing the keypad any other way counts as a cancel.
			keypad.Tag = false;
			keypad.ShowDialog();
			int number;
			// A cancel or text that is not an integer, such as "12a", returns here and changes
			// nothing.
			if (!(bool)keypad.Tag || !int.TryParse(Convert.ToString(keypad.Input), out number))
				return;
			try
			{
				// A Tag that is not one of these four names changes nothing.
				switch (value)
				{
					case "VitcLine1": channel.SetVitcLine1(number); break;
					case "VitcLine2": channel.SetVitcLine2(number); break;
					case "LineOffset": channel.SetLineOffset(number); break;
					case "SampleOffset": channel.SetSampleOffset(number); break;
				}
			}
			catch (Exception ex)
			{
				// No configuration is loaded until the clip store has been connected.
				LogManager.LogException(ex);
			}
		}

		private void OnChannelModeCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			ClipStoreChannelModel channel = e.Parameter as ClipStoreChannelModel;
			FrameworkElement button = e.OriginalSource as FrameworkElement;
			if (channel == null || button == null)
				return;
			string mode = button.Tag as string;
			StillMode stillMode;
			AspectRatioConvMode aspectMode;
			try
			{
				// The Tag is tried as a StillMode first and then as an AspectRatioConvMode. A name
				// valid in both goes only to still mode, and a name valid in neither is ignored.
				if (Enum.TryParse(mode, out stillMode))
					channel.SetStillMode(stillMode);
				else if (Enum.TryParse(mode, out aspectMode))
					channel.SetAspectRatioConvMode(aspectMode);
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		private void OnTestModeCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			ClipStoreChannelModel channel = e.Parameter as ClipStoreChannelModel;
			try
			{
				if (channel != null)
				{
					// The button toggles: it sends the opposite of the channel's current TestMode.
					channel.SetTestMode(!channel.TestMode);
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		private void OnReadFromClipStoreClick(object sender, RoutedEventArgs e)
		{
			model.Update();
		}

		/// <summary>
		/// The clip store restarts to apply the configuration, which ejects its clips, so the
		/// operator confirms first.
		/// </summary>
		private void OnSendToClipStoreClick(object sender, RoutedEventArgs e)
		{
			string caution = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Caution").InnerText;
			// SendToClipStore runs only if the caution is accepted, because of the short-circuit
			// "&&". The information box appears only when that send returns false.
			if (ShowMessage(caution, Properties.Resources.ENGSETUP_CLIPSTORECONFIG_CLIPSWILLBEEJECTED, MessageBoxButton.OKCancel, DialogBoxIcon.Caution)
				&& !model.SendToClipStore())
			{
				string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText;
				ShowMessage(title, Properties.Resources.ENGSETUP_CLIPSTORECONFIG_INVALIDCONFIGXML, MessageBoxButton.OK, DialogBoxIcon.Info);
			}
		}

		private bool ShowMessage(string title, string message, MessageBoxButton buttons, DialogBoxIcon icon)
		{
			Dialog_Box dialog = new Dialog_Box(title, message, buttons);
			dialog.Owner = Application.Current.MainWindow;
			dialog.Topmost = true;
			dialog.MMS_Icon = icon;
			dialog.ShowDialog();
			// With an OK-only box the result is ignored by the caller.
			return dialog.IsAccepted;
		}

		private void Keypad_Enter(object sender, object value)
		{
			// Input keeps the entered value, which OnChannelValueCommandExecuted reads back after
			// ShowDialog returns.
			keypad.Input = value;
			keypad.Tag = true;
			keypad.Visibility = Visibility.Collapsed;
		}

		private void Keypad_Cancel(object sender)
		{
			keypad.Tag = false;
			keypad.Visibility = Visibility.Collapsed;
		}

		public override void CleanUpResources()
		{
			// The handler is removed here, which lets the page be released.
			ClipStore.Instance.IsConnectedChangedEvent -= OnClipStoreConnectedChanged;
			base.CleanUpResources();
		}

		public override void Resubscribe()
		{
			ClipStore.Instance.IsConnectedChangedEvent += OnClipStoreConnectedChanged;
			// Refreshing right after resubscribing picks up any connection change missed while the
			// page was unsubscribed.
			model.Update();
			base.Resubscribe();
		}
	}
}
