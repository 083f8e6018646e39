/*
 * Exposes one device's configuration parameters as named properties. Each getter looks up the
 * inherited State collection with a fixed numeric parameter ID cast to E_PID. Any reading or
 * writing of a value goes through the IProperty that the base class holds for that ID. The class
 * keeps no state of its own beyond what the base holds.
 */
namespace Devices
{
    using CplClient;
    using Devices.CplParameters;
    using LogNut;
    using SharedEnums;
    using System;

    public class GPIInSysConfig : DeviceBase
    {
        /// <summary>
        /// Passes the name and DID straight to DeviceBase, which sets up the State collection that
        /// every property getter below reads.
        /// </summary>
        public GPIInSysConfig(string Name, E_DID DID) : base(Name, DID)
        {
        }

        public IProperty Action
        {
            get
            {
                // The IDs used here run from 5170 to 5181, but the properties are not declared in
                // ID order, so look up each ID at its own getter.
                return base.State[(E_PID)5170];
            }
        }

        public IProperty Enable
        {
            get
            {
                return base.State[(E_PID)5172];
            }
        }

        public IProperty EDPMRegEnabledLevels
        {
            get
            {
                return base.State[(E_PID)5181];
            }
        }

        public IProperty RecallEmemAutoRunOn
        {
            get
            {
                return base.State[(E_PID)5179];
            }
        }

        public IProperty RecallEmemRegister
        {
            get
            {
                return base.State[(E_PID)5177];
            }
        }

        public IProperty RecallMacroRegister
        {
            get
            {
                return base.State[(E_PID)5180];
            }
        }

        public IProperty RegEnabledLevels
        {
            get
            {
                return base.State[(E_PID)5178];
            }
        }

        public IProperty SelectSourceInput
        {
            get
            {
                return base.State[(E_PID)5174];
            }
        }

        public IProperty SelectSourceResource
        {
            get
            {
                return base.State[(E_PID)5173];
            }
        }

        public IProperty TriggerName
        {
            get
            {
                return base.State[(E_PID)5171];
            }
        }

        public IProperty TriggerTransAction
        {
            get
            {
                return base.State[(E_PID)5176];
            }
        }

        public IProperty TriggerTransResource
        {
            get
            {
                return base.State[(E_PID)5175];
            }
        }
    }
}
