/*
 * Three bus models connect the shared DPM view-model base to one device object each. A keyer reads
 * channel BusIndex of the first EDPM frame. A partition reads Partitions[BusIndex], and a
 * background reads Bkgds[BusIndex], both from that frame viewed as a MixEffectBase. The property
 * getters re-read the device tree on each access rather than caching, so they follow the current
 * hardware state. Update copies device properties into the view flags and skips any that are null.
 * All three constructors hook the parent tab's selection manager, and the abstract base handlers
 * use its events to drive IsChecked and IsMasterKey.
 */
using System;
using System.Linq;
using System.Windows;
using Devices;
using MMS_Master.Localization;
using MMS_Master.Pages.Router;
using MMS_Master.Pages.Shared;
using SharedEnums;

namespace MMS_Master.Pages.eDPM.Common
{
    /// <summary>
    /// Every device lookup here casts the channel to KeyerBase with as. The channel at BusIndex
    /// must therefore be a KeyerBase; otherwise the cast gives null and the next member access
    /// throws NullReferenceException.
    /// </summary>
    public class eDPMKeyerModel : eDPMBusCommonModel
    {
        #region Fields

        /// <summary>
        /// Starts true, so a new keyer takes its activation from the device EnableInternal flag
        /// until this is switched off.
        /// </summary>
        private bool isExternalSend = true;
        #endregion Fields

        #region Properties
        public bool IsExternalSend
        {
            get
            {
                return isExternalSend;
            }
            set
            {
                if (isExternalSend != value)
                {
                    isExternalSend = value;
                }
                // UpdateExternalSend runs on every assignment, even when the value is unchanged,
                // so setting the same value again re-syncs IsActivated and IsVisible.
                UpdateExternalSend();
            }
        }

        public override Devices.CplParameters.DeviceState State
        {
            get
            {
                return SystemResources.Frame.EDPM[0].Channel[BusIndex].State;
            }
        }

        public override CornerPin CornerPin
        {
            get
            {
                return (SystemResources.Frame.EDPM[0].Channel[BusIndex] as KeyerBase).DPM.CornerPin;
            }
        }

        public override Resizer Resizer
        {
            get
            {
                return (SystemResources.Frame.EDPM[0].Channel[BusIndex] as KeyerBase).Resizer;
            }
        }

        public override DPM DPMDevice
        {
            get { return (SystemResources.Frame.EDPM[0].Channel[BusIndex] as KeyerBase).DPM; }
        }

        public override DPM.DPMLighting Light
        {
            get
            {
                return ((SystemResources.Frame.EDPM[0].Channel[BusIndex] as KeyerBase).DPM.Lighting);
            }
        }

        public override Devices.OutsideBorder OutsideBorder
        {
            get
            {
                return ((SystemResources.Frame.EDPM[0].Channel[BusIndex] as KeyerBase).DPM.OutsideBorder);
            }
        }

        public override SharedEnums.E_DID DID
        {
            get
            {
                return SystemResources.Frame.EDPM[0].Channel[BusIndex].DID;
            }
        }

        #endregion Properties

        /// <summary>
        /// parent must be non-null and expose selectionManager. The two subscriptions made here are
        /// what keep IsChecked and IsMasterKey current through the base class handlers.
        /// </summary>
        public eDPMKeyerModel(int busIndex, string name, eDPMTabViewModel parent)
        {
            Name = name;
            BusIndex = busIndex;
            METype = BusType.Keyer;
            this.parent = parent;

            this.parent.selectionManager.PropertyChanged += OnParentPropertyChanged;
            this.parent.selectionManager.AssignedListEvent += OnAssignedListChanged;
        }

        #region Public Methods

