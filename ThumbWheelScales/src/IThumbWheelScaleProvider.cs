/*
 * Looks up fine and course scales by pid and reports whether a pid has one.
 */
namespace ThumbWheelScales
{
    public interface IThumbWheelScaleProvider
    {
        double GetCourseScale(string pid);
        double GetFineScale(string pid);
        bool HasScale(string pid);
    }
}
