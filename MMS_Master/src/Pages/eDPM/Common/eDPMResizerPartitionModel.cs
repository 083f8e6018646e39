/*
 * Represents one resizer partition in the eDPM resizer list; the area model adds index 0 as
 * primary and 1 as secondary global. Activation is derived from all channels rather than from the
 * partition itself. Clearing and path control are forwarded to the partition at BusIndex.
 */
using System;

using SwitcherMenuShared.Threading;

using UIShared.UIUpdate;
using UIShared.ViewModel;
using SharedEnums;
using MMS_Master.Pages.Shared;
using Devices;


using System.Windows;
using SwitcherMenuShared;
using System.Windows.Controls;



namespace MMS_Master.Pages.eDPM.Common
{
    public class eDPMResizerPartitionModel : eDPMBusCommonModel
    {
        public override Devices.CplParameters.DeviceState State
        {
            get { return SystemResources.Frame.EDPM[0].Partitions[this.BusIndex].State; }
        }

        public override E_DID DID
        {
            get { return SystemResources.Frame.EDPM[0].Partitions[this.BusIndex].DID; }
        }

        public eDPMResizerPartitionModel(int busIndex, string name, eDPMTabViewModel parent)
            : base()
        {
            this.Name = name;
            this.BusIndex = busIndex;
            // Partition type makes SetGlobalMasterKey publish this entry as MasterEDPMPartition.
            this.METype = BusType.Partition;

            this.parent = parent;
            this.parent.selectionManager.PropertyChanged += OnParentPropertyChanged;
            this.parent.selectionManager.AssignedListEvent += OnAssignedListChanged;
        }

        /// <summary>
        /// Activated when any channel's resizer is on; channels with no value are skipped. Example:
        /// values true, null and false give true, while all null or false give false. The entry is
        /// always enabled.
        /// </summary>
        public override void Update()
        {
            bool activated = false;
            foreach (eDPMChannel channel in SystemResources.Frame.EDPM[0].Channel)
            {
                if (channel.Resizer.ResizerOn.Property != null)
                {
                    activated |= Convert.ToBoolean(channel.Resizer.ResizerOn.Property);
                }
            }
            this.IsEnabled = true;
            this.IsActivated = activated;
        }

        public override void ClearAll()
        {
            Partition partition = SystemResources.Frame.EDPM[0].Partitions[this.BusIndex];
            if (partition != null)
            {
                partition.ClearWBResizerTransformEngineAllParameters();
            }
        }

        public override void ClearXForm()
        {
            Partition partition = SystemResources.Frame.EDPM[0].Partitions[this.BusIndex];
            if (partition != null)
            {
                partition.ClearWBResizerTransformEngineTransformsOnly();
            }
        }

        /// <summary>
        /// Does nothing, so toggling a partition entry leaves the device unchanged.
        /// </summary>
        public override void SetEnableInternal(bool value)
        {

        }

        /// <summary>
        /// Setting uses the resizer-specific partition setter, while reading in
        /// GetPathControlByEnum goes through the general partition getter.
        /// </summary>
        public override void SetPathControl(eDPMPropertySetter setter, E_PID pid, object value, Type dataType)
        {
            setter.SetResizerPartitionPathControl(SystemResources.Frame.EDPM[0].Partitions[this.BusIndex], pid, value, dataType);
        }

        public override PathControl GetPathControlByEnum(eDPMPropertySetter setter, iDPMFrFeature type)
        {
            return setter.GetPartitionPathControl(SystemResources.Frame.EDPM[0].Partitions[this.BusIndex], type);
        }
    }
}
