/*
 * Sends copy and undo requests for timeline devices; there is no swap here. Both methods pass
 * device IDs, source IDs, action codes and option to a private builder. The resulting item is sent
 * as an EventSetCopySwap event from this device to DevCopySwap.
 */
using System;
using System.Net;
using CplClient;
using SharedEnums;

namespace Devices
{
    public class CopySwapTimeline : CopySwapBase
    {

        #region ctors
        public CopySwapTimeline(string Name, E_DID DID) : base(Name, DID)
        {

        }
        #endregion
        #region Methods
        public void Copy(E_DID srcDevice, E_DID destDevice, int srcSourceID, int destSourceID, int srcAction, int destAction, int option)
        {
            // Source IDs are 32-bit and swapped whole. The action codes and option must fit in 16
            // bits, or the builder throws OverflowException and nothing is sent.
            CopySwapItem item = CreateCopySwapTimelineItem(eCopySwapAction.eCopy, srcDevice, destDevice, srcSourceID, destSourceID, srcAction, destAction, option);

            CplClient.CPLProvider.Instance.Command.SetEventCopySwap(E_EID.EventSetCopySwap, this.DID, item, (short)E_DID.DevCopySwap);
        }

        public void Undo(E_DID srcDevice, E_DID destDevice, int srcSourceID, int destSourceID, int srcAction, int destAction, int option)
        {
            CopySwapItem item = CreateCopySwapTimelineItem(eCopySwapAction.eUndo, srcDevice, destDevice, srcSourceID, destSourceID, srcAction, destAction, option);

            CplClient.CPLProvider.Instance.Command.SetEventCopySwap(E_EID.EventSetCopySwap, this.DID, item, (short)E_DID.DevCopySwap);
        }

        /// <summary>
        /// Produces the same field values as the base CreateCopySwapItem called with the two source
        /// IDs. A change to the packet layout must be made in both builders to keep them in step.
        /// </summary>
        private CopySwapItem CreateCopySwapTimelineItem(eCopySwapAction action, E_DID srcDevice, E_DID destDevice, int srcSourceID, int destSourceID, int srcAction, int destAction, int option)
        {
            CopySwapItem item = new CopySwapItem();
            item.nFormat = 0; //not used on timeline
            item.nCommand = Convert.ToByte(action);            
            item.nOption = IPAddress.HostToNetworkOrder(Convert.ToInt16(option));
            item.lSrcDID = IPAddress.HostToNetworkOrder(Convert.ToInt32(srcDevice));
            item.lDestDID = IPAddress.HostToNetworkOrder(Convert.ToInt32(destDevice));
            item.SrcSourceID = IPAddress.HostToNetworkOrder(Convert.ToInt32(srcSourceID));
            item.DestSourceID = IPAddress.HostToNetworkOrder(Convert.ToInt32(destSourceID));
            item.SrcAction = (int)IPAddress.HostToNetworkOrder(Convert.ToInt16(srcAction));
            item.DestAction = (int)IPAddress.HostToNetworkOrder(Convert.ToInt16(destAction));
            return item;
        }

        #endregion
    }
}
