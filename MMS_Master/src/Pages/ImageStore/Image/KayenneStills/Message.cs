/*
 * Deferred UI update messages that target the stills controller instead of the viewer. Each
 * UpdateUI goes through TargetControl.MenuModel and asks one part of the view model to refresh
 * itself: channel pair enablement, program border, record element, crop or position parameters, or
 * the capture input source. The messages carry no data of their own, so what they show depends on
 * the model's state when the queue runs them.
 */
using UIShared.ContentManager;
using UIShared.UIUpdate;
using UIShared.ViewModel;

namespace MMS_Master.Pages.ImageStore.Image.KayenneStills
{
    public class ChannelPairEnablityUpdateMessage : UIUpdateMessage<ImageStore_Stills_Controller>
    {
        public override void UpdateUI()
        {
            TargetControl.MenuModel.StillStoreModel.UpdateChannelPairEnablity();
        }
    }

    public class ProgramBorderUpdateMessage : UIUpdateMessage<ImageStore_Stills_Controller>
    {
        public override void UpdateUI()
        {
            TargetControl.MenuModel.StillStoreModel.UpdateProgramBorder();
        }
    }

    public class RecordElementUpdateMessage : UIUpdateMessage<ImageStore_Stills_Controller>
    {
        public override void UpdateUI()
        {
            TargetControl.MenuModel.UpdateRecordElement();
        }
    }

    public class CropParameterUpdateMessage : UIUpdateMessage<ImageStore_Stills_Controller>
    {
        public override void UpdateUI()
        {
            TargetControl.MenuModel.CropParam.Update();
        }
    }

    public class PositionParameterUpdateMessage : UIUpdateMessage<ImageStore_Stills_Controller>
    {
        public override void UpdateUI()
        {
            TargetControl.MenuModel.PositionParam.Update();
        }
    }

    public class InputSourceUpdateMessage : UIUpdateMessage<ImageStore_Stills_Controller>
    {
        public override void UpdateUI()
        {
            TargetControl.MenuModel.CaptureStill.InputSource.UpdateValue();
        }
    }
}
