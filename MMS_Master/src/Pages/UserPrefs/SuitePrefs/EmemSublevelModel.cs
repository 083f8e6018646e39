namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    using System.ComponentModel;

    using Devices.CplParameters;
    using UIShared.ViewModel;

    using SharedEnums;

    /// <summary>
    /// Defines the <see cref="EmemSublevelModel" />
    /// </summary>
    public class EmemSublevelModel : ModelBase
    {
        #region Private Fields

        /// <summary>
        /// Defines the title
        /// </summary>
        private string title;

        /// <summary>
        /// Defines the field1
        /// </summary>
        private object field1;

        /// <summary>
        /// Defines the field2
        /// </summary>
        private object field2;

        /// <summary>
        /// Defines the isChecked
        /// </summary>
        private bool isChecked;

        /// <summary>
        /// Defines the parent
        /// </summary>
        private EMEMPrefModel parent;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the DID
        /// </summary>
        public E_DID DID { get; private set; }

        /// <summary>
        /// Gets the Index
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether IsChecked
        /// </summary>
        public bool IsChecked
        {
            get { return this.isChecked; }
            set
            {
                // Raising only on a real change keeps bound check boxes from refreshing again when
                // every sibling recomputes at once.
                if (this.isChecked != value)
                {
                    this.isChecked = value;
                    this.OnPropertyChanged(@"IsChecked");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Title
        /// </summary>
        public string Title
        {
            get { return this.title; }
            set
            {
                if (this.title != value)
                {
                    this.title = value;
                    this.OnPropertyChanged(@"Title");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Field1
        /// </summary>
        public object Field1
        {
            get { return this.field1; }
            set
            {
                // Object fields compare by reference here, so an equal but distinct value still
                // raises Field1.
                if (this.field1 != value)
                {
                    this.field1 = value;
                    this.OnPropertyChanged(@"Field1");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Field2
        /// </summary>
        public object Field2
        {
            get { return this.field2; }
            set
            {
                if (this.field2 != value)
                {
                    this.field2 = value;
                    this.OnPropertyChanged(@"Field2");
                }
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EmemSublevelModel"/> class.
        /// Constructor
        /// </summary>
        /// <param name="index">The index<see cref="int"/></param>
        /// <param name="did">The did<see cref="E_DID"/></param>
        /// <param name="title">The title<see cref="string"/></param>
        /// <param name="parent">The parent<see cref="EMEMPrefModel"/></param>
        public EmemSublevelModel(int index, E_DID did, string title, EMEMPrefModel parent)
        {
            // The identity fields are set before the parent subscription, so a parent change
            // arriving later always compares against a valid DID.
            this.DID = did;
            this.Index = index;
            this.Title = title;
            // Empty strings rather than null give the bound fields blank text from the start.
            this.Field1 = @"";
            this.Field2 = @"";
            this.parent = parent;
            // The parent holds this handler and so keeps this instance alive for as long as the
            // parent lives; nothing here unsubscribes.
            this.parent.PropertyChanged += this.OnParentPropertyChanged;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The OnParentPropertyChanged
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="PropertyChangedEventArgs"/></param>
        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a MasterEMEMPref change recomputes the check mark, so IsChecked stays stale
            // until the parent raises that name. PropertyName must be non-null here, or Equals
            // throws.
            if (e.PropertyName.Equals(nameof(EMEMPrefModel.MasterEMEMPref)))
            {
                // The cast throws if the master is not a DeviceBase, and a null master throws as
                // well. Each sibling runs this same comparison, so one device at most is checked
                // unless two share a DID.
                this.IsChecked = this.DID == ((DeviceBase)this.parent.MasterEMEMPref).DID;
            }
        }

        #endregion
    }
}
