/*
 * Holds the small view models behind the corner-pinning page: selectable parameter groups that
 * drive the page's five knobs, plus knob, feature, tab, crop-choice and path-button state. Each
 * group and crop choice subscribes to its parent view model's PropertyChanged. When the parent's
 * MasterParam changes, each group rechecks whether it is the selected one; the selected group sets
 * knob titles, ranges and visibility, then binds each knob's Prop to a device property. Corner
 * values come from the master key's CornerPin device state, crop values from the key's own State,
 * and curve values from its corner-pinning PathControl. Nothing is read while the parent has no
 * MasterKey.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Devices;
using Devices.CplParameters;
using MMS_Master.Localization;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using SharedEnums;
using UIShared.ViewModel;

namespace MMS_Master.Pages.iDPM.CornerPinning
{
    /// <summary>
    /// One selectable parameter group of the corner-pinning page (a corner, all corners, the
    /// edges, view-through, crop edge, crop softness or the path curve). The group that is the
    /// parent's MasterParam is checked and drives the knobs.
    /// </summary>
    public abstract class ParamGroupBaseModel : ModelBase
    {
        /// <summary>
        /// Set by each subclass constructor, which also subscribes to the parent's PropertyChanged;
        /// the base class never assigns it.
        /// </summary>
        protected iDPMCornerPinning_ViewModel parent;
        private bool isChecked;

        /// <summary>
        /// Set once by the subclass constructor.
        /// </summary>
        public CornerCropParam Type { get; protected set; }

        /// <summary>
        /// The kind of group the knob handlers route by: corners and edges are CornerPinning,
        /// crop groups are CropEdge.
        /// </summary>
        public abstract iDPMFrFeature PathControlType { get; }

        public abstract void Update();
        public virtual void UpdateKnobDisplay() { }
        public virtual void UpdateKnobProperty() { }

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

        /// <summary>
        /// Every Update and knob binding checks this first, since all reads go through
        /// parent.MasterKey.
        /// </summary>
        protected bool IsUpdateValid
        {
            get { return (parent.MasterKey != null); }
        }

        /// <summary>
        /// A missing property or value gives null.
        /// </summary>
        public string GetValueFromProperty(IProperty prop)
        {
            string val = null;
            if (prop != null && prop.Property != null)
            {
                val = prop.Property.ToString();
            }
            return val;
        }

        /// <summary>
        /// IsChecked follows parent.MasterParam (by reference) before the knobs are set up, since
        /// only the checked group configures them.
        /// </summary>
        protected void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every group receives this event, so a MasterParam change checks the new group and
            // unchecks the old one in the same pass. UpdateKnobDisplay returns at once in
            // unchecked groups, so only the new group touches the knobs.
            if (e.PropertyName.Equals("MasterParam"))
            {
                IsChecked = (parent.MasterParam == this);
                UpdateKnobDisplay();
            }
        }
    }

    //---------------------------------------------------------------------------------------------

    /// <summary>
    /// One corner's X and Y on the corner-pin device. The TopLeft instance also holds the PID
    /// lists the page uses to move all four corners at once: PostList PIDs move by +delta and
    /// EveList PIDs by -delta, which spreads the corners outward for a positive delta.
    /// </summary>
    public class iDPMCornerParamModel : ParamGroupBaseModel
    {
        /// <summary>
        /// For each corner, index 0 is the X PID and index 1 the Y PID. Update and
        /// UpdateKnobProperty rely on that order to put X in Value1 and knob 1, and Y in Value2 and
        /// knob 2. A Type other than the four corners throws on lookup.
        /// </summary>
        private static readonly Dictionary<CornerCropParam, E_PID[]> CornerPIDs = new Dictionary<CornerCropParam, E_PID[]>
        {
            { CornerCropParam.TopLeft, new[] { E_PID.PID_CORNER_PIN_TL_X, E_PID.PID_CORNER_PIN_TL_Y } },
            { CornerCropParam.TopRight, new[] { E_PID.PID_CORNER_PIN_TR_X, E_PID.PID_CORNER_PIN_TR_Y } },
            { CornerCropParam.BottomLeft, new[] { E_PID.PID_CORNER_PIN_BL_X, E_PID.PID_CORNER_PIN_BL_Y } },
            { CornerCropParam.BottomRight, new[] { E_PID.PID_CORNER_PIN_BR_X, E_PID.PID_CORNER_PIN_BR_Y } }
        };

        private string value1, value2;

        public string Title { get; private set; }
        public string Value1
        {
            get { return value1; }
            set { if (value1 != value) { value1 = value; OnPropertyChanged("Value1"); } }
        }
        public string Value2
        {
            get { return value2; }
            set { if (value2 != value) { value2 = value; OnPropertyChanged("Value2"); } }
        }

        public override iDPMFrFeature PathControlType
        {
            get { return iDPMFrFeature.CornerPinning; }
        }

        /// <summary>
        /// Each enumeration yields the PIDs afresh. With a delta of 3, TR_X and BR_X rise by 3
        /// while TL_X and BL_X fall by 3, widening the quad by 6. TL_Y and TR_Y rise and BL_Y and
        /// BR_Y fall, so its height also grows by 6.
        /// </summary>
        public IEnumerable<E_PID> PostList
        {
            get
            {
                yield return E_PID.PID_CORNER_PIN_TR_X;
                yield return E_PID.PID_CORNER_PIN_BR_X;
                yield return E_PID.PID_CORNER_PIN_TL_Y;
                yield return E_PID.PID_CORNER_PIN_TR_Y;
            }
        }

        public IEnumerable<E_PID> EveList
        {
            get
            {
                yield return E_PID.PID_CORNER_PIN_TL_X;
                yield return E_PID.PID_CORNER_PIN_BL_X;
                yield return E_PID.PID_CORNER_PIN_BL_Y;
                yield return E_PID.PID_CORNER_PIN_BR_Y;
            }
        }

        /// <summary>
        /// The name becomes Title and the prefix of the knob titles.
        /// </summary>
        public iDPMCornerParamModel(CornerCropParam corner, string name, iDPMCornerPinning_ViewModel parent)
        {
            this.parent = parent;
            Title = name;
            Type = corner;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        /// <summary>
        /// Casts CornerPin to DeviceBase to reach its State. Callers must first check that
        /// MasterKey and CornerPin are non-null, as Update and UpdateKnobProperty do.
        /// </summary>
        private DeviceState CornerState
        {
            get { return ((DeviceBase)parent.MasterKey.CornerPin).State; }
        }

        public override void Update()
        {
            // Without a key or corner-pin device, Value1 and Value2 keep their last strings
            // instead of being cleared.
            if (IsUpdateValid && parent.MasterKey.CornerPin != null)
            {
                // Example: for Type TopRight, Value1 reads PID_CORNER_PIN_TR_X and Value2 reads
                // PID_CORNER_PIN_TR_Y. A missing property gives null.
                Value1 = GetValueFromProperty(CornerState[CornerPIDs[Type][0]]);
                Value2 = GetValueFromProperty(CornerState[CornerPIDs[Type][1]]);
                UpdateKnobProperty();
            }
        }

        /// <summary>
        /// Example: a group titled TL sets knob 1 to "TL X" and knob 2 to "TL Y". The range and
        /// step go to all five knobs, including those hidden below.
        /// </summary>
        public override void UpdateKnobDisplay()
        {
            if (!IsChecked) return;

            var knobs = parent.Knob;
            knobs[1].Title = string.Format("{0} X", Title);
            knobs[2].Title = string.Format("{0} Y", Title);
            foreach (var knob in knobs)
            {
                knob.Interval = 1;
                knob.ValueMax = 999999;
                knob.ValueMin = -999999;
            }
            knobs[0].IsVisible = Visibility.Collapsed;
            knobs[1].IsVisible = Visibility.Visible;
            knobs[2].IsVisible = Visibility.Visible;
            knobs[3].IsVisible = Visibility.Collapsed;
            knobs[4].IsVisible = Visibility.Collapsed;

            UpdateKnobProperty();
        }

        public override void UpdateKnobProperty()
        {
            // Knobs 0, 3 and 4 are set to null so they drop any binding left by the group checked
            // before.
            if (!IsChecked || !IsUpdateValid || parent.MasterKey.CornerPin == null) return;

            var knobs = parent.Knob;
            knobs[0].Prop = null;
            knobs[1].Prop = CornerState[CornerPIDs[Type][0]];
            knobs[2].Prop = CornerState[CornerPIDs[Type][1]];
            knobs[3].Prop = null;
            knobs[4].Prop = null;
        }
    }

    /// <summary>
    /// All four corners at once. It shows no values of its own; its knob moves the corners
    /// through the TopLeft group's PostList and EveList.
    /// </summary>
    public class iDPMAllParamModel : ParamGroupBaseModel
    {
        public string Title { get; private set; }

        public override iDPMFrFeature PathControlType
        {
            get { return iDPMFrFeature.CornerPinning; }
        }

        /// <summary>
        /// Type comes from the caller, while the other groups set their own.
        /// </summary>
        public iDPMAllParamModel(CornerCropParam type, iDPMCornerPinning_ViewModel parent)
        {
            this.parent = parent;
            Type = type;
            Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/CornerAllAdjust").InnerText;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        /// <summary>
        /// There are no values to read, so an update only rebinds knob 0.
        /// </summary>
        public override void Update()
        {
            UpdateKnobProperty();
        }

        public override void UpdateKnobDisplay()
        {
            if (!IsChecked) return;

            var knobs = parent.Knob;
            knobs[0].Title = Title;
            knobs[0].Interval = 1;
            knobs[0].ValueMax = 999999;
            knobs[0].ValueMin = -999999;
            knobs[0].IsVisible = Visibility.Visible;
            knobs[1].IsVisible = Visibility.Collapsed;
            knobs[2].IsVisible = Visibility.Collapsed;
            knobs[3].IsVisible = Visibility.Collapsed;
            knobs[4].IsVisible = Visibility.Collapsed;

            UpdateKnobProperty();
        }

        public override void UpdateKnobProperty()
        {
            if (!IsChecked || !IsUpdateValid || parent.MasterKey.CornerPin == null) return;

            // The knob is bound to a corner value only to show movement; the page writes the
            // deltas to every corner.
            var knobs = parent.Knob;
            knobs[0].Prop = ((DeviceBase)parent.MasterKey.CornerPin).State[E_PID.PID_CORNER_PIN_TL_X];
            knobs[1].Prop = null;
            knobs[2].Prop = null;
            knobs[3].Prop = null;
            knobs[4].Prop = null;
        }
    }

    //---------------------------------------------------------------------------------------------

    /// <summary>
    /// A crop group of the master key (its DPM crop): the four edges or their softness, in the
    /// order left, right, top, bottom. Left and right are the pan list, top and bottom the scan
    /// list.
    /// </summary>
    public abstract class iDPMCropParamModel : ParamGroupBaseModel
    {
        /// <summary>
        /// Value1 to Value4 hold PIDs[0] to PIDs[3].
        /// </summary>
        private string value1, value2, value3, value4;

        /// <summary>
        /// Each subclass returns a static four-element array. Update and UpdateKnobProperty index 0
        /// to 3 without a length check.
        /// </summary>
        protected abstract E_PID[] PIDs { get; }

        public string Title { get; protected set; }
        public string Value1
        {
            get { return value1; }
            set { if (value1 != value) { value1 = value; OnPropertyChanged("Value1"); } }
        }
        public string Value2
        {
            get { return value2; }
            set { if (value2 != value) { value2 = value; OnPropertyChanged("Value2"); } }
        }
        public string Value3
        {
            get { return value3; }
            set { if (value3 != value) { value3 = value; OnPropertyChanged("Value3"); } }
        }
        public string Value4
        {
            get { return value4; }
            set { if (value4 != value) { value4 = value; OnPropertyChanged("Value4"); } }
        }

        public override iDPMFrFeature PathControlType
        {
            get { return iDPMFrFeature.CropEdge; }
        }

        /// <summary>
        /// Each call returns a new list, so a caller may change it without affecting later calls.
        /// The order matches iDPMCropEdgeModel's PIDs.
        /// </summary>
        public List<E_PID> GetAllCropEdgePidList()
        {
            return new List<E_PID>
            {
                E_PID.dpm_crop_edge_left, E_PID.dpm_crop_edge_right, E_PID.dpm_crop_edge_top, E_PID.dpm_crop_edge_bottom
            };
        }

        public List<E_PID> GetAllCropSoftPidList()
        {
            return new List<E_PID>
            {
                E_PID.dpm_crop_soft_left, E_PID.dpm_crop_soft_right, E_PID.dpm_crop_soft_top, E_PID.dpm_crop_soft_bottom
            };
        }

        /// <summary>
        /// Pan holds left and right, and scan holds top and bottom. Both lists take only edge PIDs,
        /// never softness ones.
        /// </summary>
        public List<E_PID> GetPanPidList()
        {
            return new List<E_PID> { E_PID.dpm_crop_edge_left, E_PID.dpm_crop_edge_right };
        }

        public List<E_PID> GetScanPidList()
        {
            return new List<E_PID> { E_PID.dpm_crop_edge_top, E_PID.dpm_crop_edge_bottom };
        }

        public override void Update()
        {
            // Crop values live in the master key's own State, so unlike the corner group this
            // needs no CornerPin check.
            if (IsUpdateValid)
            {
                var state = parent.MasterKey.State;
                // Example: in the softness group, Value1 shows dpm_crop_soft_left and Value4 shows
                // dpm_crop_soft_bottom.
                Value1 = GetValueFromProperty(state[PIDs[0]]);
                Value2 = GetValueFromProperty(state[PIDs[1]]);
                Value3 = GetValueFromProperty(state[PIDs[2]]);
                Value4 = GetValueFromProperty(state[PIDs[3]]);
                UpdateKnobProperty();
            }
        }

        public override void UpdateKnobDisplay()
        {
            if (!IsChecked) return;

            var knobs = parent.Knob;
            knobs[0].Title = Title;
            foreach (var knob in knobs)
            {
                knob.Interval = 1;
                knob.ValueMax = 999999;
                knob.ValueMin = -999999;
                knob.IsVisible = Visibility.Visible;
            }
            // Knob 3 is set enabled whenever a crop group takes the knobs; the curve group does
            // the same.
            knobs[3].IsEnabled = true;

            UpdateKnobProperty();
        }

        public override void UpdateKnobProperty()
        {
            if (!IsChecked || !IsUpdateValid) return;

            var knobs = parent.Knob;
            var state = parent.MasterKey.State;
            // Knobs 0 to 3 map to left, right, top and bottom: the edges in the edge group, their
            // softness in the softness group.
            knobs[0].Prop = state[PIDs[0]];
            knobs[1].Prop = state[PIDs[1]];
            knobs[2].Prop = state[PIDs[2]];
            knobs[3].Prop = state[PIDs[3]];
            knobs[4].Prop = null;
        }
    }

    public class iDPMCropEdgeModel : iDPMCropParamModel
    {
        /// <summary>
        /// GetAllCropEdgePidList repeats this same list in the same order.
        /// </summary>
        private static readonly E_PID[] pids = { E_PID.dpm_crop_edge_left, E_PID.dpm_crop_edge_right, E_PID.dpm_crop_edge_top, E_PID.dpm_crop_edge_bottom };
        protected override E_PID[] PIDs { get { return pids; } }

        public iDPMCropEdgeModel(iDPMCornerPinning_ViewModel parent)
        {
            this.parent = parent;
            Type = CornerCropParam.CropEdge;
            Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/CropEdgeAll").InnerText;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }
    }

    public class iDPMCropSoftnessModel : iDPMCropParamModel
    {
        /// <summary>
        /// Index-matched to the edge array, so knob 0 is left softness where the edge group has the
        /// left edge.
        /// </summary>
        private static readonly E_PID[] pids = { E_PID.dpm_crop_soft_left, E_PID.dpm_crop_soft_right, E_PID.dpm_crop_soft_top, E_PID.dpm_crop_soft_bottom };
        protected override E_PID[] PIDs { get { return pids; } }

        public iDPMCropSoftnessModel(iDPMCornerPinning_ViewModel parent)
        {
            this.parent = parent;
            Type = CornerCropParam.CropSoftness;
            Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/CropSoftAll").InnerText;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }
    }

    //---------------------------------------------------------------------------------------------

    /// <summary>
    /// Tension, continuity and bias of the corner-pin path, on knobs 1 to 3. Reading it also
    /// refreshes the path-type and hold buttons.
    /// </summary>
    public class iDPMCurveParamModel : ParamGroupBaseModel
    {
        private string value1, value2, value3;

        public string Value1
        {
            get { return value1; }
            set { if (value1 != value) { value1 = value; OnPropertyChanged("Value1"); } }
        }
        public string Value2
        {
            get { return value2; }
            set { if (value2 != value) { value2 = value; OnPropertyChanged("Value2"); } }
        }
        public string Value3
        {
            get { return value3; }
            set { if (value3 != value) { value3 = value; OnPropertyChanged("Value3"); } }
        }

        public override iDPMFrFeature PathControlType
        {
            get { return iDPMFrFeature.Curve; }
        }

        /// <summary>
        /// This group sets no Title; its knob titles come from localization in UpdateKnobDisplay.
        /// </summary>
        public iDPMCurveParamModel(iDPMCornerPinning_ViewModel parent)
        {
            this.parent = parent;
            Type = CornerCropParam.Curve;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        /// <summary>
        /// Asks for the CornerPinning path control, not Curve, with parent.iDPMHelper as the
        /// setter. The result may be null; Update and UpdateKnobProperty both check for that.
        /// </summary>
        private PathControl GetPathControl()
        {
            return parent.MasterKey.GetPathControlByEnum(parent.iDPMHelper, iDPMFrFeature.CornerPinning);
        }

        public override void Update()
        {
            if (!IsUpdateValid) return;

            var pathControl = GetPathControl();
            if (pathControl != null)
            {
                // Value1 to Value3 are tension, continuity and bias, in the same order as knobs 1
                // to 3.
                Value1 = GetValueFromProperty(pathControl.Tension);
                Value2 = GetValueFromProperty(pathControl.Continuity);
                Value3 = GetValueFromProperty(pathControl.Bias);

                // The callback indexes PathControlDic directly. It must hold an entry for every
                // feature Show reports, or the lookup throws KeyNotFoundException.
                DPMPathButtons.Show(pathControl, (feature, on) => parent.PathControlDic[feature].IsChecked = on);

                UpdateKnobProperty();
            }
        }

        public override void UpdateKnobDisplay()
        {
            if (!IsChecked) return;

            var loc = LocalizationMgr.Instance;
            var knobs = parent.Knob;
            knobs[1].Title = loc.SelectSingleNode("//MMS_Master/iDPM/Common/Tension").InnerText;
            knobs[2].Title = loc.SelectSingleNode("//MMS_Master/iDPM/Common/Continuity").InnerText;
            knobs[3].Title = loc.SelectSingleNode("//MMS_Master/iDPM/Common/Bias").InnerText;

            // The curve knobs share a range of -9.99 to 9.99 with a step of 1.
            for (int i = 1; i < 4; i++)
            {
                knobs[i].Interval = 1;
                knobs[i].ValueMax = 9.99;
                knobs[i].ValueMin = -9.99;
                knobs[i].IsVisible = Visibility.Visible;
            }
            // Knob 3 carries Bias here, so it is enabled along with the other two.
            knobs[3].IsEnabled = true;
            knobs[0].IsVisible = Visibility.Collapsed;
            knobs[4].IsVisible = Visibility.Collapsed;

            UpdateKnobProperty();
        }

        public override void UpdateKnobProperty()
        {
            if (!IsChecked || !IsUpdateValid) return;

            // Knobs 0 and 4 are cleared only when a path control exists; with none, the previous
            // bindings stay.
            var pathControl = GetPathControl();
            if (pathControl != null)
            {
                var knobs = parent.Knob;
                knobs[0].Prop = null;
                knobs[1].Prop = pathControl.Tension;
                knobs[2].Prop = pathControl.Continuity;
                knobs[3].Prop = pathControl.Bias;
                knobs[4].Prop = null;
            }
        }
    }

    //---------------------------------------------------------------------------------------------

    /// <summary>
    /// Display state of one knob of the corner-pinning page.
    /// </summary>
    public class iDPMCornerKnobModel : ModelBase
    {
        private iDPMCornerPinning_ViewModel parent;
        private string title;
        private double valueMax, valueMin, interval;
        private IProperty prop;
        /// <summary>
        /// Knobs start enabled and collapsed, so a group must make them visible before they show.
        /// </summary>
        private bool isEnabled = true;
        private Visibility isVisible = Visibility.Collapsed;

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
        /// <summary>
        /// Raised on every set, so rebinding the same property still notifies the view.
        /// </summary>
        public IProperty Prop
        {
            get { return prop; }
            set { prop = value; OnPropertyChanged("Prop"); }
        }
        public bool IsEnabled
        {
            get { return isEnabled; }
            set { if (isEnabled != value) { isEnabled = value; OnPropertyChanged("IsEnabled"); } }
        }
        public Visibility IsVisible
        {
            get { return isVisible; }
            set { if (isVisible != value) { isVisible = value; OnPropertyChanged("IsVisible"); } }
        }

        public iDPMCornerKnobModel(iDPMCornerPinning_ViewModel parent)
        {
            this.parent = parent;
        }
    }

    /// <summary>
    /// An on/off feature of the page (corner pinning, view-through, crop), stored in CornerDic.
    /// </summary>
    public class iDPMCornerFrFeature : ModelBase
    {
        private iDPMCornerPinning_ViewModel parent;
        private string name;
        private bool isChecked;
        private bool isEnabled;

        public iDPMFrFeature Type { get; private set; }
        public string Name
        {
            get { return name; }
            set { if (name != value) { name = value; OnPropertyChanged("Name"); } }
        }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }
        public bool IsEnabled
        {
            get { return isEnabled; }
            set { if (isEnabled != value) { isEnabled = value; OnPropertyChanged("IsEnabled"); } }
        }

        public iDPMCornerFrFeature(string name, iDPMFrFeature type, iDPMCornerPinning_ViewModel parent)
        {
            // Writes the field directly, so construction raises no PropertyChanged. IsChecked and
            // IsEnabled start false.
            this.name = name;
            Type = type;
            this.parent = parent;
        }
    }

    /// <summary>
    /// One of the two path-area tabs.
    /// </summary>
    public class iDPMCornerTabModel : ModelBase
    {
        private iDPMCornerPinning_ViewModel parent;
        private string name;
        /// <summary>
        /// Starts as Visibility.Visible, the enum's zero value, until IsVisible is set.
        /// </summary>
        private Visibility isVisible;

        public string Name
        {
            get { return name; }
            set { if (name != value) { name = value; OnPropertyChanged("Name"); } }
        }
        public Visibility IsVisible
        {
            get { return isVisible; }
            set { if (isVisible != value) { isVisible = value; OnPropertyChanged("IsVisible"); } }
        }

        public iDPMCornerTabModel(string name, iDPMCornerPinning_ViewModel parent)
        {
            this.name = name;
            this.parent = parent;
        }
    }

    /// <summary>
    /// The crop / pan / scan choice of the crop-edge group; checked while it is the parent's
    /// CropSelected.
    /// </summary>
    public class iDPMCropPanScanModel : ModelBase
    {
        private iDPMCornerPinning_ViewModel parent;
        private bool isChecked;

        /// <summary>
        /// Compared by value against parent.CropSelected.
        /// </summary>
        public CropEdgeType Type { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public iDPMCropPanScanModel(CropEdgeType type, iDPMCornerPinning_ViewModel parent)
        {
            Type = type;
            this.parent = parent;
            // Each choice listens to the parent, so setting CropSelected checks the matching
            // choice and unchecks the rest in one pass.
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("CropSelected"))
            {
                IsChecked = (parent.CropSelected == Type);
            }
        }
    }

    /// <summary>
    /// Check state of one path-control button, stored in PathControlDic under its Type.
    /// </summary>
    public class iDPMPathControlModel : ModelBase
    {
        private iDPMCornerPinning_ViewModel parent;
        private bool isChecked;

        public iDPMFrFeature Type { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        /// <summary>
        /// Starts unchecked; iDPMCurveParamModel.Update sets IsChecked from the path control
        /// through PathControlDic.
        /// </summary>
        public iDPMPathControlModel(iDPMFrFeature type, iDPMCornerPinning_ViewModel parent)
        {
            Type = type;
            this.parent = parent;
        }
    }
}
