using CsLib;
using CsNetworkDeviceAgent;
using K_FrameInstaller.Models;
using K_FrameInstaller.Properties;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;

namespace K_FrameInstaller.SystemView
{
    /// <summary>
    /// The devices of the system view, by group, for the touch view (GroupList) and the tree view
    /// (TreeItems). Scan results arrive on the discovery thread, so adds and removals are queued
    /// and applied on the thread that created this view model, the UI thread.
    /// </summary>
    public class SystemViewModel : BaseViewModel
    {
        private readonly Action<ISystemDevice> _selectDevice;
        private readonly Action<object> _updateDevice;
        private readonly Dispatcher _dispatcher = Dispatcher.CurrentDispatcher;
        private readonly ConcurrentQueue<Action> _changes = new ConcurrentQueue<Action>();
        /// <summary>Removed devices by MAC address, taken up again when the device comes back.</summary>
        private readonly Dictionary<string, DeviceModel> _removed = new Dictionary<string, DeviceModel>();
        private readonly TreeItem _root;

        public SystemViewModel(Action<ISystemDevice> selectDevice, Action<object> updateDevice)
        {
            _selectDevice = selectDevice;
            _updateDevice = updateDevice;
            GroupList = new ObservableCollection<DeviceGroupModel>();
            _root = new TreeItem(Resources.TREE_VIEW_ROOT_TEXT, null);
            TreeItems = new ObservableCollection<TreeItem> { _root };

            SelectDeviceCmd = new RelayCommand(o => _selectDevice(o as ISystemDevice));
            // The touch view's update button selects its device first, since the update acts on
            // the selection.
            UpdateDeviceCmd = new RelayCommand(o => { _selectDevice(o as ISystemDevice); _updateDevice(o); });
        }

        public ObservableCollection<DeviceGroupModel> GroupList { get; private set; }
        public ObservableCollection<TreeItem> TreeItems { get; private set; }

        public ICommand SelectDeviceCmd { get; private set; }
        public ICommand UpdateDeviceCmd { get; private set; }

        public void QueueAdd(DeviceProperties props)
        {
            _changes.Enqueue(() => Add(props));
            _dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(ApplyChanges));
        }

        public void QueueRemove(DeviceModel device)
        {
            _changes.Enqueue(() => Remove(device));
            _dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(ApplyChanges));
        }

        private void ApplyChanges()
        {
            Action change;
            while (_changes.TryDequeue(out change))
            {
                change();
            }
        }

        /// <summary>
        /// A device already shown (same MAC address) takes the new scan's properties where it
        /// stands, whether or not its tree data changed; one that changed group moves to its new
        /// group. A device that comes back is the model it was, so a selection of it follows it.
        /// </summary>
        private void Add(DeviceProperties props)
        {
            DeviceModel device = GroupList.SelectMany(g => g.DeviceList).FirstOrDefault(d => d.Props.DeviceMACAddressDisplay == props.DeviceMACAddressDisplay);
            if (device != null)
            {
                if (device.Props.DeviceGroup == props.DeviceGroup)
                {
                    device.Update(props);
                    _root.Children.SelectMany(g => g.Children).First(i => i.OriginItem == device).Header = device.TouchViewText;
                    return;
                }
                Remove(device);
            }

            DeviceGroupModel group = GroupList.FirstOrDefault(g => g.GroupName == props.DeviceGroup);
            TreeItem groupItem;
            if (group == null)
            {
                group = new DeviceGroupModel(props.DeviceGroup);
                GroupList.Add(group);
                groupItem = new TreeItem(group.GroupName, group);
                _root.Children.Add(groupItem);
            }
            else
            {
                groupItem = _root.Children.First(i => i.OriginItem == group);
            }

            if (_removed.TryGetValue(props.DeviceMACAddressDisplay, out device))
            {
                _removed.Remove(props.DeviceMACAddressDisplay);
                device.Update(props);
            }
            else
            {
                device = new DeviceModel(props);
            }
            group.DeviceList.Add(device);
            groupItem.Children.Add(new TreeItem(device.TouchViewText, device));
        }

        /// <summary>
        /// A group goes with its last device.
        /// </summary>
        private void Remove(DeviceModel device)
        {
            foreach (DeviceGroupModel group in GroupList)
            {
                if (group.DeviceList.Remove(device))
                {
                    _removed[device.Props.DeviceMACAddressDisplay] = device;
                    TreeItem groupItem = _root.Children.First(i => i.OriginItem == group);
                    groupItem.Children.Remove(groupItem.Children.First(i => i.OriginItem == device));
                    if (group.DeviceList.Count == 0)
                    {
                        GroupList.Remove(group);
                        _root.Children.Remove(groupItem);
                    }
                    return;
                }
            }
        }
    }
}
