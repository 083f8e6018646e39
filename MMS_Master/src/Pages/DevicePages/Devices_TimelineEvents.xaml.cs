using System;
using System.Windows;
using Devices;
using LogNut;
using MMS_Master.ViewModels.Device;

namespace MMS_Master.Pages.DevicePages
{
	/// <summary>
	/// Devices timeline events page, on its view model: the timeline events of each external device.
	/// </summary>
	public partial class Devices_TimelineEvents : PageBase
	{
		public Devices_TimelineEvents()
		{
			try
			{
				InitializeComponent();
				PageModel = new Devices_TimelineEventsVM();
				DataContext = PageModel;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Clears the events of the row's device.
		/// </summary>
		private void OnClearEventsClick(object sender, RoutedEventArgs e)
		{
			try
			{
				((ExternalDevice)((FrameworkElement)sender).DataContext).Extra.ClearAllEvents();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		private void OnClearAllEventsClick(object sender, RoutedEventArgs e)
		{
			try
			{
				foreach (ExternalDevice device in SystemResources.Frame.ExternalDevices)
				{
					device.Extra.ClearAllEvents();
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
	}
}
