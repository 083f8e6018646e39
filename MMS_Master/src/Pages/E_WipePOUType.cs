/*
 * Wipe POU kind: Keyer or Partition.
 */
namespace MMS_Master.Pages
{
    public enum E_WipePOUType
    {
        Keyer,
        Partition
    }
}
