/*
 * Names three dialog purposes: Delete, Override and Error.
 */
namespace MMS_Master.CustomControls
{
    public enum E_DialogUsage
    {
        Delete,
        Override,
        Error,        
    }
}
