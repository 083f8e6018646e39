using System;
using System.ComponentModel;
using System.Windows;
using LogNut;

namespace MMS_Master.Pages
{
	/// <summary>
	/// Keyer priority page, on the keyer pages' shared view model; its stacks are those of the M/E
	/// of the master keyer that the status panel chooses (ME_KeyerStatusCollection).
	/// </summary>
	public partial class Keyer_Priority : PageBase
	{
		private readonly KeyerPriorityModel priorityModel = new KeyerPriorityModel();

		public Keyer_Priority()
		{
			try
			{
				InitializeComponent();
				_Keyers_Status_Canvas.KeyerSelect += ME_KeyerStatusCollection.Instance.ExecuteKeyerSelect;
				PageModel = Keyer_ViewModel.Instance;
				DataContext = priorityModel;
				Resubscribe();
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
				ME_KeyerStatusCollection.Instance.PropertyChanged -= OnKeyerStatusChanged;
				ME_KeyerStatusCollection.Instance.PropertyChanged += OnKeyerStatusChanged;
				OnKeyerStatusChanged(this, new PropertyChangedEventArgs("MasterKeyer"));
				base.Resubscribe();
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
				ME_KeyerStatusCollection.Instance.PropertyChanged -= OnKeyerStatusChanged;
				base.CleanUpResources();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// The stacks follow the M/E of the master keyer (the first M/E while there is none).
		/// </summary>
		private void OnKeyerStatusChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "MasterKeyer")
			{
				priorityModel.MasterME = SystemResources.Frame.ME[Math.Max(ME_KeyerStatusCollection.Instance.MasterMEIndex, 0)];
			}
		}

		private void OnTop_Click(object sender, RoutedEventArgs e)
		{
			priorityModel.MoveToTop();
		}

		private void OnMoveUp_Click(object sender, RoutedEventArgs e)
		{
			priorityModel.MoveUp();
		}

		private void OnMoveDown_Click(object sender, RoutedEventArgs e)
		{
			priorityModel.MoveDown();
		}

		private void OnBottom_Click(object sender, RoutedEventArgs e)
		{
			priorityModel.MoveToBottom();
		}
	}
}
