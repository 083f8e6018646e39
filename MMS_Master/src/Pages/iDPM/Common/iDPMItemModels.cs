/*
 * Models one slot of an iDPM ME row: a keyer, a background bus, a global partition, or the resizer
 * of one of these. Each item keeps only its ME and bus index and looks its device up again in
 * SystemResources.Frame on every access, so it always reads the frame's current objects. Update
 * copies device flags into the item's IsActivated, IsCropEnabled and related properties. Page
 * edits reach the device through SetPropertyByEnum, SetPathControl and the getters, where each
 * item calls the setter method for its own kind. Partition items take their activation from all
 * keyers or all backgrounds of their ME, and selection state follows the tab's selection manager
 * events.
 */
using System;
using System.Windows;
using Devices;
using Devices.CplParameters;
using MMS_Master.Pages.Shared;
using SharedEnums;

namespace MMS_Master.Pages.iDPM.Common
{
    /// <summary>
    /// Base of the iDPM items of one ME: it joins the tab's selection manager, so IsChecked and
    /// IsMasterKey follow the selection. An item with an empty name only keeps its place in the
    /// row and stays hidden.
    /// </summary>
    public abstract class iDPMMEItemModel : iDPMMECommonModel
    {
        /// <summary>
        /// Each item subscribes to the selection manager of the tab passed in, so the tab must
        /// create that manager before it builds its items.
        /// </summary>
        protected iDPMMEItemModel(int meIndex, int busIndex, string name, BusType busType, iDPMTabViewModel parent)
        {
            this.MEIndex = meIndex;
            this.BusIndex = busIndex;
            this.Name = name;
            this.METype = busType;
            this.parent = parent;
            // The parent is stored first because both subscriptions reach the selection manager
            // through it.
            this.parent.selectionManager.PropertyChanged += OnParentPropertyChanged;
            this.parent.selectionManager.AssignedListEvent += OnAssignedListChanged;

            // In WPF, Hidden (unlike Collapsed) still takes its layout space, so an unnamed slot
            // keeps the row's columns in place; UpdateItemEnablity also leaves such an item
            // disabled.
            if (String.IsNullOrEmpty(name))
            {
                IsVisible = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Looked up by MEIndex on each access; the as cast yields null when that frame ME is not a
        /// MixEffectBase.
        /// </summary>
        protected MixEffectBase ME
        {
            get { return SystemResources.Frame.ME[MEIndex] as MixEffectBase; }
        }

        /// <summary>
        /// Treats a null property or a null value as false, so Update can pass null-conditional
        /// chains such as Resizer?.ResizerOn without checking them first.
        /// </summary>
        protected static bool ToBool(IProperty prop)
        {
            return prop != null && prop.Property != null && Convert.ToBoolean(prop.Property);
        }

        /// <summary>
        /// Base rule: an item is usable only if it has a name. Subclasses add the device parts they
        /// also need.
        /// </summary>
        public override void UpdateItemEnablity()
        {
            IsEnabled = !String.IsNullOrEmpty(Name);
        }

        /// <summary>
        /// Recomputes IsChecked against the whole assigned list on each change, so the same event
        /// that checks one item unchecks any item that has left the list.
        /// </summary>
        private void OnAssignedListChanged(object sender, EventArgs e)
        {
            IsChecked = parent.selectionManager.AssignedList.Contains(this);
        }

        /// <summary>
        /// Only the MasterKey change matters here. The comparison is by reference, so at most one
        /// item of the tab has IsMasterKey true.
        /// </summary>
        private void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterKey"))
            {
                IsMasterKey = (parent.selectionManager.MasterKey == this);
            }
        }
    }

    /// <summary>
    /// A keyer of an ME with its DPM (transform engine).
    /// </summary>
    public class iDPMKeyerModel : iDPMMEItemModel
    {
        public iDPMKeyerModel(int meIndex, int keyerIndex, string name, iDPMTabViewModel parent)
            : base(meIndex, keyerIndex, name, BusType.Keyer, parent)
        {
        }

        /// <summary>
        /// Fetched from the current ME on each access, with BusIndex as the keyer's position in
        /// ME.Keyers.
        /// </summary>
        protected IKeyer Keyer
        {
            get { return ME.Keyers[BusIndex]; }
        }