        /// <summary>
        /// Pulls device state into the view flags in four independent blocks. Any property whose
        /// Property is null leaves its matching flag at the previous value.
        /// </summary>
        public override void Update()
        {
            // Update Enable Internal
            if (IsExternalSend)
            {
                IProperty property = ((SystemResources.Frame.EDPM[0].Channel[BusIndex] as KeyerBase).DPM.EnableInternal);
                IProperty keyerAvatar = ((SystemResources.Frame.EDPM[0].Channel[BusIndex] as KeyerBase).KeyerAvatar);
                // Both values are needed together. If either is null, IsEnabled falls back to
                // true, and IsActivated and IsVisible are left as they were.
                if (property.Property != null && keyerAvatar.Property != null)
                {
                    // Enum.Parse accepts the avatar's ToString as a member name or a numeric
                    // string; anything else throws ArgumentException, which is not caught here.
                    // Example: EnableInternal true with avatar PIP_KEYER gives IsActivated true,
                    // IsEnabled true and Visible. Any other incarnation leaves the keyer activated
                    // but not enabled.
                    eKeyerIncarnation incarnation = (eKeyerIncarnation)Enum.Parse(typeof(eKeyerIncarnation), (keyerAvatar.Property).ToString());
                    IsActivated = Convert.ToBoolean(property.Property);
                    IsEnabled = (incarnation == eKeyerIncarnation.PIP_KEYER);
                    // Visibility here follows IsActivated alone, while UpdateExternalSend requires
                    // both IsActivated and IsEnabled.
                    IsVisible = IsActivated ? Visibility.Visible : Visibility.Collapsed;
                }
                else
                {
                    IsEnabled = true;
                }
            }
            // Update Crop Enable
            IProperty propertyCropEnable = (SystemResources.Frame.EDPM[0].Channel[BusIndex] as KeyerBase).DPM.Crop.Enable;
            if (propertyCropEnable.Property != null)
            {
                IsCropEnabled = Convert.ToBoolean(propertyCropEnable.Property);
            }

            // Update Enable Global Asssign
            IProperty propertyGlobalAssignEnable = (SystemResources.Frame.EDPM[0].Channel[BusIndex] as KeyerBase).DPM.EnableGlobalAssign;
            if (propertyGlobalAssignEnable.Property != null)
            {
                IsEnableGlobalAssign = Convert.ToBoolean(propertyGlobalAssignEnable.Property);
            }

            // Update AssignLevel property
            IProperty levelAssign = (SystemResources.Frame.EDPM[0].Channel[BusIndex] as KeyerBase).LevelAssign;
            if (levelAssign.Property != null)
            {
                LevelAssign = Convert.ToInt32(levelAssign.Property);
            }
        }

        /// <summary>
        /// Clears every transform-engine parameter of the channel, while ClearXForm below clears
        /// only the transforms. A null channel is skipped without error.
        /// </summary>
        public override void ClearAll()
        {
            eDPMChannel channel = SystemResources.Frame.EDPM[0].Channel[BusIndex];
            if (channel != null)
            {
                channel.ClearWBTransformEngineAllParameters();
            }
        }

        public override void ClearXForm()
        {
            eDPMChannel channel = SystemResources.Frame.EDPM[0].Channel[BusIndex];
            if (channel != null)
            {
                channel.ClearWBTransformEngineTransformsOnly();
            }
        }

        public override void SetEnableInternal(Boolean value)
        {
            // Keyer activate/deactivate is for one mock up control; so, this work is done in Activate/Deactivate method.
        }

        /// <summary>
        /// Passes this keyer's channel to the channel-specific setter, so the mock-up write lands
        /// on this bus. Partitions use a partition setter instead, and backgrounds ignore the call.
        /// </summary>
        public override void SetPathControl(eDPMPropertySetter setter, E_PID pid, object value, Type dataType)
        {
            setter.SetChannelPathControl(SystemResources.Frame.EDPM[0].Channel[BusIndex], pid, value, dataType);
        }

        public override PathControl GetPathControlByEnum(eDPMPropertySetter setter, iDPMFrFeature type)
        {
            return setter.GetChannelPathControl(SystemResources.Frame.EDPM[0].Channel[BusIndex], type);
        }

        /// <summary>
        /// With external send off, activation simply mirrors IsEnabled. With it on, activation
        /// comes from the device EnableInternal flag and stays as it was when that flag is null.
        /// Example: off with IsEnabled false gives IsActivated false and Collapsed; on with
        /// EnableInternal true and IsEnabled true gives Visible.
        /// </summary>
        public void UpdateExternalSend()
        {
            if (IsExternalSend == false)
            {
                IsActivated = IsEnabled;
            }
            else
            {
                IProperty property = (SystemResources.Frame.EDPM[0].Channel[BusIndex] as KeyerBase).DPM.EnableInternal;
                if (property.Property != null)
                {
                    IsActivated = Convert.ToBoolean(property.Property);
                }
            }

            //Update Visibility
            IsVisible = (IsActivated && IsEnabled) ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion Public Methods
    }

    /// <summary>
    /// Reads State and DID from the frame's partition list, so EDPM[0] must be a MixEffectBase for
    /// these getters and the clear methods to work.
    /// </summary>
    public class eDPMPartitionModel : eDPMBusCommonModel
    {
        #region Properties

        public override Devices.CplParameters.DeviceState State
        {
            get
            {
                return (SystemResources.Frame.EDPM[0] as MixEffectBase).Partitions[BusIndex].State;
            }
        }

        public override SharedEnums.E_DID DID
        {
            get
            {
                return (SystemResources.Frame.EDPM[0] as MixEffectBase).Partitions[BusIndex].DID;
            }
        }

        #endregion Properties

