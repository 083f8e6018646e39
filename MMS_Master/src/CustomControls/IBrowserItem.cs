/*
 * Minimal browser entry exposing a read-only name and full name.
 */
namespace MMS_Master.CustomControls
{
    public interface IBrowserItem
    {
        string Name { get; }
        string FullName { get; }


    }
}
