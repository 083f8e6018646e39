using SharedEnums;
using LogNut;
using Devices;

namespace MMS_Master.Pages.EngSetup.EngNodeSetting
{
    /// <summary>
    /// Bound to the frame's SystemConfigSuite3; Suite4NameModel differs only in the suite it reads
    /// and writes.
    /// </summary>
    public class Suite3NameModel : SuiteNameModel
    {
        /// <summary>
        /// The suite3 label
        /// </summary>
        /// <value>The suite3 label.</value>
        public override string SuiteLabel
        {
            // Fixed label shown for this suite, independent of the editable suite name.
            get { return "3"; }
        }

        /// <summary>
        /// Initializes a new instance of the Suite3NameModel class.
        /// </summary>
        /// <param name="parent">Parent.</param>
        public Suite3NameModel(EngNodeSetting_ViewModel parent)
        {
            this.parent = parent;
            // Reads the stored name at construction, so the model shows the frame's current name
            // before any edit.
            this.Update();
            return;
        }

        /// <summary>
        /// Sets the name of the suite.
        /// </summary>
        /// <param name="name">Name.</param>
        public override void SetSuiteName(string name)
        {
            // Writes straight to the frame configuration; SuiteName here is not changed, so it
            // shows the new value only after Update runs.
            SystemResources.Frame.SystemConfigSuite3.SuiteName.Property = name;
            return;
        }

        /// <summary>
        /// Update this instance.
        /// </summary>
        public override void Update()
        {
            IProperty suiteNameProperty = SystemResources.Frame.SystemConfigSuite3.SuiteName;

            // When the stored value is null, SuiteName is left as it was instead of being cleared,
            // so an unset name keeps the previous text.
            if (suiteNameProperty.Property != null)
                this.SuiteName = suiteNameProperty.Property.ToString();

            return;
        }
    }

    public class Suite4NameModel : SuiteNameModel
    {
        /// <summary>
        /// The suite4 label
        /// </summary>
        /// <value>The suite4 label.</value>
        public override string SuiteLabel
        {
            get { return "4"; }
        }

        /// <summary>
        /// Initializes a new instance of the Suite4NameModel class.
        /// </summary>
        /// <param name="parent">Parent.</param>
        public Suite4NameModel(EngNodeSetting_ViewModel parent)
        {
            this.parent = parent;
            this.Update();
            return;
        }

        /// <summary>
        /// Sets the name of the suite.
        /// </summary>
        /// <param name="name">Name.</param>
        public override void SetSuiteName(string name)
        {
            SystemResources.Frame.SystemConfigSuite4.SuiteName.Property = name;
            return;
        }

        /// <summary>
        /// Update this instance.
        /// </summary>
        public override void Update()
        {
            IProperty suiteNameProperty = SystemResources.Frame.SystemConfigSuite4.SuiteName;

            // Same null rule as suite 3: a null stored value leaves SuiteName unchanged.
            if (suiteNameProperty.Property != null)
                this.SuiteName = suiteNameProperty.Property.ToString();

            return;
        }
    }
}
