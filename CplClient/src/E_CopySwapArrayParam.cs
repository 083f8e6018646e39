namespace CplClient
{
    /// <summary>
    /// Members are byte offsets into the copy/swap buffer; csSrcMemDelimeter is offset 8, so
    /// csBufferSize comes to 8 + 17 = 25.
    /// </summary>
    public enum E_CopySwapArrayParam
    {
        csFormat,
        csCommand,
        csOption,
        csPadBit,
        //  source and destination device ID and source ID
        csSrcDID,
        csDestDID,
        csSrcSourceID,
        csDestSourceID,
        csSrcMemDelimeter,
        //  the size of buffer send to V
        csBufferSize = csSrcMemDelimeter + 17
    }
}
