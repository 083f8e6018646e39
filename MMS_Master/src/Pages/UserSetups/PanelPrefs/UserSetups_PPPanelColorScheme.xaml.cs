namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    /// <summary>
    /// Panel color scheme tab of the panel prefs. Only its tab and the knob control's mention of
    /// its page model tell of this page, so it shows its title and carries that model.
    /// </summary>
    public partial class UserSetups_PPPanelColorScheme : PageBase
    {
        public UserSetups_PPPanelColorScheme()
        {
            DataContext = PanelColorScheme_ViewModel.Instance;
            PageModel = PanelColorScheme_ViewModel.Instance;
            InitializeComponent();
        }
    }
}
