using System;
using LogNut;

namespace MMS_Master.Pages.EngSetup
{
	/// <summary>
	/// Engineering test patterns page. Nothing in the tree describes its controls or a model for it, so it shows its title.
	/// </summary>
	public partial class Eng_TestPatterns : PageBase
	{
		public Eng_TestPatterns()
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
