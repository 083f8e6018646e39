/*
 * Registers the knob control's dependency properties, gives them working defaults in the
 * constructor, and relays every change of KnobValue to the KnobValueChanged event. Handlers of
 * KnobValueChanged receive the raw KnobValue object. KnobValueSet is raised by the value-computing
 * methods with a value already converted to a target type. Exceptions in the constructor and in
 * the relay are logged and swallowed. If an early step such as InitializeComponent throws, the
 * assignments after it never run and those properties keep their type defaults.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using CplClient ; 
using Devices;
using LogNut;
using MMS_Master.Pages;
using EMS.Interfaces.Pages;
using SharedEnums;

namespace MMS_Master.UserControls
{
    public partial class GVKnob
    {
        #region Dependency Properties

        #region Public Properties
        /// <summary>
        /// None of these registrations supplies PropertyMetadata, so every property starts at its
        /// type default (null, 0.0 or false) until the constructor or markup assigns it.
        /// </summary>
        public static DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(GVKnob));

        public static DependencyProperty KnobValueMaxProperty = DependencyProperty.Register("KnobValueMax", typeof(double), typeof(GVKnob));

        public static DependencyProperty KnobValueMinProperty = DependencyProperty.Register("KnobValueMin", typeof(double), typeof(GVKnob));

        public static DependencyProperty KnobValueProperty = DependencyProperty.Register("KnobValue", typeof(object), typeof(GVKnob));

        public static DependencyProperty KnobPropertyProperty = DependencyProperty.Register("KnobProperty", typeof(IProperty), typeof(GVKnob));

        public static DependencyProperty SoftKnobXSensitivityProperty = DependencyProperty.Register("SoftKnobXSensitivity", typeof(double), typeof(GVKnob));

        public static DependencyProperty SoftKnobYSensitivityProperty = DependencyProperty.Register("SoftKnobYSensitivity", typeof(double), typeof(GVKnob));

        public static DependencyProperty SoftWheelSensitivityProperty = DependencyProperty.Register("SoftWheelSensitivity", typeof(double), typeof(GVKnob));

        public static DependencyProperty IsActiveProperty = DependencyProperty.Register("IsActive", typeof(bool), typeof(GVKnob));
        #endregion

        #region Public Image Properties
        public static DependencyProperty KnobImageProperty = DependencyProperty.Register("KnobImage", typeof(string), typeof(GVKnob));

        public static DependencyProperty KnobValueBackgroundProperty = DependencyProperty.Register("KnobValueBackground", typeof(System.Windows.Media.SolidColorBrush), typeof(GVKnob));

        public static DependencyProperty GreyDisplayIsEnableProperty = DependencyProperty.Register("GreyDisplayIsEnable", typeof(bool), typeof(GVKnob));
        #endregion
        #region GVKnob created Public Properties
        public static DependencyProperty IntervalProperty = DependencyProperty.Register("Interval", typeof(double), typeof(GVKnob));

        public static DependencyProperty KeypadShowIsEnableProperty = DependencyProperty.Register("KeypadShowIsEnable", typeof(bool), typeof(GVKnob));
        #endregion
        #region Hardware-Sourced Knob Properties
        public static DependencyProperty IsKnobHardwareProperty = DependencyProperty.Register("IsKnobHardware", typeof(bool), typeof(GVKnob));
        #endregion
        #region For Individual Cases/requirements

        public static DependencyProperty KnobValueFontSizeProperty = DependencyProperty.Register("KnobValueFontSize", typeof(double), typeof(GVKnob));

        /// <summary>
        /// The field name differs from the registered name; bindings and styles see
        /// "IsValueRestart", and the IsValueRestart wrapper reads and writes through this field.
        /// </summary>
        public static DependencyProperty knobValueRestartProperty = DependencyProperty.Register("IsValueRestart", typeof(bool), typeof(GVKnob));
        #endregion

		#endregion

		#region Constructor

		public GVKnob()
		{
			try
			{
				// Assigned before InitializeComponent, the rest after it. All are local values, so
				// attributes a consumer sets in markup are applied after construction and replace
				// them.
				KnobValueFontSize = 14;
				InitializeComponent();
				SoftKnobXSensitivity = 1;
				SoftKnobYSensitivity = 1;
				SoftWheelSensitivity = 1;
				// The int limits stored as doubles leave the range effectively open, from
				// -2147483648 to 2147483647, until a consumer narrows it; the clamping methods
				// compare against these values.
				KnobValueMax = int.MaxValue;
				KnobValueMin = int.MinValue;
				IsValueRestart = false;
				KnobImage = "..\\bitmaps\\SWR_Knob.png";
				KnobValueBackground = App.GetSolidColorBrushResource("SWRPanelColor", "#FF0A3734");
				Interval = 1;
				KeypadShowIsEnable = true;
				// The descriptor callback runs on every change of KnobValue, whether it comes from
				// a binding or from code, and forwards it through OnKnobValuePropertyChanged.
				var descriptor = DependencyPropertyDescriptor.FromProperty(KnobValueProperty, typeof(GVKnob));
				descriptor.AddValueChanged(this, new EventHandler(OnKnobValuePropertyChanged));
				IsMouse = false;
			}
			catch (Exception e)
			{
				LogManager.LogException(e);
			}
		}

		#endregion

		#region Public Events

		/// <summary>
		/// GVKnobControl will raise the events for KnobValueSet and KnobValueChanged with application override methods.
		/// </summary>
		public event KnobValueSetHandler KnobValueSet;
		public event KnobValueEventHandler KnobValueChanged;

		#endregion

		#region Protected Methods

		/// <summary>
		/// Knob Control Value Changed event handler to bind for control value ( Knobvalue ) changed.
		/// </summary>
		/// <param name="sender"><see cref="object"/></param>
		/// <param name="args"><see cref="EventArgs"/></param>
		protected void OnKnobValuePropertyChanged(object sender, EventArgs args)
		{
			try
			{
				if (KnobValueChanged != null)
				{
					// Passes the new KnobValue as an object; its runtime type is whatever was
					// assigned, such as a string, a double or a device unit type.
					KnobValueChanged(this, KnobValue);
				}
			}
			catch (Exception e)
			{
				LogManager.LogException(e);
			}
		}

		#endregion
	}
}
