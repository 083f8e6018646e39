using System;
using LogNut;
using MMS_Master.Pages.ME;

namespace MMS_Master.Pages.eDPM
{
	/// <summary>
	/// eDPM keyer mask page, on the eDPM keyer model that the keyer base page sets: the mask
	/// partitions and box mask of its master channel.
	/// </summary>
	public partial class eDPM_Mask : eDPMKeyerBasePage
	{
		public eDPM_Mask()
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

		private void OnKnobValueSet(object sender, object Value)
		{
			KnobPropertyHelper.OnKnobValueSet(sender, Value);
		}
	}
}
