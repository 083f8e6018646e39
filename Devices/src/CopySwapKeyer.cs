/*
 * Sends copy, swap and undo requests for keyer devices. Each call builds a CopySwapItem through
 * the base builder, with both action codes zero and the caller's option, and hands it to the
 * shared CPL command object.
 */
using CplClient;
using SharedEnums;

namespace Devices
{
    public class CopySwapKeyer : CopySwapBase
    {
        #region ctors
        public CopySwapKeyer(string Name, E_DID DID) // ctor
            : base(Name, DID)
        {

        }
        #endregion
        #region Methods
        public void Copy(E_DID srcDevice, E_DID destDevice, int option)
        {
            CopySwapItem item = CreateCopySwapItem(eCopySwapAction.eCopy, srcDevice, destDevice, 0, 0, option);
            
            // Sent as an EventSetCopySwap event from this device's DID to the DevCopySwap ID,
            // which is narrowed to short; the call returns nothing.
            CplClient.CPLProvider.Instance.Command.SetEventCopySwap(E_EID.EventSetCopySwap, this.DID, item, (short)E_DID.DevCopySwap);
            
        }

        public void Swap(E_DID srcDevice, E_DID destDevice, int option)
        {
            CopySwapItem item = CreateCopySwapItem(eCopySwapAction.eSwap, srcDevice, destDevice, 0, 0, option);

            CplClient.CPLProvider.Instance.Command.SetEventCopySwap(E_EID.EventSetCopySwap, this.DID, item, (short)E_DID.DevCopySwap);
        }

        public void Undo(E_DID srcDevice, E_DID destDevice, int option)
        {
            CopySwapItem item = CreateCopySwapItem(eCopySwapAction.eUndo, srcDevice, destDevice, 0, 0, option);

            CplClient.CPLProvider.Instance.Command.SetEventCopySwap(E_EID.EventSetCopySwap, this.DID, item, (short)E_DID.DevCopySwap);            
        }

        #endregion
    }
}
