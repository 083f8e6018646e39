/*
 * When run, refreshes the single output mapping selected by OutputMappingIndex on the target
 * control's view model.
 */
using UIShared.UIUpdate;

namespace MMS_Master.Pages.EngSetup.ModIO
{
    public class UpdateOutputMappingMessage : UIUpdateMessage<ModIOConfig>
    {
        public int OutputMappingIndex { get; set; }
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateOutputMapping(OutputMappingIndex);
        }
        /// <summary>
        /// XORs the index into the base hash; an int hashes to itself, so index 0 leaves the base
        /// hash unchanged and index 3 flips its low two bits.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ OutputMappingIndex.GetHashCode();
        }
    }
}
