/*
 * A RadioButton that adds a string Value property and two dependency properties, DesignerStyle and
 * DesignerTemplate. The constructor subscribes to changes of those two, and the handlers copy the
 * new value into the control's own Style and Template. Another method clears the inherited
 * Command.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.ComponentModel;

namespace KSP.Controls
{
    public class KSPRadioButton : RadioButton
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
             "Value", typeof(String), typeof(KSPRadioButton));

        public static readonly DependencyProperty DesignerSytleProperty = DependencyProperty.Register(
            "DesignerStyle", typeof(Style), typeof(KSPRadioButton));

        public static readonly DependencyProperty DesignerTemplateProperty = DependencyProperty.Register(
            "DesignerTemplate", typeof(ControlTemplate), typeof(KSPRadioButton));
        

        public KSPRadioButton()
        {
            // Change hooks per instance: any SetValue on these properties, including from XAML or
            // a binding, triggers the copy into Style or Template.
            DependencyPropertyDescriptor.FromProperty(DesignerSytleProperty, typeof(KSPRadioButton)).AddValueChanged(this, DesignerStylePropertyChanged);
            DependencyPropertyDescriptor.FromProperty(DesignerTemplateProperty, typeof(KSPRadioButton)).AddValueChanged(this, DesignerTemplatePropertyChanged);
        }

        protected void CommandPropertyChanged(object sender, EventArgs args)
        {
            try
            {
                // Button.CommandProperty is the ButtonBase property that RadioButton inherits, so
                // this clears this control's Command.
                base.SetValue(Button.CommandProperty, null);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("CommandPropertyChanged(): " + ex.Message, "ERROR");
            }
        }

        protected void DesignerStylePropertyChanged(object sender, System.EventArgs args)
        {
            try
            {
                // Button.StyleProperty is the inherited FrameworkElement property, so this
                // replaces this radio button's Style.
                this.SetValue(Button.StyleProperty, DesignerStyle);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("DesignerStylePropertyChanged(): " + ex.Message, "ERROR");
            }
        }

        protected void DesignerTemplatePropertyChanged(object sender, System.EventArgs args)
        {
            try
            {
                // Button.TemplateProperty is the inherited Control property, so this replaces this
                // radio button's template.
                this.SetValue(Button.TemplateProperty, DesignerTemplate);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("DesignerTemplatePropertyChanged(): " + ex.Message, "ERROR");
            }
        }


        #region Properties
        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public Style DesignerStyle
        {
            get 
            { 
                return (Style)GetValue(DesignerSytleProperty); 
            }
            // The CLR setter is empty, so assigning through it changes nothing. Only SetValue on
            // the dependency property, which XAML and bindings use, updates the value and triggers
            // the copy.
            set 
            { 
            }
        }

        public System.Windows.Controls.ControlTemplate DesignerTemplate
        {
            get
            {
                return (ControlTemplate)GetValue(DesignerTemplateProperty);
            }
            // Same as DesignerStyle: only SetValue on DesignerTemplateProperty has any effect.
            set
            {
            }
        }
	    #endregion

    }
}
