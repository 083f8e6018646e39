/*
 * Read is bit 1 and write is bit 2, so SPReadWrite, 3, is their OR.
 */
namespace CplClient
{
    public enum E_SurfacePermission
    {
        SPNotAssigned = 0,      // unassigned
        SPRead = 1,             // read-only
        SPWrite = 2,            // write-only
        SPReadWrite = 3,        // read-write
    }
}
