/*
 * Keeps a film-look panel in step with a blur path's curve settings (tension, continuity and
 * bias), the path type and the hold flag, and routes path writes to a keyer's blur path. The flow
 * is that Update reads the path from the parent's master key, copies its values and syncs the
 * path-type toggles in the parent's PathControlDic, then UpdateKnobProperty binds the first three
 * knobs to the same path properties. UpdateKnobDisplay lays out the knob panel when this group is
 * checked. The other models are observable holders for one knob, the knob panel, a tab and a
 * path-type toggle, all sharing the parent view model. The knob panel always builds five knobs,
 * which the curve model indexes 0 to 4.
 */
using System;
using System.Collections.Generic;
using UIShared.ViewModel;
using MMS_Master.Pages.Shared;
using Devices;
using SharedEnums;
using MMS_Master.Pages.eDPM.Common;
using System.Windows;
using MMS_Master.Localization;

namespace MMS_Master.Pages.eDPM.EDPM.FilmLook
{
    public class eDPMCurveParamModel : eDPMParamGroupBaseModel
    {
        public override E_ParamType Type
        {
            get { return E_ParamType.Curve; }
        }
        
        public eDPMCurveParamModel(eDPMFilmLook_ViewModel parent)
        {
            this.parent = parent;
            this.parent.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnParentPropertyChanged);
        }
        
        public override void Update()
        {
            if (IsUpdateValid)
            {
                // The path is looked up again on each call rather than kept, so it follows the
                // master key's current state. When it is null, Value1 to Value3 and the toggles
                // keep their old values.
                PathControl path = parent.MasterKey.GetPathControlByEnum(parent.eDPMHelper, iDPMFrFeature.FilmBlurPath);
                if (path != null)
                {
                    Value1 = GetValueFromProperty(path.Tension);
                    Value2 = GetValueFromProperty(path.Continuity);
                    Value3 = GetValueFromProperty(path.Bias);
                    // A null Hold property leaves the hold checkbox as it was rather than forcing
                    // it off.
                    if (path.Hold.Property != null) 
                        parent.PathControlDic[iDPMFrFeature.PathHold].IsChecked = Convert.ToBoolean(path.Hold.Property);
                    if (path.Type.Property != null)
                    {
                        // The stored type is converted to a number and matched against the
                        // path-type enum values. Any other number falls to default and leaves all
                        // three toggles unchanged.
                        switch (Convert.ToInt16(path.Type.Property))
                        {
                            case (int)eDPM_PathType.Linear:
                                parent.PathControlDic[iDPMFrFeature.Linear].IsChecked = true;
                                parent.PathControlDic[iDPMFrFeature.SLinear].IsChecked = false;
                                parent.PathControlDic[iDPMFrFeature.Curve].IsChecked = false;
                                // For a linear path the panel stays enabled only if this group is
                                // unchecked and the panel was already enabled. With IsChecked true
                                // the result is false whatever the previous state, so the knobs
                                // lock.
                                parent.KnobPanel.IsEnabled = !IsChecked && parent.KnobPanel.IsEnabled;
                                break;
                            case (int)eDPM_PathType.SLinear:
                                parent.PathControlDic[iDPMFrFeature.SLinear].IsChecked = true;
                                parent.PathControlDic[iDPMFrFeature.Linear].IsChecked = false;
                                parent.PathControlDic[iDPMFrFeature.Curve].IsChecked = false;
                                parent.KnobPanel.IsEnabled = !IsChecked && parent.KnobPanel.IsEnabled;
                                break;
                            case (int)eDPM_PathType.Curve:
                                parent.PathControlDic[iDPMFrFeature.Curve].IsChecked = true;
                                parent.PathControlDic[iDPMFrFeature.SLinear].IsChecked = false;
                                parent.PathControlDic[iDPMFrFeature.Linear].IsChecked = false;
                                // For a curve path, a checked group enables the panel. An
                                // unchecked group keeps the panel's previous state.
                                parent.KnobPanel.IsEnabled = IsChecked || parent.KnobPanel.IsEnabled;
                                break;
                            default:
                                break;
                        }
                    }
                }
                // This runs even when the path was null, because UpdateKnobProperty does its own
                // lookup and null check.
                UpdateKnobProperty();
            }
        }

