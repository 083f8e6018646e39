/*
 * Defines the styles a directory listing may take, and a struct of fields for one FTP listing
 * entry. Every field except the IsDirectory flag is a string.
 */
namespace Devices.Shared
{
    public enum FileListStyle
    {
        UnixStyle,
        WindowsStyle,
        Unknown
    }
    public struct FtpFileInfo
    {
        public string Flags;
        public string Owner;
        public string Group;
        public bool IsDirectory;
        public string CreateTime;
        public string Name;
        public string LongName;
        public string Extension;
        public string BasePath;
    }
}
