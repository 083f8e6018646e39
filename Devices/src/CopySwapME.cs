/*
 * Sends copy, swap and undo requests for ME devices through the base builder and the shared CPL
 * command object. Unlike the keyer and matte variants, the action codes and option are fixed at
 * zero, so only the two device IDs vary.
 */
using CplClient;
using SharedEnums;

namespace Devices
{
    public class CopySwapME : CopySwapBase
    {

        public CopySwapME(string Name, E_DID DID) : base(Name, DID) // ctor
        {

        }

        public void Copy(E_DID srcDevice, E_DID destDevice)
        {
            // The source-ID arguments are also left at their default of zero.
            CopySwapItem item = CreateCopySwapItem(eCopySwapAction.eCopy, srcDevice, destDevice, 0, 0, 0);

            CplClient.CPLProvider.Instance.Command.SetEventCopySwap(E_EID.EventSetCopySwap, this.DID, item, (short)E_DID.DevCopySwap);

        }

        public void Swap(E_DID srcDevice, E_DID destDevice)
        {
            CopySwapItem item = CreateCopySwapItem(eCopySwapAction.eSwap, srcDevice, destDevice, 0, 0, 0);

            CplClient.CPLProvider.Instance.Command.SetEventCopySwap(E_EID.EventSetCopySwap, this.DID, item, (short)E_DID.DevCopySwap);

        }

        public void Undo(E_DID srcDevice, E_DID destDevice)
        {
            CopySwapItem item = CreateCopySwapItem(eCopySwapAction.eUndo, srcDevice, destDevice, 0, 0, 0);

            CplClient.CPLProvider.Instance.Command.SetEventCopySwap(E_EID.EventSetCopySwap, this.DID, item, (short)E_DID.DevCopySwap); 
        }
    }
}
