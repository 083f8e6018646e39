/*
 * Backs the DPM transform page: one shared view-model instance holds the parameter groups,
 * checkboxes, spin axes and knobs for the iDPM and resizer tabs and keeps them in step with the
 * currently delegated master key. Control arrives from the tabs, commands and device callbacks:
 * UpdateMasterKey enables items by bus type and reads their values, UpdateTabSelection switches
 * which groups are visible, and the Update* methods refresh group values and then reload the knob
 * of the selected master parameter. MasterParam is the shared selection; each change of it, of the
 * tab or of SourceTargetIndex runs ManageMasterParam, which remembers the choice per tab, swaps a
 * source group for its target twin or back, and raises ParamGroupChanged with a knob mode.
 * Resubscribe hooks quadrant-source and frame-video-mode notifications that drive the quadrant
 * buttons and label, and Unsubscribe and CleanUp undo that and hand the master key back to the
 * global delegation.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.ComponentModel;
using CsLib;
using MMS_Master.Localization;
using LogNut;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Models.KnobControls;
using MMS_Master.CustomControls;
using MMS_Master.Pages.Shared;
using MMS_Master.Properties;
using MMS_Master.Utility;
using SharedEnums;
using Devices;
using Devices.CplParameters;

namespace MMS_Master.Pages.iDPM.Transform
{
    /// <summary>
    /// Page model used as a shared instance; the constructor registers itself as that instance, so
    /// constructing one directly replaces what Instance returns afterwards.
    /// </summary>
    public class iDPMTranform_ViewModel : PageModelBase
    {
        /// <summary>
        /// Listeners receive the knob-enabled state and a CJoyableKnobModel POU constant picked
        /// from MasterParam: crop edge, crop softness, either locate group, or basic for every
        /// other parameter.
        /// </summary>
        public delegate void ParamGroupChangedHandler(bool joyable, int pouType);
        public event ParamGroupChangedHandler ParamGroupChanged;
        /// <summary>
        /// Current master parameter, None until a key is delegated or a parameter is picked; writes
        /// go through the MasterParam property so that ManageMasterParam runs.
        /// </summary>
        private iDPMFrFeature masterParam = iDPMFrFeature.None;
        /// <summary>
        /// Current spin axis; UpdateMasterKey resets it to None when the master key goes away.
        /// </summary>
        private iDPMSpinAxis spinAxisType = iDPMSpinAxis.None;

        /// <summary>
        /// Null means no key is delegated; the quadrant command, the quadrant refresh from device
        /// events, checkbox reads and all Update* refreshes are skipped while it is null.
        /// </summary>
        private iDPMMECommonModel masterKey = null;
        /// <summary>
        /// Backing field for Is2DPMBackgroundSelected; the other visibility fields start at the
        /// default Visibility value instead.
        /// </summary>
        private Visibility is2DPMBackgroundSelected = Visibility.Collapsed;

        /// <summary>
        /// One area model per tab, both shared singletons; CleanUp walks this map to unsubscribe
        /// them and Resubscribe to subscribe them again.
        /// </summary>
        private Dictionary<DPMContent, iDPMTabViewModel> areas = new Dictionary<DPMContent, iDPMTabViewModel>
        {
            { DPMContent.IDPMKeyer, iDPMKeyerAreaModelME.Instance },
            { DPMContent.ResizerKeyer, ResizerKeyerAreaModelME.Instance }
        };
        /// <summary>
        /// Yields the iDPM area then the resizer area in fixed order; each enumeration reads the
        /// dictionary again, so the same singleton instances come back every time.
        /// </summary>
        public IEnumerable<iDPMTabViewModel> Areas
        {
            get
            {
                yield return areas[DPMContent.IDPMKeyer];
                yield return areas[DPMContent.ResizerKeyer];
            }
        }

        /// <summary>
        /// Yields the four spin-axis models in X, Y, Z, All order from spinAxisList, which
        /// InitParamList fills during construction.
        /// </summary>
        public IEnumerable<iDPMSpinAxisModel> SpinAxis
        {
            get
            {
                yield return spinAxisList[iDPMSpinAxis.X];
                yield return spinAxisList[iDPMSpinAxis.Y];
                yield return spinAxisList[iDPMSpinAxis.Z];
                yield return spinAxisList[iDPMSpinAxis.All];
            }
        }

        /// <summary>
        /// Source groups in locate, axis, rotate, spin order, the same order as sourceList;
        /// UpdateThreeDimensionParam walks this sequence.
        /// </summary>
        public IEnumerable<iDPMParamModel> Source
        {
            get
            {
                yield return ParamGroup[iDPMFrFeature.TransSrcLocate];
                yield return ParamGroup[iDPMFrFeature.TransSrcAxis];
                yield return ParamGroup[iDPMFrFeature.TransSrcRotate];
                yield return ParamGroup[iDPMFrFeature.TransSrcSpin];
            }
        }

        /// <summary>
        /// Target groups in the same order as Source and targetList, so position i here matches
        /// position i there.
        /// </summary>
        public IEnumerable<iDPMParamModel> Target
        {
            get
            {
                yield return ParamGroup[iDPMFrFeature.TransTrgLocate];
                yield return ParamGroup[iDPMFrFeature.TransTrgAxis];
                yield return ParamGroup[iDPMFrFeature.TransTrgRotate];
                yield return ParamGroup[iDPMFrFeature.TransTrgSpin];
            }
        }

        /// <summary>
        /// The four 2D iDPM groups; UpdateTwoDimensionParam refreshes these and then handles the
        /// resizer groups one by one.
        /// </summary>
        public IEnumerable<iDPMParamModel> TwoDimension
        {
            get
            {
                yield return ParamGroup[iDPMFrFeature.TransSkew];
                yield return ParamGroup[iDPMFrFeature.TransAspect];
                yield return ParamGroup[iDPMFrFeature.TransPer];
                yield return ParamGroup[iDPMFrFeature.TransXform];
            }
        }
        /// <summary>
        /// Five knob models created in InitParamList; the first four receive titles and the fifth
        /// is collapsed.
        /// </summary>
        public List<iDPMKnobModel> Knob
        {
            get; private set;
        }
        /// <summary>
        /// Last master parameter other than Curve: the MasterParam setter copies every non-Curve
        /// value here, so while the path curve is master this still names the parameter chosen
        /// before it.
        /// </summary>
        public iDPMFrFeature PCMasterParam
        {
            get; private set;
        }

        /// <summary>
        /// Every parameter group keyed by feature; code in this class indexes it directly and
        /// relies on all twenty keys added in InitParamList, so a missing key would throw
        /// KeyNotFoundException.
        /// </summary>
        public Dictionary<iDPMFrFeature, iDPMParamModel> ParamGroup
        {
            get; private set;
        }

        /// <summary>
        /// Checkbox models keyed by feature; UpdateItemEnablity sets their enabled state, while
        /// UpdateCheckBox, UpdateCrop and UpdateTwoDimensionParam set their checked state from the
        /// master key.
        /// </summary>
        public Dictionary<iDPMFrFeature, iDPMCheckBoxModel> FeatureList
        {
            get; private set;
        }

        /// <summary>
        /// Two path-area tabs: index 0 is shown in normal mode and index 1 only while IsAdjustPath
        /// is true; UpdateAdjustPath swaps them.
        /// </summary>
        public List<iDPMTabModel> PathAreaControl
        {
            get; private set;
        }

        /// <summary>
        /// The value lives on the shared iDPMCommonModel, so every page using that model sees it.
        /// The setter raises no notification here; Resubscribe raises it by name to refresh
        /// bindings.
        /// </summary>
        public bool IsMultiSelect
        {
            get { return iDPMCommonModel.Instance.IsMultiSelect; }
            set
            {
                iDPMCommonModel.Instance.IsMultiSelect = value;
            }
        }

        /// <summary>
        /// Only UpdateAdjustPath toggles this together with the PathAreaControl tabs; setting
        /// IsAdjustPath directly changes the flag alone.
        /// </summary>
        private bool isAdjustPath = false;
        public bool IsAdjustPath
        {
            get
            {
                return isAdjustPath;
            }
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
        /// Unlike PanelQuadVisibility, this setter raises a notification even when the value does
        /// not change.
        /// </summary>
        public Visibility ButtonQuadIdVisibility
        {
            get { return _buttonQuadIdVisibility; }
            set { _buttonQuadIdVisibility = value; OnPropertyChanged("ButtonQuadIdVisibility"); }
        }

        /// <summary>
        /// Shown by CmdShowPanelQuad and hidden by CmdSetQuadDone or by a frame video mode that is
        /// not a quad mode.
        /// </summary>
        public Visibility PanelQuadVisibility
        {
            get { return _panelQuadVisibility; }
            set { if (_panelQuadVisibility == value) return; _panelQuadVisibility = value; OnPropertyChanged("PanelQuadVisibility"); }
        }

        /// <summary>
        /// Clears all ten quadrant flags and sets exactly one: 1 to 4 pick Quad1 to Quad4, 5 to 8
        /// pick QuadOffset1 to QuadOffset4, 9 picks 1080p 1x1, 10 picks 1080p 4x1, and any other
        /// value falls back to 1080p 1x1. Example: 7 leaves only IsCheckedQuadOffset3 set. Since
        /// the stored default is 1, a first assignment of 1 returns early and sets no flag.
        /// </summary>
        public int QuadId
        {
            get { return _quadId; }
            set
            {
                if (value == _quadId) return;
                _quadId = value;
                IsChecked1080p1x1 = false;
                IsCheckedQuad1 = false;
                IsCheckedQuad2 = false;
                IsCheckedQuad3 = false;
                IsCheckedQuad4 = false;
                IsChecked1080p4x1 = false;
                IsCheckedQuadOffset1 = false;
                IsCheckedQuadOffset2 = false;
                IsCheckedQuadOffset3 = false;
                IsCheckedQuadOffset4 = false;

                // Each flag setter notifies only on a real change, so clearing before the switch
                // leaves bindings seeing a single checked flag once it finishes.
                switch (value)
                {
                    case 1: IsCheckedQuad1 = true; break;
                    case 2: IsCheckedQuad2 = true; break;
                    case 3: IsCheckedQuad3 = true; break;
                    case 4: IsCheckedQuad4 = true; break;
                    case 5: IsCheckedQuadOffset1 = true; break;
                    case 6: IsCheckedQuadOffset2 = true; break;
                    case 7: IsCheckedQuadOffset3 = true; break;
                    case 8: IsCheckedQuadOffset4 = true; break;
                    case 9: IsChecked1080p1x1 = true; break;
                    case 10: IsChecked1080p4x1 = true; break;
                    default: IsChecked1080p1x1 = true; break;
                }
            }
        }

        /// <summary>
        /// The ten IsChecked flags are written by QuadId and UpdatePanelQuad; each setter notifies
        /// only when its value actually changes.
        /// </summary>
        public bool IsCheckedQuad1
        {
            get { return _isCheckedQuad1; }
            set { if (_isCheckedQuad1 == value) return; _isCheckedQuad1 = value; OnPropertyChanged("IsCheckedQuad1"); }
        }
        public bool IsCheckedQuad2
        {
            get { return _isCheckedQuad2; }
            set { if (_isCheckedQuad2 == value) return; _isCheckedQuad2 = value; OnPropertyChanged("IsCheckedQuad2"); }
        }
        public bool IsCheckedQuad3
        {
            get { return _isCheckedQuad3; }
            set { if (_isCheckedQuad3 == value) return; _isCheckedQuad3 = value; OnPropertyChanged("IsCheckedQuad3"); }
        }
        public bool IsCheckedQuad4
        {
            get { return _isCheckedQuad4; }
            set { if (_isCheckedQuad4 == value) return; _isCheckedQuad4 = value; OnPropertyChanged("IsCheckedQuad4"); }
        }
        public bool IsCheckedQuadOffset1
        {
            get { return _isCheckedQuadOffset1; }
            set { if (_isCheckedQuadOffset1 == value) return; _isCheckedQuadOffset1 = value; OnPropertyChanged("IsCheckedQuadOffset1"); }
        }
        public bool IsCheckedQuadOffset2
        {
            get { return _isCheckedQuadOffset2; }
            set { if (_isCheckedQuadOffset2 == value) return; _isCheckedQuadOffset2 = value; OnPropertyChanged("IsCheckedQuadOffset2"); }
        }
        public bool IsCheckedQuadOffset3
        {
            get { return _isCheckedQuadOffset3; }
            set { if (_isCheckedQuadOffset3 == value) return; _isCheckedQuadOffset3 = value; OnPropertyChanged("IsCheckedQuadOffset3"); }
        }
        public bool IsCheckedQuadOffset4
        {
            get { return _isCheckedQuadOffset4; }
            set { if (_isCheckedQuadOffset4 == value) return; _isCheckedQuadOffset4 = value; OnPropertyChanged("IsCheckedQuadOffset4"); }
        }
        public bool IsChecked1080p1x1
        {
            get { return _isChecked1080p1x1; }
            set { if (_isChecked1080p1x1 == value) return; _isChecked1080p1x1 = value; OnPropertyChanged("IsChecked1080p1x1"); }
        }
        public bool IsChecked1080p4x1
        {
            get { return _isChecked1080p4x1; }
            set { if (_isChecked1080p4x1 == value) return; _isChecked1080p4x1 = value; OnPropertyChanged("IsChecked1080p4x1"); }
        }

        /// <summary>
        /// Caption of the quadrant button; it starts as the bare resource text and UpdatePanelQuad
        /// rebuilds it as that text, a newline and a suffix such as -Offset 2-.
        /// </summary>
        private string _quadrantId = Resources.IDPM_TRANSFORM_QUADRANT;
        public string QuadrantId
        {
            get { return _quadrantId; }
            set { if (_quadrantId == value) return; _quadrantId = value; OnPropertyChanged("QuadrantId"); }
        }
        private Visibility _buttonQuadIdVisibility = Visibility.Hidden;
        private Visibility _panelQuadVisibility = Visibility.Hidden;
        /// <summary>
        /// Starts at 1, the same value QuadId maps to Quad1.
        /// </summary>
        private int _quadId = 1;
        private bool _isCheckedQuad1 = false;
        private bool _isCheckedQuad2 = false;
        private bool _isCheckedQuad3 = false;
        private bool _isCheckedQuad4 = false;
        private bool _isCheckedQuadOffset1 = false;
        private bool _isCheckedQuadOffset2 = false;
        private bool _isCheckedQuadOffset3 = false;
        private bool _isCheckedQuadOffset4 = false;
        private bool _isChecked1080p1x1 = false;
        private bool _isChecked1080p4x1 = false;

        /// <summary>
        /// Last master parameter per tab, seeded with source locate for the iDPM tab and resizer
        /// xform for the resizer tab; ManageMasterParam saves into it on leaving a tab and restores
        /// from it on entering one.
        /// </summary>
        private Dictionary<DPMContent, iDPMFrFeature> masterPrList = new Dictionary<DPMContent, iDPMFrFeature>
        {
            { DPMContent.IDPMKeyer, iDPMFrFeature.TransSrcLocate },
            { DPMContent.ResizerKeyer, iDPMFrFeature.ResizerXform }
        };

        /// <summary>
        /// Parallel to targetList: the same index in both lists names a matching source and target
        /// feature, which ManageMasterParam uses to swap one for the other.
        /// </summary>
        private List<iDPMFrFeature> sourceList = new List<iDPMFrFeature>()
        {
            iDPMFrFeature.TransSrcLocate,
            iDPMFrFeature.TransSrcAxis,
            iDPMFrFeature.TransSrcRotate,
            iDPMFrFeature.TransSrcSpin
        };

        /// <summary>
        /// Must keep the order of sourceList; reordering either list alone would pair the wrong
        /// source and target groups.
        /// </summary>
        private List<iDPMFrFeature> targetList = new List<iDPMFrFeature>()
        {
            iDPMFrFeature.TransTrgLocate,
            iDPMFrFeature.TransTrgAxis,
            iDPMFrFeature.TransTrgRotate,
            iDPMFrFeature.TransTrgSpin
        };
        /// <summary>
        /// Visibility of the iDPM tab content; UpdateTabSelection sets it and copies it onto every
        /// 3D and 2D iDPM group, and UpdateEffectState compares it with Visible.
        /// </summary>
        Visibility isIDPMSelected;
        public Visibility IsIDPMSelected
        {
            get
            {
                return isIDPMSelected;
            }
            set
            {
                if (isIDPMSelected != value)
                {
                    isIDPMSelected = value;
                    OnPropertyChanged("IsIDPMSelected");
                }
            }
        }
        /// <summary>
        /// Visibility of the resizer tab content, copied onto the resizer aspect and xform groups
        /// and, when IsSalsa is true, onto the other resizer groups.
        /// </summary>
        private Visibility is2DPMSelected;
        public Visibility Is2DPMSelected
        {
            get
            {
                return is2DPMSelected;
            }
            set
            {
                if (is2DPMSelected != value)
                {
                    is2DPMSelected = value;
                    OnPropertyChanged("Is2DPMSelected");
                }
            }
        }

        /// <summary>
        /// Visible only on the resizer tab while IsSalsa is true.
        /// </summary>
        private Visibility is2DPMSalsaSelected;
        public Visibility Is2DPMSalsaSelected
        {
            get
            {
                return is2DPMSalsaSelected;
            }
            set
            {
                if (is2DPMSalsaSelected != value)
                {
                    is2DPMSalsaSelected = value;
                    OnPropertyChanged("Is2DPMSalsaSelected");
                }
            }
        }

        /// <summary>
        /// UpdateTabSelection copies this onto the ResizerBkgdOn checkbox.
        /// </summary>
        public Visibility Is2DPMBackgroundSelected
        {
            get
            {
                return is2DPMBackgroundSelected;
            }
            set
            {
                if (is2DPMBackgroundSelected != value)
                {
                    is2DPMBackgroundSelected = value;
                    OnPropertyChanged("Is2DPMBackgroundSelected");
                }
            }
        }

        public iDPMSpinAxis SpinAxisType
        {
            get
            {
                return spinAxisType;
            }
            set
            {
                if (spinAxisType != value)
                {
                    spinAxisType = value;
                    OnPropertyChanged("SpinAxisType");
                }
            }
        }
        /// <summary>
        /// 0 selects the source side and 1 the target side, as read by ManageMasterParam.
        /// </summary>
        private int sourceTargetIndex;
        /// <summary>
        /// A change notifies and then re-runs ManageMasterParam, so a selected source group becomes
        /// its target twin or the reverse. Example: TransSrcLocate master and the index going from
        /// 0 to 1 makes TransTrgLocate master.
        /// </summary>
        public int SourceTargetIndex
        {
            get
            {
                return sourceTargetIndex;
            }
            set
            {
                if (sourceTargetIndex != value)
                {
                    sourceTargetIndex = value;
                    OnPropertyChanged("SourceTargetIndex");
                    ManageMasterParam(MasterParam, SourceTargetIndex);
                }
            }
        }

        /// <summary>
        /// Setting Curve leaves PCMasterParam untouched. A changed value notifies and then runs
        /// ManageMasterParam for the current tab; that call can assign MasterParam again, and the
        /// nesting stops once an assignment no longer changes the value.
        /// </summary>
        public iDPMFrFeature MasterParam
        {
            get
            {
                return masterParam;
            }
            set
            {

                if (value != iDPMFrFeature.Curve)
                {
                    PCMasterParam = value;
                }

                if (masterParam != value)
                {
                    masterParam = value;
                    OnPropertyChanged("MasterParam");
                    // Trace: on a tab held in masterPrList with SourceTargetIndex 1, setting
                    // TransSrcRotate saves it for the tab, restores the same value, then
                    // ManageMasterParam swaps it to TransTrgRotate, which in turn is saved for the
                    // tab; the final master is the target twin.
                    ManageMasterParam(CurrTabPage);
                }

                // CropSoftness raises MasterParam once more even when it was already the value, so
                // bindings reevaluate each time it is selected.
                if (value == iDPMFrFeature.CropSoftness)
                {
                    OnPropertyChanged("MasterParam");
                }
            }
        }

        /// <summary>
        /// Set by code outside this class; this class only stores and notifies it.
        /// </summary>
        private bool isSpinSelected;
        public bool IsSpinSelected
        {
            get
            {
                return isSpinSelected;
            }
            set
            {
                if (isSpinSelected != value)
                {
                    isSpinSelected = value;
                    OnPropertyChanged("IsSpinSelected");
                }
            }
        }

        /// <summary>
        /// Only a real change notifies and raises ParamGroupChanged, with the POU type picked from
        /// MasterParam as in ManageMasterParam. Example: enabling while CropEdge is master sends
        /// true with kPOU_Crop, while TransTrgLocate would send kPOU_Locate.
        /// </summary>
        public bool IsKnobEnabled
        {
            get
            {
                return isKnobEnabled;
            }
            set
            {
                if (isKnobEnabled != value)
                {
                    isKnobEnabled = value;
                    OnPropertyChanged("IsKnobEnabled");

                    if (ParamGroupChanged != null)
                    {
                        int pouType = CJoyableKnobModel.kPOU_Basic;
                        if (MasterParam == iDPMFrFeature.CropEdge)
                            pouType = CJoyableKnobModel.kPOU_Crop;
                        else if (MasterParam == iDPMFrFeature.CropSoftness)
                            pouType = CJoyableKnobModel.kPOU_CropSoft;
                        else if (MasterParam == iDPMFrFeature.TransSrcLocate || MasterParam == iDPMFrFeature.TransTrgLocate)
                            pouType = CJoyableKnobModel.kPOU_Locate;

                        ParamGroupChanged(isKnobEnabled, pouType);
                    }
                }
            }
        }

        public iDPMFrFeature PreviousMaster
        {
            get;
            set;
        }

        /// <summary>
        /// UpdateMasterKey resets this to false when the master key goes away; nothing else in this
        /// class sets it.
        /// </summary>
        private bool isSkewSelected;
        public bool IsSkewSelected
        {
            get
            {
                return isSkewSelected;
            }
            set
            {
                if (isSkewSelected != value)
                {
                    isSkewSelected = value;
                    OnPropertyChanged("IsSkewSelected");
                }
            }
        }

        /// <summary>
        /// Backing fields for IsKnobEnabled and IsPanelEnabled; both start false until a master key
        /// arrives.
        /// </summary>
        private bool isKnobEnabled;
        private bool isPanelEnabled;

        public bool IsPanelEnabled
        {
            get
            {
                return isPanelEnabled;
            }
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
        /// Assigned by UpdateMasterKey after item enabling has run; each Update* method returns
        /// without work while it is null.
        /// </summary>
        public iDPMMECommonModel MasterKey
        {
            get
            {
                return masterKey;
            }
            set
            {
                if (masterKey != value)
                {
                    masterKey = value;
                    OnPropertyChanged("MasterKey");
                }
            }
        }

        /// <summary>
        /// Created in the constructor as an iDPMTransformSetter bound to this model and passed to
        /// MasterKey.GetFrFeatureBooleanByEnum for every checkbox read.
        /// </summary>
        public iDPMPropertySetter iDPMHelper
        {
            get;
            private set;
        }

        /// <summary>
        /// Tab whose master parameter is currently held; ManageMasterParam saves under this tab
        /// before switching it to the new one.
        /// </summary>
        public DPMContent CurrTabPage;

        /// <summary>
        /// Order matters: _instance is set first, so any access to Instance while the child models
        /// are built returns this object instead of creating another; InitParamList must run before
        /// anything reads ParamGroup, FeatureList or Knob; UpdateVideoModeDisplay reads
        /// SystemResources.Frame, so the frame configuration must already be loaded.
        /// </summary>
        public iDPMTranform_ViewModel()
        {
            _instance = this;

            iDPMHelper = new iDPMTransformSetter(this);
            InitParamList();
            KnobControls = new MMS_Knob_Control[5];
            MasterKnobControl = null;
            PCMasterParam = iDPMFrFeature.None;

            UpdateVideoModeDisplay();
            
            InitializeCommands();
        }

        public bool isZOnly;

        private static readonly object syncLock = new object();
        /// <summary>
        /// Creates the shared instance lazily under syncLock; because the constructor also assigns
        /// _instance, a later direct construction replaces the instance returned here.
        /// </summary>
        public static iDPMTranform_ViewModel Instance
        {
            get
            {
                lock (syncLock)
                {
                    return _instance ?? (_instance = new iDPMTranform_ViewModel());
                }
            }
        }
        private static iDPMTranform_ViewModel _instance;

        /// <summary>
        /// Serializes UpdatePanelQuad, which runs both from device property callbacks and from
        /// UpdateMasterKey.
        /// </summary>
        static private object _locker = new object();

        // init parameter container
        private void InitParamList()
        {
            // Each group model receives this view model; the map must hold every feature that the
            // Update*, enabling and visibility methods index.
            ParamGroup = new Dictionary<iDPMFrFeature, iDPMParamModel>
            {
                { iDPMFrFeature.TransSrcLocate, new SourceLocaleModel(this) },
                { iDPMFrFeature.TransSrcAxis, new SourceLocaleAxisModel(this) },
                { iDPMFrFeature.TransSrcRotate, new SourceRotateModel(this) },
                { iDPMFrFeature.TransSrcSpin, new SourceSpinModel(this) },
                { iDPMFrFeature.TransTrgLocate, new TargetLocaleModel(this) },
                { iDPMFrFeature.TransTrgAxis, new TargetLocaleAxisModel(this) },
                { iDPMFrFeature.TransTrgRotate, new TargetRotateModel(this) },
                { iDPMFrFeature.TransTrgSpin, new TargetSpinModel(this) },
                { iDPMFrFeature.TransSkew, new SkewModel(this) },
                { iDPMFrFeature.TransAspect, new AspectModel(this) },
                { iDPMFrFeature.TransPer, new PerspectiveModel(this) },
                { iDPMFrFeature.TransXform, new PostXFormModel(this) },
                { iDPMFrFeature.CropEdge, new CropEdgeModel(this) },
                { iDPMFrFeature.CropSoftness, new CropSoftnessModel(this) },
                { iDPMFrFeature.Curve, new CurveModel(this) },
                { iDPMFrFeature.ResizerTgtRotate, new ResizerTargetRotateModel(this) },
                { iDPMFrFeature.ResizerSkew, new ResizerSkewModel(this) },
                { iDPMFrFeature.ResizerAspect, new ResizerAspectModel(this) },
                { iDPMFrFeature.ResizerPer, new ResizerPerspectiveModel(this) },
                { iDPMFrFeature.ResizerXform, new ResizerModel(this) }
            };

            // Labels are read by XPath from the localization document, except ResizerBkgdOn, whose
            // label is a literal string.
            FeatureList = new Dictionary<iDPMFrFeature, iDPMCheckBoxModel>
            {
                { iDPMFrFeature.CropOn, new iDPMCheckBoxModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/CropOn").InnerText, iDPMFrFeature.CropOn, this) },
                { iDPMFrFeature.TransFrtHRev, new iDPMCheckBoxModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/FHRev").InnerText, iDPMFrFeature.TransFrtHRev, this) },
                { iDPMFrFeature.TransBckHRev, new iDPMCheckBoxModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/BHRev").InnerText, iDPMFrFeature.TransBckHRev, this) },
                { iDPMFrFeature.TransFrtVRev, new iDPMCheckBoxModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/FVRev").InnerText, iDPMFrFeature.TransFrtVRev, this) },
                { iDPMFrFeature.TransBckVRev, new iDPMCheckBoxModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/BVRev").InnerText, iDPMFrFeature.TransBckVRev, this) },
                { iDPMFrFeature.TransGlobal, new iDPMCheckBoxModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/Glo").InnerText, iDPMFrFeature.TransGlobal, this) },
                { iDPMFrFeature.TransKeyOff, new iDPMCheckBoxModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/KeyOff").InnerText, iDPMFrFeature.TransKeyOff, this) },
                { iDPMFrFeature.TransEasyCube, new iDPMCheckBoxModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/EasyCube").InnerText, iDPMFrFeature.TransEasyCube, this) },

                { iDPMFrFeature.ResizerBkgdOn, new iDPMCheckBoxModel("DPM BG", iDPMFrFeature.ResizerBkgdOn, this) },

                { iDPMFrFeature.ClearXForm, new iDPMCheckBoxModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/ClrXForms").InnerText, iDPMFrFeature.ClearXForm, this) },
                { iDPMFrFeature.ClearAll, new iDPMCheckBoxModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/ClrAll").InnerText, iDPMFrFeature.ClearAll, this) },
                { iDPMFrFeature.SLinear, new iDPMCheckBoxModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/SLinear").InnerText, iDPMFrFeature.SLinear, this) },
                { iDPMFrFeature.Linear, new iDPMCheckBoxModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Linear").InnerText, iDPMFrFeature.Linear, this) },
                { iDPMFrFeature.Curve, new iDPMCheckBoxModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Curve").InnerText, iDPMFrFeature.Curve, this) },
                { iDPMFrFeature.PathHold, new iDPMCheckBoxModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Hold").InnerText, iDPMFrFeature.PathHold, this) },
                { iDPMFrFeature.AllXForm, new iDPMCheckBoxModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/AllXforms").InnerText, iDPMFrFeature.AllXForm, this) }
            };

            // Four spin axes keyed by enum and enumerated in fixed order by SpinAxis.
            spinAxisList = new Dictionary<iDPMSpinAxis, iDPMSpinAxisModel>
            {
                { iDPMSpinAxis.X, new iDPMSpinAxisModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/X").InnerText, iDPMSpinAxis.X, this) },
                { iDPMSpinAxis.Y, new iDPMSpinAxisModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/Y").InnerText, iDPMSpinAxis.Y, this) },
                { iDPMSpinAxis.Z, new iDPMSpinAxisModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/Z").InnerText, iDPMSpinAxis.Z, this) },
                { iDPMSpinAxis.All, new iDPMSpinAxisModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/All").InnerText, iDPMSpinAxis.All, this) }
            };

            // Five knob models sharing this view model; KnobControls in the constructor is sized
            // to match.
            Knob = new List<iDPMKnobModel>
            {
                new iDPMKnobModel(this),
                new iDPMKnobModel(this),
                new iDPMKnobModel(this),
                new iDPMKnobModel(this),
                new iDPMKnobModel(this)
            };

            // Titles come from the localization nodes SrcLocX, SrcLocY, SrcLocZ and Size; the
            // fifth knob stays untitled and collapsed.
            Knob[0].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/SrcLocX").InnerText;
            Knob[1].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/SrcLocY").InnerText;
            Knob[2].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/SrcLocZ").InnerText;
            Knob[3].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/Size").InnerText;

            Knob[4].IsVisible = Visibility.Collapsed;

            // Path-area tabs built from localized captions; the first starts visible and the
            // second stays collapsed until UpdateAdjustPath turns adjust-path mode on.
            PathAreaControl = new List<iDPMTabModel>
            {
                new iDPMTabModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/ClearsEnables").InnerText, this),
                new iDPMTabModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/Loc").InnerText, this)
            };

            PathAreaControl[0].IsVisible = Visibility.Visible;
            PathAreaControl[1].IsVisible = Visibility.Collapsed;
        }

        /// <summary>
        /// Assigned only in InitParamList, so it is null until the constructor has run that method.
        /// </summary>
        Dictionary<iDPMSpinAxis, iDPMSpinAxisModel> spinAxisList;

        /// <summary>
        /// Unsubscribes each area model, then writes the current MasterKey back to Delegation_Model
        /// so the global delegation holds the key last chosen on this page; a null MasterKey leaves
        /// the delegation unchanged.
        /// </summary>
        public void CleanUp()
        {
            foreach (var iDPMTab in areas)
            {
                iDPMTab.Value.Unsubscribe();
            }
            SetGlobalMasterKey(MasterKey);
        }

        /// <summary>
        /// Builds the three quadrant commands; it runs last in the constructor, so the command
        /// properties are null until then.
        /// </summary>
        private void InitializeCommands()
        {
            CmdSetQuadId = new RelayCommand(ExecCmdSetQuadId);
            CmdSetQuadDone = new RelayCommand(ExecCmdSetQuadDone);
            CmdShowPanelQuad = new RelayCommand(ExecCmdShowPanelQuad);
        }

        public RelayCommand CmdSetQuadDone { get; private set; }
        /// <summary>
        /// Closes the quadrant panel; the button visibility is left as it is.
        /// </summary>
        private void ExecCmdSetQuadDone(object obj)
        {
            PanelQuadVisibility = Visibility.Hidden;
        }

        public RelayCommand CmdSetQuadId { get; private set; }
        /// <summary>
        /// The command parameter is parsed as a 16-bit channel, e.g. "5" gives 5, and sent as
        /// CpBasicQuadSourceOffset to every item in iDPMTransform's current selection, not only to
        /// the master key. A null parameter, a non-numeric one or no master key does nothing; an
        /// exception while sending is logged and swallowed, so items sent before it keep the new
        /// value.
        /// </summary>
        private void ExecCmdSetQuadId(object obj)
        {
            if (obj == null || masterKey == null) return;

            try
            {
                short channel = 0;
                if (!Int16.TryParse(obj.ToString(), out channel)) return;
                var list = iDPMTransform.Instance.SelectedItems;

                foreach (var key in list)
                {
                    Commons.SendPID(E_PID.CpBasicQuadSourceOffset, key.DID, E_Cpl2SetType.CpCmd, channel);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public RelayCommand CmdShowPanelQuad { get; private set; }
        /// <summary>
        /// Toggles between Visible and Hidden; any state other than Visible, including Collapsed,
        /// becomes Visible.
        /// </summary>
        private void ExecCmdShowPanelQuad(object obj)
        {
            PanelQuadVisibility = PanelQuadVisibility == Visibility.Visible ? Visibility.Hidden : Visibility.Visible;
        }

        /// <summary>
        /// Counterpart of Unsubscribe and CleanUp. Raising IsMultiSelect refreshes a value stored
        /// outside this model, each area is shown with its partitions and subscribed, and then
        /// SelectGlobalDelegation pushes the global master keyer, partition or bus into the
        /// subscribed areas.
        /// </summary>
        public void Resubscribe()
        {
            OnPropertyChanged("IsMultiSelect");
            foreach (var iDPMTab in areas)
            {
                iDPMTab.Value.IsPartitionShown = true;
                iDPMTab.Value.Subscribe();
            }
            // The caption carries a newline, giving the iDPM area a two-line label.
            areas[DPMContent.IDPMKeyer].Name = "Keyers\nME iDPM";

            SelectGlobalDelegation();
            // SubscribeSysConfig also runs the video-mode handler once, so the quadrant button
            // matches the current mode right away.
            SubscribeQuadSource();
            SubscribeSysConfig();
        }

        /// <summary>
        /// Removes the quadrant and video-mode handlers before the base cleanup; the area models
        /// are unsubscribed separately by CleanUp.
        /// </summary>
        public override void Unsubscribe()
        {
            UnsubscribeQuadSource();
            UnsubscribeSysConfig();
            base.Unsubscribe();
        }

        /// <summary>
        /// Hooks the QuadrantSource of each keyer on every ME. Without Enable8KeyerSub only the
        /// first six keyers per ME are hooked: the seventh sees keyerCount equal to 6 and breaks. Each
        /// QuadrantSource must implement INotifyPropertyChanged, because the cast result is used
        /// directly.
        /// </summary>
        private void SubscribeQuadSource()
        {
            foreach (MixEffectBase ME in SystemResources.Frame.ME)
            {
                int keyerCount = 0;
                foreach (IKeyer keyerf in ME.Keyers)
                {
                    if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && keyerCount > 5)
                    {
                        break;
                    }
                    keyerCount++;
                    INotifyPropertyChanged inpc = keyerf.QuadrantSource as INotifyPropertyChanged;
                    inpc.PropertyChanged += new PropertyChangedEventHandler(UpdateQuadrantSub);
                }
            }
        }

        /// <summary>
        /// Walks the same keyers with the same count cap as SubscribeQuadSource; a new delegate
        /// over the same method and target compares equal to the one added, which lets -= remove
        /// it.
        /// </summary>
        private void UnsubscribeQuadSource()
        {
            foreach (MixEffectBase ME in SystemResources.Frame.ME)
            {
                int keyerCount = 0;
                foreach (IKeyer keyerf in ME.Keyers)
                {
                    if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && keyerCount > 5)
                    {
                        break;
                    }
                    keyerCount++;

                    INotifyPropertyChanged inpc = keyerf.QuadrantSource as INotifyPropertyChanged;
                    inpc.PropertyChanged -= new PropertyChangedEventHandler(UpdateQuadrantSub);
                }
            }
        }

        /// <summary>
        /// The sender is cast to DeviceProperty to read its DID; only notifications for the current
        /// master key's DID refresh the quadrant panel, all others are ignored.
        /// </summary>
        private void UpdateQuadrantSub(object sender, PropertyChangedEventArgs e)
        {
            if (sender == null)
                return;

            E_DID did = ((DeviceProperty)sender).DID;
            string propname = ((DeviceProperty)sender).Property.ToString();

            if (masterKey != null && did == masterKey.DID)
                UpdatePanelQuad(did);
        }

        /// <summary>
        /// Reads the quadrant source of the keyer named by the DID and mirrors it into the ten
        /// quadrant flags and the QuadrantId caption. An ME or keyer index beyond the frame's
        /// lists, a missing source or a null value returns without changing anything.
        /// KeyNotFoundException is swallowed; other exceptions reach the caller.
        /// </summary>
        private void UpdatePanelQuad(E_DID did)
        {
            try
            {
                lock (_locker)
                {
                    // The masks keep only the ME bits and only the keyer bits of the DID; the ME
                    // bits are cast to E_MEIdType and then used directly as an index into
                    // Frame.ME.
                    var me = did & (E_DID.ME_1 | E_DID.ME_2 | E_DID.ME_3 | E_DID.ME_4);
                    var key = did & (E_DID.Keyer_1 | E_DID.Keyer_2 | E_DID.Keyer_3 | E_DID.Keyer_4 | E_DID.Keyer_5 | E_DID.Keyer_6 | E_DID.Keyer_7 | E_DID.Keyer_8);
                    E_MEIdType meId = (E_MEIdType)(int)me;
                    // The keyer bits of the DID are shifted right by four to give the keyer index
                    // into the ME's Keyers.
                    int keyerId = ((int)key) >> 4;
                    E_KeyerMode keyerMode = (E_KeyerMode)(0x00 & 0x0f);
                    // These range checks guard the list indexing below, so a DID from an ME or
                    // keyer the frame does not list is ignored.
                    if ((int)meId >= SystemResources.Frame.ME.Count) return;
                    if (keyerId >= SystemResources.Frame.ME[(int)meId].Keyers.Count) return;
                    IProperty quadrantSource = SystemResources.Frame.ME[(int)meId].Keyers[keyerId].QuadrantSource;
                    object quadrantValue = quadrantSource == null ? null : quadrantSource.Property;
                    if (quadrantValue == null) return;
                    // The unboxing cast needs the property value to be a boxed short; any other
                    // boxed type would throw InvalidCastException.
                    short quadrant = (short)quadrantValue;
                    e4kSourceOffsetType offsetType = (e4kSourceOffsetType)quadrant;
                    string labelSuffix = string.Empty;

                    // All flags are cleared first so that afterwards exactly one is set, or none
                    // for _1080p_2_2 and any value not listed.
                    IsChecked1080p1x1 = false;
                    IsChecked1080p4x1 = false;
                    IsCheckedQuad1 = false;
                    IsCheckedQuad2 = false;
                    IsCheckedQuad3 = false;
                    IsCheckedQuad4 = false;
                    IsCheckedQuadOffset1 = false;
                    IsCheckedQuadOffset2 = false;
                    IsCheckedQuadOffset3 = false;
                    IsCheckedQuadOffset4 = false;

                    switch (offsetType)
                    {
                        case e4kSourceOffsetType.e1:
                            IsCheckedQuad1 = true;
                            labelSuffix = "-1-";
                            break;
                        case e4kSourceOffsetType.e2:
                            IsCheckedQuad2 = true;
                            labelSuffix = "-2-";
                            break;
                        case e4kSourceOffsetType.e3:
                            IsCheckedQuad3 = true;
                            labelSuffix = "-3-";
                            break;
                        case e4kSourceOffsetType.e4:
                            IsCheckedQuad4 = true;
                            labelSuffix = "-4-";
                            break;
                        case e4kSourceOffsetType.Offset_1:
                            IsCheckedQuadOffset1 = true;
                            labelSuffix = "-Offset 1-";
                            break;
                        case e4kSourceOffsetType.Offset_2:
                            IsCheckedQuadOffset2 = true;
                            labelSuffix = "-Offset 2-";
                            break;
                        case e4kSourceOffsetType.Offset_3:
                            IsCheckedQuadOffset3 = true;
                            labelSuffix = "-Offset 3-";
                            break;
                        case e4kSourceOffsetType.Offset_4:
                            IsCheckedQuadOffset4 = true;
                            labelSuffix = "-Offset 4-";
                            break;
                        // _1080p_2_1 maps to IsChecked1080p4x1, the flag QuadId sets for 10;
                        // IsSalsa switches the caption wording, e.g. -2160p 2:1- when true and
                        // -1080p 2:1- otherwise.
                        case e4kSourceOffsetType._1080p_2_1:
                            IsChecked1080p4x1 = true;
                            labelSuffix = IsSalsa ? "-2160p 2:1-" : "-1080p 2:1-";
                            break;
                        case e4kSourceOffsetType._1080p_1_1:
                            IsChecked1080p1x1 = true;
                            labelSuffix = IsSalsa ? "-2160p 1:1-" : "-1080p 1:1-";
                            break;
                        // _1080p_2_2 leaves every flag cleared and the suffix empty, so the
                        // caption ends with a bare newline.
                        case e4kSourceOffsetType._1080p_2_2: break;
                    }
                    // Example: Offset_2 gives the resource text, a newline, then -Offset 2-.
                    QuadrantId = Resources.IDPM_TRANSFORM_QUADRANT + Environment.NewLine + labelSuffix;
                }
            }
            catch (KeyNotFoundException) { }
        }

        /// <summary>
        /// Hooks the frame video mode only if it supports change notification, then calls the
        /// handler once with null arguments so the button state matches the current mode
        /// immediately.
        /// </summary>
        private void SubscribeSysConfig()
        {
            INotifyPropertyChanged inpc = SystemResources.Frame.SystemConfig.FrameVideoMode as INotifyPropertyChanged;
            if (inpc != null)
                inpc.PropertyChanged += new PropertyChangedEventHandler(OnFrameVideoModeChanged);
            OnFrameVideoModeChanged(null, null);
        }

        private void UnsubscribeSysConfig()
        {
            INotifyPropertyChanged inpc = SystemResources.Frame.SystemConfig.FrameVideoMode as INotifyPropertyChanged;
            if (inpc != null)
                inpc.PropertyChanged -= new PropertyChangedEventHandler(OnFrameVideoModeChanged);
        }

        /// <summary>
        /// The sender and arguments are not read, which is what allows the direct call with nulls.
        /// </summary>
        private void OnFrameVideoModeChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            var prop = SystemResources.Frame.SystemConfig.FrameVideoMode.Property;
            // A null mode value leaves both visibilities as they were.
            if (prop == null) return;

            var videoMode = (eFrameVideoMode)(short)prop;

            // 4K or 8K quad modes show the quadrant button; any other mode hides the button and
            // closes an open quadrant panel as well.
            if (is4kQuadFrameVideoMode(videoMode) || is8kQuadFrameVideoMode(videoMode))
            {
                ButtonQuadIdVisibility = Visibility.Visible;
            }
            else
            {
                ButtonQuadIdVisibility = Visibility.Hidden;
                PanelQuadVisibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Called from the constructor before any subscription: hides the button, then shows it
        /// only for 4K quad modes; 8K quad modes are picked up once OnFrameVideoModeChanged runs.
        /// The panel visibility is not touched here.
        /// </summary>
        public void UpdateVideoModeDisplay()
        {
            ButtonQuadIdVisibility = Visibility.Hidden;

            if (SystemResources.Frame.SystemConfig.FrameVideoMode.Property != null)
            {
                var prop = SystemResources.Frame.SystemConfig.FrameVideoMode.Property;
                var videoMode = (eFrameVideoMode)(short)prop;

                if (PageModelBase.is4kQuadFrameVideoMode(videoMode ))
                {
                    ButtonQuadIdVisibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Checks the global delegation in priority order, master keyer, then master partition,
        /// then master bus, and pushes only the first non-null one into the area models; with
        /// nothing delegated no area is changed.
        /// </summary>
        public void SelectGlobalDelegation()
        {
            int meId = 0;
            int bindex = 0;

            if (Delegation_Model.GetInstance().MasterKeyer != null)
            {
                CPLHelper.GetKeyerID(Delegation_Model.GetInstance().MasterKeyer.DID, out meId, out bindex, true);

                iDPMKeyerAreaModelME.Instance.SelectGlobalDelegation(meId, bindex, METype.Keyer);
                ResizerKeyerAreaModelME.Instance.SelectGlobalDelegation(meId, bindex, METype.Keyer);

                // BME areas receive keyer and background selections only when DisplayBMEs is true,
                // but partition selections always.
                if (DisplayBMEs)
                {
                    iDPMKeyerAreaModelBME.Instance.SelectGlobalDelegation(meId, bindex, METype.Keyer);
                    ResizerKeyerAreaModelBME.Instance.SelectGlobalDelegation(meId, bindex, METype.Keyer);
                }
            }
            else if (Delegation_Model.GetInstance().MasterPartition != null)
            {
                CPLHelper.GetPartitionID(((DeviceBase)Delegation_Model.GetInstance().MasterPartition).DID, out meId, out bindex);
                // Partitions are indexed after the ME's keyers and the dummy keyer models, so the
                // index is offset by both. Example: 6 keyers, 2 dummy models and partition 1 give
                // bindex 6 + 1 + 2 = 9.
                bindex = SystemResources.Frame.ME[meId].Keyers.Count + bindex + iDPMKeyerAreaModelME.Instance.numDummyKeyerModels;

                iDPMKeyerAreaModelME.Instance.SelectGlobalDelegation(meId, bindex, METype.Partition);
                iDPMKeyerAreaModelBME.Instance.SelectGlobalDelegation(meId, bindex, METype.Partition);
                ResizerKeyerAreaModelME.Instance.SelectGlobalDelegation(meId, bindex, METype.Partition);
                ResizerKeyerAreaModelBME.Instance.SelectGlobalDelegation(meId, bindex, METype.Partition);
            }
            else if (Delegation_Model.GetInstance().MasterBus != null)
            {
                CPLHelper.GetBkgdID(Delegation_Model.GetInstance().MasterBus.DID, out meId, out bindex, true);

                iDPMKeyerAreaModelME.Instance.SelectGlobalDelegation(meId, bindex, METype.Bkgd);
                ResizerKeyerAreaModelME.Instance.SelectGlobalDelegation(meId, bindex, METype.Bkgd);

                if (DisplayBMEs)
                {
                    iDPMKeyerAreaModelBME.Instance.SelectGlobalDelegation(meId, bindex, METype.Bkgd);
                    ResizerKeyerAreaModelBME.Instance.SelectGlobalDelegation(meId, bindex, METype.Bkgd);
                }
            }
        }

        /// <summary>
        /// Writes the item back to the global delegation slot matching its bus type, indexing
        /// Frame.ME by MEIndex and the keyer, partition or background list by BusIndex;
        /// out-of-range indices throw. A null item or another bus type changes nothing.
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
                    case BusType.Partition:
                        int indexKeyer = item.BusIndex;
                        Delegation_Model.GetInstance().MasterPartition = SystemResources.Frame.ME[item.MEIndex].Partitions[indexKeyer];
                        break;
                    case BusType.Background:
                        int indexBgnd = item.BusIndex;
                        Delegation_Model.GetInstance().MasterBus = SystemResources.Frame.ME[item.MEIndex].Bkgds[indexBgnd];
                        break;
                }
            }
        }

        /// <summary>
        /// Each call flips adjust-path mode and swaps which path tab is visible.
        /// </summary>
        public void UpdateAdjustPath()
        {
            IsAdjustPath = !IsAdjustPath;
            if (IsAdjustPath)
            {
                PathAreaControl[0].IsVisible = Visibility.Collapsed;
                PathAreaControl[1].IsVisible = Visibility.Visible;
            }
            else
            {
                PathAreaControl[0].IsVisible = Visibility.Visible;
                PathAreaControl[1].IsVisible = Visibility.Collapsed;
                // On leaving adjust-path mode a Curve master is replaced by the tab's remembered
                // master from masterPrList and the source or target side is applied; a tab not in
                // the map keeps Curve.
                if (MasterParam == iDPMFrFeature.Curve)
                {
                    if (masterPrList.ContainsKey(CurrTabPage))
                    {
                        MasterParam = masterPrList[CurrTabPage];
                        ManageMasterParam(MasterParam, SourceTargetIndex);
                    }
                }
            }
        }

        /// <summary>
        /// A null key clears the selection: master parameter and spin axis go to None and knob,
        /// skew and panel are disabled, which raises ParamGroupChanged if the knob was enabled.
        /// </summary>
        public void UpdateMasterKey(iDPMMECommonModel masterKey)
        {
            if (masterKey == null)
            {
                MasterParam = iDPMFrFeature.None;
                SpinAxisType = iDPMSpinAxis.None;
                IsKnobEnabled = false;
                IsSkewSelected = false;
                IsPanelEnabled = false;
            }
            else
            {
                // Enabling runs before the key is stored so the IsEnabled test below already
                // reflects the new bus type.
                UpdateItemEnablity(masterKey);

                MasterKey = masterKey;

                // The knob is only switched on here, when the current master group is enabled;
                // otherwise it keeps its previous state.
                if (ParamGroup.ContainsKey(MasterParam))
                {
                    if (ParamGroup[MasterParam].IsEnabled)
                    {
                        IsKnobEnabled = true;
                    }
                }
                IsPanelEnabled = true;
                // Checkbox states and the quadrant panel are then read from the new key.
                UpdateCheckBox();
                UpdatePanelQuad(masterKey.DID);
            }
        }

        /// <summary>
        /// Partition keys disable global, key-off, easy-cube, the four reversals, crop, skew,
        /// aspect, post-xform and every resizer group except xform, while source, target,
        /// perspective and path items stay enabled. Keyers and backgrounds enable everything. Any
        /// other bus type leaves all flags as they were.
        /// </summary>
        private void UpdateItemEnablity(iDPMMECommonModel masterKey)
        {
            switch (masterKey.METype)
            {
                case BusType.Partition:

                    FeatureList[iDPMFrFeature.TransGlobal].IsEnabled = false;
                    FeatureList[iDPMFrFeature.TransKeyOff].IsEnabled = false;
                    FeatureList[iDPMFrFeature.TransEasyCube].IsEnabled = false;
                    FeatureList[iDPMFrFeature.ClearXForm].IsEnabled = true;
                    FeatureList[iDPMFrFeature.ClearAll].IsEnabled = true;
                    FeatureList[iDPMFrFeature.SLinear].IsEnabled = true;
                    FeatureList[iDPMFrFeature.Linear].IsEnabled = true;
                    FeatureList[iDPMFrFeature.Curve].IsEnabled = true;
                    FeatureList[iDPMFrFeature.PathHold].IsEnabled = true;
                    FeatureList[iDPMFrFeature.AllXForm].IsEnabled = true;
                    ParamGroup[iDPMFrFeature.Curve].IsEnabled = true;

                    FeatureList[iDPMFrFeature.TransFrtHRev].IsEnabled = false;
                    FeatureList[iDPMFrFeature.TransFrtVRev].IsEnabled = false;
                    FeatureList[iDPMFrFeature.TransBckHRev].IsEnabled = false;
                    FeatureList[iDPMFrFeature.TransBckVRev].IsEnabled = false;
                    FeatureList[iDPMFrFeature.CropOn].IsEnabled = false;

                    ParamGroup[iDPMFrFeature.CropEdge].IsEnabled = false;
                    ParamGroup[iDPMFrFeature.CropSoftness].IsEnabled = false;
                    ParamGroup[iDPMFrFeature.TransSrcLocate].IsEnabled = true;
                    ParamGroup[iDPMFrFeature.TransSrcAxis].IsEnabled = true;
                    ParamGroup[iDPMFrFeature.TransSrcRotate].IsEnabled = true;
                    ParamGroup[iDPMFrFeature.TransSrcSpin].IsEnabled = true;

                    ParamGroup[iDPMFrFeature.TransTrgLocate].IsEnabled = true;
                    ParamGroup[iDPMFrFeature.TransTrgAxis].IsEnabled = true;
                    ParamGroup[iDPMFrFeature.TransTrgRotate].IsEnabled = true;
                    ParamGroup[iDPMFrFeature.TransTrgSpin].IsEnabled = true;

                    ParamGroup[iDPMFrFeature.TransSkew].IsEnabled = false;
                    ParamGroup[iDPMFrFeature.TransAspect].IsEnabled = false;
                    ParamGroup[iDPMFrFeature.TransPer].IsEnabled = true;
                    ParamGroup[iDPMFrFeature.TransXform].IsEnabled = false;

                    ParamGroup[iDPMFrFeature.ResizerTgtRotate].IsEnabled = false;
                    ParamGroup[iDPMFrFeature.ResizerSkew].IsEnabled = false;
                    ParamGroup[iDPMFrFeature.ResizerAspect].IsEnabled = false;
                    ParamGroup[iDPMFrFeature.ResizerPer].IsEnabled = false;
                    ParamGroup[iDPMFrFeature.ResizerXform].IsEnabled = true;

                    break;

                case BusType.Keyer:
                case BusType.Background:
                    FeatureList[iDPMFrFeature.TransGlobal].IsEnabled = true;
                    FeatureList[iDPMFrFeature.TransKeyOff].IsEnabled = true;
                    FeatureList[iDPMFrFeature.TransEasyCube].IsEnabled = true;
                    FeatureList[iDPMFrFeature.ClearXForm].IsEnabled = true;
                    FeatureList[iDPMFrFeature.ClearAll].IsEnabled = true;
                    FeatureList[iDPMFrFeature.SLinear].IsEnabled = true;
                    FeatureList[iDPMFrFeature.Linear].IsEnabled = true;
                    FeatureList[iDPMFrFeature.Curve].IsEnabled = true;
                    FeatureList[iDPMFrFeature.PathHold].IsEnabled = true;
                    FeatureList[iDPMFrFeature.AllXForm].IsEnabled = true;
                    ParamGroup[iDPMFrFeature.Curve].IsEnabled = true;

                    FeatureList[iDPMFrFeature.TransFrtHRev].IsEnabled = true;
                    FeatureList[iDPMFrFeature.TransFrtVRev].IsEnabled = true;
                    FeatureList[iDPMFrFeature.TransBckHRev].IsEnabled = true;
                    FeatureList[iDPMFrFeature.TransBckVRev].IsEnabled = true;
                    FeatureList[iDPMFrFeature.CropOn].IsEnabled = true;

                    ParamGroup[iDPMFrFeature.CropEdge].IsEnabled = true;
                    ParamGroup[iDPMFrFeature.CropSoftness].IsEnabled = true;
                    ParamGroup[iDPMFrFeature.TransSrcLocate].IsEnabled = true;
                    ParamGroup[iDPMFrFeature.TransSrcAxis].IsEnabled = true;
                    ParamGroup[iDPMFrFeature.TransSrcRotate].IsEnabled = true;
                    ParamGroup[iDPMFrFeature.TransSrcSpin].IsEnabled = true;

                    ParamGroup[iDPMFrFeature.TransTrgLocate].IsEnabled = true;
                    ParamGroup[iDPMFrFeature.TransTrgAxis].IsEnabled = true;
                    ParamGroup[iDPMFrFeature.TransTrgRotate].IsEnabled = true;
                    ParamGroup[iDPMFrFeature.TransTrgSpin].IsEnabled = true;

                    ParamGroup[iDPMFrFeature.TransSkew].IsEnabled = true;
                    ParamGroup[iDPMFrFeature.TransAspect].IsEnabled = true;
                    ParamGroup[iDPMFrFeature.TransPer].IsEnabled = true;
                    ParamGroup[iDPMFrFeature.TransXform].IsEnabled = true;

                    ParamGroup[iDPMFrFeature.ResizerTgtRotate].IsEnabled = true;
                    ParamGroup[iDPMFrFeature.ResizerSkew].IsEnabled = true;
                    ParamGroup[iDPMFrFeature.ResizerAspect].IsEnabled = true;
                    ParamGroup[iDPMFrFeature.ResizerPer].IsEnabled = true;
                    ParamGroup[iDPMFrFeature.ResizerXform].IsEnabled = true;

                    break;
            }
        }

        /// <summary>
        /// Reads each listed checkbox's state from the master key through iDPMHelper; does nothing
        /// without a master key. Path-mode and clear checkboxes are not read here.
        /// </summary>
        public void UpdateCheckBox()
        {
            if (MasterKey != null)
            {
                FeatureList[iDPMFrFeature.TransFrtHRev].IsChecked = MasterKey.GetFrFeatureBooleanByEnum(iDPMHelper, iDPMFrFeature.TransFrtHRev);
                FeatureList[iDPMFrFeature.TransFrtVRev].IsChecked = MasterKey.GetFrFeatureBooleanByEnum(iDPMHelper, iDPMFrFeature.TransFrtVRev);
                FeatureList[iDPMFrFeature.TransBckHRev].IsChecked = MasterKey.GetFrFeatureBooleanByEnum(iDPMHelper, iDPMFrFeature.TransBckHRev);
                FeatureList[iDPMFrFeature.TransBckVRev].IsChecked = MasterKey.GetFrFeatureBooleanByEnum(iDPMHelper, iDPMFrFeature.TransBckVRev);
                FeatureList[iDPMFrFeature.CropOn].IsChecked = MasterKey.GetFrFeatureBooleanByEnum(iDPMHelper, iDPMFrFeature.CropOn);
                FeatureList[iDPMFrFeature.TransGlobal].IsChecked = MasterKey.GetFrFeatureBooleanByEnum(iDPMHelper, iDPMFrFeature.TransGlobal);
                FeatureList[iDPMFrFeature.TransKeyOff].IsChecked = MasterKey.GetFrFeatureBooleanByEnum(iDPMHelper, iDPMFrFeature.TransKeyOff);

                FeatureList[iDPMFrFeature.TransEasyCube].IsChecked = MasterKey.GetFrFeatureBooleanByEnum(iDPMHelper, iDPMFrFeature.TransEasyCube);

                FeatureList[iDPMFrFeature.ResizerBkgdOn].IsChecked = MasterKey.GetFrFeatureBooleanByEnum(iDPMHelper, iDPMFrFeature.ResizerBkgdOn);
            }
        }

        /// <summary>
        /// Sets the four tab visibilities, copies them onto the groups, refreshes the crop
        /// displays, then runs ManageMasterParam so the new tab's remembered master parameter takes
        /// over. Tab values other than the two handled keep the previous visibilities but still
        /// become CurrTabPage.
        /// </summary>
        public void UpdateTabSelection(DPMContent tabPage)
        {
            switch (tabPage)
            {
                case DPMContent.IDPMKeyer:
                    IsIDPMSelected = Visibility.Visible;
                    Is2DPMSelected = Visibility.Collapsed;
                    Is2DPMSalsaSelected = Visibility.Collapsed;
                    Is2DPMBackgroundSelected = Visibility.Collapsed;
                    break;
                case DPMContent.ResizerKeyer:
                    IsIDPMSelected = Visibility.Collapsed;
                    Is2DPMSelected = Visibility.Visible;
                    Is2DPMSalsaSelected = IsSalsa ? Visibility.Visible : Visibility.Collapsed;
                    Is2DPMBackgroundSelected = Visibility.Collapsed;
                    break;
            }

            ParamGroup[iDPMFrFeature.TransSrcLocate].IsVisible = IsIDPMSelected;
            ParamGroup[iDPMFrFeature.TransSrcAxis].IsVisible = IsIDPMSelected;
            ParamGroup[iDPMFrFeature.TransSrcRotate].IsVisible = IsIDPMSelected;
            ParamGroup[iDPMFrFeature.TransSrcSpin].IsVisible = IsIDPMSelected;

            ParamGroup[iDPMFrFeature.TransTrgLocate].IsVisible = IsIDPMSelected;
            ParamGroup[iDPMFrFeature.TransTrgAxis].IsVisible = IsIDPMSelected;
            ParamGroup[iDPMFrFeature.TransTrgRotate].IsVisible = IsIDPMSelected;
            ParamGroup[iDPMFrFeature.TransTrgSpin].IsVisible = IsIDPMSelected;

            ParamGroup[iDPMFrFeature.TransSkew].IsVisible = IsIDPMSelected;
            ParamGroup[iDPMFrFeature.TransAspect].IsVisible = IsIDPMSelected;
            ParamGroup[iDPMFrFeature.TransPer].IsVisible = IsIDPMSelected;
            ParamGroup[iDPMFrFeature.TransXform].IsVisible = IsIDPMSelected;

            // Resizer target-rotate, skew and perspective appear only when IsSalsa is true;
            // otherwise they are Hidden rather than Collapsed, which in WPF keeps their layout
            // space reserved.
            if (IsSalsa)
            {
                ParamGroup[iDPMFrFeature.ResizerTgtRotate].IsVisible = Is2DPMSelected;
                ParamGroup[iDPMFrFeature.ResizerSkew].IsVisible = Is2DPMSelected;
                ParamGroup[iDPMFrFeature.ResizerPer].IsVisible = Is2DPMSelected;
            }
            else
            {
                ParamGroup[iDPMFrFeature.ResizerTgtRotate].IsVisible = Visibility.Hidden;
                ParamGroup[iDPMFrFeature.ResizerSkew].IsVisible = Visibility.Hidden;
                ParamGroup[iDPMFrFeature.ResizerPer].IsVisible = Visibility.Hidden;
            }

            ParamGroup[iDPMFrFeature.ResizerAspect].IsVisible = Is2DPMSelected;
            ParamGroup[iDPMFrFeature.ResizerXform].IsVisible = Is2DPMSelected;

            // Follows Is2DPMBackgroundSelected, which both handled tabs set to Collapsed.
            FeatureList[iDPMFrFeature.ResizerBkgdOn].IsVisible = Is2DPMBackgroundSelected;

            // Both crop groups refresh their display on every tab change, whichever tab is chosen.
            ParamGroup[iDPMFrFeature.CropEdge].UpdateDisplay();
            ParamGroup[iDPMFrFeature.CropSoftness].UpdateDisplay();

            ManageMasterParam(tabPage);
        }

        /// <summary>
        /// Saves the current master parameter under the tab being left, unless it is None or Curve,
        /// then makes tabPage current and restores its saved parameter unless Curve is master.
        /// Example: on the iDPM tab with TransSkew master, switching to the resizer saves TransSkew
        /// and restores ResizerXform; switching back restores TransSkew. While Curve is master
        /// nothing is saved or restored, so the curve stays selected across tabs.
        /// </summary>
        private void ManageMasterParam(DPMContent tabPage)
        {
            if (masterPrList.ContainsKey(CurrTabPage))
            {
                if (MasterParam != iDPMFrFeature.None)
                {
                    if (MasterParam != iDPMFrFeature.Curve)
                    {
                        masterPrList[CurrTabPage] = MasterParam;
                    }
                }
            }
            CurrTabPage = tabPage;

            if (masterPrList.ContainsKey(tabPage) && MasterParam != iDPMFrFeature.Curve)
            {
                MasterParam = masterPrList[tabPage];
                ManageMasterParam(MasterParam, SourceTargetIndex);
            }
        }

        /// <summary>
        /// Keeps the master parameter on the side chosen by currSourceIndex by swapping a group for
        /// its twin at the same position in the other list. Example: TransSrcSpin, position 3, with
        /// index 1 becomes TransTrgSpin; TransTrgAxis with index 0 becomes TransSrcAxis. Features
        /// in neither list, and other index values, pass through unchanged.
        /// </summary>
        public void ManageMasterParam(iDPMFrFeature currMasterParam, int currSourceIndex)
        {
            if (sourceList.Contains(currMasterParam) && currSourceIndex == 1)
            {
                // This assignment re-enters the MasterParam setter, which runs the tab overload
                // and so saves the swapped parameter for the current tab.
                MasterParam = targetList[sourceList.IndexOf(currMasterParam)];
            }
            else if (targetList.Contains(currMasterParam) && currSourceIndex == 0)
            {
                MasterParam = sourceList[targetList.IndexOf(currMasterParam)];
            }

            // Raised whether or not a swap happened, so listeners learn the knob mode after every
            // tab, side or master change.
            if (ParamGroupChanged != null)
            {
                int pouType = CJoyableKnobModel.kPOU_Basic;
                if (MasterParam == iDPMFrFeature.CropEdge)
                    pouType = CJoyableKnobModel.kPOU_Crop;
                else if (MasterParam == iDPMFrFeature.CropSoftness)
                    pouType = CJoyableKnobModel.kPOU_CropSoft;
                else if (MasterParam == iDPMFrFeature.TransSrcLocate || MasterParam == iDPMFrFeature.TransTrgLocate)
                    pouType = CJoyableKnobModel.kPOU_Locate;

                ParamGroupChanged(IsKnobEnabled, pouType);
            }
        }

        /// <summary>
        /// Refreshes the curve group; when Curve is master, the knob follows the Curve checkbox and
        /// its values are reloaded.
        /// </summary>
        public void UpdatePathControl()
        {
            if (MasterKey != null)
            {
                ParamGroup[iDPMFrFeature.Curve].Update();
                if (MasterParam == iDPMFrFeature.Curve)
                {
                    IsKnobEnabled = FeatureList[iDPMFrFeature.Curve].IsChecked;
                    ParamGroup[iDPMFrFeature.Curve].UpdateKnobProperty();
                }
            }
        }

        /// <summary>
        /// Recomputes IsCropEnabled from the CropOn feature first, because both crop groups' knob
        /// state depends on it: a crop master enables the knob only while crop is on. The CropOn
        /// checkbox is set last from the same value.
        /// </summary>
        public void UpdateCrop()
        {
            if (MasterKey != null)
            {
                MasterKey.IsCropEnabled = MasterKey.GetFrFeatureBooleanByEnum(iDPMHelper, iDPMFrFeature.CropOn);

                ParamGroup[iDPMFrFeature.CropSoftness].Update();
                if (MasterParam == iDPMFrFeature.CropSoftness)
                {
                    IsKnobEnabled = MasterKey.IsCropEnabled;
                    ParamGroup[iDPMFrFeature.CropSoftness].UpdateKnobProperty();
                }

                ParamGroup[iDPMFrFeature.CropEdge].Update();
                if (MasterParam == iDPMFrFeature.CropEdge)
                {
                    IsKnobEnabled = MasterKey.IsCropEnabled;
                    ParamGroup[iDPMFrFeature.CropEdge].UpdateKnobProperty();
                }

                FeatureList[iDPMFrFeature.CropOn].IsChecked = MasterKey.IsCropEnabled;
            }
        }

        /// <summary>
        /// Refreshes every 2D group, iDPM ones then resizer ones, reloading knob properties only
        /// for the group that is master, so the knob tracks one parameter at a time.
        /// </summary>
        public void UpdateTwoDimensionParam()
        {
            if (MasterKey != null)
            {
                foreach (var param in TwoDimension)
                {
                    param.Update();
                    if (param.Type == MasterParam)
                    {
                        param.UpdateKnobProperty();
                    }
                }

                ParamGroup[iDPMFrFeature.ResizerTgtRotate].Update();
                if (MasterParam == iDPMFrFeature.ResizerTgtRotate)
                {
                    ParamGroup[iDPMFrFeature.ResizerTgtRotate].UpdateKnobProperty();
                }

                ParamGroup[iDPMFrFeature.ResizerSkew].Update();

                if (MasterParam == iDPMFrFeature.ResizerSkew)
                {
                    ParamGroup[iDPMFrFeature.ResizerSkew].UpdateKnobProperty();
                }

                ParamGroup[iDPMFrFeature.ResizerAspect].Update();
                if (MasterParam == iDPMFrFeature.ResizerAspect)
                {
                    ParamGroup[iDPMFrFeature.ResizerAspect].UpdateKnobProperty();
                }

                ParamGroup[iDPMFrFeature.ResizerPer].Update();
                if (MasterParam == iDPMFrFeature.ResizerPer)
                {
                    ParamGroup[iDPMFrFeature.ResizerPer].UpdateKnobProperty();
                }

                ParamGroup[iDPMFrFeature.ResizerXform].Update();
                if (MasterParam == iDPMFrFeature.ResizerXform)
                {
                    ParamGroup[iDPMFrFeature.ResizerXform].UpdateKnobProperty();
                }

                // ResizerBkgdOn is re-read only for background and partition keys; for keyers its
                // checkbox keeps its last state.
                if (MasterKey.METype == BusType.Background || MasterKey.METype == BusType.Partition)
                {
                    FeatureList[iDPMFrFeature.ResizerBkgdOn].IsChecked = MasterKey.GetFrFeatureBooleanByEnum(iDPMHelper, iDPMFrFeature.ResizerBkgdOn);
                }
            }
        }

        /// <summary>
        /// Same pattern for the source and target groups; spin axis and knob enabling are not
        /// touched here.
        /// </summary>
        public void UpdateThreeDimensionParam()
        {
            if (MasterKey != null)
            {
                foreach (var param in Source)
                {
                    param.Update();
                    if (param.Type == MasterParam)
                    {
                        param.UpdateKnobProperty();
                    }
                }

                foreach (var param in Target)
                {
                    param.Update();
                    if (param.Type == MasterParam)
                    {
                        param.UpdateKnobProperty();
                    }
                }
            }
        }

        /// <summary>
        /// Passes the assigned list on with a flag that is true only while the iDPM tab content is
        /// Visible.
        /// </summary>
        public void UpdateEffectState(List<iDPMMECommonModel> assignedList)
        {
            iDPMEffectStateModel.Instance.UpdateiDPMEffectState(assignedList, IsIDPMSelected == Visibility.Visible);
        }
    }
}