        public override void UpdateKnobDisplay()
        {
            // Titles, ranges and visibility are only changed while this group is checked.
            // Otherwise the call below also does nothing, since it checks IsChecked itself.
            if (IsChecked)
            {
                var knobs = parent.KnobPanel.Knobs;

                knobs[0].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Tension").InnerText;
                knobs[1].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Continuity").InnerText;
                knobs[2].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Bias").InnerText;

                // All three curve knobs share the same range, -9.99 to 9.99, with an interval of
                // 1.
                for (int i = 0; i < 3; i++)
                {
                    knobs[i].Interval = 1;
                    knobs[i].ValueMax = 9.99;
                    knobs[i].ValueMin = -9.99;
                }

                knobs[0].Visibility = Visibility.Visible;
                knobs[1].Visibility = Visibility.Visible;
                knobs[2].Visibility = Visibility.Visible;
                // Knobs 3 and 4 are hidden for curve editing. This indexing needs the panel's
                // Knobs list to hold at least five entries.
                knobs[3].Visibility = Visibility.Collapsed;
                knobs[4].Visibility = Visibility.Collapsed;
            }

            UpdateKnobProperty();
        }

        public override void UpdateKnobProperty()
        {
            // Both the group's checked state and IsUpdateValid must hold before the knobs are
            // rebound.
            if (IsChecked && IsUpdateValid)
            {
                PathControl path = parent.MasterKey.GetPathControlByEnum(parent.eDPMHelper, iDPMFrFeature.FilmBlurPath);
                if (path != null)
                {
                    var knobs = parent.KnobPanel.Knobs;

                    // Prop is set first and always raises a change, even for the same reference,
                    // so bound knobs are refreshed on every call.
                    knobs[0].Prop = path.Tension;
                    knobs[1].Prop = path.Continuity;
                    knobs[2].Prop = path.Bias;

                    // KnobValue receives the raw property object. Its setter compares by
                    // reference, so a newly boxed value raises a change even when the number is
                    // the same.
                    knobs[0].KnobValue = path.Tension.Property;
                    knobs[1].KnobValue = path.Continuity.Property;
                    knobs[2].KnobValue = path.Bias.Property;
                }

            }
        }
    }

    public class eDPMKnobBaseModel : ModelBase
    {
        private eDPMFilmLook_ViewModel parent;
        private IProperty prop;
        private string title;
        private bool isEnabled;
        private double valueMax;
        private double valueMin;
        private double interval;
        /// <summary>
        /// Knobs start collapsed and stay hidden until a parameter group makes them visible.
        /// </summary>
        private System.Windows.Visibility visibility = Visibility.Collapsed;
        private object knobValue;

        public string Title
        {
            get { return title; }
            set { if (title != value) { title = value; OnPropertyChanged("Title"); } }
        }
        public double ValueMax
        {
            get { return valueMax; }
            set { if (valueMax != value) { valueMax = value; OnPropertyChanged("ValueMax"); } }
        }
        public double ValueMin
        {
            get { return valueMin; }
            set { if (valueMin != value) { valueMin = value; OnPropertyChanged("ValueMin"); } }
        }
        public double Interval
        {
            get { return interval; }
            set { if (interval != value) { interval = value; OnPropertyChanged("Interval"); } }
        }
        public IProperty Prop
        {
            get { return prop; }
            // Unlike the other setters, there is no equality check, so assigning the same property
            // still notifies listeners.
            set { prop = value; OnPropertyChanged("Prop"); }
        }
        public bool IsEnabled
        {
            get { return isEnabled; }
            set { if (isEnabled != value) { isEnabled = value; OnPropertyChanged("IsEnabled"); } }
        }
        public Visibility Visibility
        {
            get { return visibility; }
            set { if (visibility != value) { visibility = value; OnPropertyChanged("Visibility"); } }
        }
        public object KnobValue
        {
            get { return knobValue; }
            // The != on object is a reference comparison. For example, two separately boxed 1.0
            // values count as different.
            set { if (knobValue != value) { knobValue = value; OnPropertyChanged("KnobValue"); } }
        }

        public eDPMKnobBaseModel(eDPMFilmLook_ViewModel parent)
        {
            this.parent = parent;
        }
    }

    public class eDPMKnobPanelModel : ModelBase
    {
        private bool isEnabled;
        private Visibility visibility;
        private eDPMFilmLook_ViewModel parent;

        public bool IsEnabled
        {
            get { return isEnabled; }
            set { if (isEnabled != value) { isEnabled = value; OnPropertyChanged("IsEnabled"); } }
        }
        public Visibility Visibility
        {
            get { return visibility; }
            set { if (visibility != value) { visibility = value; OnPropertyChanged("Visibility"); } }
        }

        /// <summary>
        /// The setter is private, so the list itself is fixed after construction, though its knobs
        /// are mutable.
        /// </summary>
        public List<eDPMKnobBaseModel> Knobs
        {
            get;
            private set;
        }        

        public eDPMKnobPanelModel(eDPMFilmLook_ViewModel parent)
        {
            this.parent = parent;
            // Exactly five knobs are created, all sharing the parent.
            Knobs = new List<eDPMKnobBaseModel>()
            {
                new eDPMKnobBaseModel(parent),
                new eDPMKnobBaseModel(parent),
                new eDPMKnobBaseModel(parent),
                new eDPMKnobBaseModel(parent),
                new eDPMKnobBaseModel(parent)
            };

            this.parent.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A change to the parent's MasterParam re-enables the panel. Nothing in this class
            // disables it again.
            if (e.PropertyName.Equals("MasterParam"))
            {
                IsEnabled = true;
            }
        }
    }

    public class eDPMPathTabModel : ModelBase
    {
        private string name;
        private bool isEnabled;
        private eDPMFilmLook_ViewModel parent;

        public bool IsEnabled
        {
            get { return isEnabled; }
            set { if (isEnabled != value) { isEnabled = value; OnPropertyChanged("IsEnabled"); } }
        }
        public string Name
        {
            get { return name; }
            set { if (name != value) { name = value; OnPropertyChanged("Name"); } }
        }

        public eDPMPathTabModel(string name, eDPMFilmLook_ViewModel parent)
        {
            this.parent = parent;
            // Name is set through its property, so PropertyChanged fires during construction,
            // before any view has subscribed.
            this.Name = name;
        }
    }

    public class eDPMPathControlModel : ModelBase
    {
        private eDPMFilmLook_ViewModel parent;
        private bool isChecked;

        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        /// <summary>
        /// Type identifies which path feature this toggle stands for and is fixed at construction.
        /// </summary>
        public iDPMFrFeature Type
        {
            get;
            private set;
        }

        public eDPMPathControlModel(iDPMFrFeature type, eDPMFilmLook_ViewModel parent)
        {
            this.Type = type;
            this.parent = parent;
        }
    }

    public class eDPMFilmLookSetter : eDPMPropertySetter
    {
        private eDPMFilmLook_ViewModel parent;
        /// <summary>
        /// Maps each inter-key channel kind, video or key, to its velocity parameter ID. Only these
        /// two entries exist.
        /// </summary>
        public Dictionary<E_InterKey, E_PID> Dic = new Dictionary<E_InterKey, E_PID>
        {
            {E_InterKey.Video, E_PID.eDPMIntCh_RefEffectPath_Ctrl_Velocity},
            {E_InterKey.Key, E_PID.eDPMKeyCh_RefEffectPath_Ctrl_Velocity},
        };
        
        public eDPMFilmLookSetter(eDPMFilmLook_ViewModel parent)
        {
            this.parent = parent;
        }

        public override PathControl GetChannelPathControl(eDPMChannel key, iDPMFrFeature type)
        {
            // The type argument is ignored, and the keyer's blur path controls are returned for
            // every feature. The cast throws InvalidCastException if the channel is not a
            // KeyerBase.
            return ((KeyerBase)key).DPM.BlurPath.Path.PathControls;
        }
        public override void SetChannelPathControl(eDPMChannel key, E_PID pid, object value, Type dataType)
        {
            // Writes always target the blur path controls before the base SetPathControl applies
            // the value for the given parameter ID and data type.
            PathControl pc = GetChannelPathControl(key, iDPMFrFeature.FilmBlurPath);

            SetPathControl(dataType, pid, value, pc);
        }
    }
}
