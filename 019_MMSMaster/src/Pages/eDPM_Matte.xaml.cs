using System;
using LogNut;

namespace MMS_Master.Pages
{
	/// <summary>
	/// eDPM mattes page, on the eDPM matte model.
	/// </summary>
	public partial class eDPM_Matte : PageBase
	{
		public eDPM_Matte()
		{
			try
			{
				InitializeComponent();
				PageModel = eDPMMatteModel.Instance;
				DataContext = PageModel;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
	}
}
