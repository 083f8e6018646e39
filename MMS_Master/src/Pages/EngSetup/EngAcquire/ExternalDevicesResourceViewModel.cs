using MMS_Master.Properties;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// A logical external device (machine-control group 1), numbered from 1.
    /// </summary>
    public class ExternalDevicesLogicalResourceViewModel : MachineControlLogicalResourceViewModel
    {
        public override string DeviceType
        {
            get { return Resources.ENGSETUP_ACQUIRE_DEV; }
        }
    }

    /// <summary>
    /// A physical external device, shown with the name the operator gave the device.
    /// </summary>
    public class ExternalDevicesPhysicalResourceViewModel : MachineControlPhysicalResourceViewModel
    {
        private string userDefinedName;

        public override string DeviceType
        {
            get { return Resources.ENGSETUP_ACQUIRE_DEV; }
        }

        public string UserDefinedName
        {
            get { return userDefinedName; }
            set
            {
                if (userDefinedName != value)
                {
                    userDefinedName = value;
                    OnPropertyChanged("UserDefinedName");
                }
            }
        }
    }
}
