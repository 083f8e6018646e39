/*
 * Page model and item models of the output recursive page. Init builds the mode, strobe and matte
 * button lists from their enums, the four switches, four knob groups and the four path buttons.
 * All reads go through Recursive, which comes from the master key set by UpdateMasterKey. The knob
 * groups listen to this model's PropertyChanged: a MasterKey change refreshes their values, and a
 * MasterParam change chooses which group binds the five shared knobs. Writes go to each selected
 * item through the SetValue methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using CplClient;
using Devices;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Pages.eDPM.Common;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using SharedEnums;
using UIShared.ViewModel;

namespace MMS_Master.Pages.eDPM.EDPM.OuputRecursive
{
    /// <summary>
    /// Page model of the eDPM output recursive page: the recursive mode, strobe, matte and
    /// switches of the master channel's DPM, its wind, appearance and matte color groups, and the
    /// recursive path.
    /// </summary>
    public class eDPMOutputRecursive_ViewModel : PageModelBase
    {
        private eDPMBusCommonModel masterKey;
        /// <summary>
        /// Starts at None so that setting Appearance in Init counts as a change and raises
        /// PropertyChanged.
        /// </summary>
        private ParamType masterParam = ParamType.None;
        private bool isPanelEnabled;

        /// <summary>
        /// Holds a single keyer entry; Areas yields the same object, and CleanUp and Resubscribe
        /// walk this dictionary.
        /// </summary>
        private Dictionary<DPMContent, eDPMTabViewModel> areas = new Dictionary<DPMContent, eDPMTabViewModel>
        {
            { DPMContent.IDPMKeyer, eDPMKeyerAreaModel.Instance }
        };

        public IEnumerable<eDPMTabViewModel> Areas
        {
            get { yield return areas[DPMContent.IDPMKeyer]; }
        }

        public eDPMOutputRecursive_ViewModel()
        {
            eDPMHelper = new eDPMRecursiveSetter();
            // Five empty slots that the page constructor fills with its knob controls.
            KnobControls = new MMS_Knob_Control[5];
            MasterKnobControl = null;
            Init();
        }

        #region Properties

        public eDPMRecursiveSetter eDPMHelper { get; private set; }
        public eDPMKnobPanelModel KnobPanel { get; private set; }
        public List<eDPMRecursiveButtonModel> Modes { get; private set; }
        public List<eDPMRecursiveButtonModel> StrobeTypes { get; private set; }
        public List<eDPMRecursiveButtonModel> StrobeModes { get; private set; }
        public List<eDPMRecursiveButtonModel> MatteTypes { get; private set; }
        public Dictionary<FrType, eDPMRecursiveChkBoxModel> ChkBoxes { get; private set; }
        public Dictionary<ParamType, eDPMRecursiveParamGroupBaseModel> ParamDic { get; private set; }
        public Dictionary<iDPMFrFeature, eDPMPathControlModel> PathControlDic { get; private set; }

        public eDPMBusCommonModel MasterKey
        {
            get { return masterKey; }
            set
            {
                // The check compares references, so passing the same key again raises no event,
                // and the knob groups then do not re-read their values.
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
        /// Stored in the shared eDPMCommonModel, and the setter raises no change, so Resubscribe
        /// raises IsMultiSelect by hand.
        /// </summary>
        public bool IsMultiSelect
        {
            get { return eDPMCommonModel.Instance.IsMultiSelect; }
            set { eDPMCommonModel.Instance.IsMultiSelect = value; }
        }

        /// <summary>
        /// The master key's output recursive device, or null without a master key with a DPM.
        /// </summary>
        public DPM.DPMOutputRecursive Recursive
        {
            // Null when there is no master key or the key has no DPM device; UpdateFeatures and
            // the knob group updates return early on null.
            get { return (MasterKey != null && MasterKey.DPMDevice != null) ? MasterKey.DPMDevice.OutputRecursive : null; }
        }

        #endregion

        #region Methods

        private void Init()
        {
            // One model per path button, keyed by type; the Curve group sets their IsChecked when
            // it reads the path.
            PathControlDic = new Dictionary<iDPMFrFeature, eDPMPathControlModel>()
            {
                { iDPMFrFeature.Linear, new eDPMPathControlModel(iDPMFrFeature.Linear) },
                { iDPMFrFeature.SLinear, new eDPMPathControlModel(iDPMFrFeature.SLinear) },
                { iDPMFrFeature.Curve, new eDPMPathControlModel(iDPMFrFeature.Curve) },
                { iDPMFrFeature.PathHold, new eDPMPathControlModel(iDPMFrFeature.PathHold) },
            };

            Modes = new List<eDPMRecursiveButtonModel>();
            // Enum.GetValues returns the values in ascending order. Recursive mode leaves out
            // None, while the other lists keep every value. Each value is cast to short, so a
            // value of 3 becomes button Value 3.
            foreach (RecursiveMode mode in Enum.GetValues(typeof(RecursiveMode)))
            {
                if (mode != RecursiveMode.None)
                    Modes.Add(new eDPMRecursiveButtonModel(mode.ToString(), (short)mode, r => r.Mode, this));
            }
            StrobeTypes = new List<eDPMRecursiveButtonModel>();
            foreach (StrobeType type in Enum.GetValues(typeof(StrobeType)))
            {
                StrobeTypes.Add(new eDPMRecursiveButtonModel(type.ToString(), (short)type, r => r.StrobeType, this));
            }
            StrobeModes = new List<eDPMRecursiveButtonModel>();
            foreach (StrobeMode mode in Enum.GetValues(typeof(StrobeMode)))
            {
                StrobeModes.Add(new eDPMRecursiveButtonModel(mode.ToString(), (short)mode, r => r.StrobeMode, this));
            }
            MatteTypes = new List<eDPMRecursiveButtonModel>();
            foreach (MatteType type in Enum.GetValues(typeof(MatteType)))
            {
                MatteTypes.Add(new eDPMRecursiveButtonModel(type.ToString(), (short)type, r => r.MatteMode, this));
            }
            // Each switch is keyed by FrType and reads or writes one on/off property of the output
            // recursive.
            ChkBoxes = new Dictionary<FrType, eDPMRecursiveChkBoxModel>()
            {
                { FrType.Loop, new eDPMRecursiveChkBoxModel(FrType.Loop, r => r.LoopOn, this) },
                { FrType.FrameReset, new eDPMRecursiveChkBoxModel(FrType.FrameReset, r => r.KeyframeResetOn, this) },
                { FrType.ForceStrobe, new eDPMRecursiveChkBoxModel(FrType.ForceStrobe, r => r.ForceStrobeOn, this) },
                { FrType.ShowPicOn, new eDPMRecursiveChkBoxModel(FrType.ShowPicOn, r => r.ShowPictureOn, this) }
            };

            // The knob panel exists before the groups, which write to its knobs once checked.
            KnobPanel = new eDPMKnobPanelModel();
            // Each group pairs a lambda that returns its properties in knob order with titles in
            // the same order. For Wind, knob 0 shows Direction and is bound to WindDirection, knob
            // 1 shows Speed and is bound to WindSpeed, and knobs 2 to 4 are hidden. Each group
            // constructor subscribes to this model's PropertyChanged.
            ParamDic = new Dictionary<ParamType, eDPMRecursiveParamGroupBaseModel>()
            {
                { ParamType.Wind, new eDPMRecursiveParamGroupModel(ParamType.Wind,
                    r => new[] { r.WindDirection, r.WindSpeed },
                    new[] { "Direction", "Speed" }, this) },
                { ParamType.Appearance, new eDPMRecursiveParamGroupModel(ParamType.Appearance,
                    r => new[] { r.PictureDecay, r.StarDecay, r.Blur, r.Period, r.OnTime },
                    new[] { "Picture Decay", "Star Decay", "Blur", "Period", "On Time" }, this) },
                { ParamType.MatteColor, new eDPMRecursiveParamGroupModel(ParamType.MatteColor,
                    r => new[] { r.MatteHue, r.MatteSaturation, r.MatteBrightness, r.MatteHueSpeed },
                    new[] {
                        LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Hue").InnerText,
                        LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Saturation").InnerText,
                        LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Brightness").InnerText,
                        "Hue Speed" }, this) },
                { ParamType.Curve, new eDPMRecursiveCurveParamModel(this) }
            };

            // This runs after every group has subscribed, so the Appearance group becomes checked
            // and writes its titles to the knobs.
            MasterParam = ParamType.Appearance;
        }

        public void CleanUp()
        {
            // Unsubscribes each area; Resubscribe reverses this by subscribing them again.
            foreach (var area in areas)
            {
                area.Value.Unsubscribe();
            }
        }

        public void Resubscribe()
        {
            foreach (var area in areas)
            {
                area.Value.Subscribe();
            }
            OnPropertyChanged("IsMultiSelect");
            foreach (var area in areas)
            {
                // Global delegation is selected only after every area has subscribed.
                area.Value.SelectGlobalDelegation();
            }
        }

        /// <summary>
        /// A missing or hidden key, or one without a DPM, disables the page; setting MasterKey
        /// makes the groups refresh themselves.
        /// </summary>
        public void UpdateMasterKey(eDPMBusCommonModel key)
        {
            // A missing key, a collapsed key or a key without a DPM clears the master key and
            // disables both the page and the knobs.
            if (key == null || key.IsVisible == Visibility.Collapsed || key.DPMDevice == null)
            {
                MasterKey = null;
                IsPanelEnabled = false;
                KnobPanel.IsEnabled = false;
                return;
            }

            // Setting MasterKey first lets every knob group refresh through PropertyChanged, and
            // UpdateFeatures then refreshes the buttons and switches, which do not listen for
            // MasterKey.
            MasterKey = key;
            IsPanelEnabled = true;
            KnobPanel.IsEnabled = true;
            UpdateFeatures();
        }

        /// <summary>
        /// Refreshes the mode, strobe and matte buttons and the switches.
        /// </summary>
        public void UpdateFeatures()
        {
            if (Recursive == null)
                return;

            foreach (var list in new[] { Modes, StrobeTypes, StrobeModes, MatteTypes })
            {
                foreach (var button in list)
                {
                    button.Update();
                }
            }
            foreach (var chkBox in ChkBoxes.Values)
            {
                chkBox.Update();
            }
        }

        public void UpdateParams()
        {
            foreach (var param in ParamDic)
            {
                // Curve is skipped because its path properties refresh through UpdatePathControl.
                if (param.Key != ParamType.Curve)
                {
                    param.Value.Update();
                }
            }
        }

        public void UpdatePathControl()
        {
            // Refreshes the tension, continuity and bias knobs and, as part of reading the path,
            // the path buttons.
            ParamDic[ParamType.Curve].Update();
        }

        public void UpdateEffectState(List<eDPMBusCommonModel> assignedList)
        {
            // Forwards the list to the shared effect state model with true.
            iDPMEffectStateModel.Instance.UpdateeDPMEffectState(assignedList, true);
        }

        #endregion
    }

    //---------------------------------------------------------------------------------------------

    /// <summary>
    /// One button of a choice (recursive mode, strobe type, strobe mode, matte type); checked while
    /// its value is the master key's setting, and SetValue writes that value.
    /// </summary>
    public class eDPMRecursiveButtonModel : ModelBase
    {
        private eDPMOutputRecursive_ViewModel parent;
        private Func<DPM.DPMOutputRecursive, IProperty> property;
        private bool isChecked;

        public string Name { get; private set; }
        public short Value { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public eDPMRecursiveButtonModel(string name, short value, Func<DPM.DPMOutputRecursive, IProperty> property, eDPMOutputRecursive_ViewModel parent)
        {
            Name = name;
            Value = value;
            this.property = property;
            this.parent = parent;
        }

        public void Update()
        {
            // Reads the property of the master key's output recursive. A null value leaves
            // IsChecked as it was.
            IProperty prop = property(parent.Recursive);
            if (prop.Property != null)
            {
                // For a button with Value 2, IsChecked is true only when the property converts to
                // 2, so exactly one button in a list is checked when the value matches.
                IsChecked = (Convert.ToInt16(prop.Property) == Value);
            }
        }

        public void SetValue(eDPMBusCommonModel model)
        {
            if (model.DPMDevice != null)
            {
                // Writes the boxed short Value to the item's own output recursive.
                property(model.DPMDevice.OutputRecursive).Property = Value;
            }
        }
    }

    /// <summary>
    /// A switch (loop, keyframe reset, force strobe, show picture); SetValue writes the opposite
    /// of the shown state, so pressing toggles.
    /// </summary>
    public class eDPMRecursiveChkBoxModel : ModelBase
    {
        private eDPMOutputRecursive_ViewModel parent;
        private Func<DPM.DPMOutputRecursive, IProperty> property;
        private bool isChecked;

        public FrType Type { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public eDPMRecursiveChkBoxModel(FrType type, Func<DPM.DPMOutputRecursive, IProperty> property, eDPMOutputRecursive_ViewModel parent)
        {
            Type = type;
            this.property = property;
            this.parent = parent;
        }

        public void Update()
        {
            IProperty prop = property(parent.Recursive);
            if (prop.Property != null)
            {
                // Convert.ToBoolean maps any nonzero number to true.
                IsChecked = Convert.ToBoolean(prop.Property);
            }
        }

        public void SetValue(eDPMBusCommonModel model)
        {
            if (model.DPMDevice != null)
            {
                // Writes the opposite of the master key's displayed state, not of the item's own
                // state.
                property(model.DPMDevice.OutputRecursive).Property = !IsChecked;
            }
        }
    }

    /// <summary>
    /// Base of the knob groups. The group whose Type is the parent's MasterParam is checked and
    /// binds the shared knobs.
    /// </summary>
    public abstract class eDPMRecursiveParamGroupBaseModel : ModelBase
    {
        protected eDPMOutputRecursive_ViewModel parent;
        private bool isChecked;
        /// <summary>
        /// Starts empty until the first Update.
        /// </summary>
        private List<string> values = new List<string>();

        public abstract ParamType Type { get; }
        public string[] Titles { get; protected set; }

        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        /// <summary>
        /// The displayed value of each knob of the group, in knob order.
        /// </summary>
        public List<string> Values
        {
            get { return values; }
            // Always raises a change, even when the same list is assigned.
            protected set { values = value; OnPropertyChanged("Values"); }
        }

        /// <summary>
        /// Null while there is nothing to show.
        /// </summary>
        protected abstract IProperty[] GetProperties();

        /// <summary>
        /// Builds one text per property in knob order. A missing property or a null value gives a
        /// null entry. The checked group then rebinds the knobs. For Appearance, five properties
        /// produce five texts.
        /// </summary>
        public virtual void Update()
        {
            if (parent.Recursive == null)
                return;

            IProperty[] props = GetProperties();
            if (props == null)
                return;
            var texts = new List<string>();
            foreach (IProperty prop in props)
            {
                texts.Add((prop != null && prop.Property != null) ? prop.Property.ToString() : null);
            }
            Values = texts;
            UpdateKnobProperty();
        }

        /// <summary>
        /// Only the checked group writes titles and visibility. With Wind's two titles, knobs 0 and
        /// 1 are shown with titles, and knobs 2 to 4 are collapsed with null titles.
        /// </summary>
        public void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                var knobs = parent.KnobPanel.Knobs;
                for (int i = 0; i < knobs.Count; i++)
                {
                    knobs[i].Title = (i < Titles.Length) ? Titles[i] : null;
                    knobs[i].Visibility = (i < Titles.Length) ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            UpdateKnobProperty();
        }

        /// <summary>
        /// Knobs beyond the group's property count are bound to null, so hidden knobs drive
        /// nothing.
        /// </summary>
        private void UpdateKnobProperty()
        {
            if (IsChecked && parent.Recursive != null)
            {
                IProperty[] props = GetProperties();
                if (props == null)
                    return;
                var knobs = parent.KnobPanel.Knobs;
                for (int i = 0; i < knobs.Count; i++)
                {
                    // For Curve with three properties, knobs 3 and 4 are set to null.
                    knobs[i].Prop = (i < props.Length) ? props[i] : null;
                }
            }
        }

        /// <summary>
        /// Every group receives each change. Unchecked groups leave the knobs alone, so the order
        /// in which handlers run does not matter.
        /// </summary>
        protected void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterKey"))
            {
                Update();
            }
            else if (e.PropertyName.Equals("MasterParam"))
            {
                // The group equal to the new MasterParam becomes checked, and all other groups
                // become unchecked.
                IsChecked = (parent.MasterParam == Type);
                UpdateKnobDisplay();
            }
        }
    }

    /// <summary>
    /// A knob group over fixed output recursive parameters of the master key.
    /// </summary>
    public class eDPMRecursiveParamGroupModel : eDPMRecursiveParamGroupBaseModel
    {
        private ParamType type;
        private Func<DPM.DPMOutputRecursive, IProperty[]> props;

        /// <summary>
        /// Set once by the constructor; it is the key of the group in ParamDic.
        /// </summary>
        public override ParamType Type { get { return type; } }

        public eDPMRecursiveParamGroupModel(ParamType type, Func<DPM.DPMOutputRecursive, IProperty[]> props, string[] titles, eDPMOutputRecursive_ViewModel parent)
        {
            this.type = type;
            this.props = props;
            this.Titles = titles;
            this.parent = parent;
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        protected override IProperty[] GetProperties()
        {
            // Returns the properties in the order given to the constructor, which matches Titles.
            return props(parent.Recursive);
        }
    }

    /// <summary>
    /// Tension, continuity and bias of the recursive path; its hold and type show on the path
    /// buttons.
    /// </summary>
    public class eDPMRecursiveCurveParamModel : eDPMRecursiveParamGroupBaseModel
    {
        public override ParamType Type { get { return ParamType.Curve; } }

        public eDPMRecursiveCurveParamModel(eDPMOutputRecursive_ViewModel parent)
        {
            this.Titles = new[]
            {
                LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Tension").InnerText,
                LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Continuity").InnerText,
                LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Bias").InnerText
            };
            this.parent = parent;
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        protected override IProperty[] GetProperties()
        {
            // Update calls this only after Recursive is non-null, which requires MasterKey to be
            // set.
            PathControl path = parent.MasterKey.GetPathControlByEnum(parent.eDPMHelper, iDPMFrFeature.RecursivePath);
            if (path == null)
                return null;

            // Each read also sets the Linear, SLinear, Curve and Hold buttons from the path,
            // including reads made by UpdateKnobProperty.
            DPMPathButtons.Show(path, (feature, on) => parent.PathControlDic[feature].IsChecked = on);
            // The order matches Titles: Tension, Continuity, Bias.
            return new[] { path.Tension, path.Continuity, path.Bias };
        }
    }

    /// <summary>
    /// Display state of one knob of the page.
    /// </summary>
    public class eDPMKnobBaseModel : ModelBase
    {
        private string title;
        private IProperty prop;
        /// <summary>
        /// Starts collapsed until a checked group gives the knob a title.
        /// </summary>
        private Visibility visibility = Visibility.Collapsed;

        public string Title
        {
            get { return title; }
            set { if (title != value) { title = value; OnPropertyChanged("Title"); } }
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
    public class eDPMKnobPanelModel : ModelBase
    {
        private bool isEnabled;

        public bool IsEnabled
        {
            get { return isEnabled; }
            set { if (isEnabled != value) { isEnabled = value; OnPropertyChanged("IsEnabled"); } }
        }

        public List<eDPMKnobBaseModel> Knobs { get; private set; }

        public eDPMKnobPanelModel()
        {
            // Five knobs cover the largest group, Appearance, and match the page's five knob
            // controls.
            Knobs = new List<eDPMKnobBaseModel>
            {
                new eDPMKnobBaseModel(),
                new eDPMKnobBaseModel(),
                new eDPMKnobBaseModel(),
                new eDPMKnobBaseModel(),
                new eDPMKnobBaseModel()
            };
        }
    }

    /// <summary>
    /// Check state of one path-control button, stored in PathControlDic under its Type.
    /// </summary>
    public class eDPMPathControlModel : ModelBase
    {
        private bool isChecked;

        public iDPMFrFeature Type { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public eDPMPathControlModel(iDPMFrFeature type)
        {
            Type = type;
        }
    }

    /// <summary>
    /// Routes path settings to the recursive path of the channel's DPM.
    /// </summary>
    public class eDPMRecursiveSetter : eDPMPropertySetter
    {
        public override PathControl GetChannelPathControl(eDPMChannel key, iDPMFrFeature type)
        {
            // A channel that is not a KeyerBase or has no DPM yields null. The type argument is
            // ignored, so the recursive path is always returned.
            KeyerBase keyer = key as KeyerBase;
            return (keyer != null && keyer.DPM != null) ? keyer.DPM.RecursivePath.Path.PathControls : null;
        }

        public override void SetChannelPathControl(eDPMChannel key, E_PID pid, object value, Type dataType)
        {
            // Always resolves the recursive path of the channel and hands it to the base
            // SetPathControl together with the data type, PID and value.
            SetPathControl(dataType, pid, value, GetChannelPathControl(key, iDPMFrFeature.RecursivePath));
        }
    }
}
