using MMS_Master;
using SharedEnums;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// Defines a base view models for resources which can be given a suite assignment.
    /// </summary>
    public abstract class ResourceViewModel : PageModelBase
    {
        #region Fields

        private SuiteIDType currentSuite;
        /// <summary>
        /// Starts as Unknown, not None, so a resource the switcher has not yet reported does not
        /// count as available.
        /// </summary>
        private SuiteIDType assignedSuite = SuiteIDType.Unknown;

        #endregion

        #region Protected Methods

        /// <summary>
        /// Called when the current suite has been changed.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The current suite is the signal suite which has been selected by the user when engineering
        /// a production switchers configuration.
        /// </para>
        /// </remarks>
        protected abstract void OnCurrentSuiteChanged();

        /// <summary>
        /// Called when the assigned suite has been changed.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The assigned suite is the suite which this resource has been given an assigned for. Resourcs which do
        /// not have an assigned suite are free to be used by any other suite.
        /// </para>
        /// <para>
        /// If the resources current suite is not the same as its assigned suite, it shall not display its name (
        /// logical or physical).
        /// </para>
        /// </remarks>
        protected abstract void OnAssignedSuiteChanged();

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the suite which is currently being configured on the acquisition page.
        /// </summary>
        public SuiteIDType CurrentSuite
        {
            get
            {
                return currentSuite;
            }

            set
            {
                // OnCurrentSuiteChanged runs only on a real change.
                if (currentSuite != value)
                {
                    currentSuite = value;
                    OnCurrentSuiteChanged();
                }

                // Raised on every assignment, even an unchanged one, so views re-read SuiteName
                // each time.
                OnPropertyChanged("SuiteName");
            }
        }

        /// <summary>
        /// Gets the suite which this resource is currently assigned to.
        /// </summary>
        public SuiteIDType AssignedSuite
        {
            get { return assignedSuite; }
            protected set
            {
                // OnAssignedSuiteChanged runs only when the suite actually changes.
                if (assignedSuite != value)
                {
                    assignedSuite = value;
                    OnAssignedSuiteChanged();
                }
            }  
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Called when the system model has been set.
        /// </summary>
        /// <remarks>
        /// The system model can only change between products supporting the same number of effects.  That is
        /// these view models do not need to support having different numbers of logical resources (MEs, downstream
        /// keyers, etc).  With these limitations the non-virtual derived types can simply override this method to
        /// perform whatever updates it need when the model type changes.
        /// </remarks>
        protected virtual void OnSystemModelChanged()
        {
        }

        #endregion

        /// <summary>
        /// Initializes the view model to not be assigned to a suite.
        /// </summary>
        protected ResourceViewModel()
        {
        }
    }
}