        public override DeviceState State { get { return Keyer.State; } }

        public override E_DID DID { get { return Keyer.DID; } }

        public override CornerPin CornerPin { get { return Keyer.DPM.CornerPin; } }

        public override Resizer Resizer { get { return Keyer.Resizer; } }

        public override DPM.DPMLighting Light { get { return Keyer.DPM.Lighting; } }

        public override DPM DPMDevice { get { return Keyer.DPM; } }

        public override OutsideBorder OutsideBorder { get { return Keyer.DPM.OutsideBorder; } }

        /// <summary>
        /// Enablement is refreshed first, then the three flags are read from the keyer's DPM. These
        /// are the same three properties the keyer tab subscribes to.
        /// </summary>
        public override void Update()
        {
            UpdateItemEnablity();
            IsActivated = ToBool(Keyer.DPM.EnableInternal);
            IsCropEnabled = ToBool(Keyer.DPM.Crop.Enable);
            IsEnableGlobalAssign = ToBool(Keyer.DPM.EnableGlobalAssign);
        }

        /// <summary>
        /// Only the device property is written. IsActivated changes when Update reads it back.
        /// </summary>
        public override void SetEnableInternal(bool value)
        {
            Keyer.DPM.EnableInternal.Property = value;
        }

        /// <summary>
        /// Clears only the transform values of the keyer's transform engine, while ClearAll clears
        /// all of its parameters.
        /// </summary>
        public override void ClearXForm()
        {
            (Keyer as KeyerBase).ClearWBTransformEngineTransformsOnly();
        }

        public override void ClearAll()
        {
            (Keyer as KeyerBase).ClearWBTransformEngineAllParameters();
        }

        /// <summary>
        /// The keyer passes itself to the setter's keyer method, so a page can apply a feature to a
        /// mixed selection without checking item types. Partitions and backgrounds call their own
        /// setter methods.
        /// </summary>
        public override void SetPropertyByEnum(iDPMPropertySetter setter, iDPMFrFeature func, bool value)
        {
            setter.SetKeyer(Keyer, func, value);
        }

        public override void SetPathControl(iDPMPropertySetter setter, E_PID pid, object value, Type dataType)
        {
            setter.SetKeyerPathControl(Keyer, pid, value, dataType);
        }

        public override PathControl GetPathControlByEnum(iDPMPropertySetter setter, iDPMFrFeature type)
        {
            return setter.GetKeyerPathControl(Keyer, type);
        }

        public override bool GetFrFeatureBooleanByEnum(iDPMPropertySetter setter, iDPMFrFeature type)
        {
            return setter.GetKeyerFrFeatureValue(Keyer, type);
        }
    }

    /// <summary>
    /// A keyer's resizer.
    /// </summary>
    public class iDPMKeyerResizerModel : iDPMKeyerModel
    {
        /// <summary>
        /// Uses the same ME and keyer index as the keyer model. Only the members overridden below
        /// switch to the keyer's resizer. SetPropertyByEnum, GetPathControlByEnum,
        /// GetFrFeatureBooleanByEnum and the device getters are inherited and still go through the
        /// keyer calls.
        /// </summary>
        public iDPMKeyerResizerModel(int meIndex, int keyerIndex, string name, iDPMTabViewModel parent)
            : base(meIndex, keyerIndex, name, parent)
        {
        }

        public override void Update()
        {
            UpdateItemEnablity();
            // Through the null-conditional chains, a keyer without a resizer, or a resizer without
            // crop, reads as off.
            IsActivated = ToBool(Keyer.Resizer?.ResizerOn);
            IsCropEnabled = ToBool(Keyer.Resizer?.Crop?.ResizerCropOn);
            IsEnableGlobalAssign = ToBool(Keyer.Resizer?.GlobalEnable);
        }

        public override void SetEnableInternal(bool value)
        {
            Keyer.Resizer.ResizerOn.Property = value;
        }

        public override void ClearXForm()
        {
            (Keyer as KeyerBase).ClearWBResizerTransformEngineTransformsOnly();
        }

