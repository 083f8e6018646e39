/*
 * Runs the aux panel IP page. It creates the view model, then listens to the four suite name
 * properties and to six properties of every ExternalIF, so that any change, including one made by
 * this page, refreshes the matching panel row. Four routed commands receive a panel or type model
 * as parameter and open a name keyboard, an IP keypad or a suite chooser, then write the result
 * into the frame's ExternalIF properties. The rows refresh only through the property-change
 * handlers. Dialog Enter and Cancel handlers record confirmation in each dialog's Tag, which the
 * command handlers read after ShowDialog returns. CleanUpResources removes the handlers and
 * Resubscribe adds them again, so calling Resubscribe without a prior cleanup would attach every
 * handler twice.
 */
using UIShared.ViewModel;
using MMS_Master.CustomControls;
using Devices;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace MMS_Master.Pages.EngSetup.EngNodeSetting
{
	/// <summary>
	/// Interaction logic for Eng_AuxIP.xaml
	/// </summary>
	public partial class Eng_AuxIP : PageBase
	{
		/// <summary>
		/// These commands are static and shared, and each handler below expects its row model in
		/// the command parameter.
		/// </summary>
		public static RoutedCommand AuxIPClick = new RoutedCommand("AuxIPClick", typeof(Eng_AuxIP));
		public static RoutedCommand AuxNameClick = new RoutedCommand("AuxNameClick", typeof(Eng_AuxIP));
		public static RoutedCommand AuxTypeClick = new RoutedCommand("AuxTypeClick", typeof(Eng_AuxIP));
		public static RoutedCommand AuxSuiteClick = new RoutedCommand("AuxSuiteClick", typeof(Eng_AuxIP));

		private IP_Numerical_Input ipKeypad;
		private SWR_Keyboard_Input keyboard;
		private EngAuxIP_ViewModel viewModel;

		public Eng_AuxIP()
		{
			// The view model, and with it the panel list, exists before Subscribe attaches
			// handlers that call into it.
			viewModel = new EngAuxIP_ViewModel();
			this.InitializeComponent();
			Subscribe();

			// Setup the keyboard
			keyboard = new SWR_Keyboard_Input();
			// Panel names are limited to 22 characters.
			keyboard.InputLimit = 22;
			keyboard.Enter += new SWR_Keyboard_Input.EnterEventHandler(Keyboard_Enter);
			keyboard.Cancel += new SWR_Keyboard_Input.CancelEventHandler(Keyboard_Cancel);
			keyboard.HeaderMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/PanelName").InnerText;
			// The keyboard and keypad are created once and reused for every row.
			keyboard.Owner = Application.Current.MainWindow;

			// Setup IP keypad
			ipKeypad = new IP_Numerical_Input();
			ipKeypad.Enter += new IP_Numerical_Input.EnterEventHandler(keypad_Enter);
			ipKeypad.Cancel += keypad_Cancel;
			ipKeypad.HeaderMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/IPAddress").InnerText;
			ipKeypad.Owner = Application.Current.MainWindow;
		}

		private void Subscribe()
		{
			// When user selects a different NodeSetting other than NodeAux, by right clicking on any button and select NodeSetting,
			// suite information storage might have changed by remote user interface.
			
			// There is only 4 suites available
			(SystemResources.Frame.SystemConfig.SuiteName as INotifyPropertyChanged).PropertyChanged += this.OnSuiteNamePropertyChanged;
			(SystemResources.Frame.SystemConfigSuite2.SuiteName as INotifyPropertyChanged).PropertyChanged += this.OnSuiteNamePropertyChanged;
			(SystemResources.Frame.SystemConfigSuite3.SuiteName as INotifyPropertyChanged).PropertyChanged += this.OnSuiteNamePropertyChanged;
			(SystemResources.Frame.SystemConfigSuite4.SuiteName as INotifyPropertyChanged).PropertyChanged += this.OnSuiteNamePropertyChanged;

			// Make sure that when remote user interface has changes, pages gets updated properly
			foreach (ExternalIF info in SystemResources.Frame.ExternalIFs)
			{
				(info.RemAuxPanelType as INotifyPropertyChanged).PropertyChanged += this.OnEngAuxPropertyChanged;
				(info.RemAuxPanelNam as INotifyPropertyChanged).PropertyChanged += this.OnEngAuxPropertyChanged;
				(info.RemAuxIPAddr as INotifyPropertyChanged).PropertyChanged += this.OnEngAuxPropertyChanged;
				(info.RemDestinationType as INotifyPropertyChanged).PropertyChanged += this.OnEngAuxPropertyChanged;
				(info.RemAuxPanelOnline as INotifyPropertyChanged).PropertyChanged += this.OnEngAuxPropertyChanged;
				(info.CtrlSurfaceNumber as INotifyPropertyChanged).PropertyChanged += this.OnEngAuxPropertyChanged;
			}
		}

		private void Unsubscribe()
		{
			// There is only 4 suites available
			(SystemResources.Frame.SystemConfig.SuiteName as INotifyPropertyChanged).PropertyChanged -= this.OnSuiteNamePropertyChanged;
			(SystemResources.Frame.SystemConfigSuite2.SuiteName as INotifyPropertyChanged).PropertyChanged -= this.OnSuiteNamePropertyChanged;
			(SystemResources.Frame.SystemConfigSuite3.SuiteName as INotifyPropertyChanged).PropertyChanged -= this.OnSuiteNamePropertyChanged;
			(SystemResources.Frame.SystemConfigSuite4.SuiteName as INotifyPropertyChanged).PropertyChanged -= this.OnSuiteNamePropertyChanged;

			// Make sure that when remote user interface has changes, pages gets updated properly
			foreach (ExternalIF info in SystemResources.Frame.ExternalIFs)
			{
				(info.RemAuxPanelType as INotifyPropertyChanged).PropertyChanged -= this.OnEngAuxPropertyChanged;
				(info.RemAuxPanelNam as INotifyPropertyChanged).PropertyChanged -= this.OnEngAuxPropertyChanged;
				(info.RemAuxIPAddr as INotifyPropertyChanged).PropertyChanged -= this.OnEngAuxPropertyChanged;
				(info.RemDestinationType as INotifyPropertyChanged).PropertyChanged -= this.OnEngAuxPropertyChanged;
				(info.RemAuxPanelOnline as INotifyPropertyChanged).PropertyChanged -= this.OnEngAuxPropertyChanged;
				(info.CtrlSurfaceNumber as INotifyPropertyChanged).PropertyChanged -= this.OnEngAuxPropertyChanged;
			}
		}

		public override void CleanUpResources()
		{
			// After this runs, changes made elsewhere no longer refresh the page until Resubscribe
			// is called.
			Unsubscribe();

			ResetSystemConfigSuite2State();
			ResetSystemConfigSuite3State();
			ResetSystemConfigSuite4State();
			ResetExternalIFState();
			ResetSystemConfigState();
		}

		public override void Resubscribe()
		{
			Subscribe();
		}

		private void OnSuiteNamePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Every row recomputes its suite name, since any number of panels may point at the
			// suite that changed.
			ViewModel.UpdateSuiteName();
		}

		private void OnEngAuxPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// DID is of type MonitorChannel
			IProperty monitorProp = sender as IProperty;

			// Mask the DID to retrieve the address of the node
			int nodeAddress = ((int)monitorProp.DID & 1023) >> 6;
			ViewModel.UpdateAuxPanelNode(nodeAddress);
		}

		private void OnExecuteAuxIPClickCmd(object sender, ExecutedRoutedEventArgs e)
		{
			AuxPanelModel auxPanel = e.Parameter as AuxPanelModel;
			if (auxPanel != null)
			{
				ipKeypad.Input = auxPanel.NodeIP;
				// Cleared first so that closing the keypad without Enter or Cancel counts as not
				// confirmed.
				ipKeypad.Tag = false;
				ipKeypad.ShowDialog();
				// Tag is true only when keypad_Enter accepted the input as empty or as a valid IP.
				if ((bool)ipKeypad.Tag == true)
				{
					// A confirmed empty address means the node is deleted: the whole entry is
					// reset after a Yes, and a No leaves it untouched.
					if (string.IsNullOrEmpty(ipKeypad.Input as string))
					{
						if (DisplayConfirmationMessage())
						{
							auxPanel.Reset();
						}
					}
					else
					{
						// The row shows the new address once the RemAuxIPAddr change notification
						// reaches OnEngAuxPropertyChanged.
						auxPanel.SetIPAddress(ipKeypad.Input as string);
					}
				}
			}
		}

		private void OnExecuteAuxNameClickCmd(object sender, ExecutedRoutedEventArgs e)
		{
			AuxPanelModel auxPanel = e.Parameter as AuxPanelModel;
			if (auxPanel != null)
			{
				keyboard.Input = auxPanel.NodeName;
				// Same confirmation pattern as the IP keypad: Tag becomes true only in
				// Keyboard_Enter.
				keyboard.Tag = false;
				keyboard.ShowDialog();
				if ((bool)keyboard.Tag == true)
				{
					string text = keyboard.Input as string;
					if (string.IsNullOrEmpty(text))
					{
						if (DisplayConfirmationMessage())
						{
							auxPanel.Reset();
						}
					}
					else
					{
						auxPanel.SetNodeName(text);
					}
				}
			}
		}

		private void OnExecuteAuxTypeClickCmd(object sender, ExecutedRoutedEventArgs e)
		{
			AuxTypeModel auxType = e.Parameter as AuxTypeModel;
			if (auxType != null)
			{
				// The radio checks update through the RemDestinationType notification, not here.
				auxType.SetValue();
			}
		}

		private void OnExecuteAuxSuiteClickCmd(object sender, ExecutedRoutedEventArgs e)
		{
			AuxPanelModel auxPanel = e.Parameter as AuxPanelModel;
			if (auxPanel != null)
			{
				ChooseSuiteOrSurface2 dialog = new ChooseSuiteOrSurface2();
				dialog.Owner = Application.Current.MainWindow;
				// The click handler receives only the dialog, so the panel index travels in its
				// Tag.
				dialog.Tag = auxPanel.Index;
				// Each new dialog gets the handler once, and the handler removes it again.
				dialog.DialogBoxClicked += OnSuiteSurfaceSelectionClick;
				dialog.SuiteNumber = auxPanel.SuiteNumber;
				dialog.ShowDialog();
			}
		}

		private void OnSuiteSurfaceSelectionClick(object sender, RoutedEventArgs e)
		{
			ChooseSuiteOrSurface2 dialog = sender as ChooseSuiteOrSurface2;
			dialog.DialogBoxClicked -= OnSuiteSurfaceSelectionClick;
			int index = Convert.ToInt32(dialog.Tag);
			// Writing CtrlSurfaceNumber raises its notification, which updates the row's
			// SuiteNumber and SuiteName.
			SystemResources.Frame.ExternalIFs[index].CtrlSurfaceNumber.Property = dialog.SuiteNumber;
			dialog.Close();
		}

		private void Keyboard_Enter(object sender, object value)
		{
			keyboard.Tag = true;
			// The window is hidden rather than closed, so the same instance can be shown again for
			// the next row.
			keyboard.Visibility = Visibility.Hidden;
		}

		private void Keyboard_Cancel(object sender)
		{
			keyboard.Tag = false;
		}

		private void keypad_Cancel(object sender)
		{
			ipKeypad.Tag = false;
		}

		private void keypad_Enter(object sender, object Value)
		{
			IP_Numerical_Input input = sender as IP_Numerical_Input;

			// The text is read from the keypad's text box, not from the Value argument.
			string text = input.Text_Input.Text;

			// If the input is null or valid
			if (string.IsNullOrEmpty(text) || PageHelper.IsValidIP(text))
			{
				ipKeypad.Tag = true;
				ipKeypad.Visibility = Visibility.Hidden;
			}
			else
			{
				// With Tag false, the command handler writes nothing, so the previous address
				// stays after the warning.
				ipKeypad.Tag = false;
				ipKeypad.Visibility = Visibility.Hidden;

				// Pop up error message if the input is not valid
				DisplayWarningMessage();
			}
		}

		public void DisplayWarningMessage()
		{
			string title = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText;
			string content = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/InvalidIPAddress").InnerText;

			Dialog_Box addDialog = new Dialog_Box(title, content, MessageBoxButton.OK);
			addDialog.Owner = Application.Current.MainWindow;
			// Topmost keeps the message above the main window and any open keypad.
			addDialog.Topmost = true;
			addDialog.MMS_Icon = DialogBoxIcon.Info;
			addDialog.ShowDialog();
		}

		public bool DisplayConfirmationMessage()
		{
			string title = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
			string content = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/EmptyFieldDeleteNode").InnerText;

			Dialog_Box confirmDialog = new Dialog_Box(title, content, MessageBoxButton.YesNo);
			confirmDialog.Owner = Application.Current.MainWindow;
			confirmDialog.Topmost = true;
			confirmDialog.MMS_Icon = DialogBoxIcon.Info;
			confirmDialog.ShowDialog();

			// The dialog leaves its result in Tag as a Windows Forms DialogResult; only Yes
			// returns true.
			return (System.Windows.Forms.DialogResult)confirmDialog.Tag == System.Windows.Forms.DialogResult.Yes;
		}

		public override PageModelBase PageModel
		{
			get { return viewModel; }
			// Assigning any PageModelBase that is not an EngAuxIP_ViewModel throws
			// InvalidCastException.
			protected set { this.viewModel = (EngAuxIP_ViewModel)value; }
		}

		public EngAuxIP_ViewModel ViewModel
		{
			get { return this.viewModel; }
		}
	}
}
