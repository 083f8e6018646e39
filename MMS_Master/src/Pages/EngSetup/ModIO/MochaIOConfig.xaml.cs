using System;
using LogNut;
using MMS_Master.ViewModels.EngSetup.ModIO;

namespace MMS_Master.Pages.EngSetup.ModIO
{
    /// <summary>
    /// IO flow page of the video IO tabs: the frame's inputs and the flows that can be assigned to
    /// them, on the IO flow view model.
    /// </summary>
    public partial class MochaIOConfig : PageBase
    {
        public MochaIOConfig()
        {
            try
            {
                InitializeComponent();
                PageModel = MochaIOConfigVM.Instance;
                DataContext = PageModel;
                MochaIOConfigVM.Instance.BringFlowIntoView = OnBringFlowIntoView;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The view model calls this from the flow list's events, so the scroll is handed to the
        /// page's thread.
        /// </summary>
        private void OnBringFlowIntoView(int index)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (index >= 0 && index < FlowListBox.Items.Count)
                {
                    FlowListBox.ScrollIntoView(FlowListBox.Items[index]);
                }
            }));
        }
    }
}
