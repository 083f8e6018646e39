using MMS_Master.Pages.eDPM.Common;
using MMS_Master.Pages.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using UIShared.ViewModel;

namespace MMS_Master.Pages.eDPM.EDPM.CornerPinning
{
    /// <summary>
    /// define EdgePinning panel
    /// </summary>
    public class eDPMAdjustPanel : ModelBase
    {
        private eDPMCornerPinning_ViewModel parent;
        private Visibility edgeVisibility;
        /// <summary>
        /// Setting this raises the change notification and refreshes the knobs only when the value
        /// differs, so assigning the current visibility again does nothing.
        /// </summary>
        public Visibility AdjustPanelVisibility
        {
            get
            {
                return edgeVisibility;
            }
            set
            {
                if (edgeVisibility != value)
                {
                    edgeVisibility = value;
                    OnPropertyChanged("AdjustPanelVisibility");
                    Update();
                }
            }
        }

        public eDPMAdjustPanel(eDPMCornerPinning_ViewModel parent)
        {
            this.parent = parent;
            this.parent.PropertyChanged += OnCurvePropertyChanged;
        }

        /// <summary>
        /// control the UI display when the key properties change
        /// </summary>
        private void OnCurvePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterKey") || e.PropertyName.Equals("PathType"))
            {
                Update();
            }
            else if (e.PropertyName.Equals("MasterParam"))
            {
                UpdateKnobDisplay();
            }
        }

        /// <summary>
        /// Update currently refreshes only the knob display.
        /// </summary>
        public void Update()
        {
            UpdateKnobDisplay();
        }

        public void UpdateKnobDisplay()
        {
            // Only the collapsed state acts here; a visible panel leaves knob visibility as other
            // code set it.
            if (AdjustPanelVisibility == Visibility.Collapsed)
            {
                //when adjust panel is invisible, all the knobs on it should beinvisible too
                //EDGE PINNING should not hide the knobs when enabled while the primaries is enabled, eventhough some knobs are disabled and invisible.
                if ((parent.IsDPM && parent.CornerPanel.CornerVisibility == Visibility.Visible) == false)
                {
                    // Assumes the knob list holds at least five entries, otherwise indexing throws
                    // ArgumentOutOfRangeException.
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
}
