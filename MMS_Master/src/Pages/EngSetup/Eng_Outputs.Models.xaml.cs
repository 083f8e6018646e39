/*
 * Defines the bindable models and UI update messages behind an engineering setup page for outputs.
 * PhysicalOutputModel describes one output: it builds its label and device ID from its displayed
 * number and the parent view model's frame type. It follows the parent's selected output through
 * the parent's PropertyChanged event, and fills its link and payload state from two CPL
 * subscriptions once Subscribe is called. LogicalAuxBusModel holds a suite/aux pair with a checked
 * flag. The factory wraps an Eng_Outputs control and an index into a message whose UpdateUI
 * forwards that index to the matching update method on the control's ViewModel.
 */
using System;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CplClient;
using UIShared.ViewModel;
using SharedEnums;
using UIShared.UIUpdate;
using UIShared;
using MMS_Master;
using SwitcherMenuShared;

namespace MMS_Master.Pages.EngSetup
{
    public class PhysicalOutputModel : ModelBase
    {
        /// <summary>
        /// Offsets for numbering extra outputs: displayed numbers above these values count as
        /// modular or HDMI IO, and the label shows the difference, for example Mustang displayed 83
        /// gives "M3".
        /// </summary>
        private int firstMustangModIO = 80;
        private int firstSalsaModIO = 80;
        private int firstEnchiladaModIO = 64;
        private int firstSlapshotHDMI = 500;

        /// <summary>
        /// The parent must be non-null because its frame-type flags and PropertyChanged event are
        /// used right away. Subscribing to that event is what keeps IsChecked in step with the
        /// parent's selection.
        /// </summary>
        public PhysicalOutputModel(int index, int displayIndex, Eng_Outputs_ViewModel parent)
        {
            OutputIndex = index;
            DisplayedIndex = displayIndex;

            // The device ID is offset by DisplayedIndex, not OutputIndex, so e.g. DisplayedIndex 3
            // gives OUTLETS_01 + 3.
            DID = SharedEnums.E_DID.OUTLETS_01 + DisplayedIndex;
            this.parent = parent;

            parent.PropertyChanged += OnParentPropertyChanged;

            // HDMI is tested before modular IO. On a Slapshot frame, displayed 503 gives the label
            // "MP3" over "503"; plain outputs get "Output" over the number.
            if (IsHDMIIO)
                ModularIOName = string.Format("MP{0}", (DisplayedIndex - firstSlapshotHDMI)) + "\n" + DisplayedIndex.ToString();
            else if (IsModularIO)
            {
                // The final else uses the Enchilada offset, and IsModularIO is only true in that
                // case for Enchilada or Schooner frames, so both share it (displayed 66 gives
                // "M2").
                if (parent.IsMustang)
                    ModularIOName = string.Format("M{0}", (DisplayedIndex - firstMustangModIO)) + "\n" + DisplayedIndex.ToString();
                else if (parent.IsSalsa)
                    ModularIOName = string.Format("M{0}", (DisplayedIndex - firstSalsaModIO)) + "\n" + DisplayedIndex.ToString();
                else
                    ModularIOName = string.Format("M{0}", (DisplayedIndex - firstEnchiladaModIO)) + "\n" + DisplayedIndex.ToString();
            }
                
            else
                ModularIOName = string.Format("Output\n{0}", DisplayedIndex.ToString());
            // Only the starting state; after this, OnParentPropertyChanged sets IsChecked from the
            // parent's SelectedPhysicalOutput.
            IsChecked = (index == 0); //first physical output checked by default
        }

        public SharedEnums.E_DID DID { get; set; }

        public int OutputIndex { get; private set; }

        public int DisplayedIndex { get; private set; }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so each frame type is paired with its own threshold.
        /// The threshold is offset + 1: on Enchilada or Schooner, displayed 64 is not modular and
        /// 65 is.
        /// </summary>
        public bool IsModularIO
        {
            get { return ((parent.IsEnchilada || parent.IsSchooner) && (DisplayedIndex >= (firstEnchiladaModIO + 1)) || (parent.IsMustang && DisplayedIndex >= (firstMustangModIO + 1))  || (parent.IsSalsa && DisplayedIndex >= (firstSalsaModIO + 1)) ); }
        }

