/*
 * WPF binding converters for the device pages, plus a helper that lets a thread block until a
 * device property reaches a given value. Each converter's Convert checks its inputs with
 * Converters.IsValueValid and coerces them with System.Convert, Enum.Parse or a cast. It then
 * produces an enabled flag, a visibility, a chosen string or a formatted timecode. On failure most
 * converters log through LogManager.LogException and return Binding.DoNothing or a fixed default.
 * Several converters read state from the shared Devices_ControlVM.Instance instead of their bound
 * values, and Sel2Converter converts only to assign devices to panels through that view model.
 * Each index in the values array carries a meaning, so the binding order must match the indices
 * each converter reads.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Data;
using System.Diagnostics;
using System.Windows;
using System.Xml.XPath;

namespace MMS_Master.Pages.DevicePages
{
    /// <summary>
    /// Blocks callers until a device property, passed through Converter and compared with
    /// Comparison, equals WaitForValue. The manual-reset event starts signalled, but the
    /// constructor calls Refresh at once, so its first state already reflects the current value.
    /// After that, each change notification re-evaluates it. The property object is expected to
    /// implement INotifyPropertyChanged, because the cast result is used without a check.
    /// </summary>
    internal class PropertyWaiter<T> : IDisposable
    {
        // The value to wait for
        public T WaitForValue { get; private set; }
        /// <summary>
        /// A zero result means the converted value matches and releases waiters; any non-zero
        /// result keeps Wait blocking.
        /// </summary>
        public Comparison<T> Comparison { get; private set; }
        /// <summary>
        /// Maps the raw IProperty.Property object to T before comparison, and runs again on every
        /// Refresh.
        /// </summary>
        public Converter<object, T> Converter { get; private set; }

        // The event to wait on
        readonly System.Threading.ManualResetEvent waitEvent = new System.Threading.ManualResetEvent(true);
        public Devices.IProperty Property { get; private set; }

        /// <summary>
        /// All four members are assigned before the handler is attached and Refresh runs, because
        /// both of those read Comparison, Converter and WaitForValue.
        /// </summary>
        public PropertyWaiter(Devices.IProperty property, Comparison<T> comparison, Converter<object, T> converter, T waitForValue)
        {
            this.Property = property;
            this.Comparison = comparison;
            this.Converter = converter;
            this.WaitForValue = waitForValue;

            (this.Property as System.ComponentModel.INotifyPropertyChanged).PropertyChanged += OnPropertyChanged;
            this.Refresh();
        }



        /// <summary>
        /// Only notifications for the member named "Property" trigger a re-check; changes to other
        /// members of the same object leave the event as it is.
        /// </summary>
        void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Property")
                this.Refresh();
        }

        /// <summary>
        /// Example: with an int comparison and WaitForValue 5, a property moving from 3 to 5 sets
        /// the event and releases waiters; moving on to 6 resets it, so later Wait calls block
        /// again.
        /// </summary>
        void Refresh()
        {
            if (this.Comparison(Converter(Property.Property), WaitForValue) == 0)
                waitEvent.Set();
            else
                waitEvent.Reset();
        }

        /// <summary>
        /// Waits with no timeout; returns at once if the value matched at the last Refresh or if
        /// Dispose has signalled the event.
        /// </summary>
        public void Wait()
        {
            waitEvent.WaitOne();
        }

        /// <summary>
        /// Returns true when the value matches within the timeout and false when it expires; a
        /// timeout of 0 only tests the current state, and -1 waits indefinitely.
        /// </summary>
        public bool Wait(int millisecondsTimeout)
        {
            return waitEvent.WaitOne(millisecondsTimeout);
        }


        #region IDisposable Members

        /// <summary>
        /// The finalizer runs the same cleanup path with disposing set to false.
        /// </summary>
        ~PropertyWaiter()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Finalization is suppressed because the shared cleanup has already run.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing flag is not consulted, so both paths unsubscribe, signal and close the
        /// event. Setting the event before Close releases any thread blocked in Wait. A Wait call
        /// made after Close throws ObjectDisposedException.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            (this.Property as System.ComponentModel.INotifyPropertyChanged).PropertyChanged -= OnPropertyChanged;
            waitEvent.Set();
            waitEvent.Close();
        }

        #endregion
    }


    /// <summary>
    /// Base class for converters that convert from a single value
    /// </summary>
    public class ValueConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Subclasses must override Convert; a binding that reaches this base implementation throws
        /// NotImplementedException.
        /// </summary>
        public virtual object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The subclasses here override only Convert, so they suit one-way bindings; a two-way
        /// binding through them throws here.
        /// </summary>
        public virtual object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    /// <summary>
    /// Base class for converters that convert multiple values in to a single value out
    /// </summary>
    public class MultiValueConverter : System.Windows.Data.IMultiValueConverter
    {
        #region IMultiValueConverter Members

        /// <summary>
        /// Binding.DoNothing tells WPF to keep the target's current value, which is also the usual
        /// fallback in the derived converters on bad input.
        /// </summary>
        public virtual object Convert(object[] values, System.Type targetType, object parameter,System.Globalization.CultureInfo culture)
        {
            return System.Windows.Data.Binding.DoNothing;
        }

        /// <summary>
        /// A single-element array of Binding.DoNothing leaves the sources untouched; none of the
        /// subclasses here override it.
        /// </summary>
        public virtual object[] ConvertBack(object value, System.Type[] targetTypes, object parameter,System.Globalization.CultureInfo culture)
        {
            return new object[] {System.Windows.Data.Binding.DoNothing};
        }

        #endregion
    }

    /// <summary>
    /// Converts isRecordable, clipIsLoaded and isVTREnabled to Enabled for Record Duration Button
    /// </summary>
    public sealed class RecordDurationEnabledConverter : MultiValueConverter
    {
        /// <summary>
        /// values[0] is recordable, values[1] is clip loaded and values[2] is the transport-mode
        /// flag. The button is enabled only for true, true, false; for example, true, true, true
        /// gives false.
        /// </summary>
        public override object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    bool recordable = System.Convert.ToBoolean(values[0]);
                    bool clipIsLoaded = System.Convert.ToBoolean(values[1]);
                    bool Transportmode = System.Convert.ToBoolean(values[2]);
                    
                    return recordable && clipIsLoaded && !Transportmode;
                }
            }
            catch (Exception ex)
            {
                // A value that ToBoolean cannot convert, such as a non-boolean string, ends here
                // and leaves the target unchanged.
                LogNut.LogManager.LogException(ex);
            }
            return Binding.DoNothing;
        }


    }

    /// <summary>
    /// Converts whether the VTR is in 9-Pin mode. Parameter determines which mode is being checked.
    /// </summary>
    public sealed class VerifyTransportModeConverter : MultiValueConverter
    {
        /// <summary>
        /// This is a bit-mask test: values[0] holds the machine's transport-mode bits and values[1]
        /// the mode being checked. Example: 0x0006 with mode 0x0002 gives true, and with mode
        /// 0x0001 gives false. Mode 0 gives true for any transport mode.
        /// </summary>
        public override object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (Converters.IsValueValid(values))
            {
                try
                {
                    ushort transportMode = System.Convert.ToUInt16(values[0]);
                    ushort mode = System.Convert.ToUInt16(values[1]);
                    if ((transportMode & mode) == mode)
                        return true;
                    else
                        return false;
                }
                catch
                {
                    // ToUInt16 throws for negative values, for values above 65535 and for
                    // unparsable strings. Those cases are traced under the category "ERROR" and
                    // leave the target unchanged.
                    Trace.WriteLine("VTR mode value is inconsistent. Values received are " + values[0].ToString() + " and " + values[1].ToString(), "ERROR");
                    return Binding.DoNothing;
                }
            }
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// Converts from CueType to load cue state of the machine.
    /// </summary>
    public sealed class LoadCueConverter : ValueConverter
    {
        /// <summary>
        /// Only a value equal to 4 after ToInt16 counts as the loaded-cue state, and any other
        /// number gives false. A non-numeric or out-of-range value is logged and leaves the target
        /// unchanged.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                    short cueStatus = System.Convert.ToInt16(value);
                    return cueStatus == 4;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            return Binding.DoNothing;
        }

    }

    /// <summary>
    /// Converts from the mark-in status to whether the mark-in is set
    /// </summary>
    public sealed class MarkInStatusConverter : ValueConverter
    {
        /// <summary>
        /// Mark-in status 1 maps to true and every other short value to false. The same status test
        /// drives the text choice in CueTextConverter.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                    short markInStatus = System.Convert.ToInt16(value);
                    return markInStatus == 1;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// Selects one of two strings depending on the mark-in status
    /// </summary>
    public sealed class CueTextConverter : MultiValueConverter
    {
        /// <summary>
        /// values[0] is the mark-in status, values[1] the text used when the status is not 1, and
        /// values[2] the text used when it is 1. When the validity check fails, values[1] is still
        /// returned, so the unset text acts as the fallback. An index or conversion exception is
        /// logged and leaves the target unchanged.
        /// </summary>
        public override object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    short markInStatus = System.Convert.ToInt16(values[0]);
                    if (markInStatus == 1)
                        return System.Convert.ToString(values[2]);
                    else
                        return System.Convert.ToString(values[1]);
                }
                else
                    return System.Convert.ToString(values[1]);

            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// Converts isRecordable and EMS Cue Type to the textblock next to recordbutton
    /// </summary>
    public sealed class PlayRecordTextConverter : MultiValueConverter
    {
        /// <summary>
        /// true in values[0] returns values[2] and false returns values[1]. Unlike
        /// CueTextConverter, input that fails validation leaves the target unchanged.
        /// </summary>
        public override object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    bool recordable = System.Convert.ToBoolean(values[0]);
                    if (recordable)
                        return System.Convert.ToString(values[2]);
                    else
                        return System.Convert.ToString(values[1]);

                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// Converts from EMS cue type to visiblity of the play triangle symbol
    /// </summary>
    public sealed class PlaySymbolConverter : ValueConverter
    {
        /// <summary>
        /// true hides the play symbol, while false, invalid input or unconvertible input shows it.
        /// StopSymbolConverter maps the other way, so for the same input exactly one of the two
        /// symbols is visible. Hidden, unlike Collapsed, keeps the symbol's layout space, so
        /// neighbouring elements do not shift.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                    return System.Convert.ToBoolean(value) ? Visibility.Hidden : Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            return Visibility.Visible;
        }

    }

    /// <summary>
    /// Converts from EMS cue type to visiblity of the stop symbol
    /// </summary>
    public sealed class StopSymbolConverter : ValueConverter
    {
        /// <summary>
        /// true shows the stop symbol; false, invalid input or unconvertible input hides it.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                    return System.Convert.ToBoolean(value) ? Visibility.Visible : Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            return Visibility.Hidden;
        }
    }

    /// <summary>
    /// Enable Link button when Link string is not empty and Link is not in progress
    /// </summary>
    public sealed class LinkStringNotEmptyConverter : MultiValueConverter
    {
        /// <summary>
        /// values[0] is the link string and values[1] the linking-in-progress flag. The flag is
        /// checked first, so an active link disables the button whatever the string holds. A
        /// values[0] that is not a string becomes null through the as cast and gives false.
        /// </summary>
        public override object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    bool linking = System.Convert.ToBoolean(values[1]);
                    if (linking)
                        return false;
                    string linkString = values[0] as string;
                    return !string.IsNullOrEmpty(linkString);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// Chooses which clip name to hand to ClipNameConverter, together with the machine number in
    /// values[2]. It picks the picker clip in values[1] when the shared view model's PickerOption
    /// is PresetClip, and the recording clip in values[0] otherwise.
    /// </summary>
    public sealed class ClipNameSelector : MultiValueConverter
    {
        /// <summary>
        /// PickerOption is read from Devices_ControlVM.Instance rather than bound. A change to it
        /// alone does not make WPF run this converter again; the result updates only when a bound
        /// value changes.
        /// </summary>
        public override object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (Converters.IsValueValid(values))
            {
                try
                {
                    string recordingClip = values[0] as string;
                    string pickerClip = values[1] as string;
                    // ToInt16 throws for values outside the short range; that lands in the catch
                    // below and leaves the target unchanged.
                    short machineNumber = System.Convert.ToInt16(values[2]);

                    // A new ClipNameConverter is created on each call and given null for
                    // targetType, parameter and culture.
                    if(ViewModels.Device.Devices_ControlVM.Instance.PickerOption == ViewModels.Device.Devices_ControlVM.ClipSelectionType.PresetClip)
                        return new ClipNameConverter().Convert(new object[] {pickerClip, machineNumber}, null, null, null);
                    else
                        return new ClipNameConverter().Convert(new object[] {recordingClip, machineNumber}, null, null, null);
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                }
            }
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// Reports whether values[0] equals the currently selected clip name, for use as a selection
    /// flag.
    /// </summary>
    public sealed class StringToSelection2Converter : MultiValueConverter
    {
        public override object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (Converters.IsValueValid(values))
            {
                try
                {
                    string compareValue = values[0] as string;
                    string targetValue;
                    // With exactly two values, values[0] is compared with values[1] directly. With
                    // three or more, PickerOption on the shared view model picks values[2] when it
                    // is RecordClip and values[1] otherwise.
                    if (values.Length == 2)
                    {
                        string presetClip = values[1] as string;
                        targetValue = presetClip;
                    }
                    else
                    {
                        string recordClip = values[1] as string;
                        string recordingClip = values[2] as string;
                        targetValue = (ViewModels.Device.Devices_ControlVM.Instance.PickerOption == ViewModels.Device.Devices_ControlVM.ClipSelectionType.RecordClip) ? recordingClip : recordClip;
                    }
                    // string.Compare is case-sensitive and culture-aware and treats two nulls as
                    // equal, so a non-string compare value against a non-string target gives true.
                    return (string.Compare(compareValue, targetValue) == 0);
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                }
            }
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// Determines enable-ability of swap buttons based on external device name, machine enable, swap ability and machine control type
    /// </summary>
    public sealed class SwapBtnEnableConverter : MultiValueConverter
    {
        /// <summary>
        /// values[0] must be a GangDeviceModel whose Extra and LogicalDeviceName are non-null;
        /// otherwise the result is false. Next, values[1] must convert to a true machine-enable
        /// flag, and values[2] and values[3] must pass the validity check. Control types 0, 1 and 2
        /// then give false, and type 3 returns the swap flag from values[2]. Any other type falls
        /// through to false.
        /// </summary>
        public override object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Models.Device.GangDeviceModel DeviceModel = values[0] as Models.Device.GangDeviceModel;
            if (DeviceModel != null && DeviceModel.Extra != null && DeviceModel.Extra.LogicalDeviceName != null)
            {
                try
                {
                    // An exception while reading the logical device name's Property is logged with
                    // the first value's text and returns false.
                    if (Converters.IsValueValid(values[0]))
                    {
                        string displayName = System.Convert.ToString(DeviceModel.Extra.LogicalDeviceName.Property);
                    }
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException("values[0] is " + values[0].ToString(), ex);
                    return false;
                }
                if (Converters.IsValueValid(values[1]))
                {
                    bool IsMachineEnable = System.Convert.ToBoolean(values[1]);
                    if (IsMachineEnable)
                    {
                        if (Converters.IsValueValid(values[2]) && Converters.IsValueValid(values[3]))
                        {
                            bool IsSwapAble = System.Convert.ToBoolean(values[2]);
                            try
                            {
                                // Only the control-type conversion and the switch sit in this try.
                                // An unconvertible values[3] is logged, and the result falls
                                // through to false.
                                SharedEnums.eMachineControl controlType = (SharedEnums.eMachineControl)System.Convert.ToInt32(values[3]);
                                switch (controlType)
                                {
                                    case (SharedEnums.eMachineControl)0:
                                    case (SharedEnums.eMachineControl)1:
                                    case (SharedEnums.eMachineControl)2:
                                        return false;

                                    case (SharedEnums.eMachineControl)3:
                                        return IsSwapAble;
                                }
                            }
                            catch (Exception ex)
                            {
                                LogNut.LogManager.LogException("values[1] is " + values[1].ToString(),ex);
                            }
                        }
                    }
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Passes a value through only when it is already a boxed bool. A bool-like string such as
    /// "True", a number, invalid input and exceptions all give false, because no System.Convert
    /// coercion is attempted.
    /// </summary>
    public sealed class RecEnablePacifier : ValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                    if(value is bool)
                        return (bool)value;
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            return false;
        }
    }

    /// <summary>
    /// Returns false when values[3] signals edit lock. It also returns false when values[0] is one
    /// of the two server types named in the condition, the control type in values[1] is 3 and the
    /// protocol in values[2] is 7 or 1. Every other combination returns true.
    /// </summary>
    public sealed class DisableControlForServerType : MultiValueConverter
    {
        public override object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    bool isEditLock = System.Convert.ToBoolean(values[3]);
                    if (isEditLock) return false;
                    // Enum.Parse works on each value's text, so a bound enum member, its name or a
                    // numeric string all parse. An unrecognised name throws, is logged, and the
                    // method falls back to true.
                    Pages.EngSetup.E_VDCPServerType svrType = (Pages.EngSetup.E_VDCPServerType)Enum.Parse(typeof(Pages.EngSetup.E_VDCPServerType), values[0].ToString());
                    SharedEnums.eMachineControl controlType = (SharedEnums.eMachineControl)Enum.Parse(typeof(SharedEnums.eMachineControl), values[1].ToString());
                    SharedEnums.eSrcMachineProtocolType protocol = (SharedEnums.eSrcMachineProtocolType)Enum.Parse(typeof(SharedEnums.eSrcMachineProtocolType), values[2].ToString());

                    if ((svrType == Pages.EngSetup.E_VDCPServerType.ClickEffects || svrType == Pages.EngSetup.E_VDCPServerType.Daktronics) &&
                        (controlType == (SharedEnums.eMachineControl)3) &&
                        (protocol == (SharedEnums.eSrcMachineProtocolType)7 || protocol == (SharedEnums.eSrcMachineProtocolType)1)
                        )
                        return false;
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            // Invalid input and parse failures both leave the result true.
            return true;
        }
    }

    /// <summary>
    /// Exists only for its side effect of assigning external devices to panels through
    /// Devices_ControlVM.Instance; every path returns Binding.DoNothing, so the bound target is not
    /// changed. The values are: 0 panel number, 1 GangDeviceModel, 2 machine-enable flag, 3 swap
    /// flag, 4 control type, 5 target panel number, 6 current device index.
    /// </summary>
    public sealed class Sel2Converter : MultiValueConverter
    {
        public override object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (!Converters.IsValueValid(values))
                    return Binding.DoNothing;
                int panelNO = System.Convert.ToInt32(values[0]);
                int targetlNO = System.Convert.ToInt32(values[5]);
                // A conversion whose panel number differs from values[5] does nothing, so only the
                // matching panel's binding assigns devices.
                if (panelNO != targetlNO) return Binding.DoNothing;
                int currentID = System.Convert.ToInt32(values[6]);
                Models.Device.GangDeviceModel model = values[1] as Models.Device.GangDeviceModel;
                //Pack back one l2device if it has nothing assigned.
                if (string.IsNullOrEmpty(model.Extra.LogicalDeviceName.Property as string))
                {
                    // A device with no logical name, a disabled machine and control types 0 to 2
                    // all keep this panel's number. Each passes the current index to setDevice,
                    // which may move on to a later free device.
                    setDevice(panelNO, currentID);
                    return Binding.DoNothing;
                }

                bool machineEnable = System.Convert.ToBoolean(values[2]);
                if (!machineEnable)
                {
                    setDevice(panelNO, currentID);
                    return Binding.DoNothing;
                }
                bool IsSwapAble = System.Convert.ToBoolean(values[3]);
                try
                {
                    SharedEnums.eMachineControl controlType = (SharedEnums.eMachineControl)System.Convert.ToInt32(values[4]);
                    switch (controlType)
                    {
                        case (SharedEnums.eMachineControl)0:
                        case (SharedEnums.eMachineControl)1:
                        case (SharedEnums.eMachineControl)2:
                            setDevice(panelNO, currentID);
                            return Binding.DoNothing;

                        // For control type 3, a non-swappable device stays on this panel. A
                        // swappable one advances the shared PaneToUpdate counter and is assigned
                        // to that pane while the counter stays below 5.
                        case (SharedEnums.eMachineControl)3:
                            if (!IsSwapAble)
                                setDevice(panelNO, currentID);
                            else
                            {
                                // The counter is shared across all conversions and panels and is
                                // not reset in this class. Example: with PaneToUpdate at 2, one
                                // swappable device goes to pane 3; once the counter reaches 5, no
                                // further pane is assigned.
                                ViewModels.Device.Devices_ControlVM.Instance.PaneToUpdate++;
                                if (ViewModels.Device.Devices_ControlVM.Instance.PaneToUpdate < 5)
                                    setDevice(ViewModels.Device.Devices_ControlVM.Instance.PaneToUpdate, currentID);
                            }
                            return Binding.DoNothing;
                    }
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                }
                // This is reached for control types outside 0 to 3 or after a control-type
                // conversion error. Only the last device index, NumberOfExtDevice minus 1,
                // advances PaneToUpdate; with 8 external devices, currentID 7 triggers it.
                if (currentID == SystemResources.Frame.ResourceModel.NumberOfExtDevice - 1)
                {
                    ViewModels.Device.Devices_ControlVM.Instance.PaneToUpdate++;
                    if (ViewModels.Device.Devices_ControlVM.Instance.PaneToUpdate < 5)
                        setDevice(ViewModels.Device.Devices_ControlVM.Instance.PaneToUpdate, currentID);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            return Binding.DoNothing;
        }

        /// <summary>
        /// Assigns to panelID the first device at or after index ID that IsDeviceUsed reports as
        /// free for that panel. An ID equal to NumberOfExtDevice means past the end and does
        /// nothing. Example: with 4 devices, ID 1, and devices 1 and 2 in use, device 3 is
        /// assigned. If device 3 is also in use, the scan reaches 4 and returns without assigning.
        /// Exceptions are logged.
        /// </summary>
        static void setDevice(int panelID, int ID)
        {
            try
            {
                if (ID != SystemResources.Frame.ResourceModel.NumberOfExtDevice)
                {

                    Models.Device.GangDeviceModel DeviceModel = ViewModels.Device.Devices_ControlVM.Instance.GangDeviceCollection[ID];
                    //Check of it's already assigned to another panel
                    while (ViewModels.Device.Devices_ControlVM.Instance.IsDeviceUsed(panelID, DeviceModel))
                    {
                        ID++;
                        if (ID == SystemResources.Frame.ResourceModel.NumberOfExtDevice)
                            return;
                        else
                            DeviceModel = ViewModels.Device.Devices_ControlVM.Instance.GangDeviceCollection[ID];
                    }
                    ViewModels.Device.Devices_ControlVM.Instance.SetDevices(panelID, DeviceModel);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
    }

    /// <summary>
    /// Implements IValueConverter directly instead of deriving from ValueConverter, so its
    /// ConvertBack returns Binding.DoNothing rather than throwing.
    /// </summary>
    public class ExternalDeviceNameXmlConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        public virtual object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (Converters.IsValueValid(value))
            {

                try
                {
                    // Replace removes every occurrence of the prefix, and a label without the
                    // prefix is used whole as the element-name suffix. Example: "External Device
                    // 3" gives "3" and the XPath //MMS_Master/Devices/ExternalDevice3.
                    string displayID = value.ToString().Replace("External Device ", "");
                    string xPath = string.Format("//MMS_Master/Devices/ExternalDevice{0}", displayID);
                    // Any exception during the lookup or while reading InnerText is logged and
                    // yields an empty string. Input that fails the validity check leaves the
                    // target unchanged.
                    return MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode(xPath).InnerText;
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                    return "";
                }
            }
            return Binding.DoNothing;
        }

        public virtual object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        #endregion
    }

    /// <summary>
    /// Formats a count of video fields, two per frame, as hh:mm:ss:ff text. The low byte of the
    /// timecode type picks the rate: 30 uses the 60-field tables, 25 the 50-field tables, and any
    /// other value the 48-field tables. Bit 256 selects drop-frame counting.
    /// </summary>
    public sealed class MarkInTimeCodeConverter : System.Windows.Data.IMultiValueConverter
    {
        /// <summary>
        /// kPAL and kNTSC are only compared with the low byte of the timecode type and are not used
        /// as divisors.
        /// </summary>
        const int kPAL = 25;
        const int kNTSC = 30;
        /// <summary>
        /// This bit in the timecode type selects drop-frame arithmetic for the 30 rate and the ';'
        /// separator for every rate.
        /// </summary>
        const int kDFRAMES = 256;

        const int kHOURS_PER_DAY = 24;
        const int kTEN_MIN_INTERVALS_PER_HOUR = 6;
        const int kMINS_PER_HOUR = 60;
        const int kMINS_PER_DAY = (kMINS_PER_HOUR * kHOURS_PER_DAY);
        const int kSECS_PER_MIN = 60;
        const int kSECS_PER_DAY = (kSECS_PER_MIN * kMINS_PER_DAY);
        const int kSECS_PER_HOUR = (kSECS_PER_MIN * kMINS_PER_HOUR);


        const int kNTSC_FIELDS_PER_SECOND = 60;
        const int kNTSC_FIELDS_PER_MIN = (kNTSC_FIELDS_PER_SECOND * kSECS_PER_MIN);
        const int kNTSC_FIELDS_PER_HOUR = (kNTSC_FIELDS_PER_MIN * kMINS_PER_HOUR);
        /// <summary>
        /// 60 × 3,600 × 24 = 5,184,000 fields, the wrap point for non-drop counts at the 30 rate.
        /// </summary>
        const int kNTSC_FIELDS_PER_DAY = (kNTSC_FIELDS_PER_HOUR * kHOURS_PER_DAY);

        const int kNTSC_NUM_DROPPED_FIELDS = 4;	//	2 frames from each of the first 2 frames of every minute
        /// <summary>
        /// 3,600 − 4 = 3,596 fields in a minute that drops frames.
        /// </summary>
        const int kNTSC_FIELDS_PER_DROP_MIN = (kNTSC_FIELDS_PER_MIN - kNTSC_NUM_DROPPED_FIELDS);
        /// <summary>
        /// Each ten-minute block holds one full minute and nine dropping minutes: 3,596 × 9 + 3,600
        /// = 35,964 fields.
        /// </summary>
        const int kNTSC_DROP__FIELDS_PER_10_MIN = ((kNTSC_FIELDS_PER_DROP_MIN * 9) + kNTSC_FIELDS_PER_MIN);
        const int kNTSC_DROP__FIELDS_PER_HOUR = (kNTSC_DROP__FIELDS_PER_10_MIN * kTEN_MIN_INTERVALS_PER_HOUR);
        /// <summary>
        /// 35,964 × 6 × 24 = 5,178,816 fields, the wrap point for drop-frame counts.
        /// </summary>
        const int kNTSC_DROP__FIELDS_PER_DAY = (kNTSC_DROP__FIELDS_PER_HOUR * kHOURS_PER_DAY);

        const int kPAL_FIELDS_PER_SECOND = 50;
        const int kPAL_FIELDS_PER_MIN = (kPAL_FIELDS_PER_SECOND * kSECS_PER_MIN);
        const int kPAL_FIELDS_PER_HOUR = (kPAL_FIELDS_PER_MIN * kMINS_PER_HOUR);
        /// <summary>
        /// 50 × 60 × 60 × 24 = 4,320,000 fields.
        /// </summary>
        const int kPAL_FIELDS_PER_DAY = (kPAL_FIELDS_PER_HOUR * kHOURS_PER_DAY);

        const int kSF_FIELDS_PER_SECOND = 48;
        const int kSF_FIELDS_PER_MIN = (kSF_FIELDS_PER_SECOND * kSECS_PER_MIN);
        const int kSF_FIELDS_PER_HOUR = (kSF_FIELDS_PER_MIN * kMINS_PER_HOUR);
        /// <summary>
        /// 48 × 60 × 60 × 24 = 4,147,200 fields.
        /// </summary>
        const int kSF_FIELDS_PER_DAY = (kSF_FIELDS_PER_HOUR * kHOURS_PER_DAY);




        /// <summary>
        /// values[0] is a validity flag and values[1] the field count. values[2] is the timecode
        /// type, or, when parameter is "Current", a 1-based machine ID whose device's TimeCodeType
        /// property supplies the type. A false flag, an invalid array, a zero count or an exception
        /// all give an empty string, while a type of 0 leaves the target unchanged.
        /// </summary>
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (Converters.IsValueValid(values))
            {
                bool isValid = System.Convert.ToBoolean(values[0]);
                if (!isValid)
                {
                    return "";
                }
                try
                {
                    uint timecodeValue = System.Convert.ToUInt32(values[1]);
                    if (timecodeValue == 0)
                        return string.Empty;
                    int timecodeType = 0;
                    if (parameter != null && parameter.ToString() == "Current")
                    {
                        ushort machineID = System.Convert.ToUInt16(values[2]);
                        // Machine ID 0 leaves the type at 0, so the method returns
                        // Binding.DoNothing below; ID n reads ExternalDevices[n - 1].
                        if (machineID > 0)
                        {
                            timecodeType = System.Convert.ToInt16(SystemResources.Frame.ExternalDevices[machineID - 1].Extra.TimeCodeType.Property);

                        }
                    }
                    else
                        timecodeType = System.Convert.ToInt32(values[2]);

                    if (timecodeType == 0)
                        return System.Windows.Data.Binding.DoNothing;

                    uint framecount = timecodeValue;
                    int hours = 0, mins = 0, secs = 0, frames = 0;

                    if ((timecodeType & 0xFF) == kNTSC)
                    {
                        if ((timecodeType & kDFRAMES) > 0)
                        {
                            framecount %= kNTSC_DROP__FIELDS_PER_DAY;
                            if (framecount < 0)
                            {
                                framecount += kNTSC_DROP__FIELDS_PER_DAY;
                            }

                            // d counts complete ten-minute blocks. Each block starts with a full
                            // 3,600-field minute, so that first minute keeps its frame labels.
                            int d = (int)(framecount / kNTSC_DROP__FIELDS_PER_10_MIN);
                            framecount %= kNTSC_DROP__FIELDS_PER_10_MIN;

                            hours = d / kTEN_MIN_INTERVALS_PER_HOUR;

                            mins = (d % kTEN_MIN_INTERVALS_PER_HOUR) * 10;
                            // Past the block's first full minute, whole dropping minutes are
                            // counted, and 4 fields are added back so labels 00 and 01 are
                            // skipped. Example: a count of 3,600 gives mins 1 and framecount 0 +
                            // 4, printing 00:01:00;02.
                            if (framecount >= kNTSC_FIELDS_PER_MIN)
                            {
                                framecount -= kNTSC_FIELDS_PER_MIN;
                                mins++;
                                mins += (int)(framecount / kNTSC_FIELDS_PER_DROP_MIN);
                                framecount = (framecount % kNTSC_FIELDS_PER_DROP_MIN) + kNTSC_NUM_DROPPED_FIELDS;
                            }
                            secs = (int)(framecount / kNTSC_FIELDS_PER_SECOND);
                            // Example: a count of 36,000 gives d = 1 and a remainder of 36,
                            // printing 00:10:00;18.
                            frames = (int)((framecount % kNTSC_FIELDS_PER_SECOND) / 2);


                        }
                        else
                        {
                            // Example: 219,730 fields gives 1 hour, 61 % 60 = 1 minute, 3,662 % 60
                            // = 2 seconds and 10 / 2 = 5 frames, printing 01:01:02:05.
                            framecount %= kNTSC_FIELDS_PER_DAY;
                            if (framecount < 0)
                            {
                                framecount += kNTSC_FIELDS_PER_DAY;
                            }

                            hours = (int)(framecount / kNTSC_FIELDS_PER_HOUR);
                            mins = (int)((framecount / kNTSC_FIELDS_PER_MIN) % kMINS_PER_HOUR);
                            secs = (int)((framecount / kNTSC_FIELDS_PER_SECOND) % kSECS_PER_MIN);
                            frames = (int)((framecount % kNTSC_FIELDS_PER_SECOND) / 2);
                        }
                    }
                    else if ((timecodeType & 0xFF) == kPAL)
                    {
                        // Example: 4,320,100 fields wraps to 100 and prints 00:00:02:00.
                        framecount %= kPAL_FIELDS_PER_DAY;
                        if (framecount < 0)
                            framecount += kPAL_FIELDS_PER_DAY;
                        hours = (int)(framecount / kPAL_FIELDS_PER_HOUR);
                        mins = (int)((framecount / kPAL_FIELDS_PER_MIN) % kMINS_PER_HOUR);
                        secs = (int)((framecount / kPAL_FIELDS_PER_SECOND) % kSECS_PER_MIN);
                        frames = (int)((framecount % kPAL_FIELDS_PER_SECOND) / 2);
                    }
                    else
                    {
                        // Every low-byte value other than 30 and 25 lands here and uses 48 fields
                        // per second; for example, 96 fields prints 00:00:02:00.
                        framecount %= kSF_FIELDS_PER_DAY;
                        if (framecount < 0)
                        {
                            framecount += kSF_FIELDS_PER_DAY;
                        }
                        hours = (int)(framecount / kSF_FIELDS_PER_HOUR);
                        mins = (int)((framecount / kSF_FIELDS_PER_MIN) % kMINS_PER_HOUR);
                        secs = (int)((framecount / kSF_FIELDS_PER_SECOND) % kSECS_PER_MIN);
                        frames = (int)((framecount % kSF_FIELDS_PER_SECOND) / 2);
                    }

                    // The separator depends only on bit 256. A type whose low byte is not 30 but
                    // has that bit set prints ';' even though its count was split without drop
                    // frames.
                    if ((timecodeType & kDFRAMES) > 0)
                    {
                        return string.Format("{0}:{1}:{2};{3}", hours.ToString("00"), mins.ToString("00"), secs.ToString("00"), frames.ToString("00"));
                    }
                    else
                    {
                        return string.Format("{0}:{1}:{2}:{3}", hours.ToString("00"), mins.ToString("00"), secs.ToString("00"), frames.ToString("00"));
                    }


                }
                catch (Exception ex)
                {
                    // Conversion failures, such as a negative count for ToUInt32 or a non-numeric
                    // type, end here and return an empty string.
                    LogNut.LogManager.LogException(ex);
                }
            }
            return "";


        }
        /// <summary>
        /// Timecode text is not parsed back, so the sources stay unchanged.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { System.Windows.Data.Binding.DoNothing };
        }

    }

    /// <summary>
    /// Enables the button only when values[0] is true and values[1], read as a short and cast to
    /// the protocol enum, is KENT1 or KENT2. All other cases, including conversion errors, give
    /// false.
    /// </summary>
    public sealed class RecordEnableBtnEnabledConverter : MultiValueConverter
    {
        public override object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            if (Converters.IsValueValid(values))
            {
                try
                {



                    bool recordable = System.Convert.ToBoolean(values[0]);

                    if (recordable)
                    {
                        // The cast does not check that the number is a defined member; an
                        // undefined number reaches the default branch.
                        SharedEnums.eSrcMachineProtocolType log = (SharedEnums.eSrcMachineProtocolType)System.Convert.ToInt16(values[1]);
                        switch (log)
                        {

                            case SharedEnums.eSrcMachineProtocolType.KENT1:
                            case SharedEnums.eSrcMachineProtocolType.KENT2:

                                return true;   // Enable button for Kent machine


                            default:
                                return false;

                        }

                    }

                }
                catch (Exception ex)
                {

                    LogNut.LogManager.LogException(ex);
                }
            }
            return false;
        }


    }

    /// <summary>
    /// Returns true only when values[0] and values[1] both convert to true. Invalid input or an
    /// unconvertible value gives false instead of leaving the target unchanged.
    /// </summary>
    public sealed class CreateClipBtnEnabledConverter : MultiValueConverter
    {
        public override object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (Converters.IsValueValid(values))
            {
                try
                {
                    bool recordable = System.Convert.ToBoolean(values[0]);
                    bool LogEnabled = System.Convert.ToBoolean(values[1]);
                    if (recordable && LogEnabled)
                    {
                        return true;
                    }

                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);

                }
            }
            return false;
        }

    }

    /// <summary>
    /// Reports whether values[0] equals the clip name currently in effect. The other values are: 1
    /// preset clip, 2 record clip, 3 recording clip, 4 recording flag, 5 picker option. The picker
    /// option is bound here, so changing it re-runs the conversion.
    /// </summary>
    public sealed class ClipToSelectionConverter : MultiValueConverter
    {
        public override object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (Converters.IsValueValid(values))
            {
                try
                {

                    string compareValue = values[0] as string;
                    string targetValue = "";
                    string presetClip = values[1] as string;

                    string recordClip = values[2] as string;
                    string recordingClip = values[3] as string;
                    bool IsRecordingClip = System.Convert.ToBoolean(values[4]);
                    // The direct cast needs a value the enum can unbox; anything else throws, is
                    // logged, and leaves the target unchanged.
                    ViewModels.Device.Devices_ControlVM.ClipSelectionType PickerOption = (ViewModels.Device.Devices_ControlVM.ClipSelectionType)values[5];
                    // Only an empty recording clip falls back to the picker choice. Example: with
                    // the flag true and values[3] "Clip1", the target is "Clip1"; with values[3]
                    // "" and PickerOption RecordClip, values[2] is used.
                    if (IsRecordingClip && recordingClip != string.Empty)
                    {
                        targetValue = recordingClip;
                    }
                    else
                    {
                        targetValue = (PickerOption == ViewModels.Device.Devices_ControlVM.ClipSelectionType.RecordClip) ? recordClip : presetClip;
                    }

                    // As in StringToSelection2Converter, the comparison is case-sensitive and two
                    // nulls count as equal.
                    return (string.Compare(compareValue, targetValue) == 0);
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                }
            }
            return Binding.DoNothing;
        }
    }
}
