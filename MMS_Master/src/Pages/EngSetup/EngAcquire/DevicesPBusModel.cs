/*
 * Groups the external-device, graphics-device and P-bus child view models under one acquire area
 * that reports the ExternalDevices area type and a localized name. The constructor creates and
 * adds each child, then initializes the selection manager. Subscribe, Unsubscribe and ResetState
 * run on the three children before the base class. A suite change is pushed down to each child.
 */
using System;
using UIShared.ViewModel;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public class DevicesPBusModel : EngAcquireAreaLogicalPhysicalViewModel
    {
        #region Overriden Properties

        public override string Name
        {
            get
            {
                return Localization.LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/EngSetup/Acquire/ExternalDevices");
            }
        }

        public override EngAcquireArea AreaType
        {
            get { return EngAcquireArea.ExternalDevices; }
        }

        #endregion Overriden Properties

        #region Data Properties

        public ExternalDevicesViewModel ExternalDevices { get; private set; }

        public PBusViewModel PBuses { get; private set; }

        public GfxDevicesAcquireViewModel GfxDevices { get; private set; }
        #endregion Data Properties

        #region Constructor

        public DevicesPBusModel()
            : base()
        {
            ExternalDevices = new ExternalDevicesViewModel();
            Add(ExternalDevices);

            GfxDevices = new GfxDevicesAcquireViewModel();
            Add(GfxDevices);

            PBuses = new PBusViewModel();
            Add(PBuses);
            // Runs after all three Add calls, so the children are already registered with the base
            // when selection is set up.
            InitializeSelectionManager();
        }

        #endregion Constructor

        #region Methods

        override public void Subscribe()
        {
            ExternalDevices.Subscribe();
            GfxDevices.Subscribe();
            PBuses.Subscribe();
            // Children subscribe first, then the base; Unsubscribe and ResetState keep the same
            // child-then-base order.
            base.Subscribe();
        }

        public override void Unsubscribe()
        {
            ExternalDevices.Unsubscribe();
            GfxDevices.Unsubscribe();
            PBuses.Unsubscribe();
            base.Unsubscribe();
        }

        override public void ResetState()
        {
            ExternalDevices.ResetState();
            GfxDevices.ResetState();
            PBuses.ResetState();
            base.ResetState();
        }

        /// <summary>
        /// Copies the new suite into every child; the base override is not called here.
        /// </summary>
        protected override void OnCurrentSuiteChanged()
        {
            ExternalDevices.CurrentSuite = this.CurrentSuite;
            GfxDevices.CurrentSuite = this.CurrentSuite;
            PBuses.CurrentSuite = this.CurrentSuite;
        }
        #endregion Methods
    }
}
