using System;
using System.Windows;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Pages.ME;
using SharedEnums;

namespace MMS_Master.Pages
{
	/// <summary>
	/// eDPM keyer mode page, on the eDPM keyer model that the keyer base page sets: the mode and key
	/// controls of its master channel.
	/// </summary>
	public partial class eDPM_KeyerMode : eDPMKeyerBasePage
	{
		public eDPM_KeyerMode()
		{
			try
			{
				InitializeComponent();
				DataContext = PageModel;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// A mode button (its Tag the eKeyerMode) sets the master channel's mode, as Keyer_Mode does
		/// for an M/E keyer.
		/// </summary>
		private void OnKeyerModeClick(object sender, RoutedEventArgs e)
		{
			try
			{
				eKeyerMode selectedMode = (eKeyerMode)((MMS_Button)sender).Tag;
				Model.MasterChannel.Mode.Property = (short)selectedMode;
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
