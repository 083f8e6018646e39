/*
 * Holds the view-model pieces of a film-look page: knob models bound to device properties, two
 * knob groups held by the parent view model, and three parameter groups (threshold, strobe and
 * curve). Each group's Update reads the parent's MasterKey state into its text values and then
 * calls UpdateKnobProperty. UpdateKnobProperty does nothing unless that group is checked; when
 * checked, it points the shared knobs at the matching device properties. UpdateKnobDisplay sets
 * the knob titles and ranges and chooses which knob group is visible. The parent's
 * StrobeInterKnobs and CurveKnobs are shared state, so whichever checked group ran last decides
 * what each knob index means. Path-control check models clear themselves whenever the parent's
 * IsPanelEnabled changes.
 */
using System;
using System.Collections.Generic;
using UIShared.ViewModel;
using MMS_Master.Pages.Shared;
using Devices;
using SharedEnums;
using System.ComponentModel;
using System.Windows;
using MMS_Master.Localization;
using MMS_Master.Properties;

namespace MMS_Master.Pages.iDPM.FilmLook
{
    /// <summary>
    /// Pairs one device property with its current value for a knob; the parent view model is kept
    /// for subclasses and is not used here.
    /// </summary>
    public class iDPMKnobBaseModel : UIShared.ViewModel.ModelBase
    {
        protected iDPMFilmLook_ViewModel parent;
        /// <summary>
        /// Raises a change on every set, even when the same property object is assigned again, so
        /// bindings re-read the knob's target.
        /// </summary>
        public Devices.IProperty Prop
        {
            get { return prop; }
            set
            {
                prop = value;
                OnPropertyChanged("Prop");
            }
        }
        protected Object knobValue;
        public Object Value
        {
            get { return knobValue; }
            set
            {
                // Comparison on object is by reference, so a freshly boxed number equal to the old
                // one still counts as a change and raises Value.
                if (knobValue != value)
                {
                    knobValue = value;
                    OnPropertyChanged("Value");
                }
            }
        }
        protected Devices.IProperty prop;
        #region Initializing
        public iDPMKnobBaseModel(iDPMFilmLook_ViewModel parent)
        {
            this.parent = parent;
        }
        #endregion
    }

    /// <summary>
    /// Adds a title, an upper limit and a step size to a knob; the threshold and strobe groups
    /// rewrite all three each time they take over the knob.
    /// </summary>
    public class iDPMStrobeInterModel : iDPMKnobBaseModel
    {
        private String title;
        private double valueMax;
        private double interval;

        public String Title
        {
            get { return title; }
            set
            {
                if (title != value)
                {
                    title = value;
                    OnPropertyChanged("Title");
                }
            }
        }

        public double ValueMax
        {
            get { return valueMax; }
            set
            {
                if (valueMax != value)
                {
                    valueMax = value;
                    OnPropertyChanged("ValueMax");
                }
            }
        }

        public double Interval
        {
            get { return interval; }
            set
            {
                if (interval != value)
                {
                    interval = value;
                    OnPropertyChanged("Interval");
                }
            }
        }

        #region Init
        public iDPMStrobeInterModel(iDPMFilmLook_ViewModel parent)
            : base(parent)
        {
            this.parent = parent;
        }
        #endregion
    }

    /// <summary>
    /// Three-knob group for the curve parameters; it starts collapsed, so it stays hidden until the
    /// curve group shows it.
    /// </summary>
    public class iDPMCurveKnobModel : UIShared.ViewModel.ModelBase
    {
        protected iDPMFilmLook_ViewModel parent;

        private Visibility isVisible = Visibility.Collapsed;
        public Visibility IsVisible
        {
            get { return isVisible; }
            set
            {
                if (isVisible != value)
                {
                    isVisible = value;
                    OnPropertyChanged("IsVisible");
                }
            }
        }

        public List<iDPMKnobBaseModel> KnobList
        {
            get;
            private set;
        }

        #region Initializing
        public iDPMCurveKnobModel(iDPMFilmLook_ViewModel parent)
        {
            this.parent = parent;

            // Exactly three entries, because the curve group addresses indices 0, 1 and 2 as
            // tension, continuity and bias without checking the count.
            KnobList = new List<iDPMKnobBaseModel>() 
            {
                new iDPMKnobBaseModel(parent),
                new iDPMKnobBaseModel(parent),
                new iDPMKnobBaseModel(parent)
            };
        }
        #endregion
    }

