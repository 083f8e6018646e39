/*
 * Queues macro transfers on the file-ops main queue for a target path and macro number, using the
 * clear-range flag. GetMacro adds a saving job and PutMacro adds a loading job. Each first hides
 * the macro file list and then sets InitializeTemp once the job is queued. Instance lazily creates
 * one shared object, though the public constructor allows separate ones. Exceptions are logged and
 * swallowed, so callers get no failure signal.
 */
using System;


using LogNut;
using MMS_Master.Pages.Macros;
using SharedEnums;
using MMS_Master.Pages.FileOps;

namespace MMS_Master.Pages.Macros
{
    public class MacroInterface
    {
        static MacroInterface instance = null;

        /// <summary>
        /// Set true after each queued job. This class never clears it, so callers must reset it
        /// through the property.
        /// </summary>
        bool initializeTemp = false;

        public static MacroInterface Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MacroInterface();
                }

                return instance;
            }
        }

        public MacroInterface() { }

        public bool InitializeTemp
        {
            get { return initializeTemp; }
            set { this.initializeTemp = value; }
        }

        public void GetMacro(string targetPath, string macroNum)
        {
            try
            {
                // A null or empty macro number queues nothing and leaves the flag unchanged.
                if (String.IsNullOrEmpty(macroNum) == false)
                {
                    // Is disk on?
                    eDiskStatus currDiskStatus = (eDiskStatus)Enum.ToObject(typeof(eDiskStatus), SystemResources.Frame.FileIO_Global.MacroDiskStatus.Property);
                    E_RegFileFlags regFileFlag = E_RegFileFlags.kClearRange;
                    ShowFilesMgrModel.Instance.MacroMgr.IsShowFiles = false;
                    FileOpsMgrBase.AddRegJobToMainQueue(targetPath, macroNum, 0, regFileFlag, E_FileOpsOperation.Saving, eFileTypes.MACRO, FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeSaving);
                    // Reached only if enqueuing did not throw; otherwise the catch logs the
                    // exception and the flag keeps its old value.
                    initializeTemp = true;
                }
            }
            catch (Exception exc) { LogManager.LogException(exc); }
        }

        public void PutMacro(string targetPath, string macroNum)
        {
            try
            {
                if (String.IsNullOrEmpty(macroNum) == false)
                {
                    E_RegFileFlags regFileFlag = E_RegFileFlags.kClearRange;
                    ShowFilesMgrModel.Instance.MacroMgr.IsShowFiles = false;
                    FileOpsMgrBase.AddRegJobToMainQueue(targetPath, macroNum, 0, regFileFlag, E_FileOpsOperation.Loading, eFileTypes.MACRO, FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeLoading);
                    initializeTemp = true;
                }
            }
            catch (Exception exc) { LogManager.LogException(exc); }
        }
    }
}
