namespace ImageStore_Converter.IxmeZo.Missouri.Definition
{
   /// <summary>
   /// FrameDefinitions falls back to the 1080 size for any member it does not list, including new
   /// ones.
   /// </summary>
   public enum VideoLineRate
    {
        SD_525I, // SD 525i29.97
        SD_625I, // SD 625i25.00
        HD_720P, // HD 720p59.94
        HD_1080i, // HD 1080i29.97
        HD_1080p, // HD 1080p29.97
        HD_1080sf, // HD 1080sf23.98
        OTHER,
        UHD3, // UHD 2160p
        HD1080I2398, // HD 1080i23.98

        // Names the callers use for the formats above.
        NTSC = SD_525I,
        HD525 = SD_525I,
        PAL = SD_625I,
        HD625 = SD_625I,
        HD720 = HD_720P,
        HD720P5994 = HD_720P,
        HD1080 = HD_1080i,
        HD1080I5994 = HD_1080i,
        UltraHDR = HD_1080p,
        HD1080P5994 = HD_1080p,
        HD1080sf = HD_1080sf
    }

}
