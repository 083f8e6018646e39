/*
 * Page model for the output recursive page. It holds the mode, strobe and matte buttons, four
 * switches, four knob groups sharing five knobs, and the path button states, and each of these
 * reads the master key's DPM through Recursive. UpdateMasterKey enables or disables the page.
 * Changing MasterKey makes every knob group refresh through its PropertyChanged subscription.
 * MasterParam selects which group is checked and binds titles, visibility and properties onto the
 * shared knobs. iDPMRecursiveSetter sends path writes to each DPM's recursive path rather than its
 * main path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using CplClient;
using Devices;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using SharedEnums;
using UIShared.ViewModel;

namespace MMS_Master.Pages.iDPM.OutputRecursive
{
    /// <summary>
    /// Page model of the iDPM output recursive page: the recursive mode, strobe, matte and
    /// switches of the master key's DPM, its wind, appearance and matte color groups, and the
    /// recursive path.
    /// </summary>
    public class iDPMOutputRecursive_ViewModel : PageModelBase
    {
        /// <summary>
        /// Null while the page is disabled. Every group reads the DPM through it.
        /// </summary>
        private iDPMMECommonModel masterKey;
        /// <summary>
        /// Starts at None. Init then sets Appearance after the groups exist, so the change
        /// notification reaches them.
        /// </summary>
        private ParamType masterParam = ParamType.None;
        private bool isPanelEnabled;

        /// <summary>
        /// A single keyer area, a shared instance. CleanUp and Resubscribe walk this dictionary.
        /// </summary>
        private Dictionary<DPMContent, iDPMTabViewModel> areas = new Dictionary<DPMContent, iDPMTabViewModel>
        {
            { DPMContent.IDPMKeyer, iDPMKeyerAreaModelME.Instance }
        };

        public IEnumerable<iDPMTabViewModel> Areas
        {
            // Yields only the keyer area.
            get { yield return areas[DPMContent.IDPMKeyer]; }
        }

        public iDPMOutputRecursive_ViewModel()
        {
            iDPMHelper = new iDPMRecursiveSetter();
            // Five slots, filled by the page with its five knobs.
            KnobControls = new MMS_Knob_Control[5];
            MasterKnobControl = null;
            // Init runs after iDPMHelper is set, because the curve group built in Init reads the
            // path through it.
            Init();
        }

        #region Properties

        /// <summary>
        /// Also used by the page to write path values for the selected items.
        /// </summary>
        public iDPMRecursiveSetter iDPMHelper { get; private set; }
        public iDPMKnobPanelModel KnobPanel { get; private set; }
        public List<iDPMRecursiveButtonModel> Modes { get; private set; }
        public List<iDPMRecursiveButtonModel> StrobeTypes { get; private set; }
        public List<iDPMRecursiveButtonModel> StrobeModes { get; private set; }
        public List<iDPMRecursiveButtonModel> MatteTypes { get; private set; }
        public Dictionary<FrType, iDPMRecursiveChkBoxModel> ChkBoxes { get; private set; }
        /// <summary>
        /// Holds four groups. The Curve entry is refreshed only by UpdatePathControl, and the
        /// others only by UpdateParams.
        /// </summary>
        public Dictionary<ParamType, iDPMRecursiveParamGroupBaseModel> ParamDic { get; private set; }
        /// <summary>
        /// The curve group sets these IsChecked values when it reads the path. The page reads Type
        /// from them when a path button is pressed.
        /// </summary>
        public Dictionary<iDPMFrFeature, iDPMPathControlModel> PathControlDic { get; private set; }

        public iDPMMECommonModel MasterKey
        {
            get { return masterKey; }
            // Notifies only when the reference changes. So setting the same key again does not
            // make the knob groups refresh.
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
            // Each group listens for this change to set IsChecked and rebind the knobs.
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

        public bool IsMultiSelect
        {
            get { return iDPMCommonModel.Instance.IsMultiSelect; }
            // The shared model holds the value and this setter raises no notification. Resubscribe
            // raises it so the view rereads it.
            set { iDPMCommonModel.Instance.IsMultiSelect = value; }
        }

        /// <summary>
        /// The master key's output recursive device, or null without a master key with a DPM.
        /// </summary>
        public DPM.DPMOutputRecursive Recursive
        {
            // Every button, switch and group reads through this, so they all show values from the
            // master key only.
            get { return (MasterKey != null && MasterKey.DPMDevice != null) ? MasterKey.DPMDevice.OutputRecursive : null; }
        }

        #endregion

        #region Methods

        private void Init()
        {
            PathControlDic = new Dictionary<iDPMFrFeature, iDPMPathControlModel>()
            {
                { iDPMFrFeature.Linear, new iDPMPathControlModel(iDPMFrFeature.Linear) },
                { iDPMFrFeature.SLinear, new iDPMPathControlModel(iDPMFrFeature.SLinear) },
                { iDPMFrFeature.Curve, new iDPMPathControlModel(iDPMFrFeature.Curve) },
                { iDPMFrFeature.PathHold, new iDPMPathControlModel(iDPMFrFeature.PathHold) },
            };

            Modes = new List<iDPMRecursiveButtonModel>();
            // None gets no button. Each other value becomes a button named by the enum's ToString,
            // and its value is cast to short for comparing with the device value.
            foreach (RecursiveMode mode in Enum.GetValues(typeof(RecursiveMode)))
            {
                if (mode != RecursiveMode.None)
                    Modes.Add(new iDPMRecursiveButtonModel(mode.ToString(), (short)mode, r => r.Mode, this));
            }
            StrobeTypes = new List<iDPMRecursiveButtonModel>();
            foreach (StrobeType type in Enum.GetValues(typeof(StrobeType)))
            {
                StrobeTypes.Add(new iDPMRecursiveButtonModel(type.ToString(), (short)type, r => r.StrobeType, this));
            }
            StrobeModes = new List<iDPMRecursiveButtonModel>();
            foreach (StrobeMode mode in Enum.GetValues(typeof(StrobeMode)))
            {
                StrobeModes.Add(new iDPMRecursiveButtonModel(mode.ToString(), (short)mode, r => r.StrobeMode, this));
            }
            MatteTypes = new List<iDPMRecursiveButtonModel>();
            foreach (MatteType type in Enum.GetValues(typeof(MatteType)))
            {
                MatteTypes.Add(new iDPMRecursiveButtonModel(type.ToString(), (short)type, r => r.MatteMode, this));
            }
            // Each switch reads and writes one boolean property of a DPM's output recursive.
            ChkBoxes = new Dictionary<FrType, iDPMRecursiveChkBoxModel>()
            {
                { FrType.Loop, new iDPMRecursiveChkBoxModel(FrType.Loop, r => r.LoopOn, this) },
                { FrType.FrameReset, new iDPMRecursiveChkBoxModel(FrType.FrameReset, r => r.KeyframeResetOn, this) },
                { FrType.ForceStrobe, new iDPMRecursiveChkBoxModel(FrType.ForceStrobe, r => r.ForceStrobeOn, this) },
                { FrType.ShowPicOn, new iDPMRecursiveChkBoxModel(FrType.ShowPicOn, r => r.ShowPictureOn, this) }
            };

            // The knob panel exists before the groups, which write to its knobs once checked.
            KnobPanel = new iDPMKnobPanelModel();
            // Each Titles array runs in the same order as its property array, so knob i shows
            // title i and property i. Wind uses 2 of the 5 knobs, Appearance 5, Matte Color 4 and
            // Curve 3.
            ParamDic = new Dictionary<ParamType, iDPMRecursiveParamGroupBaseModel>()
            {
                { ParamType.Wind, new iDPMRecursiveParamGroupModel(ParamType.Wind,
                    r => new[] { r.WindDirection, r.WindSpeed },
                    new[] { "Direction", "Speed" }, this) },
                { ParamType.Appearance, new iDPMRecursiveParamGroupModel(ParamType.Appearance,
                    r => new[] { r.PictureDecay, r.StarDecay, r.Blur, r.Period, r.OnTime },
                    new[] { "Picture Decay", "Star Decay", "Blur", "Period", "On Time" }, this) },
                { ParamType.MatteColor, new iDPMRecursiveParamGroupModel(ParamType.MatteColor,
                    r => new[] { r.MatteHue, r.MatteSaturation, r.MatteBrightness, r.MatteHueSpeed },
                    new[] {
                        LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Hue").InnerText,
                        LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Saturation").InnerText,
                        LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Brightness").InnerText,
                        "Hue Speed" }, this) },
                { ParamType.Curve, new iDPMRecursiveCurveParamModel(this) }
            };

            // Raises MasterParam, so Appearance becomes the checked group and takes the knobs.
            MasterParam = ParamType.Appearance;
        }

        public void CleanUp()
        {
            foreach (var area in areas)
            {
                area.Value.Unsubscribe();
            }
        }

        public void Resubscribe()
        {
            foreach (var area in areas)
            {
                // Partitions are hidden again before each area resubscribes.
                area.Value.IsPartitionShown = false;
                area.Value.Subscribe();
            }
            OnPropertyChanged("IsMultiSelect");
            // Selects the global master keyer in the keyer area, if there is one.
            SelectGlobalDelegation();
        }

        public void SelectGlobalDelegation()
        {
            int meIndex;
            int busIndex;
            if (Delegation_Model.GetInstance().MasterKeyer != null)
            {
                // Gets the ME and bus indices of the delegated master keyer from its DID. Without
                // a master keyer nothing is selected.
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
            if (key == null || key.IsVisible == Visibility.Collapsed || key.DPMDevice == null)
            {
                MasterKey = null;
                IsPanelEnabled = false;
                KnobPanel.IsEnabled = false;
                return;
            }

            // Groups refresh only when this differs from the old key. The buttons and switches are
            // refreshed on every call by UpdateFeatures.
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
            // Each button and switch dereferences Recursive through its lambda, so nothing may run
            // without a master key DPM.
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
                // The curve values come from the path, not the output recursive, and
                // UpdatePathControl refreshes them.
                if (param.Key != ParamType.Curve)
                {
                    param.Value.Update();
                }
            }
        }

        public void UpdatePathControl()
        {
            // Init always adds the Curve entry, so this lookup finds it.
            ParamDic[ParamType.Curve].Update();
        }

        public void UpdateEffectState(List<iDPMMECommonModel> assignedList)
        {
            iDPMEffectStateModel.Instance.UpdateiDPMEffectState(assignedList, true);
        }

        #endregion
    }

    //---------------------------------------------------------------------------------------------

    /// <summary>
    /// One button of a choice (recursive mode, strobe type, strobe mode, matte type); checked while
    /// its value is the master key's setting, and SetValue writes that value.
    /// </summary>
    public class iDPMRecursiveButtonModel : ModelBase
    {
        /// <summary>
        /// Reads from the parent's master key but writes to whichever item it is given.
        /// </summary>
        private iDPMOutputRecursive_ViewModel parent;
        private Func<DPM.DPMOutputRecursive, IProperty> property;
        private bool isChecked;

        public string Name { get; private set; }
        public short Value { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public iDPMRecursiveButtonModel(string name, short value, Func<DPM.DPMOutputRecursive, IProperty> property, iDPMOutputRecursive_ViewModel parent)
        {
            Name = name;
            Value = value;
            this.property = property;
            this.parent = parent;
        }

        public void Update()
        {
            // Callers first check that parent.Recursive is not null. A null property value leaves
            // IsChecked unchanged.
            IProperty prop = property(parent.Recursive);
            if (prop.Property != null)
            {
                // For example, a button with Value 2 is checked when the device property holds 2,
                // and its siblings are unchecked.
                IsChecked = (Convert.ToInt16(prop.Property) == Value);
            }
        }

        public void SetValue(iDPMMECommonModel model)
        {
            if (model.DPMDevice != null)
            {
                // Writes to the given item's own DPM, so each selected item gets the same value.
                property(model.DPMDevice.OutputRecursive).Property = Value;
            }
        }
    }

    /// <summary>
    /// A switch (loop, keyframe reset, force strobe, show picture); SetValue writes the opposite
    /// of the shown state, so pressing toggles.
    /// </summary>
    public class iDPMRecursiveChkBoxModel : ModelBase
    {
        private iDPMOutputRecursive_ViewModel parent;
        private Func<DPM.DPMOutputRecursive, IProperty> property;
        private bool isChecked;

        public FrType Type { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public iDPMRecursiveChkBoxModel(FrType type, Func<DPM.DPMOutputRecursive, IProperty> property, iDPMOutputRecursive_ViewModel parent)
        {
            Type = type;
            this.property = property;
            this.parent = parent;
        }

        public void Update()
        {
            // As with the buttons, a null property value keeps the last shown state.
            IProperty prop = property(parent.Recursive);
            if (prop.Property != null)
            {
                IsChecked = Convert.ToBoolean(prop.Property);
            }
        }

        public void SetValue(iDPMMECommonModel model)
        {
            if (model.DPMDevice != null)
            {
                // Uses the master key's shown state. If the master is on, every selected item is
                // switched off, whatever its own state.
                property(model.DPMDevice.OutputRecursive).Property = !IsChecked;
            }
        }
    }

    /// <summary>
    /// Base of the knob groups. The group whose Type is the parent's MasterParam is checked and
    /// binds the shared knobs.
    /// </summary>
    public abstract class iDPMRecursiveParamGroupBaseModel : ModelBase
    {
        protected iDPMOutputRecursive_ViewModel parent;
        private bool isChecked;
        /// <summary>
        /// Replaced as a whole on each refresh, so the binding sees a new list.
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
            protected set { values = value; OnPropertyChanged("Values"); }
        }

        /// <summary>
        /// Null while there is nothing to show.
        /// </summary>
        protected abstract IProperty[] GetProperties();

        public virtual void Update()
        {
            // Returns with no master key DPM, or when GetProperties returns null, keeping the last
            // shown values.
            if (parent.Recursive == null)
                return;

            IProperty[] props = GetProperties();
            if (props == null)
                return;
            var texts = new List<string>();
            foreach (IProperty prop in props)
            {
                // A missing property or value shows as null text at that position.
                texts.Add((prop != null && prop.Property != null) ? prop.Property.ToString() : null);
            }
            Values = texts;
            // Rebinds the knobs only when this group is checked.
            UpdateKnobProperty();
        }

        /// <summary>
        /// Unchecked groups leave the knobs alone, so only the checked group writes them. For
        /// example, Wind shows Direction and Speed on knobs 0 and 1 and collapses knobs 2 to 4 with
        /// null titles.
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
                    // Knobs beyond the group's property count are bound to null.
                    knobs[i].Prop = (i < props.Length) ? props[i] : null;
                }
            }
        }

        protected void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A new master key rereads the values. A new MasterParam changes which group owns the
            // knobs.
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
    }

    /// <summary>
    /// A knob group over fixed output recursive parameters of the master key.
    /// </summary>
    public class iDPMRecursiveParamGroupModel : iDPMRecursiveParamGroupBaseModel
    {
        private ParamType type;
        private Func<DPM.DPMOutputRecursive, IProperty[]> props;

        public override ParamType Type { get { return type; } }

        public iDPMRecursiveParamGroupModel(ParamType type, Func<DPM.DPMOutputRecursive, IProperty[]> props, string[] titles, iDPMOutputRecursive_ViewModel parent)
        {
            this.type = type;
            this.props = props;
            this.Titles = titles;
            this.parent = parent;
            // Subscribing here makes the group react to MasterKey and MasterParam changes from
            // then on.
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        protected override IProperty[] GetProperties()
        {
            // Callers check parent.Recursive for null before this runs.
            return props(parent.Recursive);
        }
    }

    /// <summary>
    /// Tension, continuity and bias of the recursive path; its hold and type show on the path
    /// buttons.
    /// </summary>
    public class iDPMRecursiveCurveParamModel : iDPMRecursiveParamGroupBaseModel
    {
        public override ParamType Type { get { return ParamType.Curve; } }

        public iDPMRecursiveCurveParamModel(iDPMOutputRecursive_ViewModel parent)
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
            // Reads the recursive path of the master key through the recursive setter. Without a
            // path it returns null, and the refresh stops.
            PathControl path = parent.MasterKey.GetPathControlByEnum(parent.iDPMHelper, iDPMFrFeature.RecursivePath);
            if (path == null)
                return null;

            // Each read also sets the hold and path-type buttons, so they refresh whenever the
            // curve values are read or the knobs are rebound.
            DPMPathButtons.Show(path, (feature, on) => parent.PathControlDic[feature].IsChecked = on);
            // The order matches Titles: tension, continuity, bias.
            return new[] { path.Tension, path.Continuity, path.Bias };
        }
    }

    /// <summary>
    /// Display state of one knob of the page.
    /// </summary>
    public class iDPMKnobBaseModel : ModelBase
    {
        private string title;
        private IProperty prop;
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
            // The notification is raised on every set, even when the property is the same.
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
            set { if (isEnabled != value) { isEnabled = value; OnPropertyChanged("IsEnabled"); } }
        }

        public List<iDPMKnobBaseModel> Knobs { get; private set; }

        public iDPMKnobPanelModel()
        {
            // Five knobs, to match the page's five KnobControls. A group with more properties than
            // knobs shows only the first five.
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
    /// Routes path settings to the recursive path of the keyer's or background's DPM.
    /// </summary>
    public class iDPMRecursiveSetter : iDPMPropertySetter
    {
        public override PathControl GetKeyerPathControl(IKeyer key, iDPMFrFeature type)
        {
            // The feature argument is ignored. It returns the DPM's recursive path, or null when
            // there is no DPM.
            return (key.DPM != null) ? key.DPM.RecursivePath.Path.PathControls : null;
        }

        public override PathControl GetBkgdPathControl(Bkgd bkgd, iDPMFrFeature type)
        {
            return (bkgd.DPM != null) ? bkgd.DPM.RecursivePath.Path.PathControls : null;
        }

        public override void SetKeyerPathControl(IKeyer key, E_PID pid, object value, Type dataType)
        {
            // Writes go to the path returned above, always the recursive one.
            SetPathControl(dataType, pid, value, GetKeyerPathControl(key, iDPMFrFeature.RecursivePath));
        }

        public override void SetBkgdPathControl(Bkgd bkgd, E_PID pid, object value, Type dataType)
        {
            SetPathControl(dataType, pid, value, GetBkgdPathControl(bkgd, iDPMFrFeature.RecursivePath));
        }
    }
}
