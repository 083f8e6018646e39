using UIShared.UIUpdate;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Deferred refresh of the wipe modulation controls, carrying the index to update.
    /// </summary>
    public class UpdateModulationMessage : UIUpdateMessage<Wipes_Main>
    {
        /// <summary>
        /// Getter/Setter for ModulationIndex.
        /// </summary>
        public int ModulationIndex { get; set; }


        /// <summary>
        /// The Update function.
        /// This method should be overwritten in any derived class for any specific Controls header.
        /// </summary>
        public override void UpdateUI()
        {
            // Throws if TargetControl was never set.
            TargetControl.ViewModel.UpdateModulation(ModulationIndex);
        }


        /// <summary>
        /// Calculate a hashcode.
        /// This method should not be edited.
        /// </summary>
        /// <returns>int - hashcode</returns>
        public override int GetHashCode()
        {
            // Index 0 leaves the base hash unchanged, and each other index changes it differently.
            return (base.GetHashCode() ^ ModulationIndex.GetHashCode());
        }


    }
}
