/*
 * Keeps a single shared RouterMEM view model with a flag that allows cancel during file jobs.
 * UpdateCancelEnabled checks the global FileOpsMgrBase.CurrentFileOpsJobType when the section is
 * visible. It sets the flag true for Saving or Loading and false otherwise, for example false for
 * any other job type. The setter notifies bindings only on change, and errors are logged.
 */
#region USING_DIRECTIVES

using System;


#endregion // USING_DIRECTIVES

namespace MMS_Master.Pages.FileOps
{
    /// <summary>
    /// The ViewModel for the RouterMEM Section of the FileOps page
    /// </summary>
    public class FileOps_RouterMEM_ViewModel : PageModelBase
    {
        /// <summary>
        /// Made on first access through Instance and then shared, so updates from any caller are
        /// seen by all.
        /// </summary>
        private static FileOps_RouterMEM_ViewModel _instance;
        public static FileOps_RouterMEM_ViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FileOps_RouterMEM_ViewModel();
                }
                return _instance;
            }
        }
        #region - PROPERTIES -
        /// <summary>
        /// Initially false, so cancel is unavailable before the first visible update.
        /// </summary>
        private bool _isEnabled = false;
        public bool IsCancelEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    OnPropertyChanged("IsCancelEnabled");
                }
            }
        }
        #endregion

        /// <summary>
        /// get state of whether a file operation is Saving or Loading
        /// </summary>
        /// <param name="isVisible"></param>
        public void UpdateCancelEnabled(bool isVisible)
        {
            try
            {
                // Updates for a hidden section are ignored, so the flag keeps whatever it last
                // held.
                if (!isVisible)
                    return;

                // if process is SAVING or LOADING
                if (((FileOpsMgrBase.CurrentFileOpsJobType == FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeSaving) ||
                    (FileOpsMgrBase.CurrentFileOpsJobType == FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeLoading)))
                    IsCancelEnabled = true;
                else
                    IsCancelEnabled = false;
            }
            catch (Exception ex)
            {
                // The inner message follows the outer one with no space between them.
                string msg = "UpdateCancelEnabled FAILED: " + ex.Message;
                if (ex.InnerException != null)
                    msg += ex.InnerException.Message;
                LogNut.LogManager.LogException(msg, ex);
            }
        }

    } // end - class FileOps_RouterMEM_ViewModel
} // end - namespace MMS_Master.Pages.FileOps
