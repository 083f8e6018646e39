/*
 * Keeps one file-operations manager for each show file type and gives the rest of FileOps access
 * to them. The protected constructor creates every manager once and gives it its file type; all of
 * them except the panel-memory manager also start their on-disk status handler there. Instance
 * returns that single model, and the read-only properties and GetFileOpsManager return the same
 * objects, the latter chosen by file type and returned as object. CancelAllJobs cancels the
 * managers one by one and then cancels the running show through FileOpsShowFilesMgr.
 */
using System;
using SharedEnums;


namespace MMS_Master.Pages.FileOps
{
    /// <summary>
    /// This class is used to provide all the file ops manager for access
    /// </summary>
    public class ShowFilesMgrModel
    {
        #region Private Variables
        /// <summary>
        /// Every field stays null until the constructor assigns it; if the constructor throws
        /// partway, the later fields stay null and their properties return null.
        /// </summary>
        private FileOpsBundleMgr engSetupMgr = null;
        private FileOpsBundleMgr suitePrefsMgr = null;
        private FileOpsPanelPrefsMgr panelPrefsMgr = null;

        private FileOpsFileMgr sourceMemoryMgr = null;
        private FileOpsFileMgr sourceRulesMgr = null;
        private FileOpsFileMgr sourceTableMgr = null;
        private FileOpsEventListMgr eventListMgr = null;

        private FileOpsRegMgr ememMgr = null;
        private FileOpsRegMgr macroMgr = null;
        private FileOpsRegMgr cmemMgr = null;
        private FileOpsRegMgr edpmMgr = null;
        private FileOpsRegMgr rmemMgr = null;
        private FileOpsPmemMgr pmemMgr = null;

        /// <summary>
        /// Created and returned like the others, but CancelAllJobs does not cancel it, and
        /// FileOpsShowFilesMgr does not subscribe to its events.
        /// </summary>
        private FileOpsFileMgr cubeMgr = null;
        #endregion

        #region Properties

        public FileOpsBundleMgr EngSetupMgr { 
            get { return engSetupMgr; } 
        }
        public FileOpsBundleMgr SuitePrefsMgr { 
            get { return suitePrefsMgr; } 
        }
        public FileOpsPanelPrefsMgr PanelPrefsMgr {
            get { return panelPrefsMgr; } 
        }

        public FileOpsFileMgr SourceMemoryMgr { 
            get { return sourceMemoryMgr; }
        }
        public FileOpsFileMgr SourceRulesMgr { 
            get { return sourceRulesMgr; }
        }
        public FileOpsFileMgr SourceTableMgr { 
            get { return sourceTableMgr; } 
        }
        public FileOpsEventListMgr EventListMgr { 
            get { return eventListMgr; } 
        }

        public FileOpsRegMgr EmemMgr { 
            get { return ememMgr; } 
        }
        public FileOpsRegMgr MacroMgr { 
            get { return macroMgr; } 
        }
        public FileOpsRegMgr CmemMgr { 
            get { return cmemMgr; } 
        }
        public FileOpsRegMgr EdpmMgr { 
            get { return edpmMgr; } 
        }
        public FileOpsRegMgr RmemMgr { 
            get { return rmemMgr; } 
        }
        public FileOpsPmemMgr PmemMgr { 
            get { return pmemMgr; } 
        }

        public FileOpsFileMgr CubeFileMgr { 
            get { return cubeMgr; } 
        }
        #endregion

        #region Constructor and Static Property

