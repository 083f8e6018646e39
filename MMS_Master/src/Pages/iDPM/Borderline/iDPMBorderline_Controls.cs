/*
 * View models for the borderline page of a keyer: shadow and glow panels, their parameter models,
 * and a shared bank of five knobs. Each parameter model keeps its parent page view model and
 * listens to its PropertyChanged event. A MasterKey change re-reads display values from
 * MasterKey.State by E_PID. A MasterParam change marks a model checked when its ParamType matches;
 * the checked model then retitles, re-ranges and shows or hides the shared knobs and binds their
 * Prop and Value to state entries. The panels own these models plus toggle models, refresh them on
 * MasterKey, and set the knob panel's IsEnabled from the crop or glow type, which raises
 * ParamGroupChanged when it flips.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Devices;
using CplClient;
using SharedEnums;
using UIShared.ViewModel;
using MMS_Master.Pages.Shared;

namespace MMS_Master.Pages.iDPM.Borderline
{
    /// <summary>
    /// Color parameter ViewModel of shadow
    /// </summary>
    public class iDPMShadowColorParamModel : iDPMParameterColorBaseModel
    {
        /// <summary>
        /// Gets the parameter type
        /// </summary>
        public override ParamType Type
        {
            // Compared with the parent's MasterParam in OnParentPropertyChanged to decide whether
            // this model owns the shared knobs.
            get { return ParamType.ShadowColor; }
        }

        /// <summary>
        /// Initializes a new instance of the iDPMShadowColorParamModel class
        /// </summary>
        /// <param name="parent">parent ViewModel</param>
        public iDPMShadowColorParamModel(iDPMBorderline_ViewModel parent)
        {
            // Parent must be non-null here, because the next line subscribes to its event; from
            // then on the parent's event holds a reference to this model.
            this.parent = parent;

            // connect parent's event
            this.parent.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        /// <summary>
        /// Update current view model
        /// </summary>
        public override void Update()
        {
            // Nothing happens unless the base class reports IsUpdateValid, so the displayed values
            // and knob bindings are left as they were.
            if (IsUpdateValid)
            {
                float hsvhead = 0;
                float hsvtail = 0;
                float hsvalpha = 0;

                // Each helper returns the text shown for its row and hands back a float through
                // its out parameter. GetColor then combines the three floats into the swatch
                // color, so all three reads must come before Color is set.
                Value1 = GetHSLDegreeValueFromProperty(this.parent.MasterKey.State[E_PID.ShadowColorHue], out hsvhead);
                Value2 = GetHSLValueFromProperty(this.parent.MasterKey.State[E_PID.ShadowColorSat], out hsvtail);
                Value3 = GetHSLValueFromProperty(this.parent.MasterKey.State[E_PID.ShadowColorLit], out hsvalpha);
                Color = GetColor(hsvhead, hsvtail, hsvalpha);

                // Rebinds the knobs only if this model is also the checked one; otherwise the
                // shared knobs stay with whichever parameter owns them.
                UpdateKnobProperty();
            }
        }

        /// <summary>
        /// Update knob display
        /// </summary>
        public override void UpdateKnobDisplay()
        {
            // Every parameter model receives the same MasterParam notification, so only the model
            // whose Type matched reconfigures the shared knobs here.
            if (IsChecked)
            {
                parent.PathControlType = MMS_Master.Pages.Shared.iDPMFrFeature.ShadowPath;

                // Indexes 0 to 4 assume the knob panel holds at least five knobs; a shorter list
                // throws ArgumentOutOfRangeException. Titles come from the localization XML, and a
                // missing node makes SelectSingleNode return null, so the InnerText access throws.
                List<iDPMKnobBaseModel> knobs = this.parent.KnobPanel.Knobs;
                knobs[0].Title = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Borderline/ShadowHue").InnerText;
                knobs[1].Title = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Borderline/ShadowSaturation").InnerText;
                knobs[2].Title = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Borderline/ShadowBrightness").InnerText;

                // Hue gets its own range of 0 to 359.5 in steps of 10 and the restart flag. The
                // loop then gives knobs 1 to 3 a range of 0 to 100 in steps of 5, including knob
                // 3, which is collapsed below.
                knobs[0].Interval = 10;
                knobs[0].ValueMax = 359.5;
                knobs[0].ValueMin = 0;
                for (int i = 1; i < 4; i++)
                {
                    knobs[i].Interval = 5;
                    knobs[i].ValueMax = 100;
                    knobs[i].ValueMin = 0;
                }
                // Set to true here and reset to false by the crop and glow models, because all
                // parameters share knob 0.
                knobs[0].IsValueRestart = true;
                knobs[0].IsVisible = Visibility.Visible;
                knobs[1].IsVisible = Visibility.Visible;

                knobs[2].IsVisible = Visibility.Visible;
                // Only three knobs are used, for hue, saturation and brightness. Knobs 3 and 4 are
                // hidden, and UpdateKnobProperty clears their Prop.
                knobs[3].IsVisible = Visibility.Collapsed;
                knobs[4].IsVisible = Visibility.Collapsed;
                parent.KnobControls[2].KeypadShowIsEnable = true;
            }

            // Called outside the IsChecked block, but UpdateKnobProperty checks IsChecked itself,
            // so an unchecked model binds nothing.
            UpdateKnobProperty();
        }

        /// <summary>
        /// Update knob property
        /// </summary>
        private void UpdateKnobProperty()
        {
            // Binding needs both conditions: IsChecked, so that only the owning model writes to
            // the shared knobs, and IsUpdateValid, so that State is read only when the base class
            // allows updates.
            if (IsChecked && IsUpdateValid)
            {
                List<iDPMKnobBaseModel> knobs = this.parent.KnobPanel.Knobs;
                knobs[0].Prop = this.parent.MasterKey.State[E_PID.ShadowColorHue];
                knobs[1].Prop = this.parent.MasterKey.State[E_PID.ShadowColorSat];
                knobs[2].Prop = this.parent.MasterKey.State[E_PID.ShadowColorLit];
                // Clearing Prop on the unused knobs detaches them from whatever entries the
                // previous owner bound.
                knobs[3].Prop = null;
                knobs[4].Prop = null;

                // Each knob gets the raw Property object of its state entry, not the formatted
                // text held in Value1 to Value3.
                knobs[0].Value = this.parent.MasterKey.State[E_PID.ShadowColorHue].Property;
                knobs[1].Value = this.parent.MasterKey.State[E_PID.ShadowColorSat].Property;
                knobs[2].Value = this.parent.MasterKey.State[E_PID.ShadowColorLit].Property;
            }
        }

        /// <summary>
        /// Handles for the parent properites change
        /// </summary>
        /// <param name="sender">Object that fires event</param>
        /// <param name="e">Event arguments</param>
        protected void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Equals is called on PropertyName, so a null PropertyName throws here. Other property
            // names are ignored.
            if (e.PropertyName.Equals("MasterKey"))
            {
                Update();
            }
            else if (e.PropertyName.Equals("MasterParam"))
            {
                // IsChecked is recomputed on every MasterParam change, so a model that lost
                // ownership becomes unchecked before UpdateKnobDisplay runs, and then leaves the
                // knobs alone.
                IsChecked = (parent.MasterParam == this.Type);
                UpdateKnobDisplay();
            }
        }
    }

    /// <summary>
    /// Shadow Crop Softness parameter ViewModel
    /// </summary>
    public class iDPMCropSoftnessParamModel : iDPMParameterBaseModel
    {
        /// <summary>
        /// Value 4
        /// </summary>
        private string value4;

        /// <summary>
        /// Gets or sets value 4
        /// </summary>
        public string Value4
        {
            get { return value4; }
            set
            {
                // String inequality compares content, so PropertyChanged fires only when the text
                // actually differs. The same holds for the other Value4 properties in this file.
                if (value4 != value)
                {
                    value4 = value;
                    OnPropertyChanged("Value4");
                }
            }
        }

        /// <summary>
        /// Gets the parameter type
        /// </summary>
        public override ParamType Type
        {
            get { return ParamType.CropSoftness; }
        }

        /// <summary>
        /// Initializes a new instance of the iDPMCropSoftnessParamModel class
        /// </summary>
        /// <param name="parent">parent viewmodel</param>
        public iDPMCropSoftnessParamModel(iDPMBorderline_ViewModel parent)
        {
            this.parent = parent;

            // connect parent's event
            this.parent.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        /// <summary>
        /// Update current view model
        /// </summary>
        public override void Update()
        {
            if (IsUpdateValid)
            {
                // Value1 to Value4 hold top, right, left and bottom in that order. The knob order
                // below is different: top, right, all, left, bottom.
                Value1 = GetValueFromProperty(this.parent.MasterKey.State[E_PID.ShadowSoftTop]);
                Value2 = GetValueFromProperty(this.parent.MasterKey.State[E_PID.ShadowSoftRight]);
                Value3 = GetValueFromProperty(this.parent.MasterKey.State[E_PID.ShadowSoftLeft]);
                Value4 = GetValueFromProperty(this.parent.MasterKey.State[E_PID.ShadowSoftBottom]);
                
                UpdateKnobProperty();
            }
        }

        /// <summary>
        /// Update knob display
        /// </summary>
        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                parent.PathControlType = MMS_Master.Pages.Shared.iDPMFrFeature.ShadowPath;

                List<iDPMKnobBaseModel> knobs = this.parent.KnobPanel.Knobs;
                knobs[0].Title = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Borderline/CropSoftTop").InnerText;
                knobs[1].Title = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Borderline/CropSoftRight").InnerText;
                knobs[2].Title = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Borderline/CropSoftAll").InnerText;
                knobs[3].Title = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Borderline/CropSoftLeft").InnerText;
                knobs[4].Title = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Borderline/CropSoftBot").InnerText;

                // All five knobs share a range of -0.5 to 100 in steps of 5.
                for (int i = 0; i < 5; i++)
                {
                    knobs[i].Interval = 5;
                    knobs[i].ValueMax = 100;
                    knobs[i].ValueMin = -0.5;
                }

                // Reset here because the color models set it to true on the same shared knob 0.
                knobs[0].IsValueRestart = false;

                // All five knobs are shown, including the middle one titled CropSoftAll; the color
                // models hide two.
                foreach (iDPMKnobBaseModel knob in parent.KnobPanel.Knobs)
                {
                    knob.IsVisible = Visibility.Visible;
                }

                // The keypad on knob control 2 is turned off for crop softness; the color and glow
                // models turn it on.
                parent.KnobControls[2].KeypadShowIsEnable = false;
            }

            UpdateKnobProperty();
        }

        /// <summary>
        /// Update knob property
        /// </summary>
        private void UpdateKnobProperty()
        {
            if (IsChecked && IsUpdateValid)
            {
                List<iDPMKnobBaseModel> knobs = this.parent.KnobPanel.Knobs;

                // Knob 2 is bound to the same ShadowSoftTop entry as knob 0. Its Value is not
                // assigned below, so it keeps whatever Value it held before.
                knobs[0].Prop = this.parent.MasterKey.State[E_PID.ShadowSoftTop];
                knobs[1].Prop = this.parent.MasterKey.State[E_PID.ShadowSoftRight];
                knobs[2].Prop = this.parent.MasterKey.State[E_PID.ShadowSoftTop];
                knobs[3].Prop = this.parent.MasterKey.State[E_PID.ShadowSoftLeft];
                knobs[4].Prop = this.parent.MasterKey.State[E_PID.ShadowSoftBottom];

                knobs[0].Value = this.parent.MasterKey.State[E_PID.ShadowSoftTop].Property;
                knobs[1].Value = this.parent.MasterKey.State[E_PID.ShadowSoftRight].Property;
                knobs[3].Value = this.parent.MasterKey.State[E_PID.ShadowSoftLeft].Property;
                knobs[4].Value = this.parent.MasterKey.State[E_PID.ShadowSoftBottom].Property;
            }
        }

        /// <summary>
        /// Handles for the parent properites change
        /// </summary>
        /// <param name="sender">Object that fires event</param>
        /// <param name="e">Event arguments</param>
        protected void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Same dispatch as in the other parameter models: MasterKey refreshes values, and
            // MasterParam decides ownership of the knobs.
            if (e.PropertyName.Equals("MasterKey"))
            {
                Update();
            }
            else if (e.PropertyName.Equals("MasterParam"))
            {
                IsChecked = (parent.MasterParam == this.Type);
                UpdateKnobDisplay();
            }
        }
    }

    /// <summary>
    /// Shadow Crop Edge parameter ViewModel
    /// </summary>
    public class iDPMCropEdgeParamModel : iDPMParameterBaseModel
    {
        /// <summary>
        /// Value 4
        /// </summary>
        private string value4;

        /// <summary>
        /// Gets or sets value 4
        /// </summary>
        public string Value4
        {
            get { return value4; }
            set
            {
                if (value4 != value)
                {
                    value4 = value;
                    OnPropertyChanged("Value4");
                }
            }
        }

        /// <summary>
        /// Gets the parameter type
        /// </summary>
        public override ParamType Type
        {
            get { return ParamType.CropEdge; }
        }

        /// <summary>
        /// Initializes a new instance of the iDPMCropEdgeParamModel class
        /// </summary>
        /// <param name="parent">parent viewmodel</param>
        public iDPMCropEdgeParamModel(iDPMBorderline_ViewModel parent)
        {
            this.parent = parent;

            // connect parent's event
            this.parent.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        /// <summary>
        /// Update current view model
        /// </summary>
        public override void Update()
        {
            if (IsUpdateValid)
            {
                // Top, right, left and bottom edge values fill Value1 to Value4 in that order, the
                // same layout as the softness model.
                Value1 = GetValueFromProperty(this.parent.MasterKey.State[E_PID.ShadowEdgeTop]);
                Value2 = GetValueFromProperty(this.parent.MasterKey.State[E_PID.ShadowEdgeRight]);
                Value3 = GetValueFromProperty(this.parent.MasterKey.State[E_PID.ShadowEdgeLeft]);
                Value4 = GetValueFromProperty(this.parent.MasterKey.State[E_PID.ShadowEdgeBottom]);

                UpdateKnobProperty();
            }
        }

        /// <summary>
        /// Update knob display
        /// </summary>
        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                // The crop models share ShadowPath with the shadow color model, so switching among
                // these three parameters leaves the path control on the shadow view.
                parent.PathControlType = MMS_Master.Pages.Shared.iDPMFrFeature.ShadowPath;

                List<iDPMKnobBaseModel> knobs = this.parent.KnobPanel.Knobs;
                knobs[0].Title = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Borderline/CropEdgeTop").InnerText;
                knobs[1].Title = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Borderline/CropEdgeRight").InnerText;
                knobs[2].Title = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Borderline/CropEdgeAll").InnerText;
                knobs[3].Title = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Borderline/CropEdgeLeft").InnerText;
                knobs[4].Title = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Borderline/CropEdgeBot").InnerText;

                // Top and bottom run from -18 to 18 in steps of 1. Right and left run from -32 to
                // 32 in steps of 2. The middle knob runs from -32 to 32 in steps of 1.
                knobs[0].Interval = 1;
                knobs[1].Interval = 2;
                knobs[2].Interval = 1;
                knobs[3].Interval = 2;
                knobs[4].Interval = 1;

                knobs[0].ValueMax = 18;
                knobs[1].ValueMax = 32;
                knobs[2].ValueMax = 32;
                knobs[3].ValueMax = 32;
                knobs[4].ValueMax = 18;

                knobs[0].ValueMin = -18;
                knobs[1].ValueMin = -32;
                knobs[2].ValueMin = -32;
                knobs[3].ValueMin = -32;
                knobs[4].ValueMin = -18;

                // Reset because a color model may have left the shared knob 0 with its restart
                // flag set.
                knobs[0].IsValueRestart = false;

                foreach (iDPMKnobBaseModel knob in parent.KnobPanel.Knobs)
                {
                    knob.IsVisible = Visibility.Visible;
                }

                // The keypad on knob control 2 is off for crop edge, as for crop softness.
                parent.KnobControls[2].KeypadShowIsEnable = false;
            }

            UpdateKnobProperty();
        }

        /// <summary>
        /// Update knob property
        /// </summary>
        private void UpdateKnobProperty()
        {
            if (IsChecked && IsUpdateValid)
            {
                List<iDPMKnobBaseModel> knobs = this.parent.KnobPanel.Knobs;

                // As in the softness model, knob 2 is bound to the top entry, and its Value is not
                // reassigned below.
                knobs[0].Prop = this.parent.MasterKey.State[E_PID.ShadowEdgeTop];
                knobs[1].Prop = this.parent.MasterKey.State[E_PID.ShadowEdgeRight];
                knobs[2].Prop = this.parent.MasterKey.State[E_PID.ShadowEdgeTop];
                knobs[3].Prop = this.parent.MasterKey.State[E_PID.ShadowEdgeLeft];
                knobs[4].Prop = this.parent.MasterKey.State[E_PID.ShadowEdgeBottom];

                knobs[0].Value = this.parent.MasterKey.State[E_PID.ShadowEdgeTop].Property;
                knobs[1].Value = this.parent.MasterKey.State[E_PID.ShadowEdgeRight].Property;
                knobs[3].Value = this.parent.MasterKey.State[E_PID.ShadowEdgeLeft].Property;
                knobs[4].Value = this.parent.MasterKey.State[E_PID.ShadowEdgeBottom].Property;
            }
        }

        /// <summary>
        /// Handles for the parent properites change
        /// </summary>
        /// <param name="sender">Object that fires event</param>
        /// <param name="e">Event arguments</param>
        protected void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Note that UpdateCropToggle, not this model, decides whether the knob panel is
            // enabled in crop edge mode.
            if (e.PropertyName.Equals("MasterKey"))
            {
                Update();
            }
            else if (e.PropertyName.Equals("MasterParam"))
            {
                IsChecked = (parent.MasterParam == this.Type);
                UpdateKnobDisplay();
            }
        }
    }

    /// <summary>
    /// Glow parameter ViewModel
    /// </summary>
    public class iDPMGlowParamModel : iDPMParameterBaseModel
    {
        /// <summary>
        /// Value 4
        /// </summary>
        private string value4;

        /// <summary>
        /// Gets or sets value 4
        /// </summary>
        public string Value4
        {
            get { return value4; }
            set
            {
                if (value4 != value)
                {
                    value4 = value;
                    OnPropertyChanged("Value4");
                }
            }
        }

        /// <summary>
        /// Gets the parameter type
        /// </summary>
        public override ParamType Type
        {
            get { return ParamType.Glow; }
        }

        /// <summary>
        /// Initializes a new instance of the iDPMGlowParamModel class
        /// </summary>
        /// <param name="parent">parent viewmodel</param>
        public iDPMGlowParamModel(iDPMBorderline_ViewModel parent)
        {
            this.parent = parent;

            // connect parent's event
            this.parent.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        /// <summary>
        /// Update current view model
        /// </summary>
        public override void Update()
        {
            if (IsUpdateValid)
            {
                // Aspect ratio is stored as a Float fraction and shown as a Percent string through
                // GetValueFromFloat. Width, opacity and softness go through the base
                // GetValueFromProperty.
                Value1 = GetValueFromProperty(this.parent.MasterKey.State[E_PID.GlowWidth]);
                Value2 = GetValueFromFloat(this.parent.MasterKey.State[E_PID.GlowAspectRatio]).ToString();
                Value3 = GetValueFromProperty(this.parent.MasterKey.State[E_PID.GlowOpacity]);
                Value4 = GetValueFromProperty(this.parent.MasterKey.State[E_PID.GlowSoftness]);

                UpdateKnobProperty();
            }
        }

        /// <summary>
        /// Update knob display
        /// </summary>
        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                // Switches the shared path control to the glow view; the shadow and crop models
                // select ShadowPath.
                parent.PathControlType = MMS_Master.Pages.Shared.iDPMFrFeature.GlowPath;

                List<iDPMKnobBaseModel> knobs = this.parent.KnobPanel.Knobs;
                // Knob 2 gets no title because it is collapsed below; glow uses knobs 0, 1, 3 and
                // 4, with the middle one hidden.
                knobs[0].Title = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Borderline/GlowWidth").InnerText;
                knobs[1].Title = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Borderline/GlowAspect").InnerText;
                knobs[3].Title = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Borderline/GlowOpacity").InnerText;
                knobs[4].Title = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Borderline/GlowSoftness").InnerText;

                knobs[0].Interval = 5;
                knobs[0].ValueMax = 100;
                knobs[0].ValueMin = 0;
                // Aspect is the only knob with a negative range, -100 to 100, matching the percent
                // scale that GetValueFromFloat produces. The other three run from 0 to 100 in
                // steps of 5.
                knobs[1].Interval = 5;
                knobs[1].ValueMax = 100;
                knobs[1].ValueMin = -100;
                knobs[3].Interval = 5;
                knobs[3].ValueMax = 100;
                knobs[3].ValueMin = 0;
                knobs[4].Interval = 5;
                knobs[4].ValueMax = 100;
                knobs[4].ValueMin = 0;

                knobs[0].IsValueRestart = false;

                knobs[0].IsVisible = Visibility.Visible;
                knobs[1].IsVisible = Visibility.Visible;
                knobs[2].IsVisible = Visibility.Collapsed;
                knobs[3].IsVisible = Visibility.Visible;
                knobs[4].IsVisible = Visibility.Visible;
                // The keypad on knob control 2 is enabled even though knob 2 itself is collapsed
                // for glow.
                parent.KnobControls[2].KeypadShowIsEnable = true;
            }

            UpdateKnobProperty();
        }

        /// <summary>
        /// Update knob property
        /// </summary>
        private void UpdateKnobProperty()
        {
            if (IsChecked && IsUpdateValid)
            {
                List<iDPMKnobBaseModel> knobs = this.parent.KnobPanel.Knobs;
                knobs[0].Prop = this.parent.MasterKey.State[E_PID.GlowWidth];
                knobs[1].Prop = this.parent.MasterKey.State[E_PID.GlowAspectRatio];
                knobs[3].Prop = this.parent.MasterKey.State[E_PID.GlowOpacity];
                knobs[4].Prop = this.parent.MasterKey.State[E_PID.GlowSoftness];
                // Clearing Prop on the hidden middle knob detaches it from whatever entry the
                // previous parameter bound there.
                knobs[2].Prop = null;

                knobs[0].Value = this.parent.MasterKey.State[E_PID.GlowWidth].Property;
                knobs[3].Value = this.parent.MasterKey.State[E_PID.GlowOpacity].Property;
                knobs[4].Value = this.parent.MasterKey.State[E_PID.GlowSoftness].Property;
                // Knob 1 gets the converted Percent rather than the raw Float, so its Value is on
                // the same -100 to 100 scale as its range; a stored fraction of -0.25 becomes
                // Percent -25.
                knobs[1].Value = GetValueFromFloat(this.parent.MasterKey.State[E_PID.GlowAspectRatio]);
            }
        }

        /// <summary>
        /// Handles for the parent properites change
        /// </summary>
        /// <param name="sender">Object that fires event</param>
        /// <param name="e">Event arguments</param>
        protected void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterKey"))
            {
                Update();
            }
            else if (e.PropertyName.Equals("MasterParam"))
            {
                IsChecked = (parent.MasterParam == this.Type);
                UpdateKnobDisplay();
            }
        }

        /// <summary>
        /// Get percent from Float
        /// </summary>
        /// <param name="prop">Figure Data</param>
        /// <returns>Converted Float</returns>
        private Percent GetValueFromFloat(IProperty prop)
        {
            // The cast to object forces a reference null check, which bypasses any == operator the
            // property's type may overload.
            if ((object)prop.Property != null)
            {
                if (prop.Property is Float)
                {
                    Float fraction = (Float)prop.Property;
                    // Scales the fraction to a percent, so a stored 0.4 gives 40.
                    return new Percent((double)fraction * 100);
                }
            }

            // A null or non-Float property yields a default Percent instead of throwing; a null
            // prop argument itself would still throw on prop.Property.
            return new Percent();
        }
    }

    /// <summary>
    /// Color parameter ViewModel of glow
    /// </summary>
    public class iDPMGlowColorParamModel : iDPMParameterColorBaseModel
    {
        /// <summary>
        /// Gets the parameter type
        /// </summary>
        public override ParamType Type
        {
            get { return ParamType.GlowColor; }
        }

        /// <summary>
        /// Initializes a new instance of the iDPMGlowColorParamModel class
        /// </summary>
        /// <param name="parent">parent ViewModel</param>
        public iDPMGlowColorParamModel(iDPMBorderline_ViewModel parent)
        {
            this.parent = parent;

            // connect parent's event
            this.parent.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        /// <summary>
        /// Update current view model
        /// </summary>
        public override void Update()
        {
            if (IsUpdateValid)
            {
                float hsvhead = 0;
                float hsvtail = 0;
                float hsvalpha = 0;

                // Same HSL pipeline as the shadow color model, reading the glow hue, saturation
                // and lightness entries instead.
                Value1 = GetHSLDegreeValueFromProperty(this.parent.MasterKey.State[E_PID.GlowColorHue], out hsvhead);
                Value2 = GetHSLValueFromProperty(this.parent.MasterKey.State[E_PID.GlowColorSat], out hsvtail);
                Value3 = GetHSLValueFromProperty(this.parent.MasterKey.State[E_PID.GlowColorLit], out hsvalpha);
                Color = GetColor(hsvhead, hsvtail, hsvalpha);

                UpdateKnobProperty();
            }
        }

        /// <summary>
        /// Update knob display
        /// </summary>
        public override void UpdateKnobDisplay()
        {
            // Unlike the shadow color model, this one sets PathControlType in UpdateKnobProperty
            // rather than here, so the glow path is selected only when IsUpdateValid also holds.
            if (IsChecked)
            {
                List<iDPMKnobBaseModel> knobs = this.parent.KnobPanel.Knobs;
                knobs[0].Title = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Borderline/GlowHue").InnerText;
                knobs[1].Title = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Borderline/GlowSaturation").InnerText;
                knobs[2].Title = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Borderline/GlowBrightness").InnerText;

                // Ranges match the shadow color model: hue from 0 to 359.5 in steps of 10 with the
                // restart flag, and the loop gives knobs 1 to 3 a range of 0 to 100 in steps of 5.
                knobs[0].Interval = 10;
                knobs[0].ValueMax = 359.5;
                knobs[0].ValueMin = 0;
                for (int i = 1; i < 4; i++)
                {
                    knobs[i].Interval = 5;
                    knobs[i].ValueMax = 100;
                    knobs[i].ValueMin = 0;
                }
                knobs[0].IsValueRestart = true;
                knobs[0].IsVisible = Visibility.Visible;
                knobs[1].IsVisible = Visibility.Visible;

                knobs[2].IsVisible = Visibility.Visible;
                knobs[3].IsVisible = Visibility.Collapsed;
                knobs[4].IsVisible = Visibility.Collapsed;
                parent.KnobControls[2].KeypadShowIsEnable = true;
            }

            UpdateKnobProperty();
        }

        /// <summary>
        /// Update knob property
        /// </summary>
        private void UpdateKnobProperty()
        {
            if (IsChecked && IsUpdateValid)
            {
                // Because this sits inside the IsChecked and IsUpdateValid check, a MasterKey
                // update that reaches this model also reasserts the glow path whenever it owns the
                // knobs.
                parent.PathControlType = MMS_Master.Pages.Shared.iDPMFrFeature.GlowPath;

                List<iDPMKnobBaseModel> knobs = this.parent.KnobPanel.Knobs;
                knobs[0].Prop = this.parent.MasterKey.State[E_PID.GlowColorHue];
                knobs[1].Prop = this.parent.MasterKey.State[E_PID.GlowColorSat];
                knobs[2].Prop = this.parent.MasterKey.State[E_PID.GlowColorLit];
                knobs[3].Prop = null;
                knobs[4].Prop = null;

                knobs[0].Value = this.parent.MasterKey.State[E_PID.GlowColorHue].Property;
                knobs[1].Value = this.parent.MasterKey.State[E_PID.GlowColorSat].Property;
                knobs[2].Value = this.parent.MasterKey.State[E_PID.GlowColorLit].Property;
            }
        }

        /// <summary>
        /// Handles for the parent properites change
        /// </summary>
        /// <param name="sender">Object that fires event</param>
        /// <param name="e">Event arguments</param>
        protected void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterKey"))
            {
                Update();
            }
            else if (e.PropertyName.Equals("MasterParam"))
            {
                IsChecked = (parent.MasterParam == this.Type);
                UpdateKnobDisplay();
            }
        }
    }

    /// <summary>
    /// Shadow Panel ViewModel
    /// </summary>
    public class iDPMShadowPanel : ModelBase
    {
        /// <summary>
        /// Private Variables
        /// </summary>
        private iDPMBorderline_ViewModel parent;
        /// <summary>
        /// Starts false; the setter below raises IsEnabled only on a real change.
        /// </summary>
        private bool isEnabled = false;

        /// <summary>
        /// Gets or sets if the panel is enabled
        /// </summary>
        public bool IsEnabled
        {
            get { return this.isEnabled; }
            set
            {
                if (this.isEnabled != value)
                {
                    this.isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        /// <summary>
        /// Gets the shadow checkbox ViewMoedl
        /// </summary>
        public iDPMShadowModel ShadowChkBox
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets crop toggle ViewModels
        /// </summary>
        public List<iDPMCropModel> CropBtns
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets parameter ViewModels
        /// </summary>
        public List<iDPMParameterBaseModel> Params
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes a new instance of the iDPMShadowPanel class
        /// </summary>
        /// <param name="parent">iDPMBorderline_ViewModel</param>
        public iDPMShadowPanel(iDPMBorderline_ViewModel parent)
        {
            // create view model
            this.parent = parent;
            // The parent is assigned first, because each child model subscribes to the parent's
            // PropertyChanged event in its own constructor.
            this.ShadowChkBox = new iDPMShadowModel(parent);

            // Order matters: UpdateCropToggle reads CropBtns[1] as the Separate toggle to decide
            // whether the knobs are enabled in crop edge mode.
            this.CropBtns = new List<iDPMCropModel>()
            {
                new iDPMCropModel(CropType.FollowImage, parent),
                new iDPMCropModel(CropType.Separate, parent),
            };

            // The crop softness and crop edge models also subscribe to MasterKey themselves, and
            // this panel subscribes afterward. With a standard multicast event, a MasterKey change
            // runs their Update once from their own handler and again through this panel's Update.
            this.Params = new List<iDPMParameterBaseModel>()
            {
                new iDPMShadowParamModel(parent),
                new iDPMShadowColorParamModel(parent),
                new iDPMCropSoftnessParamModel(parent),
                new iDPMCropEdgeParamModel(parent)
            };

            // connect event
            this.parent.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        /// <summary>
        /// Update current view model
        /// </summary>
        public void Update()
        {
            // A null MasterKey skips everything, leaving the checkbox, parameters and toggles with
            // their previous values.
            if (parent.MasterKey != null)
            {
                ShadowChkBox.Update();

                // update parameter's value
                foreach (iDPMParameterBaseModel param in Params)
                {
                    param.Update();
                }

                // Runs after the parameter updates, so the toggle state and the knob panel
                // enabling are computed from the same key.
                UpdateCropToggle();
            }
        }

        /// <summary>
        /// Update toggle
        /// </summary>
        public void UpdateCropToggle()
        {
            if (this.parent.MasterKey != null)
            {
                // ShadowCropAspectLink holds the current crop mode; a null value leaves the
                // toggles and knob panel untouched.
                object propValue = this.parent.MasterKey.State[E_PID.ShadowCropAspectLink].Property;
                if (propValue != null)
                {
                    // The value is converted through its string form, so either an enum name such
                    // as Separate or a numeric string parses. Anything that Enum.Parse cannot
                    // match throws ArgumentException.
                    CropType curType = (CropType)Enum.Parse(typeof(CropType), propValue.ToString());

                    // update Cross toggle
                    foreach (iDPMCropModel model in CropBtns)
                    {
                        // Gives radio-button behavior: when curType is FollowImage or Separate,
                        // exactly one of the two toggles ends up checked.
                        model.IsChecked = (model.Type == curType);
                    }

                    // update Shadow Panel if Crop Edge mode
                    if (parent.MasterParam == ParamType.CropEdge)
                    {
                        // In crop edge mode the knobs are usable only while Separate is checked,
                        // so FollowImage disables the knob panel. For other parameters this method
                        // leaves KnobPanel.IsEnabled alone.
                        this.parent.KnobPanel.IsEnabled = this.CropBtns[1].IsChecked;
                    }
                }
            }
        }

        /// <summary>
        /// Handles for the parent properites change
        /// </summary>
        /// <param name="sender">Object that fires event</param>
        /// <param name="e">Event arguments</param>
        private void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only MasterKey is handled here; a MasterParam change alone does not rerun
            // UpdateCropToggle.
            if (e.PropertyName.Equals("MasterKey"))
            {
                Update();
            }
        }
    }

    /// <summary>
    /// Glow Panel ViewModel
    /// </summary>
    public class iDPMGlowPanel : ModelBase
    {
        /// <summary>
        /// Private Variables
        /// </summary>
        private iDPMBorderline_ViewModel parent;
        /// <summary>
        /// Derived from the glow type in UpdateGlowButton: it is false whenever the Off button is
        /// checked.
        /// </summary>
        private bool isEnabled = false;

        /// <summary>
        /// Gets or sets if the panel is enabled
        /// </summary>
        public bool IsEnabled
        {
            get { return this.isEnabled; }
            set
            {
                if (this.isEnabled != value)
                {
                    this.isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        /// <summary>
        /// Gets Glow Type Radio buttons
        /// </summary>
        public List<iDPMGlowModel> GlowBtns
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets parameter ViewModels
        /// </summary>
        public List<iDPMParameterBaseModel> Params
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes a new instance of the iDPMGlowPanel class
        /// </summary>
        /// <param name="parent">iDPMBorderline_ViewModel</param>
        public iDPMGlowPanel(iDPMBorderline_ViewModel parent)
        {
            // create view model
            this.parent = parent;
            // GlowBtns[0] must remain the Off button, because UpdateGlowButton uses it to disable
            // the panel.
            this.GlowBtns = new List<iDPMGlowModel>()
            {
                new iDPMGlowModel(GlowType.Off, parent),
                new iDPMGlowModel(GlowType.Glow, parent),
                new iDPMGlowModel(GlowType.GlowOnly, parent),
                new iDPMGlowModel(GlowType.Outline, parent)
            };

            // Both models subscribe to the parent themselves, so, as in the shadow panel, a
            // MasterKey change can run their Update twice.
            Params = new List<iDPMParameterBaseModel>()
            {
                new iDPMGlowParamModel(parent),
                new iDPMGlowColorParamModel(parent)
            };

            // connect event
            this.parent.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        /// <summary>
        /// Update current view model
        /// </summary>
        public void Update()
        {
            if (parent.MasterKey != null)
            {
                // update parameter's value
                foreach (iDPMParameterBaseModel param in Params)
                {
                    param.Update();
                }
                // Runs after the parameters so the panel and knob enabling reflect the same key
                // the values were read from.
                UpdateGlowButton();
            }
        }

        /// <summary>
        /// Update Glow RadioButton
        /// </summary>
        public void UpdateGlowButton()
        {
            if (this.parent.MasterKey != null)
            {
                object propValue = parent.MasterKey.State[E_PID.GlowType].Property;
                if (propValue != null)
                {
                    // Same string-based parse as the crop toggle: an unmatched value throws
                    // ArgumentException, and a matched one checks exactly one of the four buttons.
                    GlowType curType = (GlowType)Enum.Parse(typeof(GlowType), propValue.ToString());
                    foreach (iDPMGlowModel model in GlowBtns)
                    {
                        model.IsChecked = (model.Type == curType);
                    }
                }

                // Runs even when the GlowType property is null, using whatever the Off button's
                // IsChecked already was. For example, with GlowType Outline in state the Off
                // button is unchecked, so IsEnabled becomes true.
                this.IsEnabled =!GlowBtns[0].IsChecked;
                // The knob panel follows the glow panel only while a glow parameter owns the
                // knobs; with a shadow parameter selected, this method leaves its enabled state
                // alone.
                if (parent.MasterParam == ParamType.Glow ||
                    parent.MasterParam == ParamType.GlowColor)
                {
                    parent.KnobPanel.IsEnabled = this.IsEnabled;
                }
            }
        }

        /// <summary>
        /// Handles for the parent properites change
        /// </summary>
        /// <param name="sender">Object that fires event</param>
        /// <param name="e">Event arguments</param>
        private void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only MasterKey is handled, so switching MasterParam to a glow parameter does not by
            // itself reapply the Off state to the knob panel.
            if (e.PropertyName.Equals("MasterKey"))
            {
                Update();
            }
        }
    }

    #region KnobPanel_ViewModel

    /// <summary>
    /// KnobControl ViewModel
    /// </summary>
    public class iDPMKnobBaseModel : ModelBase
    {
        /// <summary>
        /// Private variable
        /// </summary>
        private iDPMBorderline_ViewModel parent;
        private IProperty prop;
        /// <summary>
        /// Starts Collapsed, so a knob is hidden until a parameter model makes it visible.
        /// </summary>
        private Visibility isVisible = Visibility.Collapsed;
        private string title;
        /// <summary>
        /// Holds whatever the owning parameter model assigns: a raw state Property or, for glow
        /// aspect, a Percent.
        /// </summary>
        private object ovalue;
        private double valueMax;
        private double valueMin;
        private double interval;
        private bool isValueRestart;
    
        /// <summary>
        /// Gets or sets title
        /// </summary>
        public string Title
        {
            get { return this.title; }
            set
            {
                if (this.title != value)
                {
                    this.title = value;
                    OnPropertyChanged("Title");
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum value
        /// </summary>
        public double ValueMax
        {
            get { return this.valueMax; }
            set
            {
                if (this.valueMax != value)
                {
                    this.valueMax = value;
                    OnPropertyChanged("ValueMax");
                }
            }
        }

        /// <summary>
        /// Gets or sets the minimum value
        /// </summary>
        public double ValueMin
        {
            get { return this.valueMin; }
            set
            {
                if (this.valueMin != value)
                {
                    this.valueMin = value;
                    OnPropertyChanged("ValueMin");
                }
            }
        }

        /// <summary>
        /// Gets or sets the interval
        /// </summary>
        public double Interval
        {
            get { return this.interval; }
            set
            {
                if (this.interval != value)
                {
                    this.interval = value;
                    OnPropertyChanged("Interval");
                }
            }
        }

        /// <summary>
        /// Gets or sets the property
        /// </summary>
        public IProperty Prop
        {
            get { return this.prop; }
            set
            {
                // Unlike the other setters, Prop raises PropertyChanged on every assignment, so
                // rebinding a knob to the same state entry still notifies listeners.
                this.prop = value;
                OnPropertyChanged("Prop");
            }
        }

        /// <summary>
        /// Get the property value
        /// </summary>
        public object Value
        {
            get { return this.ovalue; }
            set
            {
                // Object inequality compares references, so a new boxed value, or a new Percent
                // from GetValueFromFloat, raises PropertyChanged even when its content matches the
                // old one.
                if (this.ovalue != value)
                {
                    this.ovalue = value;
                    OnPropertyChanged("Value");
                }
            }
        }

        /// <summary>
        /// Get the visibility
        /// </summary>
        public Visibility IsVisible
        {
            get { return this.isVisible; }
            set
            {
                if (this.isVisible != value)
                {
                    this.isVisible = value;
                    OnPropertyChanged("IsVisible");
                }
            }
        }

        /// <summary>
        /// Get the is value restart
        /// </summary>
        public bool IsValueRestart
        {
            get { return this.isValueRestart; }
            set
            {
                // The parameter models set this flag only on knob 0; the other knobs keep their
                // default of false.
                if (this.isValueRestart != value)
                {
                    this.isValueRestart = value;
                    OnPropertyChanged("IsValueRestart");
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the iDPMKnobBaseModel class
        /// </summary>
        /// <param name="parent">parent view model</param>
        public iDPMKnobBaseModel(iDPMBorderline_ViewModel parent)
        {
            // The knob holds no state entry yet; Prop and Value stay null until a parameter model
            // binds them.
            this.parent = parent;
        }
    }

    /// <summary>
    /// KnobPanel ViewModel
    /// </summary>
    public class iDPMKnobPanelModel : ModelBase
    {
        /// <summary>
        /// Private variable
        /// </summary>
        private bool isEnabled = false;
        /// <summary>
        /// No initializer, so this starts at the default Visibility value, Visible.
        /// </summary>
        private Visibility isVisible;
        private iDPMBorderline_ViewModel parent;

        /// <summary>
        /// Gets or sets if the panel is enabled
        /// </summary>
        public bool IsEnabled
        {
            get { return this.isEnabled; }
            set
            {
                if (this.isEnabled != value)
                {
                    this.isEnabled = value;
                    OnPropertyChanged("IsEnabled");

                    // ParamGroupChanged fires only on a real change and only when there is a
                    // subscriber, passing the new flag and the kPOU_Basic constant.
                    if (ParamGroupChanged != null)
                    {
                        ParamGroupChanged(this.isEnabled, MMS_Master.Models.KnobControls.CJoyableKnobModel.kPOU_Basic);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets if the panel is visible
        /// </summary>
        public Visibility IsVisible
        {
            get { return this.isVisible; }
            set
            {
                if (this.isVisible != value)
                {
                    this.isVisible = value;
                    OnPropertyChanged("IsVisible");
                }
            }
        }

        /// <summary>
        /// Knobs
        /// </summary>
        public List<iDPMKnobBaseModel> Knobs
        {
            get;
            private set;
        }

        /// <summary>
        /// Occurs when the enabled state of the parameter group changes
        /// </summary>
        public event ParamGroupChangedHandler ParamGroupChanged;

        /// <summary>
        /// event handler for ParamGroupChanged
        /// </summary>
        /// <param name="joyable">joyable flag</param>
        /// <param name="pouType">POU type</param>
        public delegate void ParamGroupChangedHandler(bool joyable, int pouType);

        /// <summary>
        /// Initializes a new instance of the iDPMKnobPanelModel class
        /// </summary>
        /// <param name="parent">iDPMBorderline_ViewModel</param>
        public iDPMKnobPanelModel(iDPMBorderline_ViewModel parent)
        {
            this.parent = parent;
            // Exactly five knobs, which the parameter models address as indexes 0 to 4.
            this.Knobs = new List<iDPMKnobBaseModel>()
            {
                new iDPMKnobBaseModel(parent),
                new iDPMKnobBaseModel(parent),
                new iDPMKnobBaseModel(parent),
                new iDPMKnobBaseModel(parent),
                new iDPMKnobBaseModel(parent)
            };

            // The parent must be non-null; this panel stays subscribed for as long as the parent's
            // event holds it.
            this.parent.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        /// <summary>
        /// Handles for the parent properites change
        /// </summary>
        /// <param name="sender">Object that fires event</param>
        /// <param name="e">Event arguments</param>
        private void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // enable the panel every time the master parameter changes
            if (e.PropertyName.Equals("MasterParam"))
            {
                // Each parameter switch re-enables the knobs. The panel handlers shown here react
                // only to MasterKey, so the crop and glow limits are reapplied on the next
                // MasterKey change or direct call to UpdateCropToggle or UpdateGlowButton.
                IsEnabled = true;
            }
        }
    }
    #endregion
}