        public override void ClearAll()
        {
            (Keyer as KeyerBase).ClearWBResizerTransformEngineAllParameters();
        }

        public override void SetPathControl(iDPMPropertySetter setter, E_PID pid, object value, Type dataType)
        {
            setter.SetKeyerResizerPathControl(Keyer, pid, value, dataType);
        }
    }

    /// <summary>
    /// A global partition of an ME on the keyer tab: activated while any keyer of the ME has its
    /// DPM on. A partition is always enabled.
    /// </summary>
    public class iDPMPartitionModel : iDPMMEItemModel
    {
        public iDPMPartitionModel(int meIndex, int partitionIndex, string name, iDPMTabViewModel parent)
            : base(meIndex, partitionIndex, name, BusType.Partition, parent)
        {
        }

        /// <summary>
        /// Null when the ME has no partition at BusIndex, as for the secondary slot of an ME that
        /// has only one partition. State, Resizer and the clear calls then give null or do nothing,
        /// and DID returns DID_NULL.
        /// </summary>
        protected Partition Partition
        {
            get { return ME.Partitions.Count > BusIndex ? ME.Partitions[BusIndex] : null; }
        }

        public override DeviceState State { get { return Partition?.State; } }

        public override E_DID DID { get { return Partition != null ? Partition.DID : E_DID.DID_NULL; } }

        public override Resizer Resizer { get { return Partition?.Resizer; } }

        /// <summary>
        /// Unlike the base rule, a missing partition also disables the item, so an unnamed
        /// secondary slot is both hidden and disabled.
        /// </summary>
        public override void UpdateItemEnablity()
        {
            IsEnabled = Partition != null && !String.IsNullOrEmpty(Name);
        }

        /// <summary>
        /// Activation is an OR over all keyers of the ME. With keyers whose EnableInternal reads
        /// false, true and false, the partition shows as activated. The partition's own device
        /// state is not read here.
        /// </summary>
        public override void Update()
        {
            UpdateItemEnablity();
            bool activated = false;
            foreach (IKeyer keyer in ME.Keyers)
            {
                activated |= ToBool(keyer.DPM.EnableInternal);
            }
            IsActivated = activated;
        }

        public override void SetEnableInternal(bool value)
        {
            // A partition follows its keyers; it has no switch of its own.
        }

        public override void ClearXForm()
        {
            Partition?.ClearWBTransformEngineTransformsOnly();
        }

        public override void ClearAll()
        {
            Partition?.ClearWBTransformEngineAllParameters();
        }

        /// <summary>
        /// Partition may be null here, and the setter receives it unchanged.
        /// </summary>
        public override void SetPropertyByEnum(iDPMPropertySetter setter, iDPMFrFeature func, bool value)
        {
            setter.SetPartition(Partition, func, value);
        }

        public override void SetPathControl(iDPMPropertySetter setter, E_PID pid, object value, Type dataType)
        {
            setter.SetPartitionPathControl(Partition, pid, value, dataType);
        }

        public override PathControl GetPathControlByEnum(iDPMPropertySetter setter, iDPMFrFeature type)
        {
            return setter.GetPartitionPathControl(Partition, type);
        }

        public override bool GetFrFeatureBooleanByEnum(iDPMPropertySetter setter, iDPMFrFeature type)
        {
            return setter.GetPartitionFrFeatureValue(Partition, type);
        }
    }

    /// <summary>
    /// A partition on the resizer tab: activated while any keyer's resizer of the ME is on.
    /// </summary>
    public class iDPMPartitionResizerModel : iDPMPartitionModel
    {
        /// <summary>
        /// Only activation, clearing and path writes switch to the resizer. Enablement,
        /// SetPropertyByEnum and the getters keep the partition model's calls.
        /// </summary>
        public iDPMPartitionResizerModel(int meIndex, int partitionIndex, string name, iDPMTabViewModel parent)
            : base(meIndex, partitionIndex, name, parent)
        {
        }

