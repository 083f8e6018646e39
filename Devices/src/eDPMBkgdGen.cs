/*
 * Models a background generator with two color paths and two wash paths, each a child device whose
 * DID is derived from this one's. It combines the children into local Type and Hold summaries. The
 * constructor fills both collections and clears IsChecked. Once the Assign methods subscribe to
 * the first color child and the first wash child, any change to their Type or Hold recomputes the
 * summary. Type keeps a value only when both children agree, and Hold is true only when both hold.
 * The Unassign methods detach those same handlers.
 */
using System;
using SharedEnums;
using System.ComponentModel;
using System.Collections.ObjectModel;

using Devices.CplParameters;
using LogNut;

namespace Devices
{
    public class eDPMBkgdGen : DeviceBase, IStatefulDevice
    {
        /// <summary>
        /// These are local properties that are not keyed in State. TypeSet and HoldSet expose the
        /// combined summaries, while Type and Hold read this device's own State.
        /// </summary>
        protected Devices.CplParameters.DeviceProperty _Type = new DeviceProperty("Type", SharedEnums.SuiteIDType.SUITE_NONE);
        protected Devices.CplParameters.DeviceProperty _Hold = new DeviceProperty("Hold", SharedEnums.SuiteIDType.SUITE_NONE);
        protected Devices.CplParameters.DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SharedEnums.SuiteIDType.SUITE_NONE);


        protected ObservableCollection<BkgdColor> _bkgdColorPath;
        protected ObservableCollection<BkgdWash> _bkgdWashPath;
        public ObservableCollection<BkgdColor> BkgdColorPath { get { return _bkgdColorPath; } }
        public ObservableCollection<BkgdWash> BkgdWashPath { get { return _bkgdWashPath; } }

        /// <summary>
        /// These are cached so the Unassign methods remove handlers from the same property objects.
        /// They stay null until the matching Assign method runs.
        /// </summary>
        private Devices.CplParameters.DeviceProperty dpBkgdColorPathType;
        private Devices.CplParameters.DeviceProperty dpBkgdWashPathType;
        private Devices.CplParameters.DeviceProperty dpBkgdColorPathHold;
        private Devices.CplParameters.DeviceProperty dpBkgdWashPathHold;