    /// <summary>
    /// Two-knob group shared by the threshold and strobe groups; what indices 0 and 1 mean depends
    /// on which group last ran UpdateKnobDisplay and UpdateKnobProperty.
    /// </summary>
    public class iDPMStrobeInterKnobModel : UIShared.ViewModel.ModelBase
    {
        protected iDPMFilmLook_ViewModel parent;
        private Visibility isVisible;
        public Visibility IsVisible
        {
            get { return isVisible; }
            set
            {
                if (isVisible != value)
                {
                    isVisible = value;
                    OnPropertyChanged("IsVisible");
                }
            }
        }

        public List<iDPMStrobeInterModel> KnobList
        {
            get;
            private set;
        }

        #region Initializing
        public iDPMStrobeInterKnobModel(iDPMFilmLook_ViewModel parent)
        {
            this.parent = parent;
            // Exactly two entries; both the threshold and strobe groups write KnobList[0] and
            // KnobList[1] directly.
            KnobList = new List<iDPMStrobeInterModel>() 
            {
                new iDPMStrobeInterModel(parent),
                new iDPMStrobeInterModel(parent),
            };
        }
        #endregion
    }

/// <summary>
/// Threshold group: shows device thresholds, which are stored as percents, as fractions between 0
/// and 1.
/// </summary>
public class iDPMFilmThreadHoldParamModel : FilmParamGroupBaseModel
    {
        #region Initializing
        public iDPMFilmThreadHoldParamModel(iDPMFilmLook_ViewModel parent)
        {
            this.parent = parent;
            // Hooks OnParentPropertyChanged to every PropertyChanged event the parent raises.
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }
        #endregion

        #region FilmParamGroupBaseModel Interface Members

        public override void Update()
        {
            if (IsUpdateValid)
            {
                // When HideFor2DPM is Visible, the separate video and key thresholds are read;
                // otherwise only the single Threshold goes into Value2, and Value1 keeps whatever
                // it held before.
                if (parent.HideFor2DPM == Visibility.Visible)
                {
                    Value1 = GetValueFloatFromProperty(parent.MasterKey.State[E_PID.VideoThreshold]);
                    Value2 = GetValueFloatFromProperty(parent.MasterKey.State[E_PID.KeyThreshold]);
                }
                else
                    Value2 = GetValueFloatFromProperty(parent.MasterKey.State[E_PID.Threshold]);

                // Retargets the knobs so they show the values just read; this has no effect unless
                // the group is checked.
                UpdateKnobProperty();
            }
        }

        public override MMS_Master.Pages.Shared.iDPMFrFeature Type
        {
            get { return MMS_Master.Pages.Shared.iDPMFrFeature.FilmThreadHold; }
        }

        /// <summary>
        /// Runs only for the checked group, because it overwrites the titles and ranges of the two
        /// shared knobs that the strobe group also uses.
        /// </summary>
        public override void UpdateKnobDisplay()
        {
            if (!IsChecked)
                return;

            parent.StrobeInterKnobs.KnobList[0].Title = Resources.VIDEO_THRESHOLD;
            // With HideFor2DPM Hidden, the second knob gets the combined video/key threshold
            // title; any other visibility gives it the key threshold title.
            if (parent.HideFor2DPM == Visibility.Hidden)
                parent.StrobeInterKnobs.KnobList[1].Title = Resources.VIDEO_KEY_THRESHOLD;
            else
                parent.StrobeInterKnobs.KnobList[1].Title = Resources.KEY_THRESHOLD;

            // Both knobs run from 0 to 1 in steps of 0.1, which matches the fraction that
            // GetFloatValue makes from a percent.
            foreach (iDPMStrobeInterModel model in parent.StrobeInterKnobs.KnobList)
            {
                model.Interval = 0.1;
                model.ValueMax = 1;
            }

            parent.StrobeInterKnobs.IsVisible = Visibility.Visible;
            parent.CurveKnobs.IsVisible = Visibility.Collapsed;
        }

