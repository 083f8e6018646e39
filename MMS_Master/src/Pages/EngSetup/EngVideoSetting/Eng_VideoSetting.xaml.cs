using System;
using System.Windows.Controls;
using LogNut;
using MMS_Master.ViewModels.EngSetup.VideoSettings;

namespace MMS_Master.Pages.EngSetup.EngVideoSetting
{
	/// <summary>
	/// Engineering video settings page: sync reference and frame status (VideoSettingsVM), timing
	/// (TimingVM), PTP (PTPVM) and the frame operating mode (OperatingModeVM), one tab each. Only the
	/// shown tab's model is subscribed to the frame.
	/// </summary>
	public partial class Eng_VideoSetting : PageBase
	{
		private VideoSettingsVM viewModel;
		private PageModelBase currentModel;

		public Eng_VideoSetting()
		{
			try
			{
				viewModel = new VideoSettingsVM();
				InitializeComponent();
				PageModel = viewModel;
				DataContext = viewModel;
				ShowModel(GetTabModel());
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		private PageModelBase GetTabModel()
		{
			TabItem tab = VideoSettingTabControl.SelectedItem as TabItem;
			if (tab == Timing_TabItem)
				return TimingVM.Instance;
			if (tab == PTP_TabItem)
				return PTPVM.Instance;
			if (tab == OperatingMode_TabItem)
				return OperatingModeVM.Instance;
			return viewModel;
		}

		private void ShowModel(PageModelBase model)
		{
			if (model == currentModel)
				return;
			if (currentModel != null)
				currentModel.Unsubscribe();
			currentModel = model;
			currentModel.Subscribe();
		}

		private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			try
			{
				// Selection changes of controls inside the tabs bubble up here too.
				if (e.OriginalSource != VideoSettingTabControl || viewModel == null || currentModel == null)
					return;
				ShowModel(GetTabModel());
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		public override void CleanUpResources()
		{
			try
			{
				if (currentModel != null)
				{
					currentModel.Unsubscribe();
					currentModel = null;
				}
				base.CleanUpResources();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		public override void Resubscribe()
		{
			try
			{
				ShowModel(GetTabModel());
				base.Resubscribe();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
	}
}
