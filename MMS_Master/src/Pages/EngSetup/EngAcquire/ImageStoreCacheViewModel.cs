using SharedEnums;
using UIShared.ViewModel;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// A button of the image store cache row: SetValue applies it for the suite being configured.
    /// </summary>
    public abstract class CacheModelBase : ModelBase
    {
        public abstract void SetValue();
    }

    /// <summary>
    /// The image store cache of the suite being configured, which follows the page's suite.
    /// </summary>
    public class ImageStoreCacheViewModel : ModelBase
    {
        private SuiteIDType currentSuite = SuiteIDType.None;

        public SuiteIDType CurrentSuite
        {
            get { return currentSuite; }
            set
            {
                if (currentSuite != value)
                {
                    currentSuite = value;
                    OnPropertyChanged("CurrentSuite");
                }
            }
        }
    }
}
