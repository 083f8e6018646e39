using UIShared.UIUpdate;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Deferred refresh of the selected wipe POU, carrying the index to update.
    /// </summary>
    public class UpdateSelectedWipePOUMessage : UIUpdateMessage<Wipes_Main>
    {
        /// <summary>
        /// Getter/Setter for SelectedWipePOUIndex.
        /// </summary>
        public int SelectedWipePOUIndex { get; set; }


        /// <summary>
        /// The Update function.
        /// This method should be overwritten in any derived class for any specific Controls header.
        /// </summary>
        public override void UpdateUI()
        {
            // TargetControl must be set before this runs, or it throws.
            TargetControl.ViewModel.UpdateSelectedWipePOU(SelectedWipePOUIndex);
        }


        /// <summary>
        /// Calculate a hashcode.
        /// This method should not be edited.
        /// </summary>
        /// <returns>int - hashcode</returns>
        public override int GetHashCode()
        {
            // Index 0 leaves the base hash unchanged, and each other index changes it differently.
            return (base.GetHashCode() ^ SelectedWipePOUIndex.GetHashCode());
        }


    }
}
