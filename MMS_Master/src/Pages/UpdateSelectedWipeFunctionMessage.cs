using UIShared.UIUpdate;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Deferred refresh of the selected wipe function, carrying the index to update.
    /// </summary>
    public class UpdateSelectedWipeFunctionMessage : UIUpdateMessage<Wipes_Main>
    {
        /// <summary>
        /// Getter/Setter for SelectedWipeFunctionIndex.
        /// </summary>
        public int SelectedWipeFunctionIndex { get; set; }


        /// <summary>
        /// The Update function.
        /// This method should be overwritten in any derived class for any specific Controls header.
        /// </summary>
        public override void UpdateUI()
        {
            // TargetControl must be set before this runs, or it throws.
            TargetControl.ViewModel.UpdateSelectedWipeFunction(SelectedWipeFunctionIndex);
        }


        /// <summary>
        /// Calculate a hashcode.
        /// This method should not be edited.
        /// </summary>
        /// <returns>int - hashcode</returns>
        public override int GetHashCode()
        {
            // Index 0 leaves the base hash unchanged, and each other index changes it differently.
            return (base.GetHashCode() ^ SelectedWipeFunctionIndex.GetHashCode());
        }


    }
}
