using System;

using LogNut;
using MMS_Master.ViewModels.Device;

namespace MMS_Master.Pages.DevicePages
{
	/// <summary>
	/// Interaction logic for Devices_Control_Tab3.xaml: tab 2 of the device control page (Devices_Control_Base).
	/// The shared Devices_ControlVM holds the devices and does the work.
	/// </summary>
	public partial class Devices_Control_Tab3 : PageBase
	{
		public Devices_Control_Tab3()
		{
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

		public Devices_ControlVM ViewModel
		{
			get { return Devices_ControlVM.Instance; }
		}

		public override void Resubscribe()
		{
			try
			{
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
				ViewModel.Unsubscribe();
				base.CleanUpResources();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
	}
}
