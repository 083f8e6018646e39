using System;
using LogNut;

namespace MMS_Master.Pages
{
	/// <summary>
	/// Video processing page of a mix effect. Nothing in the tree describes its controls or a model for it, so it shows its title.
	/// </summary>
	public partial class ME_VidProc : PageBase
	{
		public ME_VidProc()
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
