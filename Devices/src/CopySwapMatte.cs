/*
 * Sends copy, swap and undo requests for matte devices. The caller's source action, destination
 * action and option pass through the base builder, and the item is then sent as an
 * EventSetCopySwap event to DevCopySwap.
 */
using CplClient;
using SharedEnums;

namespace Devices
{
    public class CopySwapMatte : CopySwapBase
    {
        #region ctors
        public CopySwapMatte(string Name, E_DID DID)
            : base(Name, DID)
        {

        }
        #endregion
        #region Methods
        public void Copy(E_DID srcDevice, E_DID destDevice, int srcAction, int destAction, int option)
        {
            // srcAction, destAction and option must each fit in a signed 16-bit value, or
            // Convert.ToInt16 in the builder throws OverflowException before anything is sent; the
            // source IDs stay zero.
            CopySwapItem item = CreateCopySwapItem(eCopySwapAction.eCopy, srcDevice, destDevice, srcAction, destAction, option);

            CplClient.CPLProvider.Instance.Command.SetEventCopySwap(E_EID.EventSetCopySwap, this.DID, item, (short)E_DID.DevCopySwap);
            
        }

        public void Swap(E_DID srcDevice, E_DID destDevice, int srcAction, int destAction, int option)
        {
            CopySwapItem item = CreateCopySwapItem(eCopySwapAction.eSwap, srcDevice, destDevice, srcAction, destAction, option);

            CplClient.CPLProvider.Instance.Command.SetEventCopySwap(E_EID.EventSetCopySwap, this.DID, item, (short)E_DID.DevCopySwap);
            
        }

        public void Undo(E_DID srcDevice, E_DID destDevice, int srcAction, int destAction, int option)
        {
            CopySwapItem item = CreateCopySwapItem(eCopySwapAction.eUndo, srcDevice, destDevice, srcAction, destAction, option);

            CplClient.CPLProvider.Instance.Command.SetEventCopySwap(E_EID.EventSetCopySwap, this.DID, item, (short)E_DID.DevCopySwap);            
        }

        #endregion
    }
}
