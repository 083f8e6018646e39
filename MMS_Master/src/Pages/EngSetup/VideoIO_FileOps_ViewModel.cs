/*
 * Holds the Cancel button's enabled state for the IP configuration file page as a lazily created
 * singleton that both the page and its DataContext use, raising change notices through
 * PageModelBase.
 */
namespace MMS_Master.Pages.EngSetup
{
    using System;
    using LogNut;

    public class VideoIO_FileOps_ViewModel : PageModelBase
    {
        /// <summary>
        /// For Other Controls to Subscribing 
        /// </summary>
        private static VideoIO_FileOps_ViewModel _instance;

        public static VideoIO_FileOps_ViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new VideoIO_FileOps_ViewModel();
                }
                return _instance;
            }
        }

        private bool _isEnabled = false;
        /// <summary>
        /// Notifies only on an actual change, so repeated calls with the same value stay silent.
        /// </summary>
        public bool IsCancelEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (!Equals(_isEnabled, value))
                {
                    _isEnabled = value;
                    OnPropertyChanged("IsCancelEnabled");
                }
            }
        }

        /// <summary>
        /// Copies the flag straight into IsCancelEnabled; any failure, such as from a change
        /// handler, is logged with the inner exception message appended.
        /// </summary>
        public void UpdateCancelEnabled(bool isCopying)
        {
            try
            {
                if (isCopying) IsCancelEnabled = true;
                else
                    IsCancelEnabled = false;
            }
            catch (Exception ex)
            {
                string msg = "UpdateCancelEnabled FAILED: " + ex.Message;
                if (ex.InnerException != null) msg += ex.InnerException.Message;

                LogManager.LogException(msg, ex);
            }
        }
    }
}
