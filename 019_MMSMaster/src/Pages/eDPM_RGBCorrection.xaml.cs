using System;
using LogNut;

namespace MMS_Master.Pages
{
	/// <summary>
	/// eDPM RGB correction page, on the eDPM color corrector model.
	/// </summary>
	public partial class eDPM_RGBCorrection : PageBase
	{
		public eDPM_RGBCorrection()
		{
			try
			{
				InitializeComponent();
				PageModel = EDPMColorCorrectorModel.GetInstance();
				DataContext = PageModel;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
	}
}
