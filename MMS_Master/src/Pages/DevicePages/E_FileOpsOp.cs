/*
 * File operation kind for a device page: none, save or load.
 */
using MMS_Master.Pages.FileOps;

namespace MMS_Master.Pages.DevicePages
{
    public enum E_FileOpsOp
    {
        kNone,
        kSave,
        kLoad   
    }
}
