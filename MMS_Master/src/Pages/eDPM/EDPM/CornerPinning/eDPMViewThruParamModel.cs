/*
 * Keeps the knob panel in step with the view-through opacity of the source selected in the parent
 * corner-pinning view model. The constructor subscribes to the parent's property changes. A new
 * MasterKey re-reads the opacity value. A new MasterParam decides whether this group is the
 * checked one and, if so, reshapes the knobs. When checked, only knob 3 is shown, limited to
 * 0–100, and it is bound to the opacity entry of the selected source's State.
 */
using Devices.CplParameters;
using MMS_Master.Localization;
using MMS_Master.Pages.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace MMS_Master.Pages.eDPM.EDPM.CornerPinning
{
    /// <summary>
    /// The ViewModel used to represent the "View Through Opacity parameter" page. This
    /// class is responsible for pushing updates to the KnobPanel
    /// </summary>
    public class eDPMViewThruParamModel : eDPMParamGroupBaseModel
    {
        public enum Edge
        {
            Top,
            Right,
            Left,
            Bottom,
            ViewThruOpacity
        }

        public override iDPMFrFeature PathType => iDPMFrFeature.EdgeViewThru;

        public override CornerCropParam Type => CornerCropParam.ViewThru;

        /// <summary>
        /// Only ViewThruOpacity has an entry, so looking up Top, Right, Left or Bottom here would
        /// throw KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<Edge, SharedEnums.E_PID> ResizerEdgeDic = new Dictionary<Edge, SharedEnums.E_PID>()
        {
            { Edge.ViewThruOpacity, SharedEnums.E_PID.Resizer_ViewThru_Opacity }
        };

        public eDPMViewThruParamModel(eDPMCornerPinning_ViewModel parent)
        {
            this.parent = parent;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterKey"))  // Different source selected
                Update();
            else if (e.PropertyName.Equals("MasterParam"))  // Should the knob display update?
            {
                // IsChecked must be set before UpdateKnobDisplay, because that method does nothing
                // unless this group is checked.
                IsChecked = parent.MasterParam == Type;
                UpdateKnobDisplay();
            }
        }

        public override void Update()
        {
            if (IsUpdateValid)
            {
                var pDic = ResizerEdgeDic;
                var state = parent.MasterKey.State;
                // The value comes from the State of the currently selected MasterKey, so it
                // reflects the newly selected source after a MasterKey change.
                Value1 = GetValueFromProperty(state[pDic[Edge.ViewThruOpacity]]);
                UpdateKnobProperty();
            }
        }

        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                var knobs = parent.KnobPanel.Knobs;

                knobs[3].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/ViewThruOpacity").InnerText;

                // Every non-null knob gets the wide ±999999 range first, and knob 3 is then
                // narrowed below, so the 0–100 limit wins.
                for (int i = 0; i < knobs.Count; i++)
                {
                    if (knobs[i] != null)
                    {
                        knobs[i].Interval = 1;
                        knobs[i].ValueMax = 999999;
                        knobs[i].ValueMin = -999999;
                    }
                }

                // Opacity is always 0-100
                knobs[3].Interval = 1;
                knobs[3].ValueMax = 100;
                knobs[3].ValueMin = 0;

                // Knob 3 is the only visible knob, matching the single opacity parameter.
                knobs[0].Visibility = Visibility.Collapsed;
                knobs[1].Visibility = Visibility.Collapsed;
                knobs[2].Visibility = Visibility.Collapsed;
                knobs[3].Visibility = Visibility.Visible;
                knobs[3].IsEnabled = true;
                knobs[4].Visibility = Visibility.Collapsed;

                UpdateKnobProperty();
            }
        }

        public override void UpdateKnobProperty()
        {
            if (IsChecked)
            {
                var knobs = parent.KnobPanel.Knobs;
                var pDic = ResizerEdgeDic;
                var state = parent.MasterKey.State;

                // Hidden knobs are unbound so that only knob 3 is tied to a State entry.
                knobs[0].Prop = null;
                knobs[1].Prop = null;
                knobs[2].Prop = null;
                knobs[3].Prop = state[pDic[Edge.ViewThruOpacity]];
                knobs[4].Prop = null;
            }
        }
    }
}
