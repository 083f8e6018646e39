/*
 * Answers scale queries for a pid by reading a parser's dictionary at call time. It returns 0.0
 * when the pid is null or unknown.
 */
namespace ThumbWheelScales
{
    public class ThumbWheelScaleProvider : IThumbWheelScaleProvider
    {
        public const double DEFAULT_SCALE_VALUE = 0.0;
        private string csvFilePath;
        private IThumbWheelScaleFileParser thumbWheelScaleFileParser;

        /// <summary>
        /// The parser is built through the factory before this body runs, so the file has already
        /// been read by then.
        /// </summary>
        public ThumbWheelScaleProvider(string csvFilePath)
            : this(ThumbWheelScaleObjectFactory.GetFileParser(csvFilePath))
        {
            this.csvFilePath = csvFilePath;
        }

        public ThumbWheelScaleProvider(IThumbWheelScaleFileParser thumbWheelScaleFileParser)
        {
            this.thumbWheelScaleFileParser = thumbWheelScaleFileParser;
        }

        public double GetFineScale(string pid)
        {
            if (pid == null)
            {
                return DEFAULT_SCALE_VALUE;
            }

            IThumbWheelScale scale;
            // TryGetValue leaves scale null on a miss, and the check below maps that to the
            // default. With the CSV parser no loaded entry is 0.0, so 0.0 means the pid has no
            // scale.
            thumbWheelScaleFileParser.Scales.TryGetValue(pid, out scale);
            if (scale == null)
            {
                return DEFAULT_SCALE_VALUE;
            }

            return scale.FineScale;
        }

        public double GetCourseScale(string pid)
        {
            if (pid == null)
            {
                return DEFAULT_SCALE_VALUE;
            }

            IThumbWheelScale scale;
            thumbWheelScaleFileParser.Scales.TryGetValue(pid, out scale);
            if (scale == null)
            {
                return DEFAULT_SCALE_VALUE;
            }

            return scale.CourseScale;
        }

        public bool HasScale(string pid)
        {
            // A null pid is not screened here, and Dictionary.ContainsKey throws
            // ArgumentNullException for it.
            return thumbWheelScaleFileParser.Scales.ContainsKey(pid);
        }
    }
}
