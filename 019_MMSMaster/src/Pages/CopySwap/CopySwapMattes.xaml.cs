using System;
using LogNut;

namespace MMS_Master.Pages.CopySwap
{
	/// <summary>
	/// Copy/swap mattes page. Nothing in the tree describes its controls or a model for it, so it shows its title.
	/// </summary>
	public partial class CopySwapMattes : PageBase
	{
		public CopySwapMattes()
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
