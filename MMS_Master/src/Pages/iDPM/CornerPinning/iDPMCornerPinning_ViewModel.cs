/*
 * Drives a page that lets the operator turn corner pinning (on the iDPM keyer tab) or edge pinning
 * (on the resizer tab) on and off and pick which parameter group the knobs adjust. A single shared
 * instance builds every parameter group, toggle, knob and path-control model in Init and passes
 * itself to each of them. UpdateTabSelection is the usual entry point: it sets IsDPMSelected,
 * relabels the toggles, calls UpdateMasterKey, and then swaps MasterParam to the group remembered
 * for the new tab. UpdateMasterKey and UpdateCorner read the key's feature flags through
 * iDPMHelper, set visibilities and knob states, and raise ParameterGroupChanged. CleanUp and
 * Resubscribe detach and reattach the two tab area models.
 */
using System.Collections.Generic;
using SharedEnums;
using Devices;
using System.Windows.Controls;
using System.Windows;
using MMS_Master.Pages.Shared;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Localization;
using MMS_Master.CustomControls;
using MMS_Master.Models.KnobControls;

namespace MMS_Master.Pages.iDPM.CornerPinning
{
    public class iDPMCornerPinning_ViewModel : PageModelBase
    {
        
        /// <summary>
        /// Locks the lazy creation in Instance so that concurrent first reads create only one view
        /// model.
        /// </summary>
        private static readonly object syncLock = new object();
        private static iDPMCornerPinning_ViewModel _instance;
        #region "Variables"
        private Visibility isCornerVisible = Visibility.Collapsed;
        private Visibility isCropEdgeVisible = Visibility.Collapsed;
        private Visibility isCropVisible = Visibility.Collapsed;
        private bool isAdjustPath = false;
        private bool isCornerPinOn;
        private bool isDPMSelected = false;
        private bool isViewThruEnabled;
        private CropEdgeType cropEdgeType = CropEdgeType.None;
        private string currTabText;
        private string currPinText;
        private iDPMMECommonModel masterKey = null;
        private ParamGroupBaseModel masterParam;
        private bool isKnobEnabled;
        
        /// <summary>
        /// Maps each tab to its area singleton. CleanUp, Resubscribe and the constructor loop over
        /// these two entries.
        /// </summary>
        private Dictionary<DPMContent, iDPMTabViewModel> areas = new Dictionary<DPMContent, iDPMTabViewModel>
        {
            {DPMContent.IDPMKeyer, iDPMKeyerAreaModelME.Instance },
            {DPMContent.ResizerKeyer, ResizerKeyerAreaModelME.Instance }
        };

        /// <summary>
        /// Remembers, per tab, the type of the group that was last MasterParam. The seeds are
        /// TopLeft for the keyer tab and Edge for the resizer tab. ManageMasterParam overwrites
        /// them, and a stored type is resolved against CornerEdgeDic first and CropDic second.
        /// </summary>
        private Dictionary<DPMContent, CornerCropParam> masterPrList = new Dictionary<DPMContent, CornerCropParam>
        {
            {DPMContent.IDPMKeyer, CornerCropParam.TopLeft },
            {DPMContent.ResizerKeyer, CornerCropParam.Edge }
        };
        /// <summary>
        /// Tab recorded by the last UpdateTabSelection. ManageMasterParam reads its old value to
        /// save the outgoing tab's group before replacing it, and UpdateCropKnobs skips its reset
        /// while it is ResizerKeyer.
        /// </summary>
        private DPMContent CurrTabPage;
        #endregion

        /// <summary>
        /// Raised with (IsCornerPinOn &amp;&amp; isKnobEnabled, kPOU_Basic) from the IsKnobEnabled
        /// setter, the clearing path of UpdateMasterKey and the end of UpdateCorner, so listeners
        /// learn whether the basic knob group should be active.
        /// </summary>
        public event ParameterGroupChangedHandler ParameterGroupChanged;

