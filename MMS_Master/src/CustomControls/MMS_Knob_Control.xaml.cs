/*
 * Implements a WPF knob user control whose numeric value changes through mouse drag, the mouse
 * wheel, a public step call, and hardware knob or joystick input, and is kept inside
 * KnobValueMin..KnobValueMax. Mouse drag writes KnobValue directly. The wheel, IncreaseKnobValue
 * and IncKnobValueByHardware instead compute a new value or a relative change in the shared
 * _control_value field and hand it out through the KnobValueSet or JoyValueSet events, without
 * assigning KnobValue. When KnobProperty carries a PID, hardware input is scaled through
 * CPLProvider and converted between UI value types such as Percent, Float and SecFrame and the
 * property's own type before it is sent. Fractional hardware steps collect in _accumulatedValue
 * until they reach a whole unit. Any change of KnobValue raises KnobValueChanged, and a change of
 * KnobTheme reloads the knob image and value background from the dark-theme flag.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MMS_Master;
using MMS_Master.Pages;
using LogNut;
using MMS_Master.Pages.UserSetups.PanelPrefs;
using EMS.Interfaces.Pages;
using CplClient;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// Knob Control
    /// </summary>
    public partial class MMS_Knob_Control : UserControl
    {
        #region Dependency Properties

        /// <summary>
        /// Registered without metadata, so each of these properties starts at its type's default
        /// (null, 0 or false) until the constructor or a binding sets it.
        /// </summary>
        public static DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(MMS_Knob_Control));

        public static DependencyProperty KnobValueMaxProperty =
            DependencyProperty.Register("KnobValueMax", typeof(double), typeof(MMS_Knob_Control));

        public static DependencyProperty KnobValueMinProperty =
            DependencyProperty.Register("KnobValueMin", typeof(double), typeof(MMS_Knob_Control));

        /// <summary>
        /// Typed as object so it can hold UI value types (Percent, Float, SecFrame), plain numbers
        /// or a string. Arithmetic reads it through GetKnobValue, and a null or string value makes
        /// the wheel and step paths do nothing.
        /// </summary>
        public static DependencyProperty KnobValueProperty =
            DependencyProperty.Register("KnobValue", typeof(object), typeof(MMS_Knob_Control));

        /// <summary>
        /// Supplies the PID, DID and current property object for the wheel and hardware paths.
        /// HasPID treats a null property or the MMS_Default PID as no PID.
        /// </summary>
        public static DependencyProperty KnobPropertyProperty =
            DependencyProperty.Register("KnobProperty", typeof(Devices.IProperty), typeof(MMS_Knob_Control));

        /// <summary>
        /// Multiplies the per-event pointer movement during a drag: the X factor applies to
        /// horizontal-dominant drags and the Y factor to vertical ones.
        /// </summary>
        public static DependencyProperty SoftKnobXSensitivityProperty =
            DependencyProperty.Register("SoftKnobXSensitivity", typeof(double), typeof(MMS_Knob_Control));

        public static DependencyProperty SoftKnobYSensitivityProperty =
            DependencyProperty.Register("SoftKnobYSensitivity", typeof(double), typeof(MMS_Knob_Control));

        public static DependencyProperty SoftWheelSensitivityProperty =
            DependencyProperty.Register("SoftWheelSensitivity", typeof(double), typeof(MMS_Knob_Control));

        public static DependencyProperty IsActiveProperty =
            DependencyProperty.Register("IsActive", typeof(bool), typeof(MMS_Knob_Control));

        public static DependencyProperty IsJoyedProperty =
            DependencyProperty.Register("IsJoyed", typeof(bool), typeof(MMS_Knob_Control));

        public static DependencyProperty IsJoySelectProperty =
            DependencyProperty.Register("IsJoySelect", typeof(bool), typeof(MMS_Knob_Control));

        public static DependencyProperty IsNoShowJoyableProperty =
            DependencyProperty.Register("IsNoShowJoyable", typeof(bool), typeof(MMS_Knob_Control));

        public static DependencyProperty KnobImageProperty =
            DependencyProperty.Register("KnobImage", typeof(string), typeof(MMS_Knob_Control));

        public static DependencyProperty KnobValueBackgroundProperty =
            DependencyProperty.Register("KnobValueBackground", typeof(SolidColorBrush), typeof(MMS_Knob_Control));

        public static DependencyProperty KnobThemeProperty =
            DependencyProperty.Register("KnobTheme", typeof(object), typeof(MMS_Knob_Control));
        public static DependencyProperty GreyDisplayIsEnableProperty =
            DependencyProperty.Register("GreyDisplayIsEnable", typeof(bool), typeof(MMS_Knob_Control));

        /// <summary>
        /// Step size used by the wheel fallback, by IncreaseKnobValue, and by the hardware path
        /// when Scale is 0.
        /// </summary>
        public static DependencyProperty IntervalProperty =
            DependencyProperty.Register("Interval", typeof(double), typeof(MMS_Knob_Control));

        public static DependencyProperty KeypadShowIsEnableProperty =
            DependencyProperty.Register("KeypadShowIsEnable", typeof(bool), typeof(MMS_Knob_Control));

       public static DependencyProperty IsKnobHardwareProperty =
       DependencyProperty.Register("IsKnobHardware", typeof(bool), typeof(MMS_Knob_Control));

        public static DependencyProperty KnobValueFontSizeProperty =
           DependencyProperty.Register("KnobValueFontSize", typeof(double), typeof(MMS_Knob_Control));

        /// <summary>
        /// Registered under the name IsValueRestart, which the CLR wrapper and bindings use. When
        /// true, LimitRange and LimitConvertedDelta jump to the opposite limit when a value already
        /// sitting at one limit is pushed past it.
        /// </summary>
        public static DependencyProperty knobValueRestartProperty =
            DependencyProperty.Register("IsValueRestart", typeof(bool),typeof(MMS_Knob_Control));

        // Delegate and event changes for the knob local scene to be independent of PID updates
        public delegate void KnobValueSetHandler(object sender, object Value);
        /// <summary>
        /// KnobValueSet carries an object built from _control_value after wheel, step or
        /// non-joystick hardware input, and JoyValueSet carries the same for joystick input.
        /// KnobValueChanged reports every change of the KnobValue dependency property, including
        /// drags.
        /// </summary>
        public event KnobValueSetHandler KnobValueSet;
        public delegate void JoyValueSetHandler(object sender, object Value);
        public event JoyValueSetHandler JoyValueSet;
        public delegate void KnobValueEventHandler(object sender, object Value);
        public event KnobValueEventHandler KnobValueChanged;

        public string Title
        {
            get { return (string)this.GetValue(TitleProperty); }
            set { this.SetValue(TitleProperty, value); }
        }

        public double KnobValueMax
        {
            get { return (double)this.GetValue(KnobValueMaxProperty); }
            set { this.SetValue(KnobValueMaxProperty, value); }
        }

        public double KnobValueMin
        {
            get { return (double)this.GetValue(KnobValueMinProperty); }
            set { this.SetValue(KnobValueMinProperty, value); }
        }
                
        public object KnobValue
        {
            get { return this.GetValue(KnobValueProperty); }
            set { this.SetValue(KnobValueProperty, value); }
        }
               
        public Devices.IProperty KnobProperty
        {
            get { return (Devices.IProperty)this.GetValue(KnobPropertyProperty); }
            set { this.SetValue(KnobPropertyProperty, value); }
        }

        public double SoftKnobXSensitivity
        {
            get { return (double)this.GetValue(SoftKnobXSensitivityProperty); }
            set { this.SetValue(SoftKnobXSensitivityProperty, value); }
        }

        public double SoftKnobYSensitivity
        {
            get { return (double)this.GetValue(SoftKnobYSensitivityProperty); }
            set { this.SetValue(SoftKnobYSensitivityProperty, value); }
        }

        public double SoftWheelSensitivity
        {
            get { return (double)this.GetValue(SoftWheelSensitivityProperty); }
            set { this.SetValue(SoftWheelSensitivityProperty, value); }
        }

        public bool IsActive
        {
            get { return (bool)this.GetValue(IsActiveProperty); }
            set { this.SetValue(IsActiveProperty, value); }
        }

        public bool IsJoyed
        {
            get { return (bool)this.GetValue(IsJoyedProperty); }
            set { this.SetValue(IsJoyedProperty, value); }
        }

        public bool IsJoySelect
        {
            get { return (bool)this.GetValue(IsJoySelectProperty); }
            set { this.SetValue(IsJoySelectProperty, value); }
        }

        public bool IsNoShowJoyable
        {
            get { return (bool)this.GetValue(IsNoShowJoyableProperty); }
            set { this.SetValue(IsNoShowJoyableProperty, value); }
        }

        public string KnobImage
        {
            get { return (string)this.GetValue(KnobImageProperty); }
            set { this.SetValue(KnobImageProperty, value); }
        }

        public SolidColorBrush KnobValueBackground
        {
            get { return (SolidColorBrush)this.GetValue(KnobValueBackgroundProperty); }
            set { this.SetValue(KnobValueBackgroundProperty, value); }
        }

        public object KnobTheme
        {
            get { return this.GetValue(KnobThemeProperty); }
            set { this.SetValue(KnobThemeProperty, value); }
        }
   
        public bool GreyDisplayIsEnable
        {
            get { return (bool)this.GetValue(GreyDisplayIsEnableProperty); }
            set { this.SetValue(GreyDisplayIsEnableProperty, value); }
        }

        public double Interval
        {
            get { return (double)this.GetValue(IntervalProperty); }
            set { this.SetValue(IntervalProperty, value); }
        }

        public bool KeypadShowIsEnable
        {
            get { return (bool)this.GetValue(KeypadShowIsEnableProperty); }
            set { this.SetValue(KeypadShowIsEnableProperty, value); }
        }

        /// <summary>
        /// Set to true only while IncKnobValueByHardware raises its event, so KnobValueSet or
        /// JoyValueSet handlers can tell hardware input from the wheel and step paths, which set it
        /// to false.
        /// </summary>
        public bool IsKnobHardware
        {
            get { return (bool)this.GetValue(IsKnobHardwareProperty); }
            set { this.SetValue(IsKnobHardwareProperty, value); }
        }

        public double KnobValueFontSize
        {
            get { return (double)this.GetValue(KnobValueFontSizeProperty); }
            set { this.SetValue(KnobValueFontSizeProperty, value); }
        }

        /// <summary>
        /// Identifies if the knob is currently being changed by the mouse wheel
        /// </summary>
        public bool IsMouse
        {
            // Set to true at the start of OnMouseWheel and back to false after the value event is
            // raised in its numeric branch.
            get;
            set;
        }

        /// <summary>
        /// Set on right-button down and cleared on right-button up or when the pointer leaves.
        /// OnMouseWheel treats it as the coarse-step modifier.
        /// </summary>
        private bool RightMouseButtonDown
        {
            get;
            set;
        }

        /// <summary>
        /// The last wheel change, as a float: either the scale provider's step times the notch
        /// count, or notches × Interval (× 5 with the right button held).
        /// </summary>
        public float ThumbwheelDelta
        {
            get;
            set;
        }
        #endregion

        #region Properties

        /// <summary>
        /// One wheel notch reports a Delta of 120 in WPF, so integer division by this gives whole
        /// notches, and a partial delta under 120 gives 0.
        /// </summary>
        private const int THUMBWHEEL_MOVEMENT_OFFSET = 120;
        /// <summary>
        /// Step multiplier for the wheel fallback while the right button is held.
        /// </summary>
        private const int THUMBWHEEL_COURSE_MULTIPLIER = 5;

        private string _type;
        /// <summary>
        /// Only the value "eDPM" has an effect, swapping the knob image and value background; any
        /// other value is just stored. A null value throws on Equals, and the exception is logged,
        /// not rethrown.
        /// </summary>
        public string Type
        {
            get { return _type; }
            set
            {
                try
                {
                    _type = value;
                    if (_type.Equals("eDPM"))
                    {
                        KnobImage = @"..\bitmaps\eDPM_Knob.png";
                        KnobValueBackground = App.GetSolidColorBrushResource("eDPMPanelColor", "#FF623C21");
                    }
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }
        }

        public bool IsValueRestart
        {
            get { return (bool)this.GetValue(knobValueRestartProperty); }
            set { this.SetValue(knobValueRestartProperty, value); }
        }
		
		/// <summary>
		/// _scale is the per-tick scale for hardware input on knobs without a PID; 0 switches that
		/// path to whole Interval steps. _Xdrag/_Ydrag hold the pointer offset from the drag start.
		/// _control_value is the last computed value or delta, shared by every input path.
		/// _accumulatedValue collects fractional hardware steps.
		/// </summary>
		double _scale = 0.078;
		double _Xdrag = 0;
        double _Ydrag = 0;
        double _control_value = 0;
        double _accumulatedValue = 0;

		public double Scale
		{
			set
			{
				_scale = value;
			}
			get
			{
				return _scale;
			}
		}

		/// <summary>
		/// Set by CheckIfValueIncrease before each wheel, step or hardware event, so listeners can
		/// read the direction of the change.
		/// </summary>
		bool _isValueIncrease;
		public bool IsValueIncrease
		{
		  set
		   {
		   _isValueIncrease = value; 
		   } 
		   get
		   {
		   return _isValueIncrease; 
		   }
		}
        #endregion

       

        /// <summary>
        /// Initializes a new instance of the <see cref="MMS_Knob_Control"/> class.
        /// </summary>
        public MMS_Knob_Control()
        {
            // KnobValueFontSize is assigned before InitializeComponent and the other defaults
            // after it. Max 100, Min 0, Interval 1 and sensitivities of 1 apply until bindings
            // replace them.
            try
            {
                KnobValueFontSize = 14;
                InitializeComponent();
                SoftKnobXSensitivity = 1;
                SoftKnobYSensitivity = 1;
                SoftWheelSensitivity = 1;

                KnobValueMax = 100;
                KnobValueMin = 0;
                IsValueRestart = false;

				bool isDark = MMS_Window_Model.GetInstance().IsDarkTheme;
				KnobImage = isDark ? @"..\bitmaps\SWR_Knob_grey.png" : @"..\bitmaps\SWR_Knob.png";

                KnobValueBackground = App.GetSolidColorBrushResource("SWRPanelColor", "#FF232b36");
                Interval = 1;
                KeypadShowIsEnable = true;

                // Change notifications come from DependencyPropertyDescriptor because the
                // properties were registered without change callbacks.
                DependencyPropertyDescriptor dpd = DependencyPropertyDescriptor.FromProperty(KnobValueProperty, typeof(MMS_Knob_Control));
                dpd.AddValueChanged(this, OnKnobValuePropertyChanged);

                DependencyPropertyDescriptor dpd2 = DependencyPropertyDescriptor.FromProperty(KnobThemeProperty, typeof(MMS_Knob_Control));
                dpd2.AddValueChanged(this, OnKnobThemePropertyChanged);
                // Loaded removes and re-adds both handlers, so a control loaded again after
                // Unloaded ends up with exactly one subscription. Unloaded drops them so the
                // shared descriptor stops referencing this control while it is off screen.
                Loaded += (s, e) =>
                {
                    dpd.RemoveValueChanged(this, OnKnobValuePropertyChanged);
                    dpd.AddValueChanged(this, OnKnobValuePropertyChanged);
                    dpd2.RemoveValueChanged(this, OnKnobThemePropertyChanged);
                    dpd2.AddValueChanged(this, OnKnobThemePropertyChanged);
                };
                Unloaded += (s, e) =>
                {
                    dpd.RemoveValueChanged(this, OnKnobValuePropertyChanged);
                    dpd2.RemoveValueChanged(this, OnKnobThemePropertyChanged);
                };
                IsMouse = false;
                IsJoyed = false;
                IsJoySelect = false;
                IsNoShowJoyable = false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Forwards every KnobValue change, whatever its source, to KnobValueChanged with the new
        /// value. Exceptions thrown by listeners are logged and swallowed.
        /// </summary>
        protected void OnKnobValuePropertyChanged(object sender, EventArgs args)
        {
            try
            {
                if (KnobValueChanged != null)
                {
                    KnobValueChanged(this, KnobValue);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected void OnKnobThemePropertyChanged(object sender, EventArgs args)
        {
            try
            {
				// The new KnobTheme value is never read; its change only triggers a fresh read of
				// IsDarkTheme from the window model singleton. The light theme uses a fixed brush
				// instead of a resource lookup.
				bool isDark = MMS_Window_Model.GetInstance().IsDarkTheme;
				KnobImage = isDark ? @"..\bitmaps\SWR_Knob_grey.png" : @"..\bitmaps\SWR_Knob.png";
                KnobValueBackground =
                    isDark ? App.GetSolidColorBrushResource("SWRPanelColor", "#FF252525") : (SolidColorBrush)new BrushConverter().ConvertFrom("#FF0A3734");
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// rests the joy, hard world control knob to the defualt value
        /// </summary>
        private void double_click(object sender, MouseButtonEventArgs e)
        {
            // Resets both drag offsets and the value to 0 without checking KnobValueMin or
            // KnobValueMax. SetCurrentValue keeps any binding on KnobValue; KnobValueChanged fires
            // through the descriptor, but no KnobValueSet event is raised.
            try
            {
                _Xdrag = 0;
                _Ydrag = 0;
                _control_value = 0;
                SetCurrentValue(KnobValueProperty, _control_value);
                target_text.SetCurrentValue(TextBlock.TextProperty, Convert.ToString(_control_value));
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private double _pX;
        private double _pY;
        private double _pXold;
        private double _pYold;
        private double _pdiff;
        private double _p_targetX;
        private double _p_targetY;

        /// <summary>
        /// Whenever the knob is moved it is registered as a mouse hit and it continuosly monitors for movements. this is useful to restrict capturing only the valid knob mouse00 postion movement
        /// </summary>
        private void target_hit(object sender, MouseButtonEventArgs e)
        {
            // Records the press point as both the drag anchor and the last position, then captures
            // the mouse on target so mousemove keeps receiving moves outside the knob until
            // mouseup. A numeric KnobValue is loaded into _control_value; a string leaves the
            // previous _control_value, which mousemove then uses as its fallback.
            try
            {
                Point po = e.GetPosition(target);
                _p_targetX = po.X;
                _p_targetY = po.Y;
                _pXold = _p_targetX;
                _pYold = _p_targetY;
                target.CaptureMouse();
                if ((KnobValue != null) && !(KnobValue is string))
                {
                    _control_value = GetKnobValue();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Moves the Knobs based on relative drag of knobs using left mouse click on any of the 4 knobs controls
        /// </summary>
        private void mousemove(object sender, MouseEventArgs e)
        {
            try
            {
                // Moves are ignored unless target_hit captured the mouse, so hovering alone never
                // changes the value.
                if (target.IsMouseCaptured)
                {
                    Point po = e.GetPosition(target);
                    _pX = po.X;
                    _pY = po.Y;
                    _Xdrag = _pX - _p_targetX;
                    _Ydrag = _pY - _p_targetY;
                    // The axis with the larger total offset from the anchor decides which movement
                    // counts; for example, anchor (0,0) and pointer (10,3) picks X. The step
                    // itself is only the movement since the last event, so the value follows the
                    // pointer incrementally.
                    if ((_Xdrag * _Xdrag) > (_Ydrag * _Ydrag))
                    {
                        _pdiff = _pX - _pXold;
                        _pdiff *= SoftKnobXSensitivity;

                    }
                    else
                    {
                        // Reversed so that moving the pointer up (smaller Y) gives a positive step
                        // and raises the value.
                        _pdiff = _pYold - _pY;
                        _pdiff *= SoftKnobYSensitivity;

                    }
                    // Mouse drag clamps only and never wraps, whatever IsValueRestart says.
                    // The drag steps on from the number the knob shows (a text knob from its last drag).
                    double shown;
                    _control_value = (double.TryParse(Convert.ToString(KnobValue), out shown) ? shown : _control_value) + _pdiff;
                    // Example: shown value 98, step 5 and Max 100 give 103, which is clamped to
                    // 100.
                    if (_control_value >= KnobValueMax)
                    {
                        _control_value = KnobValueMax;
                    }
                    if (_control_value <= KnobValueMin)
                    {
                        _control_value = KnobValueMin;
                    }
                    target_text.SetCurrentValue(TextBlock.TextProperty, Convert.ToString(_control_value));
                    // The last position is updated only after the step, so the next move is
                    // measured from here.
                    _pXold = _pX;
                    _pYold = _pY;
                    // SetCurrentValue keeps bindings on KnobValue; this raises KnobValueChanged
                    // but not KnobValueSet.
                    SetCurrentValue(KnobValueProperty, _control_value);
                    target_text.SetCurrentValue(TextBlock.TextProperty, Convert.ToString(_control_value));

                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Right-button state serves only as a modifier for the wheel; it does not start a drag.
        /// </summary>
        private void OnMouseRightButtonDown(object sender, MouseEventArgs e)
        {
            RightMouseButtonDown = true;
        }

        private void OnMouseRightButtonUp(object sender, MouseEventArgs e)
        {
            RightMouseButtonDown = false;
        }

        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            // Clearing on leave keeps the coarse modifier from staying on when the button is
            // released outside the control.
            RightMouseButtonDown = false;
        }

		private void OnMouseWheel(object sender, MouseWheelEventArgs e)
		{
			try
			{
				IsMouse = true;

				ThumbWheelScales.IThumbWheelScaleProvider scaleProvider = ThumbWheelScales.ThumbWheelScaleObjectFactory.GetScaleProvider();

				// Null and string values are skipped, so such knobs ignore the wheel.
				if ((KnobValue != null) && !KnobValue.GetType().Equals(typeof(string)))
				{
					double oldKnobValue = GetKnobValue();

					// Whole notches, e.g. a Delta of 240 gives 2 and -120 gives -1.
					int thumbwheelRotation = e.Delta / THUMBWHEEL_MOVEMENT_OFFSET;

					bool ctrlKeyHeld = RightMouseButtonDown;

					// If the thumbwheel scale provider can provide a mapping for this PID,
					// use the functionality to determine the delta value rather than the default
					// thumbwheel scale.
					if (HasPID() && (scaleProvider != null) && scaleProvider.HasScale(KnobProperty.PID.ToString()))
					{
						// The provider is keyed by the PID as a string. For example, a fine scale
						// of 0.1 and two notches give a change of 0.2.
						double scale;
						if (ctrlKeyHeld)
						{
							// Get Course Scale
							scale = scaleProvider.GetCourseScale(KnobProperty.PID.ToString());
						}
						else
						{
							// Get Fine Scale
							scale = scaleProvider.GetFineScale(KnobProperty.PID.ToString());
						}

						ThumbwheelDelta = (float)(scale * thumbwheelRotation);

						_control_value = oldKnobValue + ThumbwheelDelta;
					}
					else
					{
						// Fallback step of notches × Interval. For example, Interval 0.5 and Delta
						// -240 give -1, or -5 with the right button held.
						ThumbwheelDelta = (float)((e.Delta / THUMBWHEEL_MOVEMENT_OFFSET) * Interval);
						if (ctrlKeyHeld)
						{
							ThumbwheelDelta *= THUMBWHEEL_COURSE_MULTIPLIER;
						}

						_control_value = oldKnobValue + ThumbwheelDelta;
					}

					// Limit the value within the range.
					_control_value = LimitRange(_control_value, oldKnobValue);

					// Note: hardware update condition is still flagged for compatibility with FireKnobValueSet conditions, although for now, isKnobHardware is always false on an actual Thumbwheel with Mouse.
					IsKnobHardware = false;

					// Direction comes from the raw wheel delta and is recorded before the event is
					// raised.
					CheckIfValueIncrease(Convert.ToDouble(e.Delta));

					// Fire the knob value set
					if (HasPID() && (KnobProperty.Property != null))
					{
						// Converted into the property's own units before being turned into an
						// object of the property's type. For example, a Percent knob on a Float
						// property divides by 100.
						_control_value = CheckIsTypeConverted(_control_value);

						FireMouseKnobValueSet(KnobProperty.Property.GetType(), _control_value);
					}
					else
					{
						// If there's no PID, we don't need to convert the type, but should update the knob control value.
						FireMouseKnobValueSet(KnobValue.GetType(), _control_value);
					}

					IsMouse = false;
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

        private void mouseup(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Ends a drag started by target_hit; once capture is released, mousemove stops
                // changing the value.
                target.ReleaseMouseCapture();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

		/// <summary>
		/// Steps the value by level × Interval, e.g. level -3 with Interval 2 moves 10 to 4. It
		/// then applies the same range, restart and event path as the wheel, without a scale
		/// provider or coarse multiplier. Null and string values are ignored.
		/// </summary>
		public void IncreaseKnobValue(int level)
		{
			try
			{
				if ((KnobValue != null) && !KnobValue.GetType().Equals(typeof(string)))
				{
					double oldKnobValue = GetKnobValue();

					_control_value = oldKnobValue + (level * Interval);

					_control_value = LimitRange(_control_value, oldKnobValue);

					// Note: hardware update condition is still flagged for compatibility with FireKnobValueSet conditions, although for now, isKnobHardware is always false on an actual Thumbwheel with Mouse.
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

        // Fix for some hardware knobs using a multiplier without pid
        // Default multiplier allows for an optional multiplier being sent in. Relative clicking on a knob doesn't need it right now, but keeping it in.
        public void IncKnobValueByHardware(IKnobControl knobParams)
		{
			// Each event computes _control_value and fires at most one event. PID branches leave a
			// change relative to the current value, except JoyY, which yields an absolute value.
			// Non-PID branches yield an absolute value, except the colour-scheme and NewtonKnob
			// cases, which yield a delta. Integer-like targets go through _accumulatedValue and
			// fire only once a whole unit has gathered.
			try
			{
                if (KnobValue != null)
				{
                    // Known as to change object
                    bool knobValueChanged = true;
                    // Only the Chroma, DTVJFMotion and integer PID branches can clear
                    // knobValueChanged, doing so when their computed change is 0 (for example, the
                    // limit is already reached). In that case no event is sent.
                    bool valueChanges = true;

                    // Default Multiplier is set to ensure that a multiplier >=1 is sent in.
                    double knobMultiplier = 1;

                    // Pressing the knob replaces the default multiplier of 1 with the knob's
                    // PressedMultiplier.
                    if (knobParams.IsPressed)
                    {
                        knobMultiplier = knobParams.PressedMultiplier;
                    }


					// Direction is taken from the rotation sign before any branch runs, so it is
					// set even when no event follows.
					CheckIfValueIncrease(Convert.ToDouble(knobParams.Rotation));

					if (HasPID())     // Hardware uses this mostly
					{
						// The per-tick scale comes from CPLProvider for this PID and DID; joystick
						// input uses its own scale.
						double scale = CplClient.CPLProvider.Instance.Scale(KnobProperty.PID, KnobProperty.DID);

                        // Get joystick scaling
                        if (knobParams.IsSourceJoystick)
                            scale = CplClient.CPLProvider.Instance.ScaleJoy(KnobProperty.PID, KnobProperty.DID);
						// Chroma steps use the PhaseDegrees scale times -50 and go through the
						// integer accumulator. For example, one rotation, one tick and a scale of
						// 0.02 give -1, which fires at once.
						if (KnobProperty.PID == SharedEnums.E_PID.Chroma)
						{
							// Value family.  LoadValue is a number in %
							// fraction of way from min -> max

							// Rotation is a number of clicks to move.
                            if (!knobParams.IsSourceJoystick)
                                scale = CplClient.CPLProvider.Instance.Scale(SharedEnums.E_PID.PhaseDegrees, KnobProperty.DID);
                            else
                                scale = CplClient.CPLProvider.Instance.ScaleJoy(SharedEnums.E_PID.PhaseDegrees, KnobProperty.DID);
                           
                            double delta = ( knobParams.Rotation * knobParams.TickPerRotation) * scale;

							double multiplier = -50;

							// Styling seemed to be an issues on this one, but on Chroma, we need to increase the number because its a larger number, based on its 
							// scale factor that we couldn't otherwise fix.  We also moved from KnobMultiplier to Multiplier.
							valueChanges = SetPIDIntControlValue((delta * multiplier), knobMultiplier);

							if (_control_value != 0)
							{
								knobValueChanged = true;
							}
							else
							{
								knobValueChanged = false;
							}
						}
						else if (KnobProperty.PID == SharedEnums.E_PID.DTVJFPresetNumberUser)
						{
						    
							// Dividing by TickPerRotation and multiplying by it again leaves delta
							// = Rotation × KnobValue, e.g. rotation 1 at preset 3 gives 3. With a
							// KnobValue of 0 the delta is 0 and the accumulator never moves.
							double _currentValue = 1*Convert.ToDouble(KnobValue) / knobParams.TickPerRotation;
                            double delta = (knobParams.Rotation * knobParams.TickPerRotation) * _currentValue;
							valueChanges = SetJogClipControlValue(delta, knobMultiplier);
						}
						else if (KnobProperty.PID == SharedEnums.E_PID.JoyY)
						{
                            // JoyY uses a tenth of the scale and the non-PID integer setter, so
                            // _control_value becomes an absolute value clamped to Min..Max. It is
                            // later sent in KnobValue's type, and its SetType is left unchanged.
                            double delta = (knobParams.Rotation * knobParams.TickPerRotation) * scale * 0.1;
							valueChanges = SetScaledNonPIDIntCtrlValue(delta, knobMultiplier);
						}
						else if (KnobProperty.PID == SharedEnums.E_PID.DTVJFMotion)
						{
                            // Motion uses a tenth of the scale through the PID integer
                            // accumulator, giving a whole-unit relative change.
                            double delta = (knobParams.Rotation * knobParams.TickPerRotation) * scale * 0.1;
							valueChanges = SetPIDIntControlValue(delta, knobMultiplier);
							if (_control_value != 0)
							{
								knobValueChanged = true;
							}
							else
							{
								knobValueChanged = false;
							}
						}
						else
						{
							// Integer properties accumulate until a whole unit is reached, with
							// the multiplier applied to the accumulated sum. Other types apply the
							// already multiplied delta at once through SetPIDControlValue, which
							// handles sign, percent scaling and type conversion.
							if (IsIntegerType(KnobProperty.Property.GetType()))
							{
                                double delta = (knobParams.Rotation * knobParams.TickPerRotation) * scale;
								valueChanges = SetPIDIntControlValue(delta, knobMultiplier);
								if (_control_value != 0)
								{
									knobValueChanged = true;
								}
								else
								{
									knobValueChanged = false;
								}
							}
							else
							{
                                double delta = (knobParams.Rotation * knobParams.TickPerRotation) * scale * knobMultiplier;
								valueChanges = SetPIDControlValue(delta);
							}
						}
					}
					else
					{

						// Scale factor value case
						if (_scale != 0)
						{
							// Relative clicking on a knob solution. 
							// This was always using a KnobMultiplier in this block.  It now uses a Multiplier schema instead, so that its always set.
                            double delta = (knobParams.Rotation * knobParams.TickPerRotation) * Scale * knobMultiplier;

							// If we're in karaoke, don't scale this value
							if ((this.DataContext is UserSetups_PPSourceColors_ViewModel ||
								this.DataContext is PanelColorScheme_ViewModel) && (knobParams.Index > 1))
							{
								// Colour-scheme view models with a knob Index above 1 take the
								// delta rounded to a whole number, away from zero at .5 (2.5 → 3,
								// -2.5 → -3), as a relative step with no limit applied here.
								_control_value = Math.Round(delta, MidpointRounding.AwayFromZero);
								
								valueChanges = true;
							}
							// fix for DPM config relative clicking on a knob
							else if (this.DataContext is Devices.NewtonKnob)
							{
								// apply the same inverse logic (negative scale) as used in KnobDotNet for encoders (the other are positive scale)
								_control_value = (delta * -1);
								// NewtonKnob data contexts receive the negated delta as a relative
								// step, with no limit applied here.
								valueChanges = true;

							}
							else
							{

								// The integer setter gets the delta without the multiplier because
								// it multiplies the accumulated sum itself; the other setter gets
								// the already multiplied delta.
								if (IsIntegerType(KnobValue.GetType()))
								{
                                    double intDelta = (knobParams.Rotation * knobParams.TickPerRotation) * Scale;
									valueChanges = SetScaledNonPIDIntCtrlValue(intDelta, knobMultiplier);
									Console.Out.WriteLine(delta);
								}
								else
								{
									valueChanges = SetScaledNonPIDCtrlValue(delta);
								}
							}
						}
						else
						{
                            // With Scale 0, each event moves one Interval × multiplier in the
                            // rotation's direction regardless of the rotation's size, so rotation
                            // 3 with Interval 1 still moves by 1.
                            double delta = Interval * knobMultiplier;
							valueChanges = SetNonPIDControlValue(knobParams.Rotation, delta);
						}
					}

					if (valueChanges && knobValueChanged)     // Only call if the hardware knob scroll would change value
					{
						// IsKnobHardware is true only for the duration of the event, so handlers
						// can see where the input came from.
						IsKnobHardware = true;
						// Setting SetType to Cpl2SetMode for all instances where it throws.
						if (HasPID() && KnobProperty.PID != SharedEnums.E_PID.JoyY)
						{
							// PID properties other than JoyY are marked Cpl2SetMode and sent in
							// the property's type; JoyY and non-PID knobs are sent in KnobValue's
							// type.
							KnobProperty.SetType = SharedEnums.E_Cpl2SetType.Cpl2SetMode;
							FireHardwareKnobValueSet(KnobProperty.Property.GetType(), _control_value, knobParams);
						}
						else
						{
							FireHardwareKnobValueSet(KnobValue.GetType(), _control_value, knobParams);
						}
						IsKnobHardware = false;
					}
				}
			}
			catch (Exception ex)
			{
				// The messagebox was removed to keep it from blowing up the app.
				LogManager.LogException(ex);

				// But since this is an important piece of information, log it to the service log.
				string info = "IncKnobValueByHardware FAILED: " + ex.Message;
				// The message, inner message and stack trace are also written as debug text, so a
				// failed hardware step leaves a readable record without stopping further input.
				if (ex.InnerException != null)
					info += (" " + ex.InnerException.Message);

				info += " " + ex.StackTrace;

				LogManager.LogDebug(info);
			}
		}

        /// <summary>
        /// Treats _control_value as a change and cuts it so the current value plus the change stays
        /// in range. For example, current 95, Max 100 and change 8 give 5; current 3, Min 0 and
        /// change -7 give -3.
        /// </summary>
        private void LimitPIDControlValue()
        {
            double oldKnobValue = GetKnobValue();

            if ((oldKnobValue + _control_value) > KnobValueMax)
            {
                _control_value = KnobValueMax - oldKnobValue;
            }
            else if ((oldKnobValue + _control_value) < KnobValueMin)
            {
                _control_value = KnobValueMin - oldKnobValue;
            }
        }

        private double LimitConvertedDelta(double delta)
        {
            // Works on a delta already in KnobValue's units. With Min 0 and Max 100, current 98
            // and delta 5 give 2. With IsValueRestart set, current 100 and delta 5 give -100,
            // taking the knob back to 0, and at current 0 a negative delta becomes +100.
            double oldKnobValue = GetKnobValue();
            double limitedDelta = delta;
            
            // supports the converted case from KnobValues > 100%
            // if the new value would shoot past the limit, the delta is set to reach the limit

            if ((oldKnobValue + delta) > KnobValueMax)
            {
                if (IsValueRestart && (oldKnobValue == KnobValueMax))
                {
                    limitedDelta = -KnobValueMax;
                }
                else
                {
                    limitedDelta = KnobValueMax - oldKnobValue;
                }
            }
            else if ((oldKnobValue + delta) < KnobValueMin)
            {
                if (IsValueRestart && (oldKnobValue == KnobValueMin))
                {
                    limitedDelta = KnobValueMax;
                }
                else
                {
                    limitedDelta = KnobValueMin - oldKnobValue;
                }
            }
            return limitedDelta;
        }

        private void LimitPIDIntControlValue()
        {
            // Same cut as LimitPIDControlValue, applied to the change from SetPIDIntControlValue.
            // The result may be fractional: current 99.5, Max 100 and change 2 give 0.5.
            double oldKnobValue = GetKnobValue();

            // Limit checking
            if ((oldKnobValue + _control_value) > KnobValueMax)
            {
                _control_value = KnobValueMax - oldKnobValue;
            }
            else if ((oldKnobValue + _control_value) < KnobValueMin)
            {
                _control_value = KnobValueMin - oldKnobValue;
            }
        }

        private void LimitScaledNonPIDCtrlValue()
        {
            // If the value is beyond the max or min, set it to the max or min value, respecively.
            if (_control_value > KnobValueMax)
            {
                _control_value = KnobValueMax;
            }
            else if (_control_value < KnobValueMin)
            {
                _control_value = KnobValueMin;
            }
        }

        private bool SetNonPIDControlValue(double rotation, double delta)
        {
            double oldKnobValue = GetKnobValue();

            // Only the sign of rotation matters, and 0 counts as a decrease. For example, value
            // 99.5, Max 100 and delta 1 give 100.
            if (rotation > 0)  // increasing
            {
                if ((oldKnobValue + delta) <= KnobValueMax)
                {
                    _control_value = oldKnobValue + delta;
                }
                else
                    _control_value = KnobValueMax;
            }
            else
            {
                if ((oldKnobValue - delta) >= KnobValueMin)
                {
                    _control_value = oldKnobValue - delta;
                }
                else
                    _control_value = KnobValueMin;
            }
            return true;
        }

        private bool SetScaledNonPIDCtrlValue(double delta)
        {
            // No _accumulatedValue logic here, so that small adjustments such as 0.1 are applied.
            double oldKnobValue = GetKnobValue();

            // The absolute result is clamped by LimitScaledNonPIDCtrlValue, and a change is always
            // reported, even when clamping leaves the same value.
            _control_value = oldKnobValue + delta;
           
           LimitScaledNonPIDCtrlValue();

            return true;

        }

        private bool SetScaledNonPIDIntCtrlValue(double delta, double knobMultiplier)
        {
            double oldKnobValue = GetKnobValue();

            // Fractional deltas add up in the shared _accumulatedValue. Once the sum reaches ±1,
            // the whole unrounded sum times the multiplier is added to the current value and
            // clamped, and the sum is cleared. For example, 0.6 then 0.6 returns false first and
            // then gives current + 1.2.
            _accumulatedValue += delta;
			if ((_accumulatedValue >= 1.0) || (_accumulatedValue <= -1.0))
			{
				// multiplier logic
				_control_value = oldKnobValue + (_accumulatedValue * knobMultiplier);
				
                LimitScaledNonPIDCtrlValue();
				
				_accumulatedValue = 0;

				return true;
			}
			return false;
        }

        private bool SetPIDControlValue(double delta)
        {
            // For a Percent knob on a Float property, offset -1 and factor 100 turn delta 0.02
            // into -2 percent. LimitConvertedDelta fits that to the knob's range, and
            // CheckIsTypeConverted divides by 100, giving -0.02 in Float units. With
            // IsValueRestart set, neither the limit nor the unit conversion is applied.
            if (IsTypeConverted())
            {
                double offset = GetOffset(KnobProperty.Property.GetType());

                // Relative clicking on a knob solution 
                // The desired behavior is to have relative clicking.
                if (!IsValueRestart)
                { 
             
                    double convertedDelta = delta * offset * GetOffsetConverted();
                    double resultDelta = LimitConvertedDelta(convertedDelta);
                    _control_value = CheckIsTypeConverted(resultDelta);
                }
                else
                    _control_value = delta * offset;
            }
            else
            {
                // The property type sets sign and scale; for Percent the offset is -100, so delta
                // 0.01 becomes -1. The result is then cut to the range unless IsValueRestart is
                // set.
                double offset = GetOffset(KnobProperty.Property.GetType());
               
                _control_value = delta * offset;

                // Relative clicking on a knob solution
                if(!IsValueRestart)
                {
                    LimitPIDControlValue();
                }
            }
            return true;
        }

		/// <summary>	Sets a pid int control value. </summary>
		/// <param name="delta">		   	The delta. </param>
		/// <param name="knobMultiplier">	The knob multiplier. </param>
		/// <returns>	true if it succeeds, false if it fails. </returns>
        private bool SetPIDIntControlValue(double delta, double knobMultiplier)
        {
            // The result is a change, not an absolute value: accumulated 1.2 with multiplier 2
            // gives 2.4, which LimitPIDIntControlValue may then cut.
            _accumulatedValue += delta;
			if ((_accumulatedValue >= 1.0) || (_accumulatedValue <= -1.0))
			{
				_control_value = _accumulatedValue * knobMultiplier;
				
                LimitPIDIntControlValue();

				_accumulatedValue = 0;
				return true;
			}
			return false;
        }

        private bool SetJogClipControlValue(double delta, double knobMultiplier)
        {
            _accumulatedValue += delta;
            // Emits a single step of +1 or -1 times the multiplier whatever the accumulated size,
            // so accumulated 3 still gives +1. The second test is reached only when the sum is at
            // or below -1.
            if ((_accumulatedValue >= 1.0) || (_accumulatedValue <= -1.0))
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


        /// <summary>
        /// Determines whether the specified type is an integer type
        /// </summary>
        /// <param name="type">LocalType of the parameter value.</param>
        /// <returns>
        /// 	<c>true</c> if the specified type is an integer type; otherwise, <c>false</c>.
        /// </returns>
        private bool IsIntegerType(Type type)
        {
            // Only these four types count; long, byte, double and the UI value types do not.
            if (type == typeof(short) || 
                type == typeof(int) || 
                type == typeof(ushort) ||
                type == typeof(uint))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private double GetOffsetConverted()
        {
           // Factor that brings a delta in the property's units into KnobValue's units: ×100 for a
           // Percent knob on a Float property, ×0.01 for a Float knob on a Percent property, and 1
           // for anything else.
           if (KnobValue.GetType() == typeof(Percent) && KnobProperty.Property.GetType() == typeof(Float))
            {
                return 100;
            }
           else if (KnobValue.GetType() == typeof(Float) && KnobProperty.Property.GetType() == typeof(Percent))
            {
                return .01;
            }
           return 1;
        }

        private double GetOffsetSign(Type type)
        {
            // Percent and IRE UI types are inversed what they are in the PID
            // Degrees and Float are both opposite in sign from their PID counterparts
            double offset = 1;

            // For each listed type, this sign times GetOffsetMultiplier equals GetOffset, e.g.
            // Percent gives -1 × 100 = -100.
            if (type == typeof(Percent))
            {
                offset = -1;
            }
            else if (type == typeof(SPercent))
            {
                offset = -1;
            }
            else if (type == typeof(IRE))
            {
                offset = -1;
            }
            else if (type == typeof(Degree))
            {
                offset = -1;
            }
            else if (type == typeof(Float))
            {
                offset = -1;
            }
            return offset;
        }

        private double GetOffsetMultiplier(Type type)
        {
            // Magnitude part of GetOffset; unlisted types keep 1.
            double offset = 1;

            if (type == typeof(Percent))
            {
                offset = 100;
            }
            else if (type == typeof(SPercent))
            {
                offset = 100;
            }
            else if (type == typeof(IRE))
            {
                offset = 100;
            }
            else if (type == typeof(Degree))
            {
                offset = 1;
            }
            else if (type == typeof(Float))
            {
                offset = 1;
            }
            return offset;
        }

        private double GetOffset(Type type)
        {
            // Percent, IRE and SPercent UI types are inversed what they are in the PID
            // Float, Degrees UI Types corresponds to the what they are in the PID
            double offset = 1;

            // Factor from a hardware delta in PID units to a knob change. Unlisted types,
            // including plain numbers, use 1.
            if (type == typeof(Percent))
            {
                offset = -100;
            }
            else if (type == typeof(SPercent))
            {
                offset = -100;
            }
            else if (type == typeof(IRE))
            {
                offset = -100;
            }
            else if (type == typeof(Degree))
            {
                offset = -1;
            }
            else if (type == typeof(Float))
            {
                offset = -1;
            }
            return offset;
        }

        private double LimitRange(double control_value, double originalValue)
        {
            // The knob value is compared against originalValue to decide whether to restart at the opposite limit.
            if (control_value >= KnobValueMax)
            {
                double checkValue = Math.Round(originalValue, 1);
                if (IsValueRestart && checkValue == KnobValueMax)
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
                if (IsValueRestart && originalValue == KnobValueMin)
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
           
            // Matching types pass unchanged. Percent↔Float scales by 100, SecFrame→short
            // multiplies by 60, and double→int truncates toward zero (2.7 → 2, -2.7 → -2). The
            // listed empty pairs pass unchanged, and any other pair is logged as an error and
            // returned as is.
            if (KnobValue.GetType() != KnobProperty.Property.GetType())
            {
                if (KnobValue.GetType() == typeof(Percent) && KnobProperty.Property.GetType() == typeof(Float))
                {
                    value /= 100;
                }
                else if (KnobValue.GetType() == typeof(Float) && KnobProperty.Property.GetType() == typeof(Percent))
                {
                    value *= 100;
                }
                else if (KnobValue.GetType() == typeof(SecFrame) && KnobProperty.Property.GetType() == typeof(short))
                {
                    value *= 60;
                }
                else if (KnobValue.GetType() == typeof(Degree) && KnobProperty.Property.GetType() == typeof(Float))
                {}
                else if (KnobValue.GetType() == typeof(SecFrame) && KnobProperty.Property.GetType() == typeof(Float))
                {}
                else if (KnobValue.GetType() == typeof(CycleSecFrame) && KnobProperty.Property.GetType() == typeof(short))
                {}
                else if (KnobValue.GetType() == typeof(string) && KnobProperty.Property.GetType() == typeof(Float))
                { }
                else if (KnobValue.GetType() == typeof(string) && KnobProperty.Property.GetType() == typeof(short))
                { }
                else if (KnobValue.GetType() == typeof(string) && KnobProperty.Property.GetType() == typeof(uint))
                { }
                else if (KnobValue.GetType() == typeof(string) && KnobProperty.Property.GetType() == typeof(ushort))
                { }
                else if (KnobValue.GetType() == typeof(string) && KnobProperty.Property.GetType() == typeof(float))
                { }
                else if (KnobValue.GetType() == typeof(uint) && KnobProperty.Property.GetType() == typeof(uint))
                { }
				else if (KnobValue.GetType() == typeof(double) && KnobProperty.Property.GetType() == typeof(int))
				{
				  int localvalue = (int)value;
				  value = localvalue;
				}
                else
                {
                    StringBuilder message = new StringBuilder("MMS_Knob_Control: CheckIsTypeConverted - Conversion not supported from ");
                    message.Append(KnobValue.GetType());
                    message.Append(" to ");
                    message.Append(KnobProperty.Property.GetType());
                    LogManager.LogError(message.ToString());
                }
            }

            return value;
        }

        private bool IsTypeConverted()
        {
            // Selects the converted branch of SetPIDControlValue for four type pairs. For
            // CycleSecFrame→short, CheckIsTypeConverted then leaves the value as is.
            if (KnobValue.GetType() == typeof(Percent) && KnobProperty.Property.GetType() == typeof(Float))
            {
                return true;
            }
            else if (KnobValue.GetType() == typeof(Float) && KnobProperty.Property.GetType() == typeof(Percent))
            {
                return true;
            }
            else if (KnobValue.GetType() == typeof(SecFrame) && KnobProperty.Property.GetType() == typeof(short))
            {
                return true;
            }
            else if (KnobValue.GetType() == typeof(CycleSecFrame) && KnobProperty.Property.GetType() == typeof(short))
            {
                return true;
            }
            return false;
        }

        private void FireMouseKnobValueSet(Type type, double control_value)
        {
            // String targets get no event. The converter builds an object of the target type from
            // the double, and the event is raised only if it has subscribers.
            if (type == typeof(string))
                return;

            DoubleToObjectConverter converter = new DoubleToObjectConverter();
            object control_object = converter.Convert(control_value, type, null, null);

            if (KnobValueSet != null)
            {
                KnobValueSet(this, control_object);
            }
        }

        private void FireHardwareKnobValueSet(Type type, double control_value, IKnobControl knob)
        {
            if (type == typeof(string))
                return;

            // Uses the relative converter, unlike the mouse path, and routes joystick input to
            // JoyValueSet and all other hardware input to KnobValueSet.
            DoubleToObjectRelativeConverter converter = new DoubleToObjectRelativeConverter();
            object control_object = converter.Convert(control_value, type, null, null);
            // We need to return the appropriate value depending on which knob was turned
            if (knob.IsSourceJoystick)
            {
                if (JoyValueSet != null)
                {
                    JoyValueSet(this, control_object);
                }
            }
            else
            {
                if (KnobValueSet != null)
                {
                    KnobValueSet(this, control_object);
                }
            }
        }

        private double GetKnobValue()
        {
            ToDoubleConverter converter = new ToDoubleConverter();
            // A null conversion result counts as 0. Other results are rounded to three decimals
            // (12.34567 → 12.346), so every limit comparison uses the rounded value.
            object control_object = converter.Convert(KnobValue, null,null, null);

            if (control_object == null) return 0; // I think this should catch knobs that have a null value which were causing ISO KnobDotNet.dll  to crash
			
			double value = Convert.ToDouble(control_object);
			value = Math.Round(value, 3);
            return value;
        }

        private bool HasPID()
        {
            // Both a KnobProperty and a PID other than MMS_Default are required.
            if (KnobProperty != null && KnobProperty.PID != SharedEnums.E_PID.MMS_Default)
            {
                return true;
            }
            return false;
        }

		private void CheckIfValueIncrease(double value)
		{
		    // Negative input means a decrease; anything else, including 0, counts as an increase.
		    if (value < 0)
			{
			  _isValueIncrease = false;
			}
			else
			{
			  _isValueIncrease = true;
			}
		} 


    }
}
