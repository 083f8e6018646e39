/*
 * Mirrors the resizer's EdgePinOn flag into a checkbox and uses that state to show or hide the
 * adjust panel, the edge panel and the knobs. The state is refreshed whenever the parent reports a
 * new MasterKey. SetValue toggles the device flag and refreshes through Update. It then builds a
 * parameter-group model matching the current MasterParam, so the knobs are redrawn for that
 * parameter.
 */
using Devices;
using MMS_Master.Pages.eDPM.Common;
using MMS_Master.Pages.Shared;
using SharedEnums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace MMS_Master.Pages.eDPM.EDPM.CornerPinning
{
    /// <summary>
    /// define EdgePinning model
    /// </summary>
    public class eDPMEdgePinningModel : eDPMChkBoxBaseModel
    {
        public eDPMEdgePinningModel(eDPMCornerPinning_ViewModel parent)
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
                IProperty im = parent.MasterKey.Resizer.Edge.EdgePinOn;
                if(im != null && im.Property != null)
                {
                    IsChecked = System.Convert.ToBoolean(im.Property);
                    // Panels only change when the flag holds a value. With no key, resizer or
                    // value, the previous layout stays.
                    CornerUIUpdate(); 
                }
            }
        }

        /// <summary>
        /// Update the status when action happens, such as set value.
        /// </summary>
        public override void SetValue(eDPMBusCommonModel model)
        {
            model.Resizer.Edge.EdgePinOn.Property = !IsChecked;
            Update();

            //update edge knob display and knob parameters when edge pinning enabled/disabled
            eDPMParamGroupBaseModel edgeParam;
            // CropSoftness and CropEdge get their own models. Edge and every other value fall back
            // to the Edge model, so for example an unlisted MasterParam still redraws with Edge
            // knobs.
            switch (parent.MasterParam)
            {
                case CornerCropParam.Edge:
                    edgeParam = new eDPMEdgeParamModel(parent);
                    break;
                case CornerCropParam.CropSoftness:
                    edgeParam = new eDPMCropSoftnessModel(parent);
                    break;
                case CornerCropParam.CropEdge:
                    edgeParam = new eDPMCropEdgeModel(parent);
                    break;
                default:
                    edgeParam = new eDPMEdgeParamModel(parent);
                    break;
            }

            // In the default case the Edge model's Type can differ from MasterParam, which leaves
            // it unchecked while it still updates the knob display.
            edgeParam.IsChecked = parent.MasterParam == edgeParam.Type;
            edgeParam.UpdateKnobDisplay();
        }

        /// <summary>
        /// update the UI display when user select these tools or unselect tools
        /// </summary>
        private void CornerUIUpdate()
        {
            //AdjustPanel/EdgePanel/KnobPanel display when tools selected or unselected
            parent.AdjustPanel.AdjustPanelVisibility = IsChecked ? Visibility.Visible : Visibility.Collapsed;
            // Assigning AdjustPanelVisibility above runs the adjust panel's Update only when the
            // value actually changes. The edge panel simply copies the result.
            parent.EdgePanel.EdgeVisibility = parent.AdjustPanel.AdjustPanelVisibility;
            //when edge pinning et visiblity collpased, knobs should be hiden
            if (parent.EdgePanel.EdgeVisibility == Visibility.Collapsed)
            {
                // These knobs are hidden even in DPM mode with the corner panel visible, where the
                // adjust panel's own update leaves them alone. This needs at least five knobs.
                List<eDPMKnobBaseModel> knoblist = parent.KnobPanel.Knobs;
                knoblist[0].Visibility = Visibility.Collapsed;
                knoblist[1].Visibility = Visibility.Collapsed;
                knoblist[2].Visibility = Visibility.Collapsed;
                knoblist[3].Visibility = Visibility.Collapsed;
                knoblist[4].Visibility = Visibility.Collapsed;
            }
        }
    }
}
