using System;
using LogNut;
using MMS_Master.Pages.ME;

namespace MMS_Master.Pages
{
	/// <summary>
	/// eDPM mattes page, on the eDPM matte model: the mattes of its channel and its wipe matte.
	/// </summary>
	public partial class eDPM_Matte : PageBase
	{
		public eDPM_Matte()
		{
			try
			{
				InitializeComponent();
				PageModel = eDPMMatteModel.Instance;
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
