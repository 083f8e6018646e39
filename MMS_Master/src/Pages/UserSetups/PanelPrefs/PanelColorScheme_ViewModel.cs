using MMS_Master.CustomControls;

namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    /// <summary>
    /// Page model of the panel color scheme tab. The knob control treats its color knobs (index 2
    /// and up) like those of the source colors page; the page itself has no settings of its own yet.
    /// </summary>
    public class PanelColorScheme_ViewModel : PageModelBase
    {
        private static PanelColorScheme_ViewModel _instance;

        protected PanelColorScheme_ViewModel()
        {
            KnobControls = new MMS_Knob_Control[5];
            MasterKnobControl = null;
        }

        public static PanelColorScheme_ViewModel Instance
        {
            get { return _instance ?? (_instance = new PanelColorScheme_ViewModel()); }
        }
    }
}
