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
        OTHER
    }

}
