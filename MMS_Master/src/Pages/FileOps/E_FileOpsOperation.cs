/*
 * Steps of a file ops load or save, from sending the command through initializing, transferring,
 * loading or saving, to cancellation.
 */
namespace MMS_Master.Pages.FileOps
{
    public enum E_FileOpsOperation
    {
        SendLoadCommand,	
        SendSaveCommand,	
        InitializingTempBeforeLoad,
        InitializingTempBeforeSave,
        DeletingRegBeforeSave,	
        Loading, 	
        Saving,	
        TransferringBeforeLoad,
        TransferringAfterSave,
        CancelledLoad,
        CancelledSave,
        Cancel
    }
}
