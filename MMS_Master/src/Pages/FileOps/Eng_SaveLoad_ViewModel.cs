/*
 * Exposes one lazily created view model for the engineering save/load page. It holds a
 * cancel-enabled flag and a HideForSlapshot visibility, and each raises a change notification only
 * when its value actually differs. UpdateCancelEnabled reads the static current file-operation job
 * type and turns cancel on only while a save or load job is running.
 */
using System;
using System.Windows;
using Devices;
using LogNut;


namespace MMS_Master.Pages.FileOps
{
	#region Eng_SaveLoad_ViewModel
	public class Eng_SaveLoad_ViewModel : Pages.PageModelBase
	{
		#region Members
        private bool _isEnabled = false;
        private Visibility _hideForSlapshot = Visibility.Collapsed;

        private static Eng_SaveLoad_ViewModel _instance;
		#endregion

		#region Accessors
		/// <summary>
		/// Created on first access; every later access returns that same object.
		/// </summary>
		public static Eng_SaveLoad_ViewModel Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new Eng_SaveLoad_ViewModel();
				}
				return _instance;
			}
		}

        /// <summary>
        /// Backed by _isEnabled, which starts false, so cancel is off until UpdateCancelEnabled
        /// sees a save or load job.
        /// </summary>
        public bool IsCancelEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    this.OnPropertyChanged("IsCancelEnabled");
                }
            }
        }

        public Visibility HideForSlapshot
        {
            get { return _hideForSlapshot; }
            set
            {
                if (_hideForSlapshot != value)
                {
                    _hideForSlapshot = value;
                    this.OnPropertyChanged("HideForSlapshot");
                }
            }
        }
		#endregion

		#region Methods
        public void UpdateCancelEnabled(bool isVisible)
        {
            try
            {
                // When the page is not visible the flag is left at whatever value it last had, and
                // is only recomputed on a visible call.
                if (!isVisible)
                    return;

                if (FileOpsMgrBase.CurrentFileOpsJobType == FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeSaving ||
                    FileOpsMgrBase.CurrentFileOpsJobType == FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeLoading)
                    IsCancelEnabled = true;
                else
                    IsCancelEnabled = false;
            }
            catch (Exception ex)
            {
                // The inner exception's message is appended directly after the outer one, with no
                // separator; the exception is logged, not rethrown.
                string msg = "UpdateCancelEnabled FAILED: " + ex.Message;
                if (ex.InnerException != null)
                    msg += ex.InnerException.Message;

                LogManager.LogException(msg, ex);
            }
        }
		#endregion
	}
	#endregion
}
