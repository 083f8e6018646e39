using MMS_Master.Pages;
using MMS_Master.Pages.EngSetup.EngNodeSetting;

namespace MMS_Master.ViewModels.EngSetup
{
    /// <summary>
    /// Model of the ModIP configuration page. The page builds it with itself before its controls
    /// exist and calls Subscribe once loaded and Unsubscribe on clean-up (the PageModelBase steps).
    /// </summary>
    public class ModIPConfigVM : PageModelBase
    {
        private ModIPConfig page;

        public ModIPConfigVM(ModIPConfig page)
        {
            this.page = page;
        }
    }
}
