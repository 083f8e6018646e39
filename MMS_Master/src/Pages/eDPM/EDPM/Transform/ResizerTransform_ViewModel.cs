/*
 * Holds three parameter-group models for a transform page: target rotation, skew and perspective.
 * Each model keeps a dictionary from its axes to E_PID keys and uses it to read entries from
 * parent.MasterKey.State. Update copies those entries into Value1 to Value3, and UpdateKnobDisplay
 * configures the parent's shared knob panel. Every model writes into the same five knobs and into
 * the tab at index 1, so the panel reflects whichever group set it last. Update and
 * UpdateKnobDisplay both finish with UpdateKnobProperty, which binds the knobs to the state
 * entries only when IsUpdateValid and IsChecked are both true.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using MMS_Master.Localization;
using MMS_Master.Pages.Shared;
using SharedEnums;

namespace MMS_Master.Pages.eDPM.EDPM.Transform
{
    #region Models

    #region Target Rotate

    //=============================
    // ResizerTargetRotateModel
    //=============================
    public class ResizerTargetRotateModel : eDPMParamGroupBaseModel
    {
        public override iDPMFrFeature Type
        {
            get { return iDPMFrFeature.ResizerTgtRotate; }
        }

        public override iDPMFrFeature PathType
        {
            get { return iDPMFrFeature.ResizerTgtRotate; }
        }

        /// <summary>
        /// Maps each rotation axis to the id used to index parent.MasterKey.State. Update and
        /// UpdateKnobProperty both look up through this map, so the shown values and the knob
        /// bindings refer to the same entries.
        /// </summary>
        private Dictionary<RotateType, E_PID> DPM = new Dictionary<RotateType, E_PID>()
        {
            {RotateType.X, E_PID.OE_RESIZER_TARGET_ROT_X},
            {RotateType.Y, E_PID.OE_RESIZER_TARGET_ROT_Y},
            {RotateType.Z, E_PID.OE_RESIZER_TARGET_ROT_Z},
        };

        public ResizerTargetRotateModel(eDPMTransform_ViewModel parent)
        {
            this.parent = parent;
            // Name is a fixed string here, while the field labels come from the localization
            // lookup. UpdateKnobDisplay copies Name into the path tab title.
            Name = "Pivot";
            Field1 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/X").InnerText;
            Field2 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/Y").InnerText;
            Field3 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/Z").InnerText;
            // Hooks the inherited handler onto the parent's change events. A null parent would
            // throw at this line, not earlier, because the lines above do not touch it.
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        public override void Update()
        {
            // When IsUpdateValid is false nothing is read, and Value1 to Value3 keep their
            // previous values.
            if (IsUpdateValid)
            {
                Value1 = GetValueFromProperty(parent.MasterKey.State[DPM[RotateType.X]]);
                Value2 = GetValueFromProperty(parent.MasterKey.State[DPM[RotateType.Y]]);
                Value3 = GetValueFromProperty(parent.MasterKey.State[DPM[RotateType.Z]]);
                // Rebinds the knobs after the values are read. The call is guarded by IsChecked,
                // so an unchecked group refreshes its values but leaves the shared knobs alone.
                UpdateKnobProperty();
            }
        }

        public override void UpdateKnobDisplay()
        {
            // Only the checked group reconfigures the shared panel. An unchecked group returns at
            // once, leaving titles, ranges and bindings as another group set them.
            if (IsChecked)
            {
                parent.PathControlTab[1].Name = Name;

                var knobs = parent.KnobPanel.Knobs;
                knobs[0].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/SrcRotX").InnerText;
                knobs[1].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/SrcRotY").InnerText;
                knobs[2].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/SrcRotZ").InnerText;
                // Gives the three rotation knobs a step of 0.1 over the range -0.5 to 0.5, so
                // moving from 0 to the maximum takes 5 steps.
                for (var i = 0; i < 3; i++)
                {
                    knobs[i].Interval = 0.1;
                    knobs[i].ValueMax = 0.5;
                    knobs[i].ValueMin = -0.5;
                }
                // Knob 0's visibility is never set here, so it keeps its current state. Knobs 3
                // and 4 are collapsed because rotation has only three axes.
                knobs[1].IsVisible = Visibility.Visible;
                knobs[2].IsVisible = Visibility.Visible;
                knobs[3].IsVisible = Visibility.Collapsed;
                knobs[4].IsVisible = Visibility.Collapsed;
                parent.KnobControls[2].KeypadShowIsEnable = true;
                // Binding comes last, after titles and ranges are in place for the active group.
                UpdateKnobProperty();
            }
        }

        public override void UpdateKnobProperty()
        {
            if (IsUpdateValid && IsChecked)
            {
                var knobs = parent.KnobPanel.Knobs;
                knobs[0].Prop = parent.MasterKey.State[DPM[RotateType.X]];
                knobs[1].Prop = parent.MasterKey.State[DPM[RotateType.Y]];
                knobs[2].Prop = parent.MasterKey.State[DPM[RotateType.Z]];
                // Clearing the unused knobs drops any bindings a previously checked group with
                // more axes left on them.
                knobs[3].Prop = null;
                knobs[4].Prop = null;
            }
        }

        /// <summary>
        /// Axis keys for the DPM map. X, Y and Z line up with Value1 to Value3 and with knobs 0 to
        /// 2.
        /// </summary>
        public enum RotateType { X, Y, Z }
    }

    #endregion

    #region Skew

    //=============================
    // ResizerSkewModel
    //=============================
    public class ResizerSkewModel : eDPMParamGroupBaseModel
    {
        public override iDPMFrFeature Type
        {
            get { return iDPMFrFeature.ResizerSkew; }
        }

        public override iDPMFrFeature PathType
        {
            get { return iDPMFrFeature.ResizerSkew; }
        }

        /// <summary>
        /// Skew has two axes, so it fills only Value1 and Value2 and leaves Field3 unset.
        /// </summary>
        private Dictionary<SkewType, E_PID> DPM = new Dictionary<SkewType, E_PID>()
        {
            {SkewType.X, E_PID.OE_SKEW_XANGLE_XPOS},
            {SkewType.Y, E_PID.OE_SKEW_YANGLE_YPOS},
        };

        public ResizerSkewModel(eDPMTransform_ViewModel parent)
        {
            this.parent = parent;
            Name = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/Skew").InnerText;
            Field1 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/X").InnerText;
            Field2 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/Y").InnerText;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        public override void Update()
        {
            if (IsUpdateValid)
            {
                Value1 = GetValueFromProperty(parent.MasterKey.State[DPM[SkewType.X]]);
                Value2 = GetValueFromProperty(parent.MasterKey.State[DPM[SkewType.Y]]);
                UpdateKnobProperty();
            }
        }

        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                parent.PathControlTab[1].Name = Name;

                var knobs = parent.KnobPanel.Knobs;
                knobs[0].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/SkewX").InnerText;
                knobs[1].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/SkewY").InnerText;
                // Only the first two knobs get a skew range of -100 to 100 with a step of 0.1.
                // That is 2000 steps across the full range.
                for (var i = 0; i < 2; i++)
                {
                    knobs[i].Interval = 0.1;
                    knobs[i].ValueMax = 100;
                    knobs[i].ValueMin = -100;
                }
                knobs[1].IsVisible = Visibility.Visible;
                // Knobs 2 to 4 are collapsed, and UpdateKnobProperty nulls their bindings to
                // match.
                knobs[2].IsVisible = Visibility.Collapsed;
                knobs[3].IsVisible = Visibility.Collapsed;
                knobs[4].IsVisible = Visibility.Collapsed;
                parent.KnobControls[2].KeypadShowIsEnable = true;
                UpdateKnobProperty();
            }
        }

        public override void UpdateKnobProperty()
        {
            if (IsUpdateValid && IsChecked)
            {
                var knobs = parent.KnobPanel.Knobs;
                knobs[0].Prop = parent.MasterKey.State[DPM[SkewType.X]];
                knobs[1].Prop = parent.MasterKey.State[DPM[SkewType.Y]];
                // Knob 2 is nulled here as well as 3 and 4. Otherwise a rotation or perspective
                // binding could stay on a hidden knob after switching to skew.
                knobs[2].Prop = null;
                knobs[3].Prop = null;
                knobs[4].Prop = null;
            }
        }

        /// <summary>
        /// Axis keys for the skew map. X goes to Value1 and knob 0; Y goes to Value2 and knob 1.
        /// </summary>
        public enum SkewType { X, Y }
    }

    #endregion

    #region Perspective

    //=============================
    // ResizerPerspectiveModel
    //=============================
    public class ResizerPerspectiveModel : eDPMParamGroupBaseModel
    {
        public override iDPMFrFeature Type
        {
            get { return iDPMFrFeature.ResizerPer; }
        }

        public override iDPMFrFeature PathType
        {
            get { return iDPMFrFeature.ResizerPer; }
        }

        /// <summary>
        /// Perspective uses three entries. Ratio shares the same lookup path as the position axes
        /// but gets its own knob range.
        /// </summary>
        private Dictionary<PersType, E_PID> DPM = new Dictionary<PersType, E_PID>()
        {
            {PersType.X, E_PID.OE_PERS_XPOS},
            {PersType.Y, E_PID.OE_PERS_YPOS},
            {PersType.Ratio, E_PID.OE_PERS_RATIO},
        };

        public ResizerPerspectiveModel(eDPMTransform_ViewModel parent)
        {
            this.parent = parent;
            Name = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/Pers").InnerText;
            Field1 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/X").InnerText;
            Field2 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/Y").InnerText;
            Field3 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/RatioPers").InnerText;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        public override void Update()
        {
            if (IsUpdateValid)
            {
                Value1 = GetValueFromProperty(parent.MasterKey.State[DPM[PersType.X]]);
                Value2 = GetValueFromProperty(parent.MasterKey.State[DPM[PersType.Y]]);
                Value3 = GetValueFromProperty(parent.MasterKey.State[DPM[PersType.Ratio]]);
                UpdateKnobProperty();
            }
        }

        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                parent.PathControlTab[1].Name = Name;
                var knobs = parent.KnobPanel.Knobs;
                knobs[0].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/PersX").InnerText;
                knobs[1].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/PersY").InnerText;
                knobs[2].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/PersRatio").InnerText;
                // The two position knobs get the widest range of the three groups: -500 to 500
                // with a step of 0.1.
                for (var i = 0; i < 2; i++)
                {
                    knobs[i].Interval = 0.1;
                    knobs[i].ValueMax = 500;
                    knobs[i].ValueMin = -500;
                }
                // Ratio is configured separately because it has no negative side. Its range is 0
                // to 100, so the knob cannot go below 0.
                knobs[2].Interval = 0.1;
                knobs[2].ValueMax = 100;
                knobs[2].ValueMin = 0;
                // The keypad flag is set before visibility here, unlike in the other groups. Every
                // step still runs before UpdateKnobProperty binds the knobs.
                parent.KnobControls[2].KeypadShowIsEnable = true;
                knobs[1].IsVisible = Visibility.Visible;
                knobs[2].IsVisible = Visibility.Visible;
                knobs[3].IsVisible = Visibility.Collapsed;
                knobs[4].IsVisible = Visibility.Collapsed;
                UpdateKnobProperty();
            }
        }

        public override void UpdateKnobProperty()
        {
            if (IsUpdateValid && IsChecked)
            {
                var knobs = parent.KnobPanel.Knobs;
                knobs[0].Prop = parent.MasterKey.State[DPM[PersType.X]];
                knobs[1].Prop = parent.MasterKey.State[DPM[PersType.Y]];
                // Ratio binds to knob 2, which matches the separate range set for that knob in
                // UpdateKnobDisplay.
                knobs[2].Prop = parent.MasterKey.State[DPM[PersType.Ratio]];
                knobs[3].Prop = null;
                knobs[4].Prop = null;
            }
        }

        /// <summary>
        /// Axis keys for the perspective map. Ratio is the third entry and feeds Value3 and knob 2.
        /// </summary>
        public enum PersType { X, Y, Ratio }
    }

    #endregion

    #endregion
}
