using System;
using LogNut;

namespace MMS_Master.Pages.ME
{
	/// <summary>
	/// User transition page of a mix effect: the user transition of the M/E partition that the
	/// shared MEProcessingModel holds.
	/// </summary>
	public partial class ME_UserTrans : PageBase
	{
		public ME_UserTrans()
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
