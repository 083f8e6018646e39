using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Devices;
using MMS_Master.CustomControls;
using MMS_Master.Models.KnobControls;
using MMS_Master.Pages.eDPM.Common;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using SharedEnums;
using UIShared.ViewModel;

namespace MMS_Master.Pages.eDPM.EDPM.CornerPinning
{
    /// <summary>
    /// eDPM parameter ids of the corner and edge pins, as the device state keys them.
    /// </summary>
    public enum eDPMParamId
    {
        eDPMCornerPin_TLX = E_PID.PID_CORNER_PIN_TL_X,
        eDPMCornerPin_TLY = E_PID.PID_CORNER_PIN_TL_Y,
        eDPMCornerPin_TRX = E_PID.PID_CORNER_PIN_TR_X,
        eDPMCornerPin_TRY = E_PID.PID_CORNER_PIN_TR_Y,
        eDPMCornerPin_BLX = E_PID.PID_CORNER_PIN_BL_X,
        eDPMCornerPin_BLY = E_PID.PID_CORNER_PIN_BL_Y,
        eDPMCornerPin_BRX = E_PID.PID_CORNER_PIN_BR_X,
        eDPMCornerPin_BRY = E_PID.PID_CORNER_PIN_BR_Y,
        eDPMEdgePin_Top = E_PID.eResizerEdgePinTop,
        eDPMEdgePin_Bottom = E_PID.eResizerEdgePinBottom,
        eDPMEdgePin_Left = E_PID.eResizerEdgePinLeft,
        eDPMEdgePin_Right = E_PID.eResizerEdgePinRight
    }

    /// <summary>
    /// Page model of the eDPM corner-pinning page: corner pinning, view-through and crop on the
    /// channel's DPM (iDPM tab), edge pinning on its resizer (resizer tab).
    /// </summary>
    public class eDPMCornerPinning_ViewModel : PageModelBase
    {
        public event ParameterGroupChangedHandler ParameterGroupChanged;

        private eDPMBusCommonModel masterKey;
        private CornerCropParam masterParam = CornerCropParam.None;
        private iDPMFrFeature pathType = iDPMFrFeature.CornerPinning;
        private CropEdgeType cropSelected = CropEdgeType.None;
        private bool isDPM = true;
        private bool isPanelEnabled;
        private bool isAdjustPath;

        private Dictionary<DPMContent, eDPMTabViewModel> areas = new Dictionary<DPMContent, eDPMTabViewModel>
        {
            { DPMContent.IDPMKeyer, eDPMKeyerAreaModel.Instance },
            { DPMContent.ResizerKeyer, eDPMResizerKeyerAreaModel.Instance }
        };

        /// <summary>
        /// The group remembered for each tab, restored when the tab is shown again.
        /// </summary>
        private Dictionary<DPMContent, CornerCropParam> masterPrList = new Dictionary<DPMContent, CornerCropParam>
        {
            { DPMContent.IDPMKeyer, CornerCropParam.TopLeft },
            { DPMContent.ResizerKeyer, CornerCropParam.Edge }
        };
        private DPMContent currTabPage = DPMContent.IDPMKeyer;

        public IEnumerable<eDPMTabViewModel> Areas
        {
            get
            {
                yield return areas[DPMContent.IDPMKeyer];
                yield return areas[DPMContent.ResizerKeyer];
            }
        }

        public eDPMCornerPinning_ViewModel()
        {
            eDPMHelper = new eDPMCornerSetter(this);
            KnobControls = new MMS_Knob_Control[5];
            MasterKnobControl = null;
            Init();
        }

        #region Properties

        public eDPMCornerSetter eDPMHelper { get; private set; }
        public eDPMKnobPanelModel KnobPanel { get; private set; }
        public eDPMAdjustPanel AdjustPanel { get; private set; }
        public eDPMCornerPanel CornerPanel { get; private set; }
        public eDPMCornerEdgePanel CornerEdgePanel { get; private set; }
        public eDPMCropPanel CropPanel { get; private set; }
        public eDPMEdgePanel EdgePanel { get; private set; }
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

        public CornerCropParam MasterParam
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
        /// The kind of the selected group: CornerPinning for corners and edges, CropEdge for the
        /// crop groups.
        /// </summary>
        public iDPMFrFeature PathType
        {
            get { return pathType; }
            set
            {
                if (pathType != value)
                {
                    pathType = value;
                    OnPropertyChanged("PathType");
                }
            }
        }

