/*
 * Holds the display state of the splits and mirrors page: six switches, three knob groups, four
 * path buttons and a panel of five shared knobs. The page calls UpdateMasterKey, and setting
 * MasterKey raises PropertyChanged. Each group listens for that event and refreshes its values
 * from SplitsMirrors, which is derived from the master key and is null when there is none. When
 * MasterParam changes, each group recomputes IsChecked, and only the checked group writes its
 * titles and IProperty objects into the shared knobs. Switches read from the master key's device
 * but write to every selected item's device through the same property selector.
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

namespace MMS_Master.Pages.eDPM.EDPM.SplitMirror
{
    /// <summary>
    /// Page model of the eDPM splits and mirrors page: the mirror, double image and splits switches
    /// of the master channel's DPM, its splits and separate sides groups, and the splits path.
    /// </summary>
    public class eDPMSplitMirror_ViewModel : PageModelBase
    {
        private eDPMBusCommonModel masterKey;
        /// <summary>
        /// Starting at None makes the assignment to Splits at the end of Init a real change, which
        /// raises MasterParam and checks the Splits group.
        /// </summary>
        private E_ParamType masterParam = E_ParamType.None;
        private bool isPanelEnabled;

        /// <summary>
        /// The page has a single keyer area; CleanUp and Resubscribe iterate this dictionary.
        /// </summary>
        private Dictionary<DPMContent, eDPMTabViewModel> areas = new Dictionary<DPMContent, eDPMTabViewModel>
        {
            { DPMContent.IDPMKeyer, eDPMKeyerAreaModel.Instance }
        };

        public IEnumerable<eDPMTabViewModel> Areas
        {
            get { yield return areas[DPMContent.IDPMKeyer]; }
        }

        public eDPMSplitMirror_ViewModel()
        {
            eDPMHelper = new eDPMSplitSetter();
            // Five slots, filled by the page with its five knob controls.
            KnobControls = new MMS_Knob_Control[5];
            MasterKnobControl = null;
            Init();
        }

        #region Properties

        public eDPMSplitSetter eDPMHelper { get; private set; }
        public eDPMKnobPanelModel KnobPanel { get; private set; }
        public Dictionary<E_FeatureType, eDPMSplitChkBoxModel> ChkBoxes { get; private set; }
        public Dictionary<E_ParamType, eDPMSplitParamGroupBaseModel> ParamDic { get; private set; }
        public Dictionary<iDPMFrFeature, eDPMPathControlModel> PathControlDic { get; private set; }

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

        public E_ParamType MasterParam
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

        public bool IsMultiSelect
        {
            // The value lives in the shared eDPMCommonModel, so the setter raises no change here;
            // Resubscribe raises it explicitly.
            get { return eDPMCommonModel.Instance.IsMultiSelect; }
            set { eDPMCommonModel.Instance.IsMultiSelect = value; }
        }

        /// <summary>
        /// The master key's splits and mirrors device, or null without a master key with a DPM.
        /// </summary>
        public DPM.DPMSplitsMirrors SplitsMirrors
        {
            get { return (MasterKey != null && MasterKey.DPMDevice != null) ? MasterKey.DPMDevice.SplitsMirrors : null; }
        }

        #endregion

        #region Methods

        private static string Text(string key)
        {
            // SelectSingleNode returns null for a missing node, so each key passed here must exist
            // in the localization file.
            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/SplitsMirrors/" + key).InnerText;
        }

        private void Init()
        {
            // DPMPathButtons.Show writes through this dictionary, so every feature it reports must
            // be a key here.
            PathControlDic = new Dictionary<iDPMFrFeature, eDPMPathControlModel>()
            {
                { iDPMFrFeature.Linear, new eDPMPathControlModel(iDPMFrFeature.Linear) },
                { iDPMFrFeature.SLinear, new eDPMPathControlModel(iDPMFrFeature.SLinear) },
                { iDPMFrFeature.Curve, new eDPMPathControlModel(iDPMFrFeature.Curve) },
                { iDPMFrFeature.PathHold, new eDPMPathControlModel(iDPMFrFeature.PathHold) },
            };

            // Each selector picks one property from any DPMSplitsMirrors, so the same model can
            // read the master's device in Update and write each item's device in SetValue.
            ChkBoxes = new Dictionary<E_FeatureType, eDPMSplitChkBoxModel>()
            {
                { E_FeatureType.MirrorTop, new eDPMSplitChkBoxModel(E_FeatureType.MirrorTop, Text("MirrorTop"), s => s.Top, this) },
                { E_FeatureType.MirrorRight, new eDPMSplitChkBoxModel(E_FeatureType.MirrorRight, Text("MirrorRight"), s => s.Right, this) },
                { E_FeatureType.MirrorLeft, new eDPMSplitChkBoxModel(E_FeatureType.MirrorLeft, Text("MirrorLeft"), s => s.Left, this) },
                { E_FeatureType.MirrorBottom, new eDPMSplitChkBoxModel(E_FeatureType.MirrorBottom, Text("MirrorBottom"), s => s.Bottom, this) },
                { E_FeatureType.DoubleImage, new eDPMSplitChkBoxModel(E_FeatureType.DoubleImage, Text("DoubleImage"), s => s.DoubleImage, this) },
                { E_FeatureType.SplitsOn, new eDPMSplitChkBoxModel(E_FeatureType.SplitsOn, Text("SplitsOn"), s => s.Mode, this) }
            };

            // The knob panel exists before the groups, which write to its knobs once checked.
            KnobPanel = new eDPMKnobPanelModel();
            // Titles line up with properties by index: Splits has five, SeparateSides four, and
            // Curve three. Knobs beyond the count are hidden.
            ParamDic = new Dictionary<E_ParamType, eDPMSplitParamGroupBaseModel>()
            {
                { E_ParamType.Splits, new eDPMSplitParamGroupModel(E_ParamType.Splits,
                    s => new[] { s.HorAxis, s.VerAxis, s.HorSeparation, s.VertSeparation, s.AllSeparation },
                    new[] { Text("HorCenter"), Text("VertCenter"),
                        Text("HorSep"), Text("VertSep"), Text("AllSep") }, this) },
                { E_ParamType.SeparateSides, new eDPMSplitParamGroupModel(E_ParamType.SeparateSides,
                    s => new[] { s.TopSeparation, s.BottomSeparation, s.LeftSeparation, s.RightSeparation },
                    new[] { Text("Top"), Text("Bottom"),
                        Text("Left"), Text("Right") }, this) },
                { E_ParamType.Curve, new eDPMSplitCurveParamModel(this) }
            };

            // The groups subscribed to PropertyChanged in their constructors, so this assignment
            // reaches them and the Splits group binds the knobs.
            MasterParam = E_ParamType.Splits;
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
                area.Value.Subscribe();
            }
            // Refreshes bindings to the shared multi-select flag, which may have changed while the
            // page was away.
            OnPropertyChanged("IsMultiSelect");
            foreach (var area in areas)
            {
                area.Value.SelectGlobalDelegation();
            }
        }

        /// <summary>
        /// A missing or hidden key, or one without a DPM, disables the page; setting MasterKey
        /// makes the groups refresh themselves.
        /// </summary>
        public void UpdateMasterKey(eDPMBusCommonModel key)
        {
            // Any of these three conditions clears the master key and disables both the panel and
            // the knobs.
            if (key == null || key.IsVisible == Visibility.Collapsed || key.DPMDevice == null)
            {
                MasterKey = null;
                IsPanelEnabled = false;
                KnobPanel.IsEnabled = false;
                return;
            }

            // The groups refresh through PropertyChanged only when the key actually changes; the
            // switches are not subscribed, so UpdateFeatures is called here.
            MasterKey = key;
            IsPanelEnabled = true;
            KnobPanel.IsEnabled = true;
            UpdateFeatures();
        }

        /// <summary>
        /// Refreshes the mirror, double image and splits switches.
        /// </summary>
        public void UpdateFeatures()
        {
            // Without a master key that has a DPM, the switches keep their last state.
            if (SplitsMirrors == null)
                return;

            foreach (var chkBox in ChkBoxes.Values)
            {
                chkBox.Update();
            }
        }

        public void UpdateParams()
        {
            foreach (var param in ParamDic)
            {
                // Curve is skipped because its values come from the splits path, which
                // UpdatePathControl refreshes.
                if (param.Key != E_ParamType.Curve)
                {
                    param.Value.Update();
                }
            }
        }

        public void UpdatePathControl()
        {
            ParamDic[E_ParamType.Curve].Update();
        }

        public void UpdateEffectState(List<eDPMBusCommonModel> assignedList)
        {
            iDPMEffectStateModel.Instance.UpdateeDPMEffectState(assignedList, true);
        }

        #endregion
    }

    //---------------------------------------------------------------------------------------------

    /// <summary>
    /// A switch (mirror top, right, left or bottom, double image, splits on); SetValue writes the
    /// opposite of the shown state, so pressing toggles.
    /// </summary>
    public class eDPMSplitChkBoxModel : ModelBase
    {
        private eDPMSplitMirror_ViewModel parent;
        private Func<DPM.DPMSplitsMirrors, IProperty> property;
        private bool isChecked;

        public E_FeatureType Type { get; private set; }
        public string Name { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public eDPMSplitChkBoxModel(E_FeatureType type, string name, Func<DPM.DPMSplitsMirrors, IProperty> property, eDPMSplitMirror_ViewModel parent)
        {
            Type = type;
            Name = name;
            this.property = property;
            this.parent = parent;
        }

        public void Update()
        {
            // Only reached through UpdateFeatures, which has already checked that SplitsMirrors is
            // not null.
            IProperty prop = property(parent.SplitsMirrors);
            if (prop.Property != null)
            {
                // A null property value leaves the shown state unchanged.
                IsChecked = Convert.ToBoolean(prop.Property);
            }
        }

        public void SetValue(eDPMBusCommonModel model)
        {
            // Items without a DPM are skipped.
            if (model.DPMDevice != null)
            {
                property(model.DPMDevice.SplitsMirrors).Property = !IsChecked;
            }
        }
    }

    /// <summary>
    /// Base of the knob groups. The group whose Type is the parent's MasterParam is checked and
    /// binds the shared knobs.
    /// </summary>
    public abstract class eDPMSplitParamGroupBaseModel : ModelBase
    {
        protected eDPMSplitMirror_ViewModel parent;
        private bool isChecked;
        private List<string> values = new List<string>();

        public abstract E_ParamType Type { get; }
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
            if (parent.SplitsMirrors == null)
                return;

            // Null entries in the result become null texts, so positions stay aligned with the
            // knobs.
            IProperty[] props = GetProperties();
            if (props == null)
                return;
            var texts = new List<string>();
            foreach (IProperty prop in props)
            {
                texts.Add((prop != null && prop.Property != null) ? prop.Property.ToString() : null);
            }
            // A new list is assigned so that the setter raises Values.
            Values = texts;
            UpdateKnobProperty();
        }

        public void UpdateKnobDisplay()
        {
            // Only the checked group touches titles and visibility. Unchecked groups receiving the
            // same MasterParam change leave the knobs alone, so the order in which groups are
            // notified does not matter.
            if (IsChecked)
            {
                var knobs = parent.KnobPanel.Knobs;
                for (int i = 0; i < knobs.Count; i++)
                {
                    // With SeparateSides, for example, four titles fill knobs 0 to 3 and knob 4 is
                    // hidden; with Curve, knobs 3 and 4 are hidden.
                    knobs[i].Title = (i < Titles.Length) ? Titles[i] : null;
                    knobs[i].Visibility = (i < Titles.Length) ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            UpdateKnobProperty();
        }

        private void UpdateKnobProperty()
        {
            if (IsChecked && parent.SplitsMirrors != null)
            {
                IProperty[] props = GetProperties();
                if (props == null)
                    return;
                var knobs = parent.KnobPanel.Knobs;
                for (int i = 0; i < knobs.Count; i++)
                {
                    // Knobs past the group's property count get a null property.
                    knobs[i].Prop = (i < props.Length) ? props[i] : null;
                }
            }
        }

        protected void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A MasterKey change refreshes values; a MasterParam change rebinds the knobs.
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
    /// A knob group over fixed splits and mirrors parameters of the master key.
    /// </summary>
    public class eDPMSplitParamGroupModel : eDPMSplitParamGroupBaseModel
    {
        private E_ParamType type;
        private Func<DPM.DPMSplitsMirrors, IProperty[]> props;

        public override E_ParamType Type { get { return type; } }

        public eDPMSplitParamGroupModel(E_ParamType type, Func<DPM.DPMSplitsMirrors, IProperty[]> props, string[] titles, eDPMSplitMirror_ViewModel parent)
        {
            this.type = type;
            this.props = props;
            this.Titles = titles;
            this.parent = parent;
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        protected override IProperty[] GetProperties()
        {
            return props(parent.SplitsMirrors);
        }
    }

    /// <summary>
    /// Tension, continuity and bias of the splits path; its hold and type show on the path
    /// buttons.
    /// </summary>
    public class eDPMSplitCurveParamModel : eDPMSplitParamGroupBaseModel
    {
        public override E_ParamType Type { get { return E_ParamType.Curve; } }

        public eDPMSplitCurveParamModel(eDPMSplitMirror_ViewModel parent)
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
            // SplitsMirrors being non-null, which callers check first, means MasterKey is not null
            // here.
            PathControl path = parent.MasterKey.GetPathControlByEnum(parent.eDPMHelper, iDPMFrFeature.SplitMirrorPath);
            if (path == null)
                return null;

            // Every property fetch also pushes the path's hold and type state onto the path
            // buttons.
            DPMPathButtons.Show(path, (feature, on) => parent.PathControlDic[feature].IsChecked = on);
            // The order matches Titles: tension, continuity, bias.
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
        /// Knobs start hidden until a checked group shows them.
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
            // Five knobs, matching the five slots in KnobControls and the largest group, Splits.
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
    /// Routes path settings to the splits path of the channel's DPM.
    /// </summary>
    public class eDPMSplitSetter : eDPMPropertySetter
    {
        public override PathControl GetChannelPathControl(eDPMChannel key, iDPMFrFeature type)
        {
            KeyerBase keyer = key as KeyerBase;
            // Ignores the type argument and always returns the splits path, or null for a channel
            // that is not a KeyerBase or has no DPM.
            return (keyer != null && keyer.DPM != null) ? keyer.DPM.SplitMirrorsPath.Path.PathControls : null;
        }

        public override void SetChannelPathControl(eDPMChannel key, E_PID pid, object value, Type dataType)
        {
            // Always resolves the splits path, so every path write from this page lands there.
            SetPathControl(dataType, pid, value, GetChannelPathControl(key, iDPMFrFeature.SplitMirrorPath));
        }
    }
}
