using System;
using System.Windows.Controls;
using Devices;
using LogNut;

namespace MMS_Master.Pages
{
	/// <summary>
	/// eDPM RGB correction page, on the eDPM color corrector model.
	/// </summary>
	public partial class eDPM_RGBCorrection : PageBase
	{
		public eDPM_RGBCorrection()
		{
			try
			{
				InitializeComponent();
				PageModel = EDPMColorCorrectorModel.GetInstance();
				DataContext = PageModel;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// A background or channel chosen makes its colour corrector the model's.
		/// </summary>
		private void OnChannelSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			try
			{
				object channel = ((ListBox)sender).SelectedItem;
				if (channel is IBkgd)
				{
					EDPMColorCorrectorModel.GetInstance().MasterColorCorrector = ((IBkgd)channel).ColorCorrector;
				}
				else if (channel is IKeyer)
				{
					EDPMColorCorrectorModel.GetInstance().MasterColorCorrector = ((IKeyer)channel).ColorCorrector;
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
	}
}
