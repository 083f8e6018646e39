using System;
using System.ComponentModel;
using System.Windows;
using MMS_Master.Pages.eDPM.Common;
using MMS_Master.Pages.Shared;
using Devices;

namespace MMS_Master.Pages.eDPM.EDPM.CornerPinning
{
    /// <summary>
    /// Checkbox for see-through mode on the selected key's edge.
    /// </summary>
    public class eDPMEdgeViewThruModel : eDPMChkBoxBaseModel
    {
        public eDPMEdgeViewThruModel(eDPMCornerPinning_ViewModel parent)
        {
            this.parent = parent;
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterKey"))
            {
                Update();
            }
        }

        public override void Update()
        {
            // Without a key or a resizer, or with an unset SeeThruModeEnable value, the checkbox
            // and knob keep their previous state.
            if (parent.MasterKey != null && parent.MasterKey.Resizer != null)
            {
                IProperty im = parent.MasterKey.Resizer.Edge.SeeThruModeEnable;
                if (im != null && im.Property != null)
                {
                    IsChecked = System.Convert.ToBoolean(im.Property);
                    //when edgePin On, the checkbox SeeThrucontrols the knobFeedMainLevel enable/disable state
                    //This value should not be CornerParam dependant, because if selectd by default and disable->enable corner pinning, 
                    //the check state will not update and it will be in conflict
                    if (parent.PathType == iDPMFrFeature.CornerPinning)
                    {
                        parent.KnobPanel.Knobs[3].IsEnabled = IsChecked;///knobFeedMainLevel is disabled
                    }
                }
            }
        }

        /// <summary>
        /// Update the status when action happens, such as set value.
        /// </summary>
        public override void SetValue(eDPMBusCommonModel model)
        {
            // Toggles the stored value, then reads it back so the checkbox matches the device.
            model.Resizer.Edge.SeeThruModeEnable.Property = !IsChecked;
            Update();
        }
    }
}