        public eDPMPartitionModel(int busIndex, string name, eDPMTabViewModel parent)
        {
            Name = name;
            BusIndex = busIndex;
            METype = BusType.Partition;
            this.parent = parent;
            this.parent.selectionManager.PropertyChanged += OnParentPropertyChanged;
            this.parent.selectionManager.AssignedListEvent += OnAssignedListChanged;
        }

        #region Public Methods

        public override void Update()
        {
            // Every channel of the frame is checked and the flags are combined with OR. Example:
            // channels reading false, null and true give IsActivated true, with the null entry
            // skipped. Each channel must be a KeyerBase for the DPM lookup, and IsEnabled is
            // forced to true on every call.
            bool enableInternal = false;
            // Based on spc, it doesn't matter whether partition is disabled or not.
            // Just check merely whether one of all keyers it assigned to is enabled or not.
            foreach (eDPMChannel channel in SystemResources.Frame.EDPM[0].Channel)
            {
                if ((channel as KeyerBase).DPM.EnableInternal.Property != null)
                {
                    enableInternal = Convert.ToBoolean((channel as KeyerBase).DPM.EnableInternal.Property) | enableInternal;
                }
            }
            IsEnabled = true;
            IsActivated = enableInternal;
        }

        /// <summary>
        /// Same pattern as the keyer version but on the partition object. ClearAll wipes all engine
        /// parameters, ClearXForm only the transforms, and a null partition is skipped.
        /// </summary>
        public override void ClearAll()
        {
            Partition partition = (SystemResources.Frame.EDPM[0] as MixEffectBase).Partitions[BusIndex];
            if (partition != null)
            {
                partition.ClearWBTransformEngineAllParameters();
            }
        }

        public override void ClearXForm()
        {
            Partition partition = (SystemResources.Frame.EDPM[0] as MixEffectBase).Partitions[BusIndex];
            if (partition != null)
            {
                partition.ClearWBTransformEngineTransformsOnly();
            }
        }

        public override void SetEnableInternal(Boolean value)
        {
            // Partition activate/deactivate is for one mock up control; so, this work is done in Activate/Deactivate method.
        }

        /// <summary>
        /// Uses the partition-specific setter path with the partition at BusIndex instead of a
        /// channel.
        /// </summary>
        public override void SetPathControl(eDPMPropertySetter setter, E_PID pid, object value, Type dataType)
        {
            setter.SetPartitionPathControl((SystemResources.Frame.EDPM[0] as MixEffectBase).Partitions[BusIndex], pid, value, dataType);
        }

        public override PathControl GetPathControlByEnum(eDPMPropertySetter setter, iDPMFrFeature type)
        {
            return setter.GetPartitionPathControl((SystemResources.Frame.EDPM[0] as MixEffectBase).Partitions[BusIndex], type);
        }

        #endregion Public Methods
    }

    /// <summary>
    /// Each lookup indexes Bkgds of EDPM[0] viewed as MixEffectBase. State and the clear methods
    /// also cast the entry to Bkgd.
    /// </summary>
    public class eDPMBackgroundModel : eDPMBusCommonModel
    {
        #region Properties

        public override Devices.CplParameters.DeviceState State
        {
            get
            {
                return ((SystemResources.Frame.EDPM[0] as MixEffectBase).Bkgds[BusIndex] as Bkgd).State;
            }
        }

        public override CornerPin CornerPin
        {
            get
            {
                return (SystemResources.Frame.EDPM[0] as MixEffectBase).Bkgds[BusIndex].DPM.CornerPin;
            }
        }

        public override DPM DPMDevice
        {
            get { return (SystemResources.Frame.EDPM[0] as MixEffectBase).Bkgds[BusIndex].DPM; }
        }

        public override DPM.DPMLighting Light
        {
            get
            {
                return (SystemResources.Frame.EDPM[0] as MixEffectBase).Bkgds[BusIndex].DPM.Lighting;
            }
        }


        public override OutsideBorder OutsideBorder
        {
            get
            {
                return (SystemResources.Frame.EDPM[0] as MixEffectBase).Bkgds[BusIndex].DPM.OutsideBorder;
            }
        }

        public override SharedEnums.E_DID DID
        {
            get
            {
                return (SystemResources.Frame.EDPM[0] as MixEffectBase).Bkgds[BusIndex].DID;
            }
        }

        #endregion Properties

        public eDPMBackgroundModel(int busIndex, string name, eDPMTabViewModel parent)
        {
            Name = name;
            BusIndex = busIndex;
            METype = BusType.Background;
            this.parent = parent;
            this.parent.selectionManager.AssignedListEvent += OnAssignedListChanged;
            this.parent.selectionManager.PropertyChanged += OnParentPropertyChanged;

            // A null or empty name collapses the bus at construction. Update in this class never
            // writes IsVisible.
            if (String.IsNullOrEmpty(name))
            {
                IsVisible = Visibility.Collapsed;
            }
        }

