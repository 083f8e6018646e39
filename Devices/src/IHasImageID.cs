/*
 * Gives a type an unsigned image ID that can be both read and written.
 */
namespace Devices
{
    public interface IHasImageID
    {
        uint ImageID { get; set; }
    }
}
