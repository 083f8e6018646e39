/*
 * Keeps the DPM channel row of the acquire page in step with how many DPM, iDPM and eDPM channels
 * the chosen suite holds. Each count is a state property of a suite's Sys device. The view model
 * listens to all three counts on all four Sys devices, and any change schedules UpdateChannels on
 * the dispatcher, which copies the current suite's three counts into DPMChannel. Setting
 * CurrentSuite changes which Sys device is read and refreshes at once. The button models change a
 * count by their step through this same view model.
 */
using System;
using System.ComponentModel;
using Devices;
using Devices.CplParameters;
using MMS_Master.Properties;
using SharedEnums;
using UIShared.ViewModel;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// The DPM channels of the suite being configured: how many DPM (transform engine), iDPM and
    /// eDPM channels the suite holds, from the suite's Sys device, and the buttons that acquire or
    /// release one more.
    /// </summary>
    public class DPMChannelViewModel : PageModelBase
    {
        /// <summary>
        /// Stays None until CurrentSuite is set, and SuiteSys reads None as suite 1.
        /// </summary>
        private SuiteIDType currentSuite = SuiteIDType.None;

        public DPMChannelViewModel()
        {
            // Created first, because the CurrentSuite setter and UpdateChannels write to it.
            DPMChannel = new DPMChannelLogicalResourceViewModel(this);
            // Watches twelve properties, three on each of four Sys devices, so switching suites
            // needs no new subscription. A change in a suite that is not shown still causes a
            // refresh, which only re-reads the current suite's counts.
            foreach (DeviceBase sys in new DeviceBase[] { SystemResources.Frame.Sys, SystemResources.Frame.SysSuite2, SystemResources.Frame.SysSuite3, SystemResources.Frame.SysSuite4 })
            {
                foreach (IProperty property in new[] { AcquiredChannels(sys, DPMType.DPM), AcquiredChannels(sys, DPMType.iDPM), AcquiredChannels(sys, DPMType.eDPM) })
                {
                    ((INotifyPropertyChanged)property).PropertyChanged += OnAcquiredChannelsChanged;
                }
            }
        }

        public DPMChannelLogicalResourceViewModel DPMChannel { get; private set; }

        public LogicalPhysicalSelectionManager SelectionManager
        {
            get { return DPMChannel.SelectionManager; }
            set { DPMChannel.SelectionManager = value; }
        }

        public SuiteIDType CurrentSuite
        {
            get { return currentSuite; }
            set
            {
                // Set before UpdateChannels runs, so the refresh reads the new suite's Sys device.
                currentSuite = value;
                DPMChannel.CurrentSuite = value;
                UpdateChannels();
            }
        }

        /// <summary>
        /// The Sys device of the current suite; suites other than 2 to 4 are suite 1.
        /// </summary>
        private DeviceBase SuiteSys
        {
            get
            {
                switch (currentSuite)
                {
                    case SuiteIDType.Suite2: return SystemResources.Frame.SysSuite2;
                    case SuiteIDType.Suite3: return SystemResources.Frame.SysSuite3;
                    case SuiteIDType.Suite4: return SystemResources.Frame.SysSuite4;
                    default: return SystemResources.Frame.Sys;
                }
            }
        }

        private static IProperty AcquiredChannels(DeviceBase sys, DPMType type)
        {
            // DPM maps to the TE pool property. Any type other than DPM and iDPM maps to the eDPM
            // one.
            return sys.State[type == DPMType.DPM ? E_PID.SysStatePoolTEAcquiredSuite :
                             type == DPMType.iDPM ? E_PID.SysStatePoolIDPMAcquiredSuite : E_PID.SysStatePoolEDPMAcquiredSuite];
        }

        /// <summary>
        /// The channels of the type the current suite holds.
        /// </summary>
        public int GetAcquiredChannels(DPMType type)
        {
            // The property value is an object, and Convert.ToInt32 turns null into 0.
            return Convert.ToInt32(AcquiredChannels(SuiteSys, type).Property);
        }

        /// <summary>
        /// Asks the frame for the current suite to hold the given number of channels of the type.
        /// </summary>
        public void SetAcquiredChannels(DPMType type, int count)
        {
            // Example: with 0 channels acquired, a release step asks for -1, which is raised to 0.
            // No upper limit is applied here.
            AcquiredChannels(SuiteSys, type).Property = Math.Max(count, 0);
        }

        private void OnAcquiredChannelsChanged(object sender, PropertyChangedEventArgs e)
        {
            // Queued on the dispatcher, so the refresh runs later and reads whichever suite is
            // current at that time.
            Dispatcher.BeginInvoke(new Action(UpdateChannels));
        }

        private void UpdateChannels()
        {
            DPMChannel.AvailableChannel = GetAcquiredChannels(DPMType.DPM);
            DPMChannel.IDPMAvailableChannel = GetAcquiredChannels(DPMType.iDPM);
            DPMChannel.EDPMAvailableChannel = GetAcquiredChannels(DPMType.eDPM);
        }
    }

    public enum DPMType
    {
        DPM,
        iDPM,
        eDPM
    }

    /// <summary>
    /// A button of the DPM channel row: SetValue acquires or releases one channel of its type for
    /// the suite being configured.
    /// </summary>
    public abstract class DPMBaseModel : ModelBase
    {
        protected DPMBaseModel(DPMChannelViewModel parent, DPMType type, int step, string name)
        {
            Parent = parent;
            Type = type;
            Step = step;
            Name = name;
        }

        public DPMChannelViewModel Parent { get; private set; }
        public DPMType Type { get; private set; }
        public int Step { get; private set; }
        public string Name { get; private set; }

        /// <summary>
        /// Example: with 3 channels acquired, an acquire button asks for 4 and a release button
        /// asks for 2.
        /// </summary>
        public void SetValue()
        {
            Parent.SetAcquiredChannels(Type, Parent.GetAcquiredChannels(Type) + Step);
        }
    }

    /// <summary>
    /// Each subclass fixes its type, step and label. The Acquire buttons step by 1 and the Release
    /// buttons by -1.
    /// </summary>
    public class DPMAcquiredModel : DPMBaseModel
    {
        public DPMAcquiredModel(DPMChannelViewModel parent) : base(parent, DPMType.DPM, 1, Resources.ENGSETUP_ACQUIRE_ACQUIRESELECTED) { }
    }

    public class DPMReleaseModel : DPMBaseModel
    {
        public DPMReleaseModel(DPMChannelViewModel parent) : base(parent, DPMType.DPM, -1, Resources.ENGSETUP_ACQUIRE_RELEASE) { }
    }

    public class iDPMAcquireModel : DPMBaseModel
    {
        public iDPMAcquireModel(DPMChannelViewModel parent) : base(parent, DPMType.iDPM, 1, Resources.ENGSETUP_ACQUIRE_ACQUIREIDPM) { }
    }

    public class iDPMReleaseModel : DPMBaseModel
    {
        public iDPMReleaseModel(DPMChannelViewModel parent) : base(parent, DPMType.iDPM, -1, Resources.ENGSETUP_ACQUIRE_RELEASEIDPM) { }
    }

    public class eDPMAcquireModel : DPMBaseModel
    {
        public eDPMAcquireModel(DPMChannelViewModel parent) : base(parent, DPMType.eDPM, 1, Resources.ENGSETUP_ACQUIRE_EDPMCHANNEL) { }
    }

    public class eDPMReleaseModel : DPMBaseModel
    {
        public eDPMReleaseModel(DPMChannelViewModel parent) : base(parent, DPMType.eDPM, -1, Resources.ENGSETUP_ACQUIRE_RELEASEEDPM) { }
    }
}