        /// <summary>
        /// A keyer without a resizer counts as off. If one keyer's resizer out of three is on, the
        /// partition shows as activated.
        /// </summary>
        public override void Update()
        {
            UpdateItemEnablity();
            bool activated = false;
            foreach (IKeyer keyer in ME.Keyers)
            {
                activated |= ToBool(keyer.Resizer?.ResizerOn);
            }
            IsActivated = activated;
        }

        public override void ClearXForm()
        {
            Partition?.ClearWBResizerTransformEngineTransformsOnly();
        }

        public override void ClearAll()
        {
            Partition?.ClearWBResizerTransformEngineAllParameters();
        }

        public override void SetPathControl(iDPMPropertySetter setter, E_PID pid, object value, Type dataType)
        {
            setter.SetPartitionResizerPathControl(Partition, pid, value, dataType);
        }
    }

    /// <summary>
    /// A background bus of an ME with its DPM. partitionIndex names the global partition the bus
    /// belongs to (0 for the A/B pair, 1 for C/D).
    /// </summary>
    public class iDPMBackgroundModel : iDPMMEItemModel
    {
        /// <summary>
        /// Set once at construction. This class only stores it, for callers that need the bus's
        /// partition.
        /// </summary>
        public int PartitionIndex { get; private set; }

        public iDPMBackgroundModel(int meIndex, int busIndex, string name, int partitionIndex, iDPMTabViewModel parent)
            : base(meIndex, busIndex, name, BusType.Background, parent)
        {
            this.PartitionIndex = partitionIndex;
        }

        /// <summary>
        /// The as cast gives null when the background at BusIndex is not a Bkgd. UpdateItemEnablity
        /// and Update check for that before use.
        /// </summary>
        protected Bkgd Bkgd
        {
            get { return ME.Bkgds[BusIndex] as Bkgd; }
        }

        public override DeviceState State { get { return Bkgd.State; } }

        public override E_DID DID { get { return Bkgd.DID; } }

        public override CornerPin CornerPin { get { return Bkgd.DPM.CornerPin; } }

        public override Resizer Resizer { get { return Bkgd.Resizer; } }

        public override DPM.DPMLighting Light { get { return Bkgd.DPM.Lighting; } }

        public override DPM DPMDevice { get { return Bkgd.DPM; } }

        public override OutsideBorder OutsideBorder { get { return Bkgd.DPM.OutsideBorder; } }

        public override void UpdateItemEnablity()
        {
            // A background is usable only when it has its Bkgd, its DPM and a name.
            IsEnabled = Bkgd != null && Bkgd.DPM != null && !String.IsNullOrEmpty(Name);
        }

        public override void Update()
        {
            UpdateItemEnablity();
            // When the bus or its DPM is missing, only IsEnabled is refreshed, and IsActivated and
            // the other flags keep their last values.
            if (Bkgd == null || Bkgd.DPM == null)
            {
                return;
            }
            IsActivated = ToBool(Bkgd.DPM.EnableInternal);
            IsCropEnabled = ToBool(Bkgd.DPM.Crop.Enable);
            // Full roster is read only for backgrounds. The keyer models never set
            // IsEnableFullRoster.
            IsEnableFullRoster = ToBool(Bkgd.DPM.EnableFullRoster);
            IsEnableGlobalAssign = ToBool(Bkgd.DPM.EnableGlobalAssign);
        }

        public override void SetEnableInternal(bool value)
        {
            Bkgd.DPM.EnableInternal.Property = value;
        }

        public override void ClearXForm()
        {
            Bkgd.ClearWBTransformEngineTransformsOnly();
        }

        public override void ClearAll()
        {
            Bkgd.ClearWBTransformEngineAllParameters();
        }

        public override void SetPropertyByEnum(iDPMPropertySetter setter, iDPMFrFeature func, bool value)
        {
            setter.SetBkgd(Bkgd, func, value);
        }

        public override void SetPathControl(iDPMPropertySetter setter, E_PID pid, object value, Type dataType)
        {
            setter.SetBkgdPathControl(Bkgd, pid, value, dataType);
        }

        public override PathControl GetPathControlByEnum(iDPMPropertySetter setter, iDPMFrFeature type)
        {
            return setter.GetBkgdPathControl(Bkgd, type);
        }

