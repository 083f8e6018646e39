/*
 * Supplies the busy flag and the packet builder shared by the copy/swap device classes. A caller's
 * action, device IDs, action codes, option and source IDs are packed into one CopySwapItem, with
 * multi-byte fields in network byte order, ready to pass to the CPL command object.
 */
using System;
using System.Net;
using CplClient;
using SharedEnums;
using Devices.CplParameters;

namespace Devices
{
    public class CopySwapBase : DeviceBase
    {
        #region ctors
        public CopySwapBase(string Name, E_DID DID)
            : base(Name, DID)
        {

        }
        #endregion
        #region Properties
        /// <summary>
        /// Reads the busy entry from this device's State table on every access.
        /// </summary>
        public IProperty Busy { get { return State[SharedEnums.E_PID.BoolCopySwapBusy]; } }
        #endregion
        #region Methods
        protected CopySwapItem CreateCopySwapItem(eCopySwapAction action, E_DID srcDevice, E_DID destDevice, int srcAction, int destAction, int option, int srcSrcID = 0, int dstSrcID = 0)
        {
            CopySwapItem item = new CopySwapItem();
            // The format byte is fixed at zero here; the builder in CopySwapSource fills it from
            // its own argument instead.
            item.nFormat = 0;
            item.nCommand = Convert.ToByte(action);
            // Convert.ToInt16 throws OverflowException outside -32768..32767, and
            // HostToNetworkOrder then swaps the bytes on a little-endian host, so option 1 becomes
            // 256.
            item.nOption = IPAddress.HostToNetworkOrder(Convert.ToInt16(option));
            // The swapped 16-bit value is widened to int with sign extension, so only its low two
            // bytes carry the code; on a little-endian host, 128 becomes -32768.
            item.SrcAction = (int)IPAddress.HostToNetworkOrder(Convert.ToInt16(srcAction));
            item.DestAction = (int)IPAddress.HostToNetworkOrder(Convert.ToInt16(destAction));
            item.lSrcDID = IPAddress.HostToNetworkOrder(Convert.ToInt32(srcDevice));
            item.lDestDID = IPAddress.HostToNetworkOrder(Convert.ToInt32(destDevice));
            item.SrcSourceID = IPAddress.HostToNetworkOrder(Convert.ToInt32(srcSrcID));
            item.DestSourceID = IPAddress.HostToNetworkOrder(Convert.ToInt32(dstSrcID));
            return item;
        }
        #endregion
    }
}
