/*
 * Shows an iDPM tab's content through the base content manager, keyed by the view model's
 * ContentType, either at once or queued on the dispatcher of the thread that created the manager.
 */
using System.Collections;
using System.Windows.Threading;
using MMS_Master.CustomControls;
using UIShared.ContentManager;

namespace MMS_Master.Pages.iDPM.Common
{
    public class iDPMTabContentManager<TContent> : UIShared.ContentManager.ContentManager<Shared.DPMContent, TContent> where TContent : class, IUIContent
    {
        public iDPMTabViewModel currentTab;
        /// <summary>
        /// Captured at construction, so a queued show runs on the thread that created this manager.
        /// </summary>
        private System.Windows.Threading.Dispatcher dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;

        public iDPMTabContentManager(IList contentCollection)
            : base(contentCollection)
        {
            
        }

        public void Show(iDPMTabViewModel viewModel)
        {
            base.Show(viewModel.ContentType, viewModel);
        }

        public void ShowAsynchronous(iDPMTabViewModel viewModel)
        {
            // currentTab is set before the queued show runs, so for a short time it can name a tab
            // whose content is not displayed yet.
            this.currentTab = viewModel;
            // Queued at Input priority rather than run inline.
            dispatcher.BeginInvoke(new System.Action<iDPMTabViewModel>(this.Show), DispatcherPriority.Input, viewModel);
        }
    }
}
