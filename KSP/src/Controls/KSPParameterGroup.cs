/*
 * Defines a toggle-button-derived control that exposes a title, twelve Field and ten Value string
 * slots, a label visibility, a multi-on flag and a swatch brush as dependency properties, so a
 * style or template can bind to them. Two more properties, DesignerStyle and DesignerTemplate,
 * work as a redirect. The constructor hooks value-change notifications on them, and each change is
 * copied into the control's own Style or Template. The handlers run only on a change, so a control
 * whose designer properties are never set keeps its usual style and template.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace KSP.Controls
{
    public class KSPParameterGroup : KSPToggleButton
    {
        /// <summary>
        /// None of the registrations below passes metadata, so they have no changed callback of
        /// their own. Change notification therefore comes from DependencyPropertyDescriptor.
        /// Passing this as the component means only this instance's changes call its handlers.
        /// </summary>
        public KSPParameterGroup()
            : base() {
            // AddValueChanged reports changes to the effective value. A value that arrives later
            // through XAML, a binding or a style setter therefore also triggers the copy.
            DependencyPropertyDescriptor.FromProperty(DesignerSytleProperty, typeof(KSPParameterGroup))
                .AddValueChanged(this, DesignerStylePropertyChanged);
            DependencyPropertyDescriptor.FromProperty(DesignerTemplateProperty, typeof(KSPParameterGroup))
                .AddValueChanged(this, DesignerTemplatePropertyChanged);
        }

        // These properties allow the designers to select a substituted control template and/or style for this button

        protected void DesignerStylePropertyChanged(object sender, EventArgs args) {
            // Copies the current DesignerStyle into Style as a local value, which takes precedence
            // over a style found in resources. Any exception, such as one for a style whose
            // TargetType does not fit this control, is written to the trace listeners under the
            // ERROR category. It does not propagate to the code that changed DesignerStyle.
            try {
                SetValue(FrameworkElement.StyleProperty, DesignerStyle);
            } catch (Exception e) {
                Trace.WriteLine("DesignerStylePropertyChanged(): " + e.Message, "ERROR");
            }
        }
        /// <summary>
        /// Does for Template what the style handler does for Style. The new ControlTemplate becomes
        /// the local Template, so the control rebuilds its visual tree from it when the template is
        /// next applied. A failure is traced under the ERROR category rather than thrown.
        /// </summary>
        protected void DesignerTemplatePropertyChanged(object sender, EventArgs args) {
            try {
                SetValue(Control.TemplateProperty, DesignerTemplate);
            } catch (Exception e) {
                Trace.WriteLine("DesignerTemplatePropertyChanged(): " + e.Message, "ERROR");
            }
        }

        /// <summary>
        /// Handler shape that carries the sender and a value typed as object, so a receiver has to
        /// cast the value to whatever type the raiser passes.
        /// </summary>
        public delegate void KnobValueEventHandler(object sender, object Value);

        /// <summary>
        /// Each wrapper only forwards to GetValue and SetValue on its dependency property, so
        /// bindings that bypass the wrapper see the same value. The string casts accept null, which
        /// is the starting value of every string slot because each is registered without metadata.
        /// </summary>
        public string Title {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        public string Field1 {
            get { return (string)GetValue(Field1Property); }
            set { SetValue(Field1Property, value); }
        }
        public string Field2 {
            get { return (string)GetValue(Field2Property); }
            set { SetValue(Field2Property, value); }
        }
        public string Field3 {
            get { return (string)GetValue(Field3Property); }
            set { SetValue(Field3Property, value); }
        }
        public string Field4 {
            get { return (string)GetValue(Field4Property); }
            set { SetValue(Field4Property, value); }
        }
        public string Field5 {
            get { return (string)GetValue(Field5Property); }
            set { SetValue(Field5Property, value); }
        }
        public string Field6 {
            get { return (string)GetValue(Field6Property); }
            set { SetValue(Field6Property, value); }
        }
        public string Field7 {
            get { return (string)GetValue(Field7Property); }
            set { SetValue(Field7Property, value); }
        }
        public string Field8 {
            get { return (string)GetValue(Field8Property); }
            set { SetValue(Field8Property, value); }
        }
        public string Field9 {
            get { return (string)GetValue(Field9Property); }
            set { SetValue(Field9Property, value); }
        }
        public string Field10 {
            get { return (string)GetValue(Field10Property); }
            set { SetValue(Field10Property, value); }
        }
        public string Field11 {
            get { return (string)GetValue(Field11Property); }
            set { SetValue(Field11Property, value); }
        }
        public string Field12 {
            get { return (string)GetValue(Field12Property); }
            set { SetValue(Field12Property, value); }
        }
        public string Value1 {
            get { return (string)GetValue(Value1Property); }
            set { SetValue(Value1Property, value); }
        }
        public string Value2 {
            get { return (string)GetValue(Value2Property); }
            set { SetValue(Value2Property, value); }
        }
        public string Value3 {
            get { return (string)GetValue(Value3Property); }
            set { SetValue(Value3Property, value); }
        }
        public string Value4 {
            get { return (string)GetValue(Value4Property); }
            set { SetValue(Value4Property, value); }
        }
        public string Value5 {
            get { return (string)GetValue(Value5Property); }
            set { SetValue(Value5Property, value); }
        }
        public string Value6 {
            get { return (string)GetValue(Value6Property); }
            set { SetValue(Value6Property, value); }
        }
        public string Value7 {
            get { return (string)GetValue(Value7Property); }
            set { SetValue(Value7Property, value); }
        }
        public string Value8 {
            get { return (string)GetValue(Value8Property); }
            set { SetValue(Value8Property, value); }
        }
        public string Value9 {
            get { return (string)GetValue(Value9Property); }
            set { SetValue(Value9Property, value); }
        }
        public string Value10 {
            get { return (string)GetValue(Value10Property); }
            set { SetValue(Value10Property, value); }
        }
        /// <summary>
        /// Registered without metadata, so it starts as Visibility.Visible, the zero value of the
        /// enum. A template can bind a label's Visibility straight to it.
        /// </summary>
        public Visibility LabelCollapse {
            get { return (Visibility)GetValue(LabelCollapseProperty); }
            set { SetValue(LabelCollapseProperty, value); }
        }
        /// <summary>
        /// Starts as false, the default of bool, because no metadata supplies another value.
        /// </summary>
        public bool MultiOn {
            get { return (bool)GetValue(MultiOnProperty); }
            set { SetValue(MultiOnProperty, value); }
        }
        /// <summary>
        /// Starts as null, so a shape whose fill is bound to it paints nothing until a brush is
        /// set.
        /// </summary>
        public Brush SwatchColor {
            get { return (Brush)GetValue(SwatchColorProperty); }
            set { SetValue(SwatchColorProperty, value); }
        }

        /// <summary>
        /// The name given to Register is the one that XAML attributes and binding paths use to
        /// reach the property.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
          DependencyProperty.Register("Title", typeof(string), typeof(KSPParameterGroup));
        /// <summary>
        /// Registers the twelve Field slots, ten Value slots and three display options in one
        /// declaration. None passes PropertyMetadata, so each default is its type's default and no
        /// change callback is attached.
        /// </summary>
        public static DependencyProperty
            Field1Property = DependencyProperty.Register("Field1", typeof(string),
              typeof(KSPParameterGroup)),
            Field2Property = DependencyProperty.Register("Field2", typeof(string),
              typeof(KSPParameterGroup)),
            Field3Property = DependencyProperty.Register("Field3", typeof(string),
              typeof(KSPParameterGroup)),
            Field4Property = DependencyProperty.Register("Field4", typeof(string),
              typeof(KSPParameterGroup)),
            Field5Property = DependencyProperty.Register("Field5", typeof(string),
              typeof(KSPParameterGroup)),
            Field6Property = DependencyProperty.Register("Field6", typeof(string),
              typeof(KSPParameterGroup)),
            Field7Property = DependencyProperty.Register("Field7", typeof(string),
              typeof(KSPParameterGroup)),
            Field8Property = DependencyProperty.Register("Field8", typeof(string),
              typeof(KSPParameterGroup)),
            Field9Property = DependencyProperty.Register("Field9", typeof(string),
              typeof(KSPParameterGroup)),
            Field10Property = DependencyProperty.Register("Field10", typeof(string),
              typeof(KSPParameterGroup)),
            Field11Property = DependencyProperty.Register("Field11", typeof(string),
              typeof(KSPParameterGroup)),
            Field12Property = DependencyProperty.Register("Field12", typeof(string),
              typeof(KSPParameterGroup)),
            Value1Property = DependencyProperty.Register("Value1", typeof(string),
              typeof(KSPParameterGroup)),
            Value2Property = DependencyProperty.Register("Value2", typeof(string),
              typeof(KSPParameterGroup)),
            Value3Property = DependencyProperty.Register("Value3", typeof(string),
              typeof(KSPParameterGroup)),
            Value4Property = DependencyProperty.Register("Value4", typeof(string),
              typeof(KSPParameterGroup)),
            Value5Property = DependencyProperty.Register("Value5", typeof(string),
              typeof(KSPParameterGroup)),
            Value6Property = DependencyProperty.Register("Value6", typeof(string),
              typeof(KSPParameterGroup)),
            Value7Property = DependencyProperty.Register("Value7", typeof(string),
              typeof(KSPParameterGroup)),
            Value8Property = DependencyProperty.Register("Value8", typeof(string),
              typeof(KSPParameterGroup)),
            Value9Property = DependencyProperty.Register("Value9", typeof(string),
              typeof(KSPParameterGroup)),
            Value10Property = DependencyProperty.Register("Value10", typeof(string),
              typeof(KSPParameterGroup)),
            LabelCollapseProperty = DependencyProperty.Register("LabelCollapse", typeof(Visibility),
              typeof(KSPParameterGroup)),
            MultiOnProperty = DependencyProperty.Register("MultiOn", typeof(bool),
              typeof(KSPParameterGroup)),
            SwatchColorProperty = DependencyProperty.Register("SwatchColor", typeof(Brush),
              typeof(KSPParameterGroup));
        /// <summary>
        /// Both designer properties are set up during static initialization, which completes before
        /// the first instance constructor reads these fields. The descriptor lookups in the
        /// constructor therefore always find a registered property.
        /// </summary>
        public static readonly DependencyProperty DesignerSytleProperty
            = DependencyProperty.Register("DesignerStyle", typeof(Style), typeof(KSPParameterGroup));
        public static readonly DependencyProperty DesignerTemplateProperty
           = DependencyProperty.Register("DesignerTemplate", typeof(ControlTemplate), typeof(KSPParameterGroup));
        /// <summary>
        /// The style handler reads the effective value through this getter. Whichever source set
        /// DesignerStyle, the copied Style is the current one.
        /// </summary>
        public Style DesignerStyle {
            get { return (Style)GetValue(DesignerSytleProperty); }
            set { }
        }
        /// <summary>
        /// The template handler reads through this getter, so it copies the effective
        /// ControlTemplate, including a null one.
        /// </summary>
        public ControlTemplate DesignerTemplate {
            get { return (ControlTemplate)GetValue(DesignerTemplateProperty); }
            set { }
        }

    }
}
