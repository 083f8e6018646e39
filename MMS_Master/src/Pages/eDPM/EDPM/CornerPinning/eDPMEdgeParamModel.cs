/*
 * Drives the edge-border parameters of the corner pinning page through the parent view model's
 * shared knob panel. A dictionary maps each edge to its resizer border parameter ID. Update copies
 * the four border values from the parent's MasterKey state into Value1 to Value4. When the
 * parent's MasterParam becomes Edge, the model checks itself, sets the parent's path type, titles
 * and ranges five knobs, and binds each knob to a state property. While unchecked, the knob
 * methods return at once and leave the panel to whichever model is selected.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Devices.CplParameters;
using MMS_Master.Localization;
using MMS_Master.Pages.Shared;
using SharedEnums;
using UIShared.ViewModel;

namespace MMS_Master.Pages.eDPM.EDPM.CornerPinning
{
    public class eDPMEdgeParamModel : eDPMParamGroupBaseModel
    {
        /// <summary>
        /// ViewThruOpacity has no entry, so looking it up here would throw KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<Edge, E_PID> ResizerEdgeDic = new Dictionary<Edge, E_PID>()
        {
            {Edge.Top, E_PID.eDPM_Resizer_Edge_Border_Top},
            {Edge.Right, E_PID.eDPM_Resizer_Edge_Border_Right},
            {Edge.Left, E_PID.eDPM_Resizer_Edge_Border_Left},
            {Edge.Bottom, E_PID.eDPM_Resizer_Edge_Border_Bottom}

        };

        public enum Edge
        {
            Top,
            Right,
            Left,
            Bottom,
            ViewThruOpacity
        }

        public override iDPMFrFeature PathType
        {
            get
            {
                return iDPMFrFeature.EdgePinning;
            }
        }

        public override CornerCropParam Type
        {
            get { return CornerCropParam.Edge; }
        }

        /// <summary>
        /// Always returns exactly two IDs, in the order Left then Right.
        /// </summary>
        public List<E_PID> GetEdgePanList()
        {
            var ResizerEdgeDic = this.ResizerEdgeDic;
            var retList = new List<E_PID>();
            retList.Add(ResizerEdgeDic[Edge.Left]);
            retList.Add(ResizerEdgeDic[Edge.Right]);
            return retList;
        }

        /// <summary>
        /// Always returns exactly two IDs, in the order Top then Bottom.
        /// </summary>
        public List<E_PID> GetEdgeScanList()
        {
            var ResizerEdgeDic = this.ResizerEdgeDic;
            var retList = new List<E_PID>();
            retList.Add(ResizerEdgeDic[Edge.Top]);
            retList.Add(ResizerEdgeDic[Edge.Bottom]);
            return retList;
        }

        public eDPMEdgeParamModel(eDPMCornerPinning_ViewModel parent)
        {
            this.parent = parent;
            this.parent.PropertyChanged +=new PropertyChangedEventHandler(OnParentPropertyChanged);
        }


        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            if (e.PropertyName.Equals("MasterKey"))
            {
                Update();
            }else if(e.PropertyName.Equals("MasterParam"))
            {
                // Only the model whose Type matches MasterParam becomes checked. UpdateKnobDisplay
                // then returns immediately for unchecked models, so they do not overwrite the knob
                // panel.
                IsChecked = (parent.MasterParam == this.Type);
                UpdateKnobDisplay();
            }
   
        }

        public override void Update()
        {
            // IsUpdateValid comes from the base class and can suppress reloading the values.
            if (!IsUpdateValid)
                return;

            var ResizerEdgeDic = this.ResizerEdgeDic;
            var State = parent.MasterKey.State;
            // Values follow the enum order Top, Right, Left, Bottom. This differs from the knob
            // order, where index 2 is the "all" knob and Left sits at index 3.
            Value1 = GetValueFromProperty(State[ResizerEdgeDic[Edge.Top]]);
            Value2 = GetValueFromProperty(State[ResizerEdgeDic[Edge.Right]]);
            Value3 = GetValueFromProperty(State[ResizerEdgeDic[Edge.Left]]);
            Value4 = GetValueFromProperty(State[ResizerEdgeDic[Edge.Bottom]]);
            UpdateKnobProperty();
        }

        public override void UpdateKnobDisplay()
        {
            if (!IsChecked)
                return;
            var Knobs = parent.KnobPanel.Knobs;

            parent.PathType = this.PathType;

            // The panel must hold at least five knobs. The titles are read from the localization
            // XML by path, and the layout is top, right, all, left, bottom.
            Knobs[0].Title = LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/iDPM/CornerPin/EdgeTop").InnerText;
            Knobs[1].Title = LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/iDPM/CornerPin/EdgeRight").InnerText;
            Knobs[2].Title = LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/iDPM/CornerPin/EdgeAll").InnerText;
            Knobs[3].Title = LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/iDPM/CornerPin/EdgeLeft").InnerText;
            Knobs[4].Title = LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/iDPM/CornerPin/EdgeBottom").InnerText;

            for (int i = 0; i < Knobs.Count; i++)
            {
                if (Knobs[i] != null) 
                {
                    Knobs[i].Interval = 1;
                    // Every non-null knob gets a step of 1 and a range from -999999 to 999999.
                    Knobs[i].ValueMax = 999999;
                    Knobs[i].ValueMin = -999999;
                }
            }
            Knobs[0].Visibility = Visibility.Visible;
            Knobs[1].Visibility = Visibility.Visible;
            Knobs[2].Visibility = Visibility.Visible;
            Knobs[3].Visibility = Visibility.Visible;
            Knobs[4].Visibility = Visibility.Visible;

            // Only knob 3 has IsEnabled set here. The other knobs keep their current enabled
            // state.
            Knobs[3].IsEnabled = true;
            // The keypad is turned off for control 2, the "all" knob.
            parent.KnobControls[2].KeypadShowIsEnable = false;

            UpdateKnobProperty();
        }

        public override void UpdateKnobProperty()
        {
            if (!IsChecked)
                return;
            var Knobs = parent.KnobPanel.Knobs;
            var ResizerEdgeDic = this.ResizerEdgeDic;

            // Without a master key or state there is nothing to bind, so the knobs keep their
            // previous properties.
            if (parent.MasterKey == null)
                return;

            var State = parent.MasterKey.State;
            
            if (State == null)
                return;
                
            Knobs[0].Prop = State[ResizerEdgeDic[Edge.Top]];
            Knobs[1].Prop = State[ResizerEdgeDic[Edge.Right]];
            // Knob 2, the "all" knob, is bound to the Top border property, the same property as
            // knob 0.
            Knobs[2].Prop = State[ResizerEdgeDic[Edge.Top]];
            Knobs[3].Prop = State[ResizerEdgeDic[Edge.Left]];
            Knobs[4].Prop = State[ResizerEdgeDic[Edge.Bottom]];

        }
    }
}
