/*
 * Backs the GPI output area of the engineering acquire page. GPIOutputModel owns one
 * GPIOutputViewModel sized from the frame's physical GPI output count and adds it as a child. It
 * forwards subscription, reset, suite changes and system type changes to that child. The physical
 * and logical resource view models convert between 1-based display indexes and GPI output device
 * IDs through CPLHelper, using the decoded output number plus one. They hand name formatting to
 * GPIOutputNameFormatter.
 */
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using UIShared.ContentManager;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public class GPIOutputModel : EngAcquireAreaLogicalPhysicalViewModel
    {
        public override string Name
        {
            get
            {
                return LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/EngSetup/Acquire/GPIOutput");
            }
        }

        public override EngAcquireArea AreaType
        {
            get { return EngAcquireArea.GPIOutput; }
        }

        public GPIOutputViewModel GPIOutputs
        {
            get;
            private set;
        }

        public GPIOutputModel()
        {
            // The physical output count is read once here; OnSystemTypeChanged refreshes it when
            // the system type changes.
            GPIOutputs = new GPIOutputViewModel(SystemResources.Frame.ResourceModel.NumberOfGPIOutputPhysical);

            Add(GPIOutputs);

            // Runs after Add, so GPIOutputs is already part of the area when the selection manager
            // is set up.
            InitializeSelectionManager();
        }

        public override void Subscribe()
        {
            // The child is handled first and the base second; Unsubscribe and ResetState keep the
            // same order.
            GPIOutputs.Subscribe();

            base.Subscribe();
        }

        public override void Unsubscribe()
        {
            GPIOutputs.Unsubscribe();

            base.Unsubscribe();
        }

        public override void ResetState()
        {
            GPIOutputs.ResetState();

            base.ResetState();
        }

        protected override void OnCurrentSuiteChanged()
        {
            // Copies the area's suite to the child each time it changes.
            GPIOutputs.CurrentSuite = CurrentSuite;
        }

        protected override void OnSystemTypeChanged()
        {
            // The physical output count can differ between system types, so the child's count is
            // re-read from the resource model.
            GPIOutputs.GPIPhysicalOutputCount = SystemResources.Frame.ResourceModel.NumberOfGPIOutputPhysical;
        }
    }

    public class GPIOutputPhysicalResourceViewModel : PhysicalResourceViewModel
    {
        private string triggerName;

        public override string DeviceType
        {
            get
            {
                return LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/EngSetup/Acquire/GPI");
            }
        }

        public override void AssignFrom(Devices.ResourceAcquisition.PhysicalResourceAssignmentListItem item)
        {
            base.AssignFrom(item);

            // count is only an output slot for the decoder and is not read afterwards. outID is
            // the 0-based output number, so output 0 shows as index 1. The same variables are
            // reused for the physical ID below.
            int count = 0;
            int outID = 0;
            Devices.CPLHelper.DecodeDIDGPIOuputType((int)item.LogicalDeviceID, ref count, ref outID);
            LogicalIndex = outID + 1;

            Devices.CPLHelper.DecodeDIDGPIOuputType((int)item.PhysicalDeviceID, ref count, ref outID);
            PhysicalIndex = outID + 1;
        }

        protected override SharedEnums.E_DID ConvertIndexToPhysicalDeviceID(int index)
        {
            // Reverse of the decode in AssignFrom: index 1 becomes output type 0 before encoding.
            return Devices.CPLHelper.EncodeDIDGPIOuputPhysical((SharedEnums.eGPIOutType)(index - 1));
        }

        public string TriggerName
        {
            get 
            {
                return triggerName; 
            }
            set
            {
                // Raises PropertyChanged only on a real change, so assigning the same name again
                // does not refresh bindings.
                if (triggerName != value)
                {
                    triggerName = value;
                    OnPropertyChanged("TriggerName");
                }
            }
        }

        protected override string FormatLogicalName(string deviceType, int logicalIndex)
        {
            return GPIOutputNameFormatter.FormatLogicalName(deviceType, logicalIndex);
        }

        protected override string FormatPhysicalName(string deviceType, int physicalIndex)
        {
            return GPIOutputNameFormatter.FormatPhysicalName(deviceType, physicalIndex);
        }
    }

    public class GPIOutputLogicalResourceViewModel : LogicalResourceViewModel
    {
        public override string DeviceType
        {
            get
            {
                return LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/EngSetup/Acquire/GPI");
            }
        }

        public override void AssignFrom(Devices.ResourceAcquisition.PhysicalResourceAssignmentListItem item)
        {
            base.AssignFrom(item);

            int count = 0;
            int outID = 0;

            // Only the physical index is set in this override; the logical index is not touched
            // here.
            Devices.CPLHelper.DecodeDIDGPIOuputType((int)item.PhysicalDeviceID, ref count, ref outID);
            PhysicalIndex = outID + 1;
        }

        protected override int ConvertLogicalDeviceIDToIndex(SharedEnums.E_DID deviceID)
        {
            int count = 0;
            int outID = 0;

            // Decoded output number plus one; for example, outID 4 gives index 5.
            Devices.CPLHelper.DecodeDIDGPIOuputType((int)deviceID, ref count, ref outID);
            return outID + 1;
        }

        protected override SharedEnums.E_DID ConvertIndexToLogicalDeviceID(int index)
        {
            // Encodes through the logical variant, while the physical view model uses
            // EncodeDIDGPIOuputPhysical. Index 5 encodes output type 4.
            return Devices.CPLHelper.EncodeDIDGPIOuputLogical((SharedEnums.eGPIOutType)(index - 1));
        }

        protected override string FormatLogicalName(string deviceType, int logicalIndex)
        {
            return GPIOutputNameFormatter.FormatLogicalName(deviceType, logicalIndex);
        }

        protected override string FormatPhysicalName(string deviceType, int physicalIndex)
        {
            return GPIOutputNameFormatter.FormatPhysicalName(deviceType, physicalIndex);
        }
    }
}
