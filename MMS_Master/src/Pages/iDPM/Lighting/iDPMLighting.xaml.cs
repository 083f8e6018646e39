/*
 * Drives a lighting page for DPM effects: it attaches PropertyChanged handlers to every lighting,
 * path, colour and effect-state property of the keyers (and, when extras are on, the backgrounds)
 * of each active ME, and turns every change into a UI update message queued on UIUpdater.
 * iListMESubscribtion records which ME IDs currently have those handlers, so the constructor,
 * Resubscribe and avatar changes never attach them twice. User actions (commands, knobs, joystick,
 * keypad) go the other way, writing values to the items in the current tab's assigned list through
 * CPLHelper or the items' own methods. CleanUpResources must detach everything that the
 * constructor or Resubscribe attached, in matching order.
 */
using DPMLight = Devices.DPM.DPMLighting.DPMLight;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Devices;
using Devices.CplParameters;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using LogNut;
using UIShared.UIUpdate;
using MMS_Master.Models.KnobControls;
using SharedEnums;
using System.Windows.Controls.Primitives;
using System.Linq;
using MMS_Master.CustomControls;
using System.ComponentModel;
using SwitcherMenuShared.Threading;

namespace MMS_Master.Pages.iDPM.Lighting
{
    public partial class iDPMLighting : PageBase
    {
        /// <summary>
        /// Static routed commands, so one instance of each is shared by all instances of the page;
        /// WPF command routing identifies each by its name string and owner type.
        /// </summary>
        public static RoutedCommand Light = new RoutedCommand("Light", typeof(iDPMLighting));
        public static RoutedCommand ClearAll = new RoutedCommand("ClearAll", typeof(iDPMLighting));
        public static RoutedCommand ClearXForms = new RoutedCommand("ClearXForms", typeof(iDPMLighting));
        public static RoutedCommand ParamGrpSelect = new RoutedCommand("ParamGrpSelect", typeof(iDPMLighting));
        public static RoutedCommand PathControlSelect = new RoutedCommand("PathControlSelect", typeof(iDPMLighting));

        #region Fields
        /// <summary>
        /// Single backing field for both PageModel and ViewModel. The constructor fills it from
        /// iDPMLighting_ViewModel.Instance, not from the object it assigns to DataContext.
        /// </summary>
        private iDPMLighting_ViewModel _viewModel;

        /// <summary>
        /// Wraps MEResourcesGrid.Children. Its currentTab supplies SelectedItems, and every
        /// property-change handler checks currentTab for null before it queues a message.
        /// </summary>
        private iDPMTabContentManager<IMEResourceContent> _POUTabContentManager;

        /// <summary>
        /// Created once in the constructor and reused for every knob edit. Its Tag carries the
        /// DeviceProperty being edited, which OnKeypadTrim and OnKeypadEnter read back to find the
        /// PID.
        /// </summary>
        private SWR_Num_Input _keypad;

        /// <summary>
        /// The knob whose keypad is open. OnKeypadTrim and OnStopUpdateTextInput attach and detach
        /// OnKeypadTextInputUpdated on this knob while the dialog is showing.
        /// </summary>
        private MMS_Knob_Control _currentKeypadKnob;

        /// <summary>
        /// Builds every UIUpdateMessage this page queues. The messages carry this page instance so
        /// the updater can act on it.
        /// </summary>
        private iDPMLightingUIUpdateMessageFactory _uiUpdateMessageFactory = new iDPMLightingUIUpdateMessageFactory();

        /// <summary>
        /// ME IDs (as returned by CPLHelper.GetMEID) whose keyers currently have handlers attached.
        /// Each += on an event adds another handler, so the list is checked before SubscribeByME
        /// and UnsubscribeByME to keep one handler set per ME.
        /// </summary>
        private List<int> iListMESubscribtion;

        #endregion

        #region Constructor