        public override bool GetFrFeatureBooleanByEnum(iDPMPropertySetter setter, iDPMFrFeature type)
        {
            return setter.GetBkgdFrFeatureValue(Bkgd, type);
        }
    }

    /// <summary>
    /// A background bus's resizer.
    /// </summary>
    public class iDPMBackgroundResizerModel : iDPMBackgroundModel
    {
        /// <summary>
        /// Inherits PartitionIndex, the setter calls and the device getters from the background
        /// model. Enablement, activation, clearing and path writes switch to the resizer.
        /// </summary>
        public iDPMBackgroundResizerModel(int meIndex, int busIndex, string name, int partitionIndex, iDPMTabViewModel parent)
            : base(meIndex, busIndex, name, partitionIndex, parent)
        {
        }

        public override void UpdateItemEnablity()
        {
            // Checks for the resizer instead of the DPM, so a bus with a resizer but no DPM is
            // still usable on this tab.
            IsEnabled = Bkgd != null && Bkgd.Resizer != null && !String.IsNullOrEmpty(Name);
        }

        public override void Update()
        {
            UpdateItemEnablity();
            // Same early return as the background model, keyed on the resizer, so the flags keep
            // their last values.
            if (Bkgd == null || Bkgd.Resizer == null)
            {
                return;
            }
            IsActivated = ToBool(Bkgd.Resizer.ResizerOn);
            IsCropEnabled = ToBool(Bkgd.Resizer.Crop?.ResizerCropOn);
            IsEnableGlobalAssign = ToBool(Bkgd.Resizer.GlobalEnable);
        }

        public override void SetEnableInternal(bool value)
        {
            Bkgd.Resizer.ResizerOn.Property = value;
        }

        public override void ClearXForm()
        {
            Bkgd.ClearWBResizerTransformEngineTransformsOnly();
        }

        public override void ClearAll()
        {
            Bkgd.ClearWBResizerTransformEngineAllParameters();
        }

        public override void SetPathControl(iDPMPropertySetter setter, E_PID pid, object value, Type dataType)
        {
            setter.SetBkgdResizerPathControl(Bkgd, pid, value, dataType);
        }
    }

    /// <summary>
    /// A global partition on the background tab: activated while any background of the ME has
    /// its DPM on.
    /// </summary>
    public class iDPMBkgdPartitionModel : iDPMPartitionModel
    {
        /// <summary>
        /// Keeps the partition model's enablement, clearing and setter calls. Only activation
        /// changes, so that it follows the backgrounds instead of the keyers.
        /// </summary>
        public iDPMBkgdPartitionModel(int meIndex, int partitionIndex, string name, iDPMTabViewModel parent)
            : base(meIndex, partitionIndex, name, parent)
        {
        }

        public override void Update()
        {
            UpdateItemEnablity();
            bool activated = false;
            foreach (IBkgd bkgd in ME.Bkgds)
            {
                // Backgrounds without a DPM are skipped and count as off. If none of the ME's
                // backgrounds has a DPM, the partition shows as not activated.
                if (bkgd.DPM != null)
                {
                    activated |= ToBool(bkgd.DPM.EnableInternal);
                }
            }
            IsActivated = activated;
        }
    }

    /// <summary>
    /// A global partition on the background resizer tab: activated while any background resizer
    /// of the ME is on.
    /// </summary>
    public class iDPMBkgdPartitionResizerModel : iDPMPartitionResizerModel
    {
        /// <summary>
        /// Inherits resizer clearing and path writes from the partition resizer model, and checks
        /// backgrounds instead of keyers for activation.
        /// </summary>
        public iDPMBkgdPartitionResizerModel(int meIndex, int partitionIndex, string name, iDPMTabViewModel parent)
            : base(meIndex, partitionIndex, name, parent)
        {
        }

        public override void Update()
        {
            UpdateItemEnablity();
            bool activated = false;
            foreach (IBkgd bkgd in ME.Bkgds)
            {
                // Background buses without a resizer are skipped. One resizer that is on is enough
                // to activate the partition.
                if (bkgd.Resizer != null)
                {
                    activated |= ToBool(bkgd.Resizer.ResizerOn);
                }
            }
            IsActivated = activated;
        }
    }
}
