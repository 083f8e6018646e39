/*
 * A view model for an acquire area that owns a mix-effect child and a DPM channel child, and both
 * children share one selection manager. While subscribed, it listens to the system config frame
 * video mode and derives the 4K, SDQS and 2SI flags from it. It also derives the 8K button label
 * and can force the HD option back on. Each mode change, and each HD toggle from the command, ends
 * with a refresh of the mix-effect selection. Subscribe and Unsubscribe must be called in pairs,
 * because the handler is attached to a property that other code also uses. The static Instance()
 * returns the last instance that was constructed.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Devices.CplParameters;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Pages.EngSetup;
using MMS_Master.Properties;
using SharedEnums;
using System.Windows.Controls;
using CsLib;
using UIShared.ViewModel;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public class EffectStoresViewersModel : EngAcquireAreaLogicalPhysicalViewModel
    {
        #region Members and Fields
        /// <summary>
        /// Set in the constructor to the most recently built instance, so Instance() returns null
        /// until one exists and returns the newest one after that.
        /// </summary>
        private static EffectStoresViewersModel _effectStoresViewersModel = null;
        /// <summary>
        /// Forced back to true on every frame mode change when the mode is not in the
        /// Is4KFrameOperatingMode set.
        /// </summary>
        private bool isHDSelected = true; // false-"4K DVE (2 Inputs)" ; true-"HD M/E or Clean Feed"
        private bool is4KFOM = false;
        private bool isSDQS = false;
        private bool is2SI = false;
        /// <summary>
        /// The starting text matches the SDQS branch, and it is replaced on the first config
        /// change.
        /// </summary>
        string button8KAcquireLabel = "8K SDQS\r\nQuad Link";
        private bool enable4KButton = true;
        private bool enableKeyerPairReleaseButton = false;

        #endregion

        #region Properties
        public override string Name { get { return Resources.EFFECTS_DPMS_VIEWERS; } }
        public override EngAcquireArea AreaType { get { return EngAcquireArea.EffectsStoresViewers; } }

        /// <summary>
        /// Each setter raises PropertyChanged only when the value really changes, so the handler's
        /// repeated assignments do not trigger redundant rebinds.
        /// </summary>
        public bool IsHDSelected
        {
            get { return isHDSelected; }
            set
            {
                if (isHDSelected != value)
                {
                    isHDSelected = value;
                    OnPropertyChanged("IsHDSelected");
                }
            }
        }

        public bool Is4KFOM
        {
            get { return is4KFOM; }
            set
            {
                if (is4KFOM != value)
                {
                    is4KFOM = value;
                    OnPropertyChanged("Is4KFOM");
                }
            }
        }

        public bool IsSDQS
        {
            get { return isSDQS; }
            set
            {
                if (isSDQS != value)
                {
                    isSDQS = value;
                    OnPropertyChanged("IsSDQS");
                }
            }
        }

        public bool Is2SI
        {
            get { return is2SI; }
            set
            {
                if (is2SI != value)
                {
                    is2SI = value;
                    OnPropertyChanged("Is2SI");
                }
            }
        }

        public string Button8KAcquireLabel
        {
            get { return button8KAcquireLabel; }
            set
            {
                if (this.button8KAcquireLabel != value)
                {
                    button8KAcquireLabel = value;
                    OnPropertyChanged("Button8KAcquireLabel");
                }
            }
        }

        public bool Enable4KButton
        {
            get { return enable4KButton; }
            set
            {
                if (enable4KButton != value)
                {
                    enable4KButton = value;
                    OnPropertyChanged("Enable4KButton");
                }
            }
        }

        public bool EnableKeyerPairReleaseButton
        {
            get { return enableKeyerPairReleaseButton; }
            set
            {
                if (enableKeyerPairReleaseButton != value)
                {
                    enableKeyerPairReleaseButton = value;
                    OnPropertyChanged("EnableKeyerPairReleaseButton");
                }
            }
        }


        public MixEffectViewModel MixEffect { get; private set; }
        public DPMChannelViewModel DPMChannel { get; private set; }
        /// <summary>
        /// Assigned in the constructor as a RelayCommand that runs ExecuteIsHDSelectedCommand.
        /// </summary>
        public ICommand IsHDSelectedCommand { get; set; }
        #endregion

        #region Constructor
        public EffectStoresViewersModel()
        {
            this.MixEffect = new MixEffectViewModel();
            this.Add(this.MixEffect);
            this.InitializeSelectionManager();

            // DPMChannel is not passed to Add; it shares selection state by being given the same
            // SelectionManager that InitializeSelectionManager set up just above.
            this.DPMChannel = new DPMChannelViewModel();
            this.DPMChannel.SelectionManager = this.SelectionManager;
            this.IsHDSelectedCommand = new RelayCommand(this.ExecuteIsHDSelectedCommand);
            EffectStoresViewersModel._effectStoresViewersModel = this;
        }
        #endregion

        #region Public Methods
        public static EffectStoresViewersModel Instance()
        {
            return _effectStoresViewersModel;
        }

        /// <summary>
        /// Attaches the frame mode handler before base subscription. Calling Subscribe twice
        /// without Unsubscribe would register the handler twice, so it would run twice per change.
        /// </summary>
        public override void Subscribe()
        {
            this.SubscribeToSystemConfigProperties();
            base.Subscribe();
        }

        public override void Unsubscribe()
        {
            this.UnsubscribeToSystemConfigProperties();
            base.Unsubscribe();
        }
        #endregion

        #region Private Methods
        private void SubscribeToSystemConfigProperties()
        {
            // The property must be a DeviceProperty; otherwise the cast yields null and the +=
            // throws.
            var frameSystemConfigFrameVideoMode = SystemResources.Frame.SystemConfig.FrameVideoMode as DeviceProperty;
            frameSystemConfigFrameVideoMode.PropertyChanged += OnSystemConfigPropertyChanged;
        }

        private void UnsubscribeToSystemConfigProperties()
        {
            var frameSystemConfigFrameVideoMode = SystemResources.Frame.SystemConfig.FrameVideoMode as DeviceProperty;
            frameSystemConfigFrameVideoMode.PropertyChanged -= OnSystemConfigPropertyChanged;
        }

        /// <summary>
        /// Ignores which property changed and recomputes all three flags from the current mode.
        /// Enum.ToObject also accepts a number that matches no named member, and such a value
        /// matches none of the mode checks in Is4KFrameOperatingMode.
        /// </summary>
        private void OnSystemConfigPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (SystemResources.Frame.SystemConfig.FrameVideoMode?.Property != null)
                {
                    Is4KFOM = Is4KFrameOperatingMode((eFrameVideoMode)Enum.ToObject(typeof(eFrameVideoMode), SystemResources.Frame.SystemConfig.FrameVideoMode.Property));
                    IsSDQS = PageModelBase.is8kQuadFrameVideoMode((eFrameVideoMode)Enum.ToObject(typeof(eFrameVideoMode), SystemResources.Frame.SystemConfig.FrameVideoMode.Property));
                    Is2SI = PageModelBase.is8k2SIFrameVideoMode((eFrameVideoMode)Enum.ToObject(typeof(eFrameVideoMode), SystemResources.Frame.SystemConfig.FrameVideoMode.Property));

                    // The label depends only on the SDQS flag, so any non-SDQS mode, including one
                    // where 2SI is also false, shows the 2SI text.
                    if (IsSDQS)
                    {
                        Button8KAcquireLabel = "8K SDQS\r\nQuad Link";
                    }
                    else
                    {
                        Button8KAcquireLabel = "8K 2SI\r\nQuad Link";
                    }

                    // In a 4K-set mode the current HD choice is kept; in any other mode it resets
                    // to true.
                    if (!Is4KFOM)
                        IsHDSelected = true;

                    // The refresh goes through the static MixEffectViewModel.Instance() rather
                    // than this.MixEffect.
                    MixEffectViewModel.Instance().UpdateSelection();
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so flags set before the failure keep their
                // new values.
                LogManager.LogException(ex);
            }
       }

        /// <summary>
        /// True for 32 interlaced modes: 4k (6), 4ke (10, including 60i Band1 and Band2A), 8k2si
        /// (8) and 8k quad (8). Every other mode returns false, so the 8k2si and 8k quad modes also
        /// count as 4K here.
        /// </summary>
        public bool Is4KFrameOperatingMode(eFrameVideoMode mode)
        {
            switch (mode)
            {
                case eFrameVideoMode.Frame_4k_Band1_50i:
                case eFrameVideoMode.Frame_4k_Band2A_50i:
                case eFrameVideoMode.Frame_4k_Band2B_50i:
                case eFrameVideoMode.Frame_4k_Band3_50i:
                case eFrameVideoMode.Frame_4k_Band1_59_94i:
                case eFrameVideoMode.Frame_4k_Band2A_59_94i:
                case eFrameVideoMode.Frame_4ke_Band1_50i:
                case eFrameVideoMode.Frame_4ke_Band2A_50i:
                case eFrameVideoMode.Frame_4ke_Band2B_50i:
                case eFrameVideoMode.Frame_4ke_Band3_50i:
                case eFrameVideoMode.Frame_4ke_Band1_59_94i:
                case eFrameVideoMode.Frame_4ke_Band2A_59_94i:
                case eFrameVideoMode.Frame_4ke_Band2B_59_94i:
                case eFrameVideoMode.Frame_4ke_Band3_59_94i:
                case eFrameVideoMode.Frame_4ke_Band1_60i:
                case eFrameVideoMode.Frame_4ke_Band2A_60i:
                case eFrameVideoMode.Frame_8k2si_Band1_50i:
                case eFrameVideoMode.Frame_8k2si_Band2A_50i:
                case eFrameVideoMode.Frame_8k2si_Band2B_50i:
                case eFrameVideoMode.Frame_8k2si_Band3_50i:
                case eFrameVideoMode.Frame_8k2si_Band1_59_94i:
                case eFrameVideoMode.Frame_8k2si_Band2A_59_94i:
                case eFrameVideoMode.Frame_8k2si_Band2B_59_94i:
                case eFrameVideoMode.Frame_8k2si_Band3_59_94i:
                case eFrameVideoMode.Frame_8k_Quad_Band1_50i:
                case eFrameVideoMode.Frame_8k_Quad_Band2A_50i:
                case eFrameVideoMode.Frame_8k_Quad_Band2B_50i:
                case eFrameVideoMode.Frame_8k_Quad_Band3_50i:
                case eFrameVideoMode.Frame_8k_Quad_Band1_59_94i:
                case eFrameVideoMode.Frame_8k_Quad_Band2A_59_94i:
                case eFrameVideoMode.Frame_8k_Quad_Band2B_59_94i:
                case eFrameVideoMode.Frame_8k_Quad_Band3_59_94i:
                    return true;

                default: return false;
            }
        }

        /// <summary>
        /// Convert.ToBoolean accepts a bool or the text "True"/"False", maps null to false, and
        /// throws on other strings. The mix-effect selection is refreshed after the flag is
        /// updated.
        /// </summary>
        void ExecuteIsHDSelectedCommand(object isHDSelected)
        {
            IsHDSelected = Convert.ToBoolean(isHDSelected);
            MixEffectViewModel.Instance().UpdateSelection();
        }

        /// <summary>
        /// Pushes the area's new suite into both children so that their views follow it.
        /// </summary>
        protected override void OnCurrentSuiteChanged()
        {
            this.MixEffect.CurrentSuite = this.CurrentSuite;
            this.DPMChannel.CurrentSuite = this.CurrentSuite;
        }
        #endregion
    }
}
