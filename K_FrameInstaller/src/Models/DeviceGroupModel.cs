using CsLib;
using K_FrameInstaller.SystemView;
using System.Collections.ObjectModel;

namespace K_FrameInstaller.Models
{
    /// <summary>
    /// The devices of one system (the group the devices report); updating a group updates each of
    /// its devices.
    /// </summary>
    public class DeviceGroupModel : BaseViewModel, ISystemDevice
    {
        private bool _isSelected;

        public DeviceGroupModel(string groupName)
        {
            GroupName = groupName;
            DeviceList = new ObservableCollection<DeviceModel>();
        }

        public string GroupName { get; private set; }
        public ObservableCollection<DeviceModel> DeviceList { get; private set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    Notify("IsSelected");
                }
            }
        }
    }
}
