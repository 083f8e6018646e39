using UIShared.ViewModel;
using Devices;

namespace MMS_Master.Pages.EngSetup.EngNodeSetting
{
    /// <summary>
    /// One suite's editable name: the fixed label shown for the suite, the name as the frame holds
    /// it (read by Update) and the write of a new name to the frame.
    /// </summary>
    public abstract class SuiteNameModel : ModelBase
    {
        protected EngNodeSetting_ViewModel parent;

        private string suiteName;
        public string SuiteName
        {
            get { return suiteName; }
            set
            {
                if (suiteName != value)
                {
                    suiteName = value;
                    OnPropertyChanged("SuiteName");
                }
            }
        }

        public abstract string SuiteLabel { get; }

        public abstract void SetSuiteName(string name);

        public abstract void Update();
    }

    /// <summary>
    /// Bound to the frame's SystemConfig, which holds suite 1's name.
    /// </summary>
    public class Suite1NameModel : SuiteNameModel
    {
        public override string SuiteLabel
        {
            get { return "1"; }
        }

        public Suite1NameModel(EngNodeSetting_ViewModel parent)
        {
            this.parent = parent;
            this.Update();
        }

        public override void SetSuiteName(string name)
        {
            SystemResources.Frame.SystemConfig.SuiteName.Property = name;
        }

        public override void Update()
        {
            IProperty suiteNameProperty = SystemResources.Frame.SystemConfig.SuiteName;

            if (suiteNameProperty.Property != null)
                this.SuiteName = suiteNameProperty.Property.ToString();
        }
    }

    /// <summary>
    /// Bound to the frame's SystemConfigSuite2.
    /// </summary>
    public class Suite2NameModel : SuiteNameModel
    {
        public override string SuiteLabel
        {
            get { return "2"; }
        }

        public Suite2NameModel(EngNodeSetting_ViewModel parent)
        {
            this.parent = parent;
            this.Update();
        }

        public override void SetSuiteName(string name)
        {
            SystemResources.Frame.SystemConfigSuite2.SuiteName.Property = name;
        }

        public override void Update()
        {
            IProperty suiteNameProperty = SystemResources.Frame.SystemConfigSuite2.SuiteName;

            if (suiteNameProperty.Property != null)
                this.SuiteName = suiteNameProperty.Property.ToString();
        }
    }
}
