using System;
using LogNut;

namespace MMS_Master.Pages
{
	/// <summary>
	/// Keyer priority page, on the keyer pages' shared view model.
	/// </summary>
	public partial class Keyer_Priority : PageBase
	{
		public Keyer_Priority()
		{
			try
			{
				InitializeComponent();
				PageModel = Keyer_ViewModel.Instance;
				DataContext = PageModel;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
	}
}
