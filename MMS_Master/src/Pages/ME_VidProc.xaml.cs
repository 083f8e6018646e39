using System;
using LogNut;

namespace MMS_Master.Pages
{
	/// <summary>
	/// Video processing page of a mix effect: the video processor of the M/E's background or keyer
	/// that the shared MEProcessingModel holds.
	/// </summary>
	public partial class ME_VidProc : PageBase
	{
		public ME_VidProc()
		{
			try
			{
				InitializeComponent();
				DataContext = MEProcessingModel.Instance;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
	}
}
