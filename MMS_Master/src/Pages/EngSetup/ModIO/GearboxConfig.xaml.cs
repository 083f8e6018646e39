/*
 * Hosts the gearbox configuration page. The constructor creates a GearboxConfigVM as the
 * DataContext, stores the page in a static slot, and only then loads the XAML. Other code reaches
 * the page through GetInstance and reaches the view model through ViewModel or PageModel, both of
 * which read DataContext. Resubscribe reattaches the view model before the base class runs.
 * CleanUpResources disposes the view model, calls eight reset methods in a fixed order, and
 * finishes in the base class.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using MMS_Master.CustomControls;

namespace MMS_Master.Pages.EngSetup.ModIO
{
    /// <summary>
    /// Interaction logic for GearboxConfig.xaml
    /// </summary>
    public partial class GearboxConfig : PageBase
    {
        /// <summary>
        /// Holds the most recently constructed page. Each new construction overwrites it, so
        /// GetInstance does not return earlier instances.
        /// </summary>
        private static GearboxConfig _this;
        internal GearboxConfig UserControl;
        internal Canvas Conversion_8x4_Canvas;
        internal ItemsControl InputList1;
        internal ItemsControl InputList2;
        internal ItemsControl SetDefList;
        internal Canvas EnchiladaMatchSetDef_Canvas;
        internal MMS_Toggle_Button ScalarModeBypassButton;
        internal MMS_Toggle_Button ScalarModeMatchSyncButton;
        internal MMS_Toggle_Button ScalarModeGearboxButton;
        internal MMS_Toggle_Button ScalarModeMatchDefButton;
        internal Canvas EnchiladaMatchSetDefControl_Canvas;
        internal Parameter_Group.Parameter_Group EnchiladaSystemVideoFormat_PG;
        internal MMS_Check_Box EnchiladaAutoSense_Button;
        internal Canvas InputOutputFormat;
        internal MMS_Toggle_Button Format4KSDQSBtn;
        internal MMS_Toggle_Button Format4K2SIBtn;
        internal MMS_Toggle_Button Format2160pBtn;
        internal MMS_Toggle_Button Format1080pABtn;
        internal MMS_Toggle_Button Format1080pBBtn;
        internal MMS_Toggle_Button Format1080pBtn;
        internal MMS_Toggle_Button Format1080sfBtn;
        internal MMS_Toggle_Button Format1080iBtn;
        internal MMS_Toggle_Button Format720pBtn;
        internal MMS_Toggle_Button Format4x3Btn;
        internal MMS_Toggle_Button Format16x8Btn;
        internal MMS_Toggle_Button SyncScaleButton;
        internal MMS_Toggle_Button FormatLetterButton;
        internal MMS_Toggle_Button FormatPillarButton;
        internal MMS_Toggle_Button HCenterButton;
        internal MMS_Toggle_Button VCenterButton;
        internal Parameter_Group.Parameter_Group EnchiladaSetCrop_Params;
        internal Parameter_Group.Parameter_Group EnchiladaSetMatte_Params;

        private string CanvasName { get; set; }

        /// <summary>
        /// Constructor of the page.
        /// Initializes all internal data and specific functionality related to this page.
        /// </summary>
        public GearboxConfig()
        {
            // The view model is assigned before InitializeComponent, so it already exists when the
            // XAML loads and its bindings are created.
            this.DataContext = new ViewModels.EngSetup.ModIO.GearboxConfigVM();
            // Set before InitializeComponent, so GetInstance already returns this page while the
            // components are being initialized.
            _this = this;

            InitializeComponent();
        }

        /// <summary>
        /// Gets the instance of this object to be used in order to reference the non-static objects of the page.
        /// </summary>
        /// <returns>Object instance of this class.</returns>
        public static GearboxConfig GetInstance()
        {
            // Returns null if no page has been constructed yet.
            return _this;
        }

        /// <summary>
        /// A property providing access to the page's ViewModel.
        /// </summary>
        override public PageModelBase PageModel
        {
            get { return ViewModel; }
            // The cast throws InvalidCastException when the value is not a GearboxConfigVM.
            protected set { this.DataContext = (ViewModels.EngSetup.ModIO.GearboxConfigVM)value; }
        }

        /// <summary>
        /// Page's ViewModel accessible in code files.
        /// </summary>
        public ViewModels.EngSetup.ModIO.GearboxConfigVM ViewModel
        {
            // Returns null if DataContext is null, and throws if DataContext holds any other type.
            get { return (ViewModels.EngSetup.ModIO.GearboxConfigVM)this.DataContext; }
        }

        public override void Resubscribe()
        {
            // The view model subscribes again before the base class finishes its own
            // resubscription.
            ViewModel.Subscribe();

            base.Resubscribe();
        }

        override public void CleanUpResources()
        {
            // The view model is disposed before the reset calls run.
            ViewModel.Dispose();

            ResetMatchDefsStates();
            ResetSetDefsStates();
            ResetMatchDefsEngStates();
            ResetSetDefsEngStates();
            ResetOutputMappingState();
            ResetAuxBusMappingPerSuiteState();
            ResetSystemConfigState();
            ResetSystemSwitcherState();

            // Cleanup in the base class runs last, after this page's disposal and resets.
            base.CleanUpResources();
        }
    }
}
