/*
 * Creates the update messages for the Wipes_Main page, one method per message kind. Each method
 * stores the target control and an index on a new message and returns it as a UIUpdateMessage;
 * nothing happens until UpdateUI is invoked on that message. For the wipe message kinds, UpdateUI
 * calls the matching Update method on TargetControl.ViewModel with the stored index. The factory
 * keeps no state, so its methods can be called in any order, and indexes are not checked here.
 */
using System.Windows;
using Devices;
using UIShared.UIUpdate;
using MMS_Master.Localization;
using CplClient;

namespace MMS_Master.Pages
{
    public class WipesUpdateUIMessageFactory
    {
		/// <summary>
        /// Create a UpdateMEEnabledMessage.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public UIUpdateMessage CreateUpdateMEMessage(Wipes_Main control, int index)
        {
            // The ME message carries its index in MEIndex.
            UpdateMEEnabledMessage message = new UpdateMEEnabledMessage()
            {
                TargetControl = control,
                MEIndex = index              
            };

            return message;
        }
        
        
         /// <summary>
        /// Create a UpdateWipesMessage.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public UIShared.UIUpdate.UIUpdateMessage CreateUpdateWipesMessage(Wipes_Main control, int index)
        {
            // When run, this message calls ViewModel.UpdateWipes(WipeIndex). Its GetHashCode XORs
            // the base hash with WipeIndex, so the index is part of the hash.
            UpdateWipesMessage message = new UpdateWipesMessage()
            {
                TargetControl = control,
                WipeIndex = index
            };

            return message;
        }
        
        
        /// <summary>
        /// Create a UpdateSelectedWipePOUMessage.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public UIShared.UIUpdate.UIUpdateMessage CreateUpdateSelectedWipePOUMessage(Wipes_Main control, int index)
        {
            // The index reaches ViewModel.UpdateSelectedWipePOU when the message runs.
            UpdateSelectedWipePOUMessage message = new UpdateSelectedWipePOUMessage()
            {
                TargetControl = control,
                SelectedWipePOUIndex = index
            };

            return message;
        }
        
        /// <summary>
        /// Create a UpdateSelectedWipeFunctionMessage.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public UIShared.UIUpdate.UIUpdateMessage CreateUpdateSelectedWipeFunctionMessage(Wipes_Main control, int index)
        {
            // The index reaches ViewModel.UpdateSelectedWipeFunction when the message runs.
            UpdateSelectedWipeFunctionMessage message = new UpdateSelectedWipeFunctionMessage()
            {
                TargetControl = control,
                SelectedWipeFunctionIndex = index
            };

            return message;
        }
        
        
         /// <summary>
        /// Create a UpdatePatternMixMessage.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public UIShared.UIUpdate.UIUpdateMessage CreateUpdatePatternMixMessage(Wipes_Main control, int index)
        {
            // The index reaches ViewModel.UpdatePatternMix when the message runs.
            UpdatePatternMixMessage message = new UpdatePatternMixMessage()
            {
                TargetControl = control,
                PatternMixIndex = index
            };

            return message;
        }
        
        
        /// <summary>
        /// Create a UpdateModulationMessage.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public UIShared.UIUpdate.UIUpdateMessage CreateUpdateModulationMessage(Wipes_Main control, int index)
        {
            // The index reaches ViewModel.UpdateModulation when the message runs.
            UpdateModulationMessage message = new UpdateModulationMessage()
            {
                TargetControl = control,
                ModulationIndex = index
            };

            return message;
        }
        
        /// <summary>
        /// Create a UpdateModifiersMessage.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public UIShared.UIUpdate.UIUpdateMessage CreateUpdateModifiersMessage(Wipes_Main control, int index)
        {
            // The index reaches ViewModel.UpdateModifiers when the message runs.
            UpdateModifiersMessage message = new UpdateModifiersMessage()
            {
                TargetControl = control,
                ModifiersIndex = index
            };

            return message;
        }
        
        
        /// <summary>
        /// Create a UpdateGeneratorMessage.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public UIShared.UIUpdate.UIUpdateMessage CreateUpdateGeneratorMessage(Wipes_Main control, int index)
        {
            // The index reaches ViewModel.UpdateGenerator when the message runs.
            UpdateGeneratorMessage message = new UpdateGeneratorMessage()
            {
                TargetControl = control,
                GeneratorIndex = index
            };

            return message;
        }
        
        
        /// <summary>
        /// Create a UpdateSeparateSidesMessage.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public UIShared.UIUpdate.UIUpdateMessage CreateUpdateSeparateSidesMessage(Wipes_Main control, int index)
        {
            // The index reaches ViewModel.UpdateSeparateSides when the message runs, and like the
            // other wipe messages it is XORed into the message hash.
            UpdateSeparateSidesMessage message = new UpdateSeparateSidesMessage()
            {
                TargetControl = control,
                SeparateSidesIndex = index
            };

            return message;
        }


    }
}
