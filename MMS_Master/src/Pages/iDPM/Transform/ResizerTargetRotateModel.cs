/*
 * Three parameter models for the transform page: target rotate (X/Y/Z), skew (X/Y) and perspective
 * (X/Y/ratio). Each one maps a small axis enum to the E_PID keys it reads from
 * parent.MasterKey.State. Update turns those entries into Value1..Value3 text, and the text is
 * blanked when the model is disabled. UpdateDisplay and UpdateKnobDisplay act only while the model
 * is checked: they write its name into the path area and configure the shared knob list.
 * UpdateKnobDisplay finishes by calling UpdateKnobProperty, which binds knob Props to the state
 * entries and switches keypad entry on or off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using MMS_Master.Localization;

using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;

namespace MMS_Master.Pages.iDPM.Transform
{
    //---------------------------------------------------------------------------------------------

    public class ResizerTargetRotateModel : iDPMParamModel
    { 
        /// <summary>
        /// Feature tag for this model: the resizer target-rotate feature.
        /// </summary>
        public override iDPMFrFeature Type { get { return iDPMFrFeature.ResizerTgtRotate; } } 

        protected enum RotateType { X, Y, Z };
        /// <summary>
        /// Every state read and knob binding below looks up its parameter id here, so changing an
        /// id retargets both the displayed value and the knob together.
        /// </summary>
        protected Dictionary<RotateType, SharedEnums.E_PID> Dic = new Dictionary<RotateType, SharedEnums.E_PID>()
        {
            {RotateType.X, SharedEnums.E_PID.E_SRCLUT_TRGT_ROTATE_X},
            {RotateType.Y, SharedEnums.E_PID.E_SRCLUT_TRGT_ROTATE_Y},
            {RotateType.Z, SharedEnums.E_PID.E_SRCLUT_TRGT_ROTATE_Z}
        };

        /// <summary>
        /// The parent must be non-null, since its PropertyChanged event is subscribed before the
        /// constructor returns.
        /// </summary>
        public ResizerTargetRotateModel(iDPMTranform_ViewModel parent)
        {
            this.parent = parent;

            // A fixed literal rather than a localization lookup; it is the text UpdateDisplay
            // writes into the path area.
            Name = "Pivot";

            // Column labels paired with Value1..Value3 in the same X, Y, Z order as Dic.
            Field1 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/X").InnerText;
            Field2 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/Y").InnerText;
            Field3 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/Z").InnerText;

            // Models start enabled, so the first Update shows real values rather than blanks.
            IsEnabled = true;
            // Attached once per instance; each model built on the same parent adds its own
            // handler.
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        /// <summary>
        /// Reads all three state entries even when disabled, then overwrites them with empty
        /// strings, so disabled rows show blank. MasterKey is dereferenced unchecked, so it must
        /// already be set.
        /// </summary>
        public override void Update()
        {
            Value1 = GetValueFromProperty(parent.MasterKey.State[Dic[RotateType.X]]);
            Value2 = GetValueFromProperty(parent.MasterKey.State[Dic[RotateType.Y]]);
            Value3 = GetValueFromProperty(parent.MasterKey.State[Dic[RotateType.Z]]);

            if (!IsEnabled)
            {
                Value1 = String.Empty; Value2 = String.Empty; Value3 = String.Empty;
            }
        }

        /// <summary>
        /// Only a checked model claims slot 1 of the path area; unchecked models leave it
        /// untouched.
        /// </summary>
        public override void UpdateDisplay()
        {
            if (IsChecked)
            {
                parent.PathAreaControl[1].Name = Name;
            }
        }

        /// <summary>
        /// Reconfigures the knob list shared through the parent; it indexes knobs 0 to 4, so the
        /// list needs at least five entries.
        /// </summary>
        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                List<iDPMKnobModel> var = parent.Knob;

                var[0].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/SrcRotX").InnerText;
                var[1].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/SrcRotY").InnerText;
                var[2].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/SrcRotZ").InnerText;

                // Step 0.1 with the whole double range as limits, so these bounds never clamp a
                // rotation value.
                for (int i = 0; i < 3; i++)
                {
                    var[i].Interval = 0.1;
                    var[i].ValueMax = Double.MaxValue;
                    var[i].ValueMin = Double.MinValue;
                }

                // Knob 0's visibility is not set here; knobs 1 and 2 are shown and 3 and 4
                // collapsed, giving three active knobs for X, Y and Z.
                var[1].IsVisible = Visibility.Visible;
                var[2].IsVisible = Visibility.Visible;
                var[3].IsVisible = Visibility.Collapsed;
                var[4].IsVisible = Visibility.Collapsed;

                // Binding comes after titles and ranges, so knobs are configured before they point
                // at state entries.
                UpdateKnobProperty();
            }
        }

        /// <summary>
        /// There are three outcomes. Checked and enabled turns keypads 0 to 2 on and binds the
        /// knobs. Checked but disabled turns the keypads off and leaves whatever Prop was bound
        /// before. Unchecked or no MasterKey changes nothing.
        /// </summary>
        public override void UpdateKnobProperty()
        {
            if ((parent.MasterKey != null) && IsChecked && IsEnabled)
            {
                parent.KnobControls[0].KeypadShowIsEnable = true;
                parent.KnobControls[1].KeypadShowIsEnable = true;
                parent.KnobControls[2].KeypadShowIsEnable = true;

                List<iDPMKnobModel> var = parent.Knob;

                var[0].Prop = parent.MasterKey.State[Dic[RotateType.X]];
                var[1].Prop = parent.MasterKey.State[Dic[RotateType.Y]];
                var[2].Prop = parent.MasterKey.State[Dic[RotateType.Z]];
            }

            else if ((parent.MasterKey != null) && IsChecked)
            {
                parent.KnobControls[0].KeypadShowIsEnable = false;
                parent.KnobControls[1].KeypadShowIsEnable = false;
                parent.KnobControls[2].KeypadShowIsEnable = false;
            }
        }
    }    
    
    //---------------------------------------------------------------------------------------------

    public class ResizerSkewModel : iDPMParamModel
    { 
        /// <summary>
        /// Feature tag for this model: the resizer skew feature.
        /// </summary>
        public override iDPMFrFeature Type {get { return iDPMFrFeature.ResizerSkew;}} 

        protected enum SkewType { X, Y };
        /// <summary>
        /// Only two axes, so this model drives knobs 0 and 1 and leaves Field3/Value3 unused.
        /// </summary>
        protected Dictionary<SkewType,SharedEnums.E_PID> Dic = new Dictionary<SkewType,SharedEnums.E_PID>()
        {
            {SkewType.X, SharedEnums.E_PID.E_SKEW_MODIFY_X},
            {SkewType.Y, SharedEnums.E_PID.E_SKEW_MODIFY_Y}
        };

        public ResizerSkewModel(iDPMTranform_ViewModel parent)
        {
            this.parent = parent;

            // Unlike the rotate model, the name comes from localization and is what appears in the
            // path area.
            Name = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/Skew").InnerText;

            Field1 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/X").InnerText;
            Field2 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/Y").InnerText;

            IsEnabled = true;
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        /// <summary>
        /// Only Value1 and Value2 are written, so Value3 keeps whatever it last held.
        /// </summary>
        public override void Update()
        {
            Value1 = GetValueFromProperty(parent.MasterKey.State[Dic[SkewType.X]]);
            Value2 = GetValueFromProperty(parent.MasterKey.State[Dic[SkewType.Y]]);

            if (!IsEnabled)
            {
                Value1 = String.Empty; Value2 = String.Empty;
            }
        }

        public override void UpdateDisplay()
        {
            if (IsChecked)
            {
                parent.PathAreaControl[1].Name = Name;
            }
        }

        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                List<iDPMKnobModel> var = parent.Knob;

                var[0].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/SkewX").InnerText;
                var[1].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/SkewY").InnerText;

                // Two knobs, step 0.1, full double range.
                for (int i = 0; i < 2; i++)
                {
                    var[i].Interval = 0.1;
                    var[i].ValueMax = Double.MaxValue; 
                    var[i].ValueMin = Double.MinValue;
                }

                // Knobs 2 to 4 are collapsed, so only the X and Y knobs remain on screen.
                var[1].IsVisible = Visibility.Visible;
                var[2].IsVisible = Visibility.Collapsed;
                var[3].IsVisible = Visibility.Collapsed;
                var[4].IsVisible = Visibility.Collapsed;

                UpdateKnobProperty();
            }
        }

        /// <summary>
        /// The first block runs whenever the model is checked and MasterKey exists, even when
        /// disabled. It binds X/Y and nulls the Props of knobs 2 to 4, so a disabled skew still
        /// shows its values on the knobs. The second block sets keypads 0 and 1 by IsEnabled.
        /// </summary>
        public override void UpdateKnobProperty()
        {
            if (IsChecked && (parent.MasterKey != null))
            {
                List<iDPMKnobModel> var = parent.Knob;
                var[0].Prop = parent.MasterKey.State[Dic[SkewType.X]];
                var[1].Prop = parent.MasterKey.State[Dic[SkewType.Y]];
                var[2].Prop = null; var[3].Prop = null; var[4].Prop = null;
            }

            if ((parent.MasterKey != null) && IsChecked && IsEnabled)
            {
                parent.KnobControls[0].KeypadShowIsEnable = true;
                parent.KnobControls[1].KeypadShowIsEnable = true;

                List<iDPMKnobModel> var = parent.Knob;
                var[0].Prop = parent.MasterKey.State[Dic[SkewType.X]];
                var[1].Prop = parent.MasterKey.State[Dic[SkewType.Y]];
            }

            else if ((parent.MasterKey != null) && IsChecked)
            {
                parent.KnobControls[0].KeypadShowIsEnable = false;
                parent.KnobControls[1].KeypadShowIsEnable = false;
            }
        }
    }
    
    //---------------------------------------------------------------------------------------------

    public class ResizerPerspectiveModel : iDPMParamModel
    { 
        /// <summary>
        /// Feature tag for this model: the resizer perspective feature.
        /// </summary>
        public override iDPMFrFeature Type {get { return iDPMFrFeature.ResizerPer;}} 

        protected enum PersType { X, Y, Ratio};
        /// <summary>
        /// Ratio is the third entry and feeds both Value3 and knob 2.
        /// </summary>
        protected Dictionary<PersType, SharedEnums.E_PID> Dic = new Dictionary<PersType, SharedEnums.E_PID>()
        {
            {PersType.X, SharedEnums.E_PID.E_PERSPECTIVE_MODIFY_X},
            {PersType.Y, SharedEnums.E_PID.E_PERSPECTIVE_MODIFY_Y},
            {PersType.Ratio, SharedEnums.E_PID.E_PERSPECTIVE_MODIFY_RATIO}
        };

        public ResizerPerspectiveModel(iDPMTranform_ViewModel parent)
        {
            this.parent = parent;

            Name = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/Pers").InnerText;

            Field1 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/X").InnerText;
            Field2 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/Y").InnerText;
            // Third column label, paired with the ratio value in Update.
            Field3 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/RatioPers").InnerText;

            IsEnabled = true;
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        /// <summary>
        /// Same read-then-blank order as the rotate model; MasterKey must be non-null here.
        /// </summary>
        public override void Update()
        {
            Value1 = GetValueFromProperty(parent.MasterKey.State[Dic[PersType.X]]);
            Value2 = GetValueFromProperty(parent.MasterKey.State[Dic[PersType.Y]]);
            Value3 = GetValueFromProperty(parent.MasterKey.State[Dic[PersType.Ratio]]);
            
            if (!IsEnabled)
            {
                Value1 = String.Empty; Value2 = String.Empty; Value3 = String.Empty;
            }
        }

        public override void UpdateDisplay()
        {
            if (IsChecked)
            {
                parent.PathAreaControl[1].Name = Name;
            }
        }

        /// <summary>
        /// Requires at least five knobs, as in the other models.
        /// </summary>
        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                List<iDPMKnobModel> var = parent.Knob;

                var[0].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/PersX").InnerText;
                var[1].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/PersY").InnerText;
                var[2].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/PersRatio").InnerText;

                // The loop covers knobs 0 and 1, and the lines after it give knob 2 the same
                // settings, so all three end with step 0.1 and the full double range.
                for (int i = 0; i < 2; i++)
                {
                    var[i].Interval = 0.1;
                    var[i].ValueMax = Double.MaxValue;
                    var[i].ValueMin = Double.MinValue;
                }
                var[2].Interval = 0.1;
                var[2].ValueMax = Double.MaxValue;
                var[2].ValueMin = Double.MinValue;

                // Same layout as rotate: knobs 1 and 2 visible, 3 and 4 collapsed.
                var[1].IsVisible = Visibility.Visible;
                var[2].IsVisible = Visibility.Visible;
                var[3].IsVisible = Visibility.Collapsed;
                var[4].IsVisible = Visibility.Collapsed;

                UpdateKnobProperty();
            }
        }

        /// <summary>
        /// Follows the rotate model's pattern. Unlike skew, it never nulls the Props of knobs 3 and
        /// 4, and when disabled it keeps the earlier bindings while turning keypads 0 to 2 off.
        /// </summary>
        public override void UpdateKnobProperty()
        {
            if ((parent.MasterKey != null) && IsChecked && IsEnabled)
            {
                parent.KnobControls[0].KeypadShowIsEnable = true;
                parent.KnobControls[1].KeypadShowIsEnable = true;
                parent.KnobControls[2].KeypadShowIsEnable = true;

                List<iDPMKnobModel> var = parent.Knob;
                var[0].Prop = parent.MasterKey.State[Dic[PersType.X]];
                var[1].Prop = parent.MasterKey.State[Dic[PersType.Y]];
                var[2].Prop = parent.MasterKey.State[Dic[PersType.Ratio]];
            }

            else if ((parent.MasterKey != null) && IsChecked)
            {
                parent.KnobControls[0].KeypadShowIsEnable = false;
                parent.KnobControls[1].KeypadShowIsEnable = false;
                parent.KnobControls[2].KeypadShowIsEnable = false;
            }
        }
    }
}
