/*
 * Serves as the page-wide lighting view model. It owns the four light source tabs, the shadow
 * parameter, the knob panel, the light control panel and the path control state, and the parameter
 * and light source models subscribe to its PropertyChanged. Outside code pushes changes in through
 * the Update methods; setting MasterKey or MasterParam then spreads through those subscriptions,
 * and the models read the selected key and LightIndex back from here. A single instance is shared
 * through Instance. CleanUp and Resubscribe bracket the page's keyer area subscriptions and hand
 * the master key to the global delegation.
 */
using Devices;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Models.KnobControls;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.iDPM.Lighting;
using MMS_Master.Pages.Shared;
using SharedEnums;
using System;
using System.Collections.Generic;
using System.Linq;
using UIShared.ViewModel;

namespace MMS_Master.Pages.iDPM.Lighting
{
    public class iDPMLighting_ViewModel : PageModelBase
    {
        private static readonly object syncLock = new object();
        /// <summary>
        /// joyable is true only when both this panel and the knob panel are enabled; IsPanelEnabled
        /// passes CJoyableKnobModel.kPOU_Basic as pouType.
        /// </summary>
        public  delegate void ParamGroupChangedHandler(bool joyable, int pouType);

        private bool isAdjustPath = false;
        private bool isPanelEnabled = false;
        private int lightIndex = 0;
        private iDPMMECommonModel masterKey = null;
        private ParamType masterParam = ParamType.None;
        private static iDPMLighting_ViewModel _instance = null;
        /// <summary>
        /// Holds only the ME keyer area; Areas, CleanUp and Resubscribe all work on this map.
        /// </summary>
        private Dictionary<DPMContent, iDPMTabViewModel> areas = new Dictionary<DPMContent, iDPMTabViewModel>()
        {
            {DPMContent.IDPMKeyer, iDPMKeyerAreaModelME.Instance},
        };

        public event ParamGroupChangedHandler ParamGroupChanged;
        public IEnumerable<iDPMTabViewModel> Areas
        {
            get
            {
                yield return areas[DPMContent.IDPMKeyer];
            }
        }

