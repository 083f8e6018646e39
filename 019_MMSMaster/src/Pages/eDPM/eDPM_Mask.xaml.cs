using System;
using LogNut;

namespace MMS_Master.Pages.eDPM
{
	/// <summary>
	/// eDPM keyer mask page, on the eDPM keyer model that the keyer base page sets.
	/// </summary>
	public partial class eDPM_Mask : eDPMKeyerBasePage
	{
		public eDPM_Mask()
		{
			try
			{
				InitializeComponent();
				DataContext = PageModel;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
	}
}
