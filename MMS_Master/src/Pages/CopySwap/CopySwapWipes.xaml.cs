using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using MMS_Master.CustomControls;
using MMS_Master.Localization;

namespace MMS_Master.Pages.CopySwap
{
    /// <summary>
    /// Interaction logic for CopySwapWipes.xaml
    /// </summary>
    public partial class CopySwapWipes : PageBase
    {
        /// <summary>
        /// Model instance held by the XAML ObjectDataProvider resource named CopySwapWipesModel.
        /// Every handler and helper reads and writes the user's selections through it, so it has to
        /// be fetched in the constructor before the subscriptions and auto-selection run; if that
        /// fetch fails, the field stays null and every later handler throws and only logs.
        /// </summary>
        private CopySwapWipesModel copySwapWipesModel;
        /// <summary>
        /// Dialog created by ShowCopyErrorDialog for the current error. It is kept in a field so
        /// OnCopyErrorDialogClick can write the clicked result into its Tag, which
        /// ShowCopyErrorDialog reads back after the modal call returns. Each error creates a new
        /// instance and replaces the previous one.
        /// </summary>
        private Dialog_Box CopyErrorDialogBox;
        /// <summary>
        /// Shared error flag between the mask-building helpers and the Copy and Undo handlers. A
        /// helper sets it when the user acknowledges an error dialog with OK; ExecuteCopy and
        /// ExecuteUndo reset it to false before building the masks and skip the frame call when it
        /// is true afterwards. The reset has to stay ahead of the GetSrcOrDestOrOpt call, or a
        /// previous error would block the next attempt.
        /// </summary>
        bool isError = false;

        /// <summary>
        /// Static routed commands owned by this page type. Each selection command carries its
        /// choice in ExecutedRoutedEventArgs.Parameter, which the matching handler below converts
        /// with an `as` cast, an unboxing cast or Enum.ToObject, depending on the expected type.
        /// </summary>
        public static RoutedCommand SourceMESelect = new RoutedCommand("SourceMESelect", typeof(CopySwapWipes));
        public static RoutedCommand DestMESelect = new RoutedCommand("DestMESelect", typeof(CopySwapWipes));
        public static RoutedCommand SourceKeyerOptionSelect = new RoutedCommand("SourceKeyerOptionSelect", typeof(CopySwapWipes));
        public static RoutedCommand DestKeyerOptionSelect = new RoutedCommand("DestKeyerOptionSelect", typeof(CopySwapWipes));
        public static RoutedCommand SourceDeviceSelect = new RoutedCommand("SourceDeviceSelect", typeof(CopySwapWipes));
        public static RoutedCommand DestDeviceSelect = new RoutedCommand("DestDeviceSelect", typeof(CopySwapWipes));
        /// <summary>
        /// Copy and Undo ignore their parameter; they act only on the selections already stored in
        /// the model, so the masks they send always reflect the current page state.
        /// </summary>
        public static RoutedCommand Copy = new RoutedCommand("Copy", typeof(CopySwapWipes));
        public static RoutedCommand Undo = new RoutedCommand("Undo", typeof(CopySwapWipes));
        /// <summary>
        /// The mattes toggle also ignores its parameter and simply inverts the model flag, so two
        /// quick executions return it to its earlier state.
        /// </summary>
        public static RoutedCommand IncludeMattesToggle = new RoutedCommand("IncludeMattesToggle", typeof(CopySwapWipes));
        /// <summary>
        /// Its handler expects an integral parameter that Enum.ToObject can convert to
        /// E_WipeGenerator.
        /// </summary>
        public static RoutedCommand WipeGeneratorSelect = new RoutedCommand("WipeGeneratorSelect", typeof(CopySwapWipes));

        /// <summary>
        /// Loads the XAML, takes the model from the resources, subscribes to avatar and
        /// system-model changes, then moves source and destination onto an enabled mix effect. All
        /// steps share one try block, so an exception in an early step skips every later step and
        /// is only logged.
        /// </summary>
        public CopySwapWipes()
        {
            try
            {
                // Must run first: the Resources lookup below finds the ObjectDataProvider only
                // after the XAML has been loaded into this page.
                InitializeComponent();
                // The `as` casts yield null instead of throwing when the resource is missing or
                // holds another type; a null provider then throws on the next line, which the
                // catch logs, leaving copySwapWipesModel null.
                ObjectDataProvider objProvider = this.Resources["CopySwapWipesModel"] as ObjectDataProvider;
                copySwapWipesModel = objProvider.Data as CopySwapWipesModel;

                // Subscriptions come before the auto-selection calls, so an avatar change that
                // arrives afterwards re-runs both selections through OnMEAvatarChanged.
                SubscribeToMEAvatar();
                SubscribeToSystemType();
                // Source is checked before destination. The two run independently, so both may end
                // up on the same first enabled mix effect found in Frame.ME.
                AutoSelectIsEnabledMESource();
                AutoSelectIsEnabledMEDest();
            }
            catch (Exception ex)
            {
                // Construction errors are logged and swallowed; the page still appears, but any
                // field not yet set stays at its default.
                LogNut.LogManager.LogException(ex);
            }
        }

        #region RoutedCommand handlers

