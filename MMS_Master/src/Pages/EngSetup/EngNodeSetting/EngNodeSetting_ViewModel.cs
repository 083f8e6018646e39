/*
 * Holds one name model per suite, 1 to 4, each given this page model, and keeps them current.
 * Subscribe listens to the SuiteName of each of the frame's four suite configurations and
 * refreshes at once; after that, any change on any of them refreshes all four models. Unsubscribe
 * removes the same four handlers.
 */
using System.ComponentModel;

namespace MMS_Master.Pages.EngSetup.EngNodeSetting
{
    /// <summary>
    /// Model of the frame, suite and nodes settings page. Holds the four suite name models; a
    /// change of a suite name on the frame refreshes them.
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

        /// <summary>
        /// Each call adds the handler again, and Unsubscribe removes one copy per suite, so calls
        /// must come in pairs.
        /// </summary>
        public override void Subscribe()
        {
            (SystemResources.Frame.SystemConfig.SuiteName as INotifyPropertyChanged).PropertyChanged += OnSuiteNamePropertyChanged;
            (SystemResources.Frame.SystemConfigSuite2.SuiteName as INotifyPropertyChanged).PropertyChanged += OnSuiteNamePropertyChanged;
            (SystemResources.Frame.SystemConfigSuite3.SuiteName as INotifyPropertyChanged).PropertyChanged += OnSuiteNamePropertyChanged;
            (SystemResources.Frame.SystemConfigSuite4.SuiteName as INotifyPropertyChanged).PropertyChanged += OnSuiteNamePropertyChanged;
            // Refreshes now, so the models show the current names without waiting for a change.
            Update();
        }

        public override void Unsubscribe()
        {
            (SystemResources.Frame.SystemConfig.SuiteName as INotifyPropertyChanged).PropertyChanged -= OnSuiteNamePropertyChanged;
            (SystemResources.Frame.SystemConfigSuite2.SuiteName as INotifyPropertyChanged).PropertyChanged -= OnSuiteNamePropertyChanged;
            (SystemResources.Frame.SystemConfigSuite3.SuiteName as INotifyPropertyChanged).PropertyChanged -= OnSuiteNamePropertyChanged;
            (SystemResources.Frame.SystemConfigSuite4.SuiteName as INotifyPropertyChanged).PropertyChanged -= OnSuiteNamePropertyChanged;
        }

        public override void Update()
        {
            Suite1Model.Update();
            Suite2Model.Update();
            Suite3Model.Update();
            Suite4Model.Update();
        }

        private void OnSuiteNamePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Neither the sender nor the property name is read; every change refreshes all four
            // models.
            Update();
        }
    }
}
