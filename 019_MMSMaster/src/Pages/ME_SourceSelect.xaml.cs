using System;
using LogNut;

namespace MMS_Master.Pages
{
	/// <summary>
	/// Source select page of the mix effects (Source Ops). Nothing in the tree describes its controls or a model for it, so it shows its title.
	/// </summary>
	public partial class ME_SourceSelect : PageBase
	{
		public ME_SourceSelect()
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
