/*
 * A WPF button that shows its lamp state as a bitmap chosen from Tally and ButtonColor together,
 * so changing either setter redraws the image with the current value of the other. KeyBinding and
 * ButtonText write straight into their labels, and SourceName reads and writes ButtonText. The
 * constructor sets the properties only after InitializeComponent, because the setters use the
 * named controls that it creates.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using LogNut;

namespace KSP.Controls
{
    /// <summary>
    /// The small panel button (keyer cut/auto, delegation panel): lit like KSPBigPanelButton from
    /// the small bitmaps; its label is its ButtonText.
    /// </summary>
    public partial class KSPSmallPanelButton : UserControl, IKSPPanelButton
    {
        private TallyState tally;
        private ColorSet buttonColor;
        private System.Windows.Forms.Keys keyBinding;

        public KSPSmallPanelButton()
        {
            this.InitializeComponent();

            // Off draws SmallWhiteOff.png whatever the colour, and the ButtonColor line after it
            // redraws with the same bitmap.
            Tally = TallyState.Off;
            ButtonColor = ColorSet.White;
            ButtonText = string.Empty;
            KeyBinding = System.Windows.Forms.Keys.None;
            PanelRow = KSPPanelRow.None;
        }

        public TallyState Tally
        {
            get { return tally; }
            set
            {
                tally = value;
                UpdateImage();
            }
        }

        public ColorSet ButtonColor
        {
            get { return buttonColor; }
            set
            {
                buttonColor = value;
                UpdateImage();
            }
        }

        public System.Windows.Forms.Keys KeyBinding
        {
            get { return keyBinding; }
            set
            {
                keyBinding = value;
                // Keys.None shows as an empty label rather than the text "None".
                labelKey.Text = value != System.Windows.Forms.Keys.None ? value.ToString() : string.Empty;
            }
        }

        public string ButtonText
        {
            get { return labelSource.Text; }
            set { labelSource.Text = value; }
        }

        public string SourceName
        {
            get { return ButtonText; }
            set { ButtonText = value; }
        }

        public int SourceNumber { get; set; }

        public uint ButtonNumber { get; set; }

        public KSPPanelRow PanelRow { get; set; }

        /// <summary>
        /// Same states as the big button; an unknown tally leaves the image as it is.
        /// </summary>
        private void UpdateImage()
        {
            // Med, Preview, High and Blink share the high-tally bitmap. Off and OnAir ignore the
            // colour, so Red with OnAir still gives SmallTallyRed.png.
            switch (tally)
            {
                case TallyState.Off:
                    imageButton.Source = GetImage("SmallWhiteOff.png");
                    break;
                case TallyState.Low:
                    // The enum name becomes part of the file name, so Red at Low gives
                    // "SmallRedLoTally.png".
                    imageButton.Source = GetImage("Small" + buttonColor.ToString() + "LoTally.png");
                    break;
                case TallyState.Med:
                case TallyState.Preview:
                case TallyState.High:
                case TallyState.Blink:
                    imageButton.Source = GetImage("Small" + buttonColor.ToString() + "HiTally.png");
                    break;
                case TallyState.OnAir:
                    imageButton.Source = GetImage("SmallTallyRed.png");
                    break;
            }
        }

        private ImageSource GetImage(string name)
        {
            try
            {
                // The relative URI points into the resources of the K-Frame_KSP assembly. An
                // exception here is logged and null is returned, which leaves the Image with no
                // source.
                return new BitmapImage(new Uri(@"/K-Frame_KSP;component/Bitmaps/Small/" + name, UriKind.Relative));
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return null;
            }
        }
    }
}