        public override void UpdateKnobProperty()
        {
            if (!IsChecked || !IsUpdateValid)
                return;

            // Enables the knobs without condition, unlike the strobe and curve groups, which tie
            // this to a check box.
            parent.IsKnobEnabled = true;
            // When Hidden, only knob 1 is bound (to Threshold), and knob 0 keeps its previous
            // binding; otherwise knob 0 takes VideoThreshold and knob 1 takes KeyThreshold.
            if (parent.HideFor2DPM == Visibility.Hidden)
            {
                parent.StrobeInterKnobs.KnobList[1].Prop = parent.MasterKey.State[E_PID.Threshold];
                parent.StrobeInterKnobs.KnobList[1].Value = GetFloatValue(parent.MasterKey.State[E_PID.Threshold].Property);
            }
            else
            {
                parent.StrobeInterKnobs.KnobList[0].Prop = parent.MasterKey.State[E_PID.VideoThreshold];
                parent.StrobeInterKnobs.KnobList[0].Value = GetFloatValue(parent.MasterKey.State[E_PID.VideoThreshold].Property);

                parent.StrobeInterKnobs.KnobList[1].Prop = parent.MasterKey.State[E_PID.KeyThreshold];
                parent.StrobeInterKnobs.KnobList[1].Value = GetFloatValue(parent.MasterKey.State[E_PID.KeyThreshold].Property);
            }
            
        }

        public override void Reset()
        {
            Value1 = string.Empty;
            Value2 = string.Empty;
        }

        #endregion

        /// <summary>
        /// Returns null when the property has no value or its value is not a Percent; a Percent of
        /// 50 becomes Float 0.5 and is returned as Float.ToString.
        /// </summary>
        private String GetValueFloatFromProperty(IProperty prop)
        {
            String value = null;
            if (prop.Property != null)
            {
                if (prop.Property is CplClient.Percent)
                {
                    CplClient.Percent per = (CplClient.Percent)prop.Property;
                    CplClient.Float convert = new CplClient.Float((double)per / 100.0);
                    value = convert.ToString();
                }
            }
            return value;
        }

        private CplClient.Float GetFloatValue(object value)
        {
            // Starts from a Float of zero, so any value that is not a Percent, including null,
            // still gives the knob a Float of 0.
            CplClient.Float convert = (CplClient.Float)0.0f;

            if (value is CplClient.Percent)
            {
                CplClient.Percent per = (CplClient.Percent)value;
                convert = new CplClient.Float((double)per / 100.0);
            }

            return convert;
        }
    }

    /// <summary>
    /// Check state for one path-control option, keyed by its feature type in the parent's
    /// PathControlDic.
    /// </summary>
    public class iDPMPathControlModel : UIShared.ViewModel.ModelBase
    {
        public MMS_Master.Pages.Shared.iDPMFrFeature Type { get; private set; }
        private iDPMFilmLook_ViewModel parent;
        private bool isChecked;

