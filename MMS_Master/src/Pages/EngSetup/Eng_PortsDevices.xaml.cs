using System;
using System.Windows;
using System.Windows.Input;
using Devices;
using LogNut;

namespace MMS_Master.Pages.EngSetup
{
	/// <summary>
	/// Engineering ports and devices page: the frame's P-Bus devices, GPI outputs, external
	/// devices, Ethernet tally clients and editors, one tab each (PortsDevicesTabs). Names are
	/// changed through the keyboard.
	/// </summary>
	public partial class Eng_PortsDevices : PageBase
	{
		private SWR_Keyboard_Input keyboard;

		public Eng_PortsDevices()
		{
			try
			{
				InitializeComponent();
				keyboard = new SWR_Keyboard_Input();
				keyboard.Enter += new SWR_Keyboard_Input.EnterEventHandler(Keyboard_Enter);
				keyboard.Cancel += new SWR_Keyboard_Input.CancelEventHandler(Keyboard_Cancel);
				keyboard.HeaderMsg = Properties.Resources.ENGSETUP_PORTSDEVICES_DEVICENAME;
				keyboard.Owner = Application.Current.MainWindow;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		private void OnNameCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			IProperty name = e.Parameter as IProperty;
			if (name != null)
			{
				keyboard.Input = name.Property;
				// Leaving the keyboard without Enter counts as a cancel.
				keyboard.Tag = false;
				keyboard.ShowDialog();
				if ((bool)keyboard.Tag)
				{
					name.Property = keyboard.Input.ToString();
				}
			}
		}

		private void Keyboard_Enter(object sender, object value)
		{
			keyboard.Tag = true;
			keyboard.Visibility = Visibility.Collapsed;
		}

		private void Keyboard_Cancel(object sender)
		{
			keyboard.Tag = false;
		}
	}
}
