/*
 * A WPF user control that draws a large panel button as a bitmap chosen from its tally state and
 * colour, with text labels for a source name and a key binding. Setting Tally or ButtonColor
 * re-runs UpdateImage, which builds a relative resource URI for the matching image. In the Blink
 * state a one-second DispatcherTimer calls UpdateImage on each tick, and a phase flag alternates
 * the high and low images. The key label comes from UpdateKeyText, which shows KeyBindingName when
 * one is set and the key's enum name otherwise. SourceNumber, ButtonNumber and PanelRow are only
 * stored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;

using LogNut;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace KSP.Controls
{
    /// <summary>
    /// Interaction logic for KSPBigPanelButton.xaml
    /// </summary>
    public partial class KSPBigPanelButton : UserControl, IKSPPanelButton
    {
        private TallyState tally;
        private ColorSet buttonColor;
        private System.Windows.Forms.Keys keyBinding;
        private String keyBindingName;
        private string sourceName;
        private int sourceNumber;
        private uint buttonNumber;
        /// <summary>
        /// Backing field for the PanelRow property.
        /// </summary>
        private KSPPanelRow panelBus;
        private DispatcherTimer timerBlink;
        /// <summary>
        /// Blink phase: on each Blink pass, false shows the high image and true shows the low
        /// image, and the flag is flipped after use.
        /// </summary>
        private bool blinkOn;
       
        public KSPBigPanelButton()
		{
			this.InitializeComponent();

            // Insert code required on object creation below this point.
            Tally = TallyState.Off;
            ButtonColor = ColorSet.White;
            SourceName = string.Empty;
            sourceNumber = 0;
            // KeyBinding is None here, so UpdateKeyText takes its clearing branch and never reads
            // keyBindingName, which is still unassigned at this point.
            KeyBinding = System.Windows.Forms.Keys.None;
            // Assigned to the field directly, so the label is not refreshed again.
            keyBindingName = string.Empty;
            panelBus = KSPPanelRow.None;
            buttonNumber = 0;
            blinkOn = false;

            timerBlink = new DispatcherTimer();
            timerBlink.Interval = TimeSpan.FromSeconds(1);
            timerBlink.Tick += new EventHandler(timerBlink_Tick);
            // Start sets IsEnabled to true, and the next line turns it off again, so the timer
            // stays idle until Tally becomes Blink.
            timerBlink.Start();
            timerBlink.IsEnabled = false;

        }

        public TallyState Tally 
        {
            set 
            { 
                // The image is updated before the timer is switched, so Blink shows its first
                // frame at once rather than after the first one-second tick.
                tally = value;
                UpdateImage();
                if (timerBlink != null)
                {
                    // Any state other than Blink disables the timer, which stops the alternation.
                    // blinkOn is not reset, so a later Blink may start on either image.
                    timerBlink.IsEnabled = (value == TallyState.Blink); //Blink One time a second
                }
            }
            get { return tally; }
        }

        public ColorSet ButtonColor
        {
            get 
            { 
                return buttonColor; 
            }
            set 
            {
                buttonColor = value;
                UpdateImage();
            }
        }


        public System.Windows.Forms.Keys KeyBinding
        {
            get 
            { 
                return keyBinding; 
            }
            set 
            { 
                keyBinding = value;
                UpdateKeyText();
            }
        }

        public string SourceName
        {
            get 
            { 
                return sourceName; 
            }
            set 
            { 
                sourceName = value;
                labelSource.Text = value;
            }
        }

        public int SourceNumber
        {
            get 
            { 
                return sourceNumber; 
            }
            set 
            { 
                sourceNumber = value;
            }
        }

      
        public uint ButtonNumber
        {
            get 
            {
                return buttonNumber; 
            }
            set 
            { 
                buttonNumber = value;
            }
        }



        public KSPPanelRow PanelRow
        {
            get
            {
                return panelBus;
            }
            set
            {
                panelBus = value;
            }
        }

        public string KeyBindingName
        {
            get
            {
                return keyBindingName;
            }
            set
            {
                keyBindingName = value;
                UpdateKeyText();
            }
        }



        #region Helper Methods
        /// <summary>
        /// With no key bound, the label is cleared even if a name is set. Otherwise the custom name
        /// wins, for example a name of "Cut" shows "Cut" instead of the key's enum name.
        /// </summary>
        private void UpdateKeyText()
        {
            if (keyBinding != System.Windows.Forms.Keys.None)
            {
                if (keyBindingName != string.Empty)
                {
                    labelKey.Text = keyBindingName;
                }
                else
                {
                    labelKey.Text = keyBinding.ToString();
                }
            }
            else
            {
                labelKey.Text = string.Empty;
            }
        }

        private void UpdateImage()
        {
            switch (Tally)
            {
                // States without a case leave the current image unchanged.
                default:
                    break;

                case TallyState.Off:
                    imageButton.Source = GetOffTallyImage();
                    break;

                case TallyState.Low:
                    imageButton.Source = GetLowTallyImage(ButtonColor);
                    break;

                case TallyState.High:
                    imageButton.Source = GetHighTallyImage(ButtonColor);
                    break;

                case TallyState.OnAir:
                    imageButton.Source = GetOnAirTallyImage();
                    break;

                case TallyState.Blink:                    
                    // Each pass flips the phase, so first high (blinkOn false), then low on the
                    // next tick, and so on. Setting ButtonColor while blinking also advances the
                    // phase.
                    imageButton.Source = blinkOn ? GetLowTallyImage(buttonColor) : GetHighTallyImage(buttonColor);
                    blinkOn = blinkOn == true ? false : true;
                    break;
            }
        }

        private ImageSource GetOnAirTallyImage()
        {
            try
            {
                // OnAir always uses the red image, whatever ButtonColor is.
                return new BitmapImage(new Uri(@"/K-Frame_KSP;component/Bitmaps/Big/BigTallyRed.png", UriKind.Relative));
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                // A failed load is logged, and null clears the button image.
                return null;
            }
        }

        private ImageSource GetHighTallyImage(ColorSet colorSet)
        {
            try
            {
                // The file name is built from the enum name, for example ColorSet.White gives
                // Bitmaps/Big/BigWhiteHiTally.png inside the K-Frame_KSP assembly.
                return new BitmapImage(new Uri(@"/K-Frame_KSP;component/Bitmaps/Big/Big" + colorSet.ToString() + "HiTally.png", UriKind.Relative));
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return null;
            }
        }

        private ImageSource GetLowTallyImage(ColorSet colorSet)
        {
            try
            {
                return new BitmapImage(new Uri(@"/K-Frame_KSP;component/Bitmaps/Big/Big" + colorSet.ToString() + "LoTally.png", UriKind.Relative));
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return null;
            }
        }

        private ImageSource GetOffTallyImage()
        {
            try
            {
                // Off uses a single white image, whatever ButtonColor is.
                return new BitmapImage(new Uri(@"/K-Frame_KSP;component/Bitmaps/Big/BigWhiteOff.png", UriKind.Relative));
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return null;
            }
        }

        /// <summary>
        /// Fires only while the timer is enabled, that is while Tally is Blink.
        /// </summary>
        private void timerBlink_Tick(object sender, EventArgs e)
        {
            UpdateImage();
        }

        #endregion
    }
}
