/*
 * Message that, when applied, makes the target ME_Trans control's view model refresh its panel
 * type.
 */
using UIShared.UIUpdate;

namespace MMS_Master.Pages.ME
{
	public class UpdatePanelTypeMessage : UIUpdateMessage<ME_Trans>
	{
		public override void UpdateUI()
		{
			TargetControl.ViewModel.UpdatE_PanelType();
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
