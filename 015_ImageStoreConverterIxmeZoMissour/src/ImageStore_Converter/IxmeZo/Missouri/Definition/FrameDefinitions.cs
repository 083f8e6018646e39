/*
 * Maps each video line rate to frame pixel dimensions; Width and Height switch over the same
 * cases, so a new rate must be added to both to keep them paired.
 */
namespace ImageStore_Converter.IxmeZo.Missouri.Definition
{
    class FrameDefinitions
    {

        public const int SD_525I_WIDTH  = 720;
        public const int SD_525I_HEIGHT = 488;

        public const int SD_625I_WIDTH = 720;
        public const int SD_625I_HEIGHT = 576;

        public const int HD_720P_WIDTH  = 1280;
        public const int HD_720P_HEIGHT = 720;

        public const int HD_1080I_WIDTH = 1920;
        public const int HD_1080I_HEIGHT = 1080;

        /// <summary>
        /// HD_720P gives 1280; HD_1080p, HD_1080sf and OTHER have no case and fall to the default,
        /// giving 1920 like HD_1080i.
        /// </summary>
        public static int Width(VideoLineRate linerate)
        {
            int width = 0;
            switch (linerate)
            {
                case VideoLineRate.SD_525I :
                    width = SD_525I_WIDTH;
                    break;
                case VideoLineRate.SD_625I :
                    width = SD_625I_WIDTH;
                    break;
                case VideoLineRate.HD_720P:
                    width = HD_720P_WIDTH;
                    break;
                case VideoLineRate.HD_1080i:
                    width = HD_1080I_WIDTH;
                    break;
                default :
                     width = HD_1080I_WIDTH;
                    break;
            }
            return width;
        }

        /// <summary>
        /// Mirror of Width: HD_720P gives 720 and the unlisted rates get 1080, so any rate without
        /// its own case yields a 1920x1080 frame.
        /// </summary>
        public static int Height(VideoLineRate linerate)
        {
            int height = 0;
            switch (linerate)
            {
                case VideoLineRate.SD_525I :
                    height = SD_525I_HEIGHT;
                    break;
                case VideoLineRate.SD_625I :
                    height = SD_625I_HEIGHT;
                    break;
                case VideoLineRate.HD_720P:
                    height = HD_720P_HEIGHT;
                    break;
                case VideoLineRate.HD_1080i:
                    height = HD_1080I_HEIGHT;
                    break;
                default :
                    height = HD_1080I_HEIGHT;
                    break;
            }
            return height;
        }
    }

    /// <summary>
    /// Members take implicit integer values from 0 in declared order, so inserting one renumbers
    /// those after it.
    /// </summary>
    public enum VideoLineRate
    {
        SD_525I, SD_625I, HD_720P, HD_1080i, HD_1080p, HD_1080sf, OTHER
    }
}
