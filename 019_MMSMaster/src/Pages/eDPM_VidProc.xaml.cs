using System;
using LogNut;

namespace MMS_Master.Pages
{
	/// <summary>
	/// eDPM video processing page, on the eDPM video processing model.
	/// </summary>
	public partial class eDPM_VidProc : PageBase
	{
		public eDPM_VidProc()
		{
			try
			{
				InitializeComponent();
				PageModel = EDPMVideoProcModel.GetInstance();
				DataContext = PageModel;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
	}
}
