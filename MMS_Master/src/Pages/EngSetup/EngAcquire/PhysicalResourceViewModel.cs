using SharedEnums;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// Specifies a base view model which represents a physical resource from a switcher mainframe.
    /// </summary>
    public abstract class PhysicalResourceViewModel : AssignableResourceViewModel
    {
        /// <summary>
        /// Converts an index to its physical device ID equivalent.
        /// </summary>
        /// <param name="index">The index to be returned as a physical device ID.</param>
        /// <returns>The E_DID equivalent to the zero-based index.</returns>
        protected abstract E_DID ConvertIndexToPhysicalDeviceID(int index);

        /// <summary>
        /// Gets the name of the suite currently assigned to this resource.
        /// </summary>
        public string SuiteName
        {
            get
            {
                // Only Suite1 to Suite4 get a name. None, Unknown and any other value show "No
                // Suite".
                switch (AssignedSuite)
                {
                    case SuiteIDType.Suite1:
                    case SuiteIDType.Suite2:
                    case SuiteIDType.Suite3:
                    case SuiteIDType.Suite4:
                        return PageHelper.GetSuiteName(AssignedSuite);
                    default:
                        return "No Suite";
                }
            }
        }

        /// <summary>
        /// Handles if the suite has been changed.
        /// </summary>
        protected override void OnAssignedSuiteChanged()
        {
            // Replaces the base handler without calling it, so it must raise PhysicalName and
            // IsAvailable itself. It also adds SuiteName.
            OnPropertyChanged("SuiteName");
            OnPropertyChanged("PhysicalName");
            OnPropertyChanged("IsAvailable");
        }

        /// <summary>
        /// Gets or sets the name of the alocated physical resource, if any.
        /// </summary>
        public override string PhysicalName
        {
            get
            {
                string physicalName = string.Empty;
                
                // Physical resources show "N/A" here, where the base class shows "---". Unknown
                // takes precedence even when the index is valid.
                if (PhysicalIndex <= 0 || AssignedSuite == SuiteIDType.Unknown)
                {
                    physicalName = "N/A";
                }
                else
                {
                    // Use the base pal name as normal when the physical index is valid and assigned
                    // suite is 'reserver' (None) or a valid Suite.
                    physicalName = base.PhysicalName;
                }

                return physicalName;
            }
        }

        /// <summary>
        /// Gets the logical name when the resource is assigned to a valid suite; otherwise a placeholder.
        /// </summary>
        public override string LogicalName
        {
            get
            {
                // The range test depends on Suite1 to Suite4 being declared in order. None and
                // Unknown fall outside it and show "---".
                if ((AssignedSuite >= SuiteIDType.Suite1) && (AssignedSuite <= SuiteIDType.Suite4))
                {
                    return base.LogicalName;
                }
                else
                {
                    return "---";
                }
            }
        }

        #region Properties

        /// <summary>
        /// Gets the physical device ID namein for this logical resource.
        /// </summary>
        public E_DID PhysicalDeviceID
        {
            // Recomputed from PhysicalIndex on each read. The acquire commands send this value, so
            // PhysicalIndex must be current first.
            get { return ConvertIndexToPhysicalDeviceID(PhysicalIndex); }
        }

        #endregion

        /// <summary>
        /// Intializes a new instance allowing only the base type to create the logical view models.
        /// </summary>
        protected PhysicalResourceViewModel()
        {
        }
    }
}