        public bool IsHDMIIO
        {
            // True only on Slapshot frames for displayed numbers 501 and up.
            get { return (parent.IsSlapshot && (DisplayedIndex >= (firstSlapshotHDMI + 1))); }
        }

        public bool IsModularIOHDMIIO
        {
            get { return (IsModularIO || IsHDMIIO); }
        }

        /// <summary>
        /// Read live from SystemResources on every get, so the result follows the frame's current
        /// resource counts. Any OutputIndex below the video output count is available whatever its
        /// type. Otherwise the displayed number must fall in offset+1 up to offset+count. For
        /// example, a Mustang with 4 modular IO allows displayed 81 to 84, and 85 is unavailable.
        /// </summary>
        public bool IsAvailableInCurrentSystem
        {
            get
            {
                bool isAvailable = false;
                
                // All Video Outputs
                if (OutputIndex < SystemResources.Frame.ResourceModel.NumberOfVideoOutput)
                {
                    isAvailable = true;
                }
                // Slapshot HDMI IO
                else if (parent.IsSlapshot && DisplayedIndex >= (firstSlapshotHDMI + 1) && DisplayedIndex < (firstSlapshotHDMI + 1 + SystemResources.Frame.ResourceModel.NumberOfHDMIOutput))
                {
                    isAvailable = true;
                }
                // Mustang Modular IO
                else if (parent.IsMustang && DisplayedIndex > firstMustangModIO && DisplayedIndex < (firstMustangModIO + 1 + SystemResources.Frame.ResourceModel.NumberOfModularIO))
                {
                    isAvailable = true;
                }
                // Salsa Modular IO
                else if (parent.IsSalsa && DisplayedIndex > firstSalsaModIO && DisplayedIndex < (firstSalsaModIO + 1 + SystemResources.Frame.ResourceModel.NumberOfModularIO))
                {
                    isAvailable = true;
                }
                // Enchilada Modular IO            
                else if ((parent.IsEnchilada || parent.IsSchooner) && DisplayedIndex > firstEnchiladaModIO && DisplayedIndex < (firstEnchiladaModIO + 1 + SystemResources.Frame.ResourceModel.NumberOfModularIO))
                {
                    isAvailable = true;
                }

                return isAvailable;
            }
        }

        #region --- Bindable Properties ---

        /// <summary>
        /// Holds LinkName while payload ID is enabled and an empty string otherwise. Both
        /// subscription handlers recompute it, so the result is the same whichever reply arrives
        /// first.
        /// </summary>
        private string _lineOneText;
        public string LineOneText
        {
            get { return _lineOneText; }
            set
            {
                if (_lineOneText == value) return;

                _lineOneText = value;
                OnPropertyChanged("LineOneText");
            }
        }

        private string outputName;
        public string OutputName
        {
            get { return outputName; }
            set
            {
                if (outputName != value)
                {
                    outputName = value;
                    OnPropertyChanged("OutputName");
                }
            }
        }

        private string outputBlankingName = string.Empty;
        public string OutputBlankingName
        {
            get { return outputBlankingName; }
            set
            {
                if (outputBlankingName != value)
                {
                    outputBlankingName = value;
                    OnPropertyChanged("OutputBlankingName");
                }
            }
        }

        private string sourceName;
        public string SourceName
        {
            get { return sourceName; }
            set
            {
                if (sourceName != value)
                {
                    sourceName = value;
                    OnPropertyChanged("SourceName");
                }
            }
        }

        private string suiteName;
        public string SuiteName
        {
            get { return suiteName; }
            set
            {
                if (suiteName != value)
                {
                    suiteName = value;
                    OnPropertyChanged("SuiteName");
                }
            }
        }

        private string modularIOName;
        public string ModularIOName
        {
            get { return modularIOName; }
            set
            {
                if (modularIOName != value)
                {
                    modularIOName = value;
                    OnPropertyChanged("ModularIOName");
                }
            }
        }

        /// <summary>
        /// Every model sharing this parent runs this on each selection change. Only those whose
        /// OutputIndex equals SelectedPhysicalOutput become checked, and the rest are cleared. The
        /// ordinal name match ignores any other parent property.
        /// </summary>
        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedPhysicalOutput", StringComparison.Ordinal))
            {
                IsChecked = (OutputIndex == this.parent.SelectedPhysicalOutput);
            }
        }

