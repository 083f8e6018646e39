using System;
using LogNut;
using MMS_Master.Pages.ME;

namespace MMS_Master.Pages
{
	/// <summary>
	/// Source select page of the mix effects (Source Ops): the sources of the backgrounds and keyers
	/// of the M/E that the shared MEProcessingModel holds.
	/// </summary>
	public partial class ME_SourceSelect : PageBase
	{
		public ME_SourceSelect()
		{
			try
			{
				InitializeComponent();
				DataContext = MEProcessingModel.Instance;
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
