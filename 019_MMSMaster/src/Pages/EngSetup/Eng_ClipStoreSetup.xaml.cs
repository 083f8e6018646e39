using System;
using LogNut;

namespace MMS_Master.Pages.EngSetup
{
	/// <summary>
	/// Engineering clip store setup page. Nothing in the tree describes its controls or a model for it, so it shows its title.
	/// </summary>
	public partial class Eng_ClipStoreSetup : PageBase
	{
		public Eng_ClipStoreSetup()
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
