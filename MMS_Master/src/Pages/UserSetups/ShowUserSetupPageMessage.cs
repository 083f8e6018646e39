using System.Windows.Threading;

using UIShared.UIUpdate;

namespace MMS_Master.Pages.UserSetups
{
    class ShowUserSetupPageMessage : UIUpdateMessage
    {
        /// <summary>
        /// Parent page that needs to be updated
        /// </summary>
        public IParentPage ParentPage { get; set; }


        /// <summary>
        /// Returns the dispatcher captured when the message was built, so UpdateUI runs on that
        /// thread. The message must therefore be created on the UI thread.
        /// </summary>
        public override Dispatcher Dispatcher
        {
            get
            {
                return dispatcher;
            }
        }

        /// <summary>
        /// Update the UI
        /// </summary>
        public override void UpdateUI()
        {
            ParentPage.ShowCurrentPage();
        }

        /// <summary>
        /// Dispatcher of the thread that created the message
        /// </summary>
        private Dispatcher dispatcher = Dispatcher.CurrentDispatcher;
    }
}
