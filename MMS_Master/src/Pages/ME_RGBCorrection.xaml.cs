using System;
using LogNut;

namespace MMS_Master.Pages
{
	/// <summary>
	/// RGB correction page of a mix effect: the colour corrector of the M/E's background or keyer
	/// that the shared MEProcessingModel holds.
	/// </summary>
	public partial class ME_RGBCorrection : PageBase
	{
		public ME_RGBCorrection()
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