        /// <summary>
        /// Protected, so other code gets the model through Instance rather than building its own.
        /// </summary>
        protected ShowFilesMgrModel()
        {
            try
            {
                // Each manager gets its file type before its on-disk handler starts.
                engSetupMgr = new FileOpsBundleMgr();
                engSetupMgr.FileMgrFileType = eFileTypes.kFileTypeEngineeringSetup;
                engSetupMgr.startOnDiskStatusChangedHandler();

                suitePrefsMgr = new FileOpsBundleMgr();
                suitePrefsMgr.FileMgrFileType = eFileTypes.kFileTypeSuitePrefs;
                suitePrefsMgr.startOnDiskStatusChangedHandler();

                panelPrefsMgr = new FileOpsPanelPrefsMgr();
                panelPrefsMgr.FileMgrFileType = eFileTypes.kFileTypePanelPrefs;
                panelPrefsMgr.startOnDiskStatusChangedHandler();

                sourceMemoryMgr = new FileOpsFileMgr();
                sourceMemoryMgr.FileMgrFileType = eFileTypes.kFileTypeSourceMemory;
                sourceMemoryMgr.startOnDiskStatusChangedHandler();

                sourceRulesMgr = new FileOpsFileMgr();
                sourceRulesMgr.FileMgrFileType = eFileTypes.kFileTypeSourceRules;
                sourceRulesMgr.startOnDiskStatusChangedHandler();

                sourceTableMgr = new FileOpsFileMgr();
                sourceTableMgr.FileMgrFileType = eFileTypes.kFileTypeSourceTable;
                sourceTableMgr.startOnDiskStatusChangedHandler();

                eventListMgr = new FileOpsEventListMgr();
                eventListMgr.FileMgrFileType = eFileTypes.kFileTypeEventList;
                eventListMgr.startOnDiskStatusChangedHandler();

                cubeMgr = new FileOpsFileMgr();
                cubeMgr.FileMgrFileType = eFileTypes.kFileTypeCube;
                cubeMgr.startOnDiskStatusChangedHandler();

                // Register managers take their file type as a constructor argument instead of
                // through FileMgrFileType.
                ememMgr = new FileOpsRegMgr(0, 999, eFileTypes.kFileTypeExtendedMemory);
                ememMgr.startOnDiskStatusChangedHandler();
                
                macroMgr = new FileOpsRegMgr(1, 999, eFileTypes.kFileTypeMacroEngines);
                macroMgr.startOnDiskStatusChangedHandler();

                cmemMgr = new FileOpsRegMgr(0, 999, eFileTypes.kFileTypeConfigurationMemory);
                cmemMgr.startOnDiskStatusChangedHandler();
                
                edpmMgr = new FileOpsRegMgr(0, 999, eFileTypes.kFileTypeEventDataProcessingMemory);
                edpmMgr.startOnDiskStatusChangedHandler();
                
                rmemMgr = new FileOpsRegMgr(0, 99, eFileTypes.kFileTypeSystemProcessingMemory);
                rmemMgr.startOnDiskStatusChangedHandler();
                
                // The panel-memory manager sets FileType instead of FileMgrFileType, and no
                // on-disk handler is started for it.
                pmemMgr = new FileOpsPmemMgr();
                pmemMgr.FileType = eFileTypes.kFileTypePanelMemory;
            }
            catch (Exception ex)
            {
                // The exception is only logged; Instance then keeps and returns the partly built
                // model.
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Created on first access; later calls return the same instance, so all callers share the
        /// same manager objects.
        /// </summary>
        public static ShowFilesMgrModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ShowFilesMgrModel();
                }
                return instance;
            }
        }

        /// <summary>
        /// Callers must cast the result; for example, kFileTypePanelMemory returns pmemMgr, while
        /// kFileTypeProbe, kFileTypeAll or any other unlisted type returns null.
        /// </summary>
        public object GetFileOpsManager(eFileTypes fileType)
        {
            object ret = null;

            switch (fileType)
            {
                case eFileTypes.kFileTypeEngineeringSetup: ret = engSetupMgr; break;
                case eFileTypes.kFileTypeSuitePrefs: ret = suitePrefsMgr; break;
                case eFileTypes.kFileTypePanelPrefs: ret = panelPrefsMgr; break;
                case eFileTypes.kFileTypeSourceMemory: ret = sourceMemoryMgr; break;
                case eFileTypes.kFileTypeSourceRules: ret = sourceRulesMgr; break; 
                case eFileTypes.kFileTypeSourceTable: ret = sourceTableMgr; break;
                case eFileTypes.kFileTypeEventList: ret = eventListMgr; break;
                case eFileTypes.kFileTypeCube: ret = cubeMgr; break;
                case eFileTypes.kFileTypeExtendedMemory: ret = ememMgr; break;
                case eFileTypes.kFileTypeMacroEngines: ret = macroMgr;  break;
                case eFileTypes.kFileTypeConfigurationMemory: ret = cmemMgr; break;
                case eFileTypes.kFileTypeEventDataProcessingMemory: ret = edpmMgr; break;
                case eFileTypes.kFileTypeSystemProcessingMemory: ret = rmemMgr; break;
                case eFileTypes.kFileTypePanelMemory: ret = pmemMgr; break;

                default: break;
            }

            return ret;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Cancel all the File Ops 
        /// </summary>
        public void CancelAllJobs()
        {
            // One try covers all the steps, so an exception from one Cancel skips the managers
            // after it and the show cancel as well, and it is only logged.
            try
            {
                engSetupMgr.Cancel();
                suitePrefsMgr.Cancel();
                panelPrefsMgr.Cancel();
                sourceMemoryMgr.Cancel();
                sourceRulesMgr.Cancel();
                sourceTableMgr.Cancel();
                eventListMgr.Cancel();

                ememMgr.Cancel();
                macroMgr.Cancel();
                cmemMgr.Cancel();
                edpmMgr.Cancel();
                rmemMgr.Cancel();

                pmemMgr.Cancel();

                // Runs after the managers are cancelled; with no show running, it still raises a
                // done event with Cancel.
                FileOpsShowFilesMgr.Instance.CancelShow();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion

        #region Private Variables
        /// <summary>
        /// Backing field for Instance, filled on its first read.
        /// </summary>
        private static ShowFilesMgrModel instance = null;
        #endregion
    }
}
