using System;
using LogNut;

namespace MMS_Master.Pages.EngSetup
{
	/// <summary>
	/// Engineering status page. Nothing in the tree describes its controls or a page model for it, so it shows its title.
	/// </summary>
	public partial class Eng_Status : PageBase
	{
		public Eng_Status()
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
