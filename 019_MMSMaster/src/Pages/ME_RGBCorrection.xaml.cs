using System;
using LogNut;

namespace MMS_Master.Pages
{
	/// <summary>
	/// RGB correction page of a mix effect. Nothing in the tree describes its controls or a page model for it, so it shows its title.
	/// </summary>
	public partial class ME_RGBCorrection : PageBase
	{
		public ME_RGBCorrection()
		{
			try
			{
				InitializeComponent();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
	}
}
