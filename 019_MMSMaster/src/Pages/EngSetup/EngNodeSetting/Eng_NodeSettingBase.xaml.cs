using System;
using LogNut;

namespace MMS_Master.Pages.EngSetup.EngNodeSetting
{
	/// <summary>
	/// Engineering frame, suite and nodes page, on the node setting view model.
	/// </summary>
	public partial class Eng_NodeSettingBase : PageBase
	{
		public Eng_NodeSettingBase()
		{
			try
			{
				InitializeComponent();
				PageModel = new EngNodeSetting_ViewModel();
				DataContext = PageModel;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
	}
}
