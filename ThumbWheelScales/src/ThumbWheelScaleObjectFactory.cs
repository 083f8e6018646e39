/*
 * Builds parsers and scales, and holds one shared provider.
 */
namespace ThumbWheelScales
{
    public class ThumbWheelScaleObjectFactory
    {        
        private static IThumbWheelScaleProvider scaleProvider;

        /// <summary>
        /// Each call builds a new parser, which reads its file immediately.
        /// </summary>
        public static IThumbWheelScaleFileParser GetFileParser(string csvFilePath)
        {
            return new ThumbWheelScaleCsvFileParser(csvFilePath);
        }

        public static IThumbWheelScaleProvider GetScaleProvider()
        {
            // The provider is created on the first call from the default CSV file and then reused,
            // so later calls never reread the file.
            if (scaleProvider == null)
            {
                scaleProvider = new ThumbWheelScaleProvider(ThumbWheelScaleObjectFactory.GetFileParser(null));
            }

            return scaleProvider;
        }

        public static IThumbWheelScale CreateThumbWheelScale(double fineScale, double courseScale)
        {
            return new ThumbWheelScale(fineScale, courseScale);
        }
    }
}
