/*
 * File operation status, from waiting and in progress to success, several failure kinds,
 * confirmation and transferring.
 */
namespace MMS_Master.Pages.FileOps
{
    public enum E_FileOpsStatus
    {
        Waiting, 	
        InProgress,
        Successful,
        Error,
        Aborted,
        Exception,
        Confirmation,
        OutOfSpace,
        Transferring
    }
}
