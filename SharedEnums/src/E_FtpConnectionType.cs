/*
 * FTP connection kinds, with kNoConnection as the zero default.
 */
namespace SharedEnums
{
    public enum E_FtpConnectionType
    {
        kNoConnection,
        kFrame,
        kStillStore,
        kOtherFTP,
    }
}
