/*
 * Sets and adjusts one panel colour's tallies through panel function calls. PanelColor reads its
 * hi, low and off tally values from the panel state under keys built from its number. SetRed,
 * SetGreen and SetBlue each rewrite one two-digit hex channel of the hi tally, derive the low
 * tally from it, and queue a PANEL.COLOR.SET call on the panel provider. If any tally value is
 * still null, the requested channel and value are parked and replayed from
 * OnPanelColorPropertyChanged once all three are present. PanelColorChannel wraps one channel for
 * binding: it reads the channel from the hi tally and writes through the matching setter.
 */
namespace Devices
{
    using System;
	using System.ComponentModel;

	using CsLib;
	using LogNut;

	using SharedEnums;
	using Devices.UcppDotNet;


    public class PanelColor
    {
        /// <summary>
        /// Signature shared by SetRed, SetGreen and SetBlue, so a deferred set can remember which
        /// channel to apply.
        /// </summary>
        private delegate void SetColorDeleg(int value);
        
        /// <summary>
        /// Index used in the PANEL.COLORn state keys; name is what the SET and INC calls send as
        /// NAME.
        /// </summary>
        private int number;
        private string name;
        /// <summary>
        /// Channel setter parked while tally values are missing; OnPanelColorPropertyChanged
        /// invokes it with colorValueToSet. A later call before the values arrive replaces both.
        /// </summary>
        private SetColorDeleg SetColor;
        private int colorValueToSet;

        public string Name
        {
            get { return name; }
        }
        
        public PanelColor(int colorNumber, string colorName)
		{
		    number = colorNumber;
		    name = colorName;
            // The offsets 0, 2 and 4 are where the RR, GG and BB digits sit in the hi tally hex
            // string once any 0x is removed.
            redColorHi = new PanelColorChannel(this, 0, SetRed);
            greenColorHi = new PanelColorChannel(this, 2, SetGreen);
            blueColorHi = new PanelColorChannel(this, 4, SetBlue);
		}

        private PanelColorChannel redColorHi;
        private PanelColorChannel greenColorHi;
        private PanelColorChannel blueColorHi;

        /// <summary>
        /// The red, green and blue channels of the hi tally, as the colour knobs show and set them.
        /// </summary>
        public PanelColorChannel RedColorHi
        {
            get { return redColorHi; }
        }

        public PanelColorChannel GreenColorHi
        {
            get { return greenColorHi; }
        }

        public PanelColorChannel BlueColorHi
        {
            get { return blueColorHi; }
        }

        public PanelDeviceProperty HiTally
        {
            get
            {
                // Looked up afresh on every access, so each use of HiTally, LowTally or OffTally
                // goes through Panel.Instance.State.
                return Panel.Instance.State["PANEL.COLOR" + number.ToString() + ".HITALLY"];
            }
        }

        public PanelDeviceProperty LowTally
        {
			get
			{
                return Panel.Instance.State["PANEL.COLOR" + number.ToString() + ".LOWTALLY"];
			}
        }

        public PanelDeviceProperty OffTally
        {
			get
			{
                return Panel.Instance.State["PANEL.COLOR" + number.ToString() + ".OFFTALLY"];
			}
        }
                
        public void SetRed(int value)
        {
            
            // All three tallies must be known, since the new values are spliced into the current
            // hi and low strings.
            if ((HiTally.Property != null) && (LowTally.Property != null) && (OffTally.Property != null))
            {
                
                // Example: value 200 gives C8; with a hi tally of 0x102030 the result is C82030.
                string redHex = value.ToString("X2");
                
                string red = HiTally.Property.ToString().Replace("0x", string.Empty);
                red = redHex + red.Substring(2, 4);


                // The low tally channel is two thirds of the hi one, rounded down by integer
                // division: 200 gives 133, hex 85.
                string redHexLow = ((value * 2) / 3).ToString("X2");

                string redLow = LowTally.Property.ToString().Replace("0x", string.Empty);
                redLow = redHexLow + redLow.Substring(2, 4);

                this.SendSetCommand(red, redLow);
                
                red = null;
                redLow = null;
            }
            else
            {
                // Deferred path: remember this channel and value, and wait for the tally
                // properties to change.
                this.SetColor = new SetColorDeleg(SetRed);
                this.colorValueToSet = value;
                this.HiTally.PropertyChanged += new PropertyChangedEventHandler(this.OnPanelColorPropertyChanged);
                this.LowTally.PropertyChanged += new PropertyChangedEventHandler(this.OnPanelColorPropertyChanged);
                this.OffTally.PropertyChanged += new PropertyChangedEventHandler(this.OnPanelColorPropertyChanged);
            }
        }

