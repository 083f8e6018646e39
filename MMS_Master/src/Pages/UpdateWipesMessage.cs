using UIShared.UIUpdate;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Deferred refresh of the wipe page, carrying the wipe index to update.
    /// </summary>
    public class UpdateWipesMessage : UIUpdateMessage<Wipes_Main>
    {
        /// <summary>
        /// Getter/Setter for WipeIndex.
        /// </summary>
        public int WipeIndex { get; set; }


        /// <summary>
        /// The Update function.
        /// This method should be overwritten in any derived class for any specific Controls header.
        /// </summary>
        public override void UpdateUI()
        {
            // Throws if TargetControl was never set.
            TargetControl.ViewModel.UpdateWipes(WipeIndex);
        }


        /// <summary>
        /// Calculate a hashcode.
        /// This method should not be edited.
        /// </summary>
        /// <returns>int - hashcode</returns>
        public override int GetHashCode()
        {
            // Index 0 leaves the base hash unchanged, and each other index changes it differently.
            return (base.GetHashCode() ^ WipeIndex.GetHashCode());
        }


    }
}
