using System;
using System.ComponentModel;
using Devices;
using SharedEnums;

namespace MMS_Master.Pages.DevicePages
{
    /// <summary>
    /// A menu-side index held as an IProperty, so pages can follow it like a device value. It
    /// keeps its value within [minimum, maximum]: a value outside that range is ignored, and
    /// PropertyChanged is raised only when the value changes. It belongs to no device (PID and
    /// DID are 0).
    /// </summary>
    public class indexProperty : IProperty, INotifyPropertyChanged
    {
        private readonly int minimum;
        private readonly int maximum;
        private int value;

        public indexProperty(int value, int minimum, int maximum)
        {
            this.minimum = minimum;
            this.maximum = maximum;
            this.value = value;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name
        {
            get { return "Index"; }
        }

        public object Property
        {
            get { return value; }
            set
            {
                int newValue = Convert.ToInt32(value);
                if (newValue < minimum || newValue > maximum || newValue == this.value)
                {
                    return;
                }
                this.value = newValue;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Property"));
                }
            }
        }

        public E_PID PID
        {
            get { return 0; }
        }

        public E_DID DID
        {
            get { return 0; }
        }

        public E_Cpl2SetType SetType { get; set; }

        /// <summary>
        /// Back to the minimum.
        /// </summary>
        public void SetDefaultProperty(Type type)
        {
            Property = minimum;
        }
    }
}
