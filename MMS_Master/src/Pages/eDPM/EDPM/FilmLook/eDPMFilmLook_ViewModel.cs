/*
 * Holds the film look page state: the master key, the selected parameter group, whether the panel
 * is enabled, and the path-control button models. The constructor creates the setter helper and an
 * empty five-slot knob array, then calls Init. Init builds the path controls, the path tab, the
 * knob panel and the curve group, then selects Curve as MasterParam. UpdateMasterKey,
 * UpdatePathControl and UpdateEffectState are the targets of the page's queued UI messages.
 * CleanUp and Resubscribe switch the keyer area's subscriptions off and on.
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

namespace MMS_Master.Pages.eDPM.EDPM.FilmLook
{
    /// <summary>
    /// Path type values of a path control's Type parameter.
    /// </summary>
    public enum eDPM_PathType
    {
        /// <summary>
        /// The members start at 1 and are parameter values, not positions, so reordering them must
        /// keep each explicit number.
        /// </summary>
        Linear = 1,
        SLinear = 2,
        Curve = 3
    }

    /// <summary>
    /// Page model of the eDPM film look page: the blur path of the master channel's DPM.
    /// </summary>
    public class eDPMFilmLook_ViewModel : PageModelBase
    {
        private eDPMBusCommonModel masterKey;
        private E_ParamType masterParam = E_ParamType.None;
        private bool isPanelEnabled;

        /// <summary>
        /// Only the keyer area is registered. CleanUp and Resubscribe both walk this dictionary, so
        /// an entry added here joins both.
        /// </summary>
        private Dictionary<DPMContent, eDPMTabViewModel> areas = new Dictionary<DPMContent, eDPMTabViewModel>
        {
            { DPMContent.IDPMKeyer, eDPMKeyerAreaModel.Instance }
        };

        public IEnumerable<eDPMTabViewModel> Areas
        {
            // Looks the keyer entry up by key, so removing it from areas makes enumeration throw
            // KeyNotFoundException.
            get { yield return areas[DPMContent.IDPMKeyer]; }
        }

        public eDPMFilmLook_ViewModel()
        {
            eDPMHelper = new eDPMFilmLookSetter(this);
            // Five empty slots; nothing in this class fills them.
            KnobControls = new MMS_Knob_Control[5];
            MasterKnobControl = null;
            Init();
        }

        #region Properties

        public eDPMFilmLookSetter eDPMHelper { get; private set; }
        public eDPMKnobPanelModel KnobPanel { get; private set; }
        public eDPMPathTabModel PathTab { get; private set; }
        public Dictionary<E_ParamType, eDPMParamGroupBaseModel> ParamDic { get; private set; }
        public Dictionary<iDPMFrFeature, eDPMPathControlModel> PathControlDic { get; private set; }

        public eDPMBusCommonModel MasterKey
        {
            get { return masterKey; }
            set
            {
                // The comparison is by reference. Passing the same key instance to UpdateMasterKey
                // again raises nothing, so the groups do not refresh.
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
            PathControlDic = new Dictionary<iDPMFrFeature, eDPMPathControlModel>()
            {
                { iDPMFrFeature.Linear, new eDPMPathControlModel(iDPMFrFeature.Linear, this) },
                { iDPMFrFeature.SLinear, new eDPMPathControlModel(iDPMFrFeature.SLinear, this) },
                { iDPMFrFeature.Curve, new eDPMPathControlModel(iDPMFrFeature.Curve, this) },
                { iDPMFrFeature.PathHold, new eDPMPathControlModel(iDPMFrFeature.PathHold, this) },
            };
            // The tab title is the localized Curve text. The lookup must find that node, or
            // reading InnerText throws during construction.
            PathTab = new eDPMPathTabModel(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Curve").InnerText, this);

            // The knob panel exists before the groups, which write to its knobs once checked.
            KnobPanel = new eDPMKnobPanelModel(this);
            ParamDic = new Dictionary<E_ParamType, eDPMParamGroupBaseModel>()
            {
                { E_ParamType.Curve, new eDPMCurveParamModel(this) }
            };

            // Set last, once ParamDic exists. Moving from None to Curve raises MasterParam, and
            // handlers that compare their group with it need the groups and the knob panel in
            // place.
            MasterParam = E_ParamType.Curve;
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
            // Order matters: every area subscribes first, then IsMultiSelect is raised so bindings
            // re-read the shared flag (it is not stored here), and only then is the global
            // delegation selected.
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
        /// A missing or hidden key disables the page; setting MasterKey makes the groups refresh
        /// themselves.
        /// </summary>
        public void UpdateMasterKey(eDPMBusCommonModel key)
        {
            // Only Collapsed counts as hidden here. IsUpdateValid in the group base accepts
            // Visible alone, so a Hidden key enables the panel while the groups skip their
            // updates.
            if (key == null || key.IsVisible == Visibility.Collapsed)
            {
                MasterKey = null;
                IsPanelEnabled = false;
                // The valid branch below never turns the knob panel back on; only the path tab and
                // IsPanelEnabled are re-enabled there.
                KnobPanel.IsEnabled = false;
                PathTab.IsEnabled = false;
                return;
            }

            MasterKey = key;
            IsPanelEnabled = true;
            PathTab.IsEnabled = true;
        }

        public void UpdatePathControl()
        {
            ParamDic[E_ParamType.Curve].Update();
        }

        public void UpdateEffectState(List<eDPMBusCommonModel> assignedList)
        {
            // Passes the list to the shared effect state singleton; the effect state is not kept
            // on this page.
            iDPMEffectStateModel.Instance.UpdateeDPMEffectState(assignedList, true);
        }

        #endregion
    }

    //---------------------------------------------------------------------------------------------

    /// <summary>
    /// Base of the film look parameter groups. The group whose Type is the parent's MasterParam is
    /// checked and drives the knobs.
    /// </summary>
    public abstract class eDPMParamGroupBaseModel : Common.eDPMParamGroupAbstractModel
    {
        protected eDPMFilmLook_ViewModel parent;

        public abstract E_ParamType Type { get; }

        protected bool IsUpdateValid
        {
            // Requires exactly Visible, and checks for a null key before reading IsVisible.
            get { return (parent.MasterKey != null) && (parent.MasterKey.IsVisible == Visibility.Visible); }
        }

        protected void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterKey"))
            {
                // A new master key instance makes the group reload its values.
                Update();
            }
            else if (e.PropertyName.Equals("MasterParam"))
            {
                // Every group runs this, so only the group whose Type equals MasterParam ends up
                // checked; then the knobs are retitled.
                IsChecked = (parent.MasterParam == Type);
                UpdateKnobDisplay();
            }
        }
    }
}
