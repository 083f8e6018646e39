using System.Collections;
using System.Windows.Threading;
using UIShared.ContentManager;

namespace MMS_Master.Pages.Shared
{
    /// <summary>
    /// Shows the ME resource content of the selected DPM tab.
    /// </summary>
    public class DPMTabManager<TContent, TTab> : ContentManager<DPMContent, TContent>
        where TContent : class, IUIContent
        where TTab : DPMTabViewModel
    {
        public TTab currentTab;

        /// <summary>
        /// Captured at construction, so the manager must be created on the UI thread.
        /// </summary>
        private Dispatcher dispatcher = Dispatcher.CurrentDispatcher;

        public DPMTabManager(IList contentCollection)
            : base(contentCollection)
        {
        }

        public void Show(TTab viewModel)
        {
            base.Show(viewModel.ContentType, viewModel);
        }

        /// <summary>
        /// currentTab changes at once; the content is shown later at Input priority.
        /// </summary>
        public void ShowAsynchronous(TTab viewModel)
        {
            this.currentTab = viewModel;
            dispatcher.BeginInvoke(new System.Action<TTab>(this.Show), DispatcherPriority.Input, viewModel);
        }
    }
}
