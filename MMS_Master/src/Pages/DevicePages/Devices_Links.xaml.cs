using System;
using LogNut;
using MMS_Master.ViewModels.Device;

namespace MMS_Master.Pages.DevicePages
{
	/// <summary>
	/// Devices links page: the link/gang devices of its view model, each with select, link and
	/// enable buttons bound to the view model's commands.
	/// </summary>
	public partial class Devices_Links : PageBase
	{
		public Devices_Links()
		{
			try
			{
				InitializeComponent();
				PageModel = new Devices_LinksVM();
				DataContext = PageModel;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
	}
}
