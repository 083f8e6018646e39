using MMS_Master.CustomControls;

namespace MMS_Master.Pages.FileOps
{
    /// <summary>
    /// The file-operation view models clear a page browser's selection through this.
    /// </summary>
    public static class FileOpsViewModelExtension
    {
        public static void ClearSelection(this PageModelBase viewModel, IBrowser browser)
        {
            if (browser != null)
            {
                browser.ClearSelection();
            }
        }
    }
}
