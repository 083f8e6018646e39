/*
 * Turns mouse-wheel notches, signed level steps and hardware knob turns into a new value in the
 * shared _control_value field, then raises KnobValueSet with that value converted to a target
 * type. HasPID chooses the formulas. A KnobProperty with a nonzero PID uses CPLProvider scales,
 * unit offsets and unit rescaling. Otherwise Scale, or Interval when Scale is 0, sets the step
 * size. Integer and jog paths collect fractional ticks in _accumulatedValue across events and fire
 * only once a whole step is reached. Wheel and level inputs fire absolute values through
 * DoubleToObjectConverter. Hardware turns fire through DoubleToObjectRelativeConverter, with
 * IsKnobHardware raised only during that event.
 */
#region Using

using System;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using CplClient ; 
using Devices;
using LogNut;
using MMS_Master.Pages;
using EMS.Interfaces.Pages;
using MouseButtonState = System.Windows.Input.MouseButtonState;
using Point = System.Windows.Point;

#endregion

namespace MMS_Master.UserControls
{
    public partial class GVKnob
    {
        #region Delegates

        /// <summary>
        /// Both delegates carry the value as an object: KnobValueSet receives the converted
        /// target-type value, and KnobValueChanged receives the raw KnobValue.
        /// </summary>
        public delegate void KnobValueSetHandler(object sender, object value);

        public delegate void KnobValueEventHandler(object sender, object value);

        #endregion

        #region Public Properties

		/// <summary>
		/// Evaluates to 0.078 because 78/1000.0 is floating division. It is used only by non-PID
		/// hardware turns, and 0 switches those turns to fixed Interval steps.
		/// </summary>
		public double Scale { get; set; } = 78 / 1000.0;

		#endregion

		#region Private Methods

		#region Sanitize Control Value

		/// <summary>
		/// Treats _control_value as a change relative to the current value and trims it so that
		/// current plus change stays within [KnobValueMin, KnobValueMax]; for example, current 98,
		/// change 5 and max 100 give 2.
		/// </summary>
		private void LimitPIDControlValue()
        {
            double nKnobValue = GetKnobValue();

            if ((nKnobValue + _control_value) > KnobValueMax)
            {
                _control_value = KnobValueMax - nKnobValue;
            }
            else if ((nKnobValue + _control_value) < KnobValueMin)
            {
                _control_value = KnobValueMin - nKnobValue;
            }
        }

        /// <summary>
        /// Returns the delta trimmed so that GetKnobValue() plus delta stays in range; for example,
        /// current 95, delta 10 and max 100 return 5. The IsValueRestart branches apply only when
        /// the current value already sits exactly on a limit.
        /// </summary>
        private double LimitConvertedDelta(double delta)
        {
            var nOrigenalValue = GetKnobValue();
            var nLimited = delta;
            if ((nOrigenalValue + delta) > KnobValueMax)
            {
                if (IsValueRestart && (nOrigenalValue == KnobValueMax))
                {
                    nLimited = -KnobValueMax;
                }
                else
                {
                    nLimited = KnobValueMax - nOrigenalValue;
                }
            }
            else if ((nOrigenalValue + delta) < KnobValueMin)
            {
                if (IsValueRestart && (nOrigenalValue == KnobValueMin))
                {
                    nLimited = KnobValueMax;
                }
                else
                {
                    nLimited = KnobValueMin - nOrigenalValue;
                }
            }

            return nLimited;
        }

        /// <summary>
        /// Applies the same relative trimming as LimitPIDControlValue, here to the change produced
        /// by an accumulated integer step.
        /// </summary>
        private void LimitPIDIntControlValue()
        {
            double nKnobValue = GetKnobValue();

            if ((nKnobValue + _control_value) > KnobValueMax)
            {
                _control_value = KnobValueMax - nKnobValue;
            }
            else if ((nKnobValue + _control_value) < KnobValueMin)
            {
                _control_value = KnobValueMin - nKnobValue;
            }
        }

        /// <summary>
        /// Sanitizes _control_value to be within the KnobValue min/max range
        /// </summary>
        private void LimitScaledNonPIDCtrlValue()
        {
            // Here _control_value is an absolute value, not a change, so it is clamped directly;
            // for example, 105 with max 100 becomes 100.
            if (_control_value > KnobValueMax)
            {
                _control_value = KnobValueMax;
            }
            else if (_control_value < KnobValueMin)
            {
                _control_value = KnobValueMin;
            }
        }

