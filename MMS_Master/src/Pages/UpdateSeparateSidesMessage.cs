using UIShared.UIUpdate;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Deferred refresh of the separate-sides controls on the wipe page, carrying the index to
    /// update.
    /// </summary>
    public class UpdateSeparateSidesMessage : UIUpdateMessage<Wipes_Main>
    {
        /// <summary>
        /// Getter/Setter for SeparateSidesIndex.
        /// </summary>
        public int SeparateSidesIndex { get; set; }


        /// <summary>
        /// The Update function.
        /// This method should be overwritten in any derived class for any specific Controls header.
        /// </summary>
        public override void UpdateUI()
        {
            // TargetControl must be set before this runs, or it throws.
            TargetControl.ViewModel.UpdateSeparateSides( SeparateSidesIndex);
        }


        /// <summary>
        /// Calculate a hashcode.
        /// This method should not be edited.
        /// </summary>
        /// <returns>int - hashcode</returns>
        public override int GetHashCode()
        {
            // Index 0 hashes as 0, so the result then equals the base hash. Each index gives a
            // different value for the same base.
            return (base.GetHashCode() ^ SeparateSidesIndex.GetHashCode());
        }


    }
}