        /// <summary>
        /// Stores the clicked mix effect as the copy source. A parameter that is not a
        /// MixEffectBase becomes null through the `as` cast rather than raising an exception.
        /// </summary>
        protected void ExecuteSourceMESelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // The mix effects chosen here are later compared with Equals in the generator
                // helpers to decide whether source and destination share a mix effect.
                copySwapWipesModel.Source.MasterME = args.Parameter as Devices.MixEffectBase;
                // Any change of selection invalidates the last copy, so undo stays disabled until
                // the next successful Copy turns it back on; this is what lets ExecuteUndo rebuild
                // exactly the masks of that copy.
                copySwapWipesModel.IsUndoEnabled = false;

            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Same pattern as the source handler, applied to the destination side.
        /// </summary>
        protected void ExecuteDestMESelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // A null here makes the later Source.MasterME.Equals comparison return false, so
                // the helpers take their different-mix-effect branches.
                copySwapWipesModel.Dest.MasterME = args.Parameter as Devices.MixEffectBase;
                copySwapWipesModel.IsUndoEnabled = false;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Stores the device whose DID is later passed to the frame as the copy origin; a parameter
        /// of another type stores null.
        /// </summary>
        protected void ExecuteSourceDeviceSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // The device also decides Source.IsKeyer() and Source.IsTransWipe(), which choose
                // the path taken in GetSrcOrDestOrOpt.
                copySwapWipesModel.Source.MasterDevice = args.Parameter as Devices.CplParameters.DeviceBase;
                copySwapWipesModel.IsUndoEnabled = false;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Besides storing the destination device, resets MasterGenerator to a default that suits
        /// the new device kind before disabling undo.
        /// </summary>
        protected void ExecuteDestDeviceSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // IsTransWipe and IsKeyer are read from the destination right after it is
                // replaced, so the default below always follows the newly chosen device.
                copySwapWipesModel.Dest.MasterDevice = args.Parameter as Devices.CplParameters.DeviceBase;
                // Transition-wipe destinations start on P1 and keyer destinations on K1; a device
                // that is neither keeps the previous MasterGenerator. The generator matters
                // because GetOption and TranslateGeneratorToWipesInfo fall back to it whenever a
                // helper leaves generatorVal at 0.
                if (copySwapWipesModel.Dest.IsTransWipe())
                {
                    copySwapWipesModel.MasterGenerator = E_WipeGenerator.P1;
                }
                else if (copySwapWipesModel.Dest.IsKeyer())
                {
                    copySwapWipesModel.MasterGenerator = E_WipeGenerator.K1;
                }
                // Undo is cleared last, so an exception while setting the device or generator
                // leaves the undo state unchanged.
                copySwapWipesModel.IsUndoEnabled = false;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Direct unboxing cast: a null parameter or a boxed value of another type throws, the
        /// catch logs it, and neither the keyer option nor the undo flag changes.
        /// </summary>
        protected void ExecuteSourceKeyerOptionSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // The stored source option decides whether the keyer paths take their generator
                // from KeyerPstPtnSource (preset pattern) or from GenSource (mask).
                copySwapWipesModel.Source.KeyerOption = (KeyerOption)args.Parameter;
                copySwapWipesModel.IsUndoEnabled = false;
                
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Same unboxing rules as the source-side handler; the destination option picks the
        /// destination bits and, in some paths, extra source bits.
        /// </summary>
        protected void ExecuteDestKeyerOptionSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // A destination option that is neither preset pattern nor a mask leaves those
                // option-specific bits unset in every keyer-destination path.
                copySwapWipesModel.Dest.KeyerOption = (KeyerOption)args.Parameter;
                copySwapWipesModel.IsUndoEnabled = false;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Builds the three masks from the current selections and sends one copy request to the
        /// frame; undo becomes available only after a request was actually sent without throwing.
        /// </summary>
        protected void ExecuteCopy(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                int sourceAction;
                int destAction;
                int option;
                // Reset before building so that an error acknowledged during a previous Copy or
                // Undo does not block this one.
                isError = false;
                // The keyer status of each side and both keyer options decide which of four paths
                // builds the masks; the helpers it calls may show a modal dialog and set isError
                // while it runs.
                GetSrcOrDestOrOpt(copySwapWipesModel.Source.IsKeyer(),
                                    copySwapWipesModel.Dest.IsKeyer(),
                                    copySwapWipesModel.Source.KeyerOption,
                                    copySwapWipesModel.Dest.KeyerOption,
                                    out sourceAction,
                                    out destAction,
                                    out option);
                // When an error was acknowledged the masks are only partly built, so nothing is
                // sent and IsUndoEnabled keeps whatever value it had.
                if (!isError)
                {
                    // The source and destination DIDs identify the devices; sourceAction,
                    // destAction and option are the bit masks just computed. A null MasterDevice
                    // on either side throws here and the catch logs it.
                    SystemResources.Frame.CopySwapWipe.Copy(copySwapWipesModel.Source.MasterDevice.DID,
                                                            copySwapWipesModel.Dest.MasterDevice.DID,
                                                            sourceAction,
                                                            destAction,
                                                            option);
                    // Set only after the frame call returns normally; an exception skips this line
                    // and leaves undo as it was.
                    copySwapWipesModel.IsUndoEnabled = true;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Rebuilds the masks from the current selections, which still match those of the last copy
        /// because every selection handler disables undo, and asks the frame to reverse that copy
        /// with the same masks.
        /// </summary>
        protected void ExecuteUndo(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                int sourceAction;
                int destAction;
                int option;
                // Cleared for the same reason as in ExecuteCopy; a dialog shown during the rebuild
                // can block the undo call.
                isError = false;
                GetSrcOrDestOrOpt(copySwapWipesModel.Source.IsKeyer(),
                                    copySwapWipesModel.Dest.IsKeyer(),
                                    copySwapWipesModel.Source.KeyerOption,
                                    copySwapWipesModel.Dest.KeyerOption,
                                    out sourceAction,
                                    out destAction,
                                    out option);
                // The frame undo runs only when the rebuild raised no acknowledged error.
                if (!isError)
                {
                    SystemResources.Frame.CopySwapWipe.Undo(copySwapWipesModel.Source.MasterDevice.DID,
                                                            copySwapWipesModel.Dest.MasterDevice.DID,
                                                            sourceAction,
                                                            destAction,
                                                            option);
                }
                // Undo is cleared whether or not the frame call was made, so one copy can be
                // undone at most once; it is skipped only if an exception was thrown earlier in
                // the try block.
                copySwapWipesModel.IsUndoEnabled = false;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Flips the mattes flag and disables undo; GetOption reads the flag later to add the MATTE
        /// bit to option.
        /// </summary>
        protected void ExecuteIncludeMattesToggle(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // Reading and writing the same property means the toggle has no fixed target
                // state; it always inverts the current value.
                copySwapWipesModel.IsMattesIncluded = !copySwapWipesModel.IsMattesIncluded;
                copySwapWipesModel.IsUndoEnabled = false;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Stores the options-panel generator, which the helpers use as the destination generator
        /// whenever the source does not supply one.
        /// </summary>
        protected void ExecuteWipeGeneratorSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // Enum.ToObject accepts any boxed integral value, including numbers with no named
                // member; a string parameter throws ArgumentException and a null throws
                // ArgumentNullException, both logged with the model unchanged.
                copySwapWipesModel.MasterGenerator = (E_WipeGenerator)(Enum.ToObject(typeof(E_WipeGenerator), args.Parameter));
                copySwapWipesModel.IsUndoEnabled = false;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
	#endregion RoutedCommand handlers

    #region Private Methods
        /// <summary>
        /// Helper Method.
        /// Converts a KeyerOption enum to a WipesCopySwapInfo
        /// </summary>
        private SharedEnums.WipesCopySwapInfo GetWipesCopySwapInfo(KeyerOption keyerOption)
        {
            // Only ForceMask and InhibitMask map to same-named values; every other option,
            // PresetPattern included, returns PresetPatthern. Callers OR the result into
            // sourceAction or destAction as keyer bits, so the mapping decides which mask kind is
            // set on that side.
            if (keyerOption == KeyerOption.ForceMask)
            {
                return SharedEnums.WipesCopySwapInfo.ForceMask;
            }
            else if (keyerOption == KeyerOption.InhibitMask)
            {
                return SharedEnums.WipesCopySwapInfo.InhibitMask;
            }
            else if (keyerOption == KeyerOption.PresetPattern)
            {
                return SharedEnums.WipesCopySwapInfo.PresetPatthern;
            }
            else if (keyerOption == KeyerOption.PresetPattern)
            {
                return SharedEnums.WipesCopySwapInfo.PresetPatthern;
            }
            // Reached for any option not matched above, so the method always returns one of the
            // three values and never throws.
            return SharedEnums.WipesCopySwapInfo.PresetPatthern;            
        }

        /// <summary>
        /// Helper method
        /// Converts eKeyerPstPttnSource to a WipesCopySwapInfo
        /// </summary>
        private SharedEnums.WipesCopySwapInfo GetWipesCopySwapInfo(SharedEnums.eKeyerPstPttnSource wipeSource)
        {
            // Utility1 is both the initial value and the result for any source not listed in the
            // switch, so an unknown source cannot be told apart from eKeySrcUtility1 by the
            // returned value.
            SharedEnums.WipesCopySwapInfo info = SharedEnums.WipesCopySwapInfo.Utility1;
            switch (wipeSource)
            {
                case SharedEnums.eKeyerPstPttnSource.eKeySrcUtility1:
                    info = SharedEnums.WipesCopySwapInfo.Utility1;
                    break;
                case SharedEnums.eKeyerPstPttnSource.eKeySrcUtility2:
                    info = SharedEnums.WipesCopySwapInfo.Utility2;
                    break;
                case SharedEnums.eKeyerPstPttnSource.eKeySrcSqueezeback:
                    info = SharedEnums.WipesCopySwapInfo.SqueezeBack;
                    break;
                case SharedEnums.eKeyerPstPttnSource.eKeySrcPri1:
                    info = SharedEnums.WipesCopySwapInfo.Pri1;
                    break;
                case SharedEnums.eKeyerPstPttnSource.eKeySrcPri2:
                    info = SharedEnums.WipesCopySwapInfo.Pri2;
                    break;
                case SharedEnums.eKeyerPstPttnSource.eKeySrcSec1:
                    info = SharedEnums.WipesCopySwapInfo.Sec1;
                    break;
                case SharedEnums.eKeyerPstPttnSource.eKeySrcSec2:
                    info = SharedEnums.WipesCopySwapInfo.Sec2;
                    break;
            }
            return info;
        }

        /// <summary>
        /// Helper Method.
        /// Converts eWipeTransitionSource to a WipesCopySwapInfo
        /// </summary>

        private SharedEnums.WipesCopySwapInfo GetWipesCopySwapInfo(SharedEnums.eWipeTransitionSource wipeSource)
        {
            // Utility1 is the default here too; the utility transition sources and kWTSNone are
            // not listed, so they also come back as Utility1 rather than a value of their own.
            SharedEnums.WipesCopySwapInfo info = SharedEnums.WipesCopySwapInfo.Utility1;
            switch (wipeSource)
            {
                case SharedEnums.eWipeTransitionSource.eWipeTransPrimary1:                    
                    info = SharedEnums.WipesCopySwapInfo.Pri1;
                    break;
                case SharedEnums.eWipeTransitionSource.eWipeTransPrimary2:
                    info = SharedEnums.WipesCopySwapInfo.Pri2;
                    break;
                case SharedEnums.eWipeTransitionSource.eWipeTransSecondary1:
                    info = SharedEnums.WipesCopySwapInfo.Sec1;
                    break;
                case SharedEnums.eWipeTransitionSource.eWipeTransSecondary2:
                    info = SharedEnums.WipesCopySwapInfo.Sec2;
                    break;
            }
            return info;
        }

        /// <summary>
        /// Helper Method.
        /// Based on whether the destination is keyer or trans, sets the GENERATOR_SELECT_MASK in destAction
        /// </summary>
        private int GetDestAction(bool isKeyer, KeyerOption destKeyerOption)
        {
            // Builds a destination mask: the two load bits always, then either the mapped keyer
            // option for a keyer destination or the transition bits for any other destination.
            int retValue = 0;
            //Set LOAD_ALL, LOAD_WIPE, Keyer - destAction's GENERATOR_SELECT_MAS bits
            retValue = (int)SharedEnums.WipesCopySwapConst.LOAD_ALL | 
                        (int)SharedEnums.WipesCopySwapConst.LOAD_WIPE;

            //Set the Keyer settings - destAction's GENERATOR_SELECT_MAS bits
            if (isKeyer)
            {
                // For a keyer destination the mapped option value is added; for example ForceMask
                // gives LOAD_ALL | LOAD_WIPE plus WipesCopySwapInfo.ForceMask.
                retValue += (int) GetWipesCopySwapInfo(destKeyerOption);
            }
            else
            {
                // For a transition destination the combination TRANSITION | LOAD_ALL is computed
                // first and then added with + to the value from the first step.
                retValue += (int)SharedEnums.WipesCopySwapConst.TRANSITION | 
                            (int)SharedEnums.WipesCopySwapConst.LOAD_ALL;
            }
            // The result is a single integer ready to be passed as destAction; nothing in it
            // depends on the source side.
            return retValue;
        }

        /// <summary>
        /// Based on the Source Device and Destination Device enums determines the 
        /// Source Action, Dest Action and Options variables for copy, undo operations
        /// </summary>
        private void GetSrcOrDestOrOpt(bool isSrcKeyer, bool isDestKeyer, KeyerOption srcKeyerOption, KeyerOption destKeyerOption, out int sourceAction, out int destAction, out int option)
        {
            // Local Variables
            sourceAction = 0;
            // All three outputs start at 0 and are only extended with OR below, so each branch's
            // flags accumulate on top of each other and nothing set earlier is ever cleared.
            destAction = 0;
            option = 0;
            // keyerGenSource stays 0 when the source keyer option is neither a preset pattern nor
            // a mask; that 0 is converted to the keyer-source enum as-is. transGenSource is set
            // from the model in both transition-source branches.
            int keyerGenSource = 0;
            int transGenSource = 0;

            // The four branches cover every combination of source kind and destination kind, so
            // exactly one runs on each call.
            if (isSrcKeyer && isDestKeyer)
            {
                // Source - keyer, Destination - keyer
                destAction = destAction | (int)SharedEnums.WipesCopySwapConst.LOAD_ALL;
                // Keyer destinations in this path always get both load bits, whatever the keyer
                // options are.
                destAction = destAction | (int)SharedEnums.WipesCopySwapConst.LOAD_WIPE;
                // A preset-pattern source takes its generator number from KeyerPstPtnSource; a
                // mask source uses GenSource instead. Any other source option adds no source bits
                // and leaves the generator at 0.
                if (srcKeyerOption == KeyerOption.PresetPattern)
                {
                    // The model value is a raw integer; it is converted to
                    // PresetPatternAndMaskGenSource only after the option-specific bits are set.
                    keyerGenSource = copySwapWipesModel.KeyerPstPtnSource;
                    sourceAction = sourceAction | (int)SharedEnums.WipesCopySwapInfo.kGSMPreset;
                    
                    // The destination option adds matching bits: a preset-pattern destination gets
                    // kGSMPreset, a mask destination gets its mapped mask value, and any other
                    // option adds nothing on the destination.
                    if (destKeyerOption == KeyerOption.PresetPattern)
                    {
                        // set bit 6 - The Pattern Options include a Pattern Generator 
                        sourceAction = sourceAction | (int)SharedEnums.WipesCopySwapInfo.kGSMOptions; // 64
                        // With a preset-pattern source and destination, both sides carry
                        // kGSMPreset and the source additionally carries kGSMOptions.
                        destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kGSMPreset;
                    }
                    else if (destKeyerOption == KeyerOption.InhibitMask || destKeyerOption == KeyerOption.ForceMask)
                    {
                        // Because + binds tighter than |, the two constants are summed first and
                        // the sum is ORed into sourceAction; with the values in the trailing note
                        // that sum is 80.
                        sourceAction = sourceAction | (int)SharedEnums.WipesCopySwapInfo.kGSMOptions + (int)SharedEnums.WipesCopySwapInfo.kGSMMask; // 64+16
                        // GetWipesCopySwapInfo maps ForceMask or InhibitMask to its own value, so
                        // only the chosen mask kind is set on the destination.
                        destAction = destAction | (int)GetWipesCopySwapInfo(destKeyerOption);
                    }
                }
                else if (srcKeyerOption == KeyerOption.InhibitMask || srcKeyerOption == KeyerOption.ForceMask)
                {
                    // Mask sources read GenSource rather than KeyerPstPtnSource, so the two model
                    // values must each hold the generator for their own option.
                    keyerGenSource = copySwapWipesModel.GenSource;
                    // The destination keyer option again picks both the extra source bits and the
                    // destination bits.
                    if (destKeyerOption == KeyerOption.PresetPattern)
                    {
                        // The literal is merged as raw bits next to the named flags; the other
                        // branches use other literals, and all of them are ORed into the same
                        // sourceAction layout.
                        sourceAction = sourceAction | 32;
                        destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kGSMPreset;
                    }
                    else if (destKeyerOption == KeyerOption.InhibitMask || destKeyerOption == KeyerOption.ForceMask)
                    {
                        // A mask-to-mask copy sets kGSMMask on the source; the mask kind itself is
                        // added to the source right after this if/else.
                        sourceAction = sourceAction | (int)SharedEnums.WipesCopySwapInfo.kGSMMask;
                        destAction = destAction | (int)GetWipesCopySwapInfo(destKeyerOption);
                    }
                    // Set source action keyer source bits
                    sourceAction = sourceAction | (int)GetWipesCopySwapInfo(srcKeyerOption);
                }

                // Translate the copySwapWipesModel.KeyerPstPtnSource and copySwapWipesModel.GenSource  to PresetPatternAndMaskGenSource
                PresetPatternAndMaskGenSource keyerSource = (PresetPatternAndMaskGenSource)Enum.ToObject(typeof(PresetPatternAndMaskGenSource), keyerGenSource);
                // keyerSource above comes from Enum.ToObject, which does not check the value, so a
                // model number with no named member passes through and matches no case in the
                // helper's switch, leaving its generatorVal at 0.
                int enchiladaSourceAction = 0;
                int enchiladaDestAction = 0;
                int enchiladaOption = 0;
                // The generator-specific bits come from a separate helper and are merged by OR, so
                // they add to the option bits chosen above without clearing them. The helper may
                // show an error dialog and set isError.
                GetEnchialdaKTKActionGenOption(keyerSource, out enchiladaSourceAction, out enchiladaDestAction, out enchiladaOption);
                // Merging happens even when isError was set; the caller checks the flag before
                // using the result.
                sourceAction = sourceAction | enchiladaSourceAction;
                destAction = destAction | enchiladaDestAction;
                option = option | enchiladaOption;
                
            }
            else if (isSrcKeyer && !isDestKeyer)
            {
                // Source - keyer, Destination - trans wipe
                if (srcKeyerOption == KeyerOption.PresetPattern)
                {
                    // Keyer-to-transition: the source generator is chosen as in the keyer-to-keyer
                    // path, but the destination gets TRANSITION and LOAD_ALL instead of the keyer
                    // load bits.
                    keyerGenSource = copySwapWipesModel.KeyerPstPtnSource;
                    // A raw literal for the preset-pattern source, ORed with kGSMPreset on the
                    // next line; the mask branch below uses a different literal.
                    sourceAction = sourceAction | 96;
                    sourceAction = sourceAction | (int)SharedEnums.WipesCopySwapInfo.kGSMPreset;
                }
                else if (srcKeyerOption == KeyerOption.InhibitMask || srcKeyerOption == KeyerOption.ForceMask)
                {
                    // Mask sources again read GenSource and add their mapped mask kind after the
                    // literal.
                    keyerGenSource = copySwapWipesModel.GenSource;
                    // A raw literal for mask sources, merged as bits in the same way as the
                    // preset-pattern literal.
                    sourceAction = sourceAction | 48;
                    sourceAction = sourceAction | (int)GetWipesCopySwapInfo(srcKeyerOption);
                }
                // Translate the copySwapWipesModel.KeyerPstPtnSource and copySwapWipesModel.GenSource  to PresetPatternAndMaskGenSource
                PresetPatternAndMaskGenSource keyerSource = (PresetPatternAndMaskGenSource)Enum.ToObject(typeof(PresetPatternAndMaskGenSource), keyerGenSource);
                // In this path the destination bits do not depend on either keyer option.
                destAction = destAction | (int)SharedEnums.WipesCopySwapConst.TRANSITION;
                destAction = destAction | (int)SharedEnums.WipesCopySwapConst.LOAD_ALL;
                //Translate
                int enchiladaSourceAction = 0;
                int enchiladaDestAction = 0;
                int enchiladaOption = 0;
                // Keyer-to-transition generator bits; this helper refuses a keyer box source with
                // an error dialog, since a box has no transition counterpart.
                GetEnchiladaKTTActionGenOption(keyerSource, out enchiladaSourceAction, out enchiladaDestAction, out enchiladaOption);
                sourceAction = sourceAction | enchiladaSourceAction;
                destAction = destAction | enchiladaDestAction;
                option = option | enchiladaOption;
            }
            else if (!isSrcKeyer && isDestKeyer)
            {
                // Source - trans wipe, Destination - keyer
                transGenSource = copySwapWipesModel.WipeTransSource;
                // Transition-wipe sources always start with kGSDTrans and take their generator
                // from WipeTransSource; the source keyer option is not read in either
                // transition-source path.
                sourceAction = sourceAction | (int)SharedEnums.WipesCopySwapInfo.kGSDTrans;
                // Keyer destinations in this path get LOAD_ALL only, without the LOAD_WIPE bit
                // used in the keyer-to-keyer path.
                destAction = destAction | (int)SharedEnums.WipesCopySwapConst.LOAD_ALL;

                // The destination keyer option picks a source literal and the destination bits;
                // any option other than preset pattern or a mask leaves both unchanged.
                if (destKeyerOption == KeyerOption.PresetPattern)
                {
                    // Raw literal for a preset-pattern destination; the mask destination below
                    // uses a different one.
                    sourceAction = sourceAction | 144;
                    destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kGSMPreset;
                }
                else if (destKeyerOption == KeyerOption.InhibitMask || destKeyerOption == KeyerOption.ForceMask)
                {
                    // Raw literal for a mask destination; the destination itself gets the mapped
                    // mask kind.
                    sourceAction = sourceAction | 128;
                    destAction = destAction | (int)GetWipesCopySwapInfo(destKeyerOption);
                }

                //Translate
                SharedEnums.eWipeTransitionSource transitionSource = (SharedEnums.eWipeTransitionSource)Enum.ToObject(typeof(SharedEnums.eWipeTransitionSource), transGenSource);
                int enchiladaSourceAction = 0;
                int enchiladaDestAction = 0;
                int enchiladaOption = 0;
                // The transition-to-keyer helper converts transition sources to keyer generator
                // numbers for option and, with pattern mix on, copies the transition pair into the
                // keyer wipes.
                GetEnchiladaTTKActionGenOption(transitionSource, out enchiladaSourceAction, out enchiladaDestAction, out enchiladaOption);
                sourceAction = sourceAction | enchiladaSourceAction;
                destAction = destAction | enchiladaDestAction;
                option = option | enchiladaOption;
                
            }
            else if (!isSrcKeyer && !isDestKeyer)
            {
                // Source - trans wipe, Destination - trans wipe
                transGenSource = copySwapWipesModel.WipeTransSource;
                // Transition-to-transition: the source gets kGSDTrans plus a raw literal, the
                // destination gets TRANSITION and LOAD_ALL, and neither keyer option is read.
                sourceAction = sourceAction | (int)SharedEnums.WipesCopySwapInfo.kGSDTrans;
                // Raw literal merged as bits like the other branch literals.
                sourceAction = sourceAction | 112;
                destAction = destAction | (int)SharedEnums.WipesCopySwapConst.TRANSITION;
                destAction = destAction | (int)SharedEnums.WipesCopySwapConst.LOAD_ALL;
                //Translate
                SharedEnums.eWipeTransitionSource transitionSource = (SharedEnums.eWipeTransitionSource)Enum.ToObject(typeof(SharedEnums.eWipeTransitionSource), transGenSource);
                int enchiladaSourceAction = 0;
                int enchiladaDestAction = 0;
                int enchiladaOption = 0;
                // GetTTTActionGenOption keeps transition numbering on both sides, using the Pri1,
                // Pri2, Sec1 and Sec2 flags rather than the keyer-source flags.
                GetTTTActionGenOption(transitionSource, out enchiladaSourceAction, out enchiladaDestAction, out enchiladaOption);
                sourceAction = sourceAction | enchiladaSourceAction;
                destAction = destAction | enchiladaDestAction;
                option = option | enchiladaOption;
            }
        }

        /// <summary>
        /// Given the keyerSource enum to translate, obtains the :
        /// srcAction, destAction and option parameters used for copy/undo operations
        /// Called when in a keyer to keyer copy operation.
        /// </summary>
        private void GetKTKActionGenOption(PresetPatternAndMaskGenSource keyerSource, out int srcAction, out int destAction, out int option)
        {
            // Plain keyer-to-keyer variant. Every case leaves generatorVal set; a nonzero value
            // means the source generator number itself was written into option, while 0 means the
            // trailing steps take the destination generator from MasterGenerator.
            int generatorVal = 0;
            srcAction = 0;
            destAction = 0;
            option = 0;

            // Cases fall into utility, keyer wipe, keyer box, primary, secondary and none; a value
            // matching no case behaves like none.
            switch (keyerSource)
            {
                case PresetPatternAndMaskGenSource.kPPMGSourceUtility1:
                case PresetPatternAndMaskGenSource.kPPMGSourceUtility2:
                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_SRC;
                    destAction = destAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_DEST;
                    // generatorVal is the numeric keyer-source value, ORed into option together
                    // with TRANS, so the destination generator is named by number rather than by a
                    // flag.
                    generatorVal = (int)keyerSource;
                    option = option | (int)SharedEnums.WipesCopySwapConst.TRANS;
                    option = option | generatorVal;
                    break;
                // In this variant each keyer-wipe source sets its own flag on both sides with
                // KEYER and its number, without reading the keyer-wipe pattern-mix flags that the
                // Enchiala variant consults.
                case PresetPatternAndMaskGenSource.kPPMGSourceKeyerWipe:
                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe;
                    destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe;
                    generatorVal = (int)keyerSource;
                    option = option | (int)SharedEnums.WipesCopySwapConst.KEYER;
                    option = option | generatorVal;
                    break;
                case PresetPatternAndMaskGenSource.kPPMGSourceKeyerWipe2:
                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe2;
                    destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe2;
                    generatorVal = (int)keyerSource;
                    option = option | (int)SharedEnums.WipesCopySwapConst.KEYER;
                    option = option | generatorVal;
                    break;
                case PresetPatternAndMaskGenSource.kPPMGSourceKeyerBox:
                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerBox;
                    destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerBox;
                    generatorVal = (int)keyerSource;
                    option = option | (int)SharedEnums.WipesCopySwapConst.KEYER;
                    option = option | generatorVal;
                    break;
                case PresetPatternAndMaskGenSource.kPPMGSourcePrimary1:
                case PresetPatternAndMaskGenSource.kPPMGSourcePrimary2:
                    // Secondary only exists on 2E - so if source and dest ME are equal, check pri only
                    if (copySwapWipesModel.Source.MasterME.Equals(copySwapWipesModel.Dest.MasterME))
                    {
                        // Same mix effect on both sides: the generator is selected by number with
                        // GENERATOR_SELECT_SRC/DEST and TRANS, and no per-generator flags are set.
                        srcAction = srcAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_SRC;
                        destAction = destAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_DEST;
                        generatorVal = (int)keyerSource;
                        option = option | (int)SharedEnums.WipesCopySwapConst.TRANS;
                        option = option | generatorVal;
                    }
                    else
                    {
                        // Different mix effects with pattern mix on: both primaries are copied as
                        // a pair on each side with TRANSPATTERN and the source number.
                        if (copySwapWipesModel.IsPatternMixOn)
                        {
                            srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary1;
                            srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary2;
                            destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary1;
                            destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary2;
                            generatorVal = (int)keyerSource;
                            option = option | (int)SharedEnums.WipesCopySwapConst.TRANSPATTERN;
                            option = option | generatorVal;
                        }
                        else
                        {
                            // Pattern mix off: only the chosen primary is flagged on the source;
                            // generatorVal 0 makes the trailing steps take the destination from
                            // MasterGenerator.
                            if (keyerSource == PresetPatternAndMaskGenSource.kPPMGSourcePrimary1)
                            {
                                srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary1;
                            }
                            else
                            {
                                srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary2;
                            }
                            // Clearing generatorVal here is what routes the destination through
                            // GetOption and TranslateGeneratorToWipesInfo below.
                            generatorVal = 0;
                            option = option | (int)SharedEnums.WipesCopySwapConst.KEYER;
                        }
                    }
                    break;
                case PresetPatternAndMaskGenSource.kPPMGSourceSecondary1:
                case PresetPatternAndMaskGenSource.kPPMGSourceSecondary2:
                    // Secondary exists on 2E Model only - so if source and dest ME are equal, check pri only
                    if (copySwapWipesModel.Source.MasterME.Equals(copySwapWipesModel.Dest.MasterME))
                    {
                        srcAction = srcAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_SRC;
                        destAction = destAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_DEST;
                        generatorVal = (int)keyerSource;
                        option = option | (int)SharedEnums.WipesCopySwapConst.TRANS;
                        option = option | generatorVal;
                    }
                    else
                    {
                        // The negated comparison shows the error whenever the destination
                        // mix-effect mode is anything other than E2; only the E2 mode reaches the
                        // secondary-pair handling.
                        if (!((SharedEnums.eMEModeType)Enum.ToObject(typeof(SharedEnums.eMEModeType), copySwapWipesModel.DestMEMode) == SharedEnums.eMEModeType.E2))
                        {
                            // The message text is read from the localization document by path; the
                            // dialog title is looked up separately in ShowCopyErrorDialog.
                            string error = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/CopySwap/Wipes/MESplitCopyErrorMsg").InnerText;
                            System.Windows.Forms.DialogResult diagRet = ShowCopyErrorDialog(error);
                            // isError is set only when the dialog reports OK; the partial masks
                            // are still returned, but ExecuteCopy and ExecuteUndo then skip the
                            // frame call.
                            if (diagRet == System.Windows.Forms.DialogResult.OK)
                            {
                                isError = true;
                            }
                        }
                        else //if 2E system
                        {
                            if (copySwapWipesModel.IsPatternMixOn)
                            {
                                srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary1;
                                srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary2;
                                destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary1;
                                destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary2;
                                generatorVal = (int)keyerSource;
                                option = option | (int)SharedEnums.WipesCopySwapConst.TRANSPATTERN;
                                option = option | generatorVal;
                            }
                            else
                            {
                                if (keyerSource == PresetPatternAndMaskGenSource.kPPMGSourceSecondary1)
                                {
                                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary1;
                                }
                                else
                                {
                                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary2;
                                }
                                generatorVal = 0;
                                option = option | (int)SharedEnums.WipesCopySwapConst.KEYER;
                            }
                        }
                    }
                    break;
                // None adds no generator flags; only the trailing steps contribute the
                // MasterGenerator bits and MATTE.
                case PresetPatternAndMaskGenSource.kPPMGSourceNone:
                    generatorVal = 0;
                    break;
            }
            //Set the dest pat gen (generatorVal)
            option = option | GetOption(generatorVal);

            // With generatorVal 0, GetOption above has already put the MasterGenerator number into
            // option, and this adds the matching WipesCopySwapInfo flag to the destination.
            if (generatorVal == 0)
            {
                // For example, MasterGenerator K1 adds kPPMGSourceKeyerWipe to destAction.
                destAction = destAction | (int)TranslateGeneratorToWipesInfo(copySwapWipesModel.MasterGenerator);
            }
            
        }

        /// <summary>
        /// Given the keyerSource enum to translate, obtains the :
        /// srcAction, destAction and option parameters used for copy/undo operations.
        /// </summary>
        private void GetEnchialdaKTKActionGenOption(PresetPatternAndMaskGenSource keyerSource, out int srcAction, out int destAction, out int option)
        {
            // Keyer-to-keyer generator bits used by GetSrcOrDestOrOpt. Worked case: source
            // kPPMGSourceKeyerWipe, keyer-wipe-1 pattern mix off, MasterGenerator K2, mattes
            // included gives srcAction kPPMGSourceKeyerWipe, option KEYER | MATTE |
            // kPPMGSourceKeyerWipe2 (the last two from GetOption), and destAction
            // kPPMGSourceKeyerWipe2 from TranslateGeneratorToWipesInfo.
            int generatorVal = 0;
            srcAction = 0;
            destAction = 0;
            option = 0;

            switch (keyerSource)
            {
                case PresetPatternAndMaskGenSource.kPPMGSourceUtility1:
                case PresetPatternAndMaskGenSource.kPPMGSourceUtility2:
                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_SRC;
                    destAction = destAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_DEST;
                    // Utility generators are named by number with TRANS, whatever the mix effects
                    // or pattern-mix flags are.
                    generatorVal = (int)keyerSource;
                    option = option | (int)SharedEnums.WipesCopySwapConst.TRANS;
                    option = option | generatorVal;
                    break;
                case PresetPatternAndMaskGenSource.kPPMGSourceKeyerWipe:
                    // Keyer wipe 1 with its own pattern mix on copies both keyer wipes as a pair
                    // on each side with TRANSPATTERN; otherwise only wipe 1 is flagged on the
                    // source and the destination comes from MasterGenerator.
                    if (copySwapWipesModel.IsKeyerWipe1PatternMixOn)
                    {
                        srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe;
                        srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe2;
                        destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe;
                        destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe2;
                        generatorVal = (int)keyerSource;
                        option = option | (int)SharedEnums.WipesCopySwapConst.TRANSPATTERN;
                        option = option | generatorVal;
                    }
                    else
                    {
                        // Source-only flag: destAction gets its generator flag from the trailing
                        // MasterGenerator step.
                        srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe;
                        generatorVal = 0;
                        option = option | (int)SharedEnums.WipesCopySwapConst.KEYER;
                    }
                    break;
                case PresetPatternAndMaskGenSource.kPPMGSourceKeyerWipe2:
                    // Keyer wipe 2 reads its own pattern-mix flag but sets the same pair of flags
                    // as keyer wipe 1 when it is on.
                    if (copySwapWipesModel.IsKeyerWipe2PatternMixOn)
                    {
                        srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe;
                        srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe2;
                        destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe;
                        destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe2;
                        generatorVal = (int)keyerSource;
                        option = option | (int)SharedEnums.WipesCopySwapConst.TRANSPATTERN;
                        option = option | generatorVal;
                    }
                    else
                    {
                        srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe2;
                        generatorVal = 0;
                        option = option | (int)SharedEnums.WipesCopySwapConst.KEYER;
                    }
                    break;
                // The keyer box has no pattern-mix pairing: it is flagged on both sides with KEYER
                // and its own number, so the trailing MasterGenerator step is skipped.
                case PresetPatternAndMaskGenSource.kPPMGSourceKeyerBox:
                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerBox;
                    destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerBox;
                    generatorVal = (int)keyerSource;
                    option = option | (int)SharedEnums.WipesCopySwapConst.KEYER;
                    option = option | generatorVal;
                    break;
                case PresetPatternAndMaskGenSource.kPPMGSourcePrimary1:
                case PresetPatternAndMaskGenSource.kPPMGSourcePrimary2:
                    // Secondary only exists on 2E - so if source and dest ME are equal, check pri only
                    if (copySwapWipesModel.Source.MasterME.Equals(copySwapWipesModel.Dest.MasterME))
                    {
                        // Same mix effect: named by number with TRANS, as for the utility
                        // generators.
                        srcAction = srcAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_SRC;
                        destAction = destAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_DEST;
                        generatorVal = (int)keyerSource;
                        option = option | (int)SharedEnums.WipesCopySwapConst.TRANS;
                        option = option | generatorVal;
                    }
                    else
                    {
                        // Primaries use the general IsPatternMixOn flag, not the keyer-wipe
                        // pattern-mix flags read above.
                        if (copySwapWipesModel.IsPatternMixOn)
                        {
                            srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary1;
                            srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary2;
                            destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary1;
                            destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary2;
                            generatorVal = (int)keyerSource;
                            option = option | (int)SharedEnums.WipesCopySwapConst.TRANSPATTERN;
                            option = option | generatorVal;
                        }
                        else
                        {
                            // Pattern mix off: only the chosen primary is flagged on the source,
                            // and generatorVal 0 hands the destination to MasterGenerator.
                            if (keyerSource == PresetPatternAndMaskGenSource.kPPMGSourcePrimary1)
                            {
                                srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary1;
                            }
                            else
                            {
                                srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary2;
                            }
                            generatorVal = 0;
                            option = option | (int)SharedEnums.WipesCopySwapConst.KEYER;
                        }
                    }
                    break;
                case PresetPatternAndMaskGenSource.kPPMGSourceSecondary1:
                case PresetPatternAndMaskGenSource.kPPMGSourceSecondary2:
                    // Secondary exists on 2E Model only - so if source and dest ME are equal, check pri only
                    if (copySwapWipesModel.Source.MasterME.Equals(copySwapWipesModel.Dest.MasterME))
                    {
                        srcAction = srcAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_SRC;
                        destAction = destAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_DEST;
                        generatorVal = (int)keyerSource;
                        option = option | (int)SharedEnums.WipesCopySwapConst.TRANS;
                        option = option | generatorVal;
                    }
                    else
                    {
                        // Any destination mode other than E2 ends in the error dialog; isError
                        // follows only an OK result.
                        if (!((SharedEnums.eMEModeType)Enum.ToObject(typeof(SharedEnums.eMEModeType), copySwapWipesModel.DestMEMode) == SharedEnums.eMEModeType.E2))
                        {
                            string error = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/CopySwap/Wipes/MESplitCopyErrorMsg").InnerText;
                            System.Windows.Forms.DialogResult diagRet = ShowCopyErrorDialog(error);
                            if (diagRet == System.Windows.Forms.DialogResult.OK)
                            {
                                isError = true;
                            }
                        }
                        else //if 2E system
                        {
                            // E2 destination: the secondary pair is handled exactly like the
                            // primary pair above.
                            if (copySwapWipesModel.IsPatternMixOn)
                            {
                                srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary1;
                                srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary2;
                                destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary1;
                                destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary2;
                                generatorVal = (int)keyerSource;
                                option = option | (int)SharedEnums.WipesCopySwapConst.TRANSPATTERN;
                                option = option | generatorVal;
                            }
                            else
                            {
                                if (keyerSource == PresetPatternAndMaskGenSource.kPPMGSourceSecondary1)
                                {
                                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary1;
                                }
                                else
                                {
                                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary2;
                                }
                                generatorVal = 0;
                                option = option | (int)SharedEnums.WipesCopySwapConst.KEYER;
                            }
                        }
                    }
                    break;
                // None, or any value with no case, adds only the trailing MasterGenerator bits.
                case PresetPatternAndMaskGenSource.kPPMGSourceNone:
                    generatorVal = 0;
                    break;
            }
            //Set the dest pat gen (generatorVal)
            option = option | GetOption(generatorVal);

            // Runs after GetOption so option and destAction name the same MasterGenerator when the
            // source supplied no generator.
            if (generatorVal == 0)
            {
                destAction = destAction | (int)TranslateGeneratorToWipesInfo(copySwapWipesModel.MasterGenerator);
            }

        }

        /// <summary>
        /// Given the transSource enum to translate, obtains the :
        /// srcAction, destAction and option parameters used for copy/undo operations.
        /// </summary>
        private void GetTTTActionGenOption(SharedEnums.eWipeTransitionSource transSource, out int srcAction, out int destAction, out int option)
        {
            // Transition-to-transition generator bits: same case structure as the keyer variants,
            // but with transition-source numbering and no keyer-wipe or box cases.
            int generatorVal = 0;
            srcAction = 0;
            destAction = 0;
            option = 0;

            switch (transSource)
            {
                case SharedEnums.eWipeTransitionSource.eWipeTransUtility1:
                case SharedEnums.eWipeTransitionSource.eWipeTransUtility2:
                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_SRC;
                    destAction = destAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_DEST;
                    // generatorVal keeps the transition-source number, so option carries
                    // transition numbering as a transition destination expects.
                    generatorVal = (int)transSource;
                    option = option | (int)SharedEnums.WipesCopySwapConst.TRANS;
                    option = option | generatorVal;
                    break;
                case SharedEnums.eWipeTransitionSource.eWipeTransPrimary1:
                case SharedEnums.eWipeTransitionSource.eWipeTransPrimary2:
                    // Secondary only exists on 2E - so if source and dest ME are equal, check pri only
                    if (copySwapWipesModel.Source.MasterME.Equals(copySwapWipesModel.Dest.MasterME))
                    {
                        // Same mix effect: named by number with GENERATOR_SELECT_SRC/DEST and
                        // TRANS.
                        srcAction = srcAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_SRC;
                        destAction = destAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_DEST;
                        generatorVal = (int)transSource;
                        option = option | (int)SharedEnums.WipesCopySwapConst.TRANS;
                        option = option | generatorVal;
                    }
                    else
                    {
                        // Different mix effects with pattern mix on: both primaries are flagged on
                        // both sides with the Pri1 and Pri2 WipesCopySwapInfo values rather than
                        // the kPPMG primary flags.
                        if (copySwapWipesModel.IsPatternMixOn)
                        {
                            srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.Pri1;
                            srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.Pri2;
                            destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.Pri1;
                            destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.Pri2;
                            generatorVal = (int)transSource;
                            option = option | (int)SharedEnums.WipesCopySwapConst.TRANSPATTERN;
                            option = option | generatorVal;
                        }
                        else
                        {
                            // Pattern mix off: only the chosen primary is flagged on the source
                            // and the destination comes from MasterGenerator.
                            if (transSource == SharedEnums.eWipeTransitionSource.eWipeTransPrimary1)
                            {
                                srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.Pri1;
                            }
                            else
                            {
                                srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.Pri2;
                            }
                            generatorVal = 0;
                            option = option | (int)SharedEnums.WipesCopySwapConst.KEYER;
                        }
                    }
                    break;
                case SharedEnums.eWipeTransitionSource.eWipeTransSecondary1:
                case SharedEnums.eWipeTransitionSource.eWipeTransSecondary2:
                    // Secondary exists on 2E Model only - so if source and dest ME are equal, check pri only
                    if (copySwapWipesModel.Source.MasterME.Equals(copySwapWipesModel.Dest.MasterME))
                    {
                        srcAction = srcAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_SRC;
                        destAction = destAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_DEST;
                        generatorVal = (int)transSource;
                        option = option | (int)SharedEnums.WipesCopySwapConst.TRANS;
                        option = option | generatorVal;
                    }
                    else
                    {
                        // Non-E2 destination modes end in the error dialog, as in the keyer
                        // variants.
                        if (!((SharedEnums.eMEModeType)Enum.ToObject(typeof(SharedEnums.eMEModeType), copySwapWipesModel.DestMEMode) == SharedEnums.eMEModeType.E2))
                        {
                            string error = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/CopySwap/Wipes/MESplitCopyErrorMsg").InnerText;
                            System.Windows.Forms.DialogResult diagRet = ShowCopyErrorDialog(error);
                            if (diagRet == System.Windows.Forms.DialogResult.OK)
                            {
                                isError = true;
                            }
                        }
                        else //if 2E system
                        {
                            if (copySwapWipesModel.IsPatternMixOn)
                            {
                                srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.Sec1;
                                srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.Sec2;
                                destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.Sec1;
                                destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.Sec2;
                                generatorVal = (int)transSource;
                                option = option | (int)SharedEnums.WipesCopySwapConst.TRANSPATTERN;
                                option = option | generatorVal;
                            }
                            else
                            {
                                if (transSource == SharedEnums.eWipeTransitionSource.eWipeTransSecondary1)
                                {
                                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.Sec1;
                                }
                                else
                                {
                                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.Sec2;
                                }
                                generatorVal = 0;
                                option = option | (int)SharedEnums.WipesCopySwapConst.KEYER;
                            }
                        }
                    }
                    break;
                // kWTSNone, or any value with no case, leaves only the trailing MasterGenerator
                // bits.
                case SharedEnums.eWipeTransitionSource.kWTSNone:
                    generatorVal = 0;
                    break;
            }
            //Set the dest pat gen (generatorVal)
            option = option | GetOption(generatorVal);

            // A transition destination turns MasterGenerator into a Pri or Sec flag here; K1 or K2
            // map to keyer-wipe flags instead.
            if (generatorVal == 0)
            {
                destAction = destAction | (int)TranslateGeneratorToWipesInfo(copySwapWipesModel.MasterGenerator);
            }
        }

        /// <summary>
        /// Given the transSource enum to translate, obtains the :
        /// srcAction, destAction and option parameters used for copy/undo operations.
        /// Used when copying/undoing a transition to a keyer operation
        /// </summary>
        private void GetTTKActionGenOption(SharedEnums.eWipeTransitionSource transSource, out int srcAction, out int destAction, out int option)
        {
            // Plain transition-to-keyer variant: same case structure as GetTTTActionGenOption, but
            // every generator number goes through TranslateTranstoKeyerSource and the flags are
            // the kPPMG keyer-side ones.
            int generatorVal = 0;
            srcAction = 0;
            destAction = 0;
            option = 0;

            switch (transSource)
            {
                case SharedEnums.eWipeTransitionSource.eWipeTransUtility1:
                case SharedEnums.eWipeTransitionSource.eWipeTransUtility2:
                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_SRC;
                    destAction = destAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_DEST;
                    // For example eWipeTransUtility2 becomes kPPMGSourceUtility2, so option
                    // carries the keyer-side number that a keyer destination expects.
                    generatorVal = (int)TranslateTranstoKeyerSource(transSource);
                    option = option | (int)SharedEnums.WipesCopySwapConst.TRANS;
                    option = option | generatorVal;
                    break;
                case SharedEnums.eWipeTransitionSource.eWipeTransPrimary1:
                case SharedEnums.eWipeTransitionSource.eWipeTransPrimary2:
                    // Secondary only exists on 2E - so if source and dest ME are equal, check pri only
                    if (copySwapWipesModel.Source.MasterME.Equals(copySwapWipesModel.Dest.MasterME))
                    {
                        // Same mix effect: named by the translated keyer number with TRANS.
                        srcAction = srcAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_SRC;
                        destAction = destAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_DEST;
                        generatorVal = (int)TranslateTranstoKeyerSource(transSource);
                        option = option | (int)SharedEnums.WipesCopySwapConst.TRANS;
                        option = option | generatorVal;
                    }
                    else
                    {
                        // Different mix effects with pattern mix on: the primary pair is flagged
                        // on both sides with the kPPMG values and TRANSPATTERN.
                        if (copySwapWipesModel.IsPatternMixOn)
                        {
                            srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary1;
                            srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary2;
                            destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary1;
                            destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary2;
                            generatorVal = (int)TranslateTranstoKeyerSource(transSource);
                            option = option | (int)SharedEnums.WipesCopySwapConst.TRANSPATTERN;
                            option = option | generatorVal;
                        }
                        else
                        {
                            if (transSource == SharedEnums.eWipeTransitionSource.eWipeTransPrimary1)
                            {
                                srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary1;
                            }
                            else
                            {
                                srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary2;
                            }
                            generatorVal = 0;
                            option = option | (int)SharedEnums.WipesCopySwapConst.KEYER;
                        }
                    }
                    break;
                case SharedEnums.eWipeTransitionSource.eWipeTransSecondary1:
                case SharedEnums.eWipeTransitionSource.eWipeTransSecondary2:
                    // Secondary exists on 2E Model only - so if source and dest ME are equal, check pri only
                    if (copySwapWipesModel.Source.MasterME.Equals(copySwapWipesModel.Dest.MasterME))
                    {
                        srcAction = srcAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_SRC;
                        destAction = destAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_DEST;
                        generatorVal = (int)TranslateTranstoKeyerSource(transSource);
                        option = option | (int)SharedEnums.WipesCopySwapConst.TRANS;
                        option = option | generatorVal;
                    }
                    else
                    {
                        // Non-E2 destination modes end in the error dialog; only E2 reaches the
                        // secondary handling.
                        if (!((SharedEnums.eMEModeType)Enum.ToObject(typeof(SharedEnums.eMEModeType), copySwapWipesModel.DestMEMode) == SharedEnums.eMEModeType.E2))
                        {
                            string error = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/CopySwap/Wipes/MESplitCopyErrorMsg").InnerText;
                            System.Windows.Forms.DialogResult diagRet = ShowCopyErrorDialog(error);
                            if (diagRet == System.Windows.Forms.DialogResult.OK)
                            {
                                isError = true;
                            }
                        }
                        else //if 2E system
                        {
                            if (copySwapWipesModel.IsPatternMixOn)
                            {
                                srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary1;
                                srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary2;
                                destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary1;
                                destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary2;
                                generatorVal = (int)TranslateTranstoKeyerSource(transSource);
                                option = option | (int)SharedEnums.WipesCopySwapConst.TRANSPATTERN;
                                option = option | generatorVal;
                            }
                            else
                            {
                                if (transSource == SharedEnums.eWipeTransitionSource.eWipeTransSecondary1)
                                {
                                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary1;
                                }
                                else
                                {
                                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary2;
                                }
                                generatorVal = 0;
                                option = option | (int)SharedEnums.WipesCopySwapConst.KEYER;
                            }
                        }
                    }
                    break;
                // kWTSNone, or any value with no case, adds only the trailing MasterGenerator
                // bits.
                case SharedEnums.eWipeTransitionSource.kWTSNone:
                    generatorVal = 0;
                    break;
            }
            //Set the dest pat gen (generatorVal)
            option = option | GetOption(generatorVal);

            // The destination flag comes from MasterGenerator only when the switch left
            // generatorVal at 0.
            if (generatorVal == 0)
            {
                destAction = destAction | (int)TranslateGeneratorToWipesInfo(copySwapWipesModel.MasterGenerator);
            }
        }

        /// <summary>
        /// Given the transSource enum to translate, obtains the :
        /// srcAction, destAction and option parameters used for copy/undo operations.
        /// Called when in a transition to keyer copy operation.
        /// </summary>
        private void GetEnchiladaTTKActionGenOption(SharedEnums.eWipeTransitionSource transSource, out int srcAction, out int destAction, out int option)
        {
            // Transition-to-keyer variant used by GetSrcOrDestOrOpt. Its primary and secondary
            // cases do not compare the two mix effects, and with pattern mix on they copy the
            // transition pair into both keyer wipes. The generator part of option is decided after
            // the switch by pattern mix and source kind rather than by GetOption alone.
            int generatorVal = 0;
            srcAction = 0;
            destAction = 0;
            option = 0;

            switch (transSource)
            {
                case SharedEnums.eWipeTransitionSource.eWipeTransUtility1:
                case SharedEnums.eWipeTransitionSource.eWipeTransUtility2:
                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_SRC;
                    destAction = destAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_DEST;
                    // Utility sources are named by their translated keyer number with TRANS, as in
                    // the plain variant.
                    generatorVal = (int)TranslateTranstoKeyerSource(transSource);
                    option = option | (int)SharedEnums.WipesCopySwapConst.TRANS;
                    option = option | generatorVal;
                    break;
                case SharedEnums.eWipeTransitionSource.eWipeTransPrimary1:
                case SharedEnums.eWipeTransitionSource.eWipeTransPrimary2:
                    // Pattern mix on: the primary pair on the source is mapped onto the two keyer
                    // wipes on the destination.
                    if (copySwapWipesModel.IsPatternMixOn)
                    {
                        //Translate to Keyer1Wipe + Keyer2Wipe . Assign the destaction as Keyer1 Wipe and Keyer2 Wipe and 
                        //set the source option to PATTERNMIX and the source to PRI1 and PRI2.
                        //For src : kPPMGSourcePrimary1
                        srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary1;
                        srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary2;
                        //For dest : kPPMGSourceKeyerWipe
                        destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe;
                        destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe2;

                        // generatorVal receives the translated keyer-source number, but unlike the
                        // utility case it is not ORed into option here; the step after the switch
                        // adds the K2 keyer number instead.
                        generatorVal = (int)TranslateTranstoKeyerSource(transSource);
                        option = option | (int)SharedEnums.WipesCopySwapConst.TRANSPATTERN;
                    }
                    else
                    {
                        // Pattern mix off: only the chosen primary is flagged on the source, and
                        // generatorVal 0 hands the destination to MasterGenerator.
                        if (transSource == SharedEnums.eWipeTransitionSource.eWipeTransPrimary1)
                        {
                            srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary1;
                        }
                        else
                        {
                            srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary2;
                        }
                        generatorVal = 0;
                        option = option | (int)SharedEnums.WipesCopySwapConst.KEYER;
                    }
                    break;
                case SharedEnums.eWipeTransitionSource.eWipeTransSecondary1:
                case SharedEnums.eWipeTransitionSource.eWipeTransSecondary2:
                        // Secondary sources go straight to the E2 mode check; there is no
                        // same-mix-effect branch in this variant.
                        if (!((SharedEnums.eMEModeType)Enum.ToObject(typeof(SharedEnums.eMEModeType), copySwapWipesModel.DestMEMode) == SharedEnums.eMEModeType.E2))
                        {
                            string error = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/CopySwap/Wipes/MESplitCopyErrorMsg").InnerText;
                            System.Windows.Forms.DialogResult diagRet = ShowCopyErrorDialog(error);
                            if (diagRet == System.Windows.Forms.DialogResult.OK)
                            {
                                isError = true;
                            }
                        }
                        else //if 2E system
                        {
                            // E2 with pattern mix on maps the secondary pair onto the two keyer
                            // wipes, as the primary case does.
                            if (copySwapWipesModel.IsPatternMixOn)
                            {
                                //Translate to Keyer1Wipe + Keyer2Wipe . Assign the destaction as Keyer1 Wipe and Keyer2 Wipe and 
                                //set the source option to PATTERNMIX and the source to SEC1 and SEC2.
                                //For src : kPPMGSourceSecondary1
                                srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary1;
                                srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary2;
                                //For dest : kPPMGSourceKeyerWipe
                                destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe;
                                destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe2;

                                // As in the primary case, this number is not ORed into option in
                                // the case itself.
                                generatorVal = (int)TranslateTranstoKeyerSource(transSource);
                                option = option | (int)SharedEnums.WipesCopySwapConst.TRANSPATTERN;
                            }
                            else
                            {
                                if (transSource == SharedEnums.eWipeTransitionSource.eWipeTransSecondary1)
                                {
                                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary1;
                                }
                                else
                                {
                                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary2;
                                }
                                generatorVal = 0;
                                option = option | (int)SharedEnums.WipesCopySwapConst.KEYER;
                            }
                        }
                    break;
                // kWTSNone leaves generatorVal at 0, so the destination flag comes from
                // MasterGenerator.
                case SharedEnums.eWipeTransitionSource.kWTSNone:
                    generatorVal = 0;
                    break;
            }
            // The option generator comes from one of three places: K2 under pattern mix,
            // MasterGenerator for primary, secondary, none and unlisted sources, and GetOption for
            // utility sources. Only the utility branch calls GetOption, so only there can MATTE be
            // added.
            if (copySwapWipesModel.IsPatternMixOn)
            {
                //If this is a pattern mix - the Keyer 2 would be used
                option = option | (int)TranslateWipeIDToKeyerSource(E_WipeGenerator.K2);
            }
            else if (transSource != SharedEnums.eWipeTransitionSource.eWipeTransUtility1 &&
                     transSource != SharedEnums.eWipeTransitionSource.eWipeTransUtility2)
            {
                //If pattern mix is not enable then set the select generator to the one options panel is
                //set to even if it is affected by pattern mix through by another operation
                option = option | (int)TranslateWipeIDToKeyerSource(copySwapWipesModel.MasterGenerator);
            }
            else
            {
                //Utility source
                option = option | GetOption(generatorVal);
            }

            // Skipped whenever a case stored a translated generator number; in the pattern-mix
            // cases that number is nonzero unless the translated enum member is itself 0.
            if (generatorVal == 0)
            {
                destAction = destAction | (int)TranslateGeneratorToWipesInfo(copySwapWipesModel.MasterGenerator);
            }
        }

        /// <summary>
        /// Given the keyerSource enum to translate, obtains the :
        /// srcAction, destAction and option parameters used for copy/undo operations
        /// Called when in a keyer to transition wipe copy operation.
        /// </summary>
        private void GetKTTActionGenOption(PresetPatternAndMaskGenSource keyerSource, out int srcAction, out int destAction, out int option)
        {
            // Plain keyer-to-transition variant; generator numbers go through
            // TranslateKeyerToTransSource so option carries transition numbering. A keyer box
            // source cannot be copied to a transition and triggers the SourceBoxCopyErrorMsg
            // dialog.
            int generatorVal = 0;
            srcAction = 0;
            destAction = 0;
            option = 0;

            switch (keyerSource)
            {
                case PresetPatternAndMaskGenSource.kPPMGSourceUtility1:
                case PresetPatternAndMaskGenSource.kPPMGSourceUtility2:
                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_SRC;
                    destAction = destAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_DEST;
                    // For example kPPMGSourceUtility1 becomes eWipeTransUtility1, which is ORed
                    // into option with TRANS.
                    generatorVal = (int)TranslateKeyerToTransSource(keyerSource);
                    option = option | (int)SharedEnums.WipesCopySwapConst.TRANS;
                    option = option | generatorVal;
                    break;
                // Keyer-wipe sources flag only the source side and add K1OR4CHIOX to option;
                // generatorVal 0 then brings in the MasterGenerator number through GetOption and
                // its flag on destAction.
                case PresetPatternAndMaskGenSource.kPPMGSourceKeyerWipe:
                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe;
                    generatorVal = 0;
                    option = option | (int)SharedEnums.WipesCopySwapConst.KEYER;
                    option = option | (int)SharedEnums.WipesCopySwapInfo.K1OR4CHIOX; // (0011 0000) - Keyer 1, 4 & Ch1 , 4
                    break;
                case PresetPatternAndMaskGenSource.kPPMGSourceKeyerWipe2:
                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe2;
                    generatorVal = 0;
                    option = option | (int)SharedEnums.WipesCopySwapConst.KEYER;
                    option = option | (int)SharedEnums.WipesCopySwapInfo.K1OR4CHIOX; // (0011 0000) - Keyer 1, 4 & Ch1 , 4
                    break;
                // A box source sets no flags; with OK the caller sends nothing, and with any other
                // result the trailing steps still add the MasterGenerator bits.
                case PresetPatternAndMaskGenSource.kPPMGSourceKeyerBox:
                    string error1 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/CopySwap/Wipes/SourceBoxCopyErrorMsg").InnerText;
                    System.Windows.Forms.DialogResult diagRet1 = ShowCopyErrorDialog(error1);
                    // The comparison uses the result stored in the dialog's Tag by
                    // OnCopyErrorDialogClick.
                    if (diagRet1 == System.Windows.Forms.DialogResult.OK)
                    {
                        isError = true;
                    }
                    break;
                case PresetPatternAndMaskGenSource.kPPMGSourcePrimary1:
                case PresetPatternAndMaskGenSource.kPPMGSourcePrimary2:
                    // Secondary only exists on 2E - so if source and dest ME are equal, check pri only
                    if (copySwapWipesModel.Source.MasterME.Equals(copySwapWipesModel.Dest.MasterME))
                    {
                        // Same mix effect: named by the translated transition number with TRANS.
                        srcAction = srcAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_SRC;
                        destAction = destAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_DEST;
                        generatorVal = (int)TranslateKeyerToTransSource(keyerSource);
                        option = option | (int)SharedEnums.WipesCopySwapConst.TRANS;
                        option = option | generatorVal;
                    }
                    else
                    {
                        // Different mix effects with pattern mix on: the kPPMG primary pair is
                        // flagged on both sides with TRANSPATTERN.
                        if (copySwapWipesModel.IsPatternMixOn)
                        {
                            srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary1;
                            srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary2;
                            destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary1;
                            destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary2;
                            generatorVal = (int)TranslateKeyerToTransSource(keyerSource);
                            option = option | (int)SharedEnums.WipesCopySwapConst.TRANSPATTERN;
                            option = option | generatorVal;
                        }
                        else
                        {
                            if (keyerSource == PresetPatternAndMaskGenSource.kPPMGSourcePrimary1)
                            {
                                srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary1;
                            }
                            else
                            {
                                srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary2;
                            }
                            generatorVal = 0;
                            option = option | (int)SharedEnums.WipesCopySwapConst.KEYER;
                        }
                    }
                    break;
                case PresetPatternAndMaskGenSource.kPPMGSourceSecondary1:
                case PresetPatternAndMaskGenSource.kPPMGSourceSecondary2:
                    // Secondary exists on 2E Model only - so if source and dest ME are equal, check pri only
                    if (copySwapWipesModel.Source.MasterME.Equals(copySwapWipesModel.Dest.MasterME))
                    {
                        srcAction = srcAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_SRC;
                        destAction = destAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_DEST;
                        generatorVal = (int)TranslateKeyerToTransSource(keyerSource);
                        option = option | (int)SharedEnums.WipesCopySwapConst.TRANS;
                        option = option | generatorVal;
                    }
                    else
                    {
                        // Non-E2 destination modes end in the error dialog, as in the other
                        // variants.
                        if (!((SharedEnums.eMEModeType)Enum.ToObject(typeof(SharedEnums.eMEModeType), copySwapWipesModel.DestMEMode) == SharedEnums.eMEModeType.E2))
                        {
                            string error = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/CopySwap/Wipes/MESplitCopyErrorMsg").InnerText;
                            System.Windows.Forms.DialogResult diagRet = ShowCopyErrorDialog(error);
                            if (diagRet == System.Windows.Forms.DialogResult.OK)
                            {
                                isError = true;
                            }
                        }
                        else //if 2E system
                        {
                            if (copySwapWipesModel.IsPatternMixOn)
                            {
                                srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary1;
                                srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary2;
                                destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary1;
                                destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary2;
                                generatorVal = (int)TranslateKeyerToTransSource(keyerSource);
                                option = option | (int)SharedEnums.WipesCopySwapConst.TRANSPATTERN;
                                option = option | generatorVal;
                            }
                            else
                            {
                                if (keyerSource == PresetPatternAndMaskGenSource.kPPMGSourceSecondary1)
                                {
                                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary1;
                                }
                                else
                                {
                                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary2;
                                }
                                generatorVal = 0;
                                option = option | (int)SharedEnums.WipesCopySwapConst.KEYER;
                            }
                        }
                    }
                    break;
                // None, or any unlisted value, adds only the trailing MasterGenerator bits.
                case PresetPatternAndMaskGenSource.kPPMGSourceNone:
                    generatorVal = 0;
                    break;
            }
            //Set the dest pat gen (generatorVal)
            option = option | GetOption(generatorVal);

            // The destination flag comes from MasterGenerator only when no case stored a generator
            // number.
            if (generatorVal == 0)
            {
                destAction = destAction | (int)TranslateGeneratorToWipesInfo(copySwapWipesModel.MasterGenerator);
            }

        }

        /// <summary>
        /// Given the keyerSource enum to translate, obtains the :
        /// srcAction, destAction and option parameters used for copy/undo operations.
        /// </summary>
        private void GetEnchiladaKTTActionGenOption(PresetPatternAndMaskGenSource keyerSource, out int srcAction, out int destAction, out int option)
        {
            // Keyer-to-transition variant used by GetSrcOrDestOrOpt; it differs from the plain one
            // in the keyer-wipe cases, which read the keyer-wipe pattern-mix flags, and in how the
            // option generator is chosen after the switch.
            int generatorVal = 0;
            srcAction = 0;
            destAction = 0;
            option = 0;

            switch (keyerSource)
            {
                case PresetPatternAndMaskGenSource.kPPMGSourceUtility1:
                case PresetPatternAndMaskGenSource.kPPMGSourceUtility2:
                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_SRC;
                    destAction = destAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_DEST;
                    // Utility sources are named by their translated transition number with TRANS.
                    generatorVal = (int)TranslateKeyerToTransSource(keyerSource);
                    option = option | (int)SharedEnums.WipesCopySwapConst.TRANS;
                    option = option | generatorVal;
                    break;
                case PresetPatternAndMaskGenSource.kPPMGSourceKeyerWipe:
                    // Keyer wipe 1 with its own pattern mix on copies both keyer wipes into a
                    // primary or secondary pair on the destination; otherwise only the source is
                    // flagged and the destination comes from MasterGenerator.
                    if (copySwapWipesModel.IsKeyerWipe1PatternMixOn)
                    {
                        //Translate to Keyer1Wipe + Keyer2Wipe . Assign the destaction as Pri1 and Sec1 and also Pri2 and Sec2
                        //according to the MasterGenerator value and set the source option to PATTERNMIX and the
                        //source to both KWIPE1 and KWIPE2.
                        //For src : kPPMGSourceKeyerWipe and kPPMGSourceKeyerWipe2
                        srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe;
                        srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe2;
                        
                        //For dest : the primary or secondary pair selected by the MasterGenerator
                        if (copySwapWipesModel.MasterGenerator == E_WipeGenerator.P1 || copySwapWipesModel.MasterGenerator == E_WipeGenerator.P2)
                        {
                            destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary1;
                            destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary2;
                        }
                        // Two separate if statements rather than else-if; MasterGenerator holds a
                        // single value, so at most one of them adds bits.
                        if (copySwapWipesModel.MasterGenerator == E_WipeGenerator.S1 || copySwapWipesModel.MasterGenerator == E_WipeGenerator.S2)
                        {
                            destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary1;
                            destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary2;
                        }

                        // TranslateKeyerToTransSource has no keyer-wipe case, so this yields the
                        // numeric value of kWTSNone.
                        generatorVal = (int)TranslateKeyerToTransSource(keyerSource);
                        option = option | (int)SharedEnums.WipesCopySwapConst.TRANSPATTERN;
                        option = option | generatorVal;
                    }
                    else
                    {
                        // Pattern mix off: keyer wipe 1 is flagged on the source only, with KEYER
                        // and generatorVal 0.
                        srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe;
                        generatorVal = 0;
                        option = option | (int)SharedEnums.WipesCopySwapConst.KEYER;
                    }
                    break;
                case PresetPatternAndMaskGenSource.kPPMGSourceKeyerWipe2:
                    // Keyer wipe 2 reads its own pattern-mix flag but builds the same masks as
                    // keyer wipe 1 when it is on.
                    if (copySwapWipesModel.IsKeyerWipe2PatternMixOn)
                    {
                        //Translate to Keyer1Wipe + Keyer2Wipe . Assign the destaction as Pri1 and Sec1 and also Pri2 and Sec2
                        //according to the MasterGenerator value and set the source option to PATTERNMIX and the
                        //source to both KWIPE1 and KWIPE2.
                        //For src : kPPMGSourceKeyerWipe and kPPMGSourceKeyerWipe2
                        srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe;
                        srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe2;
                        
                        //For dest : the primary or secondary pair selected by the MasterGenerator
                        if (copySwapWipesModel.MasterGenerator == E_WipeGenerator.P1 || copySwapWipesModel.MasterGenerator == E_WipeGenerator.P2)
                        {
                            destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary1;
                            destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary2;
                        }
                        if (copySwapWipesModel.MasterGenerator == E_WipeGenerator.S1 || copySwapWipesModel.MasterGenerator == E_WipeGenerator.S2)
                        {
                            destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary1;
                            destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary2;
                        }

                        generatorVal = (int)TranslateKeyerToTransSource(keyerSource);
                        option = option | (int)SharedEnums.WipesCopySwapConst.TRANSPATTERN;
                        option = option | generatorVal;
                    }
                    else
                    {
                        srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe2;
                        generatorVal = 0;
                        option = option | (int)SharedEnums.WipesCopySwapConst.KEYER;
                    }
                    break;
                // A keyer box source is refused with the SourceBoxCopyErrorMsg dialog and sets no
                // flags.
                case PresetPatternAndMaskGenSource.kPPMGSourceKeyerBox:
                    string error1 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/CopySwap/Wipes/SourceBoxCopyErrorMsg").InnerText;
                    System.Windows.Forms.DialogResult diagRet1 = ShowCopyErrorDialog(error1);
                    if (diagRet1 == System.Windows.Forms.DialogResult.OK)
                    {
                        // Set only on OK; any other dialog result lets the caller send the masks
                        // built so far.
                        isError = true;
                    }
                    break;
                case PresetPatternAndMaskGenSource.kPPMGSourcePrimary1:
                case PresetPatternAndMaskGenSource.kPPMGSourcePrimary2:
                    // Secondary only exists on 2E - so if source and dest ME are equal, check pri only
                    if (copySwapWipesModel.Source.MasterME.Equals(copySwapWipesModel.Dest.MasterME))
                    {
                        // Same mix effect: named by the translated transition number with TRANS.
                        srcAction = srcAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_SRC;
                        destAction = destAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_DEST;
                        generatorVal = (int)TranslateKeyerToTransSource(keyerSource);
                        option = option | (int)SharedEnums.WipesCopySwapConst.TRANS;
                        option = option | generatorVal;
                    }
                    else
                    {
                        // Different mix effects with pattern mix on: the kPPMG primary pair is
                        // flagged on both sides.
                        if (copySwapWipesModel.IsPatternMixOn)
                        {
                            //For src : kPPMGSourcePrimary1 and kPPMGSourcePrimary2
                            srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary1;
                            srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary2;
                            //For dest : kPPMGSourcePrimary1 and kPPMGSourcePrimary2
                            destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary1;
                            destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary2;
                            generatorVal = (int)TranslateKeyerToTransSource(keyerSource);
                            option = option | (int)SharedEnums.WipesCopySwapConst.TRANSPATTERN;
                            option = option | generatorVal;
                        }
                        else
                        {
                            if (keyerSource == PresetPatternAndMaskGenSource.kPPMGSourcePrimary1)
                            {
                                srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary1;
                            }
                            else
                            {
                                srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourcePrimary2;
                            }
                            generatorVal = 0;
                            option = option | (int)SharedEnums.WipesCopySwapConst.KEYER;
                        }
                    }
                    break;
                case PresetPatternAndMaskGenSource.kPPMGSourceSecondary1:
                case PresetPatternAndMaskGenSource.kPPMGSourceSecondary2:
                    // Secondary exists on 2E Model only - so if source and dest ME are equal, check pri only
                    if (copySwapWipesModel.Source.MasterME.Equals(copySwapWipesModel.Dest.MasterME))
                    {
                        srcAction = srcAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_SRC;
                        destAction = destAction | (int)SharedEnums.WipesCopySwapConst.GENERATOR_SELECT_DEST;
                        generatorVal = (int)TranslateKeyerToTransSource(keyerSource);
                        option = option | (int)SharedEnums.WipesCopySwapConst.TRANS;
                        option = option | generatorVal;
                    }
                    else
                    {
                        // Non-E2 destination modes end in the error dialog; E2 handles the
                        // secondary pair like the primary pair.
                        if (!((SharedEnums.eMEModeType)Enum.ToObject(typeof(SharedEnums.eMEModeType), copySwapWipesModel.DestMEMode) == SharedEnums.eMEModeType.E2))
                        {
                            string error = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/CopySwap/Wipes/MESplitCopyErrorMsg").InnerText;
                            System.Windows.Forms.DialogResult diagRet = ShowCopyErrorDialog(error);
                            if (diagRet == System.Windows.Forms.DialogResult.OK)
                            {
                                isError = true;
                            }
                        }
                        else //if 2E system
                        {
                            if (copySwapWipesModel.IsPatternMixOn)
                            {
                                //For src : kPPMGSourceSecondary1 and kPPMGSourceSecondary2
                                srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary1;
                                srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary2;
                                //For dest : kPPMGSourceSecondary1 and kPPMGSourceSecondary2
                                destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary1;
                                destAction = destAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary2;
                                generatorVal = (int)TranslateKeyerToTransSource(keyerSource);
                                option = option | (int)SharedEnums.WipesCopySwapConst.TRANSPATTERN;
                                option = option | generatorVal;
                            }
                            else
                            {
                                if (keyerSource == PresetPatternAndMaskGenSource.kPPMGSourceSecondary1)
                                {
                                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary1;
                                }
                                else
                                {
                                    srcAction = srcAction | (int)SharedEnums.WipesCopySwapInfo.kPPMGSourceSecondary2;
                                }
                                generatorVal = 0;
                                option = option | (int)SharedEnums.WipesCopySwapConst.KEYER;
                            }
                        }
                    }
                    break;
                case PresetPatternAndMaskGenSource.kPPMGSourceNone:
                    generatorVal = 0;
                    break;
            }

            // This test reads the two keyer-wipe pattern-mix flags regardless of keyerSource, so
            // it also applies to utility, primary and secondary sources while either flag is on.
            // In this branch GetOption is not called, so MATTE is not added.
            if (copySwapWipesModel.IsKeyerWipe1PatternMixOn || copySwapWipesModel.IsKeyerWipe2PatternMixOn)
            {
                // P1 and P2 both select the P2 transition number, and S1 and S2 both select S2;
                // any other MasterGenerator adds nothing to option.
                if (copySwapWipesModel.MasterGenerator == E_WipeGenerator.P1 || copySwapWipesModel.MasterGenerator == E_WipeGenerator.P2)
                {
                    option = option | (int)TranslateWipeIDToTransSource(E_WipeGenerator.P2);
                }
                // Separate if; only one of the two tests can match a single MasterGenerator value.
                if (copySwapWipesModel.MasterGenerator == E_WipeGenerator.S1 || copySwapWipesModel.MasterGenerator == E_WipeGenerator.S2)
                {
                    option = option | (int)TranslateWipeIDToTransSource(E_WipeGenerator.S2);
                }
            }
            else
            {
                // Without keyer-wipe pattern mix, GetOption adds MATTE when included and, for
                // generatorVal 0, the MasterGenerator number.
                option = option | GetOption(generatorVal);
            }

            // The destination flag is added from MasterGenerator only when no case stored a
            // generator number.
            if (generatorVal == 0)
            {
                destAction = destAction | (int)TranslateGeneratorToWipesInfo(copySwapWipesModel.MasterGenerator);
            }

        }

        /// <summary>
        /// Adds MATTE when mattes are included. Generator bits are added only when destGen is 0,
        /// that is, when the caller has not already put a generator number into option. The
        /// numbering follows the destination side: transition-source numbers for a transition-wipe
        /// destination, keyer numbers otherwise.
        /// </summary>
        private int GetOption(int destGen)
        {
            // Worked case: mattes included, destGen 0, transition-wipe destination,
            // MasterGenerator S1 gives MATTE | (int)eWipeTransSecondary1; with a nonzero destGen
            // the same settings give MATTE alone.
            int option = 0;
            // MATTE is added independently of the generator, so it is the only bit returned when
            // destGen is nonzero.
            if (copySwapWipesModel.IsMattesIncluded)
            {
                option |= (int)SharedEnums.WipesCopySwapConst.MATTE;
            }
            // A nonzero destGen means the caller already wrote a generator number into option, so
            // none is added here.
            if (destGen == 0)
            {
                // IsTransWipe picks the numbering; a destination that is not a transition wipe is
                // treated as a keyer.
                if (copySwapWipesModel.Dest.IsTransWipe())
                {
                    option |= (int)TranslateWipeIDToTransSource(copySwapWipesModel.MasterGenerator);
                }
                else
                {
                    option |= (int)TranslateWipeIDToKeyerSource(copySwapWipesModel.MasterGenerator);
                }
            }
            return option;
        }

        /// <summary>
        /// Maps a transition source to the keyer source of the same role; used by the
        /// transition-to-keyer helpers for the number written into option.
        /// </summary>
        private PresetPatternAndMaskGenSource TranslateTranstoKeyerSource(SharedEnums.eWipeTransitionSource transSource)
        {
            switch (transSource)
            {
                case SharedEnums.eWipeTransitionSource.eWipeTransUtility1:
                    return PresetPatternAndMaskGenSource.kPPMGSourceUtility1;
                case SharedEnums.eWipeTransitionSource.eWipeTransUtility2:
                    return PresetPatternAndMaskGenSource.kPPMGSourceUtility2;
                case SharedEnums.eWipeTransitionSource.eWipeTransPrimary1:
                    return PresetPatternAndMaskGenSource.kPPMGSourcePrimary1;
                case SharedEnums.eWipeTransitionSource.eWipeTransPrimary2:
                    return PresetPatternAndMaskGenSource.kPPMGSourcePrimary2;
                case SharedEnums.eWipeTransitionSource.eWipeTransSecondary1:
                    return PresetPatternAndMaskGenSource.kPPMGSourceSecondary1;
                case SharedEnums.eWipeTransitionSource.eWipeTransSecondary2:
                    return PresetPatternAndMaskGenSource.kPPMGSourceSecondary2;
                // Any unlisted value, including kWTSNone, becomes kPPMGSourceNone.
                default:
                    return PresetPatternAndMaskGenSource.kPPMGSourceNone;
            }
        }

        /// <summary>
        /// Reverse mapping, used by the keyer-to-transition helpers.
        /// </summary>
        private SharedEnums.eWipeTransitionSource TranslateKeyerToTransSource(PresetPatternAndMaskGenSource keyerSource)
        {
            switch (keyerSource)
            {
                case PresetPatternAndMaskGenSource.kPPMGSourceUtility1:
                    return SharedEnums.eWipeTransitionSource.eWipeTransUtility1;
                case PresetPatternAndMaskGenSource.kPPMGSourceUtility2:
                    return SharedEnums.eWipeTransitionSource.eWipeTransUtility2;
                case PresetPatternAndMaskGenSource.kPPMGSourcePrimary1:
                    return SharedEnums.eWipeTransitionSource.eWipeTransPrimary1;
                case PresetPatternAndMaskGenSource.kPPMGSourcePrimary2:
                    return SharedEnums.eWipeTransitionSource.eWipeTransPrimary2;
                case PresetPatternAndMaskGenSource.kPPMGSourceSecondary1:
                    return SharedEnums.eWipeTransitionSource.eWipeTransSecondary1;
                case PresetPatternAndMaskGenSource.kPPMGSourceSecondary2:
                    return SharedEnums.eWipeTransitionSource.eWipeTransSecondary2;
                // Keyer wipes, the keyer box and kPPMGSourceNone have no transition counterpart
                // and become kWTSNone.
                default:
                    return SharedEnums.eWipeTransitionSource.kWTSNone;
            }
        }

        /// <summary>
        /// Maps the options-panel generator to the flag ORed into destAction when the source
        /// supplied no generator number.
        /// </summary>
        private SharedEnums.WipesCopySwapInfo TranslateGeneratorToWipesInfo(E_WipeGenerator generator)
        {
            switch (generator)
            {
                case E_WipeGenerator.P1:
                    return SharedEnums.WipesCopySwapInfo.Pri1;
                case E_WipeGenerator.P2:
                    return SharedEnums.WipesCopySwapInfo.Pri2;
                case E_WipeGenerator.S1:
                    return SharedEnums.WipesCopySwapInfo.Sec1;
                case E_WipeGenerator.S2:
                    return SharedEnums.WipesCopySwapInfo.Sec2;
                case E_WipeGenerator.K1:
                    return SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe;
                case E_WipeGenerator.K2:
                    return SharedEnums.WipesCopySwapInfo.kPPMGSourceKeyerWipe2;
                // An unlisted generator returns default(WipesCopySwapInfo), the enum's zero value,
                // so ORing it into destAction changes nothing.
                default:
                    return default(SharedEnums.WipesCopySwapInfo);
            }
        }

        /// <summary>
        /// Maps the options-panel generator to the transition-source number GetOption writes into
        /// option for a transition-wipe destination.
        /// </summary>
        private SharedEnums.eWipeTransitionSource TranslateWipeIDToTransSource(E_WipeGenerator generator)
        {
            switch (generator)
            {
                case E_WipeGenerator.P1:
                    return SharedEnums.eWipeTransitionSource.eWipeTransPrimary1;
                case E_WipeGenerator.P2:
                    return SharedEnums.eWipeTransitionSource.eWipeTransPrimary2;
                case E_WipeGenerator.S1:
                    return SharedEnums.eWipeTransitionSource.eWipeTransSecondary1;
                case E_WipeGenerator.S2:
                    return SharedEnums.eWipeTransitionSource.eWipeTransSecondary2;
                // K1, K2 and any unlisted value have no transition source and map to kWTSNone.
                default:
                    return SharedEnums.eWipeTransitionSource.kWTSNone;
            }
        }

        /// <summary>
        /// Maps the options-panel generator to the keyer-source number used for keyer destinations,
        /// and to the K2 number under pattern mix in GetEnchiladaTTKActionGenOption.
        /// </summary>
        private PresetPatternAndMaskGenSource TranslateWipeIDToKeyerSource(E_WipeGenerator generator)
        {
            switch (generator)
            {
                case E_WipeGenerator.P1:                    
                    return PresetPatternAndMaskGenSource.kPPMGSourcePrimary1;
                case E_WipeGenerator.P2:                    
                    return PresetPatternAndMaskGenSource.kPPMGSourcePrimary2;
                case E_WipeGenerator.S1:
                    return PresetPatternAndMaskGenSource.kPPMGSourceSecondary1;
                case E_WipeGenerator.S2:
                    return PresetPatternAndMaskGenSource.kPPMGSourceSecondary2;
                case E_WipeGenerator.K1:
                    return PresetPatternAndMaskGenSource.kPPMGSourceKeyerWipe;
                case E_WipeGenerator.K2:
                    return PresetPatternAndMaskGenSource.kPPMGSourceKeyerWipe2;
                // Unlisted generators map to kPPMGSourceNone.
                default:
                    return PresetPatternAndMaskGenSource.kPPMGSourceNone;
            }
        }

        /// <summary>
        /// Checks the Mix Effect's IsEnabled property. If not, cycles through the list of Mix Effect to find an enabled, Main Background ME.
        /// Once the desired Mix Effect is found, set it in the model  
        /// </summary>
        private void AutoSelectIsEnabledMESource()
        {
            // Keeps the current source mix effect when it is enabled and in the eM_E incarnation;
            // otherwise picks the first enabled eM_E entry of Frame.ME, then falls back to EDPM[0]
            // if it is enabled, else clears the selection to null.
            try
            {
                bool isMixEffectEnabled = false;
                // Starts as -1 cast to the enum; with a null MasterME, isMixEffectEnabled stays
                // false, so the search below runs regardless of this value.
                SharedEnums.eMEincarnation meAvatarValue = (SharedEnums.eMEincarnation)(-1);
                // A null Source skips everything and leaves the model untouched.
                if (copySwapWipesModel.Source != null)
                {
                    if (copySwapWipesModel.Source.MasterME != null)
                    {
                        // Both device properties are converted from their Property values; a value
                        // Convert cannot handle throws, and the catch logs it with the selection
                        // unchanged.
                        isMixEffectEnabled = Convert.ToBoolean(copySwapWipesModel.Source.MasterME.IsEnabled.Property);
                        meAvatarValue = (SharedEnums.eMEincarnation)(Enum.ToObject(typeof(SharedEnums.eMEincarnation), Convert.ToInt16(copySwapWipesModel.Source.MasterME.MEAvatar.Property)));
                    }

                    // Either a disabled mix effect or one in another incarnation starts the
                    // search.
                    if (isMixEffectEnabled == false || meAvatarValue != SharedEnums.eMEincarnation.eM_E)
                    {
                        // The order of Frame.ME decides which mix effect wins when several
                        // qualify.
                        foreach (Devices.MixEffectBase me in SystemResources.Frame.ME)
                        {
                            SharedEnums.eMEincarnation meAvatar = (SharedEnums.eMEincarnation)(Enum.ToObject(typeof(SharedEnums.eMEincarnation), Convert.ToInt16(me.MEAvatar.Property)));
                            if (meAvatar == SharedEnums.eMEincarnation.eM_E && Convert.ToBoolean(me.IsEnabled.Property))
                            {
                                copySwapWipesModel.Source.MasterME = me;
                                // Returning at the first match keeps the EDPM fallback from
                                // overriding it.
                                return;
                            }
                        }
                        // EDPM[0] is checked only for IsEnabled, not for its incarnation; an empty
                        // EDPM throws and is logged.
                        if (Convert.ToBoolean(((Devices.MixEffectBase)SystemResources.Frame.EDPM[0]).IsEnabled.Property))
                        {
                            copySwapWipesModel.Source.MasterME = SystemResources.Frame.EDPM[0];
                        }
                        else
                        {
                            // With nothing usable the source selection is cleared to null.
                            copySwapWipesModel.Source.MasterME = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Mirror of the source selection for the destination side, with the same keep, search and
        /// fallback order.
        /// </summary>
        private void AutoSelectIsEnabledMEDest()
        {
            try
            {
                bool isMixEffectEnabled = false;
                // Same -1 starting value; with a null destination mix effect the search always
                // runs.
                SharedEnums.eMEincarnation meAvatar = (SharedEnums.eMEincarnation)(-1);
                // Dest is read without a separate null check on Dest itself, unlike the Source
                // check in the source method.
                if (copySwapWipesModel.Dest.MasterME != null)
                {
                    isMixEffectEnabled = Convert.ToBoolean(copySwapWipesModel.Dest.MasterME.IsEnabled.Property);
                    meAvatar = (SharedEnums.eMEincarnation)(Enum.ToObject(typeof(SharedEnums.eMEincarnation), Convert.ToInt16(copySwapWipesModel.Dest.MasterME.MEAvatar.Property)));
                }

                // Either a disabled mix effect or one in another incarnation starts the search.
                if (isMixEffectEnabled == false || meAvatar != SharedEnums.eMEincarnation.eM_E)
                {
                    foreach (Devices.MixEffectBase me in SystemResources.Frame.ME)
                    {
                        SharedEnums.eMEincarnation meAvatarValue = (SharedEnums.eMEincarnation)(Enum.ToObject(typeof(SharedEnums.eMEincarnation), Convert.ToInt16(me.MEAvatar.Property)));
                        if (meAvatarValue == SharedEnums.eMEincarnation.eM_E && Convert.ToBoolean(me.IsEnabled.Property))
                        {
                            copySwapWipesModel.Dest.MasterME = me;
                            return;
                        }
                    }
                    // Fallback to EDPM[0] only when it is enabled; otherwise the destination
                    // selection becomes null.
                    if (Convert.ToBoolean(((Devices.MixEffectBase)SystemResources.Frame.EDPM[0]).IsEnabled.Property))
                    {
                        copySwapWipesModel.Dest.MasterME = SystemResources.Frame.EDPM[0];
                    }
                    else
                    {
                        copySwapWipesModel.Dest.MasterME = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Helper methods to subscribe to the MEAvatar to receive updates 
        /// </summary>
        private void SubscribeToMEAvatar()
        {
            // Attaches OnMEAvatarChanged to each mix effect's MEAvatar property. The `as` cast
            // gives null for another property type, and the resulting exception stops the loop and
            // is logged, leaving later mix effects unsubscribed.
            try
            {
                foreach (Devices.MixEffectBase me in SystemResources.Frame.ME)
                {
                    Devices.CplParameters.DeviceProperty p = (me.MEAvatar as Devices.CplParameters.DeviceProperty);
                    // Each call adds another handler, so subscribing twice without unsubscribing
                    // runs the handler twice per change.
                    p.PropertyChanged += new PropertyChangedEventHandler(OnMEAvatarChanged);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Helper method to unsubscribe to the MEAvatar to prevent further updates
        /// </summary>
        private void UnsubscribeToMEAvatar()
        {
            try
            {
                // Walks the same Frame.ME collection as the subscribe method, so each handler
                // added there is removed here.
                foreach (Devices.MixEffectBase me in SystemResources.Frame.ME)
                {
                    Devices.CplParameters.DeviceProperty p = (me.MEAvatar as Devices.CplParameters.DeviceProperty);
                    // Removal with a new delegate works because delegates compare equal by target
                    // object and method.
                    p.PropertyChanged -= new PropertyChangedEventHandler(OnMEAvatarChanged);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Helper methods to subscribe to the System model which holds SystemType.
        /// </summary>
        private void SubscribeToSystemType()
        {
            // Subscribes to PropertyChanged on the instance returned by GetInstance.
            MMS_Window_Model mmsModel = MMS_Window_Model.GetInstance();      
            mmsModel.PropertyChanged += new PropertyChangedEventHandler(OnSystemModelPropertyChanged);
            // Runs the handler once right away with a null sender and a SystemModel property name,
            // so its logic applies at load as well as on later changes.
            OnSystemModelPropertyChanged(null, new PropertyChangedEventArgs("SystemModel"));
        }

        private void UnSubscribeToSystemType()
        {
            // Removal uses a new delegate for the same method and target, which matches the one
            // added in SubscribeToSystemType.
            MMS_Window_Model mmsModel = MMS_Window_Model.GetInstance();
            mmsModel.PropertyChanged -= new PropertyChangedEventHandler(OnSystemModelPropertyChanged);
        }

        /// <summary>
        /// Callback whenever the System model changes.
        /// </summary>
        private void OnSystemModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Any avatar change on any mix effect rechecks both sides, source first; the sender and
        /// property name are not inspected.
        /// </summary>
        private void OnMEAvatarChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // Running both checks keeps either side from staying on a mix effect whose
                // incarnation just changed away from eM_E.
                AutoSelectIsEnabledMESource();
                AutoSelectIsEnabledMEDest();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Shows a modal error dialog and returns the result that the click handler wrote into its
        /// Tag. If Tag is still null after closing, unboxing it throws, the catch logs it, and None
        /// is returned, which callers do not treat as an error.
        /// </summary>
        private System.Windows.Forms.DialogResult ShowCopyErrorDialog(string msg)
        {
            try
            {
                string Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText;
                // Only an OK button is offered.
                CopyErrorDialogBox = new Dialog_Box(Title, msg, MessageBoxButton.OK);

                // The handler has to be attached before ShowDialog, which blocks until the box
                // closes.
                CopyErrorDialogBox.DialogBoxClicked += new Dialog_Box.DialogBoxEventHandler(OnCopyErrorDialogClick);
                CopyErrorDialogBox.MMS_Icon = DialogBoxIcon.Error;
                // Owner and Topmost keep the box above the main window while it is open.
                CopyErrorDialogBox.Owner = Application.Current.MainWindow;
                CopyErrorDialogBox.Topmost = true;
                CopyErrorDialogBox.ShowDialog(); // This function is modal. It will return only when the dialog box is closed
                // Tag is unboxed directly to the Windows Forms DialogResult type, so the click
                // handler must store a value of that type.
                return (System.Windows.Forms.DialogResult)CopyErrorDialogBox.Tag;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

            // Reached only after an exception, including the unboxing failure described above.
            return System.Windows.Forms.DialogResult.None;
        }

        /// <summary>
        /// Stores the clicked result on the dialog and detaches itself, so a later click on the
        /// same box does not overwrite it.
        /// </summary>
        private void OnCopyErrorDialogClick(object sender, DialogBoxEventArgs e)
        {
            try
            {
                // Uses the field rather than the sender, so it writes to the most recently created
                // dialog.
                CopyErrorDialogBox.Tag = e.Result;
                // Removed by a new delegate for the same method, which matches the one added in
                // ShowCopyErrorDialog.
                CopyErrorDialogBox.DialogBoxClicked -= new Dialog_Box.DialogBoxEventHandler(OnCopyErrorDialogClick);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Called when we are about to unload this UserControl. In this function, we should be releasing references
        /// to all callbacks that we have setup. This is to ensure we don't leak on page transitions.
        /// </summary>
        public override void CleanUpResources()
        {
            // Detaches the avatar and window-model handlers before the reset calls, so no change
            // arriving during the resets re-runs the auto-selection. All steps share one try
            // block, so an exception in one reset skips the rest.
            try
            {
                // Without this, the mix effects would keep references to this page through their
                // PropertyChanged handlers.
                UnsubscribeToMEAvatar();
                UnSubscribeToSystemType();
                // The reset calls run in a fixed order after both unsubscribes; each comes from
                // the page infrastructure this class builds on.
                ResetMEState();
                ResetEDPMStates();
                ResetKeyerState();
                ResetChannelStates();
                ResetPartitionTransitionWipeStates();
                ResetMaskPartitionStates();
                ResetComplexWipeGeneratorStates();
                ResetEDPMMaskPartitionStates();
                ResetEDPMComplexWipeGeneratorStates();
                ResetEDPMPartitionTransitionWipeStates();
                ResetCopySwapWipeState();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Called when we need to Restore the page back to its old values.  When the Menu Service is brought 
        /// back from sleep we need to resend the latest values of the controls.  Used for things like warm start or PIAB
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                // Calls the base first, then reattaches the avatar handlers and reruns both
                // selections so source and destination reflect the current mix-effect states.
                base.Resubscribe();
                SubscribeToMEAvatar();
                // Source is rechecked before destination, in the same order as in the constructor.
                AutoSelectIsEnabledMESource();
                AutoSelectIsEnabledMEDest();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
	#endregion Private Methods
        
    }
}