        #endregion
        #region Non-PID:


        #region Set Control Value

        /// <summary>
        /// Sets the _control_value based on the rotation direction and the delta value
        /// </summary>
        /// <param name="rotation"></param>
        /// <param name="delta"></param>
        /// <returns></returns>
        private bool SetNonPIDControlValue(double rotation, double delta)
        {
            // Only the sign of rotation matters. Any positive rotation adds delta, and zero or
            // negative subtracts it, so one event moves by exactly delta, clamped; for example,
            // current 5, delta 3 and max 7 give 7.
            var nOrigenalValue = GetKnobValue();
            if (rotation > 0)
            {
                if (nOrigenalValue + delta <= KnobValueMax)
                {
                    _control_value = nOrigenalValue + delta;
                }
                else
                    _control_value = KnobValueMax;
            }
            else
            {
                if (nOrigenalValue - delta >= KnobValueMin)
                {
                    _control_value = nOrigenalValue - delta;
                }
                else
                    _control_value = KnobValueMin;
            }
            // Always reports a ready value, so every call on this path leads to a fired value.
            return true;
        }

        #endregion

        #region Scaled #, Non - PID

        /// <summary>Add Scaled value to KnobVal.  </summary>
        /// <param name="delta">Scaled multiplier*Rotation*TicksPerTurn</param>
        private bool SetScaledNonPIDCtrlValue(double delta)
        {
            // Produces the absolute new value rather than a relative change, then clamps it to the
            // range.
            var nOrigenalValue = GetKnobValue();
            _control_value = (nOrigenalValue + delta);
            LimitScaledNonPIDCtrlValue();
            return true;
        }

        /// <summary>
        /// Accumulates delta; once a whole step is reached, adds it to the knob value and resets the accumulator.
        /// </summary>
        private bool SetScaledNonPIDIntCtrlValue(double delta, double knobMultiplier)
        {
            double nOrigenalValue = GetKnobValue();
            // Fractions of a step carry over between hardware events; for example, deltas of 0.4,
            // 0.4 and 0.4 return false, false, then true, with the value moved by 1.2 ×
            // knobMultiplier.
            _accumulatedValue += delta;
            if (_accumulatedValue >= 1.0 || _accumulatedValue <= -1.0)
            {
                _control_value = nOrigenalValue + _accumulatedValue * knobMultiplier;
                LimitScaledNonPIDCtrlValue();
                // Reset to zero after a step, so any fraction beyond the whole step, such as the
                // 0.2 in 1.2, is dropped rather than carried.
                _accumulatedValue = 0;
                return true;
            }
            return false;
        }
        #endregion
        #endregion
        #region === PID ===

        /// <summary>Sets the PID control value from a non-integer delta.</summary>
        /// <param name="delta"> rotation*TicksPerTurn*scale </param>
        /// <returns>Returns bool. Assigns _control_value. </returns>
        private bool SetPIDControlValue(double delta)
        {
            // On the converted path, the delta is scaled into the knob value's units, trimmed
            // against the knob range, then rescaled into the property's units. Example with a
            // Percent knob over a Float property and delta 0.02: 0.02 × -1 from GetOffset(Float) ×
            // 100 = -2, trimmed, then divided by 100 gives -0.02.
            if (IsTypeConverted())
            {
                var nOffset = GetOffset(KnobProperty.Property.GetType());
                // With IsValueRestart, the scaled delta is stored with no range trimming and no
                // unit rescaling.
                if (!IsValueRestart)
                {
                    var nOffsetConverted = delta * nOffset *GetOffsetConverted();
                    var nLimited = LimitConvertedDelta(nOffsetConverted);
                    _control_value = CheckIsTypeConverted(nLimited);
                }
                else
                    _control_value = delta * nOffset;
            }
            else
            {
                // On the same-type path, the offset alone sets size and sign; for example, delta
                // 0.5 on a Percent property gives -50, which is trimmed relative to the current
                // value unless IsValueRestart is set.
                var nOffset = GetOffset(KnobProperty.Property.GetType());

                _control_value = delta* nOffset;
                if (!IsValueRestart)
                {
                    LimitPIDControlValue();
                }

            }

            return true;
        }

