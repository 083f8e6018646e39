/*
 * Message that carries one master key model and, when run, passes it to the target view model's
 * master-key update.
 */
namespace MMS_Master.Pages.iDPM.SplitMirror
{
    using MMS_Master.Pages.iDPM.Common;
    using UIShared.UIUpdate;

    public class UpdateMasterKeyMessage : UIUpdateMessage<iDPMSplitMirror>
    {
        public iDPMMECommonModel MasterKey { get; set; }

        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateMasterKey(this.MasterKey);
        }

        public override int GetHashCode()
        {
            if (this.MasterKey != null)
            {
                // The hash uses the key's DID rather than the model object, so keys with equal DID
                // add the same value.
                return base.GetHashCode() ^ this.MasterKey.DID.GetHashCode();
            }

            return base.GetHashCode();
        }
    }
}
