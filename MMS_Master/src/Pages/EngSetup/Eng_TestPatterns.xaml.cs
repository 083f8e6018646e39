using System;
using System.Windows.Input;
using LogNut;
using MMS_Master.Models.EngSetup;

namespace MMS_Master.Pages.EngSetup
{
	/// <summary>
	/// Engineering test patterns page: the pattern of each signal of the frame's two test pattern
	/// generators, on the test patterns model.
	/// </summary>
	public partial class Eng_TestPatterns : PageBase
	{
		private EngTestPatternsModel model;

		public Eng_TestPatterns()
		{
			try
			{
				InitializeComponent();
				model = new EngTestPatternsModel(SystemResources.Frame);
				DataContext = model;
				model.Subscribe();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		private void OnSelectPatternCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			TestPatternChoiceModel choice = e.Parameter as TestPatternChoiceModel;
			if (choice != null)
			{
				choice.Select();
			}
		}

		public override void CleanUpResources()
		{
			model.Unsubscribe();
			base.CleanUpResources();
		}

		public override void Resubscribe()
		{
			model.Subscribe();
			base.Resubscribe();
		}
	}
}