        #region "Constructor"
        /// <summary>
        /// Constructor
        /// </summary>
        public iDPMCornerPinning_ViewModel()
        {
            // Assigned before Init, so Instance returns this object even when the constructor is
            // called directly. A later direct construction replaces the shared instance.
            _instance = this;
            // Five slots, the same count as the Knob list built in Init.
            KnobControls = new MMS_Knob_Control[5];
            MasterKnobControl = null;
            // Created before Init because UpdateCorner passes it to the master key when reading
            // feature flags.
            iDPMHelper = new iDPMCornerSetter(this);
            // Builds every dictionary and list. Nothing that reads CornerEdgeDic, CropDic, Knob or
            // PathControlTab may run before this.
            Init();
            foreach (KeyValuePair<DPMContent, iDPMTabViewModel> item in this.areas)
            {
                // Partitions start hidden. Resubscribe applies the same reset before
                // resubscribing.
                item.Value.IsPartitionShown = false;
            }
        }

        public static iDPMCornerPinning_ViewModel Instance
        {
            get
            {
                lock (syncLock)
                {
                    return _instance ?? (_instance = new iDPMCornerPinning_ViewModel());
                }
            }
        }
        #endregion

        #region "Properties"

        public Dictionary<iDPMFrFeature, iDPMCornerFrFeature> CornerDic { get; private set; }

        public Dictionary<CornerCropParam, ParamGroupBaseModel> CornerEdgeDic { get; private set; }

        public Dictionary<CropEdgeType, iDPMCropPanScanModel> CropEdgeDic { get; private set; }

        public Dictionary<CornerCropParam, iDPMCropParamModel> CropDic { get; private set; }

        public Dictionary<iDPMFrFeature, iDPMPathControlModel> PathControlDic { get; private set; }

        public iDPMCurveParamModel CurveParam { get; private set; }

