/*
 * Runs a WPF page for editing DPM drop shadow, glow, crop and path settings on the keyers and
 * backgrounds assigned in the current tab. Subscribe attaches PropertyChanged handlers to those
 * device properties on each mix effect. Each handler only builds a message with the message
 * factory and adds it to the UIUpdater queue. Input from knobs, the joy control, the numeric
 * keypad and routed commands goes the other way, through OnParamValueSet, the crop setters or item
 * models, to every item in SelectedItems. The constructor calls Subscribe, CleanUpResources
 * detaches everything and Resubscribe attaches it again, so these calls must alternate.
 */
using DPMLight = Devices.DPM.DPMLighting.DPMLight;
using MMS_Master.Pages.iDPM.Common;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using System.ComponentModel;
using MMS_Master.Pages.Shared;
using SwitcherMenuShared.Threading;
using UIShared.UIUpdate;
using Devices;
using MMS_Master.CustomControls;
using MMS_Master.Models.KnobControls;
using SharedEnums;
using Devices.CplParameters;
using LogNut;
using CplClient;
namespace MMS_Master.Pages.iDPM.Borderline
{
  public partial class iDPMBorderline : PageBase
  {
    /// <summary>
    /// Static routed commands with this page type as owner, so every instance of the page shares
    /// the same five command objects.
    /// </summary>
    public static RoutedCommand ClearAll = new RoutedCommand("ClearAll", typeof(iDPMBorderline));
    public static RoutedCommand CommonFr = new RoutedCommand("CommonFr", typeof(iDPMBorderline));
    public static RoutedCommand ClearXForms = new RoutedCommand("ClearXForms", typeof(iDPMBorderline));
    public static RoutedCommand ParameterGroupCmd = new RoutedCommand("ParameterGroupCmd", typeof(iDPMBorderline));
    public static RoutedCommand PathControlSelect = new RoutedCommand("PathControlSelect", typeof(iDPMBorderline));

    #region variables
    /// <summary>
    /// Backing field for both PageModel and ViewModel. It must be set before anything reads
    /// PageModel, so the constructor assigns it before the knob array is filled.
    /// </summary>
    private iDPMBorderline_ViewModel _viewModel;
    /// <summary>
    /// Builds every UIUpdateMessage this page queues. Each handler below passes this page to it and
    /// adds the result to UIUpdater.Instance.MessageQueue.
    /// </summary>
    private iDPMBorderLineUIUpdateMessageFactory _uiUpdateMessageFactory = new iDPMBorderLineUIUpdateMessageFactory();
    /// <summary>
    /// Owns the tab contents placed in MEResourcesGrid. Its currentTab supplies the selection
    /// manager behind SelectedItems, and the device property handlers skip their work while
    /// currentTab is null.
    /// </summary>
    private iDPMTabContentManager<IMEResourceContent> _POUTabContentManager;
    /// <summary>
    /// A single keypad, created in the constructor and reused for every knob. Its Tag carries the
    /// DeviceProperty of the knob that opened it, which OnKeypadEnter and OnKeypadTrim read back.
    /// </summary>
    private SWR_Num_Input _keypad;
    /// <summary>
    /// Knob whose KnobValueChanged feeds OnKeypadTextInputUpdated, so the keypad text follows that
    /// knob's value. It is replaced each time a knob opens the keypad.
    /// </summary>
    private MMS_Knob_Control _currentKeypadKnob;
    /// <summary>
    /// Holds the exact delegate attached to the software options ListReady event, so that same
    /// instance can be removed later.
    /// </summary>
    private EventHandler softwareOptionsListHandler;
    #endregion

