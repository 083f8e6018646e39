using System.Linq;
using SharedEnums;

namespace MMS_Master.Pages.FileOps
{
    /// <summary>
    /// FileOpsMgr holds whatever GetFileOpsManager returned for the file type, so it is null for a
    /// type with no manager.
    /// </summary>
    public class C_QueueItem
    {
        #region Variables

        /// <summary>
        /// Path where the file is got from
        /// </summary>
        public string TargetPath;        
        /// <summary>
        /// Operation that need to be perform for the particular file
        /// </summary>
        public E_FileOpsOperation Operation;
        /// <summary>
        /// File name and Register ranges to be saved
        /// </summary>
        public C_ShowFileInfo ShowFileInfo;
        /// <summary>
        /// Manager that is used for the particular file for the operation
        /// </summary>
        public object FileOpsMgr;
        #endregion
    }

    /// <summary>
    /// Data from Show File
    /// </summary>
    public class C_ShowFileInfo
    {
        #region Variables

        /// <summary>
        /// OrderIndex is computed from FileType only in the constructors, so assigning FileType
        /// afterwards does not update it.
        /// </summary>
        public eFileTypes FileType;
        public string FileName;
        public string RegRanges;
        public bool IsEmptyFile;
        public int OrderIndex;

        #endregion

        #region Constructors

        public C_ShowFileInfo(eFileTypes fileType, string fileName, string regRanges)
        {
            FileType = fileType;
            FileName = fileName;
            RegRanges = regRanges;

            // The three-argument form always treats the file as not empty.
            IsEmptyFile = false;
            OrderIndex = GetOrderIndex(fileType);
        }

        public C_ShowFileInfo(eFileTypes fileType, string fileName, string regRanges, bool isEmptyFile)
        {
            FileType = fileType;
            FileName = fileName;
            RegRanges = regRanges;

            IsEmptyFile = isEmptyFile;
            OrderIndex = GetOrderIndex(fileType);
        }

        /// <summary>
        /// Order of Load:
        /// 1.  Engineering Setup
        /// 2.  Suite Prefs
        /// 3.  Panel Prefs
        /// 4.  KUMU-SM
        /// 5.  PMEM
        /// 6.  EMEM
        /// 7.  Macros
        /// 8.  CMEM
        /// 9.  SRULES KHDX
        /// 10. TABLE KHDX
        /// 11. EDPM
        /// 12. RMEM
        /// </summary>
        /// <param name="fileType"></param>
        private int GetOrderIndex(eFileTypes fileType)
        {
            // Each returned index is one less than its number in the list above. For example,
            // Engineering Setup is 1 there and returns 0, and RMEM is 12 and returns 11.
            switch (fileType)
            {
                case eFileTypes.kFileTypeEngineeringSetup: return 0;
                case eFileTypes.kFileTypeSuitePrefs: return 1;
                case eFileTypes.kFileTypePanelPrefs: return 2;
                case eFileTypes.kFileTypeSourceMemory: return 3;
                case eFileTypes.kFileTypePanelMemory: return 4;
                case eFileTypes.kFileTypeExtendedMemory: return 5;
                case eFileTypes.kFileTypeMacroEngines: return 6;
                case eFileTypes.kFileTypeConfigurationMemory: return 7;
                case eFileTypes.kFileTypeSourceRules: return 8;
                case eFileTypes.kFileTypeSourceTable: return 9;
                case eFileTypes.kFileTypeEventDataProcessingMemory: return 10;
                case eFileTypes.kFileTypeSystemProcessingMemory: return 11;

                case eFileTypes.kFileTypeDesign: break;
                case eFileTypes.kFileTypeProbe: break;
                case eFileTypes.kFileTypeInput: break;
                case eFileTypes.kFileTypeImageFreeze: break;
                case eFileTypes.kFileTypeSceneSynchronizerFrames: break;
                case eFileTypes.kFileTypeHighDynamicRange: break;
                case eFileTypes.kFileTypePolicies: break;
                case eFileTypes.kFileTypeSizingEngineRegisters: break;
                case eFileTypes.kFileTypeAll: break;
                case eFileTypes.kFileTypeEventList: break;
                case eFileTypes.kFileTypeInvalidFile: break;
                case eFileTypes.kFileTypeInvalid: break;
            }
            // Every other type, including the event list and any type not named in the switch,
            // gets 12. That sorts it after all listed types when ordering by OrderIndex.
            return 12;  // default order
        }
        #endregion
    }
}