        /// <summary>
        /// Yields the keyer tab first and the resizer tab second, in a fixed order that does not
        /// depend on dictionary enumeration.
        /// </summary>
        public IEnumerable<iDPMTabViewModel> Areas
        {
            get
            {
                yield return this.areas[DPMContent.IDPMKeyer];
                yield return this.areas[DPMContent.ResizerKeyer];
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

        public bool IsCornerPinOn
        {
            get
            {
                return isCornerPinOn;
            }
            set
            {
                if (isCornerPinOn != value)
                {
                    isCornerPinOn = value;
                    OnPropertyChanged("IsCornerPinOn");
                }
            }
        }

        public bool IsCornerPinningPOUActive
        {
            get
            {
                // MasterParam is dereferenced after IsCornerPinOn, so it must be set whenever
                // corner pinning is on. The result is false while the All group is checked, so
                // per-corner stepping is off when every corner moves together.
                return IsCornerPinOn && MasterParam.PathControlType == iDPMFrFeature.CornerPinning && IsDPMSelected && !CornerEdgeDic[CornerCropParam.All].IsChecked;
            }
        }

        /// <summary>
        /// For thumbwheel trim, the -/+ should select a group sequentially in this order:
        /// TL, TR, BR, BL, TL, TR, BR, BL,...
        /// </summary>
        /// <param name="direction">if < 0 get the previous one, else a forward corner</param>
        /// <returns>A group ready for -/+ corner adjustment</returns>
        public ParamGroupBaseModel GetNextCorner(int direction)
        {
            // Stays null when corner pinning is not the active point of use, so callers receive
            // null in that case.
            ParamGroupBaseModel adjParam = null;
            if (IsCornerPinningPOUActive)
            {
                int r = 1;
                int m = 4;
                // The four corners in stepping order, TopLeft, TopRight, BottomRight, BottomLeft,
                // sit at indices 1 to 4. They are padded with BottomLeft in front and TopLeft
                // behind, so i-1 and i+1 wrap without modulo arithmetic.
                CornerCropParam[] group = {CornerCropParam.BottomLeft, CornerCropParam.TopLeft, CornerCropParam.TopRight, CornerCropParam.BottomRight, CornerCropParam.BottomLeft, CornerCropParam.TopLeft};
                CornerCropParam adjType = CornerCropParam.TopLeft;  // If nothing is checked
                // With no corner checked, a forward step lands on TopLeft and a backward step
                // lands on BottomLeft. A direction of 0 counts as forward.
                if (direction < 0)
                    adjType = CornerCropParam.BottomLeft;
                adjParam = CornerEdgeDic[adjType];      // default currently displayed param group
                // The first checked corner in stepping order decides the result. Example: TopRight
                // is checked (i=2), so +1 gives group[3], BottomRight, and -1 gives group[1],
                // TopLeft. BottomLeft checked (i=4) with +1 gives group[5], TopLeft.
                for (int i = r; i <= m; i++)        // starting from TopLeft
                {
                    if (CornerEdgeDic[group[i]].IsChecked)
                    {
                        if (direction < 0)
                        {
                            adjType = group[i - 1];
                        }
                        else
                        {
                            adjType = group[i + 1];
                        }
                        adjParam = CornerEdgeDic[adjType];
                        break;
                    }
                }
            }
            return adjParam;
        }

        public bool IsViewThruEnabled
        {
            get
            {
                return this.isViewThruEnabled;
            }
            set
            {
                if (this.isViewThruEnabled != value)
                {
                    this.isViewThruEnabled = value;
                    this.OnPropertyChanged("IsViewThruEnabled");
                }
            }
        }

        public bool IsMultiSelect
        {
            // Forwards to the shared common model. The setter raises no change notice, so
            // Resubscribe raises IsMultiSelect itself to refresh bindings.
            get { return iDPMCommonModel.Instance.IsMultiSelect; }
            set
            {
                iDPMCommonModel.Instance.IsMultiSelect = value;
            }
        }

        public iDPMMECommonModel MasterKey
        {
            get
            {
                return this.masterKey;
            }
            set
            {
                if (this.masterKey != value)
                {
                    this.masterKey = value;
                    this.OnPropertyChanged("MasterKey");
                }
            }
        }

        public string CurrTabText
        {
            get
            {
                return this.currTabText;
            }
            set
            {
                if (this.currTabText != value)
                {
                    this.currTabText = value;
                    this.OnPropertyChanged("CurrTabText");
                }
            }
        }

        public string CurrPinText
        {
            get
            {
                return this.currPinText;
            }
            set
            {
                if (this.currPinText != value)
                {
                    this.currPinText = value;
                    this.OnPropertyChanged("CurrPinText");
                }
            }
        }

        public Visibility IsCornerVisible
        {
            get
            {
                return this.isCornerVisible;
            }
            set
            {
                if (this.isCornerVisible != value)
                {
                    this.isCornerVisible = value;
                    this.OnPropertyChanged("IsCornerVisible");
                }
            }
        }

        public Visibility IsCropVisible
        {
            get
            {
                return this.isCropVisible;
            }
            set
            {
                if (this.isCropVisible != value)
                {
                    this.isCropVisible = value;
                    this.OnPropertyChanged("IsCropVisible");
                }
            }
        }

        public Visibility IsCropEdgeVisible
        {
            get
            {
                return this.isCropEdgeVisible;
            }
            set
            {
                if (this.isCropEdgeVisible != value)
                {
                    this.isCropEdgeVisible = value;
                    this.OnPropertyChanged("IsCropEdgeVisible");
                }
            }
        }

        public bool IsDPMSelected
        {
            get
            {
                return this.isDPMSelected;
            }
            set
            {
                if (this.isDPMSelected != value)
                {
                    this.isDPMSelected = value;
                    this.OnPropertyChanged("IsDPMSelected");
                }
            }
        }

        public bool IsKnobEnabled
        {
            get
            {
                return this.isKnobEnabled;
            }
            set
            {
                if (this.isKnobEnabled != value)
                {
                    this.isKnobEnabled = value;
                    this.OnPropertyChanged("IsKnobEnabled");
                    // The event reports the new knob state combined with IsCornerPinOn. It fires
                    // only when the value actually changes.
                    int controlGroup = CJoyableKnobModel.kPOU_Basic;
                    this.ParameterGroupChanged?.Invoke(IsCornerPinOn && isKnobEnabled, controlGroup);
                }
            }
        }

        public CropEdgeType CropSelected
        {
            get
            {
                return this.cropEdgeType;
            }
            set
            {
                if (this.cropEdgeType != value)
                {
                    this.cropEdgeType = value;
                    this.OnPropertyChanged("CropSelected");
                }
            }
        }

        public ParamGroupBaseModel MasterParam
        {
            get
            {
                return this.masterParam;
            }
            set
            {
                if (this.masterParam != value)
                {
                    this.masterParam = value;
                    this.OnPropertyChanged("MasterParam");
                }
            }
        }

        public List<iDPMCornerTabModel> PathControlTab { get; private set; }

        public iDPMCornerSetter iDPMHelper { get; private set; }

        #region "Knob Controls"
        public List<iDPMCornerKnobModel> Knob { get; private set; }
        #endregion Knob Controls
        #endregion

        #region "Methods"
        /// <summary>
        /// GO through the children and initializes their parent view model
        /// </summary>
        private void Init()
        {
            // The three feature toggles. Their labels come from localization nodes, and
            // UpdateLabels later renames the CornerPinning entry for each tab.
            this.CornerDic = new Dictionary<iDPMFrFeature, iDPMCornerFrFeature>{
                {iDPMFrFeature.CornerPinning, new iDPMCornerFrFeature(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/CornerPiningOn").InnerText, iDPMFrFeature.CornerPinning, this)},
                {iDPMFrFeature.CornerViewThru, new iDPMCornerFrFeature(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/ViewThruEnable").InnerText, iDPMFrFeature.CornerViewThru, this)},
                {iDPMFrFeature.CropOn, new iDPMCornerFrFeature(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/CropOn").InnerText, iDPMFrFeature.CropOn, this)}
            };

            // Index 0 is visible outside path adjust and index 1 is visible inside it.
            // UpdateAdjustPath swaps the two.
            this.PathControlTab = new List<iDPMCornerTabModel>{
                new iDPMCornerTabModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/ClearsEnables").InnerText, this),
                new iDPMCornerTabModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/Loc").InnerText, this),
            };

            CropEdgeDic = new Dictionary<CropEdgeType, iDPMCropPanScanModel>
            {
                {CropEdgeType.Crop , new iDPMCropPanScanModel(CropEdgeType.Crop, this)} ,
                {CropEdgeType.Pan , new iDPMCropPanScanModel (CropEdgeType.Pan, this)} ,
                {CropEdgeType.Scan ,new iDPMCropPanScanModel (CropEdgeType.Scan, this)}
            };

            // Seven groups, and All is the only one built without a label. UpdateCropKnobs and
            // UpdateAdjustPath compare MasterParam by reference against these exact instances, so
            // the entries must not be replaced.
            this.CornerEdgeDic = new Dictionary<CornerCropParam, ParamGroupBaseModel>
            {
                {CornerCropParam.TopLeft, new iDPMCornerParamModel(CornerCropParam.TopLeft, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/TopLeft").InnerText, this)},
                {CornerCropParam.TopRight, new iDPMCornerParamModel(CornerCropParam.TopRight, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/TopRight").InnerText, this)},
                {CornerCropParam.BottomLeft, new iDPMCornerParamModel(CornerCropParam.BottomLeft, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/BottomLeft").InnerText, this)},
                {CornerCropParam.BottomRight, new iDPMCornerParamModel(CornerCropParam.BottomRight, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/BottomRight").InnerText, this)},
                {CornerCropParam.All, new iDPMAllParamModel(CornerCropParam.All, this)},
                {CornerCropParam.Edge, new iDPMEdgeParamModel(CornerCropParam.Edge, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/Edge").InnerText, this)},
                {CornerCropParam.ViewThru, new iDPMViewThruParamModel(CornerCropParam.ViewThru, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/ViewThru").InnerText, this)}
            };

            // The crop groups use keys that are not in CornerEdgeDic. A remembered type in
            // masterPrList falls through to this dictionary when CornerEdgeDic lacks it.
            CropDic = new Dictionary<CornerCropParam, iDPMCropParamModel>
            {
                {CornerCropParam.CropEdge, new iDPMCropEdgeModel(this)},
                {CornerCropParam.CropSoftness, new iDPMCropSoftnessModel(this)}
            };

            this.PathControlDic = new Dictionary<iDPMFrFeature, iDPMPathControlModel>{
                {iDPMFrFeature.Linear ,new iDPMPathControlModel(iDPMFrFeature.Linear,this)},
                {iDPMFrFeature.SLinear,  new iDPMPathControlModel (iDPMFrFeature.SLinear, this)},
                {iDPMFrFeature.Curve , new iDPMPathControlModel(iDPMFrFeature.Curve, this)},
                {iDPMFrFeature.PathHold , new iDPMPathControlModel(iDPMFrFeature.PathHold, this)},
            };

            // UpdateCorner addresses Knob[3], the view-thru knob, by index, so the order of this
            // list matters.
            this.Knob = new List<iDPMCornerKnobModel>{
                new iDPMCornerKnobModel(this),  // Keyer/Resizer knob
                new iDPMCornerKnobModel(this),  // Crop & Corner Position
                new iDPMCornerKnobModel(this),  // Crop & Corner Position
                new iDPMCornerKnobModel(this),  // ViewThru Keyer/Corner only
                new iDPMCornerKnobModel(this)   // Resizer Crop only
            };

            CurveParam = new iDPMCurveParamModel(this);

            // Initial visibilities match the IsAdjustPath == false branch of UpdateAdjustPath.
            this.PathControlTab[0].IsVisible = Visibility.Visible;
            this.PathControlTab[1].IsVisible = Visibility.Collapsed;
        }

        /// <summary>
        /// Detaches both tab area models and then copies the current MasterKey into the global
        /// delegation model. Resubscribe is the counterpart.
        /// </summary>
        public void CleanUp()
        {
            foreach (KeyValuePair<DPMContent, iDPMTabViewModel> item in this.areas)
            {
                item.Value.Unsubscribe();
            }
            // A null MasterKey leaves the delegation model unchanged, because SetGlobalMasterKey
            // ignores null.
            SetGlobalMasterKey(MasterKey);
        }

        public void Resubscribe()
        {
            foreach (KeyValuePair<DPMContent, iDPMTabViewModel> item in this.areas)
            {
                // Partitions are hidden before Subscribe, so the area models start from the same
                // state as after construction.
                item.Value.IsPartitionShown = false;    // Reset IsPartition for refresh
                item.Value.Subscribe();
            }
            OnPropertyChanged("IsMultiSelect");
            SelectGlobalDelegation();
        }

        /// <summary>
        /// Reflects the globally delegated master keyer, if there is one, into the keyer area
        /// selection. When no master keyer is set, nothing changes.
        /// </summary>
        public void SelectGlobalDelegation()
        {
            int MIndex;
            int BIndex;
            if (Delegation_Model.GetInstance().MasterKeyer != null)
            {
                // Resolves the keyer's DID into the ME index and bus index used by the area
                // models.
                CPLHelper.GetKeyerID(Delegation_Model.GetInstance().MasterKeyer.DID, out MIndex, out BIndex, true);
                iDPMKeyerAreaModelME.Instance.SelectGlobalDelegation(MIndex, BIndex, METype.DME);
                // The BME area is updated only when BMEs are displayed. Both calls pass
                // METype.DME.
                if (DisplayBMEs)
                {
                    iDPMKeyerAreaModelBME.Instance.SelectGlobalDelegation(MIndex, BIndex, METype.DME);
                }
            }
        }

        /// <summary>
        /// Publishes a key globally: a Keyer type sets MasterKeyer, and a Background type sets
        /// MasterBus from the same ME. A null item or any other bus type is ignored.
        /// </summary>
        public void SetGlobalMasterKey(iDPMMECommonModel item)
        {
            if (item != null)
            {
                switch (item.METype)
                {
                    case BusType.Keyer:
                        Delegation_Model.GetInstance().MasterKeyer = SystemResources.Frame.ME[item.MEIndex].Keyers[item.BusIndex];
                        break;
                    case BusType.Background:
                        int i = item.BusIndex;
                        Delegation_Model.GetInstance().MasterBus = SystemResources.Frame.ME[item.MEIndex].Bkgds[i];
                        break;
                }
            }
        }

        /// <summary>
        /// Toggles path-adjust mode and swaps which of the two path-control tabs is visible.
        /// </summary>
        public void UpdateAdjustPath()
        {
            this.IsAdjustPath = !this.IsAdjustPath;
            if (IsAdjustPath)
            {
                this.PathControlTab[0].IsVisible = Visibility.Collapsed;
                this.PathControlTab[1].IsVisible = Visibility.Visible;
            }
            else
            {
                this.PathControlTab[0].IsVisible = Visibility.Visible;
                this.PathControlTab[1].IsVisible = Visibility.Collapsed;
                // CurveParam is not an entry of CornerEdgeDic or CropDic. It is therefore replaced
                // with TopLeft when path adjust turns off, which keeps MasterParam.Type resolvable
                // when ManageMasterParam stores it.
                if (this.MasterParam == CurveParam)
                {
                    MasterParam = CornerEdgeDic[CornerCropParam.TopLeft];
                }
            }
        }

        public void UpdateMasterKey(iDPMMECommonModel masterKey)
        {
            // A missing or hidden key clears every toggle, flag and MasterParam and hides the
            // corner area. The event then fires with false because IsCornerPinOn was just cleared.
            if (masterKey == null || masterKey.IsVisible == Visibility.Collapsed)
            {
                foreach (KeyValuePair<iDPMFrFeature, iDPMCornerFrFeature> item in CornerDic)
                {
                    item.Value.IsChecked = false;
                    item.Value.IsEnabled = false;
                    
                }
                IsCornerPinOn = false;
                IsViewThruEnabled = false;
                MasterKey = null;
                IsCornerVisible = Visibility.Collapsed;
                MasterParam = null;
                int controlGroup = CJoyableKnobModel.kPOU_Basic;
                ParameterGroupChanged?.Invoke(IsCornerPinOn && isKnobEnabled, controlGroup);
                return;
            }

            MasterKey = masterKey;
            // An existing MasterParam is kept. Only when none is set is the group remembered for
            // the current kind of tab restored, with IsDPMSelected choosing the keyer or resizer
            // entry.
            if (MasterParam == null)
            {
                if (IsDPMSelected)
                {
                    if (CornerEdgeDic.ContainsKey(masterPrList[DPMContent.IDPMKeyer]))
                    {
                        MasterParam = CornerEdgeDic[masterPrList[DPMContent.IDPMKeyer]];
                    }
                    else
                    {
                        // A remembered type found in neither dictionary would make this indexer
                        // throw, so masterPrList must only ever hold keys of CornerEdgeDic or
                        // CropDic.
                        MasterParam = CropDic[masterPrList[DPMContent.IDPMKeyer]];
                    }

                    if (MasterParam == null)
                    {
                        MasterParam = CornerEdgeDic[CornerCropParam.TopLeft];
                    }
                }
                else
                {
                    if (CornerEdgeDic.ContainsKey(masterPrList[DPMContent.ResizerKeyer]))
                    {
                        MasterParam = CornerEdgeDic[masterPrList[DPMContent.ResizerKeyer]];
                    }
                    else
                    {
                        MasterParam = CropDic[masterPrList[DPMContent.ResizerKeyer]];
                    }

                    if (MasterParam == null)
                    {
                        MasterParam = CornerEdgeDic[CornerCropParam.Edge];
                    }
                }
            }

            // Refreshes all flags, visibilities and knobs from the newly set key.
            UpdateCorner();
        }

        /// <summary>
        /// Update Corner or Edge Based on DPM or Resizer tab
        /// </summary>
        public void UpdateLabels()
        {
            // Only the CornerPinning toggle is renamed, to the corner-pinning label on the keyer
            // tab and the edge-pinning label on the resizer tab.
            foreach (KeyValuePair<iDPMFrFeature, iDPMCornerFrFeature> item in CornerDic)
            {
                if (item.Value.Type == iDPMFrFeature.CornerPinning)
                {
                    if (IsDPMSelected)
                    {
                        item.Value.Name = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/CornerPiningOn").InnerText;
                    }
                    else
                    {
                        item.Value.Name = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/EdgePiningOn").InnerText;
                    }
                }
            }
        }
        /// <summary>
        /// Triggered when certain tab is selected
        /// </summary>
        /// <param name="tabPage"></param>
        /// <param name="masterKey"></param>
        public void UpdateTabSelection(DPMContent tabPage, iDPMMECommonModel masterKey)
        {
            // IsDPMSelected must be set first because UpdateLabels, UpdateMasterKey and
            // UpdateCorner all read it. Any other DPMContent value leaves the previous tab state
            // and texts unchanged.
            switch (tabPage)
            {
                case DPMContent.IDPMKeyer:
                    this.IsDPMSelected = true;
                    this.CurrTabText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Common/iDPM").InnerText;
                    this.CurrPinText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/CornerPinningEnables").InnerText;
                    break;
                case DPMContent.ResizerKeyer:
                    this.IsDPMSelected = false;
                    this.CurrTabText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Resizer").InnerText;
                    this.CurrPinText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/EdgePinningEnables").InnerText;
                    break;
            }
            UpdateLabels();
            // Runs before ManageMasterParam, so UpdateCorner first sees the previous tab's
            // MasterParam, which is then swapped.
            UpdateMasterKey(masterKey);

            // Without a key, only the tab is recorded, and the remembered group is not saved or
            // restored.
            if (masterKey != null)
            {
                ManageMasterParam(tabPage);
            }
            else
            {
                if(IsDPMSelected)
                {
                    CurrTabPage = DPMContent.IDPMKeyer;
                }
                else
                {
                    CurrTabPage = DPMContent.ResizerKeyer;
                }
            }
        }

        /// <summary>
        /// Stores the outgoing group and loads the incoming one. Example: going from the keyer tab
        /// with TopRight as master stores TopRight under IDPMKeyer, sets CurrTabPage to
        /// ResizerKeyer and makes Edge master, its seed. Switching back restores TopRight.
        /// </summary>
        private void ManageMasterParam(DPMContent tabPage)
        {
            // On the first call, CurrTabPage still holds its default value. The save happens only
            // if that value is a key of masterPrList and a master is set.
            if (masterPrList.ContainsKey(CurrTabPage) && MasterParam != null)
            {
                masterPrList[CurrTabPage] = MasterParam.Type;
            }

            CurrTabPage = tabPage;
            if (masterPrList.ContainsKey(tabPage))
            {
                if (CornerEdgeDic.ContainsKey(masterPrList[tabPage]))
                {
                    MasterParam = CornerEdgeDic[masterPrList[tabPage]];
                }
                else
                {
                    MasterParam = CropDic[masterPrList[tabPage]];
                }
            }
        }
        /// <summary>
        /// Update Corner = State Handler
        /// </summary>
        public void UpdateCorner()
        {
            // Does nothing without a master key, so no flags change and the event is not raised.
            if (this.MasterKey != null)
            {
                // Both flags are read from the key through iDPMHelper. The crop and view-thru
                // toggles are enabled only while corner pinning is on.
                this.IsCornerPinOn = this.MasterKey.GetFrFeatureBooleanByEnum(iDPMHelper, iDPMFrFeature.CornerPinning);
                this.IsViewThruEnabled = this.MasterKey.GetFrFeatureBooleanByEnum(iDPMHelper, iDPMFrFeature.CornerViewThru);
                this.CornerDic[iDPMFrFeature.CornerPinning].IsChecked = this.IsCornerPinOn;
                this.CornerDic[iDPMFrFeature.CropOn].IsEnabled = this.IsCornerPinOn;
                this.CornerDic[iDPMFrFeature.CornerViewThru].IsEnabled = this.IsCornerPinOn;
                if (IsCornerPinOn)
                {
                    this.CornerDic[iDPMFrFeature.CropOn].IsChecked = MasterKey.IsCropEnabled;
                    this.IsCropVisible = MasterKey.IsCropEnabled ? Visibility.Visible : Visibility.Collapsed;
                    // Refreshes all seven corner and edge groups before the knob states that
                    // depend on them.
                    this.UpdateCornerAdjust();
                    this.CornerDic[iDPMFrFeature.CornerViewThru].IsChecked = IsViewThruEnabled;

                    bool viewThruEnabled = CornerEdgeDic[CornerCropParam.ViewThru].IsChecked;
                    bool edgeChecked = CornerEdgeDic[CornerCropParam.Edge].IsChecked;
                    // Knob[3] is adjusted only while the master group is a corner-pinning control.
                    // It follows view-thru on the keyer tab and is always enabled on the resizer
                    // tab.
                    if (MasterParam.PathControlType == iDPMFrFeature.CornerPinning)
                    {
                        this.Knob[3].IsEnabled = IsDPMSelected ? IsViewThruEnabled : true;
                        // On the resizer tab with Edge unchecked, the knob is also shown or
                        // hidden: the converter maps true to Visible and false to Collapsed.
                        if (!IsDPMSelected && !edgeChecked)
                        {
                            BooleanToVisibilityConverter converter = new BooleanToVisibilityConverter();
                            Knob[3].IsVisible = (Visibility)converter.Convert(IsViewThruEnabled, null, null, null);
                        }
                    }
                    UpdatePathControl();
                }

                // isCropVisible is updated only while corner pinning is on, so with it off this
                // check sees the last value that was set.
                if (isCropVisible == Visibility.Collapsed)
                {
                    UpdateCropKnobs();
                }

                // The corner area is shown only while pinning is on, and listeners are told
                // whether the basic knob group is live.
                IsCornerVisible = IsCornerPinOn ? Visibility.Visible : Visibility.Collapsed;
                int controlGroup = CJoyableKnobModel.kPOU_Basic;
                ParameterGroupChanged?.Invoke(IsCornerPinOn && isKnobEnabled, controlGroup);
            }
        }

        private void UpdateCropKnobs()
        {
            // When crop is hidden and CurrTabPage is not ResizerKeyer, a master that is not a
            // valid group for the tab is reset. On the keyer tab the valid groups are the four
            // corners and All, and on the resizer tab the only valid group is Edge.
            if ((isDPMSelected && CurrTabPage != DPMContent.ResizerKeyer && MasterParam != CornerEdgeDic[CornerCropParam.TopRight] && MasterParam != CornerEdgeDic[CornerCropParam.TopLeft] && MasterParam != CornerEdgeDic[CornerCropParam.BottomLeft] && MasterParam != CornerEdgeDic[CornerCropParam.BottomRight] && MasterParam != CornerEdgeDic[CornerCropParam.All]) ||
                    (!isDPMSelected && CurrTabPage != DPMContent.ResizerKeyer && MasterParam != CornerEdgeDic[CornerCropParam.Edge]))
            {
                if (isDPMSelected)
                {
                    iDPMCornerParamModel topLeft = new iDPMCornerParamModel(CornerCropParam.TopLeft, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/TopLeft").InnerText, this);
                    // The reset uses the dictionary instance, so the reference comparisons above
                    // match it on the next call.
                    MasterParam = CornerEdgeDic[CornerCropParam.TopLeft];
                    topLeft.IsChecked = true;
                }
                else
                {
                    iDPMEdgeParamModel edge = new iDPMEdgeParamModel(CornerCropParam.Edge, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/Edge").InnerText, this);
                    // The resizer-tab counterpart uses the Edge entry from the dictionary for the
                    // same reason.
                    MasterParam = CornerEdgeDic[CornerCropParam.Edge];
                    edge.IsChecked = true;
                }
            }
        }

        /// <summary>
        /// Called mostly from state handler and veruy seldom when modified by user
        /// </summary>
        public void UpdateCornerAdjust()
        {
            // Calls Update on every corner and edge group, including All, Edge and ViewThru,
            // whichever is currently the master.
            foreach (KeyValuePair<CornerCropParam, ParamGroupBaseModel> item in CornerEdgeDic)
            {
                item.Value.Update();
            }
        }

        public void UpdateCropAdjust()
        {
            // Calls Update on both crop groups, CropEdge and CropSoftness.
            foreach (KeyValuePair<CornerCropParam, iDPMCropParamModel> item in CropDic)
            {
                item.Value.Update();
            }
        }

        public void UpdatePathControl()
        {
            // The curve group is refreshed only while some master group is set.
            if (MasterParam != null)
            {
                this.CurveParam.Update();
            }
        }

        /// <summary>
        /// Ignores the passed system model and asks both ME tab area singletons to refresh
        /// themselves.
        /// </summary>
        public override void UpdateSystemModel(E_SystemModel systemModel)
        {
            iDPMKeyerAreaModelME.Instance.UpdateSystemModel();
            ResizerKeyerAreaModelME.Instance.UpdateSystemModel();
        }

        public void UpdateEffectState(List<iDPMMECommonModel> assignedList)
        {
            // Passes the assigned keys together with the current tab kind, so the shared effect
            // state is computed for the iDPM keyer or the resizer.
            iDPMEffectStateModel.Instance.UpdateiDPMEffectState(assignedList, IsDPMSelected);
        }
        #endregion "Methods"

    }
}
