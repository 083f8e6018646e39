using System;
using LogNut;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
	/// <summary>
	/// Engineering acquire page. Nothing in the tree describes its controls or a page model for it, so it shows its title.
	/// </summary>
	public partial class Eng_Acquire : PageBase
	{
		public Eng_Acquire()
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
