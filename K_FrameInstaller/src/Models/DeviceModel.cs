using CsLib;
using CsNetworkDeviceAgent;
using K_FrameInstaller.SystemView;
using K_FrameUpdate;
using System;
using System.Net;

namespace K_FrameInstaller.Models
{
    /// <summary>
    /// One device of the system view: the properties of its scan and the procedure that updates
    /// it, null when no procedure is known for its class.
    /// </summary>
    public class DeviceModel : BaseViewModel, ISystemDevice, IComparable
    {
        private bool _isSelected;

        public DeviceModel(DeviceProperties props)
        {
            Props = props;
            UpdateProcedure = DeviceUpdateProcedure.GetModel(props);
        }

        public DeviceProperties Props { get; private set; }
        public DeviceUpdateProcedure UpdateProcedure { get; private set; }

        public string TouchViewText
        {
            get { return string.Format("{0} ({1})", Props.DeviceAlias, Props.DeviceIPAddress); }
        }

        /// <summary>
        /// Takes the properties of a later scan of the same device. An edit of the info pane not
        /// yet sent (a Display copy that differs from its scanned value) is kept.
        /// </summary>
        public void Update(DeviceProperties props)
        {
            if (Props.DeviceAliasDisplay != Props.DeviceAlias) props.DeviceAliasDisplay = Props.DeviceAliasDisplay;
            if (Props.DeviceIPAddressDisplay != Props.DeviceIPAddress) props.DeviceIPAddressDisplay = Props.DeviceIPAddressDisplay;
            if (Props.SubnetMaskDisplay != Props.SubnetMask) props.SubnetMaskDisplay = Props.SubnetMaskDisplay;
            if (Props.GatewayAddressDisplay != Props.GatewayAddress) props.GatewayAddressDisplay = Props.GatewayAddressDisplay;
            if (Props.LocationDisplay != Props.Location) props.LocationDisplay = Props.LocationDisplay;
            if (Props.AssetTagDisplay != Props.AssetTag) props.AssetTagDisplay = Props.AssetTagDisplay;
            Props = props;
            Notify("Props");
            Notify("TouchViewText");
        }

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

        /// <summary>
        /// True when both scans put the device at the same place in the views: the same group,
        /// type, name and alias.
        /// </summary>
        public static bool TreeItemEquality(DeviceProperties a, DeviceProperties b)
        {
            return a.DeviceGroup == b.DeviceGroup &&
                   a.DeviceType == b.DeviceType &&
                   a.DeviceName == b.DeviceName &&
                   a.DeviceAlias == b.DeviceAlias;
        }

        /// <summary>
        /// Orders devices by IP address, byte by byte; addresses that do not parse compare as text.
        /// </summary>
        public int CompareTo(object obj)
        {
            DeviceModel other = (DeviceModel)obj;
            IPAddress mine, theirs;
            if (IPAddress.TryParse(Props.DeviceIPAddress, out mine) && IPAddress.TryParse(other.Props.DeviceIPAddress, out theirs))
            {
                byte[] a = mine.GetAddressBytes();
                byte[] b = theirs.GetAddressBytes();
                for (int i = 0; i < a.Length && i < b.Length; i++)
                {
                    if (a[i] != b[i])
                    {
                        return a[i].CompareTo(b[i]);
                    }
                }
                return a.Length.CompareTo(b.Length);
            }
            return string.CompareOrdinal(Props.DeviceIPAddress, other.Props.DeviceIPAddress);
        }
    }
}
