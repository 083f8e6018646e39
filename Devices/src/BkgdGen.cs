/*
 * Models a background generator that owns two matte collections and two transform paths, a color
 * path and a wash path, where each path element is a device with its own State. The constructor
 * runs in a fixed order: collections are allocated before CreatePartitions, CreateBkgdColor and
 * CreateBkgdWash fill them with two entries each. Once a caller wires handlers to the first
 * element of each path, a change to either path's Type or Hold is combined into the local TypeSet
 * and HoldSet, which report a value only when both paths agree. IsChecked is a local toggle kept
 * alongside the device state.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;

using SharedEnums;
using LogNut;

using Devices;
using Devices.CplParameters;

namespace Devices
{
    /// <summary>
    /// Type and Hold read the generator's State, whereas TypeSet, HoldSet and IsChecked return
    /// local DeviceProperty objects that are not State entries.
    /// </summary>
    public class BkgdGen : DeviceBase, IStatefulDevice, System.ComponentModel.INotifyPropertyChanged
    {

        #region IProperty - Public Read Only Virtual

        /// <summary>
        /// IsEnabled        
        /// </summary>
        public IProperty IsEnabled
        {
            get { return isEnabledProperty; }
        }

        #endregion

        #region Properties



        #region Mattes

        /// <summary>
        /// _mattes is one matte built with the generator's own name and DID, while _mattesGen and
        /// _mattescolor each get exactly two mattes from CreatePartitions.
        /// </summary>
        private Matte _mattes;
        private ObservableCollection<Matte> _mattesGen;
        private ObservableCollection<Matte> _mattescolor;

        public Matte Mattes
        {
            get { return _mattes; }
        }
        #endregion



        public ObservableCollection<Matte> MattesGen
        {
            get { return _mattesGen; }
        }


        public ObservableCollection<Matte> MattesColor
        {
            get { return _mattescolor; }
        }




        #region BkgdColorPath
        /// <summary>
        /// Index 0 holds the color base element and index 1 the color wash element, in the order
        /// CreateBkgdColor adds them, and the handler wiring methods read index 0 only.
        /// </summary>
        protected ObservableCollection<BkgdColor> _bkgdColorPath;

        public ObservableCollection<BkgdColor> BkgdColorPath
        {
            get {return _bkgdColorPath; }
        }



        #endregion

        #region BkgdWashPath

        /// <summary>
        /// Index 0 is the wash generator element and index 1 the wipe-rotation element, as
        /// CreateBkgdWash adds them.
        /// </summary>
        protected ObservableCollection<BkgdWash> _bkgdWashPath;

        public ObservableCollection<BkgdWash> BkgdWashPath
        {
            get { return _bkgdWashPath; }
        }
        #endregion





        #region Background Generator Button - DeviceProperty

        /// <summary>
        /// _Type and _Hold hold the combined path results written by UpdatePathType and
        /// UpdatePathHold, and _IsChecked holds the toggle state.
        /// </summary>
        protected DeviceProperty _Type = new DeviceProperty("Type", (SuiteIDType)(-1));
        protected DeviceProperty _Hold = new DeviceProperty("Hold", (SuiteIDType)(-1));
        protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (SuiteIDType)(-1));
        /// <summary>
        /// The Assign methods set these cached path properties and the Unassign methods use them to
        /// detach from the same objects, so they stay null until the matching Assign runs.
        /// </summary>
        private DeviceProperty dpBkgdColorPathType;
        private DeviceProperty dpBkgdWashPathType;
        private DeviceProperty dpBkgdColorPathHold;
        private DeviceProperty dpBkgdWashPathHold;
        #endregion


        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="DID"></param>
        public BkgdGen(string Name, E_DID DID)
            :base(Name, DID, true)
        {
            // An exception anywhere here is logged and skips the rest of the constructor. For
            // example, if WhatSuiteAmI is not a DeviceProperty, the as cast yields null,
            // subscribing throws, and no mattes or paths are created.
            try
            {
                //register event handler for property changed
                // need this because other objects use the button
                (Frame.Instance.Surface_Global.WhatSuiteAmI as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnWhatSuiteAmIPropertyChanged);

                SubscribeToBackgroundGenAcquireList();


                //create new observable collection object
                _mattes = new Matte(Name, DID);

                // The matte collections must exist before CreatePartitions runs, because it adds
                // to them directly.
                _mattesGen = new ObservableCollection<Matte>();
                
                _mattescolor = new ObservableCollection<Matte>();


                #region Create observable collection path for differents units
                CreatePartitions();

                #endregion

                // Likewise the path collections must exist before CreateBkgdColor and
                // CreateBkgdWash append to them.
                _bkgdColorPath = new ObservableCollection<BkgdColor>();
                _bkgdWashPath = new ObservableCollection<BkgdWash>();

                CreateBkgdColor();
                CreateBkgdWash();
          
                // IsChecked starts false, so the first ChangeIsChecked turns it true.
                _IsChecked.ModifyProperty(false);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

        }

     

        /// <summary>
        /// RotationOn
        /// </summary>
        public IProperty RotationOn
        {
            get { return State[E_PID.PID_BKG_ROTATION_ON]; }
        }


        /// <summary>
        ///  RotationAngle
        /// </summary>
        public IProperty RotationAngle
        {
            get { return State[E_PID.PID_BKG_ROTATION_ANGLE]; }
        }


        /// <summary>
        /// Type
        /// </summary>
        public IProperty Type
        {
            get { return State[E_PID.PID_RESIZE_TRANSFORM_TYPE]; }
        }

        /// <summary>
        /// Hold
        /// </summary>
        public IProperty Hold
        {
            get { return State[E_PID.PID_RESIZE_TRANSFORM_HOLD]; }
        }

        /// <summary>
        /// Type as binary
        /// </summary>
        public IProperty TypeSet
        {
            get { return _Type; }
        }

        public IProperty HoldSet
        {
            get { return _Hold; }

        }


        public IProperty IsChecked
        {
            get { return _IsChecked; }
        }


        /// <summary>
        /// Takes the low four bits of the DID and adds one to build enum names. For example, a DID
        /// whose low nibble is 0x2 gives meNum 3, the names kDIDBkgdGen3Matte1 and
        /// kDIDBkgdGen3Matte2, and display names such as Background Generator 3 Matte 1. Enum.Parse
        /// throws ArgumentException when a built name is not an E_DID member.
        /// </summary>
        public void CreatePartitions()
        {
            //create new matte object
            int meNum = (int)(this.DID) & 0x000F;
            //increment by one to make ME num 1-16 from 0-15
            meNum++;

            //create the new did
            E_DID MatteDID1 = (E_DID)Enum.Parse(typeof(E_DID), String.Format("kDIDBkgdGen{0}Matte1", meNum));
            E_DID MatteDID2 = (E_DID)Enum.Parse(typeof(E_DID), String.Format("kDIDBkgdGen{0}Matte2", meNum));

            string macteName1 = String.Format("Background Generator {0} Matte 1", meNum);
            string macteName2 = String.Format("Background Generator {0} Matte 2", meNum);
            _mattesGen.Add(new Matte(macteName1, MatteDID1));
            _mattesGen.Add(new Matte(macteName2, MatteDID2));
            
            //create new matte object
            E_DID MatteColorDID1 = (E_DID)Enum.Parse(typeof(E_DID), String.Format("kDIDBkgdGen{0}MatteColor1", meNum));
            E_DID MatteColorDID2 = (E_DID)Enum.Parse(typeof(E_DID), String.Format("kDIDBkgdGen{0}MatteColor2", meNum));

            string macteColorName1 = String.Format("Background Generator {0} MatteColor 1", meNum);
            string macteColorName2 = String.Format("Background Generator {0} MatteColor 2", meNum);
            _mattescolor.Add(new Matte(macteColorName1, MatteColorDID1));
            _mattescolor.Add(new Matte(macteColorName2, MatteColorDID2));
        }



        /// <summary>
        /// Must run after CreateBkgdColor and CreateBkgdWash because it reads index 0 of both
        /// paths. A Type that is not a DeviceProperty casts to null and the subscription throws.
        /// Calling this twice attaches the handler twice, so UpdatePathType would run twice per
        /// change.
        /// </summary>
        public void AssignTypePropertyChangedEventHandler()
        {

           dpBkgdColorPathType = _bkgdColorPath[0].Type as DeviceProperty;
           dpBkgdWashPathType = _bkgdWashPath[0].Type as DeviceProperty;
           dpBkgdColorPathType.PropertyChanged += new PropertyChangedEventHandler(OnTypePathChanged);
           dpBkgdWashPathType.PropertyChanged += new PropertyChangedEventHandler(OnTypePathChanged);
            
        }

        /// <summary>
        /// Same wiring for Hold: the Hold of the color base and the Hold of the wash generator both
        /// trigger UpdatePathHold.
        /// </summary>
        public void AssignHoldPropertyChangedEventHandler()
        {
            dpBkgdColorPathHold = _bkgdColorPath[0].Hold as DeviceProperty;
            dpBkgdWashPathHold = _bkgdWashPath[0].Hold as DeviceProperty;
            dpBkgdColorPathHold.PropertyChanged += new PropertyChangedEventHandler(OnHoldPathChanged);
            dpBkgdWashPathHold.PropertyChanged += new PropertyChangedEventHandler(OnHoldPathChanged);

        }

        /// <summary>
        /// Removing with a new delegate works because delegates compare equal by target and method.
        /// Calling this before the matching Assign throws, since the cached fields are still null.
        /// </summary>
        public void UnassignTypePropertyChangedEventHandler()
        {
            dpBkgdColorPathType.PropertyChanged -= new PropertyChangedEventHandler(OnTypePathChanged);
            dpBkgdWashPathType.PropertyChanged -= new PropertyChangedEventHandler(OnTypePathChanged);
        }

        public void UnassignHoldPropertyChangedEventHandler()
        {
            dpBkgdColorPathHold.PropertyChanged -= new PropertyChangedEventHandler(OnHoldPathChanged);
            dpBkgdWashPathHold.PropertyChanged -= new PropertyChangedEventHandler(OnHoldPathChanged);
        }

        /// <summary>
        /// Both Type properties share this handler, so a change on either path recomputes the
        /// result from both. Exceptions are logged here and do not reach the property that raised
        /// the event.
        /// </summary>
        private void OnTypePathChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                this.UpdatePathType();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnHoldPathChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                this.UpdatePathHold();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
            

        /// <summary>
        /// Sets the Background Generator Button Type property.
        /// </summary>
        public void UpdatePathType()
        {

           int colorBase, wash, result;

           // Each type from 1 to 4 maps to its own bit, so the AND is nonzero only when both paths
           // hold the same type. For example, color 3 and wash 3 give 4 & 4 = 4, which decodes to
           // 3, while color 2 and wash 3 give 2 & 4 = 0, which decodes to 0.
           colorBase = EncodeBinary(Convert.ToInt32(_bkgdColorPath[0].Type.Property));
           wash = EncodeBinary(Convert.ToInt32(_bkgdWashPath[0].Type.Property));
           result = colorBase & wash;

           this._Type.ModifyProperty(DecodeBinary(result));

        }

        public void UpdatePathHold()
        {

            bool colorBase, wash;

            // HoldSet becomes true only when both Hold values convert to true, and
            // Convert.ToBoolean turns a null Property into false.
            colorBase = Convert.ToBoolean(_bkgdColorPath[0].Hold.Property);
            wash = Convert.ToBoolean(_bkgdWashPath[0].Hold.Property);

            if (colorBase && wash)
            {
                _Hold.ModifyProperty(true);
                return;
            }
            _Hold.ModifyProperty(false);
        }

        /// <summary>
        /// Encodes to Binary.
        /// </summary>
        /// <param name="type">unencoded integer</param>
        /// <returns>encoded integer</returns>
        private int EncodeBinary(Int32 type)
        {

            // Types 1, 2, 3 and 4 map to bits 1, 2, 4 and 8, and any other value maps to 0, which
            // forces the combined result to 0.
            switch (type)
            {
                case 1: return 1;
                case 2: return 2;
                case 3: return 4;
                case 4: return 8;
                default: return 0;
            }

        }

        /// <summary>
        /// Decode from binary.
        /// </summary>
        /// <param name="type">encoded integer</param>
        /// <returns>decoded integer</returns>
        private int DecodeBinary(Int32 type)
        {

            // Anything that is not one of the bits 1, 2, 4 or 8 decodes to 0, including the zero
            // produced by mismatched paths.
            switch (type)
            {
                case 1: return 1;
                case 2: return 2;
                case 4: return 3;
                case 8: return 4;
                default: return 0;
            }

        }

        public void CreateBkgdColor()
        {

            string elementName;

            //create the new did
            E_DID base1, base2;
            long newDID;
            
            // Unlike in CreatePartitions, the low four bits are used without adding one. For
            // example, meNum 2 gives 0x39020102 for the base element and 0x39020202 for the wash
            // element, exactly 0x100 apart.
            int meNum = (int)(this.DID) & 0xF;

            newDID = 0x39020100 + meNum;
            // The number is passed to Enum.Parse as a decimal string, which returns that E_DID
            // value even when no member is named for it, so an undefined ID does not throw here.
            base1 = (E_DID)(Enum.Parse(typeof(E_DID), newDID.ToString()));
            newDID = 0x39020100 + meNum + 0x100;
            base2 = (E_DID)(Enum.Parse(typeof(E_DID), newDID.ToString()));
            
            elementName = String.Format("{0}BkgdColorBase", this.Name);
            // The order of the two Add calls fixes the color base at index 0, which the Assign
            // methods rely on.
            _bkgdColorPath.Add(new BkgdColor(elementName, base1));
            elementName = null;

            elementName = String.Format("{0}BkgdColorWash", this.Name);
            _bkgdColorPath.Add(new BkgdColor(elementName, base2));
            elementName = null;

        }

        public void CreateBkgdWash()
        {

            string elementName;

            //create the new did
            E_DID washGen, washWipeRotation;
            long newDID;
            
            int meNum = (int)(this.DID) & 0xF;

            // For meNum 2 the wash generator ID is 0x50020012 and the wipe-rotation ID is
            // 0x50120002, each parsed the same way as in CreateBkgdColor.
            newDID = 0x50020010 + meNum;
            washGen = (E_DID)(Enum.Parse(typeof(E_DID), newDID.ToString()));
            newDID = 0x50120000 + meNum;
            washWipeRotation = (E_DID)(Enum.Parse(typeof(E_DID), newDID.ToString()));
            
            elementName = String.Format("{0}BkgdWashGen", this.Name);
            _bkgdWashPath.Add(new BkgdWash(elementName, washGen));
            elementName = null;

            elementName = String.Format("{0}BkgdWashWipeRotation", this.Name);
            _bkgdWashPath.Add(new BkgdWash(elementName, washWipeRotation));
            elementName = null;

        }


        /// <summary>
        /// Change IsChecked property and logically return a bool
        /// </summary>
        /// <returns></returns>
        public bool ChangeIsChecked()
        {
            // Toggles the flag and returns its new value; a Property that converts to false,
            // including null, is treated as unchecked and becomes true.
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

        /// <summary>
        /// Will explicitly set the value of IsChecked
        /// </summary>
        /// <param name="isChecked">Value to become</param>
        public void SetIsChecked(bool isChecked)
        {
            _IsChecked.ModifyProperty(isChecked);

        }



        #region INotifyPropertyChanged

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion             

            
        /// <summary>
        /// Each color path element is a device of its own, so its Type, Tension, Continuity, Bias
        /// and Hold come from the State for the DID it was built with, not from the generator's
        /// State.
        /// </summary>
        public class BkgdColor : DeviceBase
        {

            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (SuiteIDType)(-1));
     
            public BkgdColor(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }


            public IProperty Type
            {
                get { return State[E_PID.PID_RESIZE_TRANSFORM_TYPE]; }
            }

            public IProperty Tension
            {
                get { return State[E_PID.PID_RESIZE_TRANSFORM_TENSION]; }
            }

            public IProperty Continuity
            {
                get { return State[E_PID.PID_RESIZE_TRANSFORM_CONTINUITY]; }
            }

            public IProperty Bias
            {
                get { return State[E_PID.PID_RESIZE_TRANSFORM_BIAS]; }
            }

            public IProperty Hold
            {
                get { return State[E_PID.PID_RESIZE_TRANSFORM_HOLD]; }
            }

            public IProperty IsChecked
            {
                get { return _IsChecked; }
            }

            /// <summary>
            /// Change IsChecked property and logically return a bool
            /// </summary>
            /// <returns></returns>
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

            /// <summary>
            /// Will explicitly set the value of IsChecked
            /// </summary>
            /// <param name="isChecked">Value to become</param>
            public void SetIsChecked(bool isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }


        }
            
        /// <summary>
        /// Same members and behavior as BkgdColor; the wash path elements differ only in type and
        /// in which collection holds them.
        /// </summary>
        public class BkgdWash : DeviceBase
        {

            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", (SuiteIDType)(-1));
       
            public BkgdWash(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }
             

            public IProperty Type
            {
                get { return State[E_PID.PID_RESIZE_TRANSFORM_TYPE]; }
            }

            public IProperty Tension
            {
                get { return State[E_PID.PID_RESIZE_TRANSFORM_TENSION]; }
            }

            public IProperty Continuity
            {
                get { return State[E_PID.PID_RESIZE_TRANSFORM_CONTINUITY]; }
            }

            public IProperty Bias
            {
                get { return State[E_PID.PID_RESIZE_TRANSFORM_BIAS]; }
            }

            public IProperty Hold
            {
                get { return State[E_PID.PID_RESIZE_TRANSFORM_HOLD]; }
            }

            public IProperty IsChecked
            {
                get { return _IsChecked; }
            }

            /// <summary>
            /// Change IsChecked property and logically return a bool
            /// </summary>
            /// <returns></returns>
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

            /// <summary>
            /// Will explicitly set the value of IsChecked
            /// </summary>
            /// <param name="isChecked">Value to become</param>
            public void SetIsChecked(bool isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);

            }


        }






    }
}