        public CropEdgeType CropSelected
        {
            get { return cropSelected; }
            set
            {
                if (cropSelected != value)
                {
                    cropSelected = value;
                    OnPropertyChanged("CropSelected");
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
                    if (ParameterGroupChanged != null)
                    {
                        ParameterGroupChanged(isPanelEnabled, CJoyableKnobModel.kPOU_Basic);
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
        /// Backed by the shared eDPMCommonModel; Resubscribe raises its change by hand.
        /// </summary>
        public bool IsMultiSelect
        {
            get { return eDPMCommonModel.Instance.IsMultiSelect; }
            set { eDPMCommonModel.Instance.IsMultiSelect = value; }
        }

        /// <summary>
        /// Corner stepping (joystick Z click) is active while corner pinning is on for the DPM and
        /// a single corner, not All, is the selected group.
        /// </summary>
        public bool IsCornerPinningPOUActive
        {
            get
            {
                return IsDPM && CornerPanel.CornerList[0].IsChecked && PathType == iDPMFrFeature.CornerPinning
                    && MasterParam != CornerCropParam.All && MasterParam != CornerCropParam.Edge && MasterParam != CornerCropParam.ViewThru;
            }
        }

        #endregion

        #region Methods

        private void Init()
        {
            PathControlDic = new Dictionary<iDPMFrFeature, eDPMPathControlModel>()
            {
                { iDPMFrFeature.Linear, new eDPMPathControlModel(iDPMFrFeature.Linear, this) },
                { iDPMFrFeature.SLinear, new eDPMPathControlModel(iDPMFrFeature.SLinear, this) },
                { iDPMFrFeature.Curve, new eDPMPathControlModel(iDPMFrFeature.Curve, this) },
                { iDPMFrFeature.PathHold, new eDPMPathControlModel(iDPMFrFeature.PathHold, this) },
            };

            // The knob panel exists before the groups, which write to its knobs when checked.
            KnobPanel = new eDPMKnobPanelModel(this);
            AdjustPanel = new eDPMAdjustPanel(this);
            CornerPanel = new eDPMCornerPanel(this);
            CornerEdgePanel = new eDPMCornerEdgePanel(this);
            CropPanel = new eDPMCropPanel(this);
            EdgePanel = new eDPMEdgePanel(this);

            MasterParam = CornerCropParam.TopLeft;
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
            OnPropertyChanged("IsMultiSelect");
            foreach (var area in areas)
            {
                area.Value.SelectGlobalDelegation();
            }
        }

        /// <summary>
        /// For the thumbwheel trim, -/+ steps through the corners in the order TL, TR, BR, BL.
        /// With nothing selected, forward starts at TopLeft and backward at BottomLeft. Returns
        /// null while corner stepping is not active.
        /// </summary>
        public eDPMParamGroupBaseModel GetNextCorner(int direction)
        {
            if (!IsCornerPinningPOUActive)
                return null;

            CornerCropParam[] ring = { CornerCropParam.TopLeft, CornerCropParam.TopRight, CornerCropParam.BottomRight, CornerCropParam.BottomLeft };
            int index = Array.IndexOf(ring, MasterParam);
            CornerCropParam next;
            if (index < 0)
                next = (direction < 0) ? CornerCropParam.BottomLeft : CornerCropParam.TopLeft;
            else
                next = ring[(index + (direction < 0 ? ring.Length - 1 : 1)) % ring.Length];

            foreach (var corner in CornerEdgePanel.CornerList)
            {
                if (corner.Type == next)
                    return corner;
            }
            return null;
        }

        /// <summary>
        /// Shows the panels of the current tab: corner, adjust and crop panels on the DPM tab,
        /// the edge panel on the resizer tab.
        /// </summary>
        public void UpdatePanel()
        {
            if (IsDPM)
            {
                CornerPanel.Update();
                CropPanel.Visibility = CornerPanel.CornerList[2].IsChecked ? Visibility.Visible : Visibility.Collapsed;
                EdgePanel.EdgeVisibility = Visibility.Collapsed;
            }
            else
            {
                EdgePanel.Update();
                EdgePanel.EdgeVisibility = Visibility.Visible;
                CornerPanel.CornerVisibility = Visibility.Collapsed;
                CropPanel.Visibility = Visibility.Collapsed;
            }
            AdjustPanel.Update();
        }

        public void UpdateAdjustPath()
        {
            IsAdjustPath = !IsAdjustPath;
            if (IsAdjustPath)
            {
                UpdatePathControl(E_DID.DID_NULL);
            }
        }

        public void UpdateTabSelection(DPMContent tab)
        {
            // The group of the tab being left is remembered before switching.
            if (masterPrList.ContainsKey(currTabPage) && MasterParam != CornerCropParam.None)
            {
                masterPrList[currTabPage] = MasterParam;
            }
            currTabPage = tab;
            IsDPM = (tab != DPMContent.ResizerKeyer);
            if (masterPrList.ContainsKey(tab))
            {
                MasterParam = masterPrList[tab];
            }
            PathType = (MasterParam == CornerCropParam.CropEdge || MasterParam == CornerCropParam.CropSoftness) ? iDPMFrFeature.CropEdge : iDPMFrFeature.CornerPinning;
            UpdatePanel();
        }

        /// <summary>
        /// A missing or hidden key disables the page; setting MasterKey makes the panels and
        /// groups refresh themselves.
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

            MasterKey = key;
            IsPanelEnabled = true;
            KnobPanel.IsEnabled = true;
            UpdatePanel();
            UpdatePathControl(key.DID);
        }

        public void UpdateCornerPinning(E_DID did)
        {
            UpdatePanel();
        }

        public void UpdateEdgeCornerPinning()
        {
            EdgePanel.Update();
        }

        public void UpdateCornerEdge(E_DID did)
        {
            CornerEdgePanel.Update();
            foreach (var edge in EdgePanel.EdgeList)
            {
                edge.Update();
            }
        }

        public void UpdateCrop(E_DID did)
        {
            CropPanel.Update();
        }

        /// <summary>
        /// Mirrors the path type and hold of the current path on the path buttons.
        /// </summary>
        public void UpdatePathControl(E_DID did)
        {
            if (MasterKey == null)
                return;

            PathControl pathControl = MasterKey.GetPathControlByEnum(eDPMHelper, PathType);
            if (pathControl == null)
                return;

            DPMPathButtons.Show(pathControl, (feature, on) => PathControlDic[feature].IsChecked = on);
        }

        public void UpdateEffectState(List<eDPMBusCommonModel> assignedList)
        {
            iDPMEffectStateModel.Instance.UpdateeDPMEffectState(assignedList, IsDPM);
        }

        #endregion
    }

    //---------------------------------------------------------------------------------------------

    /// <summary>
    /// A switch of the page (corner pinning, view-through, crop, edge pinning); SetValue writes
    /// it to each selected channel.
    /// </summary>
    public abstract class eDPMChkBoxBaseModel : ModelBase
    {
        protected eDPMCornerPinning_ViewModel parent;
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
        private eDPMCornerPinning_ViewModel parent;
        private string title;
        private double valueMax, valueMin, interval;
        private IProperty prop;
        private bool isEnabled = true;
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
        public Visibility Visibility
        {
            get { return visibility; }
            set { if (visibility != value) { visibility = value; OnPropertyChanged("Visibility"); } }
        }

        public eDPMKnobBaseModel(eDPMCornerPinning_ViewModel parent)
        {
            this.parent = parent;
        }
    }

    /// <summary>
    /// The five knobs shared by the page's groups, addressed by index.
    /// </summary>
    public class eDPMKnobPanelModel : ModelBase
    {
        private eDPMCornerPinning_ViewModel parent;
        private bool isEnabled;

        public bool IsEnabled
        {
            get { return isEnabled; }
            set { if (isEnabled != value) { isEnabled = value; OnPropertyChanged("IsEnabled"); } }
        }

        public List<eDPMKnobBaseModel> Knobs { get; private set; }

        public eDPMKnobPanelModel(eDPMCornerPinning_ViewModel parent)
        {
            this.parent = parent;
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
    /// Check state of one path-control button, stored in PathControlDic under its Type.
    /// </summary>
    public class eDPMPathControlModel : ModelBase
    {
        private eDPMCornerPinning_ViewModel parent;
        private bool isChecked;

        public iDPMFrFeature Type { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        public eDPMPathControlModel(iDPMFrFeature type, eDPMCornerPinning_ViewModel parent)
        {
            Type = type;
            this.parent = parent;
        }
    }

    /// <summary>
    /// Routes path settings to the channel's corner path on the iDPM tab and to its resizer's
    /// edge path on the resizer tab.
    /// </summary>
    public class eDPMCornerSetter : eDPMPropertySetter
    {
        private eDPMCornerPinning_ViewModel parent;

        public eDPMCornerSetter(eDPMCornerPinning_ViewModel parent)
        {
            this.parent = parent;
        }

        public override PathControl GetChannelPathControl(eDPMChannel key, iDPMFrFeature type)
        {
            KeyerBase keyer = key as KeyerBase;
            if (keyer == null)
                return null;
            return parent.IsDPM ? keyer.DPM.CornerPath.Path.PathControls : keyer.Resizer.Edge.PathControl;
        }

        public override void SetChannelPathControl(eDPMChannel key, E_PID pid, object value, Type dataType)
        {
            SetPathControl(dataType, pid, value, GetChannelPathControl(key, parent.PathType));
        }
    }
}
