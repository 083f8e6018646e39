using System;

using Devices;
using LogNut;

namespace MMS_Master.Pages.DevicePages
{
	/// <summary>
	/// Interaction logic for Devices_PBusGPIEnables.xaml: the GPI tab of Devices_PBusGPIEnablesTab,
	/// one check box per GPI enable of the frame. Its model is the tab's, handed up to the tab page.
	/// </summary>
	public partial class Devices_PBusGPIEnables : PageBase
	{
		public Devices_PBusGPIEnables()
		{
			try
			{
				PageModel = Devices_PBusGPIEnablesTab_ViewModel.Instance;
				InitializeComponent();
				GPIEnables_List.ItemsSource = SystemResources.Frame.GPIOutEnables;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
	}
}
