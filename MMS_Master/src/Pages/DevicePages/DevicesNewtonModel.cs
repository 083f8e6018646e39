using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Devices;
using LogNut;
using SharedEnums;
using UIShared.UIUpdate;
using UIShared.ViewModel;

namespace MMS_Master.Pages.DevicePages
{
    /// <summary>
    /// Model of the Newton page: the preview bus whose source delegates the Newton controller
    /// (its channel is the source's video or key input, by InputType), the setup of that channel,
    /// and the controller's four knobs.
    /// </summary>
    public class DevicesNewtonModel : PageModelBase
    {
        /// <summary>
        /// Knob steps are multiplied by this while IsAccelerateKnobs is on.
        /// </summary>
        private const int AcceleratedFactor = 10;

        private static DevicesNewtonModel _instance;

        private PreviewBusModel masterPreviewBus;
        private eSourceKeyType inputType = eSourceKeyType.Video;
        private bool isAccelerateKnobs;

        public DevicesNewtonModel()
        {
            _instance = this;
            KnobControls = new CustomControls.MMS_Knob_Control[4];
            MasterKnobControl = null;
            MasterChannel = new NewtonChannel();
            MasterSetup = new NewtonSetup();
            Knobs = new List<NewtonKnob> { new NewtonKnob(0), new NewtonKnob(1), new NewtonKnob(2), new NewtonKnob(3) };
            PreviewBuses = new ObservableCollection<PreviewBusModel>();
            try
            {
                for (int i = 0; i < SystemResources.Frame.ME.Count; i++)
                {
                    PreviewBuses.Add(new PreviewBusModel(i));
                }
                UpdateNewtonDeviceList(PreviewBuses.Count);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public static DevicesNewtonModel Instance
        {
            get { return _instance ?? (_instance = new DevicesNewtonModel()); }
        }

        #region Properties
        /// <summary>
        /// One preview bus per ME, in the frame's ME order.
        /// </summary>
        public ObservableCollection<PreviewBusModel> PreviewBuses { get; private set; }

        /// <summary>
        /// The preview bus delegating the controller; setting it delegates its channel (only when
        /// that differs from the controller's channel, since the page re-sets it on every tick).
        /// </summary>
        public PreviewBusModel MasterPreviewBus
        {
            get { return masterPreviewBus; }
            set
            {
                masterPreviewBus = value;
                foreach (PreviewBusModel bus in PreviewBuses)
                {
                    bus.IsSelected = bus == value;
                }
                if (value != null && value.Channel != MasterChannel.Number)
                {
                    MasterChannel.Number = value.Channel;
                }
                OnPropertyChanged("MasterPreviewBus");
                OnPropertyChanged("ChannelName");
                OnPropertyChanged("SetupName");
                OnPropertyChanged("ModuleFrameName");
                OnPropertyChanged("IPAddress");
                OnPropertyChanged("Slot");
            }
        }

        public NewtonChannel MasterChannel { get; private set; }

        public NewtonSetup MasterSetup { get; private set; }

        public List<NewtonKnob> Knobs { get; private set; }

        public string ChannelName { get { return MasterChannel.Name; } }

        public string SetupName { get { return MasterSetup.Name; } }

        public string ModuleFrameName { get { return MasterSetup.ModuleFrameName; } }

        public string IPAddress { get { return MasterSetup.ModuleIPAddress; } }

        public string Slot { get { return MasterSetup.ModuleSlotName; } }

        public bool IsSetup1Selected { get { return MasterSetup.Number == 1; } }

        public bool IsSetup2Selected { get { return MasterSetup.Number == 2; } }

        public bool IsSetup3Selected { get { return MasterSetup.Number == 3; } }

        public bool IsSetup4Selected { get { return MasterSetup.Number == 4; } }

        public bool IsSetup5Selected { get { return MasterSetup.Number == 5; } }

        /// <summary>
        /// Whether a bus's channel is its source's video input or its key input.
        /// </summary>
        public eSourceKeyType InputType
        {
            get { return inputType; }
            set
            {
                inputType = value;
                OnPropertyChanged("InputType");
                UpdateNewtonDeviceList(PreviewBuses.Count);
                MasterPreviewBus = masterPreviewBus;
            }
        }

        public bool IsAccelerateKnobs
        {
            get { return isAccelerateKnobs; }
            set
            {
                isAccelerateKnobs = value;
                OnPropertyChanged("IsAccelerateKnobs");
                OnPropertyChanged("AcceleratorFactor");
            }
        }

        public int AcceleratorFactor
        {
            get { return isAccelerateKnobs ? AcceleratedFactor : 1; }
        }
        #endregion

        /// <summary>
        /// Reads the preview source (the second background bus's near source) of the first count
        /// MEs and takes its channel from the engineering source list.
        /// </summary>
        public void UpdateNewtonDeviceList(int count)
        {
            for (int i = 0; i < PreviewBuses.Count && i < count; i++)
            {
                PreviewBuses[i].Update(inputType);
            }
        }
    }

    /// <summary>
    /// The preview bus of one ME: its source and the Newton channel of that source.
    /// </summary>
    public class PreviewBusModel : ModelBase
    {
        private int sourceID;
        private int channel;
        private bool isEnabled;
        private bool isSelected;

        public PreviewBusModel(int meIndex)
        {
            MEIndex = meIndex;
        }

        public int MEIndex { get; private set; }

        public int SourceID
        {
            get { return sourceID; }
            private set
            {
                sourceID = value;
                OnPropertyChanged("SourceID");
            }
        }

        public int Channel
        {
            get { return channel; }
            private set
            {
                channel = value;
                OnPropertyChanged("Channel");
            }
        }

        public bool IsEnabled
        {
            get { return isEnabled; }
            private set
            {
                isEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// The bus is enabled while its ME has a preview bus with a source found in the
        /// engineering source list.
        /// </summary>
        public void Update(eSourceKeyType inputType)
        {
            MixEffectBase me = SystemResources.Frame.ME[MEIndex];
            IsEnabled = false;
            if (me.Bkgds.Count < 2 || me.Bkgds[1].Sources.Near.ID.Property == null)
            {
                return;
            }
            SourceID = Convert.ToInt32(me.Bkgds[1].Sources.Near.ID.Property);
            ListEngSource.EngSrcItem engSource = SystemResources.Frame.ListCollection.EngSourceList.GetEngSource(SourceID);
            if (engSource != null)
            {
                Channel = inputType == eSourceKeyType.Key ? engSource.SourceKeyInput : engSource.VideoInput;
                IsEnabled = true;
            }
        }
    }

    public class DevicesNewtonUpdateUIMessageFactory
    {
        public UIUpdateMessage CreateUpdateNewtonDeviceListMessage(Devices_Newton control, int count)
        {
            return new UpdateNewtonDeviceListMessage { TargetControl = control, Count = count };
        }
    }

    /// <summary>
    /// Refreshes the preview buses of the Newton page.
    /// </summary>
    public class UpdateNewtonDeviceListMessage : UIUpdateMessage<Devices_Newton>
    {
        public int Count { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateNewtonDeviceList(Count);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ Count.GetHashCode();
        }
    }
}
