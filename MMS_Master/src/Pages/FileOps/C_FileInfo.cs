/*
 * Plain data holders for file operations. C_FileInfo describes one file job, and C_Reg gives the
 * register range a job covers. FileOpsStatusArgs packs a job's name, type, operation, status,
 * range and remark for the UI thread.
 */
using System;

namespace MMS_Master.Pages.FileOps
{
    public class C_FileInfo
    {
        public String name;
        public String targetPath;
        public SharedEnums.E_ItemType itemType;
        public SharedEnums.eFileTypes fileType;
        public E_FileOpsOperation operation;
        public E_FileOpsStatus status;
        public uint device;
        public bool isShowFiles;
        /// <summary>
        /// Starts as an empty range, so callers can set its fields without a null check.
        /// </summary>
        public C_Reg regRange  = new C_Reg();
    }

    public class C_Reg
    {
        public int beginReg;
        /// <summary>
        /// Paired with beginReg; the status text prints the two as "begin-end".
        /// </summary>
        public int endReg;
        public int offset;

        public E_RegFileFlags regJobFlag;
    }

    /// <summary>
    ///  This class is for carrying file ops information to the UI thread.  
    /// </summary>
    /// 
    public class FileOpsStatusArgs
    {
        public String FileName;
        public SharedEnums.eFileTypes FileType;
        public E_FileOpsOperation Operation;
        public E_FileOpsStatus Status;

        // If it is a register range operation, fill this in
        public C_Reg RegRange = new C_Reg();
        public String Remark;

        public bool IsShowFiles;

        public FileOpsStatusArgs(
                                 String fileName,
                                 SharedEnums.eFileTypes fileType,
                                 E_FileOpsOperation operation,
                                 E_FileOpsStatus status,
                                 C_Reg regRange,
                                 String remark,
                                 bool isShowFiles)
        {
            FileName = fileName;
            FileType = fileType;
            Operation = operation;
            Status = status;
            // Replaces the field's initial empty C_Reg with the caller's object, which may be
            // null.
            RegRange = regRange;
            Remark = remark;
            IsShowFiles = isShowFiles;
        }
    }
}