        private bool isChecked;
        public bool IsChecked
        {
            get
            {
                return isChecked;
            }

            // The setter is private, so the selection can change only through the constructor
            // default or the parent's SelectedPhysicalOutput.
            private set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        private bool _isEnabled = true;
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (_isEnabled == value) return;
                _isEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }

        private bool isTopBracketVisible;
        public bool IsTopBracketVisible
        {
            get { return isTopBracketVisible; }
            set
            {
                if (isTopBracketVisible == value) return;
                isTopBracketVisible = value;
                OnPropertyChanged("IsTopBracketVisible");
            }
        }

        private bool isUpperCenterBracketVisible;
        public bool IsUpperCenterBracketVisible
        {
            get { return isUpperCenterBracketVisible; }
            set
            {
                if (isUpperCenterBracketVisible == value) return;
                isUpperCenterBracketVisible = value;
                OnPropertyChanged("IsUpperCenterBracketVisible");
            }
        }

        private bool isLowerCenterBracketVisible;
        public bool IsLowerCenterBracketVisible
        {
            get { return isLowerCenterBracketVisible; }
            set
            {
                if (isLowerCenterBracketVisible == value) return;
                isLowerCenterBracketVisible = value;
                OnPropertyChanged("IsLowerCenterBracketVisible");
            }
        }

        private bool isBottomBracketVisible;
        public bool IsBottomBracketVisible
        {
            get { return isBottomBracketVisible; }
            set
            {
                if (isBottomBracketVisible == value) return;
                isBottomBracketVisible = value;
                OnPropertyChanged("IsBottomBracketVisible");
            }
        }

        private bool isUpperBracketVisible;
        public bool IsUpperBracketVisible
        {
            get { return isUpperBracketVisible; }
            set
            {
                if (isUpperBracketVisible != value)
                {
                    isUpperBracketVisible = value;
                    OnPropertyChanged("IsUpperBracketVisible");
                }
            }
        }

        private bool isLowerBracketVisible;
        public bool IsLowerBracketVisible
        {
            get { return isLowerBracketVisible; }
            set
            {
                if (isLowerBracketVisible != value)
                {
                    isLowerBracketVisible = value;
                    OnPropertyChanged("IsLowerBracketVisible");
                }
            }
        }

