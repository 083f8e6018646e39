/*
 * Turns button-map selection state into values that WPF bindings can show, either a check state or
 * one of the strings "Master", "Assigned" and "NotAssigned". The converter parameter names which
 * bank, button count or special assignment a control stands for. Each Convert first passes its
 * input through Converters.IsValueValid and returns Binding.DoNothing when that check fails, so
 * the target keeps its current value. Any exception thrown while converting is logged and also
 * yields Binding.DoNothing. Every ConvertBack returns Binding.DoNothing, so these bindings only
 * flow from source to target.
 */
using LogNut;
using System;
using System.Collections.Generic;
using System.Windows.Data;
using SharedEnums;

namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    // ME1 to MEPgmPst, Aux   - converter parameter
    public class Value2Converter : IMultiValueConverter
    {
        /// <summary>
        /// values[0] is the button-map type currently being edited and values[1] is the list of
        /// selected bank types. The parameter picks a bank, and the result depends on whether that
        /// bank's Master type is in the list and whether it equals the current type.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    ButtonMappingIDType ButtonMapType = (ButtonMappingIDType)values[0];
                    List<ButtonMappingIDType> SelectedButtonMapTypes = values[1] as List<ButtonMappingIDType>;

                    // Worked example: parameter "ME2", selected list {MasterME1, MasterME2},
                    // current type MasterME1 gives "Assigned". With current type MasterME2 it
                    // gives "Master". A non-string parameter throws InvalidCastException here,
                    // which the catch turns into Binding.DoNothing.
                    switch ((string)parameter)
                    {
                        case "Aux":
                            if (SelectedButtonMapTypes.Contains(ButtonMappingIDType.MasterAux))
                            {
                                if (ButtonMapType == ButtonMappingIDType.MasterAux)
                                    return "Master";
                                else
                                    return "Assigned";
                            }
                            break;

                        case "ME1":
                            if (SelectedButtonMapTypes.Contains(ButtonMappingIDType.MasterME1))
                            {
                                if (ButtonMapType == ButtonMappingIDType.MasterME1)
                                    return "Master";
                                else
                                    return "Assigned";
                            }
                            break;

                        case "ME2":
                            if (SelectedButtonMapTypes.Contains(ButtonMappingIDType.MasterME2))
                            {
                                if (ButtonMapType == ButtonMappingIDType.MasterME2)
                                    return "Master";
                                else
                                    return "Assigned";
                            }
                            break;

                        case "ME3":
                            if (SelectedButtonMapTypes.Contains(ButtonMappingIDType.MasterME3))
                            {
                                if (ButtonMapType == ButtonMappingIDType.MasterME3)
                                    return "Master";
                                else
                                    return "Assigned";
                            }
                            break;

                        case "ME4":
                            if (SelectedButtonMapTypes.Contains(ButtonMappingIDType.MasterME4))
                            {
                                if (ButtonMapType == ButtonMappingIDType.MasterME4)
                                    return "Master";
                                else
                                    return "Assigned";
                            }
                            break;

                        case "MEPgmPst":
                            if (SelectedButtonMapTypes.Contains(ButtonMappingIDType.MasterMEPgmPst))
                            {
                                if (ButtonMapType == ButtonMappingIDType.MasterMEPgmPst)
                                    return "Master";
                                else
                                    return "Assigned";
                            }
                            break;
                    }
                    // Reached when the parameter matches no case, including a null parameter, or
                    // when the named bank's Master type is not in the selected list.
                    return "NotAssigned";
                }
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// A returned Binding.DoNothing means the target's edits never write back into the source
        /// values.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    // i/p Button Map selection - converter parameter
    public class BankButtonIsCheckedConverter : IValueConverter
    {
        /// <summary>
        /// Returns true when the selected bank-type list contains the Master type for the bank
        /// named by the parameter. This is the same membership test Value2Converter uses, without
        /// the Master/Assigned split.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                    // If the value is not a List<ButtonMappingIDType>, this is null and the first
                    // Contains call throws; the catch then returns Binding.DoNothing.
                    List<ButtonMappingIDType> SelectedButtonMapTypes = value as List<ButtonMappingIDType>;

                    switch ((string)parameter)
                    {
                        case "Aux":
                            if (SelectedButtonMapTypes.Contains(ButtonMappingIDType.MasterAux))
                                return true;
                            break;

                        case "ME1":
                            if (SelectedButtonMapTypes.Contains(ButtonMappingIDType.MasterME1))
                                return true;
                            break;

                        case "ME2":
                            if (SelectedButtonMapTypes.Contains(ButtonMappingIDType.MasterME2))
                                return true;
                            break;

                        case "ME3":
                            if (SelectedButtonMapTypes.Contains(ButtonMappingIDType.MasterME3))
                                return true;
                            break;

                        case "ME4":
                            if (SelectedButtonMapTypes.Contains(ButtonMappingIDType.MasterME4))
                                return true;
                            break;

                        case "MEPgmPst":
                            if (SelectedButtonMapTypes.Contains(ButtonMappingIDType.MasterMEPgmPst))
                                return true;
                            break;
                    }

                    // An unknown parameter also ends here, so it shows as unchecked rather than
                    // leaving the target untouched.
                    return false;
                }
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    //Number of Button Map selection - converter parameter
    public class ButtonCountIsCheckedConverter : IValueConverter
    {
        /// <summary>
        /// Checks whether the button count given as the parameter is one of the counts in the bound
        /// list, such as the view model's CurrentButtonCountList.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                    List<int> selectedButtonMapCount = (List<int>)value;
                    // The parameter is parsed on each call, so a value such as "25" works but a
                    // non-numeric one throws FormatException and yields Binding.DoNothing.
                    int buttonCount = int.Parse(parameter.ToString());
                    if (selectedButtonMapCount.Contains(buttonCount))
                    {
                        return true;
                    }
                    return false;
                }
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    //Number of Button Map selection - converter parameter
    public class ButtonCountMasterAssignedConverter : IValueConverter
    {
        /// <summary>
        /// Ranks a button count against the list of selected counts: the last entry in the list is
        /// treated as the master, any other entry as assigned.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                    List<int> selectedButtonMapCount = (List<int>)value;
                    int buttonCount = int.Parse(parameter.ToString());
                    // Worked example: list {15, 25} with parameter "25" returns "Master", "15"
                    // returns "Assigned" and "20" falls through to "NotAssigned". The Count check
                    // keeps an empty list from indexing at -1.
                    if (selectedButtonMapCount.Count > 0 && selectedButtonMapCount[selectedButtonMapCount.Count-1] == buttonCount)
                    {
                        return "Master";
                    }
                    if (selectedButtonMapCount.Contains(buttonCount))
                    {
                        return "Assigned";
                    }
                    return "NotAssigned";
                }
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    // NONE  - converter parameter
    public class SpecialButtonIsCheckedConverter : IValueConverter
    {
        /// <summary>
        /// Marks a control checked when the bound assignment ID equals the special ID tied to its
        /// parameter. These are the same IDs (-1 to -4 and 0) that SetButtonMappingName turns into
        /// localized names.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                    // Convert.ToInt32 accepts any convertible numeric or string value; one that
                    // cannot be converted throws and the catch returns Binding.DoNothing.
                    int Id = System.Convert.ToInt32(value);
                    switch (parameter as string)
                    {
                        case "Delegate":
                            if (Id == -1)
                                return true;
                            break;

                        case "SecondShift":
                            if (Id == -2)
                                return true;
                            break;

                        case "ThirdShift":
                            if (Id == -3)
                                return true;
                            break;

                        case "FourthShift":
                            if (Id == -4)
                                return true;
                            break;

                        case "None":
                            if (Id == 0)
                                return true;
                            break;

                        // Unlike the other converters, an unknown parameter leaves the target
                        // unchanged instead of returning false.
                        default:
                            return Binding.DoNothing;
                    }

                    return false;
                }
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
