/*
 * Lazily builds one shared holder for two separate DeviceStateFactory objects and a
 * DevicePropertyFactory, all created together the first time Instance is read.
 */
using System;
using LogNut;

namespace Devices.CplParameters
{
    public class CplPidManager
    {
        static CplPidManager instance = null;
        public static CplPidManager Instance
        {
            get 
	        { 
                // The first read creates the manager, and later reads return that same object.
                if (instance == null)
                {
                    instance = new CplPidManager();
                }
                return instance; 
	        }
        }
 
        public DeviceStateFactory DeviceStateFactory { get; private set; }
        public DeviceStateFactory GlobalDeviceStateFactory { get; private set; }
        public DevicePropertyFactory DevicePropertyFactory { get; private set; }

        private CplPidManager()
        {
            try
            {
                DeviceStateFactory = new DeviceStateFactory();
                GlobalDeviceStateFactory = new DeviceStateFactory();
                DevicePropertyFactory = new DevicePropertyFactory();
            }
            catch (Exception ex)
            {
                // Factories assigned before the exception keep their values, later ones stay null,
                // and the manager is still returned.
                LogManager.LogException(ex);
            }
        }
    }
}
