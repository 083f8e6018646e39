/*
 * Drives the combined "All" corner-pin group, which shares the parent's knob panel with the four
 * single-corner groups. When parent.MasterParam becomes CornerCropParam.All, it marks itself
 * checked and lays out the knobs: titles and ranges are set, only the combined adjust knob (2) and
 * the opacity knob (3) are shown, and those two are then bound to device state properties. A
 * "MasterKey" change only rebinds the knobs, through Update and UpdateKnobProperty. Property ids
 * come from one of two Edge maps, chosen by parent.IsDPM.
 */
using Devices.CplParameters;
using MMS_Master.Localization;
using MMS_Master.Pages.Shared;
using SharedEnums;
using System;
using System.Collections.Generic;
using System.Windows;

namespace MMS_Master.Pages.eDPM.EDPM.CornerPinning
{
    public class eDPMAllParamModel : eDPMParamGroupBaseModel
    {
        #region Private Property

        /// <summary>
        /// Used when parent.IsDPM is true. Both maps hold an entry for every Edge member, so the
        /// lookups in UpdateKnobProperty cannot miss.
        /// </summary>
        Dictionary<Edge, E_PID> iDPMEdgeDic = new Dictionary<Edge, E_PID>
        {
            {Edge.TopLeftX, E_PID.CornerPin_TL_X},
            {Edge.ViewThruOpacity, E_PID.ViewThru_Opacity}
        };
        /// <summary>
        /// Used when parent.IsDPM is false. It differs from the map above only in the opacity
        /// entry.
        /// </summary>
        Dictionary<Edge, E_PID> ResizerEdgeDic = new Dictionary<Edge, E_PID>
        {
            {Edge.TopLeftX, E_PID.CornerPin_TL_X},
            {Edge.ViewThruOpacity, E_PID.BoxBlur_Opacity }
        };

        #endregion

        #region Init Method
        public eDPMAllParamModel(eDPMCornerPinning_ViewModel parent)
        {
            this.parent = parent;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }
        #endregion

        #region Public Property
        public override MMS_Master.Pages.Shared.iDPMFrFeature PathType
        {
            get { return MMS_Master.Pages.Shared.iDPMFrFeature.CornerPinning; }

        }

        public override CornerCropParam Type
        {
            get { return CornerCropParam.All; }
        }
        #endregion

        #region Public Method
        public override void Update()
        {
            if (IsUpdateValid)
            {
                UpdateKnobProperty();
            }
        }

        public override void UpdateKnobDisplay()
        {
            // Only the group whose Type matches parent.MasterParam rewrites the shared knob panel;
            // the other groups return without touching it.
            if (IsChecked)
            {
                parent.PathType = PathType;
                // Indices 0 to 4 are used below, so the panel must hold at least five knobs.
                List<eDPMKnobBaseModel> knobs = parent.KnobPanel.Knobs;

                knobs[0].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/CornerXAdjust").InnerText;
                knobs[1].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/CornerYAdjust").InnerText;
                knobs[2].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/CornerAllAdjust").InnerText;
                knobs[3].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/ViewThruOpacity").InnerText;

                // Knobs 0 to 2 get a range of -999999 to 999999 in steps of 1. Knob 3, the
                // opacity, is limited to 0 to 100.
                for (int i = 0; i < 3; i++)
                {
                    knobs[i].Interval = 1;
                    knobs[i].ValueMax = 999999;
                    knobs[i].ValueMin = -999999;
                }
                knobs[3].Interval = 1;
                knobs[3].ValueMax = 100;
                knobs[3].ValueMin = 0;

                // In the All layout the per-corner X and Y knobs are hidden, leaving only the
                // combined adjust knob and the opacity knob.
                knobs[0].Visibility = Visibility.Collapsed;
                knobs[1].Visibility = Visibility.Collapsed;
                knobs[2].Visibility = Visibility.Visible;
                knobs[3].Visibility = Visibility.Visible;
                knobs[4].Visibility = Visibility.Collapsed;

                // CornerList[1] of the corner panel is the view-through checkbox model, so the
                // opacity knob can be used only while view-through is checked.
                knobs[3].IsEnabled = parent.CornerPanel.CornerList[1].IsChecked;
                parent.KnobControls[2].KeypadShowIsEnable = false;

                // Binding last means the knob Prop values are refreshed on a MasterParam change
                // too, not only on a MasterKey change.
                UpdateKnobProperty();
            }
        }

        public override void UpdateKnobProperty()
        {
            if (IsUpdateValid && IsChecked)
            {
                List<eDPMKnobBaseModel> knobs = parent.KnobPanel.Knobs;
                // In this class the state always comes from MasterKey.CornerPin, whatever IsDPM
                // is; only the choice of map depends on the mode.
                Dictionary<Edge, E_PID> dict = parent.IsDPM ? iDPMEdgeDic : ResizerEdgeDic;
                DeviceState propState = parent.MasterKey.CornerPin.State;
                
                knobs[2].Prop = propState[dict[Edge.TopLeftX]];
                knobs[3].Prop = propState[dict[Edge.ViewThruOpacity]];
                
                // Knobs that this layout does not use are cleared, so they do not keep a property
                // bound by another group.
                knobs[0].Prop = null;
                knobs[1].Prop = null;
                knobs[4].Prop = null;
            }

        }

        public enum Edge
        {
            TopLeftX,
            ViewThruOpacity,
        }
        #endregion

        #region Private Method

        private void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterKey"))
                Update();
            else if (e.PropertyName.Equals("MasterParam"))
            {
                // IsChecked is recomputed first because UpdateKnobDisplay returns early unless
                // this group is checked.
                IsChecked = parent.MasterParam == Type;
                UpdateKnobDisplay();
            }
        }

        #endregion
    }
}
