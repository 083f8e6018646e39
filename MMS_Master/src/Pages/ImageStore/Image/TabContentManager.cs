/*
 * Extends ContentManager, keyed by ImageStoreArea, to track which tab is current and to drive the
 * subscribe lifecycle of that tab's content. Showing an area calls Resubscribe on its control and
 * records the area as current. UnsubscribeShow, CleanUp and Resubscribe act only on the control of
 * the current tab. The asynchronous variants queue the same calls on the dispatcher captured at
 * construction.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Threading;
using UIShared.ContentManager;
using UIShared.ViewModel;

namespace MMS_Master.Pages.ImageStore.Image
{
    public class TabContentManager<TContent> : ContentManager<ImageStoreArea, TContent>
        where TContent : class, IUIContent
    {
        /// <summary>
        /// Captured from the thread that builds the manager, so the asynchronous methods run back
        /// on that thread.
        /// </summary>
        private Dispatcher dispatcher = Dispatcher.CurrentDispatcher;
        /// <summary>
        /// Stays None until SubscribeShow finds a registered control for the area it shows.
        /// </summary>
        private ImageStoreArea currentTab = ImageStoreArea.None;
        
        public TabContentManager(IList contentCollection) :
            base(contentCollection)
        {
        }

        /// <summary>
        /// Show a control with its context corresponding to the given tab.
        /// </summary>
        /// <param name="viewModel">The tab whose controls will be shown.</param>
        public void SubscribeShow(ImageStoreBaseAreaViewModel viewModel)
        {
            Show(viewModel.AreaType, viewModel);
            // The area becomes current only if a control is registered for it; otherwise the
            // previous current tab is kept.
            if (controls.ContainsKey(viewModel.AreaType))
            {
                (controls[viewModel.AreaType] as PageBase).Resubscribe();
                currentTab = viewModel.AreaType;
            }
        }

        /// <summary>
        /// Acts on the tab recorded as current, not on the argument. Because of this,
        /// ImageStore_Base.Show calls it before SubscribeShow, so the old tab is cleaned up before
        /// the new one is recorded.
        /// </summary>
        public void UnsubscribeShow(ImageStoreBaseAreaViewModel viewModel) 
        {
            if (controls.ContainsKey(currentTab))
            {
                (controls[currentTab] as PageBase).CleanUpResources();
            }
        }

        public void CleanUp()
        {
            if (controls.ContainsKey(currentTab))
            {
                (controls[currentTab] as PageBase).CleanUpResources();
            }
        }
        public void Resubscribe()
        {
            if (controls.ContainsKey(currentTab))
            {
                (controls[currentTab] as PageBase).Resubscribe();
            }
        }

        public void SubscribeAsynchronous(ImageStoreBaseAreaViewModel viewModel)
        {
            // Queued at Input priority, which runs after pending Loaded and Render work on the
            // dispatcher.
            dispatcher.BeginInvoke(new System.Action<ImageStoreBaseAreaViewModel>(SubscribeShow), System.Windows.Threading.DispatcherPriority.Input, viewModel);
        }

        public void UnsubscribeAsynchronous(ImageStoreBaseAreaViewModel viewModel)
        {
            dispatcher.BeginInvoke(new System.Action<ImageStoreBaseAreaViewModel>(UnsubscribeShow), System.Windows.Threading.DispatcherPriority.Input, viewModel);
        }
    }
}
