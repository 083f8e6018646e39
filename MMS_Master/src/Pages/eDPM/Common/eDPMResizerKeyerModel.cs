/*
 * Binds one eDPM channel's resizer to a list entry. Every device-facing property is looked up
 * afresh from the channel at BusIndex on each access, so the entry keeps no device state of its
 * own. Update copies enablement, resizer on, crop and global enable into the shared item flags,
 * and selects the entry through its parent when the resizer switches on. The clear and
 * path-control methods forward to the same channel.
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
    public class eDPMResizerKeyerModel : eDPMBusCommonModel
    {
        public override Devices.CplParameters.DeviceState State
        {
            get { return SystemResources.Frame.EDPM[0].Channel[this.BusIndex].State; }
        }

        public override CornerPin CornerPin
        {
            get { return SystemResources.Frame.EDPM[0].Channel[this.BusIndex].DPM.CornerPin; }
        }

        public override Resizer Resizer
        {
            get { return SystemResources.Frame.EDPM[0].Channel[this.BusIndex].Resizer; }
        }

        public override Devices.DPM.DPMLighting Light
        {
            get { return SystemResources.Frame.EDPM[0].Channel[this.BusIndex].DPM.Lighting; }
        }

        /// <summary>
        /// The border comes from the resizer, not from the DPM block that corner pin and lighting
        /// use.
        /// </summary>
        public override OutsideBorder OutsideBorder
        {
            get { return SystemResources.Frame.EDPM[0].Channel[this.BusIndex].Resizer.OutsideBorder; }
        }

        public override E_DID DID
        {
            get { return SystemResources.Frame.EDPM[0].Channel[this.BusIndex].DID; }
        }

        /// <summary>
        /// Registers for the parent's selection changes, so the parent's selectionManager must
        /// already exist; the area models create it before Initialize.
        /// </summary>
        public eDPMResizerKeyerModel(int busIndex, string name, eDPMTabViewModel parent)
            : base()
        {
            this.Name = name;
            this.BusIndex = busIndex;
            // Keyer type makes SetGlobalMasterKey publish this entry as MasterChannel.
            this.METype = BusType.Keyer;
            
            this.parent = parent;
            this.parent.selectionManager.PropertyChanged += OnParentPropertyChanged;
            this.parent.selectionManager.AssignedListEvent += OnAssignedListChanged;
        }

        public override void Update()
        {
            //IsEnabled
            IProperty enabled = SystemResources.Frame.EDPM[0].Channel[this.BusIndex].KeyerAvatar;
            // The avatar text is parsed as an eKeyerIncarnation name and the entry is enabled only
            // for eDPM; text that names no member makes Enum.Parse throw. With no value at all the
            // entry stays enabled.
            if (enabled.Property != null)
            {
                eKeyerIncarnation temp = (eKeyerIncarnation)(Enum.Parse(typeof(eKeyerIncarnation), enabled.Property.ToString()));
                this.IsEnabled = temp == eKeyerIncarnation.eDPM;
                

            }
            else { this.IsEnabled = true; }

            //Resizer
            IProperty activated = SystemResources.Frame.EDPM[0].Channel[this.BusIndex].Resizer.ResizerOn;
            if (activated.Property != null)
            {
                bool hadActivated = this.IsActivated;
                this.IsActivated = Convert.ToBoolean(activated.Property);

                // Selection follows only a rising edge: a refresh that turns the resizer on (false
                // to true) assigns this entry, while staying on or turning off does nothing here.
                if ((!hadActivated) && (this.IsActivated))
                {
                    this.parent.AssignItem(this);
                }
            }

            //Crop
            IProperty crop = SystemResources.Frame.EDPM[0].Channel[this.BusIndex].Resizer.Crop.ResizerCropOn;
            // A null crop or global value keeps the previous flag rather than clearing it.
            if (crop.Property != null) { this.IsCropEnabled = Convert.ToBoolean(crop.Property); }

            //EnableGlobal
            IProperty global = SystemResources.Frame.EDPM[0].Channel[this.BusIndex].Resizer.GlobalEnable;
            if (global.Property != null) { this.IsEnableGlobalAssign = Convert.ToBoolean(global.Property); }


		}

        public override void ClearAll()
        {
            eDPMChannel channel = SystemResources.Frame.EDPM[0].Channel[this.BusIndex];
            // Skips the clear when the lookup yields no channel.
            if (channel != null)
            {
                channel.ClearWBResizerTransformEngineAllParameters();
            }
        }

        public override void ClearXForm()
        {
            eDPMChannel channel = SystemResources.Frame.EDPM[0].Channel[this.BusIndex];
            if (channel != null)
            {
                channel.ClearWBResizerTransformEngineTransformsOnly();
            }
        }

        /// <summary>
        /// While the area model is subscribed, writing ResizerOn comes back as a change
        /// notification whose queued refresh calls Update.
        /// </summary>
        public override void SetEnableInternal(bool value)
        {
            SystemResources.Frame.EDPM[0].Channel[this.BusIndex].Resizer.ResizerOn.Property = value;
        }

        public override void SetPathControl(eDPMPropertySetter setter, E_PID pid, object value, Type dataType)
        {
            setter.SetChannelPathControl(SystemResources.Frame.EDPM[0].Channel[this.BusIndex], pid, value, dataType);
        }

        public override PathControl GetPathControlByEnum(eDPMPropertySetter setter, iDPMFrFeature type)
        {
            return setter.GetChannelPathControl(SystemResources.Frame.EDPM[0].Channel[this.BusIndex], type);
        }
    }
}
