/*
 * Converts a keyer priority bit pattern into a label such as "<Pri text> 3" for a named channel.
 * It also serves as the base page for the eDPM keyer screens. The page ties a reusable numeric
 * keypad dialog to knob controls. Values entered or trimmed there, or sent straight from a knob,
 * are written to every assigned channel of eDPMKeyerModel. The target is picked from the
 * property's device ID: the channel itself, partition 0 or 1, or a wipe incarnation. The
 * constructor and Resubscribe attach model and acquire-list handlers, and CleanUpResources
 * detaches them. _keypad, _currentKeypadKnob and PageModel.MasterKnobControl carry state between
 * the keypad event handlers.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using MMS_Master.CustomControls;
using System.ComponentModel;
using System.Windows.Data;

namespace MMS_Master.Pages
{
    /// <summary>
    /// A WPF multi-binding converter. It expects four bound values: a short mode in values[0], two
    /// uint patterns in values[1] and values[2], and a channel key string in values[3]. It returns
    /// a localized label plus a position number, or null when nothing matches.
    /// </summary>
    public class EDPMPriorityConverter : IMultiValueConverter
    {

        #region IMultiValueConverter Members

        /// <summary>
        /// Chooses one uint pattern by mode and splits it into four-character groups. Each group is
        /// mapped to a channel label through KeyPriorityConverter.StringToChannel. The result comes
        /// from the first group, counted from the end of the string, whose label equals the
        /// localized label of the requested channel.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            // Errors such as a short pattern string or a non-string channel key land in the catch.
            // The catch returns an empty string instead of null.
            try
            {

                //for desing mode
                if (SystemResources.IsInDesignMode)
                {
                    // The designer gets fixed placeholder text, so it never calls the localization
                    // manager or the pattern helpers.
                    return "Value";
                }
                // All four inputs must be non-null, otherwise control falls through to the null
                // return at the end.
                if (values[0] != null &&
                    values[1] != null &&
                    values[2] != null &&
                    values[3] != null)
                {
                    string priority;
                    string para1, para2, para3, para4, para5, para6, para7, para8;

                    // The type test needs a boxed short exactly, so a boxed int with the same
                    // number still returns null here.
                    if (!(values[0] is short))
                        return null;

                    // Mode 1 reads the pattern from values[2] and labels it with the Common/Sec
                    // localization node.
                    if (1 == (int)((short)values[0]))
                    {
                        if (!(values[2] is uint))
                            return null;

                        uint sec = (uint)values[2];
                        priority = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Sec").InnerText;
                        // The indexing below reads positions 0 to 31. DecimalToBase must therefore
                        // return at least 32 characters, or an IndexOutOfRangeException reaches
                        // the catch and the result is an empty string.
                        string secBase = MMS_Master.Pages.KeyPriorityConverter.DecimalToBase(sec);
                        // Groups are cut from the end backwards: characters 28 to 31 form p1, 24
                        // to 27 form p2, and so on down to 0 to 3 for p8. Position number n in the
                        // returned label therefore refers to the n-th group counted from the end.
                        string p1 = secBase[28].ToString() + secBase[29].ToString() + secBase[30].ToString() + secBase[31].ToString();
                        para1 = KeyPriorityConverter.StringToChannel(p1);
                        string p2 = secBase[24].ToString() + secBase[25].ToString() + secBase[26].ToString() + secBase[27].ToString();
                        string p3 = secBase[20].ToString() + secBase[21].ToString() + secBase[22].ToString() + secBase[23].ToString();
                        string p4 = secBase[16].ToString() + secBase[17].ToString() + secBase[18].ToString() + secBase[19].ToString();
                        string p5 = secBase[12].ToString() + secBase[13].ToString() + secBase[14].ToString() + secBase[15].ToString();
                        string p6 = secBase[8].ToString() + secBase[9].ToString() + secBase[10].ToString() + secBase[11].ToString();
                        string p7 = secBase[4].ToString() + secBase[5].ToString() + secBase[6].ToString() + secBase[7].ToString();
                        string p8 = secBase[0].ToString() + secBase[1].ToString() + secBase[2].ToString() + secBase[3].ToString();

                        para2 = KeyPriorityConverter.StringToChannel(p2);
                        para3 = KeyPriorityConverter.StringToChannel(p3);
                        para4 = KeyPriorityConverter.StringToChannel(p4);
                        para5 = KeyPriorityConverter.StringToChannel(p5);
                        para6 = KeyPriorityConverter.StringToChannel(p6);
                        para7 = KeyPriorityConverter.StringToChannel(p7);
                        para8 = KeyPriorityConverter.StringToChannel(p8);
                    }
                    else
                    {
                        // Mode 0 reads values[1] and uses the Common/Pri node for the label text.
                        // Any mode other than 0 or 1 returns null.
                        if (0 == (int)((short)values[0]))
                        {
                            if (!(values[1] is uint))
                                return null;
                            uint pri = (uint)values[1];
                            priority = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Pri").InnerText;
                            string priBase = MMS_Master.Pages.KeyPriorityConverter.DecimalToBase(pri);
                            string p1 = priBase[28].ToString() + priBase[29].ToString() + priBase[30].ToString() + priBase[31].ToString();
                            para1 = KeyPriorityConverter.StringToChannel(p1);
                            string p2 = priBase[24].ToString() + priBase[25].ToString() + priBase[26].ToString() + priBase[27].ToString();
                            string p3 = priBase[20].ToString() + priBase[21].ToString() + priBase[22].ToString() + priBase[23].ToString();
                            string p4 = priBase[16].ToString() + priBase[17].ToString() + priBase[18].ToString() + priBase[19].ToString();
                            string p5 = priBase[12].ToString() + priBase[13].ToString() + priBase[14].ToString() + priBase[15].ToString();
                            string p6 = priBase[8].ToString() + priBase[9].ToString() + priBase[10].ToString() + priBase[11].ToString();
                            string p7 = priBase[4].ToString() + priBase[5].ToString() + priBase[6].ToString() + priBase[7].ToString();
                            string p8 = priBase[0].ToString() + priBase[1].ToString() + priBase[2].ToString() + priBase[3].ToString();

                            para2 = KeyPriorityConverter.StringToChannel(p2);
                            para3 = KeyPriorityConverter.StringToChannel(p3);
                            para4 = KeyPriorityConverter.StringToChannel(p4);
                            para5 = KeyPriorityConverter.StringToChannel(p5);
                            para6 = KeyPriorityConverter.StringToChannel(p6);
                            para7 = KeyPriorityConverter.StringToChannel(p7);
                            para8 = KeyPriorityConverter.StringToChannel(p8);
                        }
                        else
                            return null;
                    }
                    // values[3] is cast rather than tested, so a non-string key throws and yields
                    // an empty string through the catch. An unknown key skips every case and
                    // returns null.
                    switch ((string)values[3])
                    {

                        // para1 to para6 are tested in order and the first match wins. For
                        // example, suppose para1 maps to CH2 and para2 maps to CH1. Then
                        // "EDPM1Channel1" returns the priority text plus " 2", and "EDPM1Channel2"
                        // returns it plus " 1".
                        case "EDPM1Channel1":
                            {
                                if (para1 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH1").InnerText)
                                {
                                    return (priority + " 1");
                                }
                                if (para2 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH1").InnerText)
                                {
                                    return (priority + " 2");
                                }
                                if (para3 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH1").InnerText)
                                {
                                    return (priority + " 3");
                                }
                                if (para4 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH1").InnerText)
                                {
                                    return (priority + " 4");
                                }
                                if (para5 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH1").InnerText)
                                {
                                    return (priority + " 5");
                                }
                                if (para6 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH1").InnerText)
                                {
                                    return (priority + " 6");
                                }
                                // No group matched this channel's label, so the break leads to the
                                // null return below.
                                break;
                            }

                        // Same scan as the Channel1 case, compared against the CH2 localization
                        // node.
                        case "EDPM1Channel2":
                            {
                                if (para1 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH2").InnerText)
                                {
                                    return (priority + " 1");
                                }
                                if (para2 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH2").InnerText)
                                {
                                    return (priority + " 2");
                                }
                                if (para3 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH2").InnerText)
                                {
                                    return (priority + " 3");
                                }
                                if (para4 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH2").InnerText)
                                {
                                    return (priority + " 4");
                                }
                                if (para5 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH2").InnerText)
                                {
                                    return (priority + " 5");
                                }
                                if (para6 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH2").InnerText)
                                {
                                    return (priority + " 6");
                                }
                                break;
                            }

                        // Same scan, compared against the CH3 localization node.
                        case "EDPM1Channel3":
                            {
                                if (para1 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH3").InnerText)
                                {
                                    return (priority + " 1");
                                }
                                if (para2 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH3").InnerText)
                                {
                                    return (priority + " 2");
                                }
                                if (para3 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH3").InnerText)
                                {
                                    return (priority + " 3");
                                }
                                if (para4 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH3").InnerText)
                                {
                                    return (priority + " 4");
                                }
                                if (para5 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH3").InnerText)
                                {
                                    return (priority + " 5");
                                }
                                if (para6 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH3").InnerText)
                                {
                                    return (priority + " 6");
                                }
                                break;
                            }

                        // Same scan, compared against the CH4 localization node.
                        case "EDPM1Channel4":
                            {
                                if (para1 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH4").InnerText)
                                {
                                    return (priority + " 1");
                                }
                                if (para2 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH4").InnerText)
                                {
                                    return (priority + " 2");
                                }
                                if (para3 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH4").InnerText)
                                {
                                    return (priority + " 3");
                                }
                                if (para4 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH4").InnerText)
                                {
                                    return (priority + " 4");
                                }
                                if (para5 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH4").InnerText)
                                {
                                    return (priority + " 5");
                                }
                                if (para6 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH4").InnerText)
                                {
                                    return (priority + " 6");
                                }
                                break;
                            }

                        // Same scan, compared against the CH5 localization node.
                        case "EDPM1Channel5":
                            {
                                if (para1 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH5").InnerText)
                                {
                                    return (priority + " 1");
                                }
                                if (para2 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH5").InnerText)
                                {
                                    return (priority + " 2");
                                }
                                if (para3 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH5").InnerText)
                                {
                                    return (priority + " 3");
                                }
                                if (para4 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH5").InnerText)
                                {
                                    return (priority + " 4");
                                }
                                if (para5 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH5").InnerText)
                                {
                                    return (priority + " 5");
                                }
                                if (para6 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH5").InnerText)
                                {
                                    return (priority + " 6");
                                }
                                break;
                            }

                        // Same scan, compared against the CH6 localization node.
                        case "EDPM1Channel6":
                            {
                                if (para1 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH6").InnerText)
                                {
                                    return (priority + " 1");
                                }
                                if (para2 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH6").InnerText)
                                {
                                    return (priority + " 2");
                                }
                                if (para3 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH6").InnerText)
                                {
                                    return (priority + " 3");
                                }
                                if (para4 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH6").InnerText)
                                {
                                    return (priority + " 4");
                                }
                                if (para5 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH6").InnerText)
                                {
                                    return (priority + " 5");
                                }
                                if (para6 == Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH6").InnerText)
                                {
                                    return (priority + " 6");
                                }
                                break;
                            }
                    }
                }
                // Reached on a null input, when no case key matches, or when no group matches the
                // requested channel.
                return null;
            }
            catch (Exception e)
            {
                // Logs the failure and returns an empty string, so the bound text goes blank
                // instead of showing a stale value.
                LogNut.LogManager.LogException(e);
                return "";
            }
        }

        /// <summary>
        /// The binding is one-way: ConvertBack always returns null and never splits a label back
        /// into values.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }

    /// <summary>
    /// Base page for eDPM keyer screens. It opens a keypad for the knob the user clicks and sends
    /// the entered value to all channels in eDPMKeyerModel.AssignedChannels. It keeps
    /// EnabledChannels in step with the acquire ME list.
    /// </summary>
    public class eDPMKeyerBasePage : PageBase
    {
        #region fields and propereties

        /// <summary>
        /// Backing field for both PageModel and Model. It is set only through the PageModel setter,
        /// which casts to eDPMKeyerModel.
        /// </summary>
        protected eDPMKeyerModel _model = null;
        /// <summary>
        /// One keypad instance is created per page and reused for every knob. OnKnobValueSet and
        /// OnKeypad_Trim reassign it from their sender when the sender is a keypad.
        /// </summary>
        private SWR_Num_Input _keypad = null;
        /// <summary>
        /// The knob that last opened the keypad. OnKeypad_Trim and OnStopUpdateTextInput add and
        /// remove the echo handler on this knob, so a knob must have opened the keypad before those
        /// events fire.
        /// </summary>
        private MMS_Knob_Control _currentKeypadKnob;
        public eDPMKeyerBasePage()
        {
            try
            {
                // Input setup runs before the model and keypad exist. PageModel is assigned right
                // after it.
                InitializeInput();
                // Uses the shared model singleton, so every page deriving from this class edits
                // the same assigned channels.
                PageModel = eDPMKeyerModel.Instance;
                _keypad = new SWR_Num_Input();
                // In the designer the keypad is still created, so _keypad is never null, but none
                // of its events are wired.
                if (!DesignerProperties.GetIsInDesignMode(this))
                {
                    // Subscribe to ENTER event
                    _keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnKnobValueSet);
                    // Cancel only clears MasterKnobControl. No channel value changes.
                    _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(keypad_Cancel);
                    // With the main window as Owner, WPF keeps the keypad above the main window
                    // and minimizes it along with it.
                    _keypad.Owner = Application.Current.MainWindow;
                    _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypad_Trim);
                    _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
                }
                // Subscribe to Model notification
                SubscribeToSystemModel();
                // Fill the UI by default as selected channel for eDPM

                SystemResources.Frame.ListCollection.AcquireMEList.ListReady += new EventHandler(OnAcquireMEListReady);
                // Runs once right away, so EnabledChannels reflects a list that is already loaded,
                // not only later ListReady events.
                OnAcquireMEListReady(null, null);
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Restores the page after CleanUpResources. It takes the current master channel from
        /// Delegation_Model, then attaches the same handlers as the constructor. Each call adds a
        /// ListReady subscription, so it expects CleanUpResources to have removed the previous one.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                base.Resubscribe();
                //added to recieve the changed master channel
                Devices.eDPMChannel eDPMCh = Delegation_Model.GetInstance().MasterChannel;
                // The model takes the master channel before SubscribeToSystemModel runs, so the
                // subscriptions see the channel that is current now.
                eDPMKeyerModel.Instance.MasterChannel = eDPMCh;

                SubscribeToSystemModel();
                SystemResources.Frame.ListCollection.AcquireMEList.ListReady += new EventHandler(OnAcquireMEListReady);
                OnAcquireMEListReady(null, null);
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Undoes the work of the constructor and Resubscribe. It detaches handlers, resets the
        /// eDPM, channel, partition and surface states, and hides the keypad. base.CleanUpResources
        /// runs last.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                UnsubscribeToSystemModel();
                // A newly created delegate with the same target and method compares equal to the
                // one added earlier, so this removes the earlier subscription.
                SystemResources.Frame.ListCollection.AcquireMEList.ListReady -= new EventHandler(OnAcquireMEListReady);
                ResetEDPMStates();
                ResetChannelStates();
                ReseteDPMPartitionStates();
                // Only hides the keypad. The instance and its event wiring stay in place for a
                // later Resubscribe.
                _keypad.Visibility = Visibility.Collapsed;
                ResetEDPMChannelPartitionStates();
                ResetSurfaceState();
                base.CleanUpResources();
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }
        /// <summary>
        /// Copies keyer incarnation values from the acquire ME list into EnabledChannels. A channel
        /// is enabled when its incarnation equals 2. For example, incarnations {2, 0, 2} with three
        /// EnabledChannels entries give true, false, true.
        /// </summary>
        private void OnAcquireMEListReady(object sender, EventArgs e)
        {
            var am = SystemResources.Frame.ListCollection.AcquireMEList;
            // If ItemList is not this collection type, the as-cast gives null and the method
            // changes nothing.
            var mainMeList = am.ItemList as System.Collections.ObjectModel.ObservableCollection<Devices.MEAcquireResourceItem>;

            int eDPMIndex = 5;
            // Check if the Acquire list and eDPM Me is found
            if (mainMeList != null && eDPMIndex < mainMeList.Count)
            {
                short[] kIncarn = mainMeList[eDPMIndex].KeyerIncarnations;
                // iterate through the list of keyer incarnations
                for (int i = 0; i < mainMeList[eDPMIndex].KeyerIncarnations.Length; i++)
                {
                    // Incarnations beyond the length of EnabledChannels are ignored, so a longer
                    // array never indexes past the list.
                    if (i < eDPMKeyerModel.Instance.EnabledChannels.Count)
                    {
                        eDPMKeyerModel.Instance.EnabledChannels[i] = mainMeList[eDPMIndex].KeyerIncarnations[i] == (short)2 ? true : false;
                    }
                }
            }
        }

        /// <summary>
        /// Mouse handler on a knob. It loads the knob's current value, title, range and restart
        /// flag into the keypad and then opens the keypad as a modal dialog. The sender must be an
        /// MMS_Knob_Control. Any other sender leaves _currentKeypadKnob null, and the resulting
        /// exception is logged.
        /// </summary>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            try
            {
                    // read the earlier value of knob to show in keypad
                    _currentKeypadKnob = sender as MMS_Knob_Control;
                    // The knob becomes the master before the dialog opens. keypad_Cancel or the
                    // Enter handler clears it again.
                    PageModel.MasterKnobControl = _currentKeypadKnob;
                    Devices.IProperty selectedKnob = _currentKeypadKnob.KnobProperty;
                    // Marks the keypad as an eDPM entry.
                    _keypad.Type = "eDPM";

                    // A knob with no value yet does not open the keypad at all.
                    if (_currentKeypadKnob.KnobValue != null)
                    {
                        _keypad.Input = _currentKeypadKnob.KnobValue;
                        _keypad.HeaderMsg = _currentKeypadKnob.Title.ToString();
                        _keypad.KnobMax = _currentKeypadKnob.KnobValueMax;
                        _keypad.KnobMin = _currentKeypadKnob.KnobValueMin;
                        _keypad.IsValueRestart = _currentKeypadKnob.IsValueRestart;
                        // The knob's property rides in Tag. OnKnobValueSet and OnKeypad_Trim read
                        // it back with an as-cast to decide which channels to write.
                        _keypad.Tag = selectedKnob;

                        // Subscribing before the modal ShowDialog lets knob movement echo into the
                        // keypad text while it is open. Each opening adds one subscription, and
                        // OnStopUpdateTextInput or the close removes it.
                        _currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                        // ShowDialog blocks until the keypad closes, so the unsubscribe on the
                        // next line runs only after Enter or Cancel.
                        _keypad.ShowDialog();
                        _currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                    }
                
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Keypad Cancel handler. It only releases the master knob so no knob stays marked after
        /// the dialog is dismissed.
        /// </summary>
        private void keypad_Cancel(object sender)
        {
            try
            {
                PageModel.MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// this function will set the value to the Knob after the Enter Button is Pressed
        /// it will parse the value and set it on the assigned channels
        /// </summary>
        /// <param name="Value">the entered value</param>
        private void OnKnobValueSet(object sender, Object  Value)
        {
            // Stays null when the keypad Tag is not an IProperty. In that case nothing is written,
            // but the keypad is still hidden at the end.
            Devices.IProperty property = null;
            // Set only on the knob path. Keypad entries keep the state's existing set type.
            bool isKnobHardware = false;

            try
            {
                // The sender is the keypad after Enter. Any other sender is treated as a knob
                // sending its value directly.
                if (sender is SWR_Num_Input)
                {
                    // The keypad that raised the event replaces the field, so DataType and Tag are
                    // read from that instance.
                    _keypad = (SWR_Num_Input)sender;
                    property = _keypad.Tag as Devices.IProperty;
                }
                else
                {
                    // A direct cast: a sender that is neither type throws InvalidCastException,
                    // which the catch logs.
                    MMS_Knob_Control knob = (MMS_Knob_Control)sender;
                    property = knob.KnobProperty;
                    isKnobHardware = knob.IsKnobHardware;
                    // A knob that sends a value directly becomes the master knob if it is not
                    // already.
                    if (PageModel.MasterKnobControl != knob)
                    {
                        PageModel.MasterKnobControl = knob;
                    }
                }
                if (property != null)
                {


                    // The same property ID is written on every target, while the device ID decides
                    // which objects are targets.
                    SharedEnums.E_PID pid = property.PID;

                    // The device ID is formatted as eight lowercase, zero-padded hex digits:
                    // 0x000E0001 becomes "000e0001". The branches test substrings in the order
                    // 8000, 9200, e0001, e0000, so a device ID whose text contains more than one
                    // pattern takes the first branch that matches.
                    string strDID = String.Format("{0:x8}", (int)property.DID);
                    // With no assigned channels nothing is written. A keypad sender still gets its
                    // dialog hidden below.
                    if (eDPMKeyerModel.Instance.AssignedChannels.Count > 0)
                    {
                        // Channel-level properties are written on each assigned channel's own
                        // state.
                        if (strDID.Contains("8000"))
                        {
                            // iterate through all the channels and set the value
                            foreach (Devices.eDPMChannel masterChannel in eDPMKeyerModel.Instance.AssignedChannels.Values)
                            {
                                // The hardware set type is applied before the value, so the write
                                // that follows carries it.
                                if (isKnobHardware)
                                {
                                    masterChannel.State[pid].SetType = SharedEnums.E_Cpl2SetType.eVActionHardware;
                                }
                                // When MMSMasterHelper.IsDot reports true, the state is reset to
                                // its default for the keypad's DataType instead of receiving the
                                // value.
                                if (MMSMasterHelper.IsDot(Value))
                                {
                                    masterChannel.State[pid].SetDefaultProperty(_keypad.DataType);
                                }
                                else
                                {
                                    // A Percent is turned into a Float by dividing the double
                                    // conversion by 100: 50 becomes 0.5. Value is reassigned, so
                                    // later channels in the loop receive the Float.
                                    if (masterChannel.State[pid].Property.GetType() != Value.GetType())
                                    {
                                        if (Value is CplClient.Percent)
                                        {
                                            CplClient.Percent percent = (CplClient.Percent)Value;
                                            Value = new CplClient.Float((double)percent / 100.0);
                                        }
                                        else
                                        {
                                            // The throw exits the loop. Channels already written
                                            // keep their new value, and the catch below logs the
                                            // error.
                                            throw new Exception("Value is not Percent. Need to do the conversion properly");
                                        }
                                    }
                                    masterChannel.State[pid].Property = Value;
                                }
                            }
                        }
                        else if (strDID.Contains("9200"))
                        {
                            // Wipe properties are written on a per-channel wipe object. The
                            // channel index is taken from the channel's device ID, and the
                            // incarnation comes from the preset pattern source.
                            foreach (Devices.eDPMChannel masterChannel in eDPMKeyerModel.Instance.AssignedChannels.Values)
                            {
                                int eDPMIndex = 0;
                                int ch = 0;
                                // Only ch is used. The writes below always address Frame.EDPM[0],
                                // whatever eDPMIndex holds.
                                Devices.CPLHelper.GetChannelID(masterChannel.DID, out eDPMIndex, out ch);
                                // Yields 0 or 1 for source A or B, and -1 otherwise.
                                int incarn = GetSelectedEnchiladaWipe(ch);

                                // A channel whose pattern source is neither A nor B is skipped.
                                // The loop goes on to the next channel.
                                if (incarn > -1)
                                {
                                    if (isKnobHardware)
                                    {
                                        SystemResources.Frame.EDPM[0].Channel[ch].EnchiladaKeyerWipe[incarn].State[pid].SetType = SharedEnums.E_Cpl2SetType.eVActionHardware;
                                    }
                                    if (MMSMasterHelper.IsDot(Value))
                                    {
                                        SystemResources.Frame.EDPM[0].Channel[ch].EnchiladaKeyerWipe[incarn].State[pid].SetDefaultProperty(_keypad.DataType);
                                    }
                                    else
                                    {
                                        // Same Percent-to-Float rule as the channel branch. A
                                        // different mismatched type aborts the loop.
                                        if (SystemResources.Frame.EDPM[0].Channel[ch].EnchiladaKeyerWipe[incarn].State[pid].Property.GetType() != Value.GetType())
                                        {
                                            if (Value is CplClient.Percent)
                                            {
                                                CplClient.Percent percent = (CplClient.Percent)Value;
                                                Value = new CplClient.Float((double)percent / 100.0);
                                            }
                                            else
                                            {
                                                throw new Exception("Value is not Percent. Need to do the conversion properly");
                                            }
                                        }
                                        SystemResources.Frame.EDPM[0].Channel[ch].EnchiladaKeyerWipe[incarn].State[pid].Property = Value;
                                    }
                                }
                            }
                        }
                        else if (strDID.Contains("e0001"))
                        {
                            // iterate through all the channels and set the value
                            foreach (var kvp in eDPMKeyerModel.Instance.AssignedChannels)
                            {
                                // Partition 1 receives the value as-is. Unlike the channel and
                                // wipe branches, no Percent conversion happens here.
                                if (isKnobHardware)
                                {
                                    eDPMKeyerModel.Instance.AssignedChannels[kvp.Key].Partition[1].State[pid].SetType = SharedEnums.E_Cpl2SetType.eVActionHardware;
                                }
                                if (MMSMasterHelper.IsDot(Value))
                                {
                                    eDPMKeyerModel.Instance.AssignedChannels[kvp.Key].Partition[1].State[pid].SetDefaultProperty(_keypad.DataType);
                                }
                                else
                                {
                                    eDPMKeyerModel.Instance.AssignedChannels[kvp.Key].Partition[1].State[pid].Property = Value;
                                }

                            }
                        }
                        else if (strDID.Contains("e0000"))
                        {
                            // iterate through all the channels and set the value
                            foreach (var kvp in eDPMKeyerModel.Instance.AssignedChannels)
                            {
                                // Same as the branch above but for partition 0, also without type
                                // conversion.
                                if (isKnobHardware)
                                {
                                    eDPMKeyerModel.Instance.AssignedChannels[kvp.Key].Partition[0].State[pid].SetType = SharedEnums.E_Cpl2SetType.eVActionHardware;
                                }
                                if (MMSMasterHelper.IsDot(Value))
                                {
                                    eDPMKeyerModel.Instance.AssignedChannels[kvp.Key].Partition[0].State[pid].SetDefaultProperty(_keypad.DataType);
                                }
                                else
                                {
                                    eDPMKeyerModel.Instance.AssignedChannels[kvp.Key].Partition[0].State[pid].Property = Value;
                                }
                            }
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                // Logging here keeps the method running, so the keypad is still hidden and
                // released below even after a failure.
                LogNut.LogManager.LogException(ex);
            }

            // Only a keypad Enter closes the dialog and clears the master knob. A value sent by a
            // knob leaves that knob as master.
            if (sender is SWR_Num_Input && _keypad != null)
            {
                _keypad.Visibility = Visibility.Collapsed;
                PageModel.MasterKnobControl = null;
            }
        }

        /// <summary>
        /// this function will return the incarn number of enchilada wipe(0 or 1) if present else -1 if not
        /// </summary>
        /// <param name="keyerIndex">the index of the keyer channel for the eDPM whose enchilada wipe incarn you want</param>
        /// <returns>incarn number of eDPM enchilada wipe</returns>
        public int GetSelectedEnchiladaWipe(int keyerIndex)
        {
            // Stays -1 unless the preset pattern source reads A or B.
            int incarn = -1;
            // The as-cast expects a DeviceProperty. Otherwise presPattSource is null and the
            // property read below throws back to the caller.
            Devices.CplParameters.DeviceProperty presPattSource = SystemResources.Frame.EDPM[0].Channel[keyerIndex].PresetPatternSource as Devices.CplParameters.DeviceProperty;

            if(presPattSource.Property!=null)
            {
                // The property must be a boxed short to unbox. Enum.ToObject accepts any short, so
                // unlisted numbers give a value that matches neither A nor B.
                SharedEnums.eKeyerPstPttnSource presPattSrc = (SharedEnums.eKeyerPstPttnSource)Enum.ToObject(typeof(SharedEnums.eKeyerPstPttnSource),(short)presPattSource.Property);
                if(presPattSrc.Equals(SharedEnums.eKeyerPstPttnSource.A))
                {
                    incarn = 0;
                }
                else if(presPattSrc.Equals(SharedEnums.eKeyerPstPttnSource.B))
                {
                    incarn = 1;
                }
            }

            return incarn;
        }

        /// <summary>
        /// Keypad Trim handler. It writes a value to the assigned channels like OnKnobValueSet,
        /// with these differences: dot values are ignored, there is no wipe branch, and the keypad
        /// stays open. When the keypad's IsUpdateStopAwhile flag is set, it also restores the knob
        /// echo.
        /// </summary>
        private void OnKeypad_Trim(object sender, object Value)
        {
            Devices.IProperty property = null;
            bool isKnobHardware = false;

            try
            {
                // A dot value skips the whole write, unlike Enter, which resets states to default.
                if (!MMSMasterHelper.IsDot(Value))
                {
                    if (sender is SWR_Num_Input)
                    {
                        _keypad = (SWR_Num_Input)sender;
                        property = _keypad.Tag as Devices.IProperty;
                    }
                    else
                    {
                        // The direct cast means an unexpected sender type is caught and logged.
                        MMS_Knob_Control knob = (MMS_Knob_Control)sender;
                        property = knob.KnobProperty;
                        isKnobHardware = knob.IsKnobHardware;
                        if (PageModel.MasterKnobControl != knob)
                        {
                            PageModel.MasterKnobControl = knob;
                        }
                    }

                    if (property != null)
                    {


                        SharedEnums.E_PID pid = property.PID;

                        string strDID = String.Format("{0:x8}", (int)property.DID);
                        if (eDPMKeyerModel.Instance.AssignedChannels.Count > 0)
                        {
                            // Only the channel, partition 1 and partition 0 patterns are handled.
                            // A wipe device ID changes nothing on trim.
                            if (strDID.Contains("8000"))
                            {
                                // iterate through all the channels and set the value
                                foreach (Devices.eDPMChannel masterChannel in eDPMKeyerModel.Instance.AssignedChannels.Values)
                                {
                                    if (isKnobHardware)
                                    {
                                        masterChannel.State[pid].SetType = SharedEnums.E_Cpl2SetType.eVActionHardware;
                                    }
                                    // Same Percent-to-Float conversion as OnKnobValueSet: 25
                                    // becomes 0.25. Any other mismatched type aborts the loop.
                                    if (masterChannel.State[pid].Property.GetType() != Value.GetType())
                                    {
                                        if (Value is CplClient.Percent)
                                        {
                                            CplClient.Percent percent = (CplClient.Percent)Value;
                                            Value = new CplClient.Float((double)percent / 100.0);
                                        }
                                        else
                                        {
                                            throw new Exception("Value is not Percent. Need to do the conversion properly");
                                        }
                                    }
                                    masterChannel.State[pid].Property = Value;
                                }
                            }
                            else if (strDID.Contains("e0001"))
                            {
                                // Partition values are assigned without type conversion.
                                foreach (var kvp in eDPMKeyerModel.Instance.AssignedChannels)
                                {
                                    if (isKnobHardware)
                                    {
                                        eDPMKeyerModel.Instance.AssignedChannels[kvp.Key].Partition[1].State[pid].SetType = SharedEnums.E_Cpl2SetType.eVActionHardware;
                                    }
                                    eDPMKeyerModel.Instance.AssignedChannels[kvp.Key].Partition[1].State[pid].Property = Value;
                                }
                            }
                            else if (strDID.Contains("e0000"))
                            {
                                foreach (var kvp in eDPMKeyerModel.Instance.AssignedChannels)
                                {
                                    if (isKnobHardware)
                                    {
                                        eDPMKeyerModel.Instance.AssignedChannels[kvp.Key].Partition[0].State[pid].SetType = SharedEnums.E_Cpl2SetType.eVActionHardware;
                                    }
                                    eDPMKeyerModel.Instance.AssignedChannels[kvp.Key].Partition[0].State[pid].Property = Value;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            // This runs after the try/catch, so it also runs when the write failed. Each call with
            // the flag set adds one more echo subscription. OnStopUpdateTextInput and the removal
            // after ShowDialog each remove only one.
            if (_keypad.IsUpdateStopAwhile)
            {
                _currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
            }
        }
        /// <summary>
        /// Echoes knob movement into the open keypad's text. A null value throws on ToString, and
        /// the exception is logged.
        /// </summary>
        protected void OnKeypadTextInputUpdated(object sender, object value)
        {
            try
            {
                _keypad.UpdateTextInput(value.ToString());
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Stops the knob echo while the keypad is being edited. The new delegate equals the one
        /// added earlier, so -= removes one matching subscription.
        /// </summary>
        protected void OnStopUpdateTextInput(object sender, Object Value)
        {
            try
            {
                _currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion

        #region public properties

        /// <summary>
        /// The model for the ME list
        /// </summary>
        public override PageModelBase PageModel
        {
            get
            {
                // Returns the typed model through the base type that PageBase expects.
                return _model;
            }
            protected set
            {
                // Casts on assignment, so a model that is not an eDPMKeyerModel throws
                // InvalidCastException.
                _model = (eDPMKeyerModel)value;
            }
        }

        /// <summary>
        /// The model for the ME list
        /// </summary>
        public eDPMKeyerModel Model
        {
            get
            {
                // Typed, read-only access to the same field, for bindings and derived pages that
                // need eDPMKeyerModel members.
                return _model;
            }
        }

        #endregion

    }
}
