/*
 * Keeps the aux bus source page in step with device properties and turns user actions into device
 * property writes. OnLoaded, and later Resubscribe, attach handlers to aux bus sources, the
 * matching VVK YUV and RGB correction properties, clip store selects, surface color corrector
 * settings, transition properties and several list-ready events. CleanUpResources detaches the
 * same sets and resets page state. Each change handler only builds a message with
 * _uiUpdateMessageFactory and adds it to UIUpdater's queue. Commands, knobs and the keypad read
 * SelectedAuxBusSource from the shared view model, map the bus's one-based AuxBusID to a VVK
 * index, and either write correction values or send a source choice through SetTransition.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CplClient;
using Devices;
using Devices.CplParameters;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using Parameter_Group;
using UIShared.UIUpdate;
using MMS_Master.Pages.SourceOps;
using AuxSource = Devices.AuxBus.AuxSource;
using AuxVVK = Devices.AuxBus.AuxVVK;
using ColorFunctionRed = Devices.ColorCorrector.ColorFunctionRed;
using ColorFunctionGreen = Devices.ColorCorrector.ColorFunctionGreen;
using ColorFunctionBlue = Devices.ColorCorrector.ColorFunctionBlue;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Interaction logic for SourceOps_AuxBus.xaml
    /// </summary>
    public partial class SourceOps_AuxBus : PageBase
    {
        #region Commands

        /// <summary>
        /// Routed commands owned by this page type. Being static, each is created once per process
        /// and shared by every instance of the page.
        /// </summary>
        public static RoutedCommand AuxBusSelect = new RoutedCommand("AuxBusSelect", typeof(SourceOps_AuxBus));
        public static RoutedCommand SourceSelect = new RoutedCommand("SourceSelect", typeof(SourceOps_AuxBus));
        public static RoutedCommand BSideVideoSelect = new RoutedCommand("BSideVideoSelect", typeof(SourceOps_AuxBus));
        public static RoutedCommand LockedScroll = new RoutedCommand("LockedScroll", typeof(SourceOps_AuxBus));
        public static RoutedCommand GainColorGrpSelect = new RoutedCommand("GainColorGrpSelect", typeof(SourceOps_AuxBus));
        public static RoutedCommand ProcOnSelect = new RoutedCommand("ProcOnSelect", typeof(SourceOps_AuxBus));
        public static RoutedCommand YUVResetSelect = new RoutedCommand("YUVResetSelect", typeof(SourceOps_AuxBus));
        public static RoutedCommand RedResetSelect = new RoutedCommand("RedResetSelect", typeof(SourceOps_AuxBus));
        public static RoutedCommand BlueResetSelect = new RoutedCommand("BlueResetSelect", typeof(SourceOps_AuxBus));
        public static RoutedCommand GreenResetSelect = new RoutedCommand("GreenResetSelect", typeof(SourceOps_AuxBus));
        public static RoutedCommand AuxBusTransitionSelect = new RoutedCommand("AuxBusTransitionSelect", typeof(SourceOps_AuxBus));
        public static RoutedCommand ShowAllSelect = new RoutedCommand("ShowAllSelect", typeof(SourceOps_AuxBus));

        #endregion

        /// <summary>
        /// Delegate for the source-adjust list's ListReady event. It is kept in a field so the same
        /// instance can be passed when unsubscribing.
        /// </summary>
        private EventHandler listReadyHandler;
        /// <summary>
        /// Delegate for the software options ListReady event. It is created anew on every subscribe
        /// and set back to null on unsubscribe.
        /// </summary>
        private EventHandler softwareOptionsListHandler;

        #region Fields

        /// <summary>
        /// Builds every UIUpdateMessage this page posts. Handlers never update controls directly;
        /// they pass this page and a number to one of the factory's methods.
        /// </summary>
        SrcOpsAuxBusUpdateUIMessageFactory _uiUpdateMessageFactory = new SrcOpsAuxBusUpdateUIMessageFactory();
        /// <summary>
        /// Singleton view model, also exposed through PageModel. Selection, filter and knob state
        /// read here are shared with anything else that uses SourceOpsAuxBus_ViewModel.Instance.
        /// </summary>
        SourceOpsAuxBus_ViewModel _viewModel;

        /// <summary>
        /// Range and title copied from the knob that last opened the numeric keypad, then handed to
        /// the keypad before it is shown.
        /// </summary>
        private double _knobValueMin;
        private double _knobValueMax;
        private string _keypadHeader;

        /// <summary>
        /// Separate delegates for the logical source list and the SWPW list, plus the resource
        /// allocation handler created once in OnLoaded and reused by Resubscribe.
        /// </summary>
        private EventHandler logicallistReadyHandler;
        private EventHandler swpwlistReadyHandler;
        private EventHandler _resourceAllocListReadyHandler;

        /// <summary>
        /// Numeric keypad and text keyboard dialogs, created in OnLoaded; _currentKeypadKnob is the
        /// knob whose value the open keypad edits.
        /// </summary>
        private SWR_Num_Input _keypad;
        private MMS_Knob_Control _currentKeypadKnob;
        private SWR_Keyboard_Input _keyboard;
        #endregion

        #region Constructor

        /// <summary>
        /// The view model is fetched and assigned to PageModel before InitializeComponent, so it is
        /// already in place while the markup is built. Exceptions are logged and not rethrown, so
        /// the page can exist only partly initialized.
        /// </summary>
        public SourceOps_AuxBus()
        {
            try
            {
                _viewModel = SourceOpsAuxBus_ViewModel.Instance;
                PageModel = _viewModel;
                InitializeComponent();
                InitializeInput();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }      
        }

        #endregion
        #region Cleanup Resources
        /// <summary>
        /// Called when a Page is closing for an alternative page.
        /// </summary>
        public override void CleanUpResources()
        {
            // Detaches every property and list handler first, then resets page state, then lets
            // the base class clean up. Resetting after unsubscribing keeps device notifications
            // from queueing new messages in the middle of the reset.
            try
            {
                UnSubscribeFromAuxBusSrc_YUVRGB_AuxCSProperties();
                UnSubscribeFromSurfaceProperties();
                UnSubscribeFromAuxTransRateProperties();
                UnsubscribeToSoftwareOptionsList();
                UnsubscribeToSystemModel();
                UnsubscribeFromLogicalSrcList();
                UnsubscribeFromSourceAdjustList();
                UnsubscribeFromSWPWSourcesList();
                UnsubscribeFromResourceAllocation(_resourceAllocListReadyHandler);
                // The resource allocation list itself is unsubscribed after this page's handler
                // has been removed from it, the reverse of the order used when subscribing.
                SystemResources.Frame.ListCollection.ResourceAllocation.Unsubscribe();

                

                ResetPageState();
                ResetAuxSourceStates();
                ResetAuxBusVVKStates();
                ResetSurfaceState();
                ResetAuxBusClipStoreSelectState();
                
                base.CleanUpResources();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            } 
        }

        /// <summary>
        /// Re-attaches the same handler sets as OnLoaded when the page is shown again. It reuses
        /// _resourceAllocListReadyHandler from OnLoaded and does not recreate the keypad or
        /// keyboard, so it depends on OnLoaded having run once.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                SubscribeToAuxBusSrc_YUVRGB_AuxCSProperties();
                SubscribeToSurfaceProperties();
                SubscribeToAuxTransRateProperties();
                SubscribeToLogicalSrcList();
                SubscribeToSourceAdjustList();
                SubscribeToSWPWSourcesList();
                SubscribeToSystemModel();
                SubscribeToSoftwareOptionsList();
                SystemResources.Frame.ListCollection.ResourceAllocation.Subscribe();
                SubscribeToResourceAllocation(_resourceAllocListReadyHandler);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);

            } 
        }

        /// <summary>
        /// After attaching, the handler is invoked once with null arguments, so a message for the
        /// current software options list is queued without waiting for the next ListReady.
        /// </summary>
        private void SubscribeToSoftwareOptionsList()
        {
            this.softwareOptionsListHandler = new EventHandler(this.OnSoftwareOptionsListReady);
            SystemResources.Frame.ListCollection.SoftwareOptions.ListReady += this.softwareOptionsListHandler;
            this.OnSoftwareOptionsListReady(null, null);
        }

        /// <summary>
        /// Removes the handler from the event, then removes the same method from the field.
        /// Delegates compare equal by target and method, so the field ends up null.
        /// </summary>
        private void UnsubscribeToSoftwareOptionsList()
        {
            SystemResources.Frame.ListCollection.SoftwareOptions.ListReady -= this.softwareOptionsListHandler;
            this.softwareOptionsListHandler -= new EventHandler(this.OnSoftwareOptionsListReady);
        }

        /// <summary>
        /// Walks the aux sources by position. The source at position n is paired with the VVK at n
        /// and with clip store entry n of both channels, and each group of properties is routed to
        /// its own handler. The method must list exactly the same properties as
        /// UnSubscribeFromAuxBusSrc_YUVRGB_AuxCSProperties; otherwise handlers stay attached after
        /// cleanup.
        /// </summary>
        private void SubscribeToAuxBusSrc_YUVRGB_AuxCSProperties()
        {
            int index = 0;
            foreach (AuxSource s in SystemResources.Frame.AuxBus.Sources)
            {
                // Sources with no VVK at the same position get no YUV or RGB handlers, but their
                // clip store and source properties are still subscribed below.
                if (index < SystemResources.Frame.AuxBus.AuxBusesVVK.Count)
                {
                    AuxVVK avvk = SystemResources.Frame.AuxBus.AuxBusesVVK[index];
                    // Any of the nine YUV properties, including On, posts the same AuxVVK message,
                    // whichever property changed.
                    foreach (DeviceProperty dpYUVc in new DeviceProperty[] { 
                        avvk.YUVCorrection.CbGain as DeviceProperty, 
                        avvk.YUVCorrection.CbOffset as DeviceProperty, 
                        avvk.YUVCorrection.CrGain as DeviceProperty, 
                        avvk.YUVCorrection.CrOffset as DeviceProperty,
                        avvk.YUVCorrection.ChromaGain as DeviceProperty,
                        avvk.YUVCorrection.LumaGain as DeviceProperty,
                        avvk.YUVCorrection.LumaOffset as DeviceProperty,
                        avvk.YUVCorrection.HueRotateAngle as DeviceProperty,
                        avvk.YUVCorrection.On as DeviceProperty})
                    {
                        DeviceProperty dp = dpYUVc;
                        dp.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateAuxVVK);
                    }
                    // The red, blue and green groups each send changes to their own handler, and
                    // each handler passes a different fixed number to the RGB message.
                    foreach (DeviceProperty dpRedCorrector in new DeviceProperty[] { 
                        avvk.RGBCorrection.Red.Black as DeviceProperty,
                        avvk.RGBCorrection.Red.White as DeviceProperty,
                        avvk.RGBCorrection.Red.Gain as DeviceProperty,
                        avvk.RGBCorrection.Red.Gamma as DeviceProperty,
                        avvk.RGBCorrection.Red.Lift as DeviceProperty,
                        avvk.RGBCorrection.Red.On as DeviceProperty})
                    {
                        DeviceProperty dp = dpRedCorrector;
                        dp.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateRedCorrector);
                    }
                    foreach (DeviceProperty dps in new DeviceProperty[] { 
                        avvk.RGBCorrection.Blue.Black as DeviceProperty,
                        avvk.RGBCorrection.Blue.White as DeviceProperty,
                        avvk.RGBCorrection.Blue.Gain as DeviceProperty,
                        avvk.RGBCorrection.Blue.Gamma as DeviceProperty,
                        avvk.RGBCorrection.Blue.Lift as DeviceProperty,
                        avvk.RGBCorrection.Blue.On as DeviceProperty})
                    {
                        DeviceProperty dp = dps;
                        dp.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateBlueCorrector);
                    }
                    foreach (DeviceProperty dpg in new DeviceProperty[] { 
                        avvk.RGBCorrection.Green.Black as DeviceProperty,
                        avvk.RGBCorrection.Green.White as DeviceProperty,
                        avvk.RGBCorrection.Green.Gain as DeviceProperty,
                        avvk.RGBCorrection.Green.Gamma as DeviceProperty,
                        avvk.RGBCorrection.Green.Lift as DeviceProperty,
                        avvk.RGBCorrection.Green.On as DeviceProperty})
                    {
                        DeviceProperty dp = dpg;
                        dp.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateGreenCorrector);
                    }
                }
                // Both clip store channels are read on every pass. Only the first channel's Count
                // is checked, and each entry is read at slots 0 to 3, so both channels are
                // expected to hold at least as many entries, each with at least four elements.
                var clipStoreChannel1 = SystemResources.Frame.AuxClipStoreChannel[0];
                var clipStoreChannel2 = SystemResources.Frame.AuxClipStoreChannel[1];
                if(index<clipStoreChannel1.Count)
                {
                    foreach (DeviceProperty dps in new DeviceProperty[]{
                        clipStoreChannel1[index][0].AuxClipStoreSelect as DeviceProperty,
                        clipStoreChannel1[index][1].AuxClipStoreSelect as DeviceProperty,
                        clipStoreChannel1[index][2].AuxClipStoreSelect as DeviceProperty,
                        clipStoreChannel1[index][3].AuxClipStoreSelect as DeviceProperty,
                        clipStoreChannel2[index][0].AuxClipStoreSelect as DeviceProperty,
                        clipStoreChannel2[index][1].AuxClipStoreSelect as DeviceProperty,
                        clipStoreChannel2[index][2].AuxClipStoreSelect as DeviceProperty,
                        clipStoreChannel2[index][3].AuxClipStoreSelect as DeviceProperty})
                    {
                        DeviceProperty dp = dps;
                        dp.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateAuxClipStore);
                    }
                }
                // Per-source properties covering pairing, video key, name and the YUV and RGB on
                // states all post the aux bus source message.
                foreach (DeviceProperty dpAS in new DeviceProperty[] { 
                    s.AuxBusIsPair as DeviceProperty, 
                    s.AuxBusIsVideoKey as DeviceProperty, 
                    s.Near as DeviceProperty, 
                    s.AuxName as DeviceProperty, 
                    s.AuxYUVOnState as DeviceProperty, 
                    s.AuxRedOnState as DeviceProperty,
                    s.AuxBlueOnState as DeviceProperty,
                    s.AuxGreenOnState as DeviceProperty})
                {
                    DeviceProperty dp = dpAS;
                    dp.PropertyChanged+=new System.ComponentModel.PropertyChangedEventHandler(OnUpdateAuxBusSource);
                }

                // The index only advances once per source, so it stays aligned with the source's
                // position in Sources.
                index++;
            }
            // Global properties follow the loop. A change to WhatSuiteAmI refreshes the clip store
            // view through the same handler as the per-bus clip store selects.
            DeviceProperty dpWhatSuiteAmI = SystemResources.Frame.Surface_Global.WhatSuiteAmI as DeviceProperty;
            dpWhatSuiteAmI.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateAuxClipStore);

            // The three FileIO preview properties are the ones SetTransition writes, so writes
            // from this page come back as aux bus source messages.
            DeviceProperty switchedPreview = SystemResources.Frame.FileIO.SwitchedPreview as DeviceProperty;
            switchedPreview.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateAuxBusSource);

            DeviceProperty previewPrimary = SystemResources.Frame.FileIO.PreviewPrimary as DeviceProperty;
            previewPrimary.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateAuxBusSource);

            DeviceProperty isPreviewPrimaryActive = SystemResources.Frame.FileIO.IsPreviewPrimaryActive as DeviceProperty;
            isPreviewPrimaryActive.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateAuxBusSource);
        }

        /// <summary>
        /// Mirror of the subscribe method. Removing a freshly created delegate works because C#
        /// delegates with the same target and method are equal. Any property added to one list must
        /// be added to the other.
        /// </summary>
        private void UnSubscribeFromAuxBusSrc_YUVRGB_AuxCSProperties()
        {
            int index = 0;
            foreach (AuxSource s in SystemResources.Frame.AuxBus.Sources)
            {
                if (index < SystemResources.Frame.AuxBus.AuxBusesVVK.Count)
                {
                    AuxVVK avvk = SystemResources.Frame.AuxBus.AuxBusesVVK[index];
                    foreach (DeviceProperty dpYUVc in new DeviceProperty[] { 
                        avvk.YUVCorrection.CbGain as DeviceProperty, 
                        avvk.YUVCorrection.CbOffset as DeviceProperty, 
                        avvk.YUVCorrection.CrGain as DeviceProperty, 
                        avvk.YUVCorrection.CrOffset as DeviceProperty,
                        avvk.YUVCorrection.ChromaGain as DeviceProperty,
                        avvk.YUVCorrection.LumaGain as DeviceProperty,
                        avvk.YUVCorrection.LumaOffset as DeviceProperty,
                        avvk.YUVCorrection.HueRotateAngle as DeviceProperty,
                        avvk.YUVCorrection.On as DeviceProperty})
                    {
                        DeviceProperty dp = dpYUVc;
                        dp.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateAuxVVK);
                    }
                    foreach (DeviceProperty dpRedCorrector in new DeviceProperty[] { 
                        avvk.RGBCorrection.Red.Black as DeviceProperty,
                        avvk.RGBCorrection.Red.White as DeviceProperty,
                        avvk.RGBCorrection.Red.Gain as DeviceProperty,
                        avvk.RGBCorrection.Red.Gamma as DeviceProperty,
                        avvk.RGBCorrection.Red.Lift as DeviceProperty,
                        avvk.RGBCorrection.Red.On as DeviceProperty})
                    {
                        DeviceProperty dp = dpRedCorrector;
                        dp.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateRedCorrector);
                    }
                    foreach (DeviceProperty dps in new DeviceProperty[] { 
                        avvk.RGBCorrection.Blue.Black as DeviceProperty,
                        avvk.RGBCorrection.Blue.White as DeviceProperty,
                        avvk.RGBCorrection.Blue.Gain as DeviceProperty,
                        avvk.RGBCorrection.Blue.Gamma as DeviceProperty,
                        avvk.RGBCorrection.Blue.Lift as DeviceProperty,
                        avvk.RGBCorrection.Blue.On as DeviceProperty})
                    {
                        DeviceProperty dp = dps;
                        dp.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateBlueCorrector);
                    }
                    foreach (DeviceProperty dpg in new DeviceProperty[] { 
                        avvk.RGBCorrection.Green.Black as DeviceProperty,
                        avvk.RGBCorrection.Green.White as DeviceProperty,
                        avvk.RGBCorrection.Green.Gain as DeviceProperty,
                        avvk.RGBCorrection.Green.Gamma as DeviceProperty,
                        avvk.RGBCorrection.Green.Lift as DeviceProperty,
                        avvk.RGBCorrection.Green.On as DeviceProperty})
                    {
                        DeviceProperty dp = dpg;
                        dp.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateGreenCorrector);
                    }
                }
                var clipStoreChannel1 = SystemResources.Frame.AuxClipStoreChannel[0];
                var clipStoreChannel2 = SystemResources.Frame.AuxClipStoreChannel[1];
                if(index<clipStoreChannel1.Count)
                {
                    foreach (DeviceProperty dps in new DeviceProperty[]{
                        clipStoreChannel1[index][0].AuxClipStoreSelect as DeviceProperty,
                        clipStoreChannel1[index][1].AuxClipStoreSelect as DeviceProperty,
                        clipStoreChannel1[index][2].AuxClipStoreSelect as DeviceProperty,
                        clipStoreChannel1[index][3].AuxClipStoreSelect as DeviceProperty,
                        clipStoreChannel2[index][0].AuxClipStoreSelect as DeviceProperty,
                        clipStoreChannel2[index][1].AuxClipStoreSelect as DeviceProperty,
                        clipStoreChannel2[index][2].AuxClipStoreSelect as DeviceProperty,
                        clipStoreChannel2[index][3].AuxClipStoreSelect as DeviceProperty})
                    {
                        DeviceProperty dp = dps;
                        dp.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateAuxClipStore);
                    }
                }
                foreach (DeviceProperty dpAS in new DeviceProperty[] { 
                    s.AuxBusIsPair as DeviceProperty, 
                    s.AuxBusIsVideoKey as DeviceProperty, 
                    s.Near as DeviceProperty, 
                    s.AuxName as DeviceProperty, 
                    s.AuxYUVOnState as DeviceProperty, 
                    s.AuxRedOnState as DeviceProperty,
                    s.AuxBlueOnState as DeviceProperty,
                    s.AuxGreenOnState as DeviceProperty})
                {
                    DeviceProperty dp = dpAS;
                    dp.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateAuxBusSource);
                }

                index++;
            }
            DeviceProperty dpWhatSuiteAmI = SystemResources.Frame.Surface_Global.WhatSuiteAmI as DeviceProperty;
            dpWhatSuiteAmI.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateAuxClipStore);

            DeviceProperty dpSwitchedPreview = SystemResources.Frame.FileIO.SwitchedPreview as DeviceProperty;
            dpSwitchedPreview.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateAuxBusSource);

            DeviceProperty dpPreviewPrimary = SystemResources.Frame.FileIO.PreviewPrimary as DeviceProperty;
            dpPreviewPrimary.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateAuxBusSource);

            DeviceProperty dpIsPreviewPrimaryActive = SystemResources.Frame.FileIO.IsPreviewPrimaryActive as DeviceProperty;
            dpIsPreviewPrimaryActive.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateAuxBusSource);
        }

        /// <summary>
        /// The color corrector mode and the three ChangesApply properties all post one surface
        /// message. These are the properties OnExecuteKnobModeSelect and the OnExecuteChangeOnApply
        /// handlers write.
        /// </summary>
        private void SubscribeToSurfaceProperties()
        {
            DeviceProperty propAdvModeEnabled;
            DeviceProperty dpBlue;
            DeviceProperty dpGreen;
            DeviceProperty dpRed;
            propAdvModeEnabled = SystemResources.Frame.Surface.ColorCorrectorMode as DeviceProperty;
            propAdvModeEnabled.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateSurface);

            dpBlue = SystemResources.Frame.Surface.ChangesApplyBlue as DeviceProperty;
            dpBlue.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateSurface);

            dpGreen = SystemResources.Frame.Surface.ChangesApplyGreen as DeviceProperty;
            dpGreen.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateSurface);

            dpRed = SystemResources.Frame.Surface.ChangesApplyRed as DeviceProperty;
            dpRed.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateSurface);
        }

        private void UnSubscribeFromSurfaceProperties()
        {
            DeviceProperty propAdvModeEnabled;
            DeviceProperty dpBlue;
            DeviceProperty dpGreen;
            DeviceProperty dpRed;
            propAdvModeEnabled = SystemResources.Frame.Surface.ColorCorrectorMode as DeviceProperty;
            propAdvModeEnabled.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateSurface);

            dpBlue = SystemResources.Frame.Surface.ChangesApplyBlue as DeviceProperty;
            dpBlue.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateSurface);

            dpGreen = SystemResources.Frame.Surface.ChangesApplyGreen as DeviceProperty;
            dpGreen.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateSurface);

            dpRed = SystemResources.Frame.Surface.ChangesApplyRed as DeviceProperty;
            dpRed.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateSurface);
        }

        /// <summary>
        /// AutoTransitionRate and FrameVideoMode both post the transition rate message. Each VVK's
        /// State entry for the cast PID posts the transition state message. The PID value is used
        /// as given.
        /// </summary>
        private void SubscribeToAuxTransRateProperties()
        {
            DeviceProperty dp_AuxTransRate = SystemResources.Frame.SurfaceCtlPoint.AutoTransitionRate as DeviceProperty;
            dp_AuxTransRate.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateAuxTransRate);

            DeviceProperty videoMode = SystemResources.Frame.SystemConfig.FrameVideoMode as DeviceProperty;
            videoMode.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateAuxTransRate);

            // Iterates AuxBusesVVK, not Sources, so every VVK is covered even where no source sits
            // at the same position.
            foreach (AuxVVK avvk in SystemResources.Frame.AuxBus.AuxBusesVVK)
            {
                DeviceProperty transInProcess = avvk.State[(SharedEnums.E_PID)4459] as DeviceProperty;
                transInProcess.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateAuxTransitionPropertyChanged);
            }
        }

        private void UnSubscribeFromAuxTransRateProperties()
        {
            DeviceProperty dp_AuxTransRate = SystemResources.Frame.SurfaceCtlPoint.AutoTransitionRate as DeviceProperty;
            dp_AuxTransRate.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateAuxTransRate);

            DeviceProperty videoMode = SystemResources.Frame.SystemConfig.FrameVideoMode as DeviceProperty;
            videoMode.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateAuxTransRate);

            foreach (AuxVVK avvk in SystemResources.Frame.AuxBus.AuxBusesVVK)
            {
                DeviceProperty transInProcess = avvk.State[(SharedEnums.E_PID)4459] as DeviceProperty;
                transInProcess.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateAuxTransitionPropertyChanged);
            }
        }

        /// <summary>
        /// Attaches through the base-class helper, then calls the handler at once so the source
        /// list message is queued for the current data.
        /// </summary>
        private void SubscribeToLogicalSrcList()
        {
            logicallistReadyHandler = new EventHandler(OnLogicalSourceListReady);
            SubscribeToLogicalSources(logicallistReadyHandler);
            OnLogicalSourceListReady(null, EventArgs.Empty);
        }

        private void UnsubscribeFromLogicalSrcList()
        {
            UnsubscribeFromLogicalSources(logicallistReadyHandler);
            logicallistReadyHandler -= new EventHandler(OnLogicalSourceListReady);
        }

        /// <summary>
        /// The SWPW list is subscribed before the handler is attached, and the unsubscribe method
        /// reverses that order.
        /// </summary>
        private void SubscribeToSWPWSourcesList()
        {
            SystemResources.Frame.ListCollection.SWPWSources.Subscribe();
            swpwlistReadyHandler = new EventHandler(OnSWPWSourcesListReady);
            SubscribeToSWPWSources(swpwlistReadyHandler);
            OnSWPWSourcesListReady(null, EventArgs.Empty);
        }

        private void UnsubscribeFromSWPWSourcesList()
        {
            SystemResources.Frame.ListCollection.SWPWSources.Unsubscribe();
            UnsubscribeFromSWPWSources(swpwlistReadyHandler);
            swpwlistReadyHandler -= new EventHandler(OnSWPWSourcesListReady);
        }

        /// <summary>
        /// Uses the same OnLogicalSourceListReady method as the logical list, but through a
        /// separate delegate field, so each list can be detached on its own.
        /// </summary>
        private void SubscribeToSourceAdjustList()
        {
            listReadyHandler = new EventHandler(OnLogicalSourceListReady);
            SubscribeToSourcesAdjust(listReadyHandler);
            OnLogicalSourceListReady(null, EventArgs.Empty);
        }

        private void UnsubscribeFromSourceAdjustList()
        {
            UnsubscribeFromSourcesAdjust(listReadyHandler);
            listReadyHandler -= new EventHandler(OnLogicalSourceListReady);
        }
        #endregion

        #region Event Handlers for property updates

        /// <summary>
        /// The sender only has to be a DeviceProperty; the message carries a fixed number, so which
        /// property changed is not passed on.
        /// </summary>
        private void OnUpdateAuxClipStore(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var dp = sender as DeviceProperty;
            if (dp != null)
            {
                int param = -1677721600;
                UIUpdateMessage message = this._uiUpdateMessageFactory.CreateUpdateAuxClipStoreMessage(this, param);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
        }

        /// <summary>
        /// Same pattern as the clip store handler: any DeviceProperty sender posts one surface
        /// message with a fixed number.
        /// </summary>
        private void OnUpdateSurface(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var dp = sender as DeviceProperty;
            if (dp != null)
            {
                int param = 570425344;
                UIUpdateMessage message = this._uiUpdateMessageFactory.CreateUpdateSurfaceMessage(this, param);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
        }

        /// <summary>
        /// Green passes 1 to CreateUpdateRGBMessage, blue 2 and red 0. That number is the only
        /// thing that tells the three RGB messages apart.
        /// </summary>
        private void OnUpdateGreenCorrector(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var dp = sender as DeviceProperty;
            if (dp != null)
            {
                int param = 1;
                UIUpdateMessage message = this._uiUpdateMessageFactory.CreateUpdateRGBMessage(this, param);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
        }

        private void OnUpdateBlueCorrector(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var dp = sender as DeviceProperty;
            if (dp != null)
            {
                int param = 2;
                UIUpdateMessage message = this._uiUpdateMessageFactory.CreateUpdateRGBMessage(this, param);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
        }

        private void OnUpdateRedCorrector(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var dp = sender as DeviceProperty;
            if (dp != null)
            {
                int param = 0;
                UIUpdateMessage message = this._uiUpdateMessageFactory.CreateUpdateRGBMessage(this, param);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
        }

        /// <summary>
        /// Uses the same fixed number as OnUpdateAuxVVK but a different factory method, so the two
        /// messages differ only by their kind.
        /// </summary>
        private void OnUpdateAuxBusSource(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var dp = sender as DeviceProperty;
            if (dp != null)
            {
                int param = 402653184;
                UIUpdateMessage message = this._uiUpdateMessageFactory.CreateUpdateAuxBusSourceMessage(this, param);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
        }

        /// <summary>
        /// Has no sender check, because subscribe methods call it directly with null arguments.
        /// </summary>
        protected void OnSoftwareOptionsListReady(object sender, EventArgs e)
        {
            UIUpdateMessage message = this._uiUpdateMessageFactory.CreateUpdateSoftwareOptionsListMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        private void OnUpdateAuxVVK(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var dp = sender as DeviceProperty;
            if (dp != null)
            {
                int param = 402653184;
                UIUpdateMessage message = this._uiUpdateMessageFactory.CreateUpdateAuxVVKMessage(this, param);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
        }

        /// <summary>
        /// The index-based helpers below are called from page code, not from property events. They
        /// forward the given index unchanged to the matching factory method.
        /// </summary>
        private void OnUpdateSelectedAuxBusSource(Int32 index)
        {
            UIUpdateMessage message = this._uiUpdateMessageFactory.CreateUpdateSelectedAuxBusSrcMessage(this, index);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        private void OnUpdateLogicalSource(Int32 index)
        {
            UIUpdateMessage message = this._uiUpdateMessageFactory.CreateUpdateLogicalSourceMessage(this, index);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        private void OnUpdateRGBCorrectorColor(Int32 index)
        {
            UIUpdateMessage message = this._uiUpdateMessageFactory.CreateUpdateRGBCorrectorColorMessage(this, index);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        private void OnUpdateAuxTransEnabled(Int32 index)
        {
            UIUpdateMessage message = this._uiUpdateMessageFactory.CreateUpdateAuxTransEnabledMessage(this, index);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        /// <summary>
        /// Unlike the fixed-number handlers, this passes the changed property's DID, so the message
        /// says whether the rate or the video mode changed.
        /// </summary>
        private void OnUpdateAuxTransRate(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var dp = sender as DeviceProperty;
            if (dp != null)
            {
                int propertyID = (int)dp.DID;
                UIUpdateMessage message = this._uiUpdateMessageFactory.CreateUpdateAuxTransRateMessage(this, propertyID);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
        }

        /// <summary>
        /// Also passes the DID, which tells a receiver which VVK State property changed.
        /// </summary>
        private void OnUpdateAuxTransitionPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var dp = sender as DeviceProperty;
            if (dp != null)
            {
                int propertyID = (int)dp.DID;
                UIUpdateMessage message = this._uiUpdateMessageFactory.CreateUpdateAuxTransStateMessage(this, propertyID);
                UIUpdater.Instance.MessageQueue.Add(message);
            }

        }

        #endregion

        #region Logic for property updates

        /// <summary>
        /// Runs the same subscriptions as Resubscribe, creating the resource allocation handler
        /// first because both Resubscribe and CleanUpResources use that field. It then builds the
        /// keypad and keyboard dialogs once and seeds the first dynamic knob slot.
        /// </summary>
        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                SubscribeToAuxBusSrc_YUVRGB_AuxCSProperties();
                SubscribeToSurfaceProperties();
                SubscribeToAuxTransRateProperties();

                SubscribeToSoftwareOptionsList();
                SystemResources.Frame.ListCollection.ResourceAllocation.Subscribe();
                this._resourceAllocListReadyHandler = new EventHandler(OnResourceAllocListReady);
                SubscribeToResourceAllocation(_resourceAllocListReadyHandler);
                SubscribeToLogicalSrcList();
                SubscribeToSourceAdjustList();
                SubscribeToSWPWSourcesList();
                SubscribeToSystemModel();

                // Hands the source list control to the view model, so the filter code in
                // ExecuteShowAllSelect and Keyboard_Enter can call SetFilterText on it.
                ViewModel.SourceListInstance = this.Source_List;

                _keypad = new SWR_Num_Input();
                _keypad.Enter += new SWR_Num_Input.EnterEventHandler(keypad_Enter);
                _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(keypad_Cancel);
                _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypad_Trim);
                _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
                // Owned by the main window, so the dialog stays above it. The keypad's Enter,
                // Cancel, Trim and StopUpdateTextInput events drive the keypad handlers further
                // down.
                _keypad.Owner = Application.Current.MainWindow;

                _keyboard = new SWR_Keyboard_Input();
                _keyboard.Enter += new SWR_Keyboard_Input.EnterEventHandler(Keyboard_Enter);
                _keyboard.Cancel += new SWR_Keyboard_Input.CancelEventHandler(Keyboard_Cancel);
                _keyboard.Owner = Application.Current.MainWindow;

                //Display the default knobs based on default AuxBusSource(A) selection
                ViewModel.KnobControls[(int)E_DynamicKnobIndex.k1_0] = this.SourceNumber_Select_Knob;

                // Removes OnLoaded from Loaded, so a later Loaded event does not attach a second
                // set of handlers. Reactivation goes through Resubscribe.
                this.Loaded -= new RoutedEventHandler(OnLoaded);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Sends a transition only when SelectedAuxBusSource falls within the view model's source
        /// list. This keeps SetTransition from indexing past AuxBusSourceListModel.
        /// </summary>
        private void OnSourceIDSelect(int selectedID)
        {
            if (ViewModel.SelectedAuxBusSource < ViewModel.AuxBusSrcListModelCount)
            {
                SetTransition(selectedID);
            }
        }

        #region Command Execution Logic

        /// <summary>
        /// Acts only when the originating element is an MMS_Parameter_Group whose DataContext is an
        /// AuxBusSourceModel; any other source is ignored. The view model is updated first, then a
        /// message is queued with the chosen bus index.
        /// </summary>
        protected void ExecuteAuxBusSelect(object sender, ExecutedRoutedEventArgs args)
        {
            MMS_Parameter_Group button = args.OriginalSource as MMS_Parameter_Group;

            if (button != null)
            {
                AuxBusSourceModel itemSelected = button.DataContext as AuxBusSourceModel;
                if (itemSelected != null)
                {
                    ViewModel.UpdateLogicalSource(itemSelected.AuxBusSrcIndex);
                    OnUpdateSelectedAuxBusSource(itemSelected.AuxBusSrcIndex);
                }
            }
        }

        /// <summary>
        /// Flips the lock flag, which OnLogicalSourceButtonChecked reads to decide whether to
        /// scroll.
        /// </summary>
        protected void ExecuteLockedScroll(object sender, ExecutedRoutedEventArgs args)
        {
            bool isLocked = ViewModel.IsLocked;
            ViewModel.IsLocked = !isLocked;
        }

        /// <summary>
        /// Executes the select.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        protected void ExecuteSourceSelect(object sender, ExecutedRoutedEventArgs args)
        {
            // The clicked toggle's DataContext supplies SourceAliasID, which becomes the new
            // source for the selected bus.
            MMS_Toggle_Button button = args.OriginalSource as MMS_Toggle_Button;

            if (button != null)
            {
                SrcOpsAuxBusLogicalSrcModel src = button.DataContext as SrcOpsAuxBusLogicalSrcModel;
                if (src != null)
                {
                    if (ViewModel.SelectedAuxBusSource < ViewModel.AuxBusSrcListModelCount)
                    {
                        SetTransition(src.SourceAliasID);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the filter only when the box is explicitly unchecked. A checked or indeterminate
        /// (null) state leaves the filter unchanged. The model's text becomes "None" while the list
        /// control gets an empty string.
        /// </summary>
        protected void ExecuteShowAllSelect(object sender, RoutedEventArgs e)
        {
            MMS_Check_Box check = e.OriginalSource as MMS_Check_Box;
            bool? isChecked = check.IsChecked;
            if (!isChecked.GetValueOrDefault() && isChecked != null)
            {
                    ViewModel.LogicalSourceFilterModel.FilterText = "None";
                    ViewModel.SourceListInstance.SetFilterText(string.Empty);
            }
        }

        /// <summary>
        /// Picks one of three write paths by the selected bus type. Switched preview writes FileIO
        /// flags, preview primary writes the source ID directly, and every other bus sends a byte
        /// payload to its VVK.
        /// </summary>
        private void SetTransition(int sourceID)
        {
            AuxBusSourceModel source = ViewModel.AuxBusSourceListModel[this.ViewModel.SelectedAuxBusSource];
            FileIO fileIO = SystemResources.Frame.FileIO;

            if (source.AuxBusType.Equals(ViewModel.SwitchedPreview))
            {
                // Choosing the preview primary's own ID only sets the active flag. Any other ID
                // clears the flag first, and SwitchedPreview is written only for sources
                // IsMEReentrySources accepts; other IDs just deactivate the primary.
                if (sourceID == ViewModel.PreviewPrimaryID)
                {
                    fileIO.IsPreviewPrimaryActive.Property = true;
                }
                else
                {
                    fileIO.IsPreviewPrimaryActive.Property = false;

                    if (ViewModel.IsMEReentrySources(sourceID))
                        fileIO.SwitchedPreview.Property = sourceID;

                }
            }
            else if (source.AuxBusType.Equals(ViewModel.PreviewPrimary))
            {
                fileIO.PreviewPrimary.Property = sourceID;
            }
            else
            {
                // A mode of None is sent as Cut, so every payload carries a real transition type.
                AuxTrans transitionType = ViewModel.AuxBusTrans.AuxTransMode == AuxTrans.None ?
                    AuxTrans.Cut : ViewModel.AuxBusTrans.AuxTransMode;

                // AuxBusID is one-based, so bus ID 3 addresses VVK index 2.
                int busIndex = SystemResources.Frame.AuxBus.Sources[this.ViewModel.SelectedAuxBusSource].AuxBusID - 1;
                // The ID is split big-endian into two bytes, so only its low 16 bits survive. For
                // example, 300 gives MSB 1 and LSB 44, and the payload becomes {1, 44, type, 1}.
                byte sourceID_MSB = (byte)(sourceID >> 8);
                byte sourceID_LSB = (byte)(sourceID & 255);
                byte auxTrans = Convert.ToByte(transitionType);
                byte increment = Convert.ToByte(1);

                byte[] transitionPayload = new[] { sourceID_MSB, sourceID_LSB, auxTrans, increment };

                SystemResources.Frame.AuxBusVVKs[busIndex].SetAuxTransition(transitionPayload);
            }
        }

        /// <summary>
        /// Acts only when the selected bus is not type "A" and the clicked item has the same
        /// AuxBusID as the selected bus. The device's video key flag is then set to the opposite of
        /// the view model's IsVideoKey.
        /// </summary>
        protected void ExecuteBSideVideoSelect(object sender, ExecutedRoutedEventArgs args)
        {
            MMS_Check_Box button = args.OriginalSource as MMS_Check_Box;

            if (button != null)
            {
                AuxBusSourceModel itemSelected = button.DataContext as AuxBusSourceModel;
                if (itemSelected != null)
                {
                    if (this.ViewModel.SelectedAuxBusSource < SystemResources.Frame.AuxBus.Sources.Count)
                    {
                        AuxSource auxBusSrc = SystemResources.Frame.AuxBus.Sources[this.ViewModel.SelectedAuxBusSource];
                        int newAuxBusID = itemSelected.AuxBusID;

                        if (!auxBusSrc.AuxBusType.Equals("A"))
                        {
                            if (itemSelected.AuxBusID.Equals(auxBusSrc.AuxBusID))
                            {
                                if (itemSelected.AuxBusType.Equals("BKey"))
                                {
                                    // Computes 3*ID-1 for "BKey" and 3*ID-2 otherwise. For ID 2
                                    // that gives 5 or 4. The result is posted as the
                                    // selected-source index.
                                    newAuxBusID = 2 * itemSelected.AuxBusID + (itemSelected.AuxBusID - 1);
                                }
                                else
                                {
                                    newAuxBusID = 2 * itemSelected.AuxBusID + (itemSelected.AuxBusID - 2);
                                }
                                auxBusSrc.AuxBusIsVideoKey.Property = !ViewModel.AuxBusSourceListModel[this.ViewModel.SelectedAuxBusSource].IsVideoKey;
                                OnUpdateSelectedAuxBusSource(newAuxBusID);
                            }
                        }
                    }
                }
            }
        }

        protected void ExecuteGainColorGrpSelect(object sender, ExecutedRoutedEventArgs args)
        {
            // Enum.Parse throws if the parameter is not a name or number of E_PropAmpType. Parsed
            // values other than Gain and Color leave both flags unchanged.
            E_PropAmpType selItem = (E_PropAmpType)Enum.Parse(typeof(E_PropAmpType), args.Parameter.ToString());
            if (selItem.Equals(E_PropAmpType.Gain))
            {
                ViewModel.YUVCorrection.IsProcAmpColor = false;
                ViewModel.YUVCorrection.IsProcAmpGain = true;
            }
            else if (selItem.Equals(E_PropAmpType.Color))
            {
                ViewModel.YUVCorrection.IsProcAmpColor = true;
                ViewModel.YUVCorrection.IsProcAmpGain = false;
            }
        }

        /// <summary>
        /// Toggles the YUV On flag of the VVK mapped from the selected bus. A null current value is
        /// left alone instead of being forced on or off.
        /// </summary>
        protected void ExecuteProcOnSelect(object sender, ExecutedRoutedEventArgs args)
        {
            if (this.ViewModel.SelectedAuxBusSource < SystemResources.Frame.AuxBus.Sources.Count)
            {
                int busIndex = SystemResources.Frame.AuxBus.Sources[this.ViewModel.SelectedAuxBusSource].AuxBusID - 1;    // -1; to account for zero based index
                if (busIndex < SystemResources.Frame.AuxBus.AuxBusesVVK.Count)
                {
                    if (SystemResources.Frame.AuxBus.AuxBusesVVK[busIndex].YUVCorrection.On.Property != null)
                    {
                        //send the opposite value to enable or disable
                        bool bOn = Convert.ToBoolean(SystemResources.Frame.AuxBus.AuxBusesVVK[busIndex].YUVCorrection.On.Property);
                        SystemResources.Frame.AuxBus.AuxBusesVVK[busIndex].YUVCorrection.On.Property = !bOn;
                    }
                }
            }
        }

        /// <summary>
        /// Restores gains to 100 percent and offsets to 0 on the mapped VVK. HueRotateAngle and On
        /// are not touched.
        /// </summary>
        protected void ExecuteYUVResetSelect(object sender, ExecutedRoutedEventArgs args)
        {
            if (this.ViewModel.SelectedAuxBusSource < SystemResources.Frame.AuxBus.Sources.Count)
            {
                int busIndex = SystemResources.Frame.AuxBus.Sources[this.ViewModel.SelectedAuxBusSource].AuxBusID - 1;    // -1; to account for zero based index
                if (busIndex < SystemResources.Frame.AuxBus.AuxBusesVVK.Count)
                {
                    AuxVVK avvk = SystemResources.Frame.AuxBus.AuxBusesVVK[busIndex];
                    Percent defPercent = new Percent(100.0f);

                    avvk.YUVCorrection.LumaGain.Property = defPercent;
                    avvk.YUVCorrection.LumaOffset.Property = 0;
                    avvk.YUVCorrection.ChromaGain.Property = defPercent;
                    avvk.YUVCorrection.CbGain.Property = defPercent;
                    avvk.YUVCorrection.CbOffset.Property = 0;
                    avvk.YUVCorrection.CrGain.Property = defPercent;
                    avvk.YUVCorrection.CrOffset.Property = 0;
                }
            }
        }

        /// <summary>
        /// The button's Tag must hold an E_ColorCorrectorPropertyGroup. Its numeric value becomes
        /// the index posted with the RGB corrector color message.
        /// </summary>
        protected void OnExeRGBPropGrpSelect(object sender, RoutedEventArgs e)
        {
            MMS_Parameter_Group rbutton = sender as MMS_Parameter_Group;
            if (rbutton != null)
            {
                E_ColorCorrectorPropertyGroup selection = (E_ColorCorrectorPropertyGroup)rbutton.Tag;
                int index = System.Convert.ToInt16(selection);
                OnUpdateRGBCorrectorColor(index);
            }
        }

        /// <summary>
        /// Writes the mode from the toggle's Tag as an int to the surface property. A button
        /// without a Tag changes nothing.
        /// </summary>
        protected void OnExecuteKnobModeSelect(object sender, RoutedEventArgs e)
        {
            MMS_Toggle_Button button = sender as MMS_Toggle_Button;
            if (button != null)
            {
                if (button.Tag != null)
                {
                    E_ColorCorrectorMode newMode = (E_ColorCorrectorMode)button.Tag;
                    SystemResources.Frame.Surface.ColorCorrectorMode.Property = (int)newMode;
                }
            }
            
        }

        /// <summary>
        /// The red, blue and green toggles use the same pattern as the YUV toggle: they map the
        /// selected bus to a VVK, skip a null state and write the negated value.
        /// </summary>
        protected void OnExecuteRedCorrection(object sender, RoutedEventArgs e)
        {           
            if (this.ViewModel.SelectedAuxBusSource < SystemResources.Frame.AuxBus.Sources.Count)
            {
                int busIndex = SystemResources.Frame.AuxBus.Sources[this.ViewModel.SelectedAuxBusSource].AuxBusID - 1;    // -1; to account for zero based index
                if (busIndex < SystemResources.Frame.AuxBus.AuxBusesVVK.Count)
                {
                    if (SystemResources.Frame.AuxBus.AuxBusesVVK[busIndex].RGBCorrection.Red.On.Property != null)
                    {
                        //send the opposite value to enable or disable
                        bool bOn = Convert.ToBoolean(SystemResources.Frame.AuxBus.AuxBusesVVK[busIndex].RGBCorrection.Red.On.Property);
                        SystemResources.Frame.AuxBus.AuxBusesVVK[busIndex].RGBCorrection.Red.On.Property = !bOn;
                    }
                }
            }
        }

        protected void OnExecuteBlueCorrection(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel.SelectedAuxBusSource < SystemResources.Frame.AuxBus.Sources.Count)
            {
                int busIndex = SystemResources.Frame.AuxBus.Sources[this.ViewModel.SelectedAuxBusSource].AuxBusID - 1;    // -1; to account for zero based index
                if (busIndex < SystemResources.Frame.AuxBus.AuxBusesVVK.Count)
                {
                    if (SystemResources.Frame.AuxBus.AuxBusesVVK[busIndex].RGBCorrection.Blue.On.Property != null)
                    {
                        //send the opposite value to enable or disable
                        bool bOn = Convert.ToBoolean(SystemResources.Frame.AuxBus.AuxBusesVVK[busIndex].RGBCorrection.Blue.On.Property);
                        SystemResources.Frame.AuxBus.AuxBusesVVK[busIndex].RGBCorrection.Blue.On.Property = !bOn;
                    }
                }
            }
        }

        protected void OnExecuteGreenCorrection(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel.SelectedAuxBusSource < SystemResources.Frame.AuxBus.Sources.Count)
            {
                int busIndex = SystemResources.Frame.AuxBus.Sources[this.ViewModel.SelectedAuxBusSource].AuxBusID - 1;    // -1; to account for zero based index
                if (busIndex < SystemResources.Frame.AuxBus.AuxBusesVVK.Count)
                {
                    if (SystemResources.Frame.AuxBus.AuxBusesVVK[busIndex].RGBCorrection.Green.On.Property != null)
                    {
                        //send the opposite value to enable or disable
                        bool bOn = Convert.ToBoolean(SystemResources.Frame.AuxBus.AuxBusesVVK[busIndex].RGBCorrection.Green.On.Property);
                        SystemResources.Frame.AuxBus.AuxBusesVVK[busIndex].RGBCorrection.Green.On.Property = !bOn;
                    }
                }
            }
        }

        /// <summary>
        /// Resets red to gain 100 percent, lift 0 IRE, white 100 IRE, black 0 IRE and gamma 0
        /// percent. The channel's On flag is kept, and the blue and green resets write the same
        /// values.
        /// </summary>
        protected void ExecuteRedResetSelect(object sender, ExecutedRoutedEventArgs args)
        {
            if (this.ViewModel.SelectedAuxBusSource < SystemResources.Frame.AuxBus.Sources.Count)
            {
                int busIndex = SystemResources.Frame.AuxBus.Sources[this.ViewModel.SelectedAuxBusSource].AuxBusID - 1;    // -1; to account for zero based index
                if (busIndex < SystemResources.Frame.AuxBus.AuxBusesVVK.Count)
                {
                    ColorFunctionRed color = SystemResources.Frame.AuxBus.AuxBusesVVK[busIndex].RGBCorrection.Red;

                    color.Gain.Property = new Percent(100.0f);
                    color.Lift.Property = new IRE(0.0f);
                    color.White.Property = new IRE(100.0f);
                    color.Black.Property = new IRE(0.0f);
                    color.Gamma.Property = new Percent(0.0f);
                }
            }
        }

        protected void ExecuteBlueResetSelect(object sender, ExecutedRoutedEventArgs args)
        {
            if (this.ViewModel.SelectedAuxBusSource < SystemResources.Frame.AuxBus.Sources.Count)
            {
                int busIndex = SystemResources.Frame.AuxBus.Sources[this.ViewModel.SelectedAuxBusSource].AuxBusID - 1;    // -1; to account for zero based index
                if (busIndex < SystemResources.Frame.AuxBus.AuxBusesVVK.Count)
                {
                    ColorFunctionBlue color = SystemResources.Frame.AuxBus.AuxBusesVVK[busIndex].RGBCorrection.Blue;

                    color.Gain.Property = new Percent(100.0f);
                    color.Lift.Property = new IRE(0.0f);
                    color.White.Property = new IRE(100.0f);
                    color.Black.Property = new IRE(0.0f);
                    color.Gamma.Property = new Percent(0.0f);
                }
            }
        }

        protected void ExecuteGreenResetSelect(object sender, ExecutedRoutedEventArgs args)
        {
            if (this.ViewModel.SelectedAuxBusSource < SystemResources.Frame.AuxBus.Sources.Count)
            {
                int busIndex = SystemResources.Frame.AuxBus.Sources[this.ViewModel.SelectedAuxBusSource].AuxBusID - 1;    // -1; to account for zero based index
                if (busIndex < SystemResources.Frame.AuxBus.AuxBusesVVK.Count)
                {
                    ColorFunctionGreen color = SystemResources.Frame.AuxBus.AuxBusesVVK[busIndex].RGBCorrection.Green;

                    color.Gain.Property = new Percent(100.0f);
                    color.Lift.Property = new IRE(0.0f);
                    color.White.Property = new IRE(100.0f);
                    color.Black.Property = new IRE(0.0f);
                    color.Gamma.Property = new Percent(0.0f);
                }
            }
        }

        /// <summary>
        /// Parses SelectedRGBCorrector's text into a property group, picks that color's
        /// ChangesApply property and a mask, and flips the masked bits. Groups other than the three
        /// colors, or a null current value, write nothing. The local named changesApplyBlue holds
        /// whichever color was chosen.
        /// </summary>
        protected void OnExecuteChangeOnApply1(object sender, RoutedEventArgs e)
        {
            E_ColorCorrectorPropertyGroup propGroup =
                (E_ColorCorrectorPropertyGroup)Enum.Parse(typeof(E_ColorCorrectorPropertyGroup), ViewModel.SelectedRGBCorrector.ToString());

            DeviceProperty changesApplyBlue = null;
            int index = 0;
            switch (propGroup)
            {
                case E_ColorCorrectorPropertyGroup.kRed:
                    changesApplyBlue = SystemResources.Frame.Surface.ChangesApplyRed as DeviceProperty;
                    index = (int)E_ChangesApplyIndex.B;
                    break;
                case E_ColorCorrectorPropertyGroup.kGreen:
                    changesApplyBlue = SystemResources.Frame.Surface.ChangesApplyGreen as DeviceProperty;
                    index = (int)E_ChangesApplyIndex.A;
                    break;
                case E_ColorCorrectorPropertyGroup.kBlue:
                    changesApplyBlue = SystemResources.Frame.Surface.ChangesApplyBlue as DeviceProperty;
                    index = (int)E_ChangesApplyIndex.A;
                    break;
            }

            if (changesApplyBlue != null)
            {
                if (changesApplyBlue.Property != null)
                {
                    // XOR flips only the bits in the mask. With state 3 and a mask of 1, the new
                    // state is 2; applying it again gives 3. Convert.ToInt16 throws for values
                    // outside the Int16 range.
                    int state = System.Convert.ToInt16(changesApplyBlue.Property);
                    int newState = state ^ index;
                    changesApplyBlue.Property = newState;
                }
            }
        }

        /// <summary>
        /// Works like OnExecuteChangeOnApply1 but uses the second mask for each color, as listed in
        /// the switch.
        /// </summary>
        protected void OnExecuteChangeOnApply2(object sender, RoutedEventArgs e)
        {
            E_ColorCorrectorPropertyGroup propGroup =
                (E_ColorCorrectorPropertyGroup)Enum.Parse(typeof(E_ColorCorrectorPropertyGroup), ViewModel.SelectedRGBCorrector.ToString());

            DeviceProperty changesApplyBlue = null;
            int index = 0;
            switch (propGroup)
            {
                case E_ColorCorrectorPropertyGroup.kRed:
                    changesApplyBlue = SystemResources.Frame.Surface.ChangesApplyRed as DeviceProperty;
                    index = (int)E_ChangesApplyIndex.C;
                    break;
                case E_ColorCorrectorPropertyGroup.kGreen:
                    changesApplyBlue = SystemResources.Frame.Surface.ChangesApplyGreen as DeviceProperty;
                    index = (int)E_ChangesApplyIndex.C;
                    break;
                case E_ColorCorrectorPropertyGroup.kBlue:
                    changesApplyBlue = SystemResources.Frame.Surface.ChangesApplyBlue as DeviceProperty;
                    index = (int)E_ChangesApplyIndex.B;
                    break;
            }

            if (changesApplyBlue != null)
            {
                if (changesApplyBlue.Property != null)
                {
                    int state = System.Convert.ToInt16(changesApplyBlue.Property);
                    int newState = state ^ index;
                    changesApplyBlue.Property = newState;
                }
            }
        }


        #endregion

        #region PropertyChanged handling
        /// <summary>
        /// Scrolls the checked source button into view only while IsLocked is false; when locked
        /// the list keeps its position.
        /// </summary>
        protected void OnLogicalSourceButtonChecked(object sender, RoutedEventArgs e)
        {
            MMS_Toggle_Button button = sender as MMS_Toggle_Button;
            if (button != null)
            {
                if (ViewModel.IsLocked.Equals(false))//Always bring into view if on Locked Scroll mode
                {
                    button.BringIntoView();
                }
            }
        }

        /// <summary>
        /// The command parameter must be an AuxControlModel; its own SetValue performs the write.
        /// </summary>
        protected void ExecuteAuxBusTransitionSelect(object sender, ExecutedRoutedEventArgs e)
        {
            AuxControlModel model = e.Parameter as AuxControlModel;
            model.SetValue();
        }

        /// <summary>
        /// Parses the selected tab's Tag into E_TabItemName. Values other than the three named tabs
        /// fall back to SourceSelect.
        /// </summary>
        private void OnTabSelectionChanged(object sender, RoutedEventArgs e)
        {
            TabControl tabCnt = sender as TabControl;
            E_TabItemName count = (E_TabItemName)Enum.Parse(typeof(E_TabItemName), ((TabItem)tabCnt.SelectedItem).Tag.ToString());
            E_TabItemName tab = E_TabItemName.SourceSelect;

            if (count.Equals(E_TabItemName.SourceSelect))
                tab = E_TabItemName.SourceSelect;
            else if (count.Equals(E_TabItemName.YUVCorrection))
                tab = E_TabItemName.YUVCorrection;
            else if (count.Equals(E_TabItemName.RGBCorrection))
                tab = E_TabItemName.RGBCorrection;

            ViewModel.SelectedTabItem = tab;
        }

        /// <summary>
        /// Both list-ready handlers post the logical source message with the fixed index 12, which
        /// is passed on unchanged.
        /// </summary>
        protected void OnLogicalSourceListReady(object sender, EventArgs e)
        {
            Int32 index = 12;
            OnUpdateLogicalSource(index);
        }

        protected void OnSWPWSourcesListReady(object sender, EventArgs e)
        {
            Int32 index = 12;
            OnUpdateLogicalSource(index);
        }

        /// <summary>
        /// Posts the transition-enabled message with the fixed value 28 whenever the resource
        /// allocation list reports ready.
        /// </summary>
        private void OnResourceAllocListReady(object sender, EventArgs e)
        {
            OnUpdateAuxTransEnabled(28);
        }

        /// <summary>
        /// Executes the knob value enter.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            try
            {
                _currentKeypadKnob = sender as MMS_Knob_Control;
                PageModel.MasterKnobControl = _currentKeypadKnob;
                _keypadHeader = _currentKeypadKnob.Title;
                _knobValueMax = _currentKeypadKnob.KnobValueMax;
                _knobValueMin = _currentKeypadKnob.KnobValueMin;

                _keypad.HeaderMsg = _keypadHeader;
                _keypad.KnobMax = _knobValueMax;
                _keypad.KnobMin = _knobValueMin;
                IProperty prop = (sender as MMS_Knob_Control).KnobProperty;

                _keypad.Input = _currentKeypadKnob.KnobValue;
                _keypad.Tag = prop;

                // While the dialog is open, knob changes are mirrored into the keypad text through
                // OnKeypadTextInputUpdated.
                _currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);

                _keypad.ShowDialog();
                _currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Executes the filter knob value enter.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        protected void OnExecuteFilterKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            // Sets the master knob to the filter knob, then opens the text keyboard only when the
            // knob has a value, seeding it with that value and the knob title.
            try
            {
                FrameworkElement fe = (FrameworkElement)sender;
                MMS_Knob_Control knob = sender as MMS_Knob_Control;
                PageModel.MasterKnobControl = knob;

                if (knob.KnobValue != null)
                {
                    _keyboard.Input = knob.KnobValue;
                    _keyboard.HeaderMsg = knob.Title.ToString();
                    _keyboard.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Re-reads the keypad from the sender, then either resets the property to its default (for
        /// the input IsDot accepts) or applies the value. The SwPvw knob value is looked up in the
        /// logical source list, with -999 meaning not found. The listed PIDs go through
        /// SetTransition, PID 4184 is ignored, and anything else is written directly.
        /// </summary>
        protected void keypad_Enter(object sender, object Value)
        {
            _keypad = (SWR_Num_Input)sender;
            try
            {
                IProperty property = _keypad.Tag as IProperty;

                if (!MMSMasterHelper.IsDot(Value))
                {
                    if (_currentKeypadKnob.Name.Equals("SourceNumberSwPvw_Select_Knob"))
                    {
                        int index;
                        index = ViewModel.GetLogicalSourceListModelIndex(Convert.ToInt16(Value));
                        if (index != -999)
                        {
                            ViewModel.SourceNumberValue = index;
                            SetTransition(Convert.ToInt32(ViewModel.LogicalSourceListModel[index].ID));
                        }
                    }
                    else if ((int)property.PID == 4170 || (int)property.PID == 4182 || (int)property.PID == 4183)
                    {
                        SetTransition(Convert.ToInt32(Value));
                    }
                    else if ((int)property.PID == 4184)
                    {
                        //do nothing. knob does not accept user inputs
                    }
                    else
                    {
                        property.Property = Value;                        
                    }
                }
                else
                {
                    property.SetDefaultProperty(_keypad.DataType);
                }
                // On success the keypad is hidden and the master knob cleared. On an exception the
                // keypad is hidden too, but MasterKnobControl keeps its reference.
                _keypad.Visibility = Visibility.Hidden;
                PageModel.MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                _keypad.Visibility = Visibility.Hidden;
            }
        }

        protected void keypad_Cancel(object sender)
        {
            try
            {
                PageModel.MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);

            }
        }

        /// <summary>
        /// Re-attaches the live-update handler when the keypad reports IsUpdateStopAwhile, pairing
        /// with OnStopUpdateTextInput, then writes the trimmed value unless IsDot rejects it.
        /// </summary>
        protected void OnKeypad_Trim(object sender, object Value)
        {
            try
            {
                if (_keypad.IsUpdateStopAwhile)
                {
                    _currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                }
                if (false == MMSMasterHelper.IsDot(Value))
                {
                    IProperty property = _keypad.Tag as IProperty;

                    property.Property = Value;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected void OnKeypadTextInputUpdated(object sender, object value)
        {
            try
            {
                // Shows the knob's new value as text in the open keypad.
                _keypad.UpdateTextInput(value.ToString());
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected void OnStopUpdateTextInput(object sender, object Value)
        {
            try
            {
                _currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Non-null text becomes the filter for both the model and the list, and the keyboard is
        /// hidden. A null entry keeps the keyboard open and replaces its header with the localized
        /// prompt.
        /// </summary>
        private void Keyboard_Enter(object sender, object value)
        {
            try
            {
                if (value != null)
                {
                    String text = value.ToString();
                    ViewModel.LogicalSourceFilterModel.FilterText = text;
                    ViewModel.SourceListInstance.SetFilterText(text);
                    _keyboard.Visibility = Visibility.Hidden;
                }
                else
                {
                    _keyboard.HeaderMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/KeyboardMsg").InnerText;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                _keyboard.Visibility = Visibility.Hidden;
            }
        }

        private void Keyboard_Cancel(object sender)
        {
            try
            {
                PageModel.MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                _keyboard.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Executes the knob value set.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="Value">The new knob value.</param>
        protected void OnKnobValueSet(Object sender, Object Value)
        {
            try
            {
                MMS_Knob_Control knob = (MMS_Knob_Control)sender;
                Devices.IProperty prop = knob.KnobProperty;
                if (!ViewModel.LogicalSourceFilterModel.IsFilter)
                {
                    if (knob.Name.Equals("SourceNumberSwPvw_Select_Knob"))
                    {
                        // The turn is measured against the knob's current value. Value 7 with
                        // KnobValue 5 gives diff 2, so SourceNumberValue 10 becomes 12.
                        int diff = (int)Value - (int)knob.KnobValue;
                        int index = (int)ViewModel.SourceNumberValue + diff;
                        // The new index is used only if it is at least 0 and below Count.
                        // Otherwise the turn is dropped and nothing is sent.
                        if (index < ViewModel.LogicalSourceListModel.Count && index >= 0)
                        {
                            ViewModel.SourceNumberValue = index;
                            SetTransition(Convert.ToInt32(ViewModel.LogicalSourceListModel[index].ID));
                        }
                    }
                    else if ((int)prop.PID == 4170 || (int)prop.PID == 4182 || (int)prop.PID == 4183)
                    {
                        if (knob.IsKnobHardware)
                        {
                            // A hardware knob delivers a step, not a target. KnobValue 10 with
                            // Value -1 sends source 9, while an on-screen knob's Value is used as
                            // the ID itself.
                            int newID = Convert.ToInt32(knob.KnobValue) + Convert.ToInt32(Value);
                            SetTransition(Convert.ToInt32(newID));
                        }
                        else
                        {
                            SetTransition(Convert.ToInt32(Value));
                        }
                    }
                    else if ((int)prop.PID == 4184)
                    {
                        //do nothing. knob does not accept user inputs
                    }
                    else
                    {
                        prop.Property = Value;                       
                    }
                }
                else
                {
                    // Starts at Int16.MinValue and is written only when GetSourceInt returns true,
                    // with SetType set to kValue just before the write.
                    Int16 index = Int16.MinValue;
                    int kv = Convert.ToInt32(knob.KnobValue);
                    if (ViewModel.LogicalSourceFilterModel.GetSourceInt(knob.IsValueIncrease, kv, out index))
                    {
                        prop.SetType = SharedEnums.E_Cpl2SetType.kValue;
                        prop.Property = index;                       
                    }
                }

                // Makes the knob just turned the master knob, without reassigning when it already
                // is.
                if (PageModel.MasterKnobControl != knob)
                    PageModel.MasterKnobControl = knob;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private delegate void BringIntoVieweCallBack(int sourceAliasID);

        /// <summary>
        /// Reacts only when the new value is true: it clears the master knob, then fills knob slots
        /// 0 to 4 for the named canvas. Unused slots are set to null so knobs from the previous
        /// canvas do not linger. Unknown canvas names leave the slots as they were.
        /// </summary>
        protected void OnAuxBusCanvasChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool value = System.Convert.ToBoolean(e.NewValue);
                if (value)
                {
                    PageModel.MasterKnobControl = null;// reset master knob control reference

                    FrameworkElement cntl = sender as FrameworkElement;
                    switch (cntl.Name)
                    {
                        case "SourceSelect_Canvas":
                            UpdatePageModelSourceSelectKnobControl(ViewModel.SelectedAuxBusSource);
                            break;
                        case "Gain_Controls_Canvas":
                            PageModel.KnobControls[(int)E_DynamicKnobIndex.k1_0] = VidProc_LumGain_Knob;
                            PageModel.KnobControls[(int)E_DynamicKnobIndex.k1_1] = VidProc_Black_Knob;
                            PageModel.KnobControls[(int)E_DynamicKnobIndex.k1_2] = VidProc_ChromaGain_Knob;
                            PageModel.KnobControls[(int)E_DynamicKnobIndex.k1_3] = null;
                            PageModel.KnobControls[(int)E_DynamicKnobIndex.k1_4] = null;
                            break;
                        case "Offsets_Controls_Canvas":
                            PageModel.KnobControls[(int)E_DynamicKnobIndex.k1_0] = VidProc_CbGain_Knob;
                            PageModel.KnobControls[(int)E_DynamicKnobIndex.k1_1] = VidProc_CbOffset_Knob;
                            PageModel.KnobControls[(int)E_DynamicKnobIndex.k1_2] = VidProc_CrGain_Knob;
                            PageModel.KnobControls[(int)E_DynamicKnobIndex.k1_3] = VidProc_CrOffset_Knob;
                            PageModel.KnobControls[(int)E_DynamicKnobIndex.k1_4] = null;
                            break;
                        case "RGBCorrectKnob_Canvas":
                            PageModel.KnobControls[(int)E_DynamicKnobIndex.k1_0] = RGBCorrect_RedGain_Knob;
                            PageModel.KnobControls[(int)E_DynamicKnobIndex.k1_1] = RGBCorrect_RedLift_Knob;
                            PageModel.KnobControls[(int)E_DynamicKnobIndex.k1_2] = RGBCorrect_RedGamma_Knob;
                            PageModel.KnobControls[(int)E_DynamicKnobIndex.k1_3] = null;
                            PageModel.KnobControls[(int)E_DynamicKnobIndex.k1_4] = null;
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
        /// Switched preview buses get only the SwPvw source knob. Every other bus type gets the
        /// source number knob plus the filter knob.
        /// </summary>
        private void UpdatePageModelSourceSelectKnobControl(int selectedAuxBusSourceIndex)
        {
            AuxBusSourceModel itemSelected = SourceOpsAuxBus_ViewModel.Instance.AuxBusSourceListModel[selectedAuxBusSourceIndex];

            if (!itemSelected.AuxBusType.Equals(ViewModel.SwitchedPreview))
            {
                PageModel.KnobControls[(int)E_DynamicKnobIndex.k1_0] = SourceNumber_Select_Knob;
                PageModel.KnobControls[(int)E_DynamicKnobIndex.k1_1] = Source_Filter;
                PageModel.KnobControls[(int)E_DynamicKnobIndex.k1_2] = null;
                PageModel.KnobControls[(int)E_DynamicKnobIndex.k1_3] = null;
                PageModel.KnobControls[(int)E_DynamicKnobIndex.k1_4] = null;
            }
            else
            {
                PageModel.KnobControls[(int)E_DynamicKnobIndex.k1_0] = SourceNumberSwPvw_Select_Knob;
                PageModel.KnobControls[(int)E_DynamicKnobIndex.k1_1] = null;
                PageModel.KnobControls[(int)E_DynamicKnobIndex.k1_2] = null;
                PageModel.KnobControls[(int)E_DynamicKnobIndex.k1_3] = null;
                PageModel.KnobControls[(int)E_DynamicKnobIndex.k1_4] = null;
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// PageModel and ViewModel share the one _viewModel field. The setter casts, so assigning
        /// any other PageModelBase type throws InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel
        {
            get
            {
                return _viewModel;
            }
            protected set
            {
                _viewModel = (SourceOpsAuxBus_ViewModel)value;
            }
        }
        public SourceOpsAuxBus_ViewModel ViewModel
        {
            get
            {
                return _viewModel;

            }
        }
    }
}
