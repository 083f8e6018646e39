/*
 * Builds a message bound to an ME_Matte control and an index; applying that message passes the
 * index to the control's view model UpdateME.
 */
using UIShared.UIUpdate;

namespace MMS_Master.Pages
{
	public class MattesUpdateUIMessageFactory
	{
		public UIUpdateMessage CreateUpdateMEMessage(ME_Matte control, int index)
		{
			return new UpdateMEMatteEnabledMessage() { TargetControl = control, MEIndex = index };
		}
	}

	public class UpdateMEMatteEnabledMessage : UIUpdateMessage<ME_Matte>
	{
		public int MEIndex { get; set; }

		public override void UpdateUI()
		{
			TargetControl.ViewModel.UpdateME(MEIndex);
		}
	}
}
