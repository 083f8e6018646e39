/*
 * WPF binding converters for the matte and pattern-border controls of an ME page. Each one turns
 * bound values into a display string, a Visibility, a bool or a position number. Typical inputs
 * are a wash-source selector, the rotation-field button states, key sources and the switcher's
 * system model. Most captions come from the localization XML through
 * LocalizationMgr.Instance.SelectSingleNode with a fixed XPath, and a missing node gives an empty
 * string. Several converters share one pattern-source check: the other menu's Key5 or Key6 fill
 * source is folded onto the matching pattern source before it is compared with this keyer. Every
 * converter logs exceptions through LogManager and returns a neutral value instead of throwing,
 * and no ConvertBack updates a source.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Data;
using SharedEnums;
using System.Xml;
using LogNut;
using MMS_Master.Localization;



namespace MMS_Master.Pages
{
    /// <summary>
    /// Multi-value converter that decides whether a control is enabled from the ME incarnation and
    /// a data-field value.
    /// </summary>
    public class MEAvatarToIsEnabledConverter : IMultiValueConverter
    {
        /// <summary>
        /// values[0] is the ME incarnation number and values[1] a data-field value. The result is
        /// true only for kFullME or kME90HW with values[1] other than -1. Examples: kFullME with 5
        /// gives true, kFullME with -1 gives false, and any other incarnation gives false.
        /// </summary>
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {

                // When the check in Converters.IsValueValid fails, control drops to the return
                // false below, so the control ends up disabled.
                if (Converters.IsValueValid(values))
                {
                    // Convert.ToInt16 accepts any numeric or parsable boxed value. A number
                    // outside the short range throws OverflowException, and the catch turns that
                    // into Binding.DoNothing.
                    eMEincarnation currentMEincarnation = (eMEincarnation)Enum.ToObject(typeof(eMEincarnation), System.Convert.ToInt16(values[0]));
                    // -1 is the only value treated as "no value". Every other number, including 0,
                    // yields true.
                    bool valueFromPutSetDataFieldToDM = (System.Convert.ToInt16(values[1]) == -1) ? false : true;

                    // Enum.Equals compares the boxed enum values, so only these two incarnations
                    // pass the data-field result through.
                    if ((currentMEincarnation.Equals(eMEincarnation.kFullME)) || (currentMEincarnation.Equals(eMEincarnation.kME90HW)))
                    {
                        return valueFromPutSetDataFieldToDM;
                    }
                }

                // Reached for invalid input or for any other incarnation. The target is actively
                // set to false rather than left as it was.
                return false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            // Reached only after an exception. DoNothing keeps the target's last enabled state
            // instead of forcing one.
            return Binding.DoNothing;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Conversion is one-way: the single DoNothing entry means no source receives a value.
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// Multi-value converter that builds the localized caption of the rotation value field. It uses
    /// three button states (values[0..2]) and an optional fourth flag that overrides them.
    /// </summary>
    public class WashControlField4RotationConverter : IMultiValueConverter
    {
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // In design mode a fixed placeholder is returned, so the localization document is
                // never read there.
                if (SystemResources.IsInDesignMode)
                    return "Value";

                if (Converters.IsValueValid(values))
                {
                    // A true fourth value takes priority over the three buttons and selects the
                    // HPos caption. With only three values this branch is skipped.
                    if (values.Length == 4 && System.Convert.ToBoolean(values[3]))
                    {
                        return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Matte/HPos").InnerText;
                    }

                    string xpath = "";
                    int assignedCount = 0;
                    // Counts the pressed buttons among the first three entries. Each of these
                    // entries must be a boxed bool, otherwise the cast throws and the catch
                    // returns an empty string.
                    for (int i = 0; i < 3; i++)
                    {
                        if ((bool)values[i])
                            assignedCount++;
                    }
                    // Exactly one button must be active. Example: [true,false,false] selects
                    // Angle, while [true,true,false] or all false returns an empty caption.
                    if (assignedCount != 1)
                        return "";
                    // With exactly one flag set, only one of these three assignments takes effect,
                    // so their order does not matter.
                    if ((bool)values[0])
                        xpath = "//MMS_Master/ME/Matte/Angle";

                    if ((bool)values[1])
                        xpath = "//MMS_Master/ME/Matte/Speed";

                    if ((bool)values[2])
                        xpath = "//MMS_Master/ME/Matte/Magnitude";

                    // SelectSingleNode returning null for an absent path leads to the empty-string
                    // fallback instead of a NullReferenceException.
                    XmlNode xml = LocalizationMgr.Instance.SelectSingleNode(xpath);
                    if (xml != null)
                        return xml.InnerText;
                    return "";
                }
                return "";
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return "";
            }
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// Multi-value converter that picks the value text of the active rotation field. values[0] is
    /// the eMatteGenWashSource selector and values[1..3] are the three button states. Wipe values
    /// sit in pairs at 4/5, 6/7 and 8/9, the Box value is at 10, and keyer values sit in pairs at
    /// 11/12, 13/14 and 15/16.
    /// </summary>
    public class KeyWashControlValue4RotationConverter : IMultiValueConverter
    {
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                    return "Value";

                // The model starts at SystemModel_Spring and is replaced from the switcher's
                // SystemModel property only when that property is non-null.
                SharedEnums.E_SystemModel currentSystemModel = SharedEnums.E_SystemModel.SystemModel_Spring;

                if ((SystemResources.Frame.SystemSwitcher_Global.SystemModel.Property != null))
                {
                    currentSystemModel = (SharedEnums.E_SystemModel)Enum.ToObject(typeof(SharedEnums.E_SystemModel), SystemResources.Frame.SystemSwitcher_Global.SystemModel.Property);
                }


                // Indexes 11 through 16 are exempt from the validity check, so unresolved keyer
                // values do not blank the whole result. Any other invalid entry returns an empty
                // string. Example: with values[12] unset, selector Key1 and button 1 pressed,
                // values[11] is still returned.
                for (int i = 0; i < values.GetLength(0); i++)
                {
                    if ((i < 11 || i > 16) && !Converters.IsValueValid(values[i]))
                    {
                        return "";
                    }
                }

                //first item is the selector

                if ((short)values[0] == (short)eMatteGenWashSource.Box)
                {
                    // For the Box source the value at index 10 is shown whatever the buttons say.
                    // This check runs before the one-button rule, so Box works even with no button
                    // pressed.
                    return values[10].ToString();
                }

                //the other items in the array are the button states for the four rotation fields
                int assignedCount = 0;
                // Applies the same exactly-one-button rule as the caption converter, over indexes
                // 1..3 because index 0 holds the selector. These entries must be boxed bools.
                for (int i = 1; i <= 3; i++)
                {
                    if (((bool)values[i]))
                        assignedCount++;
                }
                if (assignedCount != 1)
                    return "";
                if (((bool)values[1]))
                {
                    // First button: Wipes and KeyerWipe2 map to values[4] and values[5], and Key1
                    // and Key2 map to values[11] and values[12]. values[0] must be a boxed short
                    // for this unboxing cast.
                    switch ((short)values[0])
                    {
                        case (short)eMatteGenWashSource.Wipes:
                            return values[4].ToString();
                            
                        case (short)eMatteGenWashSource.KeyerWipe2:
                            return values[5].ToString(); 
                        case (short)eMatteGenWashSource.Key1:
                            return values[11].ToString();

                        case (short)eMatteGenWashSource.Key2:
                            return values[12].ToString();
                            

                        default:
                            // For an unlisted selector this branch leaves the target unchanged,
                            // while the second and third buttons clear it to an empty string.
                            return Binding.DoNothing;
                    }

                    
                    
                }
                else if (((bool)values[2]))
                {
                    // Second button: the wipe sources read values[6] and values[7], and the keys
                    // read values[13] and values[14].
                    switch ((short)values[0])
                    {
                        case (short)eMatteGenWashSource.Wipes:
                            return values[6].ToString();
                        case (short)eMatteGenWashSource.KeyerWipe2:
                            return values[7].ToString();
                        case (short)eMatteGenWashSource.Key1:
                            return values[13].ToString();
                        case (short)eMatteGenWashSource.Key2:
                            return values[14].ToString();

                        default:
                            return "";


                    }
                }
                else if (((bool)values[3]))
                {
                    // Third button: the wipe sources read values[8] and values[9], and the keys
                    // read values[15] and values[16].
                    switch ((short)values[0])
                    {
                        case (short)eMatteGenWashSource.Wipes:
                            return values[8].ToString();

                        case (short)eMatteGenWashSource.KeyerWipe2:
                            return values[9].ToString();
                        case (short)eMatteGenWashSource.Key1:
                            return values[15].ToString();

                        case (short)eMatteGenWashSource.Key2:
                            return values[16].ToString();

                        default:
                            return "";


                    }
                }

              
                return "";
            }
            catch (Exception ex)
            {
                // Any cast failure, such as a non-short selector or a non-bool button state, is
                // logged and shown as an empty string.
                LogManager.LogException(ex);
                return "";
            }
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// Multi-value converter for the trans-wipe menu, which knows only the Key1 and Key2
    /// assignments. values[0] selects the key and values[1..3] are the button states. Each button
    /// has a Key1/Key2 value pair at 4/5, 6/7 and 8/9.
    /// </summary>
    public class TransWipeWashControlValue4RotationConverter : IMultiValueConverter
    {
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                    return "Value";

                // Rejects the whole set when any entry is null or DependencyProperty.UnsetValue.
                // WPF passes UnsetValue for a binding that has not produced a value yet.
                foreach (object o in values)
                {
                    if ((o == null) || (o == DependencyProperty.UnsetValue))
                        return "";
                }

                //first item is the selector


                //the other items in the array are the button states for the four rotation fields
                int assignedCount = 0;
                // Exactly one of the three button states must be true, otherwise the text is
                // blank.
                for (int i = 1; i <= 3; i++)
                {
                    if ((bool)values[i])
                        assignedCount++;
                }
                if ((assignedCount != 1))
                    return "";

                if (((bool)values[1]))
                {
                    // Unboxing requires values[0] to be a boxed short. A boxed int throws
                    // InvalidCastException and the catch returns an empty string.
                    switch ((short)values[0])
                    {
                        case (short)eTrueWipeMenuWashKeyAssignments.Key1:
                            return values[4].ToString();
                            
                        case (short)eTrueWipeMenuWashKeyAssignments.Key2:
                            return values[5].ToString();
                            
                        default:
                            // A selector other than Key1 or Key2 leaves the target unchanged on
                            // the first button only. The other two buttons return an empty string.
                            return Binding.DoNothing;
                    }
                    
                    
                }
                else if ((bool)values[2])
                {
                    switch ((short)values[0])
                    {
                        case (short)eTrueWipeMenuWashKeyAssignments.Key1:
                            return values[6].ToString();
                        case (short)eTrueWipeMenuWashKeyAssignments.Key2:
                            return values[7].ToString();
                        default:
                            return "";
                        
                        
                    }
                }
                else if ((bool)values[3])
                {
                    // Example: values[0]=Key2 with only values[3] true returns
                    // values[9].ToString().
                    switch ((short)values[0])
                    {
                        case (short)eTrueWipeMenuWashKeyAssignments.Key1:
                            return values[8].ToString();
                            
                        case (short)eTrueWipeMenuWashKeyAssignments.Key2:
                            return values[9].ToString();
                        default:
                            return "";
                        
                        

                    }
                }
               
                
                
                return "";
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return "";
            }
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    

    /// <summary>
    /// Multi-value converter that gives the localized name of the current wash source. values[0] is
    /// the eMatteGenWashSource selector, and values[1] is a short that picks the S or P caption for
    /// Key1 and Key2.
    /// </summary>
    public class KeyerSourceNameConverter : IMultiValueConverter
    {
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // In design mode the C1 caption is read directly, so this path still depends on
                // the localization document.
                if (SystemResources.IsInDesignMode)
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Matte/C1").InnerText;

                if (Converters.IsValueValid(values))
                {
                    string xpath = "";

                    //first item is the selector
                    eMatteGenWashSource selector = (eMatteGenWashSource)(Enum.ToObject(typeof(eMatteGenWashSource), values[0]));
                    SharedEnums.E_SystemModel currentSystemModel = SharedEnums.E_SystemModel.SystemModel_Spring;

                    if ((SystemResources.Frame.SystemSwitcher_Global.SystemModel.Property != null))
                    {
                        currentSystemModel = (SharedEnums.E_SystemModel)Enum.ToObject(typeof(SharedEnums.E_SystemModel), SystemResources.Frame.SystemSwitcher_Global.SystemModel.Property);
                    }

                    // Key1 and Key2 read values[1]: 1 selects the S caption and 0 the P caption.
                    // Any other number leaves the path empty.
                    switch (selector)
                    {
                        case eMatteGenWashSource.Key1:
                            if ((short)values[1] == 1)
                                xpath = "//MMS_Master/ME/Matte/S1";
                            else if ((short)values[1] == 0)
                                xpath = "//MMS_Master/ME/Matte/P1";
                            break;
                        case eMatteGenWashSource.Key2:
                            if ((short)values[1] == 1)
                                xpath = "//MMS_Master/ME/Matte/S2";
                            else if ((short)values[1] == 0)
                                xpath = "//MMS_Master/ME/Matte/P2";

                            break;
                        case eMatteGenWashSource.Wipes:
                            xpath = "//MMS_Master/ME/Matte/KeyW1";
                            break;
                        case eMatteGenWashSource.KeyerWipe2:
                            xpath = "//MMS_Master/ME/Matte/KeyW2";
                            break;
                        case eMatteGenWashSource.Util1:
                            // Schooner and Slapshot frames use the C-U1 caption, and all other
                            // frames use Utility1.
                            if (SystemResources.Frame.ResourceModel.IsSchooner || SystemResources.Frame.ResourceModel.IsSlapshot)
                                xpath = "//MMS_Master/ME/Matte/C-U1";
                            else
                                xpath = "//MMS_Master/ME/Matte/Utility1";
                            break;
                        case eMatteGenWashSource.Util2:
                            // On Slapshot, a true result from
                            // MatteModel.Instance.UpdateU2EnableText() makes a resource string
                            // replace the localized caption and skips the XPath lookup. Because &&
                            // short-circuits, that call happens only on Slapshot frames.
                            if (SystemResources.Frame.ResourceModel.IsSlapshot && MatteModel.Instance.UpdateU2EnableText())
                                return Properties.Resources.UTILITY_2_BAD_STATE;
                            // Otherwise the same Schooner/Slapshot split as Util1 applies, with
                            // D-U2 in place of Utility2.
                            if (SystemResources.Frame.ResourceModel.IsSchooner || SystemResources.Frame.ResourceModel.IsSlapshot)
                                xpath = "//MMS_Master/ME/Matte/D-U2";
                            else
                                xpath = "//MMS_Master/ME/Matte/Utility2";
                                
                            break;
                        case eMatteGenWashSource.Box:
                            xpath = "//MMS_Master/ME/Matte/Box";
                            break;
                        default:
                            // A selector without a case gives an empty label.
                            return "";

                    }
                    XmlNode xml = LocalizationMgr.Instance.SelectSingleNode(xpath);
                    if (xml != null)
                        return xml.InnerText;
                    return "";
                }
                // Invalid input leaves the label unchanged, unlike an unknown selector, which
                // clears it.
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }

        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// Single-value converter: the bound short picks the S caption (1) or the P caption (0). The
    /// ConverterParameter "Wipe1" or "Wipe2" picks the wipe number.
    /// </summary>
    public class KeyerSourceWipeTextConverter : IValueConverter
    {
        #region IValueConverter Members

        object IValueConverter.Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                   
                    // The value must be a boxed short and the parameter must be non-null.
                    // Otherwise the cast or ToString throws and the catch below runs.
                    if ((short)value == 1)
                    {
                        if (parameter.ToString() == "Wipe1")
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Matte/S1").InnerText;

                        if (parameter.ToString() == "Wipe2")
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Matte/S2").InnerText;
                    }
                    else if ((short)value == 0)
                    {
                        if (parameter.ToString() == "Wipe1")
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Matte/P1").InnerText;

                        if (parameter.ToString() == "Wipe2")
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/Matte/P2").InnerText;
                    }
                    // Example: value 1 with "Wipe2" gives the S2 caption. Value 2, or a parameter
                    // other than the two wipe names, leaves the text unchanged.
                    return Binding.DoNothing;
                }
                

                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                // After an exception the raw bound value is handed back unchanged, or null when
                // there was none.
                if (value != null)
                {
                    return value;
                }
                return null;
            }
        }

        object IValueConverter.ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }

        #endregion

    }

    /// <summary>
    /// Multi-value converter that chooses between two pre-formatted texts based on the wash source
    /// in values[0]. values[1] is the keyer text and values[2] the wipe text. The
    /// ConverterParameter changes which sources map to which text.
    /// </summary>
    public class ValueSelectorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                    return "";

                if (Converters.IsValueValid(values))
                {
                    // first value is the source selector

                    //second value is the text if the source is a keyer
                    //third value is the text if the source is a wipe 

                    if (parameter != null && parameter.ToString() == "Wipes")
                    {
                        // With "Wipes", Key1 shows the wipe text and Key2, Util1 and Util2 show
                        // the keyer text. Every other source is blank.
                        switch ((eMatteGenWashSource)Enum.ToObject(typeof(eMatteGenWashSource), values[0]))
                        {
                            case eMatteGenWashSource.Key1:
                                return values[2].ToString();

                            case eMatteGenWashSource.Key2:
                            case eMatteGenWashSource.Util1:
                            case eMatteGenWashSource.Util2:
                                return values[1].ToString();

                            default:
                                return "";
                        }

                    }
                    else if (parameter != null && parameter.ToString() == "WipesOpposite")
                    {
                        // "WipesOpposite" mirrors that mapping: Key2 shows the wipe text, and
                        // Key1, Util1 and Util2 show the keyer text.
                        switch ((eMatteGenWashSource)Enum.ToObject(typeof(eMatteGenWashSource), values[0]))
                        {
                            case eMatteGenWashSource.Key1:
                            case eMatteGenWashSource.Util1:
                            case eMatteGenWashSource.Util2:
                                return values[1].ToString();

                            case eMatteGenWashSource.Key2:
                                return values[2].ToString();

                            default:
                                return "";
                        }

                    }
                    else if (parameter != null && parameter.ToString() == "KeyFill")
                    {
                        // With "KeyFill", both keys, both wipes and both utilities show the keyer
                        // text, Box shows the "---" placeholder, and anything else is blank.
                        switch ((eMatteGenWashSource)Enum.ToObject(typeof(eMatteGenWashSource), values[0]))
                        {
                            case eMatteGenWashSource.Key1:
                            case eMatteGenWashSource.Key2:
                            case eMatteGenWashSource.Wipes:
                            case eMatteGenWashSource.KeyerWipe2:
                            case eMatteGenWashSource.Util1:
                            case eMatteGenWashSource.Util2:
                                return values[1].ToString();

                            case eMatteGenWashSource.Box:
                                return "---";

                            default:
                                return "";
                        }

                    }

                    // do this for the other texts

                    switch ((eMatteGenWashSource)Enum.ToObject(typeof(eMatteGenWashSource), values[0]))
                    {
                        // With no parameter or an unrecognised one, keys and utilities show
                        // values[1], Wipes shows values[2], Box shows "---", and KeyerWipe2 falls
                        // to the blank default.
                        case eMatteGenWashSource.Key1:
                        case eMatteGenWashSource.Key2:
                        case eMatteGenWashSource.Util1:
                        case eMatteGenWashSource.Util2:
                            return values[1].ToString();

                        case eMatteGenWashSource.Wipes:
                            return values[2].ToString();

                        case eMatteGenWashSource.Box:
                            return "---";

                        default:
                            return "";
                    }
                }

                // Invalid inputs keep the previous text.
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// Multi-value converter that shows the offset knob only in one case. The keyer must be enabled
    /// (values[2]), and this keyer (values[0]) must be the pattern source chosen in the other menu
    /// (values[1]).
    /// </summary>
    public class PatternBorder_OffsetKnob_VisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    if (System.Convert.ToBoolean(values[2]))
                    {
                        // Both numbers go through Convert.ToInt16, so any numeric boxed type is
                        // accepted here.
                        eKeyerPstPttnSource myKeyer = (eKeyerPstPttnSource)Enum.ToObject(typeof(eKeyerPstPttnSource), System.Convert.ToInt16(values[0]));

                        eKeyerPstPttnSource theirPatternSource = (eKeyerPstPttnSource)Enum.ToObject(typeof(eKeyerPstPttnSource), System.Convert.ToInt16(values[1]));

                        // Only the other menu's source is folded. Example:
                        // values[0]=Key5PatternSource with values[1]=Key5FillSource gives Visible.
                        // values[0]=Key5FillSource never matches a folded Key5 value.
                        if (theirPatternSource == eKeyerPstPttnSource.Key5FillSource)
                            theirPatternSource = eKeyerPstPttnSource.Key5PatternSource;
                        else if (theirPatternSource == eKeyerPstPttnSource.Key6FillSource)
                            theirPatternSource = eKeyerPstPttnSource.Key6PatternSource;

                        if (myKeyer == theirPatternSource)
                            return Visibility.Visible;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            // Invalid input, a disabled keyer, a mismatch and an exception all end here and
            // collapse the knob.
            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// Multi-value converter that shows the box-size knob only when values[0] is true and the
    /// offset knob's visibility in values[1] is Collapsed, so the two knobs are not visible
    /// together.
    /// </summary>
    public class PatternBorder_BoxSizeKnobVisibility_Converter : IMultiValueConverter
    {
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    // values[1] must be a boxed Visibility. Hidden counts as not collapsed, so the
                    // box-size knob stays collapsed in that case.
                    if (System.Convert.ToBoolean(values[0]) && ((Visibility)values[1] == Visibility.Collapsed))
                    {
                        return Visibility.Visible;
                    }
                    else
                        return Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// Multi-value converter that captions the first pattern-border field. The caption is Offset
    /// when the source owns the other menu's pattern, Size otherwise, and Clip for the utility
    /// sources.
    /// </summary>
    public class PatternBorderWashSourceFieldOneConverter : IMultiValueConverter
    {


        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                    return "Value";

                if (Converters.IsValueValid(values))
                {
                    //values[0] - current wash source 
                    //values[1] - key source
                    //values[2] - isEnabled of key source


                    string xpath = "";

                    // values[0] must be a boxed short for this switch.
                    switch ((short)values[0])
                    {
                        case (short)eMatteGenWashSource.Key1:
                        case (short)eMatteGenWashSource.Key2:
                        case (short)eMatteGenWashSource.Wipes:
                        case (short)eMatteGenWashSource.KeyerWipe2:
                        case (short)eMatteGenWashSource.Box:
                            if (System.Convert.ToBoolean(values[2]))
                            {
                                // The wash-source number in values[0] is reinterpreted as an
                                // eKeyerPstPttnSource, so the match against values[1] is by
                                // numeric value. Example: a Key5FillSource in values[1] is first
                                // folded to Key5PatternSource.
                                eKeyerPstPttnSource myKeyer = (eKeyerPstPttnSource)Enum.ToObject(typeof(eKeyerPstPttnSource), System.Convert.ToInt16(values[0]));

                                eKeyerPstPttnSource theirPatternSource = (eKeyerPstPttnSource)Enum.ToObject(typeof(eKeyerPstPttnSource), System.Convert.ToInt16(values[1]));

                                if (theirPatternSource == eKeyerPstPttnSource.Key5FillSource)
                                    theirPatternSource = eKeyerPstPttnSource.Key5PatternSource;
                                else if (theirPatternSource == eKeyerPstPttnSource.Key6FillSource)
                                    theirPatternSource = eKeyerPstPttnSource.Key6PatternSource;

                                if (myKeyer == theirPatternSource)
                                {
                                    xpath = "//MMS_Master/ME/Matte/Offset";
                                }
                                else
                                {

                                    xpath = "//MMS_Master/ME/Matte/Size";
                                }


                            }
                            else
                            {
                                // A disabled keyer always gets the Size caption, whatever the
                                // pattern sources are.
                                xpath = "//MMS_Master/ME/Matte/Size";
                            }
                            break;
                        case (short)eMatteGenWashSource.Util1:
                        case (short)eMatteGenWashSource.Util2:
                            // Utility sources always use the Clip caption, with no keyer check.
                            xpath = "//MMS_Master/ME/Matte/Clip";
                            break;
                        default:
                            // Unlisted sources leave the caption unchanged.
                            return Binding.DoNothing;
                    }

                    XmlNode xml = LocalizationMgr.Instance.SelectSingleNode(xpath);
                    if (xml != null)
                        return xml.InnerText;
                    return "";
                }
                return Binding.DoNothing;

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }

        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// Multi-value converter that returns the value text paired with the field-one caption. It
    /// shows the key offset values[2] when the enabled keyer in values[3] matches the folded
    /// pattern source in values[4]. Otherwise it shows the plain value values[1].
    /// </summary>
    public class PatternBorderValueOneConverter : IMultiValueConverter
    {
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                    return "";

                if (Converters.IsValueValid(values))
                {
                    //values[0] - current wash source 
                    //values[1] - value
                    //values[2] - key offset value
                    //values[3] - key source
                    //values[4] - key pattern of other menu
                    //values[5] - keyer is enabled


                    eMatteGenWashSource currentWashSource = (eMatteGenWashSource)Enum.ToObject(typeof(eMatteGenWashSource), values[0]);
                    // Unlike the caption converter, the keyer here comes from values[3] rather
                    // than from the wash-source number.
                    eKeyerPstPttnSource myKeyer = (eKeyerPstPttnSource)Enum.ToObject(typeof(eKeyerPstPttnSource), System.Convert.ToInt16(values[3]));
                    eKeyerPstPttnSource theirPatternSource = (eKeyerPstPttnSource)Enum.ToObject(typeof(eKeyerPstPttnSource), System.Convert.ToInt16(values[4]));

                    if (theirPatternSource == eKeyerPstPttnSource.Key5FillSource)
                        theirPatternSource = eKeyerPstPttnSource.Key5PatternSource;
                    else if (theirPatternSource == eKeyerPstPttnSource.Key6FillSource)
                        theirPatternSource = eKeyerPstPttnSource.Key6PatternSource;
                    // Example: source Key1 with values[5] true and values[3] equal to the folded
                    // values[4] returns values[2]. The same inputs with values[5] false return
                    // values[1].
                    switch (currentWashSource)
                    {
                        case eMatteGenWashSource.Key1:
                        case eMatteGenWashSource.Key2:
                        case eMatteGenWashSource.Wipes:
                        case eMatteGenWashSource.KeyerWipe2:
                            if (System.Convert.ToBoolean(values[5]))
                            {
                                if (myKeyer == theirPatternSource)
                                {
                                    return values[2].ToString();
                                }
                                else
                                {
                                    return values[1].ToString();
                                }
                            }
                            else
                            {
                                return values[1].ToString();
                            }
                        case eMatteGenWashSource.Util1:
                        case eMatteGenWashSource.Util2:
                            return values[1].ToString();
                            

                        // Box has no plain value. It shows the offset only when the keyer is
                        // enabled and matches, otherwise "---".
                        case eMatteGenWashSource.Box:
                            if (System.Convert.ToBoolean(values[5]))
                            {
                                if (myKeyer == theirPatternSource)
                                {
                                    return values[2].ToString();
                                   
                                }
                            }
                            return "---";
                            

                        default:
                            return "";
                    }

                }
               
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            // Reached only after an exception, because every switch branch returns. The bound text
            // is left as it is.
            return Binding.DoNothing;

        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// Multi-value converter that shows the wipe-size control only when neither wipe 1 (values[0])
    /// nor wipe 2 (values[1]) is assigned.
    /// </summary>
    public class WipeSizeVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    // Convert.ToBoolean accepts bools, numbers (non-zero is true) and
                    // "True"/"False" strings. Other strings throw, and the catch returns
                    // DoNothing.
                    bool W1Assigned = System.Convert.ToBoolean(values[0]);
                    bool W2Assigned = System.Convert.ToBoolean(values[1]);

                    if (!W1Assigned && !W2Assigned)
                        return Visibility.Visible;
                    else
                        return Visibility.Collapsed;
                }
                // Invalid input keeps the current visibility.
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }

    }

    /// <summary>
    /// Value converter that sets the visibility of named key and wash-source controls. The
    /// ConverterParameter supplies the control name, and the switcher's system model is the other
    /// input. The bound value only has to pass the validity check, and its content does not affect
    /// the result.
    /// </summary>
    public class SystemModelAreaVisibilityConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value) && (parameter != null))
                {
                    string currentArea = parameter.ToString();

                    // SystemModel_Spring is used when the switcher's SystemModel property is null.
                    SharedEnums.E_SystemModel currentSystemModel = SharedEnums.E_SystemModel.SystemModel_Spring;

                    if ((SystemResources.Frame.SystemSwitcher_Global.SystemModel.Property != null))
                    {
                        currentSystemModel = (SharedEnums.E_SystemModel)Enum.ToObject(typeof(SharedEnums.E_SystemModel), SystemResources.Frame.SystemSwitcher_Global.SystemModel.Property);
                    }

                    switch (currentArea)
                    {
                        case "_Key5Fill_Button":
                        case "_Key6Fill_Button":

                        case "_Key5PattBord_Button":
                        case "_Key6PattBord_Button":

                        case "_Key5BLine_Button":
                        case "_Key6BLine_Button":
                        case "Key5SrcBaseWashLabel":
                        case "Key6SrcBaseWashLabel":
                        case "Key5Label":
                        case "Key6Label":
                        case "Key5Bracket":
                        case "Key6Bracket":

                            // Key5/Key6 controls are visible only for the listed models, some
                            // given as raw numbers and one by name. Every other model hides them
                            // with Hidden, which keeps their layout space, rather than Collapsed.
                            switch (currentSystemModel)
                            {
                                case (SharedEnums.E_SystemModel)6:
                                case (SharedEnums.E_SystemModel)7:
                                case (SharedEnums.E_SystemModel)11:
                                case SharedEnums.E_SystemModel.SystemModel_Sapphire:
                                case (SharedEnums.E_SystemModel)13:
                                    return Visibility.Visible;

                                default:
                                    return Visibility.Hidden;
                            }


                        case "_Key7Fill_Button":
                        case "_Key8Fill_Button":

                        case "_Key7PattBord_Button":
                        case "_Key8PattBord_Button":

                        case "_Key7BLine_Button":
                        case "_Key8BLine_Button":
                        case "Key7SrcBaseWashLabel":
                        case "Key8SrcBaseWashLabel":
                        case "Key7Label":
                        case "Key8Label":
                        case "Key7Bracket":
                        case "Key8Bracket":
                            // Key7/Key8 controls appear only on SystemModel_Sapphire, and only
                            // when Devices.Frame.Instance.Display8Keyers is true.
                            switch (currentSystemModel)
                            {
                                case SharedEnums.E_SystemModel.SystemModel_Sapphire:
                                    if (Devices.Frame.Instance.Display8Keyers)
                                    {
                                        return Visibility.Visible;
                                    }
                                    else
                                    {
                                        return Visibility.Hidden;
                                    }
                                default:
                                    return Visibility.Hidden;
                            }

                        // The two-wipe and two-keyer-wipe buttons are visible on every model.
                        case "KeyWash_Wipe1_Button":
                        case "KeyWash_Wipe2_Button":
                        case "KeyWash_KeyerWipe1_Button":
                        case "KeyWash_KeyerWipe2_Button":

                        case "Patt_WashSource_Wipe1_Button":
                        case "Patt_WashSource_Wipe2_Button":
                        case "Patt_WashSource_KeyerWipe1_Button":
                        case "Patt_WashSource_KeyerWipe2_Button":

                        case "PriWipe1_WashSourceBox_Button":
                        case "PriWipe2_WashSourceBox_Button":
                        case "SecWipe1_WashSourceBox_Button":
                        case "SecWipe2_WashSourceBox_Button":

                            return Visibility.Visible;


                        // The second fill buttons, the P1/P2 buttons and the single keyer-wipe
                        // buttons are hidden on every model.
                        case "_Key5Fill_Button2":
                        case "_Key6Fill_Button2":

                        case "KeyWash_P1_Button":
                        case "KeyWash_P2_Button":
                        case "KeyWash_KeyerWipe_Button":

                        case "Patt_WashSource_P1_Button":
                        case "Patt_WashSource_P2_Button":
                        case "Patt_WashSource_KeyerWipe_Button":

                        case "PriWipe1_WashSourceKeyerWipe_Button":
                        case "PriWipe2_WashSourceKeyerWipe_Button":
                        case "SecWipe1_WashSourceKeyerWipe_Button":
                        case "SecWipe2_WashSourceKeyerWipe_Button":

                            return Visibility.Hidden;


                        // An unknown control name leaves its visibility untouched, so a control is
                        // managed here only once its name is listed.
                        default: return Binding.DoNothing;



                    }

                }
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Value converter that returns a position number for the U1 or U2 button, based on the
    /// key-wash area's visibility. Visible gives U1 293 and U2 357, otherwise 229 and 293, so both
    /// buttons shift by 64 when the key-wash area is not Visible.
    /// </summary>
    public class U1U2PositionConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value) && (parameter != null))
                {
                    string button = parameter.ToString();

                    // The bound value must be a boxed Visibility. Hidden and Collapsed both take
                    // the second branch.
                    Visibility keyWashVisibility = (Visibility)value;

                    if (keyWashVisibility == Visibility.Visible)
                    {
                        switch (button)
                        {
                            case "U1":
                                return 293;

                            case "U2":
                                return 357;

                            default:
                                // Any parameter other than "U1" or "U2" leaves the target
                                // unchanged.
                                return Binding.DoNothing;
                        }
                    }
                    else
                    {
                        switch (button)
                        {
                            case "U1":
                                return 229;

                            case "U2":
                                return 293;

                            default:
                                return Binding.DoNothing;
                        }
                    }
                }
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

}
