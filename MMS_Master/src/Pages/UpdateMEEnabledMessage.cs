using UIShared.UIUpdate;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Refreshes the enabled state of the wipe page for one ME, passed on as its index.
    /// </summary>
    public class UpdateMEEnabledMessage : UIUpdateMessage<Wipes_Main>
    {
        public int MEIndex { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateME(MEIndex);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ MEIndex.GetHashCode();
        }
    }
}
