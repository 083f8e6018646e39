namespace SharedEnums
{
    /// <summary>
    /// Each value is a distinct single bit, so values can be OR-ed into a mask. No [Flags]
    /// attribute is applied.
    /// </summary>
    public enum E_ItemType
    {
        /// <summary>
        /// Set as bit 0x1, not 0, so an empty mask differs from jfNoItem.
        /// </summary>
        jfNoItem = 0x00000001,	// indicates no file or directory
        jfDrive =  0x00000002,	// local drive
        jfFolder = 0x00000004,	// XE file directory
        jfBundle = 0x00000008,	// XE file bundle
        jfBrowsableBundle = 0x00000010,	// XE file bundle that users may browse
        jfFile = 0x00000020,	// template file
        jfFTPFile = 0x00000040,	// FTP template file
        jfFTPFolder = 0x00000080,	// FTP template folder
        jfFTPBundle = 0x00000100,	// FTP XE file bundle
        jfFTPBrowsableBundle = 0x00000200,	// FTP XE file bundle that users may browse
        jfNetwork = 0x00000400,	// Network entry, used in hierarchical tree
        kRegister = 0x00000800,
        kBundle = jfBundle,
        kItemTypeBundle = jfBundle,
        kItemTypeFile = jfFile,
    }
}
