/*
 * Builds a switcher transition-path device from child devices and combines their settings into its
 * own Type and Hold values. The constructor creates two Border, two MatteColor and two MatteWash
 * children, plus one TransRamp, each with a channel id derived from this device's DID. The Assign
 * methods then subscribe to the Type and Hold properties of the first entry of each collection and
 * of the TransRamp. Each change recomputes the combined value. The combined value is written only
 * when a mix-effect object is attached and its MEAvatar is 0 or 3. The nested classes expose
 * per-child properties and carry an IsChecked flag of their own.
 */
using LogNut;
using System;
using SharedEnums;
using System.ComponentModel;
using Devices.CplParameters;
using System.Collections.ObjectModel;


namespace Devices
{
    /// <summary>
    /// The combined Type and Hold are kept in _Type and _Hold and are only written by the Update
    /// methods. IsChecked is a local flag that is never sent to the child devices.
    /// </summary>
    public class METranPath : DeviceBase, INotifyPropertyChanged
    {

        /// <summary>
        /// After construction, each of these three collections holds two entries. Index 0 is the
        /// wipe 1 channel and index 1 is the wipe 2 channel. Only index 0 feeds the combined Type
        /// and Hold.
        /// </summary>
        protected ObservableCollection<Border> _borderPath;
        protected ObservableCollection<MatteColor> _matteColorPath;
        protected ObservableCollection<MatteWash> _matteWashPath;
        /// <summary>
        /// This is a single device rather than a collection, so it has no wipe 1 or wipe 2 pair.
        /// </summary>
        protected TransRamp _transRampPath;

        /// <summary>
        /// This stays null when the two-argument constructor is used. In that case both Update
        /// methods read tempMEType as -1 and leave _Type and _Hold unchanged.
        /// </summary>
        private MixEffectBase _me;
        protected DeviceProperty _Type = new DeviceProperty("Type", SuiteIDType.NONE);
        protected DeviceProperty _Hold = new DeviceProperty("Hold", SuiteIDType.NONE);
        protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.NONE);
        /// <summary>
        /// These cached references are set by the Assign methods. Before that they are null, so
        /// calling an Unassign method first would dereference null. They are kept so that Unassign
        /// detaches from the same objects that were subscribed.
        /// </summary>
        private DeviceProperty dpBorderPathType = null;
        private DeviceProperty dpMatteColorPathType = null;
        private DeviceProperty dpMatteWashPathType = null;
        private DeviceProperty dpTransRampPathType = null;
        private DeviceProperty dpBorderPathHold = null;
        private DeviceProperty dpMatteColorPathHold = null;
        private DeviceProperty dpMatteWashPathHold = null;
        private DeviceProperty dpTransRampPathHold = null;

        public ObservableCollection<Border> BorderPath { get { return _borderPath; } }
        public ObservableCollection<MatteColor> MatteColorPath { get { return _matteColorPath; } }
        public ObservableCollection<MatteWash> MatteWashPath { get { return _matteWashPath; } }
        public TransRamp TransRampPath { get { return _transRampPath; } }

        public IProperty Type { get { return _Type; } }
        public IProperty Hold { get { return _Hold; } }
        public IProperty IsChecked { get { return _IsChecked; } }

        /// <summary>
        /// This creates the device without a mix-effect object, so the combined Type and Hold are
        /// never updated.
        /// </summary>
        public METranPath(string Name, E_DID DID) : this(Name, DID, null) { }

