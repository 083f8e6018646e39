/*
 * Runs the show-files page. Save and Load build one C_ShowFileInfo per ticked check box, all named
 * after TargetLocationPG.Field1, and hand that list and the target folder to the shared
 * FileOpsShowFilesMgr. The constructor wires the base page's browsers and tabs, the left browser's
 * path change and the manager's done event. Cancel_Button turns on only when SaveShow or LoadShow
 * returns true. It turns off again on the done event or on a cancel reported through OnCancel.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using LogNut;
using SharedEnums;

namespace MMS_Master.Pages.FileOps
{
    /// <summary>
    /// Show files: saves or loads a whole show, one file per ticked file type, named after the
    /// show, in the folder picked in the browser. The jobs run through FileOpsShowFilesMgr; its
    /// done event brings the page back to idle.
    /// </summary>
    public partial class FileOps_ShowFiles : FileOpsBasePage
    {
        /// <summary>
        /// Set by each constructor run as well as by the getter, so it holds the page built last.
        /// </summary>
        private static FileOps_ShowFiles instance;

        /// <summary>
        /// The page the file managers report a cancel to.
        /// </summary>
        public static FileOps_ShowFiles Instance
        {
            get
            {
                // With no page constructed yet, the first read builds one, and that constructor
                // stores itself here.
                if (instance == null)
                    instance = new FileOps_ShowFiles();
                return instance;
            }
        }

        public FileOps_ShowFiles()
        {
            try
            {
                // Stored before InitializeComponent, so Instance points at this page even when the
                // rest of the constructor throws and the exception is only logged.
                instance = this;

                InitializeComponent();

                // The named browsers, tabs and utilities panel exist only after InitializeComponent.
                InitializeFileOpsBasePage(UtilitiesPanel, FileBrowserLeft, FileBrowserRight, FTPFileBrowserLeft, FTPFileBrowserRight,
                    PriRemoteStorage_Tab, PriSystemStorage_Tab, PriStorageType_Tab, SecRemoteStorage_Tab, SecSystemStorage_Tab, SecStorageType_Tab);
                // SyncAllFileBrowserCurrentPath runs once here and again on each Resubscribe.
                FileBrowserLeft.CurrentPathChanged += ChangedPath;
                SyncAllFileBrowserCurrentPath();
                SubscribeEvents();

                // The done handler is added to the shared manager once per constructed page, so a
                // second page adds a second handler.
                FileOpsShowFilesMgr.Instance.WireUpFileOpsHandlers();
                FileOpsShowFilesMgr.Instance.ShowFilesOpsDoneEvent += OnShowFilesOpsDone;
                // No job has started yet, so there is nothing to cancel.
                Cancel_Button.IsEnabled = false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #region Operations

        private void OnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string showName = TargetLocationPG.Field1;
                // Save goes ahead only when CheckTargetPathEmpty returns true for the show name,
                // while Load only needs a non-empty name.
                if (CheckTargetPathEmpty(showName))
                {
                    // Called before each SaveShow or LoadShow, ahead of the job start.
                    FileOpsShowFilesMgr.Instance.SetIsOpsCancelledFalse();
                    // The cancel button turns on only when the manager returns true. On false the
                    // page stays idle.
                    if (FileOpsShowFilesMgr.Instance.SaveShow(GetTargetDirectoryPath(), GetShowFileList(showName)))
                        Cancel_Button.IsEnabled = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnLoad_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string showName = TargetLocationPG.Field1;
                if (!string.IsNullOrEmpty(showName))
                {
                    FileOpsShowFilesMgr.Instance.SetIsOpsCancelledFalse();
                    // Load gets the same list the save builds, so a show saved with a set of ticks
                    // loads back with the same file names and ranges.
                    if (FileOpsShowFilesMgr.Instance.LoadShow(GetTargetDirectoryPath(), GetShowFileList(showName), E_RegFileFlags.kClearRange))
                        Cancel_Button.IsEnabled = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // IsCancelAllowed gates the request, and the cancel then goes to every job of
                // ShowFilesMgrModel, not just this page's.
                if (IsCancelAllowed())
                    ShowFilesMgrModel.Instance.CancelAllJobs();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// A file manager reports that its job was cancelled: nothing is left to cancel.
        /// </summary>
        public void OnCancel()
        {
            // Queued on the page's dispatcher, so a manager can report from any thread. The button
            // changes later on the UI thread.
            Dispatcher.BeginInvoke(new Action(() => Cancel_Button.IsEnabled = false));
        }

        private void OnShowFilesOpsDone(E_FileOpsOperation operation)
        {
            // The operation kind is ignored: a finished save and a finished load both leave
            // nothing to cancel.
            Dispatcher.BeginInvoke(new Action(() => Cancel_Button.IsEnabled = false));
        }

        /// <summary>
        /// One entry per ticked file type, all named after the show; register types carry their
        /// whole default range.
        /// </summary>
        private List<C_ShowFileInfo> GetShowFileList(string showName)
        {
            // Example: with show name "Show1" and only EngSetup and Macros ticked, the list holds
            // an engineering setup entry with an empty range and a macro entry with range "1-999",
            // both named "Show1".
            List<C_ShowFileInfo> list = new List<C_ShowFileInfo>();
            Add(list, EngSetup_Check, eFileTypes.kFileTypeEngineeringSetup, showName, string.Empty);
            Add(list, SuitePrefs_Check, eFileTypes.kFileTypeSuitePrefs, showName, string.Empty);
            Add(list, PanelPrefs_Check, eFileTypes.kFileTypePanelPrefs, showName, string.Empty);
            Add(list, SourceMemory_Check, eFileTypes.kFileTypeSourceMemory, showName, string.Empty);
            Add(list, PanelMemory_Check, eFileTypes.kFileTypePanelMemory, showName, "1-99");
            Add(list, EMEM_Check, eFileTypes.kFileTypeExtendedMemory, showName, "0-999");
            Add(list, Macros_Check, eFileTypes.kFileTypeMacroEngines, showName, "1-999");
            Add(list, Cues_Check, eFileTypes.kFileTypeConfigurationMemory, showName, "0-999");
            Add(list, SourceRules_Check, eFileTypes.kFileTypeSourceRules, showName, string.Empty);
            Add(list, SourceTable_Check, eFileTypes.kFileTypeSourceTable, showName, string.Empty);
            Add(list, EDPM_Check, eFileTypes.kFileTypeEventDataProcessingMemory, showName, "0-999");
            Add(list, RouterMEM_Check, eFileTypes.kFileTypeSystemProcessingMemory, showName, "0-99");
            // Sorted ascending by OrderIndex, so the manager gets the entries in that order rather
            // than the order of the Add calls. An empty list stays empty.
            list.Sort((a, b) => a.OrderIndex.CompareTo(b.OrderIndex));
            return list;
        }

        private static void Add(List<C_ShowFileInfo> list, System.Windows.Controls.Primitives.ToggleButton check, eFileTypes fileType, string showName, string regRanges)
        {
            // IsChecked is a nullable bool and only true counts, so an indeterminate (null) box
            // adds nothing.
            if (check.IsChecked == true)
                list.Add(new C_ShowFileInfo(fileType, showName, regRanges));
        }

        #endregion

        #region Page

        public override void Resubscribe()
        {
            try
            {
                base.Resubscribe();
                // Each browser reloads after the base resubscribes, and the path sync runs last,
                // as in the constructor.
                FileBrowserLeft.Reload();
                FileBrowserRight.Reload();
                SyncAllFileBrowserCurrentPath();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public override void CleanUpResources()
        {
            try
            {
                // Browsers unload before the base cleanup. An exception stops the remaining steps
                // and is only logged.
                FileBrowserLeft.Unload();
                FileBrowserRight.Unload();
                base.CleanUpResources();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        #endregion
    }
}
