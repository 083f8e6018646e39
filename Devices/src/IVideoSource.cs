/*
 * Gives a video source a settable integer ID that callers can read and change.
 */
namespace Devices
{
    public interface IVideoSource
    {
        int VideoSourceID { get; set; }
    }
}
