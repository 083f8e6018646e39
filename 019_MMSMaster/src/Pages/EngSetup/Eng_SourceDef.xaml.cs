using System;
using LogNut;

namespace MMS_Master.Pages.EngSetup
{
	/// <summary>
	/// Engineering source definition page. Nothing in the tree describes its controls or a model for it, so it shows its title.
	/// </summary>
	public partial class Eng_SourceDef : PageBase
	{
		public Eng_SourceDef()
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
