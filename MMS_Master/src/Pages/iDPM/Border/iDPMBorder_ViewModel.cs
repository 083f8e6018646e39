/*
 * Keeps the border page's state in one shared view model: the master key, which parameter group
 * drives the shared knobs, the selected tab and whether the path view is open. Setting MasterKey
 * or MasterParam raises PropertyChanged. The parameter groups listen to the parent and then
 * re-read the border or lay out the knobs; the colour and curve groups change the knobs only while
 * their Type equals MasterParam. CleanUp unsubscribes both keyer areas and writes the master key
 * back to the global delegation, and Resubscribe subscribes them again and reselects the delegated
 * keyer. The border mode buttons write a mode straight into an item's border state.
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

namespace MMS_Master.Pages.iDPM.Border
{
    /// <summary>
    /// Page model of the border page: the outside border's mode, colour, width, softness and
    /// opacity of the master key (its DPM on the iDPM tab, its resizer on the resizer tab) and
    /// the border path.
    /// </summary>
    public class iDPMBorder_ViewModel : PageModelBase
    {
        /// <summary>
        /// Guards the lazy creation in Instance so that concurrent first reads build a single
        /// object.
        /// </summary>
        private static readonly object syncLock = new object();
        /// <summary>
        /// Holds the most recently constructed page model, whether Instance built it or another
        /// caller used new directly.
        /// </summary>
        private static iDPMBorder_ViewModel _instance;

        private iDPMMECommonModel masterKey;
        /// <summary>
        /// Starts at None so that the BorderColor assignment at the end of Init counts as a change
        /// and raises MasterParam for the groups that are already subscribed.
        /// </summary>
        private ParamType masterParam = ParamType.None;
        private iDPMFrFeature pathControlType = iDPMFrFeature.None;
        private bool isPanelEnabled;
        private bool isAdjustPath;
        private bool isDPMSelected = true;
        private bool separateEdge = true;

        /// <summary>
        /// Maps each tab's content to its shared keyer area model. CleanUp and Resubscribe loop
        /// over this map, so both areas are always handled together.
        /// </summary>
        private Dictionary<DPMContent, iDPMTabViewModel> areas = new Dictionary<DPMContent, iDPMTabViewModel>
        {
            { DPMContent.IDPMKeyer, iDPMKeyerAreaModelME.Instance },
            { DPMContent.ResizerKeyer, ResizerKeyerAreaModelME.Instance }
        };

        /// <summary>
        /// Yields the iDPM keyer area and then the resizer area in that fixed order, whatever order
        /// the dictionary enumerates in.
        /// </summary>
        public IEnumerable<iDPMTabViewModel> Areas
        {
            get
            {
                yield return areas[DPMContent.IDPMKeyer];
                yield return areas[DPMContent.ResizerKeyer];
            }
        }

        public iDPMBorder_ViewModel()
        {
            // Assigned first so that anything reaching Instance during construction gets this
            // object.
            _instance = this;
            // Created before Init, so iDPMHelper is already set when the groups are built, and the
            // curve group can pass it to path lookups.
            iDPMHelper = new iDPMBorderSetter(this);
            // Five empty slots, one for each knob index from 0 to 4 that the groups use. The
            // colour and curve groups read slot 2 when they lay out the knobs.
            KnobControls = new MMS_Knob_Control[5];
            MasterKnobControl = null;
            Init();
        }

        public static iDPMBorder_ViewModel Instance
        {
            get
            {
                lock (syncLock)
                {
                    // The first access builds the model, and every later call returns that same
                    // object.
                    return _instance ?? (_instance = new iDPMBorder_ViewModel());
                }
            }
        }

        #region Properties

        public iDPMBorderSetter iDPMHelper { get; private set; }
        public iDPMKnobPanelModel KnobPanel { get; private set; }
        /// <summary>
        /// The colour, width, softness and opacity groups; shown while the mode is not Off.
        /// </summary>
        public iDPMBorderFeaturePanel BorderPanel { get; private set; }
        /// <summary>
        /// The Off / Square / Round mode buttons.
        /// </summary>
        public iDPMBorderPanel BorderModelPanel { get; private set; }
        public iDPMCurveParamModel CurveParam { get; private set; }
        public Dictionary<iDPMFrFeature, iDPMPathControlModel> PathControlDic { get; private set; }

        public iDPMMECommonModel MasterKey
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

        /// <summary>
        /// Passed to the setter with path writes; the border has a single path.
        /// </summary>
        public iDPMFrFeature PathControlType
        {
            get { return pathControlType; }
            set
            {
                if (pathControlType != value)
                {
                    pathControlType = value;
                    OnPropertyChanged("PathControlType");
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

        public bool IsAdjustPath
        {
            get { return isAdjustPath; }
            set
            {
                if (isAdjustPath != value)
                {
                    isAdjustPath = value;
                    OnPropertyChanged("IsAdjustPath");
                }
            }
        }

        /// <summary>
        /// True on the iDPM tab (the DPM's border), false on the resizer tab.
        /// </summary>
        public bool IsDPMSelected
        {
            get { return isDPMSelected; }
            set
            {
                if (isDPMSelected != value)
                {
                    isDPMSelected = value;
                    OnPropertyChanged("IsDPMSelected");
                }
            }
        }

        /// <summary>
        /// Whether the edges are adjusted separately; while false the width and softness knobs
        /// stay disabled.
        /// </summary>
        public bool SeparateEdge
        {
            get { return separateEdge; }
            set
            {
                if (separateEdge != value)
                {
                    separateEdge = value;
                    OnPropertyChanged("SeparateEdge");
                }
            }
        }

        /// <summary>
        /// Backed by the shared iDPMCommonModel; Resubscribe raises its change by hand.
        /// </summary>
        public bool IsMultiSelect
        {
            get { return iDPMCommonModel.Instance.IsMultiSelect; }
            set { iDPMCommonModel.Instance.IsMultiSelect = value; }
        }

        #endregion

        #region Methods

        private void Init()
        {
            // Holds one entry per path feature. The curve group's path-button callback indexes
            // this dictionary by feature, so a feature reported without an entry here would throw
            // KeyNotFoundException.
            PathControlDic = new Dictionary<iDPMFrFeature, iDPMPathControlModel>()
            {
                { iDPMFrFeature.Linear, new iDPMPathControlModel(iDPMFrFeature.Linear, this) },
                { iDPMFrFeature.SLinear, new iDPMPathControlModel(iDPMFrFeature.SLinear, this) },
                { iDPMFrFeature.Curve, new iDPMPathControlModel(iDPMFrFeature.Curve, this) },
                { iDPMFrFeature.PathHold, new iDPMPathControlModel(iDPMFrFeature.PathHold, this) },
            };

            // The knob panel and the parameter groups exist before the mode panel, which shows or
            // hides BorderPanel, and before MasterParam, which makes a group set up the knobs.
            KnobPanel = new iDPMKnobPanelModel(this);
            BorderPanel = new iDPMBorderFeaturePanel(this);
            BorderModelPanel = new iDPMBorderPanel(this);
            CurveParam = new iDPMCurveParamModel(this);

            // Raises MasterParam so that each group already subscribed sets IsChecked. The curve
            // group ends up unchecked and leaves the knobs alone.
            MasterParam = ParamType.BorderColor;
        }

        /// <summary>
        /// Unsubscribes both keyer areas and then publishes the page's current master key through
        /// SetGlobalMasterKey.
        /// </summary>
        public void CleanUp()
        {
            foreach (var area in areas)
            {
                area.Value.Unsubscribe();
            }
            SetGlobalMasterKey(MasterKey);
        }

        /// <summary>
        /// Reverses CleanUp when the page is shown again: it resubscribes both areas, refreshes
        /// IsMultiSelect and reselects the globally delegated keyer in both areas.
        /// </summary>
        public void Resubscribe()
        {
            foreach (var area in areas)
            {
                // The partition starts hidden every time the page is shown again.
                area.Value.IsPartitionShown = false;
                area.Value.Subscribe();
            }
            // IsMultiSelect has no backing field here. Bindings only pick up a value that changed
            // in the shared model while the page was away once this change is raised.
            OnPropertyChanged("IsMultiSelect");
            SelectGlobalDelegation();
        }

        public void SelectGlobalDelegation()
        {
            int meIndex;
            int busIndex;

            // With no global master keyer, nothing is reselected and both areas keep their current
            // selection.
            if (Delegation_Model.GetInstance().MasterKeyer != null)
            {
                // Splits the keyer's DID into its ME index and bus index. Both areas then select
                // the same keyer by those indices, as a Keyer.
                CPLHelper.GetKeyerID(Delegation_Model.GetInstance().MasterKeyer.DID, out meIndex, out busIndex, true);
                iDPMKeyerAreaModelME.Instance.SelectGlobalDelegation(meIndex, busIndex, METype.Keyer);
                ResizerKeyerAreaModelME.Instance.SelectGlobalDelegation(meIndex, busIndex, METype.Keyer);
            }
        }

        /// <summary>
        /// Keyer items set MasterKeyer and background items MasterBus; a null key leaves the
        /// delegation as it is.
        /// </summary>
        public void SetGlobalMasterKey(iDPMMECommonModel item)
        {
            if (item != null)
            {
                // Any other METype falls through the switch and changes nothing.
                switch (item.METype)
                {
                    case BusType.Keyer:
                        Delegation_Model.GetInstance().MasterKeyer = SystemResources.Frame.ME[item.MEIndex].Keyers[item.BusIndex];
                        break;
                    case BusType.Background:
                        Delegation_Model.GetInstance().MasterBus = SystemResources.Frame.ME[item.MEIndex].Bkgds[item.BusIndex];
                        break;
                }
            }
        }

        /// <summary>
        /// Toggles the path view. The curve belongs to it, so leaving the view with the curve
        /// selected falls back to the colour group.
        /// </summary>
        public void UpdateAdjustPath()
        {
            // Example: with the path view open and Curve selected, the call closes the view and
            // sets MasterParam to BorderColor, which raises MasterParam so the groups lay out the
            // knobs again. Opening the view leaves MasterParam as it is.
            IsAdjustPath = !IsAdjustPath;
            if (!IsAdjustPath && MasterParam == ParamType.Curve)
            {
                MasterParam = ParamType.BorderColor;
            }
        }

        public void UpdateTabSelection(DPMContent tab)
        {
            // Any tab other than the resizer tab, including IDPMKeyer, counts as the DPM tab. The
            // curve group re-reads its path when this value changes.
            IsDPMSelected = (tab != DPMContent.ResizerKeyer);
        }

        /// <summary>
        /// A missing or collapsed key disables the page; setting MasterKey makes the panels and
        /// groups refresh themselves.
        /// </summary>
        public void UpdateMasterKey(iDPMMECommonModel masterKey)
        {
            // A collapsed key counts as missing. The key is cleared and the knob panel is switched
            // off directly, because neither the colour group nor the curve group enables it
            // without a master key.
            if (masterKey == null || masterKey.IsVisible == Visibility.Collapsed)
            {
                MasterKey = null;
                IsPanelEnabled = false;
                KnobPanel.IsEnabled = false;
            }
            else
            {
                // MasterKey's setter raises a change only for a different key, but
                // CurveParam.Update runs either way. The path values therefore refresh even when
                // the same key is passed again, and when the key does change the curve group
                // updates twice.
                MasterKey = masterKey;
                // IsPanelEnabled is set after MasterKey, so handlers that run inside the MasterKey
                // change still see the old enabled state.
                IsPanelEnabled = true;
                CurveParam.Update();
            }
        }

        public override void UpdateSystemModel(E_SystemModel systemModel)
        {
            // The systemModel argument is not passed on; each keyer area refreshes itself.
            iDPMKeyerAreaModelME.Instance.UpdateSystemModel();
            ResizerKeyerAreaModelME.Instance.UpdateSystemModel();
        }

        public void UpdateEffectState(List<iDPMMECommonModel> assignedList)
        {
            // Passes the current tab along with the list, as IsDPMSelected.
            iDPMEffectStateModel.Instance.UpdateiDPMEffectState(assignedList, IsDPMSelected);
        }

        #endregion
    }

    //---------------------------------------------------------------------------------------------

    /// <summary>
    /// Base for a knob-driven parameter group of the border page. Each subclass follows the
    /// parent's MasterKey and MasterParam through its own handler.
    /// </summary>
    public abstract class iDPMParameterBaseModel : ModelBase
    {
        /// <summary>
        /// Each subclass constructor sets this field and subscribes to the parent's
        /// PropertyChanged.
        /// </summary>
        protected iDPMBorder_ViewModel parent;
        private bool isChecked;
        private string value1;

        public abstract ParamType Type { get; }
        public abstract void Update();
        public abstract void UpdateKnobDisplay();

        /// <summary>
        /// The PIDs of a group whose edges are set together (width, softness); null for others.
        /// </summary>
        public virtual List<E_PID> PIDList
        {
            get { return null; }
        }

        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }
        public string Value1
        {
            get { return value1; }
            set { if (value1 != value) { value1 = value; OnPropertyChanged("Value1"); } }
        }

        /// <summary>
        /// True only when there is a master key and that key has an outside border. The colour
        /// group checks this before it reads BorderColor.
        /// </summary>
        protected bool IsUpdateValid
        {
            get { return (parent.MasterKey != null && parent.MasterKey.OutsideBorder != null); }
        }

        /// <summary>
        /// A missing property or value gives null.
        /// </summary>
        public string GetValueFromProperty(IProperty prop)
        {
            string val = null;
            if (prop != null && prop.Property != null)
            {
                // The text comes from the value's own ToString, so its format depends on the
                // value's type.
                val = prop.Property.ToString();
            }
            return val;
        }
    }

    /// <summary>
    /// Hue, saturation and brightness of the border colour on knobs 0 to 2, with a swatch.
    /// </summary>
    public class iDPMBorderColorParamModel : iDPMParameterBaseModel
    {
        private string value2, value3;
        private SolidColorBrush color = Brushes.Black;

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
        public SolidColorBrush Color
        {
            get { return color; }
            set { if (color != value) { color = value; OnPropertyChanged("Color"); } }
        }

        public override ParamType Type
        {
            get { return ParamType.BorderColor; }
        }

        public iDPMBorderColorParamModel(iDPMBorder_ViewModel parent)
        {
            this.parent = parent;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        public override void Update()
        {
            if (IsUpdateValid)
            {
                var borderColor = parent.MasterKey.OutsideBorder.BorderColor;
                float hue, sat, bri;
                // Each helper returns the label text and the number for the swatch; a missing
                // property gives empty text and 0. Example: a hue of 359.5 shows as 359.5 in the
                // label, while the swatch uses 359.
                Value1 = GetDegreeValue(borderColor.Hue, out hue);
                Value2 = GetPercentValue(borderColor.Saturation, out sat);
                Value3 = GetPercentValue(borderColor.Brightness, out bri);

                // The hue is truncated and wrapped to 0..359; saturation and brightness are
                // fractions.
                Color = new SolidColorBrush(new CHSBtoRGB().ComputeRGB((int)hue % 360, sat, bri));
                // Also rebinds the knobs, so that when this group is selected the knobs follow a
                // new master key.
                UpdateKnobProperty();
            }
        }

        /// <summary>
        /// Lays out the knobs only while this group is selected. The knob objects are shared with
        /// the curve group, so this method sets every setting the group relies on, including
        /// IsValueRestart and the two unused knobs.
        /// </summary>
        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                List<iDPMKnobBaseModel> knobs = parent.KnobPanel.Knobs;
                knobs[0].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Hue").InnerText;
                knobs[1].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Saturation").InnerText;
                knobs[2].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Brightness").InnerText;

                // Hue wraps from 0 to 359.5 in steps of 10; saturation and brightness run from 0
                // to 100 in steps of 5.
                knobs[0].Interval = 10;
                knobs[0].ValueMax = 359.5;
                knobs[0].ValueMin = 0;
                for (int i = 1; i < 3; i++)
                {
                    knobs[i].Interval = 5;
                    knobs[i].ValueMax = 100;
                    knobs[i].ValueMin = 0;
                }
                // Hue is the only knob that wraps around to its other end; the curve group turns
                // this back off.
                knobs[0].IsValueRestart = true;
                knobs[0].IsVisible = Visibility.Visible;
                knobs[1].IsVisible = Visibility.Visible;
                knobs[2].IsVisible = Visibility.Visible;
                knobs[3].IsVisible = Visibility.Collapsed;
                knobs[4].IsVisible = Visibility.Collapsed;
                parent.KnobControls[2].KeypadShowIsEnable = true;
                parent.KnobControls[2].GreyDisplayIsEnable = false;
            }
            // Runs even when the group is unchecked, but then does nothing. A group that loses the
            // selection therefore cannot overwrite the new group's knob setup, whichever handler
            // runs first.
            UpdateKnobProperty();
        }

        private void UpdateKnobProperty()
        {
            // The selected group enables the knob panel, and only once it has a border to show.
            if (IsChecked && IsUpdateValid)
            {
                parent.KnobPanel.IsEnabled = true;
                var borderColor = parent.MasterKey.OutsideBorder.BorderColor;
                List<iDPMKnobBaseModel> knobs = parent.KnobPanel.Knobs;
                knobs[0].Prop = borderColor.Hue;
                knobs[1].Prop = borderColor.Saturation;
                knobs[2].Prop = borderColor.Brightness;
                // Knobs 3 and 4 drop any property that a previous group bound, so they hold no
                // property while hidden.
                knobs[3].Prop = null;
                knobs[4].Prop = null;
            }
        }

        private static string GetDegreeValue(IProperty prop, out float value)
        {
            if (prop != null && prop.Property != null)
            {
                value = (float)((Degree)prop.Property);
                return prop.Property.ToString();
            }
            value = 0;
            return string.Empty;
        }

        private static string GetPercentValue(IProperty prop, out float value)
        {
            if (prop != null && prop.Property != null)
            {
                // A percent becomes a fraction, so 75 gives 0.75.
                value = (float)((Percent)prop.Property) / 100.0f;
                return prop.Property.ToString();
            }
            value = 0;
            return string.Empty;
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A new master key re-reads the colour whether or not this group is selected; a
            // parameter switch only changes which group owns the knobs.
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
    /// Tension, continuity and bias of the border path on knobs 0 to 2. Reading it also refreshes
    /// the path buttons.
    /// </summary>
    public class iDPMCurveParamModel : iDPMParameterBaseModel
    {
        private string value2, value3;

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

        public override ParamType Type
        {
            get { return ParamType.Curve; }
        }

        public iDPMCurveParamModel(iDPMBorder_ViewModel parent)
        {
            this.parent = parent;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        /// <summary>
        /// Callers must check MasterKey for null first. PathControlType and the page's setter
        /// select the path on the key.
        /// </summary>
        private PathControl GetPathControl()
        {
            return parent.MasterKey.GetPathControlByEnum(parent.iDPMHelper, parent.PathControlType);
        }

        public override void Update()
        {
            if (parent.MasterKey == null)
                return;

            // If the key has no path control, the values, buttons and knobs keep what they last
            // showed.
            PathControl pathControl = GetPathControl();
            if (pathControl != null)
            {
                Value1 = GetValueFromProperty(pathControl.Tension);
                Value2 = GetValueFromProperty(pathControl.Continuity);
                Value3 = GetValueFromProperty(pathControl.Bias);

                // DPMPathButtons reports an on or off state for each feature, and the callback
                // stores that state in PathControlDic.
                DPMPathButtons.Show(pathControl, (feature, on) => parent.PathControlDic[feature].IsChecked = on);

                UpdateKnobProperty();
            }
        }

        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                List<iDPMKnobBaseModel> knobs = parent.KnobPanel.Knobs;
                knobs[0].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Tension").InnerText;
                knobs[1].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Continuity").InnerText;
                knobs[2].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Bias").InnerText;

                // The curve knobs share a range of -9.99 to 9.99 with a step of 1.
                for (int i = 0; i < 3; i++)
                {
                    knobs[i].Interval = 1;
                    knobs[i].ValueMax = 9.99;
                    knobs[i].ValueMin = -9.99;
                    knobs[i].IsVisible = Visibility.Visible;
                }
                // Clears the wrap-around that the colour group set for hue, because the knob
                // objects are shared.
                knobs[0].IsValueRestart = false;
                knobs[3].IsVisible = Visibility.Collapsed;
                knobs[4].IsVisible = Visibility.Collapsed;
                parent.KnobControls[2].KeypadShowIsEnable = true;
                parent.KnobControls[2].GreyDisplayIsEnable = false;
            }
            UpdateKnobProperty();
        }

        private void UpdateKnobProperty()
        {
            // Unlike the colour group, this needs only a master key and a path control; it does
            // not check the border itself.
            if (IsChecked && parent.MasterKey != null)
            {
                PathControl pathControl = GetPathControl();
                if (pathControl != null)
                {
                    parent.KnobPanel.IsEnabled = true;
                    List<iDPMKnobBaseModel> knobs = parent.KnobPanel.Knobs;
                    knobs[0].Prop = pathControl.Tension;
                    knobs[1].Prop = pathControl.Continuity;
                    knobs[2].Prop = pathControl.Bias;
                    knobs[3].Prop = null;
                    knobs[4].Prop = null;
                }
            }
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A tab switch re-reads the path values even when the master key stays the same.
            if (e.PropertyName.Equals("MasterKey") || e.PropertyName.Equals("IsDPMSelected"))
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
    /// One border mode button; SetValue writes its mode to each selected item's border.
    /// </summary>
    public class iDPMBorderModeModel : ModelBase
    {
        private iDPMBorder_ViewModel parent;
        private bool isChecked;

        public BorderMode Mode { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public iDPMBorderModeModel(BorderMode mode, iDPMBorder_ViewModel parent)
        {
            Mode = mode;
            this.parent = parent;
        }

        /// <summary>
        /// The model must not be null, and an item without an outside border is skipped. The mode
        /// is written as its short value into the BorderModel entry of the border's state;
        /// IsChecked is not changed here.
        /// </summary>
        public void SetValue(iDPMMECommonModel model)
        {
            if (model.OutsideBorder != null)
            {
                model.OutsideBorder.State[E_PID.BorderModel].Property = (short)Mode;
            }
        }
    }

    /// <summary>
    /// Check state of one path-control button, stored in PathControlDic under its Type.
    /// </summary>
    public class iDPMPathControlModel : ModelBase
    {
        private iDPMBorder_ViewModel parent;
        private bool isChecked;

        public iDPMFrFeature Type { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public iDPMPathControlModel(iDPMFrFeature type, iDPMBorder_ViewModel parent)
        {
            Type = type;
            this.parent = parent;
        }
    }
}
