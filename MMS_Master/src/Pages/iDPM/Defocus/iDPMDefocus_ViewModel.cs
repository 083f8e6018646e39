/*
 * Holds the state of the defocus page and moves it between the master key's DPM defocus properties
 * and the page's controls. The page model owns the mode buttons, the NAM matte switch, three
 * parameter groups and one shared five-knob panel. The groups subscribe to its PropertyChanged, so
 * setting MasterKey makes them reread the device, and setting MasterParam makes the chosen group
 * check itself and lay its titles, ranges and properties onto the knobs. The mode buttons and the
 * switch are not subscribed and are refreshed by explicit Update calls. Path settings are routed
 * to the defocus path by iDPMDefocusSetter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using CplClient;
using CsLib.Color;
using Devices;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using SharedEnums;
using UIShared.ViewModel;

namespace MMS_Master.Pages.iDPM.Defocus
{
    /// <summary>
    /// Page model of the iDPM defocus page: the defocus mode, amount, aspect and NAM matte of the
    /// master key's DPM, and the defocus path.
    /// </summary>
    public class iDPMDefocus_ViewModel : PageModelBase
    {
        private iDPMMECommonModel masterKey;
        /// <summary>
        /// Starts as None so that setting Defocus at the end of Init is a real change and raises
        /// the event the groups listen for.
        /// </summary>
        private ParamType masterParam = ParamType.None;
        private bool isPanelEnabled;

        /// <summary>
        /// Only the keyer area is registered; CleanUp and Resubscribe walk this dictionary, and
        /// Areas yields its single entry.
        /// </summary>
        private Dictionary<DPMContent, iDPMTabViewModel> areas = new Dictionary<DPMContent, iDPMTabViewModel>
        {
            { DPMContent.IDPMKeyer, iDPMKeyerAreaModelME.Instance }
        };

        public IEnumerable<iDPMTabViewModel> Areas
        {
            get { yield return areas[DPMContent.IDPMKeyer]; }
        }

        public iDPMDefocus_ViewModel()
        {
            // The curve group passes this setter to the master key when it looks up the defocus
            // path control.
            iDPMHelper = new iDPMDefocusSetter();
            // Five slots, the same count as the knobs iDPMKnobPanelModel creates.
            KnobControls = new MMS_Knob_Control[5];
            MasterKnobControl = null;
            Init();
        }

        #region Properties

        public iDPMDefocusSetter iDPMHelper { get; private set; }
        public iDPMKnobPanelModel KnobPanel { get; private set; }
        public List<iDPMDefocusModeModel> Modes { get; private set; }
        public iDPMNAMMatteChkBoxModel NAMMatteChkBox { get; private set; }
        public Dictionary<ParamType, iDPMDefocusParamGroupBaseModel> ParamDic { get; private set; }
        public Dictionary<iDPMFrFeature, iDPMPathControlModel> PathControlDic { get; private set; }

        public iDPMMECommonModel MasterKey
        {
            get { return masterKey; }
            set
            {
                if (masterKey != value)
                {
                    masterKey = value;
                    // Raised only on a real change; each parameter group reacts by calling its
                    // Update, so assigning the same key again does not refresh them.
                    OnPropertyChanged("MasterKey");
                }
            }
        }

        public ParamType MasterParam
        {
            get { return masterParam; }
            set
            {
                if (masterParam != value)
                {
                    masterParam = value;
                    // Each group handles this by checking itself when its Type matches and
                    // redrawing the knobs, so a change here decides which group owns the knob
                    // panel.
                    OnPropertyChanged("MasterParam");
                }
            }
        }

        public bool IsPanelEnabled
        {
            get { return isPanelEnabled; }
            set
            {
                if (isPanelEnabled != value)
                {
                    isPanelEnabled = value;
                    OnPropertyChanged("IsPanelEnabled");
                }
            }
        }

        public bool IsMultiSelect
        {
            // Stored on the shared iDPMCommonModel and raises no change itself; Resubscribe raises
            // the name so bindings reread the shared value.
            get { return iDPMCommonModel.Instance.IsMultiSelect; }
            set { iDPMCommonModel.Instance.IsMultiSelect = value; }
        }

        #endregion

        #region Methods

        private void Init()
        {
            // Keyed by the features the curve group's path buttons report; the callback there
            // indexes this dictionary directly, so each reported feature needs an entry or the
            // lookup throws KeyNotFoundException.
            PathControlDic = new Dictionary<iDPMFrFeature, iDPMPathControlModel>()
            {
                { iDPMFrFeature.Linear, new iDPMPathControlModel(iDPMFrFeature.Linear) },
                { iDPMFrFeature.SLinear, new iDPMPathControlModel(iDPMFrFeature.SLinear) },
                { iDPMFrFeature.Curve, new iDPMPathControlModel(iDPMFrFeature.Curve) },
                { iDPMFrFeature.PathHold, new iDPMPathControlModel(iDPMFrFeature.PathHold) },
            };

            Modes = new List<iDPMDefocusModeModel>();
            // One button model per DefocusMode value, in the order Enum.GetValues gives, which is
            // ascending by underlying value.
            foreach (DefocusMode mode in Enum.GetValues(typeof(DefocusMode)))
            {
                Modes.Add(new iDPMDefocusModeModel(mode, this));
            }
            NAMMatteChkBox = new iDPMNAMMatteChkBoxModel(this);

            // The knob panel exists before the groups, which write to its knobs once checked.
            KnobPanel = new iDPMKnobPanelModel();
            // Each group subscribes to this model's PropertyChanged in its constructor, so all
            // three are listening before MasterParam is set below.
            ParamDic = new Dictionary<ParamType, iDPMDefocusParamGroupBaseModel>()
            {
                { ParamType.Defocus, new iDPMDefocusParamModel(this) },
                { ParamType.NAMMatte, new iDPMNAMMatteParamModel(this) },
                { ParamType.Curve, new iDPMDefocusCurveParamModel(this) }
            };

            // Trace: None changes to Defocus, so the event fires. The defocus group becomes
            // checked and writes Amount, Aspect and NAM Ratio to knobs 0 to 2 with no properties
            // bound, since MasterKey is still null, and hides knobs 3 and 4. The other two groups
            // stay unchecked and leave the knobs alone.
            MasterParam = ParamType.Defocus;
        }

        public void CleanUp()
        {
            foreach (var area in areas)
            {
                // Drops the area's subscriptions; Resubscribe restores them.
                area.Value.Unsubscribe();
            }
        }

        public void Resubscribe()
        {
            foreach (var area in areas)
            {
                // The partition display is reset to hidden before each area subscribes again.
                area.Value.IsPartitionShown = false;
                area.Value.Subscribe();
            }
            OnPropertyChanged("IsMultiSelect");
            // Ends by reselecting the global delegation, after the areas have resubscribed.
            SelectGlobalDelegation();
        }

        public void SelectGlobalDelegation()
        {
            int meIndex;
            int busIndex;
            // With no master keyer there is nothing to select, and the area's selection is left as
            // it is.
            if (Delegation_Model.GetInstance().MasterKeyer != null)
            {
                // The keyer's DID is turned into an ME index and a bus index, which then pick the
                // keyer in the singleton area.
                CPLHelper.GetKeyerID(Delegation_Model.GetInstance().MasterKeyer.DID, out meIndex, out busIndex, true);
                iDPMKeyerAreaModelME.Instance.SelectGlobalDelegation(meIndex, busIndex, METype.Keyer);
            }
        }

        /// <summary>
        /// A missing or hidden key, or one without a DPM, disables the page; setting MasterKey
        /// makes the groups refresh themselves.
        /// </summary>
        public void UpdateMasterKey(iDPMMECommonModel key)
        {
            // This early return sets only the enable flags and MasterKey; the mode buttons, switch
            // and group values keep whatever they last showed, because each of their Update
            // methods skips its work when MasterKey is null.
            if (key == null || key.IsVisible == Visibility.Collapsed || key.DPMDevice == null)
            {
                MasterKey = null;
                IsPanelEnabled = false;
                KnobPanel.IsEnabled = false;
                return;
            }

            // Setting MasterKey refreshes the three groups through their handlers, but only when
            // the key differs from the current one.
            MasterKey = key;
            IsPanelEnabled = true;
            KnobPanel.IsEnabled = true;
            // The mode buttons and the NAM matte switch do not listen to MasterKey, so they are
            // refreshed here on every call, even for the same key.
            UpdateDefocusMode();
            UpdateNAMMatteChkBox();
        }

        public void UpdateDefocusMode()
        {
            foreach (var mode in Modes)
            {
                mode.Update();
            }
        }

        public void UpdateDefocusParam()
        {
            // Rereads only the defocus group's values, and its knobs when it is the checked group.
            ParamDic[ParamType.Defocus].Update();
        }

        public void UpdateNAMMatteParam()
        {
            ParamDic[ParamType.NAMMatte].Update();
        }

        public void UpdateNAMMatteChkBox()
        {
            NAMMatteChkBox.Update();
        }

        public void UpdatePathControl()
        {
            // The Curve group also updates the path buttons in PathControlDic, so this refreshes
            // both.
            ParamDic[ParamType.Curve].Update();
        }

        public void UpdateEffectState(List<iDPMMECommonModel> assignedList)
        {
            // Hands the list on to the shared effect state model; this page keeps none of it.
            iDPMEffectStateModel.Instance.UpdateiDPMEffectState(assignedList, true);
        }

        #endregion
    }

    //---------------------------------------------------------------------------------------------

    /// <summary>
    /// One defocus mode button (off, defocus, D+, D-); checked while it is the key's video defocus
    /// mode.
    /// </summary>
    public class iDPMDefocusModeModel : ModelBase
    {
        private iDPMDefocus_ViewModel parent;
        private bool isChecked;

        public DefocusMode Mode { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public iDPMDefocusModeModel(DefocusMode mode, iDPMDefocus_ViewModel parent)
        {
            Mode = mode;
            this.parent = parent;
        }

        public void Update()
        {
            // Without a key or DPM device the button keeps its last state.
            if (parent.MasterKey != null && parent.MasterKey.DPMDevice != null)
            {
                object value = parent.MasterKey.DPMDevice.Defocus.VideoMode.Property;
                if (value != null)
                {
                    // The stored value is converted to Int16 and compared with the mode's
                    // underlying value; for example, a stored 2 checks the button whose mode is 2
                    // and unchecks the others as each button's Update runs. A null value leaves
                    // the state as it was.
                    IsChecked = (Convert.ToInt16(value) == (short)Mode);
                }
            }
        }

        public void SetValue(iDPMMECommonModel model)
        {
            // Writes to the model passed in rather than MasterKey; a model without a DPM device is
            // skipped.
            if (model.DPMDevice != null)
            {
                model.DPMDevice.Defocus.VideoMode.Property = (short)Mode;
            }
        }
    }

    /// <summary>
    /// The NAM matte switch; SetValue writes the opposite of the shown state, so pressing toggles.
    /// </summary>
    public class iDPMNAMMatteChkBoxModel : ModelBase
    {
        private iDPMDefocus_ViewModel parent;
        private bool isChecked;

        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public iDPMNAMMatteChkBoxModel(iDPMDefocus_ViewModel parent)
        {
            this.parent = parent;
        }

        public void Update()
        {
            if (parent.MasterKey != null && parent.MasterKey.DPMDevice != null)
            {
                object value = parent.MasterKey.DPMDevice.Defocus.NAMMatteEnable.Property;
                if (value != null)
                {
                    // A null value leaves the checked state unchanged.
                    IsChecked = Convert.ToBoolean(value);
                }
            }
        }

        public void SetValue(iDPMMECommonModel model)
        {
            if (model.DPMDevice != null)
            {
                // The written value is the inverse of the state read from MasterKey, not of the
                // target model's own state, so the target ends with the opposite of the master's
                // shown state whatever it held before.
                model.DPMDevice.Defocus.NAMMatteEnable.Property = !IsChecked;
            }
        }
    }

    /// <summary>
    /// Base of the defocus parameter groups. The group whose Type is the parent's MasterParam is
    /// checked and drives the knobs.
    /// </summary>
    public abstract class iDPMDefocusParamGroupBaseModel : ModelBase
    {
        protected iDPMDefocus_ViewModel parent;
        private bool isChecked;
        /// <summary>
        /// Display strings of the three rows; Field1 to Field3 hold the matching labels.
        /// </summary>
        private string value1, value2, value3;

        public abstract ParamType Type { get; }
        public abstract void Update();
        public abstract void UpdateKnobDisplay();

        public string Field1 { get; protected set; }
        public string Field2 { get; protected set; }
        public string Field3 { get; protected set; }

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
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        protected bool IsUpdateValid
        {
            // Must be true before Defocus is read, since that property dereferences MasterKey and
            // its DPM device without checks.
            get { return parent.MasterKey != null && parent.MasterKey.DPMDevice != null; }
        }

        protected DPM.DefocusPage Defocus
        {
            get { return parent.MasterKey.DPMDevice.Defocus; }
        }

        /// <summary>
        /// A missing property or value gives null.
        /// </summary>
        public string GetValueFromProperty(IProperty prop)
        {
            string val = null;
            if (prop != null && prop.Property != null)
            {
                // The text is whatever the value's ToString gives.
                val = prop.Property.ToString();
            }
            return val;
        }

        protected void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Handlers run for every group in subscription order. A key change rereads values. A
            // MasterParam change checks only the group whose Type matches, and UpdateKnobDisplay
            // does nothing for an unchecked group, so only that one writes the knobs and the order
            // does not matter. Other property names are ignored.
            if (e.PropertyName.Equals("MasterKey"))
            {
                Update();
            }
            else if (e.PropertyName.Equals("MasterParam"))
            {
                IsChecked = (parent.MasterParam == Type);
                UpdateKnobDisplay();
            }
        }

        /// <summary>
        /// Sets the first knobs to the given titles, ranges and properties and hides the rest.
        /// </summary>
        protected void SetKnobs(string[] titles, double min, double max, double interval, IProperty[] props)
        {
            List<iDPMKnobBaseModel> knobs = parent.KnobPanel.Knobs;
            // Loops over all five knobs so none keeps a layout from the previous group; with three
            // titles, knobs 0 to 2 are set and knobs 3 and 4 are hidden.
            for (int i = 0; i < knobs.Count; i++)
            {
                if (i < titles.Length)
                {
                    knobs[i].Title = titles[i];
                    knobs[i].ValueMin = min;
                    knobs[i].ValueMax = max;
                    knobs[i].Interval = interval;
                    // Reset every time so the hue knob's wraparound from the NAM matte group does
                    // not carry over to another group.
                    knobs[i].IsValueRestart = false;
                    knobs[i].Visibility = Visibility.Visible;
                    // A null props array leaves titles and ranges shown with no property bound;
                    // otherwise props needs at least as many entries as titles.
                    knobs[i].Prop = (props != null) ? props[i] : null;
                }
                else
                {
                    knobs[i].Visibility = Visibility.Collapsed;
                    knobs[i].Prop = null;
                }
            }
        }
    }

    /// <summary>
    /// Defocus amount, aspect and NAM ratio on knobs 0 to 2.
    /// </summary>
    public class iDPMDefocusParamModel : iDPMDefocusParamGroupBaseModel
    {
        private static readonly string[] titles = { "Amount", "Aspect", "NAM Ratio" };

        public override ParamType Type
        {
            get { return ParamType.Defocus; }
        }

        public iDPMDefocusParamModel(iDPMDefocus_ViewModel parent)
        {
            this.parent = parent;
            Field1 = titles[0];
            Field2 = titles[1];
            Field3 = titles[2];
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        private IProperty[] Properties
        {
            // Builds a new array from the current key on each read, so it points at the present
            // DPM; callers check IsUpdateValid first.
            get { return new IProperty[] { Defocus.VideoAmount, Defocus.VideoAspect, Defocus.NAMRatio }; }
        }

        public override void Update()
        {
            if (IsUpdateValid)
            {
                IProperty[] props = Properties;
                Value1 = GetValueFromProperty(props[0]);
                Value2 = GetValueFromProperty(props[1]);
                Value3 = GetValueFromProperty(props[2]);
                // Values and knobs are refreshed together, but the knobs change only if this group
                // is checked.
                UpdateKnobDisplay();
            }
        }

        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                // All three knobs share a range of 0 to 100 with a step of 5; without a valid key
                // the titles show unbound.
                SetKnobs(titles, 0, 100, 5, IsUpdateValid ? Properties : null);
            }
        }
    }

    /// <summary>
    /// Hue, saturation and brightness of the NAM matte on knobs 0 to 2, with a swatch.
    /// </summary>
    public class iDPMNAMMatteParamModel : iDPMDefocusParamGroupBaseModel
    {
        /// <summary>
        /// Black until the first Update with a valid key.
        /// </summary>
        private SolidColorBrush color = Brushes.Black;

        public override ParamType Type
        {
            get { return ParamType.NAMMatte; }
        }

        /// <summary>
        /// Compares references, so a new brush with the same color still raises the change.
        /// </summary>
        public SolidColorBrush Color
        {
            get { return color; }
            set { if (color != value) { color = value; OnPropertyChanged("Color"); } }
        }

        public iDPMNAMMatteParamModel(iDPMDefocus_ViewModel parent)
        {
            this.parent = parent;
            Field1 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Hue").InnerText;
            Field2 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Saturation").InnerText;
            Field3 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Brightness").InnerText;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        public override void Update()
        {
            if (IsUpdateValid)
            {
                float hue = 0, sat = 0, bri = 0;
                Value1 = GetValueFromProperty(Defocus.NAMHue);
                Value2 = GetValueFromProperty(Defocus.NAMSat);
                Value3 = GetValueFromProperty(Defocus.NAMBright);
                // Saturation and brightness are percentages, scaled down to fractions for the
                // swatch; a missing value counts as 0.
                if (Defocus.NAMHue.Property != null) hue = (float)(Degree)Defocus.NAMHue.Property;
                if (Defocus.NAMSat.Property != null) sat = (float)(Percent)Defocus.NAMSat.Property / 100f;
                if (Defocus.NAMBright.Property != null) bri = (float)(Percent)Defocus.NAMBright.Property / 100f;
                // Hue is truncated to an integer and wrapped below 360 before conversion. For
                // example, hue 365.7 becomes 365 and then 5, saturation 50 gives 0.5, and
                // brightness 100 gives 1. A new brush is made on each call, so Color raises a
                // change every time.
                Color = new SolidColorBrush(new CHSBtoRGB().ComputeRGB((int)hue % 360, sat, bri));
                UpdateKnobDisplay();
            }
        }

        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                // Properties are bound only with a valid key; otherwise the localized titles show
                // unbound.
                IProperty[] props = IsUpdateValid ? new IProperty[] { Defocus.NAMHue, Defocus.NAMSat, Defocus.NAMBright } : null;
                SetKnobs(new[] { Field1, Field2, Field3 }, 0, 100, 5, props);
                // The hue knob wraps from 0 to 359.5 in steps of 10.
                var hueKnob = parent.KnobPanel.Knobs[0];
                // These overrides come after SetKnobs because SetKnobs resets range, step and
                // wraparound on every visible knob.
                hueKnob.ValueMax = 359.5;
                hueKnob.Interval = 10;
                hueKnob.IsValueRestart = true;
            }
        }
    }

    /// <summary>
    /// Tension, continuity and bias of the defocus path on knobs 0 to 2. Reading it also
    /// refreshes the path buttons.
    /// </summary>
    public class iDPMDefocusCurveParamModel : iDPMDefocusParamGroupBaseModel
    {
        public override ParamType Type
        {
            get { return ParamType.Curve; }
        }

        public iDPMDefocusCurveParamModel(iDPMDefocus_ViewModel parent)
        {
            this.parent = parent;
            Field1 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Tension").InnerText;
            Field2 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Continuity").InnerText;
            Field3 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Bias").InnerText;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        private PathControl GetPathControl()
        {
            // Asks the key for its DefocusPath path control, handing over the page's setter;
            // MasterKey must not be null here.
            return parent.MasterKey.GetPathControlByEnum(parent.iDPMHelper, iDPMFrFeature.DefocusPath);
        }

        public override void Update()
        {
            // Unlike the other groups this checks only the key, not its DPM device; a null path
            // control also ends the refresh with the old values kept.
            if (parent.MasterKey == null)
                return;

            PathControl pathControl = GetPathControl();
            if (pathControl == null)
                return;

            Value1 = GetValueFromProperty(pathControl.Tension);
            Value2 = GetValueFromProperty(pathControl.Continuity);
            Value3 = GetValueFromProperty(pathControl.Bias);

            // The callback sets one path button model per reported feature, looking it up in
            // PathControlDic.
            DPMPathButtons.Show(pathControl, (feature, on) => parent.PathControlDic[feature].IsChecked = on);
            UpdateKnobDisplay();
        }

        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                // With no key or no path control, the knobs are titled but unbound.
                PathControl pathControl = parent.MasterKey != null ? GetPathControl() : null;
                IProperty[] props = pathControl != null ? new IProperty[] { pathControl.Tension, pathControl.Continuity, pathControl.Bias } : null;
                // The curve knobs share a range of -9.99 to 9.99 with a step of 1.
                SetKnobs(new[] { Field1, Field2, Field3 }, -9.99, 9.99, 1, props);
            }
        }
    }

    /// <summary>
    /// Display state of one knob of the page.
    /// </summary>
    public class iDPMKnobBaseModel : ModelBase
    {
        private string title;
        private double valueMax, valueMin, interval;
        private bool isValueRestart;
        private IProperty prop;
        /// <summary>
        /// Starts collapsed, so a knob stays hidden until a group lays it out.
        /// </summary>
        private Visibility visibility = Visibility.Collapsed;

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
        /// True for a knob that wraps around at its ends (hue).
        /// </summary>
        public bool IsValueRestart
        {
            get { return isValueRestart; }
            set { if (isValueRestart != value) { isValueRestart = value; OnPropertyChanged("IsValueRestart"); } }
        }
        /// <summary>
        /// Raised on every set, so rebinding the same property still notifies the view.
        /// </summary>
        public IProperty Prop
        {
            get { return prop; }
            set { prop = value; OnPropertyChanged("Prop"); }
        }
        public Visibility Visibility
        {
            get { return visibility; }
            set { if (visibility != value) { visibility = value; OnPropertyChanged("Visibility"); } }
        }
    }

    /// <summary>
    /// The five knobs shared by the page's groups, addressed by index.
    /// </summary>
    public class iDPMKnobPanelModel : ModelBase
    {
        private bool isEnabled;

        public bool IsEnabled
        {
            get { return isEnabled; }
            // Follows whether UpdateMasterKey accepted a key.
            set { if (isEnabled != value) { isEnabled = value; OnPropertyChanged("IsEnabled"); } }
        }

        public List<iDPMKnobBaseModel> Knobs { get; private set; }

        public iDPMKnobPanelModel()
        {
            // The groups use the first three knobs, and SetKnobs hides the other two.
            Knobs = new List<iDPMKnobBaseModel>
            {
                new iDPMKnobBaseModel(),
                new iDPMKnobBaseModel(),
                new iDPMKnobBaseModel(),
                new iDPMKnobBaseModel(),
                new iDPMKnobBaseModel()
            };
        }
    }

    /// <summary>
    /// Check state of one path-control button, stored in PathControlDic under its Type.
    /// </summary>
    public class iDPMPathControlModel : ModelBase
    {
        private bool isChecked;

        public iDPMFrFeature Type { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public iDPMPathControlModel(iDPMFrFeature type)
        {
            Type = type;
        }
    }

    /// <summary>
    /// Routes path settings to the defocus path of the keyer's or background's DPM.
    /// </summary>
    public class iDPMDefocusSetter : iDPMPropertySetter
    {
        public override PathControl GetKeyerPathControl(IKeyer key, iDPMFrFeature type)
        {
            // The type argument is not used: the defocus path's control is returned whatever is
            // asked for, or null when the keyer has no DPM.
            return (key.DPM != null) ? key.DPM.DefocusPath.Path.PathControls : null;
        }

        public override PathControl GetBkgdPathControl(Bkgd bkgd, iDPMFrFeature type)
        {
            // The same holds for a background: the result is null without a DPM.
            return (bkgd.DPM != null) ? bkgd.DPM.DefocusPath.Path.PathControls : null;
        }

        public override void SetKeyerPathControl(IKeyer key, E_PID pid, object value, Type dataType)
        {
            // Both setters look the target up through the getters with DefocusPath and pass it to
            // the base SetPathControl with the PID, value and data type.
            SetPathControl(dataType, pid, value, GetKeyerPathControl(key, iDPMFrFeature.DefocusPath));
        }

        public override void SetBkgdPathControl(Bkgd bkgd, E_PID pid, object value, Type dataType)
        {
            SetPathControl(dataType, pid, value, GetBkgdPathControl(bkgd, iDPMFrFeature.DefocusPath));
        }
    }
}
