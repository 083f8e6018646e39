/*
 * Shows a pixelation preview whose tile pattern is scaled from a tile size and an aspect value, or
 * a localized message when there is no pixelation. Outside the designer, the constructor picks the
 * text box style and message text. ValueChangedEvent then recomputes X and Y scale factors on each
 * value change, applies them to PGrid and PBlock, and switches between the message and
 * Pixelator_Grid. The Type setter can swap in the eDPM text box style, and exceptions in all three
 * places are logged and swallowed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.ComponentModel;

namespace MMS_Master
{
    /// <summary>
    /// Interaction logic for Pixelator.xaml
    /// </summary>
    public partial class Pixelator : UserControl
    {
        #region DependencyProperties

        public static readonly DependencyProperty TextBox_StyleProperty =
            DependencyProperty.Register("TextBox_Style", typeof(Style), typeof(Pixelator));
        public Style TextBox_Style
        {
            get
            {
                return (Style)GetValue(TextBox_StyleProperty);
            }
            set
            {
                SetValue(TextBox_StyleProperty, value);
            }
        }

        /// <summary>
        /// Tile size, divided by 100 to give the base scale factor; values of 2 or less are not
        /// copied into _tile_Size.
        /// </summary>
        public static readonly DependencyProperty MMS_Tile_SizeProperty =
            DependencyProperty.Register("MMS_Tile_Size", typeof(double), typeof(Pixelator));
        public double MMS_Tile_Size
        {
            get
            {
                return (double)GetValue(MMS_Tile_SizeProperty);
            }
            set
            {
                SetValue(MMS_Tile_SizeProperty, value);
            }
        }

        /// <summary>
        /// Aspect, handled by sign: positive pulls the X scale toward 1, negative pulls the Y scale
        /// toward 1, and zero keeps both equal.
        /// </summary>
        public static readonly DependencyProperty MMS_AspectProperty =
            DependencyProperty.Register("MMS_Aspect", typeof(double), typeof(Pixelator));
        public double MMS_Aspect
        {
            get
            {
                return (double)GetValue(MMS_AspectProperty);
            }
            set
            {
                SetValue(MMS_AspectProperty, value);
            }
        }

        public static readonly DependencyProperty MMS_Pixelator_OnProperty =
            DependencyProperty.Register("MMS_Pixelator_On", typeof(bool), typeof(Pixelator));
        public bool MMS_Pixelator_On
        {
            get
            {
                return (bool)GetValue(MMS_Pixelator_OnProperty);
            }
            set
            {
                SetValue(MMS_Pixelator_OnProperty, value);
            }
        }

        #endregion

        #region fields
        private String _type;
        /// <summary>
        /// _gridScaleX and _gridScaleY are recomputed in full on every value change and hold only
        /// the last applied scale.
        /// </summary>
        private double _gridScaleX;
        private double _gridScaleY;
        /// <summary>
        /// Last tile size above 2; it starts at 0, so until a larger size arrives the pattern is
        /// scaled to 0.
        /// </summary>
        private double _tile_Size;
        #endregion

        #region constructors
        /// <summary>
        ///  Pixelator constructor
        /// </summary>
        public Pixelator()
        {
            try
            {
                this.InitializeComponent();

                // In the designer the resource and localization lookups are skipped.
                if (!DesignerProperties.GetIsInDesignMode(this))
                {
                    TextBox_Style = ((Style)Application.Current.FindResource("swrTextBoxStyle"));
                    // If the localization lookup or FindResource throws, the rest of this block is
                    // skipped and the exception is logged, leaving the Message text and colour
                    // unset.
                    Message.Text = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/CustomControl/Pxelator/NoPixelation").InnerText;
                    Message.Foreground = Brushes.White;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }


        #endregion

        #region properties

        /// <summary>
        /// Sets SWR or eDPM style
        /// </summary>
        public string Type
        {
            get
            {
                return _type;
            }
            // Same rule as Linear_Graph.Type: only the exact string eDPM changes the style and
            // other values keep it; a null value is stored, then throws at Equals and is logged.
            set
            {
                try
                {
                    _type = value;

                    if (_type.Equals("eDPM"))
                    {
                        TextBox_Style = ((Style)Application.Current.FindResource("eDPMTextBoxStyle"));
                    }
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);

                }
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Resizes Pixelators based on tile size and aspect ratio
        /// Change the graphics (x,y) scale factor based on tile_size and aspect
        /// </summary>
        private void ValueChangedEvent(
          object sender,
          RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                // Tile sizes of 2 or less keep the previous _tile_Size, so the scales below still
                // use the last larger size, or 0 if there was none.
                if (MMS_Tile_Size <= 2)
                {
                    //this stops exception where slider doesnt output tile size
                }
                else
                {
                    //use MMS_Tile_Size here to stop buggy values appearing at extremities (
                    _tile_Size = MMS_Tile_Size;
                }

                if (MMS_Aspect == 0)
                {
                    _gridScaleX = _tile_Size / 100.0;
                    _gridScaleY = _tile_Size / 100.0;
                }
                else if (MMS_Aspect > 0)
                {
                    // With t = tile / 100 and a = aspect / 100, X moves from t toward 1 by the
                    // fraction a: tile 40 and aspect 50 give X 0.4 + 0.6 * 0.5 = 0.7 and Y 0.4;
                    // aspect 100 gives X 1.
                    _gridScaleX = _tile_Size / 100.0 + (1 - (_tile_Size / 100.0)) * (MMS_Aspect / 100.0);
                    _gridScaleY = _tile_Size / 100.0;
                }
                else
                {
                    _gridScaleX = (_tile_Size / 100.0);
                    // Mirror of the positive case using -a: tile 40 and aspect -50 give Y 0.4 +
                    // (-0.6) * (-0.5) = 0.7 and X 0.4.
                    _gridScaleY = (_tile_Size / 100.0) + (-(1 - (_tile_Size / 100.0)) * (MMS_Aspect / 100.0));
                }

                //scale accordingly in both tiles and grids
                PGrid.RelativeTransform = new ScaleTransform(_gridScaleX, _gridScaleY);
                // Each gets its own ScaleTransform with the same factors, so tiles and grid stay
                // in step.
                PBlock.RelativeTransform = new ScaleTransform(_gridScaleX, _gridScaleY);

                //change message when no pixelation
                if (MMS_Aspect == 0)
                {
                    // The message shows only when aspect is 0 and tile size is exactly 0; sizes
                    // between 0 and 2 show the grid scaled by the previous _tile_Size.
                    if (MMS_Tile_Size == 0)
                    {
                        Message.Visibility = Visibility.Visible;
                        Pixelator_Grid.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        Message.Visibility = Visibility.Collapsed;
                        Pixelator_Grid.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    Message.Visibility = Visibility.Collapsed;
                    Pixelator_Grid.Visibility = Visibility.Visible;
                }

            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion

    }
}