        public METranPath(string Name, E_DID DID, MixEffectBase me) : base(Name, DID)
        {
            _borderPath = new ObservableCollection<Border>();
            _matteColorPath = new ObservableCollection<MatteColor>();
            _matteWashPath = new ObservableCollection<MatteWash>();

            // The create calls need Name and DID to be set already, which the base constructor
            // does before this body runs. They must also run after the collections above are
            // allocated, because they add to them.
            CreateBorder();
            CreateMatteColor();
            CreateMatteWash();
            CreateTransRamp();

            _IsChecked.ModifyProperty(false);

            if (me != null)
            {
                _me = me;
            }
        }

       
        /// <summary>
        /// Call this only after construction, because it indexes [0] of each collection. Each call
        /// adds another subscription, so calling it twice makes every change run
        /// UpdateMETranPathType twice.
        /// </summary>
        public void AssignTypePropertyChangedEventHandler()
        {
            // The casts with "as" give null if a child's Type is not a DeviceProperty. The
            // subscription below would then throw.
            dpBorderPathType = _borderPath[0].Type as DeviceProperty;
            dpMatteColorPathType = _matteColorPath[0].Type as DeviceProperty;
            dpMatteWashPathType = _matteWashPath[0].Type as DeviceProperty;
            dpTransRampPathType = _transRampPath.Type as DeviceProperty;

            dpBorderPathType.PropertyChanged += new PropertyChangedEventHandler(OnTypePathChanged);
            dpMatteColorPathType.PropertyChanged += new PropertyChangedEventHandler(OnTypePathChanged);
            dpMatteWashPathType.PropertyChanged += new PropertyChangedEventHandler(OnTypePathChanged);
            dpTransRampPathType.PropertyChanged += new PropertyChangedEventHandler(OnTypePathChanged);
        }

        /// <summary>
        /// This follows the same rules as AssignTypePropertyChangedEventHandler but for Hold: call
        /// it after construction and call it once per Unassign.
        /// </summary>
        public void AssignHoldPropertyChangedEventHandler()
        {
            dpBorderPathHold = _borderPath[0].Hold as DeviceProperty;
            dpMatteColorPathHold = _matteColorPath[0].Hold as DeviceProperty;
            dpMatteWashPathHold = _matteWashPath[0].Hold as DeviceProperty;
            dpTransRampPathHold = _transRampPath.Hold as DeviceProperty;

            dpBorderPathHold.PropertyChanged += new PropertyChangedEventHandler(OnHoldPathChanged);
            dpMatteColorPathHold.PropertyChanged += new PropertyChangedEventHandler(OnHoldPathChanged);
            dpMatteWashPathHold.PropertyChanged += new PropertyChangedEventHandler(OnHoldPathChanged);
            dpTransRampPathHold.PropertyChanged += new PropertyChangedEventHandler(OnHoldPathChanged);

        }

        /// <summary>
        /// Removing a newly created delegate still detaches the earlier subscription, because
        /// delegates compare equal when their target and method match. This must follow
        /// AssignTypePropertyChangedEventHandler, since the cached fields are null until then.
        /// </summary>
        public void UnassignTypePropertyChangedEventHandler()
        {
            dpBorderPathType.PropertyChanged -= new PropertyChangedEventHandler(OnTypePathChanged);
            dpMatteColorPathType.PropertyChanged -= new PropertyChangedEventHandler(OnTypePathChanged);
            dpMatteWashPathType.PropertyChanged -= new PropertyChangedEventHandler(OnTypePathChanged);
            dpTransRampPathType.PropertyChanged -= new PropertyChangedEventHandler(OnTypePathChanged);
        }

        public void UnassignHoldPropertyChangedEventHandler()
        {
            dpBorderPathHold.PropertyChanged -= new PropertyChangedEventHandler(OnHoldPathChanged);
            dpMatteColorPathHold.PropertyChanged -= new PropertyChangedEventHandler(OnHoldPathChanged);
            dpMatteWashPathHold.PropertyChanged -= new PropertyChangedEventHandler(OnHoldPathChanged);
            dpTransRampPathHold.PropertyChanged -= new PropertyChangedEventHandler(OnHoldPathChanged);
        }


