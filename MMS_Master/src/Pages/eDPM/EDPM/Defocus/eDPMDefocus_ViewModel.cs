/*
 * Holds the state behind the defocus page and keeps its controls in step with the current master
 * channel. UpdateMasterKey, which the queued UI messages call, sets MasterKey. That property
 * change reaches the three parameter groups, which subscribed to this view model in their
 * constructors, and each group rereads its device values; the mode buttons and the NAM switch are
 * refreshed directly instead. Changing MasterParam checks one group and lets only that group
 * rewrite the shared knob panel. Groups and buttons read the device through their parent's
 * MasterKey, so each one checks for a missing key or DPM device before touching it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Devices;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Pages.eDPM.Common;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using SharedEnums;
using UIShared.ViewModel;

namespace MMS_Master.Pages.eDPM.EDPM.Defocus
{
    /// <summary>
    /// Page model of the eDPM defocus page: the defocus mode, amount, aspect and NAM matte of the
    /// master channel's DPM, and the defocus path.
    /// </summary>
    public class eDPMDefocus_ViewModel : PageModelBase
    {
        /// <summary>
        /// Null while no usable channel is selected. The groups test for null before reading the
        /// device.
        /// </summary>
        private eDPMBusCommonModel masterKey;
        /// <summary>
        /// Starts at None so that the Defocus assignment at the end of Init counts as a change and
        /// raises MasterParam.
        /// </summary>
        private ParamType masterParam = ParamType.None;
        private bool isPanelEnabled;

        /// <summary>
        /// Only the keyer area is registered. It is a shared singleton, so CleanUp and Resubscribe
        /// act on state that lives beyond this view model.
        /// </summary>
        private Dictionary<DPMContent, eDPMTabViewModel> areas = new Dictionary<DPMContent, eDPMTabViewModel>
        {
            { DPMContent.IDPMKeyer, eDPMKeyerAreaModel.Instance }
        };

        public IEnumerable<eDPMTabViewModel> Areas
        {
            // Yields the single keyer area. It throws KeyNotFoundException if that entry is
            // removed from areas.
            get { yield return areas[DPMContent.IDPMKeyer]; }
        }

        /// <summary>
        /// eDPMHelper is assigned before Init, so every model Init builds can already reach it
        /// through its parent. KnobControls starts as five null slots.
        /// </summary>
        public eDPMDefocus_ViewModel()
        {
            eDPMHelper = new eDPMDefocusSetter(this);
            KnobControls = new MMS_Knob_Control[5];
            MasterKnobControl = null;
            Init();
        }

        #region Properties

        public eDPMDefocusSetter eDPMHelper { get; private set; }
        public eDPMKnobPanelModel KnobPanel { get; private set; }
        public List<eDPMDefocusModeModel> Modes { get; private set; }
        public eDPMNAMMatteChkBoxModel NAMMatteChkBox { get; private set; }
        public Dictionary<ParamType, eDPMParamGroupBaseModel> ParamDic { get; private set; }
        public Dictionary<iDPMFrFeature, eDPMPathControlModel> PathControlDic { get; private set; }

        /// <summary>
        /// Compared by reference. Assigning the same key again raises nothing, so the groups do not
        /// reread; a different key raises MasterKey, and every parameter group then runs its
        /// Update.
        /// </summary>
        public eDPMBusCommonModel MasterKey
        {
            get { return masterKey; }
            set
            {
                if (masterKey != value)
                {
                    masterKey = value;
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

        /// <summary>
        /// Backed by the shared eDPMCommonModel; Resubscribe raises its change by hand.
        /// </summary>
        public bool IsMultiSelect
        {
            get { return eDPMCommonModel.Instance.IsMultiSelect; }
            set { eDPMCommonModel.Instance.IsMultiSelect = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The groups subscribe to this view model's PropertyChanged in their constructors.
        /// ParamDic must therefore be built before MasterParam is set at the end, or no group would
        /// ever be checked.
        /// </summary>
        private void Init()
        {
            PathControlDic = new Dictionary<iDPMFrFeature, eDPMPathControlModel>()
            {
                { iDPMFrFeature.Linear, new eDPMPathControlModel(iDPMFrFeature.Linear, this) },
                { iDPMFrFeature.SLinear, new eDPMPathControlModel(iDPMFrFeature.SLinear, this) },
                { iDPMFrFeature.Curve, new eDPMPathControlModel(iDPMFrFeature.Curve, this) },
                { iDPMFrFeature.PathHold, new eDPMPathControlModel(iDPMFrFeature.PathHold, this) },
            };

            Modes = new List<eDPMDefocusModeModel>();
            // Builds one button model per DefocusMode value, in the order Enum.GetValues returns
            // them.
            foreach (DefocusMode mode in Enum.GetValues(typeof(DefocusMode)))
            {
                Modes.Add(new eDPMDefocusModeModel(mode, this));
            }
            NAMMatteChkBox = new eDPMNAMMatteChkBoxModel(this);

            // The knob panel exists before the groups, which write to its knobs once checked.
            KnobPanel = new eDPMKnobPanelModel(this);
            ParamDic = new Dictionary<ParamType, eDPMParamGroupBaseModel>()
            {
                { ParamType.Defocus, new eDPMDefocusParamModel(this) },
                { ParamType.NAMMatte, new eDPMNAMMatteParamModel(this) },
                { ParamType.Curve, new eDPMDefocusCurveParamModel(this) }
            };

            // Raises MasterParam, which checks the Defocus group and unchecks the NAMMatte and
            // Curve groups. With no master key yet, the Defocus group titles knobs 0 to 2 as
            // Amount, Aspect and NAM Ratio without binding properties, and hides any further
            // knobs.
            MasterParam = ParamType.Defocus;
        }

        /// <summary>
        /// Detaches every registered area; Resubscribe reverses this.
        /// </summary>
        public void CleanUp()
        {
            foreach (var area in areas)
            {
                area.Value.Unsubscribe();
            }
        }

        /// <summary>
        /// Runs in three passes: it subscribes every area, tells the bindings to reread
        /// IsMultiSelect from the shared model, and then selects global delegation in each area
        /// once all of them are subscribed.
        /// </summary>
        public void Resubscribe()
        {
            foreach (var area in areas)
            {
                area.Value.Subscribe();
            }
            OnPropertyChanged("IsMultiSelect");
            foreach (var area in areas)
            {
                area.Value.SelectGlobalDelegation();
            }
        }

        /// <summary>
        /// A missing or hidden key disables the page; setting MasterKey makes the groups refresh
        /// themselves.
        /// </summary>
        public void UpdateMasterKey(eDPMBusCommonModel key)
        {
            if (key == null || key.IsVisible == Visibility.Collapsed)
            {
                MasterKey = null;
                IsPanelEnabled = false;
                KnobPanel.IsEnabled = false;
                return;
            }

            // The mode buttons and the NAM switch do not listen to MasterKey, so they are
            // refreshed here. The three groups refresh through the MasterKey change itself, which
            // happens only when the key differs from the current one.
            MasterKey = key;
            IsPanelEnabled = true;
            UpdateDefocusMode();
            UpdateNAMMatteChkBox();
        }

        /// <summary>
        /// Each button rechecks itself against the master channel's video mode.
        /// </summary>
        public void UpdateDefocusMode()
        {
            foreach (var mode in Modes)
            {
                mode.Update();
            }
        }

        /// <summary>
        /// Rereads the group's values and, if it is the checked group, also rewrites its knobs.
        /// </summary>
        public void UpdateDefocusParam()
        {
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

        /// <summary>
        /// The curve group also refreshes the path buttons in PathControlDic.
        /// </summary>
        public void UpdatePathControl()
        {
            ParamDic[ParamType.Curve].Update();
        }

        public void UpdateEffectState(List<eDPMBusCommonModel> assignedList)
        {
            iDPMEffectStateModel.Instance.UpdateeDPMEffectState(assignedList, true);
        }

        #endregion
    }

    //---------------------------------------------------------------------------------------------

    /// <summary>
    /// Base of the defocus parameter groups. The group whose Type is the parent's MasterParam is
    /// checked and drives the knobs.
    /// </summary>
    public abstract class eDPMParamGroupBaseModel : Common.eDPMParamGroupAbstractModel
    {
        /// <summary>
        /// Set by each derived constructor, which also subscribes OnParentPropertyChanged to this
        /// parent.
        /// </summary>
        protected eDPMDefocus_ViewModel parent;

        public abstract ParamType Type { get; }

        /// <summary>
        /// The groups bind the knobs while setting them up, so this only repeats the set-up for the
        /// checked group.
        /// </summary>
        public override void UpdateKnobProperty()
        {
            if (IsChecked)
            {
                UpdateKnobDisplay();
            }
        }

        /// <summary>
        /// Guards every read through Defocus. Defocus dereferences MasterKey and DPMDevice without
        /// checks and would throw NullReferenceException if either were missing.
        /// </summary>
        protected bool IsUpdateValid
        {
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
            // Example: a property holding 50 gives "50". A null property object, or a null
            // Property value, gives null.
            string val = null;
            if (prop != null && prop.Property != null)
            {
                val = prop.Property.ToString();
            }
            return val;
        }

        protected void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A new master key makes the group reread its values. A new MasterParam checks this
            // group only if its Type matches, and UpdateKnobDisplay redraws the knobs only for a
            // checked group, so only the matching group writes the panel.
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
            // Example: three titles on a five-knob panel show knobs 0 to 2 with the given range
            // and step, and collapse knobs 3 and 4 and clear their Prop. When props is given it
            // needs an entry for each title. When props is null, the shown knobs keep whatever
            // Prop and Value they already had.
            List<eDPMKnobBaseModel> knobs = parent.KnobPanel.Knobs;
            for (int i = 0; i < knobs.Count; i++)
            {
                if (i < titles.Length)
                {
                    knobs[i].Title = titles[i];
                    knobs[i].ValueMin = min;
                    knobs[i].ValueMax = max;
                    knobs[i].Interval = interval;
                    knobs[i].Visibility = Visibility.Visible;
                    if (props != null)
                    {
                        knobs[i].Prop = props[i];
                        // A null property object gives the knob a null value rather than throwing.
                        knobs[i].Value = props[i] != null ? props[i].Property : null;
                    }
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
    /// A button of the page that writes its own value to each selected channel.
    /// </summary>
    public abstract class eDPMBaseModel : ModelBase
    {
        protected eDPMDefocus_ViewModel parent;
        private bool isChecked;

        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        /// <summary>
        /// Update reads IsChecked from the master channel only, while SetValue takes the channel to
        /// write to, so one press can be applied to several channels.
        /// </summary>
        public abstract void Update();
        public abstract void SetValue(eDPMBusCommonModel model);
    }

    /// <summary>
    /// One defocus mode button (off, defocus, D+, D-); checked while it is the channel's video
    /// defocus mode.
    /// </summary>
    public class eDPMDefocusModeModel : eDPMBaseModel
    {
        public DefocusMode Mode { get; private set; }

        public eDPMDefocusModeModel(DefocusMode mode, eDPMDefocus_ViewModel parent)
        {
            Mode = mode;
            this.parent = parent;
        }

        public override void Update()
        {
            // A null VideoMode value leaves IsChecked unchanged rather than unchecking the button.
            if (parent.MasterKey != null && parent.MasterKey.DPMDevice != null)
            {
                object value = parent.MasterKey.DPMDevice.Defocus.VideoMode.Property;
                if (value != null)
                {
                    // The comparison is done as a short. Example: a stored value of 2 checks only
                    // the button whose mode converts to 2.
                    IsChecked = (Convert.ToInt16(value) == (short)Mode);
                }
            }
        }

        public override void SetValue(eDPMBusCommonModel model)
        {
            if (model.DPMDevice != null)
            {
                // Channels without a DPM device are skipped without notice.
                model.DPMDevice.Defocus.VideoMode.Property = (short)Mode;
            }
        }
    }

    /// <summary>
    /// The NAM matte switch; SetValue writes the opposite of the shown state, so pressing toggles.
    /// </summary>
    public class eDPMNAMMatteChkBoxModel : eDPMBaseModel
    {
        public eDPMNAMMatteChkBoxModel(eDPMDefocus_ViewModel parent)
        {
            this.parent = parent;
        }

        public override void Update()
        {
            if (parent.MasterKey != null && parent.MasterKey.DPMDevice != null)
            {
                object value = parent.MasterKey.DPMDevice.Defocus.NAMMatteEnable.Property;
                if (value != null)
                {
                    // Convert.ToBoolean accepts a bool or a number, and any nonzero number counts
                    // as true.
                    IsChecked = Convert.ToBoolean(value);
                }
            }
        }

        public override void SetValue(eDPMBusCommonModel model)
        {
            if (model.DPMDevice != null)
            {
                // Every channel receives the same value, the opposite of the master channel's
                // shown state rather than of its own. For example, with the box checked, each
                // selected channel gets false.
                model.DPMDevice.Defocus.NAMMatteEnable.Property = !IsChecked;
            }
        }
    }

    /// <summary>
    /// Defocus amount, aspect and NAM ratio on knobs 0 to 2.
    /// </summary>
    public class eDPMDefocusParamModel : eDPMParamGroupBaseModel
    {
        /// <summary>
        /// These strings are also the knob titles, so the field labels and the knobs stay in the
        /// same order.
        /// </summary>
        private static readonly string[] titles = { "Amount", "Aspect", "NAM Ratio" };

        public override ParamType Type
        {
            get { return ParamType.Defocus; }
        }

        public eDPMDefocusParamModel(eDPMDefocus_ViewModel parent)
        {
            this.parent = parent;
            Field1 = titles[0];
            Field2 = titles[1];
            Field3 = titles[2];
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        private IProperty[] Properties
        {
            // Builds a new array on each read, in title order. It is valid only when IsUpdateValid
            // holds.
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
                // The values are read even when the group is unchecked; the knobs change only if
                // the group is checked.
                UpdateKnobDisplay();
            }
        }

        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                // All three knobs run from 0 to 100 in steps of 5. With no usable key they get
                // titles but are not rebound.
                SetKnobs(titles, 0, 100, 5, IsUpdateValid ? Properties : null);
            }
        }
    }

    /// <summary>
    /// Hue, saturation and brightness of the NAM matte on knobs 0 to 2, with a swatch.
    /// </summary>
    public class eDPMNAMMatteParamModel : eDPMParameterColorBaseModel
    {
        public override ParamType Type
        {
            get { return ParamType.NAMMatte; }
        }

        public eDPMNAMMatteParamModel(eDPMDefocus_ViewModel parent)
        {
            this.parent = parent;
            // The labels come from the localization tree and are reused as knob titles.
            Field1 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Hue").InnerText;
            Field2 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Saturation").InnerText;
            Field3 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Brightness").InnerText;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        public override void Update()
        {
            if (IsUpdateValid)
            {
                float hue, sat, bri;
                Value1 = GetHSLDegreeValueFromProperty(Defocus.NAMHue, out hue);
                Value2 = GetHSLValueFromProperty(Defocus.NAMSat, out sat);
                Value3 = GetHSLValueFromProperty(Defocus.NAMBright, out bri);
                // The swatch is built from the numbers returned through the out parameters, not
                // from the display strings.
                Color = GetColor(hue, sat, bri);
                UpdateKnobDisplay();
            }
        }

        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                IProperty[] props = IsUpdateValid ? new IProperty[] { Defocus.NAMHue, Defocus.NAMSat, Defocus.NAMBright } : null;
                // SetKnobs first gives all three knobs 0 to 100 in steps of 5; the lines below
                // then change knob 0 only.
                SetKnobs(new[] { Field1, Field2, Field3 }, 0, 100, 5, props);
                // The hue knob wraps from 0 to 359.5 in steps of 10.
                var hueKnob = parent.KnobPanel.Knobs[0];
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
    public class eDPMDefocusCurveParamModel : eDPMParamGroupBaseModel
    {
        public override ParamType Type
        {
            get { return ParamType.Curve; }
        }

        public eDPMDefocusCurveParamModel(eDPMDefocus_ViewModel parent)
        {
            this.parent = parent;
            Field1 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Tension").InnerText;
            Field2 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Continuity").InnerText;
            Field3 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Bias").InnerText;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        private PathControl GetPathControl()
        {
            // Reads the defocus path from the master key. Callers must check MasterKey first,
            // because it is dereferenced here.
            return parent.MasterKey.GetPathControlByEnum(parent.eDPMHelper, iDPMFrFeature.DefocusPath);
        }

        public override void Update()
        {
            if (parent.MasterKey == null)
                return;

            PathControl pathControl = GetPathControl();
            if (pathControl == null)
                return;

            Value1 = GetValueFromProperty(pathControl.Tension);
            Value2 = GetValueFromProperty(pathControl.Continuity);
            Value3 = GetValueFromProperty(pathControl.Bias);

            // Show reports path features through the callback, which checks or unchecks the
            // matching button in PathControlDic.
            DPMPathButtons.Show(pathControl, (feature, on) => parent.PathControlDic[feature].IsChecked = on);
            UpdateKnobDisplay();
        }

        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                // With no master key or no path control, the knobs get titles and ranges but keep
                // their earlier bindings.
                PathControl pathControl = parent.MasterKey != null ? GetPathControl() : null;
                IProperty[] props = pathControl != null ? new IProperty[] { pathControl.Tension, pathControl.Continuity, pathControl.Bias } : null;
                // The curve knobs share a range of -9.99 to 9.99 with a step of 1.
                SetKnobs(new[] { Field1, Field2, Field3 }, -9.99, 9.99, 1, props);
            }
        }
    }
}
