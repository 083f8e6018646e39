/*
 * Key frame on a tick bar: its time and whether it is a pause point.
 */
namespace MMS_Master.CustomControls
{
    public interface IKeyFramesTickBarElement
    {
        double KeyFrameTime { get; }
        bool IsPauseAtKeyFrame { get; }
    }
}
