using System.Collections.Generic;
using SharedEnums;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// Base of the areas of the Acquire Resources page. Name is the area's tab header and AreaType
    /// the key its views are shown by; the page sets CurrentSuite to the suite being configured.
    /// </summary>
    public abstract class EngAcquireAreaViewModel : PageModelBase
    {
        private SuiteIDType currentSuite = SuiteIDType.None;

        public abstract string Name { get; }
        public abstract EngAcquireArea AreaType { get; }

        /// <summary>
        /// The knob of the area, for areas that pick their resources by knob.
        /// </summary>
        public KnobViewModel Knobs { get; protected set; }

        public SuiteIDType CurrentSuite
        {
            get { return currentSuite; }
            set
            {
                if (currentSuite != value)
                {
                    currentSuite = value;
                    OnCurrentSuiteChanged();
                    OnPropertyChanged("CurrentSuite");
                }
            }
        }

        /// <summary>
        /// Called when the page changes the suite; areas hand it to their resources.
        /// </summary>
        protected virtual void OnCurrentSuiteChanged()
        {
        }

        /// <summary>
        /// Called when the switcher reports its system model, after the page has set the model's
        /// flags on the area.
        /// </summary>
        protected virtual void OnSystemTypeChanged()
        {
        }

        public override void UpdateSystemModel(E_SystemModel systemModel)
        {
            OnSystemTypeChanged();
        }

        /// <summary>
        /// Gives a model the system model flags another model holds (the page sets them on its own
        /// model only).
        /// </summary>
        internal static void CopySystemModel(PageModelBase from, PageModelBase to)
        {
            to.IsEnchilada = from.IsEnchilada;
            to.IsSchooner = from.IsSchooner;
            to.IsSlapshot = from.IsSlapshot;
            to.IsMustang = from.IsMustang;
            to.IsSalsa = from.IsSalsa;
            to.IsMocha = from.IsMocha;
            to.IsSlapshotOrSchooner = from.IsSlapshotOrSchooner;
            to.IsEnchiladaOrMustang = from.IsEnchiladaOrMustang;
            to.IsEnchiladaOrMustangOrSalsa = from.IsEnchiladaOrMustangOrSalsa;
            to.IsSlapshotOrMustang = from.IsSlapshotOrMustang;
            to.IsMustangOrSalsa = from.IsMustangOrSalsa;
            to.IsSlapshotMustangOrSalsa = from.IsSlapshotMustangOrSalsa;
            to.IsFourKeySystem = from.IsFourKeySystem;
            to.IsSixKeySystem = from.IsSixKeySystem;
            to.IsEightKeySystem = from.IsEightKeySystem;
            to.CurrentSystemModel = from.CurrentSystemModel;
            to.UpdateSystemModel(from.CurrentSystemModel);
        }
    }

    /// <summary>
    /// An area made of resource configurations (M/Es, stores, devices ...) that share one
    /// selection: the logical resource picked in the logical view decides which configuration the
    /// physical view's commands act on.
    /// </summary>
    public abstract class EngAcquireAreaLogicalPhysicalViewModel : EngAcquireAreaViewModel
    {
        private readonly List<IResourceAssignmentManager> assignmentManagers = new List<IResourceAssignmentManager>();

        public LogicalPhysicalSelectionManager SelectionManager { get; private set; }

        /// <summary>
        /// Adds a configuration of the area; call InitializeSelectionManager once all are added.
        /// </summary>
        protected void Add(IResourceAssignmentManager assignmentManager)
        {
            assignmentManagers.Add(assignmentManager);
        }

        /// <summary>
        /// Gives every configuration added so far the area's one selection manager.
        /// </summary>
        protected void InitializeSelectionManager()
        {
            SelectionManager = new LogicalPhysicalSelectionManager();
            assignmentManagers.ForEach(i => i.SelectionManager = SelectionManager);
        }

        public void SetCurrentLogicalResource(AssignableResourceViewModel logicalResource)
        {
            SelectionManager.SelectedLogicalResource = logicalResource;
        }

        /// <summary>
        /// The configuration holding the selected logical resource; with none selected, the first
        /// configuration of the area.
        /// </summary>
        public IResourceAssignmentManager GetSelectedAssignmentManager()
        {
            IResourceAssignmentManager selected = assignmentManagers.Find(i => i.IsSelected);
            return selected ?? (assignmentManagers.Count > 0 ? assignmentManagers[0] : null);
        }

        public override void UpdateSystemModel(E_SystemModel systemModel)
        {
            foreach (IResourceAssignmentManager assignmentManager in assignmentManagers)
            {
                CopySystemModel(this, (PageModelBase)assignmentManager);
            }
            base.UpdateSystemModel(systemModel);
        }
    }
}
