/*
 * A lazily created singleton page model keeps the master key, the selected parameter group
 * (MasterParam) and the path selector (PathControlType), and owns the knob, shadow, glow and curve
 * models that bind to them. Models such as the shadow and curve ones subscribe to this object's
 * PropertyChanged. A MasterKey change makes them reread device values. A MasterParam change makes
 * each one mark itself checked or unchecked, and the checked one lays out titles, ranges and
 * property bindings on the shared knobs. The curve model reads the path chosen by PathControlType
 * through iDPMBorderlineSetter, which picks the glow or shadow path of a keyer's or background's
 * DPM. Init must create the knob panel before it sets MasterParam.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Devices;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using SharedEnums;
using UIShared.ViewModel;

namespace MMS_Master.Pages.iDPM.Borderline
{
    /// <summary>
    /// Page model of the borderline page: the drop shadow (with its colour and crop) and the glow
    /// of the master key, and the path of whichever of the two is being adjusted.
    /// </summary>
    public class iDPMBorderline_ViewModel : PageModelBase
    {
        /// <summary>
        /// The first argument is true only when both this page and its knob panel are enabled.
        /// </summary>
        public delegate void ParamGroupChangedHandler(bool joyable, int pouType);

        /// <summary>
        /// Raised when the panel's enabled state changes, with the basic POU type.
        /// </summary>
        public event ParamGroupChangedHandler ParamGroupChanged;

        /// <summary>
        /// Guards the lazy creation in Instance.
        /// </summary>
        private static readonly object syncLock = new object();
        /// <summary>
        /// Also assigned by the constructor, so the most recently constructed object is the one
        /// Instance returns, even when it was created with new directly.
        /// </summary>
        private static iDPMBorderline_ViewModel _instance;

        private iDPMMECommonModel masterKey;
        private ParamType masterParam = ParamType.None;
        /// <summary>
        /// Starts on the shadow path, which matches the Shadow group that Init selects.
        /// </summary>
        private iDPMFrFeature pathControlType = iDPMFrFeature.ShadowPath;
        private bool isPanelEnabled;
        private bool isAdjustPath;

        /// <summary>
        /// Holds a single entry, the shared keyer area. CleanUp, Resubscribe and
        /// UpdateSoftwareOptionsList act on every entry here.
        /// </summary>
        private Dictionary<DPMContent, iDPMTabViewModel> areas = new Dictionary<DPMContent, iDPMTabViewModel>
        {
            { DPMContent.IDPMKeyer, iDPMKeyerAreaModelME.Instance }
        };

        public IEnumerable<iDPMTabViewModel> Areas
        {
            // Yields only the keyer area, looked up again on each enumeration.
            get { yield return areas[DPMContent.IDPMKeyer]; }
        }

        public iDPMBorderline_ViewModel()
        {
            // Assigned first so that anything reaching Instance during construction gets this
            // object.
            _instance = this;
            // The curve model passes this helper to MasterKey.GetPathControlByEnum, so it has to
            // exist before any path is read.
            iDPMHelper = new iDPMBorderlineSetter(this);
            // Five slots, one per knob. The shadow group later reaches slot 2 to enable its
            // keypad.
            KnobControls = new MMS_Knob_Control[5];
            MasterKnobControl = null;
            Init();
        }

        public static iDPMBorderline_ViewModel Instance
        {
            get
            {
                lock (syncLock)
                {
                    // The lock stops two concurrent first calls from each building a page.
                    return _instance ?? (_instance = new iDPMBorderline_ViewModel());
                }
            }
        }

        #region Properties

        public iDPMBorderlineSetter iDPMHelper { get; private set; }
        public iDPMKnobPanelModel KnobPanel { get; private set; }
        public iDPMShadowPanel ShadowPanel { get; private set; }
        public iDPMGlowPanel GlowPanel { get; private set; }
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
        /// The path the curve and path buttons act on: the shadow path for the shadow, shadow
        /// colour and crop groups, the glow path for the glow groups.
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

                    if (ParamGroupChanged != null)
                    {
                        // Raised only when the value really changes, since the outer check filters
                        // out repeated sets.
                        ParamGroupChanged(isPanelEnabled && KnobPanel.IsEnabled, MMS_Master.Models.KnobControls.CJoyableKnobModel.kPOU_Basic);
                    }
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
        /// Backed by the shared iDPMCommonModel; Resubscribe raises its change by hand.
        /// </summary>
        public bool IsMultiSelect
        {
            get { return iDPMCommonModel.Instance.IsMultiSelect; }
            // Writes straight to the shared model and raises no PropertyChanged from this class,
            // which is why Resubscribe raises it by hand.
            set { iDPMCommonModel.Instance.IsMultiSelect = value; }
        }

        #endregion

        #region Methods

        private void Init()
        {
            // DPMPathButtons.Show in the curve model reports features back into this dictionary by
            // key, so any feature it passes must be one of these four or the lookup throws
            // KeyNotFoundException.
            PathControlDic = new Dictionary<iDPMFrFeature, iDPMPathControlModel>()
            {
                { iDPMFrFeature.Linear, new iDPMPathControlModel(iDPMFrFeature.Linear, this) },
                { iDPMFrFeature.SLinear, new iDPMPathControlModel(iDPMFrFeature.SLinear, this) },
                { iDPMFrFeature.Curve, new iDPMPathControlModel(iDPMFrFeature.Curve, this) },
                { iDPMFrFeature.PathHold, new iDPMPathControlModel(iDPMFrFeature.PathHold, this) },
            };

            // The knob panel must exist before MasterParam is set: the parameter models write to
            // its knobs when they become checked.
            KnobPanel = new iDPMKnobPanelModel(this);
            ShadowPanel = new iDPMShadowPanel(this);
            GlowPanel = new iDPMGlowPanel(this);
            CurveParam = new iDPMCurveParamModel(this);

            // Moving from None to Shadow raises MasterParam, so every subscribed group sets
            // IsChecked and the shadow group lays out the knobs. MasterKey is still null at this
            // point, so no device values are bound yet.
            MasterParam = ParamType.Shadow;
        }

        public void CleanUp()
        {
            foreach (var area in areas)
            {
                // Each area drops its subscriptions while the page is away.
                area.Value.Unsubscribe();
            }
            // Hands the page's master key back to the shared Delegation_Model. A null key leaves
            // the delegation unchanged.
            SetGlobalMasterKey(MasterKey);
        }

        public void Resubscribe()
        {
            foreach (var area in areas)
            {
                // The partition view is hidden before the area subscribes again.
                area.Value.IsPartitionShown = false;
                area.Value.Subscribe();
            }
            // The shared flag may have changed while the page was away, so the binding is
            // refreshed.
            OnPropertyChanged("IsMultiSelect");
            SelectGlobalDelegation();
        }

        public void SelectGlobalDelegation()
        {
            int meIndex;
            int busIndex;

            // Only a delegated master keyer is re-selected here. A delegated background bus is
            // not.
            if (Delegation_Model.GetInstance().MasterKeyer != null)
            {
                // Splits the keyer's DID into its ME index and bus index through the out
                // parameters.
                CPLHelper.GetKeyerID(Delegation_Model.GetInstance().MasterKeyer.DID, out meIndex, out busIndex, true);
                iDPMKeyerAreaModelME.Instance.SelectGlobalDelegation(meIndex, busIndex, METype.Keyer);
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
                // Any bus type other than Keyer or Background is ignored.
                switch (item.METype)
                {
                    case BusType.Keyer:
                        // Indexes the frame's resources by the item's ME and bus indices, so an
                        // index outside those arrays throws.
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
        /// selected falls back to the shadow group.
        /// </summary>
        public void UpdateAdjustPath()
        {
            IsAdjustPath = !IsAdjustPath;
            // Example: with IsAdjustPath true and MasterParam Curve, this call turns IsAdjustPath
            // false, and MasterParam falls back to Shadow.
            if (!IsAdjustPath && MasterParam == ParamType.Curve)
            {
                MasterParam = ParamType.Shadow;
            }
        }

        /// <summary>
        /// A missing or collapsed key disables the page; setting MasterKey makes the panels and
        /// parameter models refresh themselves.
        /// </summary>
        public void UpdateMasterKey(iDPMMECommonModel masterKey)
        {
            // Only Collapsed counts as missing. A Hidden key still enables the page.
            if (masterKey == null || masterKey.IsVisible == Visibility.Collapsed)
            {
                MasterKey = null;
                IsPanelEnabled = false;
                // The knob panel is disabled separately because IsPanelEnabled does not cascade to
                // it.
                KnobPanel.IsEnabled = false;
            }
            else
            {
                // Setting MasterKey first makes the subscribed groups reread their values before
                // the enabled states and the path are refreshed.
                MasterKey = masterKey;
                IsPanelEnabled = true;
                UpdateShadowEnabled();
                UpdatePathControl();
            }
        }

        public void UpdatePathControl()
        {
            // Rereads the path chosen by PathControlType and refreshes the path buttons.
            CurveParam.Update();
        }

        /// <summary>
        /// The shadow panel follows the shadow switch; while a shadow group is selected the knobs
        /// follow it too.
        /// </summary>
        public void UpdateShadowEnabled()
        {
            // The switch is reread from the device first, because the panel's enabled state is
            // copied from it.
            ShadowPanel.ShadowChkBox.Update();
            ShadowPanel.IsEnabled = ShadowPanel.ShadowChkBox.IsChecked;
            // Example: with ShadowColor selected and the shadow switch off, the knobs are
            // disabled. The Glow and Curve groups leave the knob panel as it is.
            if (MasterParam == ParamType.Shadow || MasterParam == ParamType.ShadowColor || MasterParam == ParamType.CropSoftness)
            {
                KnobPanel.IsEnabled = ShadowPanel.IsEnabled;
            }
            else if (MasterParam == ParamType.CropEdge)
            {
                // Crop edge does not follow the shadow switch. Only its toggle is refreshed.
                ShadowPanel.UpdateCropToggle();
            }
        }

        public void UpdateGlowMode()
        {
            GlowPanel.UpdateGlowButton();
        }

        public void UpdateCropMode()
        {
            ShadowPanel.UpdateCropToggle();
        }

        /// <summary>
        /// Updates every model in the list whose Type matches. If none match, nothing happens.
        /// </summary>
        private void UpdateParam(List<iDPMParameterBaseModel> list, ParamType type)
        {
            foreach (var param in list)
            {
                if (param.Type == type)
                {
                    param.Update();
                }
            }
        }

        public void UpdateShadowParam()
        {
            UpdateParam(ShadowPanel.Params, ParamType.Shadow);
        }

        public void UpdateShadowColorParam()
        {
            UpdateParam(ShadowPanel.Params, ParamType.ShadowColor);
        }

        public void UpdateCropEdge()
        {
            UpdateParam(ShadowPanel.Params, ParamType.CropEdge);
        }

        public void UpdateCropSoftness()
        {
            UpdateParam(ShadowPanel.Params, ParamType.CropSoftness);
        }

        public void UpdateGlowParam()
        {
            UpdateParam(GlowPanel.Params, ParamType.Glow);
        }

        public void UpdateGlowColorParam()
        {
            UpdateParam(GlowPanel.Params, ParamType.GlowColor);
        }

        public void UpdateSoftwareOptionsList()
        {
            foreach (var area in areas)
            {
                area.Value.UpdateSoftwareOption();
            }
        }

        public override void UpdateSystemModel(E_SystemModel systemModel)
        {
            // Only the keyer area singleton is refreshed.
            iDPMKeyerAreaModelME.Instance.UpdateSystemModel();
        }

        public void UpdateEffectState(List<iDPMMECommonModel> assignedList)
        {
            // Passes the assigned list on to the shared effect state model.
            iDPMEffectStateModel.Instance.UpdateiDPMEffectState(assignedList, true);
        }

        #endregion
    }

    //---------------------------------------------------------------------------------------------

    /// <summary>
    /// Base for a knob-driven parameter group of the borderline page. Each subclass follows the
    /// parent's MasterKey and MasterParam through its own handler.
    /// </summary>
    public abstract class iDPMParameterBaseModel : ModelBase
    {
        /// <summary>
        /// Set by each subclass constructor. IsUpdateValid and every device read dereference it.
        /// </summary>
        protected iDPMBorderline_ViewModel parent;
        private bool isChecked;
        /// <summary>
        /// These hold the display text of the group's values, and null where a property or its
        /// value is missing.
        /// </summary>
        private string value1, value2, value3;

        public abstract ParamType Type { get; }
        public abstract void Update();
        public abstract void UpdateKnobDisplay();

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

        protected bool IsUpdateValid
        {
            // Checks only the key. Subclasses that read DPMDevice test it for null themselves.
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
                // A numeric value is formatted with the current culture, so 12.5 can display as
                // "12,5" under some cultures.
                val = prop.Property.ToString();
            }
            return val;
        }
    }

    /// <summary>
    /// A button of the page that writes its own value to each selected item (shadow switch,
    /// crop mode, glow mode).
    /// </summary>
    public abstract class iDPMBaseModel : ModelBase
    {
        /// <summary>
        /// Set by each subclass constructor.
        /// </summary>
        protected iDPMBorderline_ViewModel parent;
        private bool isChecked;

        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        /// <summary>
        /// Takes the target item as an argument, so one button state can be written to several
        /// items in turn.
        /// </summary>
        public abstract void SetValue(iDPMMECommonModel model);
    }

    /// <summary>
    /// The drop-shadow switch. SetValue writes the opposite of the shown state, so pressing
    /// toggles.
    /// </summary>
    public class iDPMShadowModel : iDPMBaseModel
    {
        public iDPMShadowModel(iDPMBorderline_ViewModel parent)
        {
            this.parent = parent;
        }

        public void Update()
        {
            if (parent.MasterKey != null && parent.MasterKey.DPMDevice != null)
            {
                // A key without a DPM, or a null value, leaves IsChecked as it was. A value that
                // cannot convert makes Convert.ToBoolean throw.
                object value = parent.MasterKey.DPMDevice.DropShadow.Enable.Property;
                if (value != null)
                {
                    IsChecked = Convert.ToBoolean(value);
                }
            }
        }

        public override void SetValue(iDPMMECommonModel model)
        {
            if (model.DPMDevice != null)
            {
                // IsChecked itself is not flipped here. It changes only when Update rereads the
                // device.
                model.DPMDevice.DropShadow.Enable.Property = !IsChecked;
            }
        }
    }

    /// <summary>
    /// Drop-shadow position X and Y, opacity, scale and softness on knobs 0 to 4.
    /// </summary>
    public class iDPMShadowParamModel : iDPMParameterBaseModel
    {
        /// <summary>
        /// Kept in the same order as GetProperties and knobs 0 to 4.
        /// </summary>
        private static readonly string[] titles = { "Shadow X", "Shadow Y", "Shadow Opacity", "Shadow Scale", "Shadow Softness" };
        private string value4, value5;

        public string Value4
        {
            get { return value4; }
            set { if (value4 != value) { value4 = value; OnPropertyChanged("Value4"); } }
        }
        public string Value5
        {
            get { return value5; }
            set { if (value5 != value) { value5 = value; OnPropertyChanged("Value5"); } }
        }

        public override ParamType Type
        {
            get { return ParamType.Shadow; }
        }

        public iDPMShadowParamModel(iDPMBorderline_ViewModel parent)
        {
            this.parent = parent;
            // From here on the model follows every MasterKey and MasterParam change of the page.
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        private IProperty[] GetProperties()
        {
            // Assumes MasterKey and its DPMDevice are non-null, which both callers check first.
            DPM.DPMDropShadow shadow = parent.MasterKey.DPMDevice.DropShadow;
            return new IProperty[] { shadow.X, shadow.Y, shadow.Opacity, shadow.Scale, shadow.Softness };
        }

        public override void Update()
        {
            if (IsUpdateValid && parent.MasterKey.DPMDevice != null)
            {
                IProperty[] props = GetProperties();
                Value1 = GetValueFromProperty(props[0]);
                Value2 = GetValueFromProperty(props[1]);
                Value3 = GetValueFromProperty(props[2]);
                Value4 = GetValueFromProperty(props[3]);
                Value5 = GetValueFromProperty(props[4]);
                // Has no effect unless this group is the checked one.
                UpdateKnobProperty();
            }
        }

        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                // Selecting a shadow group points the curve and path buttons at the shadow path.
                // The resulting PathControlType change also makes the curve model reread.
                parent.PathControlType = iDPMFrFeature.ShadowPath;

                List<iDPMKnobBaseModel> knobs = parent.KnobPanel.Knobs;
                // Requires the knob panel to hold at least five knobs.
                for (int i = 0; i < 5; i++)
                {
                    knobs[i].Title = titles[i];
                    knobs[i].IsVisible = Visibility.Visible;
                }
                // Position runs from -100 to 100; opacity, scale and softness from 0 to 100.
                for (int i = 0; i < 2; i++)
                {
                    knobs[i].Interval = 5;
                    knobs[i].ValueMax = 100;
                    knobs[i].ValueMin = -100;
                }
                for (int i = 2; i < 5; i++)
                {
                    knobs[i].Interval = 5;
                    knobs[i].ValueMax = 100;
                    knobs[i].ValueMin = 0;
                }
                // Only knob 0 has IsValueRestart turned off.
                knobs[0].IsValueRestart = false;
                // Slot 2 holds the opacity knob, whose keypad is enabled for this group.
                parent.KnobControls[2].KeypadShowIsEnable = true;
            }

            // Also runs when the group is unchecked, but then it binds nothing.
            UpdateKnobProperty();
        }

        private void UpdateKnobProperty()
        {
            if (IsChecked && IsUpdateValid && parent.MasterKey.DPMDevice != null)
            {
                IProperty[] props = GetProperties();
                List<iDPMKnobBaseModel> knobs = parent.KnobPanel.Knobs;
                for (int i = 0; i < 5; i++)
                {
                    // Each knob is bound to the property at the same index and seeded with its
                    // current value.
                    knobs[i].Prop = props[i];
                    knobs[i].Value = props[i].Property;
                }
            }
        }

        protected void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A key change rereads the values. A group change re-evaluates IsChecked. Other
            // property names are ignored.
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
    /// Tension, continuity and bias of the path being adjusted (shadow or glow, see
    /// parent.PathControlType), on knobs 0 to 2. Reading it also refreshes the path buttons.
    /// </summary>
    public class iDPMCurveParamModel : iDPMParameterBaseModel
    {
        public override ParamType Type
        {
            get { return ParamType.Curve; }
        }

        public iDPMCurveParamModel(iDPMBorderline_ViewModel parent)
        {
            this.parent = parent;
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        private PathControl GetPathControl()
        {
            // Dereferences MasterKey, so callers check IsUpdateValid first. The helper decides
            // between the glow and shadow path.
            return parent.MasterKey.GetPathControlByEnum(parent.iDPMHelper, parent.PathControlType);
        }

        public override void Update()
        {
            if (IsUpdateValid)
            {
                PathControl pathControl = GetPathControl();
                if (pathControl != null)
                {
                    Value1 = GetValueFromProperty(pathControl.Tension);
                    Value2 = GetValueFromProperty(pathControl.Continuity);
                    Value3 = GetValueFromProperty(pathControl.Bias);

                    // The callback sets each reported path button's check state in PathControlDic.
                    DPMPathButtons.Show(pathControl, (feature, on) => parent.PathControlDic[feature].IsChecked = on);

                    UpdateKnobProperty();
                }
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
                knobs[0].IsValueRestart = false;
                // The curve has three values, so knobs 3 and 4 are hidden, and their bindings are
                // cleared below.
                knobs[3].IsVisible = Visibility.Collapsed;
                knobs[4].IsVisible = Visibility.Collapsed;
            }

            UpdateKnobProperty();
        }

        private void UpdateKnobProperty()
        {
            if (IsChecked && IsUpdateValid)
            {
                PathControl pathControl = GetPathControl();
                if (pathControl != null)
                {
                    List<iDPMKnobBaseModel> knobs = parent.KnobPanel.Knobs;
                    knobs[0].Prop = pathControl.Tension;
                    knobs[1].Prop = pathControl.Continuity;
                    knobs[2].Prop = pathControl.Bias;
                    // Clearing these stops knobs 3 and 4 from keeping bindings left over from a
                    // five-knob group.
                    knobs[3].Prop = null;
                    knobs[4].Prop = null;

                    knobs[0].Value = pathControl.Tension.Property;
                    knobs[1].Value = pathControl.Continuity.Property;
                    knobs[2].Value = pathControl.Bias.Property;
                }
            }
        }

        protected void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Switching between the shadow and glow path changes which values are read, so it
            // triggers the same reread as a new key.
            if (e.PropertyName.Equals("MasterKey") || e.PropertyName.Equals("PathControlType"))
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
    /// Check state of one path-control button, stored in PathControlDic under its Type.
    /// </summary>
    public class iDPMPathControlModel : ModelBase
    {
        private iDPMBorderline_ViewModel parent;
        private bool isChecked;

        public iDPMFrFeature Type { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public iDPMPathControlModel(iDPMFrFeature type, iDPMBorderline_ViewModel parent)
        {
            Type = type;
            this.parent = parent;
        }
    }

    /// <summary>
    /// Routes path settings to the shadow or glow path of a keyer or background, chosen by the
    /// requested feature (the page passes its PathControlType).
    /// </summary>
    public class iDPMBorderlineSetter : iDPMPropertySetter
    {
        private iDPMBorderline_ViewModel parent;

        public iDPMBorderlineSetter(iDPMBorderline_ViewModel parent)
        {
            this.parent = parent;
        }

        private static PathControl GetPathControl(DPM dpm, iDPMFrFeature type)
        {
            if (dpm == null)
                return null;
            // Only GlowPath selects the glow path. Every other feature, ShadowPath included,
            // selects the shadow path. A missing DPM gives null.
            return (type == iDPMFrFeature.GlowPath) ? dpm.GlowPath.Path.PathControls : dpm.ShadowPath.Path.PathControls;
        }

        public override PathControl GetKeyerPathControl(IKeyer key, iDPMFrFeature type)
        {
            // Dereferences key, so a null keyer throws.
            return GetPathControl(key.DPM, type);
        }

        public override PathControl GetBkgdPathControl(Bkgd bkgd, iDPMFrFeature type)
        {
            return GetPathControl(bkgd.DPM, type);
        }

        public override void SetKeyerPathControl(IKeyer key, E_PID pid, object value, Type dataType)
        {
            // The write goes to the path of the page's current PathControlType, so switching
            // between shadow and glow groups redirects later writes.
            SetPathControl(dataType, pid, value, GetKeyerPathControl(key, parent.PathControlType));
        }

        public override void SetBkgdPathControl(Bkgd bkgd, E_PID pid, object value, Type dataType)
        {
            SetPathControl(dataType, pid, value, GetBkgdPathControl(bkgd, parent.PathControlType));
        }
    }
}
