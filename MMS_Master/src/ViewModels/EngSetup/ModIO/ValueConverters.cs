/*
 * Multi-value converters for the ModIO views turn a board's physical resource state, always the
 * first bound value, together with a scaler mode, a board number or a flag, into a Visibility, a
 * short title string or a boolean. Every Convert first passes the whole array to
 * Converters.IsValueValid, then casts and switches on the resource state. Several also read the
 * 16x8 board count from Devices.Frame.Instance.ResourceModel and the EnableGearboxIP8x4 flag from
 * IOConfigVM.Instance; these singletons are not bound, so a change to them alone does not rerun a
 * conversion. Any exception is logged through LogManager and becomes Binding.DoNothing, which
 * leaves the target property as it was. No converter writes back: each ConvertBack returns a
 * single Binding.DoNothing entry.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

using MMS_Master.Localization;
using LogNut;
using MMS_Master.Utility;
using MMS_Master.Pages;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    /// <summary>
    /// This class converts a resource state and scaler into the visibiliy of the Format64 grid.
    /// </summary>
    public class Conversion8x4FormatVisibilityConverter : IMultiValueConverter
    {
        /// <summary>
        /// Convert resource state and mode to visibility of Dropdown grid.
        /// </summary>
        /// <param name="values">Array of Inputs.</param>
        /// <param name="targetType"></param>
        /// <param name="parameter">Grid Name.</param>
        /// <param name="culture"></param>
        /// <returns>Converted Value.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // When the inputs fail the validity check the grid is Hidden, so it keeps its
                // layout space, unlike the Collapsed result for a valid but non-matching state.
                if (Converters.IsValueValid(values))
                {
                    Visibility visibility = Visibility.Collapsed;
                    // values[0] is unboxed straight to the enum, so a boxed value that is neither
                    // this enum nor its underlying integer type throws InvalidCastException and
                    // lands in the catch below.
                    SharedEnums.ePhysicalResourceState resourceState = (SharedEnums.ePhysicalResourceState)values[0];
                    // Enum.ToObject accepts the mode either as the enum or as an integral number,
                    // so a binding to a raw numeric mode still converts; a number with no named
                    // member simply counts as not bypass.
                    SharedEnums.eScalerModeID mode = (SharedEnums.eScalerModeID)Enum.ToObject(typeof(SharedEnums.eScalerModeID), values[1]);

                    switch (resourceState)
                    {
                        // Only the 4x1FC board with a scaler mode other than bypass shows the
                        // grid; for example 4x1FC in eBypassScaler stays Collapsed, and every
                        // other board is Collapsed whatever the mode.
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard4x1FC:
                            if (mode != SharedEnums.eScalerModeID.eBypassScaler)
                                visibility = Visibility.Visible;
                            break;
                        default: visibility = Visibility.Collapsed;
                            break;
                    }

                    return visibility;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                // Binding.DoNothing leaves the current Visibility in place rather than forcing a
                // value after a failed conversion.
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// This class converts a resource state and scaler into the visibiliy of the Gearbox dropdown grid.
    /// </summary>
    public class GearboxVisibilityConverter : IMultiValueConverter
    {
        /// <summary>
        /// Convert resource state and mode to visibility of Dropdown grid.
        /// </summary>
        /// <param name="values">Array of Inputs.</param>
        /// <param name="targetType"></param>
        /// <param name="parameter">Grid Name.</param>
        /// <param name="culture"></param>
        /// <returns>Converted Value.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                   Visibility visibility = Visibility.Collapsed;
                    SharedEnums.ePhysicalResourceState resourceState = (SharedEnums.ePhysicalResourceState)values[0];
                    SharedEnums.eScalerModeID mode = (SharedEnums.eScalerModeID)Enum.ToObject(typeof(SharedEnums.eScalerModeID), values[1]);

                    switch (resourceState)
                    {
                        // Same rule as the 4x1FC format converter but keyed to the 16x8GB board:
                        // visible only for that board with a non-bypass scaler mode, so a 16x8IP
                        // board in any mode is Collapsed.
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard16x8GB:
                            if (mode != SharedEnums.eScalerModeID.eBypassScaler)
                                visibility = Visibility.Visible;
                            break;
                        default: visibility = Visibility.Collapsed;
                            break;
                    }

                    return visibility;
                }
                else
                {
                    // Invalid inputs give Hidden, so the grid still reserves its space.
                    return Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }

    }

    /// <summary>
    /// Decides a gearbox grid's visibility from the board state in values[0] and a board number in
    /// values[1], with no scaler mode involved.
    /// </summary>
    public class GearboxIPVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    Visibility visibility = Visibility.Collapsed;
                    SharedEnums.ePhysicalResourceState boardType = (SharedEnums.ePhysicalResourceState)values[0];
                    // Convert.ToInt32 accepts numeric types and numeric strings; a non-numeric
                    // string throws and ends in the catch.
                    Int32 boardNumber = System.Convert.ToInt32(values[1]);

                    switch (boardType)
                    {
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard16x8IP:
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard16x8GB:
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard16x8AIP:
                            // The test reduces to "board number below NumberOf16x8Boards, or
                            // EnableGearboxIP8x4 set": with 4 boards, board 2 is Visible whatever
                            // the flag, while board 5 is Visible only when the flag is true. GB
                            // boards go through this test here, unlike the conversion gearbox
                            // converters below, where GB is always shown.
                            if ((boardNumber >= Devices.Frame.Instance.ResourceModel.NumberOf16x8Boards &&
                               IOConfigVM.Instance.EnableGearboxIP8x4) ||
                               boardNumber < Devices.Frame.Instance.ResourceModel.NumberOf16x8Boards)
                                visibility = Visibility.Visible;
                            break;

                        default: visibility = Visibility.Collapsed;
                            break;
                    }

                    return visibility;
                }
                else
                {
                    return Visibility.Hidden;
                }
  
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// This class converts a resource state into the type of display for audio dropdown grid.
    /// </summary>
    public class DisplayforSDIConverter : IMultiValueConverter
    {
        /// <summary>
        /// Convert resource state to visibility of the SDI display.
        /// </summary>
        /// <param name="values">Array of Inputs.</param>
        /// <param name="targetType"></param>
        /// <param name="parameter">Grid Name.</param>
        /// <param name="culture"></param>
        /// <returns>Converted Value.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    Visibility visibility = Visibility.Collapsed;
                    SharedEnums.ePhysicalResourceState boardState = (SharedEnums.ePhysicalResourceState)values[0];
                    Int32 boardNumber = System.Convert.ToInt32(values[1]);
                    // The states listed first show the SDI view unconditionally, including unknown
                    // and not-installed boards, so the SDI layout is what appears before a known
                    // board type is reported.
                    switch (boardState)
                    {
                        case SharedEnums.ePhysicalResourceState.eUnknown:
                        case SharedEnums.ePhysicalResourceState.eNotInstalled:
                        case SharedEnums.ePhysicalResourceState.eInstalled:
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard16x8SDIPS:
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard16x8SDIVP:
                             visibility = Visibility.Visible;
                            break;
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard16x8AIP:
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard16x8IP:
                             // For IP and AIP boards this is the exact complement of the
                             // gearbox-IP test used elsewhere: SDI shows only for a board number
                             // at or above NumberOf16x8Boards while EnableGearboxIP8x4 is false.
                             // With 4 boards, board 5 shows SDI when the flag is off and the
                             // gearbox view when it is on.
                             if ((boardNumber >= Devices.Frame.Instance.ResourceModel.NumberOf16x8Boards &&
                                !IOConfigVM.Instance.EnableGearboxIP8x4))
                                 visibility = Visibility.Visible;
                            break;

                        // GB and FC boards fall here and hide the SDI view;
                        // DisplayForConversionGearbox shows those two states instead.
                        default: visibility = Visibility.Collapsed;
                            break;
                    }
                    return visibility;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// This class converts a resource state into the type of display for audio dropdown grid.
    /// </summary>
    public class DisplayforIPConverter : IMultiValueConverter
    {
        /// <summary>
        /// Convert resource state and mode to visibility of the IP display.
        /// </summary>
        /// <param name="values">Array of Inputs.</param>
        /// <param name="targetType"></param>
        /// <param name="parameter">Grid Name.</param>
        /// <param name="culture"></param>
        /// <returns>Converted Value.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    Visibility visibility = Visibility.Collapsed;
                    SharedEnums.ePhysicalResourceState boardState = (SharedEnums.ePhysicalResourceState)values[0];
                    SharedEnums.eScalerModeID mode = (SharedEnums.eScalerModeID)Enum.ToObject(typeof(SharedEnums.eScalerModeID), values[1]);
                    // Commons.IsBoardStatusIPtypeBoard decides which states count as IP boards;
                    // the IP view also needs a scaler mode other than bypass, so an IP board in
                    // bypass is Collapsed.
                    if (Commons.IsBoardStatusIPtypeBoard(boardState) && mode != SharedEnums.eScalerModeID.eBypassScaler)
                    {
                        visibility = Visibility.Visible;
                    }
                    return visibility;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// Shows the gearbox conversion view for FC and GB boards, or for any board when the boolean in
    /// values[1] is true.
    /// </summary>
    public class DisplayForConversionGearbox : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType,
                                object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    Visibility visibility = Visibility.Collapsed;
                    // The values[1] override returns before values[0] is cast, so when it is true
                    // even a resource-state value that would fail the cast still yields Visible.
                    // Convert.ToBoolean reads non-zero numbers as true and parses boolean strings;
                    // other strings throw.
                    if (System.Convert.ToBoolean(values[1])) return Visibility.Visible;
                    SharedEnums.ePhysicalResourceState boardState = (SharedEnums.ePhysicalResourceState)values[0];
                    switch (boardState)
                    {
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard4x1FC:
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard16x8GB:
                            visibility = Visibility.Visible;
                            break;
 
                        default: visibility = Visibility.Collapsed;
                            break;
                    }
                    return visibility;
                }
                else
                {
                    // Unlike the earlier converters, invalid inputs collapse this view instead of
                    // hiding it.
                    return Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// Extends DisplayForConversionGearbox with a third input so that IP and AIP boards can also
    /// show the gearbox view.
    /// </summary>
    public class DisplayForConversionGearboxIP : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType,
                                object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    Visibility visibility = Visibility.Collapsed;
                    // As in DisplayForConversionGearbox, a true override in values[1] wins before
                    // any board state is examined.
                    if (System.Convert.ToBoolean(values[1])) return Visibility.Visible;
                    SharedEnums.ePhysicalResourceState boardState = (SharedEnums.ePhysicalResourceState)values[0];
                    // The board number comes from index 2 here but from index 1 in the other
                    // converters, so this MultiBinding must supply resource state, override flag
                    // and board number in that order.
                    Int32 boardNumber = System.Convert.ToInt32(values[2]);
                    switch (boardState)
                    {
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard4x1FC:
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard16x8GB:
                            visibility = Visibility.Visible;
                            break;
                        // IP and AIP boards use the same board-number rule as
                        // GearboxIPVisibilityConverter: visible when the number is below
                        // NumberOf16x8Boards, or whenever EnableGearboxIP8x4 is set.
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard16x8IP:
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard16x8AIP:
                            // This test reads the bound board number, so the binding reruns
                            // whenever one of its bound values changes.
                            if ((boardNumber >= Devices.Frame.Instance.ResourceModel.NumberOf16x8Boards &&
                            IOConfigVM.Instance.EnableGearboxIP8x4) ||
                            boardNumber < Devices.Frame.Instance.ResourceModel.NumberOf16x8Boards)
                                visibility = Visibility.Visible;
                            break;

                        default: visibility = Visibility.Collapsed;
                            break;
                    }
                    return visibility;
                }
                else
                {
                    // Invalid inputs collapse the view, matching DisplayForConversionGearbox.
                    return Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// Mirrors DisplayForConversionGearboxIP with Visible and Collapsed swapped, taking the board
    /// number from values[1] and having no override flag. For the same board state and number, with
    /// the override off, the two results are opposite, so a pair of elements bound through them
    /// shows one at a time.
    /// </summary>
    public class NoDisplayForConversionGearboxIP : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType,
                                object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    // Starts Visible, the reverse of the other converters' default, so any state
                    // not matched below keeps the element shown.
                    Visibility visibility = Visibility.Visible;
                    SharedEnums.ePhysicalResourceState boardState = (SharedEnums.ePhysicalResourceState)values[0];
                    Int32 boardNumber = System.Convert.ToInt32(values[1]);
                    switch (boardState)
                    {
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard4x1FC:
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard16x8GB:
                            visibility = Visibility.Collapsed;
                            break;
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard16x8IP:
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard16x8AIP:
                            // For example, with 4 boards and EnableGearboxIP8x4 false, an IP board
                            // numbered 5 stays Visible here while the gearbox view is Collapsed.
                            if ((boardNumber >= Devices.Frame.Instance.ResourceModel.NumberOf16x8Boards &&
                                      IOConfigVM.Instance.EnableGearboxIP8x4) ||
                                      boardNumber < Devices.Frame.Instance.ResourceModel.NumberOf16x8Boards)
                                visibility = Visibility.Collapsed;
                            break;
 
                        default: visibility = Visibility.Visible;
                            break;
                    }
                    return visibility;
                }
                else
                {
                    // Invalid inputs show this element, again the inverse of the Collapsed result
                    // in DisplayForConversionGearboxIP.
                    return Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// Applies the same board rules as the gearbox-IP converters but answers Hidden instead of
    /// Collapsed for the negative case, so the element keeps its layout space and neighbouring
    /// elements don't shift.
    /// </summary>
    public class HideLineRate : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType,
                                object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    Visibility visibility = Visibility.Hidden;
                    SharedEnums.ePhysicalResourceState boardState = (SharedEnums.ePhysicalResourceState)values[0];
                    Int32 boardNumber = System.Convert.ToInt32(values[1]);
                    Boolean isAudio = false;
                    // A parameter that Convert.ToBoolean cannot read, such as a non-boolean
                    // string, throws and ends in the catch, so the whole conversion returns
                    // Binding.DoNothing.
                    if (parameter != null)
                    {
                        isAudio = System.Convert.ToBoolean(parameter);
                    }
                    switch (boardState)
                    {
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard4x1FC:
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard16x8GB:
                            visibility = Visibility.Visible;
                            break;
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard16x8IP:
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard16x8AIP:
                            // Same board-number rule: with 2 boards, board 1 shows the line rate
                            // always and board 3 only while EnableGearboxIP8x4 is set.
                            if ((boardNumber >= Devices.Frame.Instance.ResourceModel.NumberOf16x8Boards &&
                                IOConfigVM.Instance.EnableGearboxIP8x4) ||
                                boardNumber < Devices.Frame.Instance.ResourceModel.NumberOf16x8Boards)
                                visibility = Visibility.Visible;
                            break;

                        // Hidden rather than Collapsed for unmatched states, consistent with the
                        // initial value and the invalid-input result.
                        default: visibility = Visibility.Hidden;
                            break;
                    }
                    return visibility;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// This class gives a board state corresponds to display IP1/IP2 or GB or FC or SDI..
    /// </summary>
    public class IPSDITitleConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType,
                                object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    // Returns a short title string rather than a Visibility; every branch returns
                    // directly, so there is no shared result variable.
                    switch ((SharedEnums.ePhysicalResourceState)values[0])
                    {
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard16x8IP:
                            // values[1] is read as a 16-bit board number: 0 gives "IP1" and any
                            // other number, negatives included, gives "IP2". A number outside the
                            // Int16 range throws OverflowException and ends in the catch.
                            if (System.Convert.ToInt16(values[1]) == 0)
                            {
                                return "IP1";
                            }
                            else
                            {
                                return "IP2";
                            }
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard16x8SDIPS:
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard16x8SDIVP:
                            return "SDI";
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard16x8GB:
                            return "GB";
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard4x1FC:
                            return "FC";
                        case SharedEnums.ePhysicalResourceState.eProVideoBoard16x8AIP:
                            // For AIP boards both 0 and 10 map to "AIP1"; any other number, for
                            // example 1 or 11, gives "AIP2".
                            Int16 boardNumber = System.Convert.ToInt16(values[1]);
                            if (boardNumber == 0 || boardNumber == 10) //Let's ignore if we are IP1 VF IP2, even if those are IPDRI's
                                return "AIP1";
                            else
                                return "AIP2";
                        // A not-installed board shows "---", while unknown, plain installed and
                        // any other unlisted state fall to "UKN".
                        case SharedEnums.ePhysicalResourceState.eNotInstalled:
                            return "---";
                        default:
                            return "UKN";
                    }
                }
                else
                {
                    // Invalid inputs leave the current title untouched instead of blanking it.
                    return Binding.DoNothing;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }


        public object[] ConvertBack(object values, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// This class initiates if Audio related options will be allowed.
    /// </summary>
    public class AudioChannelEnableConverter : IMultiValueConverter
    {
        #region Internal Function

        /// <summary>
        /// Convert function.
        /// </summary>
        /// <param name="values">Array of Inputs.</param>
        /// <param name="targetType"></param>
        /// <param name="parameter">None.</param>
        /// <param name="culture"></param>
        /// <returns>Boolean for displayed if grid is available.</returns>
        public object Convert(object[] values, Type targetType,
                                object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    // The result is a boolean, not a Visibility: true when either of the first two
                    // bound values reads as true, so false and true gives true. Convert.ToBoolean
                    // treats any non-zero number as true and parses boolean strings; other strings
                    // throw into the catch.
                    return System.Convert.ToBoolean(values[0]) || System.Convert.ToBoolean(values[1]);
                }
                else
                {
                    // With invalid inputs the target keeps its previous enabled state.
                    return Binding.DoNothing;
                }

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// Does the opposite of convert function.
        /// </summary>
        /// <param name="values"></param>
        /// <param name="targetTypes"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object[] ConvertBack(object values, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }

        #endregion
    }

    /// <summary>
    /// This class converts a scaler mode into a string.
    /// </summary>
    public class ConversionTitleConverter : IMultiValueConverter
    {
        /// <summary>
        /// Convert scaler mode into a string
        /// </summary>
        /// <param name="values">Input Value.</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>Converted String.</returns>
        public object Convert(object[] values, Type targetType,
                                object parameter, CultureInfo culture)
        {
            try
            {

                if (Converters.IsValueValid(values))
                {
                    // Starts empty and stays empty when no branch assigns it, for example with a
                    // null parameter on a non-SDI board, or a mode the switch does not handle.
                    string convertedValue = String.Empty;

                    // The checks run in order. IP or AIP boards give a bare "IP" or "AIP" only
                    // when the parameter's text is exactly "empty", and SDI boards give "SDI"
                    // whatever the parameter. Any other board, or an IP or AIP board with another
                    // parameter, falls through to the scaler mode title.
                    if ((SharedEnums.ePhysicalResourceState)values[0] == SharedEnums.ePhysicalResourceState.eProVideoBoard16x8IP && parameter != null && parameter.ToString() == "empty")
                        convertedValue = "IP";
                    else if ((SharedEnums.ePhysicalResourceState)values[0] == SharedEnums.ePhysicalResourceState.eProVideoBoard16x8AIP && parameter != null && parameter.ToString() == "empty")
                        convertedValue = "AIP";
                    else if ((SharedEnums.ePhysicalResourceState)values[0] == SharedEnums.ePhysicalResourceState.eProVideoBoard16x8SDIVP 
                             || (SharedEnums.ePhysicalResourceState)values[0] == SharedEnums.ePhysicalResourceState.eProVideoBoard16x8SDIPS)
                        convertedValue = "SDI";
                    else
                    {
                        // A null parameter skips the mode lookup entirely, so the result is an
                        // empty string.
                        if (parameter != null)
                        {
                            try
                            {
                                // Enum.ToObject lets a raw integral mode work. eMatchSync and
                                // eGearbox use fixed English text, while bypass, match-def and
                                // set-def read their text from the localization document by XPath.
                                switch ((SharedEnums.eScalerModeID)Enum.ToObject(typeof(SharedEnums.eScalerModeID), values[1]))
                                {
                                    case SharedEnums.eScalerModeID.eBypassScaler:
                                        convertedValue = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/Bypass").InnerText;
                                        break;
                                    case SharedEnums.eScalerModeID.eMatchDef:
                                        convertedValue = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/MatchDef").InnerText;
                                        break;
                                    case SharedEnums.eScalerModeID.eMatchSync:
                                        convertedValue = "MatchSync";
                                        break;
                                    case SharedEnums.eScalerModeID.eSetDef:
                                        convertedValue = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/SetDef").InnerText;
                                        break;
                                    case SharedEnums.eScalerModeID.eGearbox:
                                        convertedValue = "Gearbox";
                                        break;
                                }
                            }
                            catch (Exception)
                            {                                
                                // The inner catch keeps any failure in the mode lookup from
                                // reaching the outer handler: the title then stays empty instead
                                // of the binding receiving Binding.DoNothing.
                                LogManager.LogDebug("error");
                            }
                        }
                    }

                    return convertedValue;
                }
                else
                {
                    // Invalid inputs leave the existing title as it is.
                    return Binding.DoNothing;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// Does the opposite of convert.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetTypes"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

}
