/*
 * Code-behind for a keyer mask page. It binds to the MaskModel singleton, chooses which master ME,
 * keyer and wipe the page edits, and fills the five PageModel.KnobControls slots with the knobs
 * that fit the current selection. SelectSubDelegation turns a delegation request into ME and keyer
 * indices and updates both MaskModel and Delegation_Model. UI handlers either add messages built
 * by MaskModel.KeyerMaskUIMessageFactory to UIUpdater's queue, or reassign knob slots through
 * UpdateKnobFocus, Rotation_Knob_Focus and the canvas visibility handler. One SWR_Num_Input keypad
 * is shared by the whole page: opening it stores the knob in currentKeypadKnob and the knob's
 * property in the keypad's Tag, and the Enter and Trim handlers read them back to write values.
 * Resubscribe and CleanUpResources pair PageModel.Subscribe and Unsubscribe, and handler bodies
 * run inside try blocks that log exceptions through LogManager.
 */
using CplClient;
using Devices;
using LogNut;
using MMS_Master.CustomControls;
using Panel_Control;
using Parameter_Group;
using SharedEnums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using UIShared.UIUpdate;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Interaction logic for Keyer_Mask.xaml
    /// </summary>
    public partial class Keyer_Mask : PageBase, IComponentConnector
    {
        /// <summary>
        /// Routed command owned by this page type. ExecuteModifierSelect has the executed-handler
        /// signature for it and branches on the command parameter string rather than on the command
        /// itself.
        /// </summary>
        public static RoutedCommand ModifierSelect = new RoutedCommand("ModifierSelect", typeof(Keyer_Mask));
        /// <summary>
        /// The one keypad window for every knob on the page. It is created in the constructor and
        /// reused, and its Tag carries the property being edited from the moment it opens until the
        /// Enter or Trim handler runs.
        /// </summary>
        SWR_Num_Input _keypad;
        /// <summary>
        /// The knob the keypad was last opened for. Trim and StopUpdateTextInput attach or detach
        /// the text echo handler on it, so it must be set before either event fires. It stays null
        /// until the first keypad open.
        /// </summary>
        private MMS_Knob_Control currentKeypadKnob = null;

        #region Begin and End

        /// <summary>
        /// Builds the page, points it at the shared MaskModel, wires the keypad once, then
        /// subscribes the model. Any exception is logged, so a failure leaves the page partly set
        /// up instead of propagating to the caller.
        /// </summary>
        public Keyer_Mask()
        {
            try
            {
                // This must run before InitializeInput and before any handler touches named
                // elements, because the XAML-generated fields only exist after it.
                InitializeComponent();
                InitializeInput();
                // DataContext and PageModel both reference the MaskModel singleton, so bindings
                // and the knob-slot code read and write the same state, and that state outlives
                // any single page instance.
                this.DataContext = MaskModel.Instance;
                this.PageModel = MaskModel.Instance;

                // The keypad's events all route back to this page. Enter writes the final value,
                // Trim writes intermediate values, Cancel clears the master knob, and
                // StopUpdateTextInput detaches the knob-to-keypad echo.
                _keypad = new SWR_Num_Input();
                _keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnKnobValueSet);
                _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(keypad_Cancel);
                // Making the main window the owner ties the keypad dialog to it, as WPF owned
                // windows do.
                _keypad.Owner = App.Current.MainWindow;
                _keypad.Trim += OnKeypad_Trim;
                _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);

                // Called last because Resubscribe calls PageModel.Subscribe, which needs PageModel
                // to be assigned first.
                Resubscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Reverses Resubscribe: the model stops listening and its state is reset. The keypad is
        /// collapsed in case it was still showing, and only then does base cleanup run.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                this.PageModel.Unsubscribe();
                this.PageModel.ResetState();
                _keypad.Visibility = Visibility.Collapsed;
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
                // The model subscribes before the base page does, which mirrors the order in
                // CleanUpResources.
                this.PageModel.Subscribe();
                base.Resubscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Does the proper delegation depending on what type of delegation the subdelegation is
        /// </summary>
        /// <param name="subdelegation"></param>
        public override void SelectSubDelegation(SubDelegation subdelegation)
        {
            try
            {
                // na is the ME index and nk is the keyer index within that ME. Every branch below
                // assigns both before they are used.
                int na, nk;
                // "Keyer Only" keeps the ME of the current master keyer and takes the keyer index
                // from the request; the keyer index that GetKeyerID returns is overwritten. With
                // no master keyer the ME is 0. Example: master keyer on ME 1 and
                // subdelegation.Keyer = 2 give na = 1, nk = 2.
                if (subdelegation.SpopType == "Keyer Only")
                {
                    if (MaskModel.Instance.MasterKeyer == null)
                        na = 0;
                    else
                    {
                        CPLHelper.GetKeyerID(MaskModel.Instance.MasterKeyer.DID, out na, out nk, true);
                    }
                    nk = subdelegation.Keyer;
                }
                else if (subdelegation.SpopType == "ME Only")
                {
                    // "ME Only" is the mirror case: the keyer index comes from the current master
                    // keyer (0 if there is none) and the ME index comes from the request.
                    if (MaskModel.Instance.MasterKeyer == null)
                        nk = 0;
                    else
                    {
                        CPLHelper.GetKeyerID(MaskModel.Instance.MasterKeyer.DID, out na, out nk, true);
                    }
                    na = subdelegation.ME;
                }
                else
                {
                    // Any other SpopType decodes both indices from the subdelegation's own DID.
                    CPLHelper.GetKeyerID(subdelegation.DID, out na, out nk, true);
                }

                // The indices go straight into Frame.ME and Keyers. An index out of range throws,
                // the exception is logged, and the current master selection is kept.
                MixEffectBase mixEffect = (SystemResources.Frame.ME[na]);
                IKeyer Keyer = (SystemResources.Frame.ME[na]).Keyers[nk];

                int Aid = Convert.ToInt32(mixEffect.MEAvatar.Property);

                bool isEnabled = Convert.ToBoolean(mixEffect.IsEnabled.Property);

                // The master only moves when the keyer index is below 4, the ME's MEAvatar
                // property converts to 0 and the ME is enabled. Example: nk = 5, or a disabled ME,
                // leaves MasterKeyer, MasterME and Delegation_Model as they were. When the switch
                // does happen, Delegation_Model gets the same keyer so the two models agree.
                if (nk < 4 && Aid == 0 && isEnabled)
                {
                    MaskModel.Instance.MasterKeyer = Keyer;
                    MaskModel.Instance.MasterME = mixEffect;
                    MaskModel.Instance.SetMasterKeyerFromMasterME(mixEffect, Keyer);
                    Delegation_Model.GetInstance().MasterKeyer = MaskModel.Instance.MasterKeyer;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion

        #region Events

        // This handles a high level event by auto selecting a master mask group
        // which will then be utilized if a child's isChecked property value is true,
        // which will then be determined, which one will be chosen
        public void MasterMaskGroupIsCheckedSelector()
        {
            try
            {
                // MasterMaskGroup holds the name of a parameter group. For "MaskGen_Params" the
                // group is simply made checked. For the other four names, MaskGen_Params is
                // checked instead whenever the named group is disabled. A null or unrecognised
                // string matches no case and nothing changes.
                switch (MaskModel.Instance.MasterMaskGroup)
                {
                    case "MaskGen_Params":
                        if (!MaskGen_Params.IsChecked.Value)
                            MaskGen_Params.IsChecked = true;
                        break;
                    case "WipeModifiers_Params":
                        if ((WipeModifiers_Params.IsEnabled == false))
                            MaskGen_Params.IsChecked = true;
                        break;
                    case "WipeModulation_Params":
                        if ((WipeModulation_Params.IsEnabled == false))
                            MaskGen_Params.IsChecked = true;
                        break;
                    case "PatternMix_Params":
                        if ((PatternMix_Params.IsEnabled == false))
                        {
                            // Only the pattern mix case also unchecks the disabled group itself
                            // before falling back to MaskGen_Params.
                            PatternMix_Params.IsChecked = false;
                            MaskGen_Params.IsChecked = true;
                        }
                        break;
                    case "CurrentSelectedPOUPattern":
                        if ((CurrentSelectedPOUPattern.IsEnabled == false))
                            MaskGen_Params.IsChecked = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        // Auto selects and sets an ME when a certain MM_Parameter_Group is enabled
        // otherwise a global MasterME, MasterKeyer are deselected
        private void AutoSelectIsEnabledME()
        {
            try
            {
                List<MMS_Parameter_Group> MMes = new List<MMS_Parameter_Group>();

                foreach (MMS_Parameter_Group MMSpg in MMes)
                {
                    if (MMSpg.IsChecked == true && !MMSpg.IsEnabled)
                    {
                        foreach (MixEffectBase ME in SystemResources.Frame.ME)
                        {
                            if (System.Convert.ToBoolean(ME.IsEnabled.Property))
                            {
                                MaskModel.Instance.MasterME = ME;
                                MaskModel.Instance.MasterKeyer = ME.Keyers[0];
                                MaskModel.Instance.SetMasterKeyerFromMasterME(MaskModel.Instance.MasterME, MaskModel.Instance.MasterKeyer);
                                return;
                            }
                        }
                        MaskModel.Instance.MasterME = null;
                        MaskModel.Instance.MasterKeyer = null;
                        MaskModel.Instance.MasterMask = "";
                        return;
                    }
                    if (MMSpg.IsEnabled)
                    {
                        if (MaskModel.Instance.MasterME == null)
                        {
                            MaskModel.Instance.MasterME = (MMSpg.Tag as MixEffect);
                            MaskModel.Instance.MasterKeyer = MaskModel.Instance.MasterME.Keyers[0];
                            MaskModel.Instance.SetMasterKeyerFromMasterME(MaskModel.Instance.MasterME, MaskModel.Instance.MasterKeyer);
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnMEIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Only a change to false is handled here. Disabling a group that is not checked
                // does nothing.
                if (!System.Convert.ToBoolean(e.NewValue))
                {
                    MMS_Parameter_Group isEnabledMM = (sender as MMS_Parameter_Group);
                    if (isEnabledMM.IsChecked == true)
                    {
                        // When the checked group is disabled, all five master selections are
                        // cleared, so the page stops referring to that ME, keyer, wipe and
                        // force-inhibit entry.
                        MaskModel.Instance.MasterME = null;
                        MaskModel.Instance.MasterKeyer = null;
                        MaskModel.Instance.MasterWipe = null;
                        MaskModel.Instance.MasterForceInhibit = null;
                        MaskModel.Instance.MasterMask = string.Empty;
                    }
                }
                else if (System.Convert.ToBoolean(e.NewValue))
                {
                    // this will auto select the lowest most ME that is available
                    MaskModel.Instance.SelectGlobalDelegation();
                    // Decides which MasterMaskGroup container will be auto selected (which has a isChecked property selected) 
                    MasterMaskGroupIsCheckedSelector();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }


        private void OnExecuteMEKeyerSelect(object sender, RoutedEventArgs e)
        {
            try
            {
                // A direct cast: a sender that is not an MMS_Parameter_Group throws and is logged
                // before anything is queued.
                MMS_Parameter_Group mpg = (MMS_Parameter_Group)sender;
                // The selection change travels as a queued UIUpdater message built from the model
                // and the group. The fallback check then runs against the current enabled states
                // of the groups.
                UIUpdater.Instance.MessageQueue.Add(MaskModel.KeyerMaskUIMessageFactory.CreateMEKeyerSelectNameMessage(MaskModel.Instance, mpg));
                MasterMaskGroupIsCheckedSelector();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }


        private void Rotation_Type_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // The toggle's name is passed on as is; Rotation_Knob_Focus accepts either a
                // button name or a canvas name.
                System.Windows.Controls.Primitives.ToggleButton mpg = (System.Windows.Controls.Primitives.ToggleButton)sender;
                Rotation_Knob_Focus(mpg.Name);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void Rotation_Knob_Focus(string name)
        {
            try
            {
                // Rotation only ever reassigns knob slot 4; slots 0 to 3 are left untouched.
                if (PageModel == null) return;

                // Canvas names are turned into button names from the wipe's rotation mode: 0 is
                // angle, 1 is speed and 2 is magnitude. Any other mode leaves the canvas name in
                // place, which matches none of the button checks below, so slot 4 keeps its knob.
                if (name == "_KeyWipe_RotateControls_Canvas")
                {
                    // Mask can be null (possibly on first time?) after changing the pattern due to the collection selection
                    // changed the resets the property settings
                    short mode = 0;
                    // A null mode is read as 0, so the angle knob is chosen. The key wipe canvas
                    // still reads its mode from MasterWipe.
                    if (MaskModel.Instance.MasterWipe.Rotation.Mode.Property != null)
                    {
                        mode = (short)MaskModel.Instance.MasterWipe.Rotation.Mode.Property;
                    }

                    switch (mode)
                    {
                        case 0: name = "Keyer_RotateAngle_Button";
                            break;
                        case 1: name = "Keyer_RotateSpeed_Button";
                            break;
                        case 2:
                            name = "Keyer_RotateMagnitude_Button";
                            break;
                    }
                }
                else if (name == "_Wipe_RotateControls_Canvas")
                {
                    switch ((short)MaskModel.Instance.MasterWipe.Rotation.Mode.Property)
                    {
                        case 0:
                            name = "_RotateAngle_Button";
                            break;
                        case 1:
                            name = "_RotateSpeed_Button";
                            break;
                        case 2:
                            name = "_RotateMagnitude_Button";
                            break;
                    }
                }

                // Only the canvas that is currently visible decides slot 4. Keyer button names
                // match by substring, wipe button names by exact equality. Example:
                // "Keyer_RotateSpeed_Button" with the key wipe canvas visible puts
                // Keyer_RotateSpeed_KnobEnchilada into slot 4.
                if (_KeyWipe_RotateControls_CanvasEnchilada.IsVisible)
                {
                    if (name.Contains("Keyer_RotateAngle_Button")) PageModel.KnobControls[4] = Keyer_RotateAngle_KnobEnchilada;
                    if (name.Contains("Keyer_RotateSpeed_Button")) PageModel.KnobControls[4] = Keyer_RotateSpeed_KnobEnchilada;
                    if (name.Contains("Keyer_RotateMagnitude_Button")) PageModel.KnobControls[4] = Keyer_RotateMagnitude_KnobEnchilada;
                }
                if (_Wipe_RotateControls_Canvas.IsVisible)
                {
                    if (name == "_RotateAngle_Button") PageModel.KnobControls[4] = _RotateAngle_Knob;
                    if (name == "_RotateSpeed_Button") PageModel.KnobControls[4] = _RotateSpeed_Knob;
                    if (name == "_RotateMagnitude_Button") PageModel.KnobControls[4] = _RotateMagnitude_Knob;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnExecuteMaskTB(object sender, RoutedEventArgs e)
        {
            try
            {
                // OriginalSource is the toggle that actually raised the routed event, which can
                // differ from sender when the handler sits on a container. If the source is not a
                // ToggleButton, mpg is null and that null is passed to the factory.
                System.Windows.Controls.Primitives.ToggleButton mpg = e.OriginalSource as System.Windows.Controls.Primitives.ToggleButton;
                UIUpdater.Instance.MessageQueue.Add(MaskModel.KeyerMaskUIMessageFactory.CreateMaskTBMessage(MaskModel.Instance, mpg));
                MasterMaskGroupIsCheckedSelector();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnMaskChecked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Queues the mask-checked message, then re-runs the group fallback so a disabled
                // group cannot remain the active one.
                UIUpdater.Instance.MessageQueue.Add(MaskModel.KeyerMaskUIMessageFactory.CreateOnMaskCheckedMessage(MaskModel.Instance));
                MasterMaskGroupIsCheckedSelector();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnExecuteMaskTRB(object sender, RoutedEventArgs e)
        {
            try
            {
                // As in OnExecuteMaskTB, the originating toggle is taken from OriginalSource and
                // may be null.
                ToggleButton tb = e.OriginalSource as System.Windows.Controls.Primitives.ToggleButton;

                UIUpdater.Instance.MessageQueue.Add(MaskModel.KeyerMaskUIMessageFactory.CreateOnExecuteMaskTRBMessage(MaskModel.Instance, tb));
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnSelectWipeSourceChecked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (MaskModel.Instance != null)
                {
                    // Chooses MasterWipe from the force-inhibit generator source: P1, P2, S1 and
                    // S2 map to CWPartition 0 to 3 of the master ME, and KeyWipe and KeyWipe2 map
                    // to the master keyer's EnchiladaKeyerWipe 0 and 1. Any other source, such as
                    // Box or U1, leaves MasterWipe as it was.
                    if ((short)MaskModel.Instance.MasterForceInhibit.Data.GenSource.Property == (short)E_GenSourceMask.SourceGenP1)
                        MaskModel.Instance.MasterWipe = MaskModel.Instance.MasterME.CWPartition[0].Wipe;
                    else if ((short)MaskModel.Instance.MasterForceInhibit.Data.GenSource.Property == (short)E_GenSourceMask.SourceGenP2)
                        MaskModel.Instance.MasterWipe = MaskModel.Instance.MasterME.CWPartition[1].Wipe;
                    else if ((short)MaskModel.Instance.MasterForceInhibit.Data.GenSource.Property == (short)E_GenSourceMask.SourceGenS1)
                        MaskModel.Instance.MasterWipe = MaskModel.Instance.MasterME.CWPartition[2].Wipe;
                    else if ((short)MaskModel.Instance.MasterForceInhibit.Data.GenSource.Property == (short)E_GenSourceMask.SourceGenS2)
                        MaskModel.Instance.MasterWipe = MaskModel.Instance.MasterME.CWPartition[3].Wipe;
                    else if ((short)MaskModel.Instance.MasterForceInhibit.Data.GenSource.Property == (short)E_GenSourceMask.SourceGenKeyWipe)
                        MaskModel.Instance.MasterWipe = MaskModel.Instance.MasterKeyer.EnchiladaKeyerWipe[0];
                    else if ((short)MaskModel.Instance.MasterForceInhibit.Data.GenSource.Property == (short)E_GenSourceMask.SourceGenKeyWipe2)
                        MaskModel.Instance.MasterWipe = MaskModel.Instance.MasterKeyer.EnchiladaKeyerWipe[1];
                }
                // The toggle's name, for example "GenP2_Button", then picks the knob layout in
                // UpdateKnobFocus.
                ToggleButton tb = (ToggleButton)sender;
                UpdateKnobFocus(tb.Name);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnSetDefaultEdgesClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only queues a message; the edges themselves are set wherever that message is
                // processed.
                UIUpdater.Instance.MessageQueue.Add(MaskModel.KeyerMaskUIMessageFactory.CreateOnSetDefaultEdgesMessage(MaskModel.Instance));
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnMaskGroup_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // The sender object itself goes to the factory, so the factory, not this handler,
                // decides which group was clicked.
                UIUpdater.Instance.MessageQueue.Add(MaskModel.KeyerMaskUIMessageFactory.CreateOnMaskGroupMessage(MaskModel.Instance, sender));
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnClickModulationEnable(object sender, RoutedEventArgs e)
        {
            try
            {
                // A direct cast, so a non-ToggleButton sender throws and is logged.
                ToggleButton senderTB = (ToggleButton)sender;

                short type;
                // Only the vertical and horizontal modulation buttons are handled; any other name
                // returns before the property is read.
                if (senderTB.Name == "VertModEnable_Button" || senderTB.Name == "HorizModEnable_Button")
                    type = (short)MaskModel.Instance.MasterWipe.Modulation.Type.Property;
                else
                    return;

                short writeType;
                // The modulation type is treated as two independent flags, V and H: the vertical
                // button flips V and the horizontal button flips H. Example: ModV with the
                // horizontal button gives ModVH, and clicking it again gives ModV. A value outside
                // the four cases returns without writing anything.
                switch (type)
                {
                    case (short)E_OscModType.ModNone:
                        if (senderTB.Name == "VertModEnable_Button")
                            writeType = (short)E_OscModType.ModV;
                        else if (senderTB.Name == "HorizModEnable_Button")
                            writeType = (short)E_OscModType.ModH;
                        else
                            return;
                        break;
                    case (short)E_OscModType.ModV:
                        if (senderTB.Name == "VertModEnable_Button")
                            writeType = (short)E_OscModType.ModNone;
                        else if (senderTB.Name == "HorizModEnable_Button")
                            writeType = (short)E_OscModType.ModVH;
                        else
                            return;
                        break;
                    case (short)E_OscModType.ModH:
                        if (senderTB.Name == "VertModEnable_Button")
                            writeType = (short)E_OscModType.ModVH;
                        else if (senderTB.Name == "HorizModEnable_Button")
                            writeType = (short)E_OscModType.ModNone;
                        else
                            return;
                        break;
                    case (short)E_OscModType.ModVH:
                        if (senderTB.Name == "VertModEnable_Button")
                            writeType = (short)E_OscModType.ModH;
                        else if (senderTB.Name == "HorizModEnable_Button")
                            writeType = (short)E_OscModType.ModV;
                        else
                            return;
                        break;
                    default:
                        return;
                }

                // Writing Type.Property is the only change this handler makes. The name is checked
                // again, so only the two modulation buttons ever write.
                if (senderTB.Name == "VertModEnable_Button" || senderTB.Name == "HorizModEnable_Button")
                    MaskModel.Instance.MasterWipe.Modulation.Type.Property = writeType;
                else
                    return;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnForceInhibitSelect(object sender, RoutedEventArgs e)
        {
            try
            {
                // A direct cast to RadioButton, which is then handed to the factory. The fallback
                // check follows because a new force-inhibit choice can change which groups are
                // enabled.
                RadioButton tb = (RadioButton)sender;
                UIUpdater.Instance.MessageQueue.Add(MaskModel.KeyerMaskUIMessageFactory.CreateOnForceInhibitSelectMessage(MaskModel.Instance, tb));
                MasterMaskGroupIsCheckedSelector();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnCanvasVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // MasterKnobControl is cleared on every visibility change, whether the canvas is
                // shown or hidden. Hiding does nothing else.
                bool isVisible = Convert.ToBoolean(e.NewValue);
                PageModel.MasterKnobControl = null;

                if (isVisible)
                {
                    FrameworkElement fe = sender as FrameworkElement;
                    string name = fe.Name;

                    // "Canvas_Visible" tells UpdateKnobFocus to work out the layout from the
                    // current generator source instead of from a button name.
                    if (name.Equals("SizeSoftKnobs_Canvas"))
                    {
                        UpdateKnobFocus("Canvas_Visible");
                    }
                    else if (name.Equals("Opacity_Canvas"))
                    {
                        UpdateKnobFocus("Canvas_Visible");
                    }
                    else if (name.Equals("Box_SepSideKnobs_Canvas"))
                    {
                        // Separate sides use all five slots. UpdateKnobFocus keeps this layout
                        // while SepSidesIsChecked is true.
                        PageModel.KnobControls[0] = SepSidesTop_Knob;
                        PageModel.KnobControls[1] = SepSidesRight_Knob;
                        PageModel.KnobControls[2] = SepSidesSize_Knob;
                        PageModel.KnobControls[3] = SepSides_Left;
                        PageModel.KnobControls[4] = SepSidesBottom_Knob;
                    }
                    else if (name.Equals("Box_HandVPosition_Knobs_Canvas"))
                    {
                        UpdateKnobFocus("Canvas_Visible");
                    }
                    else if (name.Equals("ClipGainKnobs_Canvas"))
                    {
                        UpdateKnobFocus("Canvas_Visible");
                    }
                    else if (name.Contains("_KeyWipe_RotateControls_Canvas"))
                    {
                        Rotation_Knob_Focus("_KeyWipe_RotateControls_Canvas");
                    }
                    else if (name.Contains("Keyer_WipeModifiers_Canvas"))
                    {
                        // The keyer modifier radio chooses between two layouts. Checked puts
                        // split, aspect and H/V multiply in slots 0 to 3 and leaves slot 4 alone.
                        // Unchecked puts H and V position in slots 0 and 1 and clears slots 2 to
                        // 4. If the radio is not found, the slots are left unchanged.
                        MMS_Radio_Button mrb = (this.FindName("KeyerWipeMods_btnEnchilada") as MMS_Radio_Button);
                        if (mrb != null)
                        {
                            if (mrb.IsChecked == true)
                            {
                                PageModel.KnobControls[0] = Keyer_SplitOffset_KnobEnchilada;
                                PageModel.KnobControls[1] = Keyer_Aspect_KnobEnchilada;
                                PageModel.KnobControls[2] = Keyer_HMultiply_KnobEnchilada;
                                PageModel.KnobControls[3] = Keyer_VMultiply_KnobEnchilada;
                            }
                            else
                            {
                                PageModel.KnobControls[0] = Keyer_HPosition_KnobEnchilada;
                                PageModel.KnobControls[1] = Keyer_VPosition_KnobEnchilada;
                                PageModel.KnobControls[2] = null;
                                PageModel.KnobControls[3] = null;
                                PageModel.KnobControls[4] = null;
                            }
                        }
                    }
                    else if (name.Contains("_Wipe_RotateControls_Canvas"))
                    {
                        Rotation_Knob_Focus("_Wipe_RotateControls_Canvas");
                    }

                    // These checks sit outside the else-if chain and use exact equality, so
                    // "Keyer_WipeModifiers_Canvas" cannot also trigger the plain wipe modifier
                    // layout.
                    if (name.Equals("WipeModifiers_Canvas"))
                    {
                        // Same two layouts as the keyer version above, using the plain wipe knobs
                        // and the WipeMods_btn radio.
                        MMS_Radio_Button mrb = (this.FindName("WipeMods_btn") as MMS_Radio_Button);
                        if (mrb != null)
                        {
                            if (mrb.IsChecked == true)
                            {
                                PageModel.KnobControls[0] = SplitOffset_Knob;
                                PageModel.KnobControls[1] = _Aspect_Knob;
                                PageModel.KnobControls[2] = _HMultiply_Knob;
                                PageModel.KnobControls[3] = _VMultiply_Knob;
                            }
                            else
                            {
                                PageModel.KnobControls[0] = HPosition_Knob;
                                PageModel.KnobControls[1] = VPosition_Knob;
                                PageModel.KnobControls[2] = null;
                                PageModel.KnobControls[3] = null;
                                PageModel.KnobControls[4] = null;
                            }
                        }
                    }
                    // Modulation uses slots 0 to 3 for vertical and horizontal amplitude and
                    // frequency and leaves slot 4 empty.
                    if (name.Equals("WipeModulation_Canvas"))
                    {
                        PageModel.KnobControls[0] = VerticalModAmp_Knob;
                        PageModel.KnobControls[1] = VerticalModFreq_Knob;
                        PageModel.KnobControls[2] = HorizModAmp_Knob;
                        PageModel.KnobControls[3] = HorizModFreq_Knob;
                        PageModel.KnobControls[4] = null;
                    }
                    // Pattern mix only uses slot 4, for the mix ratio, and clears the rest.
                    if (name.Equals("PattMix_Canvas"))
                    {
                        PageModel.KnobControls[0] = null;
                        PageModel.KnobControls[1] = null;
                        PageModel.KnobControls[2] = null;
                        PageModel.KnobControls[3] = null;
                        PageModel.KnobControls[4] = PTNMixRatio_Knob;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void MaskGenParams_UpdateKnobFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // The toggle's name, such as "MaskGen_Params" or a generator button name, is
                // passed straight through to UpdateKnobFocus.
                ToggleButton tb = (ToggleButton)sender;
                UpdateKnobFocus(tb.Name);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnSelectSourceChecked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (MaskModel.Instance != null)
                {
                    // Unlike OnSelectWipeSourceChecked, this always picks the wipe of CWPartition
                    // 0, whatever the generator source is.
                    MaskModel.Instance.MasterWipe = MaskModel.Instance.MasterME.CWPartition[0].Wipe;
                }
                ToggleButton tb = (ToggleButton)sender;
                UpdateKnobFocus(tb.Name);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void UpdateKnobFocus(string name)
        {
            try
            {
                // Every layout below fills slots 2 to 4, and most set all five; a name that
                // matches no layout leaves all slots unchanged.
                if (PageModel == null) return;

                // Handles auto selection of toggle buttons (that aren't just toggled that is) otherwise only specific knobs would be displayed
                if (name == "MaskGen_Params" || name == "Canvas_Visible")
                {
                    // The generic names "MaskGen_Params" and "Canvas_Visible" are replaced by the
                    // button name for the current generator source. A null source returns with no
                    // slot changes.
                    if (MaskModel.Instance.MasterForceInhibit.Data.GenSource.Property == null) return;
                    // Sources with no case here, such as KeyWipe2, leave the name as
                    // "MaskGen_Params" or "Canvas_Visible". No layout below matches those, so the
                    // slots keep their previous knobs.
                    switch ((short)MaskModel.Instance.MasterForceInhibit.Data.GenSource.Property)
                    {
                        case (short)E_GenSourceMask.SourceGenP1: name = "GenP1_Button";
                            break;
                        case (short)E_GenSourceMask.SourceGenP2: name = "GenP2_Button";
                            break;
                        case (short)E_GenSourceMask.SourceGenKeyWipe: name = "GenKeyWipe_Button";
                            break;
                        case (short)E_GenSourceMask.SourceGenBox: name = "GenBox_Button";
                            break;
                        case (short)E_GenSourceMask.SourceGenU1: name = "GenU1_Button";
                            break;
                        case (short)E_GenSourceMask.SourceGenU2: name = "GenU2_Button";
                            break;
                        case (short)E_GenSourceMask.SourceGenS1: name = "GenS1_Button";
                            break;
                        case (short)E_GenSourceMask.SourceGenS2: name = "GenS2_Button";
                            break;
                    }
                }

                // Names are matched by substring, so any name that contains a button name picks
                // that layout. The U sources show clip, gain and opacity in slots 2 to 4 and clear
                // slots 0 and 1.
                if (name.Contains("GenU1_Button") || name.Contains("GenU2_Button"))
                {
                    PageModel.KnobControls[0] = null;
                    PageModel.KnobControls[1] = null;
                    PageModel.KnobControls[2] = MaskClip_Knob;
                    PageModel.KnobControls[3] = MaskGain_Knob;
                    PageModel.KnobControls[4] = MaskOpacity_Knob;
                }
                // Both key wipe buttons share one layout: size, softness and opacity, with slots 0
                // and 1 empty.
                if (name.Contains("GenKeyWipe_Button") || name.Contains("GenKeyWipe2_Button"))
                {
                    PageModel.KnobControls[0] = null;
                    PageModel.KnobControls[1] = null;
                    PageModel.KnobControls[2] = SizePosSize_Knob;
                    PageModel.KnobControls[3] = MaskSoft_Knob;
                    PageModel.KnobControls[4] = MaskOpacity_Knob;
                }
                if (name.Contains("GenBox_Button"))
                {
                    // While separate sides is checked, the five slots are left to the
                    // separate-sides layout set in OnCanvasVisibleChanged.
                    if (!MaskModel.Instance.SepSidesIsChecked) //do not update knobs if SepSides is enabled
                    {
                        PageModel.KnobControls[0] = MaskBoxHPos_Knob;
                        PageModel.KnobControls[1] = MaskBoxVPos_Knob;
                        // Of the two size knobs, the one bound here depends on which is visible at
                        // this moment. Example: SizePosSize_Knob collapsed puts MaskSize_Knob in
                        // slot 2.
                        if (SizePosSize_Knob.Visibility == Visibility.Visible)
                        {
                            PageModel.KnobControls[2] = SizePosSize_Knob;
                        }
                        else
                        {
                            PageModel.KnobControls[2] = MaskSize_Knob;
                        }
                        PageModel.KnobControls[3] = MaskSoft_Knob;
                        PageModel.KnobControls[4] = MaskOpacity_Knob;
                    }
                }
                // The pattern sources P1, P2, S1 and S2 use the same layout as key wipe.
                if (name.Contains("GenP1_Button") || name.Contains("GenP2_Button") || name.Contains("GenS1_Button") || name.Contains("GenS2_Button"))
                {
                    PageModel.KnobControls[0] = null;
                    PageModel.KnobControls[1] = null;
                    PageModel.KnobControls[2] = SizePosSize_Knob;
                    PageModel.KnobControls[3] = MaskSoft_Knob;
                    PageModel.KnobControls[4] = MaskOpacity_Knob;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        protected void ExecuteModifierSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // The command parameter picks the layout. A null parameter throws at ToString and
                // is logged before any slot changes.
                string commandString = args.Parameter.ToString();
                // The master knob is cleared first, so no knob stays highlighted from the previous
                // layout.
                PageModel.MasterKnobControl = null;

                if (commandString == "ModifierSelect")
                {
                    // Same radio-driven layouts as the WipeModifiers_Canvas case in
                    // OnCanvasVisibleChanged, so both paths produce identical slot contents.
                    MMS_Radio_Button mrb = (this.FindName("WipeMods_btn") as MMS_Radio_Button);
                    if (mrb != null)
                    {
                        if (mrb.IsChecked == true)
                        {
                            PageModel.KnobControls[0] = SplitOffset_Knob;
                            PageModel.KnobControls[1] = _Aspect_Knob;
                            PageModel.KnobControls[2] = _HMultiply_Knob;
                            PageModel.KnobControls[3] = _VMultiply_Knob;
                        }
                        else
                        {
                            PageModel.KnobControls[0] = HPosition_Knob;
                            PageModel.KnobControls[1] = VPosition_Knob;
                            PageModel.KnobControls[2] = null;
                            PageModel.KnobControls[3] = null;
                            PageModel.KnobControls[4] = null;
                        }
                    }
                }
                else if (commandString == "KeyerModifierSelect")
                {
                    // Keyer counterpart, matching the Keyer_WipeModifiers_Canvas case.
                    MMS_Radio_Button mrb = (this.FindName("KeyerWipeMods_btnEnchilada") as MMS_Radio_Button);
                    if (mrb != null)
                    {
                        if (mrb.IsChecked == true)
                        {
                            PageModel.KnobControls[0] = Keyer_SplitOffset_KnobEnchilada;
                            PageModel.KnobControls[1] = Keyer_Aspect_KnobEnchilada;
                            PageModel.KnobControls[2] = Keyer_HMultiply_KnobEnchilada;
                            PageModel.KnobControls[3] = Keyer_VMultiply_KnobEnchilada;
                        }
                        else
                        {
                            PageModel.KnobControls[0] = Keyer_HPosition_KnobEnchilada;
                            PageModel.KnobControls[1] = Keyer_VPosition_KnobEnchilada;
                            PageModel.KnobControls[2] = null;
                            PageModel.KnobControls[3] = null;
                            PageModel.KnobControls[4] = null;
                        }
                    }              
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #region SWR_NumInput Pop-Up

        // Opens the NumInput keypad
        protected void OnExecuteMaskKnobValueEnter(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // The knob becomes both the keypad's current knob and the page's master knob
                // before the checks below, so it is marked as master even if the keypad does not
                // open.
                currentKeypadKnob = sender as MMS_Knob_Control;
                IProperty prop = currentKeypadKnob.KnobProperty;
                PageModel.MasterKnobControl = currentKeypadKnob;

                // The keypad only opens for a knob with a non-null value whose KeypadShowIsEnable
                // is true; otherwise nothing else happens.
                if (currentKeypadKnob.KnobValue != null && _keypad != null && currentKeypadKnob.KeypadShowIsEnable)
                {
                    _keypad.Input = currentKeypadKnob.KnobValue;
                    _keypad.HeaderMsg = currentKeypadKnob.Title.ToString();
                    _keypad.KnobMax = currentKeypadKnob.KnobValueMax;
                    _keypad.KnobMin = currentKeypadKnob.KnobValueMin;
                    // The property travels in Tag, so OnKnobValueSet and OnKeypad_Trim can write
                    // to it without knowing which knob opened the keypad.
                    _keypad.Tag = prop;
                    _keypad.IsValueRestart = currentKeypadKnob.IsValueRestart;
                    // While the keypad is open, knob turns are echoed into its text.
                    // OnStopUpdateTextInput or closing the keypad detaches this handler.
                    currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                    // ShowDialog returns only when the keypad window closes, so the unsubscribe on
                    // the next line runs after editing ends.
                    _keypad.ShowDialog();
                    currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        // Upon NumInput's completion, sets the value that is entered to the control
        private void OnKnobValueSet(object sender, object Value)
        {
            // The handler serves two callers: the keypad, which carries its property in Tag, and a
            // knob, which carries KnobProperty. knob stays null for the keypad path.
            IProperty prop = null;
            MMS_Knob_Control knob = null;

            try
            {
                if (sender is SWR_Num_Input)
                {
                    _keypad = (SWR_Num_Input)sender;
                    prop = _keypad.Tag as IProperty;
                }
                else
                {
                    knob = (MMS_Knob_Control)sender;
                    prop = knob.KnobProperty;

                    // On the knob path, the knob that sent the value becomes the master knob if it
                    // was not already.
                    if (PageModel.MasterKnobControl != knob)
                        PageModel.MasterKnobControl = knob;
                }

                if (prop != null)
                {
                    // The oscillator rate property is written as a relative change, not an
                    // absolute value. A software (non-hardware) knob replaces the value with a
                    // fixed step. Example: IsValueIncrease true sends Percent(5), false sends
                    // Percent(-5). Keypad input keeps its own Percent.
                    if ((int)prop.PID == (int)E_ParameterIndex.OscInfo_Rate)
                    {
                        Percent p = (Percent)Value;
                        if (knob != null && !knob.IsKnobHardware)
                        {
                            p = knob.IsValueIncrease == true ? new Percent(5) : new Percent(-5);
                        }
                        prop.SetType = E_Cpl2SetType.E_CPL2SET_TYPE_RELATIVE;
                        prop.Property = p;
                    }
                    else
                    {
                        // A value that IsDot accepts resets the property to its default for the
                        // keypad's DataType instead of being written.
                        if (!MMSMasterHelper.IsDot(Value))
                            prop.Property = Value;
                        else
                            prop.SetDefaultProperty(_keypad.DataType);
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

            // This sits outside the try, so the keypad is hidden and the master knob cleared even
            // if writing the value threw. Knob-originated calls leave both as they are.
            if (sender is SWR_Num_Input && _keypad != null)
            {
                _keypad.Visibility = Visibility.Collapsed;
                PageModel.MasterKnobControl = null;
            }
        }

        private void OnKeypad_Trim(object sender, object Value)
        {
            IProperty prop = null;
            MMS_Knob_Control knob = null;
            try
            {
                // When the keypad reports that text updating was paused, knob echo is attached
                // again before the trim value is applied.
                if (_keypad.IsUpdateStopAwhile)
                {
                    currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                }

                // Unlike Enter, a dot value is ignored here instead of resetting to default, and
                // the keypad is never hidden, so trimming can repeat while the dialog stays open.
                if (!MMSMasterHelper.IsDot(Value))
                {
                    if (sender is SWR_Num_Input)
                    {
                        _keypad = (SWR_Num_Input)sender;
                        prop = _keypad.Tag as IProperty;
                    }
                    else
                    {
                        knob = (MMS_Knob_Control)sender;
                        prop = knob.KnobProperty;

                        if (PageModel.MasterKnobControl != knob)
                            PageModel.MasterKnobControl = knob;
                    }
                    if (prop != null)
                    {
                        // Same rate rule as OnKnobValueSet: a relative write, with a fixed ±5
                        // percent step for software knobs.
                        if ((int)prop.PID == (int)E_ParameterIndex.OscInfo_Rate)
                        {
                            Percent p = (Percent)Value;
                            if (knob != null && !knob.IsKnobHardware)
                            {
                                p = knob.IsValueIncrease == true ? new Percent(5) : new Percent(-5);
                            }
                            prop.SetType = E_Cpl2SetType.E_CPL2SET_TYPE_RELATIVE;
                            prop.Property = p;
                        }
                        else
                        {
                            prop.Property = Value;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void keypad_Cancel(object sender)
        {
            try
            {
                // Cancel writes nothing; it only drops the master knob highlight.
                PageModel.MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected void OnKeypadTextInputUpdated(object sender, object value)
        {
            try
            {
                // Mirrors each knob value into the keypad's text while it is attached to
                // currentKeypadKnob.KnobValueChanged.
                _keypad.UpdateTextInput(value.ToString());
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected void OnStopUpdateTextInput(object sender, object Value)
        {
            try
            {
                // Detaching the handler stops the echo so typed input is not overwritten. Removing
                // a delegate that is not attached has no effect.
                currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion
        #endregion
    }
}
