/*
 * Runs an engineering setup page where match and set definitions are viewed and edited. On first
 * load, and again on Resubscribe, a short worker thread queues work onto the UI Dispatcher that
 * attaches handlers to device properties and lists under SystemResources.Frame, including the
 * Enchilada-only sources when the view model reports IsEnchilada. The device handlers do not
 * change controls directly; they build messages with the page's factory and add them to
 * UIUpdater's queue. Clicks, check boxes, buttons, knobs and the shared numeric keypad write
 * through the view model's MasterMatchSetDefModel, which the group clicks select, or write
 * straight to device entries. CleanUpResources removes the same handlers and resets cached state,
 * and Resubscribe is meant to follow it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Devices;
using Devices.CplParameters;
using UIShared.UIUpdate;
using LogNut;
using CplClient;
using System.Threading;
using System.Windows.Threading;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages.EngSetup.EngMatchSetDefSetup
{
    public partial class Eng_MatchSetDefSetup : PageBase
    {
        /// <summary>
        /// One keypad instance is reused for every knob on the page; its Tag, range and handlers
        /// are rewritten on each open.
        /// </summary>
        private SWR_Num_Input _keypad = new SWR_Num_Input();
        /// <summary>
        /// The knob whose KnobValueChanged feeds the keypad text, kept so the echo can be detached
        /// and re-attached.
        /// </summary>
        private MMS_Master.CustomControls.MMS_Knob_Control _currentKeypadKnob;
        /// <summary>
        /// Builds the UIUpdateMessage objects that every device-event handler here posts to
        /// UIUpdater, and each Create call is passed this page as its argument.
        /// </summary>
        private EngMatchSetDefSetupUpdateUIMessageFactory _uiUpdateMessageFactory = new EngMatchSetDefSetupUpdateUIMessageFactory();

        /// <summary>
        /// Holds the exact delegate added to MatchSetDefScalars.ListReady so the unsubscribe side
        /// removes that same instance; a new delegate is built on every subscribe.
        /// </summary>
        private EventHandler matchSetDefScalarsHandler;
        /// <summary>
        /// Does the same job as the scalars delegate field, but for the ModularBoardStatus list's
        /// ListReady event.
        /// </summary>
        private EventHandler modularBoardStatusListHandler;

        /// <summary>
        /// Backing field shared by PageModel and ViewModel. It is set from the singleton in the
        /// constructor and can be replaced only through the PageModel setter.
        /// </summary>
        private MatchSetDef_ViewModel _viewModel;

        #region Constructor
        /// <summary>
        /// Takes no arguments and subscribes to nothing. All device wiring waits for OnLoaded, so
        /// building the page has no side effects on the device model.
        /// </summary>
        public Eng_MatchSetDefSetup()
        {

            try
            {
                // The view model is a shared singleton, assigned before InitializeComponent so
                // that handlers raised while the XAML loads find it.
                _viewModel = MatchSetDef_ViewModel.Instance;

                InitializeComponent();


            }
            catch (Exception ex)
            {
                // A failure inside InitializeComponent is only logged, so the page object still
                // exists, but named controls assigned after the failure point stay unset. Handlers
                // that later touch those controls throw into their own catch blocks.
                LogManager.LogException(ex);
            }

        }
        #endregion

        #region Overrides
        /// <summary>
        /// Runs on the UI thread when the page loads and returns almost at once. Its only work is
        /// to start a thread that queues the subscription action back onto this page's Dispatcher.
        /// </summary>
        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
				// The thread is neither kept nor joined. It ends as soon as BeginInvoke has queued
				// the action, because BeginInvoke does not wait for the action to run.
				new Thread(() =>
				{
				    try
					{
						// The lock on the page covers only the BeginInvoke call; the queued action
						// runs later on the UI thread outside it. OnLoaded and Resubscribe lock
						// the same object, so their queuing steps do not overlap.
						lock (this)
						{
							// BeginInvoke queues the subscriptions onto the page's Dispatcher, so
							// they run on the UI thread, not this worker thread. Background
							// priority puts them after pending layout and render work, so the page
							// can appear before the handlers are attached.
							Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
							{
								SubscribeToSystemModel();
								SubscribeToMatchDefsEngProperties();
								SubscribeToSetDefsEngProperties();
								SubscribeToSystemSwitcherProperties();
								SubscribeToSystemConfigProperties();
								// Enchilada frames also get the scalars list, aux mapping per
								// suite, modular board status and output mapping.
								// SubscribeToSystemConfigProperties makes its own IsEnchilada
								// check for FrameVideoMode.
								if (ViewModel.IsEnchilada)
								{
									SubscribeToMatchSetDefScalars();
									SubscribeToAuxMappingPerSuiteListProperties();
									SubscribeToModularBoardStatusList();
									SubscribeToOutputMappingListProperties();
								}
								// Detaching here makes the first load subscribe only once. Later
								// re-attachment goes through Resubscribe, which does not touch
								// Loaded.
								this.Loaded -= OnLoaded;
							}));
						}
					}
					catch (Exception ex)
					{
						// This catch covers only the worker thread's own work. An exception inside
						// the dispatched action is raised later on the UI thread, not here.
						LogManager.LogException(ex);
					}
				}).Start();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Detaches every handler that OnLoaded or Resubscribe attaches, then resets the page's
        /// cached match, set, mapping and config state. It runs synchronously on the caller's
        /// thread, with no worker thread and no Dispatcher hop.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                // Each call here mirrors a subscribe call in OnLoaded. A source added there must
                // also be removed here, otherwise its events keep posting messages for this page
                // after cleanup.
                UnsubscribeToSystemModel();
                UnsubscribeToMatchDefsEngProperties();
                UnsubscribeToSetDefsEngProperties();
                UnsubscribeToSystemSwitcherProperties();
                UnsubscribeToSystemConfigProperties();
                // The Enchilada branch must match the one taken in OnLoaded/Resubscribe. The same
                // IsEnchilada value is assumed at both points; otherwise handlers are removed that
                // were never added, or left attached.
                if (ViewModel.IsEnchilada)
                {
                    UnSubscribeToMatchSetDefScalars();                   
                    UnSubscribeToAuxMappingPerSuiteListProperties();
                    UnSubscribeToModularBoardStatusList();
                    UnSubscribeToOutputMappingListProperties();
                }
                // State is reset only after every handler is detached, so no queued device event
                // refills it during the reset.
                ResetPageState();
                ResetMatchDefsStates();
                ResetSetDefsStates();
                ResetMatchDefsEngStates();
                ResetSetDefsEngStates();
                ResetOutputMappingState();
                ResetAuxBusMappingPerSuiteState();
                ResetSystemConfigState();
                ResetSystemSwitcherState();
                // The base cleanup runs last, after this page's own handlers and state have been
                // cleared.
                base.CleanUpResources();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Re-attaches the same handlers as OnLoaded without touching Loaded; it is meant to follow
        /// CleanUpResources, otherwise handlers are attached twice.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
				// Uses the same worker-thread and Background-priority dispatch as OnLoaded, so the
				// handlers are attached on the UI thread after pending layout and render work.
				new Thread(() =>
				{
					try
					{
						lock (this)
						{
							Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
							{
								SubscribeToSystemModel();

								SubscribeToMatchDefsEngProperties();
								SubscribeToSetDefsEngProperties();

								SubscribeToSystemSwitcherProperties();
								SubscribeToSystemConfigProperties();
								if (ViewModel.IsEnchilada)
								{
									SubscribeToMatchSetDefScalars();
									SubscribeToAuxMappingPerSuiteListProperties();
									SubscribeToModularBoardStatusList();
									SubscribeToOutputMappingListProperties();
								}
							}));
						}
					}
					catch (Exception ex)
					{
						LogManager.LogException(ex);
					}
				}).Start();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion

        #region Subscribe & Unsubscribe
        /// <summary>
        /// ListReady is attached before Subscribe is called on the list, so a ready event raised
        /// from within Subscribe already reaches OnMatchSetDefScalarsReady.
        /// </summary>
        private void SubscribeToMatchSetDefScalars()
        {
            // The delegate is kept in a field so UnSubscribeToMatchSetDefScalars can remove the
            // same instance from ListReady.
            matchSetDefScalarsHandler = new EventHandler(OnMatchSetDefScalarsReady);
            SystemResources.Frame.MatchSetDefScalars.ListReady += matchSetDefScalarsHandler;
            SystemResources.Frame.MatchSetDefScalars.Subscribe();
        }
        private void UnSubscribeToMatchSetDefScalars()
        {
            SystemResources.Frame.MatchSetDefScalars.ListReady -= matchSetDefScalarsHandler;
            // The stored delegate holds only this one method, so removing it leaves the field
            // null. SubscribeToMatchSetDefScalars builds a fresh delegate next time.
            matchSetDefScalarsHandler -= OnMatchSetDefScalarsReady;
            // Unsubscribe on the list comes after the handler is removed, the reverse of the
            // subscribe order.
            SystemResources.Frame.MatchSetDefScalars.Unsubscribe();
        }
        /// <summary>
        /// Four video-format properties of the system switcher share one handler, which posts the
        /// same switcher update whichever of them changed. Each 'as' cast gives null for an object
        /// that is not a DeviceProperty, and the += on it then throws NullReferenceException, so
        /// the later subscriptions in that action are not made.
        /// </summary>
        private void SubscribeToSystemSwitcherProperties()
        {
            DeviceProperty devProperty = SystemResources.Frame.SystemSwitcher.VideoImageResolution as DeviceProperty;
            devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSystemSwitcherPropertyChanged);

            devProperty = SystemResources.Frame.SystemSwitcher.VideoFrameRate as DeviceProperty;
            devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSystemSwitcherPropertyChanged);

            devProperty = SystemResources.Frame.SystemSwitcher.VideoInterlace as DeviceProperty;
            devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSystemSwitcherPropertyChanged);

            devProperty = SystemResources.Frame.SystemSwitcher.HDPixelRate as DeviceProperty;
            devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSystemSwitcherPropertyChanged);            
        }
        /// <summary>
        /// Must name the same four properties and the same handler method as
        /// SubscribeToSystemSwitcherProperties for every handler added there to be removed.
        /// </summary>
        private void UnsubscribeToSystemSwitcherProperties()
        {
            DeviceProperty devProperty = SystemResources.Frame.SystemSwitcher.VideoImageResolution as DeviceProperty;
            // Removing a freshly built delegate works because delegate equality compares target
            // and method, not instance. The handler added in SubscribeToSystemSwitcherProperties
            // is found and removed.
            devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSystemSwitcherPropertyChanged);

            devProperty = SystemResources.Frame.SystemSwitcher.VideoFrameRate as DeviceProperty;
            devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSystemSwitcherPropertyChanged);

            devProperty = SystemResources.Frame.SystemSwitcher.VideoInterlace as DeviceProperty;
            devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSystemSwitcherPropertyChanged);

            devProperty = SystemResources.Frame.SystemSwitcher.HDPixelRate as DeviceProperty;
            devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSystemSwitcherPropertyChanged);            
        }
        /// <summary>
        /// VideoAspect is watched on every frame type. On Enchilada, both properties feed the same
        /// system-config update.
        /// </summary>
        private void SubscribeToSystemConfigProperties()
        {
            DeviceProperty devProperty = SystemResources.Frame.SystemConfig.VideoAspect as DeviceProperty;
            devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSystemConfigPropertyChanged);
            // FrameVideoMode is watched only on Enchilada; the unsubscribe makes the same check.
            if (ViewModel.IsEnchilada)
            {
                devProperty = SystemResources.Frame.SystemConfig.FrameVideoMode as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSystemConfigPropertyChanged);
            }
        }
        /// <summary>
        /// Reads IsEnchilada again. It has to return the same value it returned at subscribe time,
        /// or the FrameVideoMode handler is not removed.
        /// </summary>
        private void UnsubscribeToSystemConfigProperties()
        {
            DeviceProperty devProperty = SystemResources.Frame.SystemConfig.VideoAspect as DeviceProperty;
            devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSystemConfigPropertyChanged);
            if (ViewModel.IsEnchilada)
            {
                devProperty = SystemResources.Frame.SystemConfig.FrameVideoMode as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSystemConfigPropertyChanged);
            }
        }
        /// <summary>
        /// Walks MatchDefsEng as it stands when the action runs. Entries added to the collection
        /// later get no handlers, and the unsubscribe walks the collection again, so it has to hold
        /// the same entries at that point.
        /// </summary>
        private void SubscribeToMatchDefsEngProperties()
        {
            // Each MatchDef contributes thirteen properties, all routed to one handler, so a
            // change to any field triggers the same refresh.
            foreach (MatchDef matchDef in SystemResources.Frame.MatchDefsEng)
            {
                DeviceProperty devProperty = matchDef.CropTop as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.CropBottom as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.CropLeft as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.CropRight as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.AutoEnable as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.Hue as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.Saturation as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.Brightness as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.Source as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.ScalerLineRate as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.CropEnable as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.Enable as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.InputFormat as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);
                
            }
        }
        /// <summary>
        /// Mirrors SubscribeToMatchDefsEngProperties, removing the same thirteen property handlers
        /// from each MatchDef in MatchDefsEng.
        /// </summary>
        private void UnsubscribeToMatchDefsEngProperties()
        {
            foreach (MatchDef matchDef in SystemResources.Frame.MatchDefsEng)
            {
                DeviceProperty devProperty = matchDef.CropTop as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.CropBottom as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.CropLeft as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.CropRight as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.AutoEnable as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.Hue as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.Saturation as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.Brightness as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.Source as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.ScalerLineRate as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.CropEnable as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.Enable as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.InputFormat as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);
                
            }
        }
        /// <summary>
        /// Uses the same thirteen properties and the same handler as the Eng version, but walks
        /// SystemResources.Frame.MatchDefs instead of MatchDefsEng. OnMatchDefsPropertyChanged
        /// still posts the MatchDefEng update for these.
        /// </summary>
        private void SubscribeToMatchDefsEMEMProperties()
        {
            foreach (MatchDef matchDef in SystemResources.Frame.MatchDefs)
            {
                DeviceProperty devProperty = matchDef.CropTop as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.CropBottom as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.CropLeft as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.CropRight as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.AutoEnable as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.Hue as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.Saturation as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.Brightness as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.Source as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.ScalerLineRate as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.CropEnable as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.Enable as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.InputFormat as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

            }
        }
        /// <summary>
        /// Mirrors SubscribeToMatchDefsEMEMProperties over MatchDefs, removing all thirteen
        /// handlers from each entry.
        /// </summary>
        private void UnsubscribeToMatchDefsEMEMProperties()
        {
            foreach (MatchDef matchDef in SystemResources.Frame.MatchDefs)
            {
                DeviceProperty devProperty = matchDef.CropTop as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.CropBottom as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.CropLeft as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.CropRight as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.AutoEnable as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.Hue as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.Saturation as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.Brightness as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.Source as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.ScalerLineRate as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.CropEnable as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.Enable as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);

                devProperty = matchDef.InputFormat as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnMatchDefsPropertyChanged);
            }
        }
        private void SubscribeToSetDefsEngProperties()
        {
            // Set defs are watched on fifteen properties, adding Override, Format and the two
            // timing offsets to the match def set.
            foreach (SetDefEng setDefEng in SystemResources.Frame.SetDefsEng)
            {
                DeviceProperty devProperty = setDefEng.CropTop as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.CropBottom as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.CropLeft as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.CropRight as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.Hue as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.Saturation as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.Brightness as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.Source as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.ScalerLineRate as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.CropEnable as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.Override as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.Enable as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.Format as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.HorizontalOffset as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.VerticalOffset as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

            }
        }
        /// <summary>
        /// Mirrors SubscribeToSetDefsEngProperties. Its fifteen properties must stay in step with
        /// that list, or some handlers remain attached after cleanup.
        /// </summary>
        private void UnsubscribeToSetDefsEngProperties()
        {
            foreach (SetDefEng setDefEng in SystemResources.Frame.SetDefsEng)
            {
                DeviceProperty devProperty = setDefEng.CropTop as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.CropBottom as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.CropLeft as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.CropRight as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.Hue as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.Saturation as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.Brightness as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.Source as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.ScalerLineRate as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.CropEnable as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.Override as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.Enable as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.Format as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.HorizontalOffset as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.VerticalOffset as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);
            }
        }
        /// <summary>
        /// Walks SetDefs rather than SetDefsEng and attaches fourteen properties, which are the Eng
        /// list without Override. The foreach casts each element to SetDefEng, so an element of
        /// another type throws InvalidCastException.
        /// </summary>
        private void SubscribeToSetDefsEMEMProperties()
        {
            foreach (SetDefEng setDefEng in SystemResources.Frame.SetDefs)
            {
                DeviceProperty devProperty = setDefEng.CropTop as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.CropBottom as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.CropLeft as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.CropRight as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.Hue as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.Saturation as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.Brightness as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.Source as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.ScalerLineRate as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.CropEnable as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.Enable as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.Format as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.HorizontalOffset as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.VerticalOffset as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnSetDefsPropertyChanged);
            }
        }
        /// <summary>
        /// Mirrors SubscribeToSetDefsEMEMProperties over SetDefs, also leaving out Override.
        /// </summary>
        private void UnsubscribeToSetDefsEMEMProperties()
        {
            foreach (SetDefEng setDefEng in SystemResources.Frame.SetDefs)
            {
                DeviceProperty devProperty = setDefEng.CropTop as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.CropBottom as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.CropLeft as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.CropRight as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.Hue as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.Saturation as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.Brightness as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.Source as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.ScalerLineRate as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.CropEnable as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.Enable as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.Format as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.HorizontalOffset as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);

                devProperty = setDefEng.VerticalOffset as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnSetDefsPropertyChanged);
            }
        }
        private void SubscribeToOutputMappingListProperties()
        {
            // Four properties per output mapping entry share OnUpdateOutputMapping, which works
            // out the entry from the property's DID.
            for (int i = 0; i < SystemResources.Frame.OutputMapping.Count; i++)
            {
                DeviceProperty devProperty = SystemResources.Frame.OutputMapping[i].OutputName as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnUpdateOutputMapping);

                devProperty = SystemResources.Frame.OutputMapping[i].OriginSuite as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnUpdateOutputMapping);

                devProperty = SystemResources.Frame.OutputMapping[i].Origin as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnUpdateOutputMapping);

                devProperty = SystemResources.Frame.OutputMapping[i].AuxBus as DeviceProperty;
                devProperty.PropertyChanged += new PropertyChangedEventHandler(OnUpdateOutputMapping);
            }
        }
        /// <summary>
        /// Walks OutputMapping by index just as the subscribe side does, and removes the four
        /// handlers from each entry.
        /// </summary>
        private void UnSubscribeToOutputMappingListProperties()
        {
            for (int i = 0; i < SystemResources.Frame.OutputMapping.Count; i++)
            {
                DeviceProperty devProperty = SystemResources.Frame.OutputMapping[i].OutputName as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateOutputMapping);

                devProperty = SystemResources.Frame.OutputMapping[i].OriginSuite as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateOutputMapping);

                devProperty = SystemResources.Frame.OutputMapping[i].Origin as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateOutputMapping);

                devProperty = SystemResources.Frame.OutputMapping[i].AuxBus as DeviceProperty;
                devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateOutputMapping);
            }
        }
        private void SubscribeToAuxMappingPerSuiteListProperties()
        {
            // AuxMappingPerSuite is a list of per-suite arrays. Every aux entry in every suite
            // gets the handler.
            for (int suiteIndex = 0; suiteIndex < SystemResources.Frame.AuxMappingPerSuite.Count; suiteIndex++)
            {
                for (int auxIndex = 0; auxIndex < SystemResources.Frame.AuxMappingPerSuite[suiteIndex].Length; auxIndex++)
                {
                    DeviceProperty devProperty = SystemResources.Frame.AuxMappingPerSuite[suiteIndex][auxIndex].AuxVVKName as DeviceProperty;
                    devProperty.PropertyChanged += new PropertyChangedEventHandler(OnUpdateAuxMappingPerSuite);
                    OnUpdateAuxMappingPerSuite(null, new PropertyChangedEventArgs("AuxVVKName"));
                }
            }
        }
        /// <summary>
        /// Removes the handler from every aux entry of every suite. The loops must see the same
        /// suite count and array lengths as at subscribe time.
        /// </summary>
        private void UnSubscribeToAuxMappingPerSuiteListProperties()
        {
            for (int suiteIndex = 0; suiteIndex < SystemResources.Frame.AuxMappingPerSuite.Count; suiteIndex++)
            {
                for (int auxIndex = 0; auxIndex < SystemResources.Frame.AuxMappingPerSuite[suiteIndex].Length; auxIndex++)
                {
                    DeviceProperty devProperty = SystemResources.Frame.AuxMappingPerSuite[suiteIndex][auxIndex].AuxVVKName as DeviceProperty;
                    devProperty.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateAuxMappingPerSuite);
                }
            }
        }
        private void SubscribeToModularBoardStatusList()
        {
            // Subscribe is called before ListReady is attached, the reverse of the order in
            // SubscribeToMatchSetDefScalars.
            SystemResources.Frame.ListCollection.ModularBoardStatus.Subscribe();

            modularBoardStatusListHandler = new EventHandler(OnModularBoardStatusListReady);
            SystemResources.Frame.ListCollection.ModularBoardStatus.ListReady += modularBoardStatusListHandler;
        }

        /// <summary>
        /// Removes ListReady before unsubscribing the list, the reverse of
        /// SubscribeToModularBoardStatusList, which subscribes the list first.
        /// </summary>
        private void UnSubscribeToModularBoardStatusList()
        {
            SystemResources.Frame.ListCollection.ModularBoardStatus.ListReady -= modularBoardStatusListHandler;
            // Removing the only method leaves the stored delegate null until the next subscribe
            // builds a new one.
            modularBoardStatusListHandler -= OnModularBoardStatusListReady;

            SystemResources.Frame.ListCollection.ModularBoardStatus.Unsubscribe();
        }
        #endregion

        #region EventHandlers
        /// <summary>
        /// Changes only which MatchSetDefModel the view model treats as master. Every later knob,
        /// keypad, configuration button, check box and Clear All action edits that model.
        /// </summary>
        private void OnEnchiladaMatchSetDefClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // The click bubbles from a group inside the panel, so OriginalSource, not sender,
                // identifies the group. Content that is not a MatchSetDefModel sets the master
                // model to null.
                Parameter_Group.MMS_Parameter_Group picked = e.OriginalSource as Parameter_Group.MMS_Parameter_Group;
                if (picked != null)
                {
                    if (picked.Content != null)
                    {
                        ViewModel.MasterMatchSetDefModel = picked.Content as MatchSetDefModel;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Selects the master model for the non-Enchilada group layout. Both group-click handlers
        /// write the same MasterMatchSetDefModel property.
        /// </summary>
        private void OnMatchSetDefClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same as the Enchilada handler but for the plain Parameter_Group type. Clicks
                // from other sources leave the master model unchanged.
                Parameter_Group.Parameter_Group picked = e.OriginalSource as Parameter_Group.Parameter_Group;
                if (picked != null)
                {
                    if (picked.Content != null)
                    {
                        ViewModel.MasterMatchSetDefModel = picked.Content as MatchSetDefModel;
                    }
                }

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Flips the Enable property of one Missouri match or set def directly on the device entry
        /// chosen by the check box Tag, rather than going through the master model.
        /// </summary>
        private void OnMissouriMatchSetDefEnableClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Master.CustomControls.MMS_Check_Box picked = e.OriginalSource as MMS_Master.CustomControls.MMS_Check_Box;
                bool isEnabled = false;
                // Starts from a model built with 0, so a check box with no Content still has an
                // IsEnabled to read. Content of another type sets it to null, and the later
                // IsEnabled read throws, which is logged.
                MatchSetDefModel matchSetDef = new MatchSetDefModel(0);
                string MatchSetDefType = string.Empty;
                // Holds the index into MatchDefsEng or SetDefsEng. For example, a Tag of "5"
                // writes MatchDefsEng[5]. An index outside the collection throws and is logged.
                int tag = 0;
                if (picked != null)
                {
                    if (picked.Tag != null)
                    {
                        MatchSetDefType = picked.Tag.ToString();
                    }
                    if (picked.Content != null)
                    {
                        matchSetDef = picked.Content as MatchSetDefModel;
                    }
                    // Tags of the form "OutputN" address SetDefsEng; any other tag must be a plain
                    // number into MatchDefsEng. Substring(6) drops the six-character "Output"
                    // prefix, so "Output3" writes SetDefsEng[3]. A non-numeric remainder throws
                    // FormatException, which is only logged.
                    if (MatchSetDefType.Contains("Output"))
                    {
                        tag = Convert.ToInt32(MatchSetDefType.Substring(6));
                        isEnabled = matchSetDef.IsEnabled;
                        // The device property gets the inverse of the model's current IsEnabled.
                        // The check box itself is not flipped here; it follows when the device
                        // reports the change.
                        SystemResources.Frame.SetDefsEng[tag].Enable.Property = !isEnabled;
                    }
                    else
                    {
                        tag = Convert.ToInt32(MatchSetDefType);
                        isEnabled = matchSetDef.IsEnabled;
                        SystemResources.Frame.MatchDefsEng[tag].Enable.Property = !isEnabled;
                    }
                }

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// The sender is cast with 'as', so a sender that is not an MMS_Toggle_Button gives null,
        /// and the Tag2 read throws into the catch.
        /// </summary>
        private void OnConfigurationButtonClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Master.CustomControls.MMS_Toggle_Button picked = sender as MMS_Master.CustomControls.MMS_Toggle_Button;
                string type = string.Empty;
                // Tag2 names the action and Tag carries its value. With a null Tag no action runs
                // even if Tag2 is set.
                if (picked.Tag2 != null)
                {
                    type = picked.Tag2.ToString();
                }
                if (picked.Tag != null)
                {
                    // A missing Tag2 leaves type empty, which matches no case, so the click does
                    // nothing.
                    switch (type)
                    {
                        case "E_ScalerModeID":
                            // The scaler list is modified only while MatchSetDefIndex is not -1.
                            // With -1 the click does nothing.
                            if (ViewModel.MasterMatchSetDefModel.MatchSetDefIndex != -1)
                            {
                                //modify scalar list
                                int entryID = ViewModel.MasterMatchSetDefModel.EntryID;
                                // Convert.ToUInt16 on a bool gives 1 for true and 0 for false.
                                // That is the EMEM flag passed with the entry.
                                ushort isEMEM = Convert.ToUInt16(ViewModel.MasterMatchSetDefModel.IsEMEM);
                                // The button's Tag carries the scaler mode value and must parse as
                                // an unsigned 16-bit number.
                                SystemResources.Frame.MatchSetDefScalars.ModifyItem(entryID, Convert.ToUInt16(picked.Tag), isEMEM);
                            }
                            break;
                        // Tag is converted with Convert.ToInt16, so a string Tag of "2" becomes 2.
                        // Non-numeric text throws FormatException and nothing is set.
                        case "E_ScalerLineRate":
                            ViewModel.MasterMatchSetDefModel.SetVideoLineRate(Convert.ToInt16(picked.Tag));
                            break;
                        // Uses the same Int16 conversion of Tag as the line-rate case, passed to
                        // SetVideoFormat instead.
                        case "E_ScalerFormat":
                            ViewModel.MasterMatchSetDefModel.SetVideoFormat(Convert.ToInt16(picked.Tag));
                            break;
                        // This case never reads Tag beyond the earlier non-null check. The flag is
                        // flipped from the master model's current IsAutoEnabled.
                        case "AutoLineRateEnable":
                            bool isAutoEnable = ViewModel.MasterMatchSetDefModel.IsAutoEnabled;
                            ViewModel.MasterMatchSetDefModel.SetAutoLineRateEnable(!isAutoEnable);
                            break;

                        
                    }

                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Uses sender, not OriginalSource, and edits the master model or the check box's own
        /// DataContext rather than a device entry chosen by index. A Tag that matches no case does
        /// nothing.
        /// </summary>
        private void OnCheckBoxClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Master.CustomControls.MMS_Check_Box picked = sender as MMS_Master.CustomControls.MMS_Check_Box;
                bool isChecked = false;
                if (picked.Tag != null)
                {
                    switch (picked.Tag.ToString())
                    {
                        case "AutoEnable":
                            // Each case toggles by writing the inverse of the master model's
                            // current flag. The check box shows the result once the model updates.
                            isChecked = ViewModel.MasterMatchSetDefModel.IsAutoEnabled;
                            ViewModel.MasterMatchSetDefModel.SetAutoLineRateEnable(!isChecked);
                            break;
                        case "CropEnable":
                            isChecked = ViewModel.MasterMatchSetDefModel.IsCropEnabled;
                            ViewModel.MasterMatchSetDefModel.SetCropEnable(!isChecked);
                            break;
                        // The model to change comes from the check box's DataContext. A
                        // DataContext that is not a MatchSetDefModel gives null, and the call on
                        // it throws, which is logged.
                        case "IsEMEM":
                            if (picked.DataContext != null)
                            {
                                MatchSetDefModel setDef = picked.DataContext as MatchSetDefModel;
                                isChecked = ViewModel.MasterMatchSetDefModel.IsEMEM;
                                setDef.SetIsEMEMEnable(!isChecked);
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// With no master model selected, ClearAll throws NullReferenceException, which is logged,
        /// and nothing is cleared.
        /// </summary>
        private void OnClearAllButtonClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clears the settings of whichever def is currently the master model.
                ViewModel.MasterMatchSetDefModel.ClearAll();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion

        #region CustomEvents
        /// <summary>
        /// Neither sender nor event args are read, so every ready event produces the same
        /// whole-list update message.
        /// </summary>
        protected void OnMatchSetDefScalarsReady(object sender, EventArgs e)
        {
            try
            {
                // Nothing is queued while running in the designer.
                if (!CsLib.DesignerProperties.GetIsInDesignMode(this))
                {
                    // UI work is queued to UIUpdater rather than done in the handler. Each event
                    // posts one message, so a burst of list updates posts a burst of messages.
                    UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateMatchSetDefScalarsMessage(this);
                    UIUpdater.Instance.MessageQueue.Add(message);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// The sender is checked for type only and is not passed on, so a change to any of the four
        /// switcher properties posts the same message.
        /// </summary>
        private void OnSystemSwitcherPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (!CsLib.DesignerProperties.GetIsInDesignMode(this))
                {
                    // Only DeviceProperty senders queue an update; other senders are ignored.
                    DeviceProperty devProperty = sender as DeviceProperty;
                    if (devProperty != null)
                    {
                        UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateSystemSwitcherMessage(this);
                        UIUpdater.Instance.MessageQueue.Add(message);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Follows the same pattern as the switcher handler, for VideoAspect and, on Enchilada,
        /// FrameVideoMode, posting the system-config update.
        /// </summary>
        private void OnSystemConfigPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (!CsLib.DesignerProperties.GetIsInDesignMode(this))
                {
                    DeviceProperty devProperty = sender as DeviceProperty;
                    if (devProperty != null)
                    {
                        UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateSystemConfigMessage(this);
                        UIUpdater.Instance.MessageQueue.Add(message);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Also receives changes from the EMEM subscription over MatchDefs, and posts the same
        /// MatchDefEng update for those.
        /// </summary>
        private void OnMatchDefsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (!CsLib.DesignerProperties.GetIsInDesignMode(this))
                {
                    DeviceProperty devProperty = sender as DeviceProperty;
                    if (devProperty != null)
                    {
                        // Any change on any MatchDefsEng entry posts the same whole-page match def
                        // update. The message carries no index.
                        UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateMatchDefEngMessage(this);
                        UIUpdater.Instance.MessageQueue.Add(message);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Serves both the SetDefsEng and SetDefs subscriptions, and either source posts the
        /// SetDefEng update.
        /// </summary>
        private void OnSetDefsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (!CsLib.DesignerProperties.GetIsInDesignMode(this))
                {
                    DeviceProperty devProperty = sender as DeviceProperty;
                    if (devProperty != null)
                    {
                        // Any change on any SetDefsEng entry posts the same whole-page set def
                        // update.
                        UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateSetDefEngMessage(this);
                        UIUpdater.Instance.MessageQueue.Add(message);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Handles all four properties of every output mapping entry. The changed entry is worked
        /// out from the property's DID, not from its position in the list.
        /// </summary>
        private void OnUpdateOutputMapping(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (!CsLib.DesignerProperties.GetIsInDesignMode(this))
                {
                    DeviceProperty devProperty = sender as DeviceProperty;
                    if (devProperty != null)
                    {
                        // DID minus a fixed base gives the output index. For example, DID = base +
                        // 70 gives 70 and posts an update, while base + 10 gives 10 and posts
                        // nothing. Only indices above 63 reach the factory.
                        int index = (int)devProperty.DID - 855638017;
                        if (index > 63)
                        {
                            UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateOutputMappingMessage(this, index);
                            UIUpdater.Instance.MessageQueue.Add(message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        private void OnUpdateAuxMappingPerSuite(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (!CsLib.DesignerProperties.GetIsInDesignMode(this))
                {
                    DeviceProperty devProperty = sender as DeviceProperty;
                    if (devProperty != null)
                    {
                        string str = devProperty.Property.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Like the scalars handler, ignores sender and args and posts one board-status update per
        /// ready event.
        /// </summary>
        protected void OnModularBoardStatusListReady(object sender, EventArgs e)
        {
            try
            {
                if (!CsLib.DesignerProperties.GetIsInDesignMode(this))
                {
                    // Posts a board status refresh whenever the modular board status list reports
                    // ready.
                    UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateModularBoardStatusListMessage(this);
                    UIUpdater.Instance.MessageQueue.Add(message);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }       

        
        /// <summary>
        /// SelectionChanged is a bubbling routed event, so selection changes in nested selectors
        /// also land here. sender is always the TabControl the handler is attached to.
        /// </summary>
        protected void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                TabControl tabControl = sender as TabControl;
                // SelectedIndex is -1 when no tab is selected, and that value is stored in
                // SelectedTab as is.
                ViewModel.SelectedTab = tabControl.SelectedIndex;
                // The scalar display is rebuilt for the newly selected tab index.
                ViewModel.UpdateMatchSetDefScalars();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Opens the numeric keypad when a knob is pressed. The sender is cast with 'as', so a
        /// sender that is not a knob gives null, and the KnobValue read throws, which is logged.
        /// </summary>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            try
            {
                MMS_Master.CustomControls.MMS_Knob_Control picked = sender as MMS_Master.CustomControls.MMS_Knob_Control;
                // The touched knob becomes the master knob before the keypad opens, even if the
                // keypad is not shown.
                PageModel.MasterKnobControl = picked;
                _currentKeypadKnob = picked;
                if (picked.KnobValue != null && picked.Tag != null)
                {
                    // The keypad opens only for a knob with both a value and a Tag. Its range
                    // comes from the knob's min and max.
                    _keypad.Input = picked.KnobValue;
                    // The knob's Tag is copied to the keypad. keypad_Enter reads it as the
                    // SetKnobValues mode string, while OnKeypad_Trim reads it as an IProperty, so
                    // one Tag serves both paths.
                    _keypad.Tag = picked.Tag;
                    _keypad.HeaderMsg = picked.Title;
                    _keypad.KnobMax = picked.KnobValueMax;
                    _keypad.KnobMin = picked.KnobValueMin;

                    // These handlers are added on each open and removed in keypad_Enter or
                    // keypad_Cancel, so one add pairs with one removal per dialog.
                    _keypad.Enter += new SWR_Num_Input.EnterEventHandler(keypad_Enter);
                    _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(keypad_Cancel);
                    _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypad_Trim);
                    _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
                    _keypad.IsValueRestart = picked.IsValueRestart;
                    _currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;

                    // The main window owns the keypad so the dialog stays above it. ShowDialog
                    // blocks here until the keypad closes.
                    _keypad.Owner = Application.Current.MainWindow;


                    _keypad.ShowDialog();
                    // Runs once ShowDialog returns, so the knob-to-keypad echo attached above is
                    // removed when the dialog closes through either Enter or Cancel.
                    _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

        }
        /// <summary>
        /// Raised by the keypad when a value is confirmed. The value follows the same SetKnobValues
        /// path as a knob turn, and then the four handlers added on open are removed so the next
        /// open does not call them twice.
        /// </summary>
        protected void keypad_Enter(Object sender, object Value)
        {
            // The keypad Tag is the knob's Tag, reused as the SetKnobValues mode string.
            string tag = _keypad.Tag.ToString();
            SetKnobValues(Value, tag);
            _keypad.Enter -= new SWR_Num_Input.EnterEventHandler(keypad_Enter);
            _keypad.Cancel -= new SWR_Num_Input.CancelEventHandler(keypad_Cancel);
            _keypad.Trim -= new SWR_Num_Input.TrimEventHandler(OnKeypad_Trim);
            _keypad.StopUpdateTextInput -= new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
            _keypad.Visibility = Visibility.Collapsed;
            // Clearing the master knob ends keypad editing; the next knob touch sets it again.
            this.PageModel.MasterKnobControl = null;
        }
        /// <summary>
        /// Raised when the keypad is dismissed without a value. It does the same detach, hide and
        /// master-knob reset as keypad_Enter but writes nothing.
        /// </summary>
        void keypad_Cancel(object sender)
        {
            _keypad.Enter -= new SWR_Num_Input.EnterEventHandler(keypad_Enter);
            _keypad.Cancel -= new SWR_Num_Input.CancelEventHandler(keypad_Cancel);
            _keypad.Trim -= new SWR_Num_Input.TrimEventHandler(OnKeypad_Trim);
            _keypad.StopUpdateTextInput -= new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
            _keypad.Visibility = Visibility.Collapsed;
            this.PageModel.MasterKnobControl = null;
        }

        /// <summary>
        /// Receives a knob's new value and sends it to the master model through SetKnobValues,
        /// keyed by the knob's Tag. A knob with no Tag gives an empty mode, which matches no case,
        /// so nothing is written.
        /// </summary>
        protected void OnKnobValueSet(object sender, object Value)
        {
            try
            {
                // This is a direct cast, so a sender that is not an MMS_Knob_Control throws
                // InvalidCastException, which is caught below.
                MMS_Master.CustomControls.MMS_Knob_Control picked = (MMS_Master.CustomControls.MMS_Knob_Control)sender;
                // Assigning only on change avoids re-raising master-knob updates for every value
                // step of the same knob.
                if (PageModel.MasterKnobControl != picked)
                    PageModel.MasterKnobControl = picked;
                string mode = string.Empty;
                if (picked.Tag != null)
                {
                    mode = picked.Tag.ToString();
                }
                SetKnobValues(Value, mode);
            }
            catch (Exception ex)
            {

                LogManager.LogException(ex);
            }
        }
        private void SetKnobValues(object Value, string mode)
        {
            // The tag string selects the setter. Unknown tags fall through and change nothing.
            switch (mode)
            {
                case "HorizontalOffset":
                    // Value is unboxed straight to the knob's value type (Float, Degree or
                    // Percent). A value of any other runtime type throws InvalidCastException.
                    ViewModel.MasterMatchSetDefModel.SetHorizontalOffset((Float)Value);
                    break;
                case "VerticalOffset":
                    // Vertical offset is the only entry converted rather than cast, so any value
                    // Convert.ToInt16 accepts is taken, and out-of-range values throw
                    // OverflowException.
                    ViewModel.MasterMatchSetDefModel.SetVerticalOffset(Convert.ToInt16(Value));
                    break;
                case "CropTop":
                    ViewModel.MasterMatchSetDefModel.SetCropTop((Float)Value);
                    break;
                case "CropBottom":
                    ViewModel.MasterMatchSetDefModel.SetCropBottom((Float)Value);
                    break;
                case "CropLeft":
                    ViewModel.MasterMatchSetDefModel.SetCropLeft((Float)Value);
                    break;
                case "CropRight":
                    ViewModel.MasterMatchSetDefModel.SetCropRight((Float)Value);
                    break;
                // Hue is unboxed as Degree and the next two as Percent, so each knob must supply
                // exactly that type.
                case "Hue":
                    ViewModel.MasterMatchSetDefModel.SetHue((Degree)Value);
                    break;
                case "Saturation":
                    ViewModel.MasterMatchSetDefModel.SetSaturation((Percent)Value);
                    break;
                case "Brightness":
                    ViewModel.MasterMatchSetDefModel.SetBrightness((Percent)Value);
                    break;
            }

        }
        /// <summary>
        /// Keeps PageModel.KnobControls slots 0 to 4 pointing at the knobs of whichever knob canvas
        /// was last shown. A sender that is not a FrameworkElement gives null, and the Name read
        /// throws, which is logged.
        /// </summary>
        private void OnCanvasVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Only a canvas becoming visible changes the knob map. Hiding does nothing,
                // because the next shown canvas rewrites all five slots.
                bool Visible = Convert.ToBoolean(e.NewValue);
                if (Visible == true)
                {
                    // The master knob is cleared so a knob from the hidden canvas is not left as
                    // the target.
                    this.PageModel.MasterKnobControl = null;
                    FrameworkElement picked = sender as FrameworkElement;
                    string parentCanvasName = picked.Name;
                    // The comparison uses the x:Name values from the XAML; renaming a canvas there
                    // stops its knobs from being mapped.
                    if (parentCanvasName.Equals("CropKnobs_Canvas"))
                    {
                        this.PageModel.KnobControls[0] = CropTop_Knob;
                        this.PageModel.KnobControls[1] = CropBottom_Knob;
                        this.PageModel.KnobControls[2] = CropLeft_Knob;
                        this.PageModel.KnobControls[3] = CropRight_Knob;
                        // Unused slots are set to null so knobs from the previously shown canvas
                        // do not stay in the map.
                        this.PageModel.KnobControls[4] = null;
                    }
                    else if (parentCanvasName.Equals("MatteKnobs_Canvas"))
                    {
                        this.PageModel.KnobControls[0] = Matte_Hue_Knob;
                        this.PageModel.KnobControls[1] = Matte_Sat_Knob;
                        this.PageModel.KnobControls[2] = Matte_Bright_Knob;
                        this.PageModel.KnobControls[3] = null;
                        this.PageModel.KnobControls[4] = null;
                    }
                    else if (parentCanvasName.Equals("TimingKnobs_Canvas"))
                    {
                        // Timing uses slots 1 and 2, leaving slot 0 empty, so the physical knob
                        // positions differ from the crop and matte layout.
                        this.PageModel.KnobControls[0] = null;
                        this.PageModel.KnobControls[1] = HorizTiming_Knob;
                        this.PageModel.KnobControls[2] = VertTiming_Knob;
                        this.PageModel.KnobControls[3] = null;
                        this.PageModel.KnobControls[4] = null;
                    }
                }

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Runs when a parameter canvas becomes visible and unchecks the groups that belong to the
        /// canvases not shown, chosen by the canvas x:Name. A canvas being hidden changes nothing.
        /// </summary>
        private void OnParamCanvasVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool Visible = Convert.ToBoolean(e.NewValue);
                if (Visible == true)
                {
                    FrameworkElement picked = sender as FrameworkElement;
                    string parentCanvasName = picked.Name;
                    // Showing one family of parameter canvases unchecks the groups on the other
                    // family. Only groups on the canvas just shown can stay selected.
                    if (parentCanvasName.Equals("EnchiladaMatchSetDefControl_Canvas"))
                    {
                        this.MissouriMatchCrop_Params.IsChecked = false;
                        this.MissouriMatchMatte_Params.IsChecked = false;
                        this.MissouriSetCrop_Params.IsChecked = false;
                        this.MissouriSetMatte_Params.IsChecked = false;
                        this.MissouriSetDefTiming_Params.IsChecked = false;
                        // Enchilada timing stays checked while its group is still shown on the
                        // visible canvas. Otherwise it is cleared with the Missouri groups.
                        if (this.EnchiladaSetDefTiming_Params.Visibility != Visibility.Visible)
                        {
                            this.EnchiladaSetDefTiming_Params.IsChecked = false;
                        }
                    }
                    else if (parentCanvasName.Equals("MatchDefControls_Canvas") || parentCanvasName.Equals("SetDefControls_Canvas"))
                    {
                        this.EnchiladaSetCrop_Params.IsChecked = false;
                        this.EnchiladaSetMatte_Params.IsChecked = false;
                        this.EnchiladaSetDefTiming_Params.IsChecked = false;

                        // Between the two Missouri canvases, showing Match clears Set crop, matte
                        // and timing, while showing Set clears only Match crop and matte.
                        if (parentCanvasName.Equals("MatchDefControls_Canvas"))
                        {
                            this.MissouriSetCrop_Params.IsChecked = false;
                            this.MissouriSetMatte_Params.IsChecked = false;
                            this.MissouriSetDefTiming_Params.IsChecked = false;
                        }
                        else
                        {
                            this.MissouriMatchCrop_Params.IsChecked = false;
                            this.MissouriMatchMatte_Params.IsChecked = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Raised by the keypad while it is open, because the handler is added on open and removed
        /// in keypad_Enter or keypad_Cancel. Each call writes the keypad's current value to a
        /// property right away instead of waiting for Enter.
        /// </summary>
        private void OnKeypad_Trim(object sender, object Value)
        {
            try
            {
                // The keypad field is replaced with the sender. The cast throws
                // InvalidCastException if the sender is not an SWR_Num_Input.
                _keypad = (SWR_Num_Input)sender;
                IProperty actualProp;
                // Trim writes straight to the property carried in the keypad Tag, bypassing
                // SetKnobValues. This needs the knob's Tag to implement IProperty; otherwise
                // actualProp is null and the write throws, which is only logged.
                actualProp = _keypad.Tag as IProperty;
                // Re-attaches the knob-to-keypad echo that OnStopUpdateTextInput removed, once the
                // keypad reports its pause.
                if (_keypad.IsUpdateStopAwhile == true)
                {
                    _currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
                }
                // Values for which MMSMasterHelper.IsDot is true are not written to the device.
                if (!MMSMasterHelper.IsDot(Value))
                {
                    actualProp.Property = Value;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Raised by the keypad to stop knob turns from being written into its text, until
        /// OnKeypad_Trim sees IsUpdateStopAwhile and attaches the echo again.
        /// </summary>
        protected void OnStopUpdateTextInput(Object sender, object Value)
        {
            try
            {
                // Pairs with the attachment in OnExecuteKnobValueEnter and OnKeypad_Trim. While
                // detached, knob changes are not echoed into the keypad text.
                _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Receives each knob value change while attached. A null value makes the ToString call
        /// throw, which is logged, and the keypad text is left unchanged.
        /// </summary>
        private void OnKeypadTextInputUpdated(object sender, object value)
        {
            try
            {
                // Runs while attached to the current knob's KnobValueChanged, so the keypad text
                // follows the knob as it turns.
                _keypad.UpdateTextInput(value.ToString());
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// The setter accepts only a MatchSetDef_ViewModel; any other PageModelBase throws
        /// InvalidCastException. PageModel and ViewModel return the same instance.
        /// </summary>
        public override PageModelBase PageModel { get { return _viewModel; } protected set { _viewModel = (MatchSetDef_ViewModel)value; } }
        /// <summary>
        /// A typed, read-only view of the same field that PageModel exposes. The handlers on this
        /// page read the master model and SelectedTab through it.
        /// </summary>
        public MatchSetDef_ViewModel ViewModel { get { return _viewModel; } }

        #endregion

    }
}
