/*
 * Shows a radial colour graph and keeps a combined chroma gain in step with separate Cb and Cr
 * gains. While the Chroma_GainControl check box is unchecked, a Cb or Cr change recomputes the
 * chroma gain as their average. ChromeGainOn snapshots the current Cb and Cr gains, and while the
 * box is checked Gain_Changed derives both from the chroma gain, keeping the snapshot's spread.
 * The image path is chosen on load from Type, and the Type setter switches the background and
 * image to eDPM ones.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MMS_Master
{
    public partial class Radial_Graph : UserControl
    {
        #region dependency properties
        /// <summary>
        /// Image path, set to the SWR or eDPM radial bitmap by OnLoaded and the Type setter.
        /// </summary>
        public static readonly DependencyProperty RadialSourcePathProperty =
            DependencyProperty.Register("RadialSourcePath", typeof(String), typeof(Radial_Graph));
        public string RadialSourcePath
        {
            get
            {
                return (string)GetValue(RadialSourcePathProperty);
            }
            set
            {
                SetValue(RadialSourcePathProperty, value);
            }
        }

        //chroma gain
        public static readonly DependencyProperty MMS_Chroma_GainProperty =
    DependencyProperty.Register("MMS_Chroma_Gain", typeof(double), typeof(Radial_Graph));
        /// <summary>
        /// Average of the Cb and Cr gains while unchecked; the value both are derived from while
        /// checked.
        /// </summary>
        public double MMS_Chroma_Gain
        {
            get
            {
                return (double)GetValue(MMS_Chroma_GainProperty);
            }
            set
            {
                SetValue(MMS_Chroma_GainProperty, value);
            }
        }

        //Cb gain
        public static readonly DependencyProperty MMS_Cb_GainProperty =
    DependencyProperty.Register("MMS_Cb_Gain", typeof(double), typeof(Radial_Graph));
        public double MMS_Cb_Gain
        {
            get
            {
                return (double)GetValue(MMS_Cb_GainProperty);
            }
            set
            {
                SetValue(MMS_Cb_GainProperty, value);
            }
        }

        //Cb offset
        public static readonly DependencyProperty MMS_Cb_OffsetProperty =
    DependencyProperty.Register("MMS_Cb_Offset", typeof(double), typeof(Radial_Graph));
        public double MMS_Cb_Offset
        {
            get
            {
                return (double)GetValue(MMS_Cb_OffsetProperty);
            }
            set
            {
                SetValue(MMS_Cb_OffsetProperty, value);
            }
        }

        //Cr Gain
        public static readonly DependencyProperty MMS_Cr_GainProperty =
    DependencyProperty.Register("MMS_Cr_Gain", typeof(double), typeof(Radial_Graph));
        public double MMS_Cr_Gain
        {
            get
            {
                return (double)GetValue(MMS_Cr_GainProperty);
            }
            set
            {
                SetValue(MMS_Cr_GainProperty, value);
            }
        }

        //Cr Offset
        public static readonly DependencyProperty MMS_Cr_OffsetProperty =
    DependencyProperty.Register("MMS_Cr_Offset", typeof(double), typeof(Radial_Graph));
        public double MMS_Cr_Offset
        {
            get
            {
                return (double)GetValue(MMS_Cr_OffsetProperty);
            }
            set
            {
                SetValue(MMS_Cr_OffsetProperty, value);
            }
        }

        //Hue Rot
        public static readonly DependencyProperty MMS_Hue_RotationProperty =
    DependencyProperty.Register("MMS_Hue_Rotation", typeof(double), typeof(Radial_Graph));
        public double MMS_Hue_Rotation
        {
            get
            {
                return (double)GetValue(MMS_Hue_RotationProperty);
            }
            set
            {
                SetValue(MMS_Hue_RotationProperty, value);
            }
        }

        //proc amp
        public static readonly DependencyProperty MMS_Proc_AmpProperty =
    DependencyProperty.Register("MMS_Proc_Amp", typeof(bool), typeof(Radial_Graph));
        public bool MMS_Proc_Amp
        {
            get
            {
                return (bool)GetValue(MMS_Proc_AmpProperty);
            }
            set
            {
                SetValue(MMS_Proc_AmpProperty, value);
            }
        }

        //chroma gain control
        public static readonly DependencyProperty MMS_Chroma_GainControlProperty =
    DependencyProperty.Register("MMS_Chroma_GainControl", typeof(bool), typeof(Radial_Graph));
        public bool MMS_Chroma_GainControl
        {
            get
            {
                return (bool)GetValue(MMS_Chroma_GainControlProperty);
            }
            set
            {
                SetValue(MMS_Chroma_GainControlProperty, value);
            }
        }

        #endregion

        #region fields

        /// <summary>
        /// Gains captured by ChromeGainOn; both are 0 until it runs, in which case Gain_Changed
        /// sets Cb and Cr both equal to the chroma gain.
        /// </summary>
        private double MMS_Cb_Gain_Stored;
        private double MMS_Cr_Gain_Stored;
        /// <summary>
        /// Backing value for Type; OnLoaded reads it to choose the image.
        /// </summary>
        private String _type;
        #endregion

        #region constructors
        public Radial_Graph()
        {
            InitializeComponent();
            // Image selection waits for Loaded, so it sees a Type set between construction and
            // load.
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }
        #endregion
        #region event handlers
        void OnLoaded(object sender, RoutedEventArgs e)
        {
            // "eDPM".Equals(_type) tolerates a null _type, so an unset Type falls back to the SWR
            // image.
            try
            {
                // Default image, or the eDPM image when Type is already eDPM.
                RadialSourcePath = "eDPM".Equals(_type) ? "..\\bitmaps\\eDPM_radial.png" : "..\\bitmaps\\SWR_radial.png";
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// IsChecked is a nullable bool: only an explicit false recomputes, so an indeterminate
        /// check box leaves the chroma gain alone. Example: Cr 120 and Cb 80 give a chroma gain of
        /// 100.
        /// </summary>
        private void CbCrGain_Changed(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (Chroma_GainControl.IsChecked == false)
                {
                    MMS_Chroma_Gain = (MMS_Cr_Gain + MMS_Cb_Gain) / 2;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The snapshot has to be taken before Gain_Changed relies on it; the stored pair fixes the
        /// Cr-Cb spread used until the next snapshot.
        /// </summary>
        private void ChromeGainOn(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Cb_Gain_Stored = MMS_Cb_Gain;
                MMS_Cr_Gain_Stored = MMS_Cr_Gain;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);            
            }
        }

        private void Gain_Changed(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                // Writing Cr and Cb here does not feed back into the chroma gain, because
                // CbCrGain_Changed acts only while the box is unchecked.
                if (Chroma_GainControl.IsChecked == true)
                {
                    // Each gain is the chroma gain plus half the stored difference, so their
                    // average equals the chroma gain and their spread equals the stored one.
                    // Example: stored Cr 120 and Cb 80 with chroma gain 110 give Cr 110 + 20 = 130
                    // and Cb 110 - 20 = 90.
                    double Cr_Diff = (MMS_Cr_Gain_Stored - MMS_Cb_Gain_Stored) / 2;
                    MMS_Cr_Gain = MMS_Chroma_Gain + Cr_Diff;
                    double Cb_Diff = (MMS_Cb_Gain_Stored - MMS_Cr_Gain_Stored) / 2;
                    MMS_Cb_Gain = MMS_Chroma_Gain + Cb_Diff;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// sets SWR or eDPM style
        /// </summary>
        public string Type
        {
            get
            {
                return _type;
            }
            // Only the exact string eDPM changes the background and image; other values leave both
            // as they are. A null value is stored, then throws at Equals and is logged, and
            // OnLoaded still handles that null without error.
            set
            {
                try
                {
                    _type = value;
                    if (_type.Equals("eDPM"))
                    {
                        Background = (Brush)Application.Current.Resources["eDPMPanelColor"];
                        // Set here as well because OnLoaded reads _type only when Loaded fires, so
                        // a Type change after load would otherwise leave the old image.
                        RadialSourcePath = "..\\bitmaps\\eDPM_radial.png";
                    }
                  
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                }
            }
        }
        #endregion

    }
}