        /// <summary>
        /// Sets the PID control value for integer properties once a whole step has accumulated.</summary>
        /// <param name="delta">rotation*TicksPerTurn*scale</param>
        /// <returns> Returns bool. Sets _control_value. </returns>
        private bool SetPIDIntControlValue(double delta, double knobMultiplier)
        {
            // Shares _accumulatedValue with the other accumulating setters, so a leftover fraction
            // from one mode carries into the next. The result is a relative change; for example,
            // accumulator 1.2 with multiplier 2 gives 2.4 before trimming.
            _accumulatedValue += delta;
            if (_accumulatedValue >= 1.0 || _accumulatedValue <= -1.0)
            {
                _control_value = _accumulatedValue * knobMultiplier;
                LimitPIDIntControlValue();
                _accumulatedValue = 0;
                return true;
            }
            return false;
        }

        #endregion



        #region JogClip:

        private bool SetJogClipControlValue(double delta, double knobMultiplier)
        {
            // Emits a fixed step of +knobMultiplier or -knobMultiplier once the accumulator passes
            // ±1, whatever its size; for example, an accumulated 3.7 still yields +1 ×
            // knobMultiplier.
            _accumulatedValue += delta;
            if (_accumulatedValue >= 1.0 || _accumulatedValue <= -1.0)
            {
                if (_accumulatedValue >= 1.0)
                {
                    _control_value = 1;
                }
                else if (_accumulatedValue <= 1.0)
                {
                    _control_value = -1;
                }
                _control_value *= knobMultiplier;
                _accumulatedValue = 0;
                return true;
            }
            return false;

        }

