/*
 * Abstract base for a parameter group on the eDPM pages. It holds five value strings, four field
 * strings and a checked flag as bindable properties. Each property raises its own PropertyChanged
 * name only when the new value differs; strings compare by content, so assigning equal text raises
 * nothing. Subclasses fill these properties through Update and the knob methods, reading device
 * parameters with GetValueFromProperty.
 */
using Devices;
using Devices.CplParameters;
using System.Windows;
using SharedEnums;
using UIShared.ViewModel;

using MMS_Master.Pages.Shared;
using UIShared.UIUpdate;
using SwitcherMenuShared.Threading;
using System.Windows.Controls;


	

namespace MMS_Master.Pages.eDPM.Common
{
    public abstract class eDPMParamGroupAbstractModel : ModelBase
    {
        private bool isChecked;
        /// <summary>
        /// Value1 to Value5 and Field1 to Field4 are plain strings, so null is a valid state and is
        /// what GetValueFromProperty yields for a parameter with no value.
        /// </summary>
        private string value1;
        private string value2;
        private string value3;
        private string value4;
        private string value5;
		private string field1;
		private string field2;
		private string field3;
		private string field4;
        
        public string Value1
        {
            get { return value1; }
            set
            {
                if (this.value1 != value)
                {
                    this.value1 = value;
                    this.OnPropertyChanged("Value1");
                }
            }
        }

        public string Value2
        {
            get { return value2; }
            set
            {
                if (this.value2 != value)
                {
                    this.value2 = value;
                    this.OnPropertyChanged("Value2");
                }
            }
        }

        public string Value3
        {
            get { return value3; }
            set
            {
                if (this.value3 != value)
                {
                    this.value3 = value;
                    this.OnPropertyChanged("Value3");
                }
            }
        }

		public string Value4
        {
            get { return value4; }
            set
            {
                if (this.value4 != value)
                {
                    this.value4 = value;
                    this.OnPropertyChanged("Value4");
                }
            }
        }

        public string Value5
        {
            get { return value5; }
            set
            {
                if (this.value5 != value)
                {
                    this.value5 = value;
                    this.OnPropertyChanged("Value5");
                }
            }
        }
		
		public string Field1
        {
            get { return field1; }
            set
            {
                if (this.field1 != value)
                {
                    this.field1 = value;
                    this.OnPropertyChanged("Field1");
                }
            }
        }

        public string Field2
        {
            get { return field2; }
            set
            {
                if (this.field2 != value)
                {
                    this.field2 = value;
                    this.OnPropertyChanged("Field2");
                }
            }
        }

        public string Field3
        {
            get { return field3; }
            set
            {
                if (this.field3 != value)
                {
                    this.field3 = value;
                    this.OnPropertyChanged("Field3");
                }
            }
        }

		public string Field4
        {
            get { return field4; }
            set
            {
                if (this.field4 != value)
                {
                    this.field4 = value;
                    this.OnPropertyChanged("Field4");
                }
            }
        }

        /// <summary>
        /// Raises IsChecked only on an actual toggle, so assigning the same state again triggers no
        /// binding update.
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (this.isChecked != value)
                {
                    this.isChecked = value;
                    this.OnPropertyChanged("IsChecked");
                }
            }
        }



        /// <summary>
        /// Converts a device parameter to text: returns null when the parameter has no value,
        /// otherwise the value's ToString result, so a boolean true becomes "True". A null prop is
        /// not checked and throws a NullReferenceException.
        /// </summary>
        public string GetValueFromProperty(IProperty prop)
        {
            string value = null;
            if (prop.Property != null)
            {
                value = prop.Property.ToString();
            }
            return value;
        }



        /// <summary>
        /// Refreshes the group's strings from the device; each subclass decides which parameters
        /// map to which Value and Field.
        /// </summary>
        public abstract void Update();

        /// <summary>
        /// Left abstract together with UpdateKnobProperty; this base imposes no order among the
        /// three abstract methods.
        /// </summary>
        public abstract void UpdateKnobDisplay();

        public abstract void UpdateKnobProperty();


    }


}
