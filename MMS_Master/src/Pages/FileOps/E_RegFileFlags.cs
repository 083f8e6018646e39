namespace MMS_Master.Pages.FileOps
{
    public enum E_RegFileFlags
    {
        /// <summary>
        /// kClearAllRegisters is 0 and is the default flag.
        /// </summary>
        kClearAllRegisters, // Clear all registers
        kClearRange,        // Clear registers range given
        kDeleteFolderContents   // Create empty folder
    }
}