        public void SetGreen(int value)
        {
             if ((HiTally.Property != null) && (LowTally.Property != null) && (OffTally.Property != null))
             {
                string greenHex = value.ToString("X2");

                string green = HiTally.Property.ToString().Replace("0x", string.Empty);
                // Keeps RR and BB and replaces GG: with 0x102030 and value 255 the hi string
                // becomes 10FF30.
                green = green.Substring(0, 2) + greenHex + green.Substring(4, 2);



                string greenHexLow = ((value * 2) / 3).ToString("X2");

                string greenLow = LowTally.Property.ToString().Replace("0x", string.Empty);
                greenLow = greenLow.Substring(0, 2) + greenHexLow + greenLow.Substring(4, 2);

                this.SendSetCommand(green, greenLow);

                greenHex = null;
                green = null;
                greenHexLow = null;
                greenLow = null;
             }
             else
             {
                 this.SetColor = new SetColorDeleg(SetGreen);
                 this.colorValueToSet = value;
                 this.HiTally.PropertyChanged += new PropertyChangedEventHandler(this.OnPanelColorPropertyChanged);
                 this.LowTally.PropertyChanged += new PropertyChangedEventHandler(this.OnPanelColorPropertyChanged);
                 this.OffTally.PropertyChanged += new PropertyChangedEventHandler(this.OnPanelColorPropertyChanged);
             }
        }

        public void SetBlue(int value)
        {
            
            if ((HiTally.Property != null) && (LowTally.Property != null) && (OffTally.Property != null))
            {
                string blueHex = value.ToString("X2");
                string blue = HiTally.Property.ToString().Replace("0x", string.Empty);
                // Keeps RRGG and replaces the last two digits.
                blue = blue.Substring(0, 4) + blueHex;

                string blueHexLow = ((value * 2) / 3).ToString("X2");

                string blueLow = LowTally.Property.ToString().Replace("0x", string.Empty);
                blueLow = blueLow.Substring(0, 4) + blueHexLow;
                
                this.SendSetCommand(blue, blueLow);
                
                blueHex = null;
                blue = null;
                blueHexLow = null;
                blueLow = null;
            }
            else
            {
                this.SetColor = new SetColorDeleg(SetBlue);
                this.colorValueToSet = value;
                this.HiTally.PropertyChanged += new PropertyChangedEventHandler(this.OnPanelColorPropertyChanged);
                this.LowTally.PropertyChanged += new PropertyChangedEventHandler(this.OnPanelColorPropertyChanged);
                this.OffTally.PropertyChanged += new PropertyChangedEventHandler(this.OnPanelColorPropertyChanged);
            }
        }

        /// <summary>
        /// Asks the panel to step one hi tally channel by value rather than set it; zero sends
        /// nothing. The G format writes value in decimal, so -5 is sent as -5.
        /// </summary>
        public void IncColorHi(int value, string color)
        {
            if (value != 0)
            {
                string hexValue = value.ToString("G");

                this.SendIncCommand(hexValue, color);
            }
        }

