/*
 * Describes a pair of fine and course scale values held together.
 */
namespace ThumbWheelScales
{
    public interface IThumbWheelScale
    {
        double CourseScale { get; set; }
        double FineScale { get; set; }
    }
}
