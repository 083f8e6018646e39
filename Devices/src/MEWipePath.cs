/*
 * Models a wipe path made of five sub-devices and derives two summary values from them. The
 * constructor creates the five parts from the parent's name and DID, with each part's DID stepping
 * up by 256. A caller then runs the Assign methods, so that any change to a part's Type or Hold
 * reruns UpdateMEWipePathType or UpdateMEWipePathHold. Type becomes the type all five parts share,
 * or 0 when they differ, and Hold becomes true only when the path is checked and all five parts
 * hold. The Unassign methods undo those subscriptions through the references the Assign methods
 * saved.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using LogNut;
using SharedEnums;
using Devices.CplParameters;

namespace Devices
{
    public class MEWipePath : DeviceBase, INotifyPropertyChanged
    {

        /// <summary>
        /// Set by the Create methods. If a Create method runs again, the part is replaced, but
        /// handlers subscribed earlier stay on the old part's properties.
        /// </summary>
        protected AspectOrRotate _aspectOrRotatePath;
        protected Pos _posPath;
        protected Mod _modPath;
        protected Splits _splitsPath;
        protected PatMix _patMixPath;

        /// <summary>
        /// Saved references to each part's Type property, so the Unassign method removes the
        /// handler from the same objects it was added to; they stay null until
        /// AssignTypePropertyChangedEventHandler runs.
        /// </summary>
        DeviceProperty dpAspectOrRotatePathType;
        DeviceProperty dpPosPathType;
        DeviceProperty dpModPathType;
        DeviceProperty dpSplitsPathType;
        DeviceProperty dpPatMixPathType;

        /// <summary>
        /// Same role as the Type references above, for each part's Hold property.
        /// </summary>
        DeviceProperty dpAspectOrRotatePathHold;
        DeviceProperty dpPosPathHold;
        DeviceProperty dpModPathHold;
        DeviceProperty dpSplitsPathHold;
        DeviceProperty dpPatMixPathHold;

        /// <summary>
        /// Exposed without setters; a change to a part's Type or Hold reaches the path's _Type and
        /// _Hold only after the Assign methods have subscribed the handlers.
        /// </summary>
        public AspectOrRotate AspectOrRotatePath { get { return _aspectOrRotatePath; } }
        public Pos PosPath { get { return _posPath; } }
        public Mod ModPath { get { return _modPath; } }
        public Splits SplitsPath { get { return _splitsPath; } }
        public PatMix PatMixPath { get { return _patMixPath; } }

        /// <summary>
        /// Path-level values held in this class rather than read from State: _Type and _Hold are
        /// written by the update methods, and _IsChecked gates UpdateMEWipePathHold.
        /// </summary>
        protected DeviceProperty _Type = new DeviceProperty("Type", (SuiteIDType)(-1));
        protected DeviceProperty _Hold = new DeviceProperty("Hold", (SuiteIDType)(-1));
        protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (SuiteIDType)(-1));

        /// <summary>
        /// After an update, Type holds a value from 0 to 4, and Hold holds the AND of the five
        /// parts' holds.
        /// </summary>
        public IProperty Type { get { return _Type; } }
        public IProperty Hold { get { return _Hold; } }
        public IProperty IsChecked { get { return _IsChecked; } }

        //------------------------------------------------------
        public MEWipePath(string Name, E_DID DID)
            : base(Name, DID)
        {
            // The parts must exist before any Assign or Update call, since those methods
            // dereference all five without null checks.
            CreateAspectOrRotate();
            CreatePos();
            CreateMod();
            CreateSplits();
            CreatePatMix();
            // IsChecked starts false, so Hold is not recomputed until a caller checks the path.
            _IsChecked.ModifyProperty(false);
        }

        //------------------------------------------------------
        public void AssignTypePropertyChangedEventHandler()
        {
            //Get each _Type DeviceProperty (dp) for the Wipe Path
            dpAspectOrRotatePathType = _aspectOrRotatePath.Type as DeviceProperty;
            // The as cast yields null for a property that is not a DeviceProperty, and the +=
            // below would then throw NullReferenceException. Each call adds one more subscription,
            // so a second call makes every change run the update twice.
            dpPosPathType = _posPath.Type as DeviceProperty;
            dpModPathType = _modPath.Type as DeviceProperty;
            dpSplitsPathType = _splitsPath.Type as DeviceProperty;
            dpPatMixPathType = _patMixPath.Type as DeviceProperty;

            //Assign EventHandler to each _Type DeviceProperty
            dpAspectOrRotatePathType.PropertyChanged += OnTypePathChanged;
            dpPosPathType.PropertyChanged += OnTypePathChanged;
            dpModPathType.PropertyChanged += OnTypePathChanged;
            dpSplitsPathType.PropertyChanged += OnTypePathChanged;
            dpPatMixPathType.PropertyChanged += OnTypePathChanged;
        }
        //------------------------------------------------------
        public void AssignHoldPropertyChangedEventHandler()
        {
            //Get each _Hold DeviceProperty (dp) for the Wipe Path
            dpAspectOrRotatePathHold = _aspectOrRotatePath.Hold as DeviceProperty;
            // Same pattern as the Type method, with the same precondition that all five parts
            // already exist.
            dpPosPathHold = _posPath.Hold as DeviceProperty;
            dpModPathHold = _modPath.Hold as DeviceProperty;
            dpSplitsPathHold = _splitsPath.Hold as DeviceProperty;
            dpPatMixPathHold = _patMixPath.Hold as DeviceProperty;

            //Assign EventHandler to each _Hold DeviceProperty
            dpAspectOrRotatePathHold.PropertyChanged += OnHoldPathChanged;
            dpPosPathHold.PropertyChanged += OnHoldPathChanged;
            dpModPathHold.PropertyChanged += OnHoldPathChanged;
            dpSplitsPathHold.PropertyChanged += OnHoldPathChanged;
            dpPatMixPathHold.PropertyChanged += OnHoldPathChanged;
        }

        //------------------------------------------------------
        public void UnassignTypePropertyChangedEventHandler()
        {
            // The null checks allow this to run before the Assign method ever has; removing a
            // handler that was never added leaves the event unchanged.
            if (dpAspectOrRotatePathType != null) { dpAspectOrRotatePathType.PropertyChanged -= OnTypePathChanged; }
            if (dpPosPathType != null) { dpPosPathType.PropertyChanged -= OnTypePathChanged; }
            if (dpModPathType != null) { dpModPathType.PropertyChanged -= OnTypePathChanged; }
            if (dpSplitsPathType != null) { dpSplitsPathType.PropertyChanged -= OnTypePathChanged; }
            if (dpPatMixPathType != null) { dpPatMixPathType.PropertyChanged -= OnTypePathChanged; }
        }
        //------------------------------------------------------
        public void UnassignHoldPropertyChangedEventHandler()
        {
            // Same guards as for Type, applied to the saved Hold references.
            if (dpAspectOrRotatePathHold != null) { dpAspectOrRotatePathHold.PropertyChanged -= OnHoldPathChanged; }
            if (dpPosPathHold != null) { dpPosPathHold.PropertyChanged -= OnHoldPathChanged; }
            if (dpModPathHold != null) { dpModPathHold.PropertyChanged -= OnHoldPathChanged; }
            if (dpSplitsPathHold != null) { dpSplitsPathHold.PropertyChanged -= OnHoldPathChanged; }
            if (dpPatMixPathHold != null) { dpPatMixPathHold.PropertyChanged -= OnHoldPathChanged; }
        }
        //---------------------------------------------------------
        private void OnTypePathChanged(object sender, PropertyChangedEventArgs e)
        {
            // Exceptions from the recalculation, such as a Type value Convert.ToInt32 cannot
            // convert, are logged and swallowed. They therefore never reach the code that raised
            // the property change.
            try
            {
                UpdateMEWipePathType();
            }
            catch(Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        //---------------------------------------------------------
        private void OnHoldPathChanged(object sender, PropertyChangedEventArgs e)
        {
            // Same logging as for Type; on an exception _Hold keeps its previous value.
            try
            {
                UpdateMEWipePathHold();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        //---------------------------------------------------------
        public void UpdateMEWipePathType()
        {
            //Encode each _Type value from the components of the Wipe Path
            int aspectOrRotate_Type = EncodeBinary(Convert.ToInt32(_aspectOrRotatePath.Type.Property));
            // Each type becomes a one-hot bit, so the AND keeps a bit only if all five parts share
            // a type. Types 3,3,3,3,3 give 4&4&4&4&4 = 4, which decodes back to 3, while 3,3,2,3,3
            // give 4&2 = 0 and the path type becomes 0. Any type outside 1 to 4 encodes to 0 and
            // forces the result to 0.
            int pos_Type = EncodeBinary(Convert.ToInt32(_posPath.Type.Property));
            int mod_Type = EncodeBinary(Convert.ToInt32(_modPath.Type.Property));
            int splits_Type = EncodeBinary(Convert.ToInt32(_splitsPath.Type.Property));
            int patMix_Type = EncodeBinary(Convert.ToInt32(_patMixPath.Type.Property));

            //Use bitwise & operator to get the cumulative type of the encoded Wipe Path
            int encoded_Type = (aspectOrRotate_Type) & (pos_Type) & (mod_Type) & (splits_Type) & (patMix_Type);

            //Decode the _Type value of the Wipe Path from bitwise & operation above
            _Type.ModifyProperty(DecodeBinary(encoded_Type));

        }
        //---------------------------------------------------------
        public void UpdateMEWipePathHold()
        {
            // When the path is unchecked, the method returns without reading the parts or touching
            // _Hold, so _Hold keeps whatever value it had.
            if (Convert.ToBoolean(_IsChecked.Property))
            {
                //Get each _Hold value from the components of the Wipe Path
                bool aspectOrRotate_Hold = Convert.ToBoolean(_aspectOrRotatePath.Hold.Property);
                bool pos_Hold = Convert.ToBoolean(_posPath.Hold.Property);
                bool mod_Hold = Convert.ToBoolean(_modPath.Hold.Property);
                bool splits_Hold = Convert.ToBoolean(_splitsPath.Hold.Property);
                bool patMix_Hold = Convert.ToBoolean(_patMixPath.Hold.Property);

                // All-or-nothing summary: one part without hold, meaning any value
                // Convert.ToBoolean reads as false, makes the path false.
                if (aspectOrRotate_Hold && pos_Hold && mod_Hold && splits_Hold && patMix_Hold)
                {
                    _Hold.ModifyProperty(true);
                }
                else
                {
                    _Hold.ModifyProperty(false);
                }
            }

            return;
        }

        //---------------------------------------------------------
        private int EncodeBinary(int type)
        {
            // Maps types 1 to 4 onto the distinct single bits 1, 2, 4 and 8, so that a bitwise AND
            // works as an equality test across parts; every other value, including 0, maps to 0.
            switch (type)
            {
                case 1: return 1;
                case 2: return 2;
                case 3: return 4;
                case 4: return 8;
                default: return 0;
            }
        }
        //---------------------------------------------------------
        private int DecodeBinary(int type)
        {
            // Inverse of EncodeBinary for single bits. An AND of one-hot values is either 0 or one
            // bit, and 0 or any multi-bit value decodes to 0.
            switch (type)
            {
                case 1: return 1;
                case 2: return 2;
                case 4: return 3;
                case 8: return 4;
                default: return 0;
            }
        }

        //----------------------------------------------------------
        public void CreateAspectOrRotate()
        {
            string strPathName;
            // DID is taken as its integer value and parsed back into E_DID; Enum.Parse accepts a
            // numeric string even when no named member has that value. This part keeps the
            // parent's DID unchanged, while the other four add 256, 512, 768 and 1024.
            long newDID = (int)(DID);
            E_DID aorDID = (E_DID)Enum.Parse(typeof(E_DID), newDID.ToString());

            // With Name X, this part is named XAspectOrRotate; the other parts append Pos, Mod,
            // Splits and PatMix in the same way.
            strPathName = string.Format("{0}AspectOrRotate", Name);

            _aspectOrRotatePath = new AspectOrRotate(strPathName, aorDID);

            strPathName = null;
        }

        //---------------------------------------------------------
        public void CreatePos()
        {
            string strPathName;
            // Example: for a parent DID whose value is 4096, the Pos part gets 4352.
            long newDID = (int)(DID) + 256;
            E_DID posDID = (E_DID)Enum.Parse(typeof(E_DID), newDID.ToString());

            strPathName = string.Format("{0}Pos", Name);

            _posPath = new Pos(strPathName, posDID);

            strPathName = null;
        }

        //---------------------------------------------------------
        public void CreateMod()
        {
            string strPathName;
            // Offset 512, so the same 4096 gives 4608.
            long newDID = (int)(DID) + 512;
            E_DID modDID = (E_DID)Enum.Parse(typeof(E_DID), newDID.ToString());

            strPathName = string.Format("{0}Mod", Name);

            _modPath = new Mod(strPathName, modDID);

            strPathName = null;
        }
        //---------------------------------------------------------
        public void CreateSplits()
        {
            string strPathName;
            // Offset 768, so the same 4096 gives 4864.
            long newDID = (int)(DID) + 768;
            E_DID spltDID = (E_DID)Enum.Parse(typeof(E_DID), newDID.ToString());

            strPathName = string.Format("{0}Splits", Name);

            _splitsPath = new Splits(strPathName, spltDID);

            strPathName = null;
        }
        //---------------------------------------------------------
        public void CreatePatMix()
        {
            string strPathName;
            // Offset 1024, so the same 4096 gives 5120.
            long newDID = (int)(DID) + 1024;
            E_DID patDID = (E_DID)Enum.Parse(typeof(E_DID), newDID.ToString());

            strPathName = string.Format("{0}PatMix", Name);

            _patMixPath = new PatMix(strPathName, patDID);

            strPathName = null;
        }
        //-------------------------------------------------------------
        public bool ChangeIsChecked()
        {
            // Toggles IsChecked and returns the new state. It does not rerun UpdateMEWipePathHold,
            // so _Hold catches up only on a part's next Hold change or a direct call.
            if (Convert.ToBoolean(_IsChecked.Property))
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
        //-------------------------------------------------------------
        public void SetIsChecked(bool isChecked)
        {
            // Like ChangeIsChecked, this sets the flag without recomputing _Hold.
            _IsChecked.ModifyProperty(isChecked);
        }

        //---------------------------------------------------------
        //  INotifyPropertyChanged Implementation
        //---------------------------------------------------------
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        //---------------------------------------------------------
        //  Aspect or Rotate Class
        //---------------------------------------------------------
        public class AspectOrRotate : DeviceBase
        {
            /// <summary>
            /// Each part keeps its own IsChecked, separate from the path's flag, and it starts
            /// false.
            /// </summary>
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (SuiteIDType)(-1));

            /// <summary>
            /// These values come from this part's State by parameter ID, with Hold reading the
            /// MEWIPE_PATH_INTERUP_LEVEL entry; Type and Hold are the values the outer class
            /// combines.
            /// </summary>
            public IProperty Type { get { return State[E_PID.MEWIPE_PATH_TYPE]; } }
            public IProperty Tension { get { return State[E_PID.MEWIPE_PATH_TENSION]; } }
            public IProperty Continuity { get { return State[E_PID.MEWIPE_PATH_CONTINUITY]; } }
            public IProperty Bias { get { return State[E_PID.MEWIPE_PATH_BIAS]; } }
            public IProperty Hold { get { return State[E_PID.MEWIPE_PATH_INTERUP_LEVEL]; } }
            public IProperty IsChecked { get { return _IsChecked; } }

            public AspectOrRotate(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }

            /// <summary>
            /// Toggles this part's flag and returns the new value; the path's own IsChecked is left
            /// unchanged.
            /// </summary>
            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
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

        //---------------------------------------------------------
        //  Position Class
        //---------------------------------------------------------
        public class Pos : DeviceBase
        {
            /// <summary>
            /// Same layout as AspectOrRotate; only the name and the DID that CreatePos supplies
            /// differ.
            /// </summary>
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (SuiteIDType)(-1));

            public IProperty Type { get { return State[E_PID.MEWIPE_PATH_TYPE]; } }
            public IProperty Tension { get { return State[E_PID.MEWIPE_PATH_TENSION]; } }
            public IProperty Continuity { get { return State[E_PID.MEWIPE_PATH_CONTINUITY]; } }
            public IProperty Bias { get { return State[E_PID.MEWIPE_PATH_BIAS]; } }
            public IProperty Hold { get { return State[E_PID.MEWIPE_PATH_INTERUP_LEVEL]; } }
            public IProperty IsChecked { get { return _IsChecked; } }

            public Pos(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }

            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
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
        //---------------------------------------------------------
        //  Mod Class
        //---------------------------------------------------------
        public class Mod : DeviceBase
        {
            /// <summary>
            /// Same layout as AspectOrRotate, with the name and the DID from CreateMod.
            /// </summary>
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (SuiteIDType)(-1));

            public IProperty Type { get { return State[E_PID.MEWIPE_PATH_TYPE]; } }
            public IProperty Tension { get { return State[E_PID.MEWIPE_PATH_TENSION]; } }
            public IProperty Continuity { get { return State[E_PID.MEWIPE_PATH_CONTINUITY]; } }
            public IProperty Bias { get { return State[E_PID.MEWIPE_PATH_BIAS]; } }
            public IProperty Hold { get { return State[E_PID.MEWIPE_PATH_INTERUP_LEVEL]; } }
            public IProperty IsChecked { get { return _IsChecked; } }

            public Mod(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }

            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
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
        //---------------------------------------------------------
        //  Splits Class
        //---------------------------------------------------------
        public class Splits : DeviceBase
        {
            /// <summary>
            /// Same layout as AspectOrRotate, with the name and the DID from CreateSplits.
            /// </summary>
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (SuiteIDType)(-1));

            public IProperty Type { get { return State[E_PID.MEWIPE_PATH_TYPE]; } }
            public IProperty Tension { get { return State[E_PID.MEWIPE_PATH_TENSION]; } }
            public IProperty Continuity { get { return State[E_PID.MEWIPE_PATH_CONTINUITY]; } }
            public IProperty Bias { get { return State[E_PID.MEWIPE_PATH_BIAS]; } }
            public IProperty Hold { get { return State[E_PID.MEWIPE_PATH_INTERUP_LEVEL]; } }
            public IProperty IsChecked { get { return _IsChecked; } }

            public Splits(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }

            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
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
        //---------------------------------------------------------
        //  Pattern Mix Class
        //---------------------------------------------------------
        public class PatMix : DeviceBase
        {
            /// <summary>
            /// Same layout as AspectOrRotate, with the name and the DID from CreatePatMix.
            /// </summary>
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (SuiteIDType)(-1));

            public IProperty Type { get { return State[E_PID.MEWIPE_PATH_TYPE]; } }
            public IProperty Tension { get { return State[E_PID.MEWIPE_PATH_TENSION]; } }
            public IProperty Continuity { get { return State[E_PID.MEWIPE_PATH_CONTINUITY]; } }
            public IProperty Bias { get { return State[E_PID.MEWIPE_PATH_BIAS]; } }
            public IProperty Hold { get { return State[E_PID.MEWIPE_PATH_INTERUP_LEVEL]; } }
            public IProperty IsChecked { get { return _IsChecked; } }

            public PatMix(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }

            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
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