        public iDPMLighting()
        {
            // DataContext is set before InitializeComponent, so the XAML elements are created with
            // a data context already in place.
            DataContext = new iDPMLighting_ViewModel();
            _viewModel = iDPMLighting_ViewModel.Instance;

            iListMESubscribtion = new List<int>();

            // Must run before InitializeContentManager, which reads the named elements
            // MEResourcesGrid and PouTabControl. Those fields stay null until InitializeComponent
            // has run.
            InitializeComponent();

            InitializeContentManager();

            // Order: the system model and view model first, then an avatar watcher on each ME,
            // then keyer handlers for every ME whose avatar is set and which is enabled.
            Subscribe();

            SubscribeToMEProperties();

            SubscribeKeyeFirstTime();

            // The four knobs fill PageModel's KnobControls slots 0 to 3. This must happen before
            // the hardware branch below, which builds CJoyableKnobModel from that array.
            PageModel.KnobControls[0] = Knob1;
            PageModel.KnobControls[1] = Knob2;
            PageModel.KnobControls[2] = Knob3;
            PageModel.KnobControls[3] = Knob4;

            _keypad = new SWR_Num_Input();
            // Keypad events. Enter and Cancel end an edit. Trim sends intermediate values.
            // StopUpdateTextInput stops knob changes from being echoed into the keypad text.
            _keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnKeypadEnter);
            _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
            _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypadTrim);
            _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);

            // Makes the main window the owner of the keypad dialog, so ShowDialog opens it as a
            // child of that window.
            _keypad.Owner = Application.Current.MainWindow;

            // Joystick support applies only on this hardware. The param-group handlers are
            // attached, then called once with the combined enabled state of the panel and the knob
            // panel, before the joyable model is initialized and subscribed.
            if (PageHelper.IsBririlorHardware)
            {
                IsJoyablePage = true;
                JoyableControl = new CJoyableKnobModel(PageModel.KnobControls);

                ViewModel.ParamGroupChanged += OnParamGroupChanged;
                ViewModel.KnobPanel.ParamGroupChanged += OnParamGroupChanged;

                OnParamGroupChanged(ViewModel.IsPanelEnabled && ViewModel.KnobPanel.IsEnabled, CJoyableKnobModel.kPOU_Basic);
                JoyableControl.Initialize();
                JoyableControl.Subscribe();
            }
        }

        /// <summary>
        /// Builds the tab manager over the grid's children with a single content for the keyer tab.
        /// It then calls OnTabSelectionChanged with null event args to apply whatever tab
        /// PouTabControl already has selected. If no iDPMTabViewModel is selected, nothing further
        /// happens.
        /// </summary>
        public void InitializeContentManager()
        {
            _POUTabContentManager = new iDPMTabContentManager<IMEResourceContent>(MEResourcesGrid.Children);

            //Add pages to the tab manager
            _POUTabContentManager.Add(DPMContent.IDPMKeyer, new iDPM_ME());

            /* Force a refresh */
            OnTabSelectionChanged(PouTabControl, null);

        }

        /// <summary>
        /// The items the current tab's selection manager has assigned. Every command and value
        /// write loops over this list. The getter assumes currentTab is non-null.
        /// </summary>
        private List<iDPMMECommonModel> SelectedItems
        {
            get
            {
                return _POUTabContentManager.currentTab.selectionManager.AssignedList;
            }
        }

        #endregion Constructor

        #region ResourceManagement
        /// <summary>
        /// Tears down everything the constructor and Resubscribe attached. The selected tab index
        /// is first saved to the shared iDPMCommonModel so that Resubscribe can restore it.
        /// </summary>
        public override void CleanUpResources()
        {
            iDPMCommonModel.Instance.SelectedTab = PouTabControl.SelectedIndex;

            ViewModel.CleanUp();
            // Clean up tab data
            TabChangedHelper(_POUTabContentManager.currentTab, null);

            UnsubscribeToSystemModel();

            UnSubscribeFromMEProperties();
            // Has to run before the Clear below, because it decides which MEs to unsubscribe by
            // looking their IDs up in the list.
            UnSubscribeKeyerFromList();
            // Empties any IDs the loop did not match, so the next SubscribeKeyeFirstTime starts
            // from an empty list and re-attaches every qualifying ME once.
            iListMESubscribtion.Clear();

            ResetiDPMLightingStates();
            ResetKeyerState();

            if (PageHelper.IsBririlorHardware)
            {
                // JoyableControl is only created in the constructor's hardware branch, hence the
                // null check.
                if (JoyableControl != null) JoyableControl.Unsubscribe();

                ViewModel.ParamGroupChanged -= OnParamGroupChanged;
                ViewModel.KnobPanel.ParamGroupChanged -= OnParamGroupChanged;
            }

        }

        /// <summary>
        /// Mirror of CleanUpResources. Any exception is logged and swallowed, so base.Resubscribe
        /// is skipped if an earlier step throws.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                // Re-attaches the selection handlers to the current tab and immediately queues
                // master-key and assigned-list messages for it.
                TabChangedHelper(null, _POUTabContentManager.currentTab);

                // Restores the index saved by CleanUpResources. If this changes the selection,
                // OnTabSelectionChanged moves the handlers attached just above to the newly
                // selected tab.
                PouTabControl.SelectedIndex = iDPMCommonModel.Instance.SelectedTab;

                Subscribe();

                SubscribeToMEProperties();

                SubscribeKeyeFirstTime();

                // The handler ignores both arguments. Calling it with nulls forces a refresh of
                // the light source and the assigned-list effects.
                OnLightTypePropertyChanged(null, null);

                if (PageHelper.IsBririlorHardware)
                {
                    ViewModel.ParamGroupChanged += OnParamGroupChanged;
                    ViewModel.KnobPanel.ParamGroupChanged += OnParamGroupChanged;

                    if (JoyableControl != null) JoyableControl.Subscribe();
                }


                base.Resubscribe();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Detaches keyer handlers from every ME whose ID is in iListMESubscribtion and removes
        /// that ID. MEs not in the list are left alone.
        /// </summary>
        private void UnSubscribeKeyerFromList()
        {
            foreach (var me in SystemResources.Frame.ME)
            {
                int meID;
                int did = (int)me.DID;
                // Parsing the numeric string of the DID gives the same E_DID value as a direct
                // cast. GetMEID then fills meID with the ME's ID.
                CPLHelper.GetMEID((E_DID)Enum.Parse(typeof(E_DID), did.ToString()), out meID, true);

                if (iListMESubscribtion.Contains(meID))
                {
                    UnsubscribeByME(me);
                    iListMESubscribtion.Remove(meID);
                }
            }
        }

        /// <summary>
        /// Attaches OnUpdateAvatar to each ME's avatar property, so later avatar changes subscribe
        /// or unsubscribe that ME's keyers.
        /// </summary>
        private void SubscribeToMEProperties()
        {
            foreach (var me in SystemResources.Frame.ME)
            {
                // With EnableBMESub off, the loop stops at the first ME whose DID is beyond
                // kDID_ME7. Because it uses break, any MEs after that one are skipped as well.
                if (!MMS_Window_Model.GetInstance().EnableBMESub && me.DID > E_DID.kDID_ME7)
                {
                    break;
                }

                //Subscribe to MEAvatar changes
                var avatar = me.MEAvatar as INotifyPropertyChanged;
                // The result of the as-cast is used without a null check, so every ME avatar is
                // expected to implement INotifyPropertyChanged.
                avatar.PropertyChanged += OnUpdateAvatar;
            }
        }

        /// <summary>
        /// Reverses SubscribeToMEProperties. It uses the same EnableBMESub cut-off (return here,
        /// break there), so it reaches the same set of MEs as long as the flag has not changed in
        /// between.
        /// </summary>
        private void UnSubscribeFromMEProperties()
        {
            for (int i = 0; i < SystemResources.Frame.ME.Count; i++)
            {
                if (!MMS_Window_Model.GetInstance().EnableBMESub && SystemResources.Frame.ME[i].DID > E_DID.kDID_ME7) return;

                //Unsubscribe from MEAvatar changes
                var avatar = SystemResources.Frame.ME[i].MEAvatar as DeviceProperty;
                // Here the avatar is cast to DeviceProperty, whereas the subscribe side casts it
                // to INotifyPropertyChanged.
                avatar.PropertyChanged -= OnUpdateAvatar;
            }
        }

        private void Subscribe()
        {
            // Attaches the page to the system model through the base class, then lets the view
            // model re-attach its own handlers.
            SubscribeToSystemModel();
            ViewModel.Resubscribe();
        }

        /// <summary>
        /// Attaches keyer handlers to each ME that has both an avatar and an enabled value, whose
        /// avatar is not kNoME, which is enabled, and whose ID is not yet in the list. It runs from
        /// both the constructor and Resubscribe, and the list check keeps repeated runs from
        /// doubling handlers.
        /// </summary>
        private void SubscribeKeyeFirstTime()
        {
            foreach (var me in SystemResources.Frame.ME)
            {
                int meID;
                int did = (int)me.DID;
                CPLHelper.GetMEID((E_DID)Enum.Parse(typeof(E_DID), did.ToString()), out meID, true);

                if (me.MEAvatar.Property != null && me.IsEnabled.Property != null)
                {
                    // The avatar value is turned into eMEincarnation by parsing its string form,
                    // so it must be either a member name or a numeric string. Convert.ToBoolean
                    // below likewise needs a bool, a number or "True"/"False".
                    eMEincarnation meAvatar = (eMEincarnation)Enum.Parse(typeof(eMEincarnation), me.MEAvatar.Property.ToString());
                    bool isEnabled = Convert.ToBoolean(me.IsEnabled.Property);

                    if (meAvatar != eMEincarnation.kNoME && isEnabled && !iListMESubscribtion.Contains(meID))
                    {
                        iListMESubscribtion.Add(meID);
                        SubscribeByME(me);
                    }
                }

            }
        }

        /// <summary>
        /// Detaches keyer handlers from every ME whose avatar is not kNoME, without consulting or
        /// updating iListMESubscribtion.
        /// </summary>
        private void Unsubscribe()
        {
            foreach (var me in SystemResources.Frame.ME)
            {
                //We'll assume that keyers must have at least a avatar assigned
                if (me.MEAvatar != null)
                {
                    eMEincarnation meAvatar = (eMEincarnation)Enum.Parse(typeof(eMEincarnation), me.MEAvatar.Property.ToString());
                    if (meAvatar != eMEincarnation.kNoME)
                    {
                        UnsubscribeByME(me);
                    }
                }
            }
        }

        /// <summary>
        /// Attaches every lighting, path, colour and effect-state handler for one ME's keyers and,
        /// when extras are on, its backgrounds. UnsubscribeByME must walk exactly the same
        /// properties, under the same flag values, to remove them.
        /// </summary>
        private void SubscribeByME(MixEffectBase me)
        {
            // Same B-ME gate as SubscribeToMEProperties. With EnableBMESub off, MEs past kDID_ME7
            // get no keyer handlers.
            if (!MMS_Window_Model.GetInstance().EnableBMESub && me.DID > E_DID.kDID_ME7) return;

            int count = 0;

            foreach (KeyerBase keyer in me.Keyers)
            {

                // The count is checked before it is incremented. With Enable8KeyerSub off, keyer 0
                // sees 0, keyer 5 sees 5 and is still processed, and keyer 6 sees 6 > 5 and
                // breaks. So six keyers are subscribed.
                if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && count > 5)
                {
                    break;
                }
                else
                {
                    count++;
                }

                // Shadow hue, saturation, brightness and intensity all share one handler, which
                // queues a single shadow-control refresh.
                INotifyPropertyChanged[] propertiesChangedEventsToSubscirbeTo = new INotifyPropertyChanged[4]
                {
                    keyer.DPM.Lighting.ShadowColor.ShadowColor.ShadowColorControls.ShadowColorHue as INotifyPropertyChanged,
                    keyer.DPM.Lighting.ShadowColor.ShadowColor.ShadowColorControls.ShadowColorSat as INotifyPropertyChanged,
                    keyer.DPM.Lighting.ShadowColor.ShadowColor.ShadowColorControls.ShadowColorBright as INotifyPropertyChanged,
                    keyer.DPM.Lighting.ShadIntensity as INotifyPropertyChanged
                };

                //Shadow Color
                foreach (INotifyPropertyChanged property in propertiesChangedEventsToSubscirbeTo)
                {
                    property.PropertyChanged += OnShadowControlPropertyChanged;
                }

                //DPM Light
                foreach (DPMLight light in keyer.DPM.Lighting.Lights)
                {
                    //LightType
                    (light.Light.LightControls.LightType as INotifyPropertyChanged).PropertyChanged += OnLightTypePropertyChanged;

                    //PathControl
                    INotifyPropertyChanged[] pathControls = new INotifyPropertyChanged[5]
                    {
                        light.Path.PathControls.Bias as INotifyPropertyChanged,
                        light.Path.PathControls.Continuity as INotifyPropertyChanged,
                        light.Path.PathControls.Tension as INotifyPropertyChanged,
                        light.Path.PathControls.Hold as INotifyPropertyChanged,
                        light.Path.PathControls.Type as INotifyPropertyChanged
                    };

                    // All five path controls, including Hold and Type, share one handler that
                    // refreshes the path panel for the sender's light.
                    foreach (INotifyPropertyChanged pathControl in pathControls)
                    {
                        pathControl.PropertyChanged += OnPathControlPropertyChanged;
                    }

                    (light.Light.LightControls.PosX as INotifyPropertyChanged).PropertyChanged += OnPositionPropertyChanged;
                    (light.Light.LightControls.PosY as INotifyPropertyChanged).PropertyChanged += OnPositionPropertyChanged;
                    (light.Light.LightControls.PosZ as INotifyPropertyChanged).PropertyChanged += OnPositionPropertyChanged;

                    (light.Light.LightControls.RotX as INotifyPropertyChanged).PropertyChanged += OnRotationPropertyChanged;
                    (light.Light.LightControls.RotY as INotifyPropertyChanged).PropertyChanged += OnRotationPropertyChanged;
                    (light.Light.LightControls.RotZ as INotifyPropertyChanged).PropertyChanged += OnRotationPropertyChanged;

                    (light.Light.LightControls.SpecIntensity as INotifyPropertyChanged).PropertyChanged += OnAppearancePropertyChanged;
                    (light.Light.LightControls.SpecGloss as INotifyPropertyChanged).PropertyChanged += OnAppearancePropertyChanged;
                    (light.Light.LightControls.FlareSoftness as INotifyPropertyChanged).PropertyChanged += OnAppearancePropertyChanged;

                    (light.Light.LightControls.FlareGlare as INotifyPropertyChanged).PropertyChanged += OnFlarePropertyChanged;
                    (light.Light.LightControls.FlareIntensity as INotifyPropertyChanged).PropertyChanged += OnFlarePropertyChanged;

                    (light.LightColor.LightColorControls.LightColorSat as INotifyPropertyChanged).PropertyChanged += OnLightColorPropertyChanged;
                    (light.LightColor.LightColorControls.LightColorHue as INotifyPropertyChanged).PropertyChanged += OnLightColorPropertyChanged;
                    (light.LightColor.LightColorControls.LightColorBright as INotifyPropertyChanged).PropertyChanged += OnLightColorPropertyChanged;


                    (light.FlareColor.LightColorControls.LightColorSat as INotifyPropertyChanged).PropertyChanged += OnFlareColorPropertyChanged;
                    (light.FlareColor.LightColorControls.LightColorHue as INotifyPropertyChanged).PropertyChanged += OnFlareColorPropertyChanged;
                    (light.FlareColor.LightColorControls.LightColorBright as INotifyPropertyChanged).PropertyChanged += OnFlareColorPropertyChanged;

                    (light.Light.LightControls.IndependentFlareIntensity as INotifyPropertyChanged).PropertyChanged += OnFlareIntensityPropertyChanged;
                }

                // Ten on/off or mode properties of the other DPM effects share one handler, which
                // refreshes the assigned-list effect display.
                INotifyPropertyChanged[] stateChangedEventsToSubscribeTo = new INotifyPropertyChanged[10]
                {
                    keyer.DPM.Freeze.State as INotifyPropertyChanged,
                    keyer.DPM.Glow.Mode as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Mode as INotifyPropertyChanged,
                    keyer.DPM.Strobe.Enable as INotifyPropertyChanged,
                    keyer.DPM.Defocus.VideoMode as INotifyPropertyChanged,
                    keyer.DPM.DropShadow.Enable as INotifyPropertyChanged,
                    keyer.DPM.SplitsMirrors.Mode as INotifyPropertyChanged,
                    keyer.DPM.OutsideBorder.Mode as INotifyPropertyChanged,
                    keyer.DPM.OutputRecursive.Mode as INotifyPropertyChanged,
                    keyer.DPM.CornerPin.CornerPinOn as INotifyPropertyChanged
                };

                foreach (INotifyPropertyChanged stateChangedEvent in stateChangedEventsToSubscribeTo)
                {
                    stateChangedEvent.PropertyChanged += OnIDPMEffectStateChanged;
                }
            }

            // Background DPMs are only subscribed while IsExtrasOn is true. UnsubscribeByME reads
            // the same flag, so it must hold the same value at both calls for background handlers
            // to be removed. Backgrounds have no six-item limit.
            if (MMS_Window_Model.GetInstance().IsExtrasOn)
            {
                foreach (IBkgd bkgd in me.Bkgds)
                {
                    // Backgrounds without a DPM are skipped.
                    if (bkgd.DPM == null)
                    {
                        continue;
                    }

                    INotifyPropertyChanged[] propertiesChangedEventsToSubscirbeTo = new INotifyPropertyChanged[4]
                    {
                        bkgd.DPM.Lighting.ShadowColor.ShadowColor.ShadowColorControls.ShadowColorHue as INotifyPropertyChanged,
                        bkgd.DPM.Lighting.ShadowColor.ShadowColor.ShadowColorControls.ShadowColorSat as INotifyPropertyChanged,
                        bkgd.DPM.Lighting.ShadowColor.ShadowColor.ShadowColorControls.ShadowColorBright as INotifyPropertyChanged,
                        bkgd.DPM.Lighting.ShadIntensity as INotifyPropertyChanged
                    };

                    //Shadow Color
                    foreach (INotifyPropertyChanged property in propertiesChangedEventsToSubscirbeTo)
                    {
                        property.PropertyChanged += OnShadowControlPropertyChanged;
                    }

                    //DPM Light
                    foreach (DPMLight light in bkgd.DPM.Lighting.Lights)
                    {
                        //LightType
                        (light.Light.LightControls.LightType as INotifyPropertyChanged).PropertyChanged += OnLightTypePropertyChanged;

                        //PathControl
                        INotifyPropertyChanged[] pathControls = new INotifyPropertyChanged[5]
                        {
                            light.Path.PathControls.Bias as INotifyPropertyChanged,
                            light.Path.PathControls.Continuity as INotifyPropertyChanged,
                            light.Path.PathControls.Tension as INotifyPropertyChanged,
                            light.Path.PathControls.Hold as INotifyPropertyChanged,
                            light.Path.PathControls.Type as INotifyPropertyChanged
                        };

                        foreach (INotifyPropertyChanged pathControl in pathControls)
                        {
                            pathControl.PropertyChanged += OnPathControlPropertyChanged;
                        }

                        (light.Light.LightControls.PosX as INotifyPropertyChanged).PropertyChanged += OnPositionPropertyChanged;
                        (light.Light.LightControls.PosY as INotifyPropertyChanged).PropertyChanged += OnPositionPropertyChanged;
                        (light.Light.LightControls.PosZ as INotifyPropertyChanged).PropertyChanged += OnPositionPropertyChanged;

                        (light.Light.LightControls.RotX as INotifyPropertyChanged).PropertyChanged += OnRotationPropertyChanged;
                        (light.Light.LightControls.RotY as INotifyPropertyChanged).PropertyChanged += OnRotationPropertyChanged;
                        (light.Light.LightControls.RotZ as INotifyPropertyChanged).PropertyChanged += OnRotationPropertyChanged;

                        (light.Light.LightControls.SpecIntensity as INotifyPropertyChanged).PropertyChanged += OnAppearancePropertyChanged;
                        (light.Light.LightControls.SpecGloss as INotifyPropertyChanged).PropertyChanged += OnAppearancePropertyChanged;
                        (light.Light.LightControls.FlareSoftness as INotifyPropertyChanged).PropertyChanged += OnAppearancePropertyChanged;

                        (light.Light.LightControls.FlareGlare as INotifyPropertyChanged).PropertyChanged += OnFlarePropertyChanged;
                        (light.Light.LightControls.FlareIntensity as INotifyPropertyChanged).PropertyChanged += OnFlarePropertyChanged;

                        (light.LightColor.LightColorControls.LightColorSat as INotifyPropertyChanged).PropertyChanged += OnLightColorPropertyChanged;
                        (light.LightColor.LightColorControls.LightColorHue as INotifyPropertyChanged).PropertyChanged += OnLightColorPropertyChanged;
                        (light.LightColor.LightColorControls.LightColorBright as INotifyPropertyChanged).PropertyChanged += OnLightColorPropertyChanged;


                        (light.FlareColor.LightColorControls.LightColorSat as INotifyPropertyChanged).PropertyChanged += OnFlareColorPropertyChanged;
                        (light.FlareColor.LightColorControls.LightColorHue as INotifyPropertyChanged).PropertyChanged += OnFlareColorPropertyChanged;
                        (light.FlareColor.LightColorControls.LightColorBright as INotifyPropertyChanged).PropertyChanged += OnFlareColorPropertyChanged;

                        (light.Light.LightControls.IndependentFlareIntensity as INotifyPropertyChanged).PropertyChanged += OnFlareIntensityPropertyChanged;
                    }

                    INotifyPropertyChanged[] stateChangedEventsToSubscribeTo = new INotifyPropertyChanged[10]
                    {
                        bkgd.DPM.Freeze.State as INotifyPropertyChanged,
                        bkgd.DPM.Glow.Mode as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Mode as INotifyPropertyChanged,
                        bkgd.DPM.Strobe.Enable as INotifyPropertyChanged,
                        bkgd.DPM.Defocus.VideoMode as INotifyPropertyChanged,
                        bkgd.DPM.DropShadow.Enable as INotifyPropertyChanged,
                        bkgd.DPM.SplitsMirrors.Mode as INotifyPropertyChanged,
                        bkgd.DPM.OutsideBorder.Mode as INotifyPropertyChanged,
                        bkgd.DPM.OutputRecursive.Mode as INotifyPropertyChanged,
                        bkgd.DPM.CornerPin.CornerPinOn as INotifyPropertyChanged
                    };

                    foreach (INotifyPropertyChanged stateChangedEvent in stateChangedEventsToSubscribeTo)
                    {
                        stateChangedEvent.PropertyChanged += OnIDPMEffectStateChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Exact mirror of SubscribeByME with -= in place of +=. The EnableBMESub, Enable8KeyerSub
        /// and IsExtrasOn gates and the six-keyer limit are repeated so that the same properties
        /// are visited.
        /// </summary>
        private void UnsubscribeByME(MixEffectBase me)
        {
            if (!MMS_Window_Model.GetInstance().EnableBMESub && me.DID > E_DID.kDID_ME7) return;

            int count = 0;

            foreach (KeyerBase keyer in me.Keyers)
            {

                // Same counting as in SubscribeByME: keyers 0 to 5 are visited when
                // Enable8KeyerSub is off.
                if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && count > 5)
                {
                    break;
                }
                else
                {
                    count++;
                }

                INotifyPropertyChanged[] propertiesChangedEventsToSubscirbeTo = new INotifyPropertyChanged[4]
                {
                    keyer.DPM.Lighting.ShadowColor.ShadowColor.ShadowColorControls.ShadowColorHue as INotifyPropertyChanged,
                    keyer.DPM.Lighting.ShadowColor.ShadowColor.ShadowColorControls.ShadowColorSat as INotifyPropertyChanged,
                    keyer.DPM.Lighting.ShadowColor.ShadowColor.ShadowColorControls.ShadowColorBright as INotifyPropertyChanged,
                    keyer.DPM.Lighting.ShadIntensity as INotifyPropertyChanged
                };

                //Shadow Color
                foreach (INotifyPropertyChanged property in propertiesChangedEventsToSubscirbeTo)
                {
                    property.PropertyChanged -= OnShadowControlPropertyChanged;
                }

                //DPM Light
                foreach (DPMLight light in keyer.DPM.Lighting.Lights)
                {
                    //LightType
                    (light.Light.LightControls.LightType as INotifyPropertyChanged).PropertyChanged -= OnLightTypePropertyChanged;

                    //PathControl
                    INotifyPropertyChanged[] pathControls = new INotifyPropertyChanged[5] 
                    {
                        light.Path.PathControls.Bias as INotifyPropertyChanged, 
                        light.Path.PathControls.Continuity as INotifyPropertyChanged,
                        light.Path.PathControls.Tension as INotifyPropertyChanged,
                        light.Path.PathControls.Hold as INotifyPropertyChanged,
                        light.Path.PathControls.Type as INotifyPropertyChanged 
                    };

                    foreach (INotifyPropertyChanged pathControl in pathControls)
                    {
                        pathControl.PropertyChanged -= OnPathControlPropertyChanged;
                    }

                    (light.Light.LightControls.PosX as INotifyPropertyChanged).PropertyChanged -= OnPositionPropertyChanged;
                    (light.Light.LightControls.PosY as INotifyPropertyChanged).PropertyChanged -= OnPositionPropertyChanged;
                    (light.Light.LightControls.PosZ as INotifyPropertyChanged).PropertyChanged -= OnPositionPropertyChanged;

                    (light.Light.LightControls.RotX as INotifyPropertyChanged).PropertyChanged -= OnRotationPropertyChanged;
                    (light.Light.LightControls.RotY as INotifyPropertyChanged).PropertyChanged -= OnRotationPropertyChanged;
                    (light.Light.LightControls.RotZ as INotifyPropertyChanged).PropertyChanged -= OnRotationPropertyChanged;

                    (light.Light.LightControls.SpecIntensity as INotifyPropertyChanged).PropertyChanged -= OnAppearancePropertyChanged;
                    (light.Light.LightControls.SpecGloss as INotifyPropertyChanged).PropertyChanged -= OnAppearancePropertyChanged;
                    (light.Light.LightControls.FlareSoftness as INotifyPropertyChanged).PropertyChanged -= OnAppearancePropertyChanged;

                    (light.Light.LightControls.FlareGlare as INotifyPropertyChanged).PropertyChanged -= OnFlarePropertyChanged;
                    (light.Light.LightControls.FlareIntensity as INotifyPropertyChanged).PropertyChanged -= OnFlarePropertyChanged;

                    (light.LightColor.LightColorControls.LightColorSat as INotifyPropertyChanged).PropertyChanged -= OnLightColorPropertyChanged;
                    (light.LightColor.LightColorControls.LightColorHue as INotifyPropertyChanged).PropertyChanged -= OnLightColorPropertyChanged;
                    (light.LightColor.LightColorControls.LightColorBright as INotifyPropertyChanged).PropertyChanged -= OnLightColorPropertyChanged;


                    (light.FlareColor.LightColorControls.LightColorSat as INotifyPropertyChanged).PropertyChanged -= OnFlareColorPropertyChanged;
                    (light.FlareColor.LightColorControls.LightColorHue as INotifyPropertyChanged).PropertyChanged -= OnFlareColorPropertyChanged;
                    (light.FlareColor.LightColorControls.LightColorBright as INotifyPropertyChanged).PropertyChanged -= OnFlareColorPropertyChanged;

                    (light.Light.LightControls.IndependentFlareIntensity as INotifyPropertyChanged).PropertyChanged -= OnFlareIntensityPropertyChanged;
                }

                INotifyPropertyChanged[] stateChangedEventsToSubscribeTo = new INotifyPropertyChanged[10]
                {
                    keyer.DPM.Freeze.State as INotifyPropertyChanged,
                    keyer.DPM.Glow.Mode as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Mode as INotifyPropertyChanged,
                    keyer.DPM.Strobe.Enable as INotifyPropertyChanged,
                    keyer.DPM.Defocus.VideoMode as INotifyPropertyChanged,
                    keyer.DPM.DropShadow.Enable as INotifyPropertyChanged,
                    keyer.DPM.SplitsMirrors.Mode as INotifyPropertyChanged,
                    keyer.DPM.OutsideBorder.Mode as INotifyPropertyChanged,
                    keyer.DPM.OutputRecursive.Mode as INotifyPropertyChanged,
                    keyer.DPM.CornerPin.CornerPinOn as INotifyPropertyChanged
                };

                foreach (INotifyPropertyChanged stateChangedEvent in stateChangedEventsToSubscribeTo)
                {
                    stateChangedEvent.PropertyChanged -= OnIDPMEffectStateChanged;
                }
            }

            // Read again here. Background handlers are only removed if extras are still on at
            // unsubscribe time.
            if (MMS_Window_Model.GetInstance().IsExtrasOn)
            {
                foreach (IBkgd bkgd in me.Bkgds)
                {
                    if (bkgd.DPM == null)
                    {
                        continue;
                    }

                    INotifyPropertyChanged[] propertiesChangedEventsToSubscirbeTo = new INotifyPropertyChanged[4]
                    {
                        bkgd.DPM.Lighting.ShadowColor.ShadowColor.ShadowColorControls.ShadowColorHue as INotifyPropertyChanged,
                        bkgd.DPM.Lighting.ShadowColor.ShadowColor.ShadowColorControls.ShadowColorSat as INotifyPropertyChanged,
                        bkgd.DPM.Lighting.ShadowColor.ShadowColor.ShadowColorControls.ShadowColorBright as INotifyPropertyChanged,
                        bkgd.DPM.Lighting.ShadIntensity as INotifyPropertyChanged
                    };

                    //Shadow Color
                    foreach (INotifyPropertyChanged property in propertiesChangedEventsToSubscirbeTo)
                    {
                        property.PropertyChanged -= OnShadowControlPropertyChanged;
                    }

                    //DPM Light
                    foreach (DPMLight light in bkgd.DPM.Lighting.Lights)
                    {
                        //LightType
                        (light.Light.LightControls.LightType as INotifyPropertyChanged).PropertyChanged -= OnLightTypePropertyChanged;

                        //PathControl
                        INotifyPropertyChanged[] pathControls = new INotifyPropertyChanged[5]
                        {
                            light.Path.PathControls.Bias as INotifyPropertyChanged, 
                            light.Path.PathControls.Continuity as INotifyPropertyChanged,
                            light.Path.PathControls.Tension as INotifyPropertyChanged,
                            light.Path.PathControls.Hold as INotifyPropertyChanged,
                            light.Path.PathControls.Type as INotifyPropertyChanged 
                        };

                        foreach (INotifyPropertyChanged pathControl in pathControls)
                        {
                            pathControl.PropertyChanged -= OnPathControlPropertyChanged;
                        }

                        (light.Light.LightControls.PosX as INotifyPropertyChanged).PropertyChanged -= OnPositionPropertyChanged;
                        (light.Light.LightControls.PosY as INotifyPropertyChanged).PropertyChanged -= OnPositionPropertyChanged;
                        (light.Light.LightControls.PosZ as INotifyPropertyChanged).PropertyChanged -= OnPositionPropertyChanged;

                        (light.Light.LightControls.RotX as INotifyPropertyChanged).PropertyChanged -= OnRotationPropertyChanged;
                        (light.Light.LightControls.RotY as INotifyPropertyChanged).PropertyChanged -= OnRotationPropertyChanged;
                        (light.Light.LightControls.RotZ as INotifyPropertyChanged).PropertyChanged -= OnRotationPropertyChanged;

                        (light.Light.LightControls.SpecIntensity as INotifyPropertyChanged).PropertyChanged -= OnAppearancePropertyChanged;
                        (light.Light.LightControls.SpecGloss as INotifyPropertyChanged).PropertyChanged -= OnAppearancePropertyChanged;
                        (light.Light.LightControls.FlareSoftness as INotifyPropertyChanged).PropertyChanged -= OnAppearancePropertyChanged;

                        (light.Light.LightControls.FlareGlare as INotifyPropertyChanged).PropertyChanged -= OnFlarePropertyChanged;
                        (light.Light.LightControls.FlareIntensity as INotifyPropertyChanged).PropertyChanged -= OnFlarePropertyChanged;

                        (light.LightColor.LightColorControls.LightColorSat as INotifyPropertyChanged).PropertyChanged -= OnLightColorPropertyChanged;
                        (light.LightColor.LightColorControls.LightColorHue as INotifyPropertyChanged).PropertyChanged -= OnLightColorPropertyChanged;
                        (light.LightColor.LightColorControls.LightColorBright as INotifyPropertyChanged).PropertyChanged -= OnLightColorPropertyChanged;


                        (light.FlareColor.LightColorControls.LightColorSat as INotifyPropertyChanged).PropertyChanged -= OnFlareColorPropertyChanged;
                        (light.FlareColor.LightColorControls.LightColorHue as INotifyPropertyChanged).PropertyChanged -= OnFlareColorPropertyChanged;
                        (light.FlareColor.LightColorControls.LightColorBright as INotifyPropertyChanged).PropertyChanged -= OnFlareColorPropertyChanged;

                        (light.Light.LightControls.IndependentFlareIntensity as INotifyPropertyChanged).PropertyChanged -= OnFlareIntensityPropertyChanged;
                    }

                    INotifyPropertyChanged[] stateChangedEventsToSubscribeTo = new INotifyPropertyChanged[10]
                    {
                        bkgd.DPM.Freeze.State as INotifyPropertyChanged,
                        bkgd.DPM.Glow.Mode as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Mode as INotifyPropertyChanged,
                        bkgd.DPM.Strobe.Enable as INotifyPropertyChanged,
                        bkgd.DPM.Defocus.VideoMode as INotifyPropertyChanged,
                        bkgd.DPM.DropShadow.Enable as INotifyPropertyChanged,
                        bkgd.DPM.SplitsMirrors.Mode as INotifyPropertyChanged,
                        bkgd.DPM.OutsideBorder.Mode as INotifyPropertyChanged,
                        bkgd.DPM.OutputRecursive.Mode as INotifyPropertyChanged,
                        bkgd.DPM.CornerPin.CornerPinOn as INotifyPropertyChanged
                    };

                    foreach (INotifyPropertyChanged stateChangedEvent in stateChangedEventsToSubscribeTo)
                    {
                        stateChangedEvent.PropertyChanged -= OnIDPMEffectStateChanged;
                    }
                }
            }
        }


        /// <summary>
        /// Raised by an ME's avatar property. The sender's DID, as an int, is passed on to
        /// initMEKeyers, which maps it to an ME ID.
        /// </summary>
        private void OnUpdateAvatar(object sender, PropertyChangedEventArgs e)
        {
            DeviceProperty evtSender = sender as DeviceProperty;
            if (evtSender != null)
            {
                int did = (int)evtSender.DID;
                initMEKeyers(did);
            }
        }

        /// <summary>
        /// Despite its name, meIndex receives a DID value, which is converted to an ME ID and then
        /// used as an index into Frame.ME. The method brings the subscription for that ME in line
        /// with its current avatar and enabled state.
        /// </summary>
        public void initMEKeyers(int meIndex)
        {
            int meID;
            CPLHelper.GetMEID((E_DID)Enum.Parse(typeof(E_DID), meIndex.ToString()), out meID, true);

            // Nothing changes while either value is unset.
            if (SystemResources.Frame.ME[meID].MEAvatar.Property != null && SystemResources.Frame.ME[meID].IsEnabled.Property != null)
            {
                eMEincarnation meAvatar = (eMEincarnation)Enum.Parse(typeof(eMEincarnation), SystemResources.Frame.ME[meID].MEAvatar.Property.ToString());
                bool isEnabled = Convert.ToBoolean(SystemResources.Frame.ME[meID].IsEnabled.Property);

                //If the keyer is a NoME or the keyer is not enable, we will unsubscribe the keyer from the list
                if (meAvatar == eMEincarnation.kNoME || !isEnabled)
                {
                    // Example: an avatar switching to kNoME on a subscribed ME detaches its
                    // handlers and removes its ID. Switching back to a real avatar, while the ME
                    // is enabled, re-adds the ID and re-attaches them.
                    if (iListMESubscribtion.Contains(meID))
                    {
                        UnsubscribeByME(SystemResources.Frame.ME[meID]);
                        iListMESubscribtion.Remove(meID);
                    }
                }
                //If the keyer is not a NoME avatar and is enabled, we will subscribe the keyer
                else
                {
                    if (!iListMESubscribtion.Contains(meID))
                    {
                        iListMESubscribtion.Add(meID);
                        SubscribeByME(SystemResources.Frame.ME[meID]);
                    }
                }
            }
        }

        /// <summary>
        /// Ignores sender and e. A light-type change can alter which controls apply, so it queues
        /// both a light-source refresh and an assigned-list effect refresh.
        /// </summary>
        private void OnLightTypePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                UIUpdateMessage lightSourceUpdateMsg = _uiUpdateMessageFactory.CreateLightSourceUpdateMessage(this);
                UIUpdater.Instance.MessageQueue.Add(lightSourceUpdateMsg);

                UIUpdateMessage assignedListEffectUpdateMsg = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems);
                UIUpdater.Instance.MessageQueue.Add(assignedListEffectUpdateMsg);
            }
        }

        /// <summary>
        /// Any of the ten effect-state properties changing refreshes the effect display for the
        /// assigned items.
        /// </summary>
        private void OnIDPMEffectStateChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                UIUpdateMessage updateMsg = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems);
                UIUpdater.Instance.MessageQueue.Add(updateMsg);
            }
        }

        private void OnShadowControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                UIUpdateMessage updateMsg = _uiUpdateMessageFactory.CreateShadowControlUpdateMessage(this);
                UIUpdater.Instance.MessageQueue.Add(updateMsg);
            }
        }

        private void OnPathControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                // The sender is expected to be an IProperty. Its DID gives the light index through
                // GetLightID, so only that light's path panel is refreshed.
                IProperty property = sender as IProperty;

                UIUpdateMessage updateMsg = _uiUpdateMessageFactory.CreateLightPathControlUpdateMessage(this, GetLightID(property.DID));
                UIUpdater.Instance.MessageQueue.Add(updateMsg);
            }
        }

        private void OnPositionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                IProperty property = sender as IProperty;

                // Each light handler below follows the same pattern and differs only in the
                // ParamType sent. For example, a PosY change on a property whose DID is 0x0312
                // queues a Position update for light 3.
                UIUpdateMessage updateMsg = _uiUpdateMessageFactory.CreateLightUpdateMessage(this, GetLightID(property.DID), ParamType.Position);
                UIUpdater.Instance.MessageQueue.Add(updateMsg);
            }
        }

        private void OnRotationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                IProperty property = sender as IProperty;

                UIUpdateMessage updateMsg = _uiUpdateMessageFactory.CreateLightUpdateMessage(this, GetLightID(property.DID), ParamType.Rotation);
                UIUpdater.Instance.MessageQueue.Add(updateMsg);
            }
        }

        private void OnAppearancePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                IProperty property = sender as IProperty;

                UIUpdateMessage updateMsg = _uiUpdateMessageFactory.CreateLightUpdateMessage(this, GetLightID(property.DID), ParamType.Appearance);
                UIUpdater.Instance.MessageQueue.Add(updateMsg);
            }
        }

        private void OnFlarePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                IProperty property = sender as IProperty;

                UIUpdateMessage updateMsg = _uiUpdateMessageFactory.CreateLightUpdateMessage(this, GetLightID(property.DID), ParamType.Flare);
                UIUpdater.Instance.MessageQueue.Add(updateMsg);
            }
        }

        private void OnLightColorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                IProperty property = sender as IProperty;

                UIUpdateMessage updateMsg = _uiUpdateMessageFactory.CreateLightUpdateMessage(this, GetLightID(property.DID), ParamType.LightColor);
                UIUpdater.Instance.MessageQueue.Add(updateMsg);
            }
        }

        private void OnFlareColorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                IProperty property = sender as IProperty;

                UIUpdateMessage updateMsg = _uiUpdateMessageFactory.CreateLightUpdateMessage(this, GetLightID(property.DID), ParamType.FlareColor);
                UIUpdater.Instance.MessageQueue.Add(updateMsg);
            }
        }

        private void OnFlareIntensityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                IProperty property = sender as IProperty;

                // Independent flare intensity has no group of its own, so the update is queued
                // with ParamType.None.
                UIUpdateMessage updateMsg = _uiUpdateMessageFactory.CreateLightUpdateMessage(this, GetLightID(property.DID), ParamType.None);
                UIUpdater.Instance.MessageQueue.Add(updateMsg);
            }
        }

        #endregion ResourceManagement

        #region Event Handling

        /// <summary>
        /// Also called directly with null args from InitializeContentManager. Only sender is read.
        /// The selection handlers are moved from the old current tab to the newly selected one
        /// before the content is shown.
        /// </summary>
        private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Selector selector = sender as Selector;

            iDPMTabViewModel selectedTab = selector.SelectedItem as iDPMTabViewModel;

            if (selectedTab != null)
            {
                if (_POUTabContentManager != null)
                {
                    // If the selected tab is already the current one, its handlers are removed and
                    // re-added, so they never end up attached twice.
                    TabChangedHelper(_POUTabContentManager.currentTab, selectedTab);
                    _POUTabContentManager.ShowAsynchronous(selectedTab);
                }
            }
        }

        /// <summary>
        /// Set and subscribe to events for <paramref name="changedTo"/>. Subscribe to tab changed event.
        /// </summary>
        /// <param name="current"></param>
        /// <param name="changedTo"></param>
        private void TabChangedHelper(iDPMTabViewModel current, iDPMTabViewModel changedTo)
        {
            // A null current (first selection, or Resubscribe) skips the detach. A null changedTo
            // (CleanUpResources) skips the attach and the refresh.
            if (current != null)
            {
                current.selectionManager.PropertyChanged -= OnMasterKeyChanged;
                current.selectionManager.AssignedListEvent -= OnAssignedListChanged;
            }

            if (changedTo != null)
            {
                changedTo.selectionManager.PropertyChanged += OnMasterKeyChanged;
                changedTo.selectionManager.AssignedListEvent += OnAssignedListChanged;

                // Queues the new tab's master key and assigned-list effects straight away, so the
                // page shows the new tab's state without waiting for a change event.
                UIUpdateMessage masterKeyUpdateMsg = _uiUpdateMessageFactory.CreateMasterKeyUpdateMessage(this, changedTo.selectionManager.MasterKey);
                UIUpdater.Instance.MessageQueue.Add(masterKeyUpdateMsg);

                UIUpdateMessage assignedListEffectUpdateMsg = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, changedTo.selectionManager.AssignedList);
                UIUpdater.Instance.MessageQueue.Add(assignedListEffectUpdateMsg);
            }

        }

        /// <summary>
        /// Queues an adjust-path message.
        /// </summary>
        private void OnExecuteAdjustPath(object sender, RoutedEventArgs e)
        {
            UIUpdateMessage adjustPathMsg = _uiUpdateMessageFactory.CreateAdjustPathUpdateMessage(this);
            UIUpdater.Instance.MessageQueue.Add(adjustPathMsg);
        }

        /// <summary>
        /// Calls ClearAll on every item in the current tab's assigned list. If the list is empty,
        /// nothing is sent.
        /// </summary>
        private void OnExecuteClearAllCmd(object sender, ExecutedRoutedEventArgs e)
        {
            foreach (iDPMMECommonModel item in SelectedItems)
            {
                item.ClearAll();
            }
        }

        /// <summary>
        /// Same as ClearAll, but calls ClearXForm on each assigned item.
        /// </summary>
        private void OnExecuteClearXFormsCmd(object sender, ExecutedRoutedEventArgs e)
        {
            foreach (iDPMMECommonModel item in SelectedItems)
            {
                item.ClearXForm();
            }
        }

        /// <summary>
        /// Changing MasterParam changes where later knob and keypad values go: Curve sends them to
        /// SetPathControl, and any other value picks the DID in GetDID. Only the panel's enabled
        /// state is passed here, whereas the constructor also ANDs in the knob panel's.
        /// </summary>
        private void OnExecuteParamGroupSelect(object sender, ExecutedRoutedEventArgs e)
        {
            iDPMParameterBaseModel param = e.Parameter as iDPMParameterBaseModel;
            ViewModel.MasterParam = param.Type;

            OnParamGroupChanged(ViewModel.IsPanelEnabled, CJoyableKnobModel.kPOU_Basic);
        }

        /// <summary>
        /// The command parameter is the chosen light type model. Its SetValue is applied to each
        /// assigned item in turn.
        /// </summary>
        private void OnExecuteLightSourceCmd(object sender, ExecutedRoutedEventArgs e)
        {
            iDPMFrBaseModel lightType = e.Parameter as iDPMFrBaseModel;
            foreach (iDPMMECommonModel item in SelectedItems)
            {
                lightType.SetValue(item);
            }
        }

        /// <summary>
        /// The manager check covers selections that arrive before InitializeContentManager has run.
        /// The selected light-tab index is sent in the message.
        /// </summary>
        private void OnLightTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Selector selector = sender as Selector;

            if (_POUTabContentManager != null && _POUTabContentManager.currentTab != null)
            {
                UIUpdateMessage updateMsg = _uiUpdateMessageFactory.CreateLightTabUpdateMessage(this, selector.SelectedIndex);
                UIUpdater.Instance.MessageQueue.Add(updateMsg);
            }
        }

        /// <summary>
        /// Maps the clicked path-control model to a PID, then chooses the value from its feature
        /// type and applies it to every assigned item.
        /// </summary>
        protected void OnExecutePathControlSelect(object sender, ExecutedRoutedEventArgs e)
        {
            object value = null;

            iDPMPathControlModel param = e.Parameter as iDPMPathControlModel;
            E_PID pid = ViewModel.iDPMHelper.PathControlPIDDic[param.Type];

            switch (param.Type)
            {
                case iDPMFrFeature.PathHold:
                    // Hold acts as a toggle: a currently checked button sends false and an
                    // unchecked one sends true.
                    value = !param.IsChecked;
                    break;
                case iDPMFrFeature.SLinear:
                case iDPMFrFeature.Linear:
                case iDPMFrFeature.Curve:
                    // The three path-shape buttons send the value PathTypeDic holds for their
                    // feature. Any other feature leaves value null, which is passed on as is.
                    value = ViewModel.iDPMHelper.PathTypeDic[param.Type];
                    break;
            }

            SetPathControl(pid, value, null);
        }

        /// <summary>
        /// Fires on every property change of the selection manager, whatever the property name, and
        /// re-sends the current master key.
        /// </summary>
        private void OnMasterKeyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                UIUpdateMessage updateMsg = _uiUpdateMessageFactory.CreateMasterKeyUpdateMessage(this, _POUTabContentManager.currentTab.selectionManager.MasterKey);
                UIUpdater.Instance.MessageQueue.Add(updateMsg);
            }
        }

        /// <summary>
        /// Unlike the other handlers it does not check currentTab. It is only attached to a tab's
        /// selection manager through TabChangedHelper.
        /// </summary>
        private void OnAssignedListChanged(object sender, EventArgs e)
        {
            UIUpdateMessage updateMsg = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems);
            UIUpdater.Instance.MessageQueue.Add(updateMsg);
        }

        /// <summary>
        /// Runs on a mouse event over a knob. The knob becomes the master knob, and if it has a
        /// value and allows the keypad, the keypad is filled from it and shown modally.
        /// </summary>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            _currentKeypadKnob = sender as MMS_Knob_Control;
            FrameworkElement element = (FrameworkElement)sender;
            MMS_Knob_Control knobControl = sender as MMS_Knob_Control;
            DeviceProperty dp = knobControl.KnobProperty as DeviceProperty;

            // Assign knob that is affected by Master key
            PageModel.MasterKnobControl = knobControl;

            if (knobControl.KnobValue != null && knobControl.KeypadShowIsEnable)

            {
                _keypad.Input = knobControl.KnobValue;
                _keypad.HeaderMsg = knobControl.Title.ToString();
                _keypad.Tag = dp;
                _keypad.KnobMax = knobControl.KnobValueMax;
              
                _keypad.KnobMin = knobControl.KnobValueMin;
                // While the modal keypad is open, knob value changes are echoed into its text.
                // ShowDialog blocks until the keypad closes, and then one instance of the echo
                // handler is removed.
                _currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
                _keypad.ShowDialog();
                _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;

            }

        }

        /// <summary>
        /// Executes when consecutive value changed to set from knob control
        /// </summary>
        /// <param name="sender">Source event which is MMS_Knob_Control</param>
        /// <param name="Value">Set value</param>
        protected void OnKnobValueSet(object sender, object Value)
        {
            MMS_Knob_Control knobControl = (MMS_Knob_Control)sender;

            if (knobControl.KnobProperty != null)
            {
                IProperty property = knobControl.KnobProperty;
                // Hardware knobs write in knob mode and on-screen knobs write as a plain
                // parameter. Both go through OnParamValueSet, so MasterParam decides the target.
                E_Cpl2SetType setType = knobControl.IsKnobHardware ? E_Cpl2SetType.kCpl2SetType_KnobMode : E_Cpl2SetType.kCpl2SetType_Param;

                OnParamValueSet(property.PID, Value, setType, null);
            }

            // A knob that sets a value becomes the master knob if it is not already.
            if (!(PageModel.MasterKnobControl == knobControl)) PageModel.MasterKnobControl = knobControl;
        }

        /// <summary>
        /// Same write path as OnKnobValueSet, but joystick input leaves the master knob unchanged.
        /// </summary>
        protected void OnJoyValueSet(object sender, object Value)
        {
            MMS_Knob_Control knobControl = (MMS_Knob_Control)sender;

            if (knobControl.KnobProperty != null)
            {
                IProperty property = knobControl.KnobProperty;
                E_Cpl2SetType setType = knobControl.IsKnobHardware ? E_Cpl2SetType.kCpl2SetType_KnobMode : E_Cpl2SetType.kCpl2SetType_Param;

                OnParamValueSet(property.PID, Value, setType, null);
            }
        }

        /// <summary>
        /// Executes when consecutive value changed to set from keypad
        /// </summary>
        /// <param name="sender">Source event which is SWR_Num_Input</param>
        /// <param name="Value">Set value</param>
        protected void OnKeypadTrim(object sender, object Value)
        {
            // Takes the keypad from the sender. The property being edited comes from the Tag that
            // OnExecuteKnobValueEnter set.
            _keypad = (SWR_Num_Input)sender;
            DeviceProperty dp = _keypad.Tag as DeviceProperty;

            // Re-attaches the knob echo handler that OnStopUpdateTextInput removed, so knob
            // changes show in the keypad again.
            if (_keypad.IsUpdateStopAwhile)
            {
                _currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
            }

            // Values for which IsDot is true are not sent as intermediate values. Otherwise the
            // value is written using the property's own set type.
            if (!MMSMasterHelper.IsDot(Value))
            {
                OnParamValueSet(dp.PID, Value, dp.SetType, null);
            }

        }

        private void OnKeypadEnter(object sender, object Value)
        {
            _keypad = (SWR_Num_Input)sender;
            DeviceProperty dp = _keypad.Tag as DeviceProperty;

            // An IsDot value is sent with the keypad's DataType. OnParamValueSet then writes the
            // property's default instead of the typed value. Any other value is written as a plain
            // parameter.
            if (MMSMasterHelper.IsDot(Value))
            {
                OnParamValueSet(dp.PID, Value, E_Cpl2SetType.kCpl2SetType_Param, _keypad.DataType);
            }
            else
            {
                OnParamValueSet(dp.PID, Value, E_Cpl2SetType.kCpl2SetType_Param, null);
            }

            // The keypad is hidden and the master knob cleared, ending the edit.
            _keypad.Visibility = Visibility.Collapsed;

            PageModel.MasterKnobControl = null;
        }

        private void OnKeypadCancel(object sender)
        {
            // Cancel writes nothing and only releases the master knob.
            PageModel.MasterKnobControl = null;
        }

        protected void OnStopUpdateTextInput(object sender, object Value)
        {
            // Stops knob changes from being echoed into the keypad until OnKeypadTrim re-attaches
            // the handler.
            _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
        }

        protected void OnKeypadTextInputUpdated(object sender, object Value)
        {           
            // Pushes the knob's new value, as text, into the open keypad.
            _keypad.UpdateTextInput(Value.ToString());
        }

        /// <summary>
        /// Central write path for knobs, joystick and keypad. With Curve as the master parameter,
        /// the value goes to each item's path control. Otherwise each item gets its own DID from
        /// GetDID, and either the value is set with the given set type or, when dataType is given,
        /// the default for that type is set and value and type are ignored.
        /// </summary>
        private void OnParamValueSet(E_PID pid, object value, E_Cpl2SetType type, Type dataType)
        {
            if (ViewModel.MasterParam == ParamType.Curve)
            {
                SetPathControl(pid, value, dataType);
            }
            else
            {
                foreach (iDPMMECommonModel item in SelectedItems)
                {
                    E_DID did = GetDID(item, pid);

                    if (dataType == null)
                    {
                        CPLHelper.SetProperty(pid, did, value, type);
                    }
                    else
                    {
                        CPLHelper.SetDefaultProperty(dataType, pid, did);
                    }
                }
            }
        }

        /// <summary>
        /// Delegates to each assigned item, passing the shared helper so it can resolve the PID and
        /// value. dataType is null except for keypad IsDot entries.
        /// </summary>
        private void SetPathControl(E_PID pid, object value, Type dataType)
        {
            foreach (iDPMMECommonModel item in SelectedItems)
            {
                item.SetPathControl(ViewModel.iDPMHelper, pid, value, dataType);
            }
        }

        /// <summary>
        /// Extract LightID from DID
        /// </summary>
        /// <param name="did"> DID to extract from</param>
        private int GetLightID(E_DID did)
        {
            // Keeps bits 8 to 11 of the DID and shifts them down. For example, 0x0312 & 0x0F00 =
            // 0x0300, and 0x0300 >> 8 = 3.
            return ((int)did & 0x0F00) >> 8;
        }

        /// <summary>
        /// Chooses which DID of the item a PID is written to. The description PID always uses the
        /// item's own DID, the shadow-colour group uses the shadow parameter's DID, and any other
        /// group uses the LightPanel parameter for the current MasterParam.
        /// </summary>
        private E_DID GetDID(iDPMMECommonModel item, E_PID pid)
        {
            // The 0 start value is overwritten in every branch below.
            E_DID did = 0;

            if (pid == E_PID.kPID_IDPMFrGmDescription)
            {
                did = item.DID;
            }
            else if (ViewModel.MasterParam == ParamType.ShadowColor)
            {
                did = ViewModel.ShadowParam.GetDID(item);
            }
            else
            {
                // Indexes Params by MasterParam, so MasterParam must be one of the light panel's
                // groups at this point.
                did = ViewModel.LightPanel.Params[ViewModel.MasterParam].GetDID(item);
            }

            return did;
        }

        #endregion Event Handling

        #region Propreties
        /// <summary>
        /// Exposes the same field to the base page as a PageModelBase. The setter's direct cast
        /// throws InvalidCastException for any model that is not an iDPMLighting_ViewModel.
        /// </summary>
        public override PageModelBase PageModel
        {
            get
            {
                return _viewModel;
            }

            protected set
            {
                _viewModel = (iDPMLighting_ViewModel)value;
            }
        }

        /// <summary>
        /// Typed read-only access to the same field, used for MasterParam, the panels and the
        /// helper dictionaries.
        /// </summary>
        public iDPMLighting_ViewModel ViewModel
        {
            get
            {
                return _viewModel;
            }
        }
        #endregion Propreties
    }
}
