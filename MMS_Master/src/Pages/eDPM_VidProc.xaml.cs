using System;
using System.Windows.Controls;
using Devices;
using LogNut;

namespace MMS_Master.Pages
{
	/// <summary>
	/// eDPM video processing page, on the eDPM video processing model.
	/// </summary>
	public partial class eDPM_VidProc : PageBase
	{
		public eDPM_VidProc()
		{
			try
			{
				InitializeComponent();
				PageModel = EDPMVideoProcModel.GetInstance();
				DataContext = PageModel;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// A background or channel chosen makes its video processor the model's.
		/// </summary>
		private void OnChannelSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			try
			{
				object channel = ((ListBox)sender).SelectedItem;
				if (channel is IBkgd)
				{
					EDPMVideoProcModel.GetInstance().MasterVideoProcessor = ((IBkgd)channel).VideoProcessor;
				}
				else if (channel is IKeyer)
				{
					EDPMVideoProcModel.GetInstance().MasterVideoProcessor = ((IKeyer)channel).VideoProcessor;
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
	}
}
