namespace Devices
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using CplParameters;
    using LogNut;
    using SharedEnums;

    /// <summary>
    /// Aux Bus VVK Class of Device Base
    /// </summary>
    public class AuxVVK : DeviceBase
    {
        /// <summary>
        /// Video proc path for aux bus vvk
        /// </summary>
        protected VideoProc _videoProcPath;

        /// <summary>
        /// Device property of aux type for video proc path
        /// </summary>
        private DeviceProperty dpVideoProcPathType;

        /// <summary>
        /// Device property of aux hold for video proc path
        /// </summary>
        private DeviceProperty dpVideoProcPathHold;

        /// <summary>
        /// Gets video proc path
        /// </summary>
        public VideoProc VideoProcPath
        {
            get
            {
                return this._videoProcPath;
            }
        }

        /// <summary>
        /// Device property of type
        /// </summary>
        protected DeviceProperty _Type = new DeviceProperty("Type", -1);

        /// <summary>
        /// Device property of Hold
        /// </summary>
        protected DeviceProperty _Hold = new DeviceProperty("Hold", -1);

        /// <summary>
        /// Device property of IsChecked
        /// </summary>
        protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", -1);

        /// <summary>
        /// Initializes a new instance of the <see cref="AuxVVK" /> class.
        /// </summary>
        /// <param name="Name">Name of auxiliary vvk</param>
        /// <param name="DID">DID of auxiliary vvk</param>
        public AuxVVK(string Name, E_DID DID)
            : base(Name, DID)
        {
            try
            {
                //Assign the Video Proc properties
                this.CreateVideoProc();

                //Initialize IsChecked
                this._IsChecked.ModifyProperty(false);

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        
        /// <summary>
        /// Gets aux output type of the state
        /// </summary>
        public IProperty AuxOutputType
        {
            get
            {
                return this.State[E_PID.AuxOutputType];
            }
        }


        /// <summary>
        /// Gets source hold of the state
        /// </summary>
        public IProperty SourceHold
        {
            get
            {
                return this.State[E_PID.SourceHold];
            }
        }



        /// <summary>
        /// Gets Near time of the state
        /// </summary>
        public IProperty Near
        {
            get
            {
                return this.State[E_PID.Near];
            }
        }


        /// <summary>
        /// Gets Bus held time of the state
        /// </summary>
        public IProperty IsBusHeld
        {
            get
            {
                return this.State[E_PID.BusHeld];
            }
        }

        /// <summary>
        /// Gets type set of the aux bus vvk
        /// </summary>
        public IProperty TypeSet
        {
            get
            {
                return this._Type;
            }
        }
 
        /// <summary>
        /// Gets hold set of the aux bus vvk
        /// </summary>
        public IProperty HoldSet
        {
            get
            {
                return this._Hold;
            }
        }


        /// <summary>
        /// Gets a value indicating whether aux bus is checked
        /// </summary>
        public IProperty IsChecked
        {
            get
            {
                return this._IsChecked;
            }
        }

        /// <summary>
        /// Gets a value indicating whether gets the aux bus record elements
        /// </summary>
        public IProperty BusRecordElements
        {
            get
            {
                return this.State[E_PID.AuxBusRecordElements];
            }
        }

        /// <summary>
        /// Method Assigns the event on Type proprty changed in video proc
        /// </summary>
        public void AssignTypePropertyChangedEventHandler()
        {
            // The video proc Type must be a DeviceProperty; otherwise the cast yields null and
            // subscribing throws.
            this.dpVideoProcPathType = this._videoProcPath.Type as DeviceProperty;
            // Calling this twice adds the handler twice and one Unassign call removes only one
            // copy.
            this.dpVideoProcPathType.PropertyChanged += this.OnTypePathChanged;
        }

        /// <summary>
        /// Method Assigns the event on Hold proprty changed in video proc
        /// </summary>
        public void AssignHoldPropertyChangedEventHandler()
        {
            this.dpVideoProcPathHold = this._videoProcPath.Hold as DeviceProperty;
            this.dpVideoProcPathHold.PropertyChanged += this.OnHoldPathChanged;
        }

        /// <summary>
        /// Method unassigns the event on Type proprty changed in video proc
        /// </summary>
        public void UnassignTypePropertyChangedEventHandler()
        {
            // Throws if called before AssignTypePropertyChangedEventHandler, because the cached
            // property is still null.
            this.dpVideoProcPathType.PropertyChanged -= this.OnTypePathChanged;
        }

        /// <summary>
        /// Method unassigns the event on Hold proprty changed in video proc
        /// </summary>
        public void UnassignHoldPropertyChangedEventHandler()
        {
            this.dpVideoProcPathHold.PropertyChanged -= this.OnHoldPathChanged;
        }

        /// <summary>
        /// Method Assigns the event on Type proprty changed in video proc
        /// </summary>
        /// <param name="sender">it is the sender object</param>
        /// <param name="e">it is the changed event args</param>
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

        /// <summary>
        /// Method Assigns the event on Hold proprty changed in video proc
        /// </summary>
        /// <param name="sender">it is the sender object</param>
        /// <param name="e">it is the changed event args</param>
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
        /// Method update path type of aux bus
        /// </summary>
        public void UpdatePathType()
        {
            // Copies the video proc type into the local Type property so bindings on TypeSet
            // follow the video proc.
            int type = Convert.ToInt32(this._videoProcPath.Type.Property);

            this._Type.ModifyProperty(type);
        }

        /// <summary>
        /// Method update path hold of aux bus
        /// </summary>
        public void UpdatePathHold()
        {
            // Convert.ToBoolean treats any nonzero number as true and throws on a non-boolean
            // string.
            bool hold = Convert.ToBoolean(this._videoProcPath.Hold.Property);

            this._Hold.ModifyProperty(hold);
        }


        /// <summary>
        /// Method encode binary for type value
        /// </summary>
        /// <param name="type">integer type values</param>
        /// <returns>Returns encoded binary value</returns>
        private int EncodeBinary(int type)
        {
            // Maps type 1..4 to single bits 1, 2, 4, 8; any other value gives 0.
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
            }
            return 0;
        }

        /// <summary>
        /// Method decode binary for type value
        /// </summary>
        /// <param name="type">type is integer value</param>
        /// <returns>Returns decoded binary for type value</returns>
        private int DecodeBinary(int type)
        {
            // Inverse of EncodeBinary: 1, 2, 4, 8 back to 1..4, e.g. 4 gives 3; combined or
            // unknown bits give 0.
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
            }
            return 0;
        }

        /// <summary>
        /// Creates the video proc path of the aux bus vvk
        /// </summary>
        public void CreateVideoProc()
        {
            string tmpName = string.Format("{0}VideoProc", this.Name);
            // The video proc shares this VVK's DID, so its Type and Hold are read from state at
            // the same device id.
            this._videoProcPath = new VideoProc(tmpName, this.DID);
            tmpName = null;
        }

        /// <summary>
        /// Method change aux bus checked state
        /// </summary>
        /// <returns>Returns true if aux bus is checked otherwise false</returns>
        public bool ChangeIsChecked()
        {
            // Toggles and returns the new value; a null or unset property reads as false and
            // becomes true.
            if (Convert.ToBoolean(this._IsChecked.Property))
            {
                this._IsChecked.ModifyProperty(false);
                return false;
            }
            else
            {
                this._IsChecked.ModifyProperty(true);
                return true;
            }
        }

        /// <summary>
        /// Method set is checked state to aux bus vvk
        /// </summary>
        /// <param name="isChecked">boolean value to set aux vvk</param>
        public void SetIsChecked(bool isChecked)
        {
            this._IsChecked.ModifyProperty(isChecked);
        }

        /// <summary>
        /// Method to set aux bus vvk transition
        /// </summary>
        /// <param name="eventData">event data in the form of byte array</param>
        public void SetAuxTransition(byte[] eventData)
        {
            // The transition event goes to the DID 256 above this VVK, not to the VVK itself.
            E_DID did = (E_DID)((int)this.DID + 256);

            // Throws on a null eventData; the length is cast to short, so data over 32767 bytes
            // gives a wrong length.
            this.SendEvent(E_EID.AuxTransitionSet, did, eventData, (short)eventData.Length);
        }

        /// <summary>
        /// The child class of Aux bus vvk i.e,Video proc for the Aux bus vvk class
        /// </summary>
        public class VideoProc : DeviceBase
        {

            /// <summary>
            /// Device property of IsChecked
            /// </summary>
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", -1);

            /// <summary>
            /// Initializes a new instance of the <see cref="VideoProc" /> class.
            /// </summary>
            /// <param name="Name">Name of video proc</param>
            /// <param name="DID">DID of video proc</param>
            public VideoProc(string Name, E_DID DID)
                : base(Name, DID)
            {
                // The video proc keeps its own checked flag, separate from the owning VVK's
                // IsChecked.
                this._IsChecked.ModifyProperty(false);
            }

            /// <summary>
            /// Gets aux vvk type
            /// </summary>
            public IProperty Type
            {
                get
                {
                    return this.State[E_PID.AuxVVKType];
                }
            }


            /// <summary>
            /// Gets aux vvk tension
            /// </summary>
            public IProperty Tension
            {
                get
                {
                    return this.State[E_PID.AuxVVKTension];
                }
            }

            /// <summary>
            /// Gets aux vvk continuity
            /// </summary>
            public IProperty Continuity
            {
                get
                {
                    return this.State[E_PID.AuxVVKContinuity];
                }
            }



            /// <summary>
            /// Gets aux vvk bias
            /// </summary>
            public IProperty Bias
            {
                get
                {
                    return this.State[E_PID.AuxVVKBias];
                }
            }



            /// <summary>
            /// Gets aux vvk hold
            /// </summary>
            public IProperty Hold
            {
                get
                {
                    return this.State[E_PID.AuxVVKHold];
                }
            }



            /// <summary>
            /// Gets a value indicating whether aux vvk is checked
            /// </summary>
            public IProperty IsChecked
            {
                get
                {
                    return this._IsChecked;
                }
            }

            /// <summary>
            /// Method changes state of aux bus vvk video proc is checked
            /// </summary>
            /// <returns>True if aux bus is vvk is checked otherwise false</returns>
            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(this._IsChecked.Property))
                {
                    this._IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    this._IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            /// <summary>
            /// Method to Sets is checked state to aux bus vvk video proc
            /// </summary>
            /// <param name="isChecked">set check for is checked</param>
            public void SetIsChecked(bool isChecked)
            {
                this._IsChecked.ModifyProperty(isChecked);
            }
        }
    }
}
