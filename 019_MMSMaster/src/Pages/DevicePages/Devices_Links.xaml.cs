using System;
using LogNut;
using MMS_Master.ViewModels.Device;

namespace MMS_Master.Pages.DevicePages
{
	/// <summary>
	/// Devices links page, on its view model.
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
