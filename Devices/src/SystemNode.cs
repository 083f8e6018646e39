/*
 * Exposes one system node's name, suite number, control-surface number, port range and IP address
 * as IProperty objects read by PID from the inherited State. It keeps no fields and only forwards
 * its name and DID to DeviceBase.
 */
using Devices.CplParameters;
using SharedEnums;



namespace Devices
{
    public class SystemNode : DeviceBase
    {
        public SystemNode(string Name, SharedEnums.E_DID DID)
            : base(Name, DID)
        {
        }

        #region Properties
        public IProperty NodeName
        {
            get
            {
                return State[E_PID.NodeName];
            }
        }

        /// <summary>
        /// SuiteNumber, StartPort, EndPort and IPAddress read the Node-prefixed PIDs, while
        /// ControlSurfaceNumber reads a PID with the same name.
        /// </summary>
        public IProperty SuiteNumber
        {
            get
            {
                return State[E_PID.NodeSuiteNumber];
            }
        }

        public IProperty ControlSurfaceNumber
        {
            get
            {
                return State[E_PID.ControlSurfaceNumber];
            }
        }

        public IProperty StartPort
        {
            get
            {
                return State[E_PID.NodeStartPort];
            }
        }
        public IProperty EndPort
        {
            get
            {
                return State[E_PID.NodeEndPort];
            }
        }

        public IProperty IPAddress
        {
            get
            {
                return State[E_PID.NodeIPAddress];
            }
        }
        #endregion
    }
}