        /// <summary>
        /// Runs on any change to the three tallies while a set is parked. Nothing happens until all
        /// three are non-null; then the parked setter runs and this handler is detached. A fresh
        /// delegate works for -= because delegates with the same target and method compare equal.
        /// Exceptions are logged rather than passed back to whoever raised the event.
        /// </summary>
        private void OnPanelColorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if ((HiTally.Property != null) && (LowTally.Property != null) && (OffTally.Property != null))
                {
                    this.SetColor.Invoke(this.colorValueToSet);
                    this.HiTally.PropertyChanged -= new PropertyChangedEventHandler(this.OnPanelColorPropertyChanged);
                    this.LowTally.PropertyChanged -= new PropertyChangedEventHandler(this.OnPanelColorPropertyChanged);
                    this.OffTally.PropertyChanged -= new PropertyChangedEventHandler(this.OnPanelColorPropertyChanged);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            
        }

        private void SendSetCommand(string hiTallyHex, string lowTallyHex)
        {
            // The call is only queued on the provider's message queue and goes out later, once the
            // provider is connected; this method does not wait for it.
            ParameterListDotNet paramList = new ParameterListDotNet();
            paramList.AddValue("NAME", this.name);
            paramList.AddValue("HI", hiTallyHex);
            paramList.AddValue("LOW", lowTallyHex);
            // The off tally is always sent as 0x000000, whatever OffTally currently holds.
            paramList.AddValue("OFF", "0x000000");

            UCPPProviderFactory.PanelInstance.CallFunctionId("PANEL.COLOR.SET", paramList);
        }

        private void SendIncCommand(string hiTallyHex, string color)
        {
            
            ParameterListDotNet paramList = new ParameterListDotNet();
            paramList.AddValue("NAME", this.name);
            paramList.AddValue("CHANNEL", color);
            paramList.AddValue("HI", hiTallyHex);
            // ADAPT_OTHERS is passed as TRUE on every increment.
            paramList.AddValue("ADAPT_OTHERS", "TRUE");

            UCPPProviderFactory.PanelInstance.CallFunctionId("PANEL.COLOR.INC", paramList);

        }
        
    }
    /// <summary>
    /// One channel (RR, GG or BB) of a panel colour's hi tally, 0-255. Setting it sends the colour
    /// with that channel changed, as PanelColor.SetRed, SetGreen and SetBlue do; the value the
    /// panel then reports raises PropertyChanged again.
    /// </summary>
    public class PanelColorChannel : INotifyPropertyChanged
    {
        private PanelColor color;
        private int offset;
        private Action<int> setChannel;
        private PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// Raised when the channel is set and when the panel reports its colour's hi tally. The
        /// hi tally is joined at the first listener, since the panel builds its colours before
        /// its state can be read.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Removing before adding keeps exactly one OnHiTallyChanged subscription however
                // many listeners join; removing a handler that is not attached does nothing.
                // Removing listeners never detaches it, and OnHiTallyChanged then simply finds no
                // handler.
                color.HiTally.PropertyChanged -= OnHiTallyChanged;
                color.HiTally.PropertyChanged += OnHiTallyChanged;
                propertyChanged += value;
            }
            remove
            {
                propertyChanged -= value;
            }
        }

        public PanelColorChannel(PanelColor color, int offset, Action<int> setChannel)
        {
            this.color = color;
            this.offset = offset;
            this.setChannel = setChannel;
        }

        public object Property
        {
            get
            {
                // With no hi tally yet, the channel reads as 0. Otherwise, for example, 0x1A2B3C
                // at offset 2 yields 2B, which is 43.
                object hi = color.HiTally.Property;
                if (hi == null)
                {
                    return 0;
                }
                return Convert.ToInt32(hi.ToString().Replace("0x", string.Empty).Substring(offset, 2), 16);
            }
            set
            {
                // Convert.ToInt32 accepts the numeric or string values a binding may supply. The
                // change event is raised straight away, before the panel reports the new hi tally,
                // so a reader at that moment still sees the old channel value.
                setChannel(Convert.ToInt32(value));
                OnHiTallyChanged(this, new PropertyChangedEventArgs("Property"));
            }
        }

        private void OnHiTallyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Copied to a local so that a listener removed on another thread between the check and
            // the call cannot make it null.
            PropertyChangedEventHandler handler = propertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs("Property"));
            }
        }
    }
}
