namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    /// <summary>
    /// Transition Chaining tab of the suite prefs. Nothing in the program says more about this page than its
    /// tab, so it shows its title only and has no page model.
    /// </summary>
    public partial class UserSetups_SPKeyChaining : PageBase
    {
        public UserSetups_SPKeyChaining()
        {
            InitializeComponent();
        }
    }
}
