/*
 * Holds the last known value of one parameter, identified by pid, for one image, identified by
 * imageID. Reading Property returns the cached value. Writing it forwards the value to
 * ImagePropertyHelper.SetPropertyValue and leaves the cache unchanged. The cache changes only
 * through the internal SetProperty, which raises PropertyChanged for Property.
 */
using System;
using System.ComponentModel;
using Devices.CplParameters;
using LogNut;
using Devices.CPLClientDotNet;
using SharedEnums;

namespace Devices
{
    public class ImageProperty : INotifyPropertyChanged, IProperty
    {
        private object property;
        private E_PID pid;
        private uint imageID;

        public uint ImageID
        {
            get
            {
                return imageID;
            }
            set
            {
                this.imageID = value;
            }
        }

        public object Property
        {
            get
            {
                return this.property;
            }

            set
            {
                // Assigning here neither updates the cached value nor raises an event. Readers see
                // the new value only after SetProperty is called.
                ImagePropertyHelper.SetPropertyValue(pid, imageID, value);
            }
        }

        public ImageProperty(E_PID pid, uint imageID)
        {
            this.pid = pid;
            this.imageID = imageID; 
        }

        internal void SetProperty(object value)
        {
            this.property = value;
            OnPropertyChanged("Property");
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate first means that a subscriber removed between the null check
            // and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        public string Name
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public E_PID PID
        {
            get
            {
                return this.pid;
            }
        }

        public E_DID DID
        {
            get
            {
                // Every instance reports the same fixed device ID, whatever its pid or imageID.
                return (E_DID)0x43000011;
            }
        }

        public E_Cpl2SetType SetType
        {
            get
            {
                return E_Cpl2SetType.SET_DEFAULT;
            }
            set
            {
            }
        }

        public void SetDefaultProperty(Type type)
        {
            throw new NotSupportedException();
        }
    }
}
