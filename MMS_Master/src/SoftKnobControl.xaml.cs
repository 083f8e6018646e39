/*
 * A knob control that changes a clamped double, KnobValue, by dragging on the element named target
 * or by turning the mouse wheel, and shows the value in target_text. target_hit records the press
 * point and captures the mouse. Each move while captured adds that move's step along whichever
 * axis has moved further from the press point, scaled by that axis's sensitivity, and mouseup
 * releases the capture. The wheel adds whole notches times SoftWheelSensitivity, and double_click
 * resets the value to 0. Every handler logs and swallows exceptions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LogNut;
using MMS_Master;

namespace MMS_Master
{
    /// <summary>
    /// Interaction logic for SoftKnobControl.xaml
    /// </summary>
    public partial class SoftKnobControl : UserControl
    {
        /// <summary>
        /// Displacement of the pointer from the press point, used only to pick the drag axis.
        /// </summary>
        private double Xdrag = 0;
        private double Ydrag = 0;
        /// <summary>
        /// Running value that drags add to. It is resynced from KnobValue only by the wheel handler
        /// and reset by double_click, so a drag continues from the last value this control
        /// computed.
        /// </summary>
        private double control_value = 0;

        /// <summary>
        /// These are registered without metadata, so each defaults to 0. With KnobValueMin and
        /// KnobValueMax both 0, every change clamps to 0, and zero sensitivities make drags and the
        /// wheel do nothing.
        /// </summary>
        public static readonly DependencyProperty KnobValueProperty = DependencyProperty.Register("KnobValue", typeof(double), typeof(SoftKnobControl));
        public static readonly DependencyProperty KnobValueMaxProperty = DependencyProperty.Register("KnobValueMax", typeof(double), typeof(SoftKnobControl));
        public static readonly DependencyProperty KnobValueMinProperty = DependencyProperty.Register("KnobValueMin", typeof(double), typeof(SoftKnobControl));
        public static readonly DependencyProperty SoftKnobXSensitivityProperty = DependencyProperty.Register("SoftKnobXSensitivity", typeof(double), typeof(SoftKnobControl));
        public static readonly DependencyProperty SoftKnobYSensitivityProperty = DependencyProperty.Register("SoftKnobYSensitivity", typeof(double), typeof(SoftKnobControl));
        public static readonly DependencyProperty SoftWheelSensitivityProperty = DependencyProperty.Register("SoftWheelSensitivity", typeof(double), typeof(SoftKnobControl));

        /// <summary>
        /// pX/pY hold the current pointer position, pXold/pYold the previous move's position,
        /// p_targetX/p_targetY the press point, and pdiff the step for one move.
        /// </summary>
        private double pX, pY, pXold, pYold, pdiff, p_targetX, p_targetY;

        public SoftKnobControl()
                {
                    try
                    {
                        InitializeComponent();
                    }
                    catch (Exception error)
                    {
                        LogManager.LogException(error);
                    }
                }

        public double KnobValue
        {
        
            get
            {
                return (double)this.GetValue(KnobValueProperty);
            }
            set
            {

                this.SetValue(KnobValueProperty,value);
                
            }
        }
        public double KnobValueMax
        {

            get
            {
                return (double)this.GetValue(KnobValueMaxProperty);
            }
            set
            {
                
                this.SetValue(KnobValueMaxProperty, value);

            }
        }

        public double KnobValueMin
        {
            get
            {
                return (double)this.GetValue(KnobValueMinProperty);
            }
            set
            {
                
                this.SetValue(KnobValueMinProperty, value);

            }
        }
        public double SoftKnobXSensitivity
        {
            get
            {
                return (double)this.GetValue(SoftKnobXSensitivityProperty);
            }
            set
            {
              
                this.SetValue(SoftKnobXSensitivityProperty, value);

            }
        }
        public double SoftKnobYSensitivity
        {
            get
            {
                return (double)this.GetValue(SoftKnobYSensitivityProperty);
            }
            set
            {

                this.SetValue(SoftKnobYSensitivityProperty, value);

            }
        }
        public double SoftWheelSensitivity
        {
            get
            {
                return (double)this.GetValue(SoftWheelSensitivityProperty);
            }
            set
            {

                this.SetValue(SoftWheelSensitivityProperty, value);

            }
        }



        /// <summary>
        /// Writes 0 without applying KnobValueMin or KnobValueMax.
        /// </summary>
        private void double_click(object sender, MouseButtonEventArgs e)
        {

            try
            {
                Xdrag = 0;
                Ydrag = 0;
                control_value = 0;
                KnobValue = control_value;
                target_text.Text = Convert.ToString(control_value);


             }
            catch (Exception error)
            {
                LogManager.LogException(error);
            }
        }

        private void target_hit(object sender, MouseButtonEventArgs e)
        {

            try
            {
                // The press point serves both as the origin for axis selection and as the previous
                // position for the first move's delta.
                Point _initialmousePos = e.GetPosition(target);
                p_targetX = _initialmousePos.X;
                p_targetY = _initialmousePos.Y;
                pXold = p_targetX;
                pYold = p_targetY;
                // Capture makes IsMouseCaptured true, which mousemove requires, until mouseup
                // releases it.
                target.CaptureMouse();


            }
            catch (Exception error)
            {
                LogManager.LogException(error);
            }
        }

        private void mousemove(object sender, MouseEventArgs e)
        {
            try
            {
                if (target.IsMouseCaptured == true)
                {
                    Point _mousepos = e.GetPosition(target);
                    pX = _mousepos.X;
                    pY = _mousepos.Y;
                    Xdrag = pX - p_targetX;
                    Ydrag = pY - p_targetY;

                    // The axis is chosen by total displacement from the press point, and a tie
                    // goes to vertical. Example: press at (10,10) with the pointer now at (30,15)
                    // gives Xdrag 20 and Ydrag 5, so the horizontal step is used.
                    if (Xdrag * Xdrag > Ydrag * Ydrag)
                    {
                        pdiff = pX - pXold;
                        pdiff = pdiff * SoftKnobXSensitivity;
                    }
                    else
                    {
                        // The subtraction is reversed because screen Y grows downward: moving up 4
                        // pixels with sensitivity 0.5 adds 2.
                        pdiff = pYold - pY;
                        pdiff = pdiff * SoftKnobYSensitivity;
                    }
                    control_value = control_value + pdiff;

                    // Max is applied before min, so if KnobValueMin exceeds KnobValueMax the
                    // result is KnobValueMin.
                    if (control_value >= KnobValueMax)
                    {
                        control_value = KnobValueMax;
                    }
                    if (control_value <= KnobValueMin)
                    {
                        control_value = KnobValueMin;
                    }

                    target_text.Text = Convert.ToString(control_value);
                    // Keeps the next move's delta relative to this move rather than to the press
                    // point.
                    pXold = pX;
                    pYold = pY;
                    KnobValue = control_value;
                    target_text.Text = Convert.ToString(control_value);
                }
        }
            catch (Exception error)
            {
                LogManager.LogException(error);
            }
        }

        private void mousewheel(object sender, MouseWheelEventArgs e)
        {
            try
            {
               control_value = KnobValue;
               // Delta / 120 is integer division: 240 gives 2 notches, -120 gives -1, and any
               // delta under 120 in magnitude gives 0. With sensitivity 0.5 and a delta of 240,
               // the value rises by 1.
               control_value = control_value + (e.Delta/120) * SoftWheelSensitivity;

               if (control_value >= KnobValueMax)
               {
                   control_value = KnobValueMax;
               }
               if (control_value <= KnobValueMin)
               {
                   control_value = KnobValueMin;
               }

               KnobValue = control_value;
               target_text.Text = Convert.ToString(control_value);

            }
            catch (Exception error)
            {
                LogManager.LogException(error);
            }
        }

        private void mouseup(object sender, MouseButtonEventArgs e)
        {
            try
            {
 
             // After capture ends, mousemove stops changing the value.
             target.ReleaseMouseCapture();
               
            }
            catch (Exception error)
            {
                LogManager.LogException(error);
            }
        }

    }
}
