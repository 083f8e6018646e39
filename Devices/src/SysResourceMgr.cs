/*
 * Sends system resource-manager events and exposes two pool-availability properties read by PID
 * from the inherited State. Each Send method passes an event ID to DeviceBase.SendEvent. Most also
 * pass a caller-built byte array and its length as a short, and the payload goes out as given,
 * with no byte reordering here.
 */
using LogNut;
using SharedEnums;
using Devices.CplParameters;
using Devices.CPLClientDotNet;
using Devices.NewtonDotNet;
using System.Xml.Serialization;

namespace Devices
{
    public class SysResourceMgr : DeviceBase
    {
        public SysResourceMgr(string Name, SharedEnums.E_DID DID)
            : base(Name, DID)
        {
        }

        #region Properties
        public IProperty SysStatePoolCKAvail
        {
            get
            {
                return State[E_PID.SysStatePoolCKAvail];
            }
        }
        public IProperty SysStatePoolTEAvail
        {
            get
            {
                return State[E_PID.SysStatePoolTEAvail];
            }
        }
        #endregion
        #region Events
        /// <summary>
        /// Every exception from SendEvent is swallowed without logging, so callers cannot tell
        /// whether the event was sent. A null eventData throws on .Length inside the try and is
        /// dropped in the same way.
        /// </summary>
        public void SendEventLogTimestamp(byte[] eventData)
        {
            try
            {
                SendEvent(E_EID.LogTimestamp, eventData, (short)eventData.Length);
            }
            catch
            {
            }
        }

        public void SendEventRequestIPTimingData(byte[] eventData)
        {
            try
            {
                SendEvent(E_EID.RequestIPTimingData, eventData, (short)eventData.Length);
            }
            catch
            {
            }
        }

        public void SendEventSuiteAssignResource(byte[] eventData)
        {
            try
            {
                SendEvent(E_EID.SuiteAssignResource, eventData, (short)eventData.Length);
            }
            catch
            {
            }
        }

        public void SendEventSuiteReleaseResources(byte[] eventData)
        {
            try
            {
                SendEvent(E_EID.SuiteReleaseResources, eventData, (short)eventData.Length);
            }
            catch
            {
            }
        }

        /// <summary>
        /// SuiteReleaseResourcesAll, Shutdown and SuiteAcquireDesired use the SendEvent overload
        /// that takes no payload.
        /// </summary>
        public void SendEventSuiteReleaseResourcesAll()
        {
            try
            {
                SendEvent(E_EID.SuiteReleaseResourcesAll);
            }
            catch
            {
            }
        }

        public void SendEventShutdown()
        {
            try
            {
                SendEvent(E_EID.Shutdown );
            }
            catch
            {
            }
        }

        /// <summary>
        /// The caller builds the whole payload, including its byte order.
        /// </summary>
        public void SendEventSuiteSetTEPoolSize(byte[] eventData)
        {
            try
            {
                SendEvent(E_EID.SuiteSetTEPoolSize, eventData, (short)eventData.Length);
            }
            catch
            {
            }
        }

        public void SendEventSuiteAcquireDesired()
        {
            try
            {
                SendEvent(E_EID.SuiteAcquireDesired);
            }
            catch
            {
            }
        }
        #endregion
    }
}
