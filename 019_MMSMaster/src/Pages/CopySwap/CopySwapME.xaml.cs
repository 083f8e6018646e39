using System;
using LogNut;

namespace MMS_Master.Pages.CopySwap
{
	/// <summary>
	/// Copy/swap mix effects page. Nothing in the tree describes its controls or a model for it, so it shows its title.
	/// </summary>
	public partial class CopySwapME : PageBase
	{
		public CopySwapME()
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
