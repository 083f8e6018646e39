using System;
using System.ComponentModel;
using SharedEnums;

namespace Devices.CplParameters
{
    /// <summary> This class represents a property of the device, which means a value which can be set also from
    /// another application.  It represents therefore a value of the remote device.</summary>
    public class DeviceProperty : IProperty, INotifyPropertyChanged, IDisposable
    {
        private string name;
        /// <summary> Name of the property.</summary>
        public string Name
        {
            get { return name; }
            private set
            {
                // Change notification fires only for a different name; assigning the same string
                // is silent.
                if (name != value)
                {
                    name = value; 
                    OnPropertyChanged("Name");
                }
            }
        }

        private object property;
        private object lockObject = new object();
        /// <summary> Actual value of the property. </summary>
        public object Property
        {
            // The lock covers only reading the reference; the object it points to is shared with
            // callers unguarded.
            get { lock(lockObject) { return property; } }
            set
            {
                // Sending does not store the value: the getter keeps returning the old value until
                // ModifyProperty or UpdateProperty records the new one.
                SetProperty(value);
                // Reset after each send, so a chosen SetType applies to the next write only and
                // later writes go out as NoChange unless it is set again.
                SetType = E_Cpl2SetType.NoChange;
            }
        }

        /// <summary> Property ID, e.g. PhysicalUnitStatus </summary>
        public E_PID PID { get; private set; }
        /// <summary> Device ID, e.g. PhysicalUnitConfiguration </summary>
        public E_DID DID { get; private set; }
        /// <summary> Data channel to send data to (1 = primary (i.e A bus), 2=secondary (B bus), 0=all buses
        /// (used for back up)) </summary>
        public E_Cpl2SetType SetType { get; set; }

        /// <summary> Creates an instance of the DeviceProperty class. </summary>
        /// <param name="pid">PropertyID to use</param>
        /// <param name="did">DeviceID to use</param>
        public DeviceProperty(E_PID pid, E_DID did)
        {
            Name = pid.ToString();
            PID = pid;
            DID = did;
        }
        /// <summary> Creates an instance of the DeviceProperty class. </summary>
        /// <param name="name">Name to use</param>
        public DeviceProperty(string name, object defaultObj)
        {
            // PID and DID keep their default values here, and PID stays at its default in the next
            // constructor too.
            this.Name = name;
            ModifyProperty(defaultObj);
        }
        /// <summary> Creates an instance of the DeviceProperty class. </summary>
        /// <param name="name">Name to use</param>
        /// <param name="did">DeviceID to use</param>
        public DeviceProperty(string name, E_DID did, object defaultObj)
        {
            Name = name;
            DID = did;
            ModifyProperty(defaultObj);
        }
        /// <summary>  
        /// Use C# destructor syntax for finalization code.
        /// This destructor will run only if the Dispose method
        /// does not get called.
        /// It gives your base class the opportunity to finalize.
        /// Do not provide destructors in types derived from this class.
        /// </summary>
        ~DeviceProperty()      
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }
        // method to allow updating of properties, mainly used by collections in derived classes
        public void UpdateProperty(object value)
        {
            ModifyProperty(value);
        }

        internal void ModifyProperty(object value)
        {
            lock(lockObject) {
                property = value;
            }
            // Raised outside the lock so subscriber code never runs while the lock is held.
            OnPropertyChanged("Property");
        }

        private void SetProperty(object value)
        {
            CPLHelper.SetProperty(PID, DID, value, SetType);
        }

        /// <summary> This method sets the default value of a CPL device. </summary>
        /// <param name="type">Type of a property</param>
        public void SetDefaultProperty(Type type)
        {
            CPLHelper.SetDefaultProperty(type, PID, DID);
        }

        /// <summary> Will be called to allow notifications about propery changes to subscribers. </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary> Will be called to notify subscribers about propery changes. </summary>
        /// <param name="name">Name of the property which was changed.</param>
        private void OnPropertyChanged(string name)
        {
            // Copied to a local so an unsubscribe or Dispose on another thread between the null
            // check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>  
        /// Dispose(bool disposing) executes in two distinct scenarios.
        /// If disposing equals true, the method has been called directly
        /// or indirectly by a user's code. Managed and unmanaged resources
        /// can be disposed.
        /// If disposing equals false, the method has been called by the 
        /// runtime from inside the finalizer and you should not reference 
        /// other objects. Only unmanaged resources can be disposed.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            // Dropping all handlers releases the subscribers; this runs on both the Dispose and
            // finalizer paths.
            PropertyChanged = null;
        }
        /// <summary> Implements the Dispose method. </summary>
        public void Dispose() 
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // Cleanup has already run, so the finalizer is skipped.
            GC.SuppressFinalize(this);
        }
    }
}
