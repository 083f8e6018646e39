/*
 * Shows the four clip store slots of the acquire page, logical and physical, and hides the slots
 * past the number of clip stores enabled. The assignment list, the desired list and the index
 * range starting at 29 go to the machine control base class through overrides. A change of
 * NumOfEnabledClipStore on ClipStore queues a message, which UIUpdater later runs as
 * UpdateClipStoreResources. A suite name change in any of the four suites raises PhysicalList.
 * Names come from ClipStoreNameFormatter, which turns an index into a number for logical slots and
 * a letter for physical ones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Devices;
using Devices.CplParameters;
using Devices.ResourceAcquisition;
using MMS_Master.Localization;
using UIShared.UIUpdate;
using SystemResources = MMS_Master.SystemResources;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// The deviceType argument is passed on to the formatter, so a name uses whatever type string
    /// the caller supplies.
    /// </summary>
    public class ClipStoreLogicalResourceViewModel : MachineControlLogicalResourceViewModel
    {
        public override string DeviceType
        {
            // Looked up on every read rather than cached.
            get { return LocalizationMgr.Instance.SelectSingleValue("/MMS_Master/Common/CS"); } 
        }

        protected override string FormatLogicalName(string deviceType, int logicalIndex)
        {
            return ClipStoreNameFormatter.FormatLogicalName(deviceType, logicalIndex);
        }

        protected override string FormatPhysicalName(string deviceType, int physicalIndex)
        {
            return ClipStoreNameFormatter.FormatPhysicalName(deviceType, physicalIndex);
        }
    }

    public class ClipStoreViewModel : MachineControlAssignmentViewModel<ClipStoreLogicalResourceViewModel,
        ClipStorePhysicalResourceViewModel>
    {
        /// <summary>
        /// Used for both expected counts. With the start index 29, four slots cover indexes 29 to
        /// 32, which the formatter shows as 1 to 4 and as A to D.
        /// </summary>
        private const int ClipStoreCount = 4;
        /// <summary>
        /// Holds a single message instance, which every change of the enabled count queues again.
        /// </summary>
        private UIUpdateClipStoreMessageFactory uiUpdateMessageFactory;

        public ClipStoreViewModel()
        {
            uiUpdateMessageFactory = new UIUpdateClipStoreMessageFactory(this);
            // Must come after the factory is created, because subscribing queues an update message
            // at once.
            SubscribeToClipStoreProperties();
            // event for multi-suite engineering
            ((DeviceProperty)SystemResources.Frame.SystemConfig.SuiteName).PropertyChanged += UpdateSuiteName;
            ((DeviceProperty)SystemResources.Frame.SystemConfigSuite2.SuiteName).PropertyChanged += UpdateSuiteName;
            ((DeviceProperty)SystemResources.Frame.SystemConfigSuite3.SuiteName).PropertyChanged += UpdateSuiteName;
            ((DeviceProperty)SystemResources.Frame.SystemConfigSuite4.SuiteName).PropertyChanged += UpdateSuiteName;
        }

        private void SubscribeToClipStoreProperties()
        {
            var clipStore = ClipStore.Instance;
            clipStore.PropertyChanged += OnNumOfEnabledClipStoreChanged;
            // Runs the handler once with a made-up event so the visibility is set before the first
            // real change.
            OnNumOfEnabledClipStoreChanged(null, new PropertyChangedEventArgs("NumOfEnabledClipStore"));
        }

        private void OnNumOfEnabledClipStoreChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // ClipStore raises changes for other properties as well, and only this one affects
            // visibility.
            if (e.PropertyName.Equals("NumOfEnabledClipStore"))
            {
                UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateClipStoreEnabledMessage);
            }
        }

        /// <summary>
        /// Yields PhysicalResources afresh on each enumeration, so raising PhysicalList makes
        /// bindings fetch the slots again.
        /// </summary>
        public IEnumerable<ClipStorePhysicalResourceViewModel> PhysicalList
        {
            get
            {
                foreach (var resource in PhysicalResources)
                {
                    yield return resource;
                }
            }
        }

        // for multi-suite enginerring
        public void UpdateSuiteName(object sender, System.EventArgs e)
        {
            for (int i = 0; i < PhysicalResources.Count; i++)
            {
                string suiteName = PhysicalResources[i].SuiteName;
            }
            // Raising PhysicalList makes bindings re-read the slots, so a suite name changed in
            // any of the four suites shows up.
            OnPropertyChanged("PhysicalList");
        }
        /// <summary>
        /// Runs when the queued UpdateClipStoreMessage is processed. A count of 0 collapses every
        /// slot, and a count of 4 or more leaves all four visible.
        /// </summary>
        public void UpdateClipStoreResources()
        {
            foreach (var item in LogicalResources)
            {
                // LogicalStartIndex is the first index, so index 29 gives 0. With
                // NumOfEnabledClipStore = 2, indexes 29 and 30 stay visible and 31 and 32
                // collapse.
                int index = item.LogicalIndex - LogicalStartIndex;
                item.Visibility = (index >= ClipStore.Instance.NumOfEnabledClipStore) ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
            }
            foreach (var item in PhysicalResources)
            {
                // Physical indexes use the same start as logical ones, so the same count hides the
                // matching physical slots.
                int index = item.PhysicalIndex - LogicalStartIndex;
                item.Visibility = (index >= ClipStore.Instance.NumOfEnabledClipStore) ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Logical and physical counts use the same constant, so there are as many logical slots as
        /// physical ones.
        /// </summary>
        protected override int ExpectedLogicalCount
        {
            get { return ClipStoreCount; }
        }

        protected override int ExpectedPhysicalCount
        {
            get { return ClipStoreCount; }
        }

        protected override int LogicalStartIndex
        {
            // Must agree with ClipStoreNameFormatter, which subtracts 28. Index 29 then shows as
            // number 1 and letter A.
            get { return 29; }
        }

        /// <summary>
        /// Gives the base class the clip store channel list from the frame's resource acquisition.
        /// </summary>
        protected override MachineControlAssignmentList AssignmentList
        {
            get { return SystemResources.Frame.ResourceAcquisition.ClipStoreChannels; }
        }

        /// <summary>
        /// Gives the base class the clip store entries of the frame's machine control logical
        /// device list.
        /// </summary>
        protected override System.Collections.Generic.IList<DesiredSuiteDeviceListItem> DesiredList
        {
            get { return SystemResources.Frame.ResourceAcquisition.MachineControlLogicalDevices.ClipStoreDevices; }
        }

        public class UIUpdateClipStoreMessageFactory : UIMessageFactory<ClipStoreViewModel>
        {
            public UIUpdateClipStoreMessageFactory(ClipStoreViewModel viewModel) : base(viewModel)
            {
                // Created once here. The message keeps the owning view model and calls
                // UpdateClipStoreResources on it when it is processed.
                UpdateClipStoreEnabledMessage = new UpdateClipStoreMessage { Model = Owner };
            }

            public UpdateClipStoreMessage UpdateClipStoreEnabledMessage { get; private set; }
        }

        public class UpdateClipStoreMessage : UIModelUpdateMessage<ClipStoreViewModel>
        {
            public override void UpdateUI()
            {
                Model.UpdateClipStoreResources();
            }
        }
    }

    /// <summary>
    /// The 28 in NormalizeIndex is one below LogicalStartIndex, so the first slot is numbered 1.
    /// </summary>
    public static class ClipStoreNameFormatter
    {
        private static int NormalizeIndex(int index)
        {
            const int logicalStart = 28;
            // Example: 29 gives 1 and 32 gives 4.
            return index - logicalStart;
        }

        private static char ConvertIndexToAlphabet(int index)
        {
            const char alphabetStart = 'A';
            var normalizedIndex = NormalizeIndex(index);

            var alphabetIndex = normalizedIndex - 1;
            // Example: 29 becomes 1, then 0, which gives 'A'. 32 gives 'D'. Indexes below 29 give
            // characters before 'A'.
            return (char)(alphabetIndex + alphabetStart);
        }

        /// <summary>
        /// Example: index 30 gives "&lt;type&gt; 2".
        /// </summary>
        public static string FormatLogicalName(string deviceType, int logicalIndex)
        {
            return String.Format("{0} {1}", deviceType, NormalizeIndex(logicalIndex));
        }

        /// <summary>
        /// Example: index 30 gives "&lt;type&gt;-B", with a dash and a letter where the logical
        /// name has a space and a number.
        /// </summary>
        public static string FormatPhysicalName(string deviceType, int physicalIndex)
        {
            return String.Format("{0}-{1}", deviceType,
                ConvertIndexToAlphabet(physicalIndex));
        }
    }
}
