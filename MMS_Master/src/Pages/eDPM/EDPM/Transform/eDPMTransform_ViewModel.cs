/*
 * Holds the state the transform page binds to. It has two shared tab areas, three resizer
 * parameter groups keyed by feature, a frame background color check box, a five-knob panel and two
 * path tabs. IsDPM decides which part refreshes: the check box only on the DPM tab, the groups and
 * knobs only on the resizer tab. Queued page messages enter through UpdateMasterKey,
 * UpdateFrBkgdColor, UpdateResizer and UpdateEffectState. Setting MasterKey or MasterParam raises
 * a change that the groups answer in OnParentPropertyChanged. MasterParam names the one group that
 * is checked and drives the shared knobs.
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
using UIShared.ViewModel;

namespace MMS_Master.Pages.eDPM.EDPM.Transform
{
    /// <summary>
    /// Page model of the eDPM transform page: the frame background color switch of the channel's
    /// DPM (iDPM tab) and the pivot, skew and perspective groups of its resizer (resizer tab).
    /// </summary>
    public class eDPMTransform_ViewModel : PageModelBase
    {
        private eDPMBusCommonModel masterKey;
        /// <summary>
        /// Starts at None, so the page's first assignment of ResizerTgtRotate counts as a change
        /// and raises MasterParam.
        /// </summary>
        private iDPMFrFeature masterParam = iDPMFrFeature.None;
        /// <summary>
        /// Starts true, meaning the DPM tab, until UpdateTabSelection reports otherwise.
        /// </summary>
        private bool isDPM = true;
        private bool isPanelEnabled;

        /// <summary>
        /// Both values are shared singletons, so CleanUp and Resubscribe act on state that other
        /// pages may also hold.
        /// </summary>
        private Dictionary<DPMContent, eDPMTabViewModel> areas = new Dictionary<DPMContent, eDPMTabViewModel>
        {
            { DPMContent.IDPMKeyer, eDPMKeyerAreaModel.Instance },
            { DPMContent.ResizerKeyer, eDPMResizerKeyerAreaModel.Instance }
        };

        public IEnumerable<eDPMTabViewModel> Areas
        {
            get
            {
                // Yields the DPM area first and the resizer area second.
                yield return areas[DPMContent.IDPMKeyer];
                yield return areas[DPMContent.ResizerKeyer];
            }
        }

        public eDPMTransform_ViewModel()
        {
            // Five slots, filled by the page with Knob1 to Knob5.
            KnobControls = new MMS_Knob_Control[5];
            MasterKnobControl = null;
            Init();
        }

        #region Properties

        public eDPMKnobPanelModel KnobPanel { get; private set; }
        public List<eDPMPathTabModel> PathControlTab { get; private set; }
        public Dictionary<iDPMFrFeature, eDPMParamGroupBaseModel> ParamGroup { get; private set; }
        public FrBkgdColorChkBox FrBkgdColor { get; private set; }

        public IEnumerable<eDPMParamGroupBaseModel> Resizer
        {
            get
            {
                // Yields the groups in pivot, skew, perspective order; all three keys are added in
                // Init.
                yield return ParamGroup[iDPMFrFeature.ResizerTgtRotate];
                yield return ParamGroup[iDPMFrFeature.ResizerSkew];
                yield return ParamGroup[iDPMFrFeature.ResizerPer];
            }
        }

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

        public iDPMFrFeature MasterParam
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
        /// True on the iDPM tab (the channel's DPM), false on the resizer tab.
        /// </summary>
        public bool IsDPM
        {
            get { return isDPM; }
            set
            {
                if (isDPM != value)
                {
                    isDPM = value;
                    OnPropertyChanged("IsDPM");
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

        private void Init()
        {
            // The two path tab labels come from localized text; the second one is later relabeled
            // by the checked resizer group.
            PathControlTab = new List<eDPMPathTabModel>
            {
                new eDPMPathTabModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/ClearsEnables").InnerText, this),
                new eDPMPathTabModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/Loc").InnerText, this)
            };

            // The knob panel exists before the groups, which write to its knobs once checked.
            KnobPanel = new eDPMKnobPanelModel(this);
            // Every resizer group that UpdateResizer and Resizer reach is created here, one per
            // feature key.
            ParamGroup = new Dictionary<iDPMFrFeature, eDPMParamGroupBaseModel>()
            {
                { iDPMFrFeature.ResizerTgtRotate, new ResizerTargetRotateModel(this) },
                { iDPMFrFeature.ResizerSkew, new ResizerSkewModel(this) },
                { iDPMFrFeature.ResizerPer, new ResizerPerspectiveModel(this) }
            };
            FrBkgdColor = new FrBkgdColorChkBox("Fr Bkgd Color", this);
        }

        public void CleanUp()
        {
            // Unsubscribes both shared areas when the page leaves.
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
            // IsMultiSelect is stored in the shared eDPMCommonModel, which raises nothing on this
            // model. Raising it here makes bindings reread a value that may have changed while the
            // page was away.
            OnPropertyChanged("IsMultiSelect");
            // Global delegation is selected only after both areas have subscribed.
            foreach (var area in areas)
            {
                area.Value.SelectGlobalDelegation();
            }
        }

        public void UpdateTabSelection(DPMContent tab)
        {
            // Every tab except ResizerKeyer counts as the DPM tab.
            IsDPM = (tab != DPMContent.ResizerKeyer);
        }

        /// <summary>
        /// A missing or hidden key disables the page; setting MasterKey makes the groups refresh
        /// themselves.
        /// </summary>
        public void UpdateMasterKey(eDPMBusCommonModel key)
        {
            // Only Collapsed is rejected here, while IsUpdateValid requires Visible, so a Hidden
            // key enables the panel but the groups skip their update.
            if (key == null || key.IsVisible == Visibility.Collapsed)
            {
                MasterKey = null;
                IsPanelEnabled = false;
                KnobPanel.IsEnabled = false;
                return;
            }

            // MasterKey is set before the two refreshes, because both read the new key.
            MasterKey = key;
            IsPanelEnabled = true;
            // Knobs work only on the resizer tab. For example, a visible key on the DPM tab
            // enables the panel, disables the knobs and refreshes only the check box.
            KnobPanel.IsEnabled = !IsDPM;
            UpdateFrBkgdColor();
            UpdateResizer();
        }

        public void UpdateFrBkgdColor()
        {
            if (IsDPM)
            {
                FrBkgdColor.Update();
            }
        }

        public void UpdateResizer()
        {
            if (!IsDPM)
            {
                // Every group refreshes, but only the MasterParam group writes the shared knobs.
                // Otherwise groups would overwrite each other's titles and ranges.
                foreach (var group in ParamGroup.Values)
                {
                    group.Update();
                }
                // MasterParam must be one of the three keys. A value of None throws
                // KeyNotFoundException, which is why the page assigns a group in its constructor.
                ParamGroup[MasterParam].UpdateKnobDisplay();
            }
        }

        public void UpdateEffectState(List<eDPMBusCommonModel> assignedList)
        {
            // The tab flag goes along, so the effect state matches the shown tab.
            iDPMEffectStateModel.Instance.UpdateeDPMEffectState(assignedList, IsDPM);
        }

        #endregion
    }

    //---------------------------------------------------------------------------------------------

    /// <summary>
    /// Base of the transform parameter groups. The group whose Type is the parent's MasterParam is
    /// checked and drives the shared knobs.
    /// </summary>
    public abstract class eDPMParamGroupBaseModel : Common.eDPMParamGroupAbstractModel
    {
        protected eDPMTransform_ViewModel parent;
        private string name;

        public abstract iDPMFrFeature Type { get; }
        public abstract iDPMFrFeature PathType { get; }

        public string Name
        {
            get { return name; }
            set { if (name != value) { name = value; OnPropertyChanged("Name"); } }
        }

        /// <summary>
        /// The resizer groups read the resizer's state, so they update only on the resizer tab
        /// with a shown master key.
        /// </summary>
        protected bool IsUpdateValid
        {
            // Requires a master key, the resizer tab and a key that is exactly Visible.
            get { return (parent.MasterKey != null) && !parent.IsDPM && (parent.MasterKey.IsVisible == Visibility.Visible); }
        }

        /// <summary>
        /// Reacts to parent changes: a new master key refreshes the group, and a new MasterParam
        /// rechecks it and redisplays the knobs.
        /// </summary>
        protected void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterKey"))
            {
                Update();
            }
            else if (e.PropertyName.Equals("MasterParam"))
            {
                // For example, when MasterParam becomes ResizerSkew, only the skew group ends up
                // checked and the other two are cleared.
                IsChecked = (parent.MasterParam == Type);
                // Every group that receives the change runs this, not just the checked one.
                UpdateKnobDisplay();
            }
        }
    }

    /// <summary>
    /// A switch of the page; SetValue writes it to each selected channel.
    /// </summary>
    public abstract class eDPMChkBoxBaseModel : ModelBase
    {
        protected eDPMTransform_ViewModel parent;
        private bool isChecked;

        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public abstract void Update();
        public abstract void SetValue(eDPMBusCommonModel model);
    }

    /// <summary>
    /// Display state of one knob of the page.
    /// </summary>
    public class eDPMKnobBaseModel : ModelBase
    {
        private eDPMTransform_ViewModel parent;
        private string title;
        private double valueMax, valueMin, interval;
        private IProperty prop;
        private Visibility isVisible = Visibility.Visible;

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
        public Visibility IsVisible
        {
            get { return isVisible; }
            set { if (isVisible != value) { isVisible = value; OnPropertyChanged("IsVisible"); } }
        }

        public eDPMKnobBaseModel(eDPMTransform_ViewModel parent)
        {
            this.parent = parent;
        }
    }

    /// <summary>
    /// The five knobs shared by the page's groups, addressed by index.
    /// </summary>
    public class eDPMKnobPanelModel : ModelBase
    {
        private eDPMTransform_ViewModel parent;
        private bool isEnabled;

        public bool IsEnabled
        {
            get { return isEnabled; }
            set { if (isEnabled != value) { isEnabled = value; OnPropertyChanged("IsEnabled"); } }
        }

        public List<eDPMKnobBaseModel> Knobs { get; private set; }

        public eDPMKnobPanelModel(eDPMTransform_ViewModel parent)
        {
            this.parent = parent;
            // Exactly five knobs, matching the five knob controls of the page.
            Knobs = new List<eDPMKnobBaseModel>
            {
                new eDPMKnobBaseModel(parent),
                new eDPMKnobBaseModel(parent),
                new eDPMKnobBaseModel(parent),
                new eDPMKnobBaseModel(parent),
                new eDPMKnobBaseModel(parent)
            };
        }
    }

    /// <summary>
    /// A path-area tab; the checked resizer group relabels the second one with its name.
    /// </summary>
    public class eDPMPathTabModel : ModelBase
    {
        private eDPMTransform_ViewModel parent;
        private string name;

        public string Name
        {
            get { return name; }
            set { if (name != value) { name = value; OnPropertyChanged("Name"); } }
        }

        public eDPMPathTabModel(string name, eDPMTransform_ViewModel parent)
        {
            this.parent = parent;
            // Sets the field directly, so building the tab raises no Name change.
            this.name = name;
        }
    }
}
