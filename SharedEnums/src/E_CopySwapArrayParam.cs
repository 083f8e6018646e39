/*
 * Numbers copy-swap array parameters: format, command, option, pad bit, source and destination
 * IDs, and a source delimiter as 0 through 8, then a buffer size.
 */
namespace SharedEnums
{
    public enum E_CopySwapArrayParam
    {
        #region csFormat
        csFormat = 0x0,
        #endregion
        #region csCommand
        csCommand = 0x1,
        #endregion
        #region csOption
        csOption = 0x2,
        #endregion
        #region csPadBit
        csPadBit = 0x3,
        #endregion
        #region csSrcDID
        csSrcDID = 0x4,
        #endregion
        #region csDestDID
        csDestDID = 0x5,
        #endregion
        #region csSrcSourceID
        csSrcSourceID = 0x6,
        #endregion
        #region csDestSourceID
        csDestSourceID = 0x7,
        #endregion
        #region csSrcMemDelimeter
        csSrcMemDelimeter = 0x8,
        #endregion
        #region csBufferSize
        /// <summary>
        /// csBufferSize jumps to 0x19 (25) rather than following csSrcMemDelimeter at 8, leaving 9
        /// through 24 unnamed.
        /// </summary>
        csBufferSize = 0x19,
        #endregion
    }
}
