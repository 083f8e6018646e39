using System;
using System.Net;

using SharedEnums;
using CplClient;
using Devices.CplParameters;


namespace Devices
{
    /// <summary>
    /// The CopySwapItem structure is marshalled down to CPL and must
    /// mirror the CPL definition (25 packed bytes).
    /// 
    /// Copy file from source device to destination device.
    /// Swap contents between two files.
    /// Undo contents in destination device.
    /// </summary>
    public class CopySwap : DeviceBase
    {
        #region Construction
        /// <summary>
        /// The action, source, destination and option travel as arguments, and the device ID picks
        /// which display receives the event.
        /// </summary>
        public CopySwap(string Name, E_DID DID) : base(Name, DID)
        {
        }
        #endregion Construction
        #region Properties
        public IProperty Busy
        {
            get
            {
                // This reports whether a copy, swap or undo is still running on the device.
                return State[E_PID.kKeyMemBusyKmCopySwapUndo];
            }
        }
        #endregion Properties
        #region Methods
        public void Copy(E_DID srcDevice, E_DID destDevice, int option)
        {
            CopySwapItem cs = CreateCopySwapItem(eCopySwapAction.Copy, srcDevice, destDevice, option);
            // The 25 is the packed size of CopySwapItem and has to change if the structure does.
            CPLProvider.Instance.Command.SetEventCopySwap(E_EID.kEidDisplayCopySwapUndo, this.DID, cs, (short)25);
        }
        public void Swap(E_DID srcDevice, E_DID destDevice, int option)
        {
            CopySwapItem cs = CreateCopySwapItem(eCopySwapAction.Swap, srcDevice, destDevice, option);
            CPLProvider.Instance.Command.SetEventCopySwap(E_EID.kEidDisplayCopySwapUndo, this.DID, cs, (short)25);
        }
        public void Undo(E_DID srcDevice, E_DID destDevice, int option)
        {
            CopySwapItem cs = CreateCopySwapItem(eCopySwapAction.Undo, srcDevice, destDevice, option);
            CPLProvider.Instance.Command.SetEventCopySwap(E_EID.kEidDisplayCopySwapUndo, this.DID, cs, (short)25);
        }

        /// <summary>
        /// Initializes the structure to be sent.
        /// </summary>
        /// <param name="action">Copy/Swap/Undo</param>
        /// <param name="srcDevice">Source device</param>
        /// <param name="destDevice">Destination device</param>
        /// <param name="option">Copy/swap/undo option</param>
        /// <returns>Ready-to-send structure.</returns>
        private CopySwapItem CreateCopySwapItem(eCopySwapAction action, E_DID srcDevice, E_DID destDevice, int option)
        {
            // Multi-byte fields are put in network byte order before sending, and the one-byte
            // command needs no reordering.
            CopySwapItem cs = new CopySwapItem()
            {
                nFormat = 0,
                nCommand = Convert.ToByte(action),
                nOption = (int)IPAddress.HostToNetworkOrder(Convert.ToInt16(option)),
                lSrcDID = IPAddress.HostToNetworkOrder(Convert.ToInt32(srcDevice)),
                lDestDID = IPAddress.HostToNetworkOrder(Convert.ToInt32(destDevice)),
                SrcSourceID = 0,
                DestSourceID = 0
            };

            return cs;
        }
        #endregion Methods
    }
}
