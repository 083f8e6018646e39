/*
 * Keeps a crop-on checkbox in step with the resizer's ResizerCropOn property on the parent's
 * current MasterKey, and re-reads it each time the parent raises a MasterKey change. Update also
 * sets the crop panel's visibility from the key's checked and crop-enabled flags. When the crop
 * panel ends up hidden while the edge panel is visible outside DPM mode, Update makes Edge the
 * master parameter. SetValue writes the toggled state to the given bus model and then refreshes
 * through Update.
 */
using System;
using System.Windows;
using Devices;
using MMS_Master.Pages.eDPM.Common;
using MMS_Master.Pages.Shared;
using System.ComponentModel;
using System.Collections.Generic;
using SharedEnums;

namespace MMS_Master.Pages.eDPM.EDPM.CornerPinning
{
    /// <summary>
    /// Chkbox
    /// </summary>
    public class eDPMEdgeCropModel : eDPMChkBoxBaseModel
    {
        /// <summary>
        /// The parent must be non-null, since it is dereferenced at once to subscribe.
        /// </summary>
        public eDPMEdgeCropModel(eDPMCornerPinning_ViewModel parent)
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
            if (parent.MasterKey != null && parent.MasterKey.Resizer != null)
            {
                IProperty im = parent.MasterKey.Resizer.Crop.ResizerCropOn;
                // An unset value leaves the checkbox and both panels unchanged.
                if (im != null && im.Property != null)
                {
                    // Convert.ToBoolean accepts a bool, a number (nonzero gives true) or the
                    // strings "True"/"False".
                    IsChecked = System.Convert.ToBoolean(im.Property);

                    //crop On and enabled at corner, the crop panel is visible
                    parent.CropPanel.Visibility = parent.MasterKey.IsChecked && parent.MasterKey.IsCropEnabled ? Visibility.Visible : Visibility.Collapsed;

                    //When crop panel hidden and edge panel visible: Edge knob should be default knob
                    if (parent.CropPanel.Visibility == Visibility.Collapsed && parent.EdgePanel.EdgeVisibility == Visibility.Visible && !parent.IsDPM)
                    {
                        this.UpdateKnobs();
                    }
                }
            }
        }

        private void UpdateKnobs()
        {
            // Skipping this when Edge is already selected stops repeated Updates from re-hiding
            // knobs the Edge display has shown.
            if(parent.MasterParam != CornerCropParam.Edge)
            {
                List<eDPMKnobBaseModel> knoblist = parent.KnobPanel.Knobs;
                // Indexes 0 to 4 assume the knob panel holds at least five knobs; fewer would
                // throw ArgumentOutOfRangeException.
                knoblist[0].Visibility = Visibility.Collapsed;
                knoblist[1].Visibility = Visibility.Collapsed;
                knoblist[2].Visibility = Visibility.Collapsed;
                knoblist[3].Visibility = Visibility.Collapsed;
                knoblist[4].Visibility = Visibility.Collapsed;
                eDPMEdgeParamModel edgeParam = new eDPMEdgeParamModel(parent);
                // MasterParam is set before the comparison below, so the temporary Edge model is
                // always checked when it redraws the knobs.
                parent.MasterParam = CornerCropParam.Edge;
                edgeParam.IsChecked = parent.MasterParam == edgeParam.Type;
                edgeParam.UpdateKnobDisplay();
            }
        }

        /// <summary>
        /// Update the status when action happens, such as set value.
        /// </summary>
        public override void SetValue(eDPMBusCommonModel model)
        {
            // Writes the inverse of the current checkbox state. The following Update reads the
            // state back through parent.MasterKey, not through model.
            model.Resizer.Crop.ResizerCropOn.Property = !IsChecked;
            Update();
        }
    }
}
