using System;
using SharedEnums;
using Devices.CplParameters;

namespace Devices
{
    /// <summary>
    /// A source-to-device mapping whose device ID is derived from the source, the device type and
    /// the instance.
    /// </summary>
    public sealed class ExtDeviceSrcMap : DeviceBase
    {
        private int idx = -1;
        public ExtDeviceSrcMap(string Name, int srcID, int devType, int instance)
            : base(Name, (E_DID)(0x78000000 + ((srcID) * 256) + devType + ((instance) * 16)), true)
        {
            try
            {
                idx = srcID;
                ((DeviceProperty)Frame.Instance.Surface_Global.WhatSuiteAmI).PropertyChanged += OnWhatSuiteAmIPropertyChanged;

            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Holds the source number passed in. It stays -1 only when the constructor throws before
        /// assigning it.
        /// </summary>
        public int Index {
            get { return idx; }
        }
	    public IProperty SwitcherSrcID {
		    get{ return State[E_PID.PID_SOURCE_P0];}
        }

        /// <summary>
        /// Call this before discarding the map, or the global WhatSuiteAmI property keeps a
        /// reference to it and keeps invoking its handler.
        /// </summary>
        public void RemovePropertyChangedEventHandler()
        {
            ((DeviceProperty)Frame.Instance.Surface_Global.WhatSuiteAmI).PropertyChanged -= OnWhatSuiteAmIPropertyChanged;
        }
    }
}
