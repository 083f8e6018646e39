/*
 * A CheckBox that adds two string dependency properties, Value and MasterOrAssigned, which only
 * hold values for styles, bindings or code to read, with no change callbacks. A helper method
 * clears the inherited Command property.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;

namespace KSP.Controls
{
    public class KSPSimpleCheckBox : CheckBox
    {

        #region Dependency Properties
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(String), typeof(KSPSimpleCheckBox));

        /// <summary>
        /// Registered without metadata, so the default is null and changes run no callback.
        /// </summary>
        public static readonly DependencyProperty MasterOrAssignedProperty = DependencyProperty.Register(
            "MasterOrAssigned", typeof(String), typeof(KSPSimpleCheckBox));
        #endregion

        public KSPSimpleCheckBox()
        {
        }

        protected void CommandPropertyChanged(object sender, EventArgs args)
        {
            try
            {
                // Button.CommandProperty is the ButtonBase property that CheckBox inherits, so
                // this clears this control's Command.
                base.SetValue(Button.CommandProperty, null);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("CommandPropertyChanged(): " + ex.Message, "ERROR");
            }
        }

        /// <summary>
        /// Properties
        /// </summary>

        public string Value
        {
            // A null value is returned when the property was never set.
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public string MasterOrAssigned
        {
            get { return (string)GetValue(MasterOrAssignedProperty); }
            set { SetValue(MasterOrAssignedProperty, value); }
        }
    } 
}
