/*
 * Handles one corner of the corner-pin shape, either top-left, top-right, bottom-left or
 * bottom-right, fixed when the object is created. On a "MasterKey" change, Update reads the
 * corner's X and Y values into Value1 and Value2 and then rebinds the knobs. On a "MasterParam"
 * change, the group whose type matches becomes checked and, in DPM mode, lays out the shared knob
 * panel. In that layout the X knob is 0, the Y knob is 1 and the opacity knob is 3. The property
 * map and the state source both follow parent.IsDPM.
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

    public class eDPMCornerParamModel : eDPMParamGroupBaseModel
    {
        #region Private Property
        private CornerCropParam type;

        /// <summary>
        /// Used when parent.IsDPM is true. Each corner's X and Y map to their own CornerPin ids,
        /// and both maps hold all nine Edge members, so no lookup can miss.
        /// </summary>
        Dictionary<Edge, E_PID> iDPMEdgeDic = new Dictionary<Edge, E_PID>
        {
            {Edge.TopLeftX, E_PID.CornerPin_TL_X},
            {Edge.TopLeftY, E_PID.CornerPin_TL_Y},
            {Edge.TopRightX, E_PID.CornerPin_TR_X},
            {Edge.TopRightY, E_PID.CornerPin_TR_Y},
            {Edge.BottomLeftX, E_PID.CornerPin_BL_X},
            {Edge.BottomLeftY, E_PID.CornerPin_BL_Y},
            {Edge.BottomRightX, E_PID.CornerPin_BR_X},
            {Edge.BottomRightY, E_PID.CornerPin_BR_Y},
            {Edge.ViewThruOpacity, E_PID.ViewThru_Opacity}
        };
        /// <summary>
        /// Used when parent.IsDPM is false. Several corners share ids in this map; for example,
        /// TopLeftY and TopRightY both give DriveBackSpace_Dn_L_Y. So in this mode those corners
        /// read and bind the same property.
        /// </summary>
        Dictionary<Edge, E_PID> ResizerEdgeDic = new Dictionary<Edge, E_PID>
        {
            {Edge.TopLeftX, E_PID.DriveBackSpace_Dn_L_X},
            {Edge.TopLeftY, E_PID.DriveBackSpace_Dn_L_Y},
            {Edge.TopRightX, E_PID.DriveBackSpace_Dn_R_X},
            {Edge.TopRightY, E_PID.DriveBackSpace_Dn_L_Y},
            {Edge.BottomLeftX, E_PID.DriveBackSpace_Dn_L_X},
            {Edge.BottomLeftY, E_PID.DriveBackSpace_Up_L_Y},
            {Edge.BottomRightX, E_PID.DriveBackSpace_Dn_R_X},
            {Edge.BottomRightY, E_PID.DriveBackSpace_Up_L_Y},
            {Edge.ViewThruOpacity, E_PID.BoxBlur_Opacity }
        };
        #endregion

        #region Init Method
        public eDPMCornerParamModel(CornerCropParam cropEdge, eDPMCornerPinning_ViewModel parent)
        {
            this.parent = parent;
            // The edge panel creates one instance for each of the four corners.
            this.type = cropEdge;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }
        #endregion

        #region Public Property

        public override CornerCropParam Type
        {
            get { return type; }
        }

        public override MMS_Master.Pages.Shared.iDPMFrFeature PathType
        {
            get { return MMS_Master.Pages.Shared.iDPMFrFeature.CornerPinning; }
        }

        #endregion

        #region Public Method

        public override void Update()
        {
            if (IsUpdateValid)
            {
                Dictionary<Edge, E_PID> dict = parent.IsDPM ? iDPMEdgeDic : ResizerEdgeDic;
                // The state source follows the mode as well: CornerPin.State in DPM mode,
                // otherwise the key's own State, matching the map chosen above.
                DeviceState propState = parent.IsDPM ? parent.MasterKey.CornerPin.State : parent.MasterKey.State;

                // Example: a TopRight model in DPM mode sets Value1 from CornerPin_TR_X and Value2
                // from CornerPin_TR_Y. Any other Type leaves both values unchanged but still goes
                // on to UpdateKnobProperty.
                switch (Type)
                {
                    case CornerCropParam.BottomLeft:
                        Value1 = GetValueFromProperty(propState[dict[Edge.BottomLeftX]]);
                        Value2 = GetValueFromProperty(propState[dict[Edge.BottomLeftY]]);
                        break;
                    case CornerCropParam.BottomRight:
                        Value1 = GetValueFromProperty(propState[dict[Edge.BottomRightX]]);
                        Value2 = GetValueFromProperty(propState[dict[Edge.BottomRightY]]);
                        break;
                    case CornerCropParam.TopLeft:
                        Value1 = GetValueFromProperty(propState[dict[Edge.TopLeftX]]);
                        Value2 = GetValueFromProperty(propState[dict[Edge.TopLeftY]]);
                        break;
                    case CornerCropParam.TopRight:
                        Value1 = GetValueFromProperty(propState[dict[Edge.TopRightX]]);
                        Value2 = GetValueFromProperty(propState[dict[Edge.TopRightY]]);
                        break;
                    default:
                        break;
                }
                UpdateKnobProperty();
            }
        }

        public override void UpdateKnobDisplay()
        {
            // Unlike Update, this only runs in DPM mode; otherwise a checked corner leaves the
            // knob layout as it was.
            if (IsChecked && parent.IsDPM == true)
            {
                parent.PathType = PathType;
                List<eDPMKnobBaseModel> knobs = parent.KnobPanel.Knobs;
                knobs[0].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/CornerXAdjust").InnerText;
                knobs[1].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/CornerYAdjust").InnerText;
                knobs[2].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/CornerAllAdjust").InnerText;
                knobs[3].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/ViewThruOpacity").InnerText;

                for (int i = 0; i < 3; i++)
                {
                    knobs[i].Interval = 1;
                    knobs[i].ValueMax = 999999;
                    knobs[i].ValueMin = -999999;
                }
                knobs[3].Interval = 1;
                knobs[3].ValueMax = 100;
                knobs[3].ValueMin = 0;

                // This is the inverse of the All layout: the X and Y knobs are shown and the
                // combined knob 2 is hidden, while opacity stays on knob 3 in both.
                knobs[0].Visibility = Visibility.Visible;
                knobs[1].Visibility = Visibility.Visible;
                knobs[2].Visibility = Visibility.Collapsed;
                knobs[3].Visibility = Visibility.Visible;
                knobs[4].Visibility = Visibility.Collapsed;

                // The opacity knob is enabled only while the view-through checkbox, index 1 of the
                // corner panel, is checked.
                knobs[3].IsEnabled = parent.CornerPanel.CornerList[1].IsChecked;
                parent.KnobControls[2].KeypadShowIsEnable = false;

                UpdateKnobProperty();
            }

        }

        public override void UpdateKnobProperty()
        {
            // Only the checked corner binds knobs, so a MasterKey change rebinds them for the
            // current selection alone. Indices up to 4 require at least five knobs.
            if (IsUpdateValid && IsChecked)
            {
                List<eDPMKnobBaseModel> knobs = parent.KnobPanel.Knobs;
                Dictionary<Edge, E_PID> dict = parent.IsDPM ? iDPMEdgeDic : ResizerEdgeDic;
                DeviceState propState = parent.IsDPM ? parent.MasterKey.CornerPin.State : parent.MasterKey.State;
                switch (Type)
                {
                    case CornerCropParam.BottomLeft:
                        knobs[0].Prop = propState[dict[Edge.BottomLeftX]];
                        knobs[1].Prop = propState[dict[Edge.BottomLeftY]];
                        break;
                    case CornerCropParam.BottomRight:
                        knobs[0].Prop = propState[dict[Edge.BottomRightX]];
                        knobs[1].Prop = propState[dict[Edge.BottomRightY]];
                        break;
                    case CornerCropParam.TopLeft:
                        knobs[0].Prop = propState[dict[Edge.TopLeftX]];
                        knobs[1].Prop = propState[dict[Edge.TopLeftY]];
                        break;
                    case CornerCropParam.TopRight:
                        knobs[0].Prop = propState[dict[Edge.TopRightX]];
                        knobs[1].Prop = propState[dict[Edge.TopRightY]];
                        break;
                    default:
                        break;
                }
                // Knobs 2 and 4 are cleared, so they stay unbound while a single corner is
                // selected.
                knobs[2].Prop = null;
                knobs[3].Prop = propState[dict[Edge.ViewThruOpacity]];
                knobs[4].Prop = null;
            }

        }


        public enum Edge
        {
            TopLeftX,
            TopLeftY,
            TopRightX,
            TopRightY,
            BottomLeftX,
            BottomLeftY,
            BottomRightX,
            BottomRightY,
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
                // The four corners and the All group have distinct types, so one MasterParam value
                // checks at most one of them; the others return early from UpdateKnobDisplay.
                IsChecked = parent.MasterParam == Type;
                UpdateKnobDisplay();
            }
        }

        #endregion
    }
}
