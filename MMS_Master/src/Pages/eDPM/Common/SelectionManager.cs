namespace MMS_Master.Pages.eDPM.Common
{
    /// <summary>
    /// The eDPM tab's selection: the same rules as the iDPM one, over the tab's bus items.
    /// </summary>
    public class SelectionManager : iDPM.Common.SelectionManager<eDPMBusCommonModel>
    {
        public SelectionManager(eDPMTabViewModel viewModel)
            : base(viewModel.commonModel, () => viewModel.commonModel.IsMultiSelect)
        {
        }
    }
}
