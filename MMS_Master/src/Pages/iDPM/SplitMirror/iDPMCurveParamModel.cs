/*
 * Implements the curve entry of the split-mirror path parameters, whose three values are tension,
 * continuity and bias. Update reads the master key's split-mirror path control, copies the three
 * values, syncs the hold checkbox and the Linear/SLinear/Curve radio set from the path type, and
 * then rebinds the knobs. UpdateKnobDisplay sets up the first three knobs of the parent's
 * five-knob panel and hides the last two, but only while this parameter is checked.
 * UpdateKnobProperty then hands those three knobs the path control's live property objects.
 */
using System;
using System.Windows;

namespace MMS_Master.Pages.iDPM.SplitMirror
{
    public class iDPMCurveParamModel : iDPMParameterBaseModel
    {
        #region iDPMParameterBaseModel Impmentation

        /// <summary>
        /// Fixed type tag that identifies this parameter as the curve variant.
        /// </summary>
        public override ParamType Type
        {
            get
            {
                return ParamType.Curve;
            }
        }

        public iDPMCurveParamModel(iDPMSplitMirror_ViewModel parent)
        {
            this.parent = parent;
            // Subscribes to the parent view model, so the parent must be fully constructed before
            // this model is created.
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        public override void Update()
        {
            // Nothing is read unless the base class reports that an update is allowed.
            if (IsUpdateValid)
            {
                var pathControl = this.parent.MasterKey.GetPathControlByEnum(parent.iDPMHelper, Shared.iDPMFrFeature.SplitMirrorPath);
                if (pathControl != null)
                {
                    // Value1..Value3 always map to tension, continuity and bias, in the same order
                    // as knobs 0..2.
                    this.Value1 = this.GetValueFromProperty(pathControl.Tension);
                    this.Value2 = this.GetValueFromProperty(pathControl.Continuity);
                    this.Value3 = this.GetValueFromProperty(pathControl.Bias);

                    // A null Hold property leaves the hold checkbox as it was.
                    if (pathControl.Hold.Property != null)
                    {
                        this.parent.PathControlDic[Shared.iDPMFrFeature.PathHold].IsChecked = Convert.ToBoolean(pathControl.Hold.Property); 
                    }

                    if (pathControl.Type.Property != null)
                    {
                        // The path type is stored as an object and converted to a short; 1, 2 and
                        // 3 select Linear, SLinear and Curve.
                        short pathTypeInt = Convert.ToInt16(pathControl.Type.Property);
                        switch (pathTypeInt)
                        {
                            case 1:
                                this.parent.PathControlDic[Shared.iDPMFrFeature.Linear].IsChecked = true;
                                this.parent.PathControlDic[Shared.iDPMFrFeature.SLinear].IsChecked = false;
                                this.parent.PathControlDic[Shared.iDPMFrFeature.Curve].IsChecked = false;
                                // For Linear, the knob panel stays enabled only if it already was
                                // and this curve parameter is not checked; if the curve is
                                // checked, the knobs are disabled.
                                parent.KnobControl.IsEnabled = !this.IsChecked && parent.KnobControl.IsEnabled;
                                break;

                            case 2:
                                this.parent.PathControlDic[Shared.iDPMFrFeature.SLinear].IsChecked = true;
                                this.parent.PathControlDic[Shared.iDPMFrFeature.Linear].IsChecked = false;
                                this.parent.PathControlDic[Shared.iDPMFrFeature.Curve].IsChecked = false;
                                // Same rule as Linear: a checked curve parameter disables the knob
                                // panel under an SLinear path.
                                parent.KnobControl.IsEnabled = !this.IsChecked && parent.KnobControl.IsEnabled;
                                break;

                            case 3:
                                this.parent.PathControlDic[Shared.iDPMFrFeature.Curve].IsChecked = true;
                                this.parent.PathControlDic[Shared.iDPMFrFeature.SLinear].IsChecked = false;
                                this.parent.PathControlDic[Shared.iDPMFrFeature.Linear].IsChecked = false;
                                // For Curve the rule is reversed: a checked curve parameter
                                // enables the knobs, for example IsChecked true with the panel
                                // disabled gives true, and otherwise the panel keeps its state.
                                parent.KnobControl.IsEnabled = this.IsChecked || parent.KnobControl.IsEnabled;
                                break;

                            // Any other type value leaves all three checkboxes and the panel state
                            // untouched.
                            default:
                                break;
                        }
                    }

                    // Runs only when a path control was found, and rebinds the knobs to the values
                    // just read.
                    this.UpdateKnobProperty();
                }
            }
        }

        public override void UpdateKnobDisplay()
        {
            if (this.IsChecked)
            {
                // Relies on the panel holding at least five knobs, as iDPMKnobPanelModel creates.
                var knobs = parent.KnobControl.Knobs;

                // Get names of the knobs
                knobs[0].Title = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Tension").InnerText;
                knobs[1].Title = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Continuity").InnerText;
                knobs[2].Title = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Bias").InnerText;

                // Set the knobs ValueRange
                for (int i = 0; i < 3; ++i)
                {
                    // All three knobs share a step of 1 within -9.99 to 9.99.
                    knobs[i].Interval = 1;
                    knobs[i].ValueMax = 9.99;
                    knobs[i].ValueMin = -9.99;
                }

                // Hide unused knobs
                knobs[3].IsVisible = Visibility.Collapsed;
                // Knobs 3 and 4 are collapsed because this parameter has only three values.
                knobs[4].IsVisible = Visibility.Collapsed;
            }

            // Called even when unchecked; UpdateKnobProperty then does nothing.
            this.UpdateKnobProperty();
        }

        /// <summary>
        /// Update the properties of Knobs
        /// </summary>
        public override void UpdateKnobProperty()
        {
            // Both conditions are needed, so an unchecked curve parameter never takes over the
            // shared knobs.
            if (this.IsChecked && this.IsUpdateValid)
            {
                // Get MasterKeyPropetyGP.PathControl
                var pathControl = parent.MasterKey.GetPathControlByEnum(parent.iDPMHelper, Shared.iDPMFrFeature.SplitMirrorPath);
                if (pathControl != null)
                {
                    var knobs = parent.KnobControl.Knobs;
                    // The knobs receive the property objects themselves, not the copied
                    // Value1..Value3, in the order tension, continuity, bias.
                    knobs[0].Prop = pathControl.Tension;
                    knobs[1].Prop = pathControl.Continuity;
                    knobs[2].Prop = pathControl.Bias;
                }
            }
        }
        #endregion iDPMParameterBaseModel Impmentation
    }
}