        public int LightIndex
        {
            get { return lightIndex; }
            set
            {
                // Only 0 to 3 are accepted, one for each entry of LightList; setting 4 or -1, for
                // example, is ignored without notification.
                if (lightIndex != value && Enumerable.Range(0,4).Contains(value))
                {
                    lightIndex = value;
                    OnPropertyChanged("LightIndex");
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

        public bool IsPanelEnabled
        {
            get { return isPanelEnabled; }
            set
            {
                if (isPanelEnabled != value)
                {
                    isPanelEnabled = value;
                    OnPropertyChanged("IsPanelEnabled");

                    // Joyability combines the new panel state with the knob panel's current
                    // IsEnabled, so the order in which callers set the two flags decides what
                    // listeners receive.
                    if (ParamGroupChanged != null)
                        ParamGroupChanged(isPanelEnabled && KnobPanel.IsEnabled, CJoyableKnobModel.kPOU_Basic);
                }
            }
        }

        public bool IsMultiSelect
        {
            // Backed by the shared iDPMCommonModel, so changes made elsewhere reach the view only
            // when "IsMultiSelect" is raised, as Resubscribe does.
            get { return iDPMCommonModel.Instance.IsMultiSelect; }
            set { iDPMCommonModel.Instance.IsMultiSelect = value; }
        }

        public iDPMMECommonModel MasterKey
        {
            get { return masterKey; }
            set
            {
                if (masterKey != value)
                {
                    masterKey = value;
                    // The light source tabs re-read their light type on this notification; the
                    // parameter models react only to MasterParam.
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
                    // Each parameter model's handler re-checks itself against this value and lays
                    // out the knob panel again, so changing it switches which parameter owns the
                    // knobs.
                    OnPropertyChanged("MasterParam");
                }
            }
        }

        public iDPMKnobPanelModel KnobPanel { get; private set; }
        public iDPMLightingSetter iDPMHelper { get; private set; }
        public ShadowParamModel ShadowParam { get; private set; }
        public LightControlPanelModel LightPanel { get; private set; }
        public List<iDPMLightTabModel> PathControlTab { get; private set; }
        public List<iDPMLightSourceTabModel> LightList { get; private set; }
        public Dictionary<iDPMFrFeature, iDPMPathControlModel> PathControlDic { get; private set; }

        public iDPMLighting_ViewModel()
        {
            // Assigned before Init runs, so any construction replaces the shared instance,
            // including one made outside Instance.
            _instance = this;

            iDPMHelper = new iDPMLightingSetter(this);
            KnobControls = new MMS_Knob_Control[5];
            MasterKnobControl = null;

            Init();
        }

        public static  iDPMLighting_ViewModel Instance
        {
            get
            {
                // The lock guards only the lazy creation; the constructor sets _instance as well.
                lock (syncLock)
                    return _instance ?? (_instance = new iDPMLighting_ViewModel());
            }
        }

        private void Init()
        {
            PathControlTab = new List<iDPMLightTabModel>()
            {
                new iDPMLightTabModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/ClearsEnables").InnerText, this),
                new iDPMLightTabModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Light1").InnerText, this),
            };

            // The first tab starts visible and the light tab hidden, matching IsAdjustPath
            // starting as false.
            PathControlTab[0].IsVisible = System.Windows.Visibility.Visible;
            PathControlTab[1].IsVisible = System.Windows.Visibility.Collapsed;

            PathControlDic = new Dictionary<iDPMFrFeature, iDPMPathControlModel>()
            { 
                {iDPMFrFeature.Linear, new iDPMPathControlModel(iDPMFrFeature.Linear, this)},
                {iDPMFrFeature.SLinear, new iDPMPathControlModel(iDPMFrFeature.SLinear, this)},
                {iDPMFrFeature.Curve, new iDPMPathControlModel(iDPMFrFeature.Curve, this)},
                {iDPMFrFeature.PathHold, new iDPMPathControlModel(iDPMFrFeature.PathHold, this)},
            };

            LightList = new List<iDPMLightSourceTabModel>()
            { 
                new iDPMLightSourceTabModel(0, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Light1").InnerText, this), 
                new iDPMLightSourceTabModel(1, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Light2").InnerText, this), 
                new iDPMLightSourceTabModel(2, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Light3").InnerText, this), 
                new iDPMLightSourceTabModel(3, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Lighting/Light4").InnerText, this)
            };

            // Order matters: ShadowParam subscribes before MasterParam is set, and KnobPanel must
            // exist first, because setting MasterParam to ShadowColor runs the shadow model's
            // UpdateKnobDisplay, which reads KnobPanel.Knobs. With no master key yet, the knobs
            // get titles and ranges but no bindings.
            ShadowParam = new ShadowParamModel(this);
            KnobPanel = new iDPMKnobPanelModel(this);
            LightPanel = new LightControlPanelModel(this);
            MasterParam = ParamType.ShadowColor;
        }

        public void CleanUp()
        {
            foreach (var area in areas)
                area.Value.Unsubscribe();

            // Pushes the page's current master key out to the global delegation; a null key
            // changes nothing.
            SetGlobalMasterKey(MasterKey);
        }

        public void Resubscribe()
        {
            foreach (var area in areas)
            {
                // Each area is hidden and re-subscribed before the global selection is applied
                // again.
                area.Value.IsPartitionShown = false;
                area.Value.Subscribe();
            }

            OnPropertyChanged("IsMultiSelect");
            SelectGlobalDelegation();
        }

        public void SelectGlobalDelegation()
        {
            // These stay 0 only when there is no master keyer, and in that case nothing is
            // selected.
            int MEIndex = 0;
            int BusIndex = 0;

            if( Delegation_Model.GetInstance().MasterKeyer != null )
            {
                CPLHelper.GetKeyerID(Delegation_Model.GetInstance().MasterKeyer.DID, out MEIndex, out BusIndex, true);

                iDPMKeyerAreaModelME.Instance.SelectGlobalDelegation( MEIndex, BusIndex, default(METype));
                // The BME keyer area follows the same selection only when DisplayBMEs is set.
                if (DisplayBMEs)
                    iDPMKeyerAreaModelBME.Instance.SelectGlobalDelegation(MEIndex, BusIndex, default(METype));
            }
        }

        public void SetGlobalMasterKey(iDPMMECommonModel item)
        {
            if (item != null)
            {
                // Only keyer and background bus types update the delegation; any other type is
                // ignored.
                switch(item.METype)
                {
                    case BusType.Keyer:
                        Delegation_Model.GetInstance().MasterKeyer = SystemResources.Frame.ME[item.MEIndex].Keyers[item.BusIndex];
                        break;

                    case BusType.Background:
                        int busIndex = item.BusIndex;
                        Delegation_Model.GetInstance().MasterBus = SystemResources.Frame.ME[item.MEIndex].Bkgds[busIndex];
                        break;
                }
            }
        }

        public void UpdateAdjustPath()
        {
            // Toggles path adjustment: entering it shows the light tab, and leaving it shows the
            // clears/enables tab again.
            IsAdjustPath = !IsAdjustPath;
            if (IsAdjustPath)
            {
                PathControlTab[0].IsVisible = System.Windows.Visibility.Collapsed;
                PathControlTab[1].IsVisible = System.Windows.Visibility.Visible;
            }
            else
            {
                PathControlTab[0].IsVisible = System.Windows.Visibility.Visible;
                PathControlTab[1].IsVisible = System.Windows.Visibility.Collapsed;
                // Leaving path mode with Curve selected falls back to ShadowColor, which, through
                // MasterParam, moves the knobs back to the shadow parameter.
                if (MasterParam == ParamType.Curve)
                {
                    MasterParam = ParamType.ShadowColor;
                }
            }
        }

        public void UpdateLightPathControl(int Index)
        {
            // Calls for lights other than the selected one are ignored; for the selected light the
            // tab is renamed and its curve parameter refreshed.
            if (LightIndex == Index)
            {
                PathControlTab[1].Name = LightList[LightIndex].Name;
                LightPanel.Params[ParamType.Curve].Update(); 
            }
        }

        public void UpdateMasterKey(iDPMMECommonModel masterKey)
        {
            // A collapsed key counts as no key. Without a key, the panel and the knob panel are
            // disabled, and ShadowParam.Update then does nothing, so its last texts remain.
            if (masterKey != null && masterKey.IsVisible != System.Windows.Visibility.Collapsed)
            {
                MasterKey = masterKey;
                IsPanelEnabled = true;
            }
            else
            {
                MasterKey = null;
                IsPanelEnabled = false;
                KnobPanel.IsEnabled = false;
            }
            ShadowParam.Update();
        }

        public void UpdateLightSource()
        {
            foreach (var li in LightList)
            {
                li.Update();
            }
            // Runs after every tab has re-read its mode.
            LightPanel.UpdatePanelEnablity();
        }

        public void UpdateLightTabChanged(int index)
        {
            LightIndex = index;
        }

        public void UpdateShadowControl()
        {
            ShadowParam.Update();
        }

        public void UpdateLightFeatures(int index, ParamType frType)
        {
            if (LightIndex == index)
            {
                // ParamType.None refreshes the light's checkbox state; any other value selects the
                // matching entry in LightPanel.Params, which must contain that value.
                if (frType == ParamType.None)
                    LightPanel.ChkBox.Update();
                else
                    LightPanel.Params[frType].Update();
            }
        }

        public override void UpdateSystemModel(E_SystemModel systemModel)
        {
            // The system model argument is not passed on; the ME keyer area refreshes by itself.
            iDPMKeyerAreaModelME.Instance.UpdateSystemModel();
        }

        public void UpdateEffectState(List<iDPMMECommonModel> assignedList)
        {
            iDPMEffectStateModel.Instance.UpdateiDPMEffectState(assignedList, true);
        }
    }
}
