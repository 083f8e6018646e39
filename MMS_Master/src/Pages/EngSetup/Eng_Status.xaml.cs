using System;
using LogNut;
using MMS_Master.ViewModels.EngSetup;

namespace MMS_Master.Pages.EngSetup
{
	/// <summary>
	/// Engineering status page: the processors of the frame, one row each, on the status view model.
	/// </summary>
	public partial class Eng_Status : PageBase
	{
		private EngStatusVM viewModel;

		public Eng_Status()
		{
			try
			{
				InitializeComponent();
				viewModel = new EngStatusVM();
				PageModel = viewModel;
				DataContext = viewModel;
				viewModel.Subscribe();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		public override void CleanUpResources()
		{
			viewModel.Unsubscribe();
			base.CleanUpResources();
		}

		public override void Resubscribe()
		{
			viewModel.Subscribe();
			base.Resubscribe();
		}
	}
}
