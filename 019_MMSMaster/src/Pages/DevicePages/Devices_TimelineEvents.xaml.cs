using System;
using LogNut;
using MMS_Master.ViewModels.Device;

namespace MMS_Master.Pages.DevicePages
{
	/// <summary>
	/// Devices timeline events page, on its view model.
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
	}
}