        public bool IsChecked
        {
            get { return isChecked; }
            set 
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }
        #region Initializing
        public iDPMPathControlModel(MMS_Master.Pages.Shared.iDPMFrFeature type, iDPMFilmLook_ViewModel parent)
        {
            Type = type;
            this.parent = parent;
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
                       
        }
        #endregion

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any change of the parent's IsPanelEnabled clears the check, whichever way it
            // changed; the curve group's Update can set it again from the device.
            if (e.PropertyName.Equals("IsPanelEnabled"))
            {
                IsChecked = false;
            }
        }
    }

    /// <summary>
    /// Strobe group: percent of cycle frozen and cycle time, shown in the shared two-knob group.
    /// </summary>
    public class iDPMStrobeParamModel : FilmParamGroupBaseModel
    {
        #region Initializing
        public iDPMStrobeParamModel(iDPMFilmLook_ViewModel parent)
        {
            this.parent = parent;
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }
        #endregion

        #region FilmParamGroupBaseModel Interface Members

        public override void Update()
        {
            if (IsUpdateValid)
            {
                Value1 = GetValueFromProperty(parent.MasterKey.State[E_PID.PercentOfCycleFrozen]);
                // Cycle time text is built from the raw count and the current video frame rate; it
                // is empty when either value is missing.
                Value2 = GetCycleTimeFProperty(parent.MasterKey.State[E_PID.CycleTime]);

                UpdateKnobProperty();
            }
        }

        public override MMS_Master.Pages.Shared.iDPMFrFeature Type
        {
            get { return MMS_Master.Pages.Shared.iDPMFrFeature.FilmStrobeOn; }
        }

        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                parent.StrobeInterKnobs.KnobList[0].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/FilmLook/PercentofCycleFrozen").InnerText;
                parent.StrobeInterKnobs.KnobList[1].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/FilmLook/CycleTime").InnerText;

                // The percent knob runs from 0 to 100 in steps of 5, and the cycle-time knob goes
                // up to 16000 in steps of 1.
                parent.StrobeInterKnobs.KnobList[0].ValueMax = 100;
                parent.StrobeInterKnobs.KnobList[1].ValueMax = 16000;
                parent.StrobeInterKnobs.KnobList[0].Interval = 5;
                parent.StrobeInterKnobs.KnobList[1].Interval = 1;

                parent.StrobeInterKnobs.IsVisible = Visibility.Visible;
                parent.CurveKnobs.IsVisible = Visibility.Collapsed;
            }
        }

        public override void Reset()
        {
            Value1 = string.Empty;
            Value2 = string.Empty;
        }

        public override void UpdateKnobProperty()
        {
            if (IsChecked && IsUpdateValid)
            {
                // Knobs are editable only while the FilmStrobeOn entry in FilmChkBoxDic is
                // checked.
                parent.IsKnobEnabled = parent.FilmChkBoxDic[iDPMFrFeature.FilmStrobeOn].IsChecked;

                parent.StrobeInterKnobs.KnobList[0].Prop = parent.MasterKey.State[E_PID.PercentOfCycleFrozen];
                parent.StrobeInterKnobs.KnobList[1].Prop = parent.MasterKey.State[E_PID.CycleTime];

                // The percent value goes to the knob unchanged, while cycle time is wrapped in a
                // CycleSecFrame by GetCycleValue.
                parent.StrobeInterKnobs.KnobList[0].Value = parent.MasterKey.State[E_PID.PercentOfCycleFrozen].Property;
                parent.StrobeInterKnobs.KnobList[1].Value = GetCycleValue(parent.MasterKey.State[E_PID.CycleTime]);
            }
        }
        #endregion

        /// <summary>
        /// The frame video mode is only tested for presence; the rate itself comes from
        /// PageHelper.GetVideoFrameRate. Convert.ToInt32 throws if the value cannot be converted to
        /// an integer.
        /// </summary>
        private String GetCycleTimeFProperty(IProperty prop)
        {
            if (prop.Property != null)
            {
                var vidMode = SystemResources.Frame.SystemConfig.FrameVideoMode;

                if (vidMode.Property != null)
                {
                    Int32 intValue = Convert.ToInt32(prop.Property);
                    CplClient.CycleSecFrame cycleSecFrame = new CplClient.CycleSecFrame(intValue, PageHelper.GetVideoFrameRate());
                    return cycleSecFrame.ToString();
                }
            }
            return String.Empty;
        }

        
        /// <summary>
        /// Does the same conversion as GetCycleTimeFProperty but returns the object for the knob;
        /// when either value is missing it falls back to a zero count with a frame-rate value cast
        /// from a fixed number.
        /// </summary>
        private CplClient.CycleSecFrame GetCycleValue(IProperty prop)
        {
            if (prop.Property != null)
            {
                var vidMode = SystemResources.Frame.SystemConfig.FrameVideoMode;

                if (vidMode.Property != null)
                {
                    Int32 intValue = Convert.ToInt32(prop.Property);
                    return new CplClient.CycleSecFrame(intValue, PageHelper.GetVideoFrameRate());
                }
            }

            return new CplClient.CycleSecFrame(0, (SharedEnums.eVideoFrameRate)999);
        }
    }

    /// <summary>
    /// Curve group: tension, continuity and bias of the film blur path, plus the path type and the
    /// hold flag.
    /// </summary>
    public class iDPMFilmCurveParamModel : FilmParamGroupBaseModel
    {
        private String value3;
        public String Value3
        {
            get { return value3; }
            set
            {
                if (value3 != value)
                {
                    value3 = value;
                    OnPropertyChanged("Value3");
                }
            }
        }

        #region FilmParamGroupBaseModel Interface Members

        public override MMS_Master.Pages.Shared.iDPMFrFeature Type
        {
            get { return MMS_Master.Pages.Shared.iDPMFrFeature.Curve; }
        }
        #endregion

        #region Initializing
        public iDPMFilmCurveParamModel(iDPMFilmLook_ViewModel parent)
        {
            this.parent = parent;
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }
        #endregion

        #region iDPMFilmCurveParamModel Interface Members

        public override void Update()
        {
            if (IsUpdateValid)
            {
                // Looks up the FilmBlurPath path control through the parent's helper; if it is
                // null, the text values and checks keep their old contents, but the knobs are
                // still refreshed below.
                PathControl pathControl = parent.MasterKey.GetPathControlByEnum(parent.iDPMHelper, iDPMFrFeature.FilmBlurPath);
                if (pathControl != null)
                {
                    Value1 = GetValueFromProperty(pathControl.Tension);
                    Value2 = GetValueFromProperty(pathControl.Continuity);
                    Value3 = GetValueFromProperty(pathControl.Bias);

                    // The hold check follows the device only when the device has a value.
                    if (pathControl.Hold.Property != null)
                        parent.PathControlDic[iDPMFrFeature.PathHold].IsChecked = Convert.ToBoolean(pathControl.Hold.Property);
                    if (pathControl.Type.Property != null)
                    {
                        // Mirrors the device path type onto three mutually exclusive checks; for
                        // example, CURVE ticks Curve and clears Linear and SLinear. An unknown
                        // type leaves all three unchanged.
                        switch (Convert.ToInt16(pathControl.Type.Property))
                        {
                            case (Int16)PathCtrlType.LINEAR:
                                parent.PathControlDic[iDPMFrFeature.Linear].IsChecked = true;
                                parent.PathControlDic[iDPMFrFeature.SLinear].IsChecked = false;
                                parent.PathControlDic[iDPMFrFeature.Curve].IsChecked = false;
                                break;
                            case (Int16)PathCtrlType.S_LINEAR:
                                parent.PathControlDic[iDPMFrFeature.SLinear].IsChecked = true;
                                parent.PathControlDic[iDPMFrFeature.Linear].IsChecked = false;
                                parent.PathControlDic[iDPMFrFeature.Curve].IsChecked = false;
                                break;
                            case (Int16)PathCtrlType.CURVE:
                                parent.PathControlDic[iDPMFrFeature.Curve].IsChecked = true;
                                parent.PathControlDic[iDPMFrFeature.SLinear].IsChecked = false;
                                parent.PathControlDic[iDPMFrFeature.Linear].IsChecked = false;
                                break;
                            default:
                                break;
                        }
                    }
                }
                UpdateKnobProperty();
            }
        }

        /// <summary>
        /// Swaps visibility only, hiding the two-knob group and showing the three curve knobs;
        /// titles and ranges are not set for curve knobs.
        /// </summary>
        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                parent.StrobeInterKnobs.IsVisible = Visibility.Collapsed;
                parent.CurveKnobs.IsVisible = Visibility.Visible;
            }
        }

        public override void Reset()
        {
            Value1 = string.Empty;
            Value2 = string.Empty;
            Value3 = string.Empty;
        }

        public override void UpdateKnobProperty()
        {
            if (IsChecked && IsUpdateValid)
            {
                // Knobs are editable only while the Curve path type is checked, which Update sets
                // from the device.
                parent.IsKnobEnabled = parent.PathControlDic[iDPMFrFeature.Curve].IsChecked;

                PathControl pathControl = parent.MasterKey.GetPathControlByEnum(parent.iDPMHelper, iDPMFrFeature.FilmBlurPath);
                if (pathControl != null)
                {
                    // Fixed mapping: index 0 is tension, 1 is continuity and 2 is bias.
                    parent.CurveKnobs.KnobList[0].Prop = pathControl.Tension;
                    parent.CurveKnobs.KnobList[1].Prop = pathControl.Continuity;
                    parent.CurveKnobs.KnobList[2].Prop = pathControl.Bias;

                    parent.CurveKnobs.KnobList[0].Value = pathControl.Tension.Property;
                    parent.CurveKnobs.KnobList[1].Value = pathControl.Continuity.Property;
                    parent.CurveKnobs.KnobList[2].Value = pathControl.Bias.Property;
                }
            }
        }
        #endregion
    }
}