        private string name;
        public string Name
        {
            get { return name; }
            set
            {
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        private short auxBus;
        public short AuxBus
        {
            get { return auxBus; }
            set
            {
                if (auxBus == value)
                    return;
                auxBus = value;
                OnPropertyChanged("AuxBus");
            }
        }

        private bool _is4K = false;
        public bool Is4K
        {
            get { return _is4K; }
            set
            {
                if (_is4K == value) return;
                _is4K = value;
                OnPropertyChanged("Is4K");
            }
        }

        /// <summary>
        /// Starts at Link 1 so the view shows a link before the first payload ID reply arrives;
        /// UpdatePayloadIdSub replaces it.
        /// </summary>
        private string _currentLink = Properties.Resources.ENGSETUP_OUTPUTS_LINK1;
        public string CurrentLink
        {
            get { return _currentLink; }
            set
            {
                if (value == _currentLink) return;

                _currentLink = value;
                OnPropertyChanged("CurrentLink");
            }
        }

        /// <summary>
        /// Starts as the link text followed by " 1", matching the Link 1 default, and is rebuilt
        /// from the received payload ID.
        /// </summary>
        private string _linkName = Properties.Resources.ENGSETUP_OUTPUTS_LINK + " 1";
        public string LinkName
        {
            get { return _linkName; }
            set
            {
                if (value == _linkName) return;

                _linkName = value;
                OnPropertyChanged("LinkName");
            }
        }

        /// <summary>
        /// IsCheckedLink1 to IsCheckedLink4 act as one radio group: UpdatePayloadIdSub clears all
        /// four and then sets exactly one. Link 1 starts checked to match CurrentLink.
        /// </summary>
        private bool _isCheckedLink1 = true;
        public bool IsCheckedLink1
        {
            get { return _isCheckedLink1; }
            set
            {
                if (_isCheckedLink1 == value) return;

                _isCheckedLink1 = value;
                OnPropertyChanged("IsCheckedLink1");
            }
        }

        private bool _isCheckedLink2 = false;
        public bool IsCheckedLink2
        {
            get { return _isCheckedLink2; }
            set
            {
                if (_isCheckedLink2 == value) return;

                _isCheckedLink2 = value;
                OnPropertyChanged("IsCheckedLink2");
            }
        }

        private bool _isCheckedLink3 = false;
        public bool IsCheckedLink3
        {
            get { return _isCheckedLink3; }
            set
            {
                if (_isCheckedLink3 == value) return;

                _isCheckedLink3 = value;
                OnPropertyChanged("IsCheckedLink3");
            }
        }

        private bool _isCheckedLink4 = false;
        public bool IsCheckedLink4
        {
            get { return _isCheckedLink4; }
            set
            {
                if (_isCheckedLink4 == value) return;

                _isCheckedLink4 = value;
                OnPropertyChanged("IsCheckedLink4");
            }
        }

        /// <summary>
        /// Set only from the payload-enable subscription; it decides whether LineOneText shows
        /// LinkName.
        /// </summary>
        private bool _isCheckedPayloadId = false;
        public bool IsCheckedPayloadId
        {
            get { return _isCheckedPayloadId; }
            set
            {
                if (_isCheckedPayloadId == value) return;

                _isCheckedPayloadId = value;
                OnPropertyChanged("IsCheckedPayloadId");
            }
        }

        /// <summary>
        /// Both fields stay null until Subscribe runs, so Unsubscribe must not be called first or
        /// it throws NullReferenceException.
        /// </summary>
        private CPLSubscription _payloadIdSub;
        private CPLSubscription _payloadEnableSub;
                

        /// <summary>
        /// A bit gross, but in order to avoid waiting for data to come in to populate the view model
        /// this class has to request the information it needs to display.
        /// </summary>
        public void Subscribe()
        {
            // Each handler is attached before Subscribe so that any reply raised after subscribing
            // reaches this model. Both requests use this output's DID, so the values returned
            // belong to this output.
            _payloadIdSub = CPLProvider.Instance.CreateSubscription();
            _payloadIdSub.Receive += UpdatePayloadIdSub;
            _payloadIdSub.Subscribe(E_PID.PID_PAYLOAD_ID, DID, E_SubscribeFlags.SubscribeFlags_Refresh | E_SubscribeFlags.SubscribeFlags_Status);

            _payloadEnableSub = CPLProvider.Instance.CreateSubscription();
            _payloadEnableSub.Receive += UpdatePayloadEnableSub;
            _payloadEnableSub.Subscribe(E_PID.PID_PAYLOAD_ID_ENABLE, DID, E_SubscribeFlags.SubscribeFlags_Refresh | E_SubscribeFlags.SubscribeFlags_Status);
        }

        /// <summary>
        /// This should be called when the user navigates away from this view.
        /// </summary>
        public void Unsubscribe()
        {
            // Only detaches the Receive handlers, so later replies no longer change this model.
            // Calling Subscribe again creates new subscription objects.
            _payloadIdSub.Receive -= UpdatePayloadIdSub;
            _payloadEnableSub.Receive -= UpdatePayloadEnableSub;
        }
        

        /// <summary>
        /// Maps the received payload ID (zero-based) onto the four link radios, CurrentLink,
        /// LinkName and LineOneText. A null event argument is ignored and leaves all state
        /// unchanged.
        /// </summary>
        private void UpdatePayloadIdSub(object sender, EventNameEventArgs e)
        {
            if (e == null) return;
            
            // Clearing all four first keeps only one radio true. Each setter raises a change only
            // when the value actually flips.
            this.IsCheckedLink1 = false;
            this.IsCheckedLink2 = false;
            this.IsCheckedLink3 = false;
            this.IsCheckedLink4 = false;

            // Unboxing cast: e.Value must be a boxed short, and any other boxed type or null
            // throws here. The +1 turns the raw value into link numbers, so raw 0 selects Link 1
            // and raw 3 selects Link 4.
            int payloadId = (short)e.Value + 1;

            if (payloadId == 1)
            {
                this.IsCheckedLink1 = true;
                this.CurrentLink = Properties.Resources.ENGSETUP_OUTPUTS_LINK1;
            }
            else if (payloadId == 2)
            {
                this.IsCheckedLink2 = true;
                this.CurrentLink = Properties.Resources.ENGSETUP_OUTPUTS_LINK2;
            }
            else if (payloadId == 3)
            {
                this.IsCheckedLink3 = true;
                this.CurrentLink = Properties.Resources.ENGSETUP_OUTPUTS_LINK3;
            }
            else if (payloadId == 4)
            {
                this.IsCheckedLink4 = true;
                this.CurrentLink = Properties.Resources.ENGSETUP_OUTPUTS_LINK4;
            }
            else
            {
                //keep the default radio to Link-1
                this.IsCheckedLink1 = true;
                // For an out-of-range value such as raw 5, payloadId is 6. The radio and
                // CurrentLink fall back to Link 1, while the LinkName built below still uses 6.
                this.CurrentLink = Properties.Resources.ENGSETUP_OUTPUTS_LINK1;
            }

            // Built from payloadId, not from the chosen radio, so it shows the received number.
            this.LinkName = Properties.Resources.ENGSETUP_OUTPUTS_LINK + " " + payloadId;
            // Recomputed here because LinkName may have just changed while the enable flag stayed
            // the same.
            this.LineOneText = IsCheckedPayloadId? LinkName : string.Empty;
        }

        private void UpdatePayloadEnableSub(object sender, EventNameEventArgs e)
        {
            if (e == null) return;

            // A null value counts as disabled; otherwise e.Value must be a boxed bool or the cast
            // throws.
            this.IsCheckedPayloadId = e.Value != null && (bool)e.Value;
            // Recomputed here because the enable flag changed; LinkName keeps whatever the last
            // payload ID reply set.
            this.LineOneText = IsCheckedPayloadId ? LinkName : string.Empty;
        }

      #endregion

      #region --- Members ---

      /// <summary>
      /// Set once in the constructor. It supplies the frame-type flags and SelectedPhysicalOutput,
      /// and its PropertyChanged event drives IsChecked.
      /// </summary>
      private Eng_Outputs_ViewModel parent;

      #endregion
    }

    /// <summary>
    /// One selectable aux bus, identified by suite and aux numbers given to the constructor, with a
    /// display name and a checked flag.
    /// </summary>
    public class LogicalAuxBusModel : ModelBase
    {
        public LogicalAuxBusModel(int suite, int aux)
        {
            SuiteID = suite;
            AuxID = aux;
        }

        #region --- Bindable Properties ---

        private string auxDisplayName;
        public string AuxDisplayName
        {
            get { return auxDisplayName; }
            set
            {
                if (auxDisplayName != value)
                {
                    auxDisplayName = value;
                    OnPropertyChanged("AuxDisplayName");
                }
            }
        }

        private int suiteID;
        /// <summary>
        /// SuiteID and AuxID raise no PropertyChanged, so a binding reads them once and does not
        /// see later changes.
        /// </summary>
        public int SuiteID
        {
            get { return suiteID; }
            set
            {
                if (suiteID != value)
                {
                    suiteID = value;
                }
            }
        }

        private int auxID;
        public int AuxID
        {
            get { return auxID; }
            set
            {
                if (auxID != value)
                {
                    auxID = value;
                }
            }
        }

        private bool isChecked;
        public bool IsChecked
        {
            get
            {
                return isChecked;
            }

            // Unlike PhysicalOutputModel, the checked state here has a public setter, so callers
            // set it directly.
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Each method creates a message of one type and returns it as UIUpdateMessage. Only the
    /// control and index are stored; the work happens later when UpdateUI is called.
    /// </summary>
    public class EngOutputsUpdateUIMessageFactory
    {
        public UIUpdateMessage CreateUpdatePhysicalOutputMessage(Eng_Outputs control, int index)
        {
            return new UpdatePhysicalOutputMessage
            {
                TargetControl = control,
                PhysicalOutputIndex = index
            };
        }

        public UIUpdateMessage CreateUpdateLogicalAuxBusMessage(Eng_Outputs control, int index)
        {
            return new UpdateLogicalAuxBusMessage
            {
                TargetControl = control,
                LogicalAuxBusIndex = index
            };
        }

        public UIUpdateMessage CreateUpdateFixedOutputSourceMessage(Eng_Outputs control, int index)
        {
            return new UpdateFixedOutputSourceMessage
            {
                TargetControl = control,
                FixedOutputSourceIndex = index
            };
        }

        public UIUpdateMessage CreateUpdateClipStoreVisibleMessage(Eng_Outputs control, int index)
        {
            return new UpdateClipStoreVisibleMessage
            {
                TargetControl = control,
                ClipStoreVisibleIndex = index
            };
        }

        public UIUpdateMessage CreateUpdateAuxClipStoreMessage(Eng_Outputs control, int index)
        {
            // Builds the UpdatAuxClipStoreMessage type as declared below.
            return new UpdatAuxClipStoreMessage
            {
                TargetControl = control,
                AuxClipStoreIndex = index
            };
        }

        public UIUpdateMessage CreateUpdateSuiteMessage(Eng_Outputs control, int index)
        {
            return new UpdateSuiteMessage
            {
                TargetControl = control,
                SuiteIndex = index
            };
        }
    }

    /// <summary>
    /// Carries a physical output index; UpdateUI hands it to the target control's
    /// ViewModel.UpdatePhysicalOutput.
    /// </summary>
    public class UpdatePhysicalOutputMessage : UIUpdateMessage<Eng_Outputs>
    {
        public int PhysicalOutputIndex
        {
            get;
            set;
        }

        public override void UpdateUI()
        {
            // TargetControl and its ViewModel must be set before this runs or it throws; the
            // factory sets TargetControl.
            this.TargetControl.ViewModel.UpdatePhysicalOutput(PhysicalOutputIndex);
        }
        
        public override int GetHashCode()
        {
            // XOR mixes the index into the base hash, so messages that differ only in index
            // normally hash apart. Equals is not overridden here.
            return base.GetHashCode() ^ PhysicalOutputIndex.GetHashCode();
        }
    }

    /// <summary>
    /// Same pattern for a logical aux bus index, forwarded to ViewModel.UpdateLogicalAuxBus.
    /// </summary>
    public class UpdateLogicalAuxBusMessage : UIUpdateMessage<Eng_Outputs>
    {
        public int LogicalAuxBusIndex
        {
            get;
            set;
        }

        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateLogicalAuxBus(LogicalAuxBusIndex);
        }
        
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ LogicalAuxBusIndex.GetHashCode();
        }
    }

    /// <summary>
    /// Same pattern for a fixed output source index, forwarded to
    /// ViewModel.UpdateFixedOutputSource.
    /// </summary>
    public class UpdateFixedOutputSourceMessage : UIUpdateMessage<Eng_Outputs>
    {
        public int FixedOutputSourceIndex
        {
            get;
            set;
        }

        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateFixedOutputSource(FixedOutputSourceIndex);
        }
        
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ FixedOutputSourceIndex.GetHashCode();
        }

    }

    /// <summary>
    /// Same pattern for an aux clip store index, forwarded to ViewModel.UpdateAuxClipStore.
    /// </summary>
    public class UpdatAuxClipStoreMessage : UIUpdateMessage<Eng_Outputs>
    {
        public int AuxClipStoreIndex
        {
            get;
            set;
        }

        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateAuxClipStore(AuxClipStoreIndex);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ AuxClipStoreIndex.GetHashCode();
        }

    }

    /// <summary>
    /// Same pattern for a clip store visibility index, forwarded to
    /// ViewModel.UpdateClipStoreVisible.
    /// </summary>
    public class UpdateClipStoreVisibleMessage : UIUpdateMessage<Eng_Outputs>
    {
        public int ClipStoreVisibleIndex
        {
            get;
            set;
        }

        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateClipStoreVisible(ClipStoreVisibleIndex);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ ClipStoreVisibleIndex.GetHashCode();
        }

    }

    /// <summary>
    /// Same pattern for a suite index, forwarded to ViewModel.UpdateSuite.
    /// </summary>
    public class UpdateSuiteMessage : UIUpdateMessage<Eng_Outputs>
    {
        public int SuiteIndex
        {
            get;
            set;
        }

        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateSuite(SuiteIndex);
        }

        public override int GetHashCode()
        {
            // Combines the base hash with SuiteIndex in the same way as the other message types.
            return base.GetHashCode() ^ SuiteIndex.GetHashCode();
        }

    }
}