        /// <summary>
        /// Every change to any of the four watched Type properties leads here. The sender and the
        /// property name are ignored, and the whole combined value is recomputed.
        /// </summary>
        private void OnTypePathChanged(object sender, PropertyChangedEventArgs e)
        {
            // Exceptions are logged instead of thrown, so a failed recompute cannot propagate back
            // to the code that changed the child property.
            try
            {
                UpdateMETranPathType();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// This mirrors OnTypePathChanged for the four watched Hold properties.
        /// </summary>
        private void OnHoldPathChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                UpdateMETranPathHold();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Each child Type is turned into a one-hot bit, and the four bits are ANDed together. A
        /// non-zero result is possible only when all four types are equal and within 1 to 4. For
        /// example, if all four are 3, each encodes to 0x4, the AND is 0x4, and it decodes back to
        /// 3. If Border is 2 and the others are 3, then 0x2 &amp; 0x4 = 0, which decodes to 0.
        /// </summary>
        public void UpdateMETranPathType()
        {
            int tempBorderPathType = EncodeBinary(Convert.ToInt32(_borderPath[0].Type.Property));
            int tempMatteColorPathType = EncodeBinary(Convert.ToInt32(_matteColorPath[0].Type.Property));
            int tempMatteWashPathType = EncodeBinary(Convert.ToInt32(_matteWashPath[0].Type.Property));
            int tempTransRampPathType = EncodeBinary(Convert.ToInt32(_transRampPath.Type.Property));
            // The value -1 stands for "no mix-effect object", and it fails the 0-or-3 check below.
            int tempMEType = -1;


            if (_me != null)
            {
                tempMEType = Convert.ToInt32(_me.MEAvatar.Property);
            }

            // For any other MEAvatar value the previous combined Type is kept as it is, rather
            // than being reset.
            if ((tempMEType == 0) || (tempMEType == 3))
            {
                int temp = tempBorderPathType & tempMatteColorPathType & tempMatteWashPathType & tempTransRampPathType;
                // DecodeBinary turns 0 or any mixed bit pattern into 0, so 0 means the four paths
                // disagree or one of them is outside 1 to 4.
                _Type.ModifyProperty(DecodeBinary(temp));
            }

        }

        /// <summary>
        /// The combined Hold becomes true only when the first Border, the first MatteColor, the
        /// first MatteWash and the TransRamp all report Hold true. It follows the same MEAvatar
        /// 0-or-3 condition as the Type update.
        /// </summary>
        public void UpdateMETranPathHold()
        {
            bool tempBorderPathHold = Convert.ToBoolean(_borderPath[0].Hold.Property);
            bool tempMatteColorPathHold = Convert.ToBoolean(_matteColorPath[0].Hold.Property);
            bool tempMatteWashPathHold = Convert.ToBoolean(_matteWashPath[0].Hold.Property);
            bool tempTransRampPathHold = Convert.ToBoolean(_transRampPath.Hold.Property);

            int tempMEType = -1;


            if (_me != null)
            {
                tempMEType = Convert.ToInt32(_me.MEAvatar.Property);
            }

            // If MEAvatar is not 0 or 3, _Hold keeps its last value.
            if ((tempMEType == 0) || (tempMEType == 3))
            {

                if (tempBorderPathHold && tempMatteColorPathHold && tempMatteWashPathHold && tempTransRampPathHold)
                {
                    _Hold.ModifyProperty(true);
                }
                else
                {
                    _Hold.ModifyProperty(false);
                }
            }

        }

        /// <summary>
        /// This maps types 1, 2, 3 and 4 to bits 0x1, 0x2, 0x4 and 0x8, and anything else to 0. A
        /// single unknown type therefore forces the AND in UpdateMETranPathType to 0.
        /// </summary>
        private int EncodeBinary(int type)
        {
            switch (type)
            {
                case 1:
                    return 0x0001;

                case 2:
                    return 0x0002;

                case 3:
                    return 0x0004;

                case 4:
                    return 0x0008;

                default:
                    return 0x0000;
            }
        }

        /// <summary>
        /// This is the inverse of EncodeBinary for single bits: 0x1 gives 1, 0x2 gives 2, 0x4 gives
        /// 3 and 0x8 gives 4. Zero, or any value with more than one bit set, gives 0.
        /// </summary>
        private int DecodeBinary(int type)
        {
            switch (type)
            {
                case 1:
                    return 0x0001;

                case 2:
                    return 0x0002;

                case 4:
                    return 0x0003;

                case 8:
                    return 0x0004;

                default:
                    return 0x0000;
            }
        }


        /// <summary>
        /// The two Border children get ids of BTW1_CC plus this DID. Wipe 2 adds a further 0x100.
        /// </summary>
        public void CreateBorder()
        {
            string tempName;

            long wipe1ChannelId = (long)MediaServerChannelController.E_CHANID.BTW1_CC + (int)DID;
            // Enum.Parse on a numeric string returns that number as an E_DID even if no member of
            // that value is defined. The sum therefore becomes the child's DID as it is.
            E_DID tmpDID = (E_DID)Enum.Parse(typeof(E_DID), wipe1ChannelId.ToString());

            long wipe2ChannelId = (long)MediaServerChannelController.E_CHANID.BTW1_CC + (int)DID + 0x100;
            E_DID tmpDID1 = (E_DID)Enum.Parse(typeof(E_DID), wipe2ChannelId.ToString());

            tempName = string.Format("{0}BorderTransWipe1", Name);
            _borderPath.Add(new Border(tempName, tmpDID));
            tempName = null;

            tempName = string.Format("{0}BorderTransWipe2", Name);
            _borderPath.Add(new Border(tempName, tmpDID1));
            tempName = null;

        }

        public void CreateMatteColor()
        {
            string tempName;
            // The MatteColor offsets differ from the Border ones. Wipe 1 adds 0x1000 to CLM1_CC
            // plus DID, and wipe 2 adds 0x100 + 0x1000 + 0x10000.
            long wipe1ChannelId = (long)MediaServerChannelController.E_CHANID.CLM1_CC + (int)DID + 0x1000;
            E_DID tmpDID = (E_DID)Enum.Parse(typeof(E_DID), wipe1ChannelId.ToString());

            long wipe2ChannelId = (long)MediaServerChannelController.E_CHANID.CLM1_CC + (int)DID + 0x100 + 0x1000 + 0x10000;
            E_DID tmpDID1 = (E_DID)Enum.Parse(typeof(E_DID), wipe2ChannelId.ToString());

            tempName = string.Format("{0}MatteColorTransWipe1", Name);
            _matteColorPath.Add(new MatteColor(tempName, tmpDID));
            tempName = null;

            tempName = string.Format("{0}MatteColorTransWipe2", Name);
            _matteColorPath.Add(new MatteColor(tempName, tmpDID1));
            tempName = null;
        }

        public void CreateMatteWash()
        {
            string tempName;

            // The MatteWash ids follow the Border scheme on the CLMP1_CC base: DID for wipe 1 and
            // DID + 0x100 for wipe 2. The names use the same "MatteColorTransWipe" pattern as the
            // MatteColor children.
            long wipe1ChannelId = (long)MediaServerChannelController.E_CHANID.CLMP1_CC + (int)DID;
            E_DID tmpDID = (E_DID)Enum.Parse(typeof(E_DID), wipe1ChannelId.ToString());

            long wipe2ChannelId = (long)MediaServerChannelController.E_CHANID.CLMP1_CC + (int)DID + 0x100;
            E_DID tmpDID1 = (E_DID)Enum.Parse(typeof(E_DID), wipe2ChannelId.ToString());

            tempName = string.Format("{0}MatteColorTransWipe1", Name);
            _matteWashPath.Add(new MatteWash(tempName, tmpDID));
            tempName = null;

            tempName = string.Format("{0}MatteColorTransWipe2", Name);
            _matteWashPath.Add(new MatteWash(tempName, tmpDID1));
            tempName = null;

        }

        public void CreateTransRamp()
        {
            string tempName;
            // There is only one TransRamp, at TXRM1_CC plus DID, with no wipe 2 counterpart.
            long channelId = (long)MediaServerChannelController.E_CHANID.TXRM1_CC + (int)DID;
            E_DID tmpDID = (E_DID)Enum.Parse(typeof(E_DID), channelId.ToString());

            tempName = string.Format("{0}TransRamp", Name);
            _transRampPath = new TransRamp(tempName, tmpDID);
            tempName = null;
        }



        /// <summary>
        /// This flips the local IsChecked flag and returns its new value. The children's own
        /// IsChecked flags are left untouched.
        /// </summary>
        public bool ChangeIsChecked()
        {
            if (Convert.ToBoolean(_IsChecked.Property) == true)
            {
                _IsChecked.ModifyProperty(false);
                return false;
            }
            else
            {
                _IsChecked.ModifyProperty(true);
                return true;
            }
        }

        /// <summary>
        /// This sets the flag directly, whatever its current value.
        /// </summary>
        public void SetIsChecked(bool isChecked)
        {
            _IsChecked.ModifyProperty(isChecked);
        }

        /// <summary>
        /// Border exposes its per-device parameters through its own State, keyed by E_PID. It also
        /// carries a local IsChecked flag that starts false and is toggled the same way as the
        /// parent's.
        /// </summary>
        public class Border : DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.NONE);

            public Border(string Name, E_DID DID) : base(Name, DID) { _IsChecked.ModifyProperty(false); }

            /// <summary>
            /// The Type and Hold getters here are what the parent's Assign methods subscribe to and
            /// what its Update methods read.
            /// </summary>
            public IProperty Type { get { return this.State[E_PID.METranPath_BorderType]; } }
            public IProperty Tension { get { return this.State[E_PID.METranPath_BorderTension]; } }
            public IProperty Continuity { get { return this.State[E_PID.METranPath_BorderContinuity]; } }
            public IProperty Bias { get { return this.State[E_PID.METranPath_BorderBias]; } }
            public IProperty Hold { get { return this.State[E_PID.METranPath_BorderHold]; } }
            public IProperty IsChecked { get { return _IsChecked; } }

            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property) == true)
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            public void SetIsChecked(bool isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }
        }


        /// <summary>
        /// MatteColor is the same shape as Border. Its Type and Hold are read by the parent through
        /// index 0 of MatteColorPath.
        /// </summary>
        public class MatteColor : DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.NONE);

            public MatteColor(string Name, E_DID DID) : base(Name, DID) { _IsChecked.ModifyProperty(false); }

            /// <summary>
            /// These keys are the same METranPath_Border E_PID keys that Border uses. Each instance
            /// reads them from its own State, built with its own DID.
            /// </summary>
            public IProperty Type { get { return this.State[E_PID.METranPath_BorderType]; } }
            public IProperty Tension { get { return this.State[E_PID.METranPath_BorderTension]; } }
            public IProperty Continuity { get { return this.State[E_PID.METranPath_BorderContinuity]; } }
            public IProperty Bias { get { return this.State[E_PID.METranPath_BorderBias]; } }
            public IProperty Hold { get { return this.State[E_PID.METranPath_BorderHold]; } }
            public IProperty IsChecked { get { return _IsChecked; } }

            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property) == true)
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            public void SetIsChecked(bool isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }
        }

        /// <summary>
        /// MatteWash has the same layout as Border and reads the same E_PID keys from its own
        /// State. The parent watches only index 0 of MatteWashPath.
        /// </summary>
        public class MatteWash : DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.NONE);

            public MatteWash(string Name, E_DID DID) : base(Name, DID) { _IsChecked.ModifyProperty(false); }

            public IProperty Type { get { return this.State[E_PID.METranPath_BorderType]; } }
            public IProperty Tension { get { return this.State[E_PID.METranPath_BorderTension]; } }
            public IProperty Continuity { get { return this.State[E_PID.METranPath_BorderContinuity]; } }
            public IProperty Bias { get { return this.State[E_PID.METranPath_BorderBias]; } }
            public IProperty Hold { get { return this.State[E_PID.METranPath_BorderHold]; } }
            public IProperty IsChecked { get { return _IsChecked; } }

            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property) == true)
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            public void SetIsChecked(bool isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }
        }

        /// <summary>
        /// TransRamp has the same layout as Border and reads the same E_PID keys. The parent holds
        /// only one of it and watches it directly rather than through a collection.
        /// </summary>
        public class TransRamp : DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.NONE);

            public TransRamp(string Name, E_DID DID) : base(Name, DID) { _IsChecked.ModifyProperty(false); }

            public IProperty Type { get { return this.State[E_PID.METranPath_BorderType]; } }
            public IProperty Tension { get { return this.State[E_PID.METranPath_BorderTension]; } }
            public IProperty Continuity { get { return this.State[E_PID.METranPath_BorderContinuity]; } }
            public IProperty Bias { get { return this.State[E_PID.METranPath_BorderBias]; } }
            public IProperty Hold { get { return this.State[E_PID.METranPath_BorderHold]; } }
            public IProperty IsChecked { get { return _IsChecked; } }

            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property) == true)
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            public void SetIsChecked(bool isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }
        }

        /// <summary>
        /// This is the INotifyPropertyChanged event declared by this class. The combined Type and
        /// Hold changes are raised through DeviceProperty itself, not through this event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means that a subscriber removing itself
            // between the null check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }

}
