/*
 * A Button that adds a string Value dependency property and raises a ValueChanged event with the
 * new value whenever it changes. The constructor subscribes to Value changes through a
 * DependencyPropertyDescriptor. A separate method clears the inherited Command. The left mouse-up
 * override lets the click keep bubbling to parent elements.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;
using System.ComponentModel;

namespace KSP.Controls
{
    public class KSPButton : Button
    {

        public delegate void ValueEventHandler(object sender, object Value);
        public event ValueEventHandler ValueChanged;

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(String), typeof(KSPButton));

        public KSPButton()
        {
            try
            {
                DependencyPropertyDescriptor dpd = DependencyPropertyDescriptor.FromProperty(KSPButton.ValueProperty, typeof(KSPButton));
                // Registers a per-instance change hook, so every change to Value, whether from
                // code, XAML or a binding, reaches OnValuePropertyChanged.
                dpd.AddValueChanged(this, new EventHandler(OnValuePropertyChanged));
            }
            catch (Exception ex)
            {
                Trace.WriteLine("KSP_Button(): " + ex.Message, "ERROR");
            }
        }


        protected void OnValuePropertyChanged(object sender, EventArgs args)
        {
            try
            {
                // Exceptions thrown by subscribers are caught and traced, so they do not leave the
                // code that changed Value.
                if (ValueChanged != null)
                {
                    ValueChanged(this, this.Value);
                }
            }
            catch (Exception ex)
            {

                Trace.WriteLine("OnValuePropertyChanged " + ex.Message, "ERROR");
            }
        }


        protected void CommandPropertyChanged(object sender, EventArgs args)
        {
            try
            {
                // Clears the inherited Command, so the button runs no command when clicked.
                base.SetValue(Button.CommandProperty, null);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("CommandPropertyChanged(): " + ex.Message, "ERROR");
            }
        }


        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        //*********************************//
        //             Events              // 
        //*********************************//
        #region Events
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonUp(e);
                // ButtonBase marks the mouse-up as handled. Resetting it lets the event continue
                // bubbling to ancestors after the click has been processed.
                e.Handled = false;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("OnMouseLeftButtonUp(): " + ex.Message, "ERROR");
            }
        }
        #endregion

    }
}
