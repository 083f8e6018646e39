using System.Windows.Media;
using Devices;
using UIShared.ViewModel;

namespace MMS_Master.Models.Device
{
    /// <summary>
    /// One device of the link and gang lists: the device's own ID, DID and parameters (Extra), and
    /// what the list shows of it, its names, image and gang pairing.
    /// </summary>
    public class GangDeviceModel : ModelBase
    {
        private readonly ExternalDevice dev;
        private string devName = string.Empty;
        private string menuName = string.Empty;
        private ImageSource deviceImage;
        private string gangsPairing = string.Empty;
        private bool isGangEnabled;

        public GangDeviceModel(ExternalDevice device)
        {
            dev = device;
            deviceImage = device.DeviceImage;
        }

        public SharedEnums.E_DID DID
        {
            get { return dev.DID; }
        }

        public int ID
        {
            get { return dev.ID; }
        }

        public ExternalDeviceInfo Extra
        {
            get { return dev.Extra; }
        }

        /// <summary>
        /// The name the device reports (its protocol name, else its logical device name).
        /// </summary>
        public string DevName
        {
            get { return devName; }
            set
            {
                devName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The name of the logical source the device plays into.
        /// </summary>
        public string MenuName
        {
            get { return menuName; }
            set
            {
                menuName = value;
                OnPropertyChanged();
            }
        }

        public ImageSource DeviceImage
        {
            get { return deviceImage; }
            set
            {
                deviceImage = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The names of the devices ganged to this one ("A, B").
        /// </summary>
        public string GangsPairing
        {
            get { return gangsPairing; }
            set
            {
                gangsPairing = value;
                OnPropertyChanged();
            }
        }

        public bool IsGangEnabled
        {
            get { return isGangEnabled; }
            set
            {
                isGangEnabled = value;
                OnPropertyChanged();
            }
        }
    }
}
