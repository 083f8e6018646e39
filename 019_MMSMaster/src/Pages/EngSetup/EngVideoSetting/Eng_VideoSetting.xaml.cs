using System;
using LogNut;
using MMS_Master.ViewModels.EngSetup.VideoSettings;

namespace MMS_Master.Pages.EngSetup.EngVideoSetting
{
	/// <summary>
	/// Engineering video settings page, on the video settings view model.
	/// </summary>
	public partial class Eng_VideoSetting : PageBase
	{
		public Eng_VideoSetting()
		{
			try
			{
				InitializeComponent();
				PageModel = new VideoSettingsVM();
				DataContext = PageModel;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
	}
}
