using System;
using LogNut;

namespace MMS_Master.Pages.ME
{
	/// <summary>
	/// User transition page of a mix effect. Nothing in the tree describes its controls or a model for it, so it shows its title.
	/// </summary>
	public partial class ME_UserTrans : PageBase
	{
		public ME_UserTrans()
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
