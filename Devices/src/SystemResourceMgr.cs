/*
 * Sends resource assign and release events for a suite and exposes available frame memory by PID.
 * Each event builds a fixed-size payload. Every DID goes in as four bytes and the suite offset as
 * two, all in reversed BitConverter order, which puts the most significant byte first on a
 * little-endian host. Exceptions from building or sending the payload reach the caller.
 */
using System;
using System.Text;
using Devices.CplParameters;
using SharedEnums;
using Devices.CPLClientDotNet;
using System.Xml.Serialization;
using LogNut;



namespace Devices
{
    public class SystemResourceMgr : DeviceBase
    {
        public SystemResourceMgr(string Name, SharedEnums.E_DID DID)
            : base(Name, DID)
        {
        }

        #region Properties
        public IProperty FrameMemoryAvail
        {
            get
            {
                return State[E_PID.FrameMemoryAvail];
            }
        }
        #endregion

        #region Events
        public void ReleaseResource(E_DID logicalDID, SuiteIDType suite)
        {
            // Convert.ToUInt32 throws OverflowException if the DID's int value is negative.
            byte[] logicalDIDBytes = System.BitConverter.GetBytes(System.Convert.ToUInt32((int)logicalDID));
            ushort suiteOffset = 0;
            // The owner suite maps to offset 0 and suites 2, 3 and 4 map to 2, 4 and 6. Any other
            // SuiteIDType leaves the offset at 0, the same as the owner.
            switch (suite)
            {
                case SuiteIDType.SUITEID_OWNER:
                    suiteOffset = 0;
                    break;
                case SuiteIDType.SUITEID_2:
                    suiteOffset = 2;
                    break;
                case SuiteIDType.SUITEID_3:
                    suiteOffset = 4;
                    break;
                case SuiteIDType.SUITEID_4:
                    suiteOffset = 6;
                    break;
            }
            byte[] suiteOffsetBytes = System.BitConverter.GetBytes(suiteOffset);
            // The payload is 6 bytes: DID in bytes 0–3 and suite offset in 4–5. For example, on a
            // little-endian host DID 0x00012345 with SUITEID_3 gives 00 01 23 45 00 04.
            short eventDataByteCount = 6;

            byte[] eventData = new byte[eventDataByteCount];

            // Need to swap the order of the bytes in each number for the
            // event data
            eventData[0] = logicalDIDBytes[3];
            eventData[1] = logicalDIDBytes[2];
            eventData[2] = logicalDIDBytes[1];
            eventData[3] = logicalDIDBytes[0];

            eventData[4] = suiteOffsetBytes[1];
            eventData[5] = suiteOffsetBytes[0];

            // Send event
            this.SendEvent(E_EID.ReleaseResource, eventData, eventDataByteCount);
        }

        /// <summary>
        /// Uses the same encoding as ReleaseResource but sends 10 bytes: logical DID in bytes 0–3,
        /// physical DID in 4–7, and suite offset in 8–9.
        /// </summary>
        public void AssignResource(E_DID logicalDID, E_DID physicalDID, SuiteIDType suite)
        {
            byte[] logicalDIDBytes = System.BitConverter.GetBytes(System.Convert.ToUInt32((int)logicalDID));
            byte[] physicalDIDBytes = System.BitConverter.GetBytes(System.Convert.ToUInt32((int)physicalDID));
            ushort suiteOffset = 0;
            switch (suite)
            {
                case SuiteIDType.SUITEID_OWNER:
                    suiteOffset = 0;
                    break;
                case SuiteIDType.SUITEID_2:
                    suiteOffset = 2;
                    break;
                case SuiteIDType.SUITEID_3:
                    suiteOffset = 4;
                    break;
                case SuiteIDType.SUITEID_4:
                    suiteOffset = 6;
                    break;
            }
            byte[] suiteOffsetBytes = System.BitConverter.GetBytes(suiteOffset);
            short eventDataByteCount = 10;

            byte[] eventData = new byte[eventDataByteCount];

            // Need to swap the order of the bytes in each number for the
            // event data
            eventData[0] = logicalDIDBytes[3];
            eventData[1] = logicalDIDBytes[2];
            eventData[2] = logicalDIDBytes[1];
            eventData[3] = logicalDIDBytes[0];

            eventData[4] = physicalDIDBytes[3];
            eventData[5] = physicalDIDBytes[2];
            eventData[6] = physicalDIDBytes[1];
            eventData[7] = physicalDIDBytes[0];

            eventData[8] = suiteOffsetBytes[1];
            eventData[9] = suiteOffsetBytes[0];

            // Send event
            this.SendEvent(E_EID.AssignResource, eventData, eventDataByteCount);
        }

        #endregion
    }
}
