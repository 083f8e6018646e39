/*
 * Holds the fine and course scale values for one pid, and both can be changed after construction.
 * The constructor takes fine first and course second, which is the reverse of the interface's
 * property order, so argument order matters at call sites.
 */
namespace ThumbWheelScales
{
    public class ThumbWheelScale : IThumbWheelScale
    {
        private double fineScale;

        private double courseScale;

        public ThumbWheelScale(double fineScale, double courseScale)
        {
            this.fineScale = fineScale;
            this.courseScale = courseScale;
        }
       
        public double FineScale 
        { 
            get { return fineScale; }
            set { fineScale = value; }
        }

        public double CourseScale 
        {
            get { return courseScale; }
            set { courseScale = value; }
        }
    }
}