    #region Constructor
    /// <summary>
    /// Order matters here. The view model field is set before PageModel.KnobControls is filled.
    /// InitializeComponent runs before the named controls Knob1 to Knob5, MEResourcesGrid and
    /// PouTabControl are used. The tab manager exists before Subscribe sets the tab index.
    /// </summary>
    public iDPMBorderline()
    {
      // DataContext receives a newly constructed view model, while _viewModel, which backs
      // PageModel and ViewModel, is read from the static Instance property.
      this.DataContext = new iDPMBorderline_ViewModel();
      _viewModel = iDPMBorderline_ViewModel.Instance;
      InitializeComponent();
      InitializeContentManager();
      #region Subscribe Knob Control
        // Slots 0 to 4 of PageModel.KnobControls get Knob1 to Knob5 in order. The joyable knob
        // model below is built over this array, so the array must be filled first.
        this.PageModel.KnobControls[0] = this.Knob1;
        this.PageModel.KnobControls[1] = this.Knob2;
        this.PageModel.KnobControls[2] = this.Knob3;
        this.PageModel.KnobControls[3] = this.Knob4;
        this.PageModel.KnobControls[4] = this.Knob5;
      // Page Subscription
      Subscribe();
      #endregion

      // The keypad is wired once here: Enter commits a value, Cancel only clears the master knob,
      // Trim sends intermediate values, and StopUpdateTextInput pauses the copying of knob values
      // into its text. The keypad is owned by the application's main window.
      this._keypad = new SWR_Num_Input();
      this._keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnKeypadEnter);
      this._keypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
      this._keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypadTrim);
      this._keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
      this._keypad.Owner = Application.Current.MainWindow;
      // The page becomes joyable only when PageHelper.IsBririlorHardware is true. It then wraps
      // the knob array in a CJoyableKnobModel, listens for parameter group changes from both the
      // view model and its knob panel, and applies the current group once before the joyable
      // control subscribes.
      if (PageHelper.IsBririlorHardware)
      {
        IsJoyablePage = true;
        JoyableControl = new MMS_Master.Models.KnobControls.CJoyableKnobModel(this.PageModel.KnobControls);
        ViewModel.ParamGroupChanged += new iDPMBorderline_ViewModel.ParamGroupChangedHandler(OnParamGroupChanged);
        ViewModel.KnobPanel.ParamGroupChanged += new iDPMKnobPanelModel.ParamGroupChangedHandler(OnParamGroupChanged);
        // The page is joyable only when both the panel and the knob panel are enabled. The
        // kPOU_Basic passed here can still become a crop kind in the OnParamGroupChanged override,
        // depending on MasterParam.
        OnParamGroupChanged(ViewModel.IsPanelEnabled && ViewModel.KnobPanel.IsEnabled, MMS_Master.Models.KnobControls.CJoyableKnobModel.kPOU_Basic);
        // Subscribe the KnobControl and associate with the CJoyableKnobModel
        this.JoyableControl.Initialize();
        // Paired with the Unsubscribe call in CleanUpResources and the Subscribe call in
        // Resubscribe. Initialize runs only here, once per page instance.
        this.JoyableControl.Subscribe();
      }
      
    }
    #endregion

    #region Tab Content Manager
    /// <summary>
    /// Creates the tab manager over the children of MEResourcesGrid and registers the iDPM_ME
    /// content under DPMContent.IDPMKeyer. It then runs the tab selection handler by hand, so the
    /// tab already selected in PouTabControl gets its selection handlers and is shown.
    /// </summary>
    public void InitializeContentManager()
    {
      this._POUTabContentManager = new iDPMTabContentManager<IMEResourceContent>(this.MEResourcesGrid.Children);
      this._POUTabContentManager.Add(DPMContent.IDPMKeyer, new iDPM_ME());
      // Null event arguments are enough here because OnTabSelectionChanged reads only the sender's
      // SelectedItem.
      OnTabSelectionChanged(this.PouTabControl, null);
    }
    #endregion

    /// <summary>
    /// Assigned list of the current tab's selection manager. Every setter and command in this page
    /// loops over it, so an empty list makes them change nothing. Reading it dereferences
    /// currentTab without a check.
    /// </summary>
    private List<iDPMMECommonModel> SelectedItems
    {
      get
      {
        return this._POUTabContentManager.currentTab.selectionManager.AssignedList;
      }
    }

    // Page wide subscription.
    #region Subscribe/Unsubscribe
    private void Subscribe()
    {
      // Restores the tab index that CleanUpResources saved in
      // iDPMCommonModel.Instance.SelectedTab. Changing the index raises the tab selection handler,
      // which moves the selection manager subscriptions to that tab.
      this.PouTabControl.SelectedIndex = iDPMCommonModel.Instance.SelectedTab;
      // SubscribeToSystemModel is paired with UnsubscribeToSystemModel in CleanUpResources, and
      // ViewModel.Resubscribe with ViewModel.CleanUp.
      SubscribeToSystemModel();
      // Besides attaching to ListReady, this queues one software options update right away.
      SubscribeToSoftwareOptionsList();
      this.ViewModel.Resubscribe();

      // Walks every mix effect. When EnableBMESub is false, the first mix effect whose DID, read
      // as an int, is above 33554436 ends the loop. That mix effect and every one after it in the
      // list get no handlers, whatever their own DID.
      foreach (MixEffectBase me in SystemResources.Frame.ME)
      {
        // Disable page subscription for 8ME and 2ME
        if (!MMS_Window_Model.GetInstance().EnableBMESub && (int)(me.DID) > 33554436)
        {
          break;
        }
        // Counts the keyers handled in this mix effect. When Enable8KeyerSub is false the check
        // runs before the increment: keyers at positions 0 to 5 pass, and the seventh keyer, seen
        // with i equal to 6, ends the loop. That allows at most six keyers per mix effect.
        int i = 0;
        foreach (KeyerBase kbase in me.Keyers)
        {
          // Disable page subscription for Key1-4 of 2ME and all keys of 8ME
          if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && i > 5)
          {
            break;
          }
          // Each keyer attaches 35 handlers: five path controls on each of ShadowPath and
          // GlowPath, three on/off states, five shadow parameters, three shadow colour values,
          // four crop edges, four crop softness edges and seven glow values. Adding the same
          // handler twice to one property makes it run twice, so Subscribe must not run again
          // without an Unsubscribe in between.
          i++;
          (kbase.DPM.ShadowPath.Path.PathControls.Bias as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (kbase.DPM.ShadowPath.Path.PathControls.Continuity as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (kbase.DPM.ShadowPath.Path.PathControls.Tension as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (kbase.DPM.ShadowPath.Path.PathControls.Hold as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (kbase.DPM.ShadowPath.Path.PathControls.Type as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onPathControlPropertyChanged);

          (kbase.DPM.GlowPath.Path.PathControls.Bias as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (kbase.DPM.GlowPath.Path.PathControls.Continuity as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (kbase.DPM.GlowPath.Path.PathControls.Tension as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (kbase.DPM.GlowPath.Path.PathControls.Hold as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (kbase.DPM.GlowPath.Path.PathControls.Type as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onPathControlPropertyChanged);

          (kbase.DPM.DropShadow.Enable as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowEnabledPropertyChanged);
          (kbase.DPM.Glow.Mode as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onGlowEnabledPropertyChanged);
          (kbase.DPM.DropShadow.Crop.State as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowCropStatePropertyChanged);

          (kbase.DPM.DropShadow.X as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowParamPropertyChanged);
          (kbase.DPM.DropShadow.Y as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowParamPropertyChanged);
          (kbase.DPM.DropShadow.Opacity as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowParamPropertyChanged);
          (kbase.DPM.DropShadow.Scale as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowParamPropertyChanged);
          (kbase.DPM.DropShadow.Softness as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowParamPropertyChanged);

          (kbase.DPM.DropShadow.Saturation as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowColorParamPropertyChanged);
          (kbase.DPM.DropShadow.Hue as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowColorParamPropertyChanged);
          (kbase.DPM.DropShadow.Brightness as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowColorParamPropertyChanged);

          (kbase.DPM.DropShadow.Crop.Left as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowCropEdgePropertyChanged);
          (kbase.DPM.DropShadow.Crop.Bottom as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowCropEdgePropertyChanged);
          (kbase.DPM.DropShadow.Crop.Right as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowCropEdgePropertyChanged);
          (kbase.DPM.DropShadow.Crop.Top as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowCropEdgePropertyChanged);

          (kbase.DPM.DropShadow.Crop.Softness.Bottom as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowCropSoftnessPropertyChanged);
          (kbase.DPM.DropShadow.Crop.Softness.Left as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowCropSoftnessPropertyChanged);
          (kbase.DPM.DropShadow.Crop.Softness.Right as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowCropSoftnessPropertyChanged);
          (kbase.DPM.DropShadow.Crop.Softness.Top as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowCropSoftnessPropertyChanged);

          (kbase.DPM.Glow.Width as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onGlowParamPropertyChanged);
          (kbase.DPM.Glow.Aspect as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onGlowParamPropertyChanged);
          (kbase.DPM.Glow.Opacity as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onGlowParamPropertyChanged);
          (kbase.DPM.Glow.Softness as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onGlowParamPropertyChanged);
          (kbase.DPM.Glow.Saturation as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onGlowColorParamPropertyChanged);
          (kbase.DPM.Glow.Hue as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onGlowColorParamPropertyChanged);
          (kbase.DPM.Glow.Brightness as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onGlowColorParamPropertyChanged);

          // The eight effect on/off properties share OnIDPMEffectStateChanged, which only
          // refreshes the assigned list effect display. The array is rebuilt for each keyer.
          INotifyPropertyChanged[] arrayToAssign    = new INotifyPropertyChanged[]
              {
                  kbase.DPM.Freeze.State         as INotifyPropertyChanged,
                  kbase.DPM.Kurl.Mode            as INotifyPropertyChanged,
                  kbase.DPM.Strobe.Enable        as INotifyPropertyChanged,
                  kbase.DPM.Defocus.VideoMode    as INotifyPropertyChanged,
                  kbase.DPM.SplitsMirrors.Mode   as INotifyPropertyChanged,
                  kbase.DPM.OutsideBorder.Mode   as INotifyPropertyChanged,
                  kbase.DPM.OutputRecursive.Mode as INotifyPropertyChanged,
                  kbase.DPM.CornerPin.CornerPinOn        as INotifyPropertyChanged

              };
          // Each property in the array gets the same handler, so any of the eight states queues
          // the same refresh.
          foreach (INotifyPropertyChanged prop in arrayToAssign)
          {
            prop.PropertyChanged += new PropertyChangedEventHandler(OnIDPMEffectStateChanged);
          }
          
          // Every light in the keyer's lighting also reports LightType changes through
          // OnIDPMEffectStateChanged, so the handler count grows with the number of lights.
          foreach (DPMLight light in kbase.DPM.Lighting.Lights)
          {
              (light.Light.LightControls.LightType as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(OnIDPMEffectStateChanged);
          }

        }
        // Background sources get the same handler set as keyers, with no counter or limit. They
        // are reached only for mix effects that passed the DID check above.
        foreach (IBkgd bkg in me.Bkgds)
        {
          // A background without DPM is skipped before any of its properties are touched.
          if (bkg.DPM == null)
            continue;
          (bkg.DPM.ShadowPath.Path.PathControls.Bias as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (bkg.DPM.ShadowPath.Path.PathControls.Continuity as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (bkg.DPM.ShadowPath.Path.PathControls.Tension as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (bkg.DPM.ShadowPath.Path.PathControls.Hold as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (bkg.DPM.ShadowPath.Path.PathControls.Type as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onPathControlPropertyChanged);

          (bkg.DPM.GlowPath.Path.PathControls.Bias as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (bkg.DPM.GlowPath.Path.PathControls.Continuity as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (bkg.DPM.GlowPath.Path.PathControls.Tension as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (bkg.DPM.GlowPath.Path.PathControls.Hold as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (bkg.DPM.GlowPath.Path.PathControls.Type as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onPathControlPropertyChanged);

          (bkg.DPM.DropShadow.Enable as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowEnabledPropertyChanged);
          (bkg.DPM.Glow.Mode as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onGlowEnabledPropertyChanged);
          (bkg.DPM.DropShadow.Crop.State as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowCropStatePropertyChanged);

          (bkg.DPM.DropShadow.X as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowParamPropertyChanged);
          (bkg.DPM.DropShadow.Y as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowParamPropertyChanged);
          (bkg.DPM.DropShadow.Opacity as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowParamPropertyChanged);
          (bkg.DPM.DropShadow.Scale as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowParamPropertyChanged);
          (bkg.DPM.DropShadow.Softness as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowParamPropertyChanged);

          (bkg.DPM.DropShadow.Saturation as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowColorParamPropertyChanged);
          (bkg.DPM.DropShadow.Hue as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowColorParamPropertyChanged);
          (bkg.DPM.DropShadow.Brightness as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowColorParamPropertyChanged);

          (bkg.DPM.DropShadow.Crop.Left as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowCropEdgePropertyChanged);
          (bkg.DPM.DropShadow.Crop.Bottom as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowCropEdgePropertyChanged);
          (bkg.DPM.DropShadow.Crop.Right as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowCropEdgePropertyChanged);
          (bkg.DPM.DropShadow.Crop.Top as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowCropEdgePropertyChanged);

          (bkg.DPM.DropShadow.Crop.Softness.Bottom as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowCropSoftnessPropertyChanged);
          (bkg.DPM.DropShadow.Crop.Softness.Left as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowCropSoftnessPropertyChanged);
          (bkg.DPM.DropShadow.Crop.Softness.Right as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowCropSoftnessPropertyChanged);
          (bkg.DPM.DropShadow.Crop.Softness.Top as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onShadowCropSoftnessPropertyChanged);

          (bkg.DPM.Glow.Width as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onGlowParamPropertyChanged);
          (bkg.DPM.Glow.Aspect as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onGlowParamPropertyChanged);
          (bkg.DPM.Glow.Opacity as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onGlowParamPropertyChanged);
          (bkg.DPM.Glow.Softness as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onGlowParamPropertyChanged);
          (bkg.DPM.Glow.Saturation as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onGlowColorParamPropertyChanged);
          (bkg.DPM.Glow.Hue as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onGlowColorParamPropertyChanged);
          (bkg.DPM.Glow.Brightness as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(onGlowColorParamPropertyChanged);

          // The same eight effect state properties as for keyers, rebuilt for this background.
          INotifyPropertyChanged[] arrayToAssign = new INotifyPropertyChanged[]
              {
                  bkg.DPM.Freeze.State         as INotifyPropertyChanged,
                  bkg.DPM.Kurl.Mode            as INotifyPropertyChanged,
                  bkg.DPM.Strobe.Enable        as INotifyPropertyChanged,
                  bkg.DPM.Defocus.VideoMode    as INotifyPropertyChanged,
                  bkg.DPM.SplitsMirrors.Mode   as INotifyPropertyChanged,
                  bkg.DPM.OutsideBorder.Mode   as INotifyPropertyChanged,
                  bkg.DPM.OutputRecursive.Mode as INotifyPropertyChanged,
                  bkg.DPM.CornerPin.CornerPinOn        as INotifyPropertyChanged

              };
          foreach (INotifyPropertyChanged prop in arrayToAssign)
          {
              prop.PropertyChanged += new PropertyChangedEventHandler(OnIDPMEffectStateChanged);
          }

          // Light types of each background light, handled as for keyers.
          foreach (DPMLight light in bkg.DPM.Lighting.Lights)
          {
              (light.Light.LightControls.LightType as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(OnIDPMEffectStateChanged);
          }
        }
      }
    }

    /// <summary>
    /// Mirror of Subscribe: it walks the same mix effects, keyers and backgrounds with the same
    /// checks and removes each handler. EnableBMESub and Enable8KeyerSub are read again here, so
    /// the handlers removed match the ones attached only while both flags keep the values they had
    /// during Subscribe.
    /// </summary>
    private void Unsubscribe()
    {
      // Removes the software options handler first. The system model is detached separately by
      // CleanUpResources.
      UnsubscribeToSoftwareOptionsList();
      // Same break rule as in Subscribe: when EnableBMESub is false, the first mix effect with a
      // DID above 33554436 stops the walk.
      foreach (MixEffectBase me in SystemResources.Frame.ME)
      {
        // Disable page subscription for 8ME and 2ME
        if (!MMS_Window_Model.GetInstance().EnableBMESub && (int)(me.DID) > 33554436)
        {
          break;
        }
        // Same limit of six keyers per mix effect when Enable8KeyerSub is false.
        int i = 0;
        foreach (KeyerBase kbase in me.Keyers)
        {
          // Disable page subscription for Key1-4 of 2ME and all keys of 8ME
          if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && i > 5)
          {
            break;
          }
          // Each -= builds a new delegate. C# removes a handler whose target and method match, so
          // the delegate made in Subscribe is found and removed. Removing one that was never added
          // does nothing.
          i++;
          (kbase.DPM.ShadowPath.Path.PathControls.Bias as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (kbase.DPM.ShadowPath.Path.PathControls.Continuity as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (kbase.DPM.ShadowPath.Path.PathControls.Tension as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (kbase.DPM.ShadowPath.Path.PathControls.Hold as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (kbase.DPM.ShadowPath.Path.PathControls.Type as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onPathControlPropertyChanged);

          (kbase.DPM.GlowPath.Path.PathControls.Bias as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (kbase.DPM.GlowPath.Path.PathControls.Continuity as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (kbase.DPM.GlowPath.Path.PathControls.Tension as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (kbase.DPM.GlowPath.Path.PathControls.Hold as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (kbase.DPM.GlowPath.Path.PathControls.Type as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onPathControlPropertyChanged);

          (kbase.DPM.DropShadow.Enable as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowEnabledPropertyChanged);
          (kbase.DPM.Glow.Mode as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onGlowEnabledPropertyChanged);
          (kbase.DPM.DropShadow.Crop.State as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowCropStatePropertyChanged);

          (kbase.DPM.DropShadow.X as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowParamPropertyChanged);
          (kbase.DPM.DropShadow.Y as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowParamPropertyChanged);
          (kbase.DPM.DropShadow.Opacity as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowParamPropertyChanged);
          (kbase.DPM.DropShadow.Scale as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowParamPropertyChanged);
          (kbase.DPM.DropShadow.Softness as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowParamPropertyChanged);

          (kbase.DPM.DropShadow.Saturation as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowColorParamPropertyChanged);
          (kbase.DPM.DropShadow.Hue as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowColorParamPropertyChanged);
          (kbase.DPM.DropShadow.Brightness as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowColorParamPropertyChanged);

          (kbase.DPM.DropShadow.Crop.Left as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowCropEdgePropertyChanged);
          (kbase.DPM.DropShadow.Crop.Bottom as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowCropEdgePropertyChanged);
          (kbase.DPM.DropShadow.Crop.Right as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowCropEdgePropertyChanged);
          (kbase.DPM.DropShadow.Crop.Top as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowCropEdgePropertyChanged);

          (kbase.DPM.DropShadow.Crop.Softness.Bottom as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowCropSoftnessPropertyChanged);
          (kbase.DPM.DropShadow.Crop.Softness.Left as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowCropSoftnessPropertyChanged);
          (kbase.DPM.DropShadow.Crop.Softness.Right as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowCropSoftnessPropertyChanged);
          (kbase.DPM.DropShadow.Crop.Softness.Top as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowCropSoftnessPropertyChanged);

          (kbase.DPM.Glow.Width as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onGlowParamPropertyChanged);
          (kbase.DPM.Glow.Aspect as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onGlowParamPropertyChanged);
          (kbase.DPM.Glow.Opacity as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onGlowParamPropertyChanged);
          (kbase.DPM.Glow.Softness as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onGlowParamPropertyChanged);
          (kbase.DPM.Glow.Saturation as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onGlowColorParamPropertyChanged);
          (kbase.DPM.Glow.Hue as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onGlowColorParamPropertyChanged);
          (kbase.DPM.Glow.Brightness as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onGlowColorParamPropertyChanged);

          // The array is rebuilt so each of the same eight properties loses
          // OnIDPMEffectStateChanged.
          INotifyPropertyChanged[] arrayToAssign = new INotifyPropertyChanged[]
              {
                  kbase.DPM.Freeze.State         as INotifyPropertyChanged,
                  kbase.DPM.Kurl.Mode            as INotifyPropertyChanged,
                  kbase.DPM.Strobe.Enable        as INotifyPropertyChanged,
                  kbase.DPM.Defocus.VideoMode    as INotifyPropertyChanged,
                  kbase.DPM.SplitsMirrors.Mode   as INotifyPropertyChanged,
                  kbase.DPM.OutsideBorder.Mode   as INotifyPropertyChanged,
                  kbase.DPM.OutputRecursive.Mode as INotifyPropertyChanged,
                  kbase.DPM.CornerPin.CornerPinOn        as INotifyPropertyChanged
              };
          foreach (INotifyPropertyChanged prop in arrayToAssign)
          {
            prop.PropertyChanged -= new PropertyChangedEventHandler(OnIDPMEffectStateChanged);
          }

          // Light types are detached over the Lights collection as it is now. A delegate removed
          // from a light that never got one is a no-op.
          foreach (DPMLight light in kbase.DPM.Lighting.Lights)
          {
              (light.Light.LightControls.LightType as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(OnIDPMEffectStateChanged);
          }

        }
        // Backgrounds are detached under the same rules as in Subscribe, including the skip when
        // DPM is null.
        foreach (IBkgd bkg in me.Bkgds)
        {
          if (bkg.DPM == null)
            continue;

          (bkg.DPM.ShadowPath.Path.PathControls.Bias as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (bkg.DPM.ShadowPath.Path.PathControls.Continuity as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (bkg.DPM.ShadowPath.Path.PathControls.Tension as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (bkg.DPM.ShadowPath.Path.PathControls.Hold as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (bkg.DPM.ShadowPath.Path.PathControls.Type as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onPathControlPropertyChanged);

          (bkg.DPM.GlowPath.Path.PathControls.Bias as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (bkg.DPM.GlowPath.Path.PathControls.Continuity as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (bkg.DPM.GlowPath.Path.PathControls.Tension as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (bkg.DPM.GlowPath.Path.PathControls.Hold as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onPathControlPropertyChanged);
          (bkg.DPM.GlowPath.Path.PathControls.Type as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onPathControlPropertyChanged);

          (bkg.DPM.DropShadow.Enable as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowEnabledPropertyChanged);
          (bkg.DPM.Glow.Mode as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onGlowEnabledPropertyChanged);
          (bkg.DPM.DropShadow.Crop.State as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowCropStatePropertyChanged);

          (bkg.DPM.DropShadow.X as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowParamPropertyChanged);
          (bkg.DPM.DropShadow.Y as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowParamPropertyChanged);
          (bkg.DPM.DropShadow.Opacity as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowParamPropertyChanged);
          (bkg.DPM.DropShadow.Scale as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowParamPropertyChanged);
          (bkg.DPM.DropShadow.Softness as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowParamPropertyChanged);

          (bkg.DPM.DropShadow.Saturation as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowColorParamPropertyChanged);
          (bkg.DPM.DropShadow.Hue as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowColorParamPropertyChanged);
          (bkg.DPM.DropShadow.Brightness as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowColorParamPropertyChanged);

          (bkg.DPM.DropShadow.Crop.Left as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowCropEdgePropertyChanged);
          (bkg.DPM.DropShadow.Crop.Bottom as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowCropEdgePropertyChanged);
          (bkg.DPM.DropShadow.Crop.Right as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowCropEdgePropertyChanged);
          (bkg.DPM.DropShadow.Crop.Top as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowCropEdgePropertyChanged);

          (bkg.DPM.DropShadow.Crop.Softness.Bottom as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowCropSoftnessPropertyChanged);
          (bkg.DPM.DropShadow.Crop.Softness.Left as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowCropSoftnessPropertyChanged);
          (bkg.DPM.DropShadow.Crop.Softness.Right as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowCropSoftnessPropertyChanged);
          (bkg.DPM.DropShadow.Crop.Softness.Top as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onShadowCropSoftnessPropertyChanged);

          (bkg.DPM.Glow.Width as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onGlowParamPropertyChanged);
          (bkg.DPM.Glow.Aspect as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onGlowParamPropertyChanged);
          (bkg.DPM.Glow.Opacity as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onGlowParamPropertyChanged);
          (bkg.DPM.Glow.Softness as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onGlowParamPropertyChanged);
          (bkg.DPM.Glow.Saturation as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onGlowColorParamPropertyChanged);
          (bkg.DPM.Glow.Hue as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onGlowColorParamPropertyChanged);
          (bkg.DPM.Glow.Brightness as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(onGlowColorParamPropertyChanged);

          // The same eight effect state properties of the background.
          INotifyPropertyChanged[] arrayToAssign = new INotifyPropertyChanged[]
              {
                  bkg.DPM.Freeze.State         as INotifyPropertyChanged,
                  bkg.DPM.Kurl.Mode            as INotifyPropertyChanged,
                  bkg.DPM.Strobe.Enable        as INotifyPropertyChanged,
                  bkg.DPM.Defocus.VideoMode    as INotifyPropertyChanged,
                  bkg.DPM.SplitsMirrors.Mode   as INotifyPropertyChanged,
                  bkg.DPM.OutsideBorder.Mode   as INotifyPropertyChanged,
                  bkg.DPM.OutputRecursive.Mode as INotifyPropertyChanged,
                  bkg.DPM.CornerPin.CornerPinOn        as INotifyPropertyChanged

              };
          foreach (INotifyPropertyChanged prop in arrayToAssign)
          {
              prop.PropertyChanged -= new PropertyChangedEventHandler(OnIDPMEffectStateChanged);
          }

          foreach (DPMLight light in bkg.DPM.Lighting.Lights)
          {
              (light.Light.LightControls.LightType as INotifyPropertyChanged).PropertyChanged -= new PropertyChangedEventHandler(OnIDPMEffectStateChanged);
          }
        }

      }
    }

    /// <summary>
    /// Keeps the delegate in softwareOptionsListHandler, attaches it to ListReady, then calls the
    /// handler once with null arguments. The page therefore gets an update even when the list
    /// became ready before the page subscribed.
    /// </summary>
    private void SubscribeToSoftwareOptionsList()
    {
        softwareOptionsListHandler = new EventHandler(OnSoftwareOptionsListReady);
        SystemResources.Frame.ListCollection.SoftwareOptions.ListReady += softwareOptionsListHandler;
        OnSoftwareOptionsListReady(null, null);
    }

    /// <summary>
    /// Detaches the stored delegate from ListReady, then removes the same method from the field
    /// itself. The field held only that one method, so it ends up null.
    /// </summary>
    private void UnsubscribeToSoftwareOptionsList()
    {
        SystemResources.Frame.ListCollection.SoftwareOptions.ListReady -= softwareOptionsListHandler;

        softwareOptionsListHandler -= new EventHandler(OnSoftwareOptionsListReady);
    }
    /// <summary>
    /// The current tab index is saved for the next Subscribe and the tab's selection manager
    /// handlers are removed. Then the system model, the view model and all device property handlers
    /// are detached, and the joyable handlers last. Resubscribe undoes each step.
    /// </summary>
    public override void CleanUpResources()
    {
      // Saved in the shared iDPMCommonModel so Subscribe and Resubscribe can restore the same tab.
      iDPMCommonModel.Instance.SelectedTab = this.PouTabControl.SelectedIndex;
      // Passing null as the new tab only detaches, so no refresh messages are queued.
      TabChangedHelper(this._POUTabContentManager.currentTab, null);

      // The system model is detached before the device property handlers. Between here and
      // Resubscribe, no device change reaches this page.
      this.UnsubscribeToSystemModel();
      this.ViewModel.CleanUp();
      this.Unsubscribe();

        // Unsubscribe the KnobControl and associate with the Joyable kind of KnobControl
      if (PageHelper.IsBririlorHardware)
      {
        // JoyableControl is checked for null before use. The two ParamGroupChanged removals run in
        // either case on this hardware.
        if (this.JoyableControl != null) this.JoyableControl.Unsubscribe();
        ViewModel.ParamGroupChanged -= new iDPMBorderline_ViewModel.ParamGroupChangedHandler(OnParamGroupChanged);
        ViewModel.KnobPanel.ParamGroupChanged -= new iDPMKnobPanelModel.ParamGroupChangedHandler(OnParamGroupChanged);
      }
    }

    // for swipe and rebound
    public override void Resubscribe()
    {
      // Every step runs inside one try. An exception is logged and not rethrown, and the later
      // steps, including base.Resubscribe, are then skipped.
      try
      {
          // Reattaches the current tab's selection manager handlers and queues master key and
          // assigned list refresh messages.
          TabChangedHelper(null, this._POUTabContentManager.currentTab); 

        // The saved index is set here and again in Subscribe. If it differs from the current one,
        // the selection handler moves the tab handlers to the newly selected tab.
        this.PouTabControl.SelectedIndex = iDPMCommonModel.Instance.SelectedTab;
        // Reattaches the device property and software options handlers that Unsubscribe removed in
        // CleanUpResources.
        Subscribe();

        if (PageHelper.IsBririlorHardware)
        {
          // Reattaches the two group handlers that CleanUpResources removed.
          // JoyableControl.Initialize is not repeated.
          ViewModel.ParamGroupChanged += new iDPMBorderline_ViewModel.ParamGroupChangedHandler(OnParamGroupChanged);
          ViewModel.KnobPanel.ParamGroupChanged += new iDPMKnobPanelModel.ParamGroupChangedHandler(OnParamGroupChanged);
          if (this.JoyableControl != null) this.JoyableControl.Subscribe();
        }

        // The base class resubscription runs last, after this page's handlers are in place.
        base.Resubscribe();
      }
      catch (Exception e)
      {
        // Logged and swallowed, so a failure here leaves the page partly resubscribed without
        // notice to the caller.
        LogManager.LogException(e);
      }
    }

    #endregion

    #region Event Handlers
    #region tab interaction handler
    /// <summary>
    /// Runs on PouTabControl selection changes and once from InitializeContentManager. The manager
    /// null check covers calls made before InitializeContentManager has assigned it. A selected
    /// item that is not an iDPMTabViewModel is ignored.
    /// </summary>
    private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      Selector selector = sender as Selector;
      iDPMTabViewModel item = selector.SelectedItem as iDPMTabViewModel;
      if (item != null)
      {
        if (this._POUTabContentManager != null)
        {
          // Subscriptions move from the old tab to the new one before the new content is shown.
          TabChangedHelper(this._POUTabContentManager.currentTab, item);
          this._POUTabContentManager.ShowAsynchronous(item);
        }
      }
    }

    /// <summary>
    /// Moves the selection manager handlers from current to changedTo. Either may be null, so the
    /// method also serves for detach only (CleanUpResources) and attach only (Resubscribe).
    /// </summary>
    private void TabChangedHelper(iDPMTabViewModel current, iDPMTabViewModel changedTo)
    {
      // Remove previous tab subscription
      if (current != null)
      {
        current.selectionManager.PropertyChanged -= new PropertyChangedEventHandler(OnMasterKeyChanged);
        current.selectionManager.AssignedListEvent -= new EventHandler(OnAssignedListChanged);
      }

      // Register to new tab and refresh its master key and assigned list
      if (changedTo != null)
      {
        // The handlers are attached to the new tab's selection manager only; the old tab no longer
        // drives this page.
        changedTo.selectionManager.PropertyChanged += new PropertyChangedEventHandler(OnMasterKeyChanged);
        changedTo.selectionManager.AssignedListEvent += new EventHandler(OnAssignedListChanged);

        // Two messages are queued right away, so the page shows the new tab's master key and
        // assigned list without waiting for a change event.
        UIUpdateMessage message = _uiUpdateMessageFactory.CreateMasterKeyMessage(this, changedTo.selectionManager.MasterKey);
        UIUpdater.Instance.MessageQueue.Add(message);

        UIUpdateMessage message2 = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, changedTo.selectionManager.AssignedList);
        UIUpdater.Instance.MessageQueue.Add(message2);
      }
    }
    #endregion

    #region common handlers to every value(button or knob2) changes on app
    #region Master Key
    /// <summary>
    /// Runs on any PropertyChanged of the current selection manager, whichever property changed,
    /// and queues a master key refresh with the current MasterKey.
    /// </summary>
    private void OnMasterKeyChanged(object sender, PropertyChangedEventArgs e)
    {
      UIUpdateMessage message = _uiUpdateMessageFactory.CreateMasterKeyMessage(this, this._POUTabContentManager.currentTab.selectionManager.MasterKey);
      UIUpdater.Instance.MessageQueue.Add(message);
    }
    /// <summary>
    /// Queues an effect update for the whole assigned list each time the selection manager raises
    /// AssignedListEvent.
    /// </summary>
    private void OnAssignedListChanged(object sender, EventArgs e)
    {
      UIUpdateMessage message = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, this.SelectedItems);
      UIUpdater.Instance.MessageQueue.Add(message);
    }
    #endregion

    #region Path area
    /// <summary>
    /// Shared by the ten path controls of every subscribed keyer and background. The sender is not
    /// read, so any change queues one full path control refresh.
    /// </summary>
    private void onPathControlPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (this._POUTabContentManager.currentTab != null)
      {
        UIUpdateMessage message = _uiUpdateMessageFactory.CreatePathControlMessage(this);
        UIUpdater.Instance.MessageQueue.Add(message);
      }
    }
    #endregion

    #region Button state - Shadow
    /// <summary>
    /// Queues both the shadow enable message and an assigned list effect update, so the list
    /// display follows the change too.
    /// </summary>
    private void onShadowEnabledPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (this._POUTabContentManager.currentTab != null)
      {
        UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateShadowEnabledMessage(this);
        UIUpdater.Instance.MessageQueue.Add(message);
        UIUpdateMessage message2 = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, this.SelectedItems);
        UIUpdater.Instance.MessageQueue.Add(message2);
      }
    }
    #endregion
    /// <summary>
    /// Handles the eight effect state properties and every light type. It builds only the assigned
    /// list effect update.
    /// </summary>
    private void OnIDPMEffectStateChanged(object sender, PropertyChangedEventArgs e)
    {
      if (this._POUTabContentManager.currentTab != null)
      {
        UIUpdateMessage message = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, this.SelectedItems);
        UIUpdater.Instance.MessageQueue.Add(message);
      }
    }
    #region Button state - Glow
    /// <summary>
    /// Like the shadow enable handler, a glow mode change queues its own message plus an assigned
    /// list effect update.
    /// </summary>
    private void onGlowEnabledPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (this._POUTabContentManager.currentTab != null)
      {
        UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateGlowModeMessage(this);
        UIUpdater.Instance.MessageQueue.Add(message);
        UIUpdateMessage message2 = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, this.SelectedItems);
        UIUpdater.Instance.MessageQueue.Add(message2);
      }
    }
    #endregion

    #region Button state - Crop
    /// <summary>
    /// Crop state changes queue only the crop mode message. Unlike shadow enable and glow mode, no
    /// assigned list update follows.
    /// </summary>
    private void onShadowCropStatePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (this._POUTabContentManager.currentTab != null)
      {
        UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateCropModeMessage(this);
        UIUpdater.Instance.MessageQueue.Add(message);
      }
    }
    #endregion

    #region Knob value - Shadow
    /// <summary>
    /// Shared by shadow X, Y, opacity, scale and softness. The sender is not read, so each change
    /// queues one shadow parameter refresh.
    /// </summary>
    private void onShadowParamPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (this._POUTabContentManager.currentTab != null)
      {
        UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateShadowParamMessage(this);
        UIUpdater.Instance.MessageQueue.Add(message);
      }
    }

    // Knob value - Shadow color
    private void onShadowColorParamPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Saturation, hue and brightness of the shadow share this handler.
      if (this._POUTabContentManager.currentTab != null)
      {
        UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateShadowColorParamMessage(this);
        UIUpdater.Instance.MessageQueue.Add(message);
      } 
    }

    // Knob value - Shadow crop
    private void onShadowCropEdgePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Any of the four crop edges queues one crop edge refresh.
      if (this._POUTabContentManager.currentTab != null)
      {
        UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateCropEdgeMessage(this);
        UIUpdater.Instance.MessageQueue.Add(message);
      }
    }

    private void onShadowCropSoftnessPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Any of the four crop softness edges queues one crop softness refresh.
      if (this._POUTabContentManager.currentTab != null)
      {
        UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateCropSoftnessMessage(this);
        UIUpdater.Instance.MessageQueue.Add(message);
      }
    }
    #endregion

    #region Knob value - Glow
    private void onGlowParamPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Shared by glow width, aspect, opacity and softness.
      if (this._POUTabContentManager.currentTab != null)
      {
        UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateGlowParamMessage(this);
        UIUpdater.Instance.MessageQueue.Add(message);
      }
    }

    private void onGlowColorParamPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Shared by glow saturation, hue and brightness.
      if (this._POUTabContentManager.currentTab != null)
      {
        UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateGlowColorParamMessage(this);
        UIUpdater.Instance.MessageQueue.Add(message);
      }
    }
    #endregion

    #endregion

    #region Software OptionsList
    /// <summary>
    /// Called with null arguments from SubscribeToSoftwareOptionsList and by the ListReady event;
    /// it reads neither argument. Unlike the device property handlers, it has no currentTab check.
    /// </summary>
    protected void OnSoftwareOptionsListReady(object sender, EventArgs e)
    {
        UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateSoftwareOptionsListMessage(this);
        UIUpdater.Instance.MessageQueue.Add(message);
    }

    #endregion
    #endregion

    #region Native Event Handler
    /// <summary>
    /// Calls ClearAll on each assigned item in turn. An empty assigned list changes nothing.
    /// </summary>
    private void OnExecuteClearAllCmd(object sender, ExecutedRoutedEventArgs e)
    {
      foreach (iDPMMECommonModel item in SelectedItems)
      {
          item.ClearAll();
      }
    }

    /// <summary>
    /// Calls ClearXForm on each assigned item in turn.
    /// </summary>
    private void OnExecuteClearXFormsCmd(object sender, ExecutedRoutedEventArgs e)
    {
        foreach (iDPMMECommonModel item in SelectedItems)
        {
            item.ClearXForm();
        }
    }

    /// <summary>
    /// Queues the adjust path message. This handler takes RoutedEventArgs rather than
    /// ExecutedRoutedEventArgs.
    /// </summary>
    private void OnExecuteAdjustPath(object sender, RoutedEventArgs e)
    {
      UIUpdateMessage message = _uiUpdateMessageFactory.CreateAdjustPathMessage(this);
      UIUpdater.Instance.MessageQueue.Add(message);
    }

    /// <summary>
    /// Turns a path control button into one path control write. The command parameter must be an
    /// iDPMPathControlModel whose Type is a key of PathControlPIDDic, which supplies the PID.
    /// </summary>
    private void OnExecutePathControlSelect(object sender, ExecutedRoutedEventArgs e)
    {
      object value = null;

      iDPMPathControlModel model = e.Parameter as iDPMPathControlModel;
      E_PID pid = ViewModel.iDPMHelper.PathControlPIDDic[model.Type];
      // PathHold sends the inverse of the button's current check state, so a checked button sends
      // false. SLinear, Linear and Curve send the path type found in PathTypeDic. Any other Type
      // leaves value null, and it is still passed on.
      switch (model.Type)
      {

        case iDPMFrFeature.PathHold:
          value = !model.IsChecked;
          break;
        case iDPMFrFeature.SLinear:
        case iDPMFrFeature.Linear:
        case iDPMFrFeature.Curve:
          value = ViewModel.iDPMHelper.PathTypeDic[model.Type];
          break;

      }

      // Button presses pass no data type, so each item receives the value itself.
      SetPathControl(pid, value, null);
    }

    /// <summary>
    /// Switches the master parameter group from the command parameter, then reapplies the knob
    /// group. The kPOU_Basic passed here becomes kPOU_Crop or kPOU_CropSoft in the override when
    /// the new group is a crop group. Here joyable depends only on IsPanelEnabled, not also on the
    /// knob panel as in the constructor.
    /// </summary>
    private void OnExecuteParameterGroupCmd(object sender, ExecutedRoutedEventArgs e)
    {
        iDPMParameterBaseModel model = e.Parameter as iDPMParameterBaseModel;
        ViewModel.MasterParam = model.Type;
        OnParamGroupChanged(this.ViewModel.IsPanelEnabled, CJoyableKnobModel.kPOU_Basic);
    }

    /// <summary>
    /// Applies the button model's value to each assigned item through the model's own SetValue.
    /// </summary>
    private void OnExecuteFrButtonSelectCmd(object sender, ExecutedRoutedEventArgs e)
    {
      iDPMBaseModel model = e.Parameter as iDPMBaseModel;
      foreach (iDPMMECommonModel item in SelectedItems)
      {
        model.SetValue(item);
      }
    }
    #endregion

    #region Control When user change parameter of PathControl
    /// <summary>
    /// Passes pid, value and dataType to each assigned item together with ViewModel.iDPMHelper.
    /// Path buttons and writes made in the Curve group both end here.
    /// </summary>
    private void SetPathControl(E_PID pid, object value, Type dataType)
    {
      foreach (iDPMMECommonModel item in SelectedItems)
      {
        item.SetPathControl(ViewModel.iDPMHelper, pid, value, dataType);
      }
    }
    #endregion

    #region Native UI controls
    /// <summary>
    /// Opens the keypad for a knob clicked with the mouse. The knob always becomes the master knob,
    /// but the keypad shows only when the knob has a value and KeypadShowIsEnable is set.
    /// </summary>
    protected void OnExecuteKnobValueEnter(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      _currentKeypadKnob = sender as MMS_Knob_Control;
      FrameworkElement element = (FrameworkElement)sender;
      MMS_Knob_Control knob = sender as MMS_Knob_Control;
      DeviceProperty prop = knob.KnobProperty as DeviceProperty;
      PageModel.MasterKnobControl = knob;
      if (knob.KnobValue != null && knob.KeypadShowIsEnable)
      {
        // The keypad gets the knob's value, title, limits and its DeviceProperty in Tag.
        // OnKeypadEnter and OnKeypadTrim read that property back to know which PID to set.
        this._keypad.Input = knob.KnobValue;
        this._keypad.HeaderMsg = knob.Title.ToString();
        this._keypad.Tag = prop;
        this._keypad.KnobMax = knob.KnobValueMax;
        this._keypad.KnobMin = knob.KnobValueMin;
        // While the dialog is open, knob value changes are copied into the keypad text. ShowDialog
        // returns only when the keypad closes, and the handler is removed right after.
        _currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
        this._keypad.ShowDialog();
        _currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
      }
    }

    /// <summary>
    /// Chooses how a knob value reaches the device. With KeypadShowIsEnable set, the value goes to
    /// OnParamValueSet for the knob's PID, as CPL_DIRECT for a hardware knob and CPL_SET otherwise.
    /// Without it, the value goes to the crop-all setters, which act only in the CropEdge and
    /// CropSoftness groups.
    /// </summary>
    private void OnValueSet(object sender, object Value)
    {
      MMS_Knob_Control knobControl = (MMS_Knob_Control)sender;
      if (knobControl.KnobProperty != null)
      {
        IProperty prop = knobControl.KnobProperty;
        if (knobControl.KeypadShowIsEnable)
        {
          E_Cpl2SetType type = E_Cpl2SetType.CPL_SET;
          if (knobControl.IsKnobHardware)
          {
            type = E_Cpl2SetType.CPL_DIRECT;
          }
          OnParamValueSet(prop.PID, Value, type, null);
        }
        else
        {
          SetCropAllValue(Value, knobControl.IsKnobHardware, knobControl.IsValueIncrease);
        }

      }
    }

    /// <summary>
    /// Entry for knob value changes. It sets the value when the knob has a property, then makes
    /// this knob the master knob if it is not already.
    /// </summary>
    protected void OnKnobValueSet(object sender, object Value)
    {
      MMS_Knob_Control knobControl = (MMS_Knob_Control)sender;
      if (knobControl.KnobProperty != null)
      {
        OnValueSet(sender, Value);
      }

      if (PageModel.MasterKnobControl != knobControl)
        PageModel.MasterKnobControl = knobControl;
    }

    /// <summary>
    /// Entry for joy control values. In the CropEdge group, a knob with the keypad disabled moves
    /// all four edges. Otherwise the crop top PID moves the vertical pair, the crop left PID moves
    /// the horizontal pair, and any other PID does nothing. In the CropSoftness group joy input is
    /// ignored, and every other group goes through OnValueSet.
    /// </summary>
    protected void OnJoyValueSet(object sender, object Value)
    {
      MMS_Knob_Control knobControl = (MMS_Knob_Control)sender;
      if (knobControl.KnobProperty != null)
      {
        if (ViewModel.MasterParam == ParamType.CropEdge)
        {
          if (!knobControl.KeypadShowIsEnable)
            SetAllCropEdge(Value, knobControl.IsKnobHardware, knobControl.IsValueIncrease);
          else
          {
            if (knobControl.KnobProperty.PID == E_PID.PID_DPM_CROP_TOP)
            {
              SetVerticalCropEdge(Value, knobControl.IsKnobHardware, knobControl.IsValueIncrease);
          }
            else if (knobControl.KnobProperty.PID == E_PID.PID_DPM_CROP_LEFT)
            {
              SetHorizontalCropEdge(Value, knobControl.IsKnobHardware, knobControl.IsValueIncrease);
            }
          }
        }
        else if (ViewModel.MasterParam == ParamType.CropSoftness)
        { }
        else this.OnValueSet(sender, Value);
      }
    }

    /// <summary>
    /// Picks the knob group handed to the base class. Whatever pouType arrives, CropEdge forces
    /// kPOU_Crop and CropSoftness forces kPOU_CropSoft, so callers can always pass kPOU_Basic.
    /// </summary>
    protected override void  OnParamGroupChanged(bool joyable, int pouType)
    {
      
      if (ViewModel.MasterParam == ParamType.CropEdge)
          pouType = CJoyableKnobModel.kPOU_Crop;
      else if (ViewModel.MasterParam == ParamType.CropSoftness)
          pouType = CJoyableKnobModel.kPOU_CropSoft;

      base.OnParamGroupChanged(joyable, pouType);
    }

    /// <summary>
    /// Handles the keypad's Trim event. If the keypad has paused its text updates, knob value
    /// copying is reattached, after OnStopUpdateTextInput detached it. A value that
    /// MMSMasterHelper.IsDot accepts is not sent; any other value is set with the set type stored
    /// on the DeviceProperty.
    /// </summary>
    protected void OnKeypadTrim(object sender, object Value)
    {
      // _keypad is reassigned from the sender, so the field names the keypad that raised the
      // event.
      _keypad = (SWR_Num_Input)sender;
      DeviceProperty prop = _keypad.Tag as DeviceProperty;
      if (_keypad.IsUpdateStopAwhile)
      {
        _currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
      }

      if (!MMSMasterHelper.IsDot(Value))
      {
        OnParamValueSet(prop.PID, Value, prop.SetType, null);
      }
    }

    /// <summary>
    /// Commits the keypad value with CPL_SET. When IsDot accepts the value, the keypad's DataType
    /// is passed, which makes OnParamValueSet set the default for that type instead of the value,
    /// outside the Curve group. The keypad is then collapsed and the master knob cleared.
    /// </summary>
    private void OnKeypadEnter(object sender, object Value)
    {
      _keypad = (SWR_Num_Input)sender;
      DeviceProperty prop = _keypad.Tag as DeviceProperty;
  
      if (MMSMasterHelper.IsDot(Value))
      {
        OnParamValueSet(prop.PID, Value, E_Cpl2SetType.CPL_SET, this._keypad.DataType);
      }
      else
      {
        OnParamValueSet(prop.PID, Value, E_Cpl2SetType.CPL_SET, null);
      }

      
      _keypad.Visibility = System.Windows.Visibility.Collapsed;
      PageModel.MasterKnobControl = null;
    }

    /// <summary>
    /// Cancelling sets nothing; it only clears the master knob.
    /// </summary>
    private void OnKeypadCancel(object sender)
    {
      PageModel.MasterKnobControl = null;
    }

    /// <summary>
    /// Stops copying knob values into the keypad text. OnKeypadTrim reattaches the same handler
    /// when IsUpdateStopAwhile is set.
    /// </summary>
    protected void OnStopUpdateTextInput(object sender, object Value)
    {
      _currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
    }

    /// <summary>
    /// Writes the knob's new value into the keypad as text.
    /// </summary>
    protected void OnKeypadTextInputUpdated(object sender, object Value)
    {
      _keypad.UpdateTextInput(Value.ToString());
    }
    #endregion

    /// <summary>
    /// Single write path for knob and keypad values. In the Curve group the write goes to the path
    /// controls of the assigned items. Otherwise each assigned item's DID gets the value through
    /// CPLHelper.SetProperty when dataType is null. With a dataType it gets that type's default
    /// through SetDefaultProperty, and value and type are not used.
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
          if (dataType == null)
            CPLHelper.SetProperty(pid, item.DID, value, type);
          else
          {
            CPLHelper.SetDefaultProperty(dataType, pid, item.DID);
          }
        }
      }
    }
    /// <summary>
    /// Dispatches to the crop softness or crop edge setter by MasterParam. In any other group
    /// nothing happens.
    /// </summary>
    private void SetCropAllValue(object value, bool isKnobHardware, bool isIncreased)
    {
      if (ViewModel.MasterParam == ParamType.CropSoftness)
      {
        SetAllCropSoft(value, isKnobHardware, isIncreased);
        
      }
      else if (ViewModel.MasterParam == ParamType.CropEdge)
      {
        SetAllCropEdge(value, isKnobHardware, isIncreased);
      }
    }
    /// <summary>
    /// Sets a crop edge value on knob slots 0, 1, 3 and 4 of the knob panel, skipping slot 2. A
    /// hardware knob passes its own Float; a software control sends a unit step, +1 when increasing
    /// and -1 otherwise. Slots 3 and 4 get the negated value: a hardware value of 0.5 gives 0.5,
    /// 0.5, -0.5, -0.5, and a software decrease gives -1, -1, 1, 1.
    /// </summary>
    private void SetAllCropEdge(object value, bool isKnobHardware, bool isIncreased)
    {
      iDPMCropEdgeParamModel cropModel = ViewModel.ShadowPanel.Params[(int)ParamType.CropEdge] as iDPMCropEdgeParamModel;
      // The value must be a Float. A failed cast throws before any knob changes.
      Float v = (Float)value;
      if (!isKnobHardware)
      {
        v = isIncreased ? (Float)1 : (Float)(-1);
      }
      List<iDPMKnobBaseModel> knobs = ViewModel.KnobPanel.Knobs;
      // Indexes slots 0 to 4, so the panel must hold at least five knobs.
      for (int i = 0; i < 5; i++)
      {

        if (i != 2)
        {
          float edgeValue = (float)v;
          if (i > 2)
            edgeValue = (float)v * -1;
          // Each knob's set type is switched to CPL_DIRECT before its Property is assigned.
          knobs[i].Prop.SetType = E_Cpl2SetType.CPL_DIRECT;
          knobs[i].Prop.Property = (Float)edgeValue;
        }

      }
    }
    /// <summary>
    /// Crop softness counterpart of SetAllCropEdge. A Percent goes unchanged, with no sign flip, to
    /// slots 0, 1, 3 and 4. A software control sends Percent +1.0 or -1.0.
    /// </summary>
    private void SetAllCropSoft(object value, bool isKnobHardware, bool isIncreased)
    {
      iDPMCropSoftnessParamModel cropSoftModel = ViewModel.ShadowPanel.Params[(int)ParamType.CropSoftness] as iDPMCropSoftnessParamModel;
      Percent v = (Percent)value;
      if (!isKnobHardware)
      {
          v = isIncreased ? new Percent(+1.0f) : new Percent(-1.0f);
      }
      List<iDPMKnobBaseModel> knobs = ViewModel.KnobPanel.Knobs;
      for (int i = 0; i < 5; i++)
      {
        if (i != 2)
        {
          knobs[i].Prop.SetType = E_Cpl2SetType.CPL_DIRECT;
          knobs[i].Prop.Property = v;
        }
      }
    }

    /// <summary>
    /// Vertical pair: the same Float goes to slots 0 and 4 with no sign change, unlike
    /// SetAllCropEdge, where slot 4 gets the negated value. A software control sends +1 or -1.
    /// </summary>
    private void SetVerticalCropEdge(object value, bool isKnobHardware, bool isIncreased)
    {
      iDPMCropEdgeParamModel cropModel = ViewModel.ShadowPanel.Params[(int)ParamType.CropEdge] as iDPMCropEdgeParamModel;
      Float v = (Float)value;
      if (!isKnobHardware)
      {
        v = isIncreased ? (Float)1 : (Float)(-1);
      }
      List<iDPMKnobBaseModel> knobs = ViewModel.KnobPanel.Knobs;
      float edgeValue = (float)v;
      
        knobs[0].Prop.SetType = E_Cpl2SetType.CPL_DIRECT;
        knobs[0].Prop.Property = (Float)edgeValue;
   
        knobs[4].Prop.SetType = E_Cpl2SetType.CPL_DIRECT;
        knobs[4].Prop.Property = (Float)edgeValue;
   
    }

    /// <summary>
    /// Horizontal pair: the same Float goes to slots 1 and 3, without the sign flip that
    /// SetAllCropEdge applies to slot 3. A software control sends +1 or -1.
    /// </summary>
    private void SetHorizontalCropEdge(object value, bool isKnobHardware, bool isIncreased)
    {
      iDPMCropEdgeParamModel cropModel = ViewModel.ShadowPanel.Params[(int)ParamType.CropEdge] as iDPMCropEdgeParamModel;
      Float v = (Float)value;
      if (!isKnobHardware)
      {
          v = isIncreased ? (Float)1 : (Float)(-1);
      }
      List<iDPMKnobBaseModel> knobs = ViewModel.KnobPanel.Knobs;
      float edgeValue = (float)v;

      knobs[1].Prop.SetType = E_Cpl2SetType.CPL_DIRECT;
      knobs[1].Prop.Property = (Float)edgeValue;

      knobs[3].Prop.SetType = E_Cpl2SetType.CPL_DIRECT;
      knobs[3].Prop.Property = (Float)edgeValue;

    }

    /// <summary>
    /// Selects the sub delegation's keyer in the current tab. CPLHelper.GetKeyerID splits the DID
    /// into me and keyer, which then index MEBusList and its Items. Any exception, including an
    /// index out of range, is logged and not rethrown.
    /// </summary>
    public override void SelectSubDelegation(SubDelegation subdelegation)
    {
      try
      {
        int me;
        int keyer;
        CPLHelper.GetKeyerID(subdelegation.DID, out me, out keyer,true);
        if (this._POUTabContentManager.currentTab != null)
        {
          this._POUTabContentManager.currentTab.AssignItem(this._POUTabContentManager.currentTab.MEBusList[me].Items[keyer]);
        }
      }
      catch (Exception ex)
      {
        LogManager.LogException(ex);
      }
    }

    /// <summary>
    /// The setter accepts only an iDPMBorderline_ViewModel. The cast throws InvalidCastException
    /// for any other page model type, and null passes through.
    /// </summary>
    public override PageModelBase PageModel { 
       
        get{
            return this._viewModel;
        } 
        protected set{
            this._viewModel = (iDPMBorderline_ViewModel)value;
        }
    }
    /// <summary>
    /// Typed view of the same field that PageModel returns.
    /// </summary>
    public iDPMBorderline_ViewModel ViewModel
    {
      get
      {
        return this._viewModel;
      }
    }

  }
}
