/*
 * Matte is a device whose settings are read from the device state it inherits, each one looked up
 * by a property ID on every access. Besides its own colour, wash and POU settings, it groups the
 * wipe texture settings in a nested class that reads from the State handed to it at construction.
 * Two observable collections hold child Matte objects, which are appended through AddMatteTrans
 * and AddColors.
 */
using SharedEnums;
using Devices.CplParameters;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Devices
{
    /// <summary>
    /// V 1.1.0.0
    /// Adicionado os ObservableCollection
    /// </summary>
    public class Matte : DeviceBase, INotifyPropertyChanged
    {

        /// <summary>
        /// Starts empty in the constructor and grows through AddMatteTrans; the getter returns the
        /// collection object itself, so subscribers see its CollectionChanged events.
        /// </summary>
        private ObservableCollection<Matte> wipegen;
        public ObservableCollection<Matte> WipeGen
        {
            get { return wipegen; }
        }

        /// <summary>
        /// Starts empty in the constructor and grows through AddColors, exposed the same way as
        /// WipeGen.
        /// </summary>
        private ObservableCollection<Matte> colorpartition;
        public ObservableCollection<Matte> ColorPartition
        {
            get { return colorpartition; }
        }

        /// <summary>
        /// Built once in the constructor and never replaced, since the property has no setter.
        /// </summary>
        private WipeTexture _wipetexture;
        public WipeTexture Texture
        {
            get { return _wipetexture; }
        }

        /// <summary>
        /// Each getter indexes the stored DeviceState by a wipe texture property ID on every call,
        /// so it returns the state's current entry rather than a cached value.
        /// </summary>
        public class WipeTexture{

            DeviceState _state;

            /// <summary>
            /// Internal, so only code in this assembly can create it; Matte passes its own State.
            /// </summary>
            internal WipeTexture(E_DID DID, DeviceState State) {
                            _state = State;
            }

            public IProperty Enable
            {
                get { return _state[E_PID.MatteWipeTextEnable]; }
            }

            public IProperty HStretch
            {
                get { return _state[E_PID.MatteWipeTextHStretch]; }
            }

            public IProperty VMode
            {
                get { return _state[E_PID.MatteWipeTextVMode]; }
            }

            public IProperty FilterMode
            {
                get { return _state[E_PID.MatteWipeTextFilterMode]; }
            }

            public IProperty LengthA
            {
                get { return _state[E_PID.MatteWipeTextLenA]; }
            }

            public IProperty LengthB
            {
                get { return _state[E_PID.MatteWipeTextLenB]; }
            }

            public IProperty Source
            {
                get { return _state[E_PID.MatteWipeTextSrc]; }
            }

            public IProperty MixRatio
            {
                get { return _state[E_PID.MatteWipeTextMixRatio]; }
            }


        }

        /// <summary>
        /// The base constructor runs before this body, so the State given to WipeTexture is
        /// whatever the base has set by then.
        /// </summary>
        public Matte(string Name, E_DID DID) : base(Name, DID)
        {
            _wipetexture = new WipeTexture(DID, this.State);
            wipegen = new ObservableCollection<Matte>();
            colorpartition = new ObservableCollection<Matte>();
        }


        /// <summary>
        /// Appends without checking for null or duplicates, and the collection raises
        /// CollectionChanged for each add.
        /// </summary>
        public void AddMatteTrans(Matte matte)
        {
            wipegen.Add(matte);
        }
        public void AddColors(Matte matte)
        {
            colorpartition.Add(matte);
        }


        /// <summary>
        /// Like the other properties below, this is a lookup into State by ID on each read, with no
        /// value held in Matte.
        /// </summary>
        public IProperty ColorHue                                     { get { return State[E_PID.MatteColorHue]; } }
        public IProperty ColorSaturation                              { get { return State[E_PID.MatteColorSaturation]; } }
        public IProperty ColorBrightness                              { get { return State[E_PID.MatteColorBrightness]; } }
        public IProperty ColorFillSource                              { get { return State[E_PID.MatteColorFillSrc]; } }

        public IProperty GenWashSource                                { get { return State[E_PID.MatteGenWashSrc]; } }
        public IProperty GenWashOn                                    { get { return State[E_PID.MatteGenWashOn]; } }

        /// <summary>
        /// These three read key colour packet IDs rather than Matte-prefixed ones.
        /// </summary>
        public IProperty POUClipSize                                  { get { return State[E_PID.KeyColorPacketPOUSetPacketClipSize]; } }
        public IProperty POUGainSoftness                              { get { return State[E_PID.KeyColorPacketPOUSetPacketGainSoft]; } }
        public IProperty POUBorderOffset                              { get { return State[E_PID.KeyColorPacketPOUSetPacketBorderOff]; } }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when a handler is attached; with no subscribers, the call does
        /// nothing.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
