namespace MMS_Master.Pages.EngSetup.EngNodeSetting
{
    /// <summary>
    /// Model of the frame, suite and nodes settings page. Holds the four suite name models; the
    /// page's update messages refresh them one by one.
    /// </summary>
    public class EngNodeSetting_ViewModel : PageModelBase
    {
        public SuiteNameModel Suite1Model { get; private set; }
        public SuiteNameModel Suite2Model { get; private set; }
        public SuiteNameModel Suite3Model { get; private set; }
        public SuiteNameModel Suite4Model { get; private set; }

        public EngNodeSetting_ViewModel()
        {
            Suite1Model = new Suite1NameModel(this);
            Suite2Model = new Suite2NameModel(this);
            Suite3Model = new Suite3NameModel(this);
            Suite4Model = new Suite4NameModel(this);
        }
    }
}
