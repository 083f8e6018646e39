using System;
using LogNut;

namespace MMS_Master.Pages
{
	/// <summary>
	/// eDPM keyer mode page, on the eDPM keyer model that the keyer base page sets.
	/// </summary>
	public partial class eDPM_KeyerMode : eDPMKeyerBasePage
	{
		public eDPM_KeyerMode()
		{
			try
			{
				InitializeComponent();
				DataContext = PageModel;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
	}
}
