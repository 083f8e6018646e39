/*
 * Sends source copy, swap, undo and eCopyAnotherSrcMemBus requests. The public methods differ only
 * in their action code. Each passes the full parameter set to a private builder that, unlike the
 * base builder, also stores a format byte and a memory delimiter byte. The item is then sent as an
 * EventSetCopySwap event from this device to DevCopySwap.
 */
using System;
using System.Net;
using CplClient;
using SharedEnums;

namespace Devices
{
    public class CopySwapSource : CopySwapBase
    {

        #region ctors
        public CopySwapSource(string Name, E_DID DID)
            : base(Name, DID)
        {

        }
        #endregion
        #region Methods

        /// <summary>
        /// This is the only request here built with eCopyAnotherSrcMemBus; its parameters pass
        /// unchanged to the builder.
        /// </summary>
        public void CopyAnotherSrcMemBus(E_DID srcDevice, E_DID destDevice, int srcSourceID, int destSourceID, int srcAction, int destAction, int format, int option, int srcMemDelimeter)
        {
            CopySwapItem item = CreateCopySwapSrcMemItem(eCopySwapAction.eCopyAnotherSrcMemBus, srcDevice, destDevice, srcSourceID, destSourceID, srcAction, destAction, format, option, srcMemDelimeter);

            CplClient.CPLProvider.Instance.Command.SetEventCopySwap(E_EID.EventSetCopySwap, this.DID, item, (short)E_DID.DevCopySwap);
        }

        public void Copy(E_DID srcDevice, E_DID destDevice, int srcSourceID, int destSourceID, int srcAction, int destAction, int format, int option, int srcMemDelimeter)
        {
            CopySwapItem item = CreateCopySwapSrcMemItem(eCopySwapAction.eCopy, srcDevice, destDevice, srcSourceID, destSourceID, srcAction, destAction, format, option, srcMemDelimeter);

            CplClient.CPLProvider.Instance.Command.SetEventCopySwap(E_EID.EventSetCopySwap, this.DID, item, (short)E_DID.DevCopySwap);
        }

        public void Swap(E_DID srcDevice, E_DID destDevice, int srcSourceID, int destSourceID, int srcAction, int destAction, int format, int option, int srcMemDelimeter)
        {
            CopySwapItem item = CreateCopySwapSrcMemItem(eCopySwapAction.eSwap, srcDevice, destDevice, srcSourceID, destSourceID, srcAction, destAction, format, option, srcMemDelimeter);

            CplClient.CPLProvider.Instance.Command.SetEventCopySwap(E_EID.EventSetCopySwap, this.DID, item, (short)E_DID.DevCopySwap);
        }

        public void Undo(E_DID srcDevice, E_DID destDevice, int srcSourceID, int destSourceID, int srcAction, int destAction, int format, int option, int srcMemDelimeter)
        {
            CopySwapItem item = CreateCopySwapSrcMemItem(eCopySwapAction.eUndo, srcDevice, destDevice, srcSourceID, destSourceID, srcAction, destAction, format, option, srcMemDelimeter);

            CplClient.CPLProvider.Instance.Command.SetEventCopySwap(E_EID.EventSetCopySwap, this.DID, item, (short)E_DID.DevCopySwap);
        }


        /// <summary>
        /// Fills the same fields as the base builder, plus nFormat and SrcMemDelimeter. Every int
        /// and enum goes through a checked Convert call, so out-of-range input throws before the
        /// item exists.
        /// </summary>
        private CopySwapItem CreateCopySwapSrcMemItem(eCopySwapAction action, E_DID srcDevice, E_DID destDevice, int srcSourceID, int destSourceID, int srcAction, int destAction, int format, int option, int srcMemDelimeter)
        {
            CopySwapItem item = new CopySwapItem();
            // Single-byte fields are stored as given, with no byte swap; Convert.ToByte throws
            // OverflowException outside 0..255.
            item.nFormat = Convert.ToByte(format);
            item.nCommand = Convert.ToByte(action);            
            item.nOption = IPAddress.HostToNetworkOrder(Convert.ToInt16(option));
            // Device IDs are the enum values taken as 32-bit ints and swapped to network order; on
            // a little-endian host, 1 becomes 16777216.
            item.lSrcDID = IPAddress.HostToNetworkOrder(Convert.ToInt32(srcDevice));
            item.lDestDID = IPAddress.HostToNetworkOrder(Convert.ToInt32(destDevice));
            item.SrcSourceID = IPAddress.HostToNetworkOrder(Convert.ToInt32(srcSourceID));
            item.DestSourceID = IPAddress.HostToNetworkOrder(Convert.ToInt32(destSourceID));
            // Action codes are narrowed to 16 bits, swapped, then widened back to int, so the
            // value sits in the low two bytes.
            item.SrcAction = (int)IPAddress.HostToNetworkOrder(Convert.ToInt16(srcAction));
            item.DestAction = (int)IPAddress.HostToNetworkOrder(Convert.ToInt16(destAction));
            item.SrcMemDelimeter = Convert.ToByte(srcMemDelimeter);
            return item;
        }

        #endregion
    }
}
