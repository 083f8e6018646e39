/*
 * Two update messages for the images controller: when the updater runs them, one refreshes the
 * menu model's record element and the other re-reads the view's input source value.
 */
using UIShared.UIUpdate;
using MMS_Master.Pages.ImageStore.Image.Clips;
namespace MMS_Master.Pages.ImageStore.Image.EnchiladaStills
{
	public class RecordElementUpdateMessage : UIShared.UIUpdate.UIUpdateMessage<ImageStore_Images_Controller>
	{
		public override void UpdateUI()
		{
            TargetControl.MenuModel.UpdateRecordElement();
		}
	}

    public class ImageInputBusUpdateMessage : UIShared.UIUpdate.UIUpdateMessage<ImageStore_Images_Controller>
    {
        public override void UpdateUI()
        {
            TargetControl.MenuModel.ImageStoreView.InputSource.UpdateValue();
        }
    }
}