        public eDPMBkgdGen(string Name, E_DID DID)
            : base(Name, DID, true)
        {
            try
            {
                _bkgdColorPath = new ObservableCollection<BkgdColor>();
                _bkgdWashPath = new ObservableCollection<BkgdWash>();
                CreateBkgdColor();
                CreateBkgdWash();
                // IsChecked starts false. It is a local flag and is never written to State.
                _IsChecked.ModifyProperty(false);
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        public IProperty Type { get { return State[E_PID.PID_TYPE]; } }
        public IProperty Hold { get { return State[E_PID.PID_HOLD]; } }
        public IProperty TypeSet { get { return _Type; } }
        public IProperty HoldSet { get { return _Hold; } }

        public IProperty IsChecked { get { return _IsChecked; } }


        /// <summary>
        /// Only index 0 of each collection is watched, so the second color and wash paths never
        /// drive the summary. Both collections must already be filled, which the constructor does.
        /// </summary>
        public void AssignTypePropertyChangedEventHandler()
        {
            dpBkgdColorPathType = _bkgdColorPath[0].Type as DeviceProperty;
            dpBkgdWashPathType = _bkgdWashPath[0].Type as DeviceProperty;
            dpBkgdColorPathType.PropertyChanged += OnTypePathChanged;
            dpBkgdWashPathType.PropertyChanged += OnTypePathChanged;
        }
        public void AssignHoldPropertyChangedEventHandler()
        {
            dpBkgdColorPathHold = _bkgdColorPath[0].Hold as DeviceProperty;
            dpBkgdWashPathHold = _bkgdWashPath[0].Hold as DeviceProperty;
            dpBkgdColorPathHold.PropertyChanged += OnHoldPathChanged;
            dpBkgdWashPathHold.PropertyChanged += OnHoldPathChanged;
        }
        /// <summary>
        /// This must follow AssignTypePropertyChangedEventHandler, because before that the cached
        /// fields are null.
        /// </summary>
        public void UnassignTypePropertyChangedEventHandler()
        {
            dpBkgdColorPathType.PropertyChanged -= OnTypePathChanged;
            dpBkgdWashPathType.PropertyChanged -= OnTypePathChanged;
        }
        public void UnassignHoldPropertyChangedEventHandler()
        {
            dpBkgdColorPathHold.PropertyChanged -= OnHoldPathChanged;
            dpBkgdWashPathHold.PropertyChanged -= OnHoldPathChanged;
        }

        /// <summary>
        /// Exceptions raised during recomputation are logged and do not propagate into the
        /// property's change notification.
        /// </summary>
        private void OnTypePathChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                UpdatePathType();
            }
            catch (Exception e_)
            {
                LogNut.LogManager.LogException(e_);
            }
        }
        private void OnHoldPathChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                UpdatePathHold();
            }
            catch (Exception e_)
            {
                LogNut.LogManager.LogException(e_);
            }
        }

        /// <summary>
        /// Each child's type is encoded as a single bit and the two bits are ANDed, so equal types
        /// keep their bit and decode back, while any mismatch gives 0. Example: color 3 and wash 3
        /// both encode to 4, 4 &amp; 4 = 4, which decodes to 3. Color 2 and wash 3 encode to 2 and
        /// 4, and 2 &amp; 4 = 0, which decodes to 0.
        /// </summary>
        public void UpdatePathType()
        {
            int colorType = EncodeBinary(Convert.ToInt32(_bkgdColorPath[0].Type.Property));
            int washType = EncodeBinary(Convert.ToInt32(_bkgdWashPath[0].Type.Property));
            int typeValue = colorType & washType;
            _Type.ModifyProperty(DecodeBinary(typeValue));
        }

        /// <summary>
        /// The result is true only when both first paths hold. A null Property converts to false,
        /// which makes the result false.
        /// </summary>
        public void UpdatePathHold()
        {
            bool colorHold = Convert.ToBoolean(_bkgdColorPath[0].Hold.Property);
            bool washHold = Convert.ToBoolean(_bkgdWashPath[0].Hold.Property);
            if (colorHold & washHold)
            {
                _Hold.ModifyProperty(true);
            }
            else
            {
                _Hold.ModifyProperty(false);
            }
        }

        /// <summary>
        /// Types 1–4 map to bits 1, 2, 4 and 8, so that a bitwise AND works as an equality test.
        /// Any other type maps to 0 and forces the combined result to 0.
        /// </summary>
        private int EncodeBinary(int type)
        {
            switch (type)
            {
                case 1:
                    return 1;
                case 2:
                    return 2;
                case 3:
                    return 4;
                case 4:
                    return 8;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// This reverses EncodeBinary for single-bit values. An input of 0, or any value that is
        /// not one of the four bits, returns 0.
        /// </summary>
        private int DecodeBinary(int type)
        {
            switch (type)
            {
                case 1:
                    return 1;
                case 2:
                    return 2;
                case 4:
                    return 3;
                case 8:
                    return 4;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Both child DIDs add the low four bits of this device's DID to the color type and matrix
        /// 0 offsets. Enum.Parse on the numeric string turns the sum back into an E_DID.
        /// </summary>
        public void CreateBkgdColor()
        {
            String name;
            // Masking with 15 keeps only the lowest hex digit of the DID. For example, a DID whose
            // last digit is 3 gives 3.
            Int64 HDeviceType = (Int64)DID & (Int64)15;

            //eDPMBkgd1Col1
            Int64 idx1 = (Int64)E_DeviceType.DT_BKGD_COLOR + HDeviceType + (Int64)E_DeviceMatrix.DM_MATRIX_0;

            E_DID DID1 = (E_DID)Enum.Parse(typeof(E_DID), idx1.ToString());

            //eDPMBkgd1Col2
            Int64 idx2 = (Int64)E_DeviceType.DT_BKGD_COLOR + HDeviceType + (Int64)E_DeviceInstance.DIN_1 + (Int64)E_DeviceMatrix.DM_MATRIX_0 + (Int64)E_DeviceType.DT_CHANNEL;
            // The second color path adds instance 1 and the channel offset on top of the first
            // path's sum.
            E_DID DID2 = (E_DID)Enum.Parse(typeof(E_DID), idx2.ToString());

            name = String.Format("{0}BkgdColor1", Name);
            _bkgdColorPath.Add(new BkgdColor(name, DID1));
            name = null;
            name = String.Format("{0}BkgdColor2", Name);
            _bkgdColorPath.Add(new BkgdColor(name, DID2));
            name = null;
        }
        /// <summary>
        /// The wash paths are built like the color paths, but without the matrix offset.
        /// </summary>
        public void CreateBkgdWash()
        {
            String name;
            Int64 HDeviceType = (Int64)DID & (Int64)15;

            Int64 idx1 = (Int64)E_DeviceType.DT_BKGD_WASH + HDeviceType;
            E_DID DID1 = (E_DID)Enum.Parse(typeof(E_DID), idx1.ToString());

            Int64 idx2 = (Int64)E_DeviceType.DT_BKGD_WASH + HDeviceType + (Int64)E_DeviceInstance.DIN_1 + (Int64)E_DeviceType.DT_CHANNEL;
            E_DID DID2 = (E_DID)Enum.Parse(typeof(E_DID), idx2.ToString());

            name = String.Format("{0}BkgdWash1", Name);
            _bkgdWashPath.Add(new BkgdWash(name, DID1));
            name = String.Format("{0}BkgdWash2", Name);
            _bkgdWashPath.Add(new BkgdWash(name, DID2));
        }

        /// <summary>
        /// Toggles IsChecked and returns the new value. A current value that is false or null
        /// becomes true.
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

        public void SetIsChecked(bool isChecked)
        {
            _IsChecked.ModifyProperty(isChecked);
        }
        /// <summary>
        /// Child device for one background color path. The parent reads its Type and Hold to build
        /// the summaries, and it keeps its own local IsChecked flag that starts false.
        /// </summary>
        public class BkgdColor : Devices.CplParameters.DeviceBase
        {
            protected Devices.CplParameters.DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SharedEnums.SuiteIDType.SUITE_NONE);
            public BkgdColor(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }

            public IProperty Type
            {
                get { return State[E_PID.PID_TYPE]; }
            }
            public IProperty Tension
            {
                get { return State[E_PID.PID_TENSION]; }
            }
            public IProperty Continuity
            {
                get { return State[E_PID.PID_CONTINUITY]; }
            }
            public IProperty Bias
            {
                get { return State[E_PID.PID_BIAS]; }
            }
            public IProperty Hold
            {
                get { return State[E_PID.PID_HOLD]; }
            }
            public IProperty IsChecked { get { return _IsChecked; } }


            /// <summary>
            /// Same toggle as the parent's: this returns the new state, and a null or false value
            /// becomes true.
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

            public void SetIsChecked(bool isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }
        }
        /// <summary>
        /// Has the same shape as BkgdColor but serves a wash path. Its Type and Hold feed the
        /// parent's summaries in the same way.
        /// </summary>
        public class BkgdWash : Devices.CplParameters.DeviceBase
        {
            protected Devices.CplParameters.DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SharedEnums.SuiteIDType.SUITE_NONE);
            public BkgdWash(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }

            public IProperty Type
            {
                get { return State[E_PID.PID_TYPE]; }
            }
            public IProperty Tension
            {
                get { return State[E_PID.PID_TENSION]; }
            }
            public IProperty Continuity
            {
                get { return State[E_PID.PID_CONTINUITY]; }
            }
            public IProperty Bias
            {
                get { return State[E_PID.PID_BIAS]; }
            }
            public IProperty Hold
            {
                get { return State[E_PID.PID_HOLD]; }
            }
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
    }
}
