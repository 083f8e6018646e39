/*
 * Wraps an Ethernet tally device as a DeviceBase. Each getter reads an IProperty from State by
 * property ID: the enable flags, the connection and subscription state, the IP address, and the
 * application name and version. The constructor only forwards Name and DID to the base.
 */
using SharedEnums;

using Devices.CplParameters;

namespace Devices
{
    public class EthernetTally : DeviceBase
    {
        public EthernetTally(string Name, E_DID DID)
            : base(Name, DID)
        {

        }

        public IProperty ETallyEnabled
        {
            get { return State[E_PID.PID_ETALLY_ENABLED]; }
        }

        public IProperty ETallyECPEnabled
        {
            get { return State[E_PID.PID_ETALLY_ECP_ENABLED]; }
        }

        public IProperty ETallyConnectionState
        {
            get { return State[E_PID.PID_ETALLY_CONNECTION_STATE]; }
        }

        public IProperty ETallySubscriptionState
        {
            get { return State[E_PID.PID_ETALLY_SUBSCRIPTION_STATE]; }
        }
        public IProperty ETallyIpAddress
        {
            get { return State[E_PID.PID_ETALLY_IP_ADDRESS]; }
        }
        public IProperty ETallyAppName
        {
            get { return State[E_PID.PID_ETALLY_APP_NAME]; }
        }
        public IProperty ETallyAppVersion
        {
            get { return State[E_PID.PID_ETALLY_APP_VERSION]; }
        }
    }
}
