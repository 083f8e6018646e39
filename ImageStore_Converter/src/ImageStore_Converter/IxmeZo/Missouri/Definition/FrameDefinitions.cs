/*
 * Maps a VideoLineRate to a frame width and height in pixels using two parallel switches over the
 * same five cases. Every other value, such as HD_1080p, HD_1080sf, OTHER or HD1080I2398, falls
 * back to 1920 by 1080. The enum's alias names share underlying values, so PAL resolves like
 * SD_625I to 720 by 576, and HD720 resolves like HD_720P to 1280 by 720.
 */
using System;

namespace ImageStore_Converter.IxmeZo.Missouri.Definition
{
    internal class FrameDefinitions
    {
        public const Int32 SD_525I_WIDTH = 720;
        public const Int32 SD_525I_HEIGHT = 488;

        public const Int32 SD_625I_WIDTH = 720;
        public const Int32 SD_625I_HEIGHT = 576;

        public const Int32 HD_720P_WIDTH = 1280;
        public const Int32 HD_720P_HEIGHT = 720;

        public const Int32 HD_1080I_WIDTH = 1920;
        public const Int32 HD_1080I_HEIGHT = 1080;

        public const Int32 UHD_2160P_WIDTH = 3840;
        public const Int32 UHD_2160P_HEIGHT = 2160;


        /// <summary>
        /// Keep these cases in step with Height: a case added to only one of them would pair a
        /// specific width with the default height of 1080, or the reverse.
        /// </summary>
        public static Int32 Width(VideoLineRate linerate)
        {
            // The starting value of 0 is never returned, because the default branch covers every
            // value that is not listed.
            Int32 value = 0;

            switch (linerate)
            {
                case VideoLineRate.SD_525I:
                    value = SD_525I_WIDTH;
                    break;

                case VideoLineRate.SD_625I:
                    value = SD_625I_WIDTH;
                    break;

                case VideoLineRate.HD_720P:
                    value = HD_720P_WIDTH;
                    break;

                case VideoLineRate.HD_1080i:
                    value = HD_1080I_WIDTH;
                    break;

                case VideoLineRate.UHD3:
                    value = UHD_2160P_WIDTH;
                    break;

                default:
                    value = HD_1080I_WIDTH;
                    break;
            }

            return value;
        }

        public static Int32 Height(VideoLineRate linerate)
        {
            Int32 value = 0;

            switch (linerate)
            {
                case VideoLineRate.SD_525I:
                    value = SD_525I_HEIGHT;
                    break;

                case VideoLineRate.SD_625I:
                    value = SD_625I_HEIGHT;
                    break;

                case VideoLineRate.HD_720P:
                    value = HD_720P_HEIGHT;
                    break;

                case VideoLineRate.HD_1080i:
                    value = HD_1080I_HEIGHT;
                    break;

                case VideoLineRate.UHD3:
                    value = UHD_2160P_HEIGHT;
                    break;

                default:
                    value = HD_1080I_HEIGHT;
                    break;
            }

            return value;
        }
    }
}