        #endregion
        /// <summary>
        /// Only these four exact types count as integers; Int64, byte and the like take the
        /// fractional paths.
        /// </summary>
        private bool IsIntegerType(Type type)
        {
            if ((type == typeof(Int16)) ||
                (type == typeof(Int32)) ||
                (type == typeof(UInt16)) ||
                (type == typeof(UInt32)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Attempt to convert Control Values
        /// </summary>
        /// <returns></returns>
        private double GetOffsetConverted()
        {
            // Returns the factor from the property's units into the knob value's units: 100 for a
            // Percent knob over a Float property, 0.01 for a Float knob over a Percent property,
            // and 1 for any other pair.
            if ((KnobValue.GetType() == typeof(Percent)) && (KnobProperty.Property.GetType() == typeof(Float)))
            {
                return 100;
            }
            else if ((KnobValue.GetType() == typeof(Float)) && (KnobProperty.Property.GetType() == typeof(Percent)))
            {
                return 1 / 100.0;
            }
            return 1;
        }

        /// <summary>
        /// Returns -1 for Percent, SPercent, IRE, Degree and Float, and +1 for every other type.
        /// </summary>
        private double GetOffsetSign(Type type)
        {
            double nValue = 1.0;
            if (type == typeof(Percent))
            {
                nValue = -1;
            }
            else if (type == typeof(SPercent))
            {
                nValue = -1;
            }
            else if (type == typeof(IRE))
            {
                nValue = -1;
            }
            else if (type == typeof(Degree))
            {
                nValue = -1;
            }
            else if (type == typeof(Float))
            {
                nValue = -1;
            }
            return nValue;
        }

        /// <summary>
        /// Returns 100 for Percent, SPercent and IRE, and 1 for Degree, Float and every other type.
        /// </summary>
        private double GetOffsetMultiplier(Type type)
        {
            double nValue = 1.0;
            if (type == typeof(Percent))
            {
                nValue = 100;
            }
            else if (type == typeof(SPercent))
            {
                nValue = 100;
            }
            else if (type == typeof(IRE))
            {
                nValue = 100;
            }
            else if (type == typeof(Degree))
            {
                nValue = 1;
            }
            else if (type == typeof(Float))
            {
                nValue = 1;
            }
            return nValue;
        }

        /// <summary>
        /// Combines sign and scale in one factor: -100 for Percent, SPercent and IRE, -1 for Degree
        /// and Float, and +1 otherwise. SetPIDControlValue multiplies the hardware delta by it, so
        /// for these types a positive rotation lowers the value.
        /// </summary>
        private double GetOffset(Type type)
        {
            double nValue = 1.0;
            if (type == typeof(Percent))
            {
                nValue = -100;
            }
            else if (type == typeof(SPercent))
            {
                nValue = -100;
            }
            else if (type == typeof(IRE))
            {
                nValue = -100;
            }
            else if (type == typeof(Degree))
            {
                nValue = -1;
            }
            else if (type == typeof(Float))
            {
                nValue = -1;
            }
            return nValue;
        }

        /// <summary>
        /// Control_value exceeds LIMIT-range (KnobValueMax &&  KnobValueMin )?  _control_value = rangeLimit: keep _control_value. 
        /// </summary>
        /// <param name="control_value"></param>
        /// <param name="originalValue"></param>
        /// <returns></returns>
        private double LimitRange(double control_value, double originalValue)
        {
            // Clamps an absolute value. With IsValueRestart, a step past a limit, taken from a
            // value already on that limit, wraps to the other limit: with min 0, max 100, original
            // 100 and new 101 it gives 0, and without it 100. Only the max check rounds the
            // original to one decimal first, so 99.96 counts as 100 there.
            if (control_value >= KnobValueMax)
            {
                var nOriginalValue = Math.Round(originalValue, 1);
                if (IsValueRestart && (nOriginalValue == KnobValueMax))
                {
                    control_value = KnobValueMin;
                }
                else
                {
                    control_value = KnobValueMax;
                }
            }
            else if (control_value <= KnobValueMin)
            {
                if (IsValueRestart && (originalValue == KnobValueMin))
                {
                    control_value = KnobValueMax;
                }
                else
                {
                    control_value = KnobValueMin;
                }
            }
            return control_value;
        }

        private double CheckIsTypeConverted(double value)
        {
            // Rescales a value from the knob's units into the property's units when their runtime
            // types differ; identical types pass through unchanged.
            if (KnobValue.GetType() != KnobProperty.Property.GetType())
            {
                if ((KnobValue.GetType() == typeof(Percent)) &&
                    (KnobProperty.Property.GetType() == typeof(Float)))
                {
                    value /= 100.0;
                }
                else if ((KnobValue.GetType() == typeof(Float)) &&
                    (KnobProperty.Property.GetType() == typeof(Percent)))
                {
                    value *= 100.0;
                }
                else if ((KnobValue.GetType() == typeof(SecFrame)) && (KnobProperty.Property.GetType() == typeof(Int16)))
                {
                    // A SecFrame knob value over an Int16 property is multiplied by 60, so 2
                    // becomes 120.
                    value *= 60.0;
                }
                else if ((KnobValue.GetType() == typeof(Degree)) && (KnobProperty.Property.GetType() == typeof(Float)))
                {
                }
                else if ((KnobValue.GetType() == typeof(SecFrame)) && (KnobProperty.Property.GetType() == typeof(Float)))
                {
                }
                else if ((KnobValue.GetType() == typeof(CycleSecFrame)) && (KnobProperty.Property.GetType() == typeof(Int16)))
                {
                }
                else if ((KnobValue.GetType() == typeof(string)) && (KnobProperty.Property.GetType() == typeof(Float)))
                {
                }
                else if ((KnobValue.GetType() == typeof(string)) && (KnobProperty.Property.GetType() == typeof(Int16)))
                {
                }
                else if ((KnobValue.GetType() == typeof(string)) && (KnobProperty.Property.GetType() == typeof(UInt32)))
                {
                }
                else if ((KnobValue.GetType() == typeof(string)) && (KnobProperty.Property.GetType() == typeof(UInt16)))
                {
                }
                else if ((KnobValue.GetType() == typeof(string)) && (KnobProperty.Property.GetType() == typeof(Single)))
                {
                }
                else if ((KnobValue.GetType() == typeof(UInt32)) && (KnobProperty.Property.GetType() == typeof(UInt32)))
                {
                }
                else if ((KnobValue.GetType() == typeof(double)) && (KnobProperty.Property.GetType() == typeof(int)))
                {
                    // The cast truncates toward zero: 2.7 becomes 2 and -2.7 becomes -2.
                    var intVal = (int)value;
                    value = intVal;
                }
                else
                {
                    // Unlisted pairs are logged and returned unchanged. The pairs with empty
                    // branches above also pass through unchanged, without a log entry.
                    LogManager.LogError("GVKnob: CheckIsTypeConverted - Conversion not supported from " + KnobValue.GetType() + " to " + KnobProperty.Property.GetType());
                }
            }
            return value;
        }

        private bool IsTypeConverted()
        {

            // True only for these four pairs. CycleSecFrame over Int16 counts as converted even
            // though CheckIsTypeConverted leaves its value unchanged.
            if ((KnobValue.GetType() == typeof(Percent)) && (KnobProperty.Property.GetType() == typeof(Float)))
            {
                return true;
            }
            else if ((KnobValue.GetType() == typeof(Float)) && (KnobProperty.Property.GetType() == typeof(Percent)))
            {
                return true;
            }
            else if ((KnobValue.GetType() == typeof(SecFrame)) && (KnobProperty.Property.GetType() == typeof(Int16)))
            {
                return true;
            }
            else if ((KnobValue.GetType() == typeof(CycleSecFrame)) && (KnobProperty.Property.GetType() == typeof(Int16)))
            {
                return true;
            }
            return false;
        }

        private void FireMouseKnobValueSet(Type type, double control_value)
        {
            // Used by the wheel and IncreaseKnobValue, which both pass an absolute value. The type
            // passed in decides what object type KnobValueSet handlers receive.
            var nConvert = new DoubleToObjectConverter();
            var nValue = nConvert.Convert(control_value, type, null, null);
            KnobValueSet?.Invoke(this, nValue);
        }

        private void FireHardwareKnobValueSet(Type type, double controlValue)
        {
            // Used for every hardware turn. The value is a relative change on the PID paths other
            // than 5174 and on the NewtonKnob path, and an absolute value on the remaining paths.
            var nConvert = new DoubleToObjectRelativeConverter();
            var nValue = nConvert.Convert(controlValue, type, null, null);
            KnobValueSet?.Invoke(this, nValue);
        }

        private double GetKnobValue()
        {
            var nConvert = new ToDoubleConverter();
            var nValue = Convert.ToDouble(nConvert.Convert(KnobValue, null, null, null));
            nValue = Math.Round(nValue, 3);
            return nValue;
        }

        #endregion

        #region Control Value

        /// <summary>
        /// Both limits read 0.0 until set; the constructor widens them to the int range.
        /// </summary>
        public double KnobValueMax
        {
            get
            {
                return (double)GetValue(KnobValueMaxProperty);
            }
            set
            {
                SetValue(KnobValueMaxProperty, value);
            }
        }

        public double KnobValueMin
        {
            get
            {
                return (double)GetValue(KnobValueMinProperty);
            }
            set
            {
                SetValue(KnobValueMinProperty, value);
            }
        }

        /// <summary>
        /// Typed as object so it holds whatever is assigned. The arithmetic reads it through
        /// GetKnobValue, while the conversion checks compare its runtime type.
        /// </summary>
        public object KnobValue
        {
            get
            {
                return (GetValue(KnobValueProperty));
            }
            set
            {
                SetValue(KnobValueProperty, value);
            }
        }

        public double SoftKnobXSensitivity
        {
            get
            {
                return (double)GetValue(SoftKnobXSensitivityProperty);
            }
            set
            {
                SetValue(SoftKnobXSensitivityProperty, value);
            }
        }

        public double SoftKnobYSensitivity
        {
            get
            {
                return (double)GetValue(SoftKnobYSensitivityProperty);
            }
            set
            {
                SetValue(SoftKnobYSensitivityProperty, value);
            }
        }

        public double SoftWheelSensitivity
        {
            get
            {
                return (double)GetValue(SoftWheelSensitivityProperty);
            }
            set
            {
                SetValue(SoftWheelSensitivityProperty, value);
            }
        }

        public bool IsActive
        {
            get
            {
                return (bool)GetValue(IsActiveProperty);
            }
            set
            {
                SetValue(IsActiveProperty, value);
            }
        }

        public double KnobValueFontSize
        {
            get
            {
                return (double)GetValue(KnobValueFontSizeProperty);
            }
            set
            {
                SetValue(KnobValueFontSizeProperty, value);
            }
        }

        public bool IsValueRestart
        {
            get
            {
                return (bool)GetValue(knobValueRestartProperty);
            }
            set
            {
                SetValue(knobValueRestartProperty, value);
            }
        }

        /// <summary>
        /// Set by CheckIfValueIncrease before each value is fired, so KnobValueSet handlers can
        /// read the direction.
        /// </summary>
        public bool IsValueIncrease { get; set; }

        /// <summary>
        /// Shared result of every path, holding either a relative change or an absolute value
        /// depending on the path; the Fire methods consume it.
        /// </summary>
        private double _control_value = 0.0;

        /// <summary>
        /// Holds the fractional carry for the integer and jog paths. It survives between hardware
        /// events and is zeroed only when a whole step fires.
        /// </summary>
        private double _accumulatedValue = 0.0;

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        #endregion

        #region Image and Colors

        public string KnobImage
        {
            get
            {
                return (string)GetValue(KnobImageProperty);
            }
            set
            {
                SetValue(KnobImageProperty, value);
            }
        }

        public SolidColorBrush KnobValueBackground
        {
            get
            {
                return (SolidColorBrush)GetValue(KnobValueBackgroundProperty);
            }
            set
            {
                SetValue(KnobValueBackgroundProperty, value);
            }
        }

        public bool GreyDisplayIsEnable
        {
            get
            {
                return (bool)GetValue(GreyDisplayIsEnableProperty);
            }
            set
            {
                SetValue(GreyDisplayIsEnableProperty, value);
            }
        }

        private string _type;

        public string Type
        {
            get { return _type; }
            set
            {
                try
                {
                    _type = value;
                    // Only "eDPM" changes the image and background; any other value is just
                    // stored.
                    if (_type.Equals("eDPM"))
                    {
                        KnobImage = "..\\bitmaps\\eDPM_Knob.png";
                        KnobValueBackground = App.GetSolidColorBrushResource("eDPMPanelColor", "#FF623C21");
                    }
                }
                catch (Exception e)
                {
                    LogManager.LogException(e);
                }
            }
        }
        #endregion

        #region PID

        public double Interval
        {
            get
            {
                return (double)GetValue(IntervalProperty);
            }
            set
            {
                SetValue(IntervalProperty, value);
            }
        }

        public bool KeypadShowIsEnable
        {
            get
            {
                return (bool)GetValue(KeypadShowIsEnableProperty);
            }
            set
            {
                SetValue(KeypadShowIsEnableProperty, value);
            }
        }


        /// <summary>
        /// When it is non-null and has a nonzero PID, it selects the PID formulas, and the runtime
        /// type of its Property object becomes the conversion target.
        /// </summary>
        public Devices.IProperty KnobProperty
        {
            get
            {
                return (Devices.IProperty)GetValue(KnobPropertyProperty);
            }
            set
            {
                SetValue(KnobPropertyProperty, value);
            }
        }


        #endregion

        #region From Mouse

        public bool IsKnobHardware
        {
            get
            {
                return (bool)GetValue(IsKnobHardwareProperty);
            }
            set
            {
                SetValue(IsKnobHardwareProperty, value);
            }
        }

        /// <summary>
        /// True only while OnMouseWheel computes and fires a value.
        /// </summary>
        public bool IsMouse { get; set; }

        private void OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            try
            {
                if (e == null)
                    return;

                // A null or empty-string value leaves nothing to change. A nonempty string still
                // goes ahead and must convert through GetKnobValue.
                if ((KnobValue == null) || ((KnobValue is string) && (((string)KnobValue).Equals(String.Empty))))
                {
                    return;
                }

                IsMouse = true;


                var nOriginalValue = GetKnobValue();

                // e.Delta / 120 is integer division: 120 gives one step up, -240 gives two steps
                // down, and a delta of 60 gives 0, so the current value is sent again. Each step
                // is Interval, for example 0.5 per notch.
                _control_value = nOriginalValue + ((e.Delta / 120) * Interval);
                _control_value = LimitRange(_control_value, nOriginalValue);
                // Cleared so that handlers of this event see a wheel change, not a hardware one.
                IsKnobHardware = false;
                CheckIfValueIncrease(Convert.ToDouble(e.Delta));
                // The PID path converts the absolute value into the property's units and fires
                // with the property's type; otherwise the value fires with the knob value's own
                // type.
                if (HasPID() && KnobProperty.Property != null)
                {
                    _control_value = CheckIsTypeConverted(_control_value);
                    FireMouseKnobValueSet(KnobProperty.Property.GetType(), _control_value);
                }
                else
                {

                    FireMouseKnobValueSet(KnobValue.GetType(), _control_value);
                }
                IsMouse = false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion

        #region From Hardware

        /// <summary>
        /// level is a signed step count. The new absolute value is current + level × Interval, for
        /// example 10 + 3 × 0.5 = 11.5, clamped by LimitRange. String knob values are ignored.
        /// </summary>
        public void IncreaseKnobValue(int level)
        {
            try
            {
                if (KnobValue != null && !KnobValue.GetType().Equals(typeof(string)))
                {
                    var nOriginalValue = GetKnobValue();
                    _control_value = nOriginalValue + (level * Interval);
                    _control_value = LimitRange(_control_value, nOriginalValue);
                    IsKnobHardware = false;
                    CheckIfValueIncrease(Convert.ToDouble(level));
                    if (HasPID())
                    {
                        _control_value = CheckIsTypeConverted(_control_value);
                        FireMouseKnobValueSet(KnobProperty.Property.GetType(), _control_value);
                    }
                    else
                    {
                        FireMouseKnobValueSet(KnobValue.GetType(), _control_value);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Entry point for hardware turns. It picks a formula by PID and type; each formula leaves
        /// _control_value and reports whether a step is ready. The value fires only when a step is
        /// ready and, on the paths that set nIsNonZeroValue, the change is nonzero.
        /// </summary>
        public void IncKnobValueByHardware(IKnobControl knobParams)
        {
            try
            {
                if (KnobValue == null)
                    return;

                var nSetKnob = false;
                // Stays true on the paths that do not test for a zero change.
                var nIsNonZeroValue = true;
                var nAccMultiplier = 1.0;


                // Holding the knob pressed swaps in PressedMultiplier as the step multiplier.
                if (knobParams.IsPressed)
                {
                    nAccMultiplier = knobParams.PressedMultiplier;
                }
                // The direction comes from the raw rotation sign, before any negative scale or
                // offset is applied.
                CheckIfValueIncrease(Convert.ToDouble(knobParams.Rotation));

                if (HasPID())
                {
                    // Looks up the scale for this PID and DID on every event.
                    double scale = CPLProvider.Instance.Scale(KnobProperty.PID, KnobProperty.DID);

                    // This PID takes its scale from PID 4435 and a fixed factor of -50 before
                    // accumulating integer steps; for example, rotation 1, 4 ticks and scale 0.01
                    // give -2, enough for one step.
                    if ((uint)KnobProperty.PID == 4454)
                    {
                        scale = CPLProvider.Instance.Scale((SharedEnums.E_PID)4435, KnobProperty.DID);
                        var rotation = knobParams.Rotation*knobParams.TickPerRotation*scale;
                        int knobMultiplier = -50 ;
                        nSetKnob = SetPIDIntControlValue(rotation * knobMultiplier, nAccMultiplier);   // Sets _control_value. 
                        nIsNonZeroValue = (_control_value != 0.0);
                    }
                    else if ((uint)KnobProperty.PID == 4584)
                    {
                        var rotation = (1.0 * (Convert.ToDouble(KnobValue)) / knobParams.TickPerRotation);
                        var jog = knobParams.Rotation * knobParams.TickPerRotation * rotation;
                        nSetKnob = SetJogClipControlValue(jog, nAccMultiplier);
                    }
                    else if ((uint)KnobProperty.PID == 5174)
                    {
                        // Scaled by an extra 0.1 and accumulated as an absolute value through the
                        // non-PID integer setter. This PID is later fired with KnobValue's type
                        // rather than the property's.
                        double rotation = knobParams.Rotation * knobParams.TickPerRotation * scale*0.1;
                        nSetKnob = SetScaledNonPIDIntCtrlValue(rotation, nAccMultiplier);   
                    }
                    else if ((uint)KnobProperty.PID == 5180)
                    {
                        // Uses the same 0.1 factor, but accumulates a relative change and fires
                        // with the property's type.
                        var rotation = knobParams.Rotation * knobParams.TickPerRotation * scale * 0.1;
                        nSetKnob = SetPIDIntControlValue(rotation, nAccMultiplier);   // Sets _control_value. 
                        nIsNonZeroValue = (_control_value != 0.0);
                    }
                    else
                    {
                        // Integer properties accumulate fractions until a whole step is reached.
                        // Other properties get the fractional delta directly, with the press
                        // multiplier applied up front rather than per step.
                        if (IsIntegerType(KnobProperty.Property.GetType()))
                        {
                            var rotation = knobParams.Rotation * knobParams.TickPerRotation * scale;  
                            nSetKnob = SetPIDIntControlValue(rotation, nAccMultiplier);
                            nIsNonZeroValue = (_control_value != 0.0);
                        }
                        else
                        {                               
                            var rotation = knobParams.Rotation * knobParams.TickPerRotation*scale*nAccMultiplier;
                            nSetKnob = SetPIDControlValue(rotation);
                        }
                    }
                }
                else
                {
                    // On the non-PID path, a nonzero Scale turns ticks into value; for example,
                    // Rotation 1, 10 ticks, Scale 0.078 and multiplier 1 give 0.78.
                    if (Scale != 0)
                    {
                        var scaled = knobParams.Rotation * knobParams.TickPerRotation * Scale * nAccMultiplier;
                     
                        // NewtonKnob data contexts get the negated relative change directly, -0.78
                        // in that example, with no clamping or accumulation.
                        if (DataContext is NewtonKnob)
                        {   
                            _control_value = scaled * -1;
                            nSetKnob = true;
                        }
                        else
                        {
                            if (IsIntegerType(KnobValue.GetType()))
                            {
                                // Leaves out the press multiplier here because
                                // SetScaledNonPIDIntCtrlValue applies it to the whole accumulated
                                // step.
                                var intScaled = (knobParams.Rotation * knobParams.TickPerRotation) * Scale;
                                nSetKnob = SetScaledNonPIDIntCtrlValue(intScaled, nAccMultiplier);
                                Console.Out.WriteLine(scaled);
                            }
                            else
                            {
                                nSetKnob = SetScaledNonPIDCtrlValue(scaled);
                            }
                        }
                    }
                    else
                    {
                        // A Scale of 0 falls back to fixed Interval steps, enlarged by the press
                        // multiplier; for example, Interval 1 pressed with multiplier 5 moves by
                        // 5.
                        var scaled = Interval*nAccMultiplier;
                        nSetKnob = SetNonPIDControlValue(knobParams.Rotation, scaled);
                    }
                }

                if (nSetKnob && nIsNonZeroValue)
                {
                    // IsKnobHardware is true only while the event is raised, so handlers can tell
                    // a hardware set from a wheel or level set.
                    IsKnobHardware = true;
                    // Marks the property's set type as hardware and fires with the property's
                    // type. PID 5174, whose setter produced an absolute value, fires with
                    // KnobValue's type like the non-PID paths.
                    if (KnobProperty != null && HasPID() && ((uint)KnobProperty.PID != 5174))
                    {
                        KnobProperty.SetType = SharedEnums.E_Cpl2SetType.HARDWARE_INHD;
                        FireHardwareKnobValueSet(KnobProperty.Property.GetType(), _control_value);
                    }
                    else
                    {
                        FireHardwareKnobValueSet(KnobValue.GetType(), _control_value);
                    }
                    IsKnobHardware = false;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                // Adds the message, stack and inner exception details to a debug entry beside the
                // logged exception.
                string sMessage = "GVKnob.IncKnobValueByHardware FAILED: " + ex.Message + " STACK: " + ex.StackTrace;
                if (ex.InnerException != null)
                    sMessage += " INNER: " + ex.InnerException.Message + " INNER STACK: " + ex.InnerException.StackTrace;
                LogManager.LogDebug(sMessage);
            }
        }

        #endregion

        #region Check Knob Mode

        /// <summary>
        /// Checks whether the knob property has a PID, so that the PID formulas apply.
        /// </summary>
        /// <returns></returns>
        private bool HasPID()
        {
            // A null KnobProperty or a PID of 0 selects the non-PID formulas.
            return ((KnobProperty != null) && ((uint)KnobProperty.PID != 0));
        }

        #endregion

        #region Check If Value Increase

        private void CheckIfValueIncrease(double value)
        {
            // A zero value counts as an increase.
            IsValueIncrease = value < 0 ? false : true;
        }

        #endregion
    }
}