        #region Public Methods

        /// <summary>
        /// Unlike the keyer and partition versions, this writes the value straight to the
        /// background's device EnableInternal property.
        /// </summary>
        public override void SetEnableInternal(Boolean value)
        {
            (SystemResources.Frame.EDPM[0] as MixEffectBase).Bkgds[BusIndex].DPM.EnableInternal.Property = value;
        }

        /// <summary>
        /// Copies the crop, full-roster and global-assign enables from the device, and null
        /// properties leave the current flags untouched. Activation and level assignment are not
        /// read for backgrounds.
        /// </summary>
        public override void Update()
        {
            // Update Crop Enable
            IProperty propertyCropEnable = (SystemResources.Frame.EDPM[0] as MixEffectBase).Bkgds[BusIndex].DPM.Crop.Enable;
            if (propertyCropEnable.Property != null)
            {
                IsCropEnabled = Convert.ToBoolean(propertyCropEnable.Property);
            }

            // Update Enable Full Roster
            IProperty propertyFullRoster = (SystemResources.Frame.EDPM[0] as MixEffectBase).Bkgds[BusIndex].DPM.EnableFullRoster;
            if (propertyFullRoster.Property != null)
            {
                IsEnableFullRoster = Convert.ToBoolean(propertyFullRoster.Property);
            }

            // Update Enable Global Assign
            IProperty propertyGlobalAssignEnable = (SystemResources.Frame.EDPM[0] as MixEffectBase).Bkgds[BusIndex].DPM.EnableGlobalAssign;
            if (propertyGlobalAssignEnable.Property != null)
            {
                IsEnableGlobalAssign = Convert.ToBoolean(propertyGlobalAssignEnable.Property);
            }
        }

        /// <summary>
        /// The as Bkgd cast yields null for an entry of another type, so the clear is then skipped
        /// rather than throwing.
        /// </summary>
        public override void ClearAll()
        {
            Bkgd bkgd = (SystemResources.Frame.EDPM[0] as MixEffectBase).Bkgds[BusIndex] as Bkgd;
            if (bkgd != null)
            {
                bkgd.ClearWBTransformEngineAllParameters();
            }
        }

        public override void ClearXForm()
        {
            Bkgd bkgd = (SystemResources.Frame.EDPM[0] as MixEffectBase).Bkgds[BusIndex] as Bkgd;
            if (bkgd != null)
            {
                bkgd.ClearWBTransformEngineTransformsOnly();
            }
        }

        public override void SetPathControl(eDPMPropertySetter setter, E_PID pid, object value, Type dataType)
        {
            // this type doesn't have path control
        }

        /// <summary>
        /// Returns null for every feature, so callers must handle a missing path control for
        /// background buses.
        /// </summary>
        public override PathControl GetPathControlByEnum(eDPMPropertySetter setter, iDPMFrFeature type)
        {
            return null;
        }
        #endregion Public Methods
    }

    /// <summary>
    /// Adds the link to the owning tab's selection manager and the two path-control hooks that each
    /// bus kind implements differently.
    /// </summary>
    public abstract class eDPMBusCommonModel : DPMCommonModel
    {
        /// <summary>
        /// Assigned by each subclass constructor. The handlers and Deactivate below dereference it,
        /// so it must be set before any selection event fires.
        /// </summary>
        protected eDPMTabViewModel parent;

        /// <summary>
        /// Sets path control for mock ups
        /// </summary>
        /// <param name="setter">OBJ_ParameterSetter_S</param>
        /// <param name="pid">PID</param>
        /// <param name="value">value to set</param>
        /// <param name="dataType">data type</param>
        public abstract void SetPathControl(eDPMPropertySetter setter, E_PID pid, object value, Type dataType);

        public abstract PathControl GetPathControlByEnum(eDPMPropertySetter setter, iDPMFrFeature type);

        /// <summary>
        /// Reports to the selection manager only when the bus has actually ended up inactive, so a
        /// call while IsActivated is still true does nothing.
        /// </summary>
        protected override void Deactivate()
        {
            if (IsActivated == false)
            {
                parent.selectionManager.ItemDeactivated(this);
            }
        }

        protected void OnAssignedListChanged(object sender, EventArgs e)
        {
            // Recomputed from membership on every list change, so IsChecked tracks whether this
            // model is currently in AssignedList rather than being toggled.
            IsChecked = parent.selectionManager.AssignedList.Contains(this);
        }

        protected void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change to MasterKey is acted on. IsMasterKey comes from comparing the
            // manager's MasterKey with this instance using ==.
            if (e.PropertyName.Equals("MasterKey"))
            {
                IsMasterKey = (parent.selectionManager.MasterKey == this);
            }
        }
    }
}
