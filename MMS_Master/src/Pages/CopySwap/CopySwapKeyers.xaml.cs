/*
 * Lets an operator pick a source and a destination mix-effect and keyer, then has the frame's
 * copy-swap service copy, swap or undo between the two keyers' DIDs using an option mask built
 * from four include toggles. The selection lives in a model taken from the page's
 * "CopySwapKeyerModel" resource, and every command handler reads or writes its Source and Dest
 * members. A copy or swap enables the Undo button, while an undo or any changed selection disables
 * it. On construction and on Resubscribe, each side's ME is replaced by the first enabled one when
 * it is missing or disabled. Each handler logs and swallows exceptions instead of letting them
 * propagate.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Devices;
using Devices.CplParameters;
using LogNut;
using MMS_Master.CustomControls;
using SharedEnums;

namespace MMS_Master.Pages.CopySwap
{
    /// <summary>
    /// Interaction logic for CopySwapKeyers.xaml
    /// </summary>
    public partial class CopySwapKeyers : PageBase
    {
        /// <summary>
        /// Routed commands owned by this page type; the selection commands carry the chosen ME or
        /// keyer as their parameter, which the matching Execute methods read.
        /// </summary>
        public static RoutedCommand SourceMESelect = new RoutedCommand("SourceMESelect", typeof(CopySwapKeyers));
        public static RoutedCommand DestMESelect = new RoutedCommand("DestMESelect", typeof(CopySwapKeyers));
        public static RoutedCommand SourceKeyerSelect = new RoutedCommand("SourceKeyerSelect", typeof(CopySwapKeyers));
        public static RoutedCommand DestKeyerSelect = new RoutedCommand("DestKeyerSelect", typeof(CopySwapKeyers));
        public static RoutedCommand Copy = new RoutedCommand("Copy", typeof(CopySwapKeyers));
        public static RoutedCommand Swap = new RoutedCommand("Swap", typeof(CopySwapKeyers));
        public static RoutedCommand Undo = new RoutedCommand("Undo", typeof(CopySwapKeyers));

        /// <summary>
        /// Set once in the constructor and shared by every handler below; it stays null if the
        /// resource lookup fails.
        /// </summary>
        private CopySwapKeyerModel copySwapKeyerModel;

        public CopySwapKeyers()
        {
            try
            {
                InitializeComponent();
                // The resource exists only after InitializeComponent loads the XAML; if it is
                // missing or is not an ObjectDataProvider, odp is null and the resulting exception
                // is logged, leaving the model null.
                ObjectDataProvider odp = this.Resources["CopySwapKeyerModel"] as ObjectDataProvider;
                this.copySwapKeyerModel = odp.Data as CopySwapKeyerModel;

                // Runs after the model is assigned because both auto-select methods read its
                // Source and Dest.
                this.AutoSelectIsEnabledMESource();
                this.AutoSelectIsEnabledMEDest();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Reset State of the Menu
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                // Everything shares one catch, so an exception in any reset step skips the
                // remaining resets and the base cleanup.
                this.ResetMEState();
                this.ResetKeyerState();
                this.ResetEDPMStates();
                this.ResetChannelStates();
                this.ResetCopySwapKeyerState();
 
                base.CleanUpResources();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public override void Resubscribe()
        {
            try
            {
                // Base resubscription runs first, and then both sides re-check their ME so that a
                // selected ME that is now disabled gets replaced.
                base.Resubscribe();
                this.AutoSelectIsEnabledMESource();
                this.AutoSelectIsEnabledMEDest();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #region COMMAND EXECUTED

        protected void ExecuteSourceMESelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // A parameter that is not a MixEffectBase becomes null and clears the selection,
                // while reselecting the current ME returns early and leaves Undo as it was.
                MixEffectBase mixEffect = args.Parameter as MixEffectBase;
                if (mixEffect == this.copySwapKeyerModel.Source.MasterME)
                {
                    return;
                }

                this.copySwapKeyerModel.Source.MasterME = mixEffect;
                // Undo uses whatever pair is currently selected, so disabling it on every
                // selection change keeps it tied to the pair that was just copied or swapped.
                this.SetUndoButtonIsEnable(false);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected void ExecuteDestMESelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                MixEffectBase mixEffect = args.Parameter as MixEffectBase;
                // Same rule as the source ME handler, applied to the destination side.
                if (mixEffect == this.copySwapKeyerModel.Dest.MasterME)
                {
                    return;
                }

                this.copySwapKeyerModel.Dest.MasterME = mixEffect;
                this.SetUndoButtonIsEnable(false);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected void ExecuteSourceKeyerSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                KeyerBase keyer = args.Parameter as KeyerBase;
                // Same pattern as the ME handlers, but for the keyer whose DID is sent to the
                // frame.
                if (keyer == this.copySwapKeyerModel.Source.MasterKeyer)
                {
                    return;
                }

                this.copySwapKeyerModel.Source.MasterKeyer = keyer;
                this.SetUndoButtonIsEnable(false);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected void ExecuteDestKeyerSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                KeyerBase keyer = args.Parameter as KeyerBase;
                if (keyer == this.copySwapKeyerModel.Dest.MasterKeyer)
                {
                    return;
                }

                this.copySwapKeyerModel.Dest.MasterKeyer = keyer;
                this.SetUndoButtonIsEnable(false);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected void ExecuteCopy(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                int options = this.GetKeyerIncludeOptions();
                // If either keyer is unselected, MasterKeyer is null and this line throws; the
                // catch logs it, Copy is never sent and Undo keeps its state.
                Console.WriteLine("Src DID = " + this.copySwapKeyerModel.Source.MasterKeyer.DID.ToString());
                Console.WriteLine("Dest DID = " + this.copySwapKeyerModel.Dest.MasterKeyer.DID.ToString());
                Console.WriteLine("Option = " + options.ToString());
                // The frame receives the source DID, the destination DID and the option mask, and
                // Undo is enabled only if this call returns without throwing.
                SystemResources.Frame.CopySwapKeyer.Copy(this.copySwapKeyerModel.Source.MasterKeyer.DID, this.copySwapKeyerModel.Dest.MasterKeyer.DID, options);
                this.SetUndoButtonIsEnable(true);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected void ExecuteSwap(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                int options = this.GetKeyerIncludeOptions();
                // Takes the same arguments in the same order as Copy.
                SystemResources.Frame.CopySwapKeyer.Swap(this.copySwapKeyerModel.Source.MasterKeyer.DID, this.copySwapKeyerModel.Dest.MasterKeyer.DID, options);
                this.SetUndoButtonIsEnable(true);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected void ExecuteUndo(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                int options = this.GetKeyerIncludeOptions();
                // The DIDs match the last Copy or Swap because any selection change disables Undo,
                // but the include toggles are read again here and may have changed since then.
                SystemResources.Frame.CopySwapKeyer.Undo(this.copySwapKeyerModel.Source.MasterKeyer.DID, this.copySwapKeyerModel.Dest.MasterKeyer.DID, options);
                this.SetUndoButtonIsEnable(false);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion COMMAND EXECUTED

        #region VARIOUS CONTROL SUPPORT FUNCTIONS

        private int GetKeyerIncludeOptions()
        {
            // Each include toggle that is both checked and enabled adds its KeyerCopySwapOptions
            // value, so wipe plus mattes gives INCLUDE_SWR + INCLUDE_MATTE. IsChecked is nullable,
            // so the comparison with true treats an indeterminate state as unchecked, and a
            // disabled button is ignored even when it is checked.
            int includeOptions = 0;
            try
            {
                if (this.IncludeWipe_Button.IsChecked == true && this.IncludeWipe_Button.IsEnabled)
                {
                    includeOptions += System.Convert.ToInt32(KeyerCopySwapOptions.INCLUDE_SWR);
                }

                if (this.IncludeMattes_Button.IsChecked == true && this.IncludeMattes_Button.IsEnabled)
                {
                    includeOptions += System.Convert.ToInt32(KeyerCopySwapOptions.INCLUDE_MATTE);
                }

                if (this.IncludeDPM_Button.IsChecked == true && this.IncludeDPM_Button.IsEnabled)
                {
                    includeOptions += System.Convert.ToInt32(KeyerCopySwapOptions.INCLUDE_MIXEFFECT);
                }
                if (this.Include2DPM_Button.IsChecked == true && this.Include2DPM_Button.IsEnabled)
                {
                    includeOptions += System.Convert.ToInt32(KeyerCopySwapOptions.INCLUDE_MIXEFFECT2);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            // If reading a button throws, the options added before the failure are still returned,
            // so the command goes ahead with a partial mask.
            return includeOptions;
        }

        private void SetUndoButtonIsEnable(bool isEnabled)
        {
            try
            {
                // IsEnabled is written only when it differs from the requested value.
                if (isEnabled)
                {
                    if (!this.Undo_Button.IsEnabled)
                    {
                        this.Undo_Button.IsEnabled = true;
                    }
                }
                else if (!isEnabled)
                {
                    if (this.Undo_Button.IsEnabled)
                    {
                        this.Undo_Button.IsEnabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void AutoSelectIsEnabledMESource()
        {
            try
            {
                // Stays false when no ME is selected, which forces a new pick in the same way as a
                // disabled ME does.
                bool isEnabled = false;

                if (this.copySwapKeyerModel.Source.MasterME != null)
                {
                    isEnabled = System.Convert.ToBoolean(this.copySwapKeyerModel.Source.MasterME.IsEnabled.Property);
                }

                if (!isEnabled)
                {
                    // Takes the first enabled ME in frame order and stops; if ME 1 is disabled and
                    // ME 2 is enabled, ME 2 is selected.
                    foreach (Devices.MixEffectBase me in SystemResources.Frame.ME)
                    {
                        if (System.Convert.ToBoolean(me.IsEnabled.Property))
                        {
                            this.copySwapKeyerModel.Source.MasterME = me;
                            return;
                        }
                    }

                    // With no enabled ME, the first EDPM is the fallback, and if it is also
                    // disabled the selection is cleared to null. EDPM[0] must exist, otherwise the
                    // index throws, the exception is logged and the selection stays as it was.
                    if (System.Convert.ToBoolean(SystemResources.Frame.EDPM[0].IsEnabled.Property))//take care of topaz
                    {
                        this.copySwapKeyerModel.Source.MasterME = SystemResources.Frame.EDPM[0];
                    }
                    else
                    {
                        this.copySwapKeyerModel.Source.MasterME = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Mirrors the source version but writes Dest, so both sides can end up on the same ME.
        /// </summary>
        private void AutoSelectIsEnabledMEDest()
        {
            try
            {
                bool isEnabled = false;

                if (this.copySwapKeyerModel.Dest.MasterME != null)
                {
                    isEnabled = System.Convert.ToBoolean(this.copySwapKeyerModel.Dest.MasterME.IsEnabled.Property);
                }

                // The destination's current ME is kept whenever it is still enabled, so
                // Resubscribe does not override a valid user choice.
                if (!isEnabled)
                {
                    foreach (Devices.MixEffectBase me in SystemResources.Frame.ME)
                    {
                        if (System.Convert.ToBoolean(me.IsEnabled.Property))
                        {
                            this.copySwapKeyerModel.Dest.MasterME = me;
                            return;
                        }
                    }

                    if (System.Convert.ToBoolean(SystemResources.Frame.EDPM[0].IsEnabled.Property))//take care of topaz
                    {
                        this.copySwapKeyerModel.Dest.MasterME = SystemResources.Frame.EDPM[0];
                    }
                    else
                    {
                        this.copySwapKeyerModel.Dest.MasterME = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion VARIOUS CONTROL SUPPORT FUNCTIONS
    }
}
